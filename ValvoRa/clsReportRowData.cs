using System;
using System.Globalization;

namespace ValvoRa
{
    // one measurement of the graph: from the sample before to this one, with its dose rate
    public class clsReportRowData
    {
        public string fromDateString = "";
        public string toDateString = "";
        public double DoseRate;
        public double OA_fromDate;
        public double OA_toDate;

        // the report table's date and time columns, joined by a blank
        private const string DateFormat = "dd.MM.yyyy HH:mm:ss";

        // location and comment are not shown in the graph
        public void Fill(string tmpFromDate, string tmpToDate, string tmpDoseRate, string tmpLocation, string tmpComment)
        {
            fromDateString = tmpFromDate;
            toDateString = tmpToDate;
            double.TryParse(tmpDoseRate, NumberStyles.Float, CultureInfo.InvariantCulture, out DoseRate);
            OA_toDate = ToOADate(tmpToDate);
            // the first sample has no sample before it: it starts where it ends
            OA_fromDate = string.IsNullOrEmpty(tmpFromDate.Trim()) ? OA_toDate : ToOADate(tmpFromDate);
        }

        private static double ToOADate(string tmpDate)
        {
            DateTime tmpTime;
            if (!DateTime.TryParseExact(tmpDate.Trim(), DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out tmpTime)) return 0;
            return tmpTime.ToOADate();
        }
    }
}
