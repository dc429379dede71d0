/*
 * Reads CSV text into a list of report rows, shows them in a read-only grid, and draws a chosen
 * span of them as a column chart whose point colours come from a graph configuration. The span is
 * two inclusive list indices, iSelectedChartStart and iSelectedChartEnd, with -1 in both meaning
 * no span. The navigation buttons, a mouse selection in the grid and clicks on the position bar
 * each only change those two indices, then call RefreshReportGrid, RefreshreportChart and
 * RefreshShowingIntervalInfo in that order to bring the grid selection, the chart and the bar back
 * in line. ParseCSV fills the data and also loads or creates the configuration before anything is
 * drawn.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace ValvoRa
{
    public partial class ValvoRaGraphFrm : Form
    {
        /// <summary>
        /// Set by RefreshUserDataDirectory to the per-user application data folder plus a
        /// subfolder, always ending in a backslash.
        /// </summary>
        public string UserDataDirectory = "";
        /// <summary>
        /// Full path of the XML configuration file, built from UserDataDirectory; SaveConfigFile
        /// writes to this path.
        /// </summary>
        public string ConfigDataFile = "";
        /// <summary>
        /// When null, the grid and chart fall back to fixed English header and axis texts, and
        /// RefreshLanguageTexts changes nothing.
        /// </summary>
        public clsLanguageMaster UsedLanguageMaster = null;
        /// <summary>
        /// Supplies the two level thresholds and three colours used for chart points; it is
        /// replaced on every ParseCSV call and edited through GradeSetup_Click.
        /// </summary>
        public clsConfigDataGraph ConfigDataGraph;


        /// <summary>
        /// Holds clsReportRowData items in file order; list index i and grid row i describe the
        /// same row, which every range index relies on.
        /// </summary>
        private ArrayList ReportDataRowList = new ArrayList();


        /// <summary>
        /// Inclusive first index of the shown span; -1 together with iSelectedChartEnd means
        /// nothing is selected.
        /// </summary>
        private int iSelectedChartStart = -1;
        private int iSelectedChartEnd = -1;

        /// <summary>
        /// Set true at the start of RefreshReportGrid while it rewrites the selection, so
        /// GridTableObject_MouseUp returns without reading that selection as user input.
        /// </summary>
        private bool bDoNotRefreshGrid;

        /// <summary>
        /// False makes the next RefreshreportChart set up axis titles and rebuild the series; reset
        /// to false whenever the range becomes invalid.
        /// </summary>
        private bool bAxisTitlesDefined;
        /// <summary>
        /// Lets the Activated handler reset the span only on the first activation, not every time
        /// the form regains focus.
        /// </summary>
        private bool bFirstActivationDone;


        public ValvoRaGraphFrm()
        {
            InitializeComponent();
        }


        private void ValvoRaGraphFrm_Load(object sender, EventArgs e)
        {
        }

        private void ValvoRaGraphFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void ValvoRaGraphFrm_Activated(object sender, EventArgs e)
        {
            if (bFirstActivationDone)
                return;

            bFirstActivationDone = true;
            // On first activation the span covers all rows, or the chart is hidden if the list is
            // empty.
            btnMoveStartRev_Click(null, null);
        }


        public void RefreshLanguageTexts()
        {
            // Without a language master the designer's resource texts stay in place.
            if (UsedLanguageMaster == null)
                return;

            Text = UsedLanguageMaster.GetText(30, "TXT_GRADE_REPORTTITLE");
            groupBox1.Text = UsedLanguageMaster.GetText(30, "TXT_GRADE_SETINTERVAL");
            btnClose.Text = UsedLanguageMaster.GetText(0, "TXT_GUI_MENU_FILE_CLOSE");
        }



        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// Selects every row, e.g. 25 rows give 0..24; an empty list leaves -1/-1 and hides the
        /// chart. The other handlers fall back to this whenever no span exists.
        /// </summary>
        private void btnMoveStartRev_Click(object sender, EventArgs e)
        {
            iSelectedChartStart = -1;
            iSelectedChartEnd = -1;

            if (ReportDataRowList.Count > 0)
            {
                iSelectedChartStart = 0;
                iSelectedChartEnd = ReportDataRowList.Count - 1;
                RefreshReportGrid();

                chartGraph.Visible = true;
                RefreshreportChart();
            }
            else
                chartGraph.Visible = false;

            RefreshShowingIntervalInfo();
        }

        private void btnMoveStartCenter_Click(object sender, EventArgs e)
        {
            int iTemp;

            if ((iSelectedChartStart < 0) || (iSelectedChartEnd < 0))
            {
                btnMoveStartRev_Click(null, null);
                return;
            }

            // Halves the span while keeping the start, but only when end minus start is over 10:
            // 0..30 has a difference of 30, which halves to 15, giving 0..15. A difference of 10
            // or less is left unchanged.
            iTemp = iSelectedChartEnd - iSelectedChartStart;
            if (iTemp > 10)
            {
                iTemp = iTemp/2;
                iSelectedChartEnd = iSelectedChartStart + iTemp;
            }
            RefreshReportGrid();

            chartGraph.Visible = true;
            RefreshreportChart();

            RefreshShowingIntervalInfo();
        }

        private void btnMoveStartRight_Click(object sender, EventArgs e)
        {
            int iTemp;

            if ((iSelectedChartStart < 0) || (iSelectedChartEnd < 0))
            {
                btnMoveStartRev_Click(null, null);
                return;
            }

            // Doubles the difference while keeping the start: 5..15 has a difference of 10, which
            // becomes 20, giving 5..25, then the end is clipped to the last row. A single-row span
            // (difference 0) stays a single row.
            iTemp = iSelectedChartEnd - iSelectedChartStart;
            iTemp *= 2;
            iSelectedChartEnd = iSelectedChartStart + iTemp;

            // Schwanz kuerzen
            if (iSelectedChartEnd >= ReportDataRowList.Count)
            {
                iSelectedChartEnd = ReportDataRowList.Count - 1;
            }

            RefreshReportGrid();

            chartGraph.Visible = true;
            RefreshreportChart();

            RefreshShowingIntervalInfo();
        }

        private void btnMoveEndLeft_Click(object sender, EventArgs e)
        {
            int iTemp;

            if ((iSelectedChartStart < 0) || (iSelectedChartEnd < 0))
            {
                btnMoveStartRev_Click(null, null);
                return;
            }

            // Moves left by the difference, not the row count, so the new end equals the old
            // start: 20..30 becomes 10..20. If the start drops below 0 the span is re-anchored at
            // row 0 with the same difference.
            iTemp = iSelectedChartEnd - iSelectedChartStart;
            iSelectedChartStart -= iTemp;
            iSelectedChartEnd -= iTemp;
            if (iSelectedChartStart < 0)
            {
                iSelectedChartStart = 0;
                iSelectedChartEnd = iSelectedChartStart + iTemp;
            }
            RefreshReportGrid();

            chartGraph.Visible = true;
            RefreshreportChart();

            RefreshShowingIntervalInfo();
        }

        private void btnMoveEndRight_Click(object sender, EventArgs e)
        {
            int iTemp;

            if ((iSelectedChartStart < 0) || (iSelectedChartEnd < 0))
            {
                btnMoveStartRev_Click(null, null);
                return;
            }

            // Moves right by the difference, so 10..20 becomes 20..30; when this passes the last
            // row, the span is pinned to end on the last row with the same difference.
            iTemp = iSelectedChartEnd - iSelectedChartStart;
            iSelectedChartStart += iTemp;
            iSelectedChartEnd += iTemp;
            if (iSelectedChartEnd >= ReportDataRowList.Count )
            {
                iSelectedChartEnd = ReportDataRowList.Count - 1;
                iSelectedChartStart = iSelectedChartEnd - iTemp;
            }
            RefreshReportGrid();

            chartGraph.Visible = true;
            RefreshreportChart();

            RefreshShowingIntervalInfo();
        }

        private void btnMoveEnd_Click(object sender, EventArgs e)
        {
            int iTemp;

            if ((iSelectedChartStart < 0) || (iSelectedChartEnd < 0))
            {
                btnMoveStartRev_Click(null, null);
                return;
            }

            // Keeps the difference and pins the span to the tail: with 100 rows and a difference
            // of 10, the span becomes 89..99.
            iTemp = iSelectedChartEnd - iSelectedChartStart;
            iSelectedChartEnd = ReportDataRowList.Count - 1;
            iSelectedChartStart = iSelectedChartEnd - iTemp;
            RefreshReportGrid();

            chartGraph.Visible = true;
            RefreshreportChart();

            RefreshShowingIntervalInfo();
        }

        private void btnMoveStartStart_Click(object sender, EventArgs e)
        {
            int iTemp;

            if ((iSelectedChartStart < 0) || (iSelectedChartEnd < 0))
            {
                btnMoveStartRev_Click(null, null);
                return;
            }

            // Keeps the difference and pins the span to the head: a difference of 10 gives 0..10.
            iTemp = iSelectedChartEnd - iSelectedChartStart;
            iSelectedChartStart = 0;
            iSelectedChartEnd = iSelectedChartStart + iTemp;
            RefreshReportGrid();

            chartGraph.Visible = true;
            RefreshreportChart();

            RefreshShowingIntervalInfo();
        }


        /***************************************************************/
        /***************************************************************/
        /***************************************************************/

        public bool ParseCSV(string tmpCSVString)
        {
            // Returns false if any step throws, leaving the list as far as it got; otherwise true,
            // even when no row was added.
            try
            {
                // Loads or creates ConfigDataGraph first, because RefreshreportChart reads its
                // levels and colours when colouring points.
                RefreshUserDataDirectory();

                ReportDataRowList.Clear();

                {
                    // CRLF is listed first so it counts as one break; with
                    // StringSplitOptions.None, empty lines stay in the array and reach Row.Split.
                    string[] LinesInDataString = tmpCSVString.Split(new string[] { "\r\n", "\r" , "\n"}, StringSplitOptions.None);

                clsReportRowData ReportDataRow;
                // One parser instance is reused for every line, and its sDate, sTime, sDose, sPuls
                // and sComment are read right after each Split.
                clsGS_XLSX_Row Row = new clsGS_XLSX_Row();

                // Last non-empty timestamp seen; it becomes the start time of the next row that is
                // added, and is "" for the first row.
                string strPreviousSampleTimestamp = "";
                string strLastSampleTimestamp = "";
                string strLastSampleLocation = "";
                string strComment = "";

                // Flags gathered from comment-only lines, carried over to the next line that has a
                // dose, and then cleared.
                bool AddAsManualStart = false;
                bool AddAsCancelAndRestart = false;
                bool AddAsIntervalEnd = false;


                // Needs at least one line after the first; the first line goes through Split with
                // its result unused, and rows are read from index 1 on.
                if (LinesInDataString.Length > 1)
                {
                Row.Split(LinesInDataString[0]);

                for (int J = 1; J < LinesInDataString.Length; J++)
                {
                    // Lines for which Split returns false are skipped completely, so they neither
                    // add a row nor advance the previous timestamp.
                    if (Row.Split(LinesInDataString[J]))
                    {
                        strLastSampleTimestamp = Row.sDate + " " + Row.sTime;

                        // An empty sDose marks a line that only carries a comment; its text only
                        // sets flags and adds no row.
                        strLastSampleLocation = Row.sDose;
                        if (strLastSampleLocation.Length == 0)
                        {
                            string s = Row.sComment;

                            if (s.Contains(@"Manual start"))
                                AddAsManualStart = true;
                            if (s.Contains(@"Manual end"))
                            {
                                // Clearing the timestamp stops this line from advancing
                                // strPreviousSampleTimestamp at the check below, so the next row
                                // still starts at the earlier time.
                                strLastSampleTimestamp = "";
                                AddAsCancelAndRestart = true;
                            }
                            if (s.Contains(@"Absolute Start"))
                                AddAsIntervalEnd = true;
                        }
                        else
                        {
                            // An "Initial Reading" line gets a replacement location label and is
                            // flagged as a manual start.
                            if (strLastSampleLocation == @"Initial Reading")
                            {
                                strLastSampleLocation = @"Manual mesurement";
                                AddAsManualStart = true;
                            }

                            // Flags become letters in the fixed order M, C, E; a manual start
                            // followed by a cancel gives "MC".
                            strComment = "";
                            if (AddAsManualStart)
                                strComment += "M";
                            if (AddAsCancelAndRestart)
                                strComment += "C";
                            if (AddAsIntervalEnd)
                                strComment += "E";

                            ReportDataRow = new clsReportRowData();
                            // Each row runs from the previous kept timestamp to this line's
                            // timestamp, with sPuls passed as the measured value.
                            ReportDataRow.Fill(strPreviousSampleTimestamp, strLastSampleTimestamp, Row.sPuls, strLastSampleLocation, strComment);
                            ReportDataRowList.Add(ReportDataRow);

                            AddAsManualStart = false;  
                            AddAsCancelAndRestart = false;
                            AddAsIntervalEnd = false;                          
                        }

                        // Only non-empty timestamps become the start of the next row.
                        if (strLastSampleTimestamp.Trim().Length > 0)
                        {
                            strPreviousSampleTimestamp = strLastSampleTimestamp;
                        }
                    }
                }
                }
                }


                // Rebuilds the grid from the new list, then selects all rows the same way
                // btnMoveStartRev_Click does.
                RefreshGrid();

                iSelectedChartStart = -1;
                iSelectedChartEnd = -1;
                if (ReportDataRowList.Count > 0)
                {
                    iSelectedChartStart = 0;
                    iSelectedChartEnd = ReportDataRowList.Count - 1;
                    RefreshReportGrid();

                    chartGraph.Visible = true;
                    RefreshreportChart();
                }
                else
                {
                    chartGraph.Visible = false;
                }

                RefreshShowingIntervalInfo();

            return true;

            }
            catch (Exception)
            {
                return false;
            }
        }




        private void RefreshGrid()
        {

            // Rebuilds the columns and rows from ReportDataRowList; errors are shown in a message
            // box instead of being passed on.
            try
            {
                string strHeaderStart = ("Start");
                string strHeaderEnd = ("End");
                string strHeaderDoseRate = ("DoseRate");
                if (UsedLanguageMaster != null)
                {
                    strHeaderStart = UsedLanguageMaster.GetText(30, "TXT_GRADE_COL_A");
                    strHeaderEnd = UsedLanguageMaster.GetText(30, "TXT_GRADE_COL_B");
                    strHeaderDoseRate = UsedLanguageMaster.GetText(30, "TXT_GRADE_COL_C");
                }

                GridTableObject.Columns.Clear();
                GridTableObject.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;

                GridTableObject.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
                GridTableObject.CellBorderStyle = DataGridViewCellBorderStyle.Single;

                GridTableObject.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                GridTableObject.ColumnCount = 3;
                GridTableObject.Columns[0].Name = strHeaderStart;
                GridTableObject.Columns[1].Name = strHeaderEnd;
                GridTableObject.Columns[2].Name = strHeaderDoseRate;


                // With sorting turned off, grid row order keeps matching list order, which the
                // range indices depend on.
                GridTableObject.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                GridTableObject.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
                GridTableObject.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;


                // Only the two date columns get a fixed width; the dose-rate column keeps its
                // default width.
                GridTableObject.Columns[0].Width = 80;
                GridTableObject.Columns[1].Width = 80;


                GridTableObject.Rows.Clear();


                GridTableObject.RowHeadersWidth = 20;

                // Rows are built first and added in one AddRange call. Null entries are skipped,
                // and ParseCSV never adds null, so grid row i still matches list item i.
                List<DataGridViewRow> DataTableRowsList = new List<DataGridViewRow>();

                foreach (clsReportRowData Row in ReportDataRowList)
                {
                    if (Row == null)
                        continue;

                    DataGridViewRow DataTableRow = new DataGridViewRow();
                    DataTableRow.CreateCells(GridTableObject);


                    DataTableRow.Cells[0].Value = Row.fromDateString;
                    DataTableRow.Cells[1].Value = Row.toDateString;
                    DataTableRow.Cells[2].Value = (Row.DoseRate).ToString();

                    DataTableRowsList.Add(DataTableRow);
                }

                GridTableObject.Rows.AddRange(DataTableRowsList.ToArray());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void RefreshReportGrid()
        {

            
            // The for(;;) loop runs once and only serves as a block to break out of. It selects
            // rows start..end inclusive, clears selection on every other row, and scrolls the
            // start row to the top.
            try
            {
                bDoNotRefreshGrid = true;

                for (; ; )
                {

                    // With no span or no data, all selection is removed instead.
                    if ((iSelectedChartStart < 0) || (iSelectedChartEnd < 0) || (ReportDataRowList.Count == 0))
                    {
                        GridTableObject.ClearSelection();
                        return;
                    }
                    
                    bool bSelectRow = false;
                    for (int i = 0; i < GridTableObject.Rows.Count; i++)
                    {
                        bSelectRow = false;
                        if (iSelectedChartStart >= 0)
                        {
                            if (i >= iSelectedChartStart)
                            {
                                if (i <= iSelectedChartEnd)
                                {
                                    bSelectRow = true;
                                }
                            }
                        }
                        GridTableObject.Rows[i].Selected = bSelectRow;
                    }

                    // Skips scrolling when the start index is past the last grid row, because
                    // FirstDisplayedScrollingRowIndex throws for an index outside the rows.
                    if (GridTableObject.Rows.Count <= iSelectedChartStart)
                        break;
                        
                    GridTableObject.FirstDisplayedScrollingRowIndex = iSelectedChartStart;
                    break;
                }
                bDoNotRefreshGrid = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }



        private void RefreshShowingIntervalInfo()
        {
            try
            {
                int iLeft;
                int iRight;
                int iPosW;

                if ((iSelectedChartStart < 0) || (iSelectedChartEnd < 0) || (ReportDataRowList.Count == 0))
                {
                    label6.Visible = false;
                    txtGradeGridSelectedAmount.Text = GridTableObject.RowCount.ToString();
                    return;
                }

                // Maps row indices to pixels over the panel width minus 4. For a 387-wide panel,
                // 383 px over 100 rows is 3.83 px each, so span 10..19 gives left 38, right 77 and
                // width 39.
                double dValWidth = (panel1.Width - 4) / (double)ReportDataRowList.Count;

                iLeft = System.Convert.ToInt32((iSelectedChartStart) * dValWidth);
                iRight = System.Convert.ToInt32((iSelectedChartEnd + 1) * dValWidth);
                label6.Left = iLeft;

                iPosW = iRight - iLeft;
                // A minimum width of 4 keeps a one-row span visible when there are many rows per
                // pixel.
                if (iPosW < 4)
                    iPosW = 4;

                label6.Width = iPosW;
                label6.Visible = true;

                // The label shows the total row count, then the 1-based span, e.g. "100 (11 ..
                // 20)".
                txtGradeGridSelectedAmount.Text = GridTableObject.RowCount.ToString();

                string[] strArg = new string[6];
                strArg[0] = txtGradeGridSelectedAmount.Text;
                strArg[1] = @" (";
                strArg[2] = (iSelectedChartStart + 1).ToString();
                strArg[3] = @" .. ";
                strArg[4] = (iSelectedChartEnd + 1).ToString();
                strArg[5] = @")";

                txtGradeGridSelectedAmount.Text = string.Concat(strArg);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private double ConvertDateString2OADate(string strDate)
        {
            // Parses with a format string taken from resources and the invariant culture, and
            // throws if the text does not match. The result is the OLE Automation date as a
            // double, the numeric form the chart axis uses.
            string strDateFormatString = ResourceStrings.GetString(16055);

            DateTime OutTime = DateTime.ParseExact(strDate, strDateFormatString, CultureInfo.InvariantCulture);

            return OutTime.ToOADate();
        }

        private void RefreshreportChart()
        {
            try
            {
                // The date labels are cleared first so they stay empty whenever the span turns out
                // to be invalid.
                txtFromDate.Text = "";
                txtToDate.Text = "";

                // Without a span, every series is removed, and the flag forces a full rebuild on
                // the next call.
                if ((iSelectedChartStart < 0) || (iSelectedChartEnd < 0))
                {
                    chartGraph.Series.Clear();
                    bAxisTitlesDefined = false;
                    return;
                }

                for (; ; )
                {
                    double dOA_FromTime;
                    double dOA_ToTime;
                    clsReportRowData Row;
                    int iRowNo;

                    // Axes[0] is the X axis and Axes[1] the Y axis; this setup runs once until the
                    // flag is reset. It replaces the designer's series with a new date-time column
                    // series, and the Y axis is fixed to start at 0.
                    if (!bAxisTitlesDefined)
                    {
                        string strTxtXAxes;

                        strTxtXAxes = @"Time";
                        if (UsedLanguageMaster != null)
                            strTxtXAxes = UsedLanguageMaster.GetText(30, "TXT_GRADE_XAXIS");

                        bAxisTitlesDefined = true;

                        chartGraph.ChartAreas[0].Axes[0].Title = strTxtXAxes;
                        chartGraph.ChartAreas[0].Axes[0].LabelStyle.Angle = 45;
                        chartGraph.ChartAreas[0].Axes[0].LabelStyle.Format = @"G";

                        chartGraph.ChartAreas[0].Axes[1].Title = @"uSv/h";

                        chartGraph.ChartAreas[0].Axes[1].Minimum = 0;

                        chartGraph.Series.Clear();
                        chartGraph.Series.Add(new System.Windows.Forms.DataVisualization.Charting.Series());

                        chartGraph.Series[0].XValueType = ChartValueType.DateTime;
                        chartGraph.Series[0].ChartType = SeriesChartType.Column;
                    }


                    // Points and styling are reapplied on every call, even when the series itself
                    // is not rebuilt.
                    chartGraph.Series[0].Points.Clear();
                    chartGraph.Series[0].LegendText = @"uSv/h";
                    chartGraph.Series[0].IsVisibleInLegend = false;

                    chartGraph.Series[0].Color = Color.GreenYellow;
                    chartGraph.Series[0]["PointWidth"] = "0.4";

                    iRowNo = 0;

                    dOA_FromTime = 0;
                    dOA_ToTime = 0;

                    Row = null;


                    // Leaves the chart empty if either index is outside the list or the end comes
                    // before the start.
                    if ((iSelectedChartStart < 0) || (iSelectedChartStart >= ReportDataRowList.Count) || (iSelectedChartEnd < 0) || (iSelectedChartEnd >= ReportDataRowList.Count) || (iSelectedChartEnd < iSelectedChartStart))
                        break;

                    Row = ((clsReportRowData)ReportDataRowList[iSelectedChartStart]);

                    // The X axis runs from the first row's start time to the last row's end time,
                    // and each point sits at its row's end time.
                    dOA_FromTime = Row.OA_fromDate;
                    txtFromDate.Text = Row.fromDateString;


                    Row = ((clsReportRowData)ReportDataRowList[iSelectedChartEnd]);
                    dOA_ToTime = Row.OA_toDate;
                    txtToDate.Text = Row.toDateString;


                    chartGraph.ChartAreas[0].Axes[0].Minimum = dOA_FromTime;
                    chartGraph.ChartAreas[0].Axes[0].Maximum = dOA_ToTime;





                    // iRowNo follows the list index so that only rows start..end are plotted.
                    foreach (clsReportRowData RowObj in ReportDataRowList)
                    {
                        Row = RowObj;
                        if (Row == null)
                            continue;

                        if ((iRowNo < iSelectedChartStart) || (iRowNo > iSelectedChartEnd))
                        {
                            iRowNo++;
                            continue;
                        }

                        // Rows whose end time falls outside the axis range are left out.
                        if ((Row.OA_toDate < dOA_FromTime) || (Row.OA_toDate > dOA_ToTime))
                        {
                            iRowNo++;
                            continue;
                        }

                        DataPoint dataPoint = new DataPoint(Row.OA_toDate, Row.DoseRate);

						// With LevelL1 0.3 and LevelL2 1.0, a rate of 0.3 gets clColorL1, 0.5 gets
						// clColorL2 and 1.0 gets clColorL3. The L1 test comes first, so it wins if
						// both tests would match.
						if (Row.DoseRate <= ConfigDataGraph.LevelL1)
                            dataPoint.Color = ConfigDataGraph.clColorL1;
                        else
                            if (Row.DoseRate >= ConfigDataGraph.LevelL2)
                                dataPoint.Color = ConfigDataGraph.clColorL3;
                            else
                                dataPoint.Color = ConfigDataGraph.clColorL2;


                        chartGraph.Series[0].Points.Add(dataPoint);
                        
                        iRowNo++;
                    }
                    break;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        private void GridTableObject_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {

        }



        private void GridTableObject_MouseUp(object sender, MouseEventArgs e)
        {

            // not accept new values if reset of iSelectedChartStart etc. is in operation
            if (bDoNotRefreshGrid)
                return;

            // Takes the first and last entries of SelectedRows and orders them, so a drag in
            // either direction gives start ≤ end. RefreshReportGrid then selects the whole span
            // between them.
            if (GridTableObject.SelectedRows.Count <= 0)
                return;

            int iFirstSelected = GridTableObject.SelectedRows[0].Index;
            int iLastSelected = GridTableObject.SelectedRows[GridTableObject.SelectedRows.Count - 1].Index;

            if (iLastSelected < iFirstSelected)
            {
                iSelectedChartStart = iLastSelected;
                iSelectedChartEnd = iFirstSelected;
            }
            else
            {
                iSelectedChartStart = iFirstSelected;
                iSelectedChartEnd = iLastSelected;
            }

            RefreshReportGrid();

            chartGraph.Visible = true;
            RefreshreportChart();

            RefreshShowingIntervalInfo();
        }


        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            // A click on the panel gives an X position in panel coordinates directly.
            RefreshGradeMouseEvent(e.X);
        }

        private void label6_MouseDown(object sender, MouseEventArgs e)
        {
            // X is relative to the bar label, so its Left offset is added to get the panel
            // position.
            RefreshGradeMouseEvent(e.X + label6.Left);
        }


        private void RefreshGradeMouseEvent(int iX)
        {
            double dDistance2Border;

            // Reverses the pixel mapping of RefreshShowingIntervalInfo: 100 rows over 383 px with
            // a click at x=191 gives 49.87, which is truncated to row 49. The span keeps its
            // difference and is shifted back if its end would pass the last row.
            dDistance2Border = panel1.Width - 4;

            int iShift = (int)(ReportDataRowList.Count / dDistance2Border * iX);

            int iDeltaPos = iSelectedChartEnd - iSelectedChartStart;

            iSelectedChartStart = iShift;
            iSelectedChartEnd = iSelectedChartStart + iDeltaPos;
            if (iSelectedChartEnd >= ReportDataRowList.Count)
            {
                iSelectedChartEnd = ReportDataRowList.Count - 1;
                iSelectedChartStart = iSelectedChartEnd - iDeltaPos;
            }

            RefreshReportGrid();

            chartGraph.Visible = true;
            RefreshreportChart();



            RefreshShowingIntervalInfo();
        }

 
        private void GradeSetup_Click(object sender, EventArgs e)
        {

            // Without a configuration the settings dialog does not open.
            if (null == ConfigDataGraph)
                return;


            ValvoRaGraphSettingsFrm SetupFormObject = new ValvoRaGraphSettingsFrm();

            SetupFormObject.RefreshLanguageTexts(UsedLanguageMaster);
            // The dialog gets a reference to the same configuration object, and CfgData2Dialog
            // copies its values into the controls.
            SetupFormObject.UsedConfigDataGraph = ConfigDataGraph;
            SetupFormObject.CfgData2Dialog();

            SetupFormObject.ShowDialog();
            // The result is read before Dispose. The file is saved only when bFormResult is true,
            // but the chart is redrawn either way from ConfigDataGraph's current values.
            bool bRes = SetupFormObject.bFormResult;
            SetupFormObject.Dispose();

            if (bRes)
            {
                SaveConfigFile();
            }
            RefreshreportChart();

        }

        private bool RefreshUserDataDirectory()
        {
            try
            {
                {
                    // The folder is created if missing, so later file writes have somewhere to go.
                    UserDataDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);


                    if (!UserDataDirectory.EndsWith(@"\"))
                        UserDataDirectory += @"\";

                    UserDataDirectory += @"GammaScreenGrade\";
                    if (!Directory.Exists(UserDataDirectory))
                        Directory.CreateDirectory(UserDataDirectory);

                    // UserDataDirectory already ends in a backslash, so this path has two
                    // separators in a row before the file name.
                    ConfigDataFile = UserDataDirectory + @"\Config.cfg_Gamma_Grde.xml";


                    if (File.Exists(ConfigDataFile))
                    {
                        // A file that LoadDataFile cannot turn into an object is overwritten with
                        // defaults, and the method returns false. A missing file gets defaults and
                        // returns true. ParseCSV ignores the return value.
                        ConfigDataGraph = clsConfigDataGraph.LoadDataFile(ConfigDataFile);
                        if (ConfigDataGraph == null)
                        {
                            ConfigDataGraph = new clsConfigDataGraph();
                            SaveConfigFile();
                            return false;
                        }
                        else
                            return true;
                    }


                    ConfigDataGraph = new clsConfigDataGraph();
                    SaveConfigFile();

                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        private bool SaveConfigFile()
        {
            try
            {

                // With no configuration nothing is written, yet the method still returns true; an
                // exception while saving gives false.
                if (ConfigDataGraph != null)
                {
                    ConfigDataGraph.SaveDataFile(ConfigDataFile);
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
