/*
 * Reads and writes skin bitmap settings in an IniFile. SkinImage and BackgroundSkinImage each map
 * a bitmap path, four edge sizes and two stretch flags onto keys of the section named at
 * construction. On Save they copy the bitmap into the INI file's directory, and on Load they
 * rebuild the full path from that directory. BackgroundSkinImage also writes content margins and
 * an optional title into the General section, passing the title font keys to a SkinFont with
 * prefix "Title". AskOverwrite is a two-button dialog that reports the user's choice through
 * DialogResult, and Program starts the application with MenuSkinDlg.
 */
using System;
using System.Windows.Forms;

namespace Skintool{
    /// <summary>
    /// Holds one bitmap's settings for a single section. Load and Save use the same key names, so
    /// an image that is loaded and then saved writes back to the same keys.
    /// </summary>
    public class SkinImage{
        /// <summary>
        /// Edge sizes, stored under TopHeight, BottomHeight, LeftWidth and RightWidth.
        /// </summary>
        public int top, bottom, left, right;
        /// <summary>
        /// Full path of the bitmap. Empty means no bitmap, and Save then writes null for hBitmap
        /// instead of the other keys.
        /// </summary>
        public string pathAbsolute="";
        private string sectionHeader;
        /// <summary>
        /// Stored inverted: TileCenter and TileVCenter hold the negation of these flags, so
        /// hstretch true is written as TileCenter false.
        /// </summary>
        public bool vstretch = true, hstretch = true;
        public SkinImage(string sectionHeader){
            this.sectionHeader = sectionHeader;
        }
        public void Save(IniFile ini){
            if(pathAbsolute != "" && System.IO.File.Exists(pathAbsolute)){
                // Only the part after the last directory separator is kept, so the INI refers to the bitmap
                // by file name relative to the skin file.
                string fileName = pathAbsolute.Substring(pathAbsolute.LastIndexOf(System.IO.Path.DirectorySeparatorChar)+1);
                // Target is the INI file's directory plus the bitmap's file name; with '/' as
                // separator, ini.path /skins/a.ini and bitmap /img/b.bmp give /skins/b.bmp. With
                // no separator in ini.path, LastIndexOf returns -1, the prefix is empty, and the
                // target is the bare file name.
                string newAbsolutePath = ini.path.Substring(0, ini.path.LastIndexOf(System.IO.Path.DirectorySeparatorChar)+1) + fileName;
                try{
                    // The copy overwrites an existing file of the same name. Mono empties a file
                    // copied onto itself, so a bitmap already in place is left alone.
                    if(newAbsolutePath != pathAbsolute) System.IO.File.Copy(pathAbsolute, newAbsolutePath,true);
                }catch(Exception err){
                    // A failed copy is only shown to the user; the keys below are still written.
                    MessageBox.Show(err.Message);
                }
                ini.WriteString(sectionHeader, "hBitmap", fileName);
                ini.WriteInt(sectionHeader, "TopHeight", top);
                ini.WriteInt(sectionHeader, "BottomHeight", bottom);
                ini.WriteInt(sectionHeader, "LeftWidth", left);
                ini.WriteInt(sectionHeader, "RightWidth", right);
                ini.WriteBool(sectionHeader, "TileCenter", !hstretch);
                ini.WriteBool(sectionHeader, "TileVCenter", !vstretch);
            }else{
                // No other key of this section is written in this branch.
                ini.WriteString(sectionHeader,"hBitmap",null);
            }
        }
        public void Load(IniFile ini){
            // Keeps the trailing separator, so appending the file name gives a full path.
            string directory = ini.path.Substring(0, ini.path.LastIndexOf(System.IO.Path.DirectorySeparatorChar)+1);
            string file = ini.GetString(sectionHeader,"hBitmap","");
            // When hBitmap is absent this yields just the directory, which ends in a directory separator and
            // fails the File.Exists check in Save.
            this.pathAbsolute = directory+file;
            // Each read passes the current field as its default value.
            this.top = ini.GetInt(sectionHeader,"TopHeight",this.top);
            this.bottom = ini.GetInt(sectionHeader,"BottomHeight",this.bottom);
            this.left = ini.GetInt(sectionHeader,"LeftWidth",this.left);
            this.right = ini.GetInt(sectionHeader,"RightWidth",this.right);
            // The default is inverted the same way as the stored value: with TileCenter missing,
            // the default !hstretch comes back, and == false restores the old hstretch.
            this.hstretch = ini.GetBool(sectionHeader,"TileCenter",!this.hstretch) == false;
            this.vstretch = ini.GetBool(sectionHeader,"TileVCenter",!this.vstretch) == false;
        }
    }

    /// <summary>
    /// The caller reads DialogResult after the form closes: No means save as a new skin on the
    /// desktop, Yes means overwrite the loaded skin.
    /// </summary>
    internal class AskOverwrite : Form{
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing){
            if(disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the label and two buttons, and wires each button's Click to the handler that
        /// sets DialogResult.
        /// </summary>
        private void InitializeComponent(){
            this.label1 = new System.Windows.Forms.Label();
            this.saveNew = new System.Windows.Forms.Button();
            this.saveOverwrite = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(13, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(393, 52);
            this.label1.TabIndex = 0;
            this.label1.Text = "You are currently working off of a skin you had loaded. Would you like to save thi" +
                "s skin to the desktop for you to place as you wish as normal? Or would you like " +
                "to save over the skin you had loaded.";
            // 
            // saveNew
            // 
            this.saveNew.Location = new System.Drawing.Point(11, 88);
            this.saveNew.Name = "saveNew";
            this.saveNew.Size = new System.Drawing.Size(174, 35);
            this.saveNew.TabIndex = 1;
            this.saveNew.Text = "Save on desktop as a new skin";
            this.saveNew.Click += new System.EventHandler(this.saveNew_Click);
            // 
            // saveOverwrite
            // 
            this.saveOverwrite.Location = new System.Drawing.Point(219, 88);
            this.saveOverwrite.Name = "saveOverwrite";
            this.saveOverwrite.Size = new System.Drawing.Size(174, 35);
            this.saveOverwrite.TabIndex = 2;
            this.saveOverwrite.Text = "Save over existing skin";
            this.saveOverwrite.Click += new System.EventHandler(this.saveOverwrite_Click);
            // 
            // AskOverwrite
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(418, 132);
            this.Controls.Add(this.saveOverwrite);
            this.Controls.Add(this.saveNew);
            this.Controls.Add(this.label1);
            this.Name = "AskOverwrite";
            this.Text = "SkinTool - Overwrite Existing Skin?";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button saveNew;
        private System.Windows.Forms.Button saveOverwrite;
        public AskOverwrite(){
            InitializeComponent();
        }
        /// <summary>
        /// DialogResult is set before Close, so the caller sees No once the form closes.
        /// </summary>
        private void saveNew_Click(object sender, EventArgs e){
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        /// <summary>
        /// Same pattern as saveNew_Click, reporting Yes.
        /// </summary>
        private void saveOverwrite_Click(object sender, EventArgs e){
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }
    }


    /// <summary>
    /// Works like SkinImage for its own section, plus General-section keys for margins and an
    /// optional title.
    /// </summary>
    public class BackgroundSkinImage{
        public int top, bottom, left, right;
        public string pathAbsolute = "";
        private string sectionHeader;
        public bool vstretch = true, hstretch = true;
        public int marginTop = 3, marginBottom = 3, marginLeft = 2, marginRight = 2;
        public bool useTitle = false;
        /// <summary>
        /// The prefix Title makes its keys TitleFont, TitleFontSize, TitleFontBold,
        /// TitleFontItalics and TitleFontDefColor in General.
        /// </summary>
        public SkinFont titleFont = new SkinFont("General", "Title");
        public int titleMarginLeft = 2, titleMarginRight = 2, titleMarginTop = 4;
        /// <summary>
        /// Written as TitleAlignment. Load falls back to 0, not to this field, when the key is
        /// missing.
        /// </summary>
        public int titleAlign = 1;

        public BackgroundSkinImage(string sectionHeader){
            this.sectionHeader = sectionHeader;
        }

        public void Save(IniFile ini){
            if(pathAbsolute != "" && System.IO.File.Exists(pathAbsolute)){
                string fileName = pathAbsolute.Substring(pathAbsolute.LastIndexOf(System.IO.Path.DirectorySeparatorChar)+1);
                string newAbsolutePath = ini.path.Substring(0, ini.path.LastIndexOf(System.IO.Path.DirectorySeparatorChar)+1) + fileName;
                try{
                    // As in SkinImage, this copy overwrites an existing file of the same name.
                    // Mono empties a file copied onto itself, so a bitmap already in place is left alone.
                    if(newAbsolutePath != pathAbsolute) System.IO.File.Copy(pathAbsolute, newAbsolutePath,true);
                }catch(Exception err){
                    MessageBox.Show(err.Message);
                }
                ini.WriteString(sectionHeader, "hBitmap", fileName);
                ini.WriteInt(sectionHeader, "TopHeight", top);
                ini.WriteInt(sectionHeader, "BottomHeight", bottom);
                ini.WriteInt(sectionHeader, "LeftWidth", left);
                ini.WriteInt(sectionHeader, "RightWidth", right);
                ini.WriteBool(sectionHeader, "TileCenter", !hstretch);
                ini.WriteBool(sectionHeader, "TileVCenter", !vstretch);
            }else{
                ini.WriteString(sectionHeader,"hBitmap",null);
            }
            // These General keys are written whether or not a bitmap is set.
            ini.WriteInt("General", "EdgeBuffer_Top", marginTop);
            ini.WriteInt("General", "EdgeBuffer_Bottom", marginBottom);
            // marginLeft is stored with offsets: +2 for ItemIconBuffer_LeftOfIcon and +11 for
            // ItemTextOnlyBuffer_LeftOfText, so marginLeft 2 writes 4 and 13. Load reverses only
            // the first key.
            ini.WriteInt("General", "ItemIconBuffer_LeftOfIcon", marginLeft+2);
            ini.WriteInt("General", "ItemTextOnlyBuffer_LeftOfText", marginLeft+11);
            ini.WriteInt("General", "ItemIconBuffer_RightTextClip", marginRight);
            // Load turns useTitle on only when TitleFont reads as non-empty, so the off branch
            // writes null there.
            if(useTitle){
                // The two-argument SkinFont constructor set both setFont and setColor, so this
                // writes both the font keys and the colour key.
                titleFont.Save(ini);
                ini.WriteInt("General", "TitleOffset_Left", titleMarginLeft);
                ini.WriteInt("General", "TitleOffset_Right", titleMarginRight);
                ini.WriteInt("General", "TitleOffset_Top", titleMarginTop);
                ini.WriteInt("General", "TitleAlignment", titleAlign);
            }else{
                ini.WriteString("General", "TitleFont",null);
            }
        }
        public void Load(IniFile ini){
            string directory = ini.path.Substring(0, ini.path.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1);
            string file = ini.GetString(sectionHeader, "hBitmap", "");
            pathAbsolute = directory + file;
            this.top = ini.GetInt(sectionHeader, "TopHeight", top);
            this.bottom = ini.GetInt(sectionHeader, "BottomHeight", bottom);
            this.left = ini.GetInt(sectionHeader, "LeftWidth", left);
            this.right = ini.GetInt(sectionHeader, "RightWidth", right);
            this.hstretch = ini.GetBool(sectionHeader, "TileCenter", !hstretch) == false;
            this.vstretch = ini.GetBool(sectionHeader, "TileVCenter", !vstretch) == false;

            // Unlike the reads around them, these two calls pass no default value.
            marginTop = ini.GetInt("General", "EdgeBuffer_Top");
            marginBottom = ini.GetInt("General", "EdgeBuffer_Bottom");
            // A missing key reads as -1, giving -3, which the check replaces with 2; a stored 4
            // gives 2. A stored 0 or 1 also goes negative and falls back to 2.
            marginLeft = ini.GetInt("General", "ItemIconBuffer_LeftOfIcon",-1)-2;
            if(marginLeft < 0) marginLeft = 2;
            marginRight = ini.GetInt("General", "ItemIconBuffer_RightTextClip", -1);
            if(marginRight < 0) marginRight = 2;
            // A non-empty TitleFont turns the title on, and the offsets keep their current values
            // as defaults.
            if(ini.GetString("General", "TitleFont") == ""){
                useTitle = false;
            }else{
                this.useTitle = true;
                this.titleMarginLeft = ini.GetInt("General", "TitleOffset_Left",this.titleMarginLeft);
                this.titleMarginRight = ini.GetInt("General", "TitleOffset_Right" ,this.titleMarginRight);
                this.titleMarginTop = ini.GetInt("General", "TitleOffset_Top" ,this.titleMarginTop);
                this.titleAlign = ini.GetInt("General", "TitleAlignment" ,0);
                // Loading also sets the font's setFont and setColor, so a later Save writes every
                // title font key.
                titleFont.Load(ini);
            }
        }
    }

    /// <summary>
    /// Runs MenuSkinDlg as the main form on an STA thread, which Windows Forms requires.
    /// </summary>
    static class Program{
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(){
            Application.EnableVisualStyles();
            Application.Run(new MenuSkinDlg());
        }
    }
}
