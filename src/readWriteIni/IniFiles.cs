/*
 * Reads and writes INI keys by loading every line of the file, finding the section header and then
 * the key line inside that section, and for writes saving every line back again. FindSection and
 * FindKey do the searching for both paths, and a key is searched only up to the next section
 * header. A missing file counts as empty, so reads give the default and the first write creates
 * the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace readWriteIni
{
    /// <summary>
    /// INI配置文件读写（托管实现，行为与GetPrivateProfileString/WritePrivateProfileString一致）
    /// </summary>
    public class IniFiles
    {
        /// <summary>
        /// INI文件路径
        /// </summary>
        public string FileName;

        public IniFiles(string path)
        {
            FileName = path;
        }

        /// <summary>
        /// 读取字符串，文件、节或键不存在时返回默认值；结果最多size-1个字符
        /// </summary>
        public string ReadString(string section, string key, string def, int size)
        {
            string value = def;
            List<string> lines = ReadLines();
            int index = FindKey(lines, section, key);
            if (index != -1)
            {
                string line = lines[index];
                // The value is everything after the first '=', trimmed, so "a = b=c" gives "b=c".
                value = line.Substring(line.IndexOf('=') + 1).Trim();
            }
            // The default value is cut too: with size 3, "Arial" becomes "Ar", and a size of 1 or
            // less gives an empty string.
            return value.Length > size - 1 ? value.Substring(0, Math.Max(size - 1, 0)) : value;
        }

        /// <summary>
        /// 写入字符串，按需新建文件、节或键，其他行保持不变
        /// </summary>
        public void WriteString(string section, string key, string value)
        {
            List<string> lines = ReadLines();
            int index = FindKey(lines, section, key);
            if (index != -1)
            {
                // The whole line is replaced, so spaces around '=' are lost and the key is written
                // with the spelling of this call.
                lines[index] = key + "=" + value;
            }
            else
            {
                int sectionIndex = FindSection(lines, section);
                if (sectionIndex == -1)
                {
                    // A new section is added at the end of the file.
                    lines.Add("[" + section + "]");
                    lines.Add(key + "=" + value);
                }
                else
                {
                    //插入到该节最后一个非空行之后
                    int insert = sectionIndex + 1;
                    // The search stops at the next section header, and blank lines are skipped, so
                    // the new key lands right after the section's last entry and blank lines
                    // before the next section stay where they were.
                    for (int i = sectionIndex + 1; i < lines.Count && !IsSection(lines[i]); i++)
                    {
                        if (lines[i].Trim() != "") insert = i + 1;
                    }
                    lines.Insert(insert, key + "=" + value);
                }
            }
            // Reads and writes both use Encoding.Default, so values that are not ASCII come back
            // the same only as long as that code page stays the same.
            File.WriteAllLines(FileName, lines.ToArray(), Encoding.Default);
        }

        private List<string> ReadLines()
        {
            if (!File.Exists(FileName))
                return new List<string>();
            return new List<string>(File.ReadAllLines(FileName, Encoding.Default));
        }

        private static bool IsSection(string line)
        {
            string t = line.Trim();
            return t.StartsWith("[") && t.EndsWith("]");
        }

        private static int FindSection(List<string> lines, string section)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                // Section names match without regard to case and surrounding spaces; when a
                // section appears twice, the first one wins.
                if (IsSection(lines[i]) && string.Equals(lines[i].Trim().Trim('[', ']').Trim(), section, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }

        private static int FindKey(List<string> lines, string section, string key)
        {
            int sectionIndex = FindSection(lines, section);
            if (sectionIndex == -1)
                return -1;
            // Lines without '=' are skipped, and the first matching key wins, compared without
            // regard to case.
            for (int i = sectionIndex + 1; i < lines.Count && !IsSection(lines[i]); i++)
            {
                int eq = lines[i].IndexOf('=');
                if (eq != -1 && string.Equals(lines[i].Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }
    }
}
