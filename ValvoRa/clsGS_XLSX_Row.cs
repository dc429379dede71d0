using VelvaVo;

namespace ValvoRa
{
    // one line of the report table (Date;Time;Dose;DoseRate;Comment) that the report parser writes
    public class clsGS_XLSX_Row
    {
        public string sDate = "";
        public string sTime = "";
        public string sDose = "";
        public string sPuls = "";
        public string sComment = "";

        public bool Split(string sLine)
        {
            string[] sCells = clsProtocolParser.SplitBySeparator(sLine, ';');
            if (sCells.Length < 5) return false;

            sDate = sCells[0].Trim();
            sTime = sCells[1].Trim();
            sDose = sCells[2].Trim();
            sPuls = sCells[3].Trim();
            sComment = sCells[4].Trim();
            return true;
        }
    }
}
