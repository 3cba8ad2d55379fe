/*
 * Filters trace messages by level and publishes those that pass as MessageSent events, each
 * stamped with the local time and prefixed by it. All three WriteLine overloads lead into
 * SendOrFilterMessage. A call without text passes a null message, which listeners read as a
 * request for an empty line.
 */
using System;
using System.Diagnostics;

namespace Torteria.MsnHistoryMerger.Tracing
{
    public class TraceHandler
    {
        public const TraceLevel DefaultFilterTraceLevel = TraceLevel.Info;

        private TraceLevel _filterLevel;

        public TraceHandler()
            : this(DefaultFilterTraceLevel)
        {
        }

        public TraceHandler(TraceLevel filterLevel)
        {
            _filterLevel = filterLevel;
        }

        public TraceLevel FilterLevel
        {
            get { return _filterLevel; }
        }

        public event TraceMessageSentHandler MessageSent;

        protected virtual void OnTraceMessageSent(TraceMessageEventArgs e)
        {
            if (MessageSent != null)
                MessageSent(this, e);
        }

        public void WriteLine(TraceLevel messageTraceLevel)
        {
            this.SendOrFilterMessage(messageTraceLevel, null);
        }

        public void WriteLine(TraceLevel messageTraceLevel, string message)
        {
            this.SendOrFilterMessage(messageTraceLevel, message);
        }

        public void WriteLine(TraceLevel messageTraceLevel, string format, params object[] items)
        {
            this.SendOrFilterMessage(messageTraceLevel, SafeStringFormat(format, items));
        }

        protected void SendOrFilterMessage(TraceLevel messageTraceLevel, string rawMessage)
        {
            // TraceLevel values grow with verbosity (Off 0, Error 1, Warning 2, Info 3, Verbose
            // 4). With the filter at Info (3), a Verbose (4) message is dropped and an Error (1)
            // message passes.
            if (messageTraceLevel > this.FilterLevel)
                return;

            DateTime now = DateTime.Now;

            string decoratedMessage = (rawMessage == null) ? null : TraceHandler.GetDecoratedMessage(rawMessage, now);

            this.OnTraceMessageSent(new TraceMessageEventArgs(messageTraceLevel, now, decoratedMessage));
        }

        public static string GetDecoratedMessage(string message, DateTime timestamp)
        {
            // Gives a bracketed 24-hour timestamp, then a space, then the message text.
            return String.Format("[{0:yyyy-MM-dd HH:mm:ss}] {1}", timestamp, message);
        }

        public static string SafeStringFormat(string format, params object[] args)
        {
            try
            {
                return String.Format(format, args);
            }
            catch
            {
                return format;
            }
        }
    }
}
