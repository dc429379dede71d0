using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;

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

        // ends a stand-in with SIGTERM, so that it cleans up (the meter removes its link)
        public static void Stop(Process process)
        {
            Start("kill", process.Id.ToString()).WaitForExit();
            process.WaitForExit(10000);
            WaitFor(() => !Directory.Exists(ById) || Directory.GetFiles(ById).Length == 0, 5000);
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

        public static T Get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static void Set(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        public static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }
    }
}
