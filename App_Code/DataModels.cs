using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using AuroraProfile;

namespace App_Code
{
    public struct TemplateLoadResponse
    {
        public string templateId { get; set; }
        public string templateName { get; set; }
        public string fileReadId { get; set; }
        public string fileReadName { get; set; }
        public bool fileReadVisibility { get; set; }
        public AuroraProfile.FileReadConditions.Default fileRead { get; set; }
        public string defaultCondId { get; set; }
        public string defaultCondName { get; set; }
        public bool defaultCondVisibility { get; set; }
        public AuroraProfile.DefaultConditions.Default defaultCond { get; set; }
        public string audioLayoutId { get; set; }
        public string audioLayoutName { get; set; }
        public bool audioLayoutVisibility { get; set; }
        public string audioLayoutAvgAudioLoudnessMode { get; set; }
        public string audioLayoutCorrectedAudioFilesLocationMode { get; set; }
        public string audioLayoutCorrectedAudioFilesLocationValue { get; set; }
        public bool audioLayoutUseMetadataForChannelOrder { get; set; }
        public string audioLayoutAudioChannelOrder { get; set; }
        public List<TestParameters> liCurrentlyAddedTest { get; set; }
        public string InvokerTestCode { get; set; }

    }

    public struct TestParameters
    {
        public string TestName { get; set; }
        public string TestCode { get; set; }
    }

    [Serializable()]
    public struct TestItemUIElements
    {
        public string TestCode { get; set; }
        public string ItemTestName { get; set; }
        public string ID { get; set; }
        public string Value { get; set; }
        public int ArgumentID { get; set; }
        public int InstanceNumber { get; set; }
    }

    [Serializable()]
    public struct SomEomItem
    {
        public string SomHRS { get; set; }
        public string SomMIN { get; set; }
        public string SomSEC { get; set; }
        public string SomMSC { get; set; }
        public string EomHRS { get; set; }
        public string EomMIN { get; set; }
        public string EomSEC { get; set; }
        public string EomMSC { get; set; }
    }

    [Serializable()]
    public struct FileReadCondInputs
    {
        public int id { get; set; }
        public string name { get; set; }
        public string templatePostRoll { get; set; }
        public string templatePreRoll { get; set; }
        public string templateSpotCheck { get; set; }
        public string templateSpotCheckMode { get; set; }
        public List<SomEomItem> somEom { get; set; }
        public bool Visibility { get; set; }
    }

    [Serializable()]
    public class DefaultConditionInputs
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int TemplateThresholdType { get; set; }
        public int TemplateInfoUntilOccurences { get; set; }
        public int TemplateWarningUntilOccurences { get; set; }
        public int TemplateErrorUntilOccurences { get; set; }
        public int TemplateLimitReachedAction { get; set; }
        public int TemplateBlackLevel { get; set; }
        public short TemplateWhiteLevel { get; set; }
        public int TemplateTitleCardLocationType { get; set; }
        public string TemplateTitleCardLocationValue { get; set; }
        public bool TemplateFrameInfoEnabled { get; set; }
        public bool TemplateIncludeLumaRGBHistogram { get; set; }
        public bool TemplateIncludeHDRAreaGraph { get; set; }
        public bool TemplateApplyFilterToLuminance { get; set; }
        public int TemplateFrameSamplingFrameRateType { get; set; }
        public string TemplateFrameSamplingFrameRate { get; set; }
        public bool TemplateIncludeHDRLimitGraph { get; set; }
        public string TemplateTestsPassedMoveLocation { get; set; }
        public string TemplateTestsFailedMoveLocation { get; set; }
        public DefaultCondEmailOptions[] EmailOptions { get; set; }
        public bool Visibility { get; set; }
        public bool TemplateEnableScriptExecutionAtStart { get; set; }
        public string TemplateScriptExePathAtStart { get; set; }
        public string TemplateScriptAdditionalArgsAtStart { get; set; }
        public bool TemplateEnableScriptExecution { get; set; }
        public string TemplateScriptExePath { get; set; }
        public string TemplateScriptAdditionalArgs { get; set; }
        public string TemplateSilenceThreshold { get; set; }

    }

    [Serializable()]
    public struct AudioLayoutsInputs
    {
        public int id { get; set; }
        public string name { get; set; }
        public string correctedAudioFilesLocationValue { get; set; }
        public bool Visibility { get; set; }
    }

    public struct TestModificationWithOverrides
    {
        public List<TestItemUIElements> liTestUIelements { get; set; }
        public List<TestOverrideDefaults> liTestOverrideDefaults { get; set; }
    }

    [Serializable()]
    public struct TestOverrideDefaults
    {
        public string Mode { get; set; }
        public string TestCode { get; set; }
        public string ItemPreRollHRS { get; set; }
        public string ItemPreRollMIN { get; set; }
        public string ItemPreRollSEC { get; set; }
        public string ItemPreRollMSC { get; set; }
        public string ItemPostRollHRS { get; set; }
        public string ItemPostRollMIN { get; set; }
        public string ItemPostRollSEC { get; set; }
        public string ItemPostRollMSC { get; set; }
        public string SpotCheck { get; set; }
        public string SpotCheckItemHRS { get; set; }
        public string SpotCheckItemMIN { get; set; }
        public string SpotCheckItemSEC { get; set; }
        public string SpotCheckItemMSC { get; set; }
        public string ThresholdType { get; set; }
        public string ReportInfo { get; set; }
        public string ReportWarning { get; set; }
        public string ReportError { get; set; }
        public string LimitReachedAction { get; set; }
        public string BlackLevel { get; set; }
        public string WhiteLevel { get; set; }
        public string AvgLoundnessDefaults { get; set; }
        public string TitleCardLocTxt { get; set; }
        public string TitleCardLoc { get; set; }
        public string FrameInfoCSV { get; set; }
        public string AcmLch { get; set; }
        public string AcmRch { get; set; }
        public string AcmCch { get; set; }
        public string AcmSLch { get; set; }
        public string AcmSRch { get; set; }
        public string AcmLFEch { get; set; }
        public string AcmCH7ch { get; set; }
        public string AcmCH8ch { get; set; }
        public string IgnorableErrorIDs { get; set; }
        public bool SuppressErrorsCompletely { get; set; }
    }

    [Serializable()]
    public class DefaultConditions
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int TemplateInfoUntilOccurences { get; set; }
        public int TemplateWarningUntilOccurences { get; set; }
        public int TemplateErrorUntilOccurences { get; set; }
        public int TemplateAbortUntilOccurences { get; set; }
        public int TemplateStopTestAfterOccurences { get; set; }
        public int TemplateBlackLevel { get; set; }
        public short TemplateWhiteLevel { get; set; }
        public int TemplateTitleCardLocationType { get; set; }
        public string TemplateTitleCardLocationValue { get; set; }
        public bool TemplateFrameInfoEnabled { get; set; }
        public string TemplateTestsPassedMoveLocation { get; set; }
        public string TemplateTestsFailedMoveLocation { get; set; }
        public DefaultCondEmailOptions[] EmailOptions { get; set; }
    }

    [Serializable()]
    public class DefaultCondEmailOptions
    {
        public int EmailEvent { get; set; }
        public string EmailTo { get; set; }
        public int AttachPdf { get; set; }
    }

    [Serializable()]
    public class TemplatesTableData
    {
        public int templateId { get; set; }
        public int templateType { get; set; }
        public string templateName { get; set; }
    }

    /// <summary>
    /// The tests of the template after a test was added or removed, and the test that did it.
    /// </summary>
    public struct ModifyTestReponse
    {
        public string InvokerTestCode { get; set; }
        public List<TestParameters> liCurrentlyAddedTest { get; set; }
    }

    /// <summary>
    /// A test of the category list and whether the template holds it.
    /// </summary>
    public struct TemplateTest
    {
        public IXMEBEX.Aurora.Web.Business.Template.Item TestEntity { get; set; }
        public bool TestAdded { get; set; }
    }

    /// <summary>
    /// The service type and service list a test's services option names.
    /// </summary>
    public struct ServicesForTest
    {
        public string serviceType { get; set; }
        public string serviceList { get; set; }
    }

    /// <summary>
    /// The AutoFix (correction actions) profiles and the one an option names.
    /// </summary>
    public struct AutoFixOption
    {
        public int Id { get; set; }
        public AuroraProfile.AutoFixCorrection.Profile Profile { get; set; }
        public List<IXMEBEX.Aurora.MasterController.Business.DataContracts.Template.ProfileContract> Profiles { get; set; }
    }
}

// Object to represent pre-roll post-roll and spot check times 
public class TimeRoll
{
    private int _hour;
    private sbyte _minute;
    private sbyte _second;
    private short _msecond;

    public TimeRoll(string timeString)
    {
        System.Collections.Generic.List<string> timeList = timeString.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        if (timeList.Count >= 4)
        {
            _hour = Convert.ToInt32(timeList[0]);
            _minute = Convert.ToSByte(timeList[1]);
            _second = Convert.ToSByte(timeList[2]);
            _msecond = Convert.ToInt16(timeList[3]);
        }
    }

    public int GetHour() { return _hour; }
    public sbyte GetMinute() { return _minute; }
    public sbyte GetSecond() { return _second; }
    public short GetMsecond() { return _msecond; }
}



namespace AuroraProfile.QCTests
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class Subtest
    {

        private TestPreRoll testPreRollField;

        private TestPostRoll testPostRollField;

        private TestSpotCheck testSpotCheckField;

        private string testInfoUntilOccurencesField;

        private string testWarningUntilOccurencesField;

        private string testErrorUntilOccurencesField;

        private string testLimitReachedActionField;

        private string testBlackLevelField;

        private string testWhiteLevelField;

        private decimal idField;

        private string excludeField; // its values are not known here

        private bool excludeFieldSpecified;

        public TestPreRoll TestPreRoll
        {
            get
            {
                return this.testPreRollField;
            }
            set
            {
                this.testPreRollField = value;
            }
        }

        public TestPostRoll TestPostRoll
        {
            get
            {
                return this.testPostRollField;
            }
            set
            {
                this.testPostRollField = value;
            }
        }

        public TestSpotCheck TestSpotCheck
        {
            get
            {
                return this.testSpotCheckField;
            }
            set
            {
                this.testSpotCheckField = value;
            }
        }

        public string TestInfoUntilOccurences
        {
            get
            {
                return this.testInfoUntilOccurencesField;
            }
            set
            {
                this.testInfoUntilOccurencesField = value;
            }
        }

        public string TestWarningUntilOccurences
        {
            get
            {
                return this.testWarningUntilOccurencesField;
            }
            set
            {
                this.testWarningUntilOccurencesField = value;
            }
        }

        public string TestErrorUntilOccurences
        {
            get
            {
                return this.testErrorUntilOccurencesField;
            }
            set
            {
                this.testErrorUntilOccurencesField = value;
            }
        }

        public string TestLimitReachedAction
        {
            get
            {
                return this.testLimitReachedActionField;
            }
            set
            {
                this.testLimitReachedActionField = value;
            }
        }

        public string TestBlackLevel
        {
            get
            {
                return this.testBlackLevelField;
            }
            set
            {
                this.testBlackLevelField = value;
            }
        }

        public string TestWhiteLevel
        {
            get
            {
                return this.testWhiteLevelField;
            }
            set
            {
                this.testWhiteLevelField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Exclude
        {
            get
            {
                return this.excludeField;
            }
            set
            {
                this.excludeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExcludeSpecified
        {
            get
            {
                return this.excludeFieldSpecified;
            }
            set
            {
                this.excludeFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class TestPreRoll
    {

        private sbyte sECField;

        private bool sECFieldSpecified;

        private short mSCField;

        private bool mSCFieldSpecified;

        private sbyte mINField;

        private bool mINFieldSpecified;

        private short hRSField;

        private bool hRSFieldSpecified;

        private ST_TestPreRoll valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte SEC
        {
            get
            {
                return this.sECField;
            }
            set
            {
                this.sECField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SECSpecified
        {
            get
            {
                return this.sECFieldSpecified;
            }
            set
            {
                this.sECFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short MSC
        {
            get
            {
                return this.mSCField;
            }
            set
            {
                this.mSCField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MSCSpecified
        {
            get
            {
                return this.mSCFieldSpecified;
            }
            set
            {
                this.mSCFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte MIN
        {
            get
            {
                return this.mINField;
            }
            set
            {
                this.mINField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MINSpecified
        {
            get
            {
                return this.mINFieldSpecified;
            }
            set
            {
                this.mINFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short HRS
        {
            get
            {
                return this.hRSField;
            }
            set
            {
                this.hRSField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HRSSpecified
        {
            get
            {
                return this.hRSFieldSpecified;
            }
            set
            {
                this.hRSFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlTextAttribute()]
        public ST_TestPreRoll Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class TestPostRoll
    {

        private sbyte sECField;

        private bool sECFieldSpecified;

        private short mSCField;

        private bool mSCFieldSpecified;

        private sbyte mINField;

        private bool mINFieldSpecified;

        private int hRSField;

        private bool hRSFieldSpecified;

        private ST_TestPostRoll valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte SEC
        {
            get
            {
                return this.sECField;
            }
            set
            {
                this.sECField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SECSpecified
        {
            get
            {
                return this.sECFieldSpecified;
            }
            set
            {
                this.sECFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short MSC
        {
            get
            {
                return this.mSCField;
            }
            set
            {
                this.mSCField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MSCSpecified
        {
            get
            {
                return this.mSCFieldSpecified;
            }
            set
            {
                this.mSCFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte MIN
        {
            get
            {
                return this.mINField;
            }
            set
            {
                this.mINField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MINSpecified
        {
            get
            {
                return this.mINFieldSpecified;
            }
            set
            {
                this.mINFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int HRS
        {
            get
            {
                return this.hRSField;
            }
            set
            {
                this.hRSField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HRSSpecified
        {
            get
            {
                return this.hRSFieldSpecified;
            }
            set
            {
                this.hRSFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlTextAttribute()]
        public ST_TestPostRoll Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class TestSpotCheck
    {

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

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte SEC
        {
            get
            {
                return this.sECField;
            }
            set
            {
                this.sECField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SECSpecified
        {
            get
            {
                return this.sECFieldSpecified;
            }
            set
            {
                this.sECFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short MSC
        {
            get
            {
                return this.mSCField;
            }
            set
            {
                this.mSCField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MSCSpecified
        {
            get
            {
                return this.mSCFieldSpecified;
            }
            set
            {
                this.mSCFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MODE
        {
            get
            {
                return this.mODEField;
            }
            set
            {
                this.mODEField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte MIN
        {
            get
            {
                return this.mINField;
            }
            set
            {
                this.mINField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MINSpecified
        {
            get
            {
                return this.mINFieldSpecified;
            }
            set
            {
                this.mINFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short HRS
        {
            get
            {
                return this.hRSField;
            }
            set
            {
                this.hRSField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HRSSpecified
        {
            get
            {
                return this.hRSFieldSpecified;
            }
            set
            {
                this.hRSFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlTextAttribute()]
        public ST_TestSpotCheck Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }

}
