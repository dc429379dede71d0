/*
 * Reads a delimited text file into memory as raw lines and returns single cells on request.
 * LoadCSV must run first. It keeps every line and takes the column count from splitting the first
 * line by Separator. GetCell splits a requested row only when needed and caches that split, so
 * repeated reads from the same row reuse it. A row with more fields widens Cols. IsCellData
 * reports whether a line is blank or starts with #, so callers can skip those lines.
 */
using System;
using System.IO;

namespace ValvoRa
{
    public class clsCSVReader
    {
        public string Filename
        {
            get { return m_sFilename; }
            set { m_sFilename = value; }
        }

        public int Rows
        {
            get { return m_iRows; }
        }

        public int Cols
        {
            get { return m_iCols; }
        }

        /// <summary>
        /// Separator is matched as a whole string, not a single char. It is read again before every
        /// split, so changing it after LoadCSV affects rows split later but does not recompute
        /// Cols.
        /// </summary>
        public string Separator = ";";
        /// <summary>
        /// TextSign is tested only at the start of a trimmed cell; see GetCell for how the
        /// enclosing characters are removed.
        /// </summary>
        public string TextSign = "\"";

        private int m_iRows = 0;
        private int m_iCols = 0;
        private string[] m_Rows = null;
        private string[] m_CurrentLine = null;
        /// <summary>
        /// One-element array reused for String.Split. Its slot is overwritten with Separator before
        /// every split, so its initial value is never used as a delimiter.
        /// </summary>
        private string[] m_SeparatorList = new string[1] { "\"" };
        private string m_sFilename = "";
        /// <summary>
        /// Index of the row whose split is cached in m_CurrentLine; -1 means no row is cached.
        /// </summary>
        private int m_iLastLoadedRow = -1;

        /// <summary>
        /// Resets the counters and the cache index but keeps m_Rows and m_CurrentLine. GetCell
        /// refuses all reads afterwards because Rows is 0.
        /// </summary>
        public void Clear()
        {
            m_sFilename = "";
            m_iRows = 0;
            m_iCols = 0;
            m_iLastLoadedRow = -1;
        }

        /// <summary>
        /// Returns false when the file is missing, is empty, or reading throws. Each failure path
        /// leaves Rows and Cols at 0 from Clear. On success, row 0 is already split and cached.
        /// </summary>
        public bool LoadCSV(string tmpFileName)
        {
            try
            {
                // Clear data
                Clear();
                // check File
                if (!System.IO.File.Exists(tmpFileName))
                {
                    return false;
                }
                // Load Data from csv File
                m_Rows = System.IO.File.ReadAllLines(tmpFileName);
                if (m_Rows.Length < 1)
                {
                    return false;
                }
                m_sFilename = tmpFileName;
                m_iRows = m_Rows.Length;
                // get cols
                string tmp = m_Rows[0];
                m_SeparatorList[0] = Separator;
                m_CurrentLine = tmp.Split(m_SeparatorList, StringSplitOptions.None);
                if (m_CurrentLine.Length < 1)
                {
                    return false;
                }
                m_iCols = m_CurrentLine.Length;
                m_iLastLoadedRow = 0;

                return true;
            }
            catch (Exception Ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Indexes m_Rows directly without checking Rows, so an index out of range or no loaded
        /// data ends in the catch and returns false. Because of the Trim, a line with spaces before
        /// # still counts as a comment.
        /// </summary>
        public bool IsCellData(int getRow)
        {
            try
            {
                string txt = m_Rows[getRow].Trim();
                if (txt.Length < 1)
                {
                    return false; //# is no data
                }
                if (txt.StartsWith("#"))
                {
                    return false; //# is no data
                }
                return true;
            }
            catch (Exception Ex)
            {
                return false;
            }
        }

        public bool GetCell(int getRow, int getCol, out string cellText)
        {
            cellText = "";
            try
            {
                if ((m_iRows == 0) || (m_iCols == 0))
                {
                    return false;
                }
                if ((getRow < 0) || (getRow >= m_iRows))
                {
                    return false;
                }
                if (getCol < 0)
                {
                    return false;
                }
                // Only re-split when the requested row differs from the cached one.
                if (m_iLastLoadedRow != getRow)
                {
                    string tmp = m_Rows[getRow];
                    m_SeparatorList[0] = Separator;
                    m_CurrentLine = tmp.Split(m_SeparatorList, StringSplitOptions.None);
                    if (m_CurrentLine.Length < 1)
                    {

                        return false;
                    }
                    m_iLastLoadedRow = getRow;
                    // if length is biggger than actual cols then enlarge cols but not smaller
                    // its a single line different to the others
                    if (m_CurrentLine.Length > m_iCols)
                    {
                        m_iCols = m_CurrentLine.Length;
                    }
                }
                // checked once the row is split, since a longer row widens the cols
                if (getCol >= m_iCols)
                {
                    return false;
                }
                // A short row gives an empty cell and still returns true; for example, column 2 of
                // "a;b" in a 3-column file returns true with "".
                if (getCol >= m_CurrentLine.Length)
                {
                    cellText = "";
                }
                else
                {
                    // get cell text
                    cellText = m_CurrentLine[getCol];
                    cellText = cellText.Trim();
                    // extract Text Sign
                    if (cellText.StartsWith(TextSign))
                    {
                        if (cellText.Length == 1)
                        {
                            cellText = "";
                        }
                        else
                        {
                            cellText = cellText.Substring(1);
                            if (cellText.Length == 1)
                            {
                                cellText = "";
                            }
                            else
                            {
                                cellText = cellText.Substring(0, cellText.Length - 1);
                            }
                        }
                    }

                }
                return true;
            }
            catch (Exception Ex)
            {
                return false;
            }
        }
    }
}
