using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace GARTATRO {


	public static class DB {


		// ***************************************************************
		// ********************** COMMAND OBJECT CODE ********************
		// ***************************************************************
		#region Commands

		public static IDbCommand NewDbCommand() {
			if ((bool)Controllers.CacheController.GetFromCache(Enums.CacheItem.IsSqlServer)) {
				return new SqlCommand();
			}
			else {
				return new System.Data.SqlServerCe.SqlCeCommand();
			}
		}

		public static IDbCommand  NewDbCommand(string strCommandText, IDbConnection theConnection) {
			if ((bool)Controllers.CacheController.GetFromCache(Enums.CacheItem.IsSqlServer)) {
				var comm = new SqlCommand(strCommandText, (SqlConnection)theConnection);
				comm.CommandTimeout = 6000;
				return comm;
			}
			else {
				var comm = new System.Data.SqlServerCe.SqlCeCommand(strCommandText, (System.Data.SqlServerCe.SqlCeConnection)theConnection);
				comm.CommandTimeout = 0;
				return comm;
			}
		}


		public static IDbCommand NewDbCommand(string strCommandText, IDbConnection theConnection, CommandType commandType) {
			if ((bool)Controllers.CacheController.GetFromCache(Enums.CacheItem.IsSqlServer)) {
				var comm = new SqlCommand(strCommandText, (SqlConnection)theConnection);
				comm.CommandTimeout = 6000;
				comm.CommandType = commandType;
				return comm;
			}
			else {
				var comm = new System.Data.SqlServerCe.SqlCeCommand(strCommandText, (System.Data.SqlServerCe.SqlCeConnection)theConnection);
				comm.CommandTimeout = 0;
				comm.CommandType = commandType;
				return comm;
			}
		}

		public static IDbCommand NewDbCommand(string strCommandText) {
            if ((bool)Controllers.CacheController.GetFromCache(Enums.CacheItem.IsSqlServer))
			{
				var comm = new SqlCommand(strCommandText);
				comm.CommandTimeout = 6000;
				return comm;
			}
			else {
				var comm = new System.Data.SqlServerCe.SqlCeCommand(strCommandText);
				comm.CommandTimeout = 0;
				return comm;
			}
		}
		#endregion

		// ***************************************************************
		// ********************** CONNECTION OBJECT CODE *****************
		// ***************************************************************


		#region  Connections
		public static IDbConnection  NewDbConnection(string strConnection) {
			if ((bool)Controllers.CacheController.GetFromCache(Enums.CacheItem.IsSqlServer)) {
				return new SqlConnection(strConnection);
			}
			else {
				return new System.Data.SqlServerCe.SqlCeConnection(strConnection);
			}
		}
		#endregion


		// ***************************************************************
		// ********************** PARAMETER OBJECT CODE ******************
		// ***************************************************************


		#region Parameters
		public static IDbDataParameter  NewDBParameter(string name, string value) {
			if ((bool)Controllers.CacheController.GetFromCache(Enums.CacheItem.IsSqlServer)) {
				var param = new SqlParameter(name, System.Data.SqlDbType.NVarChar);
				param.Value = value;
				return param;
			}
			else {
				var param = new System.Data.SqlServerCe.SqlCeParameter(name, System.Data.SqlDbType.NVarChar);
				param.Value = value;
				return param;
			}
		}





		public static IDbDataParameter NewDBParameter(string name, int value) {
			if ((bool)Controllers.CacheController.GetFromCache(Enums.CacheItem.IsSqlServer)) {
				return new SqlParameter(name, value);
			}
			else {
				return new System.Data.SqlServerCe.SqlCeParameter(name, value);
			}
		}



		public static IDbDataParameter NewDBParameter(string name, object value) {
			if ((bool)Controllers.CacheController.GetFromCache(Enums.CacheItem.IsSqlServer)) {
				return new SqlParameter(name, value);
			}
			else {
				return new System.Data.SqlServerCe.SqlCeParameter(name, value);
			}
		}

		#endregion


		// ***************************************************************
		// ******************** EMPTY CONNECTION OBJECT CODE ****************
		// ***************************************************************

		
		#region Empty Connection
		public static IDbConnection NewDbConnection()  {
			if ((bool)Controllers.CacheController.GetFromCache(Enums.CacheItem.IsSqlServer))
			{
				return new SqlConnection();
			}
			else
			{
				return new System.Data.SqlServerCe.SqlCeConnection();
			}
		}
		#endregion


		// ***************************************************************
		// ********************** DataAdapter() ***********
		// ***************************************************************
		#region DataAdapter

		public static DbDataAdapter NewDbDataAdapter() {
			if ((bool)Controllers.CacheController.GetFromCache(Enums.CacheItem.IsSqlServer)) {
				return new SqlDataAdapter();
			}
			else {
				return new System.Data.SqlServerCe.SqlCeDataAdapter();
			}
		}


		#endregion

		#region  AddParameterWithValue() method
		public static void AddParameterWithValue(DbCommand command, string parameterName, object parameterValue) {
			if ((bool)Controllers.CacheController.GetFromCache(Enums.CacheItem.IsSqlServer)) {
				var param = new SqlParameter(parameterName, parameterValue);
				((SqlCommand)command).Parameters.Add(param);
			}
			else {
				var param = new System.Data.SqlServerCe.SqlCeParameter(parameterName, parameterValue);
				((System.Data.SqlServerCe.SqlCeCommand)command).Parameters.Add(param);
			}
		}


		public static void DeleteParameterWithValue(DbCommand command, string parameterName, object parameterValue) {
			if ((bool)Controllers.CacheController.GetFromCache(Enums.CacheItem.IsSqlServer)) {
				var param = new SqlParameter(parameterName, parameterValue);
                ((SqlCommand)command).Parameters.RemoveAt(parameterName);
			}
			else {
				var param = new System.Data.SqlServerCe.SqlCeParameter(parameterName, parameterValue);
                ((System.Data.SqlServerCe.SqlCeCommand)command).Parameters.RemoveAt(parameterName);
			}
		}

		#endregion



		public static object ExecuteScalarObject(string objName, params IDbDataParameter[] parameterValues) {
			using (IDbConnection sqlConn = NewDbConnection((string)Controllers.CacheController.GetFromCache(Enums.CacheItem.ConnectionString))) {
				sqlConn.Open();

				string commandText = GetObjectQuery(objName);

				DbCommand sqlCmd = (DbCommand)NewDbCommand(commandText, sqlConn);

				// loop through the parameter array passed in
				// and add the params to the new SqlParameter objet
				if (parameterValues.Length > 0) {
					foreach (IDbDataParameter param in parameterValues) {
						DbParameter dbParam = (DbParameter)param;
						AddParameterWithValue(sqlCmd, dbParam.ParameterName, dbParam.Value);
					}
				}
				else {
					foreach (string thisKey in HttpContext.Current.Request.QueryString) {
						if (Strings.Left(thisKey, 1) == "@") {
							AddParameterWithValue(sqlCmd, (string)thisKey, HttpContext.Current.Request.Params[(string)thisKey]);
						}
					}
				}
				//Excute the query
				object obj = sqlCmd.ExecuteScalar();
				sqlCmd.Dispose();
				sqlConn.Close();
				return obj;
			}
		}

		// ***************************************************************
		// ********************** DataSet() methods *********************
		// ***************************************************************
		#region ExecuteDataset() methods



		#region  5 Datatable() methods
		//-------------- Method 1 -------------


		public static DataTable ExecuteDataset(IDbConnection sqlConn, string commandText, params IDbDataParameter[] parameterValues) {
			DbDataAdapter sqlAdapt = NewDbDataAdapter();
			DataTable dt = new DataTable();
			try {
				sqlAdapt.SelectCommand = (DbCommand)NewDbCommand(commandText, sqlConn);

				foreach (IDbDataParameter param in parameterValues) {
					DbParameter dbParam = (DbParameter)param;
					AddParameterWithValue(sqlAdapt.SelectCommand, dbParam.ParameterName, dbParam.Value);
				}

				try {
					sqlAdapt.Fill(dt);
				}
				catch (Exception ex) {
					Exception excerror = new Exception(commandText + " " + ex.Message, ex);
					throw excerror;
				}
			}
			finally {
				if (sqlAdapt != null)
					((IDisposable)sqlAdapt).Dispose();
			}
			return dt;
		}

		public static DataTable ExecuteDataset(IDbConnection sqlConn, string commandText, bool dirtyread = false, params IDbDataParameter[] parameterValues) {
			DbDataAdapter sqlAdapt = NewDbDataAdapter();
			DataTable dt = new DataTable();
			try {
				if (dirtyread && (bool)Controllers.CacheController.GetFromCache(Enums.CacheItem.IsSqlServer)) {
					commandText = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED;" + commandText;
				}
				sqlAdapt.SelectCommand = (DbCommand)NewDbCommand(commandText, sqlConn);

				foreach (IDbDataParameter param in parameterValues) {
					DbParameter dbParam = (DbParameter)param;
					AddParameterWithValue(sqlAdapt.SelectCommand, dbParam.ParameterName, dbParam.Value);
				}

				try {
					sqlAdapt.Fill(dt);
				}
				catch (Exception ex) {
					Exception excerror = new Exception(commandText + " " + ex.Message, ex);
					throw excerror;
				}
			}
			finally {
				if (sqlAdapt != null)
					((IDisposable)sqlAdapt).Dispose();
			}
			return dt;
		}

		// this returns the server that database feeds on
		public static string GetDataSource() {
			string dataSource = "";
			if ((bool)Controllers.CacheController.GetFromCache(Enums.CacheItem.IsSqlServer)) {
				var scnBld = new SqlConnectionStringBuilder((string)Controllers.CacheController.GetFromCache(Enums.CacheItem.ConnectionString));
				dataSource = scnBld.DataSource;
			}
			return dataSource;
		}


		//-------------- Method 2 -------------
		public static DataTable ExecuteDataset(string commandText, bool dirtyread = false, params IDbDataParameter[] parameterValues)
		{
			DataTable dt = new DataTable();
			//create & open a SqlConnection, and dispose of it after we are done.
			using (IDbConnection sqlConn = NewDbConnection((string)Controllers.CacheController.GetFromCache(Enums.CacheItem.ConnectionString)))
			{
				//create a command and an Adapter and dispose of it after we are done
				DbDataAdapter sqlAdapt = NewDbDataAdapter();
				try
				{
					if (dirtyread && (bool)Controllers.CacheController.GetFromCache(Enums.CacheItem.IsSqlServer))
					{
						commandText = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED;" + commandText;
					}
					sqlConn.Open();
					sqlAdapt.SelectCommand = (DbCommand) NewDbCommand(commandText, sqlConn);
					
					//loop through the parameters passed in
					foreach (var param in parameterValues) {
						var dbParam = (DbParameter) param;
						AddParameterWithValue(sqlAdapt.SelectCommand, dbParam.ParameterName, dbParam.Value);
					}

					try {
						sqlAdapt.Fill(dt);
					}
					catch (Exception ex) {
						var excerror = new Exception(commandText + " " + ex.Message, ex);
						throw excerror;
					}
				}
				finally {
					if (sqlAdapt != null)
						sqlAdapt.Dispose();
				}
			}
			return dt;
		}


		public static DataTable ExecuteDataset(string commandText, params IDbDataParameter[] parameterValues)
		{
			DataTable dt = new DataTable();

			//create & open a SqlConnection, and dispose of it after we are done.
			using (IDbConnection sqlConn = NewDbConnection((string)Controllers.CacheController.GetFromCache(Enums.CacheItem.ConnectionString)))
			{
				//create a command and an Adapter and dispose of it after we are done
				DbDataAdapter sqlAdapt = NewDbDataAdapter();
				try
				{
					sqlConn.Open();
					sqlAdapt.SelectCommand = (DbCommand) NewDbCommand(commandText, sqlConn);
					
					//loop through the parameters passed in
					foreach (var param in parameterValues) {
						var dbParam = (DbParameter) param;
						AddParameterWithValue(sqlAdapt.SelectCommand, dbParam.ParameterName, dbParam.Value);
					}

					try {
						sqlAdapt.Fill(dt);
					}
					catch (Exception ex) {
						var excerror = new Exception(commandText + " " + ex.Message, ex);
						throw excerror;
					}
				}
				finally {
					if (sqlAdapt != null)
						sqlAdapt.Dispose();
				}
			}
			return dt;
		}
		#endregion
		#endregion

		// ***************************************************************
		// ********************** DataSet() methods (WITH parameter ******
		// *************************OVERLOADS ****************************
		// ***************************************************************
		#region Execute the datasource with Parameters

		public static DataTable ExecuteDataset(string commandText, int start, int length, bool dirtyread = false, params IDbDataParameter[] parameterValues) {
			DataSet ds = new DataSet();
			//create & open a SqlConnection, and dispose of it after we are done.
            using (IDbConnection sqlConn = NewDbConnection((string)Controllers.CacheController.GetFromCache(Enums.CacheItem.ConnectionString))) {
				//create a command and an Adapter and dispose of it after we are done
				DbDataAdapter sqlAdapt = NewDbDataAdapter();
				try
				{
					if (dirtyread && (bool)Controllers.CacheController.GetFromCache(Enums.CacheItem.IsSqlServer))
					{
						commandText = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED;" + commandText;
					}
					sqlConn.Open();
					sqlAdapt.SelectCommand = (DbCommand)NewDbCommand(commandText, sqlConn);

					//loop through the parameters passed in
					foreach (var param in parameterValues) {
						var dbParam = (DbParameter)param;
						AddParameterWithValue(sqlAdapt.SelectCommand, dbParam.ParameterName, dbParam.Value);
					}

					try {
						sqlAdapt.Fill(ds, start, length, "results");
					}
					catch (Exception ex) {
						var excerror = new Exception(commandText + " " + ex.Message, ex);
						throw excerror;
					}
				}
				finally {
					if (sqlAdapt != null)
						sqlAdapt.Dispose();
				}
			}
			return ds.Tables["results"];
		}

		#region  ExecuteDataset() OVERLOADED methods
		public static DataTable ExecuteDataset(string commandText, int start, int length, params IDbDataParameter[] parameterValues){
			DataSet ds = new DataSet();
			//create & open a SqlConnection, and dispose of it after we are done.
            using (IDbConnection sqlConn = NewDbConnection((string)Controllers.CacheController.GetFromCache(Enums.CacheItem.ConnectionString)))
            {
				//create a command and an Adapter and dispose of it after we are done
				DbDataAdapter sqlAdapt = NewDbDataAdapter();
				try {
					sqlConn.Open();
					sqlAdapt.SelectCommand = (DbCommand)NewDbCommand(commandText, sqlConn);

					//loop through the parameters passed in
					foreach (var param in parameterValues) {
						var dbParam = (DbParameter)param;
						AddParameterWithValue(sqlAdapt.SelectCommand, dbParam.ParameterName, dbParam.Value);
					}
					try {
						sqlAdapt.Fill(ds, start, length, "results");
					}
					catch (Exception ex) {
						var excerror = new Exception(commandText + " " + ex.Message, ex);
						throw excerror;
					}
				}
				finally {
					if (sqlAdapt != null)
						sqlAdapt.Dispose();
				}
			}
			return ds.Tables["results"];
		}

		#endregion
		#endregion


		// ***************************************************************
		// ********************** STORED PROCEDURE METHODS ***************
		// ***************************************************************
		#region Stored Procedures



		#region  ExecuteNonQuery() method
		//execute a query on a datasource that DOES NOT
		//return a dataset... used for INSERT, UPDATE, DELETE
		//and to run stored procedures that update the database
		public static void ExecuteNonQuery(string commandText, params IDbDataParameter[] parameterValues)
		{
			using (IDbConnection sqlConn = NewDbConnection((string)Controllers.CacheController.GetFromCache(Enums.CacheItem.ConnectionString)))
			{
				using (IDbCommand sqlCmd = NewDbCommand(commandText, sqlConn))
				{
					//loop through the parameter array passed in
					//and add the params to the new SqlParameter object

					foreach (var prm in parameterValues) {
						var param = (DbParameter) prm;
						AddParameterWithValue((DbCommand) sqlCmd, param.ParameterName, param.Value);
					}

					try {
						sqlConn.Open();
						sqlCmd.ExecuteNonQuery();
					}
					finally {
						sqlConn.Close();
					}
				}
			}
		}

		public static void ExecuteInsert(string commandText, out int id, params IDbDataParameter[] parameterValues) {
            using (IDbConnection sqlConn = NewDbConnection((string)Controllers.CacheController.GetFromCache(Enums.CacheItem.ConnectionString)))
			{
				IDbCommand sqlCmd = NewDbCommand(commandText, sqlConn);
                IDbCommand sqlCmd2 = NewDbCommand("SELECT @@IDENTITY", sqlConn);

				foreach (var param in parameterValues) {
					var dbParam = (DbParameter) param;
					AddParameterWithValue((DbCommand) sqlCmd, (string) dbParam.ParameterName, dbParam.Value);
				}

				try {
					sqlConn.Open();
					sqlCmd.ExecuteNonQuery();
                    id = Int32.Parse(sqlCmd2.ExecuteScalar().ToString());
				}
				finally {
					sqlConn.Dispose();
					sqlCmd.Dispose();
                    sqlCmd2.Dispose();

				}
			}
		}

		public static string GetReportSQL(string reportname, out string title) {
			//Desc: This function returns the report SQL and puts the report title into the out parameter title
			string repsql = "";
			string sql = "select reporttitle from tsysreports where reportquery=@reportquery";
			DataTable ds;
			title = (string) ExecuteScalar(sql, NewDBParameter("@reportquery", reportname));

			if ((bool)Controllers.CacheController.GetFromCache(Enums.CacheItem.IsSqlServer)) {
				try {
					//for sql server, get from the stored procedure
					string sqlcommand = "EXEC sp_helptext @reportname";
					ds = ExecuteDataset(sqlcommand, NewDBParameter("@reportname", reportname));
					foreach (DataRow dr in ds.Rows) {
						repsql = repsql ?? "";
						repsql = repsql + dr["text"].ToString();
					}
					//trim everything off before the select statement
					int pos = repsql.IndexOf("select", StringComparison.InvariantCultureIgnoreCase);
					repsql = repsql.Remove(0, pos);
				}
				catch{
					throw new Exceptions.CustomException("Report cannot be found.");
				}
			}
			else {
				//for anything else, try getting the query from tsysdbobjects
				sql = "select query from tsysDBObjects where DBobjName=@DBobjName";
				ds = ExecuteDataset(sql, NewDBParameter("@DBobjName", reportname));
				repsql = ds.Rows[0]["query"].ToString();
				ds = null;
			}
			return repsql;
		}

		#region Procedures with parameter OVERLOADS


		//Given the name of a stored procedure execute
		//execute the report.
		public static DataTable ExecuteObject(string objName, int start, int length, params IDbDataParameter[] parameterValues) {
			DataSet ds = new DataSet();
			//create & open a SqlConnection, and dispose of it after we are done.
			using (IDbConnection sqlConn = NewDbConnection((string)Controllers.CacheController.GetFromCache(Enums.CacheItem.ConnectionString)))
			{
				//create a command and an Adapter and dispose of it after we are done

				using (DbDataAdapter sqlAdapt = NewDbDataAdapter()) {
					try {
						string commandText = GetObjectQuery(objName);

						sqlConn.Open();
						sqlAdapt.SelectCommand = (DbCommand)NewDbCommand(commandText, sqlConn);

						if (parameterValues.Length > 0) {
							//loop through the parameters passed in
							foreach (var param in parameterValues) {
								var dbParam = (DbParameter)param;
								AddParameterWithValue(sqlAdapt.SelectCommand, dbParam.ParameterName, dbParam.Value);
							}
						}
						else {
							//loop through the querystring and add the parameters
                            foreach (string thisKey in HttpContext.Current.Request.QueryString) {
								if (Strings.Left(thisKey, 1) == "@") {
                                    AddParameterWithValue(sqlAdapt.SelectCommand, thisKey, HttpContext.Current.Request.Params[thisKey]);
								}
							}
						}
						//Fill with data
						try {
							sqlAdapt.Fill(ds, start, length, "results");
						}
						catch (Exception ex) {
							var excerror = new Exception(objName + " " + ex.Message, ex);
							throw excerror;
						}
					}
					finally {
						if (sqlAdapt != null)
							sqlAdapt.Dispose();
					}
				}
			}
			return ds.Tables["results"];
		}

		#region Dirty Read
		public static DataTable ExecuteObject(string objName, int start, int length, bool dirtyread = false, params IDbDataParameter[] parameterValues){
			DataSet ds = new DataSet();
			//create & open a SqlConnection, and dispose of it after we are done.
            using (IDbConnection sqlConn = NewDbConnection((string)Controllers.CacheController.GetFromCache(Enums.CacheItem.ConnectionString)))
            {
				//create a command and an Adapter and dispose of it after we are done
				using (DbDataAdapter sqlAdapt = NewDbDataAdapter()) {
					try {
						string commandText = GetObjectQuery(objName);

						sqlConn.Open();

						if (dirtyread && (bool)Controllers.CacheController.GetFromCache(Enums.CacheItem.IsSqlServer)) {
							commandText = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED;" + commandText;
						}

						sqlAdapt.SelectCommand = (DbCommand)NewDbCommand(commandText, sqlConn);

						if (parameterValues.Length > 0) {
							//loop through the parameters passed in
							foreach (var param in parameterValues) {
								var dbParam = (DbParameter)param;
								AddParameterWithValue(sqlAdapt.SelectCommand, dbParam.ParameterName, dbParam.Value);
							}
						}
						else {
							//loop through the querystring and add the parameters
                            foreach (string thisKey in HttpContext.Current.Request.QueryString) {
								if (Strings.Left(thisKey, 1) == "@") {
                                    AddParameterWithValue(sqlAdapt.SelectCommand, thisKey, HttpContext.Current.Request.Params[thisKey]);
								}
							}
						}
						//Fill with data
						try {
							sqlAdapt.Fill(ds, start, length, "results");
						}
						catch (Exception ex) {
							var excerror = new Exception(objName + " " + ex.Message, ex);
							throw excerror;
						}
					}
					finally {
						if (sqlAdapt != null)
							sqlAdapt.Dispose();
					}
				}
			}
			return ds.Tables["results"];
		}
		#endregion


		//Given the name of a stored procedure execute
		//execute the report.
		/// <summary>
		/// Executes Object
		/// </summary>
		public static DataTable ExecuteObjectTotal(string objName, params IDbDataParameter[] parameterValues) {
			DataTable dt = new DataTable();
			//create & open a SqlConnection, and dispose of it after we are done.
			using (IDbConnection sqlConn = NewDbConnection((string)Controllers.CacheController.GetFromCache(Enums.CacheItem.ConnectionString))){

				//create a command and an Adapter and dispose of it after we are done
				using (DbDataAdapter sqlAdapt = NewDbDataAdapter())
                {
					try {
						string commandText = GetObjectQuery(objName);
						sqlConn.Open();
						sqlAdapt.SelectCommand = (DbCommand)NewDbCommand(commandText, sqlConn);

						if (parameterValues.Length > 0) {
							//loop through the parameters passed in
							foreach (var param in parameterValues) {
								var dbParam = (DbParameter)param;
								AddParameterWithValue(sqlAdapt.SelectCommand, dbParam.ParameterName, dbParam.Value);
							}
						}
						else {
							//loop through the querystring and add the parameters
                            foreach (string thisKey in HttpContext.Current.Request.QueryString) {
								if (Strings.Left(thisKey, 1) == "@") {
                                    AddParameterWithValue(sqlAdapt.SelectCommand, thisKey, HttpContext.Current.Request.Params[thisKey]);
								}
							}
						}
						//fill with data
						try {
							sqlAdapt.Fill(dt);
						}
						catch (Exception ex) {
							var excerror = new Exception(objName + " " + ex.Message, ex);
							throw excerror;
						}
					}
					finally {
						if (sqlAdapt != null)
							sqlAdapt.Dispose();
					}
				}
			}
			return dt;
		}


         #region ExecuteObject() method

		//Given the name of a stored procedure execute
		//execute the report.
		public static DataTable ExecuteObject(string objName, params IDbDataParameter[] parameterValues) {
			DataTable dt = new DataTable();

			//create & open a SqlConnection, and dispose of it after we are done.
			using (IDbConnection sqlConn = NewDbConnection((string)Controllers.CacheController.GetFromCache(Enums.CacheItem.ConnectionString))){

				//create a command and an Adapter and dispose of it after we are done
				using (DbDataAdapter sqlAdapt = NewDbDataAdapter()) {
					sqlConn.Open();
					string commandText;
					if (((Hashtable)HttpContext.Current.Application["DBObjects"]).ContainsKey(objName.ToLowerInvariant()))
					{
						commandText = ((Hashtable)HttpContext.Current.Application["DBObjects"])[objName.ToLowerInvariant()].ToString();
					}
					else
					{
						DataTable dtcommand = ExecuteDataset(sqlConn, "select [query] from tsysDBObjects where DBobjName=" + "@DBobjName", NewDBParameter("@DBobjName", objName));

						if ((dtcommand.Rows.Count > 0)) {
							commandText = dtcommand.Rows[0]["query"].ToString();
						}
						else {
							Exception e = new Exception("Cannot find query : " + objName);
							throw e;
						}

						try {
							((Hashtable)HttpContext.Current.Application["DBObjects"]).Add(objName.ToLowerInvariant(), commandText);
						}
						catch { }
						dtcommand = null;
					}


					sqlAdapt.SelectCommand = (DbCommand)NewDbCommand(commandText, sqlConn);

					if (parameterValues.Length > 0) {
						//loop through the parameters passed in
						foreach (var param in parameterValues) {
							var dbParam = (DbParameter)param;
							AddParameterWithValue(sqlAdapt.SelectCommand, dbParam.ParameterName, dbParam.Value);
						}
					}
					else {
						//loop through the querystring and add the parameters
                        foreach (string thisKey in HttpContext.Current.Request.QueryString) {
							if (Strings.Left(thisKey, 1) == "@") {
                                AddParameterWithValue(sqlAdapt.SelectCommand, thisKey, HttpContext.Current.Request.Params[thisKey]);
							}
						}
					}
					//Fill with data
					try {
						sqlAdapt.Fill(dt);
					}
					catch (Exception ex) {
						var excerror = new Exception(objName + " " + ex.Message, ex);
						throw excerror;
					}
				}
			}
			return dt;
		}


		public static DataTable ExecuteObject(string objName, bool dirtyread = false, params IDbDataParameter[] parameterValues){
			DataTable dt = new DataTable();
			//create & open a SqlConnection, and dispose of it after we are done.
            using (IDbConnection sqlConn = NewDbConnection((string)Controllers.CacheController.GetFromCache(Enums.CacheItem.ConnectionString)))
            {
				//create a command and an Adapter and dispose of it after we are done
				using (DbDataAdapter sqlAdapt = NewDbDataAdapter()) {
					string commandText = GetObjectQuery(objName);

					sqlConn.Open();

					if (dirtyread && (bool)Controllers.CacheController.GetFromCache(Enums.CacheItem.IsSqlServer)) {
						commandText = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED;" + commandText;
					}

					sqlAdapt.SelectCommand = (DbCommand)NewDbCommand(commandText, sqlConn);

					if (parameterValues.Length > 0)
					{
						//loop through the parameters passed in
						foreach (var param in parameterValues) {
							var dbParam = (DbParameter)param;
							AddParameterWithValue(sqlAdapt.SelectCommand, dbParam.ParameterName, dbParam.Value);
						}
					}
					else {
						//loop through the querystring and add the parameters
                        foreach (string thisKey in HttpContext.Current.Request.QueryString) {
							if (Strings.Left(thisKey, 1) == "@") {
                                AddParameterWithValue(sqlAdapt.SelectCommand, thisKey, HttpContext.Current.Request.Params[thisKey]);
							}
						}
					}
					//Fill with data
					try {
						sqlAdapt.Fill(dt);
					}
					catch (Exception ex) {
						var excerror = new Exception(objName + " " + ex.Message, ex);
						throw excerror;
					}
				}
			}
			return dt;
		}
		#endregion
		#endregion




		#region Custom Report Methods


		public static void TestCommand(string commandText) {
			//shortened version of the ExecuteObject, uses a schema-only command behaviour.
			if ((bool)Controllers.CacheController.GetFromCache(Enums.CacheItem.IsSqlServer)) {
                using (SqlConnection sqlConn = new SqlConnection((string)Controllers.CacheController.GetFromCache(Enums.CacheItem.ConnectionString)))
   				{
					SqlCommand sqlCmd = new SqlCommand(commandText, sqlConn);

					sqlConn.Open();
					sqlCmd.ExecuteReader(CommandBehavior.SchemaOnly);
					sqlConn.Close();
					sqlCmd.Dispose();
					sqlCmd = null;
				}
			}
			else {
                using (System.Data.SqlServerCe.SqlCeConnection sqlConn = new System.Data.SqlServerCe.SqlCeConnection((string)Controllers.CacheController.GetFromCache(Enums.CacheItem.ConnectionString)))
   				{
					System.Data.SqlServerCe.SqlCeCommand sqlCmd = new System.Data.SqlServerCe.SqlCeCommand(commandText, sqlConn);
					sqlConn.Open();
					sqlCmd.ExecuteReader(CommandBehavior.SchemaOnly);
					sqlCmd.Dispose();
					sqlCmd = null;
				}}
			
		}

		//Given the name of a stored procedure execute
		//execute the report.
		public static DataTable ExecuteObject(string objName, out string errorText, params IDbDataParameter[] parameterValues) {

            objName = System.Text.RegularExpressions.Regex.Replace(objName, "[^a-zA-Z0-9-_ ]", "");

			DataTable dt = new DataTable();
			errorText = "";

			//create & open a SqlConnection, and dispose of it after we are done.

            using (IDbConnection sqlConn = NewDbConnection((string)Controllers.CacheController.GetFromCache(Enums.CacheItem.ConnectionString)))
            {

				//create a command and an Adapter and dispose of it after we are done
				using (DbDataAdapter sqlAdapt = NewDbDataAdapter()) {
					string commandText = GetObjectQuery(objName);
					sqlConn.Open();
					
					try { 
						CheckIfReportIsAllowed( commandText);
					}
					catch (Exception ex) {
						errorText = ex.Message;
					}
                    
					if (string.IsNullOrEmpty(errorText)) {
						sqlAdapt.SelectCommand = (DbCommand)NewDbCommand(commandText, sqlConn);
						if (parameterValues.Length > 0) {
							//loop through the parameters passed in
							foreach (var param in parameterValues) {
								var dbParam = (DbParameter)param;
								AddParameterWithValue(sqlAdapt.SelectCommand, dbParam.ParameterName, dbParam.Value);
							}
						}
						else {
							//loop through the querystring and add the parameters
                            foreach (string thisKey in HttpContext.Current.Request.QueryString) {
								if (Strings.Left(thisKey, 1) == "@") {
                                    AddParameterWithValue(sqlAdapt.SelectCommand, thisKey, HttpContext.Current.Request.Params[thisKey]);
								}
							}
						}

						//Fill with data
						try {
							sqlAdapt.Fill(dt);
						}
						catch (Exception ex) {
							errorText = ex.Message;
						}
					}
				}
			}
			return dt;
		}


		public static DataTable ExecuteObject(string objName, out string errorText, bool dirtyread = false, params IDbDataParameter[] parameterValues){
			objName = System.Text.RegularExpressions.Regex.Replace(objName, "[^a-zA-Z0-9-_ ]", "");
			DataTable dt = new DataTable();
			errorText = null;
			//create & open a SqlConnection, and dispose of it after we are done.
            using (IDbConnection sqlConn = NewDbConnection((string)Controllers.CacheController.GetFromCache(Enums.CacheItem.ConnectionString)))
            {
				//create a command and an Adapter and dispose of it after we are done
				using (DbDataAdapter sqlAdapt = NewDbDataAdapter()) {
					string commandText = GetObjectQuery(objName);
					sqlConn.Open();
					try {
                        CheckIfReportIsAllowed( commandText);
					}
					catch (Exception ex) {
						errorText = ex.Message;
					}

					
					if (string.IsNullOrEmpty(errorText)) {
						if (dirtyread && (bool)Controllers.CacheController.GetFromCache(Enums.CacheItem.IsSqlServer))
						{
							commandText = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED;" + commandText;
						}
						sqlAdapt.SelectCommand = (DbCommand)NewDbCommand(commandText, sqlConn);
						if (parameterValues.Length > 0) {
							//loop through the parameters passed in
							foreach (var param in parameterValues) {
								var dbParam = (DbParameter)param;
								AddParameterWithValue(sqlAdapt.SelectCommand, dbParam.ParameterName, dbParam.Value);
							}
						}
						else {
							//loop through the querystring and add the parameters
                            foreach (string thisKey in HttpContext.Current.Request.QueryString) {
								if (Strings.Left(thisKey, 1) == "@") {
                                    AddParameterWithValue(sqlAdapt.SelectCommand, thisKey, HttpContext.Current.Request.Params[thisKey]);
								}
							}
						}

						//Fill with data
						try {
							sqlAdapt.Fill(dt);
						}
						catch (Exception ex) {
							errorText = ex.Message;
						}
					}
				}
			}
			return dt;
		}
		#endregion


		//Executes the select query in the myreport.selectquery using the reportname
		public static DataTable ExecuteReport(string objName, out string errorText, bool dirtyread = false, params IDbDataParameter[] parameterValues) {
			errorText = "";
			DataTable dt = new DataTable();

			//create & open a SqlConnection, and dispose of it after we are done.
            using (IDbConnection sqlConn = NewDbConnection((string)Controllers.CacheController.GetFromCache(Enums.CacheItem.ConnectionString)))
            {
				//create a command and an Adapter and dispose of it after we are done
                using (DbDataAdapter sqlAdapt = NewDbDataAdapter())
                {
					string commandText = "";
					
					try {
						commandText = GetReportQuery(objName);
					}
					catch (Exception ex) {
						errorText = ex.Message;
					}
					
					sqlConn.Open();
					try {CheckIfReportIsAllowed( commandText);}
					catch (Exception ex) {
						errorText = ex.Message;
					}

					if (string.IsNullOrEmpty(errorText)) {
						if (dirtyread && (bool)Controllers.CacheController.GetFromCache(Enums.CacheItem.IsSqlServer)) {
							commandText = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED;" + commandText;
						}

						sqlAdapt.SelectCommand = (DbCommand)NewDbCommand(commandText, sqlConn);
						//loop through the parameters passed in
						foreach (var param in parameterValues) {
							var dbParam = (DbParameter)param;
							AddParameterWithValue(sqlAdapt.SelectCommand, dbParam.ParameterName, dbParam.Value);
						}

						//Fill with data
						try {
							sqlAdapt.Fill(dt);
						}
						catch (Exception ex) {
							errorText = ex.Message;
						}
					}
				}
			}
			return dt;
		}


		//Checks for the allowed sql queries
		public static bool CheckIfReportIsAllowed(string commandText){

			string errorMsg = "";
			if (commandText.ToLowerInvariant().Contains("htbl")  && !User.Current().IsInRole(Enums.Permission.ViewHelpdeskReports)) {
                //allow access if the query is run by the helpdesk report widget itself
                if (!string.Equals(HttpContext.Current.Request.AppRelativeCurrentExecutionFilePath, "~/Widgets/HelpdeskReport.aspx", StringComparison.OrdinalIgnoreCase))
                {
                    errorMsg = "Report not allowed. You need permission to view reports containing helpdesk tables";
                }
			}

			if (commandText.ToLowerInvariant().Contains("tblserialnumber") && !User.Current().IsInRole(Enums.Permission.ViewLicenseKeys)) {
                errorMsg = "Report not allowed. You need permission to view license keys";
			}
            if (commandText.ToLowerInvariant().Contains("tsyscredentials") || commandText.ToLowerInvariant().Contains("tsysconfig"))
            {
				errorMsg = "Report not allowed.";
			}
			if (commandText.ToLowerInvariant().Contains("tbluptime") && !User.Current().IsInRole(Enums.Permission.AccessUptimeInformation)) {
                errorMsg = "Report not allowed. You need permission to view uptime information";	
			}
			if (commandText.ToLowerInvariant().Contains("tblloginlog") && !User.Current().IsInRole(Enums.Permission.EditConfiguration)) {
                errorMsg = "Report not allowed. You need edit configuration permission";
			}
			if (commandText.ToLowerInvariant().Contains("tblconfiglog") && !User.Current().IsInRole(Enums.Permission.EditConfiguration)) {
                errorMsg = "Report not allowed. You need edit configuration permission";
			}

			if (!string.IsNullOrEmpty(errorMsg)) {
				throw new Exceptions.CustomException(errorMsg);
			}
			return true;
		}


		public static void UpdateReportTotal(string reportquery, int total)
		{
            string updatesql = "update tsysreports set total=@total, lastrun=getdate() where reportquery=@reportquery";
            // Update report total
            ExecuteNonQuery(updatesql, NewDBParameter("@total", total), NewDBParameter("@reportquery", reportquery));

			// Reload caches
			DataTable dt = ExecuteDataset("SELECT Reporttitle,Reportquery,Total FROM tsysreports order by reporttitle asc", true);
            
            HttpContext.Current.Cache.Insert("dsreports", dt, null, DateTime.Now.AddMinutes(5), System.Web.Caching.Cache.NoSlidingExpiration);

        }

		public static int GetReportTotal(string reportquery, out string errorText, bool dirtyread = false)
		{
			//Desc: Finds the total of the report.

			int refreshtime = ((WebUser)HttpContext.Current.Session["Webuser"]).refreshreporttotal;

			errorText = "";
			string command = "";
			int total = -1;

			//create & open a SqlConnection, and dispose of it after we are done.
            using (IDbConnection sqlConn = NewDbConnection((string)Controllers.CacheController.GetFromCache(Enums.CacheItem.ConnectionString)))
            {
				//create a command and an Adapter and dispose of it after we are done
				using (DbDataAdapter sqlAdapt = NewDbDataAdapter())
				{
					sqlConn.Open();
					bool updateinfo = false;

					if (refreshtime > 0) {
                        DataTable dtrad = ExecuteDataset(sqlConn, "select total, lastrun from tsysreports where reportquery=@reportquery and lastrun > DateAdd(mi, -" + refreshtime.ToString() + ", GetDate())", NewDBParameter("@reportquery", reportquery));

						if (dtrad.Rows.Count == 0) {
							updateinfo = true;
						}
						else {
							total = Convert.ToInt32(dtrad.Rows[0]["total"]);
						}
					}
					else {
						updateinfo = true;
					}

					if (updateinfo) {
						if ((bool)Controllers.CacheController.GetFromCache(Enums.CacheItem.IsSqlServer)) {
							command = "select * from [" + (reportquery ?? "").Replace("]", "]]") + "]";
						}
						else
						{
							DataTable dtcommand = ExecuteDataset(sqlConn, "select [query] from tsysDBObjects where DBobjName=" + "@DBobjName", NewDBParameter("@DBobjName", reportquery));
							if ((dtcommand.Rows.Count == 0)) {
								errorText = "Report cannot be found.";
							}
							else {
								command = dtcommand.Rows[0]["query"].ToString();
							}
							dtcommand = null;
						}
						

						if (errorText == "")
						{
							// We return total records only
							command = "select count(*) as total from (" + command + ") tmptable";
                            
							if (dirtyread && (bool)Controllers.CacheController.GetFromCache(Enums.CacheItem.IsSqlServer))
							{
								command = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED;" + command;
							}

							try {
								total = ExecuteScalar(sqlConn, command);
							}
							catch (Exception ex) {
								errorText = ex.Message;
							}
						}
					}
				}
			}

		    UpdateReportTotal(reportquery, total);
			return total;
		}

		#endregion
		#endregion


		#region Some new procedures

		public static void ExecuteNonQuery(IDbConnection sqlConn, string commandText, params IDbDataParameter[] parameterValues) {
			DbCommand sqlCmd = (DbCommand)NewDbCommand(commandText, sqlConn);
			//loop through the parameter array passed in
			//and add the params to the new SqlParameter object

			foreach(var prm in parameterValues){
				var param = (DbParameter)prm;
				AddParameterWithValue(sqlCmd, param.ParameterName, param.Value);
			}

			try {
				sqlCmd.ExecuteNonQuery();
			}
			catch (Exception ex) {
				ErrorLogging.LogToFile(ex, "");
				throw;
			}
			finally {
				sqlCmd.Dispose();
			}
			sqlCmd = null;
		}


		public static object ExecuteScalar(IDbConnection sqlConn, string commandText, ref int errorcode, params IDbDataParameter[] parameterValues) {
			DbCommand sqlCmd = (DbCommand)NewDbCommand(commandText, sqlConn);
			object obj = null;

			foreach (var prm in parameterValues) {
				var param = (DbParameter)prm;
				AddParameterWithValue(sqlCmd, param.ParameterName, param.Value);
			}

			try {
				obj = sqlCmd.ExecuteScalar();
			}
			catch (SqlException ex) {
				errorcode = ex.ErrorCode;
			}
			sqlCmd.Dispose();
			sqlCmd = null;
			return obj;
		}

		#region  ExecuteScalar() method
		//Shortcut for ExecuteScalar()
        public static object ExecuteScalar(string commandText, params IDbDataParameter[] parameterValues)
		{
            IDbConnection sqlConn;
            DbCommand sqlCmd;
			object obj = null;

            //create & open a SqlConnection, and dispose of it after we are done.
            sqlConn = NewDbConnection((string)Controllers.CacheController.GetFromCache(Enums.CacheItem.ConnectionString));
            try
            {
                sqlConn.Open();
				
				//create the command using the sqlConn
                sqlCmd = (DbCommand)NewDbCommand(commandText, sqlConn);

                //loop through the parameter array passed in
                //and add the params to the new SqlParameter object
				foreach (var prm in parameterValues) {
					var param = (DbParameter) prm;
					AddParameterWithValue(sqlCmd, param.ParameterName, param.Value);
				}

                //execute the query using ExecuteScalar
                try
                {
                    obj = sqlCmd.ExecuteScalar();
                }
                catch (Exception ex)
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                // close the open objects
                finally
                {
                    sqlCmd.Dispose();
                    sqlCmd = null;
                }
            }
            finally
            {
                if (sqlConn != null)
                    sqlConn.Dispose();
            }
			
			return obj;
		}



		//Shortcut for ExecuteScalar()
        public static object ExecuteScalar(string commandText, bool dirtyread = false, params IDbDataParameter[] parameterValues)
		{
            IDbConnection sqlConn;
            DbCommand sqlCmd;
			object obj = null;

            //create & open a SqlConnection, and dispose of it after we are done.
            sqlConn = NewDbConnection((string)Controllers.CacheController.GetFromCache(Enums.CacheItem.ConnectionString));
            try
            {
                sqlConn.Open();

                if (dirtyread && (bool)Controllers.CacheController.GetFromCache(Enums.CacheItem.IsSqlServer))
                {
                    commandText = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED;" + commandText;
                }

				//create the command using the sqlConn
                sqlCmd = (DbCommand)NewDbCommand(commandText, sqlConn);

                //loop through the parameter array passed in
                //and add the params to the new SqlParameter object
				foreach (var prm in parameterValues) {
					var param = (DbParameter) prm;
					AddParameterWithValue(sqlCmd, param.ParameterName, param.Value);
				}

                //execute the query using ExecuteScalar
                try
                {
                    obj = sqlCmd.ExecuteScalar();
                }
                catch (Exception ex)
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                // close the open objects
                finally
                {
                    sqlCmd.Dispose();
                    sqlCmd = null;
                }
            }
            finally
            {
                if (sqlConn != null)
                    sqlConn.Dispose();
            }

			return obj;
		}


		public static int ExecuteScalar(IDbConnection sqlConn, string commandText, params IDbDataParameter[] parameterValues) {
			DbCommand sqlCmd = (DbCommand)NewDbCommand(commandText, sqlConn);
			int obj = -1;

			foreach (var prm in parameterValues) {
				var param = (DbParameter)prm;
				AddParameterWithValue(sqlCmd, param.ParameterName, param.Value);
			}
			try {
				obj = Convert.ToInt32(sqlCmd.ExecuteScalar());
			}
			finally {
				sqlCmd.Dispose();
			}
			
			return obj;
		}
		#endregion
		#endregion

		#region  Datatable Cache methods
		public static  System.Data.DataTable GetDataFromCache(bool isObject, int waitSeconds, string uniqueName, string objName, params IDbDataParameter[] parameterValues)
		{

			if (HttpContext.Current.Application[uniqueName] == null){
				HttpContext.Current.Application[uniqueName] = new CachedData();
			}

			CachedData oi = (CachedData)HttpContext.Current.Application[uniqueName];

			// return DataTable in cache by unique name if less than X seconds has passed
			if (oi.dtm >= DateTime.Now.AddSeconds(-waitSeconds)) {
				return oi.dsoi_dataTable;
			}
			
			// Get the datatable and add to cache
			if (isObject) {
				oi.dsoi_dataTable = ExecuteObject(objName, true, parameterValues);
			}
			else {
				oi.dsoi_dataTable = ExecuteDataset(objName, true, parameterValues);
			}

			// Update last updated date
			oi.dtm = DateTime.Now;

			HttpContext.Current.Application[uniqueName] = oi;
			
			return oi.dsoi_dataTable;
		}

		#endregion

		//Check connectionsuccess if not redirect to configuration page
		#region  Connectionsuccess()
        public static bool Connectionsuccess(out string errormessage, out int errorcode)
		{
			errormessage = "";
			errorcode = 0;

			//create and dispose connection
            using (IDbConnection sqlConn = NewDbConnection((string)Controllers.CacheController.GetFromCache(Enums.CacheItem.ConnectionString)))
            {
				//create connection, open connection and close it, if it works fine
				try{
					sqlConn.Open();
					sqlConn.Close();
					sqlConn.Dispose();
				}
				catch (Exception ex){
					errormessage = ex.Message;
					if (!(bool)HttpContext.Current.Application["IsSqlServer"]) {
						System.Data.SqlServerCe.SqlCeException nativeerrorcode = ex as System.Data.SqlServerCe.SqlCeException ;
						try {
							errorcode = nativeerrorcode.NativeError;
						}
						catch{}

					}

					sqlConn.Close();
					sqlConn.Dispose();

					return false;
				}

			}
			return true;
		}

		#endregion

		//Check whether the schema version of the database is at least 20
		#region IsVersion50
		public static bool IsVersion50() {
			DataTable ds = ExecuteDataset("select schemaversion from tsysconfig");
			if ((ds.Rows.Count > 0)) {
				if (ds.Rows[0]["schemaversion"] != null) {
					if (Convert.ToInt32(ds.Rows[0]["schemaversion"]) >= 20) {
						return true;
					}
					return false;
				}
				return false;
			}
			return false;
		}

		#endregion



		public static DateTime GetDBDate() {
			// SQL Server gives a DateTime; the SQL CE stand-in (SQLite) gives the date as text.
			return Convert.ToDateTime(ExecuteScalar("SELECT GetDate()"), System.Globalization.CultureInfo.InvariantCulture);
		}




		#region GetObjectQuery returns the query of the given object/query called && It saves the query in cache for better performance
        public static string GetObjectQuery(string objectName) {
            string query = "";

            if (((Hashtable)HttpContext.Current.Application["DBObjects"]).ContainsKey(objectName.ToLowerInvariant())) {
                query = ((Hashtable)HttpContext.Current.Application["DBObjects"])[objectName.ToLowerInvariant()].ToString();
            }
            else {
                DataTable dtcommand = ExecuteDataset("select [query] from tsysDBObjects where DBobjName=@DBobjName", NewDBParameter("@DBobjName", objectName));
                if ((dtcommand.Rows.Count > 0)) {
                    query = dtcommand.Rows[0]["query"].ToString();
                }
                else {
                    Exception e = new Exception("Cannot find query : " + objectName);
                    throw e;
                }

                try {
                    if (query != "") {
                        ((Hashtable)HttpContext.Current.Application["DBObjects"]).Add(objectName.ToLowerInvariant(), query);
                    }
                }
                catch {
                }
            }
            return query;
		}
		#endregion

        public static string GetReportQuery(string name) {

            string repsql = "";

            if ((bool)Controllers.CacheController.GetFromCache(Enums.CacheItem.IsSqlServer)) {
                string reptitle = "";
                repsql = GetReportSQL(name, out reptitle);
            }
            else {
                //this is for other databases, eg also Sql CE
                DataTable dtreport = ExecuteDataset("select [query] from tsysDBObjects where DBobjName=@DBobjName", NewDBParameter("@DBobjName", name));
                
                if ((dtreport.Rows.Count == 0)) {
                    throw new Exceptions.CustomException("Report cannot be found.");
                }


                repsql = dtreport.Rows[0]["query"].ToString();
            }

            return repsql;
        }

        private sealed class CachedData
        {
            public DataTable dsoi_dataTable;
            public DateTime dtm = DateTime.Now.AddDays(-1);
        }
	}
}
