using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

// The forms share one display and gloval.par: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CutGuide.Tests
{
    /// <summary>
    /// Drives the program's forms as a user would: their own handlers, and a timer that answers
    /// the next dialog a handler opens.
    /// </summary>
    static class Ui
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>Copies the sample plan to Data\name and reads it as the program does.</summary>
        public static CutData Plan(Setting env, string name)
        {
            File.Copy(Path.Combine(Application.StartupPath, "Data", "sample.cut"), DataPath(name), true);
            CutData cd = new CutData();
            Assert.True(env.FileRead(name, ref cd));
            return cd;
        }

        public static string DataPath(string name)
        {
            return Path.Combine(Application.StartupPath, "Data", name);
        }

        public static void WriteData(string name, string text)
        {
            File.WriteAllText(DataPath(name), text, Encoding.GetEncoding("shift-jis"));
        }

        /// <summary>Shows the overview for the plan, as Main does, without blocking.</summary>
        public static FormPatterns Patterns(Setting env, CutData cd)
        {
            FormPatterns f = new FormPatterns(env);
            f.Cd = cd;
            f.Show();
            return f;
        }

        /// <summary>When the next dialog of type T is shown, runs act on it.</summary>
        public static void OnDialog<T>(Action<T> act) where T : Form
        {
            Timer t = new Timer();
            t.Interval = 50;
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f is T && f.Visible)
                    {
                        t.Stop();
                        t.Dispose();
                        act((T)f);
                        return;
                    }
                }
            };
            t.Start();
        }

        public static object Call(object o, string method, params object[] args)
        {
            return o.GetType().GetMethod(method, Any).Invoke(o, args);
        }

        public static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, Any).GetValue(o);
        }

        public static string Text(Control form, string control)
        {
            return Get<Control>(form, control).Text;
        }

        public static void Click(Form form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        /// <summary>Selects row i of a list and presses the button that takes it.</summary>
        public static void Choose(Form form, string list, int i, string button)
        {
            ListView lv = Get<ListView>(form, list);
            lv.Items[i].Selected = true;
            Click(form, button);
        }
    }
}
