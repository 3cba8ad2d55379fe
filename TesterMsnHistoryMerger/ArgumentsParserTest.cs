/*
 * Checks that ArgumentsParser turns an argument array into keys read through its indexer. Values
 * follow ':' or '='. A key with no value reads as "true". A value can also come from the next
 * argument, with its quotes removed. A key never given reads as null.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Torteria.MsnHistoryMerger.CommandLine;

namespace TesterMsnHistoryMerger
{
  [TestClass]
  public class ArgumentsParserTest
  {
    [TestMethod]
    [DeploymentItem("MsnHistoryMerger.exe")]
    public void ArgumentsParser_ReadsKeysFlagsAndValues()
    {
      // Traced cases: "/a:1" and then "/a:3" leave a at "1". "--c" is followed by "/e:C:\x", so c
      // is "true". "/d" takes the next argument "\"x y\"". "/i" takes "C:\y" although that
      // argument contains ':'. "--h" comes last, so it has no value to take.
      var parsed=new ArgumentsParser(new[] { "/a:1", "-b=2", "--c", @"/e:C:\x", "--g", "/d", "\"x y\"", "/a:3", "/i", @"C:\y", "--h" });

      Assert.AreEqual("1", parsed["a"], "A key given twice did not keep its first value");
      Assert.AreEqual("2", parsed["b"], "A value after '=' was not read");
      Assert.AreEqual("true", parsed["c"], "A flag followed by a key with a value was not read as true");
      Assert.AreEqual("true", parsed["g"], "A flag followed by a key without a value was not read as true");
      Assert.AreEqual("true", parsed["h"], "A flag given last was not read as true");
      Assert.AreEqual("x y", parsed["d"], "A value given as the next argument was not read, or its quotes were kept");
      Assert.AreEqual(@"C:\x", parsed["e"], "A value was split past the first ':'");
      Assert.AreEqual(@"C:\y", parsed["i"], "A value with a drive letter given as the next argument was split into a key");
      Assert.IsNull(parsed["f"], "A key never given did not read as null");
    }
  }
}
