/*
 * Runs the real forms on the UI thread and answers each modal window from a timer, so every test
 * sets up its handler before the click or ShowDialog that blocks. The helpers find controls by
 * text or name, give each test its own temporary folder, and write a small skin with two bitmap
 * files beside it. The tests then check what the forms leave behind: saved INI keys, copied
 * bitmaps and the fields of the parts edited through the dialogs.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Skintool.Tests{
    /// <summary>
    /// Drives the windows as a user would: a timer waits for each modal window to open and then
    /// fills in and clicks its controls.
    /// </summary>
    public class WindowTests{
        /// <summary>Once a window beyond those open now is shown, hands it to the action.</summary>
        static void OnNextForm(Action<Form> action){
            // Windows already open are counted now, so only one opened after this call triggers
            // the action.
            int open = Application.OpenForms.Count;
            // A Windows Forms timer ticks on the message loop, which keeps running inside
            // ShowDialog, so the check happens while the modal window blocks the test.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate{
                if(Application.OpenForms.Count > open){
                    // Stopping first lets the action call OnNextForm again for a window it opens,
                    // without this timer firing a second time.
                    timer.Stop();
                    // The newest window is taken to be the last one in OpenForms.
                    action(Application.OpenForms[Application.OpenForms.Count-1]);
                }
            };
            timer.Start();
        }
        /// <summary>
        /// Searches depth first in Controls order and returns the first control of type T with
        /// exactly that text, or null; an empty text matches unlabelled controls.
        /// </summary>
        static T Find<T>(Control parent, string text) where T : Control{
            foreach(Control child in parent.Controls){
                if(child is T && child.Text == text) return (T)child;
                T found = Find<T>(child, text);
                if(found != null) return found;
            }
            return null;
        }
        static TextBox Box(Control parent, string name){
            // Searches all descendants by Name; an unknown name throws at the [0] index.
            return (TextBox)parent.Controls.Find(name, true)[0];
        }
        /// <summary>Types the path into the file dialog that the button opens and accepts it.</summary>
        static void ChooseFile(Button button, string path){
            // The handler is set up before the click, because the click blocks until the file
            // dialog closes.
            OnNextForm(dialog => {
                // Relies on the file dialog being a Form whose file-name box is the first ComboBox
                // with empty text.
                Find<ComboBox>(dialog, "").Text = path;
                Find<Button>(dialog, "Open").PerformClick();
            });
            button.PerformClick();
        }
        internal static string NewFolder(){
            // A Guid gives each call its own folder, so tests never share files; the folders are
            // not removed.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            return folder;
        }
        static string WriteSkin(string text){
            string folder = NewFolder();
            // The bitmap files are only a few bytes; the tests compare just their bytes after a
            // save.
            File.WriteAllBytes(Path.Combine(folder, "back.bmp"), new byte[]{1, 2, 3});
            File.WriteAllBytes(Path.Combine(folder, "select.bmp"), new byte[]{4, 5});
            File.WriteAllText(Path.Combine(folder, "skin.ini"), text);
            return Path.Combine(folder, "skin.ini");
        }

        [Fact]
        public void StartOpensTheMainWindow(){
            Form shown = null;
            OnNextForm(form => {
                shown = form;
                form.Close();
            });
            // The timer closes the main window, which lets the entry point return so the assertion
            // can run.
            typeof(MenuSkinDlg).Assembly.EntryPoint.Invoke(null, null);
            Assert.IsType<MenuSkinDlg>(shown);
        }

        [Fact]
        public void OpenedSkinSavesAsANewSkinOnTheDesktop(){
            string skin = WriteSkin("[Background]\nhBitmap=back.bmp\nTopHeight=5\n[Selection]\nhBitmap=select.bmp\n[General]\nFont=Verdana\nTextColor=1 2 3\n");
            // Mono reads HOME once at start, but looks up XDG_DESKTOP_DIR for each call.
            string desktop = NewFolder();
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", desktop);
            MenuSkinDlg main = new MenuSkinDlg();
            main.Show();
            bool refused = false;
            // With no skin opened and an empty name, Save goes straight to SaveNew, which shows a
            // message box; closing it must create nothing.
            OnNextForm(box => {
                refused = true;
                box.Close();
            });
            Find<Button>(main, "Save").PerformClick();
            Assert.True(refused);
            Assert.Empty(Directory.GetDirectories(desktop));

            ChooseFile(Find<Button>(main, "Open skin..."), skin);
            // Opening fills the name from the file name without its extension.
            Assert.Equal("skin", Box(main, "skinName").Text);
            Box(main, "skinName").Text = "copy";
            // A bitmap of the same name already in the target folder is replaced.
            string folder = Path.Combine(desktop, "copy");
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, "select.bmp"), new byte[]{9});
            // Choosing the new-skin answer sends Save to SaveNew under the name "copy".
            OnNextForm(ask => Find<Button>(ask, "Save on desktop as a new skin").PerformClick());
            Find<Button>(main, "Save").PerformClick();
            main.Close();

            IniFile saved = new IniFile(Path.Combine(folder, "copy.ini"));
            Assert.Equal("back.bmp", saved.GetString("Background", "hBitmap"));
            Assert.Equal(5, saved.GetInt("Background", "TopHeight"));
            Assert.Equal("select.bmp", saved.GetString("Selection", "hBitmap"));
            Assert.Equal("Verdana", saved.GetString("General", "Font"));
            Assert.Equal("1 2 3", saved.GetString("General", "TextColor"));
            // Both bitmaps are expected in the new folder with their source bytes, select.bmp
            // replacing the single byte written above.
            Assert.Equal(new byte[]{1, 2, 3}, File.ReadAllBytes(Path.Combine(folder, "back.bmp")));
            Assert.Equal(new byte[]{4, 5}, File.ReadAllBytes(Path.Combine(folder, "select.bmp")));
        }

        [Fact]
        public void SavingOverALoadedSkinWritesTheEditsInPlace(){
            string skin = WriteSkin("[Background]\nhBitmap=back.bmp\n[General]\nAuthor=someone\n[Extra]\nKeep=yes\n");
            string before = File.ReadAllText(skin);
            MenuSkinDlg main = new MenuSkinDlg();
            main.Show();
            ChooseFile(Find<Button>(main, "Open skin..."), skin);
            // Typing 7 into boxA of the background dialog is expected to reach the saved file as
            // LeftWidth.
            OnNextForm(dialog => {
                Box(dialog, "boxA").Text = "7";
                Find<Button>(dialog, "OK").PerformClick();
            });
            Find<Button>(main, "Background...").PerformClick();

            // Closing the question box must leave the file exactly as it was.
            OnNextForm(ask => ask.Close());
            Find<Button>(main, "Save").PerformClick();
            Assert.Equal(before, File.ReadAllText(skin));

            OnNextForm(ask => Find<Button>(ask, "Save over existing skin").PerformClick());
            Find<Button>(main, "Save").PerformClick();
            main.Close();
            IniFile saved = new IniFile(skin);
            // Keys the parts do not write, such as Author and the whole Extra section, survive the
            // overwrite.
            Assert.Equal(7, saved.GetInt("Background", "LeftWidth"));
            Assert.Equal("someone", saved.GetString("General", "Author"));
            Assert.Equal("yes", saved.GetString("Extra", "Keep"));
            Assert.Equal(new byte[]{1, 2, 3}, File.ReadAllBytes(Path.Combine(Path.GetDirectoryName(skin), "back.bmp")));
        }

        [Fact]
        public void BackgroundDialogKeepsOldValuesOnParseFailureAndWarnsOnce(){
            BackgroundSkinImage image = new BackgroundSkinImage("Background");
            image.pathAbsolute = "old.bmp";
            image.right = 9;
            image.top = 8;
            // Cancel throws the typed value away, so left keeps 0.
            OnNextForm(dialog => {
                Box(dialog, "boxA").Text = "1";
                Find<Button>(dialog, "Cancel").PerformClick();
            });
            new BackgroundSelectImageDlg(image).ShowDialog();
            Assert.Equal(0, image.left);

            int warnings = 0;
            OnNextForm(dialog => {
                // This pass clears the path, types an unreadable "x" and leaves marginLeft empty;
                // the asserts below expect right to stay 9 and marginLeft to stay 2.
                Find<Button>(dialog, "Use blank image").PerformClick();
                Box(dialog, "boxA").Text = "1";
                Box(dialog, "boxB").Text = "x";
                Box(dialog, "boxC").Text = "3";
                Find<RadioButton>(dialog.Controls.Find("panel2", true)[0], "Tile").Checked = true;
                Box(dialog, "marginTop").Text = "5";
                Box(dialog, "marginLeft").Text = "";
                Find<CheckBox>(dialog, "This skin has an area in which to display the menu's title").Checked = true;
                Box(dialog, "titleTop").Text = "6";
                Find<RadioButton>(dialog, "Right").Checked = true;
                // Registered inside the dialog's handler, so the count already includes the dialog
                // and only the warning above it triggers.
                OnNextForm(warning => {
                    warnings++;
                    warning.Close();
                });
                // Two OK clicks but one warning: the first OK is expected to warn about the bad
                // field, the second to close the dialog.
                Find<Button>(dialog, "OK").PerformClick();
                Find<Button>(dialog, "OK").PerformClick();
            });
            new BackgroundSelectImageDlg(image).ShowDialog();
            Assert.Equal(1, warnings);
            Assert.Equal("", image.pathAbsolute);
            Assert.Equal(new[]{1, 9, 8}, new[]{image.left, image.right, image.top});
            // The Tile choice in panel2 is expected to set hstretch and clear vstretch.
            Assert.False(image.vstretch);
            Assert.True(image.hstretch);
            Assert.Equal(new[]{5, 3, 2}, new[]{image.marginTop, image.marginBottom, image.marginLeft});
            Assert.True(image.useTitle);
            Assert.Equal(6, image.titleMarginTop);
            // The Right title button is expected to give titleAlign 2.
            Assert.Equal(2, image.titleAlign);
        }

        [Fact]
        public void ChosenBitmapOpensInPaint(){
            string folder = NewFolder();
            string bitmap = Path.Combine(folder, "my back.bmp");
            File.WriteAllBytes(bitmap, new byte[]{1});
            // Records what paint was asked to open.
            string paint = Path.Combine(folder, "mspaint.exe");
            // The script writes its first argument to mspaint.exe.log beside itself; the quoted
            // "$1" keeps a path with a space, like "my back.bmp", whole.
            File.WriteAllText(paint, "#!/bin/sh\necho \"$1\" > \"$0.log\"\n");
            System.Diagnostics.Process.Start("chmod", "+x \"" + paint + "\"").WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // Putting the folder first on PATH makes this script the one found for mspaint.exe.
            Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + path);

            BackgroundSkinImage image = new BackgroundSkinImage("Background");
            OnNextForm(dialog => {
                // The paint button starts disabled while no image is chosen.
                Assert.False(Find<Button>(dialog, "Open image in paint").Enabled);
                ChooseFile(Find<Button>(dialog, "Choose Image..."), bitmap);
                // Cancelling the picker keeps the chosen path.
                OnNextForm(files => Find<Button>(files, "Cancel").PerformClick());
                Find<Button>(dialog, "Choose Image...").PerformClick();
                Find<Button>(dialog, "Open image in paint").PerformClick();
                Find<Button>(dialog, "OK").PerformClick();
            });
            new BackgroundSelectImageDlg(image).ShowDialog();
            Environment.SetEnvironmentVariable("PATH", path);
            Assert.Equal(bitmap, image.pathAbsolute);
            // The script runs apart from the test, so the test polls up to 50 times at 100 ms,
            // five seconds in all, for its log.
            for(int wait = 0; wait < 50 && !File.Exists(paint + ".log"); wait++)
                System.Threading.Thread.Sleep(100);
            Assert.Equal(bitmap, File.ReadAllText(paint + ".log").Trim());
        }

        [Fact]
        public void TitleFontAndColorApplyAtOnce(){
            BackgroundSkinImage image = new BackgroundSkinImage("Background");
            image.titleFont = new SkinFont("General");
            image.titleFont.name = "DejaVu Serif";
            image.titleFont.size = 14;
            image.titleFont.bold = true;
            image.titleFont.r = 10;
            image.titleFont.g = 20;
            image.titleFont.b = 30;
            OnNextForm(dialog => {
                OnNextForm(fonts => {
                    // The style list is found by its current entry, "Bold", since the font starts
                    // bold; choosing "Bold Italic" adds italics.
                    Find<ListBox>(fonts, "Bold").SelectedItem = "Bold Italic";
                    fonts.AcceptButton.PerformClick();
                });
                Find<Button>(dialog, "Adjust Title Font...").PerformClick();
                // Accepting the color unchanged keeps 10, 20, 30 but still marks the color as set.
                OnNextForm(colors => Find<Button>(colors, "OK").PerformClick());
                Find<Button>(dialog, "Adjust Title Color...").PerformClick();
                Find<Button>(dialog, "Cancel").PerformClick();
            });
            new BackgroundSelectImageDlg(image).ShowDialog();
            SkinFont font = image.titleFont;
            Assert.Equal("DejaVu Serif", font.name);
            Assert.Equal(14, font.size);
            Assert.True(font.bold && font.italics && font.setFont);
            Assert.Equal(new[]{10, 20, 30}, new[]{font.r, font.g, font.b});
            Assert.True(font.setColor);
        }
    }
}
