namespace AuroraProfile.AudioLayout {
    using System.Xml.Serialization;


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
        
        private string templateAC3CRCModeField;
        
        private string templateAvgAudioLoudnessModeField;
        
        private Audio_ServiceMap audioServiceMapField;
        
        private string correctedAudioFilesLocationModeField;
        
        private string correctedAudioFilesLocationValueField;
        
        private string audioChannelOrderField;
        
        private UseMetadataForChannelOrder useMetadataForChannelOrderField;
        
        private bool useMetadataForChannelOrderFieldSpecified;
        
        private string aSMMismatchAlertTypeField;
        
        public string TemplateAC3CRCMode {
            get {
                return this.templateAC3CRCModeField;
            }
            set {
                this.templateAC3CRCModeField = value;
            }
        }
        
        public string TemplateAvgAudioLoudnessMode {
            get {
                return this.templateAvgAudioLoudnessModeField;
            }
            set {
                this.templateAvgAudioLoudnessModeField = value;
            }
        }
        
        public Audio_ServiceMap AudioServiceMap {
            get {
                return this.audioServiceMapField;
            }
            set {
                this.audioServiceMapField = value;
            }
        }
        
        public string CorrectedAudioFilesLocationMode {
            get {
                return this.correctedAudioFilesLocationModeField;
            }
            set {
                this.correctedAudioFilesLocationModeField = value;
            }
        }
        
        public string CorrectedAudioFilesLocationValue {
            get {
                return this.correctedAudioFilesLocationValueField;
            }
            set {
                this.correctedAudioFilesLocationValueField = value;
            }
        }
        
        public string AudioChannelOrder {
            get {
                return this.audioChannelOrderField;
            }
            set {
                this.audioChannelOrderField = value;
            }
        }
        
        public UseMetadataForChannelOrder UseMetadataForChannelOrder {
            get {
                return this.useMetadataForChannelOrderField;
            }
            set {
                this.useMetadataForChannelOrderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UseMetadataForChannelOrderSpecified {
            get {
                return this.useMetadataForChannelOrderFieldSpecified;
            }
            set {
                this.useMetadataForChannelOrderFieldSpecified = value;
            }
        }
        
        public string ASMMismatchAlertType {
            get {
                return this.aSMMismatchAlertTypeField;
            }
            set {
                this.aSMMismatchAlertTypeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("AudioServiceMap", Namespace="", IsNullable=false)]
    public class Audio_ServiceMap {
        
        private bool stereopairintoasmField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool stereopairintoasm {
            get {
                return this.stereopairintoasmField;
            }
            set {
                this.stereopairintoasmField = value;
            }
        }
        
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
    public enum UseMetadataForChannelOrder {
        
        True,
        
        [System.Xml.Serialization.XmlEnumAttribute("true")]
        True1,
        
        False,
        
        [System.Xml.Serialization.XmlEnumAttribute("false")]
        False1,
    }
}
