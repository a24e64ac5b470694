/*
 * Carries one trend-chart row as a WCF data contract: a TestId string and three long values for
 * errors, warnings and infos. All four are required and ordered 0 to 3.
 */
using System.Runtime.Serialization;

namespace IXMEBEX.Aurora.MasterController.Business.DataContracts
{
    [DataContract(Namespace = "http://zalrotor.example/aurora/jobservice/2015/01", Name = "TrendChartContract")]
    public class TrendChartContract
    {
	    #region Members

		private string testId;		
		private long errorSum;
		private long	warningSum;
		private long infoSum;

		#endregion

		#region Constructors

		public TrendChartContract()
		{
		}

		#endregion

		#region Public Properties

        [DataMember(Name = "TestId", IsRequired = true, Order = 0)]
        public string TestId
		{
			get
			{
				return testId;
			}
			set
			{
				testId = value;
			}
		}

		/// <summary>
		/// This member travels as Errors, while its field is errorSum; Warnings and Infos follow
		/// the same pattern. None of the three is checked for negative values.
		/// </summary>
		[DataMember(Name = "Errors", IsRequired = true, Order = 1)]
		public long Errors
		{
			get
			{
				return errorSum;
			}
			set
			{
				errorSum = value;
			}
		}

        [DataMember(Name = "Warnings", IsRequired = true, Order = 2)]
        public long Warnings
		{
			get
			{
				return warningSum;
			}
			set
			{
				warningSum = value;
			}
		}

        [DataMember(Name = "Infos", IsRequired = true, Order = 3)]
        public long Infos
		{
			get
			{
				return infoSum;
			}
			set
			{
				infoSum = value;
			}
		}

		#endregion
    }
}
