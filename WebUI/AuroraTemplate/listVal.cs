// Attributes whose values no code here names are typed string; their enums are not known.
namespace AuroraTemplate {
    using System.Xml.Serialization;
    using listValAfd = AuroraProfile.QCTests.listValAfd;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class listVal {
        
        private string videoCodecField;
        
        private int codecIdField;
        
        private bool codecIdFieldSpecified;
        
        private string ratingField;
        
        private bool ratingFieldSpecified;
        
        private string containerTypeField;
        
        private string colorSpaceField;
        
        private bool colorSpaceFieldSpecified;
        
        private string compareHashValueField;
        
        private bool compareHashValueFieldSpecified;
        
        private string cgmsaField;
        
        private bool cgmsaFieldSpecified;
        
        private string audioLangField;
        
        private bool audioLangFieldSpecified;
        
        private string videoProfileField;
        
        private string videoLevelField;
        
        private string audioCodecField;
        
        private string ancillaryDataModeField;
        
        private string ancillaryDataTypeField;
        
        private string checkTypeField;
        
        private string freezeWithSilenceField;
        
        private bool freezeWithSilenceFieldSpecified;
        
        private string freezeWithoutBlackFramesField;
        
        private bool freezeWithoutBlackFramesFieldSpecified;
        
        private string enableFreezeFrameTapeIngestField;
        
        private bool enableFreezeFrameTapeIngestFieldSpecified;
        
        private string blackFrameWithSilenceField;
        
        private bool blackFrameWithSilenceFieldSpecified;
        
        private string colorbarWithTestToneField;
        
        private bool colorbarWithTestToneFieldSpecified;
        
        private string refDecoderField;
        
        private bool refDecoderFieldSpecified;
        
        private string validColorGamutField;
        
        private bool validColorGamutFieldSpecified;
        
        private string ignoreVANCDataBlackMainField;
        
        private bool ignoreVANCDataBlackMainFieldSpecified;
        
        private string ignoreVANCDataBlackSlateField;
        
        private bool ignoreVANCDataBlackSlateFieldSpecified;
        
        private string audioDropoutOptionField;
        
        private bool audioDropoutOptionFieldSpecified;
        
        private string enableDPPShimField;
        
        private bool enableDPPShimFieldSpecified;
        
        private string disableVideoAudioQualityField;
        
        private bool disableVideoAudioQualityFieldSpecified;
        
        private string useOnlyChnCheckField;
        
        private bool useOnlyChnCheckFieldSpecified;
        
        private string useOnlyStrCheckField;
        
        private bool useOnlyStrCheckFieldSpecified;
        
        private string netFlixSubtitleCheckField;
        
        private bool netFlixSubtitleCheckFieldSpecified;
        
        private string ignoreLumaChromaColorGamutLegalityField;
        
        private bool ignoreLumaChromaColorGamutLegalityFieldSpecified;
        
        private string allowCaptionServicesSeperateFieldsField;
        
        private string containerHeaderValuesField;
        
        private string containerFooterValuesField;
        
        private string containerBodyValuesField;
        
        private string frameRateAndFormatField;
        
        private bool frameRateAndFormatFieldSpecified;
        
        private listValAfd afdField;
        
        private bool afdFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string videoCodec {
            get {
                return this.videoCodecField;
            }
            set {
                this.videoCodecField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int codecId {
            get {
                return this.codecIdField;
            }
            set {
                this.codecIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool codecIdSpecified {
            get {
                return this.codecIdFieldSpecified;
            }
            set {
                this.codecIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string rating {
            get {
                return this.ratingField;
            }
            set {
                this.ratingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ratingSpecified {
            get {
                return this.ratingFieldSpecified;
            }
            set {
                this.ratingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string containerType {
            get {
                return this.containerTypeField;
            }
            set {
                this.containerTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string colorSpace {
            get {
                return this.colorSpaceField;
            }
            set {
                this.colorSpaceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool colorSpaceSpecified {
            get {
                return this.colorSpaceFieldSpecified;
            }
            set {
                this.colorSpaceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string compareHashValue {
            get {
                return this.compareHashValueField;
            }
            set {
                this.compareHashValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool compareHashValueSpecified {
            get {
                return this.compareHashValueFieldSpecified;
            }
            set {
                this.compareHashValueFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string cgmsa {
            get {
                return this.cgmsaField;
            }
            set {
                this.cgmsaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cgmsaSpecified {
            get {
                return this.cgmsaFieldSpecified;
            }
            set {
                this.cgmsaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string audioLang {
            get {
                return this.audioLangField;
            }
            set {
                this.audioLangField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool audioLangSpecified {
            get {
                return this.audioLangFieldSpecified;
            }
            set {
                this.audioLangFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string videoProfile {
            get {
                return this.videoProfileField;
            }
            set {
                this.videoProfileField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string videoLevel {
            get {
                return this.videoLevelField;
            }
            set {
                this.videoLevelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string audioCodec {
            get {
                return this.audioCodecField;
            }
            set {
                this.audioCodecField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ancillaryDataMode {
            get {
                return this.ancillaryDataModeField;
            }
            set {
                this.ancillaryDataModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ancillaryDataType {
            get {
                return this.ancillaryDataTypeField;
            }
            set {
                this.ancillaryDataTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string checkType {
            get {
                return this.checkTypeField;
            }
            set {
                this.checkTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string freezeWithSilence {
            get {
                return this.freezeWithSilenceField;
            }
            set {
                this.freezeWithSilenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool freezeWithSilenceSpecified {
            get {
                return this.freezeWithSilenceFieldSpecified;
            }
            set {
                this.freezeWithSilenceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string freezeWithoutBlackFrames {
            get {
                return this.freezeWithoutBlackFramesField;
            }
            set {
                this.freezeWithoutBlackFramesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool freezeWithoutBlackFramesSpecified {
            get {
                return this.freezeWithoutBlackFramesFieldSpecified;
            }
            set {
                this.freezeWithoutBlackFramesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EnableFreezeFrameTapeIngest {
            get {
                return this.enableFreezeFrameTapeIngestField;
            }
            set {
                this.enableFreezeFrameTapeIngestField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnableFreezeFrameTapeIngestSpecified {
            get {
                return this.enableFreezeFrameTapeIngestFieldSpecified;
            }
            set {
                this.enableFreezeFrameTapeIngestFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string blackFrameWithSilence {
            get {
                return this.blackFrameWithSilenceField;
            }
            set {
                this.blackFrameWithSilenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool blackFrameWithSilenceSpecified {
            get {
                return this.blackFrameWithSilenceFieldSpecified;
            }
            set {
                this.blackFrameWithSilenceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string colorbarWithTestTone {
            get {
                return this.colorbarWithTestToneField;
            }
            set {
                this.colorbarWithTestToneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool colorbarWithTestToneSpecified {
            get {
                return this.colorbarWithTestToneFieldSpecified;
            }
            set {
                this.colorbarWithTestToneFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string refDecoder {
            get {
                return this.refDecoderField;
            }
            set {
                this.refDecoderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool refDecoderSpecified {
            get {
                return this.refDecoderFieldSpecified;
            }
            set {
                this.refDecoderFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ValidColorGamut {
            get {
                return this.validColorGamutField;
            }
            set {
                this.validColorGamutField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValidColorGamutSpecified {
            get {
                return this.validColorGamutFieldSpecified;
            }
            set {
                this.validColorGamutFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IgnoreVANCDataBlackMain {
            get {
                return this.ignoreVANCDataBlackMainField;
            }
            set {
                this.ignoreVANCDataBlackMainField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IgnoreVANCDataBlackMainSpecified {
            get {
                return this.ignoreVANCDataBlackMainFieldSpecified;
            }
            set {
                this.ignoreVANCDataBlackMainFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IgnoreVANCDataBlackSlate {
            get {
                return this.ignoreVANCDataBlackSlateField;
            }
            set {
                this.ignoreVANCDataBlackSlateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IgnoreVANCDataBlackSlateSpecified {
            get {
                return this.ignoreVANCDataBlackSlateFieldSpecified;
            }
            set {
                this.ignoreVANCDataBlackSlateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string audioDropoutOption {
            get {
                return this.audioDropoutOptionField;
            }
            set {
                this.audioDropoutOptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool audioDropoutOptionSpecified {
            get {
                return this.audioDropoutOptionFieldSpecified;
            }
            set {
                this.audioDropoutOptionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EnableDPPShim {
            get {
                return this.enableDPPShimField;
            }
            set {
                this.enableDPPShimField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnableDPPShimSpecified {
            get {
                return this.enableDPPShimFieldSpecified;
            }
            set {
                this.enableDPPShimFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string disableVideoAudioQuality {
            get {
                return this.disableVideoAudioQualityField;
            }
            set {
                this.disableVideoAudioQualityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool disableVideoAudioQualitySpecified {
            get {
                return this.disableVideoAudioQualityFieldSpecified;
            }
            set {
                this.disableVideoAudioQualityFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string useOnlyChnCheck {
            get {
                return this.useOnlyChnCheckField;
            }
            set {
                this.useOnlyChnCheckField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool useOnlyChnCheckSpecified {
            get {
                return this.useOnlyChnCheckFieldSpecified;
            }
            set {
                this.useOnlyChnCheckFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string useOnlyStrCheck {
            get {
                return this.useOnlyStrCheckField;
            }
            set {
                this.useOnlyStrCheckField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool useOnlyStrCheckSpecified {
            get {
                return this.useOnlyStrCheckFieldSpecified;
            }
            set {
                this.useOnlyStrCheckFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string netFlixSubtitleCheck {
            get {
                return this.netFlixSubtitleCheckField;
            }
            set {
                this.netFlixSubtitleCheckField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool netFlixSubtitleCheckSpecified {
            get {
                return this.netFlixSubtitleCheckFieldSpecified;
            }
            set {
                this.netFlixSubtitleCheckFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string IgnoreLumaChromaColorGamutLegality {
            get {
                return this.ignoreLumaChromaColorGamutLegalityField;
            }
            set {
                this.ignoreLumaChromaColorGamutLegalityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IgnoreLumaChromaColorGamutLegalitySpecified {
            get {
                return this.ignoreLumaChromaColorGamutLegalityFieldSpecified;
            }
            set {
                this.ignoreLumaChromaColorGamutLegalityFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string allowCaptionServicesSeperateFields {
            get {
                return this.allowCaptionServicesSeperateFieldsField;
            }
            set {
                this.allowCaptionServicesSeperateFieldsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string containerHeaderValues {
            get {
                return this.containerHeaderValuesField;
            }
            set {
                this.containerHeaderValuesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string containerFooterValues {
            get {
                return this.containerFooterValuesField;
            }
            set {
                this.containerFooterValuesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string containerBodyValues {
            get {
                return this.containerBodyValuesField;
            }
            set {
                this.containerBodyValuesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string frameRateAndFormat {
            get {
                return this.frameRateAndFormatField;
            }
            set {
                this.frameRateAndFormatField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool frameRateAndFormatSpecified {
            get {
                return this.frameRateAndFormatFieldSpecified;
            }
            set {
                this.frameRateAndFormatFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public listValAfd afd {
            get {
                return this.afdField;
            }
            set {
                this.afdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool afdSpecified {
            get {
                return this.afdFieldSpecified;
            }
            set {
                this.afdFieldSpecified = value;
            }
        }
    }
}
