using System;
using System.Threading;

namespace QUARORO.Scanner.Interface
{
    /// <summary>
    /// This class contains information about the command requested by the TCP/IP client caller,
    /// the Message Queue name that the client and service uses to communicate,
    /// the command details passed to the service that processes the command,
    /// the signal that the service set when it has completed the command,
    /// the response from the service to the client caller.
    /// </summary>
	internal class CommandItem
	{
        /// <summary>
        /// Stays null until a caller assigns one, so code that waits on it must check for null
        /// first.
        /// </summary>
        private ManualResetEvent _Signal;
        private ServiceCommand _Command;
        private long _CommandId;
        private string _Details = string.Empty;
        /// <summary>
        /// A new item reads as a failure until the service stores a real response, so an unanswered
        /// command never looks like success.
        /// </summary>
        private string _Response = "Fail";
        private string _MessageQueueName = string.Empty;
        /// <summary>
        /// Holds the exception raised while processing the command, left null when none was raised.
        /// </summary>
        private Exception _CommandException;
		public CommandItem()
		{
            
        }
        public ServiceCommand Command
        {
            set { _Command = value; }
            get { return _Command; }
        }
        public long CommandId
        {
            set { _CommandId = value; }
            get { return _CommandId; }
        }
        public string Details
        {
            set { _Details = value; }
            get { return _Details; }
        }
        public string Response
        {
            set { _Response = value; }
            get { return _Response; }
        }
        public ManualResetEvent Signal
        {
            set { _Signal = value; }
            get { return _Signal; }
        }
        public Exception CommandException
        {
            set { _CommandException = value; }
            get { return _CommandException; }
        }
	}
}
