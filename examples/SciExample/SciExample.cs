/*
 * Runs one scanner session through a CDralaBex for a fixed user id and prints each call's returned
 * string. The session claims any scanner, starts a three-item batch scan, reads back the
 * operation, response, state and scanner xml, stops the operation, reads the state again and
 * releases the scanner.
 */
using System;

namespace QUARORO.Sci.Example
{
    /// <summary>
    /// Short example of the SCI library: one CDralaBex, each call in a caller's usual order.
    /// </summary>
    public class SciExample
    {
        public static void Main()
        {
            CDralaBex sci = new CDralaBex();
            string userid = "example";

            Console.WriteLine("GetSciVersion: " + sci.GetSciVersion());
            Console.WriteLine("ClaimScanner: " + sci.ClaimScanner(userid, ScannerType.AnyScanner));
            Console.WriteLine("StartOperation: " + sci.StartOperation(userid, StartType.ScanBatchItems, "<Operation Items=\"3\"/>"));
            Console.WriteLine("GetOperationXml: " + sci.GetOperationXml(userid));
            Console.WriteLine("GetResponseXml: " + sci.GetResponseXml(userid, true));
            Console.WriteLine("GetState: " + sci.GetState(userid));
            Console.WriteLine("GetScannerXml: " + sci.GetScannerXml(userid));
            Console.WriteLine("CompleteOperation: " + sci.CompleteOperation(userid, CompleteType.OperationStop, string.Empty));
            Console.WriteLine("GetState: " + sci.GetState(userid));
            // Release comes last because while the user holds the scanner, a claim by any other
            // user is refused.
            Console.WriteLine("ReleaseScanner: " + sci.ReleaseScanner(userid));
        }
    }
}
