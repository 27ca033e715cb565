using System;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Shows controls in a form, finds their parts, and acts on the modal dialog that a call opens
    /// from a WinForms timer that ticks in its loop.
    /// </summary>
    public static class Dialogs
    {
        public static Form Host(Control control)
        {
            Form form = new Form();
            form.ClientSize = new System.Drawing.Size(900, 500);
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Find<T>(Control parent, string strName) where T : Control
        {
            return (T)parent.Controls.Find(strName, true)[0];
        }

        public static void WhenShown(Action<Form> act, Action show)
        {
            Form dialog = null;
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Modal && dialog == null)
                    {
                        dialog = form;
                        timer.Stop();
                        act(form);
                        return;
                    }
                }
            };
            timer.Start();
            try { show(); }
            finally { timer.Dispose(); }
            if (dialog == null)
                throw new InvalidOperationException("no dialog was shown");
        }

        /// <summary>Closes the dialog that show opens and returns its caption.</summary>
        public static string CloseWhenShown(Action show)
        {
            string strText = null;
            WhenShown(form => { strText = form.Text; form.Close(); }, show);
            return strText;
        }
    }
}
