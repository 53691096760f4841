/*
 * Four EventArgs types carry the text of a log message by kind: success, plain message, error and
 * warning. Each stores the string given to its constructor in a readonly field and returns it from
 * Message, so the text cannot change once the object is built.
 */
using System;
using System.Collections.Concurrent;

namespace Devart.Shell {
    public class LoggerSuccessEventArgs : EventArgs {
        private readonly String message;

        /// <summary>
        /// A null message is stored as is, because nothing here checks it.
        /// </summary>
        public LoggerSuccessEventArgs(String message) {
            this.message = message;
        }

        public String Message => message;
    }

    public class LoggerMessageEventArgs : EventArgs {
        private readonly String message;

        public LoggerMessageEventArgs(String message) {
            this.message = message;
        }

        public String Message => message;
    }

    public class LoggerErrorEventArgs : EventArgs {
        private readonly String message;

        public LoggerErrorEventArgs(string message) {
            this.message = message;
        }

        public string Message => message;
    }

    public class LoggerWarningEventArgs : EventArgs {
        private readonly String message;
        public LoggerWarningEventArgs(string message) {
            this.message = message;
        }

        public String Message => message;
    }
}
