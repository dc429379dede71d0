/*
 * Checks whether a newer setup package is available, downloads it and offers to install it. Load
 * reads a config file next to the executable and builds the version-info URL and two
 * language-specific setup URLs from it. It also picks the UI language from the current UI culture,
 * finds the running toolbox process and reads its file version, and prepares the local target
 * path. On the first activation the form fetches the download version, compares it part by part
 * with the installed one and downloads the setup file. Failure or an up-to-date version starts a
 * countdown that closes the form, while the install button kills the toolbox process and launches
 * the downloaded file.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Globalization;
using System.Net;

namespace TorleFen
{
    public partial class VelsavikDownloaderFrm : Form
    {
        // only form which starts with autoupdate
        // compare installed version to download version
        // close the running velsavik toolbox before setup
        
        public string ProgrammStartPfath = "";

        /// <summary>
        /// Built in Load as the download page, with a trailing slash, plus the configured info file
        /// name.
        /// </summary>
        private string DLInfoTxt = ""; // Text with Version number
        private string DLFileDE = ""; // Download-Setup.msi (Deutsch)
        private string DLFileEN = ""; // Download-Setup.msi (Englisch)
        /// <summary>
        /// Set in Load to a file in the toolbox folder under the roaming application data folder,
        /// which Load creates if missing.
        /// </summary>
        private string DL_Target_Path = ""; // C:\Users\xxx\AppData\Roaming\Velsavik\Toolbox5\ValvoRaSetup.msi

        /// <summary>
        /// Set by SelectLanguageBySystemSettings; it chooses both the UI texts and which of the two
        /// setup files is downloaded.
        /// </summary>
        private bool bLanguageIsEnglish = true; // Englisch (default) or German

        /// <summary>
        /// Decremented once per timer tick; reaching zero closes the form.
        /// </summary>
        private int nCountDown = 5; // seconds until autoclose

        /// <summary>
        /// The running toolbox process found in Load, or null when none was found; btnInstall_Click
        /// kills it before starting the setup.
        /// </summary>
        private Process CallingMainProcess;
        private clsDLConfig DL_Config;

        public VelsavikDownloaderFrm()
        {
            InitializeComponent();
        }

        private void VelsavikDownloaderFrm_Load(object sender, EventArgs e)
        {
            string sToolboxProcesName = "";
            btnInstall.Visible = false;
            lblCountDown.Visible = false;
            // Index 0 is the program itself, so args[1] is the first real argument: the process
            // name to look for, without extension, as GetProcessesByName expects.
            string[] args = Environment.GetCommandLineArgs();
            if (args.Length > 1)
            {
                sToolboxProcesName = args[1];
            }
            this.ProgrammStartPfath = System.Windows.Forms.Application.StartupPath; // its in bin folder e.g "C:\Programme\Toolbox5\bin"
            // The trailing backslash lets the config file name be appended directly.
            if (!this.ProgrammStartPfath.EndsWith(@"\")) this.ProgrammStartPfath += @"\";
            string sLoadFile = this.ProgrammStartPfath + @"TorleFen.xml";

            DL_Config = clsDLConfig.LoadDataFile(sLoadFile);
            // A null result is treated as an unusable config; the form closes before any URL or
            // label is set up.
            if (DL_Config == null)
            {
                Close();
                return;
            }


            string sDLPage = DL_Config.DLPage;
            // Example: a page ending in "dl" becomes "dl/", so an info name "v.txt" joins as
            // "dl/v.txt".
            if (!sDLPage.EndsWith("/")) sDLPage += "/";
            DLInfoTxt = sDLPage + DL_Config.DLInfo;
            DLFileDE = sDLPage + DL_Config.DLFileDE;
            DLFileEN = sDLPage + DL_Config.DLFileEN;

            SelectLanguageBySystemSettings();

            Process[] procs;
            // With an explicit name only that process is searched; otherwise "valvora" is tried
            // and "drabetix" only if no "valvora" process runs. When several processes match, the
            // first one is used.
            if (!string.IsNullOrEmpty(sToolboxProcesName)) procs = Process.GetProcessesByName(sToolboxProcesName);
            else 
            {
                sToolboxProcesName = "valvora";
                procs = Process.GetProcessesByName(sToolboxProcesName);
                if (procs.Length < 1)
                {
                    sToolboxProcesName = "drabetix";
                    procs = Process.GetProcessesByName(sToolboxProcesName);
                }
            }
            if (procs.Length < 1)
            {
                CallingMainProcess = null;
                // An empty installed version later makes Activated skip the comparison and go
                // straight to the download.
                lblInstV.Text = "";
            }
            else
            {
                CallingMainProcess = procs[0];
                lblInstV.Text = CallingMainProcess.MainModule.FileVersionInfo.FileVersion;
            }
            lblDLV.Text = "";

            if (!bLanguageIsEnglish)
            {
                lblMsg.Text = "Prüfe ob neue Version verfügbar";
                btnInstall.Text = "Installiere neue Version";
                label1.Text = "Installierte Version:";
                label2.Text = "Download Version:";
            }
            else
            {
                lblMsg.Text = "Check if new version available";
                btnInstall.Text = "Install new version";
                label1.Text = "Installed version:";
                label2.Text = "Download version:";
            }
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            if (!path.EndsWith(@"\")) path += @"\";
            path += @"Velsavik\Toolbox5\";
            // CreateDirectory creates the whole folder chain, so DownloadFile has an existing
            // folder to write into.
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }
            DL_Target_Path = path + @"ValvoRaSetup.msi";
        }

        /// <summary>
        /// Sets the flag that Activated checks between its blocking network steps, and stops the
        /// timer so it cannot call Close again.
        /// </summary>
        private void VelsavikDownloaderFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            bFormIsClosing = true;
            timer1.Enabled = false;
        }


        /// <summary>
        /// Activated fires every time the form gains focus; this flag limits the check-and-download
        /// sequence to the first activation.
        /// </summary>
        private bool bFormIsActivated = false;
        private bool bFormIsClosing = false;
        private void VelsavikDownloaderFrm_Activated(object sender, EventArgs e)
        {
            if (bFormIsActivated == false)
            {
                bFormIsActivated = true;
                if (bFormIsClosing) return; // form closed during program
                // Forces repaint now, because the following network calls block the UI thread and
                // no paint happens meanwhile.
                this.Refresh();
                lblInstV.Refresh();
                lblDLV.Refresh();
                string sDLV = GetDLVersion();
                if (bFormIsClosing) return; // form closed during program
                lblDLV.Text = sDLV;
                lblDLV.Refresh();
                if (string.IsNullOrEmpty(sDLV))
                {
                    if (!bLanguageIsEnglish) lblMsg.Text = "Download Seite nicht erreichbar";
                    else lblMsg.Text = "Download page not available";
                    CloseWindowAfterSeconds(5);
                    return;
                }
                if (!string.IsNullOrEmpty(lblInstV.Text))
                {
                    if (!IsVersionNewer(lblInstV.Text, lblDLV.Text))
                    {
                        if (!bLanguageIsEnglish) lblMsg.Text = "Version ist aktuell";
                        else lblMsg.Text = "Version is up to date";

                        CloseWindowAfterSeconds(5);
                        return;
                    }
                }
                WindowState = FormWindowState.Normal;
                if (!bLanguageIsEnglish) lblMsg.Text = "Lade Setup Datei";
                else lblMsg.Text = "Load setup file";
                lblMsg.Refresh();
                if (bFormIsClosing) return; // form closed during program
                if (!GetDownloadFile())
                {
                    if (!bLanguageIsEnglish) lblMsg.Text = "Download fehlgeschlagen";
                    else lblMsg.Text = "Download failed";
                    CloseWindowAfterSeconds(5);
                    return;
                }
                lblMsg.Text = ""; // Download setup file
                // The button occupies the same area as the message label, so the message is
                // cleared before showing it.
                btnInstall.Visible = true;

                WindowState = FormWindowState.Normal;
            }

        }
        /// <summary>
        /// Shows the remaining seconds in the corner label and starts a one-second timer;
        /// timer1_Tick counts down and closes the form at zero.
        /// </summary>
        private void CloseWindowAfterSeconds(int tmpSeconds)
        {
            nCountDown = tmpSeconds;
            lblCountDown.Text = nCountDown.ToString();
            lblCountDown.Visible = true;
            timer1.Interval = 1000;
            timer1.Enabled = true;
        }
        /// <summary>
        /// Returns the whole body of the version file, or an empty string on any exception, which
        /// Activated reports as an unreachable page.
        /// </summary>
        private string GetDLVersion()
        {
            try
            {
                // Sets the process-wide protocol to TLS 1.2 before the request.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                using (WebClient objWebClient = new WebClient())
                using (System.IO.Stream objStream = objWebClient.OpenRead(DLInfoTxt))
                using (System.IO.StreamReader objReader = new System.IO.StreamReader(objStream))
                {
                    return objReader.ReadToEnd();
                }
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Downloads the setup for the chosen language to DL_Target_Path; any exception makes it
        /// return false.
        /// </summary>
        private bool GetDownloadFile()
        {
            try
            {
                string sDLFile = "";
                if (bLanguageIsEnglish) sDLFile = DLFileEN;
                else sDLFile = DLFileDE;

                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                WebClient objWebClient = new WebClient();
                objWebClient.DownloadFile(sDLFile, DL_Target_Path);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Compares up to four dot-separated parts from left to right; returns true only when the
        /// first differing part is higher in the download version. Example: "5.2" against "5.2.1"
        /// has equal first two parts, then the local string runs out at part 2, so the result is
        /// false.
        /// </summary>
        private bool IsVersionNewer(string sLocalV, string sDLV)
        {
            if (string.IsNullOrEmpty(sDLV)) return false;
            if (sLocalV.Equals(sDLV)) return false;

            string[] sLocalA = sLocalV.Split('.');
            string[] sDLVA = sDLV.Split('.');

            for (int i = 0; i<4; i++)
            {
                if ((i < sLocalA.Length) && (i < sDLVA.Length))
                {
                    switch (IsVersionPartNewer(sLocalA[i], sDLVA[i]))
                    {
                        case 1:
                            return true;
                        case -1:
                            return false;
                        default:
                            break;
                    }
                }
                else return false;
            }
            return false;
        }

        /// <summary>
        /// Returns 1 when the download part is higher, -1 when lower, 0 when equal. A part that
        /// fails to parse counts as 0 because TryParse sets the out value to 0. Parts compare
        /// numerically, so local "10" against download "9" gives -1.
        /// </summary>
        private int IsVersionPartNewer(string sLocalV, string sDLV)
        {
            try
            {
                int nLocalV = 0;
                int nDLV = 0;
                Int32.TryParse(sLocalV, out nLocalV);
                Int32.TryParse(sDLV, out nDLV);
                if (nDLV > nLocalV) return 1;
                if (nDLV < nLocalV) return -1;
                return 0;
            }
            catch (Exception)
            {
                return 0;
            }

        }

        /// <summary>
        /// Only the listed German culture names switch to German; any other UI culture name keeps
        /// English.
        /// </summary>
        private void SelectLanguageBySystemSettings()
        {
            try
            {
                bLanguageIsEnglish = true; // default
                switch (CultureInfo.CurrentUICulture.Name.ToLower())
                {
                    case "de":  // Deutsch (Deutschland, Österreich, Schweiz, Luxemburg & Liechtenstein)
                    case "de-de":
                    case "de-at":
                    case "de-ch":
                    case "de-li":
                    case "de-lu":
                        bLanguageIsEnglish = false;
                        break;
                    default: break;
                }
            }
            catch (Exception) { }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Runs every second while the timer is enabled, both for the countdown and after the
            // install starts.
            nCountDown--;
            if (nCountDown <=0)
            {
                timer1.Enabled = false;
                Close();
            }
            else lblCountDown.Text = nCountDown.ToString();
        }

        private void btnInstall_Click(object sender, EventArgs e)
        {
            try
            {
                if ((CallingMainProcess != null) && (!CallingMainProcess.HasExited))
                {
                    // The toolbox process is ended before the downloaded setup is launched.
                    CallingMainProcess.Kill();
                }
                if (!bLanguageIsEnglish) lblMsg.Text = "Starte Installation";
                else lblMsg.Text = "Start setup";
                // start installer
                Process.Start(DL_Target_Path);
                // CloseWindowAfterSeconds was not called on this path, so nCountDown keeps its
                // initial 5 and the label stays hidden; the form closes about five seconds later.
                timer1.Interval = 1000;
                timer1.Enabled = true;
            }
            catch(Exception)
            {
            }

        }
    }
}
