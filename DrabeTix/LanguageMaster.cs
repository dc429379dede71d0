/*
 * Loads a semicolon-separated language table into memory and serves translated strings by group
 * number, key and language. clsLanguageMaster.LoadLanguageFile reads the file through
 * clsCSVReader. Row 0 holds up to four language names in columns 2 to 5, row 1 holds the matching
 * flag image names, and each later row holds a group id, a key and one text per language column.
 * Rows become clsLanguageMasterItem objects inside clsLanguageMasterGroup objects, which are found
 * or created by group number, and each named language becomes a clsLanguageMasterLanguage that
 * remembers its column. LanguageDirectory must be set before loading for flag images to be found,
 * and the file must be loaded before CurrentLanguage is set, because the setter only accepts a
 * value once languages exist.
 */
using System;
using System.Collections;

namespace DrabeTix
{
    /// <summary>
    /// Signature of LanguageChanged; it carries no arguments, so the new selection is read from
    /// CurrentLanguage.
    /// </summary>
    public delegate void LanguageMasterEventHandler();

    public class clsLanguageMaster
    {
        // group numbers of language.csv
        public enum MasterKeys
        {
            CommonKey = 0,
            /// <summary>
            /// These values are compared with the integer in column 0 of the data rows, so each
            /// must match a group id used in the file.
            /// </summary>
            VelsavikSettingsKey = 20
        }

        /// <summary>
        /// Raised by the CurrentLanguage setter each time it accepts a value, even an unchanged
        /// one; not raised while no languages are loaded.
        /// </summary>
        public event LanguageMasterEventHandler LanguageChanged;

        /// <summary>
        /// Folder holding the flag images; LoadImage appends a backslash when one is missing.
        /// </summary>
        public string LanguageDirectory = "";
		/// <summary>
		/// Path used by the parameterless LoadLanguageFile overload.
		/// </summary>
		public string LanguageFile = "";

        /// <summary>
        /// Holds clsLanguageMasterLanguage objects only for header columns with both a name and a
        /// flag, so a position here can differ from the text column stored in Index.
        /// </summary>
        public ArrayList Languages = new ArrayList();
        /// <summary>
        /// Groups in the order their ids first appear in the file; GetGroupById searches this list
        /// linearly.
        /// </summary>
        public ArrayList Groups = new ArrayList();

        /// <summary>
        /// -1 means no language is selected, and GetText then yields placeholders.
        /// </summary>
        private int mCurrentLanguage = -1;

        public int CurrentLanguage {

            // With languages loaded, an out-of-range value selects 0; for example, 7 with two
            // languages gives 0. With none loaded, the selection resets to -1 and no event fires.
            set
            {
                mCurrentLanguage = -1;
                if (Languages.Count > 0)
                {
                    if (value >= 0 && value < Languages.Count)
                    {
                        mCurrentLanguage = value;
                    }
                    else
                    {
                        mCurrentLanguage = 0;
                    }

                    if (LanguageChanged != null)
                    {
                        LanguageChanged();
                    }

                }
            }

            get
            {
                return mCurrentLanguage;
            }

        }
        public int LanguageCount
        {

            get
            {
                return Languages.Count;
            }

        }


		public bool LoadLanguageFile()
		{
            
            return LoadLanguageFile(LanguageFile);

		}

        /// <summary>
        /// Returns false for a missing or unreadable file, fewer than three rows or columns,
        /// unreadable first cells, or no language with both a name and a flag; any exception also
        /// yields false.
        /// </summary>
        public bool LoadLanguageFile(string tmpFileName)
        {
            try
            {


                if(!System.IO.File.Exists(tmpFileName))
                {
                    return false;
                }


                clsLanguageMasterGroup tmpGroup = null;

                string tmpName = "";
                string tmpFlag = "";




                string colId = "";
                string colKey = "";
                string colText1 = "";
                string colText2 = "";
                string colText3 = "";
                string colText4 = "";


                int row = 0;
                int id = 0;



              


                clsCSVReader tmpReader = new clsCSVReader();

                if (!tmpReader.LoadCSV(tmpFileName))
                {
                    return false;
                }

                // Cols comes from the first line only, so that line must split into at least three
                // cells.
                if (tmpReader.Rows < 3 || tmpReader.Cols < 3)
                {
                    return false;
                }

                // These header cells are read only to confirm the first row yields cells; colId
                // and colKey are overwritten in the data loop.
                if (!tmpReader.GetCell(0,0,out colId))
                {
                    return false;
                }
                if (!tmpReader.GetCell(0, 1, out colKey))
                {
                    return false;
                }

                // The passed index is the column minus two, choosing Text1 to Text4. For example,
                // an empty name in column 2 and "English" in column 3 adds English at place 0 with
                // Index 1.
                if (tmpReader.GetCell(0, 2, out tmpName))
                {
                    tmpReader.GetCell(1, 2, out tmpFlag);
                    if (!string.IsNullOrEmpty(tmpName) && !string.IsNullOrEmpty(tmpFlag))
                    {
                        AddLanguage(tmpName, tmpFlag, 0);
                    }
                }

                if (tmpReader.GetCell(0, 3, out tmpName))
                {
                    tmpReader.GetCell(1, 3, out tmpFlag);
                    if (!string.IsNullOrEmpty(tmpName) && !string.IsNullOrEmpty(tmpFlag))
                    {
                        AddLanguage(tmpName, tmpFlag, 1);
                    }
                }

                if (tmpReader.GetCell(0, 4, out tmpName))
                {
                    tmpReader.GetCell(1, 4, out tmpFlag);
                    if (!string.IsNullOrEmpty(tmpName) && !string.IsNullOrEmpty(tmpFlag))
                    {
                        AddLanguage(tmpName, tmpFlag, 2);
                    }
                }


                if (tmpReader.GetCell(0, 5, out tmpName))
                {
                    tmpReader.GetCell(1, 5, out tmpFlag);
                    if (!string.IsNullOrEmpty(tmpName) && !string.IsNullOrEmpty(tmpFlag))
                    {
                        AddLanguage(tmpName, tmpFlag, 3);
                    }
                }

                if (Languages.Count == 0)
                {
                    return false;
                }

               


                // Rows that are blank, start with "//", or have no integer in column 0 (such as
                // the header rows) add nothing; missing trailing columns read as "".
                for (row = 2; row < tmpReader.Rows; row++)
                {
                    if (tmpReader.IsCellData(row))
                    {
                        tmpReader.GetCell(row, 0, out colId);
                        tmpReader.GetCell(row, 1, out colKey);
                        tmpReader.GetCell(row, 2, out colText1);
                        tmpReader.GetCell(row, 3, out colText2);
                        tmpReader.GetCell(row, 4, out colText3);
                        tmpReader.GetCell(row, 5, out colText4);


                        if (int.TryParse(colId, out id))
                        {
                            // Consecutive rows of one group reuse the cached group and skip the
                            // linear search.
                            tmpGroup = GetGroupById(id, true);
                            tmpGroup.AddItem(colKey, colText1, colText2, colText3, colText4);
                        }
                    }
                }
                
                


                return true;
            }
            catch (Exception)
            {
                return false;
            }


        }


        // tmpIndex: the language's text column, counted from the first
        private void AddLanguage(string tmpName, string tmpFlag, int tmpIndex)
        {
            clsLanguageMasterLanguage tmpLang = new clsLanguageMasterLanguage();
            tmpLang.Index = tmpIndex;
            tmpLang.Name = tmpName;
            tmpLang.Flag = tmpFlag;
            // Stays null when the image cannot be loaded.
            tmpLang.FlagImage = LoadImage(tmpFlag);
            Languages.Add(tmpLang);

        }
        /// <summary>
        /// Builds the path as directory plus backslash plus name. Returns null when the directory
        /// or file is absent or when loading throws.
        /// </summary>
        public System.Drawing.Image LoadImage(string imageName)
        {

            System.Drawing.Image tmpImage = null;
            try
            {

                if(System.IO.Directory.Exists(LanguageDirectory))
                {
                    string tmpFile = LanguageDirectory;
                    if(!tmpFile.EndsWith("\\"))
                    {
                        tmpFile += "\\";
                    }

                    tmpFile += imageName;


                    if(System.IO.File.Exists(tmpFile))
                    {
                        tmpImage = System.Drawing.Image.FromFile(tmpFile);
                               
                    }

                }



                return tmpImage;
            }
            catch
            {

                return tmpImage;
            }
        }







        /// <summary>
        /// Uses the current selection, which is -1 until CurrentLanguage is set.
        /// </summary>
        public string GetText(int tmpGroupNumber, string tmpKey)
        {
            return GetText(mCurrentLanguage, tmpGroupNumber, tmpKey);
        }

        public string GetText(int tmpLanguage, int tmpGroupNumber, string tmpKey)
        {
                

            // An unknown group gives the placeholder at once; for example, group 20 with key
            // "Title" returns "#20-Title#".
            clsLanguageMasterGroup tmpGroup = GetGroupById(tmpGroupNumber, false);
            if (tmpGroup == null)
            {
                return "#" + tmpGroupNumber.ToString() + "-" + tmpKey + "#";
            }

            // a language's text column, which differs from its place when a column before it is empty
            if (tmpLanguage >= 0 && tmpLanguage < Languages.Count)
            {
                tmpLanguage = ((clsLanguageMasterLanguage)Languages[tmpLanguage]).Index;
            }
            // A value outside Languages is passed on unchanged and taken directly as a column
            // number, so only 0 to 3 select a text and -1 returns the placeholder.
            return tmpGroup.GetText(tmpLanguage, tmpKey);
        }

        public string GetLanguageName(int Index)
        {
            // An out-of-range index returns "" instead of throwing.
            if(Index<0 || Index>=Languages.Count)
            {
                return "";
            }
            clsLanguageMasterLanguage tmpLang = (clsLanguageMasterLanguage)Languages[Index];
            return tmpLang.Name;
        }


        /// <summary>
        /// The group found or created most recently, shared by loading and lookup and checked
        /// before the list search.
        /// </summary>
        private clsLanguageMasterGroup LastSelectedGroup;

        /// <summary>
        /// With create false, a missing group returns null; with create true, a new empty group
        /// with that number is appended to Groups.
        /// </summary>
        private clsLanguageMasterGroup GetGroupById(int idNum, bool create)
        {

            if (LastSelectedGroup != null && LastSelectedGroup.GroupNumber == idNum)
            {
                return LastSelectedGroup;
            }


            foreach (clsLanguageMasterGroup item in this.Groups)
            {
                if (item.GroupNumber == idNum)
                {
                    LastSelectedGroup = item;
                    return LastSelectedGroup;

                }
            }


            if (!create)
            {
                return null;
            }

            LastSelectedGroup = new clsLanguageMasterGroup();
            LastSelectedGroup.GroupNumber = idNum;
            Groups.Add(LastSelectedGroup);
            return LastSelectedGroup;


        }


    }


    /// <summary>
    /// One group of texts; items are kept in file order.
    /// </summary>
    public class clsLanguageMasterGroup
    {
        public int GroupNumber;

        public ArrayList Items = new ArrayList();



        /// <summary>
        /// No duplicate check is made; GetText uses the first item whose key matches.
        /// </summary>
        public void AddItem(string tmpKey, string tmpText1, string tmpText2, string tmpText3, string tmpText4)
        {
            clsLanguageMasterItem tmpItem = new clsLanguageMasterItem();
            tmpItem.GroupNumber = GroupNumber;
            tmpItem.Key = tmpKey;
            tmpItem.Text1 = tmpText1;
            tmpItem.Text2 = tmpText2;
            tmpItem.Text3 = tmpText3;
            tmpItem.Text4 = tmpText4;

            Items.Add(tmpItem);

        }

        /// <summary>
        /// Keys are compared case-insensitively under the current culture, and the first match
        /// wins. Language values 0 to 3 pick Text1 to Text4; any other value, or no match, keeps
        /// the placeholder. A null key throws in Equals and is caught, which also returns the
        /// placeholder, while a matched but empty text returns "".
        /// </summary>
        public string GetText(int tmpLanguage, string tmpKey)
        {
            string tmpResult = "#" + GroupNumber.ToString() + "-" + tmpKey + "#";

            try
            {


                foreach (clsLanguageMasterItem tmpItem in Items)
                {
                    if (tmpKey.Equals(tmpItem.Key, StringComparison.CurrentCultureIgnoreCase))
                    {


                        switch (tmpLanguage)
                        {
                            case 0:
                                
                                tmpResult = tmpItem.Text1;
                                break;
                            case 1:
                                
                                tmpResult = tmpItem.Text2;
                                break;
                            case 2:
                                
                                tmpResult = tmpItem.Text3;
                                break;
                            case 3:
                                
                                tmpResult = tmpItem.Text4;
                                break;
                                
                            default:
                                break;
                        }
                        break;
                        
                    }
                }



                return tmpResult;
            }
            catch
            {
                return tmpResult;
            }

        }



    }






    /// <summary>
    /// One data row; GroupNumber is copied from the owning group when the item is added.
    /// </summary>
    public class clsLanguageMasterItem
    {
        public int GroupNumber = 0;
        public string Key = "";
        public string Text1 = "";
        public string Text2 = "";
        public string Text3 = "";
        public string Text4 = "";


    }

    /// <summary>
    /// Index is the text column offset 0 to 3, Flag the image file name, and FlagImage may be null.
    /// </summary>
    public class clsLanguageMasterLanguage
    {
        public int Index = 0;
        public string Name = "";
        public System.Drawing.Image FlagImage;
        public string Flag = "";

    }







    /// <summary>
    /// Reads the whole file into memory and splits one row at a time when GetCell asks for it.
    /// Splitting happens before quote stripping, so a separator inside quotes still divides cells.
    /// </summary>
    public class clsCSVReader
    {
        /// <summary>
        /// Copied into SeparatorArr before every split, so a change applies from the next row
        /// split.
        /// </summary>
        public string Separator = ";";
        public string TextSign = "\"";
        
	    /// <summary>
	    /// The initial value is always replaced by Separator before use.
	    /// </summary>
	    private string[] SeparatorArr = {"\""};
        private string mFileName = "";

        private int mRows = 0;
        private int mCols = 0;

        string[] FileTextArray;
        string[] RowTextArray;
        /// <summary>
        /// Index of the row currently held in RowTextArray; -1 means none.
        /// </summary>
        private int lastRow = -1;


        
        public string Filename
        {
            get
            {
                return mFileName;
            }
            set
            {
                mFileName = value;
            }
        }

    
        public int Rows
        {
            get
            {
                return mRows;
            }
        }


        public int Cols
        {
            get
            {
                return mCols;
            }
        }


        /// <summary>
        /// Resets the counters so GetCell fails until the next successful load; the line array
        /// itself is kept.
        /// </summary>
        public void Clear()
        {
            mFileName = "";
            mRows = 0;
            mCols = 0;

            lastRow = -1;
        }




        /// <summary>
        /// Rows counts every line, including blank and comment lines, and Cols counts the cells of
        /// the first line. Setting lastRow to 0 marks row 0 as already split.
        /// </summary>
        public bool LoadCSV(string tmpFileName)
        {
            try
            {

                Clear();
               
                if (!System.IO.File.Exists(tmpFileName))
                {
                    return false;
                }

                FileTextArray = System.IO.File.ReadAllLines(tmpFileName);
                if (FileTextArray.Length <= 0)
                {
                    return false;
                }

                mFileName = tmpFileName;
                mRows = FileTextArray.Length;

                string tmpRowText = FileTextArray[0];

                SeparatorArr[0] = Separator;


                RowTextArray = tmpRowText.Split(SeparatorArr, StringSplitOptions.None);

                if (RowTextArray.Length <= 0)
                {
                    return false;
                }
                mCols = RowTextArray.Length;
                lastRow = 0;

                
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }



        /// <summary>
        /// A row counts as data when its trimmed text is non-empty and does not start with "//"; an
        /// out-of-range row throws inside the try and yields false.
        /// </summary>
        public bool IsCellData(int getRow)
        {
            try
            {
                string tmpRowText = FileTextArray[getRow].Trim();
                if (tmpRowText.Length == 0)
                {
                    return false;
                }

                if (tmpRowText.StartsWith("//"))
                {
                    return false;
                }
                
                return true;
            }
            catch (Exception)
            {

                return false;
            }


        }

        public bool GetCell(int getRow, int getCol, out string cellText)
        {
            // Set first so every failure path leaves "" in the out value.
            cellText = "";
            try
            {
                if (mRows == 0 || mCols == 0)
                {
                    return false;
                }


                if (getRow < 0 || getRow >= mRows)
                {
                    return false;
                }


                if (getCol < 0)
                {
                    return false;
                }

                // A row is re-split only when it differs from the last one read, so reading across
                // one row is cheap.
                if (lastRow != getRow)
                {
                
                    string tmpRowText = FileTextArray[getRow];
                    SeparatorArr[0] = Separator;
                    RowTextArray = tmpRowText.Split(SeparatorArr, StringSplitOptions.None);
                    if (RowTextArray.Length <= 0)
                    {
                        return false;
                    }
                    lastRow = getRow;

                    // A row longer than any seen so far raises Cols for all later calls.
                    if (RowTextArray.Length > mCols)
                    {
                        mCols = RowTextArray.Length;
                    }
                }

                // checked once the row is split, since a longer row widens the columns
                if (getCol >= mCols)
                {
                    return false;
                }

                // A short row inside the known width reports success with an empty cell.
                if (getCol >= RowTextArray.Length)
                {
                    cellText = "";
                    return true;
                }


                cellText = RowTextArray[getCol];

                cellText = cellText.Trim();


                // Strips a leading TextSign and then drops the last character without checking it.
                // For example, "Hello" in quotes gives Hello, a lone quote gives "", and a quote
                // followed by one letter also gives "".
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



                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


    }


}
