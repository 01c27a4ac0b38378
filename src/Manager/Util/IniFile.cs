/*
 * Reads and writes key=value lines of an .ini file such as Program.ini. Keys live in [Section]
 * blocks; without a section the block named after the program is used. A missing file, section or
 * key reads as the default (empty text).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace Manager.Util
{
    public class IniFile
    {
        private readonly string path;
        private readonly string defaultSection = Assembly.GetExecutingAssembly().GetName().Name;

        public IniFile(string iniPath)
        {
            path = new FileInfo(iniPath).FullName;
        }

        public string Read(string key, string section = null)
        {
            List<string> lines = ReadLines();
            int index = FindKey(lines, section ?? defaultSection, key, out _);
            if (index < 0)
                return string.Empty;
            string line = lines[index];
            return line.Substring(line.IndexOf('=') + 1).Trim();
        }

        public void Write(string key, string value, string section = null)
        {
            List<string> lines = ReadLines();
            string entry = key + "=" + value;
            int index = FindKey(lines, section ?? defaultSection, key, out int sectionEnd);
            if (index >= 0)
                lines[index] = entry;
            else if (sectionEnd >= 0)
                lines.Insert(sectionEnd, entry);
            else
            {
                lines.Add("[" + (section ?? defaultSection) + "]");
                lines.Add(entry);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, lines, Encoding.UTF8);
        }

        private List<string> ReadLines()
        {
            return File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.UTF8)) : new List<string>();
        }

        /// <summary>
        /// Index of the key's line in the section, or -1; sectionEnd is where a new key of that
        /// section goes, or -1 when the section is missing.
        /// </summary>
        private static int FindKey(List<string> lines, string section, string key, out int sectionEnd)
        {
            sectionEnd = -1;
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    if (inSection)
                        return -1;
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                    if (inSection)
                        sectionEnd = i + 1;
                    continue;
                }
                if (!inSection)
                    continue;
                int equals = line.IndexOf('=');
                if (equals > 0 && string.Equals(line.Substring(0, equals).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return i;
                if (line.Length > 0 && !line.StartsWith(";"))
                    sectionEnd = i + 1;
            }
            return -1;
        }
    }
}
