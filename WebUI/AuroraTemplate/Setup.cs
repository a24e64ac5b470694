// Attributes whose values no code here names are typed string; their enums are not known.
namespace AuroraTemplate {
    using System.Xml.Serialization;
    // A setup's rolls and subtests have the shapes of the QC-tests profile's.
    using Subtest = AuroraProfile.QCTests.Subtest;
    using TestPostRoll = AuroraProfile.QCTests.TestPostRoll;
    using TestPreRoll = AuroraProfile.QCTests.TestPreRoll;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class Setup {
        
        private listVal[] listValField;
        
        private TestPreRoll testPreRollField;
        
        private TestPostRoll testPostRollField;
        
        private TestSpotCheck testSpotCheckField;
        
        private string testInfoUntilOccurencesField;
        
        private string testWarningUntilOccurencesField;
        
        private string testErrorUntilOccurencesField;
        
        private string testAbortUntilOccurencesField;
        
        private string testStopTestAfterOccurencesField;
        
        private string testBlackLevelField;
        
        private string testWhiteLevelField;
        
        private Subtest[] subtestField;
        
        private float reqOutBErrField;

        private bool reqOutBErrFieldSpecified;

        private string actPicAreaOnlyField;

        private bool actPicAreaOnlyFieldSpecified;

        private SetupUseAll useAllField;

        private bool useAllFieldSpecified;

        private SetupUseOnlyAllChannels useOnlyAllChannelsField;

        private bool useOnlyAllChannelsFieldSpecified;

        private string useOnlyChannelsField;
        
        private string useOnlyStreamsField;

        private string videoProfileField;

        private bool videoProfileFieldSpecified;

        private string videoPIDField;

        private string videoLevelField;

        private bool videoLevelFieldSpecified;

        private string videoIsCBRField;

        private bool videoIsCBRFieldSpecified;

        private int videoBufferSizeField;

        private bool videoBufferSizeFieldSpecified;

        private int vertBarWidthField;

        private bool vertBarWidthFieldSpecified;

        private int test4009vertBarWidthField;

        private bool test4009vertBarWidthFieldSpecified;

        private int toneFreqHzField;

        private bool toneFreqHzFieldSpecified;

        private int superWhitePctField;

        private bool superWhitePctFieldSpecified;

        private int rangeLKFSdBField;

        private bool rangeLKFSdBFieldSpecified;

        private int blackFrameLevelToleranceField;

        private bool blackFrameLevelToleranceFieldSpecified;

        private int blackFrameIgnoreFailuresField;

        private bool blackFrameIgnoreFailuresFieldSpecified;

        private int maxFreezeFramesDurationUnitsField;

        private bool maxFreezeFramesDurationUnitsFieldSpecified;

        private int maxBlackFramesDurationUnitsField;

        private bool maxBlackFramesDurationUnitsFieldSpecified;

        private int qpDiffField;

        private bool qpDiffFieldSpecified;
        
        private string progressiveGOPStructureField;
        
        private string pmtPIDField;
        
        private string pixelAspectRatioField;
        
        private string patPIDField;

        private string operatorField;

        private bool operatorFieldSpecified;

        private string openGOPField;

        private bool openGOPFieldSpecified;

        private long minVideo_bpsField;

        private bool minVideo_bpsFieldSpecified;

        private long minSum_bpsField;

        private bool minSum_bpsFieldSpecified;

        private int minQPField;

        private bool minQPFieldSpecified;

        private SetupMinMaxEqual minMaxEqualField;

        private bool minMaxEqualFieldSpecified;

        private int minLumaField;

        private bool minLumaFieldSpecified;

        private int minGOPSizeField;

        private bool minGOPSizeFieldSpecified;

        private float minFreqCenterField;

        private bool minFreqCenterFieldSpecified;

        private float maxFreqCenterField;

        private bool maxFreqCenterFieldSpecified;

        private float minFreqLFEField;

        private bool minFreqLFEFieldSpecified;

        private float maxFreqLFEField;

        private bool maxFreqLFEFieldSpecified;

        private long minFileSizeField;

        private bool minFileSizeFieldSpecified;

        private int minChroma2Field;

        private bool minChroma2FieldSpecified;

        private int minChroma1Field;

        private bool minChroma1FieldSpecified;

        private long minAudio_bpsField;

        private bool minAudio_bpsFieldSpecified;

        private string pPM_typeField;

        private bool pPM_typeFieldSpecified;

        private float pPM_valueField;

        private bool pPM_valueFieldSpecified;

        private long maxVideo_bpsField;

        private bool maxVideo_bpsFieldSpecified;

        private long maxSum_bpsField;

        private bool maxSum_bpsFieldSpecified;

        private decimal maxSilentSecondsField;

        private bool maxSilentSecondsFieldSpecified;

        private int silenceThresdBField;

        private bool silenceThresdBFieldSpecified;

        private int maxSKIPFramesField;

        private bool maxSKIPFramesFieldSpecified;

        private int maxQPField;

        private bool maxQPFieldSpecified;

        private decimal maxPctField;

        private bool maxPctFieldSpecified;

        private int maxPFramesField;

        private bool maxPFramesFieldSpecified;

        private int maxNumFramesField;

        private bool maxNumFramesFieldSpecified;

        private int maxLumaLevelField;

        private bool maxLumaLevelFieldSpecified;

        private int maxLumaField;

        private bool maxLumaFieldSpecified;

        private float maxInstantdBField;

        private bool maxInstantdBFieldSpecified;

        private int minInstantdBField;

        private bool minInstantdBFieldSpecified;

        private decimal audioLoudnessIntervalField;

        private bool audioLoudnessIntervalFieldSpecified;

        private int maxIFramesField;

        private bool maxIFramesFieldSpecified;

        private int maxGOPSizeField;

        private bool maxGOPSizeFieldSpecified;

        private long maxFreezeFramesField;

        private bool maxFreezeFramesFieldSpecified;

        private long maxFileSizeField;

        private bool maxFileSizeFieldSpecified;

        private decimal maxEdgePctField;

        private bool maxEdgePctFieldSpecified;

        private int maxConstantColorFramesField;

        private bool maxConstantColorFramesFieldSpecified;

        private int maxChroma2Field;

        private bool maxChroma2FieldSpecified;

        private int maxChroma1Field;

        private bool maxChroma1FieldSpecified;

        private int maxBlurPctField;

        private bool maxBlurPctFieldSpecified;

        private decimal maxBlockPctField;

        private bool maxBlockPctFieldSpecified;

        private int maxBlackLinePctField;

        private bool maxBlackLinePctFieldSpecified;

        private int maxBlackFramesField;

        private bool maxBlackFramesFieldSpecified;

        private int maxBFramesField;

        private bool maxBFramesFieldSpecified;

        private int maxAvgLKFSField;

        private bool maxAvgLKFSFieldSpecified;

        private long maxAudio_bpsField;

        private bool maxAudio_bpsFieldSpecified;

        private int lumaWhiteField;

        private bool lumaWhiteFieldSpecified;

        private int lumaBlackField;

        private bool lumaBlackFieldSpecified;

        private string interlacedModeField;

        private bool interlacedModeFieldSpecified;
        
        private string interlacedGOPStructureField;

        private decimal idField;

        private int horzBarWidthField;

        private bool horzBarWidthFieldSpecified;

        private int test4009horzBarWidthField;

        private bool test4009horzBarWidthFieldSpecified;
        
        private string blkbarAspectRatioField;
        
        private string activePictureWidthField;
        
        private string activePictureHeightField;
        
        private string activePictureHorzSizeField;
        
        private string activePictureVertSizeField;
        
        private string frameWidthField;
        
        private string frameVertSizeField;

        private string frameTypeField;

        private bool frameTypeFieldSpecified;

        private string kDGField;

        private bool kDGFieldSpecified;
        
        private string frameRateField;
        
        private string frameHorzSizeField;
        
        private string frameHeightField;

        private decimal crushedBlackPctField;

        private bool crushedBlackPctFieldSpecified;

        private int cpLumaField;

        private bool cpLumaFieldSpecified;

        private decimal maxBlockLevel2PctField;

        private bool maxBlockLevel2PctFieldSpecified;

        private int numBlocksTouchingField;

        private bool numBlocksTouchingFieldSpecified;

        private int maxBlockLevel1ConsecutiveFramesField;

        private bool maxBlockLevel1ConsecutiveFramesFieldSpecified;

        private int maxBlockLevel2ConsecutiveFramesField;

        private bool maxBlockLevel2ConsecutiveFramesFieldSpecified;

        private long safeTitleHeightField;

        private bool safeTitleHeightFieldSpecified;

        private long safeTitleWidthField;

        private bool safeTitleWidthFieldSpecified;

        private int cpChroma2Field;

        private bool cpChroma2FieldSpecified;

        private int cpChroma1Field;

        private bool cpChroma1FieldSpecified;

        private decimal clippedLumaPctField;

        private bool clippedLumaPctFieldSpecified;
        
        private string cadenceField;

        private long avgVideoEq_bpsField;

        private bool avgVideoEq_bpsFieldSpecified;

        private long avgVideoMin_bpsField;

        private bool avgVideoMin_bpsFieldSpecified;

        private long avgVideoMax_bpsField;

        private bool avgVideoMax_bpsFieldSpecified;

        private long avgSumEq_bpsField;

        private bool avgSumEq_bpsFieldSpecified;

        private long avgSumMin_bpsField;

        private bool avgSumMin_bpsFieldSpecified;

        private long avgSumMax_bpsField;

        private bool avgSumMax_bpsFieldSpecified;

        private int avgQPEqField;

        private bool avgQPEqFieldSpecified;

        private int avgQPMaxField;

        private bool avgQPMaxFieldSpecified;

        private int avgQPMinField;

        private bool avgQPMinFieldSpecified;

        private int avgLumaEqField;

        private bool avgLumaEqFieldSpecified;

        private int avgLumaMinField;

        private bool avgLumaMinFieldSpecified;

        private int avgLumaMaxField;

        private bool avgLumaMaxFieldSpecified;

        private int avgGOPSizeEqField;

        private bool avgGOPSizeEqFieldSpecified;

        private int avgGOPSizeMinField;

        private bool avgGOPSizeMinFieldSpecified;

        private int avgGOPSizeMaxField;

        private bool avgGOPSizeMaxFieldSpecified;

        private int avgChroma2EqField;

        private bool avgChroma2EqFieldSpecified;

        private int avgChroma2MinField;

        private bool avgChroma2MinFieldSpecified;

        private int avgChroma2MaxField;

        private bool avgChroma2MaxFieldSpecified;

        private int avgChroma1EqField;

        private bool avgChroma1EqFieldSpecified;

        private int avgChroma1MinField;

        private bool avgChroma1MinFieldSpecified;

        private int avgChroma1MaxField;

        private bool avgChroma1MaxFieldSpecified;

        private int avgAudioEq_bpsField;

        private bool avgAudioEq_bpsFieldSpecified;

        private int avgAudioMin_bpsField;

        private bool avgAudioMin_bpsFieldSpecified;

        private int avgAudioMax_bpsField;

        private bool avgAudioMax_bpsFieldSpecified;

        private string audioPIDField;

        private string aspectRatioField;

        private sbyte sECField;

        private bool sECFieldSpecified;

        private short mSCField;

        private bool mSCFieldSpecified;

        private sbyte mINField;

        private bool mINFieldSpecified;

        private int hRSField;

        private bool hRSFieldSpecified;

        private decimal indvBitRateIntervalField;

        private bool indvBitRateIntervalFieldSpecified;

        private int minChromaField;

        private bool minChromaFieldSpecified;

        private string colorSpaceConversion1Field;

        private bool colorSpaceConversion1FieldSpecified;

        private float lowLumaField;

        private bool lowLumaFieldSpecified;

        private float highLumaField;

        private bool highLumaFieldSpecified;

        private float lowChromaField;

        private bool lowChromaFieldSpecified;

        private float highChromaField;

        private bool highChromaFieldSpecified;

        private int toleranceLimitField;

        private bool toleranceLimitFieldSpecified;

        private decimal toneIntervalSecondsField;

        private bool toneIntervalSecondsFieldSpecified;
        
        private string toneTargetFreqsField;

        private long minField;

        private bool minFieldSpecified;

        private long maxField;

        private bool maxFieldSpecified;

        private long eqField;

        private bool eqFieldSpecified;
        
        private string spreadField;
        
        private string timeMaxField;
        
        private string timeMinField;
        
        private string timeEqField;

        private int numChannelsMaxField;

        private bool numChannelsMaxFieldSpecified;

        private int numChannelsMinField;

        private bool numChannelsMinFieldSpecified;
        
        private string numChannelsEqField;

        private sbyte dialnormMaxField;

        private bool dialnormMaxFieldSpecified;

        private sbyte dialnormMinField;

        private bool dialnormMinFieldSpecified;

        private sbyte dialnormEqField;

        private bool dialnormEqFieldSpecified;

        private float dynrngMaxField;

        private bool dynrngMaxFieldSpecified;

        private float dynrngMinField;

        private bool dynrngMinFieldSpecified;

        private float dynrngEqField;

        private bool dynrngEqFieldSpecified;

        private float targetLUField;

        private bool targetLUFieldSpecified;

        private float targetLUSpreadField;

        private bool targetLUSpreadFieldSpecified;

        private int gate_rangeField;

        private bool gate_rangeFieldSpecified;

        private int windowField;

        private bool windowFieldSpecified;

        private int truePeakField;

        private bool truePeakFieldSpecified;
        
        private string mavalueField;

        private float dynRangeField;

        private bool dynRangeFieldSpecified;

        private float dynRange_maxField;

        private bool dynRange_maxFieldSpecified;

        private int imnaighborvalField;

        private bool imnaighborvalFieldSpecified;

        private int samplesheldconcurField;

        private bool samplesheldconcurFieldSpecified;

        private float truePeakLevelField;

        private bool truePeakLevelFieldSpecified;

        private float lraField;

        private bool lraFieldSpecified;

        private float lra_minField;

        private bool lra_minFieldSpecified;
        
        private string audioSnapPercentageField;
        
        private string illegalWordField;
        
        private string audioBitDepthField;

        private string pillarBoxFrequencyField;

        private bool pillarBoxFrequencyFieldSpecified;

        private string pillarBoxFrequencyNegativeField;

        private bool pillarBoxFrequencyNegativeFieldSpecified;

        private string letterBoxFrequencyField;

        private bool letterBoxFrequencyFieldSpecified;

        private string letterBoxFrequencyNegativeField;

        private bool letterBoxFrequencyNegativeFieldSpecified;

        private int pillarBoxFrequencyCountField;

        private bool pillarBoxFrequencyCountFieldSpecified;

        private int pillarBoxFrequencyCountNegativeField;

        private bool pillarBoxFrequencyCountNegativeFieldSpecified;

        private int letterBoxFrequencyCountField;

        private bool letterBoxFrequencyCountFieldSpecified;

        private int letterBoxFrequencyCountNegativeField;

        private bool letterBoxFrequencyCountNegativeFieldSpecified;

        private string hardingGuidelineStandardField;

        private bool hardingGuidelineStandardFieldSpecified;

        private int numberOfPIDsMaxField;

        private bool numberOfPIDsMaxFieldSpecified;

        private int numberOfPIDsMinField;

        private bool numberOfPIDsMinFieldSpecified;

        private int numberOfPIDsEqField;

        private bool numberOfPIDsEqFieldSpecified;

        private int quantizationBlockingField;

        private bool quantizationBlockingFieldSpecified;

        private int maxConsecutiveFrames4007Field;

        private bool maxConsecutiveFrames4007FieldSpecified;

        private string fieldOrderField;

        private bool fieldOrderFieldSpecified;

        private int filePercentageField;

        private bool filePercentageFieldSpecified;
        
        private string slateColorBarValField;

        private string slateColorBarTypeField;

        private bool slateColorBarTypeFieldSpecified;

        private int slateColorBarScopeValField;

        private bool slateColorBarScopeValFieldSpecified;

        private string mono_stereo_channelField;

        private bool mono_stereo_channelFieldSpecified;

        private string audioChannelIncludeTotalCountField;

        private bool audioChannelIncludeTotalCountFieldSpecified;

        private string slateColorBarScopeTypeField;

        private bool slateColorBarScopeTypeFieldSpecified;
        
        private string slateTestToneValField;

        private string slateTestToneTypeField;

        private bool slateTestToneTypeFieldSpecified;

        private float slateTestToneScopeValField;

        private bool slateTestToneScopeValFieldSpecified;

        private string slateTestToneScopeTypeField;

        private bool slateTestToneScopeTypeFieldSpecified;
        
        private string slateBlackFrameValField;

        private string slateBlackFrameTypeField;

        private bool slateBlackFrameTypeFieldSpecified;

        private int slateBlackFrameScopeValField;

        private bool slateBlackFrameScopeValFieldSpecified;

        private string slateBlackFrameScopeTypeField;

        private bool slateBlackFrameScopeTypeFieldSpecified;
        
        private string slateFreezeFrameValField;

        private string slateFreezeFrameTypeField;

        private bool slateFreezeFrameTypeFieldSpecified;

        private int slateFreezeFrameScopeValField;

        private bool slateFreezeFrameScopeValFieldSpecified;

        private string slateFreezeFrameScopeTypeField;

        private bool slateFreezeFrameScopeTypeFieldSpecified;
        
        private string slateAudioSilenceValField;

        private string slateAudioSilenceTypeField;

        private bool slateAudioSilenceTypeFieldSpecified;

        private float slateAudioSilenceScopeValField;

        private bool slateAudioSilenceScopeValFieldSpecified;

        private string slateAudioSilenceScopeTypeField;

        private bool slateAudioSilenceScopeTypeFieldSpecified;
        
        private string slateColorBarVal2Field;

        private string slateColorBarType2Field;

        private bool slateColorBarType2FieldSpecified;

        private int slateColorBarScopeVal2Field;

        private bool slateColorBarScopeVal2FieldSpecified;

        private string slateColorBarScopeType2Field;

        private bool slateColorBarScopeType2FieldSpecified;
        
        private string slateTestToneVal2Field;

        private string slateTestToneType2Field;

        private bool slateTestToneType2FieldSpecified;

        private float slateTestToneScopeVal2Field;

        private bool slateTestToneScopeVal2FieldSpecified;

        private string slateTestToneScopeType2Field;

        private bool slateTestToneScopeType2FieldSpecified;
        
        private string slateBlackFrameVal2Field;

        private string slateBlackFrameType2Field;

        private bool slateBlackFrameType2FieldSpecified;

        private int slateBlackFrameScopeVal2Field;

        private bool slateBlackFrameScopeVal2FieldSpecified;

        private string slateBlackFrameScopeType2Field;

        private bool slateBlackFrameScopeType2FieldSpecified;
        
        private string slateFreezeFrameVal2Field;

        private string slateFreezeFrameType2Field;

        private bool slateFreezeFrameType2FieldSpecified;

        private int slateFreezeFrameScopeVal2Field;

        private bool slateFreezeFrameScopeVal2FieldSpecified;

        private string slateFreezeFrameScopeType2Field;

        private bool slateFreezeFrameScopeType2FieldSpecified;
        
        private string slateAudioSilenceVal2Field;

        private string slateAudioSilenceType2Field;

        private bool slateAudioSilenceType2FieldSpecified;

        private float slateAudioSilenceScopeVal2Field;

        private bool slateAudioSilenceScopeVal2FieldSpecified;

        private string slateAudioSilenceScopeType2Field;

        private bool slateAudioSilenceScopeType2FieldSpecified;
        
        private string containerExtensionField;
        
        private string containerStartTimecodeField;
        
        private string containerEndTimecodeField;
        
        private string videostreamStartTimecodeField;
        
        private string videostreamEndTimecodeField;

        private float percentageMissingMacroblocksField;

        private bool percentageMissingMacroblocksFieldSpecified;

        private int maxConsecutiveFrames1204Field;

        private bool maxConsecutiveFrames1204FieldSpecified;

        private float containerMetaCompareThresholdMSField;

        private bool containerMetaCompareThresholdMSFieldSpecified;

        private float containerStreamLengthCompareThresholdMSField;

        private bool containerStreamLengthCompareThresholdMSFieldSpecified;

        private int minVBRField;

        private bool minVBRFieldSpecified;

        private int maxVBRField;

        private bool maxVBRFieldSpecified;

        private int avgVBR_EqField;

        private bool avgVBR_EqFieldSpecified;

        private int avgVBR_MaxField;

        private bool avgVBR_MaxFieldSpecified;

        private int avgVBR_MinField;

        private bool avgVBR_MinFieldSpecified;

        private int audioDropoutMinDurationField;

        private bool audioDropoutMinDurationFieldSpecified;

        private int audioDropoutMaxDurationField;

        private bool audioDropoutMaxDurationFieldSpecified;

        private float audioDropoutReleaseRatioField;

        private bool audioDropoutReleaseRatioFieldSpecified;

        private float audioDropoutAttackRatioField;

        private bool audioDropoutAttackRatioFieldSpecified;

        private float audioDropoutAudioLevelField;

        private bool audioDropoutAudioLevelFieldSpecified;

        private float audioDropoutAverageLevelField;

        private bool audioDropoutAverageLevelFieldSpecified;

        private int audioSampleRateField;

        private bool audioSampleRateFieldSpecified;
        
        private string ancillaryDataTypeToggleField;

        private bool ancillaryDataTypeToggleFieldSpecified;

        private float psnrThresholdHDField;

        private bool psnrThresholdHDFieldSpecified;

        private float psnrThresholdSDField;

        private bool psnrThresholdSDFieldSpecified;

        private int percentageOfMaxQPField;

        private bool percentageOfMaxQPFieldSpecified;

        private int maxBlockLevel3ConsecutiveFramesField;

        private bool maxBlockLevel3ConsecutiveFramesFieldSpecified;

        private int maxBlockLevel4ConsecutiveFramesField;

        private bool maxBlockLevel4ConsecutiveFramesFieldSpecified;
        
        private string deadPixTestVideoContentTypeField;

        private bool deadPixTestVideoContentTypeFieldSpecified;

        private int maxNumberFramesSublimalField;

        private bool maxNumberFramesSublimalFieldSpecified;

        private int saturationThresPctField;

        private bool saturationThresPctFieldSpecified;

        private int toleranceThresPctField;

        private bool toleranceThresPctFieldSpecified;

        private float windowSecondsField;

        private bool windowSecondsFieldSpecified;

        private int hissTargetFreqField;

        private bool hissTargetFreqFieldSpecified;

        private float slateAudioSilenceFrameRateField;

        private bool slateAudioSilenceFrameRateFieldSpecified;

        private int eBP_Distance_NonVideoDrift_MinusField;

        private bool eBP_Distance_NonVideoDrift_MinusFieldSpecified;

        private int eBP_Distance_NonVideoDrift_PlusField;

        private bool eBP_Distance_NonVideoDrift_PlusFieldSpecified;

        private string ignoreEBPAudioEventsField;

        private bool ignoreEBPAudioEventsFieldSpecified;
        
        private string containerHeaderValuesRestrictionField;
        
        private string containerFooterValuesRestrictionField;
        
        private string containerBodyValuesRestrictionField;
        
        private string codecProfileLevelField;

        private float ddDurationField;

        private bool ddDurationFieldSpecified;

        private string aRD_ZDFProfileField;

        private bool aRD_ZDFProfileFieldSpecified;

        private string numberofAES3AudioTracksField;

        private bool numberofAES3AudioTracksFieldSpecified;

        private long minimumKAGSizeField;

        private bool minimumKAGSizeFieldSpecified;

        private long maximumKAGSizeField;

        private bool maximumKAGSizeFieldSpecified;
        
        private string essenceWrappingModeField;

        private bool essenceWrappingModeFieldSpecified;

        private int minQualScoreField;

        private bool minQualScoreFieldSpecified;

        private int durationForAvgField;

        private bool durationForAvgFieldSpecified;

        private int durationUnitsField;

        private bool durationUnitsFieldSpecified;

        private long minBodyPartitionDurationField;

        private bool minBodyPartitionDurationFieldSpecified;

        private long maxBodyPartitionDurationField;

        private bool maxBodyPartitionDurationFieldSpecified;

        private string checkLastBodyPartitionforDurationField;

        private bool checkLastBodyPartitionforDurationFieldSpecified;
        
        private string bodyPartitionCountField;
        
        private string eqBodyPartitionDurationField;

        private float maxMuteDurationField;

        private bool maxMuteDurationFieldSpecified;

        private string muteOnAnyChannelField;

        private bool muteOnAnyChannelFieldSpecified;
        
        private string muteOnAllChannelsField;

        private bool muteOnAllChannelsFieldSpecified;
        
        private string muteOnSpecificChannelsField;
        
        private string muteOnSpecificStreamsField;
        
        private string videoBitDepthField;
        
        private string entropyCodingModeField;

        private bool entropyCodingModeFieldSpecified;

        private string colorGamutLegality1Field;

        private bool colorGamutLegality1FieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute("listVal")]
        public listVal[] listVal {
            get {
                return this.listValField;
            }
            set {
                this.listValField = value;
            }
        }
        
        public TestPreRoll TestPreRoll {
            get {
                return this.testPreRollField;
            }
            set {
                this.testPreRollField = value;
            }
        }
        
        public TestPostRoll TestPostRoll {
            get {
                return this.testPostRollField;
            }
            set {
                this.testPostRollField = value;
            }
        }
        
        public TestSpotCheck TestSpotCheck {
            get {
                return this.testSpotCheckField;
            }
            set {
                this.testSpotCheckField = value;
            }
        }
        
        public string TestInfoUntilOccurences {
            get {
                return this.testInfoUntilOccurencesField;
            }
            set {
                this.testInfoUntilOccurencesField = value;
            }
        }
        
        public string TestWarningUntilOccurences {
            get {
                return this.testWarningUntilOccurencesField;
            }
            set {
                this.testWarningUntilOccurencesField = value;
            }
        }
        
        public string TestErrorUntilOccurences {
            get {
                return this.testErrorUntilOccurencesField;
            }
            set {
                this.testErrorUntilOccurencesField = value;
            }
        }
        
        public string TestAbortUntilOccurences {
            get {
                return this.testAbortUntilOccurencesField;
            }
            set {
                this.testAbortUntilOccurencesField = value;
            }
        }
        
        public string TestStopTestAfterOccurences {
            get {
                return this.testStopTestAfterOccurencesField;
            }
            set {
                this.testStopTestAfterOccurencesField = value;
            }
        }
        
        public string TestBlackLevel {
            get {
                return this.testBlackLevelField;
            }
            set {
                this.testBlackLevelField = value;
            }
        }
        
        public string TestWhiteLevel {
            get {
                return this.testWhiteLevelField;
            }
            set {
                this.testWhiteLevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Subtest")]
        public Subtest[] Subtest {
            get {
                return this.subtestField;
            }
            set {
                this.subtestField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float reqOutBErr {
            get {
                return this.reqOutBErrField;
            }
            set {
                this.reqOutBErrField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool reqOutBErrSpecified {
            get {
                return this.reqOutBErrFieldSpecified;
            }
            set {
                this.reqOutBErrFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string actPicAreaOnly {
            get {
                return this.actPicAreaOnlyField;
            }
            set {
                this.actPicAreaOnlyField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool actPicAreaOnlySpecified {
            get {
                return this.actPicAreaOnlyFieldSpecified;
            }
            set {
                this.actPicAreaOnlyFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public SetupUseAll useAll {
            get {
                return this.useAllField;
            }
            set {
                this.useAllField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool useAllSpecified {
            get {
                return this.useAllFieldSpecified;
            }
            set {
                this.useAllFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public SetupUseOnlyAllChannels useOnlyAllChannels {
            get {
                return this.useOnlyAllChannelsField;
            }
            set {
                this.useOnlyAllChannelsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool useOnlyAllChannelsSpecified {
            get {
                return this.useOnlyAllChannelsFieldSpecified;
            }
            set {
                this.useOnlyAllChannelsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string useOnlyChannels {
            get {
                return this.useOnlyChannelsField;
            }
            set {
                this.useOnlyChannelsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string useOnlyStreams {
            get {
                return this.useOnlyStreamsField;
            }
            set {
                this.useOnlyStreamsField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string videoProfile {
            get {
                return this.videoProfileField;
            }
            set {
                this.videoProfileField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool videoProfileSpecified {
            get {
                return this.videoProfileFieldSpecified;
            }
            set {
                this.videoProfileFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string videoPID {
            get {
                return this.videoPIDField;
            }
            set {
                this.videoPIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string videoLevel {
            get {
                return this.videoLevelField;
            }
            set {
                this.videoLevelField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool videoLevelSpecified {
            get {
                return this.videoLevelFieldSpecified;
            }
            set {
                this.videoLevelFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string videoIsCBR {
            get {
                return this.videoIsCBRField;
            }
            set {
                this.videoIsCBRField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool videoIsCBRSpecified {
            get {
                return this.videoIsCBRFieldSpecified;
            }
            set {
                this.videoIsCBRFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int videoBufferSize {
            get {
                return this.videoBufferSizeField;
            }
            set {
                this.videoBufferSizeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool videoBufferSizeSpecified {
            get {
                return this.videoBufferSizeFieldSpecified;
            }
            set {
                this.videoBufferSizeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int vertBarWidth {
            get {
                return this.vertBarWidthField;
            }
            set {
                this.vertBarWidthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vertBarWidthSpecified {
            get {
                return this.vertBarWidthFieldSpecified;
            }
            set {
                this.vertBarWidthFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int test4009vertBarWidth {
            get {
                return this.test4009vertBarWidthField;
            }
            set {
                this.test4009vertBarWidthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool test4009vertBarWidthSpecified {
            get {
                return this.test4009vertBarWidthFieldSpecified;
            }
            set {
                this.test4009vertBarWidthFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int toneFreqHz {
            get {
                return this.toneFreqHzField;
            }
            set {
                this.toneFreqHzField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool toneFreqHzSpecified {
            get {
                return this.toneFreqHzFieldSpecified;
            }
            set {
                this.toneFreqHzFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int superWhitePct {
            get {
                return this.superWhitePctField;
            }
            set {
                this.superWhitePctField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool superWhitePctSpecified {
            get {
                return this.superWhitePctFieldSpecified;
            }
            set {
                this.superWhitePctFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int rangeLKFSdB {
            get {
                return this.rangeLKFSdBField;
            }
            set {
                this.rangeLKFSdBField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rangeLKFSdBSpecified {
            get {
                return this.rangeLKFSdBFieldSpecified;
            }
            set {
                this.rangeLKFSdBFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int blackFrameLevelTolerance {
            get {
                return this.blackFrameLevelToleranceField;
            }
            set {
                this.blackFrameLevelToleranceField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool blackFrameLevelToleranceSpecified {
            get {
                return this.blackFrameLevelToleranceFieldSpecified;
            }
            set {
                this.blackFrameLevelToleranceFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int blackFrameIgnoreFailures {
            get {
                return this.blackFrameIgnoreFailuresField;
            }
            set {
                this.blackFrameIgnoreFailuresField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool blackFrameIgnoreFailuresSpecified {
            get {
                return this.blackFrameIgnoreFailuresFieldSpecified;
            }
            set {
                this.blackFrameIgnoreFailuresFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxFreezeFramesDurationUnits {
            get {
                return this.maxFreezeFramesDurationUnitsField;
            }
            set {
                this.maxFreezeFramesDurationUnitsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxFreezeFramesDurationUnitsSpecified {
            get {
                return this.maxFreezeFramesDurationUnitsFieldSpecified;
            }
            set {
                this.maxFreezeFramesDurationUnitsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxBlackFramesDurationUnits {
            get {
                return this.maxBlackFramesDurationUnitsField;
            }
            set {
                this.maxBlackFramesDurationUnitsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxBlackFramesDurationUnitsSpecified {
            get {
                return this.maxBlackFramesDurationUnitsFieldSpecified;
            }
            set {
                this.maxBlackFramesDurationUnitsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int qpDiff {
            get {
                return this.qpDiffField;
            }
            set {
                this.qpDiffField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool qpDiffSpecified {
            get {
                return this.qpDiffFieldSpecified;
            }
            set {
                this.qpDiffFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string progressiveGOPStructure {
            get {
                return this.progressiveGOPStructureField;
            }
            set {
                this.progressiveGOPStructureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pmtPID {
            get {
                return this.pmtPIDField;
            }
            set {
                this.pmtPIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pixelAspectRatio {
            get {
                return this.pixelAspectRatioField;
            }
            set {
                this.pixelAspectRatioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string patPID {
            get {
                return this.patPIDField;
            }
            set {
                this.patPIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string @operator {
            get {
                return this.operatorField;
            }
            set {
                this.operatorField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool operatorSpecified {
            get {
                return this.operatorFieldSpecified;
            }
            set {
                this.operatorFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string openGOP {
            get {
                return this.openGOPField;
            }
            set {
                this.openGOPField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool openGOPSpecified {
            get {
                return this.openGOPFieldSpecified;
            }
            set {
                this.openGOPFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long minVideo_bps {
            get {
                return this.minVideo_bpsField;
            }
            set {
                this.minVideo_bpsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minVideo_bpsSpecified {
            get {
                return this.minVideo_bpsFieldSpecified;
            }
            set {
                this.minVideo_bpsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long minSum_bps {
            get {
                return this.minSum_bpsField;
            }
            set {
                this.minSum_bpsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minSum_bpsSpecified {
            get {
                return this.minSum_bpsFieldSpecified;
            }
            set {
                this.minSum_bpsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int minQP {
            get {
                return this.minQPField;
            }
            set {
                this.minQPField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minQPSpecified {
            get {
                return this.minQPFieldSpecified;
            }
            set {
                this.minQPFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public SetupMinMaxEqual minMaxEqual {
            get {
                return this.minMaxEqualField;
            }
            set {
                this.minMaxEqualField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minMaxEqualSpecified {
            get {
                return this.minMaxEqualFieldSpecified;
            }
            set {
                this.minMaxEqualFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int minLuma {
            get {
                return this.minLumaField;
            }
            set {
                this.minLumaField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minLumaSpecified {
            get {
                return this.minLumaFieldSpecified;
            }
            set {
                this.minLumaFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int minGOPSize {
            get {
                return this.minGOPSizeField;
            }
            set {
                this.minGOPSizeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minGOPSizeSpecified {
            get {
                return this.minGOPSizeFieldSpecified;
            }
            set {
                this.minGOPSizeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float minFreqCenter {
            get {
                return this.minFreqCenterField;
            }
            set {
                this.minFreqCenterField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minFreqCenterSpecified {
            get {
                return this.minFreqCenterFieldSpecified;
            }
            set {
                this.minFreqCenterFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float maxFreqCenter {
            get {
                return this.maxFreqCenterField;
            }
            set {
                this.maxFreqCenterField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxFreqCenterSpecified {
            get {
                return this.maxFreqCenterFieldSpecified;
            }
            set {
                this.maxFreqCenterFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float minFreqLFE {
            get {
                return this.minFreqLFEField;
            }
            set {
                this.minFreqLFEField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minFreqLFESpecified {
            get {
                return this.minFreqLFEFieldSpecified;
            }
            set {
                this.minFreqLFEFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float maxFreqLFE {
            get {
                return this.maxFreqLFEField;
            }
            set {
                this.maxFreqLFEField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxFreqLFESpecified {
            get {
                return this.maxFreqLFEFieldSpecified;
            }
            set {
                this.maxFreqLFEFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long minFileSize {
            get {
                return this.minFileSizeField;
            }
            set {
                this.minFileSizeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minFileSizeSpecified {
            get {
                return this.minFileSizeFieldSpecified;
            }
            set {
                this.minFileSizeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int minChroma2 {
            get {
                return this.minChroma2Field;
            }
            set {
                this.minChroma2Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minChroma2Specified {
            get {
                return this.minChroma2FieldSpecified;
            }
            set {
                this.minChroma2FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int minChroma1 {
            get {
                return this.minChroma1Field;
            }
            set {
                this.minChroma1Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minChroma1Specified {
            get {
                return this.minChroma1FieldSpecified;
            }
            set {
                this.minChroma1FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long minAudio_bps {
            get {
                return this.minAudio_bpsField;
            }
            set {
                this.minAudio_bpsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minAudio_bpsSpecified {
            get {
                return this.minAudio_bpsFieldSpecified;
            }
            set {
                this.minAudio_bpsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PPM_type {
            get {
                return this.pPM_typeField;
            }
            set {
                this.pPM_typeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PPM_typeSpecified {
            get {
                return this.pPM_typeFieldSpecified;
            }
            set {
                this.pPM_typeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float PPM_value {
            get {
                return this.pPM_valueField;
            }
            set {
                this.pPM_valueField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PPM_valueSpecified {
            get {
                return this.pPM_valueFieldSpecified;
            }
            set {
                this.pPM_valueFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long maxVideo_bps {
            get {
                return this.maxVideo_bpsField;
            }
            set {
                this.maxVideo_bpsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxVideo_bpsSpecified {
            get {
                return this.maxVideo_bpsFieldSpecified;
            }
            set {
                this.maxVideo_bpsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long maxSum_bps {
            get {
                return this.maxSum_bpsField;
            }
            set {
                this.maxSum_bpsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxSum_bpsSpecified {
            get {
                return this.maxSum_bpsFieldSpecified;
            }
            set {
                this.maxSum_bpsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal maxSilentSeconds {
            get {
                return this.maxSilentSecondsField;
            }
            set {
                this.maxSilentSecondsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxSilentSecondsSpecified {
            get {
                return this.maxSilentSecondsFieldSpecified;
            }
            set {
                this.maxSilentSecondsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int silenceThresdB {
            get {
                return this.silenceThresdBField;
            }
            set {
                this.silenceThresdBField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool silenceThresdBSpecified {
            get {
                return this.silenceThresdBFieldSpecified;
            }
            set {
                this.silenceThresdBFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxSKIPFrames {
            get {
                return this.maxSKIPFramesField;
            }
            set {
                this.maxSKIPFramesField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxSKIPFramesSpecified {
            get {
                return this.maxSKIPFramesFieldSpecified;
            }
            set {
                this.maxSKIPFramesFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxQP {
            get {
                return this.maxQPField;
            }
            set {
                this.maxQPField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxQPSpecified {
            get {
                return this.maxQPFieldSpecified;
            }
            set {
                this.maxQPFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal maxPct {
            get {
                return this.maxPctField;
            }
            set {
                this.maxPctField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxPctSpecified {
            get {
                return this.maxPctFieldSpecified;
            }
            set {
                this.maxPctFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxPFrames {
            get {
                return this.maxPFramesField;
            }
            set {
                this.maxPFramesField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxPFramesSpecified {
            get {
                return this.maxPFramesFieldSpecified;
            }
            set {
                this.maxPFramesFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxNumFrames {
            get {
                return this.maxNumFramesField;
            }
            set {
                this.maxNumFramesField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxNumFramesSpecified {
            get {
                return this.maxNumFramesFieldSpecified;
            }
            set {
                this.maxNumFramesFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxLumaLevel {
            get {
                return this.maxLumaLevelField;
            }
            set {
                this.maxLumaLevelField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxLumaLevelSpecified {
            get {
                return this.maxLumaLevelFieldSpecified;
            }
            set {
                this.maxLumaLevelFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxLuma {
            get {
                return this.maxLumaField;
            }
            set {
                this.maxLumaField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxLumaSpecified {
            get {
                return this.maxLumaFieldSpecified;
            }
            set {
                this.maxLumaFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float maxInstantdB {
            get {
                return this.maxInstantdBField;
            }
            set {
                this.maxInstantdBField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxInstantdBSpecified {
            get {
                return this.maxInstantdBFieldSpecified;
            }
            set {
                this.maxInstantdBFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int minInstantdB {
            get {
                return this.minInstantdBField;
            }
            set {
                this.minInstantdBField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minInstantdBSpecified {
            get {
                return this.minInstantdBFieldSpecified;
            }
            set {
                this.minInstantdBFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal audioLoudnessInterval {
            get {
                return this.audioLoudnessIntervalField;
            }
            set {
                this.audioLoudnessIntervalField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool audioLoudnessIntervalSpecified {
            get {
                return this.audioLoudnessIntervalFieldSpecified;
            }
            set {
                this.audioLoudnessIntervalFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxIFrames {
            get {
                return this.maxIFramesField;
            }
            set {
                this.maxIFramesField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxIFramesSpecified {
            get {
                return this.maxIFramesFieldSpecified;
            }
            set {
                this.maxIFramesFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxGOPSize {
            get {
                return this.maxGOPSizeField;
            }
            set {
                this.maxGOPSizeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxGOPSizeSpecified {
            get {
                return this.maxGOPSizeFieldSpecified;
            }
            set {
                this.maxGOPSizeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long maxFreezeFrames {
            get {
                return this.maxFreezeFramesField;
            }
            set {
                this.maxFreezeFramesField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxFreezeFramesSpecified {
            get {
                return this.maxFreezeFramesFieldSpecified;
            }
            set {
                this.maxFreezeFramesFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long maxFileSize {
            get {
                return this.maxFileSizeField;
            }
            set {
                this.maxFileSizeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxFileSizeSpecified {
            get {
                return this.maxFileSizeFieldSpecified;
            }
            set {
                this.maxFileSizeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal maxEdgePct {
            get {
                return this.maxEdgePctField;
            }
            set {
                this.maxEdgePctField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxEdgePctSpecified {
            get {
                return this.maxEdgePctFieldSpecified;
            }
            set {
                this.maxEdgePctFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxConstantColorFrames {
            get {
                return this.maxConstantColorFramesField;
            }
            set {
                this.maxConstantColorFramesField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxConstantColorFramesSpecified {
            get {
                return this.maxConstantColorFramesFieldSpecified;
            }
            set {
                this.maxConstantColorFramesFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxChroma2 {
            get {
                return this.maxChroma2Field;
            }
            set {
                this.maxChroma2Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxChroma2Specified {
            get {
                return this.maxChroma2FieldSpecified;
            }
            set {
                this.maxChroma2FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxChroma1 {
            get {
                return this.maxChroma1Field;
            }
            set {
                this.maxChroma1Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxChroma1Specified {
            get {
                return this.maxChroma1FieldSpecified;
            }
            set {
                this.maxChroma1FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxBlurPct {
            get {
                return this.maxBlurPctField;
            }
            set {
                this.maxBlurPctField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxBlurPctSpecified {
            get {
                return this.maxBlurPctFieldSpecified;
            }
            set {
                this.maxBlurPctFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal maxBlockPct {
            get {
                return this.maxBlockPctField;
            }
            set {
                this.maxBlockPctField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxBlockPctSpecified {
            get {
                return this.maxBlockPctFieldSpecified;
            }
            set {
                this.maxBlockPctFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxBlackLinePct {
            get {
                return this.maxBlackLinePctField;
            }
            set {
                this.maxBlackLinePctField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxBlackLinePctSpecified {
            get {
                return this.maxBlackLinePctFieldSpecified;
            }
            set {
                this.maxBlackLinePctFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxBlackFrames {
            get {
                return this.maxBlackFramesField;
            }
            set {
                this.maxBlackFramesField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxBlackFramesSpecified {
            get {
                return this.maxBlackFramesFieldSpecified;
            }
            set {
                this.maxBlackFramesFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxBFrames {
            get {
                return this.maxBFramesField;
            }
            set {
                this.maxBFramesField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxBFramesSpecified {
            get {
                return this.maxBFramesFieldSpecified;
            }
            set {
                this.maxBFramesFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxAvgLKFS {
            get {
                return this.maxAvgLKFSField;
            }
            set {
                this.maxAvgLKFSField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxAvgLKFSSpecified {
            get {
                return this.maxAvgLKFSFieldSpecified;
            }
            set {
                this.maxAvgLKFSFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long maxAudio_bps {
            get {
                return this.maxAudio_bpsField;
            }
            set {
                this.maxAudio_bpsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxAudio_bpsSpecified {
            get {
                return this.maxAudio_bpsFieldSpecified;
            }
            set {
                this.maxAudio_bpsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int lumaWhite {
            get {
                return this.lumaWhiteField;
            }
            set {
                this.lumaWhiteField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lumaWhiteSpecified {
            get {
                return this.lumaWhiteFieldSpecified;
            }
            set {
                this.lumaWhiteFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int lumaBlack {
            get {
                return this.lumaBlackField;
            }
            set {
                this.lumaBlackField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lumaBlackSpecified {
            get {
                return this.lumaBlackFieldSpecified;
            }
            set {
                this.lumaBlackFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string interlacedMode {
            get {
                return this.interlacedModeField;
            }
            set {
                this.interlacedModeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool interlacedModeSpecified {
            get {
                return this.interlacedModeFieldSpecified;
            }
            set {
                this.interlacedModeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string interlacedGOPStructure {
            get {
                return this.interlacedGOPStructureField;
            }
            set {
                this.interlacedGOPStructureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int horzBarWidth {
            get {
                return this.horzBarWidthField;
            }
            set {
                this.horzBarWidthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool horzBarWidthSpecified {
            get {
                return this.horzBarWidthFieldSpecified;
            }
            set {
                this.horzBarWidthFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int test4009horzBarWidth {
            get {
                return this.test4009horzBarWidthField;
            }
            set {
                this.test4009horzBarWidthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool test4009horzBarWidthSpecified {
            get {
                return this.test4009horzBarWidthFieldSpecified;
            }
            set {
                this.test4009horzBarWidthFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string blkbarAspectRatio {
            get {
                return this.blkbarAspectRatioField;
            }
            set {
                this.blkbarAspectRatioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string activePictureWidth {
            get {
                return this.activePictureWidthField;
            }
            set {
                this.activePictureWidthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string activePictureHeight {
            get {
                return this.activePictureHeightField;
            }
            set {
                this.activePictureHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string activePictureHorzSize {
            get {
                return this.activePictureHorzSizeField;
            }
            set {
                this.activePictureHorzSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string activePictureVertSize {
            get {
                return this.activePictureVertSizeField;
            }
            set {
                this.activePictureVertSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string frameWidth {
            get {
                return this.frameWidthField;
            }
            set {
                this.frameWidthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string frameVertSize {
            get {
                return this.frameVertSizeField;
            }
            set {
                this.frameVertSizeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string frameType {
            get {
                return this.frameTypeField;
            }
            set {
                this.frameTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool frameTypeSpecified {
            get {
                return this.frameTypeFieldSpecified;
            }
            set {
                this.frameTypeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string KDG {
            get {
                return this.kDGField;
            }
            set {
                this.kDGField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KDGSpecified {
            get {
                return this.kDGFieldSpecified;
            }
            set {
                this.kDGFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string frameRate {
            get {
                return this.frameRateField;
            }
            set {
                this.frameRateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string frameHorzSize {
            get {
                return this.frameHorzSizeField;
            }
            set {
                this.frameHorzSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string frameHeight {
            get {
                return this.frameHeightField;
            }
            set {
                this.frameHeightField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal crushedBlackPct {
            get {
                return this.crushedBlackPctField;
            }
            set {
                this.crushedBlackPctField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool crushedBlackPctSpecified {
            get {
                return this.crushedBlackPctFieldSpecified;
            }
            set {
                this.crushedBlackPctFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int cpLuma {
            get {
                return this.cpLumaField;
            }
            set {
                this.cpLumaField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cpLumaSpecified {
            get {
                return this.cpLumaFieldSpecified;
            }
            set {
                this.cpLumaFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal maxBlockLevel2Pct {
            get {
                return this.maxBlockLevel2PctField;
            }
            set {
                this.maxBlockLevel2PctField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxBlockLevel2PctSpecified {
            get {
                return this.maxBlockLevel2PctFieldSpecified;
            }
            set {
                this.maxBlockLevel2PctFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numBlocksTouching {
            get {
                return this.numBlocksTouchingField;
            }
            set {
                this.numBlocksTouchingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numBlocksTouchingSpecified {
            get {
                return this.numBlocksTouchingFieldSpecified;
            }
            set {
                this.numBlocksTouchingFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxBlockLevel1ConsecutiveFrames {
            get {
                return this.maxBlockLevel1ConsecutiveFramesField;
            }
            set {
                this.maxBlockLevel1ConsecutiveFramesField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxBlockLevel1ConsecutiveFramesSpecified {
            get {
                return this.maxBlockLevel1ConsecutiveFramesFieldSpecified;
            }
            set {
                this.maxBlockLevel1ConsecutiveFramesFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxBlockLevel2ConsecutiveFrames {
            get {
                return this.maxBlockLevel2ConsecutiveFramesField;
            }
            set {
                this.maxBlockLevel2ConsecutiveFramesField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxBlockLevel2ConsecutiveFramesSpecified {
            get {
                return this.maxBlockLevel2ConsecutiveFramesFieldSpecified;
            }
            set {
                this.maxBlockLevel2ConsecutiveFramesFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long safeTitleHeight {
            get {
                return this.safeTitleHeightField;
            }
            set {
                this.safeTitleHeightField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool safeTitleHeightSpecified {
            get {
                return this.safeTitleHeightFieldSpecified;
            }
            set {
                this.safeTitleHeightFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long safeTitleWidth {
            get {
                return this.safeTitleWidthField;
            }
            set {
                this.safeTitleWidthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool safeTitleWidthSpecified {
            get {
                return this.safeTitleWidthFieldSpecified;
            }
            set {
                this.safeTitleWidthFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int cpChroma2 {
            get {
                return this.cpChroma2Field;
            }
            set {
                this.cpChroma2Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cpChroma2Specified {
            get {
                return this.cpChroma2FieldSpecified;
            }
            set {
                this.cpChroma2FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int cpChroma1 {
            get {
                return this.cpChroma1Field;
            }
            set {
                this.cpChroma1Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cpChroma1Specified {
            get {
                return this.cpChroma1FieldSpecified;
            }
            set {
                this.cpChroma1FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal clippedLumaPct {
            get {
                return this.clippedLumaPctField;
            }
            set {
                this.clippedLumaPctField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool clippedLumaPctSpecified {
            get {
                return this.clippedLumaPctFieldSpecified;
            }
            set {
                this.clippedLumaPctFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string cadence {
            get {
                return this.cadenceField;
            }
            set {
                this.cadenceField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long avgVideoEq_bps {
            get {
                return this.avgVideoEq_bpsField;
            }
            set {
                this.avgVideoEq_bpsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgVideoEq_bpsSpecified {
            get {
                return this.avgVideoEq_bpsFieldSpecified;
            }
            set {
                this.avgVideoEq_bpsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long avgVideoMin_bps {
            get {
                return this.avgVideoMin_bpsField;
            }
            set {
                this.avgVideoMin_bpsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgVideoMin_bpsSpecified {
            get {
                return this.avgVideoMin_bpsFieldSpecified;
            }
            set {
                this.avgVideoMin_bpsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long avgVideoMax_bps {
            get {
                return this.avgVideoMax_bpsField;
            }
            set {
                this.avgVideoMax_bpsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgVideoMax_bpsSpecified {
            get {
                return this.avgVideoMax_bpsFieldSpecified;
            }
            set {
                this.avgVideoMax_bpsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long avgSumEq_bps {
            get {
                return this.avgSumEq_bpsField;
            }
            set {
                this.avgSumEq_bpsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgSumEq_bpsSpecified {
            get {
                return this.avgSumEq_bpsFieldSpecified;
            }
            set {
                this.avgSumEq_bpsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long avgSumMin_bps {
            get {
                return this.avgSumMin_bpsField;
            }
            set {
                this.avgSumMin_bpsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgSumMin_bpsSpecified {
            get {
                return this.avgSumMin_bpsFieldSpecified;
            }
            set {
                this.avgSumMin_bpsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long avgSumMax_bps {
            get {
                return this.avgSumMax_bpsField;
            }
            set {
                this.avgSumMax_bpsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgSumMax_bpsSpecified {
            get {
                return this.avgSumMax_bpsFieldSpecified;
            }
            set {
                this.avgSumMax_bpsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int avgQPEq {
            get {
                return this.avgQPEqField;
            }
            set {
                this.avgQPEqField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgQPEqSpecified {
            get {
                return this.avgQPEqFieldSpecified;
            }
            set {
                this.avgQPEqFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int avgQPMax {
            get {
                return this.avgQPMaxField;
            }
            set {
                this.avgQPMaxField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgQPMaxSpecified {
            get {
                return this.avgQPMaxFieldSpecified;
            }
            set {
                this.avgQPMaxFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int avgQPMin {
            get {
                return this.avgQPMinField;
            }
            set {
                this.avgQPMinField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgQPMinSpecified {
            get {
                return this.avgQPMinFieldSpecified;
            }
            set {
                this.avgQPMinFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int avgLumaEq {
            get {
                return this.avgLumaEqField;
            }
            set {
                this.avgLumaEqField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgLumaEqSpecified {
            get {
                return this.avgLumaEqFieldSpecified;
            }
            set {
                this.avgLumaEqFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int avgLumaMin {
            get {
                return this.avgLumaMinField;
            }
            set {
                this.avgLumaMinField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgLumaMinSpecified {
            get {
                return this.avgLumaMinFieldSpecified;
            }
            set {
                this.avgLumaMinFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int avgLumaMax {
            get {
                return this.avgLumaMaxField;
            }
            set {
                this.avgLumaMaxField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgLumaMaxSpecified {
            get {
                return this.avgLumaMaxFieldSpecified;
            }
            set {
                this.avgLumaMaxFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int avgGOPSizeEq {
            get {
                return this.avgGOPSizeEqField;
            }
            set {
                this.avgGOPSizeEqField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgGOPSizeEqSpecified {
            get {
                return this.avgGOPSizeEqFieldSpecified;
            }
            set {
                this.avgGOPSizeEqFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int avgGOPSizeMin {
            get {
                return this.avgGOPSizeMinField;
            }
            set {
                this.avgGOPSizeMinField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgGOPSizeMinSpecified {
            get {
                return this.avgGOPSizeMinFieldSpecified;
            }
            set {
                this.avgGOPSizeMinFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int avgGOPSizeMax {
            get {
                return this.avgGOPSizeMaxField;
            }
            set {
                this.avgGOPSizeMaxField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgGOPSizeMaxSpecified {
            get {
                return this.avgGOPSizeMaxFieldSpecified;
            }
            set {
                this.avgGOPSizeMaxFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int avgChroma2Eq {
            get {
                return this.avgChroma2EqField;
            }
            set {
                this.avgChroma2EqField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgChroma2EqSpecified {
            get {
                return this.avgChroma2EqFieldSpecified;
            }
            set {
                this.avgChroma2EqFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int avgChroma2Min {
            get {
                return this.avgChroma2MinField;
            }
            set {
                this.avgChroma2MinField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgChroma2MinSpecified {
            get {
                return this.avgChroma2MinFieldSpecified;
            }
            set {
                this.avgChroma2MinFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int avgChroma2Max {
            get {
                return this.avgChroma2MaxField;
            }
            set {
                this.avgChroma2MaxField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgChroma2MaxSpecified {
            get {
                return this.avgChroma2MaxFieldSpecified;
            }
            set {
                this.avgChroma2MaxFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int avgChroma1Eq {
            get {
                return this.avgChroma1EqField;
            }
            set {
                this.avgChroma1EqField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgChroma1EqSpecified {
            get {
                return this.avgChroma1EqFieldSpecified;
            }
            set {
                this.avgChroma1EqFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int avgChroma1Min {
            get {
                return this.avgChroma1MinField;
            }
            set {
                this.avgChroma1MinField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgChroma1MinSpecified {
            get {
                return this.avgChroma1MinFieldSpecified;
            }
            set {
                this.avgChroma1MinFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int avgChroma1Max {
            get {
                return this.avgChroma1MaxField;
            }
            set {
                this.avgChroma1MaxField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgChroma1MaxSpecified {
            get {
                return this.avgChroma1MaxFieldSpecified;
            }
            set {
                this.avgChroma1MaxFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int avgAudioEq_bps {
            get {
                return this.avgAudioEq_bpsField;
            }
            set {
                this.avgAudioEq_bpsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgAudioEq_bpsSpecified {
            get {
                return this.avgAudioEq_bpsFieldSpecified;
            }
            set {
                this.avgAudioEq_bpsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int avgAudioMin_bps {
            get {
                return this.avgAudioMin_bpsField;
            }
            set {
                this.avgAudioMin_bpsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgAudioMin_bpsSpecified {
            get {
                return this.avgAudioMin_bpsFieldSpecified;
            }
            set {
                this.avgAudioMin_bpsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int avgAudioMax_bps {
            get {
                return this.avgAudioMax_bpsField;
            }
            set {
                this.avgAudioMax_bpsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgAudioMax_bpsSpecified {
            get {
                return this.avgAudioMax_bpsFieldSpecified;
            }
            set {
                this.avgAudioMax_bpsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string audioPID {
            get {
                return this.audioPIDField;
            }
            set {
                this.audioPIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string aspectRatio {
            get {
                return this.aspectRatioField;
            }
            set {
                this.aspectRatioField = value;
            }
        }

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

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal indvBitRateInterval {
            get {
                return this.indvBitRateIntervalField;
            }
            set {
                this.indvBitRateIntervalField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool indvBitRateIntervalSpecified {
            get {
                return this.indvBitRateIntervalFieldSpecified;
            }
            set {
                this.indvBitRateIntervalFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int minChroma {
            get {
                return this.minChromaField;
            }
            set {
                this.minChromaField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minChromaSpecified {
            get {
                return this.minChromaFieldSpecified;
            }
            set {
                this.minChromaFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ColorSpaceConversion1 {
            get {
                return this.colorSpaceConversion1Field;
            }
            set {
                this.colorSpaceConversion1Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ColorSpaceConversion1Specified {
            get {
                return this.colorSpaceConversion1FieldSpecified;
            }
            set {
                this.colorSpaceConversion1FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float lowLuma {
            get {
                return this.lowLumaField;
            }
            set {
                this.lowLumaField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lowLumaSpecified {
            get {
                return this.lowLumaFieldSpecified;
            }
            set {
                this.lowLumaFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float highLuma {
            get {
                return this.highLumaField;
            }
            set {
                this.highLumaField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool highLumaSpecified {
            get {
                return this.highLumaFieldSpecified;
            }
            set {
                this.highLumaFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float lowChroma {
            get {
                return this.lowChromaField;
            }
            set {
                this.lowChromaField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lowChromaSpecified {
            get {
                return this.lowChromaFieldSpecified;
            }
            set {
                this.lowChromaFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float highChroma {
            get {
                return this.highChromaField;
            }
            set {
                this.highChromaField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool highChromaSpecified {
            get {
                return this.highChromaFieldSpecified;
            }
            set {
                this.highChromaFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ToleranceLimit {
            get {
                return this.toleranceLimitField;
            }
            set {
                this.toleranceLimitField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ToleranceLimitSpecified {
            get {
                return this.toleranceLimitFieldSpecified;
            }
            set {
                this.toleranceLimitFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal toneIntervalSeconds {
            get {
                return this.toneIntervalSecondsField;
            }
            set {
                this.toneIntervalSecondsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool toneIntervalSecondsSpecified {
            get {
                return this.toneIntervalSecondsFieldSpecified;
            }
            set {
                this.toneIntervalSecondsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string toneTargetFreqs {
            get {
                return this.toneTargetFreqsField;
            }
            set {
                this.toneTargetFreqsField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long min {
            get {
                return this.minField;
            }
            set {
                this.minField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minSpecified {
            get {
                return this.minFieldSpecified;
            }
            set {
                this.minFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long max {
            get {
                return this.maxField;
            }
            set {
                this.maxField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxSpecified {
            get {
                return this.maxFieldSpecified;
            }
            set {
                this.maxFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long eq {
            get {
                return this.eqField;
            }
            set {
                this.eqField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool eqSpecified {
            get {
                return this.eqFieldSpecified;
            }
            set {
                this.eqFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string spread {
            get {
                return this.spreadField;
            }
            set {
                this.spreadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string timeMax {
            get {
                return this.timeMaxField;
            }
            set {
                this.timeMaxField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string timeMin {
            get {
                return this.timeMinField;
            }
            set {
                this.timeMinField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string timeEq {
            get {
                return this.timeEqField;
            }
            set {
                this.timeEqField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numChannelsMax {
            get {
                return this.numChannelsMaxField;
            }
            set {
                this.numChannelsMaxField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numChannelsMaxSpecified {
            get {
                return this.numChannelsMaxFieldSpecified;
            }
            set {
                this.numChannelsMaxFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numChannelsMin {
            get {
                return this.numChannelsMinField;
            }
            set {
                this.numChannelsMinField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numChannelsMinSpecified {
            get {
                return this.numChannelsMinFieldSpecified;
            }
            set {
                this.numChannelsMinFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string numChannelsEq {
            get {
                return this.numChannelsEqField;
            }
            set {
                this.numChannelsEqField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte dialnormMax {
            get {
                return this.dialnormMaxField;
            }
            set {
                this.dialnormMaxField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dialnormMaxSpecified {
            get {
                return this.dialnormMaxFieldSpecified;
            }
            set {
                this.dialnormMaxFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte dialnormMin {
            get {
                return this.dialnormMinField;
            }
            set {
                this.dialnormMinField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dialnormMinSpecified {
            get {
                return this.dialnormMinFieldSpecified;
            }
            set {
                this.dialnormMinFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte dialnormEq {
            get {
                return this.dialnormEqField;
            }
            set {
                this.dialnormEqField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dialnormEqSpecified {
            get {
                return this.dialnormEqFieldSpecified;
            }
            set {
                this.dialnormEqFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float dynrngMax {
            get {
                return this.dynrngMaxField;
            }
            set {
                this.dynrngMaxField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dynrngMaxSpecified {
            get {
                return this.dynrngMaxFieldSpecified;
            }
            set {
                this.dynrngMaxFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float dynrngMin {
            get {
                return this.dynrngMinField;
            }
            set {
                this.dynrngMinField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dynrngMinSpecified {
            get {
                return this.dynrngMinFieldSpecified;
            }
            set {
                this.dynrngMinFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float dynrngEq {
            get {
                return this.dynrngEqField;
            }
            set {
                this.dynrngEqField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dynrngEqSpecified {
            get {
                return this.dynrngEqFieldSpecified;
            }
            set {
                this.dynrngEqFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float targetLU {
            get {
                return this.targetLUField;
            }
            set {
                this.targetLUField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool targetLUSpecified {
            get {
                return this.targetLUFieldSpecified;
            }
            set {
                this.targetLUFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float targetLUSpread {
            get {
                return this.targetLUSpreadField;
            }
            set {
                this.targetLUSpreadField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool targetLUSpreadSpecified {
            get {
                return this.targetLUSpreadFieldSpecified;
            }
            set {
                this.targetLUSpreadFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int gate_range {
            get {
                return this.gate_rangeField;
            }
            set {
                this.gate_rangeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool gate_rangeSpecified {
            get {
                return this.gate_rangeFieldSpecified;
            }
            set {
                this.gate_rangeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int window {
            get {
                return this.windowField;
            }
            set {
                this.windowField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool windowSpecified {
            get {
                return this.windowFieldSpecified;
            }
            set {
                this.windowFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int truePeak {
            get {
                return this.truePeakField;
            }
            set {
                this.truePeakField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool truePeakSpecified {
            get {
                return this.truePeakFieldSpecified;
            }
            set {
                this.truePeakFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string mavalue {
            get {
                return this.mavalueField;
            }
            set {
                this.mavalueField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float dynRange {
            get {
                return this.dynRangeField;
            }
            set {
                this.dynRangeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dynRangeSpecified {
            get {
                return this.dynRangeFieldSpecified;
            }
            set {
                this.dynRangeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float dynRange_max {
            get {
                return this.dynRange_maxField;
            }
            set {
                this.dynRange_maxField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dynRange_maxSpecified {
            get {
                return this.dynRange_maxFieldSpecified;
            }
            set {
                this.dynRange_maxFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int imnaighborval {
            get {
                return this.imnaighborvalField;
            }
            set {
                this.imnaighborvalField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool imnaighborvalSpecified {
            get {
                return this.imnaighborvalFieldSpecified;
            }
            set {
                this.imnaighborvalFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int samplesheldconcur {
            get {
                return this.samplesheldconcurField;
            }
            set {
                this.samplesheldconcurField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool samplesheldconcurSpecified {
            get {
                return this.samplesheldconcurFieldSpecified;
            }
            set {
                this.samplesheldconcurFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float truePeakLevel {
            get {
                return this.truePeakLevelField;
            }
            set {
                this.truePeakLevelField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool truePeakLevelSpecified {
            get {
                return this.truePeakLevelFieldSpecified;
            }
            set {
                this.truePeakLevelFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float lra {
            get {
                return this.lraField;
            }
            set {
                this.lraField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lraSpecified {
            get {
                return this.lraFieldSpecified;
            }
            set {
                this.lraFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float lra_min {
            get {
                return this.lra_minField;
            }
            set {
                this.lra_minField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lra_minSpecified {
            get {
                return this.lra_minFieldSpecified;
            }
            set {
                this.lra_minFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string audioSnapPercentage {
            get {
                return this.audioSnapPercentageField;
            }
            set {
                this.audioSnapPercentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string illegalWord {
            get {
                return this.illegalWordField;
            }
            set {
                this.illegalWordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string audioBitDepth {
            get {
                return this.audioBitDepthField;
            }
            set {
                this.audioBitDepthField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pillarBoxFrequency {
            get {
                return this.pillarBoxFrequencyField;
            }
            set {
                this.pillarBoxFrequencyField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pillarBoxFrequencySpecified {
            get {
                return this.pillarBoxFrequencyFieldSpecified;
            }
            set {
                this.pillarBoxFrequencyFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pillarBoxFrequencyNegative {
            get {
                return this.pillarBoxFrequencyNegativeField;
            }
            set {
                this.pillarBoxFrequencyNegativeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pillarBoxFrequencyNegativeSpecified {
            get {
                return this.pillarBoxFrequencyNegativeFieldSpecified;
            }
            set {
                this.pillarBoxFrequencyNegativeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string letterBoxFrequency {
            get {
                return this.letterBoxFrequencyField;
            }
            set {
                this.letterBoxFrequencyField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool letterBoxFrequencySpecified {
            get {
                return this.letterBoxFrequencyFieldSpecified;
            }
            set {
                this.letterBoxFrequencyFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string letterBoxFrequencyNegative {
            get {
                return this.letterBoxFrequencyNegativeField;
            }
            set {
                this.letterBoxFrequencyNegativeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool letterBoxFrequencyNegativeSpecified {
            get {
                return this.letterBoxFrequencyNegativeFieldSpecified;
            }
            set {
                this.letterBoxFrequencyNegativeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int pillarBoxFrequencyCount {
            get {
                return this.pillarBoxFrequencyCountField;
            }
            set {
                this.pillarBoxFrequencyCountField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pillarBoxFrequencyCountSpecified {
            get {
                return this.pillarBoxFrequencyCountFieldSpecified;
            }
            set {
                this.pillarBoxFrequencyCountFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int pillarBoxFrequencyCountNegative {
            get {
                return this.pillarBoxFrequencyCountNegativeField;
            }
            set {
                this.pillarBoxFrequencyCountNegativeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pillarBoxFrequencyCountNegativeSpecified {
            get {
                return this.pillarBoxFrequencyCountNegativeFieldSpecified;
            }
            set {
                this.pillarBoxFrequencyCountNegativeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int letterBoxFrequencyCount {
            get {
                return this.letterBoxFrequencyCountField;
            }
            set {
                this.letterBoxFrequencyCountField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool letterBoxFrequencyCountSpecified {
            get {
                return this.letterBoxFrequencyCountFieldSpecified;
            }
            set {
                this.letterBoxFrequencyCountFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int letterBoxFrequencyCountNegative {
            get {
                return this.letterBoxFrequencyCountNegativeField;
            }
            set {
                this.letterBoxFrequencyCountNegativeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool letterBoxFrequencyCountNegativeSpecified {
            get {
                return this.letterBoxFrequencyCountNegativeFieldSpecified;
            }
            set {
                this.letterBoxFrequencyCountNegativeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string hardingGuidelineStandard {
            get {
                return this.hardingGuidelineStandardField;
            }
            set {
                this.hardingGuidelineStandardField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hardingGuidelineStandardSpecified {
            get {
                return this.hardingGuidelineStandardFieldSpecified;
            }
            set {
                this.hardingGuidelineStandardFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numberOfPIDsMax {
            get {
                return this.numberOfPIDsMaxField;
            }
            set {
                this.numberOfPIDsMaxField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numberOfPIDsMaxSpecified {
            get {
                return this.numberOfPIDsMaxFieldSpecified;
            }
            set {
                this.numberOfPIDsMaxFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numberOfPIDsMin {
            get {
                return this.numberOfPIDsMinField;
            }
            set {
                this.numberOfPIDsMinField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numberOfPIDsMinSpecified {
            get {
                return this.numberOfPIDsMinFieldSpecified;
            }
            set {
                this.numberOfPIDsMinFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numberOfPIDsEq {
            get {
                return this.numberOfPIDsEqField;
            }
            set {
                this.numberOfPIDsEqField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numberOfPIDsEqSpecified {
            get {
                return this.numberOfPIDsEqFieldSpecified;
            }
            set {
                this.numberOfPIDsEqFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int quantizationBlocking {
            get {
                return this.quantizationBlockingField;
            }
            set {
                this.quantizationBlockingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool quantizationBlockingSpecified {
            get {
                return this.quantizationBlockingFieldSpecified;
            }
            set {
                this.quantizationBlockingFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxConsecutiveFrames4007 {
            get {
                return this.maxConsecutiveFrames4007Field;
            }
            set {
                this.maxConsecutiveFrames4007Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxConsecutiveFrames4007Specified {
            get {
                return this.maxConsecutiveFrames4007FieldSpecified;
            }
            set {
                this.maxConsecutiveFrames4007FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FieldOrder {
            get {
                return this.fieldOrderField;
            }
            set {
                this.fieldOrderField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FieldOrderSpecified {
            get {
                return this.fieldOrderFieldSpecified;
            }
            set {
                this.fieldOrderFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int FilePercentage {
            get {
                return this.filePercentageField;
            }
            set {
                this.filePercentageField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FilePercentageSpecified {
            get {
                return this.filePercentageFieldSpecified;
            }
            set {
                this.filePercentageFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateColorBarVal {
            get {
                return this.slateColorBarValField;
            }
            set {
                this.slateColorBarValField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateColorBarType {
            get {
                return this.slateColorBarTypeField;
            }
            set {
                this.slateColorBarTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateColorBarTypeSpecified {
            get {
                return this.slateColorBarTypeFieldSpecified;
            }
            set {
                this.slateColorBarTypeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int slateColorBarScopeVal {
            get {
                return this.slateColorBarScopeValField;
            }
            set {
                this.slateColorBarScopeValField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateColorBarScopeValSpecified {
            get {
                return this.slateColorBarScopeValFieldSpecified;
            }
            set {
                this.slateColorBarScopeValFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string mono_stereo_channel {
            get {
                return this.mono_stereo_channelField;
            }
            set {
                this.mono_stereo_channelField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mono_stereo_channelSpecified {
            get {
                return this.mono_stereo_channelFieldSpecified;
            }
            set {
                this.mono_stereo_channelFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AudioChannelIncludeTotalCount {
            get {
                return this.audioChannelIncludeTotalCountField;
            }
            set {
                this.audioChannelIncludeTotalCountField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AudioChannelIncludeTotalCountSpecified {
            get {
                return this.audioChannelIncludeTotalCountFieldSpecified;
            }
            set {
                this.audioChannelIncludeTotalCountFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateColorBarScopeType {
            get {
                return this.slateColorBarScopeTypeField;
            }
            set {
                this.slateColorBarScopeTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateColorBarScopeTypeSpecified {
            get {
                return this.slateColorBarScopeTypeFieldSpecified;
            }
            set {
                this.slateColorBarScopeTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateTestToneVal {
            get {
                return this.slateTestToneValField;
            }
            set {
                this.slateTestToneValField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateTestToneType {
            get {
                return this.slateTestToneTypeField;
            }
            set {
                this.slateTestToneTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateTestToneTypeSpecified {
            get {
                return this.slateTestToneTypeFieldSpecified;
            }
            set {
                this.slateTestToneTypeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float slateTestToneScopeVal {
            get {
                return this.slateTestToneScopeValField;
            }
            set {
                this.slateTestToneScopeValField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateTestToneScopeValSpecified {
            get {
                return this.slateTestToneScopeValFieldSpecified;
            }
            set {
                this.slateTestToneScopeValFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateTestToneScopeType {
            get {
                return this.slateTestToneScopeTypeField;
            }
            set {
                this.slateTestToneScopeTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateTestToneScopeTypeSpecified {
            get {
                return this.slateTestToneScopeTypeFieldSpecified;
            }
            set {
                this.slateTestToneScopeTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateBlackFrameVal {
            get {
                return this.slateBlackFrameValField;
            }
            set {
                this.slateBlackFrameValField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateBlackFrameType {
            get {
                return this.slateBlackFrameTypeField;
            }
            set {
                this.slateBlackFrameTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateBlackFrameTypeSpecified {
            get {
                return this.slateBlackFrameTypeFieldSpecified;
            }
            set {
                this.slateBlackFrameTypeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int slateBlackFrameScopeVal {
            get {
                return this.slateBlackFrameScopeValField;
            }
            set {
                this.slateBlackFrameScopeValField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateBlackFrameScopeValSpecified {
            get {
                return this.slateBlackFrameScopeValFieldSpecified;
            }
            set {
                this.slateBlackFrameScopeValFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateBlackFrameScopeType {
            get {
                return this.slateBlackFrameScopeTypeField;
            }
            set {
                this.slateBlackFrameScopeTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateBlackFrameScopeTypeSpecified {
            get {
                return this.slateBlackFrameScopeTypeFieldSpecified;
            }
            set {
                this.slateBlackFrameScopeTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateFreezeFrameVal {
            get {
                return this.slateFreezeFrameValField;
            }
            set {
                this.slateFreezeFrameValField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateFreezeFrameType {
            get {
                return this.slateFreezeFrameTypeField;
            }
            set {
                this.slateFreezeFrameTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateFreezeFrameTypeSpecified {
            get {
                return this.slateFreezeFrameTypeFieldSpecified;
            }
            set {
                this.slateFreezeFrameTypeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int slateFreezeFrameScopeVal {
            get {
                return this.slateFreezeFrameScopeValField;
            }
            set {
                this.slateFreezeFrameScopeValField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateFreezeFrameScopeValSpecified {
            get {
                return this.slateFreezeFrameScopeValFieldSpecified;
            }
            set {
                this.slateFreezeFrameScopeValFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateFreezeFrameScopeType {
            get {
                return this.slateFreezeFrameScopeTypeField;
            }
            set {
                this.slateFreezeFrameScopeTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateFreezeFrameScopeTypeSpecified {
            get {
                return this.slateFreezeFrameScopeTypeFieldSpecified;
            }
            set {
                this.slateFreezeFrameScopeTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateAudioSilenceVal {
            get {
                return this.slateAudioSilenceValField;
            }
            set {
                this.slateAudioSilenceValField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateAudioSilenceType {
            get {
                return this.slateAudioSilenceTypeField;
            }
            set {
                this.slateAudioSilenceTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateAudioSilenceTypeSpecified {
            get {
                return this.slateAudioSilenceTypeFieldSpecified;
            }
            set {
                this.slateAudioSilenceTypeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float slateAudioSilenceScopeVal {
            get {
                return this.slateAudioSilenceScopeValField;
            }
            set {
                this.slateAudioSilenceScopeValField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateAudioSilenceScopeValSpecified {
            get {
                return this.slateAudioSilenceScopeValFieldSpecified;
            }
            set {
                this.slateAudioSilenceScopeValFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateAudioSilenceScopeType {
            get {
                return this.slateAudioSilenceScopeTypeField;
            }
            set {
                this.slateAudioSilenceScopeTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateAudioSilenceScopeTypeSpecified {
            get {
                return this.slateAudioSilenceScopeTypeFieldSpecified;
            }
            set {
                this.slateAudioSilenceScopeTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateColorBarVal2 {
            get {
                return this.slateColorBarVal2Field;
            }
            set {
                this.slateColorBarVal2Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateColorBarType2 {
            get {
                return this.slateColorBarType2Field;
            }
            set {
                this.slateColorBarType2Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateColorBarType2Specified {
            get {
                return this.slateColorBarType2FieldSpecified;
            }
            set {
                this.slateColorBarType2FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int slateColorBarScopeVal2 {
            get {
                return this.slateColorBarScopeVal2Field;
            }
            set {
                this.slateColorBarScopeVal2Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateColorBarScopeVal2Specified {
            get {
                return this.slateColorBarScopeVal2FieldSpecified;
            }
            set {
                this.slateColorBarScopeVal2FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateColorBarScopeType2 {
            get {
                return this.slateColorBarScopeType2Field;
            }
            set {
                this.slateColorBarScopeType2Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateColorBarScopeType2Specified {
            get {
                return this.slateColorBarScopeType2FieldSpecified;
            }
            set {
                this.slateColorBarScopeType2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateTestToneVal2 {
            get {
                return this.slateTestToneVal2Field;
            }
            set {
                this.slateTestToneVal2Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateTestToneType2 {
            get {
                return this.slateTestToneType2Field;
            }
            set {
                this.slateTestToneType2Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateTestToneType2Specified {
            get {
                return this.slateTestToneType2FieldSpecified;
            }
            set {
                this.slateTestToneType2FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float slateTestToneScopeVal2 {
            get {
                return this.slateTestToneScopeVal2Field;
            }
            set {
                this.slateTestToneScopeVal2Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateTestToneScopeVal2Specified {
            get {
                return this.slateTestToneScopeVal2FieldSpecified;
            }
            set {
                this.slateTestToneScopeVal2FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateTestToneScopeType2 {
            get {
                return this.slateTestToneScopeType2Field;
            }
            set {
                this.slateTestToneScopeType2Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateTestToneScopeType2Specified {
            get {
                return this.slateTestToneScopeType2FieldSpecified;
            }
            set {
                this.slateTestToneScopeType2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateBlackFrameVal2 {
            get {
                return this.slateBlackFrameVal2Field;
            }
            set {
                this.slateBlackFrameVal2Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateBlackFrameType2 {
            get {
                return this.slateBlackFrameType2Field;
            }
            set {
                this.slateBlackFrameType2Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateBlackFrameType2Specified {
            get {
                return this.slateBlackFrameType2FieldSpecified;
            }
            set {
                this.slateBlackFrameType2FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int slateBlackFrameScopeVal2 {
            get {
                return this.slateBlackFrameScopeVal2Field;
            }
            set {
                this.slateBlackFrameScopeVal2Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateBlackFrameScopeVal2Specified {
            get {
                return this.slateBlackFrameScopeVal2FieldSpecified;
            }
            set {
                this.slateBlackFrameScopeVal2FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateBlackFrameScopeType2 {
            get {
                return this.slateBlackFrameScopeType2Field;
            }
            set {
                this.slateBlackFrameScopeType2Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateBlackFrameScopeType2Specified {
            get {
                return this.slateBlackFrameScopeType2FieldSpecified;
            }
            set {
                this.slateBlackFrameScopeType2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateFreezeFrameVal2 {
            get {
                return this.slateFreezeFrameVal2Field;
            }
            set {
                this.slateFreezeFrameVal2Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateFreezeFrameType2 {
            get {
                return this.slateFreezeFrameType2Field;
            }
            set {
                this.slateFreezeFrameType2Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateFreezeFrameType2Specified {
            get {
                return this.slateFreezeFrameType2FieldSpecified;
            }
            set {
                this.slateFreezeFrameType2FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int slateFreezeFrameScopeVal2 {
            get {
                return this.slateFreezeFrameScopeVal2Field;
            }
            set {
                this.slateFreezeFrameScopeVal2Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateFreezeFrameScopeVal2Specified {
            get {
                return this.slateFreezeFrameScopeVal2FieldSpecified;
            }
            set {
                this.slateFreezeFrameScopeVal2FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateFreezeFrameScopeType2 {
            get {
                return this.slateFreezeFrameScopeType2Field;
            }
            set {
                this.slateFreezeFrameScopeType2Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateFreezeFrameScopeType2Specified {
            get {
                return this.slateFreezeFrameScopeType2FieldSpecified;
            }
            set {
                this.slateFreezeFrameScopeType2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateAudioSilenceVal2 {
            get {
                return this.slateAudioSilenceVal2Field;
            }
            set {
                this.slateAudioSilenceVal2Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateAudioSilenceType2 {
            get {
                return this.slateAudioSilenceType2Field;
            }
            set {
                this.slateAudioSilenceType2Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateAudioSilenceType2Specified {
            get {
                return this.slateAudioSilenceType2FieldSpecified;
            }
            set {
                this.slateAudioSilenceType2FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float slateAudioSilenceScopeVal2 {
            get {
                return this.slateAudioSilenceScopeVal2Field;
            }
            set {
                this.slateAudioSilenceScopeVal2Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateAudioSilenceScopeVal2Specified {
            get {
                return this.slateAudioSilenceScopeVal2FieldSpecified;
            }
            set {
                this.slateAudioSilenceScopeVal2FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateAudioSilenceScopeType2 {
            get {
                return this.slateAudioSilenceScopeType2Field;
            }
            set {
                this.slateAudioSilenceScopeType2Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateAudioSilenceScopeType2Specified {
            get {
                return this.slateAudioSilenceScopeType2FieldSpecified;
            }
            set {
                this.slateAudioSilenceScopeType2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string containerExtension {
            get {
                return this.containerExtensionField;
            }
            set {
                this.containerExtensionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string containerStartTimecode {
            get {
                return this.containerStartTimecodeField;
            }
            set {
                this.containerStartTimecodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string containerEndTimecode {
            get {
                return this.containerEndTimecodeField;
            }
            set {
                this.containerEndTimecodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string videostreamStartTimecode {
            get {
                return this.videostreamStartTimecodeField;
            }
            set {
                this.videostreamStartTimecodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string videostreamEndTimecode {
            get {
                return this.videostreamEndTimecodeField;
            }
            set {
                this.videostreamEndTimecodeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float percentageMissingMacroblocks {
            get {
                return this.percentageMissingMacroblocksField;
            }
            set {
                this.percentageMissingMacroblocksField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool percentageMissingMacroblocksSpecified {
            get {
                return this.percentageMissingMacroblocksFieldSpecified;
            }
            set {
                this.percentageMissingMacroblocksFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxConsecutiveFrames1204 {
            get {
                return this.maxConsecutiveFrames1204Field;
            }
            set {
                this.maxConsecutiveFrames1204Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxConsecutiveFrames1204Specified {
            get {
                return this.maxConsecutiveFrames1204FieldSpecified;
            }
            set {
                this.maxConsecutiveFrames1204FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float containerMetaCompareThresholdMS {
            get {
                return this.containerMetaCompareThresholdMSField;
            }
            set {
                this.containerMetaCompareThresholdMSField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool containerMetaCompareThresholdMSSpecified {
            get {
                return this.containerMetaCompareThresholdMSFieldSpecified;
            }
            set {
                this.containerMetaCompareThresholdMSFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float containerStreamLengthCompareThresholdMS {
            get {
                return this.containerStreamLengthCompareThresholdMSField;
            }
            set {
                this.containerStreamLengthCompareThresholdMSField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool containerStreamLengthCompareThresholdMSSpecified {
            get {
                return this.containerStreamLengthCompareThresholdMSFieldSpecified;
            }
            set {
                this.containerStreamLengthCompareThresholdMSFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int minVBR {
            get {
                return this.minVBRField;
            }
            set {
                this.minVBRField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minVBRSpecified {
            get {
                return this.minVBRFieldSpecified;
            }
            set {
                this.minVBRFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxVBR {
            get {
                return this.maxVBRField;
            }
            set {
                this.maxVBRField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxVBRSpecified {
            get {
                return this.maxVBRFieldSpecified;
            }
            set {
                this.maxVBRFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int avgVBR_Eq {
            get {
                return this.avgVBR_EqField;
            }
            set {
                this.avgVBR_EqField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgVBR_EqSpecified {
            get {
                return this.avgVBR_EqFieldSpecified;
            }
            set {
                this.avgVBR_EqFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int avgVBR_Max {
            get {
                return this.avgVBR_MaxField;
            }
            set {
                this.avgVBR_MaxField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgVBR_MaxSpecified {
            get {
                return this.avgVBR_MaxFieldSpecified;
            }
            set {
                this.avgVBR_MaxFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int avgVBR_Min {
            get {
                return this.avgVBR_MinField;
            }
            set {
                this.avgVBR_MinField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgVBR_MinSpecified {
            get {
                return this.avgVBR_MinFieldSpecified;
            }
            set {
                this.avgVBR_MinFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int audioDropoutMinDuration {
            get {
                return this.audioDropoutMinDurationField;
            }
            set {
                this.audioDropoutMinDurationField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool audioDropoutMinDurationSpecified {
            get {
                return this.audioDropoutMinDurationFieldSpecified;
            }
            set {
                this.audioDropoutMinDurationFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int audioDropoutMaxDuration {
            get {
                return this.audioDropoutMaxDurationField;
            }
            set {
                this.audioDropoutMaxDurationField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool audioDropoutMaxDurationSpecified {
            get {
                return this.audioDropoutMaxDurationFieldSpecified;
            }
            set {
                this.audioDropoutMaxDurationFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float audioDropoutReleaseRatio {
            get {
                return this.audioDropoutReleaseRatioField;
            }
            set {
                this.audioDropoutReleaseRatioField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool audioDropoutReleaseRatioSpecified {
            get {
                return this.audioDropoutReleaseRatioFieldSpecified;
            }
            set {
                this.audioDropoutReleaseRatioFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float audioDropoutAttackRatio {
            get {
                return this.audioDropoutAttackRatioField;
            }
            set {
                this.audioDropoutAttackRatioField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool audioDropoutAttackRatioSpecified {
            get {
                return this.audioDropoutAttackRatioFieldSpecified;
            }
            set {
                this.audioDropoutAttackRatioFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float audioDropoutAudioLevel {
            get {
                return this.audioDropoutAudioLevelField;
            }
            set {
                this.audioDropoutAudioLevelField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool audioDropoutAudioLevelSpecified {
            get {
                return this.audioDropoutAudioLevelFieldSpecified;
            }
            set {
                this.audioDropoutAudioLevelFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float audioDropoutAverageLevel {
            get {
                return this.audioDropoutAverageLevelField;
            }
            set {
                this.audioDropoutAverageLevelField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool audioDropoutAverageLevelSpecified {
            get {
                return this.audioDropoutAverageLevelFieldSpecified;
            }
            set {
                this.audioDropoutAverageLevelFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int audioSampleRate {
            get {
                return this.audioSampleRateField;
            }
            set {
                this.audioSampleRateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool audioSampleRateSpecified {
            get {
                return this.audioSampleRateFieldSpecified;
            }
            set {
                this.audioSampleRateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ancillaryDataTypeToggle {
            get {
                return this.ancillaryDataTypeToggleField;
            }
            set {
                this.ancillaryDataTypeToggleField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ancillaryDataTypeToggleSpecified {
            get {
                return this.ancillaryDataTypeToggleFieldSpecified;
            }
            set {
                this.ancillaryDataTypeToggleFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float psnrThresholdHD {
            get {
                return this.psnrThresholdHDField;
            }
            set {
                this.psnrThresholdHDField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool psnrThresholdHDSpecified {
            get {
                return this.psnrThresholdHDFieldSpecified;
            }
            set {
                this.psnrThresholdHDFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float psnrThresholdSD {
            get {
                return this.psnrThresholdSDField;
            }
            set {
                this.psnrThresholdSDField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool psnrThresholdSDSpecified {
            get {
                return this.psnrThresholdSDFieldSpecified;
            }
            set {
                this.psnrThresholdSDFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int PercentageOfMaxQP {
            get {
                return this.percentageOfMaxQPField;
            }
            set {
                this.percentageOfMaxQPField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PercentageOfMaxQPSpecified {
            get {
                return this.percentageOfMaxQPFieldSpecified;
            }
            set {
                this.percentageOfMaxQPFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxBlockLevel3ConsecutiveFrames {
            get {
                return this.maxBlockLevel3ConsecutiveFramesField;
            }
            set {
                this.maxBlockLevel3ConsecutiveFramesField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxBlockLevel3ConsecutiveFramesSpecified {
            get {
                return this.maxBlockLevel3ConsecutiveFramesFieldSpecified;
            }
            set {
                this.maxBlockLevel3ConsecutiveFramesFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxBlockLevel4ConsecutiveFrames {
            get {
                return this.maxBlockLevel4ConsecutiveFramesField;
            }
            set {
                this.maxBlockLevel4ConsecutiveFramesField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxBlockLevel4ConsecutiveFramesSpecified {
            get {
                return this.maxBlockLevel4ConsecutiveFramesFieldSpecified;
            }
            set {
                this.maxBlockLevel4ConsecutiveFramesFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string deadPixTestVideoContentType {
            get {
                return this.deadPixTestVideoContentTypeField;
            }
            set {
                this.deadPixTestVideoContentTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deadPixTestVideoContentTypeSpecified {
            get {
                return this.deadPixTestVideoContentTypeFieldSpecified;
            }
            set {
                this.deadPixTestVideoContentTypeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxNumberFramesSublimal {
            get {
                return this.maxNumberFramesSublimalField;
            }
            set {
                this.maxNumberFramesSublimalField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxNumberFramesSublimalSpecified {
            get {
                return this.maxNumberFramesSublimalFieldSpecified;
            }
            set {
                this.maxNumberFramesSublimalFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int saturationThresPct {
            get {
                return this.saturationThresPctField;
            }
            set {
                this.saturationThresPctField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool saturationThresPctSpecified {
            get {
                return this.saturationThresPctFieldSpecified;
            }
            set {
                this.saturationThresPctFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int toleranceThresPct {
            get {
                return this.toleranceThresPctField;
            }
            set {
                this.toleranceThresPctField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool toleranceThresPctSpecified {
            get {
                return this.toleranceThresPctFieldSpecified;
            }
            set {
                this.toleranceThresPctFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float windowSeconds {
            get {
                return this.windowSecondsField;
            }
            set {
                this.windowSecondsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool windowSecondsSpecified {
            get {
                return this.windowSecondsFieldSpecified;
            }
            set {
                this.windowSecondsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int hissTargetFreq {
            get {
                return this.hissTargetFreqField;
            }
            set {
                this.hissTargetFreqField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hissTargetFreqSpecified {
            get {
                return this.hissTargetFreqFieldSpecified;
            }
            set {
                this.hissTargetFreqFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float slateAudioSilenceFrameRate {
            get {
                return this.slateAudioSilenceFrameRateField;
            }
            set {
                this.slateAudioSilenceFrameRateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateAudioSilenceFrameRateSpecified {
            get {
                return this.slateAudioSilenceFrameRateFieldSpecified;
            }
            set {
                this.slateAudioSilenceFrameRateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int EBP_Distance_NonVideoDrift_Minus {
            get {
                return this.eBP_Distance_NonVideoDrift_MinusField;
            }
            set {
                this.eBP_Distance_NonVideoDrift_MinusField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EBP_Distance_NonVideoDrift_MinusSpecified {
            get {
                return this.eBP_Distance_NonVideoDrift_MinusFieldSpecified;
            }
            set {
                this.eBP_Distance_NonVideoDrift_MinusFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int EBP_Distance_NonVideoDrift_Plus {
            get {
                return this.eBP_Distance_NonVideoDrift_PlusField;
            }
            set {
                this.eBP_Distance_NonVideoDrift_PlusField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EBP_Distance_NonVideoDrift_PlusSpecified {
            get {
                return this.eBP_Distance_NonVideoDrift_PlusFieldSpecified;
            }
            set {
                this.eBP_Distance_NonVideoDrift_PlusFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ignoreEBPAudioEvents {
            get {
                return this.ignoreEBPAudioEventsField;
            }
            set {
                this.ignoreEBPAudioEventsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ignoreEBPAudioEventsSpecified {
            get {
                return this.ignoreEBPAudioEventsFieldSpecified;
            }
            set {
                this.ignoreEBPAudioEventsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string containerHeaderValuesRestriction {
            get {
                return this.containerHeaderValuesRestrictionField;
            }
            set {
                this.containerHeaderValuesRestrictionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string containerFooterValuesRestriction {
            get {
                return this.containerFooterValuesRestrictionField;
            }
            set {
                this.containerFooterValuesRestrictionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string containerBodyValuesRestriction {
            get {
                return this.containerBodyValuesRestrictionField;
            }
            set {
                this.containerBodyValuesRestrictionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CodecProfileLevel {
            get {
                return this.codecProfileLevelField;
            }
            set {
                this.codecProfileLevelField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float ddDuration {
            get {
                return this.ddDurationField;
            }
            set {
                this.ddDurationField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ddDurationSpecified {
            get {
                return this.ddDurationFieldSpecified;
            }
            set {
                this.ddDurationFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ARD_ZDFProfile {
            get {
                return this.aRD_ZDFProfileField;
            }
            set {
                this.aRD_ZDFProfileField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ARD_ZDFProfileSpecified {
            get {
                return this.aRD_ZDFProfileFieldSpecified;
            }
            set {
                this.aRD_ZDFProfileFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NumberofAES3AudioTracks {
            get {
                return this.numberofAES3AudioTracksField;
            }
            set {
                this.numberofAES3AudioTracksField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumberofAES3AudioTracksSpecified {
            get {
                return this.numberofAES3AudioTracksFieldSpecified;
            }
            set {
                this.numberofAES3AudioTracksFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long MinimumKAGSize {
            get {
                return this.minimumKAGSizeField;
            }
            set {
                this.minimumKAGSizeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinimumKAGSizeSpecified {
            get {
                return this.minimumKAGSizeFieldSpecified;
            }
            set {
                this.minimumKAGSizeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long MaximumKAGSize {
            get {
                return this.maximumKAGSizeField;
            }
            set {
                this.maximumKAGSizeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaximumKAGSizeSpecified {
            get {
                return this.maximumKAGSizeFieldSpecified;
            }
            set {
                this.maximumKAGSizeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EssenceWrappingMode {
            get {
                return this.essenceWrappingModeField;
            }
            set {
                this.essenceWrappingModeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EssenceWrappingModeSpecified {
            get {
                return this.essenceWrappingModeFieldSpecified;
            }
            set {
                this.essenceWrappingModeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int minQualScore {
            get {
                return this.minQualScoreField;
            }
            set {
                this.minQualScoreField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minQualScoreSpecified {
            get {
                return this.minQualScoreFieldSpecified;
            }
            set {
                this.minQualScoreFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int durationForAvg {
            get {
                return this.durationForAvgField;
            }
            set {
                this.durationForAvgField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool durationForAvgSpecified {
            get {
                return this.durationForAvgFieldSpecified;
            }
            set {
                this.durationForAvgFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int durationUnits {
            get {
                return this.durationUnitsField;
            }
            set {
                this.durationUnitsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool durationUnitsSpecified {
            get {
                return this.durationUnitsFieldSpecified;
            }
            set {
                this.durationUnitsFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long MinBodyPartitionDuration {
            get {
                return this.minBodyPartitionDurationField;
            }
            set {
                this.minBodyPartitionDurationField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinBodyPartitionDurationSpecified {
            get {
                return this.minBodyPartitionDurationFieldSpecified;
            }
            set {
                this.minBodyPartitionDurationFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long MaxBodyPartitionDuration {
            get {
                return this.maxBodyPartitionDurationField;
            }
            set {
                this.maxBodyPartitionDurationField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxBodyPartitionDurationSpecified {
            get {
                return this.maxBodyPartitionDurationFieldSpecified;
            }
            set {
                this.maxBodyPartitionDurationFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CheckLastBodyPartitionforDuration {
            get {
                return this.checkLastBodyPartitionforDurationField;
            }
            set {
                this.checkLastBodyPartitionforDurationField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckLastBodyPartitionforDurationSpecified {
            get {
                return this.checkLastBodyPartitionforDurationFieldSpecified;
            }
            set {
                this.checkLastBodyPartitionforDurationFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BodyPartitionCount {
            get {
                return this.bodyPartitionCountField;
            }
            set {
                this.bodyPartitionCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EqBodyPartitionDuration {
            get {
                return this.eqBodyPartitionDurationField;
            }
            set {
                this.eqBodyPartitionDurationField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float maxMuteDuration {
            get {
                return this.maxMuteDurationField;
            }
            set {
                this.maxMuteDurationField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxMuteDurationSpecified {
            get {
                return this.maxMuteDurationFieldSpecified;
            }
            set {
                this.maxMuteDurationFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string muteOnAnyChannel {
            get {
                return this.muteOnAnyChannelField;
            }
            set {
                this.muteOnAnyChannelField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool muteOnAnyChannelSpecified {
            get {
                return this.muteOnAnyChannelFieldSpecified;
            }
            set {
                this.muteOnAnyChannelFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string muteOnAllChannels {
            get {
                return this.muteOnAllChannelsField;
            }
            set {
                this.muteOnAllChannelsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool muteOnAllChannelsSpecified {
            get {
                return this.muteOnAllChannelsFieldSpecified;
            }
            set {
                this.muteOnAllChannelsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string muteOnSpecificChannels {
            get {
                return this.muteOnSpecificChannelsField;
            }
            set {
                this.muteOnSpecificChannelsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string muteOnSpecificStreams {
            get {
                return this.muteOnSpecificStreamsField;
            }
            set {
                this.muteOnSpecificStreamsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string videoBitDepth {
            get {
                return this.videoBitDepthField;
            }
            set {
                this.videoBitDepthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string entropyCodingMode {
            get {
                return this.entropyCodingModeField;
            }
            set {
                this.entropyCodingModeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool entropyCodingModeSpecified {
            get {
                return this.entropyCodingModeFieldSpecified;
            }
            set {
                this.entropyCodingModeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ColorGamutLegality1 {
            get {
                return this.colorGamutLegality1Field;
            }
            set {
                this.colorGamutLegality1Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ColorGamutLegality1Specified {
            get {
                return this.colorGamutLegality1FieldSpecified;
            }
            set {
                this.colorGamutLegality1FieldSpecified = value;
            }
        }
    }
}
