using System;
using System.Threading;
using QUARORO.Scanner.Interface;

namespace QUARORO.Sci
{
    /// <summary>
    /// This class contains the Scanner Service Configuration and Control state
    /// functions executed by the C#, COM, or Java interface
    /// </summary>
    internal class ScannerServiceThread : IDisposable
    {
        Thread _ServiceThread;       //Remoting service client is used to service client requests
        /// <summary>
        /// Command replies and response replies have separate fields, so a command result and a
        /// response result do not overwrite each other.
        /// </summary>
        string _CmdResponse="";
        string _Response = "";
        string _UserId="";
        bool _GetResponse = false;
        int _CmdId;
        ServiceCommand _Cmd;
        string _CmdDetails="";
        bool _Wait;
        IQuaroroScanner _QuaroroScanner;
        
        /// <summary>
        /// This construtor initializes the Scanner Service Thread for processing service commands.
        /// </summary>
        /// <param name="quaroroscanner">Remoting service configured IQuaroroScanner scanner object</param>
        internal ScannerServiceThread(ref IQuaroroScanner quaroroscanner)
        {
            try
            {
                // The proxy reference is shared with ScannerService.
                _QuaroroScanner = quaroroscanner;
            }
            catch (Exception ex)
            {
                throw new Exception("ScannerServiceThread failed to initialized." + System.Environment.NewLine
                    + ex.Message, ex);
            }
        }
        #region Service Thread Client Instance
        void IDisposable.Dispose()
        { }

        /// <summary>
        /// This function will execute the ServiceCommands requested by the user.
        /// Before processessing commands the user must call the service and claim the scanner.
        /// Then command may be executed by incrementing the commandid for each command issued.
        /// This allows commands to be executed either in order or out of order based upon the state of the service.
        /// Immediate are processed in the returned response order.  Asynchronous commands do not obtain the response
        /// result until another command obtains the response for the asynchronous command.
        /// </summary>
        /// <param name="userid">String identifying the user</param>
        /// <param name="cmdid">int command id that is to be executed</param>
        /// <param name="cmd">ServiceCommand enumeration being requested to be executed by the user</param>
        /// <param name="details">string containing the command details</param>
        /// <returns>String containing the response to the executed command</returns>
        internal string ExecuteCommand(string userid, int cmdid, ServiceCommand cmd, string details)
        {
            // Parameters are passed to the worker through fields, so only one call at a time may
            // use this object. The mutex in CDralaBex provides that.
            _GetResponse = false;
            _UserId = userid;
            _CmdId = cmdid;
            _Cmd = cmd;
            _CmdDetails = details;
            lock (this)
            {
                // Cleared first, so a timeout or a failed remote call returns an empty string.
                _CmdResponse = "";

                _ServiceThread = new Thread(new ThreadStart(this.ProcessCommand));
            }
            _ServiceThread.Name = userid;
            // Each remote call runs on a new STA thread, so the calling thread's apartment does
            // not affect the remoting call.
            _ServiceThread.SetApartmentState(ApartmentState.STA);
            _ServiceThread.Start();
            // Waits at most 12 seconds. On timeout, the empty reply is returned while the worker
            // may still be running, and its late result is dropped.
            _ServiceThread.Join(12000);
            return (_CmdResponse);
        }

        /// <summary>
        /// This function begin execution of the get response for the service command calls
        /// </summary>
        /// <param name="wait">bool determines whether the service waits for the response to become available</param>
        /// <returns>String containing the response</returns>
        internal string ExecuteGetResponse(string userid, bool wait)
        {
            _UserId = userid;
            _Wait = wait;
            _GetResponse = true;
            lock (this)
            {
                // Cleared so that a timeout or failure returns an empty string.
                _Response = "";

                _ServiceThread = new Thread(new ThreadStart(this.ProcessCommand));
            }
            _ServiceThread.Name = userid;
            _ServiceThread.SetApartmentState(ApartmentState.STA);
            _ServiceThread.Start();
            // Waits at most 15 seconds, even when wait is true. A longer wait on the service
            // returns an empty string to the caller.
            _ServiceThread.Join(15000);
            return (_Response);
        }
        /// <summary>
        /// This function begins a processing thread for the execution of the passed in command or get response
        /// </summary>
        private void ProcessCommand()
        {
            try
            {
                // _GetResponse decides which remote call this run makes. It must be set before
                // Start, which both callers do.
                // A worker that is no longer _ServiceThread has timed out, so its late reply is
                // dropped and cannot answer a later call.
                if (_GetResponse)
                {
                    string response = _QuaroroScanner.GetResponseXml(_UserId,_Wait);
                    lock (this)
                        if (_ServiceThread == Thread.CurrentThread)
                            _Response = response;
                }
                else
                {
                    string cmdResponse = _QuaroroScanner.ExecuteCommand(_UserId, _CmdId, (int)_Cmd, _CmdDetails);
                    lock (this)
                        if (_ServiceThread == Thread.CurrentThread)
                            _CmdResponse = cmdResponse;
                }
            }
            catch 
            {
            }
        }

        #endregion Service Thread Client Instance
    }
}
