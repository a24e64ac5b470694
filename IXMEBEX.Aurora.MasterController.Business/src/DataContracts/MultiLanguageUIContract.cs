/*
 * Carries an id, a name and a value string as a WCF data contract. All three are required and
 * ordered 0 to 2, and none is checked or transformed.
 */
using System.Runtime.Serialization;

namespace IXMEBEX.Aurora.MasterController.Business.DataContracts
{
    [DataContract(Namespace = "http://zalrotor.example/aurora/jobservice/2015/01", Name = "MultiLanguageUIContract")]
    public class MultiLanguageUIContract
	{
		#region Members

        private long id;
        private string name;
        /// <summary>
        /// The field is named _value so it does not clash with the implicit value parameter of the
        /// Value setter, which assigns from that parameter.
        /// </summary>
        private string _value;

		#endregion

		#region Constructors

		public MultiLanguageUIContract()
		{
		}

		#endregion

		#region Public Properties

		[DataMember(Name = "ID", IsRequired = true, Order = 0)]
		public long ID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		[DataMember(Name = "Name", IsRequired = true, Order = 1)]
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		[DataMember(Name = "Value", IsRequired = true, Order = 2)]
		public string Value
		{
			get
			{
				return _value;
			}
			set
			{
				_value = value;
			}
		}

		#endregion
    }
}
