/*
 * Holds configuration values persisted as XML through XmlSerializer. LoadDataFile deserializes a
 * file into a new instance; when its stored VersionNr differs from CurrentVersion, it stamps the
 * current version and rewrites the file at once. Any exception while loading yields null.
 * SaveDataFile writes the instance back and reports success as a bool, and Init resets the fields
 * to their defaults.
 */
using System;
using System.Xml.Serialization;

namespace ValvoRa
{
    [Serializable]
    public class clsConfigData
    {
        public int ReadTestStartDate = 1;
        /// <summary>
        /// XmlSerializer does not write constants, so only VersionNr records the file's version.
        /// </summary>
        public const int CurrentVersion = 1;
        public int VersionNr;

        public static clsConfigData LoadDataFile(string sFileName)
        {
            try
            {
                // try to load data from existing file
                XmlSerializer reader = new XmlSerializer(typeof(clsConfigData));
                clsConfigData UC;
                using (System.IO.FileStream fs = new System.IO.FileStream(sFileName, System.IO.FileMode.Open))
                {
                UC = (clsConfigData)reader.Deserialize(fs);
                fs.Close();
                }
                // Check version
                if (UC != null && UC.VersionNr != CurrentVersion)
                {
                    UC.VersionNr = CurrentVersion;
                    UC.SaveDataFile(sFileName);
                }
                return UC;
            }
            catch (Exception Ex) //Because of deleted entrys from Data File leads to error
            {
                return null;
            }
        }

        public bool SaveDataFile(string sFileName)
        {
            try
            {
                XmlSerializer writer = new XmlSerializer(typeof(clsConfigData));
                // StreamWriter creates the file or overwrites its existing content.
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

        public bool Init()
        {
            try
            {
                VersionNr = CurrentVersion;
                ReadTestStartDate = 1;
                return true;
            }
            catch (Exception Ex)
            {
                return false;
            }
        }
    }
}
