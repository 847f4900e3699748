using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClientProgrammingSoftwave.Tests
{
    /// <summary>
    /// Starts the program's main window as Program does, reaches its private members, and
    /// answers the message boxes a job raises so that no modal dialog is left waiting.
    /// </summary>
    static class TestApp
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        static MainForm current;

        /// <summary>A new MainForm, shown (so Load runs) over fresh static tables.</summary>
        public static MainForm Start()
        {
            MainForm.dtDeviceInfo = new DataTable();
            MainForm.dtBaseConfigInfo = new DataTable();
            MainForm.dtLinkman = new DataTable();
            MainForm.dt_SMS = new DataTable();
            MainForm.Public_IP_Address = MainForm.Public_LoginID = MainForm.Public_LoginPassword = null;
            // The window of the test before is closed first, so that only one is open.
            if (current != null)
                current.Dispose();
            MainForm form = current = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, All).GetValue(target);
        }

        public static void Set(object target, string name, object value)
        {
            target.GetType().GetField(name, All).SetValue(target, value);
        }

        public static object Call(object target, string name, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(name, All).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>Calls a control handler such as button_ZoneAdd_Click.</summary>
        public static void Handle(object target, string handler)
        {
            Call(target, handler, target, EventArgs.Empty);
        }

        /// <summary>
        /// Runs the action and closes every dialog it opens, answering with the given result.
        /// Returns the texts of the message boxes shown, in order. With a fileName, a file dialog
        /// (a modal form whose focus is in its editable name box) is answered as a user would:
        /// the name is typed into that box and the dialog's accept button pressed.
        /// </summary>
        public static List<string> Dialogs(Action action, DialogResult answer = DialogResult.OK, string fileName = null)
        {
            List<string> shown = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form open in new List<Form>(EnumerateOpenForms()))
                {
                    if (!open.Modal)
                        continue;
                    if (fileName != null && open.AcceptButton != null && open.ActiveControl is ComboBox)
                    {
                        open.ActiveControl.Text = fileName;
                        open.AcceptButton.PerformClick();
                        continue;
                    }
                    shown.Add(MessageText(open));
                    open.DialogResult = answer;
                    open.Close();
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
            return shown;
        }

        static IEnumerable<Form> EnumerateOpenForms()
        {
            foreach (Form f in Application.OpenForms)
                yield return f;
        }

        static string MessageText(Form box)
        {
            foreach (FieldInfo field in box.GetType().GetFields(All))
            {
                if (field.FieldType == typeof(string) && field.Name.IndexOf("text", StringComparison.OrdinalIgnoreCase) >= 0)
                    return (string)field.GetValue(box);
            }
            return box.Text;
        }
    }
}
