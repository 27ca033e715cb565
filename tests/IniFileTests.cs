/*
 * Checks the ini file class: values set in memory survive WriteFile and ReadFile, lookups ignore
 * case, and reading a missing file fails.
 */
using System.IO;
using LorroviaTool;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class IniFileTests
    {
        [Fact]
        public void WrittenFileReadsBackWithSectionsAndKeys()
        {
            string strFile = Path.GetTempFileName();
            JIniFile ini = new JIniFile(strFile);
            ini.Set("MOTOR", "MOTOR0_ROTATE", "True");
            ini.SetValueF("MOTOR0_CALI", "STDVALUE_0", 1.5);
            ini.SetValueI("MOTOR0_CALI", "COUNT", 3);
            Assert.True(ini.WriteFile());

            JIniFile iniRead = new JIniFile(strFile);
            Assert.True(iniRead.ReadFile());
            Assert.Equal("True", iniRead.Get("MOTOR", "MOTOR0_ROTATE"));
            Assert.Equal(1.5, double.Parse(iniRead.Get("MOTOR0_CALI", "STDVALUE_0")));
            Assert.Equal(3, int.Parse(iniRead.Get("MOTOR0_CALI", "COUNT")));
            // Section and key names match regardless of case, and an absent key gives null.
            Assert.Equal("True", iniRead.Get("motor", "Motor0_Rotate"));
            Assert.Null(iniRead.Get("MOTOR", "MOTOR1_ROTATE"));
            File.Delete(strFile);
        }

        [Fact]
        public void ReadFileIsFalseForAMissingFile()
        {
            Assert.False(new JIniFile(Path.Combine(Path.GetTempPath(), "no-such-dir", "none.ini")).ReadFile());
        }
    }
}
