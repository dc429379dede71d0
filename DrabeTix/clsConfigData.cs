/*
 * Holds the display settings: two dose-rate and dose thresholds, a graph count, and foreground and
 * background colors for three levels, and persists them as XML. Each color is kept twice. The
 * string fields are the form that gets serialized, and the Color fields marked XmlIgnore are the
 * form the code works with. LoadDataFile deserializes the file and then rebuilds the Color fields
 * from the strings. SaveDataFile does the reverse: it rewrites the strings from the Color fields
 * before serializing, so the two forms stay in step across a save and load cycle.
 */
using System;
using System.Drawing;

namespace DrabeTix
{
	[Serializable]
	public class clsConfigData
	{
        public int ShowDose;

        /// <summary>
        /// XmlSerializer builds the object through the default constructor, so any threshold
        /// missing from the file keeps the initializer value set here.
        /// </summary>
        public double DoserateL1 = 2.2;
        public double DoserateL2 = 11.8;

        public double DoseL1 = 10;
        public double DoseL2 = 20;

        public int CountInGraph = 10;

        /// <summary>
        /// Only these strings reach the XML. Saving overwrites them from the matching cl* fields,
        /// so a change made only to a string here does not survive a save.
        /// </summary>
        public string ForeColorL1 = "Green";
        public string BackColorL1 = "White";

        public string ForeColorL2 = "Orange";
        public string BackColorL2 = "White";

        public string ForeColorL3 = "White";
        public string BackColorL3 = "Red";


        /// <summary>
        /// Not written to the file. After a load, these fields are rebuilt from the strings above.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public System.Drawing.Color clForeColorL1 = System.Drawing.Color.Green;

        [System.Xml.Serialization.XmlIgnore]
        public System.Drawing.Color clBackColorL1 = System.Drawing.Color.Transparent;

        [System.Xml.Serialization.XmlIgnore]
        public System.Drawing.Color clForeColorL2 = System.Drawing.Color.Orange;

        [System.Xml.Serialization.XmlIgnore]
        public System.Drawing.Color clBackColorL2 = System.Drawing.Color.Transparent;

        [System.Xml.Serialization.XmlIgnore]
        public System.Drawing.Color clForeColorL3 = System.Drawing.Color.White;

        [System.Xml.Serialization.XmlIgnore]
        public System.Drawing.Color clBackColorL3 = System.Drawing.Color.Red;



		public static clsConfigData LoadDataFile(string sFileName)
		{
			try
			{
				System.Xml.Serialization.XmlSerializer	ds = new System.Xml.Serialization.XmlSerializer(typeof(clsConfigData));
				using (System.IO.FileStream			openFileStream = new System.IO.FileStream(sFileName, System.IO.FileMode.Open))
				{
				System.Xml.XmlReaderSettings		readerSettings = new System.Xml.XmlReaderSettings();
				// DTDs are refused and no resolver is set, so reading the file cannot pull in
				// external resources.
				readerSettings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
				readerSettings.XmlResolver = null;
				clsConfigData							myData = (clsConfigData)ds.Deserialize(System.Xml.XmlReader.Create(openFileStream, readerSettings));
				openFileStream.Close();
                // Needed because the Color fields are not in the XML. Without this call they would
                // keep their initializer values whatever the file says.
                myData.ConvertStrings2Colors();

				return myData;
				}
			}
			catch (Exception)
			{
				// Any failure, such as a missing file, malformed XML or a type mismatch, yields
				// null rather than an exception, so callers must check the result.
				return null;
			}
		}
	
		public bool SaveDataFile(string sFileName)
		{
			try
			{
                // Runs first so the serialized strings match the current Color fields.
                ConvertColors2Strings();
				System.Xml.Serialization.XmlSerializer	ds = new System.Xml.Serialization.XmlSerializer(typeof(clsConfigData));
				using (System.IO.StreamWriter		sw = new System.IO.StreamWriter(sFileName))
				{
				ds.Serialize(sw, this);
				sw.Close(); 
				}

				return true;
			}
			catch (Exception)
			{
				// By this point the string fields may already have been updated, even though the
				// write failed.
				return false;
			}
		}




        /// <summary>
        /// ToHtml returns a known name such as "Green" for named colors and a "#RRGGBB" form
        /// otherwise. An exception is swallowed and leaves the remaining strings unchanged.
        /// </summary>
        private void ConvertColors2Strings()
        {
            try
            {
                ForeColorL1 = System.Drawing.ColorTranslator.ToHtml(clForeColorL1);
                BackColorL1 = System.Drawing.ColorTranslator.ToHtml(clBackColorL1);

                ForeColorL2 = System.Drawing.ColorTranslator.ToHtml(clForeColorL2);
                BackColorL2 = System.Drawing.ColorTranslator.ToHtml(clBackColorL2);

                ForeColorL3 = System.Drawing.ColorTranslator.ToHtml(clForeColorL3);
                BackColorL3 = System.Drawing.ColorTranslator.ToHtml(clBackColorL3);
          

            }
            catch
            {
            }
        }


        private void ConvertStrings2Colors()
        {
            // An empty or missing string falls back to a fixed color for each slot. For the L1 and
            // L2 backgrounds that fallback is White.
            if (string.IsNullOrEmpty(ForeColorL1))
            {
                clForeColorL1 = System.Drawing.Color.Green;
            }
            else
            {
                clForeColorL1 = ConvertStrings2ColorsINTERNAL(ForeColorL1);
            }

            if (string.IsNullOrEmpty(BackColorL1))
            {
                clBackColorL1 = System.Drawing.Color.White;
            }
            else
            {
                clBackColorL1 = ConvertStrings2ColorsINTERNAL(BackColorL1);
            }


            if (string.IsNullOrEmpty(ForeColorL2))
            {
                clForeColorL2 = System.Drawing.Color.Orange;
            }
            else
            {
                clForeColorL2 = ConvertStrings2ColorsINTERNAL(ForeColorL2);
            }

            if (string.IsNullOrEmpty(BackColorL2))
            {
                clBackColorL2 = System.Drawing.Color.White;
            }
            else
            {
                clBackColorL2 = ConvertStrings2ColorsINTERNAL(BackColorL2);
            }


            if (string.IsNullOrEmpty(ForeColorL3))
            {
                clForeColorL3 = System.Drawing.Color.White;
            }
            else
            {
                clForeColorL3 = ConvertStrings2ColorsINTERNAL(ForeColorL3);
            }

            if (string.IsNullOrEmpty(BackColorL3))
            {
                clBackColorL3 = System.Drawing.Color.Red;
            }
            else
            {
                clBackColorL3 = ConvertStrings2ColorsINTERNAL(BackColorL3);
            }

              


        }


        /// <summary>
        /// FromHtml accepts both names and hex forms, for example "#FF8000" becomes orange. Text it
        /// cannot parse returns Pink instead of throwing, so one bad entry does not make
        /// LoadDataFile return null.
        /// </summary>
        private System.Drawing.Color ConvertStrings2ColorsINTERNAL(string sColorName)
        {
            try
            {
                if (string.IsNullOrEmpty(sColorName))
                {
                    return System.Drawing.Color.Transparent;
                }



                return System.Drawing.ColorTranslator.FromHtml(sColorName);
         

            }
            catch
            {
                return System.Drawing.Color.Pink;
            }
        }




	}
}
