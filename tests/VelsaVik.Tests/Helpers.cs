using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace VelsaVik.Tests
{
    // Starts and stops the stand-ins of stubs/ and reaches into the forms as a user's clicks do.
    internal static class Helpers
    {
        public static readonly string RepoRoot = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(Helpers).Assembly.Location), "..", ".."));
        public const string ById = "/dev/serial/by-id";

        public static Process Start(string file, string args)
        {
            return Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, WorkingDirectory = RepoRoot });
        }

        // the meter stand-in; its by-id link is there when this returns
        public static Process StartMeter(int type, string rate = "0.15")
        {
            Process meter = Start("bash", "stubs/meter/start-meter.sh " + type + " " + rate);
            WaitFor(() => Directory.Exists(ById) && Directory.GetFiles(ById, "*VelsaVik_T" + type + "*").Length > 0, 10000);
            return meter;
        }

        // ends a stand-in with SIGTERM, so that it cleans up (the meter removes its link); the
        // forms go on working meanwhile
        public static void Stop(Process process)
        {
            Start("kill", process.Id.ToString()).WaitForExit();
            Pump(() => process.HasExited, 10000);
        }

        public static bool WaitFor(Func<bool> condition, int milliseconds, Action pump = null)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                if (pump != null) pump(); else Thread.Sleep(20);
                Thread.Sleep(10);
            }
            return true;
        }

        // waits while the forms go on working
        public static bool Pump(Func<bool> condition, int milliseconds)
        {
            return WaitFor(condition, milliseconds, Application.DoEvents);
        }

        // answers the modal windows that open from now on, one handler each in turn, as a user
        // does; a handler runs from the message queue, so the window it opens is answered too. A
        // window is answered once it has stayed open for a tick, when its modal loop runs. Disposing
        // the timer it returns stops the answering.
        public static System.Windows.Forms.Timer Answer(params Action<Form>[] handlers)
        {
            HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            int next = 0;
            Form opening = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !seen.Contains(f));
                if (dialog == null || dialog != opening)
                {
                    opening = dialog;
                    return;
                }
                seen.Add(dialog);
                Action<Form> handler = handlers[next++];
                if (next == handlers.Length) timer.Dispose();
                dialog.BeginInvoke(handler, dialog);
            };
            timer.Start();
            return timer;
        }

        // a file dialog, answered as a user types the name and presses the button
        public static Action<Form> Choose(FileDialog dialog, string file)
        {
            return window =>
            {
                Get<ComboBox>(dialog, "fileNameComboBox").Text = file;
                Get<Button>(dialog, "openSaveButton").PerformClick();
            };
        }

        public static string MessageText(Form messageBox)
        {
            return Get<string>(messageBox, "msgbox_text");
        }

        // a click on a control that has no PerformClick, such as a label
        public static void Click(Control control)
        {
            Call(control, "OnClick", EventArgs.Empty);
        }

        public static T Get<T>(object target, string name)
        {
            for (Type type = target.GetType(); ; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null) return (T)field.GetValue(target);
            }
        }

        public static void Set(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        public static object Call(object target, string name, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }
    }
}
