/*
 * Exercises the ValvoRa meter window, its graph and settings dialogs, the report row parser and
 * the XLSX exporter. Dialogs are answered by queuing handlers with Helpers.Answer before the
 * action that opens them, in the order they will appear. Open always queues a handler for the
 * start-up message first. Tests that need a meter start one with Helpers.StartMeter or make a
 * by-id link, and Dispose closes the window and stops any meter. Several tests read private fields
 * and call private methods by name, so they can check state such as iMoveToState without waiting
 * on the timer.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using GSUnmanagedWrap;
using OfficeOpenXml;
using ValvoRa;
using VelvaVo;
using Xunit;

namespace VelsaVik.Tests
{
    public class ValvoRaTests : IDisposable
    {
        private static readonly string Report = Path.Combine(Helpers.RepoRoot, "ValvoRa/example/report.txt");
        /// <summary>
        /// File the graph settings dialog saves to; GraphSettingsAreCheckedSavedAndDrawn deletes it
        /// first, so the values it reads back come from this run.
        /// </summary>
        private static readonly string GraphConfig = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "GammaScreenGrade", "Config.cfg_Gamma_Grde.xml");
        private ValvoRaFrm form;
        private Process meter;

        public void Dispose()
        {
            if (form != null && !form.IsDisposed) form.Close();
            // Some tests start a meter after Open; stopping it here frees the device for the next
            // test even when an assertion failed.
            if (meter != null) Helpers.Stop(meter);
        }

        // the start, whose language file (its name hidden) is not found: the code's own fallback
        // says so in a message, which is answered first
        private string Open(params Action<Form>[] dialogs)
        {
            string message = null;
            // The message handler goes first so the start-up message is taken before any dialog
            // the caller passes in; it stores the text that Open returns.
            Helpers.Answer(new Action<Form>[] { box => { message = Helpers.MessageText(box); box.Close(); } }.Concat(dialogs).ToArray());
            form = new ValvoRaFrm();
            form.Show();
            // If no message appears within five seconds, Open returns null and the caller's
            // assertion fails.
            Helpers.Pump(() => message != null, 5000);
            return message;
        }

        private T Get<T>(string name) { return Helpers.Get<T>(form, name); }

        private void LoadReport()
        {
            // The answer is queued before the click, because the open dialog is shown from inside
            // the click handler.
            Helpers.Answer(Helpers.Choose(Get<OpenFileDialog>("OpenFileDialog"), Report));
            Get<Button>("btnLoad").PerformClick();
        }

        private static string Table()
        {
            // Expected table text is built straight from the report parser, apart from the window,
            // so the export test can count the lines it should find.
            return new MyGSNativeWrapper().ParseReport(File.ReadAllText(Report), false);
        }

        [Fact]
        public void StartsWithItsFallbackAndScans()
        {
            // The start-up message comes back empty, and the window still opens.
            Assert.Equal("", Open());
            Assert.True(form.Visible);
            Assert.False(Get<ToolStripMenuItem>("mnuLanguage").Enabled);
            // A running timer1 and no scan results mean the window is scanning but has found
            // nothing yet.
            Assert.True(Get<Timer>("timer1").Enabled);
            Assert.True(Get<Button>("btnLoad").Visible);
            Assert.False(Get<Button>("btnExport").Visible);
            Assert.Equal(0, form.myGSCommLib.ScanResultCount);
        }

        [Fact]
        public void ReadsTheMeterUpToTheHiddenCommands()
        {
            // a meter whose port does not open: its channel goes, Reload is offered
            Directory.CreateDirectory(Helpers.ById);
            // A by-id link named like a type-4 meter but pointing at /dev/null: the scan finds it
            // and opening fails, so the window has to offer Reload with no channel and the normal
            // cursor.
            string link = Helpers.ById + "/usb-VelsaVik_T4_000001-if00-port0";
            Helpers.Start("ln", "-sf /dev/null " + link).WaitForExit();
            try
            {
                Open();
                Assert.True(Helpers.Pump(() => Get<Button>("btnReload").Visible, 5000));
                Assert.Null(Get<VelvaVoChannel>("myGSCommLib_CommunicatorChannel"));
                Assert.Equal(Cursors.Default, form.Cursor);
            }
            finally
            {
                // Removed before the real meter starts, so the next scan sees only that meter.
                File.Delete(link);
            }

            meter = Helpers.StartMeter(4);
            Get<Button>("btnReload").PerformClick();
            // After Reload the state machine must reach 103, with the channel open and the
            // progress bar at 3.
            Assert.True(Helpers.Pump(() => Get<int>("iMoveToState") == 103, 10000));
            VelvaVoChannel channel = Get<VelvaVoChannel>("myGSCommLib_CommunicatorChannel");
            Assert.True(channel.IsOpen);
            Assert.Equal(3, Get<ProgressBar>("progressBar1").Value);
            form.Close();
            // Closing the form must close the channel it opened.
            Assert.False(channel.IsOpen);
        }

        [Fact]
        public void LoadsAReportFile()
        {
            Open();
            LoadReport();
            Assert.True(Get<GroupBox>("grpMemoryUsage").Visible);
            Assert.Equal("11", Get<Label>("lblRowValue").Text);
            Assert.True(Get<Button>("btnExport").Visible);
        }

        [Fact]
        public void ExportsTheReportAsXlsx()
        {
            // A unique temp name keeps a workbook left by an earlier run from being read back.
            string xlsx = Path.Combine(Path.GetTempPath(), "valvora-" + Guid.NewGuid() + ".xlsx");
            string done = null;
            Open();
            LoadReport();
            // The save dialog and the confirmation box that follows it are answered in that order.
            Helpers.Answer(Helpers.Choose(Get<SaveFileDialog>("SaveFileDialog"), xlsx), box => { done = Helpers.MessageText(box); box.Close(); });
            Get<Button>("btnExport").PerformClick();
            Assert.Equal("", done);   // the status text "saved" is hidden
            using (ExcelPackage package = new ExcelPackage(new FileInfo(xlsx)))
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets[1];
                Assert.Equal("Date", sheet.Cells[7, 1].Text);
                // The header line lands in row 7 and each further line one row lower, so a table
                // of N lines, header included, ends on row N + 6.
                Assert.Equal(Table().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Length + 6, sheet.Dimension.End.Row);
            }
        }

        [Fact]
        public void GraphShowsTheReportAndMoves()
        {
            int rows = 0, points = 0, selected = 0;
            bool bar = false;
            string range = null;
            Open();
            LoadReport();
            // The graph dialog is only open while this handler runs, so everything is read into
            // locals here and asserted after ShowGraph returns.
            Helpers.Answer(graph =>
            {
                DataGridView grid = Helpers.Get<DataGridView>(graph, "GridTableObject");
                rows = grid.Rows.Count;
                points = Helpers.Get<Chart>(graph, "chartGraph").Series[0].Points.Count;
                Helpers.Get<Button>(graph, "btnMoveStartCenter").PerformClick();
                grid.ClearSelection();
                // Zero-based rows 2 and 3 are selected, then a mouse-up is raised because the
                // selection label updates on it; it then reads "11 (3 .. 4)", the row count and
                // the one-based range.
                grid.Rows[2].Selected = grid.Rows[3].Selected = true;
                Helpers.Call(grid, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                selected = grid.SelectedRows.Count;
                range = Helpers.Get<Label>(graph, "txtGradeGridSelectedAmount").Text;
                bar = Helpers.Get<Label>(graph, "label6").Visible;
                graph.Close();
            });
            Assert.True((bool)Helpers.Call(form, "ShowGraph"));   // the graph button stays hidden: its check rests on hidden markers
            Assert.Equal(11, rows);
            Assert.Equal(11, points);
            Assert.Equal(2, selected);
            Assert.Equal("11 (3 .. 4)", range);
            Assert.True(bar);
        }

        [Fact]
        public void GraphSettingsAreCheckedSavedAndDrawn()
        {
            File.Delete(GraphConfig);
            string message = null;
            Color[] colours = null;
            // Built directly rather than through the main window, so its language master is set by
            // hand below.
            ValvoRaGraphFrm graph = new ValvoRaGraphFrm();
            // ValvoRa's language master, empty as in ValvoRa (its class is compiled into DrabeTix too)
            Helpers.Set(graph, "UsedLanguageMaster", Activator.CreateInstance(typeof(ValvoRaGraphFrm).Assembly.GetType("DrabeTix.clsLanguageMaster")));
            Assert.True(graph.ParseCSV(Table()));
            graph.Show();
            Helpers.Answer(settings =>
            {
                // Setting level 2 equal to level 1 makes the first OK fail with a warning, which
                // the second queued handler records; the dialog stays open for the valid values
                // that follow.
                Helpers.Get<NumericUpDown>(settings, "numLevelL2").Value = Helpers.Get<NumericUpDown>(settings, "numLevelL1").Value;
                Helpers.Get<Button>(settings, "btnOK").PerformClick();
                Helpers.Get<NumericUpDown>(settings, "numLevelL1").Value = 0.1m;
                Helpers.Get<NumericUpDown>(settings, "numLevelL2").Value = 1m;
                Helpers.Get<Label>(settings, "lblColorL3").BackColor = Color.Blue;
                Helpers.Get<Button>(settings, "btnOK").PerformClick();
            }, box => { message = Helpers.MessageText(box); box.Close(); });
            Helpers.Get<Button>(graph, "btnGradeSetup").PerformClick();
            // Point colours are read after the dialog closes, once the chart shows the saved
            // levels and colour.
            colours = Helpers.Get<Chart>(graph, "chartGraph").Series[0].Points.Select(p => p.Color).ToArray();
            Assert.Equal("#30-TXT_GRADE_LEVELWARN#", message);   // group 30 is not loaded: the language file's name is hidden
            clsConfigDataGraph saved = clsConfigDataGraph.LoadDataFile(GraphConfig);
            Assert.Equal(new[] { 0.1, 1.0 }, new[] { saved.LevelL1, saved.LevelL2 });
            Assert.Equal(Color.Blue.ToArgb(), saved.clColorL3.ToArgb());
            Assert.Contains(Color.Blue, colours);       // 1600 counts a minute: above level 2
            Assert.Contains(Color.Orange, colours);     // 0.147 .. 0.173 uSv/h: between the levels

            // Cancel must discard the 0.5 just entered, so the file still holds 0.1.
            Helpers.Answer(settings =>
            {
                Helpers.Get<NumericUpDown>(settings, "numLevelL1").Value = 0.5m;
                Helpers.Get<Button>(settings, "btnCancel").PerformClick();
            });
            Helpers.Get<Button>(graph, "btnGradeSetup").PerformClick();
            Assert.Equal(0.1, clsConfigDataGraph.LoadDataFile(GraphConfig).LevelL1);
            graph.Close();
        }

        [Fact]
        public void InfoAndPCModeDialogsShowTheirTexts()
        {
            string info = null, pcMode = null;
            meter = Helpers.StartMeter(2);
            // A type-2 meter makes the window ask for PC mode; cancelling that dialog must leave
            // no channel and offer Reload.
            Open(pc => { pcMode = Helpers.Get<Control>(pc, "lblMessage").Text; Helpers.Get<Button>(pc, "btnCancel").PerformClick(); });
            Assert.True(Helpers.Pump(() => pcMode != null, 10000));
            Assert.Equal("Please put the VelsaVik into PC mode, then press OK.", pcMode);
            Assert.True(Helpers.Pump(() => Get<Button>("btnReload").Visible, 2000));
            Assert.Null(Get<VelvaVoChannel>("myGSCommLib_CommunicatorChannel"));

            // The texts of the info dialog's direct child controls are joined, so the asserts can
            // search for parts of them.
            Helpers.Answer(dialog => { info = string.Join("|", dialog.Controls.Cast<Control>().Select(c => c.Text)); dialog.Close(); });
            Get<ToolStripMenuItem>("mnuVelsaVikInfo").PerformClick();
            Assert.Contains("Version " + Application.ProductVersion, info);
            Assert.Contains("Serial number", info);
        }

        [Fact]
        public void SetDateTimeAndHistoryGoUpToTheHiddenCommands()
        {
            meter = Helpers.StartMeter(4);
            Open();
            Get<Timer>("timer1").Enabled = false;   // the steps are taken one by one below
            // Scans by hand, since the timer that would do it is stopped.
            form.myGSCommLib.ScanComPorts(false);
            foreach (var c in new[] { Tuple.Create("btnHistory_Click", 303), Tuple.Create("btnSetDateTime_Click", 203) })
            {
                if (c.Item2 == 303) Helpers.Answer(box => box.Controls.OfType<Button>().First().PerformClick());   // history asks first (its question is hidden)
                Helpers.Call(form, c.Item1, null, EventArgs.Empty);
                // Waits for the click handler to leave state 0; then ten DoNextStep calls, each
                // with 100 ms of message pumping, drive the sequence to its end state: 303 for
                // history, 203 for setting the date and time.
                Helpers.Pump(() => Get<int>("iMoveToState") != 0, 3000);
                for (int i = 0; i < 10; i++)
                {
                    Helpers.Call(form, "DoNextStep");
                    // A condition that is never true just pumps messages for the full 100 ms,
                    // giving each step time for the meter's answer.
                    Helpers.Pump(() => false, 100);
                }
                Assert.Equal(c.Item2, Get<int>("iMoveToState"));
                // The channel is closed between the two commands so the second one opens it again.
                Helpers.Call(form, "CloseCommunicatorChannel");
            }
        }

        // the rules the graph and the export rest on
        [Fact]
        public void ReportRowDatesBecomeOADates()
        {
            clsReportRowData row = new clsReportRowData();
            // A blank from-date takes the to-date, so both OA values match, and the dose rate text
            // parses as a number.
            row.Fill(" ", "18.12.2026 12:01:00", "0.147", "", "");
            Assert.Equal(new DateTime(2026, 12, 18, 12, 1, 0).ToOADate(), row.OA_toDate);
            Assert.Equal(row.OA_toDate, row.OA_fromDate);
            Assert.Equal(0.147, row.DoseRate);
            row.Fill("18.12.2026 12:01:00", "18.12.2026 12:02:30", "x", "", "");
            Assert.Equal(new DateTime(2026, 12, 18, 12, 1, 0).ToOADate(), row.OA_fromDate);
            // A dose rate that does not parse becomes 0.
            Assert.Equal(0, row.DoseRate);
            row.Fill("", "2026-12-18", "1", "", "");
            // A date in another format is not parsed and leaves the OA value at 0.
            Assert.Equal(0, row.OA_toDate);
        }

        [Fact]
        public void GraphMovesAndZoomsWithinTheRows()
        {
            // Forty rows one minute apart, so row indexes run from 0 to 39.
            string csv = "Date;Time;Dose;DoseRate;Comment\r\n" + string.Concat(Enumerable.Range(0, 40).Select(i => "18.12.2026;12:" + i.ToString("00") + ":00;0.001;0.1;\r\n"));
            ValvoRaGraphFrm graph = new ValvoRaGraphFrm();
            Assert.True(graph.ParseCSV(csv));
            graph.Show();
            Func<string, string> press = button =>
            {
                Helpers.Get<Button>(graph, button).PerformClick();
                return Helpers.Get<int>(graph, "iSelectedChartStart") + ".." + Helpers.Get<int>(graph, "iSelectedChartEnd");
            };
            // Each press returns the visible window as start..end row indexes after the move; the
            // asserts keep both ends within 0 and 39.
            Assert.Equal("0..19", press("btnMoveStartCenter"));
            Assert.Equal("0..38", press("btnMoveStartRight"));
            Assert.Equal("0..38", press("btnMoveEndLeft"));
            Assert.Equal("1..39", press("btnMoveEndRight"));
            Assert.Equal("0..38", press("btnMoveStartStart"));
            Assert.Equal("1..39", press("btnMoveEnd"));
            Assert.Equal("0..39", press("btnMoveStartRev"));
            Assert.Equal("0..19", press("btnMoveStartCenter"));
            Assert.Equal("19..38", press("btnMoveEndRight"));   // moves by end - start: one row stays in view
            Assert.Equal("0..19", press("btnMoveEndLeft"));
            // A bar event near the right edge of the panel moves the 20-row window 0..19 to the
            // end of the rows, 20..39, keeping its width.
            Helpers.Call(graph, "RefreshGradeMouseEvent", Helpers.Get<Panel>(graph, "panel1").Width - 4);
            Assert.Equal("20..39", Helpers.Get<int>(graph, "iSelectedChartStart") + ".." + Helpers.Get<int>(graph, "iSelectedChartEnd"));

            // a report without rows and a click on the bar, then rows again: the chart draws them
            string error = null;
            Assert.True(graph.ParseCSV(""));
            // A bar click with no rows loaded must raise no error, and reloading afterwards must
            // show no message box and draw all 40 points.
            Helpers.Call(graph, "RefreshGradeMouseEvent", 0);
            using (Helpers.Answer(box => { error = Helpers.MessageText(box); box.Close(); }))
                Assert.True(graph.ParseCSV(csv));
            Assert.Null(error);
            Assert.Equal(40, Helpers.Get<Chart>(graph, "chartGraph").Series[0].Points.Count);
            graph.Close();
        }

        [Fact]
        public void ExporterWritesItsRowsUnderTheComments()
        {
            string template = Path.Combine(Path.GetTempPath(), "valvora-template-" + Guid.NewGuid() + ".xlsx");
            string xlsx = Path.Combine(Path.GetTempPath(), "valvora-" + Guid.NewGuid() + ".xlsx");
            // The template has a value in H1, so the test can check that the exporter keeps
            // existing cells.
            using (ExcelPackage package = new ExcelPackage())
            {
                package.Workbook.Worksheets.Add("Template").Cells[1, 8].Value = "kept";
                package.SaveAs(new FileInfo(template));
            }
            clsGS_XLSX_Exporter exporter = new clsGS_XLSX_Exporter { sComment1 = "first", sComment5 = "fifth" };
            // Text that is not in the expected table form is rejected.
            Assert.False(exporter.SplitCSV("no table"));
            Assert.True(exporter.SplitCSV("Date;Time;Dose;DoseRate;Comment\r\n18.12.2026;12:01:00;0.002;0.147;\r\n"));
            Assert.True(exporter.CreateExcelDocFromTemplate(template, xlsx));
            using (ExcelPackage package = new ExcelPackage(new FileInfo(xlsx)))
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets[1];
                Assert.Equal(new[] { "Template", "kept", "first", "fifth" }, new[] { sheet.Name, sheet.Cells[1, 8].Text, sheet.Cells[1, 1].Text, sheet.Cells[5, 1].Text });
                // Comments go in rows 1 to 5 of column A, the header in row 7 and data from row 8,
                // split at semicolons into five columns, with the empty comment giving an empty
                // cell.
                Assert.Equal(new[] { "Date", "18.12.2026", "12:01:00", "0.002", "0.147", "" }, new[] { sheet.Cells[7, 1].Text }.Concat(Enumerable.Range(1, 5).Select(c => sheet.Cells[8, c].Text)));
            }
            // Clear empties the exporter, so the second export holds only the new line.
            exporter.Clear();
            exporter.SplitCSV("a;b;c;d;e");
            // With no template at the path the export still succeeds, on a new sheet named Report,
            // with the first line again in row 7.
            Assert.True(exporter.CreateExcelDocFromTemplate(template + ".none", xlsx));
            using (ExcelPackage package = new ExcelPackage(new FileInfo(xlsx)))
            {
                Assert.Equal(new[] { "Report", "a" }, new[] { package.Workbook.Worksheets[1].Name, package.Workbook.Worksheets[1].Cells[7, 1].Text });
            }
        }
    }
}
