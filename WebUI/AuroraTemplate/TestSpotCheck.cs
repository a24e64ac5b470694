namespace AuroraTemplate {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class TestSpotCheck {
        
        private sbyte sECField;
        
        private bool sECFieldSpecified;
        
        private short mSCField;
        
        private bool mSCFieldSpecified;
        
        private string mODEField;
        
        private sbyte mINField;
        
        private bool mINFieldSpecified;
        
        private short hRSField;
        
        private bool hRSFieldSpecified;
        
        private ST_TestSpotCheck valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte SEC {
            get {
                return this.sECField;
            }
            set {
                this.sECField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SECSpecified {
            get {
                return this.sECFieldSpecified;
            }
            set {
                this.sECFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short MSC {
            get {
                return this.mSCField;
            }
            set {
                this.mSCField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MSCSpecified {
            get {
                return this.mSCFieldSpecified;
            }
            set {
                this.mSCFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MODE {
            get {
                return this.mODEField;
            }
            set {
                this.mODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte MIN {
            get {
                return this.mINField;
            }
            set {
                this.mINField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MINSpecified {
            get {
                return this.mINFieldSpecified;
            }
            set {
                this.mINFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short HRS {
            get {
                return this.hRSField;
            }
            set {
                this.hRSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HRSSpecified {
            get {
                return this.hRSFieldSpecified;
            }
            set {
                this.hRSFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public ST_TestSpotCheck Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}
