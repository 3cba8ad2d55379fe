using System;
using System.Xml;

namespace Torteria.MsnHistoryMerger.HistoryMerging {
  /// <summary>
  /// Represents a single message in the message history.
  /// </summary>
  public class Message : IComparable<Message>, ICloneable {
    public static readonly string XmlAttribDate = "Date";
    public static readonly string XmlAttribTime = "Time";
    /// <summary>
    /// MessageId is the timestamp parsed from this "DateTime" attribute.
    /// </summary>
    public static readonly string XmlAttribMessageId = "DateTime";
    public static readonly string XmlAttribSessionId = "SessionID";
    DateTime _messageId;
    int _sessionId;
    int _historyId;

    string _date = null;
    string _time = null;
    XmlElement _xmlData = null;

    public Message() { }

    public Message(XmlNode data) : this() {
      LoadFromXml(data);
    }

    public DateTime MessageId {
      get { return _messageId; }
      private set { _messageId = value; }
    }

    public string Date {
      get { return _date; }
      private set { _date = value; }
    }

    public string Time {
      get { return _time; }
      private set { _time = value; }
    }

    public int SessionId {
      get { return _sessionId; }
      set {
        if (_sessionId == value) return;
        _sessionId = value;

        // Keeps the XML in step with the field, so saving and the OuterXml comparison in
        // IsDuplicateOf see the new id. XmlData must already be set.
        XmlNode attr = XmlData.Attributes.GetNamedItem(XmlAttribSessionId);
        attr.Value = value.ToString();
      }
    }

    public XmlElement XmlData {
      get { return _xmlData; }
      set { LoadFromXml(value); }
    }

    public int HistoryId {
      get { return _historyId; }
      set { _historyId = value; }
    }

    public void LoadFromXml(XmlNode message) {
      if (message.NodeType != XmlNodeType.Element) {
        throw new ArgumentException("Unsupported xml data: " + message.OuterXml);
      }
      LoadFromXml((XmlElement)message);
    }

    public void LoadFromXml(XmlElement message) {
      // On failure only _xmlData is rolled back. Date, Time and MessageId set before the failing
      // step keep their new values.
      XmlElement savedXml = _xmlData;

      try {
        _xmlData = message;

        Date = message.GetAttribute(XmlAttribDate);
        Time = message.GetAttribute(XmlAttribTime);
        MessageId = DateTime.Parse(message.GetAttribute(XmlAttribMessageId));
        SessionId = int.Parse(message.GetAttribute(XmlAttribSessionId));

        // All messages of one loaded document share this id, and clones made with CloneNode keep
        // it. CompareTo depends on this.
        HistoryId = message.OwnerDocument != null ? message.OwnerDocument.GetHashCode() : message.GetHashCode();
      } catch (Exception ex) {
        _xmlData = savedXml;
        string error = string.Format("Failed to load the data: {0}", message.OuterXml);
        throw new ArgumentException(error, ex);
      }
    }

    /// <summary>
    /// Append message to the given parent element
    /// </summary>
    /// <remarks>
    /// Clone may need to be performed as the XmlData node may belong to other document
    /// </remarks>
    public void AppendTo(XmlNode parent) {
      // When the documents differ, the appended node is an imported copy, so later SessionId
      // changes do not reach it.
      XmlNode nodeToAppend = (XmlData.OwnerDocument != parent.OwnerDocument)
           ? parent.OwnerDocument.ImportNode(XmlData, true)
           : XmlData;

      parent.AppendChild(nodeToAppend);
    }

    /// <summary>
    /// Compare both messages
    /// </summary>
    /// <returns>
    /// If the Message Id (time stamp) is not equal then it is not a duplicate.
    /// If the messages are equal after normalizing Session Id then it is duplicate
    /// </returns>
    public bool IsDuplicateOf(Message other) {
      if (other == null) return false;
      if (this.MessageId.CompareTo(other.MessageId) != 0) {
        return false;
      }

      // The session id is set on a clone so that this message's XML is left untouched. The whole
      // OuterXml must then match, so any other difference keeps the two messages distinct.
      Message clonedMessage = (Message)this.Clone();
      clonedMessage.SessionId = other.SessionId;

      return clonedMessage.XmlData.OuterXml == other.XmlData.OuterXml;
    }

    #region ICloneable Members
    public object Clone() {
      return new Message(_xmlData.CloneNode(true));
    }
    #endregion

    #region IComparable<Message> Members
    /// <summary>
    /// Compare using Message Id (time stamp)
    /// </summary>
    public int CompareTo(Message other) {
      if (other == null) throw new ArgumentNullException("other");

      // Within one document, messages are ordered by session and then by time. Across documents
      // they are ordered by time only.
      if (this.HistoryId == other.HistoryId) { // Compare Session Id only for same doc
        if (this.SessionId == other.SessionId) { // Compare using message Id (time stamp)
          return this.MessageId.CompareTo(other.MessageId);
        } else { // Compare using Session Id
          return this.SessionId.CompareTo(other.SessionId);
        }
      } else { // Compare using message Id (time stamp)
        return this.MessageId.CompareTo(other.MessageId);
      }
    }
    #endregion
  }
}
