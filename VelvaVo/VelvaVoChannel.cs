/*
 * Runs a serial link to a device through a background thread that advances a small state machine
 * about every 50 ms. SendCommand only hands a command to the thread. The thread writes the command
 * one character at a time, or the rest at once in fast mode, with a pause between writes. If an
 * answer is wanted, it then collects incoming text until the line stays quiet or a timeout passes.
 * Callers poll IsCommunicating, IsResult and IsTimeout, then read the reply lines through
 * GetResultTextArray. The expected order is: construct (which starts the thread), OpenPort,
 * SendCommand, poll, and Dispose (which stops the thread and closes the port).
 */
using System;
using System.IO.Ports;
using System.Management;
using System.Threading;

namespace VelvaVo
{
    public class VelvaVoChannel
    {
        /// <summary>
        /// Worker states, visited in this cycle: ReadyToSend, then SendString for commands longer
        /// than one character, then WaitForAnswer, then ReceiveAnswer alternating with
        /// AdditionalWaitAfterAnswer, then LockBetweenCommands and back to ReadyToSend. Commands
        /// that need no answer skip straight to LockBetweenCommands. The worker switch has no
        /// branch for undefined, so nothing happens in that state until OpenPort sets ReadyToSend.
        /// </summary>
        public enum eGSCommState
        {
            undefined,
            ReadyToSend,
            SendString,
            WaitForAnswer,
            ReceiveAnswer,
            AdditionalWaitAfterAnswer,
            LockBetweenCommands
        }

        /// <summary>
        /// When true, the idle ReadyToSend state also reads unsolicited lines from the port and
        /// extracts values for GetResultOnlineText; when false, that method returns an empty
        /// string.
        /// </summary>
        public bool IsOnlineMode;

        /// <summary>
        /// Expected range is 1 to 4. It selects the baud rate in OpenPort and the timing values in
        /// the constructor, and OpenPort refuses any other value.
        /// </summary>
        public int GS_TypeNr;
        /// <summary>
        /// Counted in worker passes of roughly 50 ms each; for example, 60 passes of WaitForAnswer
        /// without any incoming data, about 3 s, set IsTimeout.
        /// </summary>
        public int TimeoutMax;
        /// <summary>
        /// Number of further empty reads, after the first empty one, that must pass before a
        /// received answer counts as complete.
        /// </summary>
        public int AdditionalWaitingTime;
        /// <summary>
        /// Passes the worker waits between two written characters and again after every finished
        /// command before it accepts the next one.
        /// </summary>
        public int MinimumTimeBetweenCommands;

        #region Private-Member
        /// <summary>
        /// Created once and reused, so OpenPort can close and reconfigure the same port object.
        /// </summary>
        private readonly SerialPort mSerialPort = new SerialPort();

        /// <summary>
        /// Set by Dispose and checked at the end of each loop pass, so the worker exits within one
        /// pass after it is set.
        /// </summary>
        private bool myTerminateThread;
        private Thread myThread;
        private readonly object mSendLock = new object();
        /// <summary>
        /// Chosen per command by SendCommand; decides whether the worker goes to WaitForAnswer or
        /// straight to LockBetweenCommands after the last character.
        /// </summary>
        private bool mINTERNAL_WaitForAnswer;
        /// <summary>
        /// Filled by SendCommand and consumed by the worker from the front; a non-empty value means
        /// a command is waiting or still being written.
        /// </summary>
        private string sINTERNAL_SendBuffer = "";
        /// <summary>
        /// Cleared when a new command starts and appended to as reply text arrives; in online mode
        /// it also holds an unfinished line between passes.
        /// </summary>
        private string sINTERNAL_ReceiveBuffer = "";
        /// <summary>
        /// Newest online line that contained Sv or rem together with a comma.
        /// </summary>
        private string sINTERNAL_OnlineValue = "";
        private bool bIsResult;
        private bool bIsOnlineResult;
        private bool bIsTimeout;
        private bool bIsCommunicating;
        
        private eGSCommState myCommState;

        /// <summary>
        /// Pass counter shared by the character pauses, the quiet period after an answer and the
        /// lock between commands.
        /// </summary>
        private int mWaitingCounter;
        /// <summary>
        /// Passes spent in WaitForAnswer without data; compared with TimeoutMax.
        /// </summary>
        private int mTimeoutCounter;

        /// <summary>
        /// When set, after the first character and one pause, SendString writes all remaining
        /// characters in a single write.
        /// </summary>
        private bool mIsFastSend;
        private bool mFirstCharWasSended;

        #endregion

        #region Public-Members
        public string CommPortName = "";

        public bool IsResult
        {
            get { return bIsResult; }
        }

        public bool IsOnlineResult
        {
            get { return bIsOnlineResult; }
        }

        public bool IsTimeout
        {
            get { return bIsTimeout; }
        }

        public bool IsCommunicating
        {
            get { return bIsCommunicating; }
        }

        /// <summary>
        /// Grows while a reply arrives, so callers can watch progress before IsResult is set.
        /// </summary>
        public int ReceivedCharsCount
        {
            get { return sINTERNAL_ReceiveBuffer.Length; }
        }
        #endregion


        public VelvaVoChannel()
        {
            InitMyThread();
        }

        /// <summary>
        /// Copies the port name and type from the scan result and sets the timings per type. For
        /// example, type 3 gets TimeoutMax 180 (about 9 s), AdditionalWaitingTime 4 and
        /// MinimumTimeBetweenCommands 12. A type outside 1 to 4 leaves all three at 0.
        /// </summary>
        public VelvaVoChannel(VelvaVoScanResultItem tmpGS_at_Commport)
        {
            CommPortName = tmpGS_at_Commport.CommPortName;
            GS_TypeNr = tmpGS_at_Commport.GS_TypeNr;
            switch (GS_TypeNr)
            {
                case 1:
                    TimeoutMax = 60;
                    AdditionalWaitingTime = 10;
                    MinimumTimeBetweenCommands = 12;
                    break;
                case 2:
                    TimeoutMax = 60;
                    AdditionalWaitingTime = 10;
                    MinimumTimeBetweenCommands = 12;
                    break;
                case 3:
                    TimeoutMax = 180;
                    AdditionalWaitingTime = 4;
                    MinimumTimeBetweenCommands = 12;
                    break;
                case 4:
                    TimeoutMax = 120;
                    AdditionalWaitingTime = 4;
                    MinimumTimeBetweenCommands = 12;
                    break;
            }
            // The thread starts before any port is open; while the port is closed it only sleeps
            // and resets its counters.
            InitMyThread();
        }

        private void InitMyThread()
        {
            myTerminateThread = false;
            myThread = new Thread(MyThreadHandler);
            myThread.Start();
        }

        /// <summary>
        /// Join waits for the worker's current pass and sleep to end, so the port is closed only
        /// after the thread no longer touches it.
        /// </summary>
        public void Dispose()
        {
            myTerminateThread = true;
            myThread.Join();
            ClosePort();
        }

        /// <summary>
        /// Returns false for an empty port name, a type outside 1 to 4, or any exception while
        /// opening (for example, a port that is already in use). Success leaves the worker in
        /// ReadyToSend.
        /// </summary>
        public bool OpenPort()
        {
            try
            {
                if (String.IsNullOrEmpty(CommPortName)) return false;
                if (GS_TypeNr < 1 || GS_TypeNr > 4) return false;

                //-----------------
                // close port
                //-----------------
                if (mSerialPort.IsOpen) mSerialPort.Close();

                //-----------------
                // setup port
                //-----------------
                switch (GS_TypeNr)
                {
                    case 1: mSerialPort.BaudRate = 2400; break;
                    case 2: mSerialPort.BaudRate = 2400; break;
                    case 3: mSerialPort.BaudRate = 9600; break;
                    case 4: mSerialPort.BaudRate = 460800; break;
                    default: return false;
                }

                // Every type uses 7 data bits, even parity and one stop bit with no handshake;
                // only the baud rate differs between types.
                mSerialPort.DataBits = 7;
                mSerialPort.StopBits = StopBits.One;
                mSerialPort.Parity = Parity.Even;
                mSerialPort.Handshake = Handshake.None;
                mSerialPort.PortName = CommPortName;
                mSerialPort.DtrEnable = true;
                mSerialPort.RtsEnable = true;

                // Clears flags left over from an earlier session, so callers do not see a stale
                // result after reopening.
                bIsResult = false;
                bIsTimeout = false;
                bIsCommunicating = false;

                //---------------------
                // open port and flush
                //---------------------
                mSerialPort.Open();
                if (mSerialPort.IsOpen)
                {
                    // Drops bytes that arrived before opening, so the first reply is not mixed
                    // with old data.
                    mSerialPort.DiscardInBuffer();
                    mSerialPort.DiscardOutBuffer();
                    myCommState = eGSCommState.ReadyToSend;
                    return true;
                }
                return false;

            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Sets undefined before closing; the worker then sees the port closed and resets its
        /// counters. Errors while closing are swallowed.
        /// </summary>
        public void ClosePort()
        {
            try
            {
                if (mSerialPort.IsOpen)
                {
                    myCommState = eGSCommState.undefined;
                    mSerialPort.Close();
                }
            }
            catch (Exception) { }
        }

        public bool IsOpen
        {
            get { return mSerialPort.IsOpen; }
        }

        public bool SendCommand(string tmpCmd, bool tmpNeedAnswer)
        {
            return SendCommand(tmpCmd, tmpNeedAnswer, false);
        }

        /// <summary>
        /// Returns true once the command is handed over, not once it is sent; the outcome arrives
        /// later through IsResult or IsTimeout. The flags are reset first, so they read false even
        /// when the call is rejected. A null command throws inside the try and returns false.
        /// </summary>
        public bool SendCommand(string tmpCmd, bool tmpNeedAnswer, bool tmpFastSend)
        {
            try
            {
                bIsResult = false;
                bIsTimeout = false;
                bIsCommunicating = false;
                mFirstCharWasSended = false;
                mIsFastSend = tmpFastSend;

                if (!mSerialPort.IsOpen) return false;
                if (tmpCmd.Length < 1) return false;

                // The command text, prefixed with SEND:, is passed to AddComLog.
                UsedCommunicatorLib.AddComLog("SEND: " + tmpCmd);

                mINTERNAL_WaitForAnswer = tmpNeedAnswer;
                // Buffer and flag are set together under the same lock the idle worker takes
                // before clearing bIsCommunicating, so the flag cannot be cleared between the two
                // assignments.
                lock (mSendLock)
                {
                    sINTERNAL_SendBuffer = tmpCmd;
                    bIsCommunicating = true;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Clears IsOnlineResult so that its next true marks a new value; if no new line has
        /// arrived, the previous value is returned again.
        /// </summary>
        public string GetResultOnlineText()
        {
            if (!IsOnlineMode) return "";
            bIsOnlineResult = false;
            return sINTERNAL_OnlineValue;
        }

        /// <summary>
        /// Splits on CR and LF separately, so each CRLF leaves an empty piece that is skipped. For
        /// example, "12.3\r\n 45 \r\n" gives "12.3", "", " 45 ", "", "", which after trimming and
        /// skipping empty pieces becomes the result "12.3", "45". Returns an empty array when
        /// nothing is left or on any error.
        /// </summary>
        public string[] GetResultTextArray()
        {
            try
            {
                if (sINTERNAL_ReceiveBuffer.Length > 0)
                {
                    char[] tmpLineBreaks = { (char)13, (char)0x0A };
                    int i;
                    int aCounter = 0;
                    int aRealSize = 0;

                    string[] tmp = sINTERNAL_ReceiveBuffer.Split(tmpLineBreaks);

                    for (i = 0; i < tmp.Length; i++)
                    {
                        if (!String.IsNullOrEmpty(tmp[i]))
                        {
                            tmp[i] = tmp[i].Trim();
                            if (tmp[i].Length > 0) aRealSize++;
                        }
                    }

                    if (aRealSize > 0)
                    {
                        string[] tmpOut = new string[aRealSize];

                        for (i = 0; i < tmp.Length; i++)
                        {
                            if (!String.IsNullOrEmpty(tmp[i]) && aCounter < aRealSize)
                            {
                                tmpOut[aCounter] = tmp[i];
                                aCounter++;
                            }
                        }

                        // Logs only after the worker has marked the answer complete. Lines are
                        // joined with the literal characters backslash r backslash n, not real
                        // line breaks.
                        if (IsResult && tmpOut.Length > 0)
                        {
                            string tmp2 = "";
                            for (i = 0; i < tmpOut.Length; i++)
                            {
                                if (tmp2.Length > 0) tmp2 += "\\r\\n";
                                tmp2 += tmpOut[i];
                            }
                            UsedCommunicatorLib.AddComLog("RECV: " + tmp2);
                        }
                        return tmpOut;
                    }
                }

                return new string[0];
            }
            catch (Exception)
            {
                return new string[0];
            }
        }

        /// <summary>
        /// Each pass performs at most one state step for the open port and then sleeps 50 ms; that
        /// sleep is the tick all counters measure. Any exception in a step is treated as a timeout
        /// and leads into the lock state.
        /// </summary>
        private void MyThreadHandler()
        {
            string aTemp;
            int i = 0;
            string tmpRecv;

            do
            {
                // While the port is closed, both counters are reset, so a reopened port starts
                // with fresh timing.
                if (mSerialPort.IsOpen)
                {
                    try
                    {
                    switch (myCommState)
                    {
                        case eGSCommState.ReadyToSend:

                            //-------------------------------------------
                            // handle online data from GSC in this state
                            //-------------------------------------------
                            if (IsOnlineMode)
                            {
                                aTemp = mSerialPort.ReadExisting();
                                if (aTemp.Length > 0)
                                {
                                    sINTERNAL_ReceiveBuffer += aTemp;
                                    tmpRecv = "";
                                    // When the text ends with CRLF, the split leaves an empty last
                                    // element, so the element before it is the newest complete
                                    // line. For example, "a\r\nSv 1,2\r\n" gives "a", "Sv 1,2",
                                    // "", so the line is "Sv 1,2" and the buffer is emptied.
                                    if (sINTERNAL_ReceiveBuffer.EndsWith("\r\n"))
                                    {
                                        string[] tmpRec = sINTERNAL_ReceiveBuffer.Split(new[] { "\r\n" }, StringSplitOptions.None);
                                        if (tmpRec.Length > 1)
                                        {
                                            tmpRecv = tmpRec[tmpRec.Length - 2];
                                            sINTERNAL_ReceiveBuffer = "";
                                        }
                                    }
                                    else if (sINTERNAL_ReceiveBuffer.Contains("\r\n"))
                                    {
                                        // Here the text ends mid-line: the last element is the
                                        // unfinished tail, which is kept for the next pass. For
                                        // example, "Sv 1,2\r\nSv 3" yields "Sv 1,2" and leaves "Sv
                                        // 3" in the buffer; older complete lines in the same chunk
                                        // are dropped.
                                        string[] tmpRec = sINTERNAL_ReceiveBuffer.Split(new[] { "\r\n" }, StringSplitOptions.None);
                                        if (tmpRec.Length > 1)
                                        {
                                            tmpRecv = tmpRec[tmpRec.Length - 2];
                                            sINTERNAL_ReceiveBuffer = tmpRec[tmpRec.Length - 1];
                                        }
                                    }

                                    if (tmpRecv.Length > 0)
                                    {
                                        // Only lines containing Sv or rem together with a comma
                                        // become online values; other complete lines are
                                        // discarded.
                                        if (tmpRecv.Contains("Sv") || tmpRecv.Contains("rem"))
                                        {
                                            if (tmpRecv.Contains(","))
                                            {
                                                sINTERNAL_OnlineValue = tmpRecv;
                                                tmpRecv = "";
                                                bIsOnlineResult = true;
                                            }
                                        }
                                    }
                                }
                            }

                            // especially for this status :
                            // overtake sending string from calling THREAD

                            if (sINTERNAL_SendBuffer.Length > 0)
                            {
                                // Starting a command resets both counters and the result flags and
                                // throws away the receive buffer, including any unfinished online
                                // line.
                                mWaitingCounter = 0;
                                mTimeoutCounter = 0;
                                sINTERNAL_ReceiveBuffer = "";
                                bIsCommunicating = true;
                                bIsResult = false;
                                bIsTimeout = false;

                                // prepare received buffer ...
                                mSerialPort.DiscardInBuffer();
                                mSerialPort.DiscardOutBuffer();

                                // The first character is always written here. A one-character
                                // command goes straight to waiting or locking; a longer one, for
                                // example "AB", writes "A", keeps "B" and moves to SendString.
                                if (sINTERNAL_SendBuffer.Length == 1)
                                {
                                    mSerialPort.Write(sINTERNAL_SendBuffer);
                                    sINTERNAL_SendBuffer = "";

                                    if (mINTERNAL_WaitForAnswer)
                                    {
                                        myCommState = eGSCommState.WaitForAnswer;
                                    }
                                    else
                                    {
                                        myCommState = eGSCommState.LockBetweenCommands;
                                        mWaitingCounter = 0;
                                    }

                                }
                                else
                                {
                                    mSerialPort.Write(sINTERNAL_SendBuffer.Substring(0, 1));
                                    sINTERNAL_SendBuffer = sINTERNAL_SendBuffer.Substring(1);
                                    myCommState = eGSCommState.SendString;
                                    mWaitingCounter = 0;
                                }
                            }
                            else
                            {
                                // a command that SendCommand hands over meanwhile keeps its flag
                                lock (mSendLock)
                                {
                                    if (sINTERNAL_SendBuffer.Length == 0) bIsCommunicating = false;
                                }
                            }
                            break;

                        // Each further write waits until the counter exceeds
                        // MinimumTimeBetweenCommands. With 12 that means 13 passes, about 650 ms,
                        // so "ABC" needs two such pauses after "A". In fast mode a single pause is
                        // followed by one write of the rest.
                        case eGSCommState.SendString:
                            if (sINTERNAL_SendBuffer.Length > 0)
                            {
                                mWaitingCounter++;
                                if (mWaitingCounter > MinimumTimeBetweenCommands)
                                {
                                    if (mIsFastSend)
                                    {
                                        mSerialPort.Write(sINTERNAL_SendBuffer);
                                        sINTERNAL_SendBuffer = "";
                                    }
                                    else
                                    {
                                        mSerialPort.Write(sINTERNAL_SendBuffer.Substring(0, 1));
                                        sINTERNAL_SendBuffer = sINTERNAL_SendBuffer.Substring(1);
                                    }
                                    mWaitingCounter = 0;
                                }
                            }
                            else
                            {
                                // all chars transmitted
                                mTimeoutCounter = 0;

                                // The timeout count starts only after the last character has been
                                // written.
                                if (mINTERNAL_WaitForAnswer)
                                {
                                    myCommState = eGSCommState.WaitForAnswer;
                                }
                                else
                                {
                                    myCommState = eGSCommState.LockBetweenCommands;
                                    mWaitingCounter = 0;
                                }
                            }
                            break;

                        // The timeout applies only here, before any reply byte arrives; once data
                        // starts, the answer can take any length of time.
                        case eGSCommState.WaitForAnswer:
                            mTimeoutCounter++;
                            if (mTimeoutCounter > TimeoutMax)
                            {
                                // timeout
                                bIsTimeout = true;
                                // IsResult stays false. Because the state goes to
                                // LockBetweenCommands, the next command still waits for the pause.
                                myCommState = eGSCommState.LockBetweenCommands;
                            }
                            else
                            {
                                aTemp = mSerialPort.ReadExisting();
                                if (aTemp.Length > 0)
                                {
                                    sINTERNAL_ReceiveBuffer += aTemp;
                                    myCommState = eGSCommState.ReceiveAnswer;
                                }
                            }
                            break;

                        // Stays here while every pass brings new data; the first empty read starts
                        // the quiet count at zero.
                        case eGSCommState.ReceiveAnswer:
                            aTemp = mSerialPort.ReadExisting();
                            if (aTemp.Length > 0)
                            {
                                sINTERNAL_ReceiveBuffer += aTemp;
                                myCommState = eGSCommState.ReceiveAnswer;
                            }
                            else
                            {
                                mWaitingCounter = 0;
                                myCommState = eGSCommState.AdditionalWaitAfterAnswer;
                            }
                            break;


                        // Data during the quiet period returns to ReceiveAnswer, which restarts
                        // the quiet count. With AdditionalWaitingTime 10, the answer completes
                        // after 12 consecutive empty reads: one in ReceiveAnswer and 11 here,
                        // about 600 ms.
                        case eGSCommState.AdditionalWaitAfterAnswer:
                            aTemp = mSerialPort.ReadExisting();
                            if (aTemp.Length > 0)
                            {
                                sINTERNAL_ReceiveBuffer += aTemp;
                                myCommState = eGSCommState.ReceiveAnswer;
                            }
                            else
                            {
                                mWaitingCounter++;
                                if (mWaitingCounter > AdditionalWaitingTime)
                                {
                                    // transmission finished successfully
                                    bIsResult = true;
                                    // IsCommunicating stays true until the lock pause ends and the
                                    // idle ReadyToSend step clears it.
                                    myCommState = eGSCommState.LockBetweenCommands;
                                    mWaitingCounter = 0;
                                }
                            }

                            break;


                        // Entered after every command, timeout or caught error, so the next
                        // command can start only after MinimumTimeBetweenCommands plus one passes.
                        case eGSCommState.LockBetweenCommands:
                            mWaitingCounter++;
                            if (mWaitingCounter > MinimumTimeBetweenCommands)
                            {
                                myCommState = eGSCommState.ReadyToSend;
                                mWaitingCounter = 0;
                                mTimeoutCounter = 0;
                            }
                            break;
                    }
                    }
                    catch (Exception)
                    {
                        // the port was closed or the device unplugged: reported as a timeout
                        bIsTimeout = true;
                        myCommState = eGSCommState.LockBetweenCommands;
                    }

                    i++;
                }
                else
                {
                    i = 0;
                    mWaitingCounter = 0;
                    mTimeoutCounter = 0;
                }
                // This sleep sets the tick length for TimeoutMax, AdditionalWaitingTime and
                // MinimumTimeBetweenCommands.
                Thread.Sleep(50);
            } while (!myTerminateThread);
            i = 0;
        }
    }
}
