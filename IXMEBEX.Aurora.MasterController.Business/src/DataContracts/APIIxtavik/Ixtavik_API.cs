namespace IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zalrotor.com/ixtavik/templateInfo/2008/06/06")]
    public partial class testdefinitionrowinputType2 {
        
        private string nameField;
        
        private string valueField;
        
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zalrotor.com/ixtavik/templateInfo/2008/06/06")]
    public partial class testdefinitionType2 {
        
        private testdefinitionrowinputType2[] testdefinitionrowField;
        
        private string ruleidField;
        
        private string testidField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("input", typeof(testdefinitionrowinputType2), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        public testdefinitionrowinputType2[] testdefinitionrow {
            get {
                return this.testdefinitionrowField;
            }
            set {
                this.testdefinitionrowField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ruleid {
            get {
                return this.ruleidField;
            }
            set {
                this.ruleidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string testid {
            get {
                return this.testidField;
            }
            set {
                this.testidField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zalrotor.com/ixtavik/templateInfo/2008/06/06")]
    public partial class templateType2 {
        
        private testdefinitionType2[] testdefinitionField;
        
        private string nameField;
        
        private int versionField;
        
        private templateTypeType typeField;
        
        private string descriptionField;
        
        private string standardField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("testdefinition", Order=0)]
        public testdefinitionType2[] testdefinition {
            get {
                return this.testdefinitionField;
            }
            set {
                this.testdefinitionField = value;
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public templateTypeType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string standard {
            get {
                return this.standardField;
            }
            set {
                this.standardField = value;
            }
        }
    }
}
