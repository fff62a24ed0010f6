using System;

/// The SCI (Scanner Service Plus Interface) provides a C# (.Net) / COM / Java interface to the QUARORO Services
/// and machine specific scanning modules.  Either C# (.Net), COM or Java clients may be used to perform
/// the interface to the SCI.  The CDralaBex class instantiates the ScannerService, which uses .Net Remoting
/// to call the QuaroroScanner service object registered for the claimed scanner type.
/// 
/// The application app program calling 'CDralaBex' should first call 'ClaimScanner'
/// to obtain control of the scanner before calling any of the other scanner service calls.
namespace QUARORO.Sci
{
    #region SCI (Scanner Service Plus Interface) Library Commands
    /// <summary>
    /// Interface library functions published for COM,Java,.Net client callers which are all independent of
    /// the underlying messagequeue/remoting call mechanism.  The CDralaBex class instantiates the
    /// ScannerService for the remoting call mechanism of comm interface.
    /// </summary>
    public interface IDralaBex
    {
        /// <summary>
        /// This function will claim the scanner for the user in a token based authentication process.
        /// Any scanner can be claimed for control at one time.
        /// If successful, the scanner information is also returned.
        /// </summary>
        /// <param name="UserId">String identifying the user (maximum length is 32)</param>
        /// <param name="Scanner">Enumeration is ScannerType (see SCI interface definition)</param>
        /// <returns>String containing the "Success" or error exception message,
        /// followed by the scanner identification xml if successful
        /// </returns>
        string ClaimScanner(string UserId, ScannerType Scanner);

        /// <summary>
        /// This function will request the service to startup and wait for a request to perform a
        /// specific action and send the result back to the xml response for the information scanned in.
        /// This can take an indefinite amount of time depending on the interaction of the user of the application
        /// during the scanning of the item(s).
        /// </summary>
        /// <param name="UserId">String identifying the user (maximum length is 32)</param>
        /// <param name="Start">Enumeration is StartType (see SCI interface definition)</param>
        /// <param name="OperationXml">see SCI interface definition</param>
        /// <returns>Success if the operation was successfully initiated
        /// a string containing the error exception message if the the operation could not be executed
        /// </returns>
        string StartOperation(string UserId, StartType Start, string OperationXml);

        /// <summary>
        /// This function responds a request from the application to perform a specific action
        /// that is ready to be completed.
        /// </summary>
        /// <param name="UserId">String identifying the user (maximum length is 32)</param>
        /// <param name="Complete">Enumeration is CompleteType (see SCI interface definition)</param>
        /// <param name="Details"> see SCI interface definition</param>
        /// <returns>String containing the "Success" or error exception message
        /// </returns>
        string CompleteOperation(string UserId, CompleteType Complete, string Details);

        /// <summary>
        /// This function will release the scanner from the user control.
        /// It must be called initially before another user will be allowed to claim the scanner.
        /// </summary>
        /// <param name="UserId">String identifying the user (maximum length is 32)</param>
        /// <returns>String containing the "Success" or error exception message
        /// </returns>
        string ReleaseScanner(string UserId);

        /// <summary>
        /// This function will obtain the operation xml file
        /// </summary>
        /// <returns>String containing the state
        /// </returns>
        string GetOperationXml(string UserId);

        /// <summary>
        /// This function will obtain the response to the StartOperation requested.  If wait is
        /// true the caller will wait until the response is received from the Service thread instance.
        /// If wait is false the caller will obtain the GetState from the Scanner class object
        /// </summary>
        /// <param name="wait">bool determines whether function waits for the response to become available</param>
        /// <returns>String containing the operation response from the service operation
        /// </returns>
        string GetResponseXml(string UserId, bool wait);

        /// <summary>
        /// This function will obtain the state of the scanner class instance
        /// </summary>
        /// <returns>String containing the state
        /// </returns>
        string GetScannerXml(string UserId);

        /// <summary>
        /// This function will obtain the state of the current scanner class instance
        /// </summary>
        /// <returns>String containing the state
        /// </returns>
        string GetState(string UserId);

        /// <summary>
        /// This function will provide the current version of this SCI implementation.
        /// The first two digits will be the same as the enumeration SciVersion.Major and Minor.
        /// The third digit will be the same as the enumeration SciVersion.Maintenance.
        /// The fourth digit will be the same as the enumeration SciVersion.Build.
        /// </summary>
        /// <returns>String containing the build number
        /// </returns>
        string GetSciVersion();
    }
    #endregion SCI Library Commands
}
