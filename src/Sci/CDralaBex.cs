using System;
using System.Runtime.InteropServices;
using System.Threading;
using QUARORO.Scanner.Interface;

namespace QUARORO.Sci
{
    /// <summary>
    /// SCI class interface functions executed by COM, Java, or .Net caller
    /// </summary>
    [Guid("8F0B9AFD-3C30-3322-A7D9-3563751C3403"), ClassInterface(ClassInterfaceType.AutoDual), ComVisible(true)]
    public class CDralaBex : IDralaBex
    {
        /// <summary>
        /// Static and created once, so every instance locks the same mutex.
        /// </summary>
        private static Mutex _mutex = new Mutex();
        private ScannerService _scannerService;

        /// <summary>
        /// Constructor instantiates
        /// 1) the Scanner Service class object to process the client caller requested commands
        /// asynchronously with a dedicated worker service thread
        /// The static Mutex object, created unowned once for all instances, gives exclusive access to
        /// scanner service class object
        /// </summary>
        public CDralaBex()
        {
            _scannerService = new ScannerService();
        }

        #region Functions called explicitly and exclusively by the user interface thread

        /// <summary>
        /// This function will claim the scanner for the user in a token based authentication process.
        /// Any scanner can be claimed for control at one time.
        /// If successful, the scanner information is also returned.
        /// </summary>
        /// <param name="userid">String identifying the user (maximum length is 32)</param>
        /// <param name="scannertype">Enumeration is ScannerType (see SCI interface definition)</param>
        /// <returns>String containing the "Success" or error exception message,
        /// followed by the scanner identification xml if successful</returns>
        public string ClaimScanner(string userid, ScannerType scannertype)
        {
            // WaitOne sits inside the try, so the finally releases the mutex on every return path,
            // including the early returns inside the switch.
            try
            {
                _mutex.WaitOne();

                string strClaim = "Not Implemented";

                switch (scannertype)
                {
                    // AnyScanner tries the Sim scanner first and then the Tp2 scanner, and stops
                    // at the first "Success". The Qcv RS-232 scanner is never tried here.
                    case ScannerType.AnyScanner:
                        strClaim = _scannerService.ClaimScanner(ScannerType.QuaroroSimUsbScanner, userid);
                        if (strClaim.Equals("Success"))
                            return (strClaim);

                        strClaim = _scannerService.ClaimScanner(ScannerType.QuaroroTp2UsbScanner, userid);
                        if (strClaim.Equals("Success"))
                            return (strClaim);
                        // When neither claim succeeds, the caller gets the message from the last
                        // attempt, the Tp2 one.
                        break;
                    default:
                        // Specific types, including AnyScanner's own alternatives, go straight to
                        // the service, so an unknown value is passed on unchanged.
                        return (_scannerService.ClaimScanner(scannertype, userid));
                }
                return (strClaim);
            }
            finally
            {
                _mutex.ReleaseMutex();
            }
        }
        /// <summary>
        /// This function will release the scanner from the user control.
        /// It must be called initially before another user will be allowed to claim the scanner.
        /// </summary>
        /// <param name="userid">String identifying the user (maximum length is 32)</param>
        /// <returns>String containing the "Success" or error exception message</returns>
        public string ReleaseScanner(string userid)
        {
            try
            {
                _mutex.WaitOne();
                return (_scannerService.Release(userid));
            }
            finally
            {
                _mutex.ReleaseMutex();
            }
        }
        /// <summary>
        /// This function responds a request from the application to perform a specific action
        /// that is ready to be completed.
        /// </summary>
        /// <param name="userid">String identifying the user (maximum length is 32)</param>
        /// <param name="completetype">Enumeration is CompleteType (see SCI interface definition)</param>
        /// <param name="details"> see SCI interface definition</param>
        /// <returns>String containing the "Success" or error exception message</returns>
        public string CompleteOperation(string userid, CompleteType completetype, string details)
        {
            try
            {
                _mutex.WaitOne();

                // Each CompleteType maps to one Block command, which the service runs as a
                // blocking call. Values outside the enum return "Not Valid" without contacting the
                // service.
                switch (completetype)
                {
                    case CompleteType.ErrorAck:
                        return (_scannerService.ExecuteCommand(userid, ServiceCommand.BlockErrorAcknowlege, details));
                    case CompleteType.DecisionAccept:
                        return (_scannerService.ExecuteCommand(userid, ServiceCommand.BlockDecisionItemAccept, details));
                    case CompleteType.DecisionReject:
                        return (_scannerService.ExecuteCommand(userid, ServiceCommand.BlockDecisionItemReject, details));
                    case CompleteType.OperationAbort:
                        return (_scannerService.ExecuteCommand(userid, ServiceCommand.BlockAbortOperation, details));
                    case CompleteType.OperationStop:
                        return (_scannerService.ExecuteCommand(userid, ServiceCommand.BlockStopOperation, details));
                    case CompleteType.PrintWait:
                        return (_scannerService.ExecuteCommand(userid, ServiceCommand.BlockPrintWait, details));
                    default:
                        return ("Not Valid");
                }
            }
            finally
            {
                _mutex.ReleaseMutex();
            }
        }

        #endregion Functions called explicitly and exclusively by the user interface thread

        #region Functions called exclusively from the user interface thread to initiate a Scanner Service Thread

        /// <summary>
        /// This function will request the service to startup and wait for a request to perform a
        /// specific action and send the result back to the xml response for the information scanned in.
        /// This can take an indefinite amount of time depending on the interaction of the user of the application
        /// during the scanning of the item(s).
        /// </summary>
        /// <param name="userid">String identifying the user (maximum length is 32)</param>
        /// <param name="Start">Enumeration is StartType (see SCI interface definition)</param>
        /// <param name="operationxml">see SCI interface definition</param>
        /// <returns>Success if the operation was successfully initiated
        /// a string containing the error exception message if the the operation could not be executed</returns>
        public string StartOperation(string userid, StartType Start, string operationxml)
        {
            try
            {
                _mutex.WaitOne();

                // Each StartType maps to one Async command. The command only starts the operation,
                // and its result comes later through GetResponseXml.
                switch (Start)
                {
                    case StartType.PressSignalButton:
                        return (_scannerService.ExecuteCommand(userid, ServiceCommand.AsyncPressSignalButton, operationxml));
                    case StartType.Maintenance:
                        return (_scannerService.ExecuteCommand(userid, ServiceCommand.AsyncMaintenance, operationxml));
                    case StartType.ScanBatchItems:
                        return (_scannerService.ExecuteCommand(userid, ServiceCommand.AsyncScanBatch, operationxml));
                    case StartType.ScanDecisionItem:
                        return (_scannerService.ExecuteCommand(userid, ServiceCommand.AsyncScanDecision, operationxml));
                    case StartType.ScanIdCard:
                        return (_scannerService.ExecuteCommand(userid, ServiceCommand.AsyncScanIdCard, operationxml));
                    case StartType.ScanSingleItem:
                        return (_scannerService.ExecuteCommand(userid, ServiceCommand.AsyncScanSingle, operationxml));
                    case StartType.SwipeMsrCard:
                        return (_scannerService.ExecuteCommand(userid, ServiceCommand.AsyncSwipeMsrCard, operationxml));
                    case StartType.Print:
                        return (_scannerService.ExecuteCommand(userid, ServiceCommand.AsyncPrint, operationxml));
                    default:
                        return ("Not Valid");
                }
            }
            finally
            {
                _mutex.ReleaseMutex();
            }
        }

        #endregion Functions called exclusively from the user interface thread to initiate a Scanner Service Thread

        #region Exclusive user interface thread accessable functions
        /// <summary>
        /// This function will obtain the response to the StartOperation requested.  If wait is
        /// true the caller will wait until the response is received from the Service thread instance.
        /// If wait is false the caller will obtain the GetState from the Scanner class object
        /// </summary>
        /// <param name="wait">bool determines whether function waits for the response to become available</param>
        /// <returns>String containing the operation response from the service operation</returns>
        public string GetResponseXml(string userid, bool wait)
        {
            try
            {
                // While a waiting response call is in progress, the mutex is held, so every other
                // call on this object blocks until it returns or the worker thread's 15 second
                // join ends.
                _mutex.WaitOne();
                return (_scannerService.GetResponseXml(userid, wait));
            }
            finally
            {
                _mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// This function will obtain the state of the current service (Idle, Scanning, Busy)
        /// </summary>
        /// <returns>String containing the state</returns>
        public string GetState(string userid)
        {
            try
            {
                _mutex.WaitOne();
                return (_scannerService.GetState(userid));
            }
            finally
            {
                _mutex.ReleaseMutex();
            }
        }
        /// <summary>
        /// This function will obtain the operation xml file
        /// </summary>
        /// <returns>String containing the operation xml</returns>
        public string GetOperationXml(string userid)
        {
            try
            {
                _mutex.WaitOne();
                return (_scannerService.GetOperationXml(userid));
            }
            finally
            {
                _mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// This function will obtain the state of the current scanner class instance
        /// </summary>
        /// <returns>String containing the state</returns>
        public string GetScannerXml(string userid)
        {
            try
            {
                _mutex.WaitOne();
                return (_scannerService.GetScannerXml(userid));
            }
            finally
            {
                _mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// This function will provide the current version of this SCI implementation.
        /// The first two digits will be the same as the enumeration SciVersion.Major and Minor.
        /// The third digit will be the same as the enumeration SciVersion.Maintenance.
        /// The fourth digit will be the same as the enumeration SciVersion.Build.
        /// </summary>
        /// <returns>String containing the build number</returns>
        public string GetSciVersion()
        {
            try
            {
                _mutex.WaitOne();

                return (((int)SciVersion.Major).ToString() + "."
                    + ((int)SciVersion.Minor).ToString() + "."
                    + ((int)SciVersion.Maintenance).ToString() + "."
                    + ((int)SciVersion.Build).ToString());
            }
            finally
            {
                _mutex.ReleaseMutex();
            }
        }

        #endregion Exclusive user interface thread accessable functions
    }
}
