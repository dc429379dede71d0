/*
 * Covers the VelvaVo library at three levels: the protocol parser on fixed hex strings, the serial
 * channel against a pseudo-terminal pair made by socat, and the port scan against meters and by-id
 * links. The parser tests need no hardware. Each ChannelTests instance starts its own socat pair,
 * opens the far end to play the meter and builds a type-4 channel on the near end; Dispose closes
 * both and stops socat. The library tests rely on Helpers.StartMeter and Helpers.ById to create
 * devices for the scan.
 */
using System;
using System.Collections;
using System.IO;
using System.IO.Ports;
using System.Linq;
using VelvaVo;
using Xunit;

namespace VelsaVik.Tests
{
    public class ProtocolParserTests
    {
        // date (f5ef + 5 bytes), interval (f5 + byte), ignore (f8 + count incl. itself), overflow (fa),
        // abort (f5ee + 2 bytes), values (5 bits exponent, 11 bits mantissa)
        private const string Protocol = "f5ef0c0607080a" + "f50a" + "f803aabb" + "0005" + "0805" + "fa" + "f5ee0102" + "e7ff";

        private static string[] Parse(string protocol, string state)
        {
            clsProtocolParser parser = new clsProtocolParser();
            Assert.True(parser.ParseString(protocol, state));
            // Value items become their number and all others their type name, so one array shows
            // both the item order and the decoded values.
            return parser.myItems.Cast<clsProtocolParserItem>().Select(i => i.Type == clsProtocolParserItem.eProtocolParserItemType.valuedata ? i.Value.ToString() : i.Type.ToString()).ToArray();
        }

        [Fact]
        public void ParsesEveryItemTypeAndCapsLargeValues()
        {
            // Upper-case hex parses like lower case; 0805 decodes to 10 as exponent 1 and mantissa
            // 5, that is 5 times 2, and the last value is capped at 1879048192.
            Assert.Equal(new[] { "date", "interval", "ignore", "5", "10", "overflow", "abort", "1879048192" }, Parse(Protocol.ToUpper(), ""));
        }

        [Fact]
        public void StatePointerLimitsParsing()
        {
            // pointer 0x0b bytes = 22 chars: date, interval, ignore; the 4th field of a 6-part state
            Assert.Equal(new[] { "date", "interval", "ignore" }, Parse(Protocol, "Version 7.02 000123 000b 01.01.26 12:00"));
            // the 5th field of a 7-part state
            Assert.Equal(new[] { "date", "interval", "ignore", "5" }, Parse(Protocol, "Version 7.03 x 000123 000f 01.01.26 12:00"));
            // a state that is no Version line does not limit
            Assert.Equal(8, Parse(Protocol, "Status 7.02 000123 000b 01.01.26 12:00").Length);
        }

        [Fact]
        public void StringArraySkipsFirstLineAndCutsChecksums()
        {
            clsProtocolParser parser = new clsProtocolParser();
            // The first line is skipped and the last byte of each further line is cut as its
            // checksum, leaving 0005, 0805 and fa: three items.
            Assert.True(parser.ParseStringArray(new[] { "header", "00050805c1", "fa7e" }, ""));
            Assert.Equal(3, parser.myItems.Count);
            // A single hex digit is not a whole byte and fails.
            Assert.False(parser.ParseString("0", ""));
        }

        [Fact]
        public void DebugToFileWritesTheListing()
        {
            clsProtocolParser parser = new clsProtocolParser();
            parser.ParseString("0005fa", "");
            string file = Path.GetTempFileName();
            Assert.True(parser.DebugToFile(file, "test"));
            // The listing holds the title, a blank line, the hex input, a blank line, then one
            // line per item with its value or type and its source bytes, each ending in CRLF.
            Assert.Equal("test\r\n\r\n0005fa\r\n\r\n5  (0005)\r\noverflow  (fa)\r\n", File.ReadAllText(file));
            // A path below a file cannot be created; the write reports false instead of throwing.
            Assert.False(parser.DebugToFile(Path.Combine(file, "no", "dir")));
        }

        [Fact]
        public void CompareAcceptsUpToFivePercent()
        {
            clsProtocolParser a = new clsProtocolParser(), b = new clsProtocolParser();
            a.ParseString("0064", "");           // 100
            b.ParseString("0069", "");           // 105
            // Variance is the other value minus this one as a percentage of this one: (105 - 100)
            // / 100 * 100 = 5, and the other way (100 - 105) / 105 * 100 ≈ -4.76; 106 gives 6 and
            // is over the 5 % limit.
            Assert.True(a.Compare(b, out double variance));
            Assert.Equal(5.0, variance, 6);
            Assert.True(b.Compare(a, out variance));
            Assert.Equal(-100.0 / 105 * 5, variance, 6);
            b.ParseString("006a", "");           // 106
            Assert.False(a.Compare(b, out variance));
            Assert.True(a.Compare(a, out variance));
            Assert.Equal(0.0, variance);
        }
    }

    public class ChannelTests : IDisposable
    {
        // a pty pair: the channel opens one end, the test plays the meter at the other
        private static readonly string Near = Path.GetTempFileName(), Far = Near + ".far";
        private readonly System.Diagnostics.Process pair = Helpers.Start("socat", "pty,raw,echo=0,link=" + Near + " pty,raw,echo=0,link=" + Far);
        private readonly SerialPort far = new SerialPort(Far);
        private readonly VelvaVoChannel channel;

        public ChannelTests()
        {
            // socat creates the links on its own schedule, so the far one is awaited before it is
            // opened.
            Helpers.WaitFor(() => File.Exists(Far), 5000);
            far.Open();
            // Type 4 gives the channel a TimeoutMax of 120, as the first test checks.
            channel = new VelvaVoChannel(new VelvaVoScanResultItem { CommPortName = Near, GS_TypeNr = 4 });
        }

        public void Dispose()
        {
            channel.ClosePort();
            channel.Dispose();
            far.Close();
            Helpers.Stop(pair);
        }

        private string FarReads(int length)
        {
            string text = "";
            // Gathers what arrives until at least length characters are in or three seconds pass,
            // so a shorter string comes back on timeout.
            Helpers.WaitFor(() => (text += far.ReadExisting()).Length >= length, 3000);
            return text;
        }

        [Fact]
        public void OpensOnlyKnownTypes()
        {
            Assert.Equal(120, channel.TimeoutMax);
            VelvaVoChannel unknown = new VelvaVoChannel(new VelvaVoScanResultItem { CommPortName = Near, GS_TypeNr = 5 });
            // Type 5 is not a known meter type, so OpenPort refuses it.
            Assert.False(unknown.OpenPort());
            unknown.Dispose();
            Assert.False(channel.SendCommand("R", false));    // not open yet
            Assert.True(channel.OpenPort());
            Assert.False(channel.SendCommand("", false));
        }

        [Fact]
        public void OnlineModeHandsOnTheLastCompleteReading()
        {
            channel.IsOnlineMode = true;
            Assert.True(channel.OpenPort());
            Assert.True(channel.SendCommand("R", false));
            Assert.Equal("R", FarReads(1));
            // Two complete lines arrive in one write; only the later one is handed on.
            far.Write("0,100 uSv/h\r\n0,200 uSv/h\r\n");
            Assert.True(Helpers.WaitFor(() => channel.IsOnlineResult, 3000));
            Assert.Equal("0,200 uSv/h", channel.GetResultOnlineText());
            // Reading the result clears the flag.
            Assert.False(channel.IsOnlineResult);
            // The unfinished "0,4" is held back, so only the complete line before it counts.
            far.Write("0,300 uSv/h\r\n0,4");
            Assert.True(Helpers.WaitFor(() => channel.IsOnlineResult, 3000));
            Assert.Equal("0,300 uSv/h", channel.GetResultOnlineText());
            far.Write("00 uSv/h\r\nno reading\r\n");
            // This write completes the held line but ends with a line that is no reading, and no
            // result is flagged.
            Assert.False(Helpers.WaitFor(() => channel.IsOnlineResult, 1000));
            channel.IsOnlineMode = false;
            // Leaving online mode empties the text.
            Assert.Equal("", channel.GetResultOnlineText());
        }

        [Fact]
        public void RequestGetsItsAnswerOrTimesOut()
        {
            Assert.True(channel.OpenPort());
            // True as the second argument waits for an answer, and the channel shows as
            // communicating while it waits.
            Assert.True(channel.SendCommand("SV", true));
            Assert.True(channel.IsCommunicating);
            Assert.Equal("SV", FarReads(2));
            far.Write("Version 7.03\r\n 000123 \r\n");
            Assert.True(Helpers.WaitFor(() => channel.IsResult, 5000));
            // Answer lines are trimmed, so the padded serial number comes back bare.
            Assert.Equal(new[] { "Version 7.03", "000123" }, channel.GetResultTextArray());

            Assert.True(Helpers.WaitFor(() => !channel.IsCommunicating, 3000));
            // A short TimeoutMax makes the unanswered S time out within the three-second wait.
            channel.TimeoutMax = 5;
            Assert.True(channel.SendCommand("S", true));
            Assert.True(Helpers.WaitFor(() => channel.IsTimeout, 3000));
            Assert.False(channel.IsResult);
            Assert.Empty(channel.GetResultTextArray());

            // the meter is unplugged while the channel waits for its answer: a timeout, the process goes on
            Assert.True(Helpers.WaitFor(() => !channel.IsCommunicating, 3000));
            channel.TimeoutMax = 120;
            Assert.True(channel.SendCommand("S", true));
            Assert.Equal("S", FarReads(1));
            Helpers.Stop(pair);
            // Stopping socat takes the far end away mid-request, and the channel still ends in a
            // timeout.
            Assert.True(Helpers.WaitFor(() => channel.IsTimeout, 3000));
        }
    }

    public class VelvaVoLibTests
    {
        [Fact]
        public void FindsTheMeterAndOpensItsChannel()
        {
            VelvaVoLib lib = new VelvaVoLib();
            System.Diagnostics.Process meter = Helpers.StartMeter(3);
            try
            {
                // The scan finds the started type-3 meter through its by-id link and reports
                // success.
                Assert.True(lib.ScanComPorts(true));
                Assert.Equal(1, lib.ScanResultCount);
                VelvaVoScanResultItem item = lib.GetScanResultItem(0);
                Assert.Equal(3, item.GS_TypeNr);
                Assert.StartsWith(Helpers.ById + "/usb-VelsaVik_T3_", item.CommPortName);
                // An index past the results gives null.
                Assert.Null(lib.GetScanResultItem(1));
                Assert.True(lib.CheckUsbDriverVersion(true));
                // A port the scan did not find gets no channel.
                Assert.Null(lib.CreateCommunicatorChannel("/dev/ttyS0"));
                VelvaVoChannel channel = lib.CreateCommunicatorChannel(item.CommPortName);
                // Type-3 channels get a TimeoutMax of 180, against 120 for type 4.
                Assert.Equal(180, channel.TimeoutMax);
                Assert.True(channel.OpenPort());
                channel.ClosePort();
                channel.Dispose();
            }
            finally
            {
                Helpers.Stop(meter);
            }
            // Once the meter is stopped the scan finds nothing and returns false, and the driver
            // check fails as well.
            Assert.False(lib.ScanComPorts(false));
            Assert.Equal(0, lib.ScanResultCount);
            Assert.False(lib.CheckUsbDriverVersion(true));
        }

        [Fact]
        public void OtherVelsaVikEntriesHaveTypeZeroAndNoDeviceNode()
        {
            Directory.CreateDirectory(Helpers.ById);
            string link = Helpers.ById + "/usb-VelsaVik_T9_000001-if00-port0";
            // A link for the unknown type T9 that points at a missing node: the scan still lists
            // it with type 0, and the driver check fails.
            Helpers.Start("ln", "-sf /dev/no-such-tty " + link).WaitForExit();
            try
            {
                VelvaVoLib lib = new VelvaVoLib();
                Assert.True(lib.ScanComPorts(false));
                Assert.Equal(0, lib.GetScanResultItem(0).GS_TypeNr);
                Assert.False(lib.CheckUsbDriverVersion(true));
            }
            finally
            {
                File.Delete(link);
            }
        }

        [Fact]
        public void SeesAnotherVelsaVikProgramAndNoOldWindows()
        {
            // At first neither an old Windows nor another VelsaVik program is found.
            Assert.False(new VelvaVoLib().IsWin7OrOlder());
            Assert.False(VelvaVoLib.CheckMultiLoadProgramms());
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "vvmulti")).FullName;
            // A copy of sleep named DrabeTix runs for thirty seconds under that name, and the
            // check must report it while it runs.
            File.Copy("/bin/sleep", Path.Combine(dir, "DrabeTix"), true);
            System.Diagnostics.Process other = Helpers.Start(Path.Combine(dir, "DrabeTix"), "30");
            try
            {
                Assert.True(VelvaVoLib.CheckMultiLoadProgramms());
            }
            finally
            {
                other.Kill();
            }
        }
    }
}
