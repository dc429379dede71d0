/*
 * Stand-in for GSUnmanagedWrap.MyGSNativeWrapper, the wrapper of the native report parser (outside
 * native code that is not here). It holds only the four members ValvoRa calls and does the work
 * with the project's own clsProtocolParser: in a report, the line that starts with "Version" is the
 * state text, the hex lines after it are the protocol, each ending in 2 checksum characters.
 * Its encodings are its own:
 * - interval item f5 nn: nn indexes IntervalSeconds below;
 * - date item f5 ef yy mm dd hh mi: the date 20yy-mm-dd hh:mi;
 * - value item: the counts of one interval; dose rate (uSv/h) = counts per minute / 150.
 * ParseReport(report, false) writes the table Date;Time;Dose;DoseRate;Comment: a row per value
 * item, one interval after the one before, counted from the last date item, with the interval's
 * dose (uSv) and its dose rate (uSv/h); a comment row for each date ("Absolute Start"), abort
 * ("Manual end") and overflow ("Overflow") item.
 * ParseReport(report, true) writes the serial number of the state line, then a line per protocol
 * item: type, raw data, value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using VelvaVo;
using ItemType = VelvaVo.clsProtocolParserItem.eProtocolParserItemType;

namespace GSUnmanagedWrap
{
    public class MyGSNativeWrapper
    {
        private static readonly int[] IntervalSeconds = { 10, 30, 60, 120, 300, 600, 1800, 3600, 7200, 43200, 86400, 259200, 604800 };
        private const double CountsPerMinuteAtOneMicroSievertPerHour = 150.0;

        private int rowCount;
        private int intervalSeconds;

        public void PreCheckReport(string report)
        {
            List<clsProtocolParserItem> items = Parse(report, out string state);
            rowCount = items.Count(item => item.Type == ItemType.valuedata);
            clsProtocolParserItem interval = items.LastOrDefault(item => item.Type == ItemType.interval);
            intervalSeconds = interval == null ? 0 : Seconds(interval);
        }

        public int GetRowCount()
        {
            return rowCount;
        }

        public int GetInterval()
        {
            return intervalSeconds;
        }

        public string ParseReport(string report, bool protocol)
        {
            List<clsProtocolParserItem> items = Parse(report, out string state);
            StringBuilder text = new StringBuilder();
            if (protocol)
            {
                string[] parts = state.Split(' ');
                text.Append("SerialNumber;").Append(parts.Length < 3 ? "" : parts[parts.Length < 7 ? 2 : 3]).Append("\r\n");
                text.Append("Type;RawData;Value\r\n");
                foreach (clsProtocolParserItem item in items)
                    text.Append(item.Type).Append(';').Append(item.RawData).Append(';').Append(item.Type == ItemType.valuedata ? item.Value.ToString() : "").Append("\r\n");
                return text.ToString();
            }

            text.Append("Date;Time;Dose;DoseRate;Comment\r\n");
            DateTime time = DateTime.MinValue;
            int seconds = 0;
            foreach (clsProtocolParserItem item in items)
            {
                switch (item.Type)
                {
                    case ItemType.date:
                        time = new DateTime(2000 + Byte(item, 2), Byte(item, 3), Byte(item, 4), Byte(item, 5), Byte(item, 6), 0);
                        Row(text, time, "", "", "Absolute Start");
                        break;
                    case ItemType.interval:
                        seconds = Seconds(item);
                        break;
                    case ItemType.abort:
                        Row(text, time, "", "", "Manual end");
                        break;
                    case ItemType.overflow:
                        Row(text, time, "", "", "Overflow");
                        break;
                    case ItemType.valuedata:
                        time = time.AddSeconds(seconds);
                        double rate = seconds == 0 ? 0 : item.Value * 60.0 / seconds / CountsPerMinuteAtOneMicroSievertPerHour;
                        Row(text, time, Number(rate * seconds / 3600), Number(rate), "");
                        break;
                }
            }
            return text.ToString();
        }

        private static List<clsProtocolParserItem> Parse(string report, out string state)
        {
            List<string> lines = new List<string>();
            state = "";
            foreach (string line in report.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(line => line.Trim()))
            {
                if (state.Length == 0)
                {
                    if (line.StartsWith("Version", StringComparison.OrdinalIgnoreCase)) lines.Add(state = line);
                    continue;
                }
                if (line.Length < 3 || !line.All(Uri.IsHexDigit)) break;
                lines.Add(line);
            }
            clsProtocolParser parser = new clsProtocolParser();
            if (!parser.ParseStringArray(lines.ToArray(), state)) return new List<clsProtocolParserItem>();
            return parser.myItems.Cast<clsProtocolParserItem>().ToList();
        }

        private static int Byte(clsProtocolParserItem item, int index)
        {
            return clsProtocolParser.HexToInteger(item.RawData.Substring(index * 2, 2));
        }

        private static int Seconds(clsProtocolParserItem item)
        {
            int index = Byte(item, 1);
            return index < IntervalSeconds.Length ? IntervalSeconds[index] : 0;
        }

        private static string Number(double value)
        {
            return value.ToString("0.000", CultureInfo.InvariantCulture);
        }

        private static void Row(StringBuilder text, DateTime time, string dose, string rate, string comment)
        {
            text.Append(time.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture)).Append(';').Append(time.ToString("HH:mm:ss", CultureInfo.InvariantCulture))
                .Append(';').Append(dose).Append(';').Append(rate).Append(';').Append(comment).Append("\r\n");
        }
    }
}
