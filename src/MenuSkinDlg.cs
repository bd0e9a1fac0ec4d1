/*
 * Keeps one skin under edit as three parts (the background, the selection highlight and the item
 * font) and moves them between the form and an INI file. Opening a skin loads every part from the
 * chosen INI and remembers that file in loadedSkin. The edit buttons change the parts in place,
 * through the background dialog or the standard font and color dialogs. Saving writes the three
 * parts either over the remembered INI or into a folder named after the skin on the desktop. With
 * no skin opened, it always takes the second path.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Skintool{
    /// <summary>
    /// Main window: holds the skin being edited, opens a skin from its INI and saves it, either
    /// over the loaded INI or as a new skin in a folder on the desktop.
    /// </summary>
    internal class MenuSkinDlg : Form{
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing){
            if(disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tests find these buttons by their Text and the name box by its Name, so changing
        /// either breaks them.
        /// </summary>
        private void InitializeComponent(){
            this.label1 = new System.Windows.Forms.Label();
            this.skinName = new System.Windows.Forms.TextBox();
            this.openSkin = new System.Windows.Forms.Button();
            this.editBackground = new System.Windows.Forms.Button();
            this.setItemFont = new System.Windows.Forms.Button();
            this.setItemColor = new System.Windows.Forms.Button();
            this.save = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Skin name:";
            // 
            // skinName
            // 
            this.skinName.Location = new System.Drawing.Point(88, 12);
            this.skinName.Name = "skinName";
            this.skinName.Size = new System.Drawing.Size(192, 20);
            this.skinName.TabIndex = 1;
            // 
            // openSkin
            // 
            this.openSkin.Location = new System.Drawing.Point(12, 45);
            this.openSkin.Name = "openSkin";
            this.openSkin.Size = new System.Drawing.Size(130, 23);
            this.openSkin.TabIndex = 2;
            this.openSkin.Text = "Open skin...";
            this.openSkin.Click += new System.EventHandler(this.openSkin_Click);
            // 
            // editBackground
            // 
            this.editBackground.Location = new System.Drawing.Point(150, 45);
            this.editBackground.Name = "editBackground";
            this.editBackground.Size = new System.Drawing.Size(130, 23);
            this.editBackground.TabIndex = 3;
            this.editBackground.Text = "Background...";
            this.editBackground.Click += new System.EventHandler(this.editBackground_Click);
            // 
            // setItemFont
            // 
            this.setItemFont.Location = new System.Drawing.Point(12, 75);
            this.setItemFont.Name = "setItemFont";
            this.setItemFont.Size = new System.Drawing.Size(130, 23);
            this.setItemFont.TabIndex = 4;
            this.setItemFont.Text = "Item font...";
            this.setItemFont.Click += new System.EventHandler(this.setItemFont_Click);
            // 
            // setItemColor
            // 
            this.setItemColor.Location = new System.Drawing.Point(150, 75);
            this.setItemColor.Name = "setItemColor";
            this.setItemColor.Size = new System.Drawing.Size(130, 23);
            this.setItemColor.TabIndex = 5;
            this.setItemColor.Text = "Item color...";
            this.setItemColor.Click += new System.EventHandler(this.setItemColor_Click);
            // 
            // save
            // 
            this.save.Location = new System.Drawing.Point(150, 110);
            this.save.Name = "save";
            this.save.Size = new System.Drawing.Size(130, 23);
            this.save.TabIndex = 6;
            this.save.Text = "Save";
            this.save.Click += new System.EventHandler(this.save_Click);
            // 
            // MenuSkinDlg
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(292, 145);
            this.Controls.Add(this.save);
            this.Controls.Add(this.setItemColor);
            this.Controls.Add(this.setItemFont);
            this.Controls.Add(this.editBackground);
            this.Controls.Add(this.openSkin);
            this.Controls.Add(this.skinName);
            this.Controls.Add(this.label1);
            this.Name = "MenuSkinDlg";
            this.Text = "SkinTool";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox skinName;
        private System.Windows.Forms.Button openSkin;
        private System.Windows.Forms.Button editBackground;
        private System.Windows.Forms.Button setItemFont;
        private System.Windows.Forms.Button setItemColor;
        private System.Windows.Forms.Button save;

        BackgroundSkinImage background = new BackgroundSkinImage("Background");
        // The highlight drawn behind the item under the mouse.
        SkinImage selection = new SkinImage("Selection");
        SkinFont itemFont = new SkinFont("General");
        // The skin that was opened, or null while editing a new one.
        IniFile loadedSkin = null;

        public MenuSkinDlg(){
            InitializeComponent();
        }

        /// <summary>
        /// Shows a font dialog on the SkinFont and writes the choice back to it at once.
        /// </summary>
        public static void SelectFont(SkinFont font){
            FontStyle style = FontStyle.Regular;
            if(font.bold) style |= FontStyle.Bold;
            if(font.italics) style |= FontStyle.Italic;
            FontDialog dialog = new FontDialog();
            dialog.Font = new Font(font.name, font.size, style);
            if(dialog.ShowDialog() == DialogResult.OK){
                font.name = dialog.Font.Name;
                // The chosen size is rounded to whole points, and Math.Round rounds halves to
                // even, so 10.5 becomes 10 and 11.5 becomes 12.
                font.size = (int)Math.Round(dialog.Font.SizeInPoints);
                font.bold = dialog.Font.Bold;
                font.italics = dialog.Font.Italic;
                // Only an accepted dialog changes the font; cancelling leaves every field, flags
                // included, as it was.
                font.setFont = true;
            }
        }

        /// <summary>
        /// Shows a color dialog on the SkinFont and writes the choice back to it at once.
        /// </summary>
        public static void SelectColor(SkinFont font){
            ColorDialog dialog = new ColorDialog();
            // FromArgb needs each of r, g and b in 0 to 255, and only those three channels come
            // back, so alpha is dropped.
            dialog.Color = Color.FromArgb(font.r, font.g, font.b);
            if(dialog.ShowDialog() == DialogResult.OK){
                font.r = dialog.Color.R;
                font.g = dialog.Color.G;
                font.b = dialog.Color.B;
                font.setColor = true;
            }
        }

        private void openSkin_Click(object sender, EventArgs e){
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "Open skin";
            dialog.Filter = "Skin|*.ini";
            if(dialog.ShowDialog() != DialogResult.OK) return;
            IniFile ini = new IniFile(dialog.FileName);
            // loadedSkin is set only after all three parts have loaded, so a Load that throws
            // leaves the earlier skin remembered.
            background.Load(ini);
            selection.Load(ini);
            itemFont.Load(ini);
            loadedSkin = ini;
            // For a file named skin.ini this gives "skin", which SaveNew would then use for both
            // folder and file name.
            skinName.Text = Path.GetFileNameWithoutExtension(dialog.FileName);
        }

        private void editBackground_Click(object sender, EventArgs e){
            new BackgroundSelectImageDlg(background).ShowDialog();
        }

        private void setItemFont_Click(object sender, EventArgs e){
            SelectFont(itemFont);
        }

        private void setItemColor_Click(object sender, EventArgs e){
            SelectColor(itemFont);
        }

        private void save_Click(object sender, EventArgs e){
            if(loadedSkin == null){
                SaveNew();
                return;
            }
            // Closing the box without choosing saves nothing.
            DialogResult answer = new AskOverwrite().ShowDialog();
            // Yes overwrites the opened INI; No saves a new skin instead.
            if(answer == DialogResult.Yes){
                Save(loadedSkin);
            }else if(answer == DialogResult.No){
                SaveNew();
            }
        }

        private void SaveNew(){
            if(skinName.Text == ""){
                MessageBox.Show("Please enter a name for the skin.");
                return;
            }
            // A name of "copy" gives Desktop/copy/copy.ini, and CreateDirectory does nothing when
            // the folder already exists.
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), skinName.Text);
            Directory.CreateDirectory(folder);
            // An INI already at that path is not emptied: the parts write key by key into it,
            // keeping its other lines.
            Save(new IniFile(Path.Combine(folder, skinName.Text+".ini")));
        }

        private void Save(IniFile ini){
            background.Save(ini);
            selection.Save(ini);
            itemFont.Save(ini);
        }
    }
}
