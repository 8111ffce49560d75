// The player's part at the game's WinForms message boxes (damaged Settings.dat, Score.dat or pattern):
// a box is modal and would wait for a click, so each one is closed as it opens and the game goes on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Host
{
    public static class MessageBoxes
    {
        /// <summary> Runs the action, closing each message box it opens; returns their texts in order and passes each to shown. </summary>
        public static List<string> Watch(Action action, Action<string> shown = null)
        {
            List<string> texts = new List<string>();
            using (Timer timer = new Timer { Interval = 20 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        var field = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                        texts.Add(field != null ? (string)field.GetValue(form) : form.Text);
                        shown?.Invoke(texts.Last());
                        form.Close();
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }
    }
}
