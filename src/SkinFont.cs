/*
 * Reads and writes one font's name, size, bold and italic flags, and an RGB text colour as INI
 * keys whose names start with prefix. setFont and setColor decide which of the two groups Save
 * writes; Load reads both groups and then turns both flags on. Each font key is looked up in the
 * object's section first, then in General, then falls back to the current field. The colour is
 * kept as a space-separated "r g b" string under TextColor when the prefix is empty and under
 * prefix+FontDefColor otherwise.
 */
using System;

namespace Skintool{
    public class SkinFont{
        public string name = "Tahoma";
        public int size = 8;
        /// <summary>
        /// shadow is neither written by Save nor read by Load; only CopyFromOther sets it.
        /// </summary>
        public bool bold = false, italics = false, shadow = false;
        public int r, g,b;
        private string sectionHeader;
        public string prefix = "";
        /// <summary>
        /// Both flags stay false with the one-argument constructor, so Save writes nothing until
        /// Load runs or a caller sets them.
        /// </summary>
        public bool setFont = false;
        public bool setColor = false;

        public SkinFont(string sectionHeader){
            this.sectionHeader = sectionHeader;
        }
        /// <summary>
        /// Both flags start on, so Save writes every key right away.
        /// </summary>
        public SkinFont(string sectionHeader, string prefix){
            this.sectionHeader = sectionHeader;
            this.prefix = prefix;
            this.setFont = true;
            this.setColor = true;
        }

        public void Save(IniFile ini){
            if(setFont){
                ini.WriteString(sectionHeader, prefix+"Font", name);
                ini.WriteInt(sectionHeader, prefix+"FontSize", size);
                ini.WriteBool(sectionHeader, prefix+"FontBold", bold);
                ini.WriteBool(sectionHeader, prefix+"FontItalics", italics);
            }
            if(setColor){
                // With prefix Title the key becomes TitleFontDefColor.
                if(prefix == ""){
                    ini.WriteString(sectionHeader, "TextColor", r+" "+g+" "+b);
                }else{
                    ini.WriteString(sectionHeader, prefix+"FontDefColor", r + " " + g + " " + b);
                }
            }
        }
        public void Load(IniFile ini){
            // With section General, both lookups read the same key, so the only fallback is the
            // current name.
            this.name = ini.GetString(sectionHeader,
                                      this.prefix+"Font",
                                      ini.GetString("General",
                                                        this.prefix+"Font",
                                                        this.name
                                                   )
                                     );
            this.size = ini.GetInt(sectionHeader,
                                      this.prefix + "FontSize",
                                      ini.GetInt("General",
                                                        this.prefix + "FontSize",
                                                        this.size
                                                   )
                                     );
            this.bold = ini.GetBool(sectionHeader,
                                      this.prefix + "FontBold",
                                      ini.GetBool("General",
                                                        this.prefix + "FontBold",
                                                        this.bold
                                                   )
                                     );
            this.italics = ini.GetBool(sectionHeader,
                                      this.prefix + "FontItalics",
                                      ini.GetBool("General",
                                                        this.prefix + "FontItalics",
                                                        this.italics
                                                   )
                                     );
            string colors="";
            // A prefixed colour has no General fallback, only "0 0 0".
            if(this.prefix == "")
                colors = ini.GetString(sectionHeader, "TextColor", ini.GetString("General", "TextColor", "0 0 0"));
            else
                colors = ini.GetString(sectionHeader, this.prefix + "FontDefColor", "0 0 0");
            // Runs of spaces are collapsed so Split gives one entry per number; "255  0 0" becomes
            // "255 0 0".
            while(colors.Contains("  "))
                colors = colors.Replace("  ", " ");
            string[] split = colors.Split(' ');
            // Channels reset to 0 first. A parse failure keeps the channels already read: "10 x 5"
            // gives r 10, g 0 and b 0.
            this.r = 0;
            this.g = 0;
            this.b = 0;
            try{
                if(split.Length >= 1)
                    this.r = int.Parse(split[0]);
                if(split.Length >= 2)
                    this.g = int.Parse(split[1]);
                if(split.Length >= 3)
                    this.b = int.Parse(split[2]);
            }catch(FormatException){
            }
            this.setFont = true;
            this.setColor = true;
        }
        /// <summary>Copies the Fonts information from another SkinFont.
        /// Will not change the section header data, prefix data, or
        /// RGB color values.
        /// </summary>
        public void CopyFromOther(SkinFont copyFrom){
            // Copying onto itself does nothing.
            if(copyFrom == this) return;
            this.name = copyFrom.name;
            this.size = copyFrom.size;
            this.bold = copyFrom.bold;
            this.italics = copyFrom.italics;
            this.shadow = copyFrom.shadow;
        }
    }
}
