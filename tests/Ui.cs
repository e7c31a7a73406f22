using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Timer.Tests
{
    /// <summary>
    /// Test helpers: answer the modal dialogs a call opens, reach a form's private controls, and
    /// run in a scratch folder (the program keeps timaya.exe.cfg in the working directory).
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Runs the action while a timer hands every form it opens to the handler, once each.
        /// Returns the forms that were seen.
        /// </summary>
        public static List<Form> WithDialogs(Action action, Action<Form> handler)
        {
            List<Form> before = new List<Form>();
            foreach (Form f in Application.OpenForms)
                before.Add(f);
            List<Form> seen = new List<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                List<Form> open = new List<Form>();
                foreach (Form f in Application.OpenForms)
                    open.Add(f);
                foreach (Form f in open)
                {
                    if (!before.Contains(f) && !seen.Contains(f) && f.Visible)
                    {
                        seen.Add(f);
                        handler(f);
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return seen;
        }

        public static T Get<T>(object owner, string name)
        {
            Type type = owner as Type ?? owner.GetType();
            FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            return (T)field.GetValue(owner is Type ? null : owner);
        }

        /// <summary>
        /// Runs a menu handler of the main window, as its menu item would.
        /// </summary>
        public static void Menu(MDIParent mdi, string handler)
        {
            typeof(MDIParent).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(mdi, new object[] { null, null });
        }

        public static void Click(object owner, string button)
        {
            Get<Button>(owner, button).PerformClick();
        }

        /// <summary>
        /// Answers the device choice with the named radio button, and "No" to the question about
        /// unsaved programs that an editor left from an earlier test asks.
        /// </summary>
        public static void ChooseDevice(Form form, string radio)
        {
            if (form is FormDeviceSelection)
            {
                Get<RadioButton>(form, radio).Checked = true;
                Click(form, "btnNext");
            }
            else
            {
                Answer(form, DialogResult.No);
            }
        }

        /// <summary>
        /// Presses the message box button named by the result, or closes the form.
        /// </summary>
        public static void Answer(Form form, DialogResult result)
        {
            foreach (Control c in form.Controls)
            {
                Button b = c as Button;
                if (b != null && b.Text == result.ToString())
                {
                    b.PerformClick();
                    return;
                }
            }
            form.Close();
        }

        public static string ScratchFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "timaya-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
            return dir;
        }
    }
}
