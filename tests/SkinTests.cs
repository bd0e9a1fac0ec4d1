/*
 * Checks how the background and font parts load from and save to an IniFile, which sections and
 * keys they use, and what they hold when the file is empty.
 */
using System.IO;
using Xunit;

namespace Skintool.Tests{
    public class SkinTests{
        [Fact]
        public void BackgroundReadsTitleSettingsOnlyWhileTitleFontIsSet(){
            IniFile ini = new IniFile(Path.Combine(WindowTests.NewFolder(), "skin.ini"));
            BackgroundSkinImage background = new BackgroundSkinImage("Background");
            background.Load(ini);
            Assert.Equal(new[]{2, 2}, new[]{background.marginLeft, background.marginRight});
            Assert.False(background.useTitle);

            background.marginLeft = 5;
            background.useTitle = true;
            background.titleAlign = 2;
            background.titleFont.name = "Verdana";
            background.Save(ini);
            // Expects 7 under General for a marginLeft of 5, and the load below to give 5 back.
            Assert.Equal(7, ini.GetInt("General", "ItemIconBuffer_LeftOfIcon"));
            BackgroundSkinImage loaded = new BackgroundSkinImage("Background");
            loaded.Load(ini);
            Assert.Equal(5, loaded.marginLeft);
            Assert.True(loaded.useTitle);
            Assert.Equal(2, loaded.titleAlign);
            Assert.Equal("Verdana", loaded.titleFont.name);

            loaded.useTitle = false;
            loaded.Save(ini);
            // With the title switched off, Save leaves no TitleFont value, and a reload turns
            // useTitle back off.
            Assert.Equal("", ini.GetString("General", "TitleFont"));
            background.Load(ini);
            Assert.False(background.useTitle);
        }

        [Fact]
        public void FontLoadsFromItsSectionThenGeneralAndParsesTheColor(){
            IniFile ini = new IniFile(Path.Combine(WindowTests.NewFolder(), "skin.ini"));
            // FontSize 12 in Menu wins over 11 in General, Font comes from General alone, and the
            // double space in TextColor still parses.
            File.WriteAllLines(ini.path, new[]{"[General]", "Font=Arial", "FontSize=11", "TextColor=255  0 7",
                                               "[Menu]", "FontSize=12", "TitleFontDefColor=1 x 3"});
            SkinFont font = new SkinFont("Menu");
            font.Load(ini);
            Assert.Equal("Arial", font.name);
            Assert.Equal(12, font.size);
            Assert.Equal(new[]{255, 0, 7}, new[]{font.r, font.g, font.b});
            Assert.True(font.setFont && font.setColor);

            SkinFont title = new SkinFont("Menu", "Title");
            title.Load(ini);
            // With the Title prefix the color key is TitleFontDefColor in Menu; from "1 x 3" the
            // test expects 1, 0, 0, so nothing after the unreadable part is taken.
            Assert.Equal(new[]{1, 0, 0}, new[]{title.r, title.g, title.b});
        }

        [Fact]
        public void CopyFromOtherCopiesTheFontOnly(){
            SkinFont from = new SkinFont("General");
            from.name = "Verdana";
            from.size = 12;
            from.bold = true;
            from.italics = true;
            from.r = 200;
            SkinFont to = new SkinFont("General", "Title");
            to.CopyFromOther(from);
            Assert.Equal("Verdana", to.name);
            Assert.Equal(12, to.size);
            Assert.True(to.bold && to.italics);
            // The color is not copied, and the prefix stays the target's own.
            Assert.Equal(0, to.r);
            Assert.Equal("Title", to.prefix);
        }
    }
}
