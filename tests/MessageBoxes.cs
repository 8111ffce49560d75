using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Runs code that may open a WinForms message box (modal, so it would wait for a click) and
    /// closes each box it opens, returning their texts in order.
    /// </summary>
    public static class MessageBoxes
    {
        public static List<string> Watch(Action action)
        {
            List<string> shown = new List<string>();
            using (Timer timer = new Timer { Interval = 20 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        var field = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                        shown.Add(field != null ? (string)field.GetValue(form) : form.Text);
                        form.Close();
                    }
                };
                timer.Start();
                action();
            }
            return shown;
        }
    }
}
