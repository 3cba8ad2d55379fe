namespace TesterMsnHistoryMerger {
    using System;
    using Microsoft.VisualStudio.TestTools.UnitTesting;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.TestTools.UnitTestGeneration", "1.0.0.0")]
    internal class BaseAccessor {
        
        protected Microsoft.VisualStudio.TestTools.UnitTesting.PrivateObject m_privateObject;
        
        protected BaseAccessor(object target, Microsoft.VisualStudio.TestTools.UnitTesting.PrivateType type) {
            this.m_privateObject = new Microsoft.VisualStudio.TestTools.UnitTesting.PrivateObject(target, type);
        }
        
        protected BaseAccessor(Microsoft.VisualStudio.TestTools.UnitTesting.PrivateType type) : 
                this(null, type) {
        }
        
        internal virtual object Target {
            get {
                return this.m_privateObject.Target;
            }
        }
        
        public override string ToString() {
            return this.Target.ToString();
        }
        
        public override bool Equals(object obj) {
            if (typeof(BaseAccessor).IsInstanceOfType(obj)) {
                obj = ((BaseAccessor)(obj)).Target;
            }
            return this.Target.Equals(obj);
        }
        
        public override int GetHashCode() {
            return this.Target.GetHashCode();
        }
    }
}
