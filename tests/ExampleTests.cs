/*
 * Runs the example main form end to end. It writes its settings to the ini file passed to its
 * constructor when it closes and reads them back on the next start. A port path makes it open the
 * UIM motors on that port.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Example;
using LorroviaTool;
using UimMotorInterface;
using Xunit;

namespace Tests
{
    public class ExampleTests
    {
        [Fact]
        public void ExampleSavesTheSettingsOnCloseAndLoadsThemAtStart()
        {
            string strFile = Path.Combine(Path.GetTempPath(), "example-test.ini");
            // Deleting the file first means the file read below can only come from this run's
            // Close.
            File.Delete(strFile);

            MainForm main = new MainForm(strFile, null);
            main.Show();
            Application.DoEvents();
            Dialogs.WhenShown(form =>
            {
                Assert.Equal(4, Dialogs.Find<TabControl>(form, "tabControl1").TabPages.Count);
                // motorParamEdit23 holds the third axis, whose max speed is saved under
                // MOTOR2_MAXSPEED.
                Dialogs.Find<TextBox>(Dialogs.Find<Control>(form, "motorParamEdit23"), "textBoxMaxSpeed").Text = "42";
                Dialogs.Find<Button>(form, "buttonOK").PerformClick();
            }, () => Dialogs.Find<Button>(main, "buttonParam").PerformClick());
            main.Close();

            JIniFile ini = new JIniFile(strFile);
            Assert.True(ini.ReadFile());
            Assert.Equal("42", ini.Get("MOTOR", "MOTOR2_MAXSPEED"));

            main = new MainForm(strFile, null);
            main.Show();
            Dialogs.WhenShown(form =>
            {
                Assert.Equal("42", Dialogs.Find<TextBox>(Dialogs.Find<Control>(form, "motorParamEdit23"), "textBoxMaxSpeed").Text);
                form.Close();
            }, () => Dialogs.Find<Button>(main, "buttonParam").PerformClick());
            // With a null port path the UIM button is hidden.
            Assert.False(Dialogs.Find<Button>(main, "buttonUim").Visible);
            main.Dispose();
            File.Delete(strFile);
        }

        [Fact]
        public void ExampleOpensTheUimMotorsOnTheGivenPort()
        {
            string strFile = Path.GetTempFileName();
            using (UimDevice device = new UimDevice())
            {
                MainForm main = new MainForm(strFile, device.Path);
                main.Show();
                // The manager field is private, so reflection reads it; WaitFor polls until both
                // motors on the device have been found before the UIM dialog is opened.
                UimMotorMgr mgr = (UimMotorMgr)typeof(MainForm).GetField("m_uimMotorMgr", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
                UimDevice.WaitFor(() => mgr.GetMotorCount() == 2);
                Dialogs.WhenShown(form =>
                {
                    Assert.Equal(2, Dialogs.Find<ComboBox>(form, "comboBox1").Items.Count);
                    form.Close();
                }, () => Dialogs.Find<Button>(main, "buttonUim").PerformClick());
                main.Close();
            }
            File.Delete(strFile);
        }
    }
}
