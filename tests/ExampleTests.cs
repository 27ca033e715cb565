using System.IO;
using System.Windows.Forms;
using Example;
using LorroviaTool;
using Xunit;

namespace Tests
{
    public class ExampleTests
    {
        [Fact]
        public void ExampleSavesTheSettingsOnCloseAndLoadsThemAtStart()
        {
            string strFile = Path.Combine(Path.GetTempPath(), "example-test.ini");
            File.Delete(strFile);

            MainForm main = new MainForm(strFile);
            main.Show();
            Application.DoEvents();
            Dialogs.WhenShown(form =>
            {
                Assert.Equal(4, Dialogs.Find<TabControl>(form, "tabControl1").TabPages.Count);
                Dialogs.Find<TextBox>(Dialogs.Find<Control>(form, "motorParamEdit23"), "textBoxMaxSpeed").Text = "42";
                Dialogs.Find<Button>(form, "buttonOK").PerformClick();
            }, () => Dialogs.Find<Button>(main, "buttonParam").PerformClick());
            main.Close();

            JIniFile ini = new JIniFile(strFile);
            Assert.True(ini.ReadFile());
            Assert.Equal("42", ini.Get("MOTOR", "MOTOR2_MAXSPEED"));

            main = new MainForm(strFile);
            main.Show();
            Dialogs.WhenShown(form =>
            {
                Assert.Equal("42", Dialogs.Find<TextBox>(Dialogs.Find<Control>(form, "motorParamEdit23"), "textBoxMaxSpeed").Text);
                form.Close();
            }, () => Dialogs.Find<Button>(main, "buttonParam").PerformClick());
            main.Dispose();
            File.Delete(strFile);
        }
    }
}
