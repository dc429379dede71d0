using System.Collections.Generic;
using System.IO;
using OfficeOpenXml;

namespace ValvoRa
{
    // writes the report table as an Excel workbook (EPPlus 4.5.3.3, LGPL): the five comments in
    // the first column, then the table's lines, header first
    public class clsGS_XLSX_Exporter
    {
        public string sComment1 = "";
        public string sComment2 = "";
        public string sComment3 = "";
        public string sComment4 = "";
        public string sComment5 = "";

        private List<clsGS_XLSX_Row> myRows = new List<clsGS_XLSX_Row>();

        public void Clear()
        {
            myRows.Clear();
        }

        public bool SplitCSV(string sCsv)
        {
            foreach (string sLine in sCsv.Split(new[] { "\r\n", "\n" }, System.StringSplitOptions.None))
            {
                clsGS_XLSX_Row tmpRow = new clsGS_XLSX_Row();
                if (tmpRow.Split(sLine)) myRows.Add(tmpRow);
            }
            return myRows.Count > 0;
        }

        // the template's first sheet when the template exists, else a new workbook
        public bool CreateExcelDocFromTemplate(string sTemplate, string sFileName)
        {
            using (ExcelPackage tmpPackage = File.Exists(sTemplate) ? new ExcelPackage(new FileInfo(sTemplate)) : new ExcelPackage())
            {
                ExcelWorksheet tmpSheet = tmpPackage.Workbook.Worksheets.Count > 0 ? tmpPackage.Workbook.Worksheets[1] : tmpPackage.Workbook.Worksheets.Add("Report");
                string[] sComments = { sComment1, sComment2, sComment3, sComment4, sComment5 };
                for (int i = 0; i < sComments.Length; i++) tmpSheet.Cells[i + 1, 1].Value = sComments[i];

                int iRow = sComments.Length + 2;
                foreach (clsGS_XLSX_Row tmpRow in myRows)
                {
                    tmpSheet.Cells[iRow, 1].Value = tmpRow.sDate;
                    tmpSheet.Cells[iRow, 2].Value = tmpRow.sTime;
                    tmpSheet.Cells[iRow, 3].Value = tmpRow.sDose;
                    tmpSheet.Cells[iRow, 4].Value = tmpRow.sPuls;
                    tmpSheet.Cells[iRow, 5].Value = tmpRow.sComment;
                    iRow++;
                }
                tmpPackage.SaveAs(new FileInfo(sFileName));
            }
            return true;
        }
    }
}
