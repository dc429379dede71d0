using System;
using System.Diagnostics;

namespace VelvaVo
{
    public static class UsedCommunicatorLib
    {
        public static void AddComLog(string tmpText)
        {
            Trace.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "  " + tmpText);
        }
    }
}
