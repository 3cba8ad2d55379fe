/*
 * Tests the tracing layer in two parts. First, a TextWriterTracer at Info level writes into a
 * StringWriter, and the lines it produces are checked. Second, GlobalTracer's filter level may be
 * set only while no handler exists, and Reset clears the handler.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Torteria.MsnHistoryMerger.Tracing;

namespace TesterMsnHistoryMerger
{
  [TestClass]
  public class TracingTest
  {
    [TestMethod]
    [DeploymentItem("MsnHistoryMerger.exe")]
    public void TextWriterTracer_WritesDecoratedLinesUpToItsLevel()
    {
      var writer=new StringWriter();
      var tracer=new TextWriterTracer(writer, TraceLevel.Info);

      // Index 0 gets 2, giving "Failed 2 time/s".
      tracer.WriteLine(TraceLevel.Error, "Failed {0} time/s", 2);
      tracer.WriteLine(TraceLevel.Info, "Done");
      tracer.WriteLine(TraceLevel.Info);
      tracer.WriteLine(TraceLevel.Verbose, "Details");
      // String.Format would throw here, because index 1 has only one argument to match. The test
      // expects the text written unchanged.
      tracer.WriteLine(TraceLevel.Info, "Unfit {1}", "format");

      // Of the five calls, the Verbose one falls below the Info filter, leaving four lines. The
      // newline after the last line makes Split return a fifth, empty element, hence 5.
      var lines=writer.ToString().Split(new[] { writer.NewLine }, StringSplitOptions.None);
      Assert.AreEqual(5, lines.Length, "A wrong number of lines was written: {0}", writer);
      // Each message line starts with a bracketed timestamp in the form year-month-day
      // hours:minutes:seconds.
      StringAssert.Matches(lines[0], new Regex(@"^\[\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\] Failed 2 time/s$"), "The error line was not formatted and decorated");
      StringAssert.Matches(lines[1], new Regex(@"^\[[^]]+\] Done$"), "The info line was not written");
      // A call with no message writes an empty line with no timestamp.
      Assert.AreEqual("", lines[2], "A line without a message was not written empty");
      StringAssert.Matches(lines[3], new Regex(@"^\[[^]]+\] Unfit \{1\}$"), "A format whose arguments don't fit was not written as it stands");
    }

    [TestMethod]
    [DeploymentItem("MsnHistoryMerger.exe")]
    public void GlobalTracer_FilterLevel_IsFixedOnceItsHandlerExists()
    {
      // GlobalTracer is static, so it is reset before the test and again in finally. That keeps
      // handlers from other tests, or from this one, from carrying over.
      GlobalTracer.Reset();
      try
      {
        GlobalTracer.FilterLevel=TraceLevel.Error;
        Assert.AreEqual(TraceLevel.Error, GlobalTracer.TraceHandler.FilterLevel, "The handler did not take the filter level");
        // After the handler exists, setting the level throws InvalidOperationException instead of
        // changing it.
        Assert.ThrowsException<InvalidOperationException>(() => GlobalTracer.FilterLevel=TraceLevel.Verbose, "The filter level changed under an existing handler");

        GlobalTracer.Reset();
        GlobalTracer.FilterLevel=TraceLevel.Verbose;
        Assert.AreEqual(TraceLevel.Verbose, GlobalTracer.TraceHandler.FilterLevel, "The filter level was not taken after a reset");
      }
      finally
      {
        GlobalTracer.Reset();
      }
    }
  }
}
