using System.Threading.Tasks;
using System.Xml.Linq;
using QUARORO.Scanner.Service;
using Xunit;

namespace QUARORO.Sci.Tests
{
    /// <summary>
    /// Tests of the IDralaBex calls made through CDralaBex as a caller makes them, against the
    /// scanner service stand-in started once in this process. They stay in one class, so they do
    /// not run in parallel, and each test releases what it claims.
    /// </summary>
    public class CDralaBexTests
    {
        private const string _OperationXml = "<Operation Items=\"2\"/>";

        /// <summary>
        /// A static constructor runs once per type, so the TCP channel is registered and the three
        /// scanners are published only once, however many tests run.
        /// </summary>
        static CDralaBexTests()
        {
            QuaroroScanService.Start();
        }

        /// <summary>
        /// Makes a CDralaBex that holds the scanner for the user.
        /// </summary>
        private static CDralaBex Claimed(string userid, ScannerType scannertype)
        {
            CDralaBex sci = new CDralaBex();
            // The assert makes a test fail at its claim if the scanner is still held by another
            // user.
            Assert.Equal("Success", sci.ClaimScanner(userid, scannertype));
            return (sci);
        }

        private static string ResponseAttribute(CDralaBex sci, string userid, string name)
        {
            return (XElement.Parse(sci.GetResponseXml(userid, true)).Attribute(name).Value);
        }

        [Fact]
        public void ClaimScannerHoldsANamedScannerForOneUser()
        {
            CDralaBex first = Claimed("u1", ScannerType.QuaroroTp2UsbScanner);

            string claim = new CDralaBex().ClaimScanner("u2", ScannerType.QuaroroTp2UsbScanner);
            Assert.NotEqual("Success", claim);
            Assert.Contains("u1", claim);

            Assert.Equal("Success", first.ReleaseScanner("u1"));
        }

        [Fact]
        public void ClaimScannerAnyScannerTakesSimThenTp2()
        {
            // With AnyScanner, the first claim is expected to land on the Sim scanner, and the
            // second claim, finding Sim held, on the Tp2 scanner.
            CDralaBex first = Claimed("u1", ScannerType.AnyScanner);
            CDralaBex second = Claimed("u2", ScannerType.AnyScanner);

            Assert.Contains("QuaroroSimUsbScanner", first.GetScannerXml("u1"));
            Assert.Contains("QuaroroTp2UsbScanner", second.GetScannerXml("u2"));

            Assert.Equal("Success", second.ReleaseScanner("u2"));
            Assert.Equal("Success", first.ReleaseScanner("u1"));
        }

        [Fact]
        public void ClaimScannerOfAnUnpublishedTypeReturnsNoService()
        {
            CDralaBex sci = new CDralaBex();

            // 99 is not a published scanner type, so the claim is expected to return "No Service".
            // A later call on the same object is expected to return it too.
            Assert.Equal("No Service", sci.ClaimScanner("u1", (ScannerType)99));
            Assert.Equal("No Service", sci.GetState("u1"));
        }

        [Fact]
        public void ReleaseScannerFreesTheScannerOnlyForItsHolder()
        {
            CDralaBex sci = Claimed("u1", ScannerType.QuaroroQcvRs232Scanner);

            // A release by a user who does not hold the scanner is refused, and the claim and the
            // Idle state stay as they were.
            Assert.NotEqual("Success", sci.ReleaseScanner("u2"));
            Assert.Equal("Idle", sci.GetState("u1"));

            Assert.Equal("Success", sci.ReleaseScanner("u1"));
            // After the holder releases, calls on the same CDralaBex are expected to return "No
            // Service".
            Assert.Equal("No Service", sci.GetState("u1"));
        }

        [Theory]
        [InlineData(StartType.Maintenance, "AsyncMaintenance")]
        [InlineData(StartType.ScanSingleItem, "AsyncScanSingle")]
        [InlineData(StartType.ScanDecisionItem, "AsyncScanDecision")]
        [InlineData(StartType.ScanBatchItems, "AsyncScanBatch")]
        [InlineData(StartType.ScanIdCard, "AsyncScanIdCard")]
        [InlineData(StartType.SwipeMsrCard, "AsyncSwipeMsrCard")]
        [InlineData(StartType.Print, "AsyncPrint")]
        [InlineData(StartType.PressSignalButton, "AsyncPressSignalButton")]
        public void StartOperationSendsItsAsyncCommand(StartType start, string command)
        {
            CDralaBex sci = Claimed("u1", ScannerType.QuaroroSimUsbScanner);

            Assert.Equal("Success", sci.StartOperation("u1", start, _OperationXml));
            Assert.Equal(command, ResponseAttribute(sci, "u1", "Command"));

            Assert.Equal("Success", sci.ReleaseScanner("u1"));
        }

        [Fact]
        public void StartOperationKeepsTheOperationXmlAndNumbersEachCommand()
        {
            CDralaBex sci = Claimed("u1", ScannerType.QuaroroSimUsbScanner);

            Assert.Equal("Success", sci.StartOperation("u1", StartType.ScanBatchItems, _OperationXml));
            Assert.Equal(_OperationXml, sci.GetOperationXml("u1"));
            Assert.Equal("Scanning", sci.GetState("u1"));
            // Numbering is expected to start at 0 with the first command after the claim and to
            // rise by one per command, so two starts give 0 and then 1.
            Assert.Equal("0", ResponseAttribute(sci, "u1", "CommandId"));

            Assert.Equal("Success", sci.StartOperation("u1", StartType.ScanBatchItems, _OperationXml));
            Assert.Equal("1", ResponseAttribute(sci, "u1", "CommandId"));

            Assert.Equal("Success", sci.ReleaseScanner("u1"));
        }

        [Theory]
        [InlineData(CompleteType.DecisionAccept, "BlockDecisionItemAccept")]
        [InlineData(CompleteType.DecisionReject, "BlockDecisionItemReject")]
        [InlineData(CompleteType.OperationStop, "BlockStopOperation")]
        [InlineData(CompleteType.OperationAbort, "BlockAbortOperation")]
        [InlineData(CompleteType.ErrorAck, "BlockErrorAcknowlege")]
        [InlineData(CompleteType.PrintWait, "BlockPrintWait")]
        public void CompleteOperationSendsItsBlockCommand(CompleteType complete, string command)
        {
            CDralaBex sci = Claimed("u1", ScannerType.QuaroroSimUsbScanner);
            Assert.Equal("Success", sci.StartOperation("u1", StartType.ScanDecisionItem, _OperationXml));

            Assert.Equal("Success", sci.CompleteOperation("u1", complete, string.Empty));
            Assert.Equal(command, ResponseAttribute(sci, "u1", "Command"));
            Assert.Equal("Idle", sci.GetState("u1"));

            Assert.Equal("Success", sci.ReleaseScanner("u1"));
        }

        [Fact]
        public void CompleteOperationOutsideCompleteTypeIsNotValid()
        {
            CDralaBex sci = Claimed("u1", ScannerType.QuaroroSimUsbScanner);

            // Zero is not among the CompleteType values listed above, and the call is expected to
            // return "Not Valid" rather than throw.
            Assert.Equal("Not Valid", sci.CompleteOperation("u1", (CompleteType)0, string.Empty));

            Assert.Equal("Success", sci.ReleaseScanner("u1"));
        }

        [Fact]
        public void CallsBeforeAnyClaimReturnNoService()
        {
            // This object has claimed nothing, so every call is expected to return "No Service".
            CDralaBex sci = new CDralaBex();

            Assert.Equal("No Service", sci.GetResponseXml("u1", false));
            Assert.Equal("No Service", sci.GetOperationXml("u1"));
            Assert.Equal("No Service", sci.GetScannerXml("u1"));
            Assert.Equal("No Service", sci.GetState("u1"));
        }

        [Fact]
        public void GetSciVersionReportsTheSciVersionParts()
        {
            Assert.Equal("1.0.2.0", new CDralaBex().GetSciVersion());
        }

        [Fact]
        public void CallsKeepWorkingWhileAnotherCDralaBexIsCreated()
        {
            CDralaBex sci = new CDralaBex();
            // One task makes 20000 version calls on a single object while the test thread keeps
            // constructing new CDralaBex objects until the task ends. Any wrong version string
            // fails the assertion inside the task, and Wait rethrows that failure on the test
            // thread.
            Task calls = Task.Run(() =>
            {
                for (int i = 0; i < 20000; i++)
                    Assert.Equal("1.0.2.0", sci.GetSciVersion());
            });

            while (!calls.IsCompleted)
                new CDralaBex();
            calls.Wait();
        }
    }
}
