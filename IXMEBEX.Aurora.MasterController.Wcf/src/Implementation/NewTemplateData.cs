/*
 * Serves template, profile and template-item data from a MySQL database through a WCF service
 * contract; all database work here runs on connections from GetConnection, each opened inside a
 * using block. Read methods build SQL text or parameterized commands, fill a DataSet and either
 * return it or map its rows to Template objects in CreateTemplateList. ImportTemplate,
 * CopyTemplate and SaveXmlTemplate all save through SaveXmlTemplateGetNewTID, which sets the smart
 * flag from the XML itself. Deletes only clear bIsActive: DoDeleteTemplate tries the
 * smart-template update first and, when nothing matched, refuses a plain template still named by
 * an active smart template. Many reads share the sqlDataAdapter and resultDataSet fields,
 * replacing both on each call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySqlConnector;
using System.Xml;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;
using IXMEBEX.Aurora.MasterController.Business.SmartTemplate;
using IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.Errors;
using System.Xml.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
namespace IXMEBEX.Aurora.MasterController.Wcf.Implementation
{
	using Configuration = System.Configuration;
	using System.Linq;


	/// <summary>
	/// Per-session instancing with single concurrency gives each client session its own instance
	/// and runs its calls one at a time, so two calls never fill the two fields below at once.
	/// </summary>
	[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
	[ServiceBehavior(Name = "NewTemplateData", Namespace = "http://templates.example/aurora/NewTemplateData/2015/01", InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Single, AddressFilterMode = AddressFilterMode.Any)]
	public class NewTemplateData : INewTemplateDataContract
	{
		/// <summary>
		/// Adapter of the most recent read that stores one; each such method replaces it with a new
		/// adapter, so nothing in it carries over between calls.
		/// </summary>
		private MySqlDataAdapter sqlDataAdapter;
		/// <summary>
		/// Each read that uses this field assigns a fresh DataSet before filling it, so a DataSet
		/// already handed to a caller is not changed by a later call on the same instance.
		/// </summary>
		private DataSet resultDataSet;

		/// <summary>
		/// Returns an opened connection, except when Open throws a MySqlException: that is logged and
		/// the unopened connection is returned, so the caller's first command fails instead. A
		/// missing "ConnectionString" app setting throws from ToString and is not caught here.
		/// </summary>
		MySqlConnection GetConnection()
		{
			MySqlConnection conn = null;
			try
			{
				conn = new MySqlConnection(Configuration.ConfigurationManager.AppSettings["ConnectionString"].ToString());
				// A freshly built MySqlConnection starts Closed, so Open runs on every call.
				if (conn.State != ConnectionState.Open)
				{
					conn.Open();
				}
			}
			catch (MySqlException ex)
			{
				EventLogger.WriteToEventLog("GetConnection:> " + ex.Message, "WCF", System.Diagnostics.EventLogEntryType.Error,
					Properties.Resource.EventViewerFolder);
			}
			return conn;
		}

		public DataSet ReadTests()
		{
			// A local DataSet that hides the resultDataSet field, so this method leaves both
			// shared fields untouched.
			DataSet resultDataSet = new DataSet();
			using (MySqlConnection conn = GetConnection())
			{
				// One adapter serves every query below: changing SelectCommand.CommandText reruns
				// it on the same open connection, and each Fill adds a table under the given name,
				// so callers can find each table by the name given here.
				MySqlDataAdapter dataAdapter = new MySqlDataAdapter("SELECT * FROM tbl_ItemCategory", conn);
				dataAdapter.Fill(resultDataSet, "tbl_ItemCategory");

				dataAdapter.SelectCommand.CommandText = "SELECT * FROM tbl_Item order by displayorder";
				dataAdapter.Fill(resultDataSet, "tbl_Item");

				dataAdapter.SelectCommand.CommandText = "SELECT * FROM tbl_ItemTest order by DisplayOrder";
				dataAdapter.Fill(resultDataSet, "tbl_ItemTest");

				dataAdapter.SelectCommand.CommandText = "SELECT * FROM tbl_RelationalOperator";
				dataAdapter.Fill(resultDataSet, "tbl_RelationalOperator");

				dataAdapter.SelectCommand.CommandText = "SELECT * FROM tbl_ItemTestArgument";
				dataAdapter.Fill(resultDataSet, "tbl_ItemTestArgument");

				// Options pairs each option-list member with its list's id as opt_id; the inner
				// join drops lists that have no members.
				dataAdapter.SelectCommand.CommandText =
					"SELECT  ol.id as opt_id, olm.Id,olm.Name,olm.Label, olm.Value FROM tbl_OptionList ol join tbl_OptionListMember olm on olm.OptionListId = ol.Id";

				dataAdapter.Fill(resultDataSet, "Options");
				dataAdapter.SelectCommand.CommandText = "SELECT  * FROM tbl_OptionList";
				dataAdapter.Fill(resultDataSet, "tbl_OptionList");
				dataAdapter.SelectCommand.CommandText = "SELECT  * FROM tbl_OptionListMember";
				dataAdapter.Fill(resultDataSet, "tbl_OptionListMember");

				dataAdapter.SelectCommand.CommandText = "SELECT * FROM tbl_ItemTestCondition";
				dataAdapter.Fill(resultDataSet, "tbl_ItemTestCondition");



				dataAdapter.SelectCommand.CommandText = "SELECT * FROM tbl_TemplateItemValue";
				dataAdapter.Fill(resultDataSet, "tbl_TemplateItemValue");

				dataAdapter.SelectCommand.CommandText = "SELECT * FROM tbl_TemplateItemTestValue";
				dataAdapter.Fill(resultDataSet, "tbl_TemplateItemTestValue");

				dataAdapter.SelectCommand.CommandText = "SELECT * FROM tbl_ItemTestRelationalOperator";
				dataAdapter.Fill(resultDataSet, "tbl_ItemTestRelationalOperator");

				dataAdapter.SelectCommand.CommandText = "SELECT * FROM tbl_TemplateTestArgValue";
				dataAdapter.Fill(resultDataSet, "tbl_TemplateTestArgValue");

				dataAdapter.SelectCommand.CommandText = "SELECT * FROM tbl_TemplateTestConditionValue";
				dataAdapter.Fill(resultDataSet, "tbl_TemplateTestConditionValue");
			}
			return resultDataSet;
		}

		public DataSet GetItemCategories()
		{
			using (MySqlConnection conn = GetConnection())
			{
				// Fill without a table name puts the rows in a table named Table, which callers
				// reach as Tables[0]; the other single-query reads below do the same.
				this.sqlDataAdapter = new MySqlDataAdapter("Select * from tbl_ItemCategory", conn);
				this.resultDataSet = new DataSet();
				this.sqlDataAdapter.Fill(this.resultDataSet);
			}
			return this.resultDataSet;
		}

		public DataSet GetItems(int categoryId)
		{
			using (MySqlConnection conn = GetConnection())
			{
				// The left join keeps every item of the category; extraname holds the name of a
				// test of that item with IsActive = 0, or null when there is none, and an item
				// with two such tests appears in two rows.
				this.sqlDataAdapter = new MySqlDataAdapter("SELECT item.*, ittest.name as extraname FROM tbl_Item item left join tbl_ItemTest ittest on (item.id = ittest.itemid  and ittest.IsActive = 0) where item.CategoryId=" + categoryId + " order by item.displayorder", conn);
				this.resultDataSet = new DataSet();
				this.sqlDataAdapter.Fill(this.resultDataSet);
			}
			return this.resultDataSet;
		}

		public DataSet GetItemTests(int itemId)
		{
			using (MySqlConnection conn = GetConnection())
			{
				// Only tests with IsActive = 1 are listed, in DisplayOrder.
				this.sqlDataAdapter = new MySqlDataAdapter("SELECT * FROM tbl_ItemTest where ItemId=" + itemId + " and IsActive=1" + " order by DisplayOrder", conn);
				this.resultDataSet = new DataSet();
				this.sqlDataAdapter.Fill(this.resultDataSet);
			}
			return this.resultDataSet;
		}

		public DataSet GetTestRelationalOperators(int itemTestId)
		{
			using (MySqlConnection conn = GetConnection())
			{
				// Returns the operators linked to the test through tbl_ItemTestRelationalOperator;
				// a test with no links gives an empty table.
				this.sqlDataAdapter =
					new MySqlDataAdapter("SELECT r.Id,r.Name,r.code FROM tbl_RelationalOperator r join tbl_ItemTestRelationalOperator itro on itro.RelationaloperatorId = r.Id where itro.ItemTestId=" + itemTestId, conn);
				this.resultDataSet = new DataSet();
				this.sqlDataAdapter.Fill(this.resultDataSet);
			}
			return this.resultDataSet;
		}

		public DataSet GetTestArguments(int itemTestId)
		{
			using (MySqlConnection conn = GetConnection())
			{
				this.sqlDataAdapter = new MySqlDataAdapter("SELECT * FROM tbl_ItemTestArgument where ItemTestId=" + itemTestId, conn);
				this.resultDataSet = new DataSet();
				this.sqlDataAdapter.Fill(this.resultDataSet);
			}
			return this.resultDataSet;
		}

		public DataSet GetOptions(int testArgId)
		{
			using (MySqlConnection conn = GetConnection())
			{
				// Inner joins run from the argument through its option list to the members, so an
				// argument with no option list, or a list with no members, gives an empty table.
				this.sqlDataAdapter = new MySqlDataAdapter("SELECT  OLM.Id,OLM.Name,OLM.Label, OLM.Value FROM tbl_ItemTestArgument ita join tbl_OptionList ol on ita.OptionListId = ol.Id join tbl_OptionListMember olm on olm.OptionListId = ol.Id where ita.Id =" + testArgId, conn);
				this.resultDataSet = new DataSet();
				this.sqlDataAdapter.Fill(this.resultDataSet);
			}
			return this.resultDataSet;
		}

		public DataSet GetTestConditions(int itemTestId)
		{
			using (MySqlConnection conn = GetConnection())
			{
				this.sqlDataAdapter = new MySqlDataAdapter("SELECT * FROM tbl_ItemTestCondition where ItemTestId=" + itemTestId, conn);
				this.resultDataSet = new DataSet();
				this.sqlDataAdapter.Fill(this.resultDataSet);
			}
			return this.resultDataSet;
		}

		public DataSet GetTemplateItemValue(int itemId, int templateId)
		{
			using (MySqlConnection conn = GetConnection())
			{
				// Rows must match both the item and the template; the three methods below follow
				// the same pattern for tests, test arguments and conditions.
				this.sqlDataAdapter = new MySqlDataAdapter("SELECT * FROM tbl_TemplateItemValue where ItemId=" + itemId + " and TemplateId=" + templateId, conn);
				this.resultDataSet = new DataSet();
				this.sqlDataAdapter.Fill(this.resultDataSet);
			}
			return this.resultDataSet;
		}

		public DataSet GetTemplateItemTestValue(int itemTestId, int templateId)
		{
			using (MySqlConnection conn = GetConnection())
			{
				this.sqlDataAdapter = new MySqlDataAdapter("SELECT * FROM tbl_TemplateItemTestValue where ItemTestId=" + itemTestId + " and TemplateId=" + templateId, conn);
				this.resultDataSet = new DataSet();
				this.sqlDataAdapter.Fill(this.resultDataSet);
			}
			return this.resultDataSet;
		}

		public DataSet GettemplateTestArgValue(int testArgId, int templateId)
		{
			using (MySqlConnection conn = GetConnection())
			{
				this.sqlDataAdapter = new MySqlDataAdapter("SELECT * FROM tbl_TemplateTestArgValue where ItemTestArgId=" + testArgId + " and TemplateId=" + templateId, conn);
				this.resultDataSet = new DataSet();
				this.sqlDataAdapter.Fill(this.resultDataSet);
			}
			return this.resultDataSet;
		}

		public DataSet GettemplateTestConditionValue(int conditionId, int templateId)
		{
			using (MySqlConnection conn = GetConnection())
			{
				this.sqlDataAdapter = new MySqlDataAdapter("SELECT * FROM tbl_TemplateTestConditionValue where ConditionId=" + conditionId + " and TemplateId=" + templateId, conn);
				this.resultDataSet = new DataSet();
				this.sqlDataAdapter.Fill(this.resultDataSet);
			}
			return this.resultDataSet;
		}

		/// <summary>
		/// True only when the document's root element is SmartTemplate: the absolute path
		/// /SmartTemplate matches the root alone, so &lt;SmartTemplate name="A"/&gt; gives true
		/// while &lt;Root&gt;&lt;SmartTemplate/&gt;&lt;/Root&gt; gives false. Text that fails to
		/// load as XML also gives false.
		/// </summary>
		public static bool IsSmartTemplate(string xml)
		{
			try
			{
				var m_objXMLDoc = new XmlDocument();
				m_objXMLDoc.LoadXml(xml);

				var oSampleXMLNodeList = m_objXMLDoc.SelectNodes("/SmartTemplate");
				if (oSampleXMLNodeList != null && oSampleXMLNodeList.Count == 1)
				{
					return true;
				}

			}
			catch (Exception)
			{
				return false;
			}

			return false;
		}

		public string SaveXmlTemplate(string templateName, byte flag, DateTime time, string sDate, string eDate, string xml, int userId)
		{
			// A save that gives no template id throws, as ImportTemplate does. The saved XML is
			// returned unchanged.
			if (SaveXmlTemplateGetNewTID(templateName, flag, time, sDate, eDate, xml, userId) <= 0)
			{
				throw new Exception("The template " + templateName + " could not be saved.");
			}
			return xml;
		}

		/// <returns>new Template ID, or -1 for error</returns>
		public int SaveXmlTemplateGetNewTID(string templateName, byte flag, DateTime time, string sDate, string eDate, string xml, int userId)
		{
			// Stays -1 when opening or executing throws, since the outer catch logs and returns it
			// unchanged. A completed call gives the parsed output id instead, and TryParse stores
			// 0 when the output is DBNull, whose text is empty. Callers treat any value at or
			// below 0 as failure.
			int newTemplateId = -1;

			try
			{
				using (var conn = GetConnection())
				{
					// Parameters are bound by name and all set before the single ExecuteNonQuery;
					// the procedure gets 0 as @templateId and reports the new id in
					// @newTemplateId.
					MySqlCommand cmd = new MySqlCommand("dbo.SaveNewTemplate", conn);
					cmd.CommandType = System.Data.CommandType.StoredProcedure;

					var parameter = cmd.Parameters.Add("@templateId", MySqlDbType.Int32);
					parameter.Direction = ParameterDirection.Input;
					parameter.Value = 0;

					parameter = cmd.Parameters.Add("@templateName", MySqlDbType.VarChar);
					parameter.Direction = ParameterDirection.Input;
					parameter.Value = templateName;

					parameter = cmd.Parameters.Add("@startTimeCode", MySqlDbType.VarChar);
					parameter.Direction = ParameterDirection.Input;
					parameter.Value = sDate;

					parameter = cmd.Parameters.Add("@endTimeCode", MySqlDbType.VarChar);
					parameter.Direction = ParameterDirection.Input;
					parameter.Value = eDate;

					parameter = cmd.Parameters.Add("@IsActive", MySqlDbType.Bit);
					parameter.Direction = ParameterDirection.Input;
					parameter.Value = flag;

					parameter = cmd.Parameters.Add("@TemplateXML", MySqlDbType.LongText);
					parameter.Direction = ParameterDirection.Input;
					parameter.Value = xml;

					parameter = cmd.Parameters.Add("@isSmart", MySqlDbType.Bit);
					parameter.Direction = ParameterDirection.Input;
					// The smart flag is derived from the XML here, so any caller saving a document
					// whose root is SmartTemplate stores it as smart without passing a flag.
					parameter.Value = IsSmartTemplate(xml);

					parameter = cmd.Parameters.Add("@userId", MySqlDbType.Int32);
					parameter.Direction = ParameterDirection.Input;
					parameter.Value = userId;

					// Output parameter: its Value is read only after ExecuteNonQuery returns.
					parameter = cmd.Parameters.Add("@newTemplateId", MySqlDbType.Int32);
					parameter.Direction = ParameterDirection.Output;


					parameter = cmd.Parameters.Add("@error", MySqlDbType.VarChar);
					parameter.Direction = ParameterDirection.ReturnValue;

					cmd.ExecuteNonQuery();
					try
					{
						// If Value is null, ToString throws and the empty catch leaves the id at
						// -1; a non-numeric value makes TryParse store 0.
						Int32.TryParse(cmd.Parameters["@newTemplateId"].Value.ToString(), out newTemplateId);
					}
					catch { }
				}
			}
			catch (Exception ex)
			{
				EventLogger.WriteToEventLog("SaveXmlTemplate:> " + ex.Message, "WCF", System.Diagnostics.EventLogEntryType.Error,
							Properties.Resource.EventViewerFolder);
			}
			return newTemplateId;
		}

		public int SaveXmlProfile(string profileName, byte flag, string profileType, string xml)
		{
			// Same result rules as SaveXmlTemplateGetNewTID: -1 after a logged exception or a null
			// output value, 0 when the output text does not parse, the new id otherwise.
			int newprofileId = -1;

			try
			{
				using (var conn = GetConnection())
				{
					MySqlCommand cmd = new MySqlCommand("dbo.SaveNewProfile", conn);
					cmd.CommandType = System.Data.CommandType.StoredProcedure;

					var parameter = cmd.Parameters.Add("@profileId", MySqlDbType.Int32);
					parameter.Direction = ParameterDirection.Input;
					parameter.Value = 0;

					parameter = cmd.Parameters.Add("@profileName", MySqlDbType.VarChar);
					parameter.Direction = ParameterDirection.Input;
					parameter.Value = profileName;

					parameter = cmd.Parameters.Add("@IsActive", MySqlDbType.Bit);
					parameter.Direction = ParameterDirection.Input;
					parameter.Value = flag;

					parameter = cmd.Parameters.Add("@ProfileXML", MySqlDbType.LongText);
					parameter.Direction = ParameterDirection.Input;
					parameter.Value = xml;

					parameter = cmd.Parameters.Add("@profileType", MySqlDbType.VarChar);
					parameter.Direction = ParameterDirection.Input;
					parameter.Value = profileType;

					parameter = cmd.Parameters.Add("@newProfileId", MySqlDbType.Int32);
					parameter.Direction = ParameterDirection.Output;

					parameter = cmd.Parameters.Add("@error", MySqlDbType.VarChar);
					parameter.Direction = ParameterDirection.ReturnValue;

					cmd.ExecuteNonQuery();
					try
					{
						Int32.TryParse(cmd.Parameters["@newProfileId"].Value.ToString(), out newprofileId);
					}
					catch { }
				}
			}
			catch (Exception ex)
			{
				EventLogger.WriteToEventLog("SaveXmlProfile:> " + ex.Message, "WCF", System.Diagnostics.EventLogEntryType.Error,
							Properties.Resource.EventViewerFolder);
			}

			return newprofileId;
		}

		/// <summary>
		/// Writes the XML with a parameterized update, then reads the row back on a second
		/// connection and returns one of its columns as text. Errors from either step reach the
		/// caller, and an id with no row updates nothing and then throws when Rows[0] is read.
		/// </summary>
		public string UpdateCurrentTemplate(int templateId, string xml)
		{

			string sqlCommand = "update tbl_Template set [XML]= @xml where lTemplateId=@templateid";

			using (var conn = GetConnection())
			{
				MySqlCommand cmd = new MySqlCommand(sqlCommand, conn);
				cmd.Parameters.Add("@xml", MySqlDbType.LongText).Value = xml;
				cmd.Parameters.Add("@templateid", MySqlDbType.Int32).Value = templateId;

				cmd.ExecuteNonQuery();
			}

			using (MySqlConnection conn = GetConnection())
			{
				this.sqlDataAdapter = new MySqlDataAdapter("SELECT * FROM tbl_Template where lTemplateId='" + templateId + "'", conn);
				this.resultDataSet = new DataSet();
				this.sqlDataAdapter.Fill(this.resultDataSet);
			}

			// Index 6 counts from zero, so this is the seventh column that SELECT * returns; a
			// change to the table's column order changes what this method returns.
			return this.resultDataSet.Tables[0].Rows[0].ItemArray[6].ToString();
		}

		/// <summary>
		/// Fills the given adapter into the shared fields and turns each row of the first table
		/// into a Template. A null adapter gives an empty list. Any exception, such as a missing
		/// column, a DBNull isSmart or a failed query, is logged and the list cleared, so the
		/// caller gets an empty list that looks the same as a query with no rows.
		/// </summary>
		private List<Template> CreateTemplateList(MySqlDataAdapter dataAdapt)
		{
			List<Template> myList = new List<Template>();
			if (dataAdapt == null)
			{
				return myList;
			}
			try
			{
				this.sqlDataAdapter = dataAdapt;
				this.resultDataSet = new DataSet();
				this.sqlDataAdapter.Fill(this.resultDataSet);

				var tbl = this.resultDataSet.Tables[0];

				//lTemplateId,tTemplateName,isSmart
				for (int row = 0; row < tbl.Rows.Count; row++)
				{
					Template t = new Template();
					// Ordinals are looked up by column name, so the select list order does not
					// matter; Id is kept as text and ExportTemplateByName parses it back.
					t.Id = tbl.Rows[row].ItemArray[tbl.Columns["lTemplateId"].Ordinal].ToString();
					t.Name = tbl.Rows[row].ItemArray[tbl.Columns["tTemplateName"].Ordinal].ToString();
					t.IsSmart = Convert.ToBoolean(tbl.Rows[row].ItemArray[tbl.Columns["isSmart"].Ordinal]);
					myList.Add(t);
				}
			}
			catch (Exception ex)
			{
				EventLogger.WriteToEventLog("CreateTemplateList:> " + ex.Message, "ApiService", System.Diagnostics.EventLogEntryType.Error,
							Properties.Resource.EventViewerFolder);
				// Clearing drops rows already mapped before the failure, so a partial list is
				// never returned.
				myList.Clear();
			}
			return myList;
		}

		/// <summary>
		/// Retrieve all active non-smart templates
		/// </summary>
		/// <returns></returns>
		public List<Template> GetAllTemplates()
		{
			List<Template> myList = null;
			using (MySqlConnection conn = GetConnection())
			{
				// Rows with a null XML column are left out as well, and the result is ordered by
				// name.
				myList = CreateTemplateList(new MySqlDataAdapter("SELECT lTemplateId, tTemplateName, isSmart FROM tbl_Template where XML is not null and bIsActive='true' and IsSmart='False' order by tTemplateName", conn));
			}
			return myList;
		}

		public List<Template> GetInactiveTemplates()
		{
			List<Template> myList = null;
			using (MySqlConnection conn = GetConnection())
			{
				// No IsSmart filter is applied, so inactive smart and plain templates come back
				// together.
				myList = CreateTemplateList(new MySqlDataAdapter("SELECT lTemplateId, tTemplateName, isSmart FROM tbl_Template where XML is not null and bIsActive='False' order by tTemplateName", conn));
			}
			return myList;
		}

		public List<Template> GetAllSmartTemplates()
		{
			List<Template> myList = null;
			using (MySqlConnection conn = GetConnection())
			{
				// Active smart templates with XML, ordered by name; ExportTemplateByName searches
				// this list after the plain one.
				myList = CreateTemplateList(new MySqlDataAdapter("SELECT lTemplateId, tTemplateName, isSmart FROM tbl_Template where XML is not null and bIsActive='true' and IsSmart='True' order by tTemplateName", conn));
			}
			return myList;
		}

		/// <summary>
		/// Returns the Xml column of the row with this id, active or not; an id with no row throws
		/// IndexOutOfRangeException at Rows[0], and a DBNull Xml gives an empty string, which
		/// CopyTemplate checks for.
		/// </summary>
		public string GetXMLForCurrenttemplate(int id)
		{
			using (MySqlConnection conn = GetConnection())
			{
				this.sqlDataAdapter = new MySqlDataAdapter("SELECT Xml FROM tbl_Template where lTemplateId=" + id, conn);
				this.resultDataSet = new DataSet();
				this.sqlDataAdapter.Fill(this.resultDataSet);
			}

			return this.resultDataSet.Tables[0].Rows[0].ItemArray[resultDataSet.Tables[0].Columns["Xml"].Ordinal].ToString();
		}

		/// <summary>
		///  Smart Template:
		///  Mark IsActive as False for smart template that has lTemplateId = 'id'
		/// </summary>
		/// <param name="id">Smart Template Id</param>
		/// <returns>Number of smart templates marked as InActive</returns>
		private int CommonDeleteSmartTemplate(int id)
		{
			string queryString = "update tbl_Template set bIsActive = @active where lTemplateId=@id and isSmart=@smart ";
			int recs = 0;
			using (MySqlConnection conn = GetConnection())
			{
				MySqlCommand cmd = new MySqlCommand(queryString, conn);

				//ACTIVE              
				var parameter = cmd.Parameters.Add("@active", MySqlDbType.Bit);
				parameter.Direction = ParameterDirection.Input;
				parameter.Value = "False";

				parameter = cmd.Parameters.Add("@id", MySqlDbType.Int32);
				parameter.Direction = ParameterDirection.Input;
				parameter.Value = id;

				parameter = cmd.Parameters.Add("@smart", MySqlDbType.Bit);
				parameter.Direction = ParameterDirection.Input;
				parameter.Value = "True";

				// DoDeleteTemplate takes a count of 0 or less to mean no smart template has this
				// id.
				recs = cmd.ExecuteNonQuery();
			}
			return recs;
		}

		/// <summary>
		///  Smart Template:
		///  Mark IsActive as False for smart template that has templateName = 'Name'
		/// </summary>
		/// <param name="name">Smart Template Name</param>
		/// <returns>Number of smart templates marked as InActive</returns>
		private int CommonDeleteSmartTemplate(string name)
		{
			string queryString = "update tbl_Template set bIsActive = @active where tTemplateName=@name and isSmart=@smart ";
			int recs = 0;
			using (MySqlConnection conn = GetConnection())
			{
				MySqlCommand cmd = new MySqlCommand(queryString, conn);

				//ACTIVE              
				var parameter = cmd.Parameters.Add("@active", MySqlDbType.Bit);
				parameter.Direction = ParameterDirection.Input;
				parameter.Value = "False";

				parameter = cmd.Parameters.Add("@name", MySqlDbType.VarChar);
				parameter.Direction = ParameterDirection.Input;
				parameter.Value = name;

				parameter = cmd.Parameters.Add("@smart", MySqlDbType.Bit);
				parameter.Direction = ParameterDirection.Input;
				parameter.Value = "True";

				// Every smart row with that name matches, so duplicates are all deactivated and
				// the count can exceed 1.
				recs = cmd.ExecuteNonQuery();
			}

			return recs;
		}

		/// <summary>
		/// Delete a Template that has the id 'id'
		/// </summary>
		/// <param name="id">Id of the Template</param>
		/// <returns>Number of Templates Marked InActive</returns>
		private int CommonDeleteTemplate(int id)
		{
			string queryString = "update tbl_Template set bIsActive = @active where lTemplateId=@id and isSmart=@smart ";
			int recs = 0;
			using (MySqlConnection conn = GetConnection())
			{
				MySqlCommand cmd = new MySqlCommand(queryString, conn);

				//ACTIVE              
				var parameter = cmd.Parameters.Add("@active", MySqlDbType.Bit);
				parameter.Direction = ParameterDirection.Input;
				parameter.Value = "False";

				parameter = cmd.Parameters.Add("@id", MySqlDbType.Int32);
				parameter.Direction = ParameterDirection.Input;
				parameter.Value = id;

				parameter = cmd.Parameters.Add("@smart", MySqlDbType.Bit);
				parameter.Direction = ParameterDirection.Input;
				// Differs from the smart version only in binding "False" to @smart, so a smart row
				// with this id is left alone.
				parameter.Value = "False";

				recs = cmd.ExecuteNonQuery();
			}
			return recs;
		}

		/// <summary>
		/// Delete a Template that has the name 'name'
		/// </summary>
		/// <param name="name">Name of the Template</param>
		/// <returns>Number of Templates Marked InActive</returns>
		private int CommonDeleteTemplate(string name)
		{
			string queryString = "update tbl_Template set bIsActive = @active where tTemplateName=@name and isSmart=@smart ";
			int recs = 0;
			using (MySqlConnection conn = GetConnection())
			{
				MySqlCommand cmd = new MySqlCommand(queryString, conn);

				//ACTIVE              
				var parameter = cmd.Parameters.Add("@active", MySqlDbType.Bit);
				parameter.Direction = ParameterDirection.Input;
				parameter.Value = "False";

				parameter = cmd.Parameters.Add("@name", MySqlDbType.VarChar);
				parameter.Direction = ParameterDirection.Input;
				parameter.Value = name;

				parameter = cmd.Parameters.Add("@smart", MySqlDbType.Bit);
				parameter.Direction = ParameterDirection.Input;
				parameter.Value = "False";

				// All plain rows sharing the name are deactivated together.
				recs = cmd.ExecuteNonQuery();
			}
			return recs;
		}

		/// <summary>
		/// Delete a Template
		/// </summary>
		/// <param name="id">Id of the Template</param>
		private void DoDeleteTemplate(int id)
		{
			// Delete from Smart Template first
			int n = CommonDeleteSmartTemplate(id);
			// A count of 0 means no smart row had this id, so the id is handled as a plain
			// template. Example: plain template 12 named in a UseTemplate element of one active
			// smart template gives a list count of 1, the exception is thrown and nothing is
			// deactivated. A smart id is deactivated at once, with no check of other templates.
			if (n <= 0)
			{
				// This is a normal template
				var smartlist = GetSmartTemplatesThatUseTheTemplateId(id);
				if (smartlist.Count > 0)
				{
					throw new Exception("Template is used in Smart Templates and can not be deleted");
				}
				// Its count is not checked, so an id that matches no row at all ends without an
				// error.
				CommonDeleteTemplate(id);
			}
		}


		/// <summary>
		/// Delete a Template
		/// </summary>
		/// <param name="name">Name of the Template</param>
		private void DoDeleteTemplate(string name)
		{
			//Smart Template
			int n = CommonDeleteSmartTemplate(name);
			// Same order as the id version: smart rows with the name are deactivated first, and
			// plain rows are checked for smart references only when none matched.
			if (n <= 0)
			{
				var smartlist = GetSmartTemplatesThatUseTheTemplateName(name);
				if (smartlist.Count > 0)
				{
					throw new Exception("Template is used in Smart Templates and can not be deleted");
				}
				CommonDeleteTemplate(name);
			}
		}

		/// <summary>
		/// A subquery finds the name of the active plain template with this id; the outer query
		/// returns active smart templates whose XML holds a UseTemplate or OtherwizeUseTemplate
		/// element with that name attribute. An id that is not an active plain template leaves the
		/// subquery empty and gives no rows, and a query error also gives an empty list through
		/// CreateTemplateList.
		/// </summary>
		public List<Template> GetSmartTemplatesThatUseTheTemplateId(int id)
		{
			List<Template> myList = null;
			using (MySqlConnection conn = GetConnection())
			{
				myList = CreateTemplateList(new MySqlDataAdapter("SELECT lTemplateId, tTemplateName, isSmart FROM tbl_Template, " +
															   "(select tTemplateName AS tname from tbl_Template where IsSmart='False' and bIsActive='True' and lTemplateId = " + id + ") AS subq " +
															   "where IsSmart='True' and bIsActive='True' and " +
															   "([Xml].exist('//UseTemplate[@name = sql:column(\"subq.tname\")]') = 1 OR " +
															   "[Xml].exist('//OtherwizeUseTemplate[@name = sql:column(\"subq.tname\")]') = 1) " +
															   " order by tTemplateName",
															   conn));
			}
			return myList;
		}

		public List<Template> GetSmartTemplatesThatUseTheTemplateName(string name)
		{
			List<Template> myList = null;
			using (MySqlConnection conn = GetConnection())
			{
				MySqlDataAdapter dataAdapt = new MySqlDataAdapter("SELECT lTemplateId, tTemplateName, isSmart FROM tbl_Template where IsSmart='True' and bIsActive='True' and " +
															  "([Xml].exist('//UseTemplate[@name = sql:variable(\"@name\")]') = 1 OR [Xml].exist('//OtherwizeUseTemplate[@name = sql:variable(\"@name\")]') = 1)" +
															  " order by tTemplateName",
															   conn);
				dataAdapt.SelectCommand.Parameters.Add("@name", MySqlDbType.VarChar).Value = name ?? string.Empty;
				myList = CreateTemplateList(dataAdapt);
			}
			return myList;
		}

		/// <summary>
		/// Delete a Template
		/// </summary>
		/// <param name="id">Id of the Template</param>
		public List<Template> DeleteSelectedTemplate(int id)
		{
			// Exceptions from DoDeleteTemplate, including the in-use refusal, reach the caller
			// unwrapped; on success the caller gets the refreshed list of active plain templates,
			// which no longer holds the deactivated one.
			DoDeleteTemplate(id);

			return GetAllTemplates();
		}

		public void DeleteTemplateByName(string TemplateName)
		{
			try
			{
				// Any failure, including the in-use refusal, is logged and rethrown wrapped, with
				// the original as InnerException.
				DoDeleteTemplate(TemplateName);
			}
			catch (Exception ex)
			{
				EventLogger.WriteToEventLog("DeleteTemplateByName:> " + ex.Message, "ApiService", System.Diagnostics.EventLogEntryType.Error,
							Properties.Resource.EventViewerFolder);
				throw new Exception("DeleteTemplateByName Error. For more details see the inner exception field.", ex);
			}
		}


		public string ExportTemplateByName(string TemplateName)
		{

			try
			{
				// Active plain templates are searched before active smart ones, so when both lists
				// hold the name the plain template's XML is returned. Equals here is an ordinal,
				// case-sensitive comparison; inactive templates and unmatched names give an empty
				// string.
				List<Template> myList = GetAllTemplates();
				myList.AddRange(GetAllSmartTemplates());
				foreach (var t in myList)
				{
					if (t.Name.Equals(TemplateName))
					{
						// Id was stored as text by CreateTemplateList, so it is parsed back before
						// the XML is read.
						int tempId = int.Parse(t.Id);
						string xml = GetXMLForCurrenttemplate(tempId);
						return xml;
					}
				}
			}
			catch (Exception ex)
			{
				EventLogger.WriteToEventLog("ExportTemplateByName:> " + ex.Message, "ApiService", System.Diagnostics.EventLogEntryType.Error,
							Properties.Resource.EventViewerFolder);
				throw new Exception("ExportTemplateByName Error. For more details see the inner exception field.", ex);
			}

			return string.Empty;
		}

		public bool ImportTemplate(string TemplateXml, int userId, out List<ValidationError> ValidationErrors)
		{
			// Validation runs before anything is parsed or saved; when it fails the method returns
			// false with the errors in ValidationErrors and throws nothing.
			ValidationErrors = new List<ValidationError>();
			bool isValid = XmlValidation.ValidateXml(TemplateXml, ref ValidationErrors);
			if (!isValid)
			{
				return isValid;
			}

			try
			{

				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.LoadXml(TemplateXml);
				string name = null;
				// The name comes from the first SmartTemplate element's name attribute anywhere in
				// the document, so a document with no SmartTemplate element throws here even after
				// it has passed validation.
				XmlAttribute nameAttribute = xmlDoc.SelectSingleNode("//SmartTemplate/@name") as XmlAttribute;
				if (nameAttribute != null)
				{
					name = nameAttribute.Value;
				}
				if (String.IsNullOrEmpty(name))
				{
					throw new Exception("Provided template does not contain [Name] field or [Name] field is empty.");
				}

				// A save that was logged as failed (-1) or returned no id (0) throws. An existing
				// template with the same name is not checked for.
				if (this.SaveXmlTemplateGetNewTID(name,
											Convert.ToByte(true),
											DateTime.Now,
											String.Empty,
											String.Empty,
											TemplateXml,
											userId) <= 0)
				{
					throw new Exception("The template " + name + " could not be saved.");
				}

				return true;
			}
			catch (Exception ex)
			{
				// Failures after validation are logged and rethrown as the same exception object,
				// not wrapped as ImportProfile does.
				EventLogger.WriteToEventLog("ImportTemplate:> " + ex.Message, "ApiService", System.Diagnostics.EventLogEntryType.Error,
							Properties.Resource.EventViewerFolder);
				throw ex;
			}
		}

		public bool ImportProfile(string TemplateXml, string ProfileType, out List<ValidationError> ValidationErrors)
		{
			ValidationErrors = new List<ValidationError>();
			// Validation takes the profile type as well as the XML; a failed validation returns
			// false with the errors filled in.
			bool isValid = XmlValidation.ValidateProfileXml(TemplateXml, ProfileType, ref ValidationErrors);

			if (!isValid)
			{
				return isValid;
			}

			try
			{
				// Text that does not parse throws from GetXMLProfileNameAttribute and is wrapped
				// by the catch below; a profile with no name gives an empty string and the
				// exception below.
				string name = GetXMLProfileNameAttribute(TemplateXml);
				if (String.IsNullOrEmpty(name))
				{
					throw new Exception("Provided template does not contain [Name] field or [Name] field is empty.");
				}

				// As with templates, a save that gives no profile id throws.
				if (SaveXmlProfile(name,
					Convert.ToByte(true),
					ProfileType,
					TemplateXml) <= 0)
				{
					throw new Exception("The profile " + name + " could not be saved.");
				}

				return true;
			}
			catch (Exception ex)
			{
				EventLogger.WriteToEventLog("ImportTemplate:> " + ex.Message, "ApiService", System.Diagnostics.EventLogEntryType.Error,
							Properties.Resource.EventViewerFolder);
				throw new Exception("ImportTemplate Error. For more details see the inner exception field.", ex);
			}
		}

		/// <summary>
		/// Parse runs outside the try, so malformed XML throws to the caller, while a document with
		/// no Name attribute on any FileReadProfile element makes First throw inside the try and
		/// yields an empty string. When several FileReadProfile elements carry Name, the first in
		/// document order wins.
		/// </summary>
		private static string GetXMLProfileNameAttribute(string TemplateXml)
		{
			string retVal = String.Empty;
			XDocument xDoc = XDocument.Parse(TemplateXml);
			try
			{
				var pName = xDoc.Descendants("FileReadProfile")
						.Attributes("Name").First();
				retVal = pName.Value;
			}
			catch { }
			return retVal;
		}


		//Given a Smart Template ID, process that Smart Template in the Master Controller, and returns the actual template name.
		public string ProcessSmartTemplate(int smartTemplateId, string filePath)
		{
			var stp = new SmartTemplateProcessor(smartTemplateId, filePath);
			return stp.GetActualTemplateName();
		}

		/// <summary>
		/// Rename a given template with new name. If the Template Id is smart template, it will load the 
		/// xml data and set the new template name.
		/// </summary>
		/// <param name="templateId">Template Id</param>
		/// <param name="templateName">New Name</param>
		/// <param name="error">Ref variable to return the error back to caller if any</param>
		/// <returns>TRUE: Name changed, FALSE: otherwise</returns>
		public bool RenameTemplate(int templateId, string templateName, ref string error)
		{
			bool retVal = false;

			try
			{
				using (var conn = GetConnection())
				{
					// The XML is read on its own connection while the one opened above stays open;
					// an id with no row throws here, which the catch turns into false with the
					// error message set.
					string xmlData = GetXMLForCurrenttemplate(templateId);
					// For a plain template with no SmartTemplate name attribute the XML comes back
					// unchanged, so only the name column changes.
					string newXmlData = GetXMLWithNewName(xmlData, templateName);
					string sqlCommand = "update tbl_Template set [tTemplateName]= @name, Xml= @xml where lTemplateId=@templateid";
					MySqlCommand cmd = new MySqlCommand(sqlCommand, conn);
					cmd.Parameters.Add("@name", MySqlDbType.VarChar).Value = templateName;
					cmd.Parameters.Add("@xml", MySqlDbType.LongText).Value = newXmlData;
					cmd.Parameters.Add("@templateid", MySqlDbType.Int32).Value = templateId;
					cmd.ExecuteNonQuery();
					// The update's row count is not checked; reaching this line means the read
					// above found the row.
					retVal = true;
				}
			}
			catch (Exception ex)
			{
				retVal = false;
				// error is written only on failure, so a caller reusing the variable keeps its
				// earlier value after a success.
				error = "Failed to rename the template";
				EventLogger.WriteToEventLog("RenameTemplate:> " + ex.Message, "ApiService", System.Diagnostics.EventLogEntryType.Error,
							Properties.Resource.EventViewerFolder);
			}

			return retVal;
		}

		/// <summary>
		/// Rewrites the name attribute of the first SmartTemplate element found anywhere in the
		/// document and returns the document's OuterXml. Since XmlDocument drops insignificant
		/// whitespace by default, the returned text can differ in layout from the input even though
		/// only the name changed. No such attribute, or text that fails to load, returns the input
		/// as given, the latter after logging.
		/// </summary>
		private string GetXMLWithNewName(string xml, string newTemplateName)
		{
			string retVal = xml;
			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.LoadXml(xml);
				XmlAttribute nameAttribute = xmlDoc.SelectSingleNode("//SmartTemplate/@name") as XmlAttribute;
				if (nameAttribute != null)
				{
					nameAttribute.Value = newTemplateName;
					retVal = xmlDoc.OuterXml;
				}
			}
			catch (Exception ex)
			{
				retVal = xml;
				EventLogger.WriteToEventLog("RenameTemplate: Set new name for xml> " + ex.Message, "ApiService", System.Diagnostics.EventLogEntryType.Error,
							Properties.Resource.EventViewerFolder);
			}

			return retVal;
		}



		/// <summary>
		/// Copies the XML of templateId into a new active template named templateName plus a Copy
		/// suffix, a name written both into the name column and, for smart templates, into the XML.
		/// templateName only seeds the new name and is not compared with the template templateId
		/// points to. Every failure returns false: no free name, empty XML, a save without an id,
		/// or any exception, which is not logged here.
		/// </summary>
		public bool CopyTemplate(int templateId, string templateName, int userId)
		{
			bool retVal = false;


			try
			{
				string newTemplateName = null;

				newTemplateName = GetNewSmartTemplateName(templateName);

				if (newTemplateName != null)
				{
					string xmlData = this.GetXMLForCurrenttemplate(templateId);

					// An empty string is what GetXMLForCurrenttemplate returns for a DBNull Xml,
					// so such a row is not copied.
					if (!string.IsNullOrWhiteSpace(xmlData))
					{
						string newXmlData = this.GetXMLWithNewName(xmlData, newTemplateName);
						int newTid = SaveXmlTemplateGetNewTID(newTemplateName,
																Convert.ToByte(true),
																DateTime.Now,
																String.Empty,
																String.Empty,
																newXmlData, userId);
						if (newTid > 0)
						{
							retVal = true;
						}
					}
				}
			}
			catch (Exception)
			{
				retVal = false;
			}

			return retVal;
		}

		/// <summary>
		/// Only active smart templates count, so an inactive or plain template with the same name
		/// does not block it; a null name is looked up as an empty string. Connection and query
		/// errors reach the caller.
		/// </summary>
		public bool CheckSmartTemplateNameExists(string templateName)
		{
			bool retVal = false;
			using (var conn = GetConnection())
			{
				MySqlDataAdapter dataAdapt = new MySqlDataAdapter("SELECT * FROM tbl_Template where bIsActive='True' and isSmart='True' and tTemplateName=@name", conn);
				dataAdapt.SelectCommand.Parameters.Add("@name", MySqlDbType.VarChar).Value = templateName ?? string.Empty;
				DataSet dataSet = new DataSet();
				dataAdapt.Fill(dataSet);
				if (dataSet.Tables[0].Rows.Count > 0)
				{
					retVal = true;
				}
				else
				{
					retVal = false;
				}
			}
			return retVal;
		}

		/// <summary>
		/// Create a new Smart Template Copy Name based on the existing smart template name, to avoid duplicate names
		/// </summary>
		/// <param name="templateName">Original Smart Template Name</param>
		/// <returns>New Smart Template Name</returns>
		private string GetNewSmartTemplateName(string templateName)
		{
			string newSmartTemplateName = null;
			bool nameExists = false;
			// Tries "<name> Copy" first, then "<name> Copy 2" up to "<name> Copy 32000", with no
			// "Copy 1"; each try is a separate query on a new connection. Example: for Report,
			// with Report Copy taken and Report Copy 2 free, the loop stops at i = 2 and returns
			// Report Copy 2.
			string baseName = templateName + " Copy";
			try
			{
				nameExists = CheckSmartTemplateNameExists(baseName);
				if (!nameExists)
				{
					newSmartTemplateName = baseName;
				}
				else
				{
					for (int i = 2; i <= 32000; ++i)
					{
						nameExists = false;
						string tmp = string.Format(" Copy {0}", i);
						baseName = templateName + tmp;
						nameExists = CheckSmartTemplateNameExists(baseName);
						if (!nameExists)
						{
							newSmartTemplateName = baseName;
							break;
						}
					}
				}

			}
			catch { }

			// Null when every candidate is taken or a lookup throws, since the empty catch keeps
			// the null set at the start; CopyTemplate then returns false.
			return newSmartTemplateName;
		}

	}
}
