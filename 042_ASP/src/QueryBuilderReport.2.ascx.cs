/*
 * Runs the SQL designed in the query builder control through a data service, binds the result to a
 * grid, and stores query designs in a CustomReports table. Page_Load creates the data service on
 * every request, so the click handlers that run later in the page cycle can use it. ExecuteQuery
 * checks the design with OnExecuteQuery, then execute runs it and keeps the grid's session entries
 * in step with the result table. SaveQueryAs inserts a new row and SaveQuery updates the row
 * numbered in Session["QueryID"]. Both first serialize each selected field, with its group-by,
 * where, having and sort details, into JSON stored beside the report text. LoadReport reads a
 * stored report text back into the query text box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ActiveDatabaseSoftware.ActiveQueryBuilder;
using ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Configuration;
using System.Data;
using System.Data.SqlServerCe;
using System.Data.SqlClient;
using System.Data.OleDb;

public partial class QueryBuilderReport : AMS.PageBase
{
	/// <summary>
	/// Hides the base page's Page_Load. It builds a new ServerDataService on every request, before
	/// any click handler runs, because execute reads dataService and page instance fields do not
	/// survive between requests. QueryId is read only on the first GET, and Convert.ToInt32 throws
	/// here on a value that is not numeric.
	/// </summary>
	public new void Page_Load(object sender, EventArgs e)
	{
		dataService = new ServerDataService(Server, HttpContext.Current);

		if (!IsPostBack && Request.QueryString["QueryId"] != null)
			QueryHere(Convert.ToInt32(Request.QueryString["QueryId"]));
		//Pick up any sql in path.
	}

	/// <summary>
	/// Reads the Name query-string value and calls LoadJsonFile only when that parameter is
	/// present.
	/// </summary>
	private void QueryBuilderControl1_Init(object sender, EventArgs e)
	{
		// find json file with sql.
		var document = Request.QueryString["Name"];

		if (document != null)
			LoadJsonFile(document);
	}

	/// <summary>
	/// Click handler for running the design. It looks up the builder control and stores it in
	/// QueryBuilderUserControlCtrl, which execute reads. The query runs only if OnExecuteQuery
	/// accepts the design. If the check fails, the error panel keeps the message that check wrote
	/// and the grid is not rebound.
	/// </summary>
	protected void ExecuteQuery(object sender, EventArgs e)
	{
		// To clear previous output in case if last query trow exception (for example if query string is empty or incorrect)
		pnlError.Visible = false;
		QueryBuilderUserControlCtrl = (QueryBuilderControl)this.FindControl("QueryBuilderControl1");
		if (QueryBuilderUserControlCtrl != null)
		{
			if (OnExecuteQuery(sender, e, QueryBuilderUserControlCtrl))
			{
				// The connection string of the control's metadata container is what gets passed on
				// to execute.
				MetadataContainer metadataContainer = QueryBuilderUserControlCtrl.QueryBuilder.MetadataContainer;
				execute(metadataContainer.ConnectionString);
			}
		}
	}

	/// <summary>
	/// Runs the builder's current SQL through dataService.GetData. It passes the title2 text, the
	/// SQL, zero, whether the bar option is checked and whether the stacked option is checked.
	/// QueryBuilderUserControlCtrl must be assigned before this call, or reading its SQL throws.
	/// </summary>
	protected void execute(String a)
	{
		// The Execute button is hidden as soon as a run starts.
		Execute.Visible = false;
		bool charty;
		// charty just mirrors RadioButtonBar.Checked.
		if (RadioButtonBar.Checked)
		{
			charty = true;
		}
		else
		{
			charty = false;
		};
		DataTable results = dataService.GetData(title2.Text, QueryBuilderUserControlCtrl.QueryBuilder.SQL,
				0, charty, RadioButtonStacked.Checked);
		// SqlString shows the builder SQL as rewritten by TranslateSql, even when GetData returns
		// null.
		SqlString.Text = dataService.TranslateSql(QueryBuilderUserControlCtrl.QueryBuilder.SQL);
		if (results != null)
		{
			// Example: on the first run the session key is null, so any stored grid data is
			// dropped. A later run returning a table with the same TableName keeps it, and a run
			// with a different TableName drops it again.
			if (Session["GridView1_DataSource_TableName"] == null || !Session["GridView1_DataSource_TableName"].ToString().Equals(results.TableName))
			{
				Session.Remove("GridView1_DataSource");                   // This will remove all record if table name is different therefore reorder of columns will not occure
			}
			Session["GridView1_DataSource_TableName"] = results.TableName;
			// The grid is bound only when GetData returned a table; a null result leaves the
			// previous binding in place.
			GridView1.DataSource = results;
			GridView1.DataBind();
		}
	}

	/// <summary>
	/// Looks up CustomReports rows by Reportnumber through a parameterized command and copies the
	/// Report text into querytext. If several rows match, the last one read wins. If none match,
	/// querytext keeps its current text.
	/// </summary>
	protected void LoadReport(int reportnumber)
	{

		SqlConnection myConnection;
		SqlCommand myCommand = new SqlCommand();
		SqlDataReader myReader;
		String query;
		String report;

		//Try to open database and read information or return connection not successfull as label
		try
		{
			// Open connection to database
			myConnection = new SqlConnection();
			myConnection.ConnectionString = ConfigurationManager.ConnectionStrings["AssetSonar"].ConnectionString;
			myConnection.Open();
			myCommand.Connection = myConnection;

			query = "SELECT Report FROM CustomReports WHERE Reportnumber = @reportnumber;";

			myCommand.CommandText = query;
			myCommand.Parameters.Add(new SqlParameter("reportnumber", reportnumber));
			myReader = myCommand.ExecuteReader();


			// Info from database stored
			while (myReader.Read())
			{
				// A NULL Report becomes null through the as cast, so the ToString call throws and
				// the catch block shows the error panel.
				report = myReader["report"] as String;
				querytext.Text = report.ToString();
			}

			myConnection.Close();

		}

		catch (Exception e)
		{
			// The exception message is HTML-encoded before it goes into InnerHtml, so it shows as
			// text and not as markup.
			errorDescription.InnerHtml = HttpUtility.HtmlEncode(e.Message);
			pnlError.Visible = true;
		}
	}

	/// <summary>
	/// Calls execute with the Client connection string. It does not assign
	/// QueryBuilderUserControlCtrl, so that field must already be set.
	/// </summary>
	protected void ExecuteQuery(String sqlCommand)
	{
		execute(ConfigurationManager.ConnectionStrings["Client"].ConnectionString);
	}

	/// <summary>
	/// Inserts a new CustomReports row holding querytext's text as Report and a JSON description of
	/// the builder's fields as BuilderJSON. The JSON has a Columns array, with one object per entry
	/// in Query.Fields, followed by a title taken from the title box. Any exception, from opening
	/// the connection to the insert, is shown in the error panel and the insert does not happen.
	/// </summary>
	protected void SaveQueryAs(object sender, EventArgs e)
	{
		SqlConnection myConnection;
		SqlCommand myCommand = new SqlCommand();
		String query;
		String report;
		int resultSet;

		string qc;
		string saveddetail;
		// These three strings and saveddetail are declared outside the per-field loop. Each column
		// object therefore carries the values built up by all earlier fields, not only its own.
		string saveddetailWHERE = "";
		string saveddetailORDERBY = "";
		string saveddetailHAVING = "";

		try
		{
			// Open connection to database
			myConnection = new SqlConnection();
			myConnection.ConnectionString = ConfigurationManager.ConnectionStrings["AssetSonar"].ConnectionString;
			myConnection.Open();

			// Info from database stored

			report = querytext.Text;
			myCommand.Connection = myConnection;
			query = "INSERT INTO CustomReports (Report,BuilderJSON) VALUES (@report,@sonar);";
			myCommand.CommandText = query;

			//Create the code that generates the query structure on reports page  & save to CustomReports in the build json="" field.
			QueryBuilderUserControlCtrl = (QueryBuilderControl)this.FindControl("QueryBuilderControl1");
			// The loop below writes one JSON object for each field of the builder's top-level
			// query.
			Fields visiblefields = QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.Query.Fields;
			var resultsavedsql = QueryBuilderUserControlCtrl.QueryBuilder.SQL;
			StringWriter stringWriter = new StringWriter();
			JsonTextWriter textWriter = new JsonTextWriter(stringWriter);

			textWriter.WriteStartObject();
			textWriter.WritePropertyName("Columns");

			textWriter.WriteStartArray();

			// saveddetail gathers, comma separated, the GetDataField text of every field without a
			// function when the SQL has GROUP BY. Example: for Name, City and SUM(Total), it holds
			// Name's text after the first field and both texts joined by a comma after the second.
			// The SUM field has a function, so it leaves the list unchanged and writes a Quoted
			// entry.
			saveddetail = "";
			foreach (FieldReport detailnotnew in visiblefields)
			{
				textWriter.WriteStartObject();
				textWriter.WritePropertyName("ColumnName");
				// A star field has "*" as its column, so ColumnName takes its alias instead.
				if (detailnotnew.FieldColumn == "*")
				{
					textWriter.WriteValue(detailnotnew.FieldAlias);
				}
				else
				{
					textWriter.WriteValue(detailnotnew.FieldColumn);
				}

				textWriter.WritePropertyName("ColumnFunc");
				textWriter.WriteValue(detailnotnew.Functions);

				// This "GROUP BY" test is case-sensitive on the SQL text, while the where, having
				// and order by tests below lowercase it first. A field that takes this branch gets
				// no Quoted property in its object.
				if (resultsavedsql.Contains("GROUP BY") && detailnotnew.Functions == null)
				{
					if (saveddetail == "")
					{
						// A field with no column, such as a computed expression, is looked up by
						// its alias.
						if (detailnotnew.FieldColumn == null)
						{
							saveddetail = QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(detailnotnew.FieldAlias, true);
						}
						else
						{
							saveddetail = QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(detailnotnew.FieldColumn, true);
						}
					}

					else
					{
						if (detailnotnew.FieldColumn == null)
						{
							saveddetail = saveddetail + "," + QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(detailnotnew.FieldAlias, true);
						}
						else
						{
							saveddetail = saveddetail + "," + QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(detailnotnew.FieldColumn, true);
						}
					}
				}
				else
				{
					// An aggregate over "*", such as COUNT(*), has no column to look up, so Quoted
					// is written as an empty string.
					if (detailnotnew.Functions != null && detailnotnew.FieldColumn == "*")
					{
						qc = "";

					}
					else
					{
						qc = QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(detailnotnew.FieldColumn, true);
					}

					textWriter.WritePropertyName("Quoted");
					textWriter.WriteValue(qc);

				}

				textWriter.WritePropertyName("ColumnValue");
				textWriter.WriteValue(detailnotnew.Field.Alias);
				textWriter.WritePropertyName("ColumnAlias");
				textWriter.WriteValue(detailnotnew.FieldAlias);
				// For a star field, TabName drops the alias's last two characters before
				// GetDataField: an alias like "Orders.*" gives "Orders". An alias shorter than two
				// characters makes Substring throw, which ends in the catch block. A field without
				// a column writes its alias as is.
				textWriter.WritePropertyName("TabName");
				if (detailnotnew.FieldColumn != null)
				{
					if (detailnotnew.FieldColumn == "*")
					{
						textWriter.WriteValue(QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(detailnotnew.FieldAlias.Substring(0,detailnotnew.FieldAlias.Length-2), true));
					}
					else
					{
						textWriter.WriteValue(QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(detailnotnew.FieldColumn, true));

					}
				}
				else
				{
					textWriter.WriteValue(detailnotnew.FieldAlias);

				}
				textWriter.WritePropertyName("SortType");
				textWriter.WriteValue(detailnotnew.Sorting);
				textWriter.WritePropertyName("GROUPBYDetail");
				textWriter.WriteValue(saveddetail);

				// The test is a plain substring check on the lowercased SQL, so those letters
				// appearing anywhere in the text enter this branch.
				if (resultsavedsql.ToLower().Contains("where"))
				{
					ConditionItem itemlistwhere;

					foreach (object obj in QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.Query.Where)
					{


						itemlistwhere = (ConditionItem)obj;

						// A condition with an Expression is matched on the expression text, and
						// any other condition on Column. While saveddetail is still empty, a match
						// replaces saveddetailWHERE. Once a group-by field has been recorded, a
						// match is appended after " AND ". When Condition is empty, the Expression
						// text goes on the right-hand side instead.
						if (itemlistwhere.Expression != null)
						{
							if (saveddetail == "")
							{
								if (detailnotnew.FieldColumn == itemlistwhere.Expression.ToString())
								{
									if (itemlistwhere.Condition == "")
									{
										saveddetailWHERE = QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(itemlistwhere.Expression.ToString(), true) + " " + itemlistwhere.Operator + " " + itemlistwhere.Expression;

									}
									else
									{
										saveddetailWHERE = QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(itemlistwhere.Expression.ToString(), true) + " " + itemlistwhere.Operator + " " + itemlistwhere.Condition;
									}

								}


							}
							else
							{

								if (detailnotnew.FieldColumn == itemlistwhere.Expression.ToString())
								{
									if (itemlistwhere.Condition == "")
									{
										saveddetailWHERE = saveddetailWHERE + " AND " + QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(itemlistwhere.Expression.ToString(), true) + " " + itemlistwhere.Operator + " " + itemlistwhere.Expression;
									}
									else
									{
										saveddetailWHERE = saveddetailWHERE + " AND " + QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(itemlistwhere.Expression.ToString(), true) + " " + itemlistwhere.Operator + " " + itemlistwhere.Condition;

									}
								}
							}
						}
						else
						{

							if (saveddetail == "")
							{
								// For column conditions, the column text is written as is, without
								// passing through GetDataField.
								if (detailnotnew.FieldColumn == itemlistwhere.Column)
								{
									if (itemlistwhere.Condition == "")
									{
										saveddetailWHERE = itemlistwhere.Column + " " + itemlistwhere.Operator + " " + itemlistwhere.Expression;
									}
									else
									{

										saveddetailWHERE = itemlistwhere.Column + " " + itemlistwhere.Operator + " " + itemlistwhere.Condition;

									}

								}


							}
							else
							{

								if (detailnotnew.FieldColumn == itemlistwhere.Column)
								{
									if (itemlistwhere.Condition == "")
									{
										if (saveddetailWHERE == "Firstrow and condition")
										{
											saveddetailWHERE = itemlistwhere.Column + " " + itemlistwhere.Operator + " " + itemlistwhere.Condition;

										}
										else
										{
											saveddetailWHERE = saveddetailWHERE + " AND" + " " + itemlistwhere.Column + " " + itemlistwhere.Operator + " " + itemlistwhere.Condition;
										}
									}
									else
									{
										if (saveddetailWHERE == "Firstrow and condition")
										{
											saveddetailWHERE = itemlistwhere.Column + " " + itemlistwhere.Operator + " " + itemlistwhere.Condition;
										}
										else
										{

											saveddetailWHERE = saveddetailWHERE + " AND" + " " + itemlistwhere.Column + " " + itemlistwhere.Operator + " " + itemlistwhere.Condition;
										}
									}
								}
							}
						}
					}
				}

				else
				{
					// When the SQL has no where, the text "Norowsintranslate" overwrites anything
					// earlier fields gathered.
					saveddetailWHERE = "Norowsintranslate";
				}

				textWriter.WritePropertyName("WHEREDETAIL");
				textWriter.WriteValue(saveddetailWHERE);

				// HAVING conditions follow the same replace-or-append rule as WHERE, keyed on
				// whether saveddetail is still empty.
				if (resultsavedsql.ToLower().Contains("having"))
				{
					ConditionItem itemlisthaving;
					foreach (object obj in QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.Query.Having)
					{

						itemlisthaving = (ConditionItem)obj;
						if (itemlisthaving.Expression != null)
						{
							if (saveddetail == "")
							{

								if (detailnotnew.FieldColumn == itemlisthaving.Expression.ToString())
								{
									if (itemlisthaving.Condition == "")
									{
										saveddetailHAVING = QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(itemlisthaving.Expression.ToString(), true) + " " + itemlisthaving.Operator + " " + itemlisthaving.Expression;

									}
									else
									{
										saveddetailHAVING = QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(itemlisthaving.Expression.ToString(), true) + " " + itemlisthaving.Operator + " " + itemlisthaving.Condition;
									}

								}

							}
							else
							{


								if (detailnotnew.FieldColumn == itemlisthaving.Expression.ToString())
								{
									if (itemlisthaving.Condition == "")
									{
										saveddetailHAVING = saveddetailHAVING + " AND " + QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(itemlisthaving.Expression.ToString(), true) + " " + itemlisthaving.Operator + " " + itemlisthaving.Expression;

									}
									else
									{
										saveddetailHAVING = saveddetailHAVING + " AND " + QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(itemlisthaving.Expression.ToString(), true) + " " + itemlisthaving.Operator + " " + itemlisthaving.Condition;

									}
								}
							}

						}
						else
						{
							if (saveddetail == "")
							{
								if (detailnotnew.FieldColumn == itemlisthaving.Column)
								{

									if (itemlisthaving.Condition == "")
									{
										// For column conditions, only the part after the last dot
										// goes to GetDataField: "Orders.Total" gives "Total".
										saveddetailHAVING = QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(itemlisthaving.Column.Split(new[] { '.' }).Last(), true) + " " + itemlisthaving.Operator + " " + itemlisthaving.Expression;

									}
									else
									{
										saveddetailHAVING = QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(itemlisthaving.Column.Split(new[] { '.' }).Last(), true) + " " + itemlisthaving.Operator + " " + itemlisthaving.Condition;

									}

								}
							}
							else
							{
								if (detailnotnew.FieldColumn == itemlisthaving.Column)
								{
									if (itemlisthaving.Condition == "")
									{
										saveddetailHAVING = saveddetailHAVING + "AND" + " " + QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(itemlisthaving.Column.Split(new[] { '.' }).Last(), true) + " " + itemlisthaving.Operator + " " + itemlisthaving.Expression;
									}
									else
									{

										saveddetailHAVING = saveddetailHAVING + "AND" + " " + QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(itemlisthaving.Column.Split(new[] { '.' }).Last(), true) + " " + itemlisthaving.Operator + " " + itemlisthaving.Condition;


									}
								}
							}
						}
					}

				}
				else
				{
					saveddetailHAVING = "Norowsintranslate";
				}


				textWriter.WritePropertyName("Havingdetail");
				textWriter.WriteValue(saveddetailHAVING);


				// Matching sort entries contribute only their expression or column text. The
				// direction is in SortType, which comes from the field's own Sorting. Whether a
				// match replaces the text or is appended after a comma again depends on
				// saveddetail being empty.
				if (resultsavedsql.ToLower().Contains("order by"))
				{
					OrderByColumn itemlistorderby;

					foreach (object obj in QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.Query.OrderGroup.OrderByColumns)
					{
						itemlistorderby = (OrderByColumn)obj;

						if (itemlistorderby.Expression != null)
						{

							if (saveddetail == "")
							{
								if (detailnotnew.FieldColumn == itemlistorderby.Expression.ToString())
								{

									saveddetailORDERBY = itemlistorderby.Expression.ToString();
								}
							}
							else
							{
								if (detailnotnew.FieldColumn == itemlistorderby.Expression.ToString())
								{
									saveddetailORDERBY = saveddetailORDERBY + "," + itemlistorderby.Expression.ToString();
								}
							}

						}
						else
						{
							if (saveddetail == "")
							{

								if (detailnotnew.FieldColumn == itemlistorderby.Column)
								{
									saveddetailORDERBY = itemlistorderby.Column.ToString();
								}
							}
							else
							{
								if (detailnotnew.FieldColumn == itemlistorderby.Column)
								{
									saveddetailORDERBY = saveddetailORDERBY + "," + itemlistorderby.Column.ToString();
								}
							}
						}
					}

				}
				else
				{
					saveddetailORDERBY = "Norowsintranslate";
				}

				textWriter.WritePropertyName("ORDERBYDETAIL");
				textWriter.WriteValue(saveddetailORDERBY);

				textWriter.WriteEndObject();

			}

			//end creating json
			textWriter.WriteEndArray();

			textWriter.WritePropertyName("title");
			textWriter.WriteValue(title.Text);

			textWriter.WriteEndObject();
			textWriter.Flush();
			// Parsing the written text throws if it is not valid JSON, and that exception is
			// handled by the catch block below.
			JObject sonar = JObject.Parse(stringWriter.ToString());

			// The report text and the JSON are passed as parameters, so neither is spliced into
			// the INSERT statement.
			myCommand.Parameters.Add(new SqlParameter("report", report));
			//chreate the query structure from the above created values
			myCommand.Parameters.Add(new SqlParameter("sonar", stringWriter.ToString()));

			resultSet = myCommand.ExecuteNonQuery();
			myConnection.Close();

		}

		catch (Exception f)
		{
			errorDescription.InnerHtml = HttpUtility.HtmlEncode(f.Message);
			pnlError.Visible = true;
		}

	}

	/// <summary>
	/// Writes the builder's state over the CustomReports row whose Reportnumber is in
	/// Session["QueryID"], using the same JSON layout as SaveQueryAs. It first reads the highest
	/// Reportnumber plus one into maxquery. It then checks whether any row already has exactly this
	/// report text. All failures are reported through the error panel.
	/// </summary>
	protected void SaveQuery(object sender, EventArgs e)
	{
		int maxquery = 0;

		SqlConnection myConnection;
		SqlCommand myCommand = new SqlCommand();
		SqlDataReader myReader2;
		SqlDataReader myReader3;
		String query;
		String report;
		int queryExists = 0;
		int resultSet;

		string qc;
		string saveddetail;
		string saveddetailWHERE = "";
		string saveddetailORDERBY = "";
		string saveddetailHAVING = "";

		try
		{
			// Open connection to database
			myConnection = new SqlConnection();
			myConnection.ConnectionString = ConfigurationManager.ConnectionStrings["AssetSonar"].ConnectionString;
			myConnection.Open();

			//Check the number of saved queries and assign new query an integer for the number that saved query will be assigned.

			query = "SELECT max(Reportnumber) FROM CustomReports";

			myCommand.Connection = myConnection;
			myCommand.CommandText = query;
			// Each reader is closed before the command runs again, because a connection without
			// multiple active result sets allows only one open reader at a time.
			myReader2 = myCommand.ExecuteReader();

			while (myReader2.Read())
			{
				// Example: a highest number of 7 becomes 8 after the increment. On an empty table,
				// MAX returns NULL, the int cast throws, and control goes to the catch block.
				maxquery = (int)(myReader2.GetValue(0));
			}
			myReader2.Close();
			++maxquery;

			// Info from database stored

			//check to see if user has save forme query and if so, if the title has changed.
			report = querytext.Text;
			query = "SELECT report FROM CustomReports WHERE Report = @report";

			// The "report" parameter added here stays on the command until it is cleared before
			// the UPDATE.
			myCommand.Parameters.Add(new SqlParameter("report", report));
			myCommand.CommandText = query;
			myReader3 = myCommand.ExecuteReader();
			while (myReader3.Read())
			{
				// queryExists becomes 1 as soon as at least one row has identical report text.
				queryExists = 1;
			}
			myReader3.Close();

			QueryBuilderUserControlCtrl = (QueryBuilderControl)this.FindControl("QueryBuilderControl1");
			Fields visiblefields = QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.Query.Fields;
			var resultsavedsql = QueryBuilderUserControlCtrl.QueryBuilder.SQL;
			StringWriter stringWriter = new StringWriter();
			JsonTextWriter textWriter = new JsonTextWriter(stringWriter);

			textWriter.WriteStartObject();
			textWriter.WritePropertyName("Columns");

			textWriter.WriteStartArray();

			saveddetail = "";
			// This is the same per-field serialization as in SaveQueryAs, and the accumulators
			// again carry values over from one field to the next.
			foreach (FieldReport detailnotnew in visiblefields)
			{
				textWriter.WriteStartObject();
				textWriter.WritePropertyName("ColumnName");
				if (detailnotnew.FieldColumn == "*")
				{
					textWriter.WriteValue(detailnotnew.FieldAlias);
				}
				else
				{
					textWriter.WriteValue(detailnotnew.FieldColumn);
				}

				textWriter.WritePropertyName("ColumnFunc");
				textWriter.WriteValue(detailnotnew.Functions);

				// As before, a grouped field without a function adds to saveddetail and gets no
				// Quoted property.
				if (resultsavedsql.Contains("GROUP BY") && detailnotnew.Functions == null)
				{
					if (saveddetail == "")
					{
						if (detailnotnew.FieldColumn == null)
						{
							saveddetail = QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(detailnotnew.FieldAlias, true);
						}
						else
						{
							saveddetail = QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(detailnotnew.FieldColumn, true);
						}
					}

					else
					{
						if (detailnotnew.FieldColumn == null)
						{
							saveddetail = saveddetail + "," + QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(detailnotnew.FieldAlias, true);
						}
						else
						{
							saveddetail = saveddetail + "," + QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(detailnotnew.FieldColumn, true);
						}
					}
				}
				else
				{
					if (detailnotnew.Functions != null && detailnotnew.FieldColumn == "*")
					{
						qc = "";

					}
					else
					{
						qc = QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(detailnotnew.FieldColumn, true);
					}

					textWriter.WritePropertyName("Quoted");
					textWriter.WriteValue(qc);

				}

				textWriter.WritePropertyName("ColumnValue");
				textWriter.WriteValue(detailnotnew.Field.Alias);
				textWriter.WritePropertyName("ColumnAlias");
				textWriter.WriteValue(detailnotnew.FieldAlias);
				textWriter.WritePropertyName("TabName");
				if (detailnotnew.FieldColumn != null)
				{
					if (detailnotnew.FieldColumn == "*")
					{
						// The star alias loses its last two characters here too, and a shorter
						// alias throws into the catch block.
						textWriter.WriteValue(QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(detailnotnew.FieldAlias.Substring(0, detailnotnew.FieldAlias.Length - 2), true));
					}
					else
					{
						textWriter.WriteValue(QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(detailnotnew.FieldColumn, true));

					}
				}
				else
				{
					textWriter.WriteValue(detailnotnew.FieldAlias);

				}
				textWriter.WritePropertyName("SortType");
				textWriter.WriteValue(detailnotnew.Sorting);
				textWriter.WritePropertyName("GROUPBYDetail");
				textWriter.WriteValue(saveddetail);

				// The same lowercased substring test decides whether the where conditions are
				// scanned.
				if (resultsavedsql.ToLower().Contains("where"))
				{
					ConditionItem itemlistwhere;

					foreach (object obj in QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.Query.Where)
					{


						itemlistwhere = (ConditionItem)obj;

						if (itemlistwhere.Expression != null)
						{
							if (saveddetail == "")
							{
								if (detailnotnew.FieldColumn == itemlistwhere.Expression.ToString())
								{
									if (itemlistwhere.Condition == "")
									{
										saveddetailWHERE = QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(itemlistwhere.Expression.ToString(), true) + " " + itemlistwhere.Operator + " " + itemlistwhere.Expression;

									}
									else
									{
										saveddetailWHERE = QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(itemlistwhere.Expression.ToString(), true) + " " + itemlistwhere.Operator + " " + itemlistwhere.Condition;
									}

								}


							}
							else
							{

								if (detailnotnew.FieldColumn == itemlistwhere.Expression.ToString())
								{
									if (itemlistwhere.Condition == "")
									{
										saveddetailWHERE = saveddetailWHERE + " AND " + QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(itemlistwhere.Expression.ToString(), true) + " " + itemlistwhere.Operator + " " + itemlistwhere.Expression;
									}
									else
									{
										saveddetailWHERE = saveddetailWHERE + " AND " + QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(itemlistwhere.Expression.ToString(), true) + " " + itemlistwhere.Operator + " " + itemlistwhere.Condition;

									}
								}
							}
						}
						else
						{

							if (saveddetail == "")
							{
								if (detailnotnew.FieldColumn == itemlistwhere.Column)
								{
									if (itemlistwhere.Condition == "")
									{
										saveddetailWHERE = itemlistwhere.Column + " " + itemlistwhere.Operator + " " + itemlistwhere.Expression;
									}
									else
									{

										saveddetailWHERE = itemlistwhere.Column + " " + itemlistwhere.Operator + " " + itemlistwhere.Condition;

									}

								}


							}
							else
							{

								if (detailnotnew.FieldColumn == itemlistwhere.Column)
								{
									if (itemlistwhere.Condition == "")
									{
										if (saveddetailWHERE == "Firstrow and condition")
										{
											saveddetailWHERE = itemlistwhere.Column + " " + itemlistwhere.Operator + " " + itemlistwhere.Condition;

										}
										else
										{
											saveddetailWHERE = saveddetailWHERE + " AND" + " " + itemlistwhere.Column + " " + itemlistwhere.Operator + " " + itemlistwhere.Condition;
										}
									}
									else
									{
										if (saveddetailWHERE == "Firstrow and condition")
										{
											saveddetailWHERE = itemlistwhere.Column + " " + itemlistwhere.Operator + " " + itemlistwhere.Condition;
										}
										else
										{

											saveddetailWHERE = saveddetailWHERE + " AND" + " " + itemlistwhere.Column + " " + itemlistwhere.Operator + " " + itemlistwhere.Condition;
										}
									}
								}
							}
						}
					}
				}

				else
				{
					saveddetailWHERE = "Norowsintranslate";
				}

				textWriter.WritePropertyName("WHEREDETAIL");
				textWriter.WriteValue(saveddetailWHERE);

				// Having conditions are scanned only when the lowercased SQL contains that word;
				// otherwise the marker text is written.
				if (resultsavedsql.ToLower().Contains("having"))
				{
					ConditionItem itemlisthaving;
					foreach (object obj in QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.Query.Having)
					{

						itemlisthaving = (ConditionItem)obj;
						if (itemlisthaving.Expression != null)
						{
							if (saveddetail == "")
							{

								if (detailnotnew.FieldColumn == itemlisthaving.Expression.ToString())
								{
									if (itemlisthaving.Condition == "")
									{
										saveddetailHAVING = QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(itemlisthaving.Expression.ToString(), true) + " " + itemlisthaving.Operator + " " + itemlisthaving.Expression;

									}
									else
									{
										saveddetailHAVING = QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(itemlisthaving.Expression.ToString(), true) + " " + itemlisthaving.Operator + " " + itemlisthaving.Condition;
									}

								}

							}
							else
							{


								if (detailnotnew.FieldColumn == itemlisthaving.Expression.ToString())
								{
									if (itemlisthaving.Condition == "")
									{
										saveddetailHAVING = saveddetailHAVING + " AND " + QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(itemlisthaving.Expression.ToString(), true) + " " + itemlisthaving.Operator + " " + itemlisthaving.Expression;

									}
									else
									{
										saveddetailHAVING = saveddetailHAVING + " AND " + QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(itemlisthaving.Expression.ToString(), true) + " " + itemlisthaving.Operator + " " + itemlisthaving.Condition;

									}
								}
							}

						}
						else
						{
							if (saveddetail == "")
							{
								if (detailnotnew.FieldColumn == itemlisthaving.Column)
								{

									if (itemlisthaving.Condition == "")
									{
										saveddetailHAVING = QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(itemlisthaving.Column.Split(new[] { '.' }).Last(), true) + " " + itemlisthaving.Operator + " " + itemlisthaving.Expression;

									}
									else
									{
										saveddetailHAVING = QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(itemlisthaving.Column.Split(new[] { '.' }).Last(), true) + " " + itemlisthaving.Operator + " " + itemlisthaving.Condition;

									}

								}
							}
							else
							{
								if (detailnotnew.FieldColumn == itemlisthaving.Column)
								{
									if (itemlisthaving.Condition == "")
									{
										saveddetailHAVING = saveddetailHAVING + "AND" + " " + QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(itemlisthaving.Column.Split(new[] { '.' }).Last(), true) + " " + itemlisthaving.Operator + " " + itemlisthaving.Expression;
									}
									else
									{

										saveddetailHAVING = saveddetailHAVING + "AND" + " " + QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.GetDataField(itemlisthaving.Column.Split(new[] { '.' }).Last(), true) + " " + itemlisthaving.Operator + " " + itemlisthaving.Condition;


									}
								}
							}
						}
					}

				}
				else
				{
					saveddetailHAVING = "Norowsintranslate";
				}


				textWriter.WritePropertyName("Havingdetail");
				textWriter.WriteValue(saveddetailHAVING);


				// Order by entries are matched against the field exactly as in SaveQueryAs.
				if (resultsavedsql.ToLower().Contains("order by"))
				{
					OrderByColumn itemlistorderby;

					foreach (object obj in QueryBuilderUserControlCtrl.QueryBuilder.SQLContext.Query.OrderGroup.OrderByColumns)
					{
						itemlistorderby = (OrderByColumn)obj;

						if (itemlistorderby.Expression != null)
						{

							if (saveddetail == "")
							{
								if (detailnotnew.FieldColumn == itemlistorderby.Expression.ToString())
								{

									saveddetailORDERBY = itemlistorderby.Expression.ToString();
								}
							}
							else
							{
								if (detailnotnew.FieldColumn == itemlistorderby.Expression.ToString())
								{
									saveddetailORDERBY = saveddetailORDERBY + "," + itemlistorderby.Expression.ToString();
								}
							}

						}
						else
						{
							if (saveddetail == "")
							{

								if (detailnotnew.FieldColumn == itemlistorderby.Column)
								{
									saveddetailORDERBY = itemlistorderby.Column.ToString();
								}
							}
							else
							{
								if (detailnotnew.FieldColumn == itemlistorderby.Column)
								{
									saveddetailORDERBY = saveddetailORDERBY + "," + itemlistorderby.Column.ToString();
								}
							}
						}
					}

				}
				else
				{
					saveddetailORDERBY = "Norowsintranslate";
				}

				textWriter.WritePropertyName("ORDERBYDETAIL");
				textWriter.WriteValue(saveddetailORDERBY);

				textWriter.WriteEndObject();

			}

			//end creating json
			textWriter.WriteEndArray();

			textWriter.WritePropertyName("title");
			textWriter.WriteValue(title.Text);
			textWriter.WriteEndObject();
			textWriter.Flush();
			JObject sonar = JObject.Parse(stringWriter.ToString());

			//if the exact same query exists, it will not be saved again.
			if (queryExists == 0)
			{

				// Clearing removes the "report" parameter left from the lookup, so it can be added
				// again without a duplicate name.
				myCommand.Parameters.Clear();
				myCommand.Parameters.Add(new SqlParameter("report", report));
				//chreate the query structure from the above created values
				myCommand.Parameters.Add(new SqlParameter("sonar", stringWriter.ToString()));
				// Session["QueryID"] selects the row to overwrite; this method never changes its
				// Reportnumber.
				myCommand.Parameters.Add(new SqlParameter("queryid", Session["QueryID"]));

				query = "UPDATE CustomReports SET Report = @report, BuilderJSON = @sonar WHERE Reportnumber = @queryid";
				myCommand.CommandText = query;
				resultSet = myCommand.ExecuteNonQuery();
			}

			myConnection.Close();

		}
		catch (Exception f)
		{
			errorDescription.InnerHtml = HttpUtility.HtmlEncode(f.Message);
			pnlError.Visible = true;
		}
	}


	/// <summary>
	/// Returns false and shows a message in the error panel when the parsed SQL is a plain query
	/// with no fields. Other parse node types, and any query with at least one field, pass the
	/// check.
	/// </summary>
	protected bool OnExecuteQuery(object sender, EventArgs e, QueryBuilderControl qbc)
	{
		ActiveDatabaseSoftware.ActiveQueryBuilder.View.QueryTransformer t = qbc.QueryBuilder.SQLContext;
		bool isOk = true;

		// check if a SELECT query has no fields. If so return with a warning message
		if (t.ParseNodeType() == ActiveDatabaseSoftware.ActiveQueryBuilder.View.ParseNodeType.Query &&
			t.Query.Fields.Count == 0)
		{
			errorDescription.InnerHtml = "The resulting SQL query must have at least one field.";
			pnlError.Visible = true;
			isOk = false;
		}
		return isOk;
	}

	protected void LoadJsonFile(String fileName)
	{
	}

	/// <summary>
	/// Forwards SQL error messages from the builder to the master page's ClientSideMessageWriter
	/// control. If the master page has no control with that ID, FindControl returns null and
	/// nothing is written.
	/// </summary>
	protected void queryBuilder1_SqlError(object sender, SqlErrorEventArgs e)
	{
		ClientSideDataWriter output = (ClientSideDataWriter)this.Page.Master.FindControl("ClientSideMessageWriter") as ClientSideDataWriter;

		if (output != null)
		{
			output.Write(e.Message);
		}
	}

	/// <summary>
	/// Assigned in Page_Load on every request and read by execute.
	/// </summary>
	ServerDataService dataService;
	protected AdminRalvorixContextDataContext _db;

	/// <summary>
	/// Created on first read and then reused for the rest of the page's life. The setter ignores
	/// the assigned value and only drops the cached instance, so the next read creates a new one.
	/// </summary>
	protected AdminRalvorixContextDataContext db
	{
		get
		{
			if (_db == null)
				_db = new AdminRalvorixContextDataContext();
			return _db;
		}
		set
		{
			_db = null;
		}
	}

	protected String joinsql()
	{
		String joinsql = "?A";

		return joinsql;
	}

	/// <summary>
	/// Plain holder for one column's report settings, exposed through get and set method pairs with
	/// no checks. The string members read as null and dateRow reads as false until they are set,
	/// and each setter overwrites the previous value.
	/// </summary>
	public class Column
	{

		private string filter1;
		private string filter2;
		private bool dateRow;

		private string columnname;
		private string tablename;
		private string sort;

		private string columnfunction;

		private string quote;
		private string alias;

		private string groupby;

		public string getfilter1()
		{

			return filter1;
		}

		public void setfilter1(string whereString)
		{

			filter1 = whereString;
		}

		public string getfilter2()
		{

			return filter2;
		}

		public void setfilter2(string whereString)
		{

			filter2 = whereString;
		}

		public string getalias()
		{

			return alias;
		}

		public void setalias(string whereString)
		{

			alias = whereString;
		}

		public string getcolumnname()
		{

			return columnname;
		}

		public void setcolumnname(string whereString)
		{

			columnname = whereString;
		}

		public string gettablename()
		{

			return tablename;
		}

		public void settablename(string whereString)
		{

			tablename = whereString;
		}

		public string getsort()
		{

			return sort;
		}

		public void setsort(string whereString)
		{

			sort = whereString;
		}

		public string getcolumnfunction()
		{

			return columnfunction;
		}

		public void setcolumnfunction(string whereString)
		{

			columnfunction = whereString;
		}

		public string getquote()
		{

			return quote;
		}

		public void setquote(string whereString)
		{

			quote = whereString;
		}

		public bool getdateRow()
		{

			return dateRow;
		}

		public void setdateRow(bool whereString)
		{

			dateRow = whereString;
		}

		public string getgroupby()
		{

			return groupby;
		}

		public void setgroupby(string whereString)
		{

			groupby = whereString;
		}
	}

	/// <summary>
	/// Returned datatable Grid1 default paging. Use to set the number of rows to show on one page.
	/// </summary>
	protected const int PageSize = 30;
}
