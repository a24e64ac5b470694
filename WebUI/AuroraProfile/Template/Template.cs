#pragma warning disable 1591
// The profile template (the four branches of a template), the same classes as the master's
// MasterController.Wcf AuroraTemplate/AuroraTemplate.cs, in the namespace the web code names.

namespace AuroraProfile.Template {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("FileReadConditions", Namespace="", IsNullable=false)]
    public partial class branch {
        
        private string fileField;
        
        private string valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string file {
            get {
                return this.fileField;
            }
            set {
                this.fileField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class Template {
        
        private Branches branchesField;
        
        private string nameField;
        
        /// <remarks/>
        public Branches Branches {
            get {
                return this.branchesField;
            }
            set {
                this.branchesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class Branches {
        
        private branch fileReadConditionsField;
        
        private branch defaultConditionsField;
        
        private branch audioLayoutAndReportingField;
        
        private branch qCTestsField;
        
        /// <remarks/>
        public branch FileReadConditions {
            get {
                return this.fileReadConditionsField;
            }
            set {
                this.fileReadConditionsField = value;
            }
        }
        
        /// <remarks/>
        public branch DefaultConditions {
            get {
                return this.defaultConditionsField;
            }
            set {
                this.defaultConditionsField = value;
            }
        }
        
        /// <remarks/>
        public branch AudioLayoutAndReporting {
            get {
                return this.audioLayoutAndReportingField;
            }
            set {
                this.audioLayoutAndReportingField = value;
            }
        }
        
        /// <remarks/>
        public branch QCTests {
            get {
                return this.qCTestsField;
            }
            set {
                this.qCTestsField = value;
            }
        }
    }
}

#pragma warning restore 1591
