/*
 * Runs table-driven reads and writes against PostgreSQL through generic stored procedures named
 * sp_select, sp_insert, sp_update and sp_delete, which take the table name, the column list, the
 * condition and the order as plain string parameters. Most methods open a fresh DataBaseHandler,
 * point it at "<schema>.sp_xxx", add the same four or so parameters and hand back a scalar, a
 * DataSet, a data reader or a row count. Some also bind the result to a DropDownList or GridView.
 * The overloads that take a ref DbCommand instead work on the caller's command and clear its
 * parameters afterwards, so one command can serve several calls in a row. Date-swapping helpers
 * and a character check on input complete the set.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Web.UI.WebControls;
using System.Web;
using System.Web.UI;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.AccessControl;
using System.Security.Principal;

using System.Security.Permissions;

using System.Data.Common;
using System.Net.Mail;
using Npgsql;
namespace TORTERIO.WebLMISLibrary
{
    /// <summary>
    /// Has no fields, so an instance carries no state between calls. Each method builds its own
    /// DataBaseHandler or works only on the command it is given.
    /// </summary>
    public class clscommonfunfaq
    {
        /// <summary>
        /// Returns the names from dt's "object_name" column that are not found in the given catalog
        /// and schema. value picks the information_schema view: "table", "trigger" or "routine".
        /// For example, value "trigger" queries information_schema.triggers on trigger_name,
        /// trigger_catalog and trigger_schema.
        /// </summary>
        public DataTable funCheckDatabase(string databasename, string schemaname, string value, DataTable dt)
        {

            DataBaseHandler objDBHandler = new DataBaseHandler(databasename, "FAQ Connection String");
            Int32 iTest = 0;

            DataTable dtNew = new DataTable();
            // The result table gets a single column named after value. Any other value leaves it
            // without columns, and a missing object then adds an empty row.
            if (value == "table")
                dtNew.Columns.Add("table_name");
            else if (value == "trigger")
                dtNew.Columns.Add("trigger_name");
            else if (value == "routine")
                dtNew.Columns.Add("routine_name");

            foreach (DataRow dr in dt.Rows)
            {
                // value is spliced into both the view name (with an "s" appended) and the column
                // names, so it must be a singular word whose plural is the view. Only the object
                // name, catalog and schema go in as parameters.
                string strQuery = "select count(*) from information_schema." + value + "s where " + value + "_name=@object_name and " + value + "_catalog=@catalog_name and " + value + "_schema=@schema_name";
                DbCommand dbCommand = objDBHandler.SetCommandText(strQuery, CommandType.Text);
                objDBHandler.SetInParameter(dbCommand, "@object_name", DbType.String, Convert.ToString(dr["object_name"]));
                objDBHandler.SetInParameter(dbCommand, "@catalog_name", DbType.String, databasename);
                objDBHandler.SetInParameter(dbCommand, "@schema_name", DbType.String, schemaname);
                // One count query runs per input row. iTest is overwritten each time, so nothing
                // carries over between rows.
                iTest = objDBHandler.ExecuteScalar(dbCommand);
                // A count of zero means the object is absent, so only missing names reach the
                // result. An empty dt yields a table with the header column and no rows.
                if (iTest == 0)
                {
                    DataRow drNew = dtNew.NewRow();
                    if (value == "table")
                        drNew["table_name"] = Convert.ToString(dr["object_name"]);
                    else if (value == "trigger")
                        drNew["trigger_name"] = Convert.ToString(dr["object_name"]);
                    else if (value == "routine")
                        drNew["routine_name"] = Convert.ToString(dr["object_name"]);
                    dtNew.Rows.Add(drNew);

                }
            }
            return dtNew;

        }

        /// <summary>
        /// Only type "UTF" can pass. It returns true when input contains none of &lt; &gt; ' &amp;
        /// or a double quote. For example, "abc" gives true and "a&amp;b" gives false. Every other
        /// type returns false, and a null input throws on Contains.
        /// </summary>
        public bool IsValidInput(string type, string input)
        {
            switch (type)
            {
                case "UTF":
                    if (!(input.Contains("<") || input.Contains(">") || input.Contains("'") || input.Contains("&") || input.Contains("\"")))
                    {
                        return true;
                    }
                    return false;
                default:
                    return false;
            }
          
        }

        /// <summary>
        /// Swaps the first two parts of a day/month/year string and parses the result with the
        /// current culture. For example, "25-12-2020" becomes "12/25/2020" before
        /// Convert.ToDateTime.
        /// </summary>
        public DateTime ConvertDateToMMddyyyyFormat(string strDate)
        {
            string[] dt;
            try
            {


                // Either separator is accepted, and they may be mixed. Fewer than three parts
                // makes the indexing below throw, which sends control to the catch.
                dt = strDate.Split('/', '-');
                string actDate = dt[1] + "/" + dt[0] + "/" + dt[2];
                return Convert.ToDateTime(actDate);
            }
            catch
            {
                // Fallback parse of the untouched input. It covers strings without three parts and
                // swapped strings that fail to parse. If this parse also fails, the exception
                // leaves the method.
                return Convert.ToDateTime(strDate);
            }
        }

        /// <summary>
        /// Same swap as ConvertDateToMMddyyyyFormat, but it returns text without parsing. The parts
        /// are always rejoined with "/", so "12-25-2020" becomes "25/12/2020".
        /// </summary>
        public string ConvertDateToddMMyyyyFormat(string strDate)
        {
            string[] dt;
            try
            {


                dt = strDate.Split('/', '-');
                string actDate = dt[1] + "/" + dt[0] + "/" + dt[2];
                return Convert.ToString(actDate);
            }
            catch
            {
                // Reached only when the split yields fewer than three parts or the input is null.
                // The input comes back as given.
                return Convert.ToString(strDate);
            }
        }

        /// <summary>
        /// Runs rcis_uni.sp_select through the handler built from the connection key alone and
        /// returns the first value as text via ExecuteScalarstring.
        /// </summary>
        public string funReturnSingleValueLink(string databaseName, string TableName, string ColValue, string Condition, string Orderby)
        {
            DataBaseHandler objDBInstance = new DataBaseHandler("FAQ Connection String");
            DbCommand objCommand = objDBInstance.SetCommandText("rcis_uni.sp_select", CommandType.StoredProcedure);
            objDBInstance.SetInParameter(objCommand, "@para_table_name", DbType.String, TableName);
            objDBInstance.SetInParameter(objCommand, "@para_column_name", DbType.String, ColValue);
            objDBInstance.SetInParameter(objCommand, "@para_condition_value", DbType.String, Condition);
            objDBInstance.SetInParameter(objCommand, "@para_order", DbType.String, Orderby);
            return objDBInstance.ExecuteScalarstring(objCommand);

        }

        /// <summary>
        /// Takes the procedure schema from the text before the first dot of TableName.
        /// "rcis_uni.error_details" calls "rcis_uni.sp_select", while a name without a dot, such as
        /// "users", calls "users.sp_select". The scalar comes back as a string.
        /// </summary>
        public string funReturnSingleValue(string databaseName,string TableName, string ColValue, string Condition, string Orderby)
        {
        DataBaseHandler   objDBInstance = 
                new DataBaseHandler(databaseName,"FAQ Connection String");

                DbCommand objCommand = objDBInstance.SetCommandText(TableName.Split('.')[0].ToString() + ".sp_select", CommandType.StoredProcedure);
                objDBInstance.SetInParameter(objCommand, "@para_table_name", DbType.String, TableName);
                objDBInstance.SetInParameter(objCommand, "@para_column_name", DbType.String, ColValue);
                objDBInstance.SetInParameter(objCommand, "@para_condition_value", DbType.String, Condition);
                objDBInstance.SetInParameter(objCommand, "@para_order", DbType.String, Orderby);
                return objDBInstance.ExecuteScalarstring(objCommand);
        }

        /// <summary>
        /// Same call as the databaseName string overload of funReturnSingleValue, but it returns
        /// the handler's integer ExecuteScalar result instead of text.
        /// </summary>
        public int funReturnSingleValueInt(string databaseName, string TableName, string ColValue, string Condition, string Orderby)
        {
            DataBaseHandler objDBInstance = new DataBaseHandler(databaseName, "FAQ Connection String");
            DbCommand objCommand = objDBInstance.SetCommandText(TableName.Split('.')[0].ToString() + ".sp_select", CommandType.StoredProcedure);
            objDBInstance.SetInParameter(objCommand, "@para_table_name", DbType.String, TableName);
            objDBInstance.SetInParameter(objCommand, "@para_column_name", DbType.String, ColValue);
            objDBInstance.SetInParameter(objCommand, "@para_condition_value", DbType.String, Condition);
            objDBInstance.SetInParameter(objCommand, "@para_order", DbType.String, Orderby);
            return objDBInstance.ExecuteScalar(objCommand);
        }
        /// <summary>
        /// Integer scalar from rcis_uni.sp_select, using the handler built from the connection key
        /// alone.
        /// </summary>
        public int funReturnSingleValueInt(string TableName, string ColValue, string Condition, string Orderby)
        {
            DataBaseHandler objDBInstance = new DataBaseHandler("FAQ Connection String");
            DbCommand objCommand = objDBInstance.SetCommandText("rcis_uni.sp_select", CommandType.StoredProcedure);
            objDBInstance.SetInParameter(objCommand, "@para_table_name", DbType.String, TableName);
            objDBInstance.SetInParameter(objCommand, "@para_column_name", DbType.String, ColValue);
            objDBInstance.SetInParameter(objCommand, "@para_condition_value", DbType.String, Condition);
            objDBInstance.SetInParameter(objCommand, "@para_order", DbType.String, Orderby);
            return objDBInstance.ExecuteScalar(objCommand);
        }
        /// <summary>
        /// String scalar from rcis_uni.sp_select, using the handler built from the connection key
        /// alone.
        /// </summary>
        public string funReturnSingleValue(string TableName, string ColValue, string Condition, string Orderby)
        {
            DataBaseHandler objDBInstance = new DataBaseHandler("FAQ Connection String");
            DbCommand objCommand = objDBInstance.SetCommandText("rcis_uni.sp_select", CommandType.StoredProcedure);
            objDBInstance.SetInParameter(objCommand, "@para_table_name", DbType.String, TableName);
            objDBInstance.SetInParameter(objCommand, "@para_column_name", DbType.String, ColValue);
            objDBInstance.SetInParameter(objCommand, "@para_condition_value", DbType.String, Condition);
            objDBInstance.SetInParameter(objCommand, "@para_order", DbType.String, Orderby);
            return objDBInstance.ExecuteScalarstring(objCommand);
        }
        /// <summary>
        /// Fills ddl from rcis_uni.sp_select. The first result column becomes each item's value and
        /// the second its text, so ColValue must yield at least two columns or Columns[1] throws.
        /// </summary>
        public void funSetDropDownList1(string databaseName, ref DropDownList ddl, string TableName, string ColValue, string Condition, string Orderby)
        {
            DataBaseHandler objDBInstance = new DataBaseHandler("FAQ Connection String");
            DbCommand objCommand = objDBInstance.SetCommandText("rcis_uni.sp_select", CommandType.StoredProcedure);
            objDBInstance.SetInParameter(objCommand, "@para_table_name", DbType.String, TableName);
            objDBInstance.SetInParameter(objCommand, "@para_column_name", DbType.String, ColValue);
            objDBInstance.SetInParameter(objCommand, "@para_condition_value", DbType.String, Condition);
            objDBInstance.SetInParameter(objCommand, "@para_order", DbType.String, Orderby);
            DataSet ds = objDBInstance.FillDataset(objCommand);
            ddl.DataSource = ds.Tables[0].DefaultView;
            ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = ds.Tables[0].Columns[1].ColumnName;
            // DataBind rebuilds the item list (unless the control appends bound items), so the
            // placeholder is inserted after binding. Selecting index 0 leaves the placeholder
            // chosen, and callers can treat index 0 as "nothing picked".
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
            ddl.SelectedIndex = 0;

        }
        /// <summary>
        /// Binds ddl like funSetDropDownList1, but with the schema taken from TableName's prefix
        /// and databaseName given to the handler. It returns the DataSet so the caller can read the
        /// other columns of the bound rows.
        /// </summary>
        public DataSet funSetDropDownList(string databaseName,ref DropDownList ddl, string TableName, string ColValue, string Condition, string Orderby,string str)
        {
            DataBaseHandler objDBInstance =
            new DataBaseHandler(databaseName,"FAQ Connection String");

            DbCommand objCommand = objDBInstance.SetCommandText(TableName.Split('.')[0].ToString() + ".sp_select", CommandType.StoredProcedure);
            objDBInstance.SetInParameter(objCommand, "@para_table_name", DbType.String, TableName);
            objDBInstance.SetInParameter(objCommand, "@para_column_name", DbType.String, ColValue);
            objDBInstance.SetInParameter(objCommand, "@para_condition_value", DbType.String, Condition);
            objDBInstance.SetInParameter(objCommand, "@para_order", DbType.String, Orderby);
            DataSet ds = objDBInstance.FillDataset(objCommand);
            ddl.DataSource = ds.Tables[0].DefaultView;
            ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = ds.Tables[0].Columns[1].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
            ddl.SelectedIndex = 0;
            return ds;
        }
        /// <summary>
        /// Same binding as the DataSet-returning overload, without returning the data.
        /// </summary>
        public void funSetDropDownList(string databaseName, ref DropDownList ddl, string TableName, string ColValue, string Condition, string Orderby)
        {
            DataBaseHandler objDBInstance =
            new DataBaseHandler(databaseName,"FAQ Connection String");

            DbCommand objCommand = objDBInstance.SetCommandText(TableName.Split('.')[0].ToString() + ".sp_select", CommandType.StoredProcedure);
            objDBInstance.SetInParameter(objCommand, "@para_table_name", DbType.String, TableName);
            objDBInstance.SetInParameter(objCommand, "@para_column_name", DbType.String, ColValue);
            objDBInstance.SetInParameter(objCommand, "@para_condition_value", DbType.String, Condition);
            objDBInstance.SetInParameter(objCommand, "@para_order", DbType.String, Orderby);
            DataSet ds = objDBInstance.FillDataset(objCommand);
            ddl.DataSource = ds.Tables[0].DefaultView;
            ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = ds.Tables[0].Columns[1].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
            ddl.SelectedIndex = 0;
        }
        /* Function for Returning DataSet  */
        public DataSet funReturnDataSet(string databaseName, string TableName, string ColValue, string Condition, string Orderby)
        {
            // Returns the full DataSet from the sp_select of TableName's schema prefix, opened
            // with databaseName.
            DataBaseHandler objDBInstance =
                 new DataBaseHandler(databaseName,"FAQ Connection String");

            DbCommand objCommand = objDBInstance.SetCommandText(TableName.Split('.')[0].ToString() + ".sp_select", CommandType.StoredProcedure);
            objDBInstance.SetInParameter(objCommand, "@para_table_name", DbType.String, TableName);
            objDBInstance.SetInParameter(objCommand, "@para_column_name", DbType.String, ColValue);
            objDBInstance.SetInParameter(objCommand, "@para_condition_value", DbType.String, Condition);
            objDBInstance.SetInParameter(objCommand, "@para_order", DbType.String, Orderby);
            return objDBInstance.FillDataset(objCommand);
        }

        /// <summary>
        /// Schema comes from TableName's prefix as in the other overloads, but the handler is built
        /// from the connection key alone.
        /// </summary>
        public DataSet funReturnDataSet(string TableName, string ColValue, string Condition, string Orderby)
        {
            DataBaseHandler objDBInstance =
                 new DataBaseHandler("FAQ Connection String");

            DbCommand objCommand = objDBInstance.SetCommandText(TableName.Split('.')[0].ToString() + ".sp_select", CommandType.StoredProcedure);
            objDBInstance.SetInParameter(objCommand, "@para_table_name", DbType.String, TableName);
            objDBInstance.SetInParameter(objCommand, "@para_column_name", DbType.String, ColValue);
            objDBInstance.SetInParameter(objCommand, "@para_condition_value", DbType.String, Condition);
            objDBInstance.SetInParameter(objCommand, "@para_order", DbType.String, Orderby);
            return objDBInstance.FillDataset(objCommand);
        }
        /// <summary>
        /// Uses the "LinkageDB Connection String" key and the fixed rcis_uni.sp_select. The other
        /// funReturnDataSet overloads use the FAQ key.
        /// </summary>
        public DataSet funReturnds(string TableName, string ColValue, string Condition, string Orderby)
        {
            DataBaseHandler objDBInstance =
                 new DataBaseHandler("LinkageDB Connection String");

            DbCommand objCommand = objDBInstance.SetCommandText("rcis_uni.sp_select", CommandType.StoredProcedure);
            objDBInstance.SetInParameter(objCommand, "@para_table_name", DbType.String, TableName);
            objDBInstance.SetInParameter(objCommand, "@para_column_name", DbType.String, ColValue);
            objDBInstance.SetInParameter(objCommand, "@para_condition_value", DbType.String, Condition);
            objDBInstance.SetInParameter(objCommand, "@para_order", DbType.String, Orderby);
            return objDBInstance.FillDataset(objCommand);
        }
        public DataSet funReturnDataSet(string databaseName, string querystr)
        {
            DataBaseHandler objDBInstance = new DataBaseHandler(databaseName, "FAQ Connection String");
            DataSet ds = new DataSet();
            // querystr is executed as a whole text command, so the caller supplies the complete
            // SQL.
            DbCommand objCommand = objDBInstance.SetCommandText(querystr, CommandType.Text);
            return objDBInstance.FillDataset(objCommand);
        }

        /// <summary>
        /// Binds gdv only when the first table has rows. With no rows or no DataSet, the grid keeps
        /// whatever it was bound to before. The DataSet, or null, is returned in every case.
        /// </summary>
        public DataSet funSetGridList(string databaseName, ref GridView gdv, string TableName, string ColValue, string Condition, string Orderby)
        {
            DataBaseHandler objDBInstance = new DataBaseHandler(databaseName, "LinkageDB Connection String");
          DbCommand objCommand = objDBInstance.SetCommandText(TableName.Split('.')[0].ToString() + ".sp_select", CommandType.StoredProcedure);
            objDBInstance.SetInParameter(objCommand, "@para_table_name", DbType.String, TableName);
            objDBInstance.SetInParameter(objCommand, "@para_column_name", DbType.String, ColValue);
            objDBInstance.SetInParameter(objCommand, "@para_condition_value", DbType.String, Condition);
            objDBInstance.SetInParameter(objCommand, "@para_order", DbType.String, Orderby);
            DataSet ds = objDBInstance.FillDataset(objCommand);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                gdv.DataSource = ds.Tables[0].DefaultView;
                gdv.DataBind();
            }
            return ds;
        }

        
        /// <summary>
        /// Calls "&lt;schemaName&gt;.spget712ds1" with the session id and survey number as its only
        /// parameters. It returns every table the procedure yields.
        /// </summary>
        public DataSet get712DS(string databaseName, string schemaName,string sessionid,string surveyno)
        {
            DataBaseHandler objDBInstance = new DataBaseHandler(databaseName, "LinkageDB Connection String");
            DbCommand objCommand = objDBInstance.SetCommandText(schemaName + ".spget712ds1", CommandType.StoredProcedure);
           objDBInstance.SetInParameter(objCommand, "@sessionid", DbType.String, sessionid);
           objDBInstance.SetInParameter(objCommand, "@serveno", DbType.String, surveyno);

           
            DataSet ds = objDBInstance.FillDataset(objCommand);
            return ds;
        }

        /// <summary>
        /// Builds an Npgsql input parameter directly, bypassing DataBaseHandler. The ref DbCommand
        /// methods below use it, so their command must accept NpgsqlParameter objects.
        /// </summary>
        public void SetInParameter(DbCommand Cmd, string Name, DbType type, object value)
        {
            Npgsql.NpgsqlParameter param = new Npgsql.NpgsqlParameter();
            param.ParameterName = Name;
            param.Direction = ParameterDirection.Input;
            param.DbType = type;
            param.Value = value;
            Cmd.Parameters.Add(param);
           
        }
        /// <summary>
        /// Adds an output parameter of the given type and size. Every caller in this class passes
        /// Int32 with size 0, which the fixed-width type does not use.
        /// </summary>
        public void SetOutParameter(DbCommand Cmd, string Name, DbType type, int size)
        {
            NpgsqlParameter param = new NpgsqlParameter();
            param.ParameterName = Name;
            param.Direction = ParameterDirection.Output;
            param.DbType = type;
            param.Size = size;
            Cmd.Parameters.Add(param);
        }


        /// <summary>
        /// Builds the command with the handler's SelectCommandText from the four strings rather
        /// than through sp_select. It returns what GetDataReader yields for it.
        /// </summary>
        public System.Data.Common.DbDataReader funReturnDataReader(string databaseName, string TableName, string ColValue, string Condition, string Orderby)
        {
            DataBaseHandler objDBInstance = new DataBaseHandler(databaseName, "LinkageDB Connection String");
            DbCommand objCommand = objDBInstance.SelectCommandText(TableName, ColValue, Condition, Orderby);
            return objDBInstance.GetDataReader(objCommand);
        }

        public int funInsertError(string databaseName, string schema, string login_id, string form_name, string timestamp, string error_code, string error_dtls)
        {
            DataBaseHandler objDBInstance = new DataBaseHandler(databaseName, "LinkageDB Connection String");
            string ColVal = "login_id,form_name,date_time,error_code,error_dtls";
            // Each value is escaped and wrapped in single quotes. For example, login_id "O'Neil"
            // becomes 'O''Neil', and the five literals are joined by commas in column order.
            string ColVal1 = "'" + EscapeLiteral(login_id) + "','" + EscapeLiteral(form_name) + "','" + EscapeLiteral(timestamp) + "','" + EscapeLiteral(error_code) + "','" + EscapeLiteral(error_dtls) + "'";
            DbCommand objCommand = objDBInstance.SetCommandText(schema + ".sp_insert", CommandType.StoredProcedure);

            objDBInstance.SetInParameter(objCommand, "@para_table_name", DbType.String, "rcis_uni.error_details");
            objDBInstance.SetInParameter(objCommand, "@para_set_column", DbType.String, ColVal);
            objDBInstance.SetInParameter(objCommand, "@para_condition_column", DbType.String, ColVal1);
            objDBInstance.SetOutParameter(objCommand, "@para_id", DbType.Int32, 0);
            return objDBInstance.ExecuteNonQuery(objCommand);
        }
        public string funInsertErrorstr(string databaseName, string schema, string login_id, string form_name, string timestamp, string error_code, string error_dtls)
        {
            DataBaseHandler objDBInstance = new DataBaseHandler(databaseName, "LinkageDB Connection String");
            string ColVal = "login_id,form_name,date_time,error_code,error_dtls";
            // The value text closes a parenthesis after error_dtls and ends with an open "("
            // before the error code. It is therefore balanced only when the procedure wraps
            // @para_condition_column in parentheses. It appends a select of error_mar for the same
            // error_code.
            string ColVal1 = "'" + EscapeLiteral(login_id) + "','" + EscapeLiteral(form_name) + "','" + EscapeLiteral(timestamp) + "','" + EscapeLiteral(error_code) + "','" + EscapeLiteral(error_dtls) + "');select error_mar from rcis_uni.error_master where error_code=('" + EscapeLiteral(error_code) + "'";
            DbCommand objCommand = objDBInstance.SetCommandText(schema + ".sp_insert", CommandType.StoredProcedure);

            objDBInstance.SetInParameter(objCommand, "@para_table_name", DbType.String, "rcis_uni.error_details");
            objDBInstance.SetInParameter(objCommand, "@para_set_column", DbType.String, ColVal);
            objDBInstance.SetInParameter(objCommand, "@para_condition_column", DbType.String, ColVal1);
            objDBInstance.SetOutParameter(objCommand, "@para_id", DbType.Int32, 0);
            // The returned string is the ExecuteNonQuery count converted to text.
            string error = Convert.ToString(objDBInstance.ExecuteNonQuery(objCommand));
            return error;
        }
        /// <summary>
        /// Deletes through the caller's command, whose connection must already be set and open for
        /// ExecuteNonQuery. The schema comes from TableName's prefix, and Condition is sent as raw
        /// condition text.
        /// </summary>
        public int funDeleteRecord(string databaseName, string TableName, string Condition, ref DbCommand dbCommand)
        {

            dbCommand.CommandText = TableName.Split('.')[0].ToString() + ".sp_delete";
            dbCommand.CommandType = CommandType.StoredProcedure;
            SetInParameter(dbCommand, "@para_table_name", DbType.String, TableName);

            SetInParameter(dbCommand, "@para_condition_column", DbType.String, Condition);
            SetOutParameter(dbCommand, "@para_id", DbType.Int32, 0);
            int RowsAffected = dbCommand.ExecuteNonQuery();
            // Clearing lets the same command be reused by the next ref call, such as
            // funUpdateValue or funInserSingleRecord. If ExecuteNonQuery throws, this line is
            // skipped and the parameters stay on the command.
            dbCommand.Parameters.Clear();
            return RowsAffected;
        }


        /// <summary>
        /// Same delete, but on a command from a new handler opened with databaseName and the
        /// LinkageDB key.
        /// </summary>
        public int funDeleteRecord(string databaseName, string TableName, string Condition)
        {
            DataBaseHandler objDBInstance = new DataBaseHandler(databaseName, "LinkageDB Connection String");

            DbCommand objCommand = objDBInstance.SetCommandText(TableName.Split('.')[0].ToString() + ".sp_delete", CommandType.StoredProcedure);
            objDBInstance.SetInParameter(objCommand, "@para_table_name", DbType.String, TableName);

            objDBInstance.SetInParameter(objCommand, "@para_condition_column", DbType.String, Condition);
            objDBInstance.SetOutParameter(objCommand, "@para_id", DbType.Int32, 0);

            return objDBInstance.ExecuteNonQuery(objCommand);

        }

        #region FuncationUpdate
        /// <summary>
        /// Turns null into an empty string and doubles each single quote, so the value stays one
        /// SQL string literal once wrapped in quotes. For example, "it's" becomes "it''s".
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        public void funUpdatePassword(string databaseName, string tableName, string oldPass, string newPass,string userId,  ref Label lblerror)
        {
            // Only newPass, userId and oldPass are escaped here. The column names and the quotes
            // around the values are fixed text.
            string setcolumn = "password='" + EscapeLiteral(newPass) + "'";
            // The update matches the user name and the old password together, so a wrong old
            // password matches no row.
            string condition = "username='" + EscapeLiteral(userId) + "' and password='" + EscapeLiteral(oldPass) + "'";
            DataBaseHandler objDBInstance = new DataBaseHandler(databaseName, "LinkageDB Connection String");
            DbCommand objCommand = objDBInstance.SetCommandText(tableName.Split('.')[0].ToString() + ".sp_update", CommandType.StoredProcedure);
            objDBInstance.SetInParameter(objCommand, "@para_table_name", DbType.String, tableName);
            objDBInstance.SetInParameter(objCommand, "@para_set_column", DbType.String, setcolumn);
            objDBInstance.SetInParameter(objCommand, "@para_condition_column", DbType.String, condition);
            objDBInstance.SetOutParameter(objCommand, "@para_id", DbType.Int32, 0);
            // The handler's ExecuteScalar result decides the message. Above zero reports the
            // change; zero or below reports no change.
            int result = objDBInstance.ExecuteScalar(objCommand);
            if (result > 0)
                lblerror.Text = "Paswword Updated";
            else
                lblerror.Text = "Password Not Changed";
            
        }
        
        /// <summary>
        /// Updates through rcis_uni.sp_update with SetCol and Condition sent exactly as given, so
        /// any quoting is the caller's job. The row count is not returned.
        /// </summary>
        public void funUpdateValue(string TableName, string SetCol, string Condition)
        {
            DataBaseHandler objDBInstance = new DataBaseHandler("FAQ Connection String");
            DbCommand objCommand = objDBInstance.SetCommandText("rcis_uni.sp_update", CommandType.StoredProcedure);
            objDBInstance.SetInParameter(objCommand, "@para_table_name", DbType.String, TableName);
            objDBInstance.SetInParameter(objCommand, "@para_set_column", DbType.String, SetCol);
            objDBInstance.SetInParameter(objCommand, "@para_condition_column", DbType.String, Condition);
            // The output parameter is added by this class's own Npgsql helper rather than the
            // handler's SetOutParameter.
            SetOutParameter(objCommand, "@para_id", DbType.Int32, 0);

            int iRowAffected = objDBInstance.ExecuteNonQuery(objCommand);
        }
        /// <summary>
        /// Like funUpdateValue, but the schema comes from TableName's prefix, the handler gets
        /// databaseName, and the row count is returned.
        /// </summary>
        public int funUpdateValue1(string databaseName, string TableName, string SetCol, string Condition)
        {
            DataBaseHandler objDBInstance = new DataBaseHandler(databaseName, "FAQ Connection String");

            DbCommand objCommand = objDBInstance.SetCommandText(TableName.Split('.')[0].ToString() + ".sp_update", CommandType.StoredProcedure);
            objDBInstance.SetInParameter(objCommand, "@para_table_name", DbType.String, TableName);
            objDBInstance.SetInParameter(objCommand, "@para_set_column", DbType.String, SetCol);
            objDBInstance.SetInParameter(objCommand, "@para_condition_column", DbType.String, Condition);
            SetOutParameter(objCommand, "@para_id", DbType.Int32, 0);

            return objDBInstance.ExecuteNonQuery(objCommand);
        }

        /// <summary>
        /// Runs the update on the caller's open command and clears its parameters afterwards for
        /// reuse. As with funDeleteRecord, an exception skips the clearing.
        /// </summary>
        public int funUpdateValue(string databaseName, string TableName, string SetCol, string Condition, ref DbCommand dbCommand)
        {
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.CommandText = TableName.Split('.')[0].ToString() + ".sp_update";
            SetInParameter(dbCommand, "@para_table_name", DbType.String, TableName);
            SetInParameter(dbCommand, "@para_set_column", DbType.String, SetCol);
            SetInParameter(dbCommand, "@para_condition_column", DbType.String, Condition);
            SetOutParameter(dbCommand, "@para_id", DbType.Int32, 0);

            int iRowAffecteungd = dbCommand.ExecuteNonQuery();
            dbCommand.Parameters.Clear();
            return iRowAffecteungd;
        }
        #endregion

        #region FuncationInsert
        public int funInserSingleRecord(string TableName, string ColName, string ColValue)
        {
            DataBaseHandler objDBInstance = new DataBaseHandler("FAQ Connection String");
            DbCommand objCommand = objDBInstance.SetCommandText("rcis_uni.sp_insert", CommandType.StoredProcedure);
            objDBInstance.SetInParameter(objCommand, "@para_table_name", DbType.String, TableName);
            objDBInstance.SetInParameter(objCommand, "@para_column_name", DbType.String, ColName);
            objDBInstance.SetInParameter(objCommand, "@para_column_value", DbType.String, ColValue);
            SetOutParameter(objCommand, "@para_id", DbType.Int32, 0);
            return objDBInstance.ExecuteNonQuery(objCommand);
        }
        public int funInserSingleValue(string databaseName, string TableName, string ColName, string ColValue, ref DbCommand dbCommand)
        {

            dbCommand.CommandText = TableName.Split('.')[0].ToString() + ".sp_insert";
            dbCommand.CommandType = CommandType.StoredProcedure;
            SetInParameter(dbCommand, "@para_table_name", DbType.String, TableName);
            // Both branches send the same text. A null ColName takes the first branch and goes out
            // as null.
            if (ColName != "")
                SetInParameter(dbCommand, "@para_column_name", DbType.String, ColName);
            else
                SetInParameter(dbCommand, "@para_column_name", DbType.String, "");
            SetInParameter(dbCommand, "@para_column_value", DbType.String, ColValue);
            SetOutParameter(dbCommand, "@para_id", DbType.Int32, 0);

            int RowAffected = dbCommand.ExecuteNonQuery();
            dbCommand.Parameters.Clear();
            return RowAffected;
        }
        /// <summary>
        /// Same as funReturnDataReader: SelectCommandText builds the command and GetDataReader's
        /// result is returned.
        /// </summary>
        public System.Data.Common.DbDataReader funReturnDataReader1(string databaseName, string TableName, string ColValue, string Condition, string Orderby)
        {
            DataBaseHandler objDBInstance = new DataBaseHandler(databaseName, "LinkageDB Connection String");
            DbCommand objCommand = objDBInstance.SelectCommandText(TableName, ColValue, Condition, Orderby);
            return objDBInstance.GetDataReader(objCommand);
        }

        public int funInserSingleRecord(string databaseName, string TableName, string ColName, string ColValue)
        {
            DataBaseHandler objDBInstance = new DataBaseHandler(databaseName,"FAQ Connection String");

            DbCommand objCommand = objDBInstance.SetCommandText(TableName.Split('.')[0].ToString() + ".sp_insert", CommandType.StoredProcedure);

            objDBInstance.SetInParameter(objCommand, "@para_table_name", DbType.String, TableName);
            if (ColName != "")
                objDBInstance.SetInParameter(objCommand, "@para_set_column", DbType.String, ColName);
            else
                objDBInstance.SetInParameter(objCommand, "@para_set_column", DbType.String, "");
            // The value list and the output parameter are added in that order on one line.
            objDBInstance.SetInParameter(objCommand, "@para_condition_column", DbType.String, ColValue); objDBInstance.SetOutParameter(objCommand, "@para_id", DbType.Int32, 0);
            return objDBInstance.ExecuteNonQuery(objCommand);
        }

        /// <summary>
        /// Same parameter names as the databaseName overload, but run on the caller's open command.
        /// ColName is passed without the empty-string check, and parameters are cleared after
        /// execution for reuse.
        /// </summary>
        public int funInserSingleRecord(string databaseName, string TableName, string ColName, string ColValue, ref DbCommand dbCommand)
        {
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.CommandText = TableName.Split('.')[0].ToString() + ".sp_insert";
            SetInParameter(dbCommand, "@para_table_name", DbType.String, TableName);
            SetInParameter(dbCommand, "@para_set_column", DbType.String, ColName);
            SetInParameter(dbCommand, "@para_condition_column", DbType.String, ColValue); 
            SetOutParameter(dbCommand, "@para_id", DbType.Int32, 0);
            int RowAffected = dbCommand.ExecuteNonQuery();
            dbCommand.Parameters.Clear();
            return RowAffected;
        }

        #endregion
    }
}
