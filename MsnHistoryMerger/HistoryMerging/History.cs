/*
 * Pairs and combines the message logs of two XML history files of the same conversation. The base
 * is the larger history; the other history's session ids are shifted, the two are sorted together,
 * adjacent duplicates are dropped and sessions are renumbered from 1. Loading appends each child
 * element of the root to the owned message list and skips any that fail to parse. GetDocument
 * writes the list back under a new root carrying the first and last session ids. Clone copies
 * every message, so merging never changes the histories passed in.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using Torteria.MsnHistoryMerger.Tracing;

namespace Torteria.MsnHistoryMerger.HistoryMerging {
  /// <summary>
  /// Represents the history of a message.
  /// </summary>
  public class History : ICloneable {
    public static readonly string XmlStyleSheetInstruction = "type='text/xsl' href='MessageLog.xsl'";
    public static readonly string XmlRootElement = "Log";
    public static readonly string XmlAttribFirstSessionId = "FirstSessionID";
    public static readonly string XmlAttribLastSessionId = "LastSessionID";

    /// <summary>
    /// Owned list of messages. The protected constructor stores the given list as it is, and
    /// Messages wraps this same list in a read-only view.
    /// </summary>
    List<Message> _messages;

    protected History(List<Message> messages) {
      _messages = messages;
    }

    public History()
      : this(new List<Message>()) {
    }

    /// <summary>
    /// Loading appends to the list created by the chained constructor, so the messages keep the
    /// order they have in the file.
    /// </summary>
    public History(string historyFilePath)
      : this() {
      LoadFromXml(historyFilePath);
    }

    /// <summary>
    /// Gets read only messages collection
    /// </summary>
    public ReadOnlyCollection<Message> Messages {
      get { return _messages.AsReadOnly(); }
    }

    /// <summary>
    /// Gets a <see cref="Message"/> instance by it's idx
    /// </summary>
    public Message this[int idx] {
      get { return _messages[idx]; }
    }

    /// <summary>
    /// Gets number of messages
    /// </summary>
    public int MessagesCount {
      get { return _messages.Count; }
    }

    /// <summary>
    /// Gets true if history contains at least one message
    /// </summary>
    public bool HasMessages {
      get { return MessagesCount > 0; }
    }

    public Message FirstMessage {
      get { return HasMessages ? this[0] : null; }
    }

    public Message LastMessage {
      get { return HasMessages ? this[MessagesCount - 1] : null; }
    }

    /// <summary>
    /// Takes the session of the first message in list order, which is not necessarily the smallest
    /// id; an empty history gives 0.
    /// </summary>
    public int FirstSessionId {
      get {
        Message msg = FirstMessage;
        return msg != null ? msg.SessionId : 0;
      }
    }

    public int LastSessionId {
      get {
        Message msg = LastMessage;
        return msg != null ? msg.SessionId : 0;
      }
    }

    public void LoadFromXml(string filePath) {
      GlobalTracer.WriteLine(TraceLevel.Info, "Loading history file from {0}", filePath);

      XmlDocument doc = new XmlDocument();
      doc.Load(filePath);

      LoadFromXml(doc);

      GlobalTracer.WriteLine(TraceLevel.Info, "History file loaded with {0} messages", MessagesCount);
    }

    public void LoadFromXml(XmlDocument historyContent) {
      string xpath = string.Format("/{0}/*", XmlRootElement);

      XmlNodeList nodes = historyContent.SelectNodes(xpath);

      foreach (XmlNode currNode in nodes) {
        try {
          _messages.Add(new Message(currNode));
        } catch (Exception ex) {
          GlobalTracer.WriteLine(TraceLevel.Error, "Failed to load message: {0}", ex.Message);
        }
      }
    }

    /// <summary>
    /// Compile XmlDocument of the Messages
    /// </summary>
    public XmlDocument GetDocument() {
      XmlDocument doc = new XmlDocument();

      XmlProcessingInstruction xmlDeclaration = doc.CreateProcessingInstruction("xml", "version=\"1.0\"");
      doc.AppendChild(xmlDeclaration);

      XmlProcessingInstruction xmlStyleSheet = doc.CreateProcessingInstruction("xml-stylesheet", XmlStyleSheetInstruction);
      doc.AppendChild(xmlStyleSheet);

      XmlElement rootElm = doc.CreateElement(XmlRootElement);
      // Both attributes are read from the current first and last messages, so an empty history
      // writes 0 for both.
      rootElm.SetAttribute(XmlAttribFirstSessionId, FirstSessionId.ToString());
      rootElm.SetAttribute(XmlAttribLastSessionId, LastSessionId.ToString());

      doc.AppendChild(rootElm);

      // AppendTo imports a node when it belongs to another document, so messages loaded from other
      // files can be written into this new document.
      _messages.ForEach(delegate(Message msg) {
        msg.AppendTo(rootElm);
      });

      return doc;
    }

    public void SaveToXmlFile(string filePath) {
      XmlDocument doc = GetDocument();
      doc.Save(filePath);
    }

    /// <summary>
    /// Adds a message in a chronological order
    /// </summary>
    public void AddMessage(Message message) {
      // Inserts before the first message that the new one sorts ahead of, using Message.CompareTo.
      // A message equal to existing ones goes after them, and when nothing sorts after it, it is
      // appended. This keeps the list ordered only if it was already ordered.
      Predicate<Message> match = delegate(Message currMsg) { return message.CompareTo(currMsg) < 0; };
      int idxFound = _messages.FindIndex(match);

      if (idxFound > -1) {
        _messages.Insert(idxFound, message);
      } else {
        _messages.Add(message);
      }
      GlobalTracer.WriteLine(TraceLevel.Verbose, "Inserted message {0} to index {1}", message.MessageId, idxFound > -1 ? idxFound.ToString() : "[last]");
    }

    /// <summary>
    /// Merging a and b and returns the result
    /// </summary>
    public static History MergeHistories(History a, History b) {
      // When one side is null or empty, the other instance is returned itself, not a clone. If
      // both are null or empty, b is returned, which can be null.
      if (a == null || !a.HasMessages) return b;
      if (b == null || !b.HasMessages) return a;

      History baseHistory, nonBaseHistory;
      int nonUsedSessionIdFactor;

      // Equal counts make b the base. Both sides are cloned, so shifting session ids below does
      // not touch the caller's messages.
      if (a.MessagesCount > b.MessagesCount) {
        baseHistory = (History)a.Clone();
        nonBaseHistory = (History)b.Clone();
      } else {
        baseHistory = (History)b.Clone();
        nonBaseHistory = (History)a.Clone();
      }

      GlobalTracer.WriteLine(TraceLevel.Verbose, "Base history file has {0} messages", baseHistory.MessagesCount);
      GlobalTracer.WriteLine(TraceLevel.Verbose, "Other history file has {0} messages", nonBaseHistory.MessagesCount);

      // For example, a base whose last message has session 7 gives 70, and a non-base session 3
      // becomes 73. Through the SessionId setter this also rewrites each cloned node's SessionID
      // attribute.
      nonUsedSessionIdFactor = baseHistory.LastSessionId * 10;
      nonBaseHistory._messages.ForEach(delegate(Message currMsg) { currMsg.SessionId += nonUsedSessionIdFactor;  });

      GlobalTracer.WriteLine(TraceLevel.Verbose, "Renumbered sessios Ids using the factor {0}", nonUsedSessionIdFactor);

      baseHistory._messages.AddRange(nonBaseHistory._messages);
      // CompareTo orders messages from the same document by session and then by timestamp, and
      // messages from different documents by timestamp. RemoveDuplicates below only compares
      // neighbours, so it depends on this sort putting duplicates next to each other.
      baseHistory._messages.Sort();

      RemoveDuplicates(baseHistory._messages);
      // Renumbering runs last, so the shifted ids never reach the output.
      NormalizeSessionIds(baseHistory._messages);

      return baseHistory;
    }

    public static History MergeHistories(string historyFile1, string historyFile2) {
      History history1 = new History(historyFile1);
      History history2 = new History(historyFile2);

      return MergeHistories(history1, history2);
    }

    private static void RemoveDuplicates(List<Message> messages) {
      if (messages == null || messages.Count == 0) return;

      GlobalTracer.WriteLine(TraceLevel.Verbose, "About to check for duplicates in {0} messages", messages.Count);

      int removedItems = 0;
      Message currMsg, prevMsg;

      // Walking backwards means RemoveAt never shifts an index still to be visited. After a
      // removal, the survivor sits at idx-1 and is compared with its own predecessor next, so a
      // run of three equal messages collapses to one.
      for (int idx = messages.Count -1; idx >= 1; idx--) {
        currMsg = messages[idx];
        prevMsg = messages[idx - 1];

        if (currMsg.IsDuplicateOf(prevMsg)) {
          // The copy with the higher session id is kept: prev is removed unless curr's id is
          // strictly lower.
          int idxToRemove = (currMsg.SessionId < prevMsg.SessionId) ? idx : idx - 1;
          messages.RemoveAt(idxToRemove);
          GlobalTracer.WriteLine(TraceLevel.Verbose, "Removing duplicated message {0} from index {1}", currMsg.MessageId, idxToRemove);
          removedItems++;
        }
      }

      GlobalTracer.WriteLine(TraceLevel.Info, "Removed {0} duplicate messages", removedItems);
      GlobalTracer.WriteLine(TraceLevel.Verbose);
    }

    /// <summary>
    /// Order Session Ids
    /// </summary>
    private static void NormalizeSessionIds(List<Message> messages) {
      // Gives consecutive ids from 1 in list order and starts a new id wherever the id changes
      // from the previous message. For example, 3, 3, 73, 3 becomes 1, 1, 2, 3.
      if (messages == null || messages.Count == 0) return;

      GlobalTracer.WriteLine(TraceLevel.Verbose, "About to normalize session Ids of {0} messages", messages.Count);

      int nextSessionId = 0; // Start counting by one
      int prevSessionId = int.MinValue; // Find initial value that is not equals to 0
      Message currMsg;

      for (int idx = 0; idx < messages.Count; idx++) {
        currMsg = messages[idx];

        if (currMsg.SessionId != prevSessionId) {
          nextSessionId++;
        }

        prevSessionId = currMsg.SessionId;

        GlobalTracer.WriteLine(TraceLevel.Verbose, "{0:00000}, Message Id {1:yyyy-MM-dd HH:mm:ss:fff}: renumbering Session Id {2} --> {3}", 
         idx + 1, currMsg.MessageId, currMsg.SessionId, nextSessionId);
        currMsg.SessionId = nextSessionId;
      }

      GlobalTracer.WriteLine(TraceLevel.Verbose);
    }

    /// <summary>
    /// Each message is cloned on its own, and the new list goes to the protected constructor, so
    /// the copy shares no list or message objects with this history.
    /// </summary>
    public object Clone() {
      List<Message> clonedList = new List<Message>(MessagesCount);
      _messages.ForEach(delegate(Message currMsg) { clonedList.Add((Message)currMsg.Clone()); });

      return new History(clonedList);
    }
  }
}
