// Attributes whose values no code here names are typed string; their enums are not known.
namespace AuroraProfile.QCTests {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class Setup {
        
        private listVal[] listValField;
        
        private TestPreRoll testPreRollField;
        
        private TestPostRoll testPostRollField;
        
        private TestSpotCheck testSpotCheckField;
        
        private string testThresholdTypeField;
        
        private string testInfoUntilOccurencesField;
        
        private string testWarningUntilOccurencesField;
        
        private string testErrorUntilOccurencesField;
        
        private string testLimitReachedActionField;
        
        private string testBlackLevelField;
        
        private string testWhiteLevelField;

        private IgnoreSpecificErrors ignoreSpecificErrorsField;

        private Subtest[] subtestField;
        
        private int setupInstanceCountField;
        
        private bool setupInstanceCountFieldSpecified;
        
        private int setupInstanceNumberField;
        
        private bool setupInstanceNumberFieldSpecified;
        
        private float reqOutBErrField;
        
        private bool reqOutBErrFieldSpecified;
        
        private string actPicAreaOnlyField;
        
        private bool actPicAreaOnlyFieldSpecified;
        
        private string useOnlyChannelsField;
        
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
        
        private decimal monoAudioDetectionIntervalField;
        
        private bool monoAudioDetectionIntervalFieldSpecified;
        
        private int maxIFramesField;
        
        private bool maxIFramesFieldSpecified;
        
        private int maxGOPSizeField;
        
        private bool maxGOPSizeFieldSpecified;
        
        private long maxFreezeFramesField;
        
        private bool maxFreezeFramesFieldSpecified;
        
        private int maxFreezeFramesDurationUnitsField;
        
        private bool maxFreezeFramesDurationUnitsFieldSpecified;
        
        private long minColorbarPatternDurationField;
        
        private bool minColorbarPatternDurationFieldSpecified;
        
        private int minColorbarPatternDurationUnitsField;
        
        private bool minColorbarPatternDurationUnitsFieldSpecified;
        
        private int maxBlackFramesDurationUnitsField;
        
        private bool maxBlackFramesDurationUnitsFieldSpecified;
        
        private int blackFrameLevelToleranceField;
        
        private bool blackFrameLevelToleranceFieldSpecified;
        
        private int blackFrameIgnoreFailuresField;
        
        private bool blackFrameIgnoreFailuresFieldSpecified;
        
        private long maxFileSizeField;
        
        private bool maxFileSizeFieldSpecified;
        
        private decimal maxEdgePctField;
        
        private bool maxEdgePctFieldSpecified;
        
        private int maxConstantColorFramesField;
        
        private bool maxConstantColorFramesFieldSpecified;
        
        private int maxBlurPctField;
        
        private bool maxBlurPctFieldSpecified;
        
        private decimal maxBlockPctField;
        
        private bool maxBlockPctFieldSpecified;
        
        private float maxBlackLinePctField;
        
        private bool maxBlackLinePctFieldSpecified;
        
        private int maxBlackFramesField;
        
        private bool maxBlackFramesFieldSpecified;
        
        private int maxBFramesField;
        
        private bool maxBFramesFieldSpecified;
        
        private int maxAvgLKFSField;
        
        private bool maxAvgLKFSFieldSpecified;
        
        private long maxAudio_bpsField;
        
        private bool maxAudio_bpsFieldSpecified;
        
        private long maxAudioBitRate_bpsField;
        
        private bool maxAudioBitRate_bpsFieldSpecified;
        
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
        
        private string cpLumaChroma1Chroma2Field;
        
        private bool cpLumaChroma1Chroma2FieldSpecified;
        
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
        
        private int avgGOPSizeEqField;
        
        private bool avgGOPSizeEqFieldSpecified;
        
        private int avgGOPSizeMinField;
        
        private bool avgGOPSizeMinFieldSpecified;
        
        private int avgGOPSizeMaxField;
        
        private bool avgGOPSizeMaxFieldSpecified;
        
        private int avgAudioEq_bpsField;
        
        private bool avgAudioEq_bpsFieldSpecified;
        
        private int avgAudioMin_bpsField;
        
        private bool avgAudioMin_bpsFieldSpecified;
        
        private int avgAudioMax_bpsField;
        
        private bool avgAudioMax_bpsFieldSpecified;
        
        private string audioPIDField;
        
        private string aspectRatioField;
        
        private string activePicAspectRatioField;
        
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
        
        private long tolerance_bpsField;
        
        private bool tolerance_bpsFieldSpecified;
        
        private long tolerance_negative_bpsField;
        
        private bool tolerance_negative_bpsFieldSpecified;
        
        private decimal indvBitRateInterval_audField;
        
        private bool indvBitRateInterval_audFieldSpecified;
        
        private long tolerance_aud_bpsField;
        
        private bool tolerance_aud_bpsFieldSpecified;
        
        private long tolerance_aud_negative_bpsField;
        
        private bool tolerance_aud_negative_bpsFieldSpecified;
        
        private int minChromaField;
        
        private bool minChromaFieldSpecified;
        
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
        
        private float targetLUSpreadNegativeField;
        
        private bool targetLUSpreadNegativeFieldSpecified;
        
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
        
        private int consecutiveSamplesField;
        
        private bool consecutiveSamplesFieldSpecified;
        
        private float truePeakLevelField;
        
        private bool truePeakLevelFieldSpecified;
        
        private float truePeakLevel_013Field;
        
        private bool truePeakLevel_013FieldSpecified;
        
        private string truePeakChannelsField;

        private float lraField;

        private bool lraFieldSpecified;

        private float lra_minField;

        private bool lra_minFieldSpecified;

        private string audioSnapPercentageField;
        
        private string illegalWordField;
        
        private string channelOrderField;
        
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
        
        private string numberOfVideoTracksField;
        
        private string numberOfAudioTracksField;
        
        private string numberOfTextTracksField;
        
        private string numberOfTimeCodeTracksField;
        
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
        
        private float slateColorBarScopeValField;
        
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
        
        private float slateBlackFrameScopeValField;
        
        private bool slateBlackFrameScopeValFieldSpecified;
        
        private string slateBlackFrameScopeTypeField;
        
        private bool slateBlackFrameScopeTypeFieldSpecified;
        
        private string slateFreezeFrameValField;
        
        private string slateFreezeFrameTypeField;
        
        private bool slateFreezeFrameTypeFieldSpecified;
        
        private float slateFreezeFrameScopeValField;
        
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
        
        private float slateColorBarScopeVal2Field;
        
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
        
        private float slateBlackFrameScopeVal2Field;
        
        private bool slateBlackFrameScopeVal2FieldSpecified;
        
        private string slateBlackFrameScopeType2Field;
        
        private bool slateBlackFrameScopeType2FieldSpecified;
        
        private string slateFreezeFrameVal2Field;
        
        private string slateFreezeFrameType2Field;
        
        private bool slateFreezeFrameType2FieldSpecified;
        
        private float slateFreezeFrameScopeVal2Field;
        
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
        
        private string audioSampleRateField;
        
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
        
        private decimal windowSecondsField;
        
        private bool windowSecondsFieldSpecified;
        
        private decimal correlationThresholdField;
        
        private bool correlationThresholdFieldSpecified;
        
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
        
        private string audioSpecificationField;
        
        private bool audioSpecificationFieldSpecified;
        
        private string speech_thresholdField;
        
        private string autoFixOptionsField;
        
        private string serviceList_ForTestField;
        
        private string serviceType_ForTestField;
        
        private bool serviceType_ForTestFieldSpecified;
        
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
        
        private float minQualityScoreField;
        
        private bool minQualityScoreFieldSpecified;
        
        private int percentageforAlertField;
        
        private bool percentageforAlertFieldSpecified;
        
        private float pvqWithDurMinQualityScoreField;
        
        private bool pvqWithDurMinQualityScoreFieldSpecified;
        
        private int pvqWithDurPercentageforAlertField;
        
        private bool pvqWithDurPercentageforAlertFieldSpecified;
        
        private int pvqWithDurAveragedOverField;
        
        private bool pvqWithDurAveragedOverFieldSpecified;
        
        private string dumpPVQDataField;
        
        private bool dumpPVQDataFieldSpecified;
        
        private float beltaraMosClipThresholdScoreField;
        
        private bool beltaraMosClipThresholdScoreFieldSpecified;
        
        private float beltaraMosClipThresholdPercentageField;
        
        private bool beltaraMosClipThresholdPercentageFieldSpecified;
        
        private float beltaraMosDurationThresholdScoreField;
        
        private bool beltaraMosDurationThresholdScoreFieldSpecified;
        
        private float beltaraMosDurationThresholdScorePercentageField;
        
        private bool beltaraMosDurationThresholdScorePercentageFieldSpecified;
        
        private int beltaraMosDurationAveragedOverField;
        
        private bool beltaraMosDurationAveragedOverFieldSpecified;
        
        private string frameSamplingTypeField;
        
        private bool frameSamplingTypeFieldSpecified;
        
        private string framesToBeSampledField;
        
        private string dumpBeltaraMOSDataField;
        
        private bool dumpBeltaraMOSDataFieldSpecified;
        
        private int beltaraMosRegionOfInterestField;
        
        private bool beltaraMosRegionOfInterestFieldSpecified;
        
        private string hDRAreaLuminanceField;
        
        private int hDRAreaLuminanceUnitsField;
        
        private bool hDRAreaLuminanceUnitsFieldSpecified;
        
        private float hDRAreaThresholdPercentageField;
        
        private bool hDRAreaThresholdPercentageFieldSpecified;
        
        private string hDRAreaContinuousForField;
        
        private string hDRLimitThresholdBrightestField;
        
        private string hDRLimitLuminanceBrightestField;
        
        private string hDRLimitThresholdBrightestTopField;
        
        private string hDRLimitLuminanceBrightestTopField;
        
        private string hDRLimitThresholdDarkestField;
        
        private string hDRLimitLuminanceDarkestField;
        
        private int hDRLimitLuminanceUnitField;
        
        private bool hDRLimitLuminanceUnitFieldSpecified;
        
        private int colorRangeField;
        
        private bool colorRangeFieldSpecified;
        
        private string hDRLimitContinuesForField;
        
        private string useGamutStandardField;
        
        private bool useGamutStandardFieldSpecified;
        
        private string tapeHighSensitivityField;
        
        private bool tapeHighSensitivityFieldSpecified;
        
        private string cEA608CC1Field;
        
        private bool cEA608CC1FieldSpecified;
        
        private string cEA608CC2Field;
        
        private bool cEA608CC2FieldSpecified;
        
        private string cEA608CC3Field;
        
        private bool cEA608CC3FieldSpecified;
        
        private string cEA608CC4Field;
        
        private bool cEA608CC4FieldSpecified;
        
        private string cEA708Service1Field;
        
        private bool cEA708Service1FieldSpecified;
        
        private string cEA708Service2Field;
        
        private bool cEA708Service2FieldSpecified;
        
        private string cEA708Service3Field;
        
        private bool cEA708Service3FieldSpecified;
        
        private string cEA708Service4Field;
        
        private bool cEA708Service4FieldSpecified;
        
        private string cEA708Service5Field;
        
        private bool cEA708Service5FieldSpecified;
        
        private string cEA708Service6Field;
        
        private bool cEA708Service6FieldSpecified;
        
        private string tekmosDeinterlaceField;
        
        private bool tekmosDeinterlaceFieldSpecified;
        
        private string streamLengthForceDemuxField;
        
        private bool streamLengthForceDemuxFieldSpecified;
        
        private long minBodyPartitionDurationField;
        
        private bool minBodyPartitionDurationFieldSpecified;
        
        private long maxBodyPartitionDurationField;
        
        private bool maxBodyPartitionDurationFieldSpecified;
        
        private string checkLastBodyPartitionforDurationField;
        
        private bool checkLastBodyPartitionforDurationFieldSpecified;
        
        private string bodyPartitionCountField;
        
        private string eBPModeField;
        
        private bool eBPModeFieldSpecified;
        
        private float minimumEBPDistanceField;
        
        private bool minimumEBPDistanceFieldSpecified;
        
        private float maximumEBPDistanceField;
        
        private bool maximumEBPDistanceFieldSpecified;
        
        private int videoReferenceFramesField;
        
        private bool videoReferenceFramesFieldSpecified;
        
        private string aACAudioPCMTypeField;
        
        private string serviceTypeField;
        
        private bool serviceTypeFieldSpecified;
        
        private string audioByteOrderTypeField;
        
        private bool audioByteOrderTypeFieldSpecified;
        
        private string pid_vs_LangField;
        
        private string eqBodyPartitionDurationField;
        
        private decimal maxMuteDurationField;
        
        private bool maxMuteDurationFieldSpecified;
        
        private string muteOnSpecificChannelsField;
        
        private string videoBitDepthField;
        
        private string entropyCodingModeField;
        
        private bool entropyCodingModeFieldSpecified;
        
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
        
        private int activePictureSizeFrameWidthField;
        
        private bool activePictureSizeFrameWidthFieldSpecified;
        
        private int activePictureSizeFrameHeightField;
        
        private bool activePictureSizeFrameHeightFieldSpecified;
        
        private int activePictureSizeToleranceField;
        
        private bool activePictureSizeToleranceFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("listVal")]
        public listVal[] listVal {
            get {
                return this.listValField;
            }
            set {
                this.listValField = value;
            }
        }
        
        /// <remarks/>
        public TestPreRoll TestPreRoll {
            get {
                return this.testPreRollField;
            }
            set {
                this.testPreRollField = value;
            }
        }
        
        /// <remarks/>
        public TestPostRoll TestPostRoll {
            get {
                return this.testPostRollField;
            }
            set {
                this.testPostRollField = value;
            }
        }
        
        /// <remarks/>
        public TestSpotCheck TestSpotCheck {
            get {
                return this.testSpotCheckField;
            }
            set {
                this.testSpotCheckField = value;
            }
        }
        
        /// <remarks/>
        public string TestThresholdType {
            get {
                return this.testThresholdTypeField;
            }
            set {
                this.testThresholdTypeField = value;
            }
        }
        
        /// <remarks/>
        public string TestInfoUntilOccurences {
            get {
                return this.testInfoUntilOccurencesField;
            }
            set {
                this.testInfoUntilOccurencesField = value;
            }
        }
        
        /// <remarks/>
        public string TestWarningUntilOccurences {
            get {
                return this.testWarningUntilOccurencesField;
            }
            set {
                this.testWarningUntilOccurencesField = value;
            }
        }
        
        /// <remarks/>
        public string TestErrorUntilOccurences {
            get {
                return this.testErrorUntilOccurencesField;
            }
            set {
                this.testErrorUntilOccurencesField = value;
            }
        }
        
        /// <remarks/>
        public string TestLimitReachedAction {
            get {
                return this.testLimitReachedActionField;
            }
            set {
                this.testLimitReachedActionField = value;
            }
        }
        
        /// <remarks/>
        public string TestBlackLevel {
            get {
                return this.testBlackLevelField;
            }
            set {
                this.testBlackLevelField = value;
            }
        }
        
        /// <remarks/>
        public string TestWhiteLevel {
            get {
                return this.testWhiteLevelField;
            }
            set {
                this.testWhiteLevelField = value;
            }
        }

        public IgnoreSpecificErrors IgnoreSpecificErrors
        {
            get
            {
                return this.ignoreSpecificErrorsField;
            }
            set
            {
                this.ignoreSpecificErrorsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Subtest")]
        public Subtest[] Subtest {
            get {
                return this.subtestField;
            }
            set {
                this.subtestField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int SetupInstanceCount {
            get {
                return this.setupInstanceCountField;
            }
            set {
                this.setupInstanceCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SetupInstanceCountSpecified {
            get {
                return this.setupInstanceCountFieldSpecified;
            }
            set {
                this.setupInstanceCountFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int SetupInstanceNumber {
            get {
                return this.setupInstanceNumberField;
            }
            set {
                this.setupInstanceNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SetupInstanceNumberSpecified {
            get {
                return this.setupInstanceNumberFieldSpecified;
            }
            set {
                this.setupInstanceNumberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float reqOutBErr {
            get {
                return this.reqOutBErrField;
            }
            set {
                this.reqOutBErrField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool reqOutBErrSpecified {
            get {
                return this.reqOutBErrFieldSpecified;
            }
            set {
                this.reqOutBErrFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string actPicAreaOnly {
            get {
                return this.actPicAreaOnlyField;
            }
            set {
                this.actPicAreaOnlyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool actPicAreaOnlySpecified {
            get {
                return this.actPicAreaOnlyFieldSpecified;
            }
            set {
                this.actPicAreaOnlyFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string useOnlyChannels {
            get {
                return this.useOnlyChannelsField;
            }
            set {
                this.useOnlyChannelsField = value;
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
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool videoProfileSpecified {
            get {
                return this.videoProfileFieldSpecified;
            }
            set {
                this.videoProfileFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string videoPID {
            get {
                return this.videoPIDField;
            }
            set {
                this.videoPIDField = value;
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
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool videoLevelSpecified {
            get {
                return this.videoLevelFieldSpecified;
            }
            set {
                this.videoLevelFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string videoIsCBR {
            get {
                return this.videoIsCBRField;
            }
            set {
                this.videoIsCBRField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool videoIsCBRSpecified {
            get {
                return this.videoIsCBRFieldSpecified;
            }
            set {
                this.videoIsCBRFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int videoBufferSize {
            get {
                return this.videoBufferSizeField;
            }
            set {
                this.videoBufferSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool videoBufferSizeSpecified {
            get {
                return this.videoBufferSizeFieldSpecified;
            }
            set {
                this.videoBufferSizeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int vertBarWidth {
            get {
                return this.vertBarWidthField;
            }
            set {
                this.vertBarWidthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vertBarWidthSpecified {
            get {
                return this.vertBarWidthFieldSpecified;
            }
            set {
                this.vertBarWidthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int test4009vertBarWidth {
            get {
                return this.test4009vertBarWidthField;
            }
            set {
                this.test4009vertBarWidthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool test4009vertBarWidthSpecified {
            get {
                return this.test4009vertBarWidthFieldSpecified;
            }
            set {
                this.test4009vertBarWidthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int toneFreqHz {
            get {
                return this.toneFreqHzField;
            }
            set {
                this.toneFreqHzField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool toneFreqHzSpecified {
            get {
                return this.toneFreqHzFieldSpecified;
            }
            set {
                this.toneFreqHzFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int superWhitePct {
            get {
                return this.superWhitePctField;
            }
            set {
                this.superWhitePctField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool superWhitePctSpecified {
            get {
                return this.superWhitePctFieldSpecified;
            }
            set {
                this.superWhitePctFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int rangeLKFSdB {
            get {
                return this.rangeLKFSdBField;
            }
            set {
                this.rangeLKFSdBField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rangeLKFSdBSpecified {
            get {
                return this.rangeLKFSdBFieldSpecified;
            }
            set {
                this.rangeLKFSdBFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int qpDiff {
            get {
                return this.qpDiffField;
            }
            set {
                this.qpDiffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool qpDiffSpecified {
            get {
                return this.qpDiffFieldSpecified;
            }
            set {
                this.qpDiffFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string progressiveGOPStructure {
            get {
                return this.progressiveGOPStructureField;
            }
            set {
                this.progressiveGOPStructureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pmtPID {
            get {
                return this.pmtPIDField;
            }
            set {
                this.pmtPIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pixelAspectRatio {
            get {
                return this.pixelAspectRatioField;
            }
            set {
                this.pixelAspectRatioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string patPID {
            get {
                return this.patPIDField;
            }
            set {
                this.patPIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string @operator {
            get {
                return this.operatorField;
            }
            set {
                this.operatorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool operatorSpecified {
            get {
                return this.operatorFieldSpecified;
            }
            set {
                this.operatorFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string openGOP {
            get {
                return this.openGOPField;
            }
            set {
                this.openGOPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool openGOPSpecified {
            get {
                return this.openGOPFieldSpecified;
            }
            set {
                this.openGOPFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long minVideo_bps {
            get {
                return this.minVideo_bpsField;
            }
            set {
                this.minVideo_bpsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minVideo_bpsSpecified {
            get {
                return this.minVideo_bpsFieldSpecified;
            }
            set {
                this.minVideo_bpsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long minSum_bps {
            get {
                return this.minSum_bpsField;
            }
            set {
                this.minSum_bpsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minSum_bpsSpecified {
            get {
                return this.minSum_bpsFieldSpecified;
            }
            set {
                this.minSum_bpsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int minQP {
            get {
                return this.minQPField;
            }
            set {
                this.minQPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minQPSpecified {
            get {
                return this.minQPFieldSpecified;
            }
            set {
                this.minQPFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public SetupMinMaxEqual minMaxEqual {
            get {
                return this.minMaxEqualField;
            }
            set {
                this.minMaxEqualField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minMaxEqualSpecified {
            get {
                return this.minMaxEqualFieldSpecified;
            }
            set {
                this.minMaxEqualFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int minLuma {
            get {
                return this.minLumaField;
            }
            set {
                this.minLumaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minLumaSpecified {
            get {
                return this.minLumaFieldSpecified;
            }
            set {
                this.minLumaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int minGOPSize {
            get {
                return this.minGOPSizeField;
            }
            set {
                this.minGOPSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minGOPSizeSpecified {
            get {
                return this.minGOPSizeFieldSpecified;
            }
            set {
                this.minGOPSizeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float minFreqCenter {
            get {
                return this.minFreqCenterField;
            }
            set {
                this.minFreqCenterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minFreqCenterSpecified {
            get {
                return this.minFreqCenterFieldSpecified;
            }
            set {
                this.minFreqCenterFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float maxFreqCenter {
            get {
                return this.maxFreqCenterField;
            }
            set {
                this.maxFreqCenterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxFreqCenterSpecified {
            get {
                return this.maxFreqCenterFieldSpecified;
            }
            set {
                this.maxFreqCenterFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float minFreqLFE {
            get {
                return this.minFreqLFEField;
            }
            set {
                this.minFreqLFEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minFreqLFESpecified {
            get {
                return this.minFreqLFEFieldSpecified;
            }
            set {
                this.minFreqLFEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float maxFreqLFE {
            get {
                return this.maxFreqLFEField;
            }
            set {
                this.maxFreqLFEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxFreqLFESpecified {
            get {
                return this.maxFreqLFEFieldSpecified;
            }
            set {
                this.maxFreqLFEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long minFileSize {
            get {
                return this.minFileSizeField;
            }
            set {
                this.minFileSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minFileSizeSpecified {
            get {
                return this.minFileSizeFieldSpecified;
            }
            set {
                this.minFileSizeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long minAudio_bps {
            get {
                return this.minAudio_bpsField;
            }
            set {
                this.minAudio_bpsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minAudio_bpsSpecified {
            get {
                return this.minAudio_bpsFieldSpecified;
            }
            set {
                this.minAudio_bpsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PPM_type {
            get {
                return this.pPM_typeField;
            }
            set {
                this.pPM_typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PPM_typeSpecified {
            get {
                return this.pPM_typeFieldSpecified;
            }
            set {
                this.pPM_typeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float PPM_value {
            get {
                return this.pPM_valueField;
            }
            set {
                this.pPM_valueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PPM_valueSpecified {
            get {
                return this.pPM_valueFieldSpecified;
            }
            set {
                this.pPM_valueFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long maxVideo_bps {
            get {
                return this.maxVideo_bpsField;
            }
            set {
                this.maxVideo_bpsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxVideo_bpsSpecified {
            get {
                return this.maxVideo_bpsFieldSpecified;
            }
            set {
                this.maxVideo_bpsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long maxSum_bps {
            get {
                return this.maxSum_bpsField;
            }
            set {
                this.maxSum_bpsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxSum_bpsSpecified {
            get {
                return this.maxSum_bpsFieldSpecified;
            }
            set {
                this.maxSum_bpsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal maxSilentSeconds {
            get {
                return this.maxSilentSecondsField;
            }
            set {
                this.maxSilentSecondsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxSilentSecondsSpecified {
            get {
                return this.maxSilentSecondsFieldSpecified;
            }
            set {
                this.maxSilentSecondsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int silenceThresdB {
            get {
                return this.silenceThresdBField;
            }
            set {
                this.silenceThresdBField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool silenceThresdBSpecified {
            get {
                return this.silenceThresdBFieldSpecified;
            }
            set {
                this.silenceThresdBFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxSKIPFrames {
            get {
                return this.maxSKIPFramesField;
            }
            set {
                this.maxSKIPFramesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxSKIPFramesSpecified {
            get {
                return this.maxSKIPFramesFieldSpecified;
            }
            set {
                this.maxSKIPFramesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxQP {
            get {
                return this.maxQPField;
            }
            set {
                this.maxQPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxQPSpecified {
            get {
                return this.maxQPFieldSpecified;
            }
            set {
                this.maxQPFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal maxPct {
            get {
                return this.maxPctField;
            }
            set {
                this.maxPctField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxPctSpecified {
            get {
                return this.maxPctFieldSpecified;
            }
            set {
                this.maxPctFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxPFrames {
            get {
                return this.maxPFramesField;
            }
            set {
                this.maxPFramesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxPFramesSpecified {
            get {
                return this.maxPFramesFieldSpecified;
            }
            set {
                this.maxPFramesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxNumFrames {
            get {
                return this.maxNumFramesField;
            }
            set {
                this.maxNumFramesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxNumFramesSpecified {
            get {
                return this.maxNumFramesFieldSpecified;
            }
            set {
                this.maxNumFramesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxLumaLevel {
            get {
                return this.maxLumaLevelField;
            }
            set {
                this.maxLumaLevelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxLumaLevelSpecified {
            get {
                return this.maxLumaLevelFieldSpecified;
            }
            set {
                this.maxLumaLevelFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxLuma {
            get {
                return this.maxLumaField;
            }
            set {
                this.maxLumaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxLumaSpecified {
            get {
                return this.maxLumaFieldSpecified;
            }
            set {
                this.maxLumaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float maxInstantdB {
            get {
                return this.maxInstantdBField;
            }
            set {
                this.maxInstantdBField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxInstantdBSpecified {
            get {
                return this.maxInstantdBFieldSpecified;
            }
            set {
                this.maxInstantdBFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int minInstantdB {
            get {
                return this.minInstantdBField;
            }
            set {
                this.minInstantdBField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minInstantdBSpecified {
            get {
                return this.minInstantdBFieldSpecified;
            }
            set {
                this.minInstantdBFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal audioLoudnessInterval {
            get {
                return this.audioLoudnessIntervalField;
            }
            set {
                this.audioLoudnessIntervalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool audioLoudnessIntervalSpecified {
            get {
                return this.audioLoudnessIntervalFieldSpecified;
            }
            set {
                this.audioLoudnessIntervalFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal monoAudioDetectionInterval {
            get {
                return this.monoAudioDetectionIntervalField;
            }
            set {
                this.monoAudioDetectionIntervalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool monoAudioDetectionIntervalSpecified {
            get {
                return this.monoAudioDetectionIntervalFieldSpecified;
            }
            set {
                this.monoAudioDetectionIntervalFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxIFrames {
            get {
                return this.maxIFramesField;
            }
            set {
                this.maxIFramesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxIFramesSpecified {
            get {
                return this.maxIFramesFieldSpecified;
            }
            set {
                this.maxIFramesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxGOPSize {
            get {
                return this.maxGOPSizeField;
            }
            set {
                this.maxGOPSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxGOPSizeSpecified {
            get {
                return this.maxGOPSizeFieldSpecified;
            }
            set {
                this.maxGOPSizeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long maxFreezeFrames {
            get {
                return this.maxFreezeFramesField;
            }
            set {
                this.maxFreezeFramesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxFreezeFramesSpecified {
            get {
                return this.maxFreezeFramesFieldSpecified;
            }
            set {
                this.maxFreezeFramesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxFreezeFramesDurationUnits {
            get {
                return this.maxFreezeFramesDurationUnitsField;
            }
            set {
                this.maxFreezeFramesDurationUnitsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxFreezeFramesDurationUnitsSpecified {
            get {
                return this.maxFreezeFramesDurationUnitsFieldSpecified;
            }
            set {
                this.maxFreezeFramesDurationUnitsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long minColorbarPatternDuration {
            get {
                return this.minColorbarPatternDurationField;
            }
            set {
                this.minColorbarPatternDurationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minColorbarPatternDurationSpecified {
            get {
                return this.minColorbarPatternDurationFieldSpecified;
            }
            set {
                this.minColorbarPatternDurationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int minColorbarPatternDurationUnits {
            get {
                return this.minColorbarPatternDurationUnitsField;
            }
            set {
                this.minColorbarPatternDurationUnitsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minColorbarPatternDurationUnitsSpecified {
            get {
                return this.minColorbarPatternDurationUnitsFieldSpecified;
            }
            set {
                this.minColorbarPatternDurationUnitsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxBlackFramesDurationUnits {
            get {
                return this.maxBlackFramesDurationUnitsField;
            }
            set {
                this.maxBlackFramesDurationUnitsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxBlackFramesDurationUnitsSpecified {
            get {
                return this.maxBlackFramesDurationUnitsFieldSpecified;
            }
            set {
                this.maxBlackFramesDurationUnitsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int blackFrameLevelTolerance {
            get {
                return this.blackFrameLevelToleranceField;
            }
            set {
                this.blackFrameLevelToleranceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool blackFrameLevelToleranceSpecified {
            get {
                return this.blackFrameLevelToleranceFieldSpecified;
            }
            set {
                this.blackFrameLevelToleranceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int blackFrameIgnoreFailures {
            get {
                return this.blackFrameIgnoreFailuresField;
            }
            set {
                this.blackFrameIgnoreFailuresField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool blackFrameIgnoreFailuresSpecified {
            get {
                return this.blackFrameIgnoreFailuresFieldSpecified;
            }
            set {
                this.blackFrameIgnoreFailuresFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long maxFileSize {
            get {
                return this.maxFileSizeField;
            }
            set {
                this.maxFileSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxFileSizeSpecified {
            get {
                return this.maxFileSizeFieldSpecified;
            }
            set {
                this.maxFileSizeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal maxEdgePct {
            get {
                return this.maxEdgePctField;
            }
            set {
                this.maxEdgePctField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxEdgePctSpecified {
            get {
                return this.maxEdgePctFieldSpecified;
            }
            set {
                this.maxEdgePctFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxConstantColorFrames {
            get {
                return this.maxConstantColorFramesField;
            }
            set {
                this.maxConstantColorFramesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxConstantColorFramesSpecified {
            get {
                return this.maxConstantColorFramesFieldSpecified;
            }
            set {
                this.maxConstantColorFramesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxBlurPct {
            get {
                return this.maxBlurPctField;
            }
            set {
                this.maxBlurPctField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxBlurPctSpecified {
            get {
                return this.maxBlurPctFieldSpecified;
            }
            set {
                this.maxBlurPctFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal maxBlockPct {
            get {
                return this.maxBlockPctField;
            }
            set {
                this.maxBlockPctField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxBlockPctSpecified {
            get {
                return this.maxBlockPctFieldSpecified;
            }
            set {
                this.maxBlockPctFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float maxBlackLinePct {
            get {
                return this.maxBlackLinePctField;
            }
            set {
                this.maxBlackLinePctField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxBlackLinePctSpecified {
            get {
                return this.maxBlackLinePctFieldSpecified;
            }
            set {
                this.maxBlackLinePctFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxBlackFrames {
            get {
                return this.maxBlackFramesField;
            }
            set {
                this.maxBlackFramesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxBlackFramesSpecified {
            get {
                return this.maxBlackFramesFieldSpecified;
            }
            set {
                this.maxBlackFramesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxBFrames {
            get {
                return this.maxBFramesField;
            }
            set {
                this.maxBFramesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxBFramesSpecified {
            get {
                return this.maxBFramesFieldSpecified;
            }
            set {
                this.maxBFramesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxAvgLKFS {
            get {
                return this.maxAvgLKFSField;
            }
            set {
                this.maxAvgLKFSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxAvgLKFSSpecified {
            get {
                return this.maxAvgLKFSFieldSpecified;
            }
            set {
                this.maxAvgLKFSFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long maxAudio_bps {
            get {
                return this.maxAudio_bpsField;
            }
            set {
                this.maxAudio_bpsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxAudio_bpsSpecified {
            get {
                return this.maxAudio_bpsFieldSpecified;
            }
            set {
                this.maxAudio_bpsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long maxAudioBitRate_bps {
            get {
                return this.maxAudioBitRate_bpsField;
            }
            set {
                this.maxAudioBitRate_bpsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxAudioBitRate_bpsSpecified {
            get {
                return this.maxAudioBitRate_bpsFieldSpecified;
            }
            set {
                this.maxAudioBitRate_bpsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int lumaWhite {
            get {
                return this.lumaWhiteField;
            }
            set {
                this.lumaWhiteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lumaWhiteSpecified {
            get {
                return this.lumaWhiteFieldSpecified;
            }
            set {
                this.lumaWhiteFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int lumaBlack {
            get {
                return this.lumaBlackField;
            }
            set {
                this.lumaBlackField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lumaBlackSpecified {
            get {
                return this.lumaBlackFieldSpecified;
            }
            set {
                this.lumaBlackFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string interlacedMode {
            get {
                return this.interlacedModeField;
            }
            set {
                this.interlacedModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool interlacedModeSpecified {
            get {
                return this.interlacedModeFieldSpecified;
            }
            set {
                this.interlacedModeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string interlacedGOPStructure {
            get {
                return this.interlacedGOPStructureField;
            }
            set {
                this.interlacedGOPStructureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int horzBarWidth {
            get {
                return this.horzBarWidthField;
            }
            set {
                this.horzBarWidthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool horzBarWidthSpecified {
            get {
                return this.horzBarWidthFieldSpecified;
            }
            set {
                this.horzBarWidthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int test4009horzBarWidth {
            get {
                return this.test4009horzBarWidthField;
            }
            set {
                this.test4009horzBarWidthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool test4009horzBarWidthSpecified {
            get {
                return this.test4009horzBarWidthFieldSpecified;
            }
            set {
                this.test4009horzBarWidthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string blkbarAspectRatio {
            get {
                return this.blkbarAspectRatioField;
            }
            set {
                this.blkbarAspectRatioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string activePictureWidth {
            get {
                return this.activePictureWidthField;
            }
            set {
                this.activePictureWidthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string activePictureHeight {
            get {
                return this.activePictureHeightField;
            }
            set {
                this.activePictureHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string activePictureHorzSize {
            get {
                return this.activePictureHorzSizeField;
            }
            set {
                this.activePictureHorzSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string activePictureVertSize {
            get {
                return this.activePictureVertSizeField;
            }
            set {
                this.activePictureVertSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string frameWidth {
            get {
                return this.frameWidthField;
            }
            set {
                this.frameWidthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string frameVertSize {
            get {
                return this.frameVertSizeField;
            }
            set {
                this.frameVertSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string frameType {
            get {
                return this.frameTypeField;
            }
            set {
                this.frameTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool frameTypeSpecified {
            get {
                return this.frameTypeFieldSpecified;
            }
            set {
                this.frameTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string KDG {
            get {
                return this.kDGField;
            }
            set {
                this.kDGField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KDGSpecified {
            get {
                return this.kDGFieldSpecified;
            }
            set {
                this.kDGFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string frameRate {
            get {
                return this.frameRateField;
            }
            set {
                this.frameRateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string frameHorzSize {
            get {
                return this.frameHorzSizeField;
            }
            set {
                this.frameHorzSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string frameHeight {
            get {
                return this.frameHeightField;
            }
            set {
                this.frameHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal crushedBlackPct {
            get {
                return this.crushedBlackPctField;
            }
            set {
                this.crushedBlackPctField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool crushedBlackPctSpecified {
            get {
                return this.crushedBlackPctFieldSpecified;
            }
            set {
                this.crushedBlackPctFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int cpLuma {
            get {
                return this.cpLumaField;
            }
            set {
                this.cpLumaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cpLumaSpecified {
            get {
                return this.cpLumaFieldSpecified;
            }
            set {
                this.cpLumaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal maxBlockLevel2Pct {
            get {
                return this.maxBlockLevel2PctField;
            }
            set {
                this.maxBlockLevel2PctField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxBlockLevel2PctSpecified {
            get {
                return this.maxBlockLevel2PctFieldSpecified;
            }
            set {
                this.maxBlockLevel2PctFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numBlocksTouching {
            get {
                return this.numBlocksTouchingField;
            }
            set {
                this.numBlocksTouchingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numBlocksTouchingSpecified {
            get {
                return this.numBlocksTouchingFieldSpecified;
            }
            set {
                this.numBlocksTouchingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxBlockLevel1ConsecutiveFrames {
            get {
                return this.maxBlockLevel1ConsecutiveFramesField;
            }
            set {
                this.maxBlockLevel1ConsecutiveFramesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxBlockLevel1ConsecutiveFramesSpecified {
            get {
                return this.maxBlockLevel1ConsecutiveFramesFieldSpecified;
            }
            set {
                this.maxBlockLevel1ConsecutiveFramesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxBlockLevel2ConsecutiveFrames {
            get {
                return this.maxBlockLevel2ConsecutiveFramesField;
            }
            set {
                this.maxBlockLevel2ConsecutiveFramesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxBlockLevel2ConsecutiveFramesSpecified {
            get {
                return this.maxBlockLevel2ConsecutiveFramesFieldSpecified;
            }
            set {
                this.maxBlockLevel2ConsecutiveFramesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long safeTitleHeight {
            get {
                return this.safeTitleHeightField;
            }
            set {
                this.safeTitleHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool safeTitleHeightSpecified {
            get {
                return this.safeTitleHeightFieldSpecified;
            }
            set {
                this.safeTitleHeightFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long safeTitleWidth {
            get {
                return this.safeTitleWidthField;
            }
            set {
                this.safeTitleWidthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool safeTitleWidthSpecified {
            get {
                return this.safeTitleWidthFieldSpecified;
            }
            set {
                this.safeTitleWidthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int cpChroma2 {
            get {
                return this.cpChroma2Field;
            }
            set {
                this.cpChroma2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cpChroma2Specified {
            get {
                return this.cpChroma2FieldSpecified;
            }
            set {
                this.cpChroma2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int cpChroma1 {
            get {
                return this.cpChroma1Field;
            }
            set {
                this.cpChroma1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cpChroma1Specified {
            get {
                return this.cpChroma1FieldSpecified;
            }
            set {
                this.cpChroma1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string cpLumaChroma1Chroma2 {
            get {
                return this.cpLumaChroma1Chroma2Field;
            }
            set {
                this.cpLumaChroma1Chroma2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cpLumaChroma1Chroma2Specified {
            get {
                return this.cpLumaChroma1Chroma2FieldSpecified;
            }
            set {
                this.cpLumaChroma1Chroma2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal clippedLumaPct {
            get {
                return this.clippedLumaPctField;
            }
            set {
                this.clippedLumaPctField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool clippedLumaPctSpecified {
            get {
                return this.clippedLumaPctFieldSpecified;
            }
            set {
                this.clippedLumaPctFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string cadence {
            get {
                return this.cadenceField;
            }
            set {
                this.cadenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long avgVideoEq_bps {
            get {
                return this.avgVideoEq_bpsField;
            }
            set {
                this.avgVideoEq_bpsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgVideoEq_bpsSpecified {
            get {
                return this.avgVideoEq_bpsFieldSpecified;
            }
            set {
                this.avgVideoEq_bpsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long avgVideoMin_bps {
            get {
                return this.avgVideoMin_bpsField;
            }
            set {
                this.avgVideoMin_bpsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgVideoMin_bpsSpecified {
            get {
                return this.avgVideoMin_bpsFieldSpecified;
            }
            set {
                this.avgVideoMin_bpsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long avgVideoMax_bps {
            get {
                return this.avgVideoMax_bpsField;
            }
            set {
                this.avgVideoMax_bpsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgVideoMax_bpsSpecified {
            get {
                return this.avgVideoMax_bpsFieldSpecified;
            }
            set {
                this.avgVideoMax_bpsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long avgSumEq_bps {
            get {
                return this.avgSumEq_bpsField;
            }
            set {
                this.avgSumEq_bpsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgSumEq_bpsSpecified {
            get {
                return this.avgSumEq_bpsFieldSpecified;
            }
            set {
                this.avgSumEq_bpsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long avgSumMin_bps {
            get {
                return this.avgSumMin_bpsField;
            }
            set {
                this.avgSumMin_bpsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgSumMin_bpsSpecified {
            get {
                return this.avgSumMin_bpsFieldSpecified;
            }
            set {
                this.avgSumMin_bpsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long avgSumMax_bps {
            get {
                return this.avgSumMax_bpsField;
            }
            set {
                this.avgSumMax_bpsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgSumMax_bpsSpecified {
            get {
                return this.avgSumMax_bpsFieldSpecified;
            }
            set {
                this.avgSumMax_bpsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int avgQPEq {
            get {
                return this.avgQPEqField;
            }
            set {
                this.avgQPEqField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgQPEqSpecified {
            get {
                return this.avgQPEqFieldSpecified;
            }
            set {
                this.avgQPEqFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int avgQPMax {
            get {
                return this.avgQPMaxField;
            }
            set {
                this.avgQPMaxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgQPMaxSpecified {
            get {
                return this.avgQPMaxFieldSpecified;
            }
            set {
                this.avgQPMaxFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int avgQPMin {
            get {
                return this.avgQPMinField;
            }
            set {
                this.avgQPMinField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgQPMinSpecified {
            get {
                return this.avgQPMinFieldSpecified;
            }
            set {
                this.avgQPMinFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int avgGOPSizeEq {
            get {
                return this.avgGOPSizeEqField;
            }
            set {
                this.avgGOPSizeEqField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgGOPSizeEqSpecified {
            get {
                return this.avgGOPSizeEqFieldSpecified;
            }
            set {
                this.avgGOPSizeEqFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int avgGOPSizeMin {
            get {
                return this.avgGOPSizeMinField;
            }
            set {
                this.avgGOPSizeMinField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgGOPSizeMinSpecified {
            get {
                return this.avgGOPSizeMinFieldSpecified;
            }
            set {
                this.avgGOPSizeMinFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int avgGOPSizeMax {
            get {
                return this.avgGOPSizeMaxField;
            }
            set {
                this.avgGOPSizeMaxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgGOPSizeMaxSpecified {
            get {
                return this.avgGOPSizeMaxFieldSpecified;
            }
            set {
                this.avgGOPSizeMaxFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int avgAudioEq_bps {
            get {
                return this.avgAudioEq_bpsField;
            }
            set {
                this.avgAudioEq_bpsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgAudioEq_bpsSpecified {
            get {
                return this.avgAudioEq_bpsFieldSpecified;
            }
            set {
                this.avgAudioEq_bpsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int avgAudioMin_bps {
            get {
                return this.avgAudioMin_bpsField;
            }
            set {
                this.avgAudioMin_bpsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgAudioMin_bpsSpecified {
            get {
                return this.avgAudioMin_bpsFieldSpecified;
            }
            set {
                this.avgAudioMin_bpsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int avgAudioMax_bps {
            get {
                return this.avgAudioMax_bpsField;
            }
            set {
                this.avgAudioMax_bpsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgAudioMax_bpsSpecified {
            get {
                return this.avgAudioMax_bpsFieldSpecified;
            }
            set {
                this.avgAudioMax_bpsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string audioPID {
            get {
                return this.audioPIDField;
            }
            set {
                this.audioPIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string aspectRatio {
            get {
                return this.aspectRatioField;
            }
            set {
                this.aspectRatioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string activePicAspectRatio {
            get {
                return this.activePicAspectRatioField;
            }
            set {
                this.activePicAspectRatioField = value;
            }
        }
        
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
        public int HRS {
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
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal indvBitRateInterval {
            get {
                return this.indvBitRateIntervalField;
            }
            set {
                this.indvBitRateIntervalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool indvBitRateIntervalSpecified {
            get {
                return this.indvBitRateIntervalFieldSpecified;
            }
            set {
                this.indvBitRateIntervalFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long tolerance_bps {
            get {
                return this.tolerance_bpsField;
            }
            set {
                this.tolerance_bpsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tolerance_bpsSpecified {
            get {
                return this.tolerance_bpsFieldSpecified;
            }
            set {
                this.tolerance_bpsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long tolerance_negative_bps {
            get {
                return this.tolerance_negative_bpsField;
            }
            set {
                this.tolerance_negative_bpsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tolerance_negative_bpsSpecified {
            get {
                return this.tolerance_negative_bpsFieldSpecified;
            }
            set {
                this.tolerance_negative_bpsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal indvBitRateInterval_aud {
            get {
                return this.indvBitRateInterval_audField;
            }
            set {
                this.indvBitRateInterval_audField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool indvBitRateInterval_audSpecified {
            get {
                return this.indvBitRateInterval_audFieldSpecified;
            }
            set {
                this.indvBitRateInterval_audFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long tolerance_aud_bps {
            get {
                return this.tolerance_aud_bpsField;
            }
            set {
                this.tolerance_aud_bpsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tolerance_aud_bpsSpecified {
            get {
                return this.tolerance_aud_bpsFieldSpecified;
            }
            set {
                this.tolerance_aud_bpsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long tolerance_aud_negative_bps {
            get {
                return this.tolerance_aud_negative_bpsField;
            }
            set {
                this.tolerance_aud_negative_bpsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tolerance_aud_negative_bpsSpecified {
            get {
                return this.tolerance_aud_negative_bpsFieldSpecified;
            }
            set {
                this.tolerance_aud_negative_bpsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int minChroma {
            get {
                return this.minChromaField;
            }
            set {
                this.minChromaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minChromaSpecified {
            get {
                return this.minChromaFieldSpecified;
            }
            set {
                this.minChromaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal toneIntervalSeconds {
            get {
                return this.toneIntervalSecondsField;
            }
            set {
                this.toneIntervalSecondsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool toneIntervalSecondsSpecified {
            get {
                return this.toneIntervalSecondsFieldSpecified;
            }
            set {
                this.toneIntervalSecondsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string toneTargetFreqs {
            get {
                return this.toneTargetFreqsField;
            }
            set {
                this.toneTargetFreqsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long min {
            get {
                return this.minField;
            }
            set {
                this.minField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minSpecified {
            get {
                return this.minFieldSpecified;
            }
            set {
                this.minFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long max {
            get {
                return this.maxField;
            }
            set {
                this.maxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxSpecified {
            get {
                return this.maxFieldSpecified;
            }
            set {
                this.maxFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long eq {
            get {
                return this.eqField;
            }
            set {
                this.eqField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool eqSpecified {
            get {
                return this.eqFieldSpecified;
            }
            set {
                this.eqFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string spread {
            get {
                return this.spreadField;
            }
            set {
                this.spreadField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string timeMax {
            get {
                return this.timeMaxField;
            }
            set {
                this.timeMaxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string timeMin {
            get {
                return this.timeMinField;
            }
            set {
                this.timeMinField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string timeEq {
            get {
                return this.timeEqField;
            }
            set {
                this.timeEqField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numChannelsMax {
            get {
                return this.numChannelsMaxField;
            }
            set {
                this.numChannelsMaxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numChannelsMaxSpecified {
            get {
                return this.numChannelsMaxFieldSpecified;
            }
            set {
                this.numChannelsMaxFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numChannelsMin {
            get {
                return this.numChannelsMinField;
            }
            set {
                this.numChannelsMinField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numChannelsMinSpecified {
            get {
                return this.numChannelsMinFieldSpecified;
            }
            set {
                this.numChannelsMinFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string numChannelsEq {
            get {
                return this.numChannelsEqField;
            }
            set {
                this.numChannelsEqField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte dialnormMax {
            get {
                return this.dialnormMaxField;
            }
            set {
                this.dialnormMaxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dialnormMaxSpecified {
            get {
                return this.dialnormMaxFieldSpecified;
            }
            set {
                this.dialnormMaxFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte dialnormMin {
            get {
                return this.dialnormMinField;
            }
            set {
                this.dialnormMinField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dialnormMinSpecified {
            get {
                return this.dialnormMinFieldSpecified;
            }
            set {
                this.dialnormMinFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte dialnormEq {
            get {
                return this.dialnormEqField;
            }
            set {
                this.dialnormEqField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dialnormEqSpecified {
            get {
                return this.dialnormEqFieldSpecified;
            }
            set {
                this.dialnormEqFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float dynrngMax {
            get {
                return this.dynrngMaxField;
            }
            set {
                this.dynrngMaxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dynrngMaxSpecified {
            get {
                return this.dynrngMaxFieldSpecified;
            }
            set {
                this.dynrngMaxFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float dynrngMin {
            get {
                return this.dynrngMinField;
            }
            set {
                this.dynrngMinField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dynrngMinSpecified {
            get {
                return this.dynrngMinFieldSpecified;
            }
            set {
                this.dynrngMinFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float dynrngEq {
            get {
                return this.dynrngEqField;
            }
            set {
                this.dynrngEqField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dynrngEqSpecified {
            get {
                return this.dynrngEqFieldSpecified;
            }
            set {
                this.dynrngEqFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float targetLU {
            get {
                return this.targetLUField;
            }
            set {
                this.targetLUField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool targetLUSpecified {
            get {
                return this.targetLUFieldSpecified;
            }
            set {
                this.targetLUFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float targetLUSpread {
            get {
                return this.targetLUSpreadField;
            }
            set {
                this.targetLUSpreadField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool targetLUSpreadSpecified {
            get {
                return this.targetLUSpreadFieldSpecified;
            }
            set {
                this.targetLUSpreadFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float targetLUSpreadNegative {
            get {
                return this.targetLUSpreadNegativeField;
            }
            set {
                this.targetLUSpreadNegativeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool targetLUSpreadNegativeSpecified {
            get {
                return this.targetLUSpreadNegativeFieldSpecified;
            }
            set {
                this.targetLUSpreadNegativeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int gate_range {
            get {
                return this.gate_rangeField;
            }
            set {
                this.gate_rangeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool gate_rangeSpecified {
            get {
                return this.gate_rangeFieldSpecified;
            }
            set {
                this.gate_rangeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int window {
            get {
                return this.windowField;
            }
            set {
                this.windowField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool windowSpecified {
            get {
                return this.windowFieldSpecified;
            }
            set {
                this.windowFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int truePeak {
            get {
                return this.truePeakField;
            }
            set {
                this.truePeakField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool truePeakSpecified {
            get {
                return this.truePeakFieldSpecified;
            }
            set {
                this.truePeakFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string mavalue {
            get {
                return this.mavalueField;
            }
            set {
                this.mavalueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float dynRange {
            get {
                return this.dynRangeField;
            }
            set {
                this.dynRangeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dynRangeSpecified {
            get {
                return this.dynRangeFieldSpecified;
            }
            set {
                this.dynRangeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float dynRange_max {
            get {
                return this.dynRange_maxField;
            }
            set {
                this.dynRange_maxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dynRange_maxSpecified {
            get {
                return this.dynRange_maxFieldSpecified;
            }
            set {
                this.dynRange_maxFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int imnaighborval {
            get {
                return this.imnaighborvalField;
            }
            set {
                this.imnaighborvalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool imnaighborvalSpecified {
            get {
                return this.imnaighborvalFieldSpecified;
            }
            set {
                this.imnaighborvalFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int samplesheldconcur {
            get {
                return this.samplesheldconcurField;
            }
            set {
                this.samplesheldconcurField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool samplesheldconcurSpecified {
            get {
                return this.samplesheldconcurFieldSpecified;
            }
            set {
                this.samplesheldconcurFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int consecutiveSamples {
            get {
                return this.consecutiveSamplesField;
            }
            set {
                this.consecutiveSamplesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool consecutiveSamplesSpecified {
            get {
                return this.consecutiveSamplesFieldSpecified;
            }
            set {
                this.consecutiveSamplesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float truePeakLevel {
            get {
                return this.truePeakLevelField;
            }
            set {
                this.truePeakLevelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool truePeakLevelSpecified {
            get {
                return this.truePeakLevelFieldSpecified;
            }
            set {
                this.truePeakLevelFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float truePeakLevel_013 {
            get {
                return this.truePeakLevel_013Field;
            }
            set {
                this.truePeakLevel_013Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool truePeakLevel_013Specified {
            get {
                return this.truePeakLevel_013FieldSpecified;
            }
            set {
                this.truePeakLevel_013FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string truePeakChannels {
            get {
                return this.truePeakChannelsField;
            }
            set {
                this.truePeakChannelsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float lra {
            get {
                return this.lraField;
            }
            set {
                this.lraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lraSpecified {
            get {
                return this.lraFieldSpecified;
            }
            set {
                this.lraFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float lra_min {
            get {
                return this.lra_minField;
            }
            set {
                this.lra_minField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lra_minSpecified {
            get {
                return this.lra_minFieldSpecified;
            }
            set {
                this.lra_minFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string audioSnapPercentage {
            get {
                return this.audioSnapPercentageField;
            }
            set {
                this.audioSnapPercentageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string illegalWord {
            get {
                return this.illegalWordField;
            }
            set {
                this.illegalWordField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string channelOrder {
            get {
                return this.channelOrderField;
            }
            set {
                this.channelOrderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string audioBitDepth {
            get {
                return this.audioBitDepthField;
            }
            set {
                this.audioBitDepthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pillarBoxFrequency {
            get {
                return this.pillarBoxFrequencyField;
            }
            set {
                this.pillarBoxFrequencyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pillarBoxFrequencySpecified {
            get {
                return this.pillarBoxFrequencyFieldSpecified;
            }
            set {
                this.pillarBoxFrequencyFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pillarBoxFrequencyNegative {
            get {
                return this.pillarBoxFrequencyNegativeField;
            }
            set {
                this.pillarBoxFrequencyNegativeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pillarBoxFrequencyNegativeSpecified {
            get {
                return this.pillarBoxFrequencyNegativeFieldSpecified;
            }
            set {
                this.pillarBoxFrequencyNegativeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string letterBoxFrequency {
            get {
                return this.letterBoxFrequencyField;
            }
            set {
                this.letterBoxFrequencyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool letterBoxFrequencySpecified {
            get {
                return this.letterBoxFrequencyFieldSpecified;
            }
            set {
                this.letterBoxFrequencyFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string letterBoxFrequencyNegative {
            get {
                return this.letterBoxFrequencyNegativeField;
            }
            set {
                this.letterBoxFrequencyNegativeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool letterBoxFrequencyNegativeSpecified {
            get {
                return this.letterBoxFrequencyNegativeFieldSpecified;
            }
            set {
                this.letterBoxFrequencyNegativeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int pillarBoxFrequencyCount {
            get {
                return this.pillarBoxFrequencyCountField;
            }
            set {
                this.pillarBoxFrequencyCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pillarBoxFrequencyCountSpecified {
            get {
                return this.pillarBoxFrequencyCountFieldSpecified;
            }
            set {
                this.pillarBoxFrequencyCountFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int pillarBoxFrequencyCountNegative {
            get {
                return this.pillarBoxFrequencyCountNegativeField;
            }
            set {
                this.pillarBoxFrequencyCountNegativeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pillarBoxFrequencyCountNegativeSpecified {
            get {
                return this.pillarBoxFrequencyCountNegativeFieldSpecified;
            }
            set {
                this.pillarBoxFrequencyCountNegativeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int letterBoxFrequencyCount {
            get {
                return this.letterBoxFrequencyCountField;
            }
            set {
                this.letterBoxFrequencyCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool letterBoxFrequencyCountSpecified {
            get {
                return this.letterBoxFrequencyCountFieldSpecified;
            }
            set {
                this.letterBoxFrequencyCountFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int letterBoxFrequencyCountNegative {
            get {
                return this.letterBoxFrequencyCountNegativeField;
            }
            set {
                this.letterBoxFrequencyCountNegativeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool letterBoxFrequencyCountNegativeSpecified {
            get {
                return this.letterBoxFrequencyCountNegativeFieldSpecified;
            }
            set {
                this.letterBoxFrequencyCountNegativeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string hardingGuidelineStandard {
            get {
                return this.hardingGuidelineStandardField;
            }
            set {
                this.hardingGuidelineStandardField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hardingGuidelineStandardSpecified {
            get {
                return this.hardingGuidelineStandardFieldSpecified;
            }
            set {
                this.hardingGuidelineStandardFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string numberOfVideoTracks {
            get {
                return this.numberOfVideoTracksField;
            }
            set {
                this.numberOfVideoTracksField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string numberOfAudioTracks {
            get {
                return this.numberOfAudioTracksField;
            }
            set {
                this.numberOfAudioTracksField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string numberOfTextTracks {
            get {
                return this.numberOfTextTracksField;
            }
            set {
                this.numberOfTextTracksField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string numberOfTimeCodeTracks {
            get {
                return this.numberOfTimeCodeTracksField;
            }
            set {
                this.numberOfTimeCodeTracksField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int quantizationBlocking {
            get {
                return this.quantizationBlockingField;
            }
            set {
                this.quantizationBlockingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool quantizationBlockingSpecified {
            get {
                return this.quantizationBlockingFieldSpecified;
            }
            set {
                this.quantizationBlockingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxConsecutiveFrames4007 {
            get {
                return this.maxConsecutiveFrames4007Field;
            }
            set {
                this.maxConsecutiveFrames4007Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxConsecutiveFrames4007Specified {
            get {
                return this.maxConsecutiveFrames4007FieldSpecified;
            }
            set {
                this.maxConsecutiveFrames4007FieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FieldOrder
        {
            get
            {
                return this.fieldOrderField;
            }
            set
            {
                this.fieldOrderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FieldOrderSpecified
        {
            get
            {
                return this.fieldOrderFieldSpecified;
            }
            set
            {
                this.fieldOrderFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int FilePercentage
        {
            get
            {
                return this.filePercentageField;
            }
            set
            {
                this.filePercentageField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FilePercentageSpecified
        {
            get
            {
                return this.filePercentageFieldSpecified;
            }
            set
            {
                this.filePercentageFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateColorBarVal {
            get {
                return this.slateColorBarValField;
            }
            set {
                this.slateColorBarValField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateColorBarType {
            get {
                return this.slateColorBarTypeField;
            }
            set {
                this.slateColorBarTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateColorBarTypeSpecified {
            get {
                return this.slateColorBarTypeFieldSpecified;
            }
            set {
                this.slateColorBarTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float slateColorBarScopeVal {
            get {
                return this.slateColorBarScopeValField;
            }
            set {
                this.slateColorBarScopeValField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateColorBarScopeValSpecified {
            get {
                return this.slateColorBarScopeValFieldSpecified;
            }
            set {
                this.slateColorBarScopeValFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string mono_stereo_channel {
            get {
                return this.mono_stereo_channelField;
            }
            set {
                this.mono_stereo_channelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mono_stereo_channelSpecified {
            get {
                return this.mono_stereo_channelFieldSpecified;
            }
            set {
                this.mono_stereo_channelFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AudioChannelIncludeTotalCount
        {
            get {
                return this.audioChannelIncludeTotalCountField;
            }
            set {
                this.audioChannelIncludeTotalCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AudioChannelIncludeTotalCountSpecified
        {
            get {
                return this.audioChannelIncludeTotalCountFieldSpecified;
            }
            set {
                this.audioChannelIncludeTotalCountFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateColorBarScopeType {
            get {
                return this.slateColorBarScopeTypeField;
            }
            set {
                this.slateColorBarScopeTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateColorBarScopeTypeSpecified {
            get {
                return this.slateColorBarScopeTypeFieldSpecified;
            }
            set {
                this.slateColorBarScopeTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateTestToneVal {
            get {
                return this.slateTestToneValField;
            }
            set {
                this.slateTestToneValField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateTestToneType {
            get {
                return this.slateTestToneTypeField;
            }
            set {
                this.slateTestToneTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateTestToneTypeSpecified {
            get {
                return this.slateTestToneTypeFieldSpecified;
            }
            set {
                this.slateTestToneTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float slateTestToneScopeVal {
            get {
                return this.slateTestToneScopeValField;
            }
            set {
                this.slateTestToneScopeValField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateTestToneScopeValSpecified {
            get {
                return this.slateTestToneScopeValFieldSpecified;
            }
            set {
                this.slateTestToneScopeValFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateTestToneScopeType {
            get {
                return this.slateTestToneScopeTypeField;
            }
            set {
                this.slateTestToneScopeTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateTestToneScopeTypeSpecified {
            get {
                return this.slateTestToneScopeTypeFieldSpecified;
            }
            set {
                this.slateTestToneScopeTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateBlackFrameVal {
            get {
                return this.slateBlackFrameValField;
            }
            set {
                this.slateBlackFrameValField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateBlackFrameType {
            get {
                return this.slateBlackFrameTypeField;
            }
            set {
                this.slateBlackFrameTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateBlackFrameTypeSpecified {
            get {
                return this.slateBlackFrameTypeFieldSpecified;
            }
            set {
                this.slateBlackFrameTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float slateBlackFrameScopeVal {
            get {
                return this.slateBlackFrameScopeValField;
            }
            set {
                this.slateBlackFrameScopeValField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateBlackFrameScopeValSpecified {
            get {
                return this.slateBlackFrameScopeValFieldSpecified;
            }
            set {
                this.slateBlackFrameScopeValFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateBlackFrameScopeType {
            get {
                return this.slateBlackFrameScopeTypeField;
            }
            set {
                this.slateBlackFrameScopeTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateBlackFrameScopeTypeSpecified {
            get {
                return this.slateBlackFrameScopeTypeFieldSpecified;
            }
            set {
                this.slateBlackFrameScopeTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateFreezeFrameVal {
            get {
                return this.slateFreezeFrameValField;
            }
            set {
                this.slateFreezeFrameValField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateFreezeFrameType {
            get {
                return this.slateFreezeFrameTypeField;
            }
            set {
                this.slateFreezeFrameTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateFreezeFrameTypeSpecified {
            get {
                return this.slateFreezeFrameTypeFieldSpecified;
            }
            set {
                this.slateFreezeFrameTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float slateFreezeFrameScopeVal {
            get {
                return this.slateFreezeFrameScopeValField;
            }
            set {
                this.slateFreezeFrameScopeValField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateFreezeFrameScopeValSpecified {
            get {
                return this.slateFreezeFrameScopeValFieldSpecified;
            }
            set {
                this.slateFreezeFrameScopeValFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateFreezeFrameScopeType {
            get {
                return this.slateFreezeFrameScopeTypeField;
            }
            set {
                this.slateFreezeFrameScopeTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateFreezeFrameScopeTypeSpecified {
            get {
                return this.slateFreezeFrameScopeTypeFieldSpecified;
            }
            set {
                this.slateFreezeFrameScopeTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateAudioSilenceVal {
            get {
                return this.slateAudioSilenceValField;
            }
            set {
                this.slateAudioSilenceValField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateAudioSilenceType {
            get {
                return this.slateAudioSilenceTypeField;
            }
            set {
                this.slateAudioSilenceTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateAudioSilenceTypeSpecified {
            get {
                return this.slateAudioSilenceTypeFieldSpecified;
            }
            set {
                this.slateAudioSilenceTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float slateAudioSilenceScopeVal {
            get {
                return this.slateAudioSilenceScopeValField;
            }
            set {
                this.slateAudioSilenceScopeValField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateAudioSilenceScopeValSpecified {
            get {
                return this.slateAudioSilenceScopeValFieldSpecified;
            }
            set {
                this.slateAudioSilenceScopeValFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateAudioSilenceScopeType {
            get {
                return this.slateAudioSilenceScopeTypeField;
            }
            set {
                this.slateAudioSilenceScopeTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateAudioSilenceScopeTypeSpecified {
            get {
                return this.slateAudioSilenceScopeTypeFieldSpecified;
            }
            set {
                this.slateAudioSilenceScopeTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateColorBarVal2 {
            get {
                return this.slateColorBarVal2Field;
            }
            set {
                this.slateColorBarVal2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateColorBarType2 {
            get {
                return this.slateColorBarType2Field;
            }
            set {
                this.slateColorBarType2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateColorBarType2Specified {
            get {
                return this.slateColorBarType2FieldSpecified;
            }
            set {
                this.slateColorBarType2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float slateColorBarScopeVal2 {
            get {
                return this.slateColorBarScopeVal2Field;
            }
            set {
                this.slateColorBarScopeVal2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateColorBarScopeVal2Specified {
            get {
                return this.slateColorBarScopeVal2FieldSpecified;
            }
            set {
                this.slateColorBarScopeVal2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateColorBarScopeType2 {
            get {
                return this.slateColorBarScopeType2Field;
            }
            set {
                this.slateColorBarScopeType2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateColorBarScopeType2Specified {
            get {
                return this.slateColorBarScopeType2FieldSpecified;
            }
            set {
                this.slateColorBarScopeType2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateTestToneVal2 {
            get {
                return this.slateTestToneVal2Field;
            }
            set {
                this.slateTestToneVal2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateTestToneType2 {
            get {
                return this.slateTestToneType2Field;
            }
            set {
                this.slateTestToneType2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateTestToneType2Specified {
            get {
                return this.slateTestToneType2FieldSpecified;
            }
            set {
                this.slateTestToneType2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float slateTestToneScopeVal2 {
            get {
                return this.slateTestToneScopeVal2Field;
            }
            set {
                this.slateTestToneScopeVal2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateTestToneScopeVal2Specified {
            get {
                return this.slateTestToneScopeVal2FieldSpecified;
            }
            set {
                this.slateTestToneScopeVal2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateTestToneScopeType2 {
            get {
                return this.slateTestToneScopeType2Field;
            }
            set {
                this.slateTestToneScopeType2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateTestToneScopeType2Specified {
            get {
                return this.slateTestToneScopeType2FieldSpecified;
            }
            set {
                this.slateTestToneScopeType2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateBlackFrameVal2 {
            get {
                return this.slateBlackFrameVal2Field;
            }
            set {
                this.slateBlackFrameVal2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateBlackFrameType2 {
            get {
                return this.slateBlackFrameType2Field;
            }
            set {
                this.slateBlackFrameType2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateBlackFrameType2Specified {
            get {
                return this.slateBlackFrameType2FieldSpecified;
            }
            set {
                this.slateBlackFrameType2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float slateBlackFrameScopeVal2 {
            get {
                return this.slateBlackFrameScopeVal2Field;
            }
            set {
                this.slateBlackFrameScopeVal2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateBlackFrameScopeVal2Specified {
            get {
                return this.slateBlackFrameScopeVal2FieldSpecified;
            }
            set {
                this.slateBlackFrameScopeVal2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateBlackFrameScopeType2 {
            get {
                return this.slateBlackFrameScopeType2Field;
            }
            set {
                this.slateBlackFrameScopeType2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateBlackFrameScopeType2Specified {
            get {
                return this.slateBlackFrameScopeType2FieldSpecified;
            }
            set {
                this.slateBlackFrameScopeType2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateFreezeFrameVal2 {
            get {
                return this.slateFreezeFrameVal2Field;
            }
            set {
                this.slateFreezeFrameVal2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateFreezeFrameType2 {
            get {
                return this.slateFreezeFrameType2Field;
            }
            set {
                this.slateFreezeFrameType2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateFreezeFrameType2Specified {
            get {
                return this.slateFreezeFrameType2FieldSpecified;
            }
            set {
                this.slateFreezeFrameType2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float slateFreezeFrameScopeVal2 {
            get {
                return this.slateFreezeFrameScopeVal2Field;
            }
            set {
                this.slateFreezeFrameScopeVal2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateFreezeFrameScopeVal2Specified {
            get {
                return this.slateFreezeFrameScopeVal2FieldSpecified;
            }
            set {
                this.slateFreezeFrameScopeVal2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateFreezeFrameScopeType2 {
            get {
                return this.slateFreezeFrameScopeType2Field;
            }
            set {
                this.slateFreezeFrameScopeType2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateFreezeFrameScopeType2Specified {
            get {
                return this.slateFreezeFrameScopeType2FieldSpecified;
            }
            set {
                this.slateFreezeFrameScopeType2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateAudioSilenceVal2 {
            get {
                return this.slateAudioSilenceVal2Field;
            }
            set {
                this.slateAudioSilenceVal2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateAudioSilenceType2 {
            get {
                return this.slateAudioSilenceType2Field;
            }
            set {
                this.slateAudioSilenceType2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateAudioSilenceType2Specified {
            get {
                return this.slateAudioSilenceType2FieldSpecified;
            }
            set {
                this.slateAudioSilenceType2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float slateAudioSilenceScopeVal2 {
            get {
                return this.slateAudioSilenceScopeVal2Field;
            }
            set {
                this.slateAudioSilenceScopeVal2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateAudioSilenceScopeVal2Specified {
            get {
                return this.slateAudioSilenceScopeVal2FieldSpecified;
            }
            set {
                this.slateAudioSilenceScopeVal2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string slateAudioSilenceScopeType2 {
            get {
                return this.slateAudioSilenceScopeType2Field;
            }
            set {
                this.slateAudioSilenceScopeType2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateAudioSilenceScopeType2Specified {
            get {
                return this.slateAudioSilenceScopeType2FieldSpecified;
            }
            set {
                this.slateAudioSilenceScopeType2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string containerExtension {
            get {
                return this.containerExtensionField;
            }
            set {
                this.containerExtensionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string containerStartTimecode {
            get {
                return this.containerStartTimecodeField;
            }
            set {
                this.containerStartTimecodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string containerEndTimecode {
            get {
                return this.containerEndTimecodeField;
            }
            set {
                this.containerEndTimecodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string videostreamStartTimecode {
            get {
                return this.videostreamStartTimecodeField;
            }
            set {
                this.videostreamStartTimecodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string videostreamEndTimecode {
            get {
                return this.videostreamEndTimecodeField;
            }
            set {
                this.videostreamEndTimecodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float percentageMissingMacroblocks {
            get {
                return this.percentageMissingMacroblocksField;
            }
            set {
                this.percentageMissingMacroblocksField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool percentageMissingMacroblocksSpecified {
            get {
                return this.percentageMissingMacroblocksFieldSpecified;
            }
            set {
                this.percentageMissingMacroblocksFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxConsecutiveFrames1204 {
            get {
                return this.maxConsecutiveFrames1204Field;
            }
            set {
                this.maxConsecutiveFrames1204Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxConsecutiveFrames1204Specified {
            get {
                return this.maxConsecutiveFrames1204FieldSpecified;
            }
            set {
                this.maxConsecutiveFrames1204FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float containerMetaCompareThresholdMS {
            get {
                return this.containerMetaCompareThresholdMSField;
            }
            set {
                this.containerMetaCompareThresholdMSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool containerMetaCompareThresholdMSSpecified {
            get {
                return this.containerMetaCompareThresholdMSFieldSpecified;
            }
            set {
                this.containerMetaCompareThresholdMSFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float containerStreamLengthCompareThresholdMS {
            get {
                return this.containerStreamLengthCompareThresholdMSField;
            }
            set {
                this.containerStreamLengthCompareThresholdMSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool containerStreamLengthCompareThresholdMSSpecified {
            get {
                return this.containerStreamLengthCompareThresholdMSFieldSpecified;
            }
            set {
                this.containerStreamLengthCompareThresholdMSFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int minVBR {
            get {
                return this.minVBRField;
            }
            set {
                this.minVBRField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minVBRSpecified {
            get {
                return this.minVBRFieldSpecified;
            }
            set {
                this.minVBRFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxVBR {
            get {
                return this.maxVBRField;
            }
            set {
                this.maxVBRField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxVBRSpecified {
            get {
                return this.maxVBRFieldSpecified;
            }
            set {
                this.maxVBRFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int avgVBR_Eq {
            get {
                return this.avgVBR_EqField;
            }
            set {
                this.avgVBR_EqField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgVBR_EqSpecified {
            get {
                return this.avgVBR_EqFieldSpecified;
            }
            set {
                this.avgVBR_EqFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int avgVBR_Max {
            get {
                return this.avgVBR_MaxField;
            }
            set {
                this.avgVBR_MaxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgVBR_MaxSpecified {
            get {
                return this.avgVBR_MaxFieldSpecified;
            }
            set {
                this.avgVBR_MaxFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int avgVBR_Min {
            get {
                return this.avgVBR_MinField;
            }
            set {
                this.avgVBR_MinField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool avgVBR_MinSpecified {
            get {
                return this.avgVBR_MinFieldSpecified;
            }
            set {
                this.avgVBR_MinFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int audioDropoutMinDuration {
            get {
                return this.audioDropoutMinDurationField;
            }
            set {
                this.audioDropoutMinDurationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool audioDropoutMinDurationSpecified {
            get {
                return this.audioDropoutMinDurationFieldSpecified;
            }
            set {
                this.audioDropoutMinDurationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int audioDropoutMaxDuration {
            get {
                return this.audioDropoutMaxDurationField;
            }
            set {
                this.audioDropoutMaxDurationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool audioDropoutMaxDurationSpecified {
            get {
                return this.audioDropoutMaxDurationFieldSpecified;
            }
            set {
                this.audioDropoutMaxDurationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float audioDropoutReleaseRatio {
            get {
                return this.audioDropoutReleaseRatioField;
            }
            set {
                this.audioDropoutReleaseRatioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool audioDropoutReleaseRatioSpecified {
            get {
                return this.audioDropoutReleaseRatioFieldSpecified;
            }
            set {
                this.audioDropoutReleaseRatioFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float audioDropoutAttackRatio {
            get {
                return this.audioDropoutAttackRatioField;
            }
            set {
                this.audioDropoutAttackRatioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool audioDropoutAttackRatioSpecified {
            get {
                return this.audioDropoutAttackRatioFieldSpecified;
            }
            set {
                this.audioDropoutAttackRatioFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float audioDropoutAudioLevel {
            get {
                return this.audioDropoutAudioLevelField;
            }
            set {
                this.audioDropoutAudioLevelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool audioDropoutAudioLevelSpecified {
            get {
                return this.audioDropoutAudioLevelFieldSpecified;
            }
            set {
                this.audioDropoutAudioLevelFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float audioDropoutAverageLevel {
            get {
                return this.audioDropoutAverageLevelField;
            }
            set {
                this.audioDropoutAverageLevelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool audioDropoutAverageLevelSpecified {
            get {
                return this.audioDropoutAverageLevelFieldSpecified;
            }
            set {
                this.audioDropoutAverageLevelFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string audioSampleRate {
            get {
                return this.audioSampleRateField;
            }
            set {
                this.audioSampleRateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ancillaryDataTypeToggle {
            get {
                return this.ancillaryDataTypeToggleField;
            }
            set {
                this.ancillaryDataTypeToggleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ancillaryDataTypeToggleSpecified {
            get {
                return this.ancillaryDataTypeToggleFieldSpecified;
            }
            set {
                this.ancillaryDataTypeToggleFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float psnrThresholdHD {
            get {
                return this.psnrThresholdHDField;
            }
            set {
                this.psnrThresholdHDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool psnrThresholdHDSpecified {
            get {
                return this.psnrThresholdHDFieldSpecified;
            }
            set {
                this.psnrThresholdHDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float psnrThresholdSD {
            get {
                return this.psnrThresholdSDField;
            }
            set {
                this.psnrThresholdSDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool psnrThresholdSDSpecified {
            get {
                return this.psnrThresholdSDFieldSpecified;
            }
            set {
                this.psnrThresholdSDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int PercentageOfMaxQP {
            get {
                return this.percentageOfMaxQPField;
            }
            set {
                this.percentageOfMaxQPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PercentageOfMaxQPSpecified {
            get {
                return this.percentageOfMaxQPFieldSpecified;
            }
            set {
                this.percentageOfMaxQPFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxBlockLevel3ConsecutiveFrames {
            get {
                return this.maxBlockLevel3ConsecutiveFramesField;
            }
            set {
                this.maxBlockLevel3ConsecutiveFramesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxBlockLevel3ConsecutiveFramesSpecified {
            get {
                return this.maxBlockLevel3ConsecutiveFramesFieldSpecified;
            }
            set {
                this.maxBlockLevel3ConsecutiveFramesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxBlockLevel4ConsecutiveFrames {
            get {
                return this.maxBlockLevel4ConsecutiveFramesField;
            }
            set {
                this.maxBlockLevel4ConsecutiveFramesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxBlockLevel4ConsecutiveFramesSpecified {
            get {
                return this.maxBlockLevel4ConsecutiveFramesFieldSpecified;
            }
            set {
                this.maxBlockLevel4ConsecutiveFramesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string deadPixTestVideoContentType {
            get {
                return this.deadPixTestVideoContentTypeField;
            }
            set {
                this.deadPixTestVideoContentTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deadPixTestVideoContentTypeSpecified {
            get {
                return this.deadPixTestVideoContentTypeFieldSpecified;
            }
            set {
                this.deadPixTestVideoContentTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxNumberFramesSublimal {
            get {
                return this.maxNumberFramesSublimalField;
            }
            set {
                this.maxNumberFramesSublimalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxNumberFramesSublimalSpecified {
            get {
                return this.maxNumberFramesSublimalFieldSpecified;
            }
            set {
                this.maxNumberFramesSublimalFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int saturationThresPct {
            get {
                return this.saturationThresPctField;
            }
            set {
                this.saturationThresPctField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool saturationThresPctSpecified {
            get {
                return this.saturationThresPctFieldSpecified;
            }
            set {
                this.saturationThresPctFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int toleranceThresPct {
            get {
                return this.toleranceThresPctField;
            }
            set {
                this.toleranceThresPctField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool toleranceThresPctSpecified {
            get {
                return this.toleranceThresPctFieldSpecified;
            }
            set {
                this.toleranceThresPctFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal windowSeconds {
            get {
                return this.windowSecondsField;
            }
            set {
                this.windowSecondsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool windowSecondsSpecified {
            get {
                return this.windowSecondsFieldSpecified;
            }
            set {
                this.windowSecondsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal correlationThreshold {
            get {
                return this.correlationThresholdField;
            }
            set {
                this.correlationThresholdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool correlationThresholdSpecified {
            get {
                return this.correlationThresholdFieldSpecified;
            }
            set {
                this.correlationThresholdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int hissTargetFreq {
            get {
                return this.hissTargetFreqField;
            }
            set {
                this.hissTargetFreqField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hissTargetFreqSpecified {
            get {
                return this.hissTargetFreqFieldSpecified;
            }
            set {
                this.hissTargetFreqFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float slateAudioSilenceFrameRate {
            get {
                return this.slateAudioSilenceFrameRateField;
            }
            set {
                this.slateAudioSilenceFrameRateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slateAudioSilenceFrameRateSpecified {
            get {
                return this.slateAudioSilenceFrameRateFieldSpecified;
            }
            set {
                this.slateAudioSilenceFrameRateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int EBP_Distance_NonVideoDrift_Minus {
            get {
                return this.eBP_Distance_NonVideoDrift_MinusField;
            }
            set {
                this.eBP_Distance_NonVideoDrift_MinusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EBP_Distance_NonVideoDrift_MinusSpecified {
            get {
                return this.eBP_Distance_NonVideoDrift_MinusFieldSpecified;
            }
            set {
                this.eBP_Distance_NonVideoDrift_MinusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int EBP_Distance_NonVideoDrift_Plus {
            get {
                return this.eBP_Distance_NonVideoDrift_PlusField;
            }
            set {
                this.eBP_Distance_NonVideoDrift_PlusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EBP_Distance_NonVideoDrift_PlusSpecified {
            get {
                return this.eBP_Distance_NonVideoDrift_PlusFieldSpecified;
            }
            set {
                this.eBP_Distance_NonVideoDrift_PlusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ignoreEBPAudioEvents {
            get {
                return this.ignoreEBPAudioEventsField;
            }
            set {
                this.ignoreEBPAudioEventsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ignoreEBPAudioEventsSpecified {
            get {
                return this.ignoreEBPAudioEventsFieldSpecified;
            }
            set {
                this.ignoreEBPAudioEventsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string containerHeaderValuesRestriction {
            get {
                return this.containerHeaderValuesRestrictionField;
            }
            set {
                this.containerHeaderValuesRestrictionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string containerFooterValuesRestriction {
            get {
                return this.containerFooterValuesRestrictionField;
            }
            set {
                this.containerFooterValuesRestrictionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string containerBodyValuesRestriction {
            get {
                return this.containerBodyValuesRestrictionField;
            }
            set {
                this.containerBodyValuesRestrictionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CodecProfileLevel {
            get {
                return this.codecProfileLevelField;
            }
            set {
                this.codecProfileLevelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float ddDuration {
            get {
                return this.ddDurationField;
            }
            set {
                this.ddDurationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ddDurationSpecified {
            get {
                return this.ddDurationFieldSpecified;
            }
            set {
                this.ddDurationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string audioSpecification {
            get {
                return this.audioSpecificationField;
            }
            set {
                this.audioSpecificationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool audioSpecificationSpecified {
            get {
                return this.audioSpecificationFieldSpecified;
            }
            set {
                this.audioSpecificationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string speech_threshold {
            get {
                return this.speech_thresholdField;
            }
            set {
                this.speech_thresholdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string autoFixOptions {
            get {
                return this.autoFixOptionsField;
            }
            set {
                this.autoFixOptionsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ServiceList_ForTest {
            get {
                return this.serviceList_ForTestField;
            }
            set {
                this.serviceList_ForTestField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ServiceType_ForTest {
            get {
                return this.serviceType_ForTestField;
            }
            set {
                this.serviceType_ForTestField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ServiceType_ForTestSpecified {
            get {
                return this.serviceType_ForTestFieldSpecified;
            }
            set {
                this.serviceType_ForTestFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ARD_ZDFProfile {
            get {
                return this.aRD_ZDFProfileField;
            }
            set {
                this.aRD_ZDFProfileField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ARD_ZDFProfileSpecified {
            get {
                return this.aRD_ZDFProfileFieldSpecified;
            }
            set {
                this.aRD_ZDFProfileFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NumberofAES3AudioTracks {
            get {
                return this.numberofAES3AudioTracksField;
            }
            set {
                this.numberofAES3AudioTracksField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumberofAES3AudioTracksSpecified {
            get {
                return this.numberofAES3AudioTracksFieldSpecified;
            }
            set {
                this.numberofAES3AudioTracksFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long MinimumKAGSize {
            get {
                return this.minimumKAGSizeField;
            }
            set {
                this.minimumKAGSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinimumKAGSizeSpecified {
            get {
                return this.minimumKAGSizeFieldSpecified;
            }
            set {
                this.minimumKAGSizeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long MaximumKAGSize {
            get {
                return this.maximumKAGSizeField;
            }
            set {
                this.maximumKAGSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaximumKAGSizeSpecified {
            get {
                return this.maximumKAGSizeFieldSpecified;
            }
            set {
                this.maximumKAGSizeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EssenceWrappingMode {
            get {
                return this.essenceWrappingModeField;
            }
            set {
                this.essenceWrappingModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EssenceWrappingModeSpecified {
            get {
                return this.essenceWrappingModeFieldSpecified;
            }
            set {
                this.essenceWrappingModeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int minQualScore {
            get {
                return this.minQualScoreField;
            }
            set {
                this.minQualScoreField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minQualScoreSpecified {
            get {
                return this.minQualScoreFieldSpecified;
            }
            set {
                this.minQualScoreFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int durationForAvg {
            get {
                return this.durationForAvgField;
            }
            set {
                this.durationForAvgField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool durationForAvgSpecified {
            get {
                return this.durationForAvgFieldSpecified;
            }
            set {
                this.durationForAvgFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int durationUnits {
            get {
                return this.durationUnitsField;
            }
            set {
                this.durationUnitsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool durationUnitsSpecified {
            get {
                return this.durationUnitsFieldSpecified;
            }
            set {
                this.durationUnitsFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float minQualityScore {
            get {
                return this.minQualityScoreField;
            }
            set {
                this.minQualityScoreField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minQualityScoreSpecified {
            get {
                return this.minQualityScoreFieldSpecified;
            }
            set {
                this.minQualityScoreFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int PercentageforAlert {
            get {
                return this.percentageforAlertField;
            }
            set {
                this.percentageforAlertField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PercentageforAlertSpecified {
            get {
                return this.percentageforAlertFieldSpecified;
            }
            set {
                this.percentageforAlertFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float pvqWithDurMinQualityScore {
            get {
                return this.pvqWithDurMinQualityScoreField;
            }
            set {
                this.pvqWithDurMinQualityScoreField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pvqWithDurMinQualityScoreSpecified {
            get {
                return this.pvqWithDurMinQualityScoreFieldSpecified;
            }
            set {
                this.pvqWithDurMinQualityScoreFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int pvqWithDurPercentageforAlert {
            get {
                return this.pvqWithDurPercentageforAlertField;
            }
            set {
                this.pvqWithDurPercentageforAlertField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pvqWithDurPercentageforAlertSpecified {
            get {
                return this.pvqWithDurPercentageforAlertFieldSpecified;
            }
            set {
                this.pvqWithDurPercentageforAlertFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int pvqWithDurAveragedOver {
            get {
                return this.pvqWithDurAveragedOverField;
            }
            set {
                this.pvqWithDurAveragedOverField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pvqWithDurAveragedOverSpecified {
            get {
                return this.pvqWithDurAveragedOverFieldSpecified;
            }
            set {
                this.pvqWithDurAveragedOverFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DumpPVQData {
            get {
                return this.dumpPVQDataField;
            }
            set {
                this.dumpPVQDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DumpPVQDataSpecified {
            get {
                return this.dumpPVQDataFieldSpecified;
            }
            set {
                this.dumpPVQDataFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float BeltaraMosClipThresholdScore {
            get {
                return this.beltaraMosClipThresholdScoreField;
            }
            set {
                this.beltaraMosClipThresholdScoreField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BeltaraMosClipThresholdScoreSpecified {
            get {
                return this.beltaraMosClipThresholdScoreFieldSpecified;
            }
            set {
                this.beltaraMosClipThresholdScoreFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float BeltaraMosClipThresholdPercentage {
            get {
                return this.beltaraMosClipThresholdPercentageField;
            }
            set {
                this.beltaraMosClipThresholdPercentageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BeltaraMosClipThresholdPercentageSpecified {
            get {
                return this.beltaraMosClipThresholdPercentageFieldSpecified;
            }
            set {
                this.beltaraMosClipThresholdPercentageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float BeltaraMosDurationThresholdScore {
            get {
                return this.beltaraMosDurationThresholdScoreField;
            }
            set {
                this.beltaraMosDurationThresholdScoreField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BeltaraMosDurationThresholdScoreSpecified {
            get {
                return this.beltaraMosDurationThresholdScoreFieldSpecified;
            }
            set {
                this.beltaraMosDurationThresholdScoreFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float BeltaraMosDurationThresholdScorePercentage {
            get {
                return this.beltaraMosDurationThresholdScorePercentageField;
            }
            set {
                this.beltaraMosDurationThresholdScorePercentageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BeltaraMosDurationThresholdScorePercentageSpecified {
            get {
                return this.beltaraMosDurationThresholdScorePercentageFieldSpecified;
            }
            set {
                this.beltaraMosDurationThresholdScorePercentageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int BeltaraMosDurationAveragedOver {
            get {
                return this.beltaraMosDurationAveragedOverField;
            }
            set {
                this.beltaraMosDurationAveragedOverField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BeltaraMosDurationAveragedOverSpecified {
            get {
                return this.beltaraMosDurationAveragedOverFieldSpecified;
            }
            set {
                this.beltaraMosDurationAveragedOverFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FrameSamplingType {
            get {
                return this.frameSamplingTypeField;
            }
            set {
                this.frameSamplingTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FrameSamplingTypeSpecified {
            get {
                return this.frameSamplingTypeFieldSpecified;
            }
            set {
                this.frameSamplingTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FramesToBeSampled {
            get {
                return this.framesToBeSampledField;
            }
            set {
                this.framesToBeSampledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DumpBeltaraMOSData {
            get {
                return this.dumpBeltaraMOSDataField;
            }
            set {
                this.dumpBeltaraMOSDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DumpBeltaraMOSDataSpecified {
            get {
                return this.dumpBeltaraMOSDataFieldSpecified;
            }
            set {
                this.dumpBeltaraMOSDataFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int BeltaraMosRegionOfInterest {
            get {
                return this.beltaraMosRegionOfInterestField;
            }
            set {
                this.beltaraMosRegionOfInterestField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BeltaraMosRegionOfInterestSpecified {
            get {
                return this.beltaraMosRegionOfInterestFieldSpecified;
            }
            set {
                this.beltaraMosRegionOfInterestFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HDRAreaLuminance {
            get {
                return this.hDRAreaLuminanceField;
            }
            set {
                this.hDRAreaLuminanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int HDRAreaLuminanceUnits {
            get {
                return this.hDRAreaLuminanceUnitsField;
            }
            set {
                this.hDRAreaLuminanceUnitsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HDRAreaLuminanceUnitsSpecified {
            get {
                return this.hDRAreaLuminanceUnitsFieldSpecified;
            }
            set {
                this.hDRAreaLuminanceUnitsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float HDRAreaThresholdPercentage {
            get {
                return this.hDRAreaThresholdPercentageField;
            }
            set {
                this.hDRAreaThresholdPercentageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HDRAreaThresholdPercentageSpecified {
            get {
                return this.hDRAreaThresholdPercentageFieldSpecified;
            }
            set {
                this.hDRAreaThresholdPercentageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HDRAreaContinuousFor {
            get {
                return this.hDRAreaContinuousForField;
            }
            set {
                this.hDRAreaContinuousForField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HDRLimitThresholdBrightest {
            get {
                return this.hDRLimitThresholdBrightestField;
            }
            set {
                this.hDRLimitThresholdBrightestField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HDRLimitLuminanceBrightest {
            get {
                return this.hDRLimitLuminanceBrightestField;
            }
            set {
                this.hDRLimitLuminanceBrightestField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HDRLimitThresholdBrightestTop {
            get {
                return this.hDRLimitThresholdBrightestTopField;
            }
            set {
                this.hDRLimitThresholdBrightestTopField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HDRLimitLuminanceBrightestTop {
            get {
                return this.hDRLimitLuminanceBrightestTopField;
            }
            set {
                this.hDRLimitLuminanceBrightestTopField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HDRLimitThresholdDarkest {
            get {
                return this.hDRLimitThresholdDarkestField;
            }
            set {
                this.hDRLimitThresholdDarkestField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HDRLimitLuminanceDarkest {
            get {
                return this.hDRLimitLuminanceDarkestField;
            }
            set {
                this.hDRLimitLuminanceDarkestField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int HDRLimitLuminanceUnit {
            get {
                return this.hDRLimitLuminanceUnitField;
            }
            set {
                this.hDRLimitLuminanceUnitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HDRLimitLuminanceUnitSpecified {
            get {
                return this.hDRLimitLuminanceUnitFieldSpecified;
            }
            set {
                this.hDRLimitLuminanceUnitFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ColorRange {
            get {
                return this.colorRangeField;
            }
            set {
                this.colorRangeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ColorRangeSpecified {
            get {
                return this.colorRangeFieldSpecified;
            }
            set {
                this.colorRangeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string HDRLimitContinuesFor {
            get {
                return this.hDRLimitContinuesForField;
            }
            set {
                this.hDRLimitContinuesForField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string UseGamutStandard {
            get {
                return this.useGamutStandardField;
            }
            set {
                this.useGamutStandardField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UseGamutStandardSpecified {
            get {
                return this.useGamutStandardFieldSpecified;
            }
            set {
                this.useGamutStandardFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TapeHighSensitivity {
            get {
                return this.tapeHighSensitivityField;
            }
            set {
                this.tapeHighSensitivityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TapeHighSensitivitySpecified {
            get {
                return this.tapeHighSensitivityFieldSpecified;
            }
            set {
                this.tapeHighSensitivityFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CEA608CC1 {
            get {
                return this.cEA608CC1Field;
            }
            set {
                this.cEA608CC1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CEA608CC1Specified {
            get {
                return this.cEA608CC1FieldSpecified;
            }
            set {
                this.cEA608CC1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CEA608CC2 {
            get {
                return this.cEA608CC2Field;
            }
            set {
                this.cEA608CC2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CEA608CC2Specified {
            get {
                return this.cEA608CC2FieldSpecified;
            }
            set {
                this.cEA608CC2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CEA608CC3 {
            get {
                return this.cEA608CC3Field;
            }
            set {
                this.cEA608CC3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CEA608CC3Specified {
            get {
                return this.cEA608CC3FieldSpecified;
            }
            set {
                this.cEA608CC3FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CEA608CC4 {
            get {
                return this.cEA608CC4Field;
            }
            set {
                this.cEA608CC4Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CEA608CC4Specified {
            get {
                return this.cEA608CC4FieldSpecified;
            }
            set {
                this.cEA608CC4FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CEA708Service1 {
            get {
                return this.cEA708Service1Field;
            }
            set {
                this.cEA708Service1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CEA708Service1Specified {
            get {
                return this.cEA708Service1FieldSpecified;
            }
            set {
                this.cEA708Service1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CEA708Service2 {
            get {
                return this.cEA708Service2Field;
            }
            set {
                this.cEA708Service2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CEA708Service2Specified {
            get {
                return this.cEA708Service2FieldSpecified;
            }
            set {
                this.cEA708Service2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CEA708Service3 {
            get {
                return this.cEA708Service3Field;
            }
            set {
                this.cEA708Service3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CEA708Service3Specified {
            get {
                return this.cEA708Service3FieldSpecified;
            }
            set {
                this.cEA708Service3FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CEA708Service4 {
            get {
                return this.cEA708Service4Field;
            }
            set {
                this.cEA708Service4Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CEA708Service4Specified {
            get {
                return this.cEA708Service4FieldSpecified;
            }
            set {
                this.cEA708Service4FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CEA708Service5 {
            get {
                return this.cEA708Service5Field;
            }
            set {
                this.cEA708Service5Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CEA708Service5Specified {
            get {
                return this.cEA708Service5FieldSpecified;
            }
            set {
                this.cEA708Service5FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CEA708Service6 {
            get {
                return this.cEA708Service6Field;
            }
            set {
                this.cEA708Service6Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CEA708Service6Specified {
            get {
                return this.cEA708Service6FieldSpecified;
            }
            set {
                this.cEA708Service6FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TekmosDeinterlace {
            get {
                return this.tekmosDeinterlaceField;
            }
            set {
                this.tekmosDeinterlaceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TekmosDeinterlaceSpecified {
            get {
                return this.tekmosDeinterlaceFieldSpecified;
            }
            set {
                this.tekmosDeinterlaceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string StreamLengthForceDemux {
            get {
                return this.streamLengthForceDemuxField;
            }
            set {
                this.streamLengthForceDemuxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StreamLengthForceDemuxSpecified {
            get {
                return this.streamLengthForceDemuxFieldSpecified;
            }
            set {
                this.streamLengthForceDemuxFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long MinBodyPartitionDuration {
            get {
                return this.minBodyPartitionDurationField;
            }
            set {
                this.minBodyPartitionDurationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinBodyPartitionDurationSpecified {
            get {
                return this.minBodyPartitionDurationFieldSpecified;
            }
            set {
                this.minBodyPartitionDurationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long MaxBodyPartitionDuration {
            get {
                return this.maxBodyPartitionDurationField;
            }
            set {
                this.maxBodyPartitionDurationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxBodyPartitionDurationSpecified {
            get {
                return this.maxBodyPartitionDurationFieldSpecified;
            }
            set {
                this.maxBodyPartitionDurationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CheckLastBodyPartitionforDuration {
            get {
                return this.checkLastBodyPartitionforDurationField;
            }
            set {
                this.checkLastBodyPartitionforDurationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckLastBodyPartitionforDurationSpecified {
            get {
                return this.checkLastBodyPartitionforDurationFieldSpecified;
            }
            set {
                this.checkLastBodyPartitionforDurationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BodyPartitionCount {
            get {
                return this.bodyPartitionCountField;
            }
            set {
                this.bodyPartitionCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EBPMode {
            get {
                return this.eBPModeField;
            }
            set {
                this.eBPModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EBPModeSpecified {
            get {
                return this.eBPModeFieldSpecified;
            }
            set {
                this.eBPModeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float MinimumEBPDistance {
            get {
                return this.minimumEBPDistanceField;
            }
            set {
                this.minimumEBPDistanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinimumEBPDistanceSpecified {
            get {
                return this.minimumEBPDistanceFieldSpecified;
            }
            set {
                this.minimumEBPDistanceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float MaximumEBPDistance {
            get {
                return this.maximumEBPDistanceField;
            }
            set {
                this.maximumEBPDistanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaximumEBPDistanceSpecified {
            get {
                return this.maximumEBPDistanceFieldSpecified;
            }
            set {
                this.maximumEBPDistanceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int VideoReferenceFrames {
            get {
                return this.videoReferenceFramesField;
            }
            set {
                this.videoReferenceFramesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VideoReferenceFramesSpecified {
            get {
                return this.videoReferenceFramesFieldSpecified;
            }
            set {
                this.videoReferenceFramesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AACAudioPCMType {
            get {
                return this.aACAudioPCMTypeField;
            }
            set {
                this.aACAudioPCMTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ServiceType {
            get {
                return this.serviceTypeField;
            }
            set {
                this.serviceTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ServiceTypeSpecified {
            get {
                return this.serviceTypeFieldSpecified;
            }
            set {
                this.serviceTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AudioByteOrderType {
            get {
                return this.audioByteOrderTypeField;
            }
            set {
                this.audioByteOrderTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AudioByteOrderTypeSpecified {
            get {
                return this.audioByteOrderTypeFieldSpecified;
            }
            set {
                this.audioByteOrderTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pid_vs_Lang {
            get {
                return this.pid_vs_LangField;
            }
            set {
                this.pid_vs_LangField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EqBodyPartitionDuration {
            get {
                return this.eqBodyPartitionDurationField;
            }
            set {
                this.eqBodyPartitionDurationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal maxMuteDuration {
            get {
                return this.maxMuteDurationField;
            }
            set {
                this.maxMuteDurationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxMuteDurationSpecified {
            get {
                return this.maxMuteDurationFieldSpecified;
            }
            set {
                this.maxMuteDurationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string muteOnSpecificChannels {
            get {
                return this.muteOnSpecificChannelsField;
            }
            set {
                this.muteOnSpecificChannelsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string videoBitDepth {
            get {
                return this.videoBitDepthField;
            }
            set {
                this.videoBitDepthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string entropyCodingMode {
            get {
                return this.entropyCodingModeField;
            }
            set {
                this.entropyCodingModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool entropyCodingModeSpecified {
            get {
                return this.entropyCodingModeFieldSpecified;
            }
            set {
                this.entropyCodingModeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ColorSpaceConversion1 {
            get {
                return this.colorSpaceConversion1Field;
            }
            set {
                this.colorSpaceConversion1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ColorSpaceConversion1Specified {
            get {
                return this.colorSpaceConversion1FieldSpecified;
            }
            set {
                this.colorSpaceConversion1FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float lowLuma {
            get {
                return this.lowLumaField;
            }
            set {
                this.lowLumaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lowLumaSpecified {
            get {
                return this.lowLumaFieldSpecified;
            }
            set {
                this.lowLumaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float highLuma {
            get {
                return this.highLumaField;
            }
            set {
                this.highLumaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool highLumaSpecified {
            get {
                return this.highLumaFieldSpecified;
            }
            set {
                this.highLumaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float lowChroma {
            get {
                return this.lowChromaField;
            }
            set {
                this.lowChromaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lowChromaSpecified {
            get {
                return this.lowChromaFieldSpecified;
            }
            set {
                this.lowChromaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float highChroma {
            get {
                return this.highChromaField;
            }
            set {
                this.highChromaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool highChromaSpecified {
            get {
                return this.highChromaFieldSpecified;
            }
            set {
                this.highChromaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int activePictureSizeFrameWidth {
            get {
                return this.activePictureSizeFrameWidthField;
            }
            set {
                this.activePictureSizeFrameWidthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool activePictureSizeFrameWidthSpecified {
            get {
                return this.activePictureSizeFrameWidthFieldSpecified;
            }
            set {
                this.activePictureSizeFrameWidthFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int activePictureSizeFrameHeight {
            get {
                return this.activePictureSizeFrameHeightField;
            }
            set {
                this.activePictureSizeFrameHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool activePictureSizeFrameHeightSpecified {
            get {
                return this.activePictureSizeFrameHeightFieldSpecified;
            }
            set {
                this.activePictureSizeFrameHeightFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int activePictureSizeTolerance {
            get {
                return this.activePictureSizeToleranceField;
            }
            set {
                this.activePictureSizeToleranceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool activePictureSizeToleranceSpecified {
            get {
                return this.activePictureSizeToleranceFieldSpecified;
            }
            set {
                this.activePictureSizeToleranceFieldSpecified = value;
            }
        }
    }
}
