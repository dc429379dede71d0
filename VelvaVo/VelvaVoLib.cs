using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VelvaVo
{
    public class VelvaVoLib
    {
        // texts of the USB driver repair message, set by the programs from their language file
        public static string DriverRepairMsg1 = "";
        public static string DriverRepairMsg2 = "";
        public static string DriverRepairMsg3 = "";
        public static string DriverRepairMsg4 = "";
        public static string DriverRepairMsg5 = "";
        public static string DriverRepairMsg6 = "";
        public static string DriverRepairMsg10 = "";
        public static string DriverRepairMsg11 = "";
        public static string DriverRepairMsg12 = "";
        public static string DriverRepairMsg13 = "";
        public static string DriverRepairMsgOK = "";
        public static string DriverRepairMsgCancel = "";
        public static string DriverRepairMsgManual = "";

        // the USB serial driver names each attached meter here, e.g. usb-VelsaVik_T4_000123-if00-port0
        private const string ScanDirectory = "/dev/serial/by-id";

        private ArrayList myScanResults = new ArrayList();

        public int ScanResultCount
        {
            get { return myScanResults.Count; }
        }

        public VelvaVoScanResultItem GetScanResultItem(int tmpIndex)
        {
            if (tmpIndex < 0 || tmpIndex >= myScanResults.Count) return null;
            return (VelvaVoScanResultItem)myScanResults[tmpIndex];
        }

        // lists the meters attached now, opens no port
        public bool ScanComPorts(bool tmpWriteLog)
        {
            myScanResults.Clear();
            try
            {
                if (!Directory.Exists(ScanDirectory)) return false;
                string[] tmpLinks = Directory.GetFiles(ScanDirectory);
                Array.Sort(tmpLinks, StringComparer.Ordinal);
                foreach (string tmpLink in tmpLinks)
                {
                    string tmpName = Path.GetFileName(tmpLink);
                    if (!tmpName.Contains("VelsaVik")) continue;

                    VelvaVoScanResultItem tmpItem = new VelvaVoScanResultItem();
                    tmpItem.CommPortName = tmpLink;
                    foreach (string tmpToken in tmpName.Split('_'))
                    {
                        if (tmpToken.Length == 2 && tmpToken[0] == 'T' && tmpToken[1] >= '1' && tmpToken[1] <= '4')
                            tmpItem.GS_TypeNr = tmpToken[1] - '0';
                    }
                    myScanResults.Add(tmpItem);
                    if (tmpWriteLog) UsedCommunicatorLib.AddComLog("SCAN: " + tmpItem.CommPortName + " type " + tmpItem.GS_TypeNr);
                }
                return myScanResults.Count > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public VelvaVoChannel CreateCommunicatorChannel(string tmpPortName)
        {
            foreach (VelvaVoScanResultItem tmpItem in myScanResults)
            {
                if (tmpItem.CommPortName == tmpPortName) return new VelvaVoChannel(tmpItem);
            }
            return null;
        }

        // follows the by-id link, where Mono's File.Exists only looks at the link itself
        [DllImport("libc")]
        private static extern int access(string tmpPath, int tmpMode);

        // the driver of a meter makes its device node; without it the meter cannot be opened
        public bool CheckUsbDriverVersion(bool tmpSilent)
        {
            VelvaVoScanResultItem tmpItem = GetScanResultItem(0);
            if (tmpItem != null && access(tmpItem.CommPortName, 0) == 0) return true;
            if (!tmpSilent)
            {
                string tmpText = "";
                foreach (string tmpLine in new[] { DriverRepairMsg1, DriverRepairMsg2, DriverRepairMsg3, DriverRepairMsg4, DriverRepairMsg5, DriverRepairMsg6,
                                                   DriverRepairMsg10, DriverRepairMsg11, DriverRepairMsg12, DriverRepairMsg13, DriverRepairMsgManual })
                {
                    if (!String.IsNullOrEmpty(tmpLine)) tmpText += tmpLine + "\r\n";
                }
                MessageBox.Show(tmpText, "VelsaVik", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            }
            return false;
        }

        public bool IsWin7OrOlder()
        {
            OperatingSystem tmpOS = Environment.OSVersion;
            return tmpOS.Platform == PlatformID.Win32NT && tmpOS.Version < new Version(6, 2);
        }

        // true when another VelsaVik program runs already
        public static bool CheckMultiLoadProgramms()
        {
            int tmpOwnId = Process.GetCurrentProcess().Id;
            foreach (string tmpName in new[] { "ValvoRa", "DrabeTix" })
            {
                foreach (Process tmpProc in Process.GetProcessesByName(tmpName))
                {
                    if (tmpProc.Id != tmpOwnId) return true;
                }
            }
            return false;
        }
    }
}
