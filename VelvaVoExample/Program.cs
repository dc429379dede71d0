/*
 * Runs the library from a console: the scan's first result gives the port name for a channel,
 * which is put into online mode before OpenPort and then polled until five online results have
 * been printed.
 */
using System;
using System.Threading;
using VelvaVo;

namespace VelvaVoExample
{
    // Finds the first attached meter, opens its channel in online mode, asks for the dose rate
    // and prints the next few readings.
    internal static class Program
    {
        private static int Main()
        {
            VelvaVoLib myLib = new VelvaVoLib();
            if (!myLib.ScanComPorts(false))
            {
                Console.WriteLine("No meter found.");
                return 1;
            }
            VelvaVoScanResultItem myItem = myLib.GetScanResultItem(0);
            Console.WriteLine("Meter type " + myItem.GS_TypeNr + " at " + myItem.CommPortName);

            VelvaVoChannel myChannel = myLib.CreateCommunicatorChannel(myItem.CommPortName);
            myChannel.IsOnlineMode = true;
            if (!myChannel.OpenPort())
            {
                Console.WriteLine("Cannot open " + myItem.CommPortName);
                // The channel is disposed on this failure path as well as at the end.
                myChannel.Dispose();
                return 1;
            }
            myChannel.SendCommand("R", false);
            // i counts only printed results, so a meter that stops sending keeps this loop polling
            // every 100 ms without end.
            for (int i = 0; i < 5; )
            {
                Thread.Sleep(100);
                if (!myChannel.IsOnlineResult) continue;
                Console.WriteLine(myChannel.GetResultOnlineText());
                i++;
            }
            myChannel.SendCommand("X", false);
            Thread.Sleep(500);
            myChannel.ClosePort();
            myChannel.Dispose();
            return 0;
        }
    }
}
