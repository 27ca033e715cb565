/*
 * A Windows-style INI file: [SECTION] lines, then KEY=VALUE lines. Section and key names compare
 * without regard to case. ReadFile loads the file, WriteFile writes every section back.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace LorroviaTool
{
    public class JIniFile
    {
        private string m_strFile;
        /// <summary>
        /// Section names, and through GetSection the key names in each section, compare ordinally
        /// and case-insensitively, so [motor] and [MOTOR] are one section. WriteFile writes them in
        /// this dictionary's enumeration order.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> m_dictSections =
            new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        public JIniFile(string strFile)
        {
            m_strFile = strFile;
        }

        /// <summary>
        /// Returns false without touching the loaded data when the file cannot be read; otherwise
        /// it replaces that data entirely with the file's contents.
        /// </summary>
        public bool ReadFile()
        {
            string[] lines;
            try
            {
                lines = File.ReadAllLines(m_strFile);
            }
            catch (Exception)
            {
                return false;
            }

            m_dictSections.Clear();
            string strSec = null;
            foreach (string strLine in lines)
            {
                string str = strLine.Trim();
                if (str.StartsWith("[") && str.EndsWith("]"))
                {
                    // A header such as "[ Axis X ]" gives section "Axis X". GetSection registers
                    // it even if no key follows, so empty sections are written back too.
                    strSec = str.Substring(1, str.Length - 2).Trim();
                    GetSection(strSec);
                    continue;
                }

                int nPos = str.IndexOf('=');
                // Skips lines before the first header, lines with no '=' or starting with it (nPos
                // 0), and lines starting with ';'. The split is at the first '=', so "a = b=c"
                // gives key "a" and value "b=c"; a repeated key keeps its last value.
                if (strSec == null || nPos <= 0 || str.StartsWith(";"))
                    continue;
                Set(strSec, str.Substring(0, nPos).Trim(), str.Substring(nPos + 1).Trim());
            }
            return true;
        }

        public bool WriteFile()
        {
            try
            {
                // false truncates the file instead of appending, and every section ends with a
                // blank line.
                using (StreamWriter writer = new StreamWriter(m_strFile, false))
                {
                    foreach (KeyValuePair<string, Dictionary<string, string>> sec in m_dictSections)
                    {
                        writer.WriteLine("[" + sec.Key + "]");
                        foreach (KeyValuePair<string, string> key in sec.Value)
                        {
                            writer.WriteLine(key.Key + "=" + key.Value);
                        }
                        writer.WriteLine();
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public string Get(string strSec, string strKey)
        {
            Dictionary<string, string> sec;
            string strValue;
            if (m_dictSections.TryGetValue(strSec, out sec) && sec.TryGetValue(strKey, out strValue))
                return strValue;
            // null means the section or the key is absent.
            return null;
        }

        public void Set(string strSec, string strKey, string strValue)
        {
            // Creates the section on first use.
            GetSection(strSec)[strKey] = strValue;
        }

        public void SetValueB(string strSec, string strKey, bool bValue)
        {
            Set(strSec, strKey, bValue.ToString());
        }

        public void SetValueF(string strSec, string strKey, double dValue)
        {
            // double.ToString uses the current culture, so 1.5 can be written as "1,5" on some
            // systems.
            Set(strSec, strKey, dValue.ToString());
        }

        public void SetValueI(string strSec, string strKey, int nValue)
        {
            Set(strSec, strKey, nValue.ToString());
        }

        private Dictionary<string, string> GetSection(string strSec)
        {
            Dictionary<string, string> sec;
            if (!m_dictSections.TryGetValue(strSec, out sec))
            {
                sec = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                m_dictSections.Add(strSec, sec);
            }
            return sec;
        }
    }
}
