namespace TesterMsnHistoryMerger
{
    using System;
    using System.Xml;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Reflection;
    using Microsoft.VisualStudio.TestTools.UnitTesting;


    /// <summary>
    ///This is a class to allow unit tests (i.e. MSTest, etc.) easy access to members of Torteria.MsnHistoryMerger.HistoryMerging.Message
    ///that are not normally visible due to access level protections. 
    ///The class tracks across Set calls to ensure the expected behavior of the underlying member
    ///if it were to be called directly and not through this shim. 
    ///
    ///To reference a private/internal field, property or method, simply pass the string name into the corresponding
    ///Get, Set, or Invoke call. To reference private/internal classes, simply declare a
    ///PropertyInfo, MethodInfo, or FieldInfo object and pass that into the appropriate
    ///Get, Set, or Invoke call
    ///</summary>
    [GeneratedCode("Microsoft.VisualStudio.TestTools.UnitTestGeneration", "1.0.0.0")]
    [DebuggerStepThrough()]
    internal class Torteria_MsnHistoryMerger_HistoryMerging_MessageAccessor : BaseAccessor
    {
        protected static PrivateType m_privateType = new PrivateType("MsnHistoryMerger", "Torteria.MsnHistoryMerger.HistoryMerging.Message");

        #region Constructor

        /// <summary>
        ///Initializes a new instance of the Torteria_MsnHistoryMerger_HistoryMerging_MessageAccessor class
        ///that can access private or internal members of the
        ///Torteria.MsnHistoryMerger.HistoryMerging.Message class using the specified target
        ///object.
        ///</summary>
        internal Torteria_MsnHistoryMerger_HistoryMerging_MessageAccessor(Object target)
            : base(target, m_privateType)
        {
        }

        #endregion

        #region Wrappers for private/internal fields

        /// <summary>
        ///Gets or sets the access to the static XmlAttribDate field.
        ///</summary>
        internal static string XmlAttribDate
        {
            get
            {
                string returnValue = ((string)(m_privateType.GetStaticField("XmlAttribDate")));
                return returnValue;
            }
            set
            {
                m_privateType.SetStaticField("XmlAttribDate", value);
            }
        }


        /// <summary>
        ///Gets or sets the access to the static XmlAttribTime field.
        ///</summary>
        internal static string XmlAttribTime
        {
            get
            {
                string returnValue = ((string)(m_privateType.GetStaticField("XmlAttribTime")));
                return returnValue;
            }
            set
            {
                m_privateType.SetStaticField("XmlAttribTime", value);
            }
        }


        /// <summary>
        ///Gets or sets the access to the static XmlAttribMessageId field.
        ///</summary>
        internal static string XmlAttribMessageId
        {
            get
            {
                string returnValue = ((string)(m_privateType.GetStaticField("XmlAttribMessageId")));
                return returnValue;
            }
            set
            {
                m_privateType.SetStaticField("XmlAttribMessageId", value);
            }
        }


        /// <summary>
        ///Gets or sets the access to the static XmlAttribSessionId field.
        ///</summary>
        internal static string XmlAttribSessionId
        {
            get
            {
                string returnValue = ((string)(m_privateType.GetStaticField("XmlAttribSessionId")));
                return returnValue;
            }
            set
            {
                m_privateType.SetStaticField("XmlAttribSessionId", value);
            }
        }


        /// <summary>
        ///Gets or sets the access to the instance _messageId field.
        ///</summary>
        internal System.DateTime _messageId
        {
            get
            {
                System.DateTime returnValue = ((System.DateTime)(m_privateObject.GetField("_messageId")));
                return returnValue;
            }
            set
            {
                m_privateObject.SetField("_messageId", value);
            }
        }


        /// <summary>
        ///Gets or sets the access to the instance _date field.
        ///</summary>
        internal string _date
        {
            get
            {
                string returnValue = ((string)(m_privateObject.GetField("_date")));
                return returnValue;
            }
            set
            {
                m_privateObject.SetField("_date", value);
            }
        }


        /// <summary>
        ///Gets or sets the access to the instance _time field.
        ///</summary>
        internal string _time
        {
            get
            {
                string returnValue = ((string)(m_privateObject.GetField("_time")));
                return returnValue;
            }
            set
            {
                m_privateObject.SetField("_time", value);
            }
        }


        /// <summary>
        ///Gets or sets the access to the instance _sessionId field.
        ///</summary>
        internal int _sessionId
        {
            get
            {
                int returnValue = ((int)(m_privateObject.GetField("_sessionId")));
                return returnValue;
            }
            set
            {
                m_privateObject.SetField("_sessionId", value);
            }
        }


        /// <summary>
        ///Gets or sets the access to the instance _xmlData field.
        ///</summary>
        internal XmlElement _xmlData
        {
            get
            {
                XmlElement returnValue = ((XmlElement)(m_privateObject.GetField("_xmlData")));
                return returnValue;
            }
            set
            {
                m_privateObject.SetField("_xmlData", value);
            }
        }

        #endregion

        #region Wrappers for private/internal properties

        /// <summary>
        ///Gets or sets the access to the MessageId property.
        ///</summary>
        internal System.DateTime MessageId
        {
            get
            {
                System.DateTime returnValue = ((System.DateTime)(m_privateObject.GetProperty("MessageId")));
                return returnValue;
            }
            set
            {
                m_privateObject.SetProperty("MessageId", value);
            }
        }


        /// <summary>
        ///Gets or sets the access to the Date property.
        ///</summary>
        internal string Date
        {
            get
            {
                string returnValue = ((string)(m_privateObject.GetProperty("Date")));
                return returnValue;
            }
            set
            {
                m_privateObject.SetProperty("Date", value);
            }
        }


        /// <summary>
        ///Gets or sets the access to the Time property.
        ///</summary>
        internal string Time
        {
            get
            {
                string returnValue = ((string)(m_privateObject.GetProperty("Time")));
                return returnValue;
            }
            set
            {
                m_privateObject.SetProperty("Time", value);
            }
        }


        /// <summary>
        ///Gets or sets the access to the SessionId property.
        ///</summary>
        internal int SessionId
        {
            get
            {
                int returnValue = ((int)(m_privateObject.GetProperty("SessionId")));
                return returnValue;
            }
            set
            {
                m_privateObject.SetProperty("SessionId", value);
            }
        }


        /// <summary>
        ///Gets or sets the access to the XmlData property.
        ///</summary>
        internal XmlElement XmlData
        {
            get
            {
                XmlElement returnValue = ((XmlElement)(m_privateObject.GetProperty("XmlData")));
                return returnValue;
            }
            set
            {
                m_privateObject.SetProperty("XmlData", value);
            }
        }

        #endregion

        #region Wrappers for private/internal methods

        /// <summary>
        ///Gets the access to the static CreatePrivate method.
        ///</summary>
        internal static object CreatePrivate()
        {
            object[] paramArray1 = new object[] {
                    };

            PrivateObject returnValue = new PrivateObject("MsnHistoryMerger", "Torteria.MsnHistoryMerger.HistoryMerging.Message", new Type[] {
                    }, paramArray1);

            return returnValue.Target;
        }


        /// <summary>
        ///Gets the access to the static CreatePrivate method.
        ///</summary>
        internal static object CreatePrivate(XmlNode data)
        {
            object[] paramArray1 = new object[] {
                    data};

            PrivateObject returnValue = new PrivateObject("MsnHistoryMerger", "Torteria.MsnHistoryMerger.HistoryMerging.Message", new Type[] {
                        typeof(XmlNode)}, paramArray1);

            return returnValue.Target;
        }


        /// <summary>
        ///Gets the access to the LoadFromXml method.
        ///</summary>
        internal void LoadFromXml(XmlNode message)
        {
            object[] paramArray1 = new object[] {
                    message};

            m_privateObject.Invoke("LoadFromXml", new Type[] {
                    typeof(XmlNode)}, paramArray1);
        }


        /// <summary>
        ///Gets the access to the LoadFromXml method.
        ///</summary>
        internal void LoadFromXml(XmlElement message)
        {
            object[] paramArray1 = new object[] {
                    message};

            m_privateObject.Invoke("LoadFromXml", new Type[] {
                    typeof(XmlElement)}, paramArray1);
        }


        /// <summary>
        ///Gets the access to the AppendTo method.
        ///</summary>
        internal void AppendTo(XmlNode parent)
        {
            object[] paramArray1 = new object[] {
                    parent};

            m_privateObject.Invoke("AppendTo", new Type[] {
                    typeof(XmlNode)}, paramArray1);
        }


        /// <summary>
        ///Gets the access to the CompareTo method.
        ///</summary>
        internal int CompareTo(object obj)
        {
            object[] paramArray1 = new object[] {
                    obj};

            int returnValue = ((int)(m_privateObject.Invoke("CompareTo", new Type[] {
                            typeof(object)}, paramArray1)));

            return returnValue;
        }


        /// <summary>
        ///Gets the access to the Clone method.
        ///</summary>
        internal object Clone()
        {
            object[] paramArray1 = new object[] {
                    };

            object returnValue = m_privateObject.Invoke("Clone", new Type[] {
                            }, paramArray1);

            return returnValue;
        }

        #endregion
    }
}
