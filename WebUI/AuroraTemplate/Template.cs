using System;
using System.Xml.Serialization;

namespace AuroraTemplate
{
	// The audio service map is the audio layout profile's.
	using Audio_ServiceMap = AuroraProfile.AudioLayout.Audio_ServiceMap;

	#region Template

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
	public class Default
	{

		private TemplatePreRoll templatePreRollField;

		private TemplatePostRoll templatePostRollField;

		private TemplateSpotCheck templateSpotCheckField;

		private int templateInfoUntilOccurencesField;

		private int templateWarningUntilOccurencesField;

		private int templateErrorUntilOccurencesField;

		private int templateAbortUntilOccurencesField;

		private int templateStopTestAfterOccurencesField;

		private int templateBlackLevelField;

		private short templateWhiteLevelField;

		private string templateAC3CRCModeField;

		private string templateAvgAudioLoudnessModeField;

		private TemplateTitleCardLocationType? templateTitleCardLocationTypeField;

		private bool templateTitleCardLocationTypeFieldSpecified;

		private string templateTitleCardLocationValueField;

		private AudioChannelMap audioChannelMapField;

		private TemplateFrameInfoEnabled templateFrameInfoEnabledField;

		private bool templateFrameInfoEnabledFieldSpecified;

		private string templateTestsPassedMoveLocationField;

		private string templateTestsFailedMoveLocationField;

		private string templateTimecodeOrderField;

		private Audio_ServiceMap audioServiceMapField;

		/// <remarks/>
		public TemplatePreRoll TemplatePreRoll
		{
			get
			{
				return this.templatePreRollField;
			}
			set
			{
				this.templatePreRollField = value;
			}
		}

		/// <remarks/>
		public TemplatePostRoll TemplatePostRoll
		{
			get
			{
				return this.templatePostRollField;
			}
			set
			{
				this.templatePostRollField = value;
			}
		}

		/// <remarks/>
		public TemplateSpotCheck TemplateSpotCheck
		{
			get
			{
				return this.templateSpotCheckField;
			}
			set
			{
				this.templateSpotCheckField = value;
			}
		}

		/// <remarks/>
		public int TemplateInfoUntilOccurences
		{
			get
			{
				return this.templateInfoUntilOccurencesField;
			}
			set
			{
				this.templateInfoUntilOccurencesField = value;
			}
		}

		/// <remarks/>
		public int TemplateWarningUntilOccurences
		{
			get
			{
				return this.templateWarningUntilOccurencesField;
			}
			set
			{
				this.templateWarningUntilOccurencesField = value;
			}
		}

		/// <remarks/>
		public int TemplateErrorUntilOccurences
		{
			get
			{
				return this.templateErrorUntilOccurencesField;
			}
			set
			{
				this.templateErrorUntilOccurencesField = value;
			}
		}

		/// <remarks/>
		public int TemplateAbortUntilOccurences
		{
			get
			{
				return this.templateAbortUntilOccurencesField;
			}
			set
			{
				this.templateAbortUntilOccurencesField = value;
			}
		}

		/// <remarks/>
		public int TemplateStopTestAfterOccurences
		{
			get
			{
				return this.templateStopTestAfterOccurencesField;
			}
			set
			{
				this.templateStopTestAfterOccurencesField = value;
			}
		}

		/// <remarks/>
		public int TemplateBlackLevel
		{
			get
			{
				return this.templateBlackLevelField;
			}
			set
			{
				this.templateBlackLevelField = value;
			}
		}

		/// <remarks/>
		public short TemplateWhiteLevel
		{
			get
			{
				return this.templateWhiteLevelField;
			}
			set
			{
				this.templateWhiteLevelField = value;
			}
		}

		/// <remarks/>
		public string TemplateAC3CRCMode
		{
			get
			{
				return this.templateAC3CRCModeField;
			}
			set
			{
				this.templateAC3CRCModeField = value;
			}
		}

		/// <remarks/>
		public string TemplateAvgAudioLoudnessMode
		{
			get
			{
				return this.templateAvgAudioLoudnessModeField;
			}
			set
			{
				this.templateAvgAudioLoudnessModeField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public TemplateTitleCardLocationType? TemplateTitleCardLocationType
		{
			get
			{
				return this.templateTitleCardLocationTypeField;
			}
			set
			{
				this.templateTitleCardLocationTypeField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool TemplateTitleCardLocationTypeSpecified
		{
			get
			{
				return this.templateTitleCardLocationTypeFieldSpecified;
			}
			set
			{
				this.templateTitleCardLocationTypeFieldSpecified = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string TemplateTitleCardLocationValue
		{
			get
			{
				return this.templateTitleCardLocationValueField;
			}
			set
			{
				this.templateTitleCardLocationValueField = value;
			}
		}

		/// <remarks/>
		public AudioChannelMap AudioChannelMap
		{
			get
			{
				return this.audioChannelMapField;
			}
			set
			{
				this.audioChannelMapField = value;
			}
		}

		/// <remarks/>
		public TemplateFrameInfoEnabled TemplateFrameInfoEnabled
		{
			get
			{
				return this.templateFrameInfoEnabledField;
			}
			set
			{
				this.templateFrameInfoEnabledField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool TemplateFrameInfoEnabledSpecified
		{
			get
			{
				return this.templateFrameInfoEnabledFieldSpecified;
			}
			set
			{
				this.templateFrameInfoEnabledFieldSpecified = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string TemplateTestsPassedMoveLocation
		{
			get
			{
				return this.templateTestsPassedMoveLocationField;
			}
			set
			{
				this.templateTestsPassedMoveLocationField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string TemplateTestsFailedMoveLocation
		{
			get
			{
				return this.templateTestsFailedMoveLocationField;
			}
			set
			{
				this.templateTestsFailedMoveLocationField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		public string TemplateTimecodeOrder
		{
			get
			{
				return this.templateTimecodeOrderField;
			}
			set
			{
				this.templateTimecodeOrderField = value;
			}
		}

		/// <remarks/>
		public Audio_ServiceMap AudioServiceMap
		{
			get
			{
				return this.audioServiceMapField;
			}
			set
			{
				this.audioServiceMapField = value;
			}
		}
	}
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
	public class Template
	{

		private Default defaultField;

		private Test[] testField;

		private Streams streamsField;

		private string nameField;

		/// <remarks/>
		public Default Default
		{
			get
			{
				return this.defaultField;
			}
			set
			{
				this.defaultField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("Test")]
		public Test[] Test
		{
			get
			{
				return this.testField;
			}
			set
			{
				this.testField = value;
			}
		}

		/// <remarks/>
		public Streams Streams
		{
			get
			{
				return this.streamsField;
			}
			set
			{
				this.streamsField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string name
		{
			get
			{
				return this.nameField;
			}
			set
			{
				this.nameField = value;
			}
		}
	}
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
	public class Streams
	{

		private StreamsStream[] streamField;

		private int countField;

		private bool countFieldSpecified;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("Stream", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public StreamsStream[] Stream
		{
			get
			{
				return this.streamField;
			}
			set
			{
				this.streamField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int Count
		{
			get
			{
				return this.countField;
			}
			set
			{
				this.countField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool CountSpecified
		{
			get
			{
				return this.countFieldSpecified;
			}
			set
			{
				this.countFieldSpecified = value;
			}
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	public class StreamsStream
	{

		private string streamCodeField;

		private string streamNameField;

		private string codecField;

		private string streamIDField;

		private string checkField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string StreamCode
		{
			get
			{
				return this.streamCodeField;
			}
			set
			{
				this.streamCodeField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string StreamName
		{
			get
			{
				return this.streamNameField;
			}
			set
			{
				this.streamNameField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Codec
		{
			get
			{
				return this.codecField;
			}
			set
			{
				this.codecField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string StreamID
		{
			get
			{
				return this.streamIDField;
			}
			set
			{
				this.streamIDField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string Check
		{
			get
			{
				return this.checkField;
			}
			set
			{
				this.checkField = value;
			}
		}
	}

	#endregion
	#region TemplatePreRoll

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
	public class TemplatePreRoll
	{

		private sbyte sECField;

		private bool sECFieldSpecified;

		private short mSCField;

		private bool mSCFieldSpecified;

		private sbyte mINField;

		private bool mINFieldSpecified;

		private int hRSField;

		private bool hRSFieldSpecified;

		private ST_TemplatePreRoll valueField;

		/// <remarks/>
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

		/// <remarks/>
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

		/// <remarks/>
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

		/// <remarks/>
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

		/// <remarks/>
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

		/// <remarks/>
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

		/// <remarks/>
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

		/// <remarks/>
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

		/// <remarks/>
		[System.Xml.Serialization.XmlTextAttribute()]
		public ST_TemplatePreRoll Value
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
	#endregion
	#region TemplatePostRoll

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
	public class TemplatePostRoll
	{

		private sbyte sECField;

		private bool sECFieldSpecified;

		private short mSCField;

		private bool mSCFieldSpecified;

		private sbyte mINField;

		private bool mINFieldSpecified;

		private int hRSField;

		private bool hRSFieldSpecified;

		private ST_TemplatePostRoll valueField;

		/// <remarks/>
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

		/// <remarks/>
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

		/// <remarks/>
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

		/// <remarks/>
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

		/// <remarks/>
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

		/// <remarks/>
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

		/// <remarks/>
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

		/// <remarks/>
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

		/// <remarks/>
		[System.Xml.Serialization.XmlTextAttribute()]
		public ST_TemplatePostRoll Value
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
	#endregion
	#region TemplateSpotCheck

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
	public class TemplateSpotCheck
	{

		private sbyte sECField;

		private short mSCField;

		private TemplateSpotCheckMODE mODEField;

		private sbyte mINField;

		private int hRSField;

		private ST_TemplateSpotCheck valueField;

		/// <remarks/>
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

		/// <remarks/>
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

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public TemplateSpotCheckMODE MODE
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

		/// <remarks/>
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

		/// <remarks/>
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

		/// <remarks/>
		[System.Xml.Serialization.XmlTextAttribute()]
		public ST_TemplateSpotCheck Value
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
	#endregion
}
