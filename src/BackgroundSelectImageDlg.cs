/*
 * A modal-style editor for one BackgroundSkinImage, which it changes in place. The constructor
 * copies the image's path, resize boxes, tile/stretch modes, content margins and title settings
 * into the controls. OK parses the controls back onto the same object, and Cancel closes without
 * writing anything. The useTitle checkbox drives UpdateEnabled, which greys out the title controls
 * whenever no title area is used.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Skintool
{
	/// <summary>
	/// Summary description for BackgroundSelectImageDlg.
	/// </summary>
	internal class BackgroundSelectImageDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox imagePath;
		private System.Windows.Forms.Button chooseImage;
		private System.Windows.Forms.Button useBlank;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox boxA;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox boxB;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.RadioButton htile;
		private System.Windows.Forms.RadioButton hstretch;
		private System.Windows.Forms.RadioButton vstretch;
		private System.Windows.Forms.RadioButton vtile;
		private System.Windows.Forms.TextBox boxD;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox boxC;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button ok;
		private System.Windows.Forms.Button cancel;
		private System.Windows.Forms.Button openinpaint;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.CheckBox useTitle;
		private System.Windows.Forms.TextBox titleTop;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox titleLeft;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox titleRight;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox marginTop;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox marginBottom;
		private System.Windows.Forms.RadioButton titleAlign0;
		private System.Windows.Forms.RadioButton titleAlign1;
		private System.Windows.Forms.RadioButton titleAlign2;
		private System.Windows.Forms.Button setcolorDefault;
		private System.Windows.Forms.Button setfontDefault;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox marginRight;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox marginLeft;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The object being edited, shared with the caller by reference, so ok_Click's writes reach
		/// the caller directly.
		/// </summary>
		BackgroundSkinImage imageEdit;

		/// <summary>
		/// Limits the low top-margin warning in ok_Click to one showing per dialog instance, so a
		/// second OK closes the dialog even if nothing changed.
		/// </summary>
		bool didWarning = false;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.imagePath = new System.Windows.Forms.TextBox();
			this.chooseImage = new System.Windows.Forms.Button();
			this.useBlank = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label3 = new System.Windows.Forms.Label();
			this.boxA = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.boxB = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.htile = new System.Windows.Forms.RadioButton();
			this.hstretch = new System.Windows.Forms.RadioButton();
			this.vstretch = new System.Windows.Forms.RadioButton();
			this.vtile = new System.Windows.Forms.RadioButton();
			this.boxD = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.boxC = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.ok = new System.Windows.Forms.Button();
			this.cancel = new System.Windows.Forms.Button();
			this.openinpaint = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.label9 = new System.Windows.Forms.Label();
			this.useTitle = new System.Windows.Forms.CheckBox();
			this.titleTop = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.titleLeft = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.titleRight = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.titleAlign2 = new System.Windows.Forms.RadioButton();
			this.titleAlign1 = new System.Windows.Forms.RadioButton();
			this.titleAlign0 = new System.Windows.Forms.RadioButton();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.marginTop = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.marginBottom = new System.Windows.Forms.TextBox();
			this.setcolorDefault = new System.Windows.Forms.Button();
			this.setfontDefault = new System.Windows.Forms.Button();
			this.label17 = new System.Windows.Forms.Label();
			this.marginRight = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.marginLeft = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(8, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 14);
			this.label1.TabIndex = 0;
			this.label1.Text = "Image:";
			// 
			// imagePath
			// 
			this.imagePath.Location = new System.Drawing.Point(8, 30);
			this.imagePath.Name = "imagePath";
			this.imagePath.ReadOnly = true;
			this.imagePath.Size = new System.Drawing.Size(146, 20);
			this.imagePath.TabIndex = 1;
			// 
			// chooseImage
			// 
			this.chooseImage.Location = new System.Drawing.Point(164, 29);
			this.chooseImage.Name = "chooseImage";
			this.chooseImage.Size = new System.Drawing.Size(111, 23);
			this.chooseImage.TabIndex = 2;
			this.chooseImage.Text = "Choose Image...";
			this.chooseImage.Click += new System.EventHandler(this.chooseImage_Click);
			// 
			// useBlank
			// 
			this.useBlank.Location = new System.Drawing.Point(282, 29);
			this.useBlank.Name = "useBlank";
			this.useBlank.Size = new System.Drawing.Size(107, 23);
			this.useBlank.TabIndex = 3;
			this.useBlank.Text = "Use blank image";
			this.useBlank.Click += new System.EventHandler(this.useBlank_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(8, 105);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(152, 14);
			this.label2.TabIndex = 4;
			this.label2.Text = "Advanced Drawing Settings:";
			// 
			// pictureBox1
			// 
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox1.Image = Skintool.Properties.Resources.advancedBitmap;
			this.pictureBox1.Location = new System.Drawing.Point(8, 136);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(116, 112);
			this.pictureBox1.TabIndex = 5;
			this.pictureBox1.TabStop = false;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(167, 162);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(12, 14);
			this.label3.TabIndex = 6;
			this.label3.Text = "A";
			// 
			// boxA
			// 
			this.boxA.Location = new System.Drawing.Point(183, 159);
			this.boxA.Name = "boxA";
			this.boxA.Size = new System.Drawing.Size(37, 20);
			this.boxA.TabIndex = 7;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(164, 136);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(93, 14);
			this.label4.TabIndex = 8;
			this.label4.Text = "Horizontal Resize";
			// 
			// boxB
			// 
			this.boxB.Location = new System.Drawing.Point(255, 158);
			this.boxB.Name = "boxB";
			this.boxB.Size = new System.Drawing.Size(37, 20);
			this.boxB.TabIndex = 8;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(239, 161);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(12, 14);
			this.label5.TabIndex = 9;
			this.label5.Text = "B";
			// 
			// htile
			// 
			this.htile.AutoSize = true;
			this.htile.Location = new System.Drawing.Point(4, 5);
			this.htile.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
			this.htile.Name = "htile";
			this.htile.Size = new System.Drawing.Size(38, 17);
			this.htile.TabIndex = 11;
			this.htile.Text = "Tile";
			// 
			// hstretch
			// 
			this.hstretch.AutoSize = true;
			this.hstretch.Location = new System.Drawing.Point(4, 25);
			this.hstretch.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
			this.hstretch.Name = "hstretch";
			this.hstretch.Size = new System.Drawing.Size(55, 17);
			this.hstretch.TabIndex = 12;
			this.hstretch.Text = "Stretch";
			// 
			// vstretch
			// 
			this.vstretch.AutoSize = true;
			this.vstretch.Location = new System.Drawing.Point(4, 26);
			this.vstretch.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
			this.vstretch.Name = "vstretch";
			this.vstretch.Size = new System.Drawing.Size(55, 17);
			this.vstretch.TabIndex = 19;
			this.vstretch.Text = "Stretch";
			// 
			// vtile
			// 
			this.vtile.AutoSize = true;
			this.vtile.Location = new System.Drawing.Point(4, 7);
			this.vtile.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
			this.vtile.Name = "vtile";
			this.vtile.Size = new System.Drawing.Size(38, 17);
			this.vtile.TabIndex = 18;
			this.vtile.Text = "Tile";
			// 
			// boxD
			// 
			this.boxD.Location = new System.Drawing.Point(255, 219);
			this.boxD.Name = "boxD";
			this.boxD.Size = new System.Drawing.Size(37, 20);
			this.boxD.TabIndex = 15;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(239, 222);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(12, 14);
			this.label6.TabIndex = 16;
			this.label6.Text = "D";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label7.Location = new System.Drawing.Point(164, 197);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(76, 14);
			this.label7.TabIndex = 15;
			this.label7.Text = "Vetical Resize";
			// 
			// boxC
			// 
			this.boxC.Location = new System.Drawing.Point(183, 220);
			this.boxC.Name = "boxC";
			this.boxC.Size = new System.Drawing.Size(37, 20);
			this.boxC.TabIndex = 14;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.label8.Location = new System.Drawing.Point(167, 223);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(12, 14);
			this.label8.TabIndex = 13;
			this.label8.Text = "C";
			// 
			// ok
			// 
			this.ok.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.ok.Location = new System.Drawing.Point(230, 616);
			this.ok.Name = "ok";
			this.ok.TabIndex = 20;
			this.ok.Text = "OK";
			this.ok.Click += new System.EventHandler(this.ok_Click);
			// 
			// cancel
			// 
			this.cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.cancel.Location = new System.Drawing.Point(312, 616);
			this.cancel.Name = "cancel";
			this.cancel.TabIndex = 21;
			this.cancel.Text = "Cancel";
			this.cancel.Click += new System.EventHandler(this.cancel_Click);
			// 
			// openinpaint
			// 
			this.openinpaint.Location = new System.Drawing.Point(164, 59);
			this.openinpaint.Name = "openinpaint";
			this.openinpaint.Size = new System.Drawing.Size(111, 23);
			this.openinpaint.TabIndex = 22;
			this.openinpaint.Text = "Open image in paint";
			this.openinpaint.Click += new System.EventHandler(this.openinpaint_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.htile);
			this.panel1.Controls.Add(this.hstretch);
			this.panel1.Location = new System.Drawing.Point(308, 145);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(61, 48);
			this.panel1.TabIndex = 23;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.vtile);
			this.panel2.Controls.Add(this.vstretch);
			this.panel2.Location = new System.Drawing.Point(308, 201);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(73, 47);
			this.panel2.TabIndex = 24;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label9.Location = new System.Drawing.Point(7, 413);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(87, 14);
			this.label9.TabIndex = 25;
			this.label9.Text = "Menu Title Area";
			// 
			// useTitle
			// 
			this.useTitle.AutoSize = true;
			this.useTitle.Location = new System.Drawing.Point(8, 434);
			this.useTitle.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
			this.useTitle.Name = "useTitle";
			this.useTitle.Size = new System.Drawing.Size(285, 17);
			this.useTitle.TabIndex = 26;
			this.useTitle.Text = "This skin has an area in which to display the menu\'s title";
			this.useTitle.CheckedChanged += new System.EventHandler(this.useTitle_CheckedChanged);
			// 
			// titleTop
			// 
			this.titleTop.Location = new System.Drawing.Point(164, 462);
			this.titleTop.Margin = new System.Windows.Forms.Padding(1, 3, 3, 3);
			this.titleTop.Name = "titleTop";
			this.titleTop.Size = new System.Drawing.Size(37, 20);
			this.titleTop.TabIndex = 28;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(23, 492);
			this.label10.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(132, 14);
			this.label10.TabIndex = 27;
			this.label10.Text = "Title offset from left edge:";
			// 
			// titleLeft
			// 
			this.titleLeft.Location = new System.Drawing.Point(164, 489);
			this.titleLeft.Margin = new System.Windows.Forms.Padding(1, 3, 3, 3);
			this.titleLeft.Name = "titleLeft";
			this.titleLeft.Size = new System.Drawing.Size(37, 20);
			this.titleLeft.TabIndex = 30;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(23, 465);
			this.label11.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(104, 14);
			this.label11.TabIndex = 29;
			this.label11.Text = "Title offset from top:";
			// 
			// titleRight
			// 
			this.titleRight.Location = new System.Drawing.Point(164, 517);
			this.titleRight.Margin = new System.Windows.Forms.Padding(1, 3, 3, 3);
			this.titleRight.Name = "titleRight";
			this.titleRight.Size = new System.Drawing.Size(37, 20);
			this.titleRight.TabIndex = 32;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(22, 520);
			this.label12.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(139, 14);
			this.label12.TabIndex = 31;
			this.label12.Text = "Title offset from right edge:";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.titleAlign2);
			this.groupBox1.Controls.Add(this.titleAlign1);
			this.groupBox1.Controls.Add(this.titleAlign0);
			this.groupBox1.Location = new System.Drawing.Point(226, 455);
			this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(141, 82);
			this.groupBox1.TabIndex = 33;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Title text alignment";
			// 
			// titleAlign2
			// 
			this.titleAlign2.AutoSize = true;
			this.titleAlign2.Location = new System.Drawing.Point(7, 60);
			this.titleAlign2.Name = "titleAlign2";
			this.titleAlign2.Size = new System.Drawing.Size(46, 17);
			this.titleAlign2.TabIndex = 2;
			this.titleAlign2.Text = "Right";
			// 
			// titleAlign1
			// 
			this.titleAlign1.AutoSize = true;
			this.titleAlign1.Location = new System.Drawing.Point(7, 39);
			this.titleAlign1.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
			this.titleAlign1.Name = "titleAlign1";
			this.titleAlign1.Size = new System.Drawing.Size(64, 17);
			this.titleAlign1.TabIndex = 1;
			this.titleAlign1.Text = "Centered";
			// 
			// titleAlign0
			// 
			this.titleAlign0.AutoSize = true;
			this.titleAlign0.Location = new System.Drawing.Point(7, 18);
			this.titleAlign0.Margin = new System.Windows.Forms.Padding(3, 3, 3, 2);
			this.titleAlign0.Name = "titleAlign0";
			this.titleAlign0.Size = new System.Drawing.Size(39, 17);
			this.titleAlign0.TabIndex = 0;
			this.titleAlign0.Text = "Left";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label13.Location = new System.Drawing.Point(8, 287);
			this.label13.Margin = new System.Windows.Forms.Padding(3, 3, 3, 2);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(94, 14);
			this.label13.TabIndex = 34;
			this.label13.Text = "Content margins:";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(8, 304);
			this.label14.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(263, 14);
			this.label14.TabIndex = 35;
			this.label14.Text = "(Reserves a certain number of pixels on each edge)";
			// 
			// marginTop
			// 
			this.marginTop.Location = new System.Drawing.Point(55, 328);
			this.marginTop.Name = "marginTop";
			this.marginTop.Size = new System.Drawing.Size(37, 20);
			this.marginTop.TabIndex = 36;
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(8, 331);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(27, 14);
			this.label15.TabIndex = 37;
			this.label15.Text = "Top:";
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(8, 357);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(43, 14);
			this.label16.TabIndex = 39;
			this.label16.Text = "Bottom:";
			// 
			// marginBottom
			// 
			this.marginBottom.Location = new System.Drawing.Point(55, 354);
			this.marginBottom.Name = "marginBottom";
			this.marginBottom.Size = new System.Drawing.Size(37, 20);
			this.marginBottom.TabIndex = 38;
			// 
			// setcolorDefault
			// 
			this.setcolorDefault.Location = new System.Drawing.Point(142, 552);
			this.setcolorDefault.Name = "setcolorDefault";
			this.setcolorDefault.Size = new System.Drawing.Size(112, 23);
			this.setcolorDefault.TabIndex = 41;
			this.setcolorDefault.Text = "Adjust Title Color...";
			this.setcolorDefault.Click += new System.EventHandler(this.setcolorDefault_Click);
			// 
			// setfontDefault
			// 
			this.setfontDefault.Location = new System.Drawing.Point(22, 552);
			this.setfontDefault.Name = "setfontDefault";
			this.setfontDefault.Size = new System.Drawing.Size(110, 23);
			this.setfontDefault.TabIndex = 40;
			this.setfontDefault.Text = "Adjust Title Font...";
			this.setfontDefault.Click += new System.EventHandler(this.setfontDefault_Click);
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(136, 360);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(34, 14);
			this.label17.TabIndex = 45;
			this.label17.Text = "Right:";
			// 
			// marginRight
			// 
			this.marginRight.Location = new System.Drawing.Point(183, 357);
			this.marginRight.Name = "marginRight";
			this.marginRight.Size = new System.Drawing.Size(37, 20);
			this.marginRight.TabIndex = 44;
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(136, 334);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(26, 14);
			this.label18.TabIndex = 43;
			this.label18.Text = "Left:";
			// 
			// marginLeft
			// 
			this.marginLeft.Location = new System.Drawing.Point(183, 331);
			this.marginLeft.Name = "marginLeft";
			this.marginLeft.Size = new System.Drawing.Size(37, 20);
			this.marginLeft.TabIndex = 42;
			// 
			// BackgroundSelectImageDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(396, 651);
			this.Controls.Add(this.label17);
			this.Controls.Add(this.marginRight);
			this.Controls.Add(this.label18);
			this.Controls.Add(this.marginLeft);
			this.Controls.Add(this.setcolorDefault);
			this.Controls.Add(this.setfontDefault);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.marginBottom);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.marginTop);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.titleRight);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.titleLeft);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.titleTop);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.useTitle);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.openinpaint);
			this.Controls.Add(this.cancel);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.boxD);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.boxC);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.boxB);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.boxA);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.useBlank);
			this.Controls.Add(this.chooseImage);
			this.Controls.Add(this.imagePath);
			this.Controls.Add(this.label1);
			this.Location = new System.Drawing.Point(21, 13);
			this.Name = "BackgroundSelectImageDlg";
			this.Text = "Select / Adjust Image - Skin Editor";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		/// <summary>
		/// imageEdit is stored before InitializeComponent, but every control write must come after
		/// it, because the control fields are null until then.
		/// </summary>
		public BackgroundSelectImageDlg(BackgroundSkinImage imageEdit) {
			this.imageEdit = imageEdit;

			InitializeComponent();
			this.imagePath.Text = imageEdit.pathAbsolute;
			// An empty path stands for the blank image, and there is nothing to open in Paint for
			// it.
			openinpaint.Enabled =  (imagePath.Text != "");
			this.boxA.Text = ""+imageEdit.left;
			this.boxB.Text = ""+imageEdit.right;
			this.boxC.Text = ""+imageEdit.top;
			this.boxD.Text = ""+imageEdit.bottom;
			// Each panel groups its own pair of radio buttons, so checking one here leaves exactly
			// one tile/stretch choice per direction.
			if (imageEdit.vstretch) {
				vstretch.Checked = true;
			} else {
				this.vtile.Checked = true;
			}
			if (imageEdit.hstretch) {
				hstretch.Checked = true;
			} else {
				this.htile.Checked = true;
			}
			useTitle.Checked = imageEdit.useTitle;
			this.marginTop.Text = imageEdit.marginTop.ToString();
			this.marginBottom.Text = imageEdit.marginBottom.ToString();
			this.marginLeft.Text = imageEdit.marginLeft.ToString();
			this.marginRight.Text = imageEdit.marginRight.ToString();
			
			this.titleTop.Text = imageEdit.titleMarginTop.ToString();
			this.titleLeft.Text = imageEdit.titleMarginLeft.ToString();
			this.titleRight.Text = imageEdit.titleMarginRight.ToString();
			// A titleAlign outside 0 to 2 leaves all three buttons unchecked; ok_Click then leaves
			// titleAlign as it was.
			if (imageEdit.titleAlign == 0) {
				titleAlign0.Checked = true;
			}else if (imageEdit.titleAlign == 1) {
				titleAlign1.Checked = true;
			}else if (imageEdit.titleAlign == 2) {
				titleAlign2.Checked = true;
			}

			// Run after useTitle is set, so the title controls start in the matching enabled state
			// even when Checked did not change and CheckedChanged did not fire.
			UpdateEnabled();
		}

		private void chooseImage_Click(object sender, System.EventArgs e) {
			OpenFileDialog OpenFileDialog1 = new OpenFileDialog();
			OpenFileDialog1.Title = "Choose image file";
			OpenFileDialog1.Filter = "Bitmap|*.bmp";
			OpenFileDialog1.FileName = "";
			OpenFileDialog1.RestoreDirectory = true;
			// Cancelling keeps the current path and the paint button as they are.
			if (OpenFileDialog1.ShowDialog() == DialogResult.OK) {
				imagePath.Text = OpenFileDialog1.FileName;
				openinpaint.Enabled =  (OpenFileDialog1.FileName != "");
			}
			OpenFileDialog1.Dispose();
		}

		/// <summary>
		/// Clearing the path selects the blank image; the empty string reaches pathAbsolute only
		/// when OK is pressed.
		/// </summary>
		private void useBlank_Click(object sender, System.EventArgs e) {
			imagePath.Text = "";
			openinpaint.Enabled =  (imagePath.Text != "");
		}

		/// <summary>
		/// The path is written first and outside any try, so it is saved even when later boxes fail
		/// to parse.
		/// </summary>
		private void ok_Click(object sender, System.EventArgs e) {
			imageEdit.pathAbsolute = imagePath.Text;
			// A parse failure stops assignment at the failing box: fields set before it keep the
			// new values, the rest keep their old ones, and no message is shown. Text outside the
			// Int32 range fails the same way.
			try {
			imageEdit.left = Int32.Parse(boxA.Text);
			imageEdit.right = Int32.Parse(boxB.Text);
			imageEdit.top = Int32.Parse(boxC.Text);
			imageEdit.bottom =	Int32.Parse(boxD.Text);
			} catch (Exception) {
			}
			// Only the stretch buttons are read: a checked Tile button yields false.
			imageEdit.vstretch = vstretch.Checked;
			imageEdit.hstretch = hstretch.Checked;
			if (titleAlign0.Checked) {
				imageEdit.titleAlign = 0;
			} else if (titleAlign1.Checked) {
				imageEdit.titleAlign = 1;
			} else if (titleAlign2.Checked) {
				imageEdit.titleAlign = 2;
			}
			imageEdit.useTitle = useTitle.Checked;
			// Each group has its own try, so bad text in the resize boxes does not stop the
			// margins or the title offsets from being saved.
			try {
				imageEdit.marginTop = Int32.Parse(marginTop.Text);
				imageEdit.marginBottom = Int32.Parse(marginBottom.Text);
				imageEdit.marginLeft = Int32.Parse(marginLeft.Text);
				imageEdit.marginRight = Int32.Parse(marginRight.Text);
			} catch(Exception) {
			}
			try {
				imageEdit.titleMarginTop = Int32.Parse(titleTop.Text);
				imageEdit.titleMarginLeft = Int32.Parse(titleLeft.Text);
				imageEdit.titleMarginRight = Int32.Parse(titleRight.Text);
			} catch(Exception) {
			}
			// Example: with the title area checked and a top margin of 8, the warning shows and
			// return keeps the dialog open. By then every value is already written to imageEdit.
			// If marginTop failed to parse, the old stored value is the one compared against 12.
			if (imageEdit.useTitle && imageEdit.marginTop < 12 && !didWarning) {
				didWarning = true;
				MessageBox.Show("Warning, you have selected to show the title text for the bar but your top content margin is set to under 12 pixels.\n\nThis means that the title text will likly be overlapping the content of your bar.\n\nGo back and adjust this if this is not desired!");
				return;
			}
			this.Close();
		}
		/// <summary>
		/// Disabling only greys the controls: their values remain and ok_Click still saves them.
		/// </summary>
		public void UpdateEnabled() {
			label10.Enabled = useTitle.Checked;
			label11.Enabled = useTitle.Checked;
			label12.Enabled = useTitle.Checked;
			titleTop.Enabled = useTitle.Checked;
			titleLeft.Enabled = useTitle.Checked;
			titleRight.Enabled = useTitle.Checked;
			titleAlign0.Enabled = useTitle.Checked;
			titleAlign1.Enabled = useTitle.Checked;
			titleAlign2.Enabled = useTitle.Checked;
			groupBox1.Enabled = useTitle.Checked;
		}

		/// <summary>
		/// Values typed into the boxes are discarded because ok_Click never runs.
		/// </summary>
		private void cancel_Click(object sender, System.EventArgs e) {
			this.Close();
		}

		/// <summary>
		/// The path is quoted so that one with spaces reaches Paint as a single argument; any
		/// failure to start the process is ignored without a message.
		/// </summary>
		private void openinpaint_Click(object sender, System.EventArgs e) {
			try {
				System.Diagnostics.ProcessStartInfo proc = new System.Diagnostics.ProcessStartInfo("mspaint.exe", "\"" + imagePath.Text + "\"");
				proc.UseShellExecute = true;
				proc.CreateNoWindow = false;
				System.Diagnostics.Process.Start(proc);
			} catch (Exception) {
			}
		}

		/// <summary>
		/// The edited image's title font object is handed over; nothing in this dialog uses a
		/// return value.
		/// </summary>
		private void setfontDefault_Click(object sender, System.EventArgs e) {
			MenuSkinDlg.SelectFont(imageEdit.titleFont);
		}

		private void setcolorDefault_Click(object sender, System.EventArgs e) {
			MenuSkinDlg.SelectColor(imageEdit.titleFont);
		}

		/// <summary>
		/// Keeps the title controls' enabled state in step with the checkbox on every toggle.
		/// </summary>
		private void useTitle_CheckedChanged(object sender, System.EventArgs e) {
			UpdateEnabled();
		}

	}
}
