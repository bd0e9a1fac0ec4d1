using System;
using System.Collections.Generic;
using System.IO;

namespace Skintool{
    /// <summary>
    /// A skin's INI file. Every write goes to the file at once and changes only its own key, so
    /// the other keys, sections and lines stay as they were; section and key names match without
    /// regard to case. A missing file reads as empty.
    /// </summary>
    public class IniFile{
        public string path;

        public IniFile(string path){
            this.path = path;
        }

        public string GetString(string section, string key){
            return GetString(section, key, "");
        }
        public string GetString(string section, string key, string defaultValue){
            List<string> lines = ReadLines();
            int end;
            int index = Find(lines, section, key, out end);
            if(index < 0) return defaultValue;
            return lines[index].Substring(lines[index].IndexOf('=')+1).Trim();
        }
        public int GetInt(string section, string key){
            return GetInt(section, key, 0);
        }
        public int GetInt(string section, string key, int defaultValue){
            int value;
            return int.TryParse(GetString(section, key), out value) ? value : defaultValue;
        }
        public bool GetBool(string section, string key, bool defaultValue){
            return GetInt(section, key, defaultValue ? 1 : 0) != 0;
        }

        /// <summary>A null value removes the key.</summary>
        public void WriteString(string section, string key, string value){
            List<string> lines = ReadLines();
            int end;
            int index = Find(lines, section, key, out end);
            if(value == null){
                if(index < 0) return;
                lines.RemoveAt(index);
            }else if(index >= 0){
                lines[index] = key+"="+value;
            }else if(end >= 0){
                lines.Insert(end, key+"="+value);
            }else{
                lines.Add("["+section+"]");
                lines.Add(key+"="+value);
            }
            File.WriteAllLines(this.path, lines.ToArray());
        }
        public void WriteInt(string section, string key, int value){
            WriteString(section, key, value.ToString());
        }
        public void WriteBool(string section, string key, bool value){
            WriteInt(section, key, value ? 1 : 0);
        }

        private List<string> ReadLines(){
            return File.Exists(this.path) ? new List<string>(File.ReadAllLines(this.path)) : new List<string>();
        }
        /// <summary>
        /// Gives the line of the key in the first section of that name, or -1; end is the line
        /// after the section's last entry, or -1 when the section is missing.
        /// </summary>
        private int Find(List<string> lines, string section, string key, out int end){
            end = -1;
            for(int i = 0; i < lines.Count; i++){
                string line = lines[i].Trim();
                if(line.StartsWith("[") && line.EndsWith("]")){
                    if(end >= 0) break;
                    if(string.Equals(line.Substring(1, line.Length-2).Trim(), section, StringComparison.OrdinalIgnoreCase))
                        end = i+1;
                }else if(end >= 0 && line != ""){
                    end = i+1;
                    int equals = line.IndexOf('=');
                    if(equals > 0 && string.Equals(line.Substring(0, equals).Trim(), key, StringComparison.OrdinalIgnoreCase))
                        return i;
                }
            }
            return -1;
        }
    }
}
