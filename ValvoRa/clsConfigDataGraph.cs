/*
 * Holds graph settings, two numeric levels and three colours, and stores them as XML with
 * XmlSerializer. Colours travel as strings. SaveDataFile calls beforeSave to turn the Color fields
 * into HTML strings before writing. LoadDataFile calls afterLoad after reading to rebuild the
 * Color fields, which XmlIgnore keeps out of the file. Values set only in the string fields are
 * overwritten from the Color fields on save.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace ValvoRa
{
    [Serializable]
    public class clsConfigDataGraph
    {
        /// <summary>
        /// Returns null on any failure, including a missing file or XML that does not fit the
        /// class. Elements missing from the file keep their field initializer values.
        /// </summary>
        public static clsConfigDataGraph LoadDataFile(string sFileName)
        {
            try
            {
                XmlSerializer reader = new XmlSerializer(typeof(clsConfigDataGraph));
                using (System.IO.FileStream fs = new System.IO.FileStream(sFileName, System.IO.FileMode.Open))
                {
                clsConfigDataGraph UC = (clsConfigDataGraph)reader.Deserialize(fs);
                fs.Close();
                UC.afterLoad();

                return UC;
                }
            }
            catch (Exception) //Because of deleted entrys from Data File leads to error
            {
                return null;
            }
        }

        /// <summary>
        /// Returns false on any exception. StreamWriter overwrites a file that already exists at
        /// the path.
        /// </summary>
        public bool SaveDataFile(string sFileName)
        {
            try
            {
                beforeSave();
                XmlSerializer writer = new XmlSerializer(typeof(clsConfigDataGraph));
                using (System.IO.StreamWriter file = new System.IO.StreamWriter(sFileName))
                {
                writer.Serialize(file, this);
                file.Close();
                }
                return true;
            }
            catch (Exception Ex)
            {
                return false;
            }
        }

        // generate strings from colors
        private void beforeSave()
        {
            try
            {
                ColorL1 = System.Drawing.ColorTranslator.ToHtml(clColorL1);
                ColorL2 = System.Drawing.ColorTranslator.ToHtml(clColorL2);
                ColorL3 = System.Drawing.ColorTranslator.ToHtml(clColorL3);
            }
            catch { }
        }

        // generate colors from strings
        private void afterLoad()
        {
            // use default or generate from string
            if (string.IsNullOrEmpty(ColorL1))
            {
                clColorL1 = Color.Green;
            }
            else
            {
                clColorL1 = stringToColor(ColorL1);
            }
            if (string.IsNullOrEmpty(ColorL2))
            {
                clColorL2 = Color.Orange;
            }
            else
            {
                clColorL2 = stringToColor(ColorL2);
            }
            if (string.IsNullOrEmpty(ColorL3))
            {
                clColorL3 = Color.Red;
            }
            else
            {
                clColorL3 = stringToColor(ColorL3);
            }
        }

        /// <summary>
        /// Text that FromHtml cannot parse becomes Pink instead of failing the load; empty text
        /// becomes Transparent.
        /// </summary>
        private Color stringToColor(string tmpSoll)
        {
            try
            {
                // wenn nix drin dann transparent
                if (string.IsNullOrEmpty(tmpSoll))
                {
                    return Color.Transparent;
                }
                return ColorTranslator.FromHtml(tmpSoll);
            }
            catch
            {
                return Color.Pink;
            }
        }

        /// <summary>
        /// LevelL1 and LevelL2 are stored and loaded as they are; this class checks neither their
        /// order nor their range.
        /// </summary>
        public double LevelL1 = 2.0;
        public double LevelL2 = 12.0;
        public string ColorL1 = "Green";
        public string ColorL2 = "Orange";
        public string ColorL3 = "Red";

        /// <summary>
        /// Runtime-only colours that afterLoad rebuilds from the strings; the initializers only
        /// hold until then.
        /// </summary>
        [XmlIgnore]
        public Color clColorL1 = Color.Green;
        [XmlIgnore]
        public Color clColorL2 = Color.Orange;
        [XmlIgnore]
        public Color clColorL3 = Color.Red;
    }
}
