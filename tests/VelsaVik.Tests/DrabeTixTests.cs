using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DrabeTix;
using Xunit;

namespace VelsaVik.Tests
{
    public class DrabeTixTests : IDisposable
    {
        /// <summary>
        /// One path shared by the constructor, by the tests that read or rewrite settings through
        /// clsConfigData, and by the form, which writes it on start.
        /// </summary>
        private static readonly string ConfigFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Velsavik", "Toolbox5", "DrabeTix.xml");
        private DrabeTixFrm form;
        private Process meter;

        public DrabeTixTests()
        {
            File.Delete(ConfigFile);
        }

        public void Dispose()
        {
            // The form may already be closed or disposed by the test, so only a live form is
            // closed here.
            if (form != null && !form.IsDisposed) form.Close();
            if (meter != null) Helpers.Stop(meter);
            // Open changes both cultures of the shared test thread, so they go back to invariant
            // for the next test.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        }

        private void Open(string culture = "en-US", bool savelog = false)
        {
            // Both cultures are set before the form is built, so its texts come up in that
            // language.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
            form = new DrabeTixFrm();
            if (savelog) Helpers.Set(form, "IsSavingFunctionAvailable", true);   // what the -savelog argument sets
            form.Show();
            Application.DoEvents();
        }

        private T Get<T>(string name) { return Helpers.Get<T>(form, name); }

        private string TextOf(string name) { return Get<Control>(name).Text; }

        private bool ShowsReading(string pattern)
        {
            // The label must be visible and its text must match within 15 seconds; false on
            // timeout.
            return Helpers.Pump(() => Get<Label>("lblValue").Visible && Regex.IsMatch(TextOf("lblValue"), pattern), 15000);
        }

        [Fact]
        public void StartsInTheUiLanguageWithItsConfiguration()
        {
            Open("de-CH");
            Assert.Equal(new[] { "Dosisrate", "Beenden", "Suche Velsavik..." }, new[] { TextOf("rbDoseRate"), TextOf("btnExit"), TextOf("lblSearch") });
            Assert.True(File.Exists(ConfigFile));
            Assert.False(Get<Button>("btnSave").Visible);
            Assert.True(Get<Button>("btnHelp").Visible);
            form.Close();

            // The first start wrote a default file; storing ShowDose 1 and reopening checks that a
            // saved setting selects the Dose button.
            clsConfigData config = clsConfigData.LoadDataFile(ConfigFile);
            config.ShowDose = 1;
            config.SaveDataFile(ConfigFile);
            Open("fr-FR");
            Assert.Equal("Dose rate", TextOf("rbDoseRate"));
            Assert.True(Get<RadioButton>("rbDose").Checked);
        }

        [Fact]
        public void SecondStartSaysAlreadyRunningAndCloses()
        {
            // A second instance of the built program runs as its own process before this form is
            // created.
            Process other = Helpers.Start(Path.Combine(Helpers.RepoRoot, "out/DrabeTix/DrabeTix"), "out/DrabeTix/DrabeTix.exe");
            try
            {
                Assert.True(Helpers.WaitFor(() => Process.GetProcessesByName("DrabeTix").Length > 0, 10000));
                string message = null;
                // Armed before Open, because the form shows its message box while opening and
                // waits there until it is closed.
                Helpers.Answer(box => { message = Helpers.MessageText(box); box.Close(); });
                Open();
                Assert.Contains("A VelsaVik program is already running.", message);
                Assert.False(form.Visible);
            }
            finally
            {
                // Killed in finally so the other instance never outlives a failing assert.
                other.Kill();
            }
        }

        [Fact]
        public void ShowsLiveDoseRateInLevelColoursUntilTheMeterGoes()
        {
            meter = Helpers.StartMeter(4, "5");   // between warning (2.2) and danger (11.8 µSv/h)
            Open("de-DE");
            Assert.True(ShowsReading(@"^\d,\d{3} µSv/h$"), TextOf("lblValue"));
            // 5 µSv/h is at least the warning level 2.2 and below the danger level 11.8, so the
            // reading shows orange.
            Assert.Equal(Color.Orange, Get<Label>("lblValue").ForeColor);
            Chart chart = Get<Chart>("chart1");
            // After two readings the chart already holds 10 points, more than the readings, and
            // point 1 carries the reading colour.
            Assert.True(Helpers.Pump(() => Get<int>("nChartDataCount") == 2, 5000));
            Assert.Equal(10, chart.Series[0].Points.Count);
            Assert.Equal(Color.Orange, chart.Series[0].Points[1].Color);

            Helpers.Stop(meter);
            meter = null;
            Assert.True(Helpers.Pump(() => Get<Label>("lblSearch").Visible && !chart.Visible, 5000));
            Assert.Equal("Suche Velsavik...", TextOf("lblSearch"));
        }

        [Fact]
        public void OldMetersAreNotOpened()
        {
            meter = Helpers.StartMeter(1);
            Open();
            // Type 1 gives the missing-driver text and type 2 the unsupported-version text;
            // neither opens a channel, so myCommChannel stays null.
            Assert.True(Helpers.Pump(() => TextOf("lblSearch") == "The USB driver of the VelsaVik is missing", 5000));
            Helpers.Stop(meter);
            meter = Helpers.StartMeter(2);
            Assert.True(Helpers.Pump(() => TextOf("lblSearch") == "Old VelsaVik version not supported, please remove it", 5000));
            Assert.Null(Get<object>("myCommChannel"));
        }

        [Fact]
        public void DoseIsShownWithoutPerHour()
        {
            meter = Helpers.StartMeter(4);
            Open("de-DE");
            Assert.True(ShowsReading("/h$"));
            Get<RadioButton>("rbDose").PerformClick();
            Assert.True(ShowsReading(@"^\d,\d{3} µSv$"), TextOf("lblValue"));
            // At the default rate of 0.15 the dose stays far below the warning level, so it shows
            // green.
            Assert.Equal(Color.Green, Get<Label>("lblValue").ForeColor);
        }

        [Fact]
        public void SettingsAreCheckedSavedOrCancelled()
        {
            Open();
            decimal shownWarning = 0;
            string colourDialog = null, message = null;
            bool stayedOpen = false;
            // Three windows are answered in the order they open: the settings dialog, the colour
            // dialog its label click opens, and the message box its first OK raises.
            Helpers.Answer(
                settings =>
                {
                    shownWarning = Helpers.Get<NumericUpDown>(settings, "numDoserateL1").Value;
                    Helpers.Click(Helpers.Get<Label>(settings, "lblBackcolorL3"));
                    // Danger equal to warning (2.2) is not above it, so OK shows the message and
                    // the dialog stays open.
                    Helpers.Get<NumericUpDown>(settings, "numDoserateL2").Value = shownWarning;
                    Helpers.Get<Button>(settings, "btnOK").PerformClick();
                    stayedOpen = settings.Visible;
                    // Valid this time: danger 12 over warning 2.2, and 20 chart points, saved on
                    // OK.
                    Helpers.Get<NumericUpDown>(settings, "numDoserateL2").Value = 12;
                    Helpers.Get<NumericUpDown>(settings, "numGraphCount").Value = 20;
                    Helpers.Get<Button>(settings, "btnOK").PerformClick();
                },
                colours => { colourDialog = colours.Text; colours.Close(); },
                box => { message = Helpers.MessageText(box); box.Close(); });
            Get<Button>("btnSettings").PerformClick();
            Assert.Equal(2.2m, shownWarning);
            Assert.Equal("Color", colourDialog);
            Assert.Equal("The 'Danger' threshold of the dose rate must be above the 'Warning' threshold", message);
            Assert.True(stayedOpen);
            Assert.Equal(20, Get<int>("nChartDataCountMax"));
            Assert.Equal(12, clsConfigData.LoadDataFile(ConfigFile).DoserateL2);

            Helpers.Answer(settings =>
            {
                // A change followed by Cancel must leave the configuration and the chart capacity
                // at 20.
                Helpers.Get<NumericUpDown>(settings, "numGraphCount").Value = 30;
                Helpers.Get<Button>(settings, "btnCancel").PerformClick();
            });
            Get<Button>("btnSettings").PerformClick();
            Assert.Equal(20, form.ConfigData.CountInGraph);
            Assert.Equal(20, Get<int>("nChartDataCountMax"));
        }

        [Fact]
        public void LanguageMenuSwitchesEveryText()
        {
            Open();
            Get<ToolStripMenuItem>("deutschToolStripMenuItem").PerformClick();
            Assert.Equal(new[] { "Dosisrate", "Dosis", "Beenden", "Suche Velsavik..." }, new[] { TextOf("rbDoseRate"), TextOf("rbDose"), TextOf("btnExit"), TextOf("lblSearch") });
            Get<ToolStripMenuItem>("englishToolStripMenuItem").PerformClick();
            Assert.Equal(new[] { "Dose rate", "Dose", "Exit", "Searching for Velsavik..." }, new[] { TextOf("rbDoseRate"), TextOf("rbDose"), TextOf("btnExit"), TextOf("lblSearch") });
            Assert.True(Get<Button>("btnHelp").Visible);
        }

        [Fact]
        public void LogsEachReadingWhileSaving()
        {
            // A new name on each run, so the log starts empty and gets its header.
            string log = Path.Combine(Path.GetTempPath(), "drabetix-log-" + Guid.NewGuid() + ".txt");
            meter = Helpers.StartMeter(4);
            Open(savelog: true);
            Assert.True(Get<Button>("btnSave").Visible);
            Helpers.Answer(Helpers.Choose(Get<SaveFileDialog>("saveFileDialog1"), log));
            Get<Button>("btnSave").PerformClick();
            Assert.True(Get<Button>("btnSaveStop").Visible);
            Assert.True(Helpers.Pump(() => File.ReadAllLines(log).Length >= 3, 15000));
            Get<Button>("btnSaveStop").PerformClick();
            string[] lines = File.ReadAllLines(log);
            Assert.Equal("date;time;value;unit", lines[0]);
            Assert.Matches(@"^\d\d\.\d\d\.\d{4};\d\d:\d\d:\d\d;\d\.\d{3};uSv/h$", lines[2]);
            // Waits 1.5 seconds to show that no line is added after Stop.
            Helpers.Pump(() => false, 1500);
            Assert.Equal(lines.Length, File.ReadAllLines(log).Length);

            // a log that exists already is continued after a blank line, without a second header
            Helpers.Call(form, "PrepareSaveFile");
            Assert.Equal(lines.Concat(new[] { "" }), File.ReadAllLines(log));
        }

        [Fact]
        public void InfoShowsTheVersions()
        {
            Open();
            string texts = null;
            Helpers.Answer(info => { texts = string.Join("|", info.Controls.Cast<Control>().Select(c => c.Text)); info.Close(); });
            Get<Button>("btnInfo").PerformClick();
            Assert.Contains("Version " + Application.ProductVersion, texts);
            Assert.Contains("Protocol parser 1.21", texts);
        }

        // the rules the display rests on
        [Fact]
        public void ReadingsAreSplitIntoNumberAndUnit()
        {
            Open();
            // Each case gives the text, the code SplitGSValue returns, and the number and unit it
            // hands back. The number takes a comma decimal and a point thousands separator, so
            // 1.234,5 becomes 1234.5. A unit outside the six, like Gy, gives 0 and an empty unit,
            // and an unreadable number gives 0 but keeps its unit.
            foreach (var c in new[] { Tuple.Create("0,152 uSv/h", 1, 0.152, "uSv/h"), Tuple.Create("1.234,5 mSv", 2, 1234.5, "mSv"),
                                      Tuple.Create("2 Sv/h", 3, 2.0, "Sv/h"), Tuple.Create("3 URem", 4, 3.0, "URem"),
                                      Tuple.Create("4 mrem/h", 5, 4.0, "mrem/h"), Tuple.Create("5 rem", 6, 5.0, "rem"),
                                      Tuple.Create("5 Gy", 0, 0.0, ""), Tuple.Create("x uSv", 0, 0.0, "uSv") })
            {
                // The last two parameters are out or ref, so their values are read back from args
                // after the call.
                object[] args = { c.Item1, 0.0, null };
                Assert.Equal(c.Item2, Helpers.Call(form, "SplitGSValue", args));
                Assert.Equal(c.Item3, (double)args[1], 6);
                Assert.Equal(c.Item4, args[2]);
            }
        }

        [Fact]
        public void LevelsAreCountedInMicroSievert()
        {
            Open();
            form.ConfigData.DoserateL1 = 1;
            form.ConfigData.DoserateL2 = 10;
            Label value = Get<Label>("lblValue");
            // With thresholds of 1 and 10 µSv/h, 0.999 is green, 1 is already orange, and 0.01
            // mSv/h = 10 µSv/h is white. In rem, 99 µrem/h = 0.99 µSv/h is green and 0.1 mrem/h =
            // 1 µSv/h is orange, since 1 rem = 10 mSv.
            foreach (var c in new[] { Tuple.Create("0,999 uSv/h", Color.Green), Tuple.Create("1 uSv/h", Color.Orange), Tuple.Create("0,01 mSv/h", Color.White),
                                      Tuple.Create("99 urem/h", Color.Green), Tuple.Create("0,1 mrem/h", Color.Orange) })
            {
                Helpers.Call(form, "SetGSValue", c.Item1);
                Assert.Equal(c.Item2, value.ForeColor);
            }
            // The last reading is shown with three decimals and a point under en-US.
            Assert.Equal("0.100 mrem/h", value.Text);
            Helpers.Set(form, "bShowDose", true);   // dose thresholds in mSv
            // With bShowDose the same thresholds count in mSv: 9.999 mSv is green and 2 rem = 20
            // mSv is white.
            Helpers.Call(form, "SetGSValue", "9,999 mSv");
            Assert.Equal(Color.Green, value.ForeColor);
            Helpers.Call(form, "SetGSValue", "2 rem");
            Assert.Equal(Color.White, value.ForeColor);
            Assert.Equal("2.000 rem", value.Text);
            // Text with no number shows "- -", and blank text shows "---".
            Helpers.Call(form, "SetGSValue", "no reading");
            Assert.Equal("- -", value.Text);
            Helpers.Call(form, "SetGSValue", " ");
            Assert.Equal("---", value.Text);
        }

        [Fact]
        public void ChartShiftsAtItsClampedCapacity()
        {
            Open();
            // A capacity of 500 is clamped to 200 when the chart data is cleared.
            form.ConfigData.CountInGraph = 500;
            Helpers.Call(form, "ClearChartData");
            Assert.Equal(200, Get<int>("nChartDataCountMax"));
            form.ConfigData.CountInGraph = 3;
            Helpers.Call(form, "ClearChartData");
            // With CountInGraph 3 the buffer keeps 5 values, so after six adds the first value, 1,
            // has been shifted out.
            for (int i = 1; i <= 6; i++) Helpers.Call(form, "AddChartData", (double)i, i * 10.0, 1);
            Assert.Equal(new double[] { 2, 3, 4, 5, 6 }, Get<double[]>("dChartData"));
            Assert.Equal(5, Get<int>("nChartDataCount"));
        }

        [Fact]
        public void BrokenConfigurationIsReplacedByDefaults()
        {
            // The constructor deleted only the file, so its folder may be missing before the
            // broken XML is written.
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigFile));
            File.WriteAllText(ConfigFile, "<clsConfigData><DoserateL1>broken");
            Open();
            // The unreadable file yields the default levels 2.2 and 11.8, and the reload shows the
            // defaults were written back.
            Assert.Equal(2.2, form.ConfigData.DoserateL1);
            Assert.Equal(11.8, clsConfigData.LoadDataFile(ConfigFile).DoserateL2);
        }
    }
}
