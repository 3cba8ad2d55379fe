using System;
using System.IO;
using System.Diagnostics;

namespace Torteria.MsnHistoryMerger.Tracing {
  /// <summary>
  /// Wraps around all functionality to write tracing messages to TextWriter. Mainly used to link between Trace 
  /// platform and and TextWriter object, including filtering functionality.
  /// </summary>
  public class TextWriterTracer : TraceHandler {
    private TextWriter _traceWriter;

    public TextWriterTracer(TextWriter traceWriter, TraceLevel filterLevel)
      : base(filterLevel) {
      if (traceWriter == null) throw new ArgumentNullException("traceWriter");
      _traceWriter = traceWriter;
    }

    /// <summary>
    /// Unlike the other constructor this one does not check for null, and a null writer fails on
    /// the first message.
    /// </summary>
    public TextWriterTracer(TextWriter traceWriter) {
      _traceWriter = traceWriter;
    }

    public System.IO.TextWriter TraceWriter {
      get { return _traceWriter; }
    }

    /// <summary>
    /// Implement the event handle which will handle the incoming trace message and then send it 
    /// to the external TextWriter object. Message formatting will take place in TraceMessageEventArgs 
    /// class
    /// </summary>
    /// <param name="e">contains message formation information</param>
    protected override void OnTraceMessageSent(TraceMessageEventArgs e) {
      base.OnTraceMessageSent(e);
      // An empty-line message becomes a bare line break instead of writing e.Message.
      if (e.IsEmptyLineMessage) {
        _traceWriter.WriteLine();  // No message send to trace - means empty line
      } else {
        _traceWriter.WriteLine(e.Message);
      }
    }
  }
}
