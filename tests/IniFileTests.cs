/*
 * Checks IniFile against files in fresh temporary folders. Values written through one instance
 * read back through another on the same path, with keys matched regardless of case, and missing
 * keys give the default. Writing one key leaves comments, blank lines and other sections
 * untouched.
 */
using System.IO;
using Xunit;

namespace Skintool.Tests{
    public class IniFileTests{
        [Fact]
        public void ValuesRoundTripAndMissingOnesGiveTheDefault(){
            IniFile ini = new IniFile(Path.Combine(WindowTests.NewFolder(), "skin.ini"));
            Assert.Equal("none", ini.GetString("General", "Font", "none"));
            ini.WriteString("General", "Font", "Tahoma");
            ini.WriteInt("General", "FontSize", 9);
            ini.WriteBool("General", "FontBold", true);
            ini.WriteBool("General", "FontItalics", false);

            IniFile read = new IniFile(ini.path);
            Assert.Equal("Tahoma", read.GetString("general", "FONT"));
            Assert.Equal(9, read.GetInt("General", "FontSize", 0));
            Assert.True(read.GetBool("General", "FontBold", false));
            Assert.False(read.GetBool("General", "FontItalics", true));
            // Without a default, a missing key reads as empty.
            Assert.Equal("", read.GetString("General", "Missing"));
            Assert.Equal(0, read.GetInt("Other", "Missing"));
        }

        [Fact]
        public void AWriteChangesOnlyItsOwnKeyAndNullRemovesIt(){
            IniFile ini = new IniFile(Path.Combine(WindowTests.NewFolder(), "skin.ini"));
            File.WriteAllLines(ini.path, new[]{"; made by hand", "[General]", "Font=Arial", "Title=x", "", "[Other]", "Keep=1"});
            ini.WriteString("General", "font", "Verdana");
            ini.WriteInt("General", "FontSize", 10);
            ini.WriteString("General", "Title", null);
            // font=Verdana keeps the case given to the write, and FontSize lands after General's
            // last entry, before the blank line.
            Assert.Equal(new[]{"; made by hand", "[General]", "font=Verdana", "FontSize=10", "", "[Other]", "Keep=1"}, File.ReadAllLines(ini.path));
        }
    }
}
