/*
 * Runs the command-line mode end to end against throwaway folders. Each test builds history
 * folders from resource XML files and calls Main.ExecuteFromCommandLine with console output
 * captured. It then checks the printed text and the files left in the merge folder.
 * CreateRootFolder gives every test a fresh root under the temp path, and DeleteRootFolder removes
 * it with all its contents afterwards.
 */
using System;
using System.IO;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Torteria.MsnHistoryMerger.CommandLine;
using Torteria.MsnHistoryMerger.HistoryMerging;
using Torteria.MsnHistoryMerger.Tracing;

namespace TesterMsnHistoryMerger
{
  [TestClass]
  public class CommandLineTest
  {
    private string _rootPath;

    [TestInitialize]
    public void CreateRootFolder()
    {
      // A random name keeps each test's folders apart from other runs and tests.
      _rootPath=Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
      Directory.CreateDirectory(_rootPath);
    }

    [TestCleanup]
    public void DeleteRootFolder()
    {
      Directory.Delete(_rootPath, true);
    }

    private string CreateFolder(string name)
    {
      return Directory.CreateDirectory(Path.Combine(_rootPath, name)).FullName;
    }

    private static void CopyResourceFile(string resourceFile, string folder, string fileName)
    {
      // The source path is relative to the current directory, so it depends on where the test run
      // starts. File.Copy without overwrite throws if the target file already exists.
      File.Copy(Path.Combine("..", "..", "..", "Resources", resourceFile), Path.Combine(folder, fileName));
    }

    private static string[] GetFileNames(string folder)
    {
      // Only the bare file names are kept, so they compare against the expected lists whatever the
      // root path is.
      return Array.ConvertAll(Directory.GetFiles(folder), Path.GetFileName);
    }

    /// <summary>
    /// Runs the command line mode as Program.Main does and returns what it printed
    /// </summary>
    private static string ExecuteFromCommandLine(params string[] args)
    {
      var originalOut=Console.Out;
      var output=new StringWriter();
      // Redirecting Console.Out lets the test read everything the command line prints.
      Console.SetOut(output);
      try
      {
        Main.ExecuteFromCommandLine(args);
      }
      finally
      {
        // The console is restored and the global tracer reset in finally, so even a throwing run
        // leaves neither behind. TracingTest shows the filter level cannot be set again once a
        // handler exists, so each run must start without one.
        Console.SetOut(originalOut);
        GlobalTracer.Reset();
      }
      return output.ToString();
    }

    [TestMethod]
    [DeploymentItem("MsnHistoryMerger.exe")]
    public void CommandLine_Merge_Works()
    {
      var hist1=CreateFolder("hist1");
      var hist2=CreateFolder("hist2");
      var merged=Path.Combine(_rootPath, "merged");
      // Both folders hold a contact.xml, which is merged. Each also holds a single file that the
      // other lacks.
      CopyResourceFile("Hist1.xml", hist1, "contact.xml");
      CopyResourceFile("Hist2.xml", hist1, "single1.xml");
      // This is a minimal empty XSLT stylesheet, so there is an XSL file to carry over. The
      // listing check below expects it in the merge folder as MessageLog.xsl.
      File.WriteAllText(Path.Combine(hist1, MergerEngine.MESSAGE_LOG_XSL_FILE), "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"/>");
      CopyResourceFile("Hist6.xml", hist2, "contact.xml");
      CopyResourceFile("Hist3.xml", hist2, "single2.xml");

      var output=ExecuteFromCommandLine("/histpath1:"+hist1, "/histpath2:"+hist2, "/mergepath:"+merged);
      StringAssert.Contains(output, "Merge done.", "The merge was not traced to the console");
      Assert.AreEqual(12, new History(Path.Combine(merged, "contact.xml")).MessagesCount, "The merged file holds a wrong number of messages");
      CollectionAssert.AreEquivalent(new[] { "contact.xml", "single1.xml", "single2.xml", "MessageLog.xsl" }, GetFileNames(merged), "The merged folder is incomplete");

      // This second run goes into the same merge folder without singles or XSL. Only contact.xml
      // may remain, so the earlier files must be purged even though no purge argument is passed.
      ExecuteFromCommandLine("/histpath1:"+hist1, "/histpath2:"+hist2, "/mergepath:"+merged, "/addsingles:false", "/addxsl:false");
      CollectionAssert.AreEquivalent(new[] { "contact.xml" }, GetFileNames(merged), "The merged folder was not purged, or single files were added");
    }

    [TestMethod]
    [DeploymentItem("MsnHistoryMerger.exe")]
    public void CommandLine_Help_MergesNothing()
    {
      var merged=Path.Combine(_rootPath, "merged");
      // "/?" comes with otherwise valid paths, to show that help stops the merge.
      var output=ExecuteFromCommandLine("/?", "/histpath1:"+CreateFolder("hist1"), "/histpath2:"+CreateFolder("hist2"), "/mergepath:"+merged);

      StringAssert.Contains(output, "Arguments:", "The help was not printed");
      foreach (var argument in new[] { Main.KnownArguments.HistoryPath1, Main.KnownArguments.HistoryPath2, Main.KnownArguments.MergingPath,
        Main.KnownArguments.AddSingleFiles, Main.KnownArguments.PurgeMergingFolder, Main.KnownArguments.AddXslFiles, Main.KnownArguments.TracingLevel })
      {
        // Each known argument must appear in the help text as "/name:".
        StringAssert.Contains(output, "/"+argument+":", "The help does not name an argument");
      }
      Assert.IsFalse(Directory.Exists(merged), "A merge ran although help was requested");
    }

    [TestMethod]
    [DeploymentItem("MsnHistoryMerger.exe")]
    public void CommandLine_InvalidFolders_PrintErrors()
    {
      var merged=Path.Combine(_rootPath, "merged");
      var missing=Path.Combine(_rootPath, "missing");

      // The first history folder does not exist. The error must quote its path, and no merge
      // folder may be created.
      var output=ExecuteFromCommandLine("/histpath1:"+missing, "/histpath2:"+_rootPath, "/mergepath:"+merged);
      StringAssert.Contains(output, "Invalid folder \""+missing+"\"", "A missing history folder was not reported");
      Assert.IsFalse(Directory.Exists(merged), "A merge ran from a missing history folder");

      // The same existing folder is given as both history paths, and a synchronisation error is
      // expected.
      output=ExecuteFromCommandLine("/histpath1:"+_rootPath, "/histpath2:"+_rootPath, "/mergepath:"+merged);
      StringAssert.Contains(output, "Synchronisation failed due to error", "Merging a folder with itself was not reported");
    }
  }
}
