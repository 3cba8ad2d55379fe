/*
 * Unit tests that pin down how a Message reads its fields from a message XML element and how it
 * compares, clones and detects duplicates. Each test parses one of the sample elements in
 * MSGXMLDATA through GetMessageNode, wraps it in a Message, and sometimes overrides HistoryId or
 * SessionId before calling the method under test. The samples differ from each other in exactly
 * one or two of time, session or text, so each assertion isolates one rule.
 */
using System;
using System.Xml;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Torteria.MsnHistoryMerger.HistoryMerging;

namespace TesterMsnHistoryMerger
{
  [TestClass]
  public class MessageTest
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

    /// <summary>
    /// Indexes matter to the tests: 0 and 3 differ only in SessionID, 2 and 5 likewise, 1 and 4
    /// differ only in the text, and 5 and 6 differ in Time and DateTime. Reordering entries breaks
    /// the index-based tests below.
    /// </summary>
    static readonly private string[] MSGXMLDATA={@"<Message Date=""14/08/2006"" Time=""5:08:52 PM"" DateTime=""2006-08-14T07:08:52.328Z"" SessionID=""3"">
    <From>
      <User FriendlyName=""Alex Sample""/>
    </From>
    <To>
      <User FriendlyName=""John Dou""/>
    </To>
    <Text Style=""font-family:Arial Unicode MS; font-weight:bold; color:#008000; "">Hey there.</Text>
  </Message>",
                //Same history, same session, different time
              @"<Message Date=""14/08/2006"" Time=""5:02:52 PM"" DateTime=""2006-08-14T07:02:52.328Z"" SessionID=""3"">
    <From>
      <User FriendlyName=""Alex Sample""/>
    </From>
    <To>
      <User FriendlyName=""John Dou""/>
    </To>
    <Text Style=""font-family:Arial Unicode MS; font-weight:bold; color:#008000; "">Hey there.</Text>
  </Message>",

                //Same history, same session, same time
              @"<Message Date=""14/08/2006"" Time=""5:02:52 PM"" DateTime=""2006-08-14T07:02:52.328Z"" SessionID=""3"">
    <From>
      <User FriendlyName=""Alex Sample""/>
    </From>
    <To>
      <User FriendlyName=""John Dou""/>
    </To>
    <Text Style=""font-family:Arial Unicode MS; font-weight:bold; color:#008000; "">Hey there.</Text>
  </Message>",

                //Same history, different session, same time as 0
              @"<Message Date=""14/08/2006"" Time=""5:08:52 PM"" DateTime=""2006-08-14T07:08:52.328Z"" SessionID=""33"">
    <From>
      <User FriendlyName=""Alex Sample""/>
    </From>
    <To>
      <User FriendlyName=""John Dou""/>
    </To>
    <Text Style=""font-family:Arial Unicode MS; font-weight:bold; color:#008000; "">Hey there.</Text>
  </Message>",
              //Same history, same session, same time as 2
              @"<Message Date=""14/08/2006"" Time=""5:02:52 PM"" DateTime=""2006-08-14T07:02:52.328Z"" SessionID=""3"">
    <From>
      <User FriendlyName=""Alex Sample""/>
    </From>
    <To>
      <User FriendlyName=""John Dou""/>
    </To>
    <Text Style=""font-family:Arial Unicode MS; font-weight:bold; color:#008000; "">Hey--o-- there.</Text>
  </Message>",

                //Same history, different session, same time as 2
              @"<Message Date=""14/08/2006"" Time=""5:02:52 PM"" DateTime=""2006-08-14T07:02:52.328Z"" SessionID=""33"">
    <From>
      <User FriendlyName=""Alex Sample""/>
    </From>
    <To>
      <User FriendlyName=""John Dou""/>
    </To>
    <Text Style=""font-family:Arial Unicode MS; font-weight:bold; color:#008000; "">Hey there.</Text>
  </Message>",

                //Same history, different session, different time
              @"<Message Date=""14/08/2006"" Time=""5:02:54 PM"" DateTime=""2006-08-14T07:02:54.113Z"" SessionID=""33"">
    <From>
      <User FriendlyName=""Alex Sample""/>
    </From>
    <To>
      <User FriendlyName=""John Dou""/>
    </To>
    <Text Style=""font-family:Arial Unicode MS; font-weight:bold; color:#008000; "">Hey there.</Text>
  </Message>"};

    [System.Diagnostics.DebuggerStepThrough]
    public XmlNode GetMessageNode()
    {
      // Index 0 is the sample that Message_LoadFromXml_Works checks field by field.
      return GetMessageNode(0);
    }
    [System.Diagnostics.DebuggerStepThrough]
    public XmlNode GetMessageNode(int idx)
    {
      // Every call parses a new document, so nodes from separate calls share no state and a test
      // may change one without affecting another. An idx outside 0 to 6 throws when the array is
      // indexed.
      XmlDocument doc=new XmlDocument();
      doc.LoadXml(MSGXMLDATA[idx]);
      return doc.DocumentElement;
    }

    [TestMethod]
    [DeploymentItem("MsnHistoryMerger.exe")]
    public void Message_LoadFromXml_Works()
    {
      var node=GetMessageNode();
      var msg=new Message(node);

      // MessageId is expected to be the parsed DateTime attribute, not the Date and Time display
      // strings checked below.
      Assert.AreEqual(DateTime.Parse("2006-08-14T07:08:52.328Z"), msg.MessageId, "Message Id didn't load correctly");
      Assert.AreEqual(3, msg.SessionId, "Session Id didn't load correctly");
      Assert.AreEqual("5:08:52 PM", msg.Time, "Time didn't load correctly");
      Assert.AreEqual("14/08/2006", msg.Date, "Date didn't load correctly");
      Assert.AreEqual(node.OuterXml, msg.XmlData.OuterXml, "Data xml didn't load correctly");
    }

    [TestMethod]
    [DeploymentItem("MsnHistoryMerger.exe")]
    public void Message_Clone_Works()
    {
      var msg=new Message(GetMessageNode());
      // Clone returns object, so the cast is needed to reach XmlData.
      var msgCopy=(Message)msg.Clone();

      //Check that the message data have been cloned
      Assert.AreNotEqual(msgCopy.XmlData, msg.XmlData, "The xml data hasn't been cloned");

      // The copy must have different XmlData by reference but the same serialized XML.
      Assert.AreEqual(msgCopy.XmlData.OuterXml, msg.XmlData.OuterXml, "Cloning didn't produce same message value");
    }

    [TestMethod]
    [DeploymentItem("MsnHistoryMerger.exe")]
    public void Message_CompareTo_SameHistoryAndSession()
    {
      //The 2nd message is earlier - should return a positive value
      var msg1=new Message(GetMessageNode(0));
      var msg2=new Message(GetMessageNode(1));
      // Both messages get the same HistoryId so that CompareTo takes the same-history path;
      // session 3 equals session 3 here, so the later time of sample 0 (5:08:52 vs 5:02:52) must
      // give a positive result.
      msg1.HistoryId=0;
      msg2.HistoryId=0;
      Assert.IsTrue(msg1.CompareTo(msg2)>0, "Messages with same history and session are not being compared correctly");
    }

    [TestMethod]
    [DeploymentItem("MsnHistoryMerger.exe")]
    public void Message_CompareTo_SameHistoryDifferentSessions()
    {
      //The 2nd message time is earlier
      var msg1=new Message(GetMessageNode(0));
      var msg2=new Message(GetMessageNode(1));
      msg1.HistoryId=0;
      msg2.HistoryId=0;
      // Within one history the session decides before time: session 1 is below msg2's session 3,
      // so the result must be negative although msg1 is six minutes later.
      msg1.SessionId=1;
      Assert.IsTrue(msg1.CompareTo(msg2)<0, "Messages with same history and different session Ids are being compared based on time and not session");

      // With session 5 above 3, the same-history ordering flips to positive.
      msg1.SessionId=5;
      Assert.IsTrue(msg1.CompareTo(msg2)>0, "Messages with same history and different session Ids are not being compared correctly");
    }

    [TestMethod]
    [DeploymentItem("MsnHistoryMerger.exe")]
    public void Message_CompareTo_DifferentHistoriesAndSessions()
    {
      //The 2nd message time is earlier - should return a positive value
      var msg1=new Message(GetMessageNode(0));
      var msg2=new Message(GetMessageNode(1));
      msg1.HistoryId=0;
      // Different HistoryId values make time the deciding key: msg1 at 5:08:52 is later than msg2
      // at 5:02:52, so the result must be positive for both session 1 and session 5.
      msg2.HistoryId=1;
      msg1.SessionId=1;
      Assert.IsTrue(msg1.CompareTo(msg2)>0, "Messages with different histories and different session Ids are being compared based on session and not time");

      msg1.SessionId=5;
      Assert.IsTrue(msg1.CompareTo(msg2)>0, "Messages with different histories and different session Ids are not being compared correctly");
    }

    [TestMethod]
    [DeploymentItem("MsnHistoryMerger.exe")]
    public void Message_IsDuplicateOf_Works()
    {
      //Duplicates 1
      var msg1=new Message(GetMessageNode(0));
      // Samples 0 and 3 differ only in SessionID, so a differing session is expected not to
      // prevent a duplicate match.
      var msg2=new Message(GetMessageNode(3));
      Assert.IsTrue(msg1.IsDuplicateOf(msg2), "The 1st duplicated messages weren't found");

      //Non duplicates - text different
      var msg3=new Message(GetMessageNode(1));
      // Samples 1 and 4 share time and session but differ in the Text content, which must rule out
      // a duplicate.
      var msg4=new Message(GetMessageNode(4));
      Assert.IsFalse(msg3.IsDuplicateOf(msg4), "Non duplicated messages are treated as duplicated");

      //Duplicates 2
      var msg5=new Message(GetMessageNode(2));
      var msg6=new Message(GetMessageNode(5));
      Assert.IsTrue(msg5.IsDuplicateOf(msg6), "The 2nd duplicated messages weren't found");
    }

    [DeploymentItem("MsnHistoryMerger.exe")]
    [TestMethod]
    public void Message_IsDuplicateOf_Similar()
    {
      //Similar
      var msg1=new Message(GetMessageNode(5));
      // Samples 5 and 6 are two seconds apart with the same text and session; the check is run in
      // both directions so the result must not depend on which message is the receiver.
      var msg2=new Message(GetMessageNode(6));
      Assert.IsFalse(msg1.IsDuplicateOf(msg2), "1st similar item is wrongly identifiyed as duplicte of 2nd");
      Assert.IsFalse(msg2.IsDuplicateOf(msg1), "2nd similar item is wrongly identifiyed as duplicte of 1st");

      //Same time stamp, different attributes
      var msg3=new Message(GetMessageNode(2));
      // Only the Time attribute changes, while DateTime still matches. Without this change msg3
      // (sample 2) and msg1 (sample 5) would be duplicates like msg5 and msg6 above, so the
      // assertion shows that attributes beyond the timestamp take part in the match.
      msg3.XmlData.SetAttribute(Message.XmlAttribTime, "5:02:53 PM");
      Assert.IsFalse(msg3.IsDuplicateOf(msg1), "Messages with different attributes are wrongly identifiyed as duplicates");
    }
  }
}
