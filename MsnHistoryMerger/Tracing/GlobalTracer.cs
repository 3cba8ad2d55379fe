/*
 * Holds one process-wide TraceHandler, created lazily under a lock with the current filter level,
 * and forwards every WriteLine call to it. The filter level can only change while no handler
 * exists. So callers must call Reset, then set FilterLevel, and only then touch TraceHandler or
 * WriteLine, which builds a handler with that level.
 */
using System;
using System.Diagnostics;

namespace Torteria.MsnHistoryMerger.Tracing
{
    public static class GlobalTracer
    {
        private static TraceLevel _filterLevel = TraceLevel.Info;

        public static TraceLevel FilterLevel
        {
            get { return _filterLevel; }
            set
            {
                // Throws once a handler exists, because the handler copies the level when it is
                // created and would not see a later change.
                if (IsInitiated)
                {
                    throw new InvalidOperationException("You cannot set the Filter Level for initiated instances");
                }

                _filterLevel = value;
            }
        }

        private static object _tracerLock = new object();

        public static bool IsInitiated
        {
            get
            {
                lock (_tracerLock)
                    return (_traceHandler != null);
            }
        }

        private static TraceHandler _traceHandler = null;

        public static TraceHandler TraceHandler
        {
            get
            {
                lock (_tracerLock)
                {
                    // The first access after Reset builds a new handler, and subscribers of the
                    // previous handler stay attached to the discarded instance.
                    if (_traceHandler == null)
                        _traceHandler = new TraceHandler(FilterLevel);
                }

                return _traceHandler;
            }
        }

        public static void WriteLine(TraceLevel messageTraceLevel)
        {
            TraceHandler.WriteLine(messageTraceLevel);
        }

        public static void WriteLine(TraceLevel messageTraceLevel, string message)
        {
            TraceHandler.WriteLine(messageTraceLevel, message);
        }

        public static void WriteLine(TraceLevel messageTraceLevel, string format, params object[] items)
        {
            TraceHandler.WriteLine(messageTraceLevel, format, items);
        }

        public static void Reset()
        {
            if (IsInitiated)
            {
                lock (_tracerLock)
                    _traceHandler = null;
            }
        }
    }
}
