namespace QUARORO.Sci
{
    /// <summary>
    /// Enumeration of the version number parts of this SCI implementation
    /// reported by the CDralaBex class GetSciVersion function.
    /// </summary>
    public enum SciVersion
    {
        /// <summary>
        /// GetSciVersion prints these numbers directly, so changing a value changes the reported
        /// version string.
        /// </summary>
        Major = 1,
        Minor = 0,
        Maintenance = 2,
        Build = 0
    }
    /// <summary>
    /// Enumeration of the SCI Public Interface commands determining if the CDralaBex class StartOperation is
    /// to initiate a Scanning service thread instance which takes Service Command from the 
    /// CDralaBex class GetResponse is to initiate a Scanning service thread instance.
    /// </summary>
    public enum StartType
    {
        /// <summary>
        /// Perform the maintenance accessory functions requested within the
        /// otherdetails member of the Service Command
        /// </summary>
        Maintenance,

        /// <summary>
        /// Scan single item scanning
        /// </summary>
        ScanSingleItem,

        /// <summary>
        /// Scan a decision item
        /// </summary>
        ScanDecisionItem,

        /// <summary>
        /// Scan a batch of items into the scanner, sort the items, and process the items until an error or decision item
        /// </summary>
        ScanBatchItems,

        /// <summary>
        /// Scan an identification card by end user
        /// </summary>
        ScanIdCard,

        /// <summary>
        /// Swipe a service magnetic stripe card
        /// </summary>
        SwipeMsrCard,

        /// <summary>
        /// Print the documnet found within the otherdetails member of the Service Command
        /// </summary>
        Print,

        /// <summary>
        /// Press the GreenButton on the ScanningScanner
        /// </summary>
        PressSignalButton
    }

    /// <summary>
    /// Enumeration of the SCI Public Interface commands the user interface application can send to 
    /// the CDralaBex.CompleteOperation function for the Scanning Service Thread instance to perform
    /// the responding action.
    /// </summary>
    public enum CompleteType
    {
        /// <summary>
        /// Decision item result is to accept the decision item deposit posting
        /// </summary>
        DecisionAccept = 1,

        /// <summary>
        /// Decision item result is to reject the decision item deposit
        /// </summary>
        DecisionReject,

        /// <summary>
        /// User has pressed the stop button
        /// </summary>
        OperationStop,

        /// <summary>
        /// User has pressed the abort button
        /// </summary>
        OperationAbort,

        /// <summary>
        /// User has acknowledged the error exception
        /// </summary>
        ErrorAck,

        /// <summary>
        /// User has acknowledged the Print Wait request
        /// </summary>
        PrintWait,
    }

    /// <summary>
    /// Enumeration of the SCI Public Interface scanner type used in the CDralaBex.ClaimScanner function
    /// indicating the usb or serial scanner the application wants to claim for control.
    /// Possible claim is only 1 scanner at a time.
    /// </summary>
    public enum ScannerType
    {
        /// <summary>
        /// The member name is sent as the last segment of the remoting URL, so renaming a member
        /// changes the object the library connects to. AnyScanner is never sent, because
        /// ClaimScanner replaces it with specific types.
        /// </summary>
        AnyScanner,
        QuaroroTp2UsbScanner,
        QuaroroSimUsbScanner,
        QuaroroQcvRs232Scanner
    }

}
