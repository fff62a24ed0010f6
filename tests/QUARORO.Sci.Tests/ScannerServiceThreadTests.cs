/*
 * Checks that ScannerServiceThread stops waiting for a late command and does not hand its reply to
 * the command that follows. LateScanner holds command 0's reply until command 1 starts, so that
 * reply arrives only while command 1 is running, and command 1 then throws. The test expects an
 * empty string from both calls.
 */
using System;
using System.Threading;
using QUARORO.Scanner.Interface;
using Xunit;

namespace QUARORO.Sci.Tests
{
    /// <summary>
    /// Tests of the worker that makes each remote call, with a scanner whose first command
    /// answers only after the worker's wait has ended.
    /// </summary>
    public class ScannerServiceThreadTests
    {
        /// <summary>
        /// Command 0 answers late, once command 1 has started; command 1 then fails.
        /// </summary>
        private class LateScanner : IQuaroroScanner
        {
            /// <summary>
            /// Starts unset, so command 0 blocks until command 1 sets it.
            /// </summary>
            private ManualResetEvent _NextCommand = new ManualResetEvent(false);

            public string ExecuteCommand(string userid, long commandid, int command, string commanddetails)
            {
                if (commandid == 0)
                {
                    _NextCommand.WaitOne();
                    return ("Late reply");
                }
                _NextCommand.Set();
                // The pause keeps command 1 running after it frees command 0, so the late reply
                // arrives while the worker is still waiting on command 1.
                Thread.Sleep(500);
                throw new InvalidOperationException("Command failed");
            }

            /// <summary>
            /// Only ExecuteCommand is reached in this test, and the other members throw if they are
            /// called.
            /// </summary>
            public bool Startup(string id) { throw new NotImplementedException(); }
            public string Claim(string userid) { throw new NotImplementedException(); }
            public string Release(string userid) { throw new NotImplementedException(); }
            public string GetScannerXml(string userid) { throw new NotImplementedException(); }
            public string GetOperationXml(string userid) { throw new NotImplementedException(); }
            public string GetResponseXml(string userid, bool wait) { throw new NotImplementedException(); }
            public string GetState(string userid) { throw new NotImplementedException(); }
            public bool Shutdown(string id) { throw new NotImplementedException(); }
        }

        [Fact]
        public void ALateReplyDoesNotAnswerTheNextCommand()
        {
            IQuaroroScanner scanner = new LateScanner();
            ScannerServiceThread serviceThread = new ScannerServiceThread(ref scanner);

            Assert.Equal("", serviceThread.ExecuteCommand("u1", 0, ServiceCommand.AsyncScanBatch, ""));
            // The second call must return empty, neither command 0's late reply nor anything from
            // command 1's exception.
            Assert.Equal("", serviceThread.ExecuteCommand("u1", 1, ServiceCommand.BlockStopOperation, ""));
        }
    }
}
