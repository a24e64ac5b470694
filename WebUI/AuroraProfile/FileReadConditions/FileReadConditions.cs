namespace AuroraProfile.FileReadConditions {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("TemplateSpotCheck", Namespace="", IsNullable=false)]
    public class TemplateSpotCheck {
        
        private sbyte sECField;
        
        private short mSCField;
        
        private TemplateSpotCheckMODE mODEField;
        
        private sbyte mINField;
        
        private int hRSField;
        
        private ST_TemplateSpotCheck valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte SEC {
            get {
                return this.sECField;
            }
            set {
                this.sECField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short MSC {
            get {
                return this.mSCField;
            }
            set {
                this.mSCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public TemplateSpotCheckMODE MODE {
            get {
                return this.mODEField;
            }
            set {
                this.mODEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte MIN {
            get {
                return this.mINField;
            }
            set {
                this.mINField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int HRS {
            get {
                return this.hRSField;
            }
            set {
                this.hRSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public ST_TemplateSpotCheck Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("TemplatePreRoll", Namespace="", IsNullable=false)]
    public class TemplatePreRoll {
        
        private sbyte sECField;
        
        private bool sECFieldSpecified;
        
        private short mSCField;
        
        private bool mSCFieldSpecified;
        
        private sbyte mINField;
        
        private bool mINFieldSpecified;
        
        private int hRSField;
        
        private bool hRSFieldSpecified;
        
        private ST_TemplatePreRoll valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte SEC {
            get {
                return this.sECField;
            }
            set {
                this.sECField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SECSpecified {
            get {
                return this.sECFieldSpecified;
            }
            set {
                this.sECFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short MSC {
            get {
                return this.mSCField;
            }
            set {
                this.mSCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MSCSpecified {
            get {
                return this.mSCFieldSpecified;
            }
            set {
                this.mSCFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte MIN {
            get {
                return this.mINField;
            }
            set {
                this.mINField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MINSpecified {
            get {
                return this.mINFieldSpecified;
            }
            set {
                this.mINFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int HRS {
            get {
                return this.hRSField;
            }
            set {
                this.hRSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HRSSpecified {
            get {
                return this.hRSFieldSpecified;
            }
            set {
                this.hRSFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public ST_TemplatePreRoll Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    public enum TemplateSpotCheckMODE {
        
        DISABLED,
        
        OPTIONAL,
        
        RECOMMENDED,
        
        REQUIRED,

        // The modes the file-read editor sets (NoSpotCheck .. Last10seconds) and those a legacy
        // template's spot check is imported with (FrameAccurate .. Both_HighQuality).
        NoSpotCheck,
        StartMidEnd,
        StartOnly,
        MidOnly,
        EndOnly,
        StartEndOnly,
        Last10seconds,
        FrameAccurate,
        GlitchFree,
        Both,
        Sampled,
        Quick,
        Both_HighQuality,
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("TemplatePostRoll", Namespace="", IsNullable=false)]
    public class TemplatePostRoll {
        
        private sbyte sECField;
        
        private bool sECFieldSpecified;
        
        private short mSCField;
        
        private bool mSCFieldSpecified;
        
        private sbyte mINField;
        
        private bool mINFieldSpecified;
        
        private int hRSField;
        
        private bool hRSFieldSpecified;
        
        private ST_TemplatePostRoll valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte SEC {
            get {
                return this.sECField;
            }
            set {
                this.sECField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SECSpecified {
            get {
                return this.sECFieldSpecified;
            }
            set {
                this.sECFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short MSC {
            get {
                return this.mSCField;
            }
            set {
                this.mSCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MSCSpecified {
            get {
                return this.mSCFieldSpecified;
            }
            set {
                this.mSCFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte MIN {
            get {
                return this.mINField;
            }
            set {
                this.mINField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MINSpecified {
            get {
                return this.mINFieldSpecified;
            }
            set {
                this.mINFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int HRS {
            get {
                return this.hRSField;
            }
            set {
                this.hRSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HRSSpecified {
            get {
                return this.hRSFieldSpecified;
            }
            set {
                this.hRSFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public ST_TemplatePostRoll Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("AnalyzeSegment", Namespace="", IsNullable=false)]
    public class AnalyzeSegment {
        
        private string sOMField;
        
        private string eOMField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SOM {
            get {
                return this.sOMField;
            }
            set {
                this.sOMField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EOM {
            get {
                return this.eOMField;
            }
            set {
                this.eOMField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("Template", Namespace="", IsNullable=false)]
    public class Template {
        
        private Default defaultField;
        
        private string nameField;
        
        public Default Default {
            get {
                return this.defaultField;
            }
            set {
                this.defaultField = value;
            }
        }
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute("Default", Namespace="", IsNullable=false)]
    public class Default {
        
        private TemplatePreRoll templatePreRollField;
        
        private TemplatePostRoll templatePostRollField;
        
        private TemplateSpotCheck templateSpotCheckField;
        
        private AnalyzeSegment[] analyzeSegmentField;
        
        public TemplatePreRoll TemplatePreRoll {
            get {
                return this.templatePreRollField;
            }
            set {
                this.templatePreRollField = value;
            }
        }
        
        public TemplatePostRoll TemplatePostRoll {
            get {
                return this.templatePostRollField;
            }
            set {
                this.templatePostRollField = value;
            }
        }
        
        public TemplateSpotCheck TemplateSpotCheck {
            get {
                return this.templateSpotCheckField;
            }
            set {
                this.templateSpotCheckField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AnalyzeSegment")]
        public AnalyzeSegment[] AnalyzeSegment {
            get {
                return this.analyzeSegmentField;
            }
            set {
                this.analyzeSegmentField = value;
            }
        }
    }
}
