namespace QUARORO.Scanner.Interface
{
    /// <summary>
    /// This is the service command enumeration contained within the CommandItem.Command
    /// used for requested execute commands to the QuaroroScanner class configured service
    /// called from the QuaroroScanService platform app program function CommandService.
    /// </summary>
    public enum ServiceCommand
    {
        /// <summary>
        /// The user has requested an asynchronous maintenance operation via the Maintenance class (QuaroroScanner.AsyncMaintenance)
        /// </summary>
        AsyncMaintenance,

        /// <summary>
        /// The user has requested an asynchronous scanning operation via starting the Operation class (QuaroroScanner.AsyncScan)
        /// </summary>
        AsyncScanSingle,

        /// <summary>
        /// The user has requested an asynchronous scanning operation via starting the Deposit class (QuaroroScanner.AsyncScan)
        /// </summary>
        AsyncScanDecision,

        /// <summary>
        /// The user has requested an asynchronous scanning operation via starting the Batch class (QuaroroScanner.AsyncScan)
        /// </summary>
        AsyncScanBatch,

        /// <summary>
        /// The user has requested an asynchronous scanning operation via starting the BatchId class (QuaroroScanner.AsyncScan)
        /// </summary>
        AsyncScanIdCard,

        /// <summary>
        /// The user has requested an asynchronous magnetic stripe reading operation via starting the Cards class (QuaroroScanner.AsyncMsr)
        /// </summary>
        AsyncSwipeMsrCard,

        /// <summary>
        /// The user has requested an asynchronous print operation via starting the Print class (QuaroroScanner.AsyncPrint)
        /// </summary>
        AsyncPrint,

        /// <summary>
        /// The user has requested the greenbutton be pressed to indicate the application is ready
        /// the service will return the result as a response to call wait to obtain the response.
        /// </summary>
        AsyncPressSignalButton,

        /// <summary>
        /// The user has requested to asynchronously abort the operation by pressing the abort button
        /// rather than for the user to call the block command and specify CPEAABORT operation abort
        /// </summary>
        AsyncAbortOperation,

        /// <summary>
        /// The user has requested a blocking call and result to accept the decision document just scanned
        /// four digit operation length allows the responses to equal 
        /// at least 1 decimal digit in response allowing up to 9 responses
        /// </summary>
        BlockDecisionItemAccept=11,

        /// <summary>
        /// The user has requested a blocking call and result to reject the decision document just scanned
        /// </summary>
        BlockDecisionItemReject,

        /// <summary>
        /// The user has requested a blocking call and result to stop the current operation in progress
        /// </summary>
        BlockStopOperation,

        /// <summary>
        /// The user has requested a blocking call and result to abort the current operation in progress
        /// </summary>
        BlockAbortOperation,

        /// <summary>
        /// The user has requested a blocking call and result to acknowledge the error exception return code
        /// </summary>
        BlockErrorAcknowlege,

        /// <summary>
        /// The user has requested a blocking call and result to continue the print function during a wait response
        /// </summary>
        BlockPrintWait
    }

    /// <summary>
    /// Public interface used to execute service commands using either Remoting or Message Queueing Service.
    /// The member functions the same whether used either Remoting or Message Queueing service configured.
    /// 
    /// The Remoting service is initialized and sent to the thread of the CDralaBex class using Scanner Service Plus Interface (SCI)
    /// The message queue service is sent to the thread of the CDralaBex class using Scanner Service Plus Interface (SCI)
    /// 
    /// The scanner services are configured in several files.
    /// 1) The Remoting service configuration is in the services.exe.config file CDralaBex.QuaroroScanner
    /// 2) The Service Message Queue configuration file is in the services.exe.config file CDralaBex.QuaroroMsmqCommon
    /// 
    /// The CDralaBex library file reads the services.exe.config file to determine Remoting CDralaBex to instantiation
    /// after processing the CDralaBex.exe.config file containing the CDralaBex.QuaroroMsmqCommon tags and sections
    /// this is then compared with the services.exe.config file CDralaBex.QuaroroScanner tags and sections
    /// </summary>
    public interface IQuaroroScanner
    {
        /// <summary>
        /// This function will startup all of the subclasses and components but will not initialize the communication to the service.
        /// </summary>
        /// <param name="id">string configuration param name indicating which machine cfg components are to be used</param>
        /// <returns>true if function succeeds false if it fails</returns>
        bool Startup(string id);

        /// <summary>
        /// This function will claim control of the service.
        /// Only one user at time my claim control from a family of services.
        /// </summary>
        /// <param name="userid">string user identifier requesting control</param>
        /// <returns>Success if the service was claimed required to allow all interface functions to be called.
        /// An exception message explaining reason for failure if the service was not claimed
        /// and no interface function may be called</returns>
        string Claim(string userid);

        /// <summary>
        /// This function will release control of the service.
        /// User must call claim service to regain control of the single scanner contained within
        /// the QuaroroScanner class configured service running within the services.exe configuration app program.
        /// </summary>
        /// <param name="userid">string user identifier releasing control</param>
        /// <returns>Success if the service was released too allow another user to claim the scanner
        /// An exception message explaining reason for failure if the service was not released and still controlled by user</returns>
        string Release(string userid);

        /// <summary>
        /// This function will execute the command received from the CDralaBex class function interface call.
        /// Functions will return a object to the service function client caller using an xml object.
        /// </summary>
        /// <param name="userid">string user requesting execute command</param>
        /// <param name="commandid">long identifying the command executed</param>
        /// <param name="command">Service Command Enumeration indicating command to be executed</param>
        /// <param name="commanddetails">string containing the xml of the command details otherdetails member</param>
        /// <returns>string containing the response to the executed command</returns>
        string ExecuteCommand(string userid, long commandid, int command, string commanddetails);

        /// <summary>
        /// This function will return the xml containing the scanner identification data for the Scanner contained within
        /// the QuaroroScanner class configured service running in the separate services.exe configuration app program.
        /// </summary>
        /// <param name="userid">string user requesting this function</param>
        /// <returns>string containing the scanner identification xml defined in the QuaroroScanCommon.cs file class definitions</returns>
        string GetScannerXml(string userid);

        /// <summary>
        /// This function will return the xml operation file containing the operation commmand
        /// the user requested when calling the Service.ExecuteCommand function.
        /// </summary>
        /// <param name="userid">string user requesting operation file</param>
        /// <returns>string containing the OperationItems xml found in the QuaroroScanCommon.cs file class definitions</returns>
        string GetOperationXml(string userid);

        /// <summary>
        /// This function will obtain a response from the QuaroroScanningState class ExecCommand function.
        /// </summary>
        /// <param name="userid">string user requesting response</param>
        /// <param name="wait">bool determines whether function waits for the response to become available</param>
        /// <returns>string containing the results of the execute command function defined in the QuaroroScanCommon.cs file class definitions</returns>
        string GetResponseXml(string userid, bool wait);

        /// <summary>
        /// This function will obtain the state of the service.
        /// </summary>
        /// <param name="userid">string user requesting state</param>
        /// <returns>string containing the state of the service</returns>
        string GetState(string userid);

        /// <summary>
        /// This function will shutdown all components and tell the service to shutdown and stop running.
        /// </summary>
        /// <param name="id">string configuration param name indicating which machine cfg components are to shutdown</param>
        /// <returns>true if function succeeds false if it fails</returns>
        bool Shutdown(string id);
    }
}
