/*
 * Carries one trace message to MessageSent listeners: its level, the time it was sent and its
 * decorated text, where a null text marks a request for an empty line.
 */
using System;
using System.Diagnostics;

namespace Torteria.MsnHistoryMerger.Tracing
{
    public class TraceMessageEventArgs : EventArgs
    {
        public TraceLevel Level;
        public DateTime SentAt;
        public string Message;

        public TraceMessageEventArgs(TraceLevel level, DateTime sentAt, string message)
        {
            this.Level = level;
            this.SentAt = sentAt;
            this.Message = message;
        }

        public bool IsEmptyLineMessage
        {
            get { return (this.Message == null); }
        }

        /// <summary>
        /// Its text is an empty string rather than null, so IsEmptyLineMessage is false for it.
        /// </summary>
        public static readonly TraceMessageEventArgs Empty = new TraceMessageEventArgs(TraceLevel.Off, DateTime.Now, String.Empty);
    }
}
