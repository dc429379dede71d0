/*
 * Connects to a serial device, reads its report step by step and presents or exports the result. A
 * 600 ms timer calls ValvoRaFrm_Timer, which guards against re-entry and calls
 * ValvoRaFrm_ScanPorts. While no session is running, ScanPorts scans the ports on every second
 * tick; when it finds a device it opens a channel, sets iMoveToState to 100 and sets
 * bIsCommunicating. From then on each tick runs one step of the DoNextStep state machine.
 * DoNextStep sends commands, polls the channel for a result or timeout, and stores firmware,
 * serial, options, report and protocol lines in fields. GetFullFileText joins those fields, or the
 * text of a loaded file, into one report string used by export, graph and row counting.
 * CurrentFormState together with DisplayCL decides which buttons are shown, and
 * CloseCommunicatorChannel ends every session.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using VelvaVo;
using GSUnmanagedWrap;


namespace ValvoRa
{
    // Main form of the program:
    // - Scans the USB/COM ports for a connected device and reads its report step by step via a timer.
    // - Loads a saved report file.
    // - Exports the report to a text, CSV or Excel file or shows it as a graph.
    // - Sets the date and time of the device or starts its history mode.
    public class ValvoRaFrm : Form
    {
        /// <summary>
        /// Screen modes that DisplayCL turns into button and group visibility. The scan code, the
        /// load and reload handlers and CloseCommunicatorChannel set them.
        /// </summary>
        private enum ScreenState
        {
            Idle         = 0,
            Scanning     = 1,
            Connected    = 2,
            ReportLoaded = 3
        }

        /// <summary>
        /// Assigned in the constructor to the instance being built, so it holds the most recently
        /// created form. Nothing in this class reads it.
        /// </summary>
        public static ValvoRaFrm MyDialog               = null;
        public static string               UsedGsprotparseVersion = ResourceStrings.GetString(16274);

        /// <summary>
        /// Set once setup for a found device starts, or when the user declines a prompt or the
        /// driver check fails. While it is true, scans that still see a device return early, so the
        /// report is read once per connection. It is cleared when no device is found or by the
        /// Reload button.
        /// </summary>
        private bool                          bIsBusy;
        /// <summary>
        /// Re-entry guard for the timer handler. ShowDialog calls inside ScanPorts pump messages,
        /// so timer ticks keep arriving while a dialog is open; this flag makes those nested ticks
        /// return at once.
        /// </summary>
        private bool                          bCheckingCOM_Ready;
        /// <summary>
        /// Channel of the current session, created from the first scan result's port name.
        /// DisposeChannel resets it to null, so states that use it must only run while
        /// bIsCommunicating is true.
        /// </summary>
        private VelvaVoChannel myGSCommLib_CommunicatorChannel;
        /// <summary>
        /// When true, every timer tick runs one DoNextStep step instead of scanning. Setting it is
        /// the hand-over point from the button and scan handlers to the state machine.
        /// </summary>
        private bool                          bIsCommunicating;
        /// <summary>
        /// Current step of DoNextStep. 100 to 159 read the device, 200 to 207 set its date and
        /// time, 300 to 306 start history mode, and 0 closes the channel.
        /// </summary>
        private int                           iMoveToState;
        /// <summary>
        /// Flipped on every idle tick, and a scan runs only when it becomes true. With the 600 ms
        /// interval, ports are therefore scanned every 1200 ms.
        /// </summary>
        private bool                          bScanToggle;
        /// <summary>
        /// True when the scan result's type number is nonzero and below 3. This variant takes
        /// shorter command paths in DoNextStep and needs a mode confirmation dialog before
        /// communication.
        /// </summary>
        private bool                          bIsGsScoutPC;
        /// <summary>
        /// Parsed by StringToDouble from the second token of the device's first reply line. The
        /// thresholds 7.0, 7.019, 7.02 and 7.023 choose the token layout and which extra requests
        /// are sent.
        /// </summary>
        private double                        dFirmwareVersion;
        private MyGSNativeWrapper             myGSNativeWrapper;
        /// <summary>
        /// Index of the status text last shown by PageChanged. It is re-shown after a language
        /// switch, and state 156 updates the percentage only while this is 12.
        /// </summary>
        private int                           iPrevState;
        /// <summary>
        /// Taken once in state 205, so the date sent there and the time sent in state 206 come from
        /// the same instant.
        /// </summary>
        private DateTime                      dtDateTimeHeader;
        /// <summary>
        /// Read from a token of the device-info reply through clsProtocolParser.HexToInteger. State
        /// 156 divides by it to scale the download percentage, and values below 1 give 0 percent.
        /// </summary>
        private int                           iMemoryPointer;
        private int                           iReportRowCount;     // Number of rows in the report.
        private int                           iIntervalInSeconds;  // Interval of the report in seconds.
        /// <summary>
        /// Only UpdateReportInfo sets it to true, after the wrapper calls succeed. State 159 checks
        /// it to decide whether the row and interval status messages apply.
        /// </summary>
        private bool                          bIntervalRead;       // Flag for signaling that the interval is read.
        private ScreenState                   CurrentFormState;

        /// <summary>
        /// Startup folder with a resource suffix appended. It is the prefix for the language file
        /// and for CompleteFilePath.
        /// </summary>
        private string                    sExePath            = "";
        public VelvaVoLib  myGSCommLib         = new VelvaVoLib();

        /// <summary>
        /// First line of the device-info reply. GetFullFileText writes it first, and
        /// IsGraphSupported prefers it over a loaded file's second line.
        /// </summary>
        private string                    sFirmware           = "";
        private string                    sSerialnumber       = "";
        private string                    sOptions            = "";
        /// <summary>
        /// Report lines received in state 155. Together with sProtocol from state 156, they make up
        /// the report text for a device session.
        /// </summary>
        private string[]                  sFullReport         = new string[0];
        private string[]                  sProtocol           = new string[0];
        /// <summary>
        /// Text of a loaded file, starting at its start marker. While it is non-empty,
        /// GetFullFileText returns it instead of the device fields, so a new device session clears
        /// it.
        /// </summary>
        private string                    sLoadedReport       = "";
        /// <summary>
        /// File name without extension of the loaded report. When set, btnExport_Click uses it as
        /// the default name instead of building one.
        /// </summary>
        private string                    sPresetsFilename    = "";
        private string                    sLoadedFileName     = "";
        public clsLanguageMaster          LanguageMaster      = new clsLanguageMaster();

        /// <summary>
        /// Thirty status texts indexed by PageChanged. Load fills them with placeholders, then
        /// fallback resource texts or the language file replace them.
        /// </summary>
        private string[]                  sMyStatus           = new string[30];

        private string                    Text_SaveFileDialog_Filter = ResourceStrings.GetString(10589);
        private string                    Text_OpenFileDialog_Filter = ResourceStrings.GetString(10435);
        private string                    Text_DeviceGroup           = ResourceStrings.GetString(10257);
        private string                    Text_LoadedFile            = ResourceStrings.GetString(10241);

        /// <summary>
        /// Full path of the manual, or empty when CompleteFilePath did not find the file. The
        /// manual menu is shown only when this is non-empty.
        /// </summary>
        private string                    sManualFile         = "";
        private string                    sManualFile2        = "";

        private IContainer                components;
        private Button                    btnQuit;
        private Button                    btnExport;
        private Timer                     timer1;
        private SaveFileDialog            SaveFileDialog;
        private GroupBox                  grpCommunication;
        private Button                    btnSetDateTime;
        private Label                     lblTime;
        private Label                     lblTimeCaption;
        private Label                     lblSerNoValue;
        private Label                     lblSerNo;
        private Label                     lblFirmwareValue;
        private Label                     lblFirmware;
        private Label                     lblVelsaVikInfo;
        private Label                     lblProgress;
        private ProgressBar               progressBar1;
        private Label                     lblGS_TypeNr;
        private MenuStrip                 menuStrip1;
        private ToolStripMenuItem         mnuLanguage;
        private ToolStripMenuItem         mnuLanguageEng;
        private ToolStripMenuItem         mnuLanguageNl;
        private Button                    btnLoad;
        private OpenFileDialog            OpenFileDialog;
        private Button                    btnGraph;
        private Button                    btnHistory;
        private Button                    btnReload;
        private Label                     lblOptionsValue;
        private Label                     lblOptions;
        private GroupBox                  grpMemoryUsage;
        private Label                     lblRow;
        private Label                     lblRowValue;
        private Label                     lblIntervalValue;
        private Label                     lblInterval;
        private ToolStripMenuItem         mnuVelsaVikInfo;
        private ToolStripMenuItem         mnuManual;


        #region Constructor

        /// <summary>
        /// MyDialog is set before InitializeComponent, so the static reference exists while
        /// controls are created.
        /// </summary>
        public ValvoRaFrm()
        {
            MyDialog = this;
            InitializeComponent();
        }

        #endregion

        #region ValvoRaFrm_Load
        /// <summary>
        /// Startup sequence: instance and OS checks, language loading, initial labels, and finally
        /// the timer that drives everything else. Exceptions are swallowed, so a failure part-way
        /// can leave the timer disabled.
        /// </summary>
        private void ValvoRaFrm_Load(object sender, System.EventArgs e)
        {
            try
            {
                // When this check returns true, an error box is shown and the form closes before
                // the timer is started.
                if (VelvaVoLib.CheckMultiLoadProgramms())
                {
                    MessageBox.Show(ResourceStrings.GetString(10351) + ResourceStrings.GetString(10307) + ResourceStrings.GetString(11198),
                                    ResourceStrings.GetString(11156), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Close();
                    return;
                }

                // On a true result only a warning is shown; startup continues.
                if (myGSCommLib.IsWin7OrOlder())
                {
                    MessageBox.Show(ResourceStrings.GetString(11144) + ResourceStrings.GetString(10307) + ResourceStrings.GetString(11200),
                                    ResourceStrings.GetString(11156), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                // The native wrapper is created once and reused for every report check, parse and
                // export.
                if (myGSNativeWrapper == null) { myGSNativeWrapper = new MyGSNativeWrapper(); }

                // Hidden until RefreshLanguageTexts finds a manual file in the program folder.
                mnuManual.Visible    = false;

                // The suffix is appended only when missing, so later plain concatenations such as
                // sExePath + name in CompleteFilePath point into this folder.
                sExePath             = System.Windows.Forms.Application.StartupPath;
                if (!sExePath.EndsWith(ResourceStrings.GetString(11134))) { sExePath += ResourceStrings.GetString(11134); }
                LanguageMaster.LanguageDirectory = sExePath;
                LanguageMaster.LanguageFile      = sExePath + ResourceStrings.GetString(11132);

                // Every status slot first gets a placeholder built from a prefix and its index.
                // That way PageChanged has text for any index, even if the language file has no
                // entry for it.
                for (int j = 0; j < sMyStatus.Length; j++)
                {
                    sMyStatus[j] = ResourceStrings.GetString(11121) + j.ToString(ResourceStrings.GetString(11117));
                }

                // If the language file cannot be loaded, the language menu is disabled and
                // built-in resource texts overwrite all 30 slots. RefreshLanguageTexts then
                // returns early because no languages are loaded, so these texts stay.
                if (!LanguageMaster.LoadLanguageFile())
                {
                    // Language opening failed, predefined texts are used ...
                    mnuLanguage.Enabled = false;
                    MessageBox.Show(ResourceStrings.GetString(11113));

                    sMyStatus[ 0] = "";
                    sMyStatus[ 1] = ResourceStrings.GetString(10912);
                    sMyStatus[ 2] = ResourceStrings.GetString(10892);
                    sMyStatus[ 3] = ResourceStrings.GetString(10971);
                    sMyStatus[ 4] = ResourceStrings.GetString(10961);
                    sMyStatus[ 5] = ResourceStrings.GetString(10811);
                    sMyStatus[ 6] = ResourceStrings.GetString(10876);
                    sMyStatus[ 7] = ResourceStrings.GetString(10857);
                    sMyStatus[ 8] = ResourceStrings.GetString(10841);
                    sMyStatus[ 9] = ResourceStrings.GetString(10833);
                    sMyStatus[10] = ResourceStrings.GetString(9657);
                    sMyStatus[11] = ResourceStrings.GetString(9645);
                    sMyStatus[12] = ResourceStrings.GetString(9625);
                    sMyStatus[13] = ResourceStrings.GetString(9608);
                    sMyStatus[14] = ResourceStrings.GetString(9704);
                    sMyStatus[15] = ResourceStrings.GetString(9691);
                    sMyStatus[16] = ResourceStrings.GetString(9531);
                    sMyStatus[17] = ResourceStrings.GetString(9522);
                    sMyStatus[18] = ResourceStrings.GetString(9503);
                    sMyStatus[19] = ResourceStrings.GetString(9596);
                    sMyStatus[20] = ResourceStrings.GetString(9569);
                    sMyStatus[21] = ResourceStrings.GetString(9537);
                    sMyStatus[22] = ResourceStrings.GetString(9372);
                    sMyStatus[23] = ResourceStrings.GetString(9458);
                    sMyStatus[24] = ResourceStrings.GetString(9440);
                    sMyStatus[25] = ResourceStrings.GetString(9414);
                    sMyStatus[26] = ResourceStrings.GetString(9255);
                    sMyStatus[27] = ResourceStrings.GetString(9339);
                    sMyStatus[28] = ResourceStrings.GetString(9282);
                    sMyStatus[29] = ResourceStrings.GetString(10125);
                }

                // Language 0 is set first; InitLanguages may switch to 1 based on the UI culture
                // before the texts are applied.
                LanguageMaster.CurrentLanguage  = 0;
                InitLanguages();
                RefreshLanguageTexts();

                lblVelsaVikInfo.Visible       = true;
                // Shows status 1, the same status ScanPorts shows whenever no device is present.
                PageChanged(1);
                progressBar1.Visible    = false;
                progressBar1.Value      = 0;
                lblFirmwareValue.Text   = "";
                lblSerNoValue.Text      = "";
                lblTime.Text            = "";
                lblOptionsValue.Text    = "";
                lblInterval.Visible     = false;
                lblIntervalValue.Visible = false;
                lblIntervalValue.Text   = ResourceStrings.GetString(10047);
                grpMemoryUsage.Visible  = false;
                lblRowValue.Text        = ResourceStrings.GetString(10043);

                // Starts with no session and the Idle layout, so only the Load button is visible
                // until a device or file appears.
                bIsCommunicating             = false;
                iMoveToState                 = 0;
                CurrentFormState             = ScreenState.Idle;
                DisplayCL();

                // The timer is stopped while its interval is set and the re-entry flag is cleared,
                // then started. From here on all scanning and device steps run from its ticks.
                timer1.Enabled               = false;
                bCheckingCOM_Ready           = false;
                timer1.Interval              = 600;
                timer1.Enabled               = true;
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region ValvoRaFrm_Activated
        private void ValvoRaFrm_Activated(object sender, System.EventArgs e)
        {
        }
        #endregion

        #region ValvoRaFrm_FormClosing

        private void ValvoRaFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        #endregion

        #region ValvoRaFrm_FormClosed

        /// <summary>
        /// The timer is stopped first, so no tick can start a step while the channel is being
        /// closed and disposed.
        /// </summary>
        private void ValvoRaFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
            timer1.Enabled            = false;
            CloseCommunicatorChannel();
        }
        #endregion

        #region InitControls -DisplayCL (Form states)
        /// <summary>
        /// Clears the device value labels and makes their captions visible, and hides the row-count
        /// group. It does not hide the interval and options value labels; callers that need that do
        /// it separately.
        /// </summary>
        void InitControls()
        {
            lblFirmware.Visible           = true;
            lblFirmwareValue.Text         = "";
            lblSerNo.Visible              = true;
            lblSerNoValue.Text            = "";
            lblTimeCaption.Visible        = true;
            lblTime.Text                  = "";
            lblOptions.Visible            = true;
            lblOptionsValue.Text          = "";
            lblInterval.Visible           = true;
            lblIntervalValue.Text         = "";
            grpMemoryUsage.Visible        = false;
            lblRowValue.Text              = ResourceStrings.GetString(10041);
        }

        /// <summary>
        /// Maps CurrentFormState to control visibility. Scanning hides every action button and the
        /// info group, so no second command can start while a session runs. The graph button
        /// appears only when IsGraphSupported finds the right firmware flag.
        /// </summary>
        void DisplayCL()
        {
            switch (CurrentFormState)
            {
                case ScreenState.Scanning:
                    btnLoad.Visible                  = false;
                    btnReload.Visible                = false;
                    btnGraph.Visible                 = false;
                    btnExport.Visible                = false;
                    btnHistory.Visible               = false;
                    btnSetDateTime.Visible           = false;
                    mnuVelsaVikInfo.Enabled        = false;
                    mnuManual.Enabled                = false;
                    grpCommunication.Visible         = false;
                    break;

                case ScreenState.Connected:
                    btnLoad.Visible                  = true;
                    btnReload.Visible                = true;
                    btnGraph.Visible                 = IsGraphSupported();
                    btnExport.Visible                = true;
                    btnHistory.Visible               = true;
                    btnSetDateTime.Visible           = true;
                    mnuVelsaVikInfo.Enabled        = true;
                    mnuManual.Enabled                = true;
                    grpCommunication.Visible         = true;
                    break;

                // A loaded file has no device, so history and date setting are hidden. btnReload
                // is not touched here and keeps whatever visibility it had before.
                case ScreenState.ReportLoaded:
                    btnLoad.Visible                  = true;
                    btnGraph.Visible                 = IsGraphSupported();
                    btnExport.Visible                = true;
                    btnHistory.Visible               = false;
                    btnSetDateTime.Visible           = false;
                    mnuVelsaVikInfo.Enabled        = true;
                    mnuManual.Enabled                = true;
                    grpCommunication.Visible         = true;
                    break;

                default:
                    btnLoad.Visible                  = true;
                    btnReload.Visible                = false;
                    btnGraph.Visible                 = false;
                    btnExport.Visible                = false;
                    btnHistory.Visible               = false;
                    btnSetDateTime.Visible           = false;
                    mnuVelsaVikInfo.Enabled        = true;
                    mnuManual.Enabled                = true;
                    grpCommunication.Visible         = false;
                    break;
            }
        }
        #endregion

        #region btnQuit_Click
        private void btnQuit_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region tmiBar_Click (Help + Info)
        /// <summary>
        /// Opens the info dialog with the current language texts. It is modal, so timer ticks keep
        /// running behind it.
        /// </summary>
        private void tmiVelsaVik_Click(object sender, System.EventArgs e)
        {
            VelsavikInfoFrm Dialog = new VelsavikInfoFrm();
            Dialog.RefreshLanguageTexts(LanguageMaster);
            Dialog.ShowDialog();
        }
        #endregion

        /// <summary>
        /// Opens the manual with its associated program through Process.Start, but only when
        /// RefreshLanguageTexts found the file. Any error is swallowed.
        /// </summary>
        void mnuManual_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(sManualFile)) return;

                if (File.Exists(sManualFile))
                {
                    Process.Start(sManualFile);
                }
            }
            catch (Exception)
            {
            }
        }

        #region btnLoad_Click
        /// <summary>
        /// Loads a saved report file. On success it switches to ReportLoaded, clears the device
        /// fields so only the file text is used, and shows the row count and device info from that
        /// text.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog.CheckFileExists          = true;
                OpenFileDialog.Filter                   = Text_OpenFileDialog_Filter;
                OpenFileDialog.FilterIndex              = 1;
                OpenFileDialog.FileName                 = "";
                // Saved before DisplayCL(Idle) hides the Reload button, so a failed load can
                // restore it afterwards.
                bool bReloadVisible                     = btnReload.Visible;

                if (OpenFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                InitControls();

                string sFilename = OpenFileDialog.FileName;
                // LoadTextFullXLSX fills sLoadedReport only when the file contains the expected
                // marker. On failure all file state is cleared and the form returns to Idle.
                if (!LoadTextFullXLSX(sFilename))
                {
                    sLoadedReport                = "";
                    sPresetsFilename             = "";
                    sLoadedFileName              = "";
                    InitControls();
                    grpCommunication.Text        = "";

                    CurrentFormState             = ScreenState.Idle;
                    DisplayCL();
                    btnReload.Visible            = bReloadVisible;
                    return;
                }

                InitControls();
                // The device fields are cleared so that GetFullFileText and IsGraphSupported work
                // from the loaded text alone, because an empty sFirmware makes IsGraphSupported
                // read the file's second line.
                sFirmware                       = "";
                sSerialnumber                   = "";
                sOptions                        = "";
                sFullReport                     = new string[0];
                sProtocol                       = new string[0];
                dFirmwareVersion                = 0.0;
                lblInterval.Visible             = false;
                lblTimeCaption.Visible          = false;

                sPresetsFilename                = Path.GetFileNameWithoutExtension(sFilename);
                sLoadedFileName                 = Path.GetFileName(sFilename);
                grpCommunication.Text           = Text_LoadedFile + ResourceStrings.GetString(10039) + sLoadedFileName;

                CurrentFormState                = ScreenState.ReportLoaded;
                DisplayCL();

                // Only the row count is taken from the wrapper here; the interval is not read, so
                // the interval label stays hidden and bIntervalRead stays false.
                string         sFullFile        = GetFullFileText();
                iReportRowCount                 = 0;
                iIntervalInSeconds              = 0;
                bIntervalRead                   = false;
                myGSNativeWrapper.PreCheckReport(sFullFile);
                iReportRowCount                 = myGSNativeWrapper.GetRowCount();
                grpMemoryUsage.Visible          = true;
                lblRowValue.Text                = iReportRowCount.ToString();
                // Fills the firmware and serial labels from the second line of the loaded text.
                ShowDeviceInfoFromReport();
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region btnReload_Click
        /// <summary>
        /// Returns to Idle and clears bIsBusy. If a device is still connected, the next scan tick
        /// then runs the whole setup again, for example after a declined mode prompt or a failed
        /// driver check.
        /// </summary>
        private void btnReload_Click(object sender, EventArgs e)
        {
            InitControls();
            CurrentFormState = ScreenState.Idle;
            DisplayCL();
            bIsBusy          = false;
        }
        #endregion

        #region btnExport_Click
        /// <summary>
        /// Asks for a target file and writes the report in the format chosen by the file's
        /// extension. While writing, the timer and the main buttons are disabled.
        /// </summary>
        private void btnExport_Click(object sender, System.EventArgs e)
        {
            SaveFileDialog.CheckPathExists = true;
            SaveFileDialog.Filter          = Text_SaveFileDialog_Filter;
            // Preselects the third filter entry of the localized filter string.
            SaveFileDialog.FilterIndex     = 3;
            SaveFileDialog.OverwritePrompt = true;

            string defaultName             = "";
            string usedDateTime            = "";
            // Without a loaded file name, the default name is a resource prefix plus the serial
            // label, then the time label or the current time. A resource text replaces the serial
            // when the label equals a resource placeholder. Three Replace calls swap characters in
            // the date and time text before it is appended.
            if (string.IsNullOrEmpty(sPresetsFilename))
            {
                defaultName      = ResourceStrings.GetString(10034);
                if (lblSerNoValue.Text.Equals(ResourceStrings.GetString(10030)))
                {
                    defaultName += ResourceStrings.GetString(10026);
                }
                else
                {
                    defaultName += lblSerNoValue.Text;
                }

                if (lblTime.Text.Equals(ResourceStrings.GetString(10030)))
                {
                    usedDateTime = DateTime.Now.ToString(ResourceStrings.GetString(10021));
                }
                else
                {
                    usedDateTime = lblTime.Text;
                }
                usedDateTime = usedDateTime.Replace(ResourceStrings.GetString(10003), ResourceStrings.GetString(10001));
                usedDateTime = usedDateTime.Replace(ResourceStrings.GetString(9999), ResourceStrings.GetString(10001));
                usedDateTime = usedDateTime.Replace(ResourceStrings.GetString(9997), ResourceStrings.GetString(9995));
                defaultName = defaultName + ResourceStrings.GetString(9995) + usedDateTime;
            }
            else
            {
                defaultName = sPresetsFilename;
            }

            SaveFileDialog.FileName = defaultName;

            if (SaveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // The timer is stopped so no scan or device step runs during the write. Everything
            // disabled here is re-enabled below whatever the outcome, because the Save methods
            // catch their own errors.
            timer1.Enabled             = false;
            this.Cursor                = Cursors.WaitCursor;
            btnExport.Enabled          = false;
            btnGraph.Visible           = false;
            btnLoad.Enabled            = false;
            mnuVelsaVikInfo.Enabled  = false;
            btnQuit.Enabled            = false;
            PageChanged(23);

            string sFilename = SaveFileDialog.FileName;
            // The extension is compared case-insensitively against four resource suffixes in this
            // order, and the first match picks SaveXLSX, SaveCSV, SaveRawReport or
            // SaveProtocolCSV. With no match, status 2 is shown and nothing is written.
            if (sFilename.EndsWith(ResourceStrings.GetString(9993), StringComparison.CurrentCultureIgnoreCase))
            {
                if (SaveXLSX(sFilename))
                {
                    // A message box appears only after a successful SaveXLSX or SaveCSV; the other
                    // two formats only update the status line.
                    MessageBox.Show(sMyStatus[21]);
                }
            }
            else if (sFilename.EndsWith(ResourceStrings.GetString(9987), StringComparison.CurrentCultureIgnoreCase))
            {
                if (SaveCSV(sFilename))
                {
                    MessageBox.Show(sMyStatus[21]);
                }
            }
            else if (sFilename.EndsWith(ResourceStrings.GetString(10108), StringComparison.CurrentCultureIgnoreCase))
            {
                SaveRawReport(sFilename);
            }
            else if (sFilename.EndsWith(ResourceStrings.GetString(10105), StringComparison.CurrentCultureIgnoreCase))
            {
                SaveProtocolCSV(sFilename);
            }
            else
            {
                PageChanged(2);
            }

            btnExport.Enabled          = true;
            btnGraph.Visible           = IsGraphSupported();
            btnLoad.Enabled            = true;
            mnuVelsaVikInfo.Enabled  = true;
            btnQuit.Enabled            = true;
            this.Cursor                = Cursors.Default;
            timer1.Enabled             = true;
        }
        #endregion

        #region btnSetDateTime_Click
        /// <summary>
        /// Sets the device clock. For the type-below-3 variant the mode dialog must be confirmed
        /// first. Then a new channel opens on the first scan result's port and DoNextStep continues
        /// at state 200; if the channel cannot be opened, status 4 is shown and everything is
        /// closed.
        /// </summary>
        private void btnSetDateTime_Click(object sender, EventArgs e)
        {
            try
            {
                if (bIsGsScoutPC)
                {
                    ValvoRaMsgFrm myMessageBox = new ValvoRaMsgFrm();
                    myMessageBox.ShowPCModeSetting(true, LanguageMaster);
                    myMessageBox.ShowDialog();
                    if (!myMessageBox.bFormResult)
                    {
                        return;
                    }
                }

                this.Cursor          = Cursors.WaitCursor;
                progressBar1.Visible = true;
                progressBar1.Value   = 1;

                // Uses the results of the latest scan. The channel of the read session was
                // disposed at state 159, so a fresh one is created here.
                if (myGSCommLib.ScanResultCount > 0)
                {
                    VelvaVoScanResultItem myScanResult = myGSCommLib.GetScanResultItem(0);
                    if (myScanResult != null)
                    {
                        myGSCommLib_CommunicatorChannel = myGSCommLib.CreateCommunicatorChannel(myScanResult.CommPortName);
                        myGSCommLib_CommunicatorChannel.OpenPort();
                        if (myGSCommLib_CommunicatorChannel.IsOpen)
                        {
                            btnExport.Visible      = false;
                            btnGraph.Visible       = false;
                            btnSetDateTime.Visible = false;
                            btnHistory.Visible     = false;
                            btnReload.Visible      = false;
                            progressBar1.Value     = 2;
                            PageChanged(3);
                            iMoveToState           = 200;    // Set date and time
                            // Set last, so the next tick goes to DoNextStep only after all buttons
                            // are hidden and the start state is stored.
                            bIsCommunicating       = true;
                            return;
                        }
                    }
                }

                PageChanged(4);
                CloseCommunicatorChannel();
            }
            catch
            {
                PageChanged(4);
                CloseCommunicatorChannel();
            }
        }
        #endregion

        #region btnHistory_Click
        /// <summary>
        /// Starts history mode on the device after an OK/Cancel confirmation that shows status 26.
        /// Otherwise it follows the same channel setup as btnSetDateTime_Click and hands over to
        /// state 300.
        /// </summary>
        private void btnHistory_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show(sMyStatus[26], ResourceStrings.GetString(10098), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }

                if (bIsGsScoutPC)
                {
                    ValvoRaMsgFrm myMessageBox = new ValvoRaMsgFrm();
                    myMessageBox.ShowPCModeSetting(true, LanguageMaster);
                    myMessageBox.ShowDialog();
                    if (!myMessageBox.bFormResult)
                    {
                        return;
                    }
                }

                this.Cursor          = Cursors.WaitCursor;
                progressBar1.Visible = true;
                progressBar1.Value   = 1;

                if (myGSCommLib.ScanResultCount > 0)
                {
                    VelvaVoScanResultItem myScanResult = myGSCommLib.GetScanResultItem(0);
                    if (myScanResult != null)
                    {
                        myGSCommLib_CommunicatorChannel = myGSCommLib.CreateCommunicatorChannel(myScanResult.CommPortName);
                        myGSCommLib_CommunicatorChannel.OpenPort();
                        if (myGSCommLib_CommunicatorChannel.IsOpen)
                        {
                            btnExport.Visible      = false;
                            btnGraph.Visible       = false;
                            btnSetDateTime.Visible = false;
                            btnHistory.Visible     = false;
                            btnReload.Visible      = false;
                            progressBar1.Value     = 2;
                            PageChanged(3);
                            iMoveToState           = 300;    // Start history mode
                            bIsCommunicating       = true;
                            return;
                        }
                    }
                }

                PageChanged(4);
                CloseCommunicatorChannel();
            }
            catch
            {
                PageChanged(4);
                CloseCommunicatorChannel();
            }
        }
        #endregion

        #region btnGraph_Click
        private void btnGraph_Click(object sender, System.EventArgs e)
        {
            ShowGraph();
        }
        #endregion

        #region ValvoRaFrm_Timer
        /// <summary>
        /// Timer tick entry point. The flag is set before ScanPorts and cleared afterwards, and
        /// also in the catch, so one exception cannot block all later ticks.
        /// </summary>
        private void ValvoRaFrm_Timer(object sender, System.EventArgs e)
        {
            if (bCheckingCOM_Ready)
            {
                return;
            }

            try
            {
                bCheckingCOM_Ready = true;
                ValvoRaFrm_ScanPorts();
                bCheckingCOM_Ready = false;
            }
            catch (Exception)
            {
                bCheckingCOM_Ready = false;
            }
        }
        #endregion

        #region ValvoRaFrm_ScanPorts
        /// <summary>
        /// Runs once per guarded tick. During a session it delegates to DoNextStep; otherwise it
        /// scans every second tick and either resets everything because no device is found, or
        /// starts reading the found device.
        /// </summary>
        private void ValvoRaFrm_ScanPorts()
        {
            try
            {
                // A running session takes priority, so ports are not scanned while the device is
                // being read or set.
                if (bIsCommunicating)
                {
                    DoNextStep();
                    return;
                }

                // Scan only every second timer tick
                bScanToggle = !bScanToggle;
                if (!bScanToggle) { return; }

                // Refreshes the scan results that the rest of the form reads through
                // ScanResultCount and GetScanResultItem(0).
                myGSCommLib.ScanComPorts(false);
                // No device: the layout returns to ReportLoaded if a file is loaded, otherwise to
                // Idle, and all device data is cleared. This runs on every scan while nothing is
                // connected, which also clears bIsBusy so the next device starts fresh.
                if (myGSCommLib.ScanResultCount <= 0)
                {
                    // No device found ...
                    if (string.IsNullOrEmpty(sLoadedReport)) { CurrentFormState = ScreenState.Idle; } else { CurrentFormState = ScreenState.ReportLoaded; }
                    DisplayCL();
                    btnReload.Visible             = false;

                    PageChanged(1);
                    progressBar1.Visible          = false;
                    progressBar1.Value            = 0;
                    bIsBusy                       = false;
                    bIsCommunicating              = false;
                    iMoveToState                  = 0;
                    sFirmware                     = "";
                    sSerialnumber                 = "";
                    sOptions                      = "";
                    sFullReport                   = new string[0];
                    sProtocol                     = new string[0];
                    dFirmwareVersion              = 0.0;
                    iReportRowCount               = 0;
                    iIntervalInSeconds            = 0;
                    bIntervalRead                 = false;
                    this.Cursor                   = Cursors.Default;
                    return;
                }

                if (bIsBusy) { return; }            // Wait until call is processed.
                this.Cursor = Cursors.WaitCursor;   // Waiting ...
                InitControls();

                VelvaVoScanResultItem myScanResult = null;
                myScanResult = myGSCommLib.GetScanResultItem(0);

                if (myScanResult == null)
                {
                    return;
                }

                // The type number goes into a hidden label. The following checks branch on it: 0
                // stops, and nonzero values below 3 mark the variant.
                lblGS_TypeNr.Text = myScanResult.GS_TypeNr.ToString();

                bIsGsScoutPC = false;
                // Type 0 shows status 27 and returns without setting bIsBusy, so every following
                // scan tries again.
                if (myScanResult.GS_TypeNr == 0)
                {
                    PageChanged(27);
                    this.Cursor            = Cursors.Default;
                    return;
                }

                this.Cursor = Cursors.Default;
                // Check if the USB driver is installed - silent mode
                if (!myGSCommLib.CheckUsbDriverVersion(true))
                {
                    // If the silent driver check fails, Reload is offered and bIsBusy blocks
                    // further attempts until the user clicks Reload or the device disappears.
                    btnReload.Visible = true;
                    bIsBusy           = true;
                    return;
                }

                this.Cursor = Cursors.WaitCursor;

                // Nonzero types below 3 are the variant that needs the mode dialog. If the user
                // declines, the form behaves as after a failed driver check: Reload is shown and
                // scans are blocked.
                if (myScanResult.GS_TypeNr < 3)
                {
                    PageChanged(5);
                    this.Cursor                      = Cursors.Default;
                    bIsGsScoutPC                     = true;

                    ValvoRaMsgFrm myMessageBox = new ValvoRaMsgFrm();
                    myMessageBox.ShowPCModeSetting(true, LanguageMaster);
                    myMessageBox.ShowDialog();
                    if (!myMessageBox.bFormResult)
                    {
                        btnReload.Visible   = true;
                        bIsBusy             = true;
                        return;
                    }

                    this.Cursor                      = Cursors.WaitCursor;
                }

                // The device labels and counters are reset before reading, so values from an
                // earlier device or file do not stay on screen.
                PageChanged(6);

                progressBar1.Visible             = true;
                progressBar1.Value               = 1;
                lblFirmwareValue.Text            = "";
                lblSerNoValue.Text               = "";
                lblTime.Text                     = "";
                lblOptionsValue.Text             = "";
                lblInterval.Visible              = false;
                lblIntervalValue.Visible         = false;
                lblIntervalValue.Text            = ResourceStrings.GetString(10086);
                iReportRowCount                  = 0;
                iIntervalInSeconds               = 0;
                bIntervalRead                    = false;
                grpMemoryUsage.Visible           = false;
                lblRowValue.Text                 = ResourceStrings.GetString(10082);

                // Set before the channel is opened. If creating or opening fails,
                // CloseCommunicatorChannel runs but bIsBusy stays true, so no new attempt is made
                // until Reload or the device disappears.
                bIsBusy                          = true;

                // Open the communicator channel
                myGSCommLib_CommunicatorChannel = myGSCommLib.CreateCommunicatorChannel(myScanResult.CommPortName);
                // A null channel or a port that does not open ends the attempt through
                // CloseCommunicatorChannel, which also sets the Connected layout.
                if (myGSCommLib_CommunicatorChannel == null)
                {
                    CloseCommunicatorChannel();
                    return;
                }

                myGSCommLib_CommunicatorChannel.OpenPort();
                if (!myGSCommLib_CommunicatorChannel.IsOpen)
                {
                    CloseCommunicatorChannel();
                    return;
                }

                // The loaded-file state is cleared so GetFullFileText builds the report from the
                // data this session receives.
                sLoadedReport      = "";
                sPresetsFilename   = "";
                sLoadedFileName    = "";
                grpCommunication.Text = Text_DeviceGroup;

                // Hand-over to the state machine: the next tick runs DoNextStep at state 100, and
                // the Scanning layout hides all action buttons meanwhile.
                bIsCommunicating   = true;
                iMoveToState       = 100;
                CurrentFormState   = ScreenState.Scanning;
                DisplayCL();
            }
            catch (Exception)
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region DoNextStep
        // Processes one step of the communication with the device per timer tick.
        private void DoNextStep()
        {
            // Each case either sends one command and moves to the next state, or polls the channel
            // and keeps the same state until IsResult is true. An empty result shows status 9 and
            // closes the session. Exceptions only reset the cursor, so the same state is tried
            // again on the next tick.
            try
            {
                string[] sParse;
                string   sDateTime = "";
                string   sTime     = "";

                // 100 to 159 read the device, 200 to 207 set the date and time, 300 to 306 start
                // history mode, and 0 closes the channel. Any other value only shows its number in
                // the status line and stays unchanged.
                switch (iMoveToState)
                {
                    // Closes the channel. This state is reached only if bIsCommunicating is still
                    // true while iMoveToState is 0.
                    case 0:
                        CloseCommunicatorChannel();
                        break;

                    // The type-below-3 variant skips the two opening commands and requests device
                    // info directly at state 104. Other devices get a first command whose reply no
                    // later state reads.
                    case 100:
                        if (bIsGsScoutPC)
                        {
                            progressBar1.Value    = 2;
                            PageChanged(10);
                            myGSCommLib_CommunicatorChannel.SendCommand(ResourceStrings.GetString(10080), true, false);
                            iMoveToState          = 104;
                            break;
                        }
                        progressBar1.Value        = 2;
                        myGSCommLib_CommunicatorChannel.SendCommand(ResourceStrings.GetString(10078), false, false);
                        iMoveToState              = 101;
                        break;

                    // One-tick pause: adds one timer interval, 600 ms, between the first command
                    // and state 102.
                    case 101:
                        iMoveToState = 102;
                        break;

                    // Waits while the channel still reports IsCommunicating, then sends the next
                    // command. State 103 only checks that its reply is not empty.
                    case 102:
                        if (myGSCommLib_CommunicatorChannel.IsCommunicating) { break; }
                        progressBar1.Value        = 3;
                        PageChanged(7);
                        myGSCommLib_CommunicatorChannel.SendCommand(ResourceStrings.GetString(10077), true, false);
                        iMoveToState              = 103;
                        break;

                    // Also re-entered from states 204 and 304, after the device accepted a date or
                    // history command, so the device info and report are read again. It only
                    // checks that the reply is non-empty, then requests the device info that state
                    // 104 parses.
                    case 103:
                        if (myGSCommLib_CommunicatorChannel.IsTimeout)
                        {
                            PageChanged(8);
                            CloseCommunicatorChannel();
                        }
                        if (!myGSCommLib_CommunicatorChannel.IsResult) { break; }
                        sParse = myGSCommLib_CommunicatorChannel.GetResultTextArray();
                        if (sParse.Length == 0)
                        {
                            PageChanged(9);
                            CloseCommunicatorChannel();
                            break;
                        }
                        PageChanged(10);
                        myGSCommLib_CommunicatorChannel.SendCommand(ResourceStrings.GetString(10080), true, false);
                        iMoveToState              = 104;
                        break;

                    // Parses the first line of the device-info reply into space-separated tokens.
                    // Token 1 is the firmware version in both layouts.
                    case 104:
                        if (myGSCommLib_CommunicatorChannel.IsTimeout)
                        {
                            PageChanged(8);
                            CloseCommunicatorChannel();
                        }
                        if (!myGSCommLib_CommunicatorChannel.IsResult) { break; }
                        progressBar1.Value        = 4;
                        sParse = myGSCommLib_CommunicatorChannel.GetResultTextArray();
                        if (sParse.Length == 0)
                        {
                            PageChanged(9);
                            CloseCommunicatorChannel();
                            break;
                        }

                        string[] sParse2 = clsProtocolParser.SplitBySeparator(sParse[0], ' ');
                        iMemoryPointer            = 0;

                        // The variant needs only two tokens. It shows no serial or options; the
                        // time label shows the PC clock, not the device clock. The options and
                        // report requests are skipped and the flow jumps to the protocol request
                        // at state 156.
                        if (bIsGsScoutPC)
                        {
                            lblSerNo.Visible         = false;
                            lblSerNoValue.Visible    = false;
                            lblOptions.Visible       = false;
                            lblOptionsValue.Visible  = false;
                            if (sParse2.Length < 2)
                            {
                                PageChanged(9);
                                CloseCommunicatorChannel();
                                break;
                            }

                            dFirmwareVersion         = StringToDouble(sParse2[1]);
                            iMemoryPointer           = 0;
                            lblFirmwareValue.Text    = sParse2[1];
                            lblSerNoValue.Text       = ResourceStrings.GetString(10075);
                            lblTime.Text             = DateTime.Now.ToString(ResourceStrings.GetString(10071));
                            lblTimeCaption.Visible   = true;
                            lblTime.Visible          = true;
                            grpCommunication.Text    = Text_DeviceGroup;
                            grpCommunication.Visible = true;
                            sFirmware                = sParse[0];
                            PageChanged(12);
                            progressBar1.Value       = 7;
                            myGSCommLib_CommunicatorChannel.SendCommand(ResourceStrings.GetString(10053), true, false);
                            iMoveToState             = 156;
                            break;
                        }

                        lblOptions.Visible           = false;
                        lblOptionsValue.Visible      = false;
                        // Other devices need at least six tokens, because the layouts below read
                        // up to index 5 or 6.
                        if (sParse2.Length < 6)
                        {
                            PageChanged(9);
                            CloseCommunicatorChannel();
                            break;
                        }

                        lblSerNo.Visible             = true;
                        lblSerNoValue.Visible        = true;
                        lblTimeCaption.Visible       = true;
                        lblTime.Visible              = true;
                        grpCommunication.Visible     = true;
                        sFirmware                    = sParse[0];
                        dFirmwareVersion             = StringToDouble(sParse2[1]);
                        // From version 7.019 on, the last two characters of the version token hold
                        // option flags, which StatusTextRevisionFirmware decodes into the options
                        // label.
                        if (dFirmwareVersion >= 7.019)
                        {
                            StatusTextRevisionFirmware(sParse2[1]);
                        }

                        iMemoryPointer               = 0;
                        // From 7.0 on, a reply with seven or more tokens has an extra token at
                        // index 2. Serial, pointer, date and time then sit at indices 3, 4, 5 and
                        // 6 instead of 2, 3, 4 and 5. A six-token reply always uses the shorter
                        // layout.
                        if (dFirmwareVersion >= 7.0)
                        {
                            if (sParse2.Length < 7)
                            {
                                lblFirmwareValue.Text = sParse2[1];
                                lblSerNoValue.Text    = sParse2[2];
                                lblTime.Text          = sParse2[4] + ResourceStrings.GetString(10051) + sParse2[5];
                                iMemoryPointer        = clsProtocolParser.HexToInteger(sParse2[3]);
                            }
                            else
                            {
                                lblFirmwareValue.Text = sParse2[1];
                                lblSerNoValue.Text    = sParse2[3];
                                lblTime.Text          = sParse2[5] + ResourceStrings.GetString(10051) + sParse2[6];
                                iMemoryPointer        = clsProtocolParser.HexToInteger(sParse2[4]);
                            }
                        }
                        else
                        {
                            lblFirmwareValue.Text = sParse2[1];
                            lblSerNoValue.Text    = sParse2[2];
                            lblTime.Text          = sParse2[4] + ResourceStrings.GetString(10051) + sParse2[5];
                            iMemoryPointer        = clsProtocolParser.HexToInteger(sParse2[3]);
                        }

                        progressBar1.Value        = 5;
                        // Versions above 7.02 also request a serial line (state 105), and versions
                        // above 7.023 also request an options line (state 115). For example, 7.021
                        // goes 105 then 155, while 7.02 and 7.019 go straight to the report
                        // request at 155.
                        if (dFirmwareVersion > 7.02)
                        {
                            PageChanged(10);
                            myGSCommLib_CommunicatorChannel.SendCommand(ResourceStrings.GetString(10049), true, false);
                            iMoveToState          = 105;
                            break;
                        }

                        PageChanged(11);
                        myGSCommLib_CommunicatorChannel.SendCommand(ResourceStrings.GetString(9919), true, false);   // Read full report
                        iMoveToState              = 155;
                        break;

                    case 105:
                        if (myGSCommLib_CommunicatorChannel.IsTimeout)
                        {
                            PageChanged(8);
                            CloseCommunicatorChannel();
                        }
                        if (!myGSCommLib_CommunicatorChannel.IsResult) { break; }
                        progressBar1.Value            = 5;
                        // An empty reply here does not abort. sSerialnumber stays empty and
                        // GetFullFileText leaves out its section.
                        sParse                        = myGSCommLib_CommunicatorChannel.GetResultTextArray();
                        if (sParse.Length != 0)
                        {
                            sSerialnumber             = sParse[0];
                        }

                        if (dFirmwareVersion > 7.023)
                        {
                            PageChanged(10);
                            myGSCommLib_CommunicatorChannel.SendCommand(ResourceStrings.GetString(9917), true, false);
                            iMoveToState              = 115;
                            break;
                        }

                        PageChanged(11);
                        myGSCommLib_CommunicatorChannel.SendCommand(ResourceStrings.GetString(9919), true, false);   // Read full report
                        iMoveToState                  = 155;
                        break;

                    case 115:
                        if (myGSCommLib_CommunicatorChannel.IsTimeout)
                        {
                            PageChanged(8);
                            CloseCommunicatorChannel();
                        }
                        if (!myGSCommLib_CommunicatorChannel.IsResult) { break; }
                        progressBar1.Value            = 5;
                        sParse                        = myGSCommLib_CommunicatorChannel.GetResultTextArray();
                        if (sParse.Length != 0)
                        {
                            sOptions                  = sParse[0];
                        }

                        PageChanged(11);
                        myGSCommLib_CommunicatorChannel.SendCommand(ResourceStrings.GetString(9919), true, false);   // Read full report
                        iMoveToState                  = 155;
                        break;

                    // The report reply must have more than one line. A single line shows status 13
                    // and ends the session, zero lines show status 9, and otherwise the protocol
                    // request follows.
                    case 155:
                        if (myGSCommLib_CommunicatorChannel.IsTimeout)
                        {
                            PageChanged(8);
                            CloseCommunicatorChannel();
                        }
                        if (!myGSCommLib_CommunicatorChannel.IsResult) { break; }
                        progressBar1.Value            = 6;
                        sParse                        = myGSCommLib_CommunicatorChannel.GetResultTextArray();
                        if (sParse.Length == 0)
                        {
                            PageChanged(9);
                            CloseCommunicatorChannel();
                            break;
                        }
                        if (sParse.Length > 1)
                        {
                            sFullReport               = sParse;
                            PageChanged(12);
                            progressBar1.Value        = 7;
                            myGSCommLib_CommunicatorChannel.SendCommand(ResourceStrings.GetString(10053), true, false);
                            iMoveToState              = 156;
                            break;
                        }
                        PageChanged(13);
                        CloseCommunicatorChannel();
                        break;

                    // Waits for the protocol reply and shows download progress meanwhile. A reply
                    // of more than one line is stored in sProtocol; a single line shows status 15
                    // and closes.
                    case 156:
                    {
                        // Show data receiving in the status line, wait until response and process valid result ...
                        progressBar1.Value            = 7;
                        if (myGSCommLib_CommunicatorChannel.IsTimeout)
                        {
                            PageChanged(8);
                            CloseCommunicatorChannel();
                        }

                        if (myGSCommLib_CommunicatorChannel.IsResult)
                        {
                            sParse                    = myGSCommLib_CommunicatorChannel.GetResultTextArray();
                            if (sParse.Length == 0)
                            {
                                PageChanged(9);
                                CloseCommunicatorChannel();
                                break;
                            }
                            // The variant stores the first line, an empty line, then the remaining
                            // lines, and skips states 157 and 158. For example, three reply lines
                            // [a, b, c] become [a, "", b, c].
                            if (sParse.Length > 1)
                            {
                                if (bIsGsScoutPC)
                                {
                                    sProtocol    = new string[sParse.Length + 1];
                                    sProtocol[0] = sParse[0];
                                    sProtocol[1] = "";
                                    for (int i = 1; i < sParse.Length; i++)
                                    {
                                        sProtocol[i + 1] = sParse[i];
                                    }
                                    iMoveToState = 159;
                                    break;
                                }
                                sProtocol            = sParse;
                                PageChanged(14);
                                progressBar1.Value   = 10;
                                iMoveToState         = 157;
                                break;
                            }
                            PageChanged(15);
                            CloseCommunicatorChannel();
                            break;
                        }

                        // While no result has arrived and status 12 is shown, the status line
                        // shows the received character count and then a percentage.
                        if (myGSCommLib_CommunicatorChannel == null || iPrevState != 12) { break; }

                        lblProgress.Text = sMyStatus[iPrevState] + ResourceStrings.GetString(9915) + myGSCommLib_CommunicatorChannel.ReceivedCharsCount.ToString() + ResourceStrings.GetString(9907);
                        double dPercent = 0.0;
                        string sPercent = "";
                        if (bIsGsScoutPC)
                        {
                            // The variant scales against a fixed size. For example, 7040
                            // characters give 7040 × 100 × 16 / 55 / 2048 = 100 percent.
                            dPercent = myGSCommLib_CommunicatorChannel.ReceivedCharsCount * 100.0 * 16.0 / 55.0 / 2048.0;
                        }
                        else if (iMemoryPointer < 1)
                        {
                            dPercent = 0.0;
                        }
                        else
                        {
                            // Other devices scale against iMemoryPointer. For example, with a
                            // pointer of 640, 680 characters give 680 × 3200 / 68 / 640 = 50
                            // percent. Pointers below 1 take the zero branch instead of dividing.
                            dPercent = myGSCommLib_CommunicatorChannel.ReceivedCharsCount * 100.0 * 32.0 / 68.0 / iMemoryPointer;
                        }
                        // Clamped to 0 to 100, so an overrun of the estimate still shows 100
                        // percent.
                        if (dPercent < 0.0) { dPercent = 0.0; }
                        if (dPercent > 100.0) { dPercent = 100.0; }
                        sPercent = ResourceStrings.GetString(9905) + dPercent.ToString(ResourceStrings.GetString(9900)) + ResourceStrings.GetString(9898);
                        lblProgress.Text = sMyStatus[iPrevState] + sPercent;
                        lblProgress.Refresh();
                        break;
                    }

                    // One-tick pause before state 158 sends the same unread command as state 100,
                    // and then the session finishes at 159.
                    case 157:
                        iMoveToState = 158;
                        break;

                    case 158:
                        myGSCommLib_CommunicatorChannel.SendCommand(ResourceStrings.GetString(10078), false, false);
                        iMoveToState = 159;
                        break;

                    // Final state of every successful path. UpdateReportInfo parses the assembled
                    // report, the layout becomes Connected and the channel is closed. The variant
                    // then takes the serial from the parsed report and shows the mode dialog with
                    // false. The final status is 28 for a zero interval, 29 for zero rows, and 16
                    // otherwise or when UpdateReportInfo failed.
                    case 159:
                        UpdateReportInfo();
                        PageChanged(16);
                        CurrentFormState = ScreenState.Connected;
                        DisplayCL();
                        CloseCommunicatorChannel();
                        if (bIsGsScoutPC)
                        {
                            string sSerial = GetSerialNumberFromReport();
                            // The serial label changes only when the extracted text differs from
                            // the resource text that state 104 placed in the label for this
                            // variant.
                            if (!sSerial.Equals(ResourceStrings.GetString(10075)))
                            {
                                lblSerNoValue.Text    = sSerial;
                                lblSerNo.Visible      = true;
                                lblSerNoValue.Visible = true;
                            }
                            ValvoRaMsgFrm myMessageBox = new ValvoRaMsgFrm();
                            myMessageBox.ShowPCModeSetting(false, LanguageMaster);
                            myMessageBox.ShowDialog();
                        }
                        if (bIntervalRead)
                        {
                            if (iIntervalInSeconds == 0)
                            {
                                PageChanged(28);
                                break;
                            }
                            if (iReportRowCount == 0)
                            {
                                PageChanged(29);
                                break;
                            }
                            PageChanged(16);
                            break;
                        }
                        PageChanged(16);
                        break;

                    // Set date and time
                    case 200:
                        // The variant skips the opening command sequence and sets date and time
                        // through two separate commands starting at state 205.
                        if (bIsGsScoutPC)
                        {
                            iMoveToState = 205;
                            break;
                        }
                        // Other devices go through the same opening sequence as states 100 to 103
                        // (here 200 to 203) before the date command.
                        progressBar1.Value = 3;
                        myGSCommLib_CommunicatorChannel.SendCommand(ResourceStrings.GetString(10078), false, false);
                        iMoveToState       = 201;
                        break;

                    case 201:
                        progressBar1.Value = 3;
                        iMoveToState       = 202;
                        break;

                    case 202:
                        if (myGSCommLib_CommunicatorChannel.IsCommunicating) { break; }
                        PageChanged(7);
                        progressBar1.Value = 4;
                        myGSCommLib_CommunicatorChannel.SendCommand(ResourceStrings.GetString(10077), true, false);
                        iMoveToState       = 203;
                        break;

                    case 203:
                        if (myGSCommLib_CommunicatorChannel.IsTimeout)
                        {
                            PageChanged(8);
                            CloseCommunicatorChannel();
                        }
                        if (!myGSCommLib_CommunicatorChannel.IsResult) { break; }
                        sParse = myGSCommLib_CommunicatorChannel.GetResultTextArray();
                        if (sParse.Length == 0)
                        {
                            PageChanged(9);
                            CloseCommunicatorChannel();
                            break;
                        }
                        PageChanged(17);
                        progressBar1.Value = 6;
                        // The current PC time, formatted by a resource pattern, is appended to the
                        // command. The third argument is true only for devices whose channel type
                        // number is above 3.
                        sDateTime = DateTime.Now.ToString(ResourceStrings.GetString(9894));
                        if (myGSCommLib_CommunicatorChannel.GS_TypeNr > 3)
                        {
                            myGSCommLib_CommunicatorChannel.SendCommand(ResourceStrings.GetString(9883) + sDateTime, true, true);
                        }
                        else
                        {
                            myGSCommLib_CommunicatorChannel.SendCommand(ResourceStrings.GetString(9883) + sDateTime, true, false);
                        }
                        iMoveToState = 204;
                        break;

                    case 204:
                        progressBar1.Value = 7;
                        if (myGSCommLib_CommunicatorChannel.IsTimeout)
                        {
                            PageChanged(8);
                            CloseCommunicatorChannel();
                        }
                        if (!myGSCommLib_CommunicatorChannel.IsResult) { break; }
                        sParse = myGSCommLib_CommunicatorChannel.GetResultTextArray();
                        if (sParse.Length == 0)
                        {
                            PageChanged(9);
                            CloseCommunicatorChannel();
                            break;
                        }
                        // If the first reply line contains the resource marker, the command was
                        // accepted. A device-info request is then sent and the flow goes back to
                        // state 103, so the info and report, including the new time, are read
                        // again. Otherwise status 18 is shown and the session closes.
                        if (sParse[0].Contains(ResourceStrings.GetString(9881)))
                        {
                            myGSCommLib_CommunicatorChannel.SendCommand(ResourceStrings.GetString(10080), true, false);
                            iMoveToState = 103;
                            break;
                        }
                        PageChanged(18);
                        CloseCommunicatorChannel();
                        break;

                    case 205:
                        PageChanged(17);
                        // The instant is stored so that state 206 formats the time part from the
                        // same moment as this date part.
                        dtDateTimeHeader = DateTime.Now;
                        sDateTime = dtDateTimeHeader.ToString(ResourceStrings.GetString(9870));
                        myGSCommLib_CommunicatorChannel.SendCommand(ResourceStrings.GetString(9865) + sDateTime, true, false);
                        iMoveToState = 206;
                        break;

                    case 206:
                        progressBar1.Value = 7;
                        if (myGSCommLib_CommunicatorChannel.IsTimeout)
                        {
                            PageChanged(8);
                            CloseCommunicatorChannel();
                        }
                        if (!myGSCommLib_CommunicatorChannel.IsResult) { break; }
                        sParse = myGSCommLib_CommunicatorChannel.GetResultTextArray();
                        if (sParse.Length == 0)
                        {
                            PageChanged(9);
                            CloseCommunicatorChannel();
                            break;
                        }
                        // After the date is accepted, the time of the same instant is sent. State
                        // 207 then goes straight to 159, so this variant's report fields are not
                        // read again, only parsed again.
                        if (sParse[0].Contains(ResourceStrings.GetString(9881)))
                        {
                            sTime = dtDateTimeHeader.ToString(ResourceStrings.GetString(9863));
                            myGSCommLib_CommunicatorChannel.SendCommand(ResourceStrings.GetString(9856) + sTime, true, false);
                            iMoveToState = 207;
                            break;
                        }
                        PageChanged(18);
                        CloseCommunicatorChannel();
                        break;

                    case 207:
                        progressBar1.Value = 8;
                        if (myGSCommLib_CommunicatorChannel.IsTimeout)
                        {
                            PageChanged(8);
                            CloseCommunicatorChannel();
                        }
                        if (!myGSCommLib_CommunicatorChannel.IsResult) { break; }
                        sParse = myGSCommLib_CommunicatorChannel.GetResultTextArray();
                        if (sParse.Length == 0)
                        {
                            PageChanged(9);
                            CloseCommunicatorChannel();
                            break;
                        }
                        if (sParse[0].Contains(ResourceStrings.GetString(9881)))
                        {
                            iMoveToState = 159;
                            break;
                        }
                        PageChanged(18);
                        CloseCommunicatorChannel();
                        break;

                    // Start history mode
                    case 300:
                        // The variant skips the opening commands and sends the history command
                        // directly from state 305.
                        if (bIsGsScoutPC)
                        {
                            PageChanged(24);
                            progressBar1.Value = 3;
                            iMoveToState       = 305;
                            break;
                        }
                        progressBar1.Value = 3;
                        myGSCommLib_CommunicatorChannel.SendCommand(ResourceStrings.GetString(10078), false, false);
                        iMoveToState       = 301;
                        break;

                    case 301:
                        progressBar1.Value = 3;
                        iMoveToState       = 302;
                        break;

                    case 302:
                        if (myGSCommLib_CommunicatorChannel.IsCommunicating) { break; }
                        PageChanged(7);
                        progressBar1.Value = 4;
                        myGSCommLib_CommunicatorChannel.SendCommand(ResourceStrings.GetString(10077), true, false);
                        iMoveToState       = 303;
                        break;

                    case 303:
                        if (myGSCommLib_CommunicatorChannel.IsTimeout)
                        {
                            PageChanged(8);
                            CloseCommunicatorChannel();
                        }
                        if (!myGSCommLib_CommunicatorChannel.IsResult) { break; }
                        sParse = myGSCommLib_CommunicatorChannel.GetResultTextArray();
                        if (sParse.Length == 0)
                        {
                            PageChanged(9);
                            CloseCommunicatorChannel();
                            break;
                        }
                        PageChanged(24);
                        progressBar1.Value = 6;
                        // The history command's reply is checked in state 304 for a resource
                        // marker. If it is found, the info and report are read again via state
                        // 103; if not, status 25 closes the session.
                        myGSCommLib_CommunicatorChannel.SendCommand(ResourceStrings.GetString(9982), true, false);
                        iMoveToState       = 304;
                        break;

                    case 304:
                        progressBar1.Value = 7;
                        if (myGSCommLib_CommunicatorChannel.IsTimeout)
                        {
                            PageChanged(8);
                            CloseCommunicatorChannel();
                        }
                        if (!myGSCommLib_CommunicatorChannel.IsResult) { break; }
                        sParse = myGSCommLib_CommunicatorChannel.GetResultTextArray();
                        if (sParse.Length == 0)
                        {
                            PageChanged(9);
                            CloseCommunicatorChannel();
                            break;
                        }
                        if (sParse[0].Contains(ResourceStrings.GetString(9980)))
                        {
                            myGSCommLib_CommunicatorChannel.SendCommand(ResourceStrings.GetString(10080), true, false);
                            iMoveToState = 103;
                            break;
                        }
                        PageChanged(25);
                        CloseCommunicatorChannel();
                        break;

                    case 305:
                        PageChanged(24);
                        progressBar1.Value = 6;
                        myGSCommLib_CommunicatorChannel.SendCommand(ResourceStrings.GetString(9982), true, false);
                        iMoveToState       = 306;
                        break;

                    case 306:
                        progressBar1.Value = 7;
                        if (myGSCommLib_CommunicatorChannel.IsTimeout)
                        {
                            PageChanged(8);
                            CloseCommunicatorChannel();
                        }
                        if (!myGSCommLib_CommunicatorChannel.IsResult) { break; }
                        sParse = myGSCommLib_CommunicatorChannel.GetResultTextArray();
                        if (sParse.Length == 0)
                        {
                            PageChanged(9);
                            CloseCommunicatorChannel();
                            break;
                        }
                        // An accepted history command in the variant finishes at 159 without
                        // reading the device again.
                        if (sParse[0].Contains(ResourceStrings.GetString(9980)))
                        {
                            iMoveToState = 159;
                            break;
                        }
                        PageChanged(25);
                        CloseCommunicatorChannel();
                        break;

                    default:
                        lblProgress.Text = ResourceStrings.GetString(9973) + iMoveToState.ToString();
                        break;
                }
            }
            catch (Exception)
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region timer
        /// <summary>
        /// Ends a session on success and on every failure path: it resets the state machine,
        /// disposes the channel, hides the progress bar and selects the Connected layout. The next
        /// scan that finds no device changes the layout back to Idle or ReportLoaded.
        /// </summary>
        private void CloseCommunicatorChannel()
        {
            try
            {
                iMoveToState                  = 0;
                bIsCommunicating              = false;
                DisposeChannel();
                progressBar1.Visible          = false;
                progressBar1.Value            = 0;
                this.Cursor                   = Cursors.Default;
                CurrentFormState              = ScreenState.Connected;
                DisplayCL();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Closes and disposes the channel once and sets it to null, so a repeated call does
        /// nothing. Errors are swallowed, so CloseCommunicatorChannel always reaches its layout
        /// reset.
        /// </summary>
        private void DisposeChannel()
        {
            try
            {
                if (myGSCommLib_CommunicatorChannel != null)
                {
                    myGSCommLib_CommunicatorChannel.ClosePort();
                    myGSCommLib_CommunicatorChannel.Dispose();
                    myGSCommLib_CommunicatorChannel = null;
                }
            }
            catch
            {
            }
        }
        #endregion

        #region StringToDouble
        /// <summary>
        /// Keeps leading digits and dots and stops at the first other character. Each dot is
        /// replaced by a resource text before an invariant-culture TryParse. For example, "12x"
        /// becomes "12" and gives 12.0. An empty or non-numeric start, or a failed parse, gives
        /// 0.0.
        /// </summary>
        private double StringToDouble(string sText)
        {
            try
            {
                double dValue  = 0.0;
                string sNumber = "";
                for (int i = 0; i < sText.Length; i++)
                {
                    char ch = sText[i];
                    if (ch == '.')
                    {
                        sNumber += ResourceStrings.GetString(9959);
                    }
                    else
                    {
                        if (!char.IsNumber(ch)) { break; }
                        sNumber += ch.ToString();
                    }
                }
                double.TryParse(sNumber, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out dValue);
                return dValue;
            }
            catch
            {
                return 0.0;
            }
        }
        #endregion

        #region InitLanguages
        /// <summary>
        /// Chooses language 0 when the lowercase UI culture name matches one of six resource names,
        /// otherwise language 1, and sets the menu icon to match. Nothing changes when the language
        /// file loaded no languages.
        /// </summary>
        private void InitLanguages()
        {
            try
            {
                if (LanguageMaster.Languages.Count == 0) { return; }

                string                   sCultureName = System.Globalization.CultureInfo.CurrentUICulture.Name.ToLower();
                if ((sCultureName == ResourceStrings.GetString(9957)) || (sCultureName == ResourceStrings.GetString(9952)) || (sCultureName == ResourceStrings.GetString(9946)) ||
                    (sCultureName == ResourceStrings.GetString(9940)) || (sCultureName == ResourceStrings.GetString(9934)) || (sCultureName == ResourceStrings.GetString(9928)))
                {
                    mnuLanguage.Image = mnuLanguageEng.Image;
                    LanguageMaster.CurrentLanguage = 0;
                }
                else
                {
                    mnuLanguage.Image = mnuLanguageNl.Image;
                    LanguageMaster.CurrentLanguage = 1;
                }
            }
            catch (Exception)
            {
            }
        }

        #region "RefreshLanguageTexts_Exclude"
        /// <summary>
        /// Applies the current language to every caption, filter and status text and resolves the
        /// manual path. It returns at once when no languages were loaded, so the fallback texts set
        /// in Load remain.
        /// </summary>
        public void RefreshLanguageTexts()
        {
            if (LanguageMaster.Languages.Count == 0) { return; }
            mnuLanguageEng.Text    = LanguageMaster.GetText(0, 0, ResourceStrings.GetString(9922));
            mnuLanguageNl.Text     = LanguageMaster.GetText(1, 0, ResourceStrings.GetString(9922));
            Text                   = LanguageMaster.GetText(0, ResourceStrings.GetString(9787));
            mnuVelsaVikInfo.Text = LanguageMaster.GetText(0, ResourceStrings.GetString(9777));
            mnuManual.Text         = LanguageMaster.GetText(0, ResourceStrings.GetString(9770));
            Text_DeviceGroup       = LanguageMaster.GetText(0, ResourceStrings.GetString(9767));
            Text_LoadedFile        = LanguageMaster.GetText(0, ResourceStrings.GetString(9754));
            // The group caption shows the loaded file's name when a file is loaded, otherwise the
            // device caption.
            if (string.IsNullOrEmpty(sLoadedReport))
            {
                grpCommunication.Text = Text_DeviceGroup;
            }
            else
            {
                grpCommunication.Text = Text_LoadedFile + ResourceStrings.GetString(9747) + sLoadedFileName;
            }

            btnQuit.Text                       = LanguageMaster.GetText(0, ResourceStrings.GetString(9742));
            btnLoad.Text                       = LanguageMaster.GetText(0, ResourceStrings.GetString(9734));
            btnExport.Text                     = LanguageMaster.GetText(0, ResourceStrings.GetString(9854));
            btnSetDateTime.Text                = LanguageMaster.GetText(0, ResourceStrings.GetString(9844));
            btnHistory.Text                    = LanguageMaster.GetText(0, ResourceStrings.GetString(9832));
            btnReload.Text                     = LanguageMaster.GetText(0, ResourceStrings.GetString(9816));
            lblVelsaVikInfo.Text             = LanguageMaster.GetText(0, ResourceStrings.GetString(9806));
            lblFirmware.Text                   = LanguageMaster.GetText(0, ResourceStrings.GetString(9795)) + ResourceStrings.GetString(8622);
            lblSerNo.Text                      = LanguageMaster.GetText(0, ResourceStrings.GetString(8620)) + ResourceStrings.GetString(8622);
            lblTimeCaption.Text                = LanguageMaster.GetText(0, ResourceStrings.GetString(8606)) + ResourceStrings.GetString(8622);
            lblOptions.Text                    = LanguageMaster.GetText(0, ResourceStrings.GetString(8591)) + ResourceStrings.GetString(8622);
            lblInterval.Text                   = LanguageMaster.GetText(0, ResourceStrings.GetString(8698)) + ResourceStrings.GetString(8622);
            lblRow.Text                        = LanguageMaster.GetText(0, ResourceStrings.GetString(8678));
            Text_SaveFileDialog_Filter         = LanguageMaster.GetText(0, ResourceStrings.GetString(8662));

            // Each status text is looked up in section 100 by a prefix plus its formatted index,
            // matching the placeholder keys created in Load.
            for (int i = 0; i < sMyStatus.Length; i++)
            {
                sMyStatus[i]      = LanguageMaster.GetText(100, ResourceStrings.GetString(8651) + i.ToString(ResourceStrings.GetString(8647)));
            }
            // Shows the current status again, so a language switch also updates the visible status
            // line.
            PageChanged(iPrevState);

            sManualFile  = LanguageMaster.GetText(0, ResourceStrings.GetString(8643));
            sManualFile  = CompleteFilePath(sManualFile);
            sManualFile2 = LanguageMaster.GetText(0, ResourceStrings.GetString(8501));
            sManualFile2 = CompleteFilePath(sManualFile2);
            // The manual menu is visible only when the localized manual file exists in the program
            // folder.
            if (string.IsNullOrEmpty(sManualFile))
            {
                mnuManual.Visible = false;
            }
            else
            {
                mnuManual.Visible = true;
            }

            // Copies localized texts into static fields of VelvaVoLib, so they apply to every user
            // of that class rather than to this form only.
            VelvaVoLib.DriverRepairMsg1    =  LanguageMaster.GetText(40, ResourceStrings.GetString(8487));
            VelvaVoLib.DriverRepairMsg2    =  LanguageMaster.GetText(40, ResourceStrings.GetString(8479));
            VelvaVoLib.DriverRepairMsg3    =  LanguageMaster.GetText(40, ResourceStrings.GetString(8471));
            VelvaVoLib.DriverRepairMsg4    =  LanguageMaster.GetText(40, ResourceStrings.GetString(8463));
            VelvaVoLib.DriverRepairMsg5    =  LanguageMaster.GetText(40, ResourceStrings.GetString(8455));
            VelvaVoLib.DriverRepairMsg6    =  LanguageMaster.GetText(40, ResourceStrings.GetString(8575));

            VelvaVoLib.DriverRepairMsg10   =  LanguageMaster.GetText(40, ResourceStrings.GetString(8567));
            VelvaVoLib.DriverRepairMsg11   =  LanguageMaster.GetText(40, ResourceStrings.GetString(8556));
            VelvaVoLib.DriverRepairMsg12   =  LanguageMaster.GetText(40, ResourceStrings.GetString(8549));
            VelvaVoLib.DriverRepairMsg13   =  LanguageMaster.GetText(40, ResourceStrings.GetString(8538));

            VelvaVoLib.DriverRepairMsgOK   =  LanguageMaster.GetText(0, ResourceStrings.GetString(8531));
            VelvaVoLib.DriverRepairMsgCancel =LanguageMaster.GetText(0, ResourceStrings.GetString(8526));
            VelvaVoLib.DriverRepairMsgManual =LanguageMaster.GetText(0, ResourceStrings.GetString(8501));
        }
        #endregion

        #region CompleteFilePath
        // Returns the full path of a file in the program folder or "" if it does not exist.
        private string CompleteFilePath(string name)
        {
            // Returns sExePath plus the name when that file exists, and an empty string for an
            // empty name, a missing file or an error.
            try
            {
                if (string.IsNullOrEmpty(name)) { return ""; }
                string sFile = sExePath + name;
                if (System.IO.File.Exists(sFile))
                {
                    return sFile;
                }

                return "";
            }
            catch
            {
                return "";
            }
        }
        #endregion

        #region PageChanged
        // Shows a status text in the status line
        private void PageChanged(int iNr)
        {
            // An index outside 0 to 29 shows a fallback text and leaves iPrevState unchanged.
            if (iNr < 0 || iNr >= sMyStatus.Length)
            {
                lblProgress.Text = ResourceStrings.GetString(8521);
                return;
            }

            lblProgress.Text = sMyStatus[iNr];
            lblProgress.Refresh();              // Force update
            // Recorded so that a language switch can show the status again and state 156 knows
            // when to show the percentage.
            iPrevState                    = iNr;
        }
        #endregion

        #region mnuLanguageEng_Click
        /// <summary>
        /// The two language handlers differ only in the icon and the index they set;
        /// RefreshLanguageTexts does the rest.
        /// </summary>
        void mnuLanguageEng_Click(object sender, System.EventArgs e)
        {
            mnuLanguage.Image         = mnuLanguageEng.Image;
            LanguageMaster.CurrentLanguage  = 0;
            RefreshLanguageTexts();
        }
        #endregion

        #region mnuLanguageNl_Click
        void mnuLanguageNl_Click(object sender, System.EventArgs e)
        {
            mnuLanguage.Image         = mnuLanguageNl.Image;
            LanguageMaster.CurrentLanguage  = 1;
            RefreshLanguageTexts();
        }

        #endregion
        #endregion

        #region LoadTextFullXLSX
        /// <summary>
        /// Reads the whole file and accepts it only when its uppercase copy contains a marker. The
        /// text is kept from a second marker's position when it is found after the start, otherwise
        /// in full. A rejected file shows status 22 and hides export and graph; a read error
        /// returns false without a status.
        /// </summary>
        private bool LoadTextFullXLSX(string sFilename)
        {
            try
            {
                sLoadedReport = "";
                string sText  = File.ReadAllText(sFilename);
                string sUpper = sText.ToUpper();
                if (sUpper.Contains(ResourceStrings.GetString(8517)))
                {
                    int iPos = sUpper.IndexOf(ResourceStrings.GetString(8377));
                    if (iPos > 0)
                    {
                        sLoadedReport = sText.Substring(iPos);
                    }
                    else
                    {
                        sLoadedReport = sText;
                    }
                    btnExport.Visible = true;
                    btnGraph.Visible  = IsGraphSupported();
                    return true;
                }

                btnExport.Visible = false;
                btnGraph.Visible  = false;
                PageChanged(22);
                return false;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region ShowGraph
        /// <summary>
        /// Parses the assembled report to CSV (flag false) and shows it in the graph dialog. It
        /// returns false without showing the dialog when the dialog's ParseCSV rejects the data, or
        /// when any step throws.
        /// </summary>
        private bool ShowGraph()
        {
            try
            {
                string sFullFile = GetFullFileText();
                string sCsv      = myGSNativeWrapper.ParseReport(sFullFile, false);

                ValvoRaGraphFrm Dialog = new ValvoRaGraphFrm();
                Dialog.UsedLanguageMaster = LanguageMaster;

                if (!Dialog.ParseCSV(sCsv)) { return false; }
                Dialog.RefreshLanguageTexts();

                Dialog.ShowDialog();
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region UpdateReportInfo
        /// <summary>
        /// Runs the wrapper's pre-check on the assembled report, then shows the row count and a
        /// localized interval text. Known intervals from 0 to 604800 seconds get fixed texts; any
        /// other value, such as 900, shows the number plus a suffix. bIntervalRead becomes true
        /// only when all of this succeeds.
        /// </summary>
        private bool UpdateReportInfo()
        {
            try
            {
                string sFullFile          = GetFullFileText();
                iReportRowCount           = 0;
                iIntervalInSeconds        = 0;
                bIntervalRead             = false;
                myGSNativeWrapper.PreCheckReport(sFullFile);
                iReportRowCount           = myGSNativeWrapper.GetRowCount();
                iIntervalInSeconds        = myGSNativeWrapper.GetInterval();
                lblInterval.Visible       = true;
                lblIntervalValue.Visible  = true;
                grpMemoryUsage.Visible    = true;
                lblRowValue.Text          = iReportRowCount.ToString();
                lblIntervalValue.Text     = ResourceStrings.GetString(8375);

                switch (iIntervalInSeconds)
                {
                    case 0:      lblIntervalValue.Text = ResourceStrings.GetString(8371); break;
                    case 10:     lblIntervalValue.Text = ResourceStrings.GetString(8364); break;
                    case 30:     lblIntervalValue.Text = ResourceStrings.GetString(8360); break;
                    case 60:     lblIntervalValue.Text = ResourceStrings.GetString(8356); break;
                    case 120:    lblIntervalValue.Text = ResourceStrings.GetString(8355); break;
                    case 300:    lblIntervalValue.Text = ResourceStrings.GetString(8350); break;
                    case 600:    lblIntervalValue.Text = ResourceStrings.GetString(8349); break;
                    case 1800:   lblIntervalValue.Text = ResourceStrings.GetString(8345); break;
                    case 3600:   lblIntervalValue.Text = ResourceStrings.GetString(8341); break;
                    case 7200:   lblIntervalValue.Text = ResourceStrings.GetString(8336); break;
                    case 43200:  lblIntervalValue.Text = ResourceStrings.GetString(8335); break;
                    case 86400:  lblIntervalValue.Text = ResourceStrings.GetString(8331); break;
                    case 259200: lblIntervalValue.Text = ResourceStrings.GetString(8326); break;
                    case 604800: lblIntervalValue.Text = ResourceStrings.GetString(8325); break;
                    default:     lblIntervalValue.Text = iIntervalInSeconds.ToString() + ResourceStrings.GetString(8320); break;
                }

                bIntervalRead = true;
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region Save files
        /// <summary>
        /// Writes the assembled report text unchanged. Success shows status 19; errors show status
        /// 16 and return false.
        /// </summary>
        private bool SaveRawReport(string sFilename)
        {
            try
            {
                string sFullFile = GetFullFileText();
                File.WriteAllText(sFilename, sFullFile);
                PageChanged(19);
                return true;
            }
            catch
            {
                PageChanged(16);
                return false;
            }
        }

        /// <summary>
        /// Writes the wrapper's CSV with the flag set to true, the same variant
        /// GetSerialNumberFromReport searches; SaveCSV uses false. Success shows status 20.
        /// </summary>
        private bool SaveProtocolCSV(string sFilename)
        {
            try
            {
                string sFullFile = GetFullFileText();
                string sCsv      = myGSNativeWrapper.ParseReport(sFullFile, true);
                File.WriteAllText(sFilename, sCsv);
                PageChanged(20);
                return true;
            }
            catch
            {
                PageChanged(16);
                return false;
            }
        }

        /// <summary>
        /// Writes the wrapper's CSV with the flag false, the same data the graph and the Excel
        /// export use.
        /// </summary>
        private bool SaveCSV(string sFilename)
        {
            try
            {
                string sFullFile = GetFullFileText();
                string sCsv      = myGSNativeWrapper.ParseReport(sFullFile, false);
                File.WriteAllText(sFilename, sCsv);
                PageChanged(21);
                return true;
            }
            catch
            {
                PageChanged(16);
                return false;
            }
        }

        /// <summary>
        /// Builds the Excel file from a template in the startup folder. The template name and five
        /// comment texts depend on whether language 0 is active. The file is written only when the
        /// exporter's SplitCSV accepts the CSV; otherwise status 16 is shown.
        /// </summary>
        private bool SaveXLSX(string sFilename)
        {
            try
            {
                string sFullFile = GetFullFileText();
                string sCsv      = myGSNativeWrapper.ParseReport(sFullFile, false);
                clsGS_XLSX_Exporter exporter = new clsGS_XLSX_Exporter();
                string sTemplate = System.Windows.Forms.Application.StartupPath;
                if (!sTemplate.EndsWith(ResourceStrings.GetString(8446)))
                {
                    sTemplate += ResourceStrings.GetString(8446);
                }

                if (LanguageMaster.CurrentLanguage == 0)
                {
                    sTemplate += ResourceStrings.GetString(8444);
                    exporter.sComment1 = ResourceStrings.GetString(8425);
                    exporter.sComment2 = ResourceStrings.GetString(8410);
                    exporter.sComment3 = ResourceStrings.GetString(8255);
                    exporter.sComment4 = ResourceStrings.GetString(8226);
                    exporter.sComment5 = ResourceStrings.GetString(8202);
                }
                else
                {
                    sTemplate += ResourceStrings.GetString(8306);
                    exporter.sComment1 = ResourceStrings.GetString(8287);
                    exporter.sComment2 = ResourceStrings.GetString(8275);
                    exporter.sComment3 = ResourceStrings.GetString(9146);
                    exporter.sComment4 = ResourceStrings.GetString(9127);
                    exporter.sComment5 = ResourceStrings.GetString(9104);
                }

                exporter.Clear();
                if (!exporter.SplitCSV(sCsv))
                {
                    PageChanged(16);
                    return false;
                }

                exporter.CreateExcelDocFromTemplate(sTemplate, sFilename);
                PageChanged(21);
                return true;
            }
            catch
            {
                PageChanged(16);
                return false;
            }
        }
        #endregion

        #region GetFullFileText
        // Returns the loaded report or builds the report text from the data read from the device.
        private string GetFullFileText()
        {
            // A loaded report always takes precedence. Otherwise the text is a header with the
            // firmware line, optional serial and options sections when they are non-empty, an
            // optional report section, and an always-present protocol section. Each value line
            // ends with the same resource terminator.
            try
            {
                if (sLoadedReport.Length > 0)
                {
                    return sLoadedReport;
                }

                string sText = ResourceStrings.GetString(9213);
                sText = sText + sFirmware + ResourceStrings.GetString(9209);
                if (sSerialnumber.Length > 0)
                {
                    sText += ResourceStrings.GetString(9204);
                    sText = sText + sSerialnumber + ResourceStrings.GetString(9209);
                }
                if (sOptions.Length > 0)
                {
                    sText += ResourceStrings.GetString(9200);
                    sText = sText + sOptions + ResourceStrings.GetString(9209);
                }
                if (sFullReport.Length != 0)
                {
                    sText += ResourceStrings.GetString(9196);
                    for (int i = 0; i < sFullReport.Length; i++)
                    {
                        sText = sText + sFullReport[i] + ResourceStrings.GetString(9209);
                    }
                }
                sText += ResourceStrings.GetString(9192);
                for (int j = 0; j < sProtocol.Length; j++)
                {
                    sText = sText + sProtocol[j] + ResourceStrings.GetString(9209);
                }
                return sText;
            }
            catch
            {
                return "";
            }
        }
        #endregion

        #region GetSerialNumberFromReport
        /// <summary>
        /// Searches the flag-true CSV for a resource marker, case-insensitively, and returns the
        /// six characters after it. A missing marker, or fewer than six following characters
        /// (Substring throws), gives the fallback text.
        /// </summary>
        private string GetSerialNumberFromReport()
        {
            try
            {
                string sFullFile = GetFullFileText();
                string sCsv      = myGSNativeWrapper.ParseReport(sFullFile, true);
                string sMarker   = ResourceStrings.GetString(9176);
                int    iPos      = sCsv.IndexOf(sMarker, 0, StringComparison.CurrentCultureIgnoreCase);
                if (iPos < 0)
                {
                    return ResourceStrings.GetString(9162);
                }
                return sCsv.Substring(iPos + sMarker.Length, 6);
            }
            catch
            {
                return ResourceStrings.GetString(9162);
            }
        }
        #endregion

        #region IsGraphSupported
        /// <summary>
        /// Takes the firmware line from the device session, or else the second line of the loaded
        /// text, which must split into more than two lines. The first token must match a resource
        /// name and the version must be at least 7.019. The last two characters of the version
        /// token are parsed as flags and bit 4 is tested: "05" gives 5 &amp; 4 = 4, so true, while
        /// "03" or an unparsable pair gives false.
        /// </summary>
        private bool IsGraphSupported()
        {
            string sLine = "";
            if (!string.IsNullOrEmpty(sFirmware))
            {
                sLine = sFirmware;
            }
            else
            {
                if (string.IsNullOrEmpty(sLoadedReport)) { return false; }
                string[] sLines = sLoadedReport.Split(new string[] { ResourceStrings.GetString(9158), ResourceStrings.GetString(9157), ResourceStrings.GetString(9155) }, StringSplitOptions.None);
                if (sLines.Length > 2)
                {
                    sLine = sLines[1];
                }
                else
                {
                    return false;
                }
            }

            string[] sParts = clsProtocolParser.SplitBySeparator(sLine, ' ');
            if (!sParts[0].Equals(ResourceStrings.GetString(9153), StringComparison.CurrentCultureIgnoreCase))
            {
                return false;
            }
            if (StringToDouble(sParts[1]) < 7.019)
            {
                return false;
            }
            string sFlags = sParts[1].Substring(sParts[1].Length - 2);
            int    iFlags = 0;
            int.TryParse(sFlags, out iFlags);
            return (iFlags & 4) != 0;
        }
        #endregion

        #region ShowDeviceInfoFromReport
        /// <summary>
        /// Reads the loaded file's second line with the same token layout as state 104: firmware at
        /// index 1, and serial at index 2 for fewer than seven tokens, otherwise at index 3.
        /// </summary>
        private bool ShowDeviceInfoFromReport()
        {
            try
            {
                string sLine = "";
                if (string.IsNullOrEmpty(sLoadedReport)) { return false; }
                string[] sLines = sLoadedReport.Split(new string[] { ResourceStrings.GetString(9017), ResourceStrings.GetString(9012), ResourceStrings.GetString(9010) }, StringSplitOptions.None);
                if (sLines.Length > 2)
                {
                    sLine = sLines[1];
                }
                else
                {
                    return false;
                }

                string[] sParts = clsProtocolParser.SplitBySeparator(sLine, ' ');
                lblFirmwareValue.Text = sParts[1];
                if (sParts.Length < 7)
                {
                    lblSerNoValue.Text = sParts[2];
                }
                else
                {
                    lblSerNoValue.Text = sParts[3];
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        #region StatusTextRevisionFirmware
        /// <summary>
        /// The version token must be longer than four characters and end in two digits. Bits 1, 2
        /// and 4 of that number each add a resource text, joined by a separator; no set bit gives a
        /// resource default. For example, "06" sets bits 2 and 4, giving two texts joined. Any
        /// failure hides the options label.
        /// </summary>
        private bool StatusTextRevisionFirmware(string sVersion)
        {
            try
            {
                if (sVersion.Length <= 4)
                {
                    lblOptions.Visible      = false;
                    lblOptionsValue.Visible = false;
                    return false;
                }

                string sFlags = sVersion.Substring(sVersion.Length - 2);
                int    iFlags = 0;
                if (!int.TryParse(sFlags, out iFlags))
                {
                    lblOptions.Visible      = false;
                    lblOptionsValue.Visible = false;
                    return false;
                }

                string sOptionsText = "";
                if ((iFlags & 1) != 0)
                {
                    sOptionsText += ResourceStrings.GetString(9008);
                }
                if ((iFlags & 2) != 0)
                {
                    if (sOptionsText.Length > 0) { sOptionsText += ResourceStrings.GetString(9002); }
                    sOptionsText += ResourceStrings.GetString(8998);
                }
                if ((iFlags & 4) != 0)
                {
                    if (sOptionsText.Length > 0) { sOptionsText += ResourceStrings.GetString(9002); }
                    sOptionsText += ResourceStrings.GetString(8993);
                }
                if (sOptionsText.Length == 0)
                {
                    sOptionsText = ResourceStrings.GetString(8984);
                }

                lblOptions.Visible      = true;
                lblOptionsValue.Visible = true;
                lblOptionsValue.Text    = sOptionsText;
                return true;
            }
            catch (Exception)
            {
                lblOptions.Visible      = false;
                lblOptionsValue.Visible = false;
                return false;
            }
        }
        #endregion

        #region public GetGS_SN GetGS_Options GetGS_Firmware
        /// <summary>
        /// These getters return an empty string while the info group is hidden, which is the case
        /// in the Idle and Scanning layouts.
        /// </summary>
        public string GetGS_SN()
        {
            if (!grpCommunication.Visible) { return ""; }
            return lblSerNoValue.Text;
        }
        public string GetGS_Options()
        {
            if (!grpCommunication.Visible) { return ""; }
            return lblOptionsValue.Text;
        }
        public string GetGS_Firmware()
        {
            if (!grpCommunication.Visible) { return ""; }
            return lblFirmwareValue.Text;
        }

        #endregion

        /// <summary>
        /// Disposing the components container also disposes timer1, which was created inside it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent
        /// <summary>
        /// Designer layout and event wiring. The progress bar maximum of 10 matches the highest
        /// value DoNextStep sets, and the timer's Tick is connected to ValvoRaFrm_Timer here, while
        /// Load sets the interval and starts it.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ValvoRaFrm));
            btnQuit            = new Button();
            btnExport          = new Button();
            timer1             = new Timer(components);
            SaveFileDialog     = new SaveFileDialog();
            grpCommunication   = new GroupBox();
            grpMemoryUsage     = new GroupBox();
            lblRow             = new Label();
            lblRowValue        = new Label();
            lblIntervalValue   = new Label();
            lblInterval        = new Label();
            lblOptionsValue    = new Label();
            lblOptions         = new Label();
            btnHistory         = new Button();
            btnSetDateTime     = new Button();
            lblTime            = new Label();
            lblTimeCaption     = new Label();
            lblSerNoValue      = new Label();
            lblSerNo           = new Label();
            lblFirmwareValue   = new Label();
            lblFirmware        = new Label();
            lblVelsaVikInfo  = new Label();
            lblProgress        = new Label();
            progressBar1       = new ProgressBar();
            lblGS_TypeNr       = new Label();
            menuStrip1         = new MenuStrip();
            mnuLanguage        = new ToolStripMenuItem();
            mnuLanguageEng     = new ToolStripMenuItem();
            mnuLanguageNl      = new ToolStripMenuItem();
            btnLoad            = new Button();
            OpenFileDialog     = new OpenFileDialog();
            btnReload          = new Button();
            btnGraph           = new Button();
            mnuVelsaVikInfo  = new ToolStripMenuItem();
            mnuManual          = new ToolStripMenuItem();
            grpCommunication.SuspendLayout();
            grpMemoryUsage.SuspendLayout();
            menuStrip1.SuspendLayout();
            this.SuspendLayout();
            //
            // btnQuit
            //
            btnQuit.Location = new Point(417, 286);
            btnQuit.Name = ResourceStrings.GetString(8980);
            btnQuit.Size = new Size(110, 40);
            btnQuit.TabIndex = 0;
            btnQuit.Text = ResourceStrings.GetString(8972);
            btnQuit.UseVisualStyleBackColor = true;
            btnQuit.Click += new EventHandler(btnQuit_Click);
            //
            // btnExport
            //
            btnExport.Location = new Point(296, 286);
            btnExport.Name = ResourceStrings.GetString(8964);
            btnExport.Size = new Size(110, 40);
            btnExport.TabIndex = 1;
            btnExport.Text = ResourceStrings.GetString(9082);
            btnExport.UseVisualStyleBackColor = true;
            btnExport.Click += new EventHandler(btnExport_Click);
            //
            // timer1
            //
            timer1.Tick += new EventHandler(ValvoRaFrm_Timer);
            //
            // grpCommunication
            //
            grpCommunication.Controls.Add(grpMemoryUsage);
            grpCommunication.Controls.Add(lblIntervalValue);
            grpCommunication.Controls.Add(lblInterval);
            grpCommunication.Controls.Add(lblOptionsValue);
            grpCommunication.Controls.Add(lblOptions);
            grpCommunication.Controls.Add(btnHistory);
            grpCommunication.Controls.Add(btnSetDateTime);
            grpCommunication.Controls.Add(lblTime);
            grpCommunication.Controls.Add(lblTimeCaption);
            grpCommunication.Controls.Add(lblSerNoValue);
            grpCommunication.Controls.Add(lblSerNo);
            grpCommunication.Controls.Add(lblFirmwareValue);
            grpCommunication.Controls.Add(lblFirmware);
            grpCommunication.Location = new Point(12, 37);
            grpCommunication.Name = ResourceStrings.GetString(9072);
            grpCommunication.Size = new Size(515, 163);
            grpCommunication.TabIndex = 2;
            grpCommunication.TabStop = false;
            grpCommunication.Text = ResourceStrings.GetString(9064);
            //
            // grpMemoryUsage
            //
            grpMemoryUsage.Controls.Add(lblRow);
            grpMemoryUsage.Controls.Add(lblRowValue);
            grpMemoryUsage.Location = new Point(333, 118);
            grpMemoryUsage.Name = ResourceStrings.GetString(9048);
            grpMemoryUsage.Size = new Size(150, 33);
            grpMemoryUsage.TabIndex = 14;
            grpMemoryUsage.TabStop = false;
            //
            // lblRow
            //
            lblRow.AutoSize = true;
            lblRow.Location = new Point(57, 13);
            lblRow.Name = ResourceStrings.GetString(9036);
            lblRow.Size = new Size(75, 13);
            lblRow.TabIndex = 15;
            lblRow.Text = ResourceStrings.GetString(8892);
            //
            // lblRowValue
            //
            lblRowValue.Location = new Point(7, 14);
            lblRowValue.Name = ResourceStrings.GetString(8876);
            lblRowValue.Size = new Size(48, 13);
            lblRowValue.TabIndex = 14;
            lblRowValue.Text = ResourceStrings.GetString(8864);
            lblRowValue.TextAlign = ContentAlignment.TopRight;
            //
            // lblIntervalValue
            //
            lblIntervalValue.AutoSize = true;
            lblIntervalValue.Location = new Point(176, 132);
            lblIntervalValue.Name = ResourceStrings.GetString(8858);
            lblIntervalValue.Size = new Size(35, 13);
            lblIntervalValue.TabIndex = 11;
            lblIntervalValue.Text = ResourceStrings.GetString(8842);
            //
            // lblInterval
            //
            lblInterval.AutoSize = true;
            lblInterval.Location = new Point(30, 132);
            lblInterval.Name = ResourceStrings.GetString(8836);
            lblInterval.Size = new Size(89, 13);
            lblInterval.TabIndex = 10;
            lblInterval.Text = ResourceStrings.GetString(8944);
            //
            // lblOptionsValue
            //
            lblOptionsValue.AutoSize = true;
            lblOptionsValue.Location = new Point(176, 105);
            lblOptionsValue.Name = ResourceStrings.GetString(8926);
            lblOptionsValue.Size = new Size(153, 13);
            lblOptionsValue.TabIndex = 9;
            lblOptionsValue.Text = ResourceStrings.GetString(8913);
            //
            // lblOptions
            //
            lblOptions.AutoSize = true;
            lblOptions.Location = new Point(30, 105);
            lblOptions.Name = ResourceStrings.GetString(8759);
            lblOptions.Size = new Size(53, 13);
            lblOptions.TabIndex = 8;
            lblOptions.Text = ResourceStrings.GetString(8738);
            //
            // btnHistory
            //
            btnHistory.Location = new Point(333, 17);
            btnHistory.Name = ResourceStrings.GetString(8728);
            btnHistory.Size = new Size(150, 27);
            btnHistory.TabIndex = 7;
            btnHistory.Text = ResourceStrings.GetString(8712);
            btnHistory.UseVisualStyleBackColor = true;
            btnHistory.Click += new EventHandler(btnHistory_Click);
            //
            // btnSetDateTime
            //
            btnSetDateTime.Location = new Point(333, 71);
            btnSetDateTime.Name = ResourceStrings.GetString(8825);
            btnSetDateTime.Size = new Size(150, 27);
            btnSetDateTime.TabIndex = 6;
            btnSetDateTime.Text = ResourceStrings.GetString(8813);
            btnSetDateTime.UseVisualStyleBackColor = true;
            btnSetDateTime.Click += new EventHandler(btnSetDateTime_Click);
            //
            // lblTime
            //
            lblTime.AutoSize = true;
            lblTime.Location = new Point(176, 78);
            lblTime.Name = ResourceStrings.GetString(8788);
            lblTime.Size = new Size(106, 13);
            lblTime.TabIndex = 5;
            lblTime.Text = ResourceStrings.GetString(8777);
            //
            // lblTimeCaption
            //
            lblTimeCaption.AutoSize = true;
            lblTimeCaption.Location = new Point(30, 78);
            lblTimeCaption.Name = ResourceStrings.GetString(15797);
            lblTimeCaption.Size = new Size(62, 13);
            lblTimeCaption.TabIndex = 4;
            lblTimeCaption.Text = ResourceStrings.GetString(15778);
            //
            // lblSerNoValue
            //
            lblSerNoValue.AutoSize = true;
            lblSerNoValue.Location = new Point(176, 51);
            lblSerNoValue.Name = ResourceStrings.GetString(15766);
            lblSerNoValue.Size = new Size(43, 13);
            lblSerNoValue.TabIndex = 3;
            lblSerNoValue.Text = ResourceStrings.GetString(15756);
            //
            // lblSerNo
            //
            lblSerNo.AutoSize = true;
            lblSerNo.Location = new Point(30, 51);
            lblSerNo.Name = ResourceStrings.GetString(15751);
            lblSerNo.Size = new Size(30, 13);
            lblSerNo.TabIndex = 2;
            lblSerNo.Text = ResourceStrings.GetString(15865);
            //
            // lblFirmwareValue
            //
            lblFirmwareValue.AutoSize = true;
            lblFirmwareValue.Location = new Point(176, 24);
            lblFirmwareValue.Name = ResourceStrings.GetString(15858);
            lblFirmwareValue.Size = new Size(28, 13);
            lblFirmwareValue.TabIndex = 1;
            lblFirmwareValue.Text = ResourceStrings.GetString(15845);
            //
            // lblFirmware
            //
            lblFirmware.AutoSize = true;
            lblFirmware.Location = new Point(30, 24);
            lblFirmware.Name = ResourceStrings.GetString(15838);
            lblFirmware.Size = new Size(45, 13);
            lblFirmware.TabIndex = 0;
            lblFirmware.Text = ResourceStrings.GetString(15821);
            //
            // lblVelsaVikInfo
            //
            lblVelsaVikInfo.Font = new Font(ResourceStrings.GetString(15810), 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblVelsaVikInfo.Location = new Point(17, 53);
            lblVelsaVikInfo.Name = ResourceStrings.GetString(15663);
            lblVelsaVikInfo.Size = new Size(506, 133);
            lblVelsaVikInfo.TabIndex = 3;
            lblVelsaVikInfo.Text = ResourceStrings.GetString(15648);
            lblVelsaVikInfo.TextAlign = ContentAlignment.MiddleCenter;
            //
            // lblProgress
            //
            lblProgress.BorderStyle = BorderStyle.Fixed3D;
            lblProgress.Font = new Font(ResourceStrings.GetString(15810), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblProgress.Location = new Point(12, 235);
            lblProgress.Name = ResourceStrings.GetString(15620);
            lblProgress.Size = new Size(515, 40);
            lblProgress.TabIndex = 4;
            lblProgress.Text = ResourceStrings.GetString(15743);
            lblProgress.TextAlign = ContentAlignment.MiddleCenter;
            //
            // progressBar1
            //
            progressBar1.Location = new Point(81, 211);
            progressBar1.Maximum = 10;
            progressBar1.Name = ResourceStrings.GetString(15723);
            progressBar1.Size = new Size(380, 12);
            progressBar1.TabIndex = 6;
            //
            // lblGS_TypeNr
            //
            lblGS_TypeNr.AutoSize = true;
            lblGS_TypeNr.Location = new Point(14, 214);
            lblGS_TypeNr.Name = ResourceStrings.GetString(15708);
            lblGS_TypeNr.Size = new Size(13, 13);
            lblGS_TypeNr.TabIndex = 8;
            lblGS_TypeNr.Text = ResourceStrings.GetString(15696);
            lblGS_TypeNr.Visible = false;
            //
            // menuStrip1
            //
            menuStrip1.Items.AddRange(new ToolStripItem[] { mnuLanguage, mnuVelsaVikInfo, mnuManual });
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = ResourceStrings.GetString(15694);
            menuStrip1.Size = new Size(539, 24);
            menuStrip1.TabIndex = 9;
            menuStrip1.Text = ResourceStrings.GetString(15694);
            //
            // mnuLanguage
            //
            mnuLanguage.Alignment = ToolStripItemAlignment.Right;
            mnuLanguage.DisplayStyle = ToolStripItemDisplayStyle.Image;
            mnuLanguage.DropDownItems.AddRange(new ToolStripItem[] { mnuLanguageEng, mnuLanguageNl });
            mnuLanguage.Image = ValvoRa.Properties.Resources.BitmapResource6;
            mnuLanguage.Name = ResourceStrings.GetString(15685);
            mnuLanguage.Size = new Size(28, 20);
            mnuLanguage.Text = ResourceStrings.GetString(15531);
            //
            // mnuLanguageEng
            //
            mnuLanguageEng.Image = ValvoRa.Properties.Resources.BitmapResource6;
            mnuLanguageEng.Name = ResourceStrings.GetString(15520);
            mnuLanguageEng.Size = new Size(152, 22);
            mnuLanguageEng.Text = ResourceStrings.GetString(15497);
            mnuLanguageEng.Click += new EventHandler(mnuLanguageEng_Click);
            //
            // mnuLanguageNl
            //
            mnuLanguageNl.Image = ValvoRa.Properties.Resources.BitmapResource7;
            mnuLanguageNl.Name = ResourceStrings.GetString(15489);
            mnuLanguageNl.Size = new Size(152, 22);
            mnuLanguageNl.Text = ResourceStrings.GetString(15590);
            mnuLanguageNl.Click += new EventHandler(mnuLanguageNl_Click);
            //
            // btnLoad
            //
            btnLoad.Location = new Point(12, 286);
            btnLoad.Name = ResourceStrings.GetString(15582);
            btnLoad.Size = new Size(110, 40);
            btnLoad.TabIndex = 10;
            btnLoad.Text = ResourceStrings.GetString(15574);
            btnLoad.UseVisualStyleBackColor = true;
            btnLoad.Click += new EventHandler(btnLoad_Click);
            //
            // OpenFileDialog
            //
            OpenFileDialog.FileName = ResourceStrings.GetString(15560);
            //
            // btnReload
            //
            btnReload.Location = new Point(130, 286);
            btnReload.Name = ResourceStrings.GetString(15416);
            btnReload.Size = new Size(110, 40);
            btnReload.TabIndex = 12;
            btnReload.Text = ResourceStrings.GetString(15406);
            btnReload.UseVisualStyleBackColor = true;
            btnReload.Click += new EventHandler(btnReload_Click);
            //
            // btnGraph
            //
            btnGraph.Image = ValvoRa.Properties.Resources.BitmapResource1;
            btnGraph.Location = new Point(248, 286);
            btnGraph.Name = ResourceStrings.GetString(15395);
            btnGraph.Size = new Size(40, 40);
            btnGraph.TabIndex = 11;
            btnGraph.UseVisualStyleBackColor = true;
            btnGraph.Click += new EventHandler(btnGraph_Click);
            //
            // mnuVelsaVikInfo
            //
            mnuVelsaVikInfo.Image = ValvoRa.Properties.Resources.BitmapResource13;
            mnuVelsaVikInfo.Name = ResourceStrings.GetString(15384);
            mnuVelsaVikInfo.Size = new Size(51, 20);
            mnuVelsaVikInfo.Text = ResourceStrings.GetString(15486);
            mnuVelsaVikInfo.Click += new EventHandler(tmiVelsaVik_Click);
            //
            // mnuManual
            //
            mnuManual.Image = ValvoRa.Properties.Resources.BitmapResource12;
            mnuManual.Name = ResourceStrings.GetString(15483);
            mnuManual.Size = new Size(80, 20);
            mnuManual.Text = ResourceStrings.GetString(15454);
            mnuManual.Click += new EventHandler(mnuManual_Click);
            //
            // ValvoRaFrm
            //
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(539, 337);
            this.Controls.Add(btnReload);
            this.Controls.Add(btnGraph);
            this.Controls.Add(btnLoad);
            this.Controls.Add(lblGS_TypeNr);
            this.Controls.Add(progressBar1);
            this.Controls.Add(lblProgress);
            this.Controls.Add(grpCommunication);
            this.Controls.Add(btnExport);
            this.Controls.Add(btnQuit);
            this.Controls.Add(lblVelsaVikInfo);
            this.Controls.Add(menuStrip1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject(ResourceStrings.GetString(15447));
            MainMenuStrip = menuStrip1;
            MaximizeBox = false;
            this.Name = ResourceStrings.GetString(15434);
            this.Text = ResourceStrings.GetString(16311);
            Activated += new EventHandler(ValvoRaFrm_Activated);
            FormClosing += new FormClosingEventHandler(ValvoRaFrm_FormClosing);
            FormClosed += new FormClosedEventHandler(ValvoRaFrm_FormClosed);
            Load += new EventHandler(ValvoRaFrm_Load);
            grpCommunication.ResumeLayout(false);
            grpCommunication.PerformLayout();
            grpMemoryUsage.ResumeLayout(false);
            grpMemoryUsage.PerformLayout();
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
