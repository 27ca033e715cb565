/*
 * The texts of the user interface: section [LANG] of Language.ini beside the program, read once.
 * A key that is absent, or a missing file, gives the default text.
 */
using System;
using System.IO;

namespace LorroviaTool
{
    public static class JLangFile
    {
        private static JIniFile m_iniLang = null;

        public static string Str(string strKey, string strDefault)
        {
            if (m_iniLang == null)
            {
                JIniFile ini = new JIniFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language.ini"));
                ini.ReadFile();
                m_iniLang = ini;
            }

            string strValue = m_iniLang.Get("LANG", strKey);
            if (strValue == null)
                return strDefault;
            return strValue;
        }
    }
}
