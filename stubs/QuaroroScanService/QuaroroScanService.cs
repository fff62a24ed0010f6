// Plain stand-in for the scanner service and its scanners, for running and testing the SCI library.
// The real scanner service, which drives the scanner devices, is not part of this project.
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;

namespace QUARORO.Scanner.Service
{
    /// <summary>
    /// Publishes one stand-in scanner object over .NET Remoting for each scanner name
    /// that the SCI library connects to.
    /// </summary>
    public static class QuaroroScanService
    {
        private const int _TcpPortNumber = 8084;
        private static readonly string[] _ScannerNames =
            { "QuaroroTp2UsbScanner", "QuaroroSimUsbScanner", "QuaroroQcvRs232Scanner" };

        /// <summary>
        /// Registers the TCP channel and publishes the scanner objects under their names.
        /// </summary>
        public static void Start()
        {
            ChannelServices.RegisterChannel(new TcpChannel(_TcpPortNumber), false);
            foreach (string name in _ScannerNames)
                RemotingServices.Marshal(new QuaroroScanner(name), name);
        }

        /// <summary>
        /// Starts the service and keeps it up until the process is killed.
        /// </summary>
        public static void Main()
        {
            Start();
            Console.WriteLine("QuaroroScanService listening on tcp port " + _TcpPortNumber.ToString());
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
