using System;
using System.IO;
using System.Diagnostics;

namespace Torteria.MsnHistoryMerger.Tracing {
  /// <summary>
  /// Wraps around all functionality to write tracing messages to TextWritter. Mainly used to link between Trace 
  /// platform and and TextWritter object, including filtering functionality.
  /// </summary>
  public class TextWritterTracer : TraceHandler {
    private TextWriter _traceWritter;

    public TextWritterTracer(TextWriter traceWritter, TraceLevel filterLevel)
      : base(filterLevel) {
      if (traceWritter == null) throw new ArgumentNullException("traceWritter");
      _traceWritter = traceWritter;
    }

    public TextWritterTracer(TextWriter traceWritter) {
      _traceWritter = traceWritter;
    }

    public System.IO.TextWriter TraceWritter {
      get { return _traceWritter; }
    }

    /// <summary>
    /// Implement the event handle which will handle the incoming trace message and then send it 
    /// to the external TextWritter object. Message formatting will take place in TraceMessageEventArgs 
    /// class
    /// </summary>
    /// <param name="e">contains message formation information</param>
    protected override void OnTraceMessageSent(TraceMessageEventArgs e) {
      base.OnTraceMessageSent(e);
      if (e.IsEmptyLineMessage) {
        _traceWritter.WriteLine();  // No message send to trace - means empty line
      } else {
        _traceWritter.WriteLine(e.Message);
      }
    }
  }
}
