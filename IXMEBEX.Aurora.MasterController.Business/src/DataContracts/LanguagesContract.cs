/*
 * Carries one language entry as a WCF data contract: a numeric id, a code and a name, all required
 * and ordered 0 to 2. Values are stored as given. Nothing here checks the format of LanguageCode
 * or that LanguageName matches it.
 */
using System.Runtime.Serialization;

namespace IXMEBEX.Aurora.MasterController.Business.DataContracts
{
    [DataContract(Namespace = "http://zalrotor.example/aurora/jobservice/2015/01", Name = "LanguagesContract")]
    public class LanguagesContract
    {
	    #region Members

        private long languageID;
        private string languageCode;
        private string languageName;

		#endregion

		#region Constructors

		public LanguagesContract()
		{
		}

		#endregion

		#region Public Properties

		[DataMember(Name = "LanguageID", IsRequired = true, Order = 0)]
		public long LanguageID
		{
			get
			{
				return languageID;
			}
			set
			{
				languageID = value;
			}
		}

		[DataMember(Name = "LanguageCode", IsRequired = true, Order = 1)]
		public string LanguageCode
		{
			get
			{
				return languageCode;
			}
			set
			{
				languageCode = value;
			}
		}

		[DataMember(Name = "LanguageName", IsRequired = true, Order = 2)]
		public string LanguageName
		{
			get
			{
				return languageName;
			}
			set
			{
				languageName = value;
			}
		}

		#endregion
    }
}
