/*
 * Turns a hex text dump into a list of typed records. At each position, the bytes fa, f5 and f8
 * start overflow, date/abort/interval and skipped records. Every other 4-character group becomes a
 * value record that clsProtocolParserItem decodes. When a Version status line supplies a byte
 * pointer shorter than the text, parsing stops there. The records stay in myItems until the next
 * parse or Clear; DebugToFile writes them out, and Compare sums the leading values of two parsers
 * to judge whether they agree within 5 percent.
 */
using System;
using System.Collections;
using System.IO;

namespace VelvaVo
{
    public class clsProtocolParser
    {
        /// <summary>
        /// Lowercased copy of the last parsed text, kept so DebugToFile can print it.
        /// </summary>
        private string myInBuffer = "";

        /// <summary>
        /// clsProtocolParserItem objects in the order they appear in the text.
        /// </summary>
        public ArrayList myItems = new ArrayList();

        public void Clear()
        {
            myInBuffer = "";
            myItems.Clear();
        }

        /// <summary>
        /// Skips element 0 and drops the last two characters of every other element before joining.
        /// For example, "head", "0a1bzz", "f812zz" becomes "0a1bf812". An element shorter than two
        /// characters throws, which returns false.
        /// </summary>
        public bool ParseStringArray(string[] sArr, string sStateText)
        {
            try
            {
                string tmp = "";
                string sAlle = "";
                int i;
                for (i = 1; i < sArr.Length; i++)
                {
                    tmp = sArr[i];
                    sAlle += tmp.Substring(0, tmp.Length - 2); // cut last 2 chars
                }

                return ParseString(sAlle, sStateText);
            }
            catch { return false; }

        }

        /// <summary>
        /// Returns true when the loop reaches maxStep. A read past the end of the text throws and
        /// returns false, while myItems keeps the records found so far. Empty text fails as well,
        /// because the loop body runs once before the bound is checked.
        /// </summary>
        public bool ParseString(string sTmp, string sStateText)
        {
            try
            {
                string tmp;
                string tmpCmd;
                string tmpCount;
                int i;
                int iCount;
                int maxStep;
                int StateStep;
                clsProtocolParserItem myItem;

                Clear();
                // Lowercasing makes the marker comparisons below match both upper- and lowercase
                // hex.
                myInBuffer = sTmp.ToLower();

                // set all default values
                tmp = "";
                tmpCmd = "";
                tmpCount = "";
                i = 0;
                iCount = 0;
                maxStep = myInBuffer.Length;

                // only parse if state text is given
                if (!String.IsNullOrEmpty(sStateText))
                {
                    // The pointer counts bytes and each byte is two hex characters. For example, a
                    // pointer of 0100 (256 bytes) limits parsing to 512 characters, but only when
                    // that is shorter than the text.
                    StateStep = ExtractPointerFromState(sStateText);
                    if (StateStep > 0)
                    {
                        // x 2 because no of bytes (x) and no of chars are different ...
                        StateStep *= 2;
                        if (StateStep < maxStep) maxStep = StateStep;
                    }
                }

                // start parsing
                myItem = null;
                // The position can jump past maxStep in the middle of a record; the check happens
                // only after each whole record.
                do
                {
                    tmp = myInBuffer.Substring(i, 2); // get next byte or command if value data

                    // A single fa byte becomes a 2-character overflow record.
                    if (tmp == "fa")
                    {
                        myItem = new clsProtocolParserItem();
                        myItem.Adress = i;
                        myItem.RawData = tmp;
                        myItem.Type = clsProtocolParserItem.eProtocolParserItemType.overflow;
                        myItems.Add(myItem);
                        i = i + 2; // next position
                        continue;
                    }

                    // The byte after f5 selects the record: ef means a 14-character (7-byte) date,
                    // ee an 8-character abort, and anything else a 4-character interval.
                    if (tmp == "f5")
                    {
                        myItem = new clsProtocolParserItem();
                        myItem.Adress = i;

                        tmpCmd = myInBuffer.Substring(i + 2, 2);

                        if (tmpCmd == "ef")
                        {
                            myItem.RawData = myInBuffer.Substring(i, 14);
                            myItem.Type = clsProtocolParserItem.eProtocolParserItemType.date;
                            myItems.Add(myItem);
                            i = i + 14; // next position
                            continue;
                        }

                        if (tmpCmd == "ee")
                        {
                            myItem.RawData = myInBuffer.Substring(i, 8);
                            myItem.Type = clsProtocolParserItem.eProtocolParserItemType.abort;
                            myItems.Add(myItem);
                            i = i + 8; // next position
                            continue;
                        }

                        // assume everything else is interval
                        myItem.RawData = myInBuffer.Substring(i, 4);
                        myItem.Type = clsProtocolParserItem.eProtocolParserItemType.interval;
                        myItems.Add(myItem);
                        i = i + 4; // next position
                        continue;
                    }


                    if (tmp == "f8")
                    {
                        // ignore message
                        tmpCount = myInBuffer.Substring(i + 2, 2);
                        // The count covers every byte after the f8 marker, including the count
                        // byte itself. For example, "f803aabb" gives 3, so 8 characters are taken
                        // and skipped. An unreadable count becomes 0, so only the marker is
                        // skipped.
                        iCount = HexToInteger(tmpCount);

                        myItem = new clsProtocolParserItem();
                        myItem.Adress = i;
                        myItem.RawData = myInBuffer.Substring(i, (iCount * 2) + 2);
                        myItem.Type = clsProtocolParserItem.eProtocolParserItemType.ignore;
                        myItems.Add(myItem);

                        i = i + (iCount * 2) + 2; // next position
                        continue;
                    }


                    // value data
                    tmpCmd = myInBuffer.Substring(i, 4);
                    // Any other start is read as a 2-byte value without checking its first byte,
                    // and decoded by SetValueData.
                    myItem = new clsProtocolParserItem();
                    myItem.Adress = i;
                    myItem.RawData = tmpCmd;
                    myItem.Type = clsProtocolParserItem.eProtocolParserItemType.valuedata;
                    myItem.SetValueData(tmpCmd);
                    myItems.Add(myItem);
                    i = i + 4; // next position
                } while (i < maxStep);

                return true;
            }
            catch { return false; }
        }

        public bool DebugToFile(string sFileName) { return DebugToFile(sFileName, ""); }

        /// <summary>
        /// Overwrites the file with the description, the raw text and one line per record; value
        /// records show the decoded value, others show the type name. A null description throws,
        /// and any error returns false.
        /// </summary>
        public bool DebugToFile(string sFileName, string sDescription)
        {
            try
            {
                string tmp;

                tmp = "";
                if (sDescription.Length > 0) tmp += sDescription + "\r\n\r\n";
                tmp += myInBuffer + "\r\n\r\n";
                foreach (clsProtocolParserItem myItem in myItems)
                {
                    if (myItem != null)
                    {
                        if (myItem.Type == clsProtocolParserItem.eProtocolParserItemType.valuedata)
                            tmp = tmp + myItem.Value + "  (" + myItem.RawData + ")\r\n";
                        else
                            tmp = tmp + myItem.Type.ToString() + "  (" + myItem.RawData + ")\r\n";
                    }
                }

                File.WriteAllText(sFileName, tmp);
                return true;
            }
            catch (Exception) { return false; }
        }

        public static string[] SplitBySeparator(string tmpString, char tmpSeparator)
        {
            return tmpString.Split(tmpSeparator);
        }

        /// <summary>
        /// Two hex characters per byte, for example "0aff" becomes 10, 255; an odd length makes the
        /// last Substring throw.
        /// </summary>
        public static byte[] ToByteArray(String HexString)
        {
            var NumberChars = HexString.Length;
            var bytes = new byte[NumberChars/2];
            for (var i = 0; i < NumberChars; i += 2) bytes[i/2] = Convert.ToByte(HexString.Substring(i, 2), 16);
            return bytes;
        }


        /// <summary>
        /// Unreadable input yields 0, so callers cannot tell "00" from invalid text.
        /// </summary>
        public static int HexToInteger(string HexString)
        {
            try
            {
                return Convert.ToInt32(HexString, 16);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Splits on single spaces and accepts only 6 or 7 parts whose first part is Version, in
        /// any case. The pointer is part 3 of 6 or part 4 of 7; for example, "Version a b 01f4 c d"
        /// gives 500. Any other shape returns 0, which ParseString treats as no limit.
        /// </summary>
        public static int ExtractPointerFromState(string stateText)
        {
            try
            {
                string sZahl = "";
                string[] arr;

                arr = SplitBySeparator(stateText, ' ');
                if (arr.Length < 6 || arr.Length > 7) return 0;

                if (!arr[0].Equals("Version", StringComparison.CurrentCultureIgnoreCase)) return 0;

                if (arr.Length == 7)
                    sZahl = arr[4];
                else
                    sZahl = arr[3];

                return HexToInteger(sZahl);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Compares only value records, at most 72 of them, up to the shorter list. dVariance is
        /// the other sum as a percentage of this sum, minus 100, with its sign set by the branches
        /// below. For example, sums 200 and 190 give 95 percent, so dVariance is -5 and the result
        /// is true; sums 200 and 215 give 7.5, so the result is false. Equal sums, including two
        /// empty lists, give 0 and true.
        /// </summary>
        public bool Compare(clsProtocolParser objTestGS, out double dVariance)
        {
            dVariance = 0;
            try
            {
                var val1 = new ArrayList();
                var val2 = new ArrayList();

                foreach (clsProtocolParserItem myItem in myItems)
                    if (myItem != null && myItem.Type == clsProtocolParserItem.eProtocolParserItemType.valuedata)
                        val1.Add(myItem.Value);
                foreach (clsProtocolParserItem myItem in objTestGS.myItems)
                    if (myItem != null && myItem.Type == clsProtocolParserItem.eProtocolParserItemType.valuedata)
                        val2.Add(myItem.Value);


                int max;
                long summe1, summe2;
                double dVar;
                

                max = 0;
                summe1 = 0;
                summe2 = 0;
                dVar = 0;

                if (val1.Count > val2.Count )
                    max = val2.Count ;
                else 
                    max = val1.Count;


                if (max > 72) max = 72; // fixed because 72 = max 1 min

                for (int i = 0; i < max; i++)
                {
                    summe1 += (int)val1[i];
                    summe2 += (int)val2[i];
                }
                
                if (summe1 == summe2)
                {
                    dVariance = 0;
                    return true;
                }
                
                if (summe1 > summe2)
                {
                    dVar = 100d / summe1;
                    dVar *= Convert.ToDouble(summe2);
                    dVar = 100 - dVar;
                    dVariance = dVar*-1;
                    if (dVar <= 5) return true;
                }
                else
                {
                    dVar = 100d / summe1;
                    dVar *= Convert.ToDouble(summe2);
                    dVar -= 100;
                    dVariance = dVar;
                    if (dVar <= 5) return true;
                }

                return false;
            }
            catch
            {
                return false;
            }
        }
    }
}
