// Plain stand-in for the scanner service and its scanners, for running and testing the SCI library.
// It keeps a scanner's holder, state and last xml; no scanner device is driven.
using System;
using System.Xml.Linq;
using QUARORO.Scanner.Interface;

namespace QUARORO.Scanner.Service
{
    /// <summary>
    /// One stand-in scanner published under its name, claimed by one user at a time.
    /// </summary>
    public class QuaroroScanner : MarshalByRefObject, IQuaroroScanner
    {
        private string _Name;
        private string _UserId = string.Empty;
        private string _State = "Idle";
        private string _OperationXml = string.Empty;
        private string _ResponseXml = string.Empty;

        /// <summary>
        /// Constructor names the scanner as it is published
        /// </summary>
        /// <param name="name">string name the scanner object is published under</param>
        public QuaroroScanner(string name)
        {
            _Name = name;
        }

        /// <summary>
        /// The published object never expires.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return (null);
        }

        public bool Startup(string id)
        {
            return (true);
        }

        public bool Shutdown(string id)
        {
            return (true);
        }

        public string Claim(string userid)
        {
            if (_UserId.Length > 0 && _UserId != userid)
                return (_Name + " is claimed by " + _UserId);
            _UserId = userid;
            return ("Success");
        }

        public string Release(string userid)
        {
            if (!Holds(userid))
                return (NotHeld(userid));
            _UserId = string.Empty;
            _State = "Idle";
            return ("Success");
        }

        public string ExecuteCommand(string userid, long commandid, int command, string commanddetails)
        {
            if (!Holds(userid))
                return (NotHeld(userid));
            if (!Enum.IsDefined(typeof(ServiceCommand), command))
                return ("Not Valid");

            ServiceCommand cmd = (ServiceCommand)command;
            if (cmd.ToString().StartsWith("Async"))
            {
                _OperationXml = commanddetails;
                _State = "Scanning";
            }
            else
                _State = "Idle";

            _ResponseXml = new XElement("Response",
                new XAttribute("Command", cmd.ToString()),
                new XAttribute("CommandId", commandid),
                commanddetails).ToString();
            return ("Success");
        }

        public string GetScannerXml(string userid)
        {
            if (!Holds(userid))
                return (NotHeld(userid));
            return (new XElement("Scanner",
                new XAttribute("Name", _Name),
                new XAttribute("UserId", _UserId),
                new XAttribute("State", _State)).ToString());
        }

        public string GetOperationXml(string userid)
        {
            return (Holds(userid) ? _OperationXml : NotHeld(userid));
        }

        public string GetResponseXml(string userid, bool wait)
        {
            return (Holds(userid) ? _ResponseXml : NotHeld(userid));
        }

        public string GetState(string userid)
        {
            return (Holds(userid) ? _State : NotHeld(userid));
        }

        private bool Holds(string userid)
        {
            return (_UserId.Length > 0 && _UserId == userid);
        }

        private string NotHeld(string userid)
        {
            return (userid + " does not hold " + _Name);
        }
    }
}
