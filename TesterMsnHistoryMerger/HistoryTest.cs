using System;
using System.IO;
using Torteria.MsnHistoryMerger.HistoryMerging;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System.Xml;

namespace TesterMsnHistoryMerger
{
  [TestClass]
  public class HistoryTest
  {
    private TestContext testContextInstance;
    public TestContext TestContext
    {
      get
      {
        return testContextInstance;
      }
      set
      {
        testContextInstance = value;
      }
    }

    [System.Diagnostics.DebuggerStepThrough]
    static private string GetFullPathResourceFile(string relativeFilePath)
    {
      // The path is relative to the working folder of the test run, three levels up.
      return System.IO.Path.Combine("..", "..", "..", "Resources", relativeFilePath);
    }

    private History LoadHistoryFile(string relativeFilePath)
    {
      var filePath=GetFullPathResourceFile(relativeFilePath);
      // Failing here names the missing file instead of surfacing a load error from History.
      Assert.IsTrue(File.Exists(filePath), "File not found: {0}", filePath);
      return new History(filePath);
    }

    [TestMethod]
    [DeploymentItem("MsnHistoryMerger.exe")]
    public void History_LoadFromXml_Works()
    {
      var hist=LoadHistoryFile("Hist1.xml");
      // Later tests rely on these numbers: hist1 fills merged indexes 0 to 9 and ends in session
      // 3.
      Assert.AreEqual(10, hist.MessagesCount, "Incorrect number of messages were loaded");
      Assert.AreEqual(1, hist.FirstSessionId, "Incorrent first message loaded");
      Assert.AreEqual(3, hist.LastSessionId, "Incorrent last message loaded");
    }

    [TestMethod]
    [DeploymentItem("MsnHistoryMerger.exe")]
    public void History_MergeHistories_NoConflicts()
    {
      // Hist2 and Hist3 both have message ids after hist1's; only Hist3's session ids overlap, so
      // this one flag picks the file.
      RunMergeHistoriesForNonConflictingTimes(false);
    }

    [TestMethod]
    [DeploymentItem("MsnHistoryMerger.exe")]
    public void History_MergeHistories_ConflictingSessions()
    {
      RunMergeHistoriesForNonConflictingTimes(true);
    }

    [TestMethod]
    [DeploymentItem("MsnHistoryMerger.exe")]
    public void History_MergeHistories_ConflictingSentTimes()
    {
      // Hist4 and Hist5 have message ids that overlap hist1's, so their messages must be
      // interleaved rather than appended.
      RunMergeHistoriesForConflictingTimes(false);
    }

    [TestMethod]
    [DeploymentItem("MsnHistoryMerger.exe")]
    public void History_MergeHistories_ConflictingSessionsAndSentTimes()
    {
      RunMergeHistoriesForConflictingTimes(true);
    }

    [TestMethod]
    [DeploymentItem("MsnHistoryMerger.exe")]
    public void History_MergeHistories_OverlappingMessages()
    {
      //Load histories
      var hist1=LoadHistoryFile("Hist1.xml");
      // Hist6 overlaps hist1 in both message ids and session ids, so its sessions split hist1's
      // sessions.
      var hist2=LoadHistoryFile("Hist6.xml");

      //Chech the message ids do not conflict
      Assert.IsFalse(hist1.LastMessage.MessageId<hist2.FirstMessage.MessageId, "Message Ids do not conflict");

      //Check the sessions do not conflict
      Assert.IsFalse(hist1.LastSessionId<hist2.FirstSessionId, "Session Ids do not conflict");

      //Merge 
      var mergedHistory=History.MergeHistories(hist1, hist2);

      //Check messages count
      Assert.AreEqual(hist1.MessagesCount+hist2.MessagesCount, mergedHistory.MessagesCount, "Incorrent number of messages were merged");

      //The last session id should be updated
      Assert.AreEqual(7, mergedHistory.LastSessionId, "Sessions merged incorrectly");

      //Check that the merged messages as positioned as a result of merging
      //#m2#0 #m1#1 #m1#2 #m1#3 #m1#4 #m1#5 #m1#6 #m1#7a #m2#1b
      Assert.AreEqual(hist2.FirstMessage.MessageId, mergedHistory[1].MessageId, "First message from hist2 was not correctly positioned");
      Assert.AreEqual(hist1[1].MessageId, mergedHistory[2].MessageId, "A message in a splitted conversation from hist1 was not correctly positioned");
      Assert.AreEqual(hist2[1].MessageId, mergedHistory[8].MessageId, "The first message in a the 2nd breaking session from hist2 was not correctly positioned");

      //Check session ids of merged messages - all session id of the messages after message #m2#0 and up to the first breaking session
      //should increase by one
      Assert.AreEqual(2, mergedHistory[1].SessionId, "The first breaking session message was assigned with a wrong session id");

      //The session id of the message of the splitted session should be corrected
      Assert.AreEqual(3, mergedHistory[2].SessionId, "The first message from the new splitted session was assigned with a wrong session id");

      //All the session ids of the messages of the 2nd breaking session from hist2 should be updated properly
      Assert.AreEqual(6, mergedHistory[8].SessionId, "The message from the 2nd breaking session of hist2 was assigned with a wrong session id");
    }

    [TestMethod]
    [DeploymentItem("MsnHistoryMerger.exe")]
    public void History_MergeHistories_DuplicateMessages()
    {
      //Load histories
      var hist1=LoadHistoryFile("Hist1.xml");
      // Hist7 shares two messages with hist1, so the merged count is the sum minus 2.
      var hist2=LoadHistoryFile("Hist7.xml");

      //Check the message ids do not conflict
      Assert.IsFalse(hist1.LastMessage.MessageId<hist2.FirstMessage.MessageId, "Message Ids do not conflict");

      //Merge 
      var mergedHistory=History.MergeHistories(hist1, hist2);

      //Check messages count - hist1 and hist2 have 2 dup messages
      Assert.AreEqual(hist1.MessagesCount+hist2.MessagesCount-2, mergedHistory.MessagesCount, "Duplicate messages have not been removed correctly");

      //The last session id should be updated
      Assert.AreEqual(7, mergedHistory.LastSessionId, "Sessions merged incorrectly");

      //Check that the merged messages as positioned as a result of merging
      //#m1#0 #m1#1 #m22#0 #m23#1 #m1#2 #m1#3 #m23#2 #m1#4 #m1#5 #m1#6 #m1#7
      Assert.AreEqual(hist2.FirstMessage.MessageId, mergedHistory[4].MessageId, "First duplicated message from hist2 was not correctly positioned");
      Assert.AreEqual(hist2[1].MessageId, mergedHistory[5].MessageId, "The non duplicated message from hist2 was not correctly positioned");
      Assert.AreEqual(hist2[2].MessageId, mergedHistory[7].MessageId, "Second duplicated message from hist2 was not correctly positioned");
    }

    [TestMethod]
    [DeploymentItem("MsnHistoryMerger.exe")]
    public void History_MergeHistories_IdenticalHistories()
    {
      //Load histories
      var hist1=LoadHistoryFile("Hist1.xml");
      // Merging a file with itself makes every hist2 message a duplicate, so ids, session ids and
      // order must come out unchanged.
      var hist2=LoadHistoryFile("Hist1.xml");

      //Merge 
      var mergedHistory=History.MergeHistories(hist1, hist2);

      //Check messages count
      Assert.AreEqual(hist1.MessagesCount, mergedHistory.MessagesCount, "Identical histories have not been merged correctly");

      //The merged histories should be identical
      for (int i=0; i<mergedHistory.MessagesCount; i++)
      {
        Message m1=hist1[i];
        Message m2=mergedHistory[i];

        Assert.AreEqual(m1.SessionId, m2.SessionId, "Incorrect session id for message idx {0}", i);
        Assert.AreEqual(m1.MessageId, m2.MessageId, "Incorrect message id for message idx {0}", i);
      }
    }

    [DeploymentItem("MsnHistoryMerger.exe")]
    [TestMethod]
    public void History_GetDocument_Works()
    {
      XmlDocument sourceXmlDoc=new XmlDocument();
      sourceXmlDoc.Load(GetFullPathResourceFile("Hist2.xml"));

      var doc=LoadHistoryFile("Hist2.xml").GetDocument();
      // A load followed by GetDocument must reproduce the source file exactly as XmlDocument reads
      // it.
      Assert.AreEqual(sourceXmlDoc.OuterXml, doc.OuterXml, "The xml document is not correctly created");
    }

    private void RunMergeHistoriesForNonConflictingTimes(bool useConflictingSessionIds)
    {
      //Load histories
      var hist1=LoadHistoryFile("Hist1.xml");
      // Hist3 when session ids should conflict, Hist2 otherwise.
      var hist2=LoadHistoryFile(String.Format("Hist{0}.xml", useConflictingSessionIds? 3 : 2));

      //Chech the message ids do not conflict
      Assert.IsTrue(hist1.LastMessage.MessageId<hist2.FirstMessage.MessageId, "Conflicting messages Ids");

      //Check the sessions
      if (useConflictingSessionIds)
        Assert.IsFalse(hist1.LastSessionId<hist2.FirstSessionId, "Session Ids do not conflict");
      else
        Assert.IsTrue(hist1.LastSessionId<hist2.FirstSessionId, "Conflicting Session Ids");

      //Merge 
      var mergedHistory=History.MergeHistories(hist1, hist2);
      //Check messages count
      Assert.AreEqual(hist1.MessagesCount+hist2.MessagesCount, mergedHistory.MessagesCount, "Incorrent number of messages were merged");

      //The last session id should be updated
      Assert.AreEqual(5, mergedHistory.LastSessionId, "Sessions merged incorrectly");

      //Check message positions
      Assert.AreEqual(hist1.LastMessage.MessageId, mergedHistory[9].MessageId, "The last message from hist1 was not correctly positioned");
      // hist1's 10 messages take indexes 0 to 9, so hist2 starts at index 10. Its sessions are
      // renumbered to follow hist1's last session 3, giving 4 and 5 whether or not its own ids
      // conflicted.
      Assert.AreEqual(hist2.FirstMessage.MessageId, mergedHistory[10].MessageId, "The first message from hist2 was not correctly positioned");

      //The session id of the first message if hist2 should be updated
      Assert.AreEqual(4, mergedHistory[10].SessionId, "The first message from hist2 was assigned with a wrong session id");
    }

    /// <summary>
    /// hist2 (Hist4 or Hist5) has message ids overlapping hist1's and sent times falling inside
    /// hist1. The merge must order by sent time and renumber the sessions that follow.
    /// </summary>
    public void RunMergeHistoriesForConflictingTimes(bool useConflictingSessionIds)
    {
      //Load histories
      var hist1=LoadHistoryFile("Hist1.xml");
      // Hist5 when session ids should conflict, Hist4 otherwise.
      var hist2=LoadHistoryFile(String.Format("Hist{0}.xml", useConflictingSessionIds? 5 : 4));

      //Chech the message ids do not conflict
      Assert.IsFalse(hist1.LastMessage.MessageId<hist2.FirstMessage.MessageId, "Message Ids do not conflict");

      //Check the sessions
      if (useConflictingSessionIds)
        Assert.IsFalse(hist1.LastSessionId<hist2.FirstSessionId, "Session Ids do not conflict");
      else
        Assert.IsTrue(hist1.LastSessionId<hist2.FirstSessionId, "Conflicting Session Ids");

      //Merge 
      var mergedHistory=History.MergeHistories(hist1, hist2);

      //Check messages count
      Assert.AreEqual(hist1.MessagesCount+hist2.MessagesCount, mergedHistory.MessagesCount, "Incorrent number of messages were merged");

      //The last session id should be updated
      Assert.AreEqual(5, mergedHistory.LastSessionId, "Sessions merged incorrectly");

      //History.MergeHistories should place the 2nd history messages after the first one based on the identical date but different time
      Assert.AreEqual(hist1.LastMessage.MessageId, mergedHistory.LastMessage.MessageId, "The last message from hist1 was not correctly positioned");
      // hist2's first message lands at index 3 in session 2, right after hist1's first session.
      Assert.AreEqual(hist2.FirstMessage.MessageId, mergedHistory[3].MessageId, "The first message from hist2 was not correctly positioned");

      //and correctly update the session ids of the messages from the 2nd history
      Assert.AreEqual(hist2.LastMessage.MessageId, mergedHistory[7].MessageId, "The last message from hist2 was not correctly positioned");
      Assert.AreEqual(2, mergedHistory[3].SessionId, "The first message from hist2 was assigned with a wrong session id");
      // hist2's last message lands at index 7 in session 4. hist1's remaining messages follow in
      // session 5, two past hist1's own last session 3.
      Assert.AreEqual(4, mergedHistory[7].SessionId, "The last message from hist2 was assigned with a wrong session id");

      //and updated the date of hist1 last message so that it is correctly ordered
      Assert.AreEqual(5, mergedHistory.LastMessage.SessionId, "The last message from hist1 was assigned with a wrong session id");
    }

  }
}
