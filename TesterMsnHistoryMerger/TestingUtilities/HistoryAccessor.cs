namespace TesterMsnHistoryMerger
{
    using System;
    using System.Xml;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Reflection;
    using Microsoft.VisualStudio.TestTools.UnitTesting;


    /// <summary>
    ///This is a class to allow unit tests (i.e. MSTest, etc.) easy access to members of Torteria.MsnHistoryMerger.HistoryMerging.History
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
    internal class Torteria_MsnHistoryMerger_HistoryMerging_HistoryAccessor : BaseAccessor
    {
        protected static PrivateType m_privateType = new PrivateType("MsnHistoryMerger", "Torteria.MsnHistoryMerger.HistoryMerging.History");

        #region Constructor

        /// <summary>
        ///Initializes a new instance of the Torteria_MsnHistoryMerger_HistoryMerging_HistoryAccessor class that can
        ///access private or internal members of the
        ///Torteria.MsnHistoryMerger.HistoryMerging.History class using the specified target
        ///object.
        ///</summary>
        internal Torteria_MsnHistoryMerger_HistoryMerging_HistoryAccessor(Object target)
            : base(target, m_privateType)
        {
        }

        #endregion

        #region Wrappers for private/internal fields

        /// <summary>
        ///Gets or sets the access to the static XmlStyleSheetInstruction field.
        ///</summary>
        internal static string XmlStyleSheetInstruction
        {
            get
            {
                string returnValue = ((string)(m_privateType.GetStaticField("XmlStyleSheetInstruction")));
                return returnValue;
            }
            set
            {
                m_privateType.SetStaticField("XmlStyleSheetInstruction", value);
            }
        }


        /// <summary>
        ///Gets or sets the access to the static XmlRootElement field.
        ///</summary>
        internal static string XmlRootElement
        {
            get
            {
                string returnValue = ((string)(m_privateType.GetStaticField("XmlRootElement")));
                return returnValue;
            }
            set
            {
                m_privateType.SetStaticField("XmlRootElement", value);
            }
        }


        /// <summary>
        ///Gets or sets the access to the static XmlAttribFirstSessionId field.
        ///</summary>
        internal static string XmlAttribFirstSessionId
        {
            get
            {
                string returnValue = ((string)(m_privateType.GetStaticField("XmlAttribFirstSessionId")));
                return returnValue;
            }
            set
            {
                m_privateType.SetStaticField("XmlAttribFirstSessionId", value);
            }
        }


        /// <summary>
        ///Gets or sets the access to the static XmlAttribLastSessionId field.
        ///</summary>
        internal static string XmlAttribLastSessionId
        {
            get
            {
                string returnValue = ((string)(m_privateType.GetStaticField("XmlAttribLastSessionId")));
                return returnValue;
            }
            set
            {
                m_privateType.SetStaticField("XmlAttribLastSessionId", value);
            }
        }

        #endregion

        #region Wrappers for private/internal properties

        /// <summary>
        ///Gets the access to the read-only MessagesCount property.
        ///</summary>
        internal int MessagesCount
        {
            get
            {
                int returnValue = ((int)(m_privateObject.GetProperty("MessagesCount")));
                return returnValue;
            }
        }


        /// <summary>
        ///Gets the access to the read-only HasMessages property.
        ///</summary>
        internal bool HasMessages
        {
            get
            {
                bool returnValue = ((bool)(m_privateObject.GetProperty("HasMessages")));
                return returnValue;
            }
        }


        /// <summary>
        ///Gets the access to the read-only FirstSessionId property.
        ///</summary>
        internal int FirstSessionId
        {
            get
            {
                int returnValue = ((int)(m_privateObject.GetProperty("FirstSessionId")));
                return returnValue;
            }
        }


        /// <summary>
        ///Gets the access to the read-only LastSessionId property.
        ///</summary>
        internal int LastSessionId
        {
            get
            {
                int returnValue = ((int)(m_privateObject.GetProperty("LastSessionId")));
                return returnValue;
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

            PrivateObject returnValue = new PrivateObject("MsnHistoryMerger", "Torteria.MsnHistoryMerger.HistoryMerging.History", new Type[] {
                    }, paramArray1);

            return returnValue.Target;
        }


        /// <summary>
        ///Gets the access to the static CreatePrivate method.
        ///</summary>
        internal static object CreatePrivate(string historyFilePath)
        {
            object[] paramArray1 = new object[] {
                    historyFilePath};

            PrivateObject returnValue = new PrivateObject("MsnHistoryMerger", "Torteria.MsnHistoryMerger.HistoryMerging.History", new Type[] {
                        typeof(string)}, paramArray1);

            return returnValue.Target;
        }


        /// <summary>
        ///Gets the access to the LoadFromXml method.
        ///</summary>
        internal void LoadFromXml(string filePath)
        {
            object[] paramArray1 = new object[] {
                    filePath};

            m_privateObject.Invoke("LoadFromXml", new Type[] {
                    typeof(string)}, paramArray1);
        }


        /// <summary>
        ///Gets the access to the LoadFromXml method.
        ///</summary>
        internal void LoadFromXml(XmlDocument historyContent)
        {
            object[] paramArray1 = new object[] {
                    historyContent};

            m_privateObject.Invoke("LoadFromXml", new Type[] {
                    typeof(XmlDocument)}, paramArray1);
        }


        /// <summary>
        ///Gets the access to the GetDocument method.
        ///</summary>
        internal XmlDocument GetDocument()
        {
            object[] paramArray1 = new object[] {
                    };

            XmlDocument returnValue = ((XmlDocument)(m_privateObject.Invoke("GetDocument", new Type[] {
                            }, paramArray1)));

            return returnValue;
        }


        /// <summary>
        ///Gets the access to the SaveToXmlFile method.
        ///</summary>
        internal void SaveToXmlFile(string filePath)
        {
            object[] paramArray1 = new object[] {
                    filePath};

            m_privateObject.Invoke("SaveToXmlFile", new Type[] {
                    typeof(string)}, paramArray1);
        }


        /// <summary>
        ///Gets the access to the AddMessage method.
        ///</summary>
        internal void AddMessage(Torteria_MsnHistoryMerger_HistoryMerging_MessageAccessor message)
        {
            object[] paramArray1 = new object[] {
                    null};
            if (message != null)
                paramArray1[0] = message.Target;

            PrivateType paramType1 = new PrivateType("MsnHistoryMerger", "Torteria.MsnHistoryMerger.HistoryMerging.Message");
            m_privateObject.Invoke("AddMessage", new Type[] {
                    paramType1.ReferencedType}, paramArray1);
        }


        /// <summary>
        ///Gets the access to the static MergeHistories method.
        ///</summary>
        internal static Torteria_MsnHistoryMerger_HistoryMerging_HistoryAccessor MergeHistories(Torteria_MsnHistoryMerger_HistoryMerging_HistoryAccessor a, Torteria_MsnHistoryMerger_HistoryMerging_HistoryAccessor b)
        {
            object[] paramArray1 = new object[] {
                    null,
                    null};
            if (a != null)
                paramArray1[0] = a.Target;
            if (b != null)
                paramArray1[1] = b.Target;

            PrivateType paramType1 = new PrivateType("MsnHistoryMerger", "Torteria.MsnHistoryMerger.HistoryMerging.History");
            PrivateType paramType2 = new PrivateType("MsnHistoryMerger", "Torteria.MsnHistoryMerger.HistoryMerging.History");
            object returnValue = m_privateType.InvokeStatic("MergeHistories", new Type[] {
                        paramType1.ReferencedType,
                        paramType2.ReferencedType}, paramArray1);
            Torteria_MsnHistoryMerger_HistoryMerging_HistoryAccessor returnValueAccessor;
            if ((returnValue != null))
                returnValueAccessor = new Torteria_MsnHistoryMerger_HistoryMerging_HistoryAccessor(returnValue);
            else
                returnValueAccessor = null;

            return returnValueAccessor;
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
