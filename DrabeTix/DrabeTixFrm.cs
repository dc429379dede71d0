/*
 * Runs the main window that searches for a meter, connects to it and shows its live readings. A
 * 600 ms timer calls GS_SearchHandler on every tick. That method rescans the serial ports, opens a
 * channel to the first device found, and then moves a step counter through a command sequence
 * before it starts polling online results. Each result string is split by SplitGSValue into a
 * number and a unit, normalised for the threshold check in SetGSValue, coloured by SetValueColor,
 * pushed into fixed-size chart arrays and, if enabled, appended to a log file. The Load handler
 * sets up the language texts, the per-user XML configuration and the chart buffers before the
 * timer starts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using VelvaVo;

namespace DrabeTix
{
    public partial class DrabeTixFrm : Form
    {
        /// <summary>
        /// Always ends with a backslash after Load, so file names can be appended to it directly.
        /// </summary>
        private string ProgrammStartPfath = "";
        public VelvaVoLib myGSCommLib = new VelvaVoLib();
        public clsLanguageMaster LanguageMaster = new clsLanguageMaster();
        /// <summary>
        /// Message texts with indices 0 to 27. GS_SearchHandler shows entries 1, 5 and 27 in
        /// lblSearch.
        /// </summary>
        private string[] MSG_Arr = new string[28];

        public string UserDataDirectory = "";
        public string ConfigDataFile = "";
        private bool bGSGefunden = false;
        /// <summary>
        /// Set while one tick's work runs, so a tick that arrives in the meantime returns at once.
        /// </summary>
        private bool bLockTimerRecursion = false;
        /// <summary>
        /// Once the driver check has failed, it is not repeated until the device disappears and the
        /// no-device branch clears this flag.
        /// </summary>
        private bool bLockDrvCheck = false;
        private VelvaVoChannel myCommChannel = null;
        /// <summary>
        /// True only while a channel is open. It decides whether a tick connects or runs the step
        /// sequence.
        /// </summary>
        private bool bCOM_IsRunning = false;
        /// <summary>
        /// Current step of the per-tick command sequence: 0 and 1 after connecting, 100 to choose a
        /// mode, 110 to 116 for dose rate, 120 to 126 for dose, and 200 for polling.
        /// </summary>
        private int nWorkflowHandler_STEP = 0;
        private bool bToggle = false;
        private string GS_OnlineValue = "";
        private int MSG_LastNum = -1;
        public clsConfigData ConfigData = null;
        private bool bIsDecimalDot = false;
        /// <summary>
        /// Chart capacity. ClearChartData replaces it with the configured count, clamped to 5..200.
        /// </summary>
        private int nChartDataCountMax = 10;
        /// <summary>
        /// dChartData, dChartDataChk and cChartDataColor are parallel arrays of length
        /// nChartDataCountMax. Per slot they hold the shown value, the normalised value and the bar
        /// colour.
        /// </summary>
        private double[] dChartData = new double[0];
        private double[] dChartDataChk = new double[0];
        private Color[] cChartDataColor = new Color[0];
        private double dummyOnlineVal = 0;
        /// <summary>
        /// Set when the step sequence sends its mode command. It selects the dose or dose rate
        /// thresholds and the unit suffixes in SetGSValue.
        /// </summary>
        private bool bShowDose = false;
        private bool bChartIsInit = false;
        /// <summary>
        /// Number of filled slots. Once it reaches capacity it stays there, and new values shift
        /// the arrays instead.
        /// </summary>
        private int nChartDataCount = 0;
        /// <summary>
        /// True while ClearChartData rebuilds the arrays, so SetGSValue skips adding chart points
        /// during that time.
        /// </summary>
        private bool bLockChartData = false;
        private string ManualPdfFile = "";
        private string UsbDrvPdfFile = "";
        /// <summary>
        /// Set only by the -savelog command line argument. IsSaveingEnabled below is true only
        /// while logging is actually running.
        /// </summary>
        private bool IsSavingFunctionAvailable = false;
        private bool IsSaveingEnabled = false;
        /// <summary>
        /// Last chosen log path. The save dialog reuses it as its starting point.
        /// </summary>
        private string SaveFile = "";
        #region "Formular Operationen"
        public DrabeTixFrm()
        {
            // MyDialog points at the most recently constructed form. It is set before the controls
            // exist.
            MyDialog = this;
            InitializeComponent();
        }
        private void DrabeTixFrm_Load(object sender, EventArgs e)
        {
            // Both save buttons sit at the same location and only one is ever made visible, so
            // together they act as one toggle.
            btnSave.Visible = false;
            btnSaveStop.Visible = false;
            string sTmp = "";
            // When another program is found, the form closes and nothing below runs, so the timer
            // is never started.
            if (VelvaVoLib.CheckMultiLoadProgramms() == true)
            {
                sTmp = "Es läuft bereits ein VelsaVik Programm.";
                sTmp += "\r\n";
                sTmp += "A VelsaVik program is already running.";
                MessageBox.Show(sTmp, "VelsaVik", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                return;
            }
            // Only a warning; startup continues after the message box.
            if (myGSCommLib.IsWin7OrOlder())
            {
                sTmp = "Das VelsaVik Programm ist für Windows7 (und älter) nicht geeignet.";
                sTmp += "\r\n";
                sTmp += "The VelsaVik program is not suitable for Windows7 (and older).";
                MessageBox.Show(sTmp, "VelsaVik", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            btnHelp.Visible = false;
            // Programmpfad
            ProgrammStartPfath = Application.StartupPath;
            if (!(ProgrammStartPfath.EndsWith("\\"))) { ProgrammStartPfath += "\\"; }
            // Sprachdefintionen
            LanguageMaster.LanguageDirectory = ProgrammStartPfath;
            LanguageMaster.LanguageFile = ProgrammStartPfath + "language.csv";

            // Darf nicht nach RefreshLanguageTexts !!!
            for (int i = 0; i < MSG_Arr.Length; i++)
            {
                // Before the language file loads, each slot holds its own key, such as msg005. If
                // loading succeeds, RefreshLanguageTexts replaces every slot.
                MSG_Arr[i] = "msg" + i.ToString("000");
            }
            // On failure, only slots 0 to 23 get German fallback texts; slots 24 to 27 keep their
            // key names. RefreshLanguageTexts then returns early because no language is loaded.
            if (LanguageMaster.LoadLanguageFile() == false)
            {
                languageToolStripMenuItem.Enabled = false;
                MessageBox.Show("Keine Sprachendatei gefunden.\r\nNo language file found.\r\n'language.csv'");
                // Fallback Sprache: MSG-Tabelle
                MSG_Arr[0] = "";
                MSG_Arr[1] = "Suche Velsavik...";
                MSG_Arr[2] = "Gültige Dateiendungen: '.dat', '.txt' und '.xlsx'";
                MSG_Arr[3] = "Verbunden";
                MSG_Arr[4] = "Fehler beim verbinden";
                MSG_Arr[5] = "Alte VelsaVik Version nicht unterstützt, bitte entfernen";
                MSG_Arr[6] = "VelsaVik gefunden";
                MSG_Arr[7] = "Gehe in PC Mode";
                MSG_Arr[8] = "Timeout";
                MSG_Arr[9] = "Fehler: Leeres Ergebnis";
                MSG_Arr[10] = "Lese Status";
                MSG_Arr[11] = "Lese Kalibrierdaten";
                MSG_Arr[12] = "Lese Protokoll";
                MSG_Arr[13] = "Fehler: Zu wenig Kalibrierdaten";
                MSG_Arr[14] = "Beende PC Mode";
                MSG_Arr[15] = "Fehler: Zu wenig Protokolldaten";
                MSG_Arr[16] = "Fertig";
                MSG_Arr[17] = "Setze Datum und Zeit";
                MSG_Arr[18] = "Fehler: Datum/Zeit nicht gesetzt";
                MSG_Arr[19] = "Fertig: Rohdaten gespeichert";
                MSG_Arr[20] = "Fertig: Texttabelle gespeichert";
                MSG_Arr[21] = "Fertig: Tabellenexport gespeichert";
                MSG_Arr[22] = "Datei enthält keine VelsaVik Rohdaten";
                MSG_Arr[23] = "BITTE WARTEN.....";
            }
            // Default: Deutsch
            LanguageMaster.CurrentLanguage = 0;
            // Replaces the German default according to the UI culture, but only when languages
            // were loaded.
            SelectLanguageBySystemSettings();

            // Alle Texte einsetzen
            RefreshLanguageTexts();


            // Dezimaltrennzeichen prüfen
            bIsDecimalDot = false;
            // Records whether the current culture formats 0.1 with a dot. Device values themselves
            // are always parsed with German rules in SplitGSValue.
            double dTest = 0.1;
            string sTest = dTest.ToString("0.0");
            if (sTest.Contains(".")) { bIsDecimalDot = true; }
            // Userdata Directory mit Config
            LoadConfigFile();
            // LoadConfigFile must run before this line because it creates ConfigData. A ShowDose
            // above 0 selects dose. Setting Checked here also fires rbDoseRate_CheckedChanged,
            // which only changes the step counter; connecting resets it to 0 anyway.
            if (ConfigData.ShowDose > 0)
            {
                rbDoseRate.Checked = false;
                rbDose.Checked = true;
            }
            else
            {
                rbDose.Checked = false;
                rbDoseRate.Checked = true;
            }

            // Until a device connects, only the search text is visible. The value label and the
            // chart always share the same visibility.
            lblValue.Visible = false;
            chart1.Visible = lblValue.Visible;
            lblSearch.Visible = true;

            // Called after the config has loaded, so the chart capacity comes from CountInGraph.
            ClearChartData();
            string[] arg = System.Environment.GetCommandLineArgs();
            // Only the first argument is checked, and it only has to contain -savelog, so an
            // argument such as x-savelog also enables logging.
            if (arg.Length > 1)
            {
                if (arg[1].Contains("-savelog")) { IsSavingFunctionAvailable = true; }
            }
            if (IsSavingFunctionAvailable) { btnSave.Visible = true; }
            // The timer starts last, once language, config and chart buffers are ready. The
            // recursion flag is cleared so that the first tick runs.
            timer1.Enabled = false;
            bLockTimerRecursion = false;
            timer1.Interval = 600;
            timer1.Enabled = true;

        }
        private void DrabeTixFrm_Activated(object sender, EventArgs e)
        {

        }
        private void DrabeTixFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer is stopped first so no tick uses the channel while it is being closed.
            timer1.Enabled = false;
            bCOM_IsRunning = false;
            // Config
            if ((ConfigData != null))
            {
                // The selected radio button is stored so the next start restores the same mode.
                if (rbDoseRate.Checked) { ConfigData.ShowDose = 0; }
                else { ConfigData.ShowDose = 1; }
                SaveConfigFile();
            }
            // COM close
            if ((myCommChannel != null))
            {
                // The X command, also used as the reset in the step sequence, is sent to an open
                // port. After a 500 ms pause the port is closed and disposed.
                if ((myCommChannel.IsOpen == true)) { myCommChannel.SendCommand("X", false, false); }
                System.Threading.Thread.Sleep(500);
                myCommChannel.ClosePort();
                myCommChannel.Dispose();
                System.Threading.Thread.Sleep(100);
                myCommChannel = null;
            }
        }
        private void DrabeTixFrm_FormClosed(object sender, FormClosedEventArgs e)
        {

        }
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close(); // Form schließen
        }
        private void btnInfo_Click(object sender, EventArgs e)
        {
            VelsavikInfoFrm dlg = new VelsavikInfoFrm();
            dlg.RefreshLanguageTexts(LanguageMaster);
            dlg.ShowDialog();
        }
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // ManualPdfFile is empty when the language table gives no name or the file is not
                // in the program folder; then nothing opens.
                if (string.IsNullOrEmpty(ManualPdfFile)) { return; }
                if (System.IO.File.Exists(ManualPdfFile))
                {
                    // The file opens through the shell's associated viewer. Any failure is
                    // swallowed silently.
                    System.Diagnostics.Process.Start(ManualPdfFile);
                }
            }
            catch (Exception ex)
            {
            }
        }
        #endregion
        #region "Help Functions"
        private void btnSettings_Click(object sender, EventArgs e)
        {
            if (ConfigData == null) { return; }

            // Ticks stop while the modal dialog is open, so no scanning or polling happens
            // meanwhile.
            timer1.Enabled = false;
            // The dialog receives this same ConfigData object, so the old count is kept here to
            // detect a change afterwards.
            int nTempCount = ConfigData.CountInGraph;
            VelsavikSettingsFrm settingsFrm = new VelsavikSettingsFrm();
            settingsFrm.RefreshLanguageTexts(LanguageMaster);
            settingsFrm.UsedConfigData = ConfigData;
            settingsFrm.CfgData2Dialog();
            settingsFrm.ShowDialog();

            if ((settingsFrm.bFormResult == true))
            {
                // Saved only when the dialog reports acceptance.
                SaveConfigFile();
                // Graph leeren wenn sich die Anzahl der Werte im Graph geändert hat
                if ((ConfigData.CountInGraph != nTempCount))
                {
                    // The arrays must be rebuilt at the new size, so all earlier chart values are
                    // discarded.
                    ClearChartData();
                }
            }
            // Restarted whether or not the settings were accepted.
            timer1.Enabled = true;
        }
        private void rbDoseRate_CheckedChanged(object sender, EventArgs e)
        {
            // Step 100 makes the next connected tick read the mode from the radio buttons and
            // resend its command. Only this button is wired, but it fires both when checked and
            // when unchecked. While disconnected, the connect branch overwrites the step with 0.
            nWorkflowHandler_STEP = 100;
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Läuft ein Redraw noch kann das hier abgebrochen werden
            if (bLockTimerRecursion)
            {
                return;
            }
            try
            {
                // Set before the handler runs and cleared after it, so an overlapping tick is
                // skipped instead of nested.
                bLockTimerRecursion = true;
                //----------  Monitior-Handler
                GS_SearchHandler();
                bLockTimerRecursion = false;
            }
            catch (Exception ex)
            {
                // Also cleared here, so an exception never leaves later ticks blocked.
                bLockTimerRecursion = false;
            }
        }
        private void GS_SearchHandler()
        {
            try
            {
                // Rescanned on every tick, even while connected, so an unplugged device is noticed
                // on the next tick.
                myGSCommLib.ScanComPorts(false);
                // No device found: the channel is closed and disposed, and the flags are reset so
                // a later device goes through connecting and the driver check again. Active
                // logging is stopped through btnSaveStop_Click.
                if (myGSCommLib.ScanResultCount <= 0)
                {
                    // Kein Velsavik gefunden
                    lblValue.Visible = false;
                    chart1.Visible = lblValue.Visible;
                    lblSearch.Visible = true;
                    lblSearch.Text = MSG_Arr[1];
                    // Falls unterwegs verbunden war
                    bCOM_IsRunning = false;
                    bLockDrvCheck = false;
                    if ((myCommChannel != null))
                    {
                        myCommChannel.ClosePort();
                        myCommChannel.Dispose();
                        myCommChannel = null;
                    }
                    nWorkflowHandler_STEP = 0;
                    if (IsSaveingEnabled) { btnSaveStop_Click(null, null); }
                }
                else if ((bCOM_IsRunning == false))
                {
                    // Verbinden
                    VelvaVoScanResultItem SCRItem = null;
                    // Only the first scan result is used, even if several devices are found.
                    SCRItem = myGSCommLib.GetScanResultItem(0);
                    if ((SCRItem != null))
                    {
                        // Type number 1 shows message 27, and type numbers below 3 show message 5.
                        // Both return without connecting, and the next tick evaluates them again.
                        if (SCRItem.GS_TypeNr == 1)
                        {
                            // USB-Driver fehlt
                            lblSearch.Text = MSG_Arr[27];
                            return;
                        }
                        if (SCRItem.GS_TypeNr < 3)
                        {
                            // nicht unterstützte VelsaVik Version
                            lblSearch.Text = MSG_Arr[5];
                            return;
                        }
                        if (!bLockDrvCheck)
                        {
                            // When the check fails, the flags are set and the method returns. The
                            // next tick starts again from the top and, with the check now locked,
                            // goes on to create a channel.
                            if (!myGSCommLib.CheckUsbDriverVersion(true))
                            {
                                bLockDrvCheck = true;  // erst wenn der neue Treiber angesteckt wurde, darf erneut geprüft werden
                                bGSGefunden = true;  // Abfrage Treiberinstallation, beim Abbrechen weitermachen
                                return; // Treiber nicht in Ordnung, wird von myGSCommLib automatisch repariert
                            }
                        }
                        myCommChannel = myGSCommLib.CreateCommunicatorChannel(SCRItem.CommPortName);
                        if ((myCommChannel != null))
                        {
                            myCommChannel.IsOnlineMode = true;
                            myCommChannel.OpenPort();
                            // On a successful open, the buffers are cleared and drawn empty and
                            // the step is set to 0, so the sequence starts with a reset. The label
                            // shows --- in level-1 colours.
                            if ((myCommChannel.IsOpen == true))
                            {
                                ClearChartData();
                                DrawChart();
                                bCOM_IsRunning = true;
                                nWorkflowHandler_STEP = 0;
                                lblValue.Visible = true;
                                chart1.Visible = lblValue.Visible;
                                lblSearch.Visible = false;
                                lblValue.Text = "---";
                                SetValueColor(0);
                            }
                            else
                            {
                                // A failed open disposes the channel. The next tick, still not
                                // running, creates a new one.
                                bCOM_IsRunning = false;
                                myCommChannel.Dispose();
                                myCommChannel = null;
                            }
                        }
                    }
                }
                else
                {
                    // Exactly one step runs per tick, so each case that only increments is a wait
                    // of one timer interval.
                    switch (nWorkflowHandler_STEP)
                    {
                        case 0:
                            lblValue.Text = "---";
                            SetValueColor(0);
                            myCommChannel.SendCommand("X", false, false); // reset
                            nWorkflowHandler_STEP += 1;
                            break;
                        case 1:
                            // One idle tick after the reset before a mode is chosen.
                            nWorkflowHandler_STEP = 100;
                            break;
                        case 100:
                            lblValue.Text = "---";
                            SetValueColor(0);
                            // The mode is read here, so a radio change that jumps back to 100
                            // always resends the matching command.
                            if (rbDoseRate.Checked)
                            {
                                nWorkflowHandler_STEP = 110;
                            }
                            else
                            {
                                nWorkflowHandler_STEP = 120;
                            }
                            break;
                        // Reset nur in alten Geräten
                        case 110:
                            // Only type numbers below 4 get the X reset, followed by the idle
                            // steps 111 to 114. At the 600 ms interval, R goes out five ticks,
                            // about three seconds, after X. Higher type numbers jump straight to
                            // 115.
                            if (myCommChannel.GS_TypeNr < 4)
                            {
                                myCommChannel.SendCommand("X", false, false); // reset
                                nWorkflowHandler_STEP += 1;
                            }
                            else
                            {
                                nWorkflowHandler_STEP = 115;
                            }
                            break;
                        case 111:
                            nWorkflowHandler_STEP += 1;
                            break;
                        case 112:
                            nWorkflowHandler_STEP += 1;
                            break;
                        case 113:
                            nWorkflowHandler_STEP += 1;
                            break;
                        case 114:
                            nWorkflowHandler_STEP += 1;
                            break;
                        case 115:
                            // Sent on the dose rate path. bShowDose false selects the doserate
                            // thresholds and the /h unit suffixes.
                            myCommChannel.SendCommand("R", false, false);
                            bShowDose = false;
                            nWorkflowHandler_STEP += 1;
                            break;
                        case 116:
                            // One more tick of slack before polling starts.
                            nWorkflowHandler_STEP = 200;
                            break;
                        //-----
                        // Reset nur in alten Geräten
                        case 120:
                            // Same timing as step 110, for the dose path that ends by sending D.
                            if (myCommChannel.GS_TypeNr < 4)
                            {
                                myCommChannel.SendCommand("X", false, false); // reset
                                nWorkflowHandler_STEP += 1;
                            }
                            else
                            {
                                nWorkflowHandler_STEP = 125;
                            }
                            break;
                        case 121:
                            nWorkflowHandler_STEP += 1;
                            break;
                        case 122:
                            nWorkflowHandler_STEP += 1;
                            break;
                        case 123:
                            nWorkflowHandler_STEP += 1;
                            break;
                        case 124:
                            nWorkflowHandler_STEP += 1;
                            break;
                        case 125:
                            myCommChannel.SendCommand("D", false, false);
                            // True selects the dose thresholds, scaled by 1000, and the unit
                            // suffixes without /h.
                            bShowDose = true;
                            nWorkflowHandler_STEP += 1;
                            break;
                        case 126:
                            nWorkflowHandler_STEP = 200;
                            break;
                        //-----
                        case 200:
                            //  Hier der Hauptteil für die Online Daten
                            if (myCommChannel.IsOnlineResult == true)
                            {
                                GS_OnlineValue = myCommChannel.GetResultOnlineText();
                                SetGSValue(GS_OnlineValue);
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
        private void ShowDummyValues()
        {
            // Steps a test value by 0.01 and wraps it to 0 once it exceeds 25. It writes text in
            // the number-and-unit form that SplitGSValue reads, but it only sets GS_OnlineValue
            // and does not display it.
            dummyOnlineVal += 0.01;
            if (dummyOnlineVal > 25) { dummyOnlineVal = 0; }
            if (rbDoseRate.Checked)
            {
                GS_OnlineValue = dummyOnlineVal.ToString("0.000") + " Sv/h";
            }
            else
            {
                GS_OnlineValue = dummyOnlineVal.ToString("0.000") + " rem";
            }
        }
        private void deutschToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu's flag icon follows the choice, and all texts are read again for the new
            // language index.
            languageToolStripMenuItem.Image = deutschToolStripMenuItem.Image;
            LanguageMaster.CurrentLanguage = 0;
            RefreshLanguageTexts();
        }
        private void englishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            languageToolStripMenuItem.Image = englishToolStripMenuItem.Image;
            LanguageMaster.CurrentLanguage = 1;
            RefreshLanguageTexts();
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Used when -savelog was not given: both save handlers then hide the buttons and
                // switch logging off.
                if (!IsSavingFunctionAvailable)
                {
                    // Nicht Aufrufbar
                    btnSave.Visible = false;
                    btnSaveStop.Visible = false;
                    IsSaveingEnabled = false;
                    return;
                }
                saveFileDialog1.DefaultExt = "txt";
                saveFileDialog1.AddExtension = true;
                // The dialog starts in the user data directory, unless the previous log file still
                // exists; then its folder and name are preselected.
                if (string.IsNullOrEmpty(SaveFile))
                {
                    saveFileDialog1.InitialDirectory = UserDataDirectory;
                }
                else
                {
                    if (System.IO.File.Exists(SaveFile))
                    {
                        saveFileDialog1.InitialDirectory = Path.GetDirectoryName(SaveFile);
                        saveFileDialog1.FileName = SaveFile;
                    }
                    else
                    {
                        saveFileDialog1.InitialDirectory = UserDataDirectory;
                    }
                }
                // The filter labels follow the language: German for index 0, English otherwise.
                if (LanguageMaster.CurrentLanguage == 0)
                {
                    saveFileDialog1.Filter = "Text [*.txt]|*.txt|CSV-Datei [*.csv]|*.csv|Alles [*.*]|*.*";
                }
                else
                {
                    saveFileDialog1.Filter = "Text [*.txt]|*.txt|CSV-File [*.csv]|*.csv|All [*.*]|*.*";
                }
                saveFileDialog1.FilterIndex = 1;
                if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // SaveFile is set and the file prepared before IsSaveingEnabled, so SetGSValue
                    // never appends before the header or separator has been written.
                    SaveFile = saveFileDialog1.FileName;
                    btnSave.Visible = false;
                    btnSaveStop.Visible = true;
                    PrepareSaveFile();
                    IsSaveingEnabled = true;
                }
            }
            catch
            { }
        }
        private void btnSaveStop_Click(object sender, EventArgs e)
        {
            try
            {
                if (!IsSavingFunctionAvailable)
                {
                    // Nicht Aufrufbar
                    btnSave.Visible = false;
                    btnSaveStop.Visible = false;
                    IsSaveingEnabled = false;
                    return;
                }
                // Only flips state. No file is held open between writes, so there is nothing to
                // close.
                btnSave.Visible = true;
                btnSaveStop.Visible = false;
                IsSaveingEnabled = false;
            }
            catch
            { }
        }
        #endregion
        #region "Sprachfunktionen"
        public void RefreshLanguageTexts()
        {
            // With no language loaded, all controls keep their designer or fallback texts.
            if (LanguageMaster.Languages.Count == 0) { return; }
            deutschToolStripMenuItem.Text = LanguageMaster.GetText(0, 0, "language");
            englishToolStripMenuItem.Text = LanguageMaster.GetText(1, 0, "language");
            this.Text = LanguageMaster.GetText(0, "maintitleonline");
            btnExit.Text = LanguageMaster.GetText(0, "btnExit");
            rbDoseRate.Text = LanguageMaster.GetText(0, "rbDoseRate");
            rbDose.Text = LanguageMaster.GetText(0, "rbDose");
            for (int i = 0; i < MSG_Arr.Length; i++)
            {
                // Every message slot is replaced, including 24 to 27.
                MSG_Arr[i] = LanguageMaster.GetText(100, "msg" + i.ToString("000"));
            }
            // Reset to the search message on every language change, replacing any driver or
            // version message until the next tick sets one again.
            lblSearch.Text = MSG_Arr[1];
            ManualPdfFile = LanguageMaster.GetText(0, "ManualPdfFile");
            ManualPdfFile = CompletePdfFilePath(ManualPdfFile);
            UsbDrvPdfFile = LanguageMaster.GetText(0, "UsbDrvPdfFile");
            UsbDrvPdfFile = CompletePdfFilePath(UsbDrvPdfFile);
            // The help button appears only if the manual file was found.
            if (string.IsNullOrEmpty(ManualPdfFile))
            {
                btnHelp.Visible = false;
            }
            else
            {
                btnHelp.Visible = true;
            }
            // Usb-Driver-Message                    
            VelvaVoLib.DriverRepairMsg1 = LanguageMaster.GetText(40, "lblMsg1");
            VelvaVoLib.DriverRepairMsg2 = LanguageMaster.GetText(40, "lblMsg2");
            VelvaVoLib.DriverRepairMsg3 = LanguageMaster.GetText(40, "lblMsg3");
            VelvaVoLib.DriverRepairMsg4 = LanguageMaster.GetText(40, "lblMsg4");
            VelvaVoLib.DriverRepairMsg5 = LanguageMaster.GetText(40, "lblMsg5");
            VelvaVoLib.DriverRepairMsg6 = LanguageMaster.GetText(40, "lblMsg6");
            VelvaVoLib.DriverRepairMsg10 = LanguageMaster.GetText(40, "lblMsg10");
            VelvaVoLib.DriverRepairMsg11 = LanguageMaster.GetText(40, "lblMsg11");
            VelvaVoLib.DriverRepairMsg12 = LanguageMaster.GetText(40, "lblMsg12");
            VelvaVoLib.DriverRepairMsg13 = LanguageMaster.GetText(40, "lblMsg13");
            VelvaVoLib.DriverRepairMsgOK = LanguageMaster.GetText(0, "ok");
            VelvaVoLib.DriverRepairMsgCancel = LanguageMaster.GetText(0, "cancel");
            // Receives the raw file name text, not the path completed by CompletePdfFilePath.
            VelvaVoLib.DriverRepairMsgManual = LanguageMaster.GetText(0, "UsbDrvPdfFile");
        }
        private string CompletePdfFilePath(string tmpFileName)
        {
            try
            {
                // For example, manual.pdf becomes the program folder plus manual.pdf if that file
                // exists; otherwise the result is an empty string.
                if (string.IsNullOrEmpty(tmpFileName)) { return ""; }
                string sFile = ProgrammStartPfath + tmpFileName;
                if (System.IO.File.Exists(sFile) == false) { return ""; }
                return sFile;
            }
            catch
            {
                return "";
            }
        }
        private void SelectLanguageBySystemSettings()
        {
            try
            {
                if (LanguageMaster.Languages.Count == 0) { return; }
                // String:  CultureInfo.Name
                // "de-DE"	- System.Globalization.CultureInfo	
                // "de"	    - System.Globalization.CultureInfo	
                // "de-AT"	- System.Globalization.CultureInfo	
                // "de-CH"	- System.Globalization.CultureInfo	
                // "de-LI"	- System.Globalization.CultureInfo	
                // "de-LU"	- System.Globalization.CultureInfo	
                // The name is compared in lower case. For example, de-CH selects German, while
                // de-BE or fr-FR falls through to English.
                switch (System.Globalization.CultureInfo.CurrentUICulture.Name.ToLower())
                {
                    case "de":
                    case "de-de":
                    case "de-at":
                    case "de-ch":
                    case "de-li":
                    case "de-lu":
                        languageToolStripMenuItem.Image = deutschToolStripMenuItem.Image;
                        LanguageMaster.CurrentLanguage = 0;
                        break;
                    default:
                        // 1 = Englisch
                        languageToolStripMenuItem.Image = englishToolStripMenuItem.Image;
                        LanguageMaster.CurrentLanguage = 1;
                        break;
                }
            }
            catch (Exception ex)
            { }
        }
        #endregion
        #region "Config-Operationen"
        private bool LoadConfigFile()
        {
            try
            {
                // The config lives in the per-user ApplicationData folder under Velsavik\Toolbox5,
                // which is created if missing.
                UserDataDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                if (!(UserDataDirectory.EndsWith("\\")))
                {
                    UserDataDirectory += "\\";
                }
                UserDataDirectory += "Velsavik\\Toolbox5\\";
                if (!(System.IO.Directory.Exists(UserDataDirectory)))
                {
                    System.IO.Directory.CreateDirectory(UserDataDirectory);
                }
                ConfigDataFile = UserDataDirectory + "DrabeTix.xml";
                if ((System.IO.File.Exists(ConfigDataFile) == true))
                {
                    // A file that exists but cannot be loaded gives null. Defaults are then
                    // written over it and false is returned, although ConfigData is still usable.
                    ConfigData = clsConfigData.LoadDataFile(ConfigDataFile);
                    // Evt. defekt
                    if ((ConfigData == null))
                    {
                        ConfigData = new clsConfigData();
                        SaveConfigFile();
                        return false;
                    }
                }
                else
                {
                    ConfigData = new clsConfigData();
                    SaveConfigFile();
                }
                return true;
            }
            catch (Exception ex)
            {
                // On an exception ConfigData may stay null. FormClosing, the settings button and
                // SetValueColor check for that.
                return false;
            }
        }
        private bool SaveConfigFile()
        {
            try
            {
                if ((ConfigData != null))
                {
                    // Also returns true when ConfigData is null and nothing was written.
                    ConfigData.SaveDataFile(ConfigDataFile);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        #endregion
        #region "Operationen Anzeige"
        private void SetValueColor(int nLevel)
        {
            // Levels 0 and 1 both take the default branch. Without ConfigData, fixed colours are
            // used.
            switch (nLevel)
            {
                case 2:
                    if ((ConfigData == null)) { lblValue.ForeColor = Color.Orange; lblValue.BackColor = Color.Transparent; return; }
                    lblValue.ForeColor = ConfigData.clForeColorL2;
                    lblValue.BackColor = ConfigData.clBackColorL2;
                    break;
                case 3:
                    if ((ConfigData == null)) { lblValue.ForeColor = Color.White; lblValue.BackColor = Color.Red; return; }
                    lblValue.ForeColor = ConfigData.clForeColorL3;
                    lblValue.BackColor = ConfigData.clBackColorL3;
                    break;
                default:
                    if ((ConfigData == null)) { lblValue.ForeColor = Color.Green; lblValue.BackColor = Color.Transparent; return; }
                    lblValue.ForeColor = ConfigData.clForeColorL1;
                    lblValue.BackColor = ConfigData.clBackColorL1;
                    break;
            }
        }
        private void SetGSValue(string sOnlineValue)
        {
            // Empty text shows ---, while text without a recognised unit or number shows - -, so
            // the two cases can be told apart on screen.
            sOnlineValue = sOnlineValue.Trim();
            if (sOnlineValue.Length == 0)
            {
                SetValueColor(0);
                lblValue.Text = "---";
                return;
            }
            // Sv/h  rem   Sv uSv, nSv
            string sEinheit = "";
            double dValue = 0;
            string sText = "";
            int nOrgEinheit = SplitGSValue(sOnlineValue, out dValue, out sEinheit);
            if (nOrgEinheit == 0)
            {
                SetValueColor(0);
                lblValue.Text = "- -";
                return;
            }
            // Logged before display, with the number and unit string as the device sent them, for
            // example 0.25 and mSv/h, not the normalised value.
            if (IsSaveingEnabled) { SaveValueToFile(dValue, sEinheit); }
            sText = dValue.ToString("0.000");
            int nFarbe = 0;
            double dValueIn_uSv = 0;
            double nSchwelle1 = 0;
            double nSchwelle2 = 0;
            // Doserate thresholds are compared as stored. Dose thresholds are multiplied by 1000,
            // so every comparison below is in µSv.
            if (!bShowDose)
            {
                nSchwelle1 = ConfigData.DoserateL1;
                nSchwelle2 = ConfigData.DoserateL2;
            }
            else
            {
                nSchwelle1 = ConfigData.DoseL1 * 1000; // mSv -> uSv
                nSchwelle2 = ConfigData.DoseL2 * 1000; // mSv -> uSv
            }
            // dValueIn_uSv holds the reading in µSv. For example, 0,250 mSv/h gives dValue 0.25,
            // unit code 2 and 250; 5 mrem gives 50; 300 urem gives 3.
            switch (nOrgEinheit)
            {
                case 1: // uSV
                    dValueIn_uSv = dValue;
                    if (!bShowDose) { sText += " µSv/h"; } else { sText += " µSv"; }
                    break;
                case 2: // mSv
                    dValueIn_uSv = dValue * 1000;
                    if (!bShowDose) { sText += " mSv/h"; } else { sText += " mSv"; }
                    break;
                case 3: // Sv
                    dValueIn_uSv = dValue * 1000000;
                    if (!bShowDose) { sText += " Sv/h"; } else { sText += " Sv"; }
                    break;
                case 4: // urem
                    dValueIn_uSv = dValue / 100;
                    if (!bShowDose) { sText += " µrem/h"; } else { sText += " µrem"; }
                    break;
                case 5: // mrem
                    dValueIn_uSv = dValue * 10;
                    if (!bShowDose) { sText += " mrem/h"; } else { sText += " mrem"; }
                    break;
                case 6: // rem
                    dValueIn_uSv = dValue * 10000;
                    if (!bShowDose) { sText += " rem/h"; } else { sText += " rem"; }
                    break;
            }
            // Level 1 is below L1, level 2 runs from L1 up to just below L2, and level 3 is L2 or
            // above. With thresholds 1 and 10, a value of 250 gives level 3 and a value of exactly
            // 1 gives level 2.
            if ((dValueIn_uSv < nSchwelle1))
            {
                nFarbe = 1;
            }
            else if ((dValueIn_uSv < nSchwelle2))
            {
                nFarbe = 2;
            }
            else
            {
                nFarbe = 3;
            }
            lblValue.Text = sText;
            // SetValueColor must run before AddChartData, which copies the bar colour from the
            // label colours set here.
            SetValueColor(nFarbe);
            // Draw Chart
            if (!bLockChartData)
            {
                // The bar height is dValue in the device's own unit. The normalised value is
                // stored alongside it.
                AddChartData(dValue, dValueIn_uSv, nFarbe);
                DrawChart();
            }
        }
        public static DrabeTixFrm MyDialog = null;
        #endregion
        #region "Operationen-Grafik"

        public static string UsedGsprotparseVersion = "1.21";  // used in VelsavikInfoFrm.cs

        private void ClearChartData()
        {
            bLockChartData = true;
            // Without config the capacity is 10. Otherwise the configured count is clamped, so 3
            // becomes 5 and 500 becomes 200.
            if (ConfigData == null) { nChartDataCountMax = 10; }
            else
            {
                nChartDataCountMax = ConfigData.CountInGraph;
                if (nChartDataCountMax < 5) { nChartDataCountMax = 5; }
                if (nChartDataCountMax > 200) { nChartDataCountMax = 200; }
            }
            dChartData = new double[nChartDataCountMax];
            dChartDataChk = new double[nChartDataCountMax];
            cChartDataColor = new Color[nChartDataCountMax];
            // Unfilled slots are zero and white, and DrawChart draws them as well.
            for (int i = 0; i < nChartDataCountMax; i++)
            {
                dChartData[i] = 0;
                dChartDataChk[i] = 0;
                cChartDataColor[i] = Color.White;
            }
            nChartDataCount = 0;
            bLockChartData = false;
        }
        private bool AddChartData(double tmpViewValue, double tmpCheckValue, int tmpColorLevel)
        {
            try
            {
                Color TmpColor = Color.White;
                // Level 3 bars take the label's background colour; all other levels take its
                // foreground colour.
                switch (tmpColorLevel)
                {
                    case 2:
                        TmpColor = lblValue.ForeColor;
                        break;
                    case 3:
                        TmpColor = lblValue.BackColor;
                        break;
                    default:
                        TmpColor = lblValue.ForeColor;
                        break;
                }
                if (nChartDataCount < 0) { return false; }
                // Slots fill up to capacity; after that every entry shifts one slot down and the
                // new value goes at the end, dropping the oldest. With capacity 5 holding a to e,
                // adding f leaves b to f.
                if (nChartDataCount < nChartDataCountMax)
                {
                    dChartData[nChartDataCount] = tmpViewValue;
                    dChartDataChk[nChartDataCount] = tmpCheckValue;
                    cChartDataColor[nChartDataCount] = TmpColor;
                    nChartDataCount += 1;
                }
                else
                {
                    for (int i = 1; i < nChartDataCountMax; i++)
                    {
                        dChartData[i - 1] = dChartData[i];
                        dChartDataChk[i - 1] = dChartDataChk[i];
                        cChartDataColor[i - 1] = cChartDataColor[i];
                    }
                    dChartData[nChartDataCountMax - 1] = tmpViewValue;
                    dChartDataChk[nChartDataCountMax - 1] = tmpCheckValue;
                    cChartDataColor[nChartDataCountMax - 1] = TmpColor;
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        private bool DrawChart()
        {
            try
            {
                // The chart area and series are set up only once; later calls only rebuild the
                // points.
                if (!bChartIsInit)
                {
                    bChartIsInit = true;
                    // X-Achse
                    chart1.ChartAreas[0].Axes[0].Title = "";
                    chart1.ChartAreas[0].Axes[0].LabelStyle.ForeColor = Color.White;
                    // Y-Achse
                    chart1.ChartAreas[0].Axes[1].Title = "";
                    // Eine Series
                    chart1.Series.Clear();
                    // The designer's series is replaced by a single column series.
                    chart1.Series.Add(new System.Windows.Forms.DataVisualization.Charting.Series());
                    chart1.Series[0].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
                }
                // All points are rebuilt on every call, one per slot including empty ones, so the
                // chart always shows nChartDataCountMax bars.
                chart1.Series[0].Points.Clear();
                chart1.Series[0].LegendText = "Dosisrate";
                chart1.Series[0].IsVisibleInLegend = false;
                chart1.Series[0].Color = System.Drawing.Color.GreenYellow;
                chart1.Series[0]["PixelPointWidth"] = "5";
                System.Windows.Forms.DataVisualization.Charting.DataPoint dp;
                for (int i = 0; i < nChartDataCountMax; i++)
                {
                    dp = new System.Windows.Forms.DataVisualization.Charting.DataPoint(i, dChartData[i]);
                    dp.Color = cChartDataColor[i];
                    chart1.Series[0].Points.Add(dp);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        private int SplitGSValue(string sTmpValue, out double dValue, out string sUnit)
        {
            //Return Values:  1=uSV, 2=mSv, 3=Sv,  4=urem, 5=mrem, 6=rem
            dValue = 0;
            sUnit = "";
            int nRet = 0;
            try
            {
                int nIx = 0;
                // nRet is set before each search, so on a hit it names the unit found.
                nRet = 1;
                // µSv --> Zahl, Einheit
                nIx = sTmpValue.IndexOf("uSv", StringComparison.CurrentCultureIgnoreCase);
                if (nIx < 0)
                {
                    nRet = 2;
                    // mSV -->  Zahl, Einheit
                    nIx = sTmpValue.IndexOf("mSv", StringComparison.CurrentCultureIgnoreCase);
                    if (nIx < 0)
                    {
                        nRet = 3;
                        // Sv -->  Zahl, Einheit
                        nIx = sTmpValue.IndexOf("Sv", StringComparison.CurrentCultureIgnoreCase);
                        if (nIx < 0)
                        {
                            nRet = 4;
                            // µrem --> Zahl, Einheit
                            nIx = sTmpValue.IndexOf("urem", StringComparison.CurrentCultureIgnoreCase);
                            if (nIx < 0)
                            {
                                nRet = 5;
                                // mrem --> Zahl, Einheit
                                nIx = sTmpValue.IndexOf("mrem", StringComparison.CurrentCultureIgnoreCase);
                                if (nIx < 0)
                                {
                                    nRet = 6;
                                    // rem -->  Zahl, Einheit
                                    nIx = sTmpValue.IndexOf("rem", StringComparison.CurrentCultureIgnoreCase);
                                    if (nIx < 0) { return 0; }
                                }
                            }
                        }
                    }
                }
                // The text before the unit is the number, and the text from the unit onwards
                // becomes sUnit. For example, 1,234 uSv/h gives nIx 6, the number 1,234 and the
                // unit uSv/h.
                string sNum = sTmpValue.Substring(0, nIx);
                sNum = sNum.Trim();
                sUnit = sTmpValue.Substring(nIx);
                sUnit = sUnit.Trim();
                // Parsed with German rules: a comma is the decimal mark and a dot is a group
                // separator, so 1,234 reads as 1.234. A failed parse returns 0.
                if ((double.TryParse(sNum, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CreateSpecificCulture("de-DE"), out dValue) == true))
                {
                    return nRet;
                }
                return 0;
            }
            catch
            {
                return 0;
            }
        }
        #endregion
        #region "Saveing"
        private bool PrepareSaveFile()
        {
            try
            {
                // An existing file gets a blank line to separate sessions and no second header.
                if (System.IO.File.Exists(SaveFile))
                {
                    System.IO.File.AppendAllText(SaveFile, "\r\n"); // Trennung
                    return true;
                }
                // Neue Datei
                System.IO.File.WriteAllText(SaveFile, "date;time;value;unit\r\n");
                return true;
            }
            catch
            {
                return false;
            }
        }
        private bool SaveValueToFile(double tmpValue, string tmpUnit)
        {
            try
            {
                DateTime tmpDT = DateTime.Now;
                // Each line is date;time;value;unit, with dd.MM.yyyy and HH:mm:ss. The value uses
                // the current culture's decimal mark, for example 0,250 under German settings.
                string sDate = tmpDT.ToString("dd.MM.yyyy");
                string sTime = tmpDT.ToString("HH:mm:ss");
                string sValue = tmpValue.ToString("0.000");
                string sData = sDate + ";" + sTime + ";" + sValue + ";" + tmpUnit + "\r\n";
                // The file is opened and closed for each line. A failure only returns false, which
                // SetGSValue does not check.
                System.IO.File.AppendAllText(SaveFile, sData);
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion
    }
}
