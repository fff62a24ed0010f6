using System;
using System.Runtime.Remoting;
using QUARORO.Scanner.Interface;

namespace QUARORO.Sci
{
    /// <summary>
    /// This class contains the Scanner Service Configuration and Control state
    /// functions executed by the C#, COM, or Java interface
    /// </summary>
    public class ScannerService
    {
        private int _TcpPortNumber=8084;     //port number

        IQuaroroScanner _QuaroroScanner;             //Remoting service object used to service client requests
        ScannerServiceThread _ServiceThread; //Service Thread Object/Class responsible for client service calls
        /// <summary>
        /// Incremented after each use, so the first command sent has id 0 and each later command
        /// gets the next number.
        /// </summary>
        int _CommandId;

        /// <summary>
        /// Default constructor
        /// </summary>
        public ScannerService()
        {
        }

        #region Remoting Service Thread Client Instance
        /// <summary>
        /// This function will claim the scanner for the user in a token based authentication process.
        /// Any scanner can be claimed for control at one time.
        /// If successful, the scanner information is also returned.
        /// </summary>
        /// <param name="scannertype">Enumeration is ScannerType (see SCI interface definition)</param>
        /// <param name="userid">String identifying the user (maximum length is 32)</param>
        /// <returns>String containing the "Success" or error exception message,
        /// followed by the scanner identification xml if successful</returns>
        public string ClaimScanner(ScannerType scannertype, string userid)
        {
            string claim="No Service";
            // A claim that does not succeed puts back the proxy and service thread held before it,
            // so a scanner already claimed can still be released through this object.
            IQuaroroScanner heldScanner = _QuaroroScanner;
            ScannerServiceThread heldThread = _ServiceThread;

            if (!SetupQuaroroScanner(scannertype.ToString()))
                return (claim);

            try
            {
                claim = _QuaroroScanner.Claim(userid);
            }
            catch
            {
                // The return value stays "No Service" when Claim fails.
            }

            if (!claim.Equals("Success"))
            {
                _QuaroroScanner = heldScanner;
                _ServiceThread = heldThread;
            }
            return (claim);
        }
        /// <summary>
        /// This function will release the scanner from the user control.
        /// It must be called initially before another user will be allowed to claim the scanner.
        /// </summary>
        /// <param name="userid">String identifying the user (maximum length is 32)</param>
        /// <returns>String containing the "Success" or error exception message</returns>
        public string Release(string userid)
        {
            string release = "No Service";
            // Without a proxy, nothing is sent and "No Service" is returned.
            if (_QuaroroScanner != null)
            {
                release = _QuaroroScanner.Release(userid);
                // The proxy is dropped only on "Success". On any other reply it is kept, so the
                // same user can retry the release.
                if (release.Equals("Success"))
                    _QuaroroScanner = null;
            }
            return (release);
        }

        /// <summary>
        /// This function will obtain the state of the current service (Idle, Scanning, Busy)
        /// </summary>
        /// <returns>String containing the state</returns>
        public string GetState(string userid)
        {
            string state = "No Service";
            // These getters contact the service only while a proxy is held, otherwise they return
            // "No Service".
            if (_QuaroroScanner != null)
                state = _QuaroroScanner.GetState(userid);
            return (state);
        }
        /// <summary>
        /// This function will obtain the state of the current stored operation.xml file
        /// </summary>
        /// <returns>String containing the operation xml</returns>
        public string GetOperationXml(string userid)
        {
            string operationXml = "No Service";
            if (_QuaroroScanner != null)
                operationXml = _QuaroroScanner.GetOperationXml(userid);
            return (operationXml);
        }
        /// <summary>
        /// This function will obtain the state of the current scanner service
        /// </summary>
        /// <returns>String containing the state</returns>
        public string GetScannerXml(string userid)
        {
            string scannerXml = "No Service";
            if (_QuaroroScanner != null)
                scannerXml = _QuaroroScanner.GetScannerXml(userid);
            return (scannerXml);
        }
        /// <summary>
        /// This function will obtain the response to the service command requested.  If wait is
        /// true the caller will wait until the response is received from the Service thread instance.
        /// If wait is false the caller will obtain the GetState from the service object
        /// </summary>
        /// <param name="wait">bool determines whether function waits for the response to become available</param>
        /// <returns>String containing the operation response from the service operation</returns>
        public string GetResponseXml(string userid, bool wait)
        {
            string responsexml = "No Service";
            // Only the proxy is checked here. _ServiceThread is set together with the proxy in
            // SetupQuaroroScanner.
            if (_QuaroroScanner != null)
                responsexml = _ServiceThread.ExecuteGetResponse(userid, wait);
            return (responsexml);
        }

        /// <summary>
        /// This function will execute the ServiceCommands requested by the user.
        /// Before  commands may be executed the user must call the service and claim the scanner.
        /// Then command may be executed by incrementing the commandid for each command issued.
        /// This allows commands to be executed either in order or out of order based upon the state of the service.
        /// Immediate are processed in the returned response order.  Asynchronous commands do not obtain the response
        /// result until another command obtains the response for the asynchronous command.
        /// </summary>
        /// <param name="userid">String identifying the user</param>
        /// <param name="cmd">ServiceCommand enumeration being requested to be executed by the user</param>
        /// <param name="details">string containing the command details</param>
        /// <returns>String containing the response to the executed command</returns>
        public string ExecuteCommand(string userid, ServiceCommand cmd, string details)
        {
            string response = "No Service";

            if (_QuaroroScanner != null)
            {
                response = _ServiceThread.ExecuteCommand(userid, _CommandId++, cmd, details);
            }
            return (response);
        }

        #endregion Remoting Service Thread Client Instance

        /// <summary>
        /// internal private function to configure the .NET Remoting parameters to configure the
        /// service configuration file so that it can be accessed via the IQuaroroScanner scanner object interface
        /// </summary>
        /// <param name="scanner">string name of the well known remoting scanner object instance type being instantiated</param>
        /// <returns>true if the remoting scanner object was obtained</returns>
        private bool SetupQuaroroScanner(string scanner)
        {
            try
            {
                // Activator.GetObject only builds a proxy and does not contact the server, so an
                // unreachable service shows up on the first real call, such as Claim, not here.
                _QuaroroScanner = (IQuaroroScanner)Activator.GetObject(
                   typeof(IQuaroroScanner),
                   "tcp://localhost:" + _TcpPortNumber.ToString() + "/"+scanner);

                if (_QuaroroScanner == null)
                    return (false);

                // Every successful setup creates a new worker wrapper that shares the new proxy.
                _ServiceThread = new ScannerServiceThread(ref _QuaroroScanner);
            }
            catch
            {
                // Any setup failure leaves the claim result at "No Service".
                return (false);
            }

            return (true);
        }
    }
}
