using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

// The forms share one display and gloval.par: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CutGuide.Tests
{
    /// <summary>Each test class resets the forms after each test.</summary>
    public abstract class UiTest : IDisposable
    {
        public void Dispose()
        {
            Ui.Reset();
        }
    }

    /// <summary>
    /// Drives the program's forms as a user would: their own handlers, and a timer that answers
    /// the next dialog a handler opens.
    /// </summary>
    static class Ui
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        static List<Timer> waiting = new List<Timer>();
        static Exception failure;

        /// <summary>The settings of a first start: no gloval.par yet, so the built-in defaults.</summary>
        public static Setting Env()
        {
            File.Delete(Path.Combine(Application.StartupPath, "gloval.par"));
            Setting env = new Setting();
            env.GlobalRead();
            return env;
        }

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

        /// <summary>
        /// After each test: what a failed test left (open forms, answers never used) must not
        /// answer for the next one.
        /// </summary>
        public static void Reset()
        {
            foreach (Timer t in waiting)
            {
                t.Dispose();
            }
            waiting.Clear();
            CloseAll();
            failure = null;
        }

        static void CloseAll()
        {
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                Application.OpenForms[i].Close();
            }
        }

        /// <summary>When the next dialog of type T is shown, runs act on it.</summary>
        public static void OnDialog<T>(Action<T> act) where T : Form
        {
            Timer t = new Timer();
            waiting.Add(t);
            t.Interval = 50;
            int ticks = 0;
            t.Tick += (s, e) =>
            {
                if (++ticks > 200)
                {
                    // Ten seconds without it: end whatever waits instead, and fail.
                    t.Stop();
                    failure = new Exception(typeof(T).Name + " was not shown");
                    CloseAll();
                    return;
                }
                foreach (Form f in Application.OpenForms)
                {
                    if (f is T && f.Visible)
                    {
                        t.Stop();
                        try
                        {
                            act((T)f);
                        }
                        catch (Exception ex)
                        {
                            // A failure here must not leave the dialog waiting: close it, and
                            // Call throws it once the handler has returned.
                            failure = ex;
                            f.Close();
                        }
                        return;
                    }
                }
            };
            t.Start();
        }

        /// <summary>Opens one pattern the way FormPatterns does, without blocking.</summary>
        public static FormOnePattern OnePattern(Setting env, CutData cd, int now)
        {
            FormOnePattern f = new FormOnePattern(env);
            f.Now = now;
            f.Max = cd.Haichi.Count;
            f.Cd = cd;
            f.DispDataList = cd.Haichi;
            f.Show();
            return f;
        }

        /// <summary>The picture point at which the drawing shows sheet point (x, y), y from the top.</summary>
        public static MouseEventArgs At(FormOnePattern f, MouseButtons button, double x, double y)
        {
            Element ele = Get<Element>(f, "ele");
            // RetX and RetY are linear in the pixel: solve them for the pixel.
            double x0 = ele.RetX(0), x1 = ele.RetX(1000);
            double y0 = ele.RetY(0), y1 = ele.RetY(1000);
            return new MouseEventArgs(button, 1, (int)Math.Round((x - x0) * 1000 / (x1 - x0)), (int)Math.Round((y - y0) * 1000 / (y1 - y0)), 0);
        }

        /// <summary>True when the image holds pure red pixels: the 済 mark or a dimension line.</summary>
        public static bool HasRed(Image image)
        {
            Bitmap bmp = (Bitmap)image;
            for (int x = 0; x < bmp.Width; x += 2)
            {
                for (int y = 0; y < bmp.Height; y += 2)
                {
                    Color c = bmp.GetPixel(x, y);
                    if (c.R > 200 && c.G < 60 && c.B < 60)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>Runs a handler (or, with a type, a static method) as the user's action would.</summary>
        public static object Call(object o, string method, params object[] args)
        {
            MethodInfo m = o is Type ? ((Type)o).GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic) : o.GetType().GetMethod(method, Any);
            object ret = m.Invoke(o is Type ? null : o, args);
            Exception ex = failure;
            failure = null;
            if (ex != null)
            {
                throw new Exception("in a dialog", ex);
            }
            return ret;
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
