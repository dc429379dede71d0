/*
 * Holds one parsed record: its kind, its raw hex text, its character offset in the parsed text
 * and, for value records, a decoded number. Four hex characters decode to a mantissa in the low 11
 * bits scaled by 2 to the power of the remaining high bits.
 */
using System;

namespace VelvaVo
{
    public class clsProtocolParserItem
    {
        public enum eProtocolParserItemType
        {
            undefined,
            date,
            interval,
            ignore,
            overflow,
            abort,
            valuedata
        }

        public eProtocolParserItemType Type;
        public string RawData = "";
        public int Adress = -1;
        public int Value;

        /// <summary>
        /// For example, "0805" is 2053, giving exponent 1 and mantissa 5, so Value is 10. Results
        /// above 1879048192 are capped and return false; unreadable hex decodes as 0.
        /// </summary>
        public bool SetValueData(string sTmp)
        {
            try
            {
                int iTmp;
                int iExp;
                int iVal;
                long dTmp;

                iTmp = clsProtocolParser.HexToInteger(sTmp);
                iExp = iTmp >> 11;
                iVal = iTmp & 0x7FF;
                dTmp = (long) Math.Pow(2, iExp);
                dTmp *= iVal;
                
                if (dTmp > 1879048192)
                {
                    Value = 1879048192;
                    return false;
                }
                
                Value = (int) dTmp;
                return true;
            }
            catch
            {
                return false;
            }
        }

    }
}
