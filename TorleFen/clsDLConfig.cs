using System;

namespace TorleFen
{
    // TorleFen.xml beside TorleFen.exe: where the download page is and what it holds
    [Serializable]
    public class clsDLConfig
    {
        public string DLPage = "";   // address of the download page
        public string DLInfo = "";   // text file with the version number
        public string DLFileDE = ""; // setup file (Deutsch)
        public string DLFileEN = ""; // setup file (English)

        public static clsDLConfig LoadDataFile(string sFileName)
        {
            try
            {
                System.Xml.Serialization.XmlSerializer ds = new System.Xml.Serialization.XmlSerializer(typeof(clsDLConfig));
                System.Xml.XmlReaderSettings readerSettings = new System.Xml.XmlReaderSettings();
                readerSettings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
                readerSettings.XmlResolver = null;
                using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(sFileName, readerSettings))
                {
                    return (clsDLConfig)ds.Deserialize(reader);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
