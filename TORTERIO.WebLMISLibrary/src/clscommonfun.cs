/*
 * Wraps generic PostgreSQL stored procedures named sp_select, sp_insert, sp_update and sp_delete,
 * and adds a few string and data-table helpers. Table names, column lists, conditions and order
 * clauses are passed to the procedures as plain text parameters. The procedure's schema is either
 * taken from the part of the table name before the first dot or fixed to rcis_uni. Most methods
 * build a DataBaseHandler from either a database name with the "database Connection String" key or
 * the "Linkage Connection String1" key. The overloads that take a ref DbCommand instead run on the
 * caller's command and clear its parameters afterwards, so one command can serve several calls in
 * turn.
 */
#region NameSpaces
using System;
using System.Data;
using System.Data.Common;
using System.Web;
using TORTERIO.WebLMISLibrary;
using System.Resources;
#endregion

namespace TORTERIO.WebLMISLibrary
{
    /// <summary>
    /// Holds no fields, so every call stands alone, and an instance can be shared as long as the
    /// DbCommand objects passed in are not shared across threads.
    /// </summary>
    public class clscommonfun
    {
        /// <summary>
        /// Swaps the first two parts of a date string, so "A/B/C" or "A-B-C" becomes "B/A/C". If
        /// the string has neither separator, the array stays three nulls and the result is "//".
        /// Fewer than three parts throws IndexOutOfRangeException.
        /// </summary>
        public string ConvertToMDY(string dateDMY)
        {
            string[] strDateSplit = new string[3];
            if (dateDMY.Contains("/") == true)
            {
                strDateSplit = dateDMY.Split('/');
            }

            // This check runs after the slash check, so a string holding both separators is split
            // on '-' and the earlier split is discarded.
            if (dateDMY.Contains("-") == true)
            {
                strDateSplit = dateDMY.Split('-');
            }
            // The output always uses '/' as separator, even when the input used '-'.
            string strDateformat = strDateSplit[1] + '/' + strDateSplit[0] + '/' + strDateSplit[2];
            return strDateformat;
        }
        /// <summary>
        /// Only the type "UTF" is recognised. Any other type string falls through the switch and
        /// returns false, so an unknown type rejects every input.
        /// </summary>
        public bool IsValidInput(string type, string input)
        {
            switch(type)
            {
                case "UTF":
                    // The input passes only if it has none of the five characters < > ' & and the
                    // double quote. For example "abc" returns true and "a<b" returns false. A null
                    // input throws NullReferenceException.
                    if (input.Contains("<") == false && input.Contains(">") == false && input.Contains("'") == false && input.Contains("&") == false && input.Contains("\"") == false)
                    return true;
                    break;
            }
            return false;
        }
        /// <summary>
        /// Does the same first/second swap as ConvertToMDY, but splits on both '/' and '-' in one
        /// pass and never throws for short input.
        /// </summary>
        public string ConvertDateToddMMyyyyFormat(string strDate)
        {
            try
            {
                // A mixed string such as "A-B/C" still gives three parts here, because both
                // separators are split together.
                string[] strDateSea = strDate.Split('/', '-');
                string dt = strDateSea[1] + "/" + strDateSea[0] + "/" + strDateSea[2];
                return Convert.ToString(dt);
            }
            catch
            {
                // Reached when the string has fewer than three parts or is null. The input is
                // handed back as given instead of reordered, so callers can get an unconverted
                // value without any error.
                return Convert.ToString(strDate);
            }
        }

        /// <summary>
        /// Always calls rcis_uni.sp_select through the "Linkage Connection String1" connection,
        /// whatever schema the table name carries. It returns the single value read by the
        /// handler's ExecuteScalarstring.
        /// </summary>
        public string funReturnSingleValueLink(string databaseName, string TableName, string ColValue, string Condition, string Orderby)
        {
            DataBaseHandler oDb = new DataBaseHandler("Linkage Connection String1");
            DbCommand cmd = oDb.SetCommandText("rcis_uni.sp_select", CommandType.StoredProcedure);
            oDb.SetInParameter(cmd, "@para_table_name", System.Data.DbType.String, TableName);
            oDb.SetInParameter(cmd, "@para_column_name", System.Data.DbType.String, ColValue);
            oDb.SetInParameter(cmd, "@para_condition_value", System.Data.DbType.String, Condition);
            oDb.SetInParameter(cmd, "@para_order", System.Data.DbType.String, Orderby);
            return oDb.ExecuteScalarstring(cmd);
        }

        /// <summary>
        /// Runs on the caller's command, so that command's connection and any transaction stay
        /// under the caller's control. Its CommandType, CommandText and parameters are overwritten
        /// on each call.
        /// </summary>
        public string funReturnSingleValue(string databaseName, string TableName, string ColValue, string Condition, string Orderby, ref DbCommand dbCommand)
        {
            dbCommand.CommandType = CommandType.StoredProcedure;
            // Derives the procedure schema from the table name: "rcis_uni.users" gives
            // "rcis_uni.sp_select". A name with no dot is used whole as the schema prefix.
            dbCommand.CommandText = TableName.Split('.')[0].ToString() + ".sp_select";
            SetInParameter(dbCommand, "@para_table_name", System.Data.DbType.String, TableName);
            SetInParameter(dbCommand, "@para_column_name", System.Data.DbType.String, ColValue);
            SetInParameter(dbCommand, "@para_condition_value", System.Data.DbType.String, Condition);
            SetInParameter(dbCommand, "@para_order", System.Data.DbType.String, Orderby);
            string result = new DataBaseHandler().ExecuteScalarString(dbCommand);
            // Clearing the parameters lets the same command be reused for the next call without
            // duplicate parameter names. If the execution throws, this line is skipped and the
            // parameters stay on the command.
            dbCommand.Parameters.Clear();
            return result;
        }

        /// <summary>
        /// Same procedure call as the ref overload, but the handler builds and owns the command and
        /// connection for the named database.
        /// </summary>
        public string funReturnSingleValue(string databaseName, string TableName, string ColValue, string Condition, string Orderby)
        {
            DataBaseHandler oDb = new DataBaseHandler(databaseName,"database Connection String");
            DbCommand cmd = oDb.SetCommandText(TableName.Split('.')[0].ToString() + ".sp_select", CommandType.StoredProcedure);
            oDb.SetInParameter(cmd, "@para_table_name", System.Data.DbType.String, TableName);
            oDb.SetInParameter(cmd, "@para_column_name", System.Data.DbType.String, ColValue);
            oDb.SetInParameter(cmd, "@para_condition_value", System.Data.DbType.String, Condition);
            oDb.SetInParameter(cmd, "@para_order", System.Data.DbType.String, Orderby);
            return oDb.ExecuteScalarstring(cmd);
        }

        /// <summary>
        /// Runs a scalar command on its own connection inside a local transaction. It commits on
        /// success and rolls back on any exception. The command's Connection must already be set,
        /// and the command cannot be reused afterwards because it is disposed in the finally block.
        /// </summary>
        public string ExecuteScalarstring(DbCommand Command)
        {
            Npgsql.NpgsqlConnection connection = null;
            Npgsql.NpgsqlTransaction transaction = null;
            Npgsql.NpgsqlCommand command = (Npgsql.NpgsqlCommand)Command;
            String result = null;

            try
            {
                // Casts back to the Npgsql types, so a command from any other provider fails here
                // with InvalidCastException. That exception is then wrapped as a DataException
                // below.
                connection = (Npgsql.NpgsqlConnection)command.Connection;
                command.Connection = connection;

                // A connection that is already open is reused rather than reopened. In either case
                // it is closed in the finally block, even if the caller opened it.
                if (connection.State != ConnectionState.Open) connection.Open();
                // The transaction has to be attached to the command before execution. Npgsql does
                // not allow a command to run on a connection with an active transaction unless the
                // command is given that transaction.
                transaction = connection.BeginTransaction();

                command.Transaction = transaction;
                result = new DataBaseHandler().ExecuteScalarString(command);

                transaction.Commit();
            }
            catch (Exception ex)
            {
                if (transaction != null)
                    transaction.Rollback();

                // The rethrown DataException carries the original message, but its inner exception
                // is the original's inner exception, not the original exception itself. Catch
                // DataException to see failures from this method.
                throw new DataException(ex.Message, ex.InnerException);
            }
            finally
            {
                // Cleanup order is connection close, then command dispose, then transaction
                // dispose. This runs on both the success and the failure path.
                if (connection != null && connection.State == ConnectionState.Open)
                    connection.Close();

                if (command != null)
                    command.Dispose();

                if (transaction != null)
                    transaction.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Returns a new command with no connection attached. The caller must set Connection before
        /// passing it to ExecuteScalarstring or ExecuteNonQuery here.
        /// </summary>
        public Npgsql.NpgsqlCommand SetCommandText(string cmdText, CommandType cmdType)
        {
            Npgsql.NpgsqlCommand command = new Npgsql.NpgsqlCommand();
            command.CommandText = cmdText;
            command.CommandType = cmdType;
            return command;
        }

        /// <summary>
        /// Integer version of funReturnSingleValue. It uses the schema taken from the table name
        /// and returns whatever int the handler's ExecuteScalar produces.
        /// </summary>
        public int funReturnSingleValueInt(string databaseName, string TableName, string ColValue, string Condition, string Orderby)
        {
            DataBaseHandler oDb = new DataBaseHandler(databaseName, "database Connection String");
            DbCommand cmd = oDb.SetCommandText(TableName.Split('.')[0].ToString() + ".sp_select", CommandType.StoredProcedure);
            oDb.SetInParameter(cmd, "@para_table_name", System.Data.DbType.String, TableName);
            oDb.SetInParameter(cmd, "@para_column_name", System.Data.DbType.String, ColValue);
            oDb.SetInParameter(cmd, "@para_condition_value", System.Data.DbType.String, Condition);
            oDb.SetInParameter(cmd, "@para_order", System.Data.DbType.String, Orderby);
            return oDb.ExecuteScalar(cmd);
        }

        /// <summary>
        /// Integer lookup on the linkage connection, with the procedure fixed to
        /// rcis_uni.sp_select.
        /// </summary>
        public int funReturnSingleValueInt(string TableName, string ColValue, string Condition, string Orderby)
        {
            DataBaseHandler oDb = new DataBaseHandler("Linkage Connection String1");
            DbCommand cmd = oDb.SetCommandText("rcis_uni.sp_select", CommandType.StoredProcedure);
            oDb.SetInParameter(cmd, "@para_table_name", System.Data.DbType.String, TableName);
            oDb.SetInParameter(cmd, "@para_column_name", System.Data.DbType.String, ColValue);
            oDb.SetInParameter(cmd, "@para_condition_value", System.Data.DbType.String, Condition);
            oDb.SetInParameter(cmd, "@para_order", System.Data.DbType.String, Orderby);
            return oDb.ExecuteScalar(cmd);
        }
        
        /// <summary>
        /// String lookup on the linkage connection, with the procedure fixed to rcis_uni.sp_select.
        /// It takes no database name.
        /// </summary>
        public string funReturnSingleValue(string TableName, string ColValue, string Condition, string Orderby)
        {
            DataBaseHandler oDb = new DataBaseHandler("Linkage Connection String1");
            DbCommand cmd = oDb.SetCommandText("rcis_uni.sp_select", CommandType.StoredProcedure);
            oDb.SetInParameter(cmd, "@para_table_name", System.Data.DbType.String, TableName);
            oDb.SetInParameter(cmd, "@para_column_name", System.Data.DbType.String, ColValue);
            oDb.SetInParameter(cmd, "@para_condition_value", System.Data.DbType.String, Condition);
            oDb.SetInParameter(cmd, "@para_order", System.Data.DbType.String, Orderby);
            return oDb.ExecuteScalarstring(cmd);
        }
      

        /// <summary>
        /// Binds the first result column as each item's value and the second as its text. The
        /// result therefore needs at least two columns, or Columns[1] throws. Unlike the other
        /// dropdown helpers, this one adds no prompt item, so index 0 selects the first data row.
        /// </summary>
        public void funSetDropDownListNew(string databaseName, ref System.Web.UI.WebControls.DropDownList ddl, string TableName, string ColValue, string Condition, string Orderby)
        {

            DataBaseHandler oDb = new DataBaseHandler(databaseName,"database Connection String");
            DbCommand cmd = oDb.SetCommandText(TableName.Split('.')[0].ToString() + ".sp_select", CommandType.StoredProcedure);
            oDb.SetInParameter(cmd, "@para_table_name", System.Data.DbType.String, TableName);
            oDb.SetInParameter(cmd, "@para_column_name", System.Data.DbType.String, ColValue);
            oDb.SetInParameter(cmd, "@para_condition_value", System.Data.DbType.String, Condition);
            oDb.SetInParameter(cmd, "@para_order", System.Data.DbType.String, Orderby);

            DataSet dt = oDb.FillDataset(cmd);
            // Assumes the procedure returned at least one table. An empty DataSet makes Tables[0]
            // throw before anything is bound.
            ddl.DataSource = dt.Tables[0].DefaultView;
            ddl.DataValueField = dt.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = dt.Tables[0].Columns[1].ColumnName;
            ddl.DataBind();
            ddl.SelectedIndex = 0;
        }

        /// <summary>
        /// Linkage-connection version of the dropdown fill. After binding, a fixed prompt item is
        /// inserted at index 0 and selected, which shifts every data row down by one index.
        /// </summary>
        public void funSetDropDownList1(string databaseName, ref System.Web.UI.WebControls.DropDownList ddl, string TableName, string ColValue, string Condition, string Orderby)
        {
            DataBaseHandler oDb = new DataBaseHandler("Linkage Connection String1");
            DbCommand cmd = oDb.SetCommandText("rcis_uni.sp_select", CommandType.StoredProcedure);
            oDb.SetInParameter(cmd, "@para_table_name", System.Data.DbType.String, TableName);
            oDb.SetInParameter(cmd, "@para_column_name", System.Data.DbType.String, ColValue);
            oDb.SetInParameter(cmd, "@para_condition_value", System.Data.DbType.String, Condition);
            oDb.SetInParameter(cmd, "@para_order", System.Data.DbType.String, Orderby);

            DataSet dt = oDb.FillDataset(cmd);
            ddl.DataSource = dt.Tables[0].DefaultView;
            ddl.DataValueField = dt.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = dt.Tables[0].Columns[1].ColumnName;
            ddl.DataBind();
            // Insert with a string creates an item whose value and text are both that string. Code
            // reading SelectedValue must treat this text as "nothing chosen".
            ddl.Items.Insert(0, "--निवडा--");
            ddl.SelectedIndex = 0;
        }
        /// <summary>
        /// Same as funSetDropDownList1, except that SelectedIndex is not set, so whatever selection
        /// the control keeps after binding and the insert stays in place.
        /// </summary>
        public void funSetDropDownList_new(string databaseName, ref System.Web.UI.WebControls.DropDownList ddl, string TableName, string ColValue, string Condition, string Orderby)
        {
            DataBaseHandler oDb = new DataBaseHandler("Linkage Connection String1");
            DbCommand cmd = oDb.SetCommandText("rcis_uni.sp_select", CommandType.StoredProcedure);
            oDb.SetInParameter(cmd, "@para_table_name", System.Data.DbType.String, TableName);
            oDb.SetInParameter(cmd, "@para_column_name", System.Data.DbType.String, ColValue);
            oDb.SetInParameter(cmd, "@para_condition_value", System.Data.DbType.String, Condition);
            oDb.SetInParameter(cmd, "@para_order", System.Data.DbType.String, Orderby);

            DataSet dt = oDb.FillDataset(cmd);
            ddl.DataSource = dt.Tables[0].DefaultView;
            ddl.DataValueField = dt.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = dt.Tables[0].Columns[1].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }
        /// <summary>
        /// Fills the dropdown like the six-argument overload, then returns the DataSet. The caller
        /// can use columns beyond the first two without querying again.
        /// </summary>
        public DataSet funSetDropDownList(string databaseName, ref System.Web.UI.WebControls.DropDownList ddl, string TableName, string ColValue, string Condition, string Orderby,string str)
        {
            DataBaseHandler oDb = new DataBaseHandler(databaseName,"database Connection String");
            DbCommand cmd = oDb.SetCommandText(TableName.Split('.')[0].ToString() + ".sp_select", CommandType.StoredProcedure);
            oDb.SetInParameter(cmd, "@para_table_name", System.Data.DbType.String, TableName);
            oDb.SetInParameter(cmd, "@para_column_name", System.Data.DbType.String, ColValue);
            oDb.SetInParameter(cmd, "@para_condition_value", System.Data.DbType.String, Condition);
            oDb.SetInParameter(cmd, "@para_order", System.Data.DbType.String, Orderby);

            DataSet dt = oDb.FillDataset(cmd);
            ddl.DataSource = dt.Tables[0].DefaultView;
            ddl.DataValueField = dt.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = dt.Tables[0].Columns[1].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
            ddl.SelectedIndex = 0;
            return dt;
        }

        /// <summary>
        /// Dropdown fill on the named database with the procedure schema taken from the table name.
        /// It inserts the prompt at index 0 and selects it.
        /// </summary>
        public void funSetDropDownList(string databaseName, ref System.Web.UI.WebControls.DropDownList ddl, string TableName, string ColValue, string Condition, string Orderby)
        {
            DataBaseHandler oDb = new DataBaseHandler(databaseName,"database Connection String");
            DbCommand cmd = oDb.SetCommandText(TableName.Split('.')[0].ToString() + ".sp_select", CommandType.StoredProcedure);
            oDb.SetInParameter(cmd, "@para_table_name", System.Data.DbType.String, TableName);
            oDb.SetInParameter(cmd, "@para_column_name", System.Data.DbType.String, ColValue);
            oDb.SetInParameter(cmd, "@para_condition_value", System.Data.DbType.String, Condition);
            oDb.SetInParameter(cmd, "@para_order", System.Data.DbType.String, Orderby);

            DataSet dt = oDb.FillDataset(cmd);
            ddl.DataSource = dt.Tables[0].DefaultView;
            ddl.DataValueField = dt.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = dt.Tables[0].Columns[1].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
            ddl.SelectedIndex = 0;
        }


        /// <summary>
        /// Same as funSetDropDownList but leaves SelectedIndex untouched after the prompt is
        /// inserted.
        /// </summary>
        public void funSetDropDownList_new_template(string databaseName, ref System.Web.UI.WebControls.DropDownList ddl, string TableName, string ColValue, string Condition, string Orderby)
        {
            DataBaseHandler oDb = new DataBaseHandler(databaseName,"database Connection String");
            DbCommand cmd = oDb.SetCommandText(TableName.Split('.')[0].ToString() + ".sp_select", CommandType.StoredProcedure);
            oDb.SetInParameter(cmd, "@para_table_name", System.Data.DbType.String, TableName);
            oDb.SetInParameter(cmd, "@para_column_name", System.Data.DbType.String, ColValue);
            oDb.SetInParameter(cmd, "@para_condition_value", System.Data.DbType.String, Condition);
            oDb.SetInParameter(cmd, "@para_order", System.Data.DbType.String, Orderby);

            DataSet dt = oDb.FillDataset(cmd);
            ddl.DataSource = dt.Tables[0].DefaultView;
            ddl.DataValueField = dt.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = dt.Tables[0].Columns[1].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }

        /// <summary>
        /// Returns the whole DataSet from sp_select on the named database, with the schema taken
        /// from the table name.
        /// </summary>
        public DataSet funReturnDataSet(string databaseName, string TableName, string ColValue, string Condition, string Orderby)
        {
            DataBaseHandler oDb = new DataBaseHandler(databaseName,"database Connection String");
            DbCommand cmd = oDb.SetCommandText(TableName.Split('.')[0].ToString() + ".sp_select", CommandType.StoredProcedure);
            oDb.SetInParameter(cmd, "@para_table_name", System.Data.DbType.String, TableName);
            oDb.SetInParameter(cmd, "@para_column_name", System.Data.DbType.String, ColValue);
            oDb.SetInParameter(cmd, "@para_condition_value", System.Data.DbType.String, Condition);
            oDb.SetInParameter(cmd, "@para_order", System.Data.DbType.String, Orderby);
            return oDb.FillDataset(cmd);
        }

        /// <summary>
        /// Uses the linkage connection but still takes the procedure schema from the table name,
        /// unlike funReturnds, which fixes it to rcis_uni.
        /// </summary>
        public DataSet funReturnDataSet(string TableName, string ColValue, string Condition, string Orderby)
        {
            DataBaseHandler oDb = new DataBaseHandler("Linkage Connection String1");
            DbCommand cmd = oDb.SetCommandText(TableName.Split('.')[0].ToString() + ".sp_select", CommandType.StoredProcedure);
            oDb.SetInParameter(cmd, "@para_table_name", System.Data.DbType.String, TableName);
            oDb.SetInParameter(cmd, "@para_column_name", System.Data.DbType.String, ColValue);
            oDb.SetInParameter(cmd, "@para_condition_value", System.Data.DbType.String, Condition);
            oDb.SetInParameter(cmd, "@para_order", System.Data.DbType.String, Orderby);
            return oDb.FillDataset(cmd);
        }

        /// <summary>
        /// Linkage-connection DataSet query that always calls rcis_uni.sp_select, whatever schema
        /// prefix the table name has.
        /// </summary>
        public DataSet funReturnds(string TableName, string ColValue, string Condition, string Orderby)
        {
            DataBaseHandler oDb = new DataBaseHandler("Linkage Connection String1");
            DbCommand cmd = oDb.SetCommandText("rcis_uni.sp_select", CommandType.StoredProcedure);
            oDb.SetInParameter(cmd, "@para_table_name", System.Data.DbType.String, TableName);
            oDb.SetInParameter(cmd, "@para_column_name", System.Data.DbType.String, ColValue);
            oDb.SetInParameter(cmd, "@para_condition_value", System.Data.DbType.String, Condition);
            oDb.SetInParameter(cmd, "@para_order", System.Data.DbType.String, Orderby);
            return oDb.FillDataset(cmd);
        }

        /// <summary>
        /// Runs the given text as a plain SQL command with no parameters on the named database and
        /// returns the filled DataSet.
        /// </summary>
        public DataSet funReturnDataSet(string databaseName, string querystr)
        {
            DataBaseHandler oDb = new DataBaseHandler(databaseName,"database Connection String");
            DataSet dsdt = new DataSet();
            DbCommand cmd = oDb.SetCommandText(querystr, CommandType.Text);
            return oDb.FillDataset(cmd);
        }
        /// <summary>
        /// Binds the first result table to the grid and returns the DataSet whatever the row count.
        /// </summary>
        public DataSet funSetGridList(string databaseName, ref System.Web.UI.WebControls.GridView gdv, string TableName, string ColValue, string Condition, string Orderby)
        {
            DataBaseHandler oDb = new DataBaseHandler(databaseName,"database Connection String");
            DbCommand cmd = oDb.SetCommandText(TableName.Split('.')[0].ToString() + ".sp_select", CommandType.StoredProcedure);
            oDb.SetInParameter(cmd, "@para_table_name", System.Data.DbType.String, TableName);
            oDb.SetInParameter(cmd, "@para_column_name", System.Data.DbType.String, ColValue);
            oDb.SetInParameter(cmd, "@para_condition_value", System.Data.DbType.String, Condition);
            oDb.SetInParameter(cmd, "@para_order", System.Data.DbType.String, Orderby);

            DataSet dt = oDb.FillDataset(cmd);
            // The grid is bound only when there is at least one row. With an empty result the grid
            // is left as it was, and the caller can test the returned DataSet to show a message.
            if (dt != null && dt.Tables.Count>0 &&  dt.Tables[0].Rows.Count > 0)
            {
                gdv.DataSource = dt.Tables[0].DefaultView;
                gdv.DataBind();
            }
            return dt;
        }
        public DataSet get712DS(string databaseName, string schemaName,string sessionid,string surveyno)
        {
            DataBaseHandler oDb = new DataBaseHandler(databaseName,"database Connection String");
            DbCommand cmd = oDb.SetCommandText(schemaName + ".spget712ds1", CommandType.StoredProcedure);
            oDb.SetInParameter(cmd, "@sessionid", System.Data.DbType.String, sessionid);
            oDb.SetInParameter(cmd, "@serveno", System.Data.DbType.String, surveyno);
            DataSet ds = oDb.FillDataset(cmd);
            return ds;
        }

    /// <summary>
    /// Adds an input parameter to any DbCommand. It always creates an NpgsqlParameter, so the
    /// command must belong to the Npgsql provider for the parameter to be accepted.
    /// </summary>
    public void SetInParameter(DbCommand Cmd, string Name, System.Data.DbType type, object value)
        {
            Npgsql.NpgsqlParameter Item = new Npgsql.NpgsqlParameter();
            Item.ParameterName = Name;
            Item.Direction = System.Data.ParameterDirection.Input;
            Item.DbType = type;
            Item.Value = value;
            Cmd.Parameters.Add(Item);
        }

        /// <summary>
        /// Adds an output parameter with the given size. Callers here pass 0 for an Int32, where
        /// the size has no effect on a fixed-width type.
        /// </summary>
        public void SetOutParameter(DbCommand Cmd, string Name, System.Data.DbType type, Int32 size)
        {
            Npgsql.NpgsqlParameter Item = new Npgsql.NpgsqlParameter();
            Item.ParameterName = Name;
            Item.Direction = System.Data.ParameterDirection.Output;
            Item.DbType = type;
            Item.Size = size;
            Cmd.Parameters.Add(Item);
        }
      

        public int funInsertMaster(string databaseName, string schema, String tableName, String ColName, String ColValue)
        {
            DataBaseHandler oDb = new DataBaseHandler(databaseName, "database Connection String");
            DbCommand cmd = oDb.SetCommandText(schema + ".sp_insert", CommandType.StoredProcedure);
          
                oDb.SetInParameter(cmd, "@para_table_name", System.Data.DbType.String, schema + "." + tableName);
                oDb.SetInParameter(cmd, "@para_set_column", System.Data.DbType.String, ColName);
                oDb.SetInParameter(cmd, "@para_condition_column", System.Data.DbType.String, ColValue);
                oDb.SetOutParameter(cmd, "@para_id", System.Data.DbType.Int32, 0);
            return oDb.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Returns a reader built from the handler's SelectCommandText. The reader is handed to the
        /// caller, who must close or dispose it.
        /// </summary>
        public DbDataReader funReturnDataReader(string databaseName, string TableName, String ColValue, String Condition, String Orderby)
        {
            DataBaseHandler oDb = new DataBaseHandler(databaseName, "Database Connection String");
            DbCommand cmd = oDb.SelectCommandText(TableName, ColValue, Condition, Orderby);
            return oDb.GetDataReader(cmd);
        }

        /// <summary>
        /// Same as funReturnDataReader but builds the command with the handler's
        /// SelectCommandText1.
        /// </summary>
        public DbDataReader funReturnDataReader1(string databaseName, string TableName, String ColValue, String Condition, String Orderby)
        {
            DataBaseHandler oDb = new DataBaseHandler(databaseName, "Database Connection String");
            DbCommand cmd = oDb.SelectCommandText1(TableName, ColValue, Condition, Orderby);
            return oDb.GetDataReader(cmd);
        }



        /// <summary>
        /// Changes a password only when both the user name and the old password match a row. The
        /// outcome is written as text into the supplied label, not returned.
        /// </summary>
        public void funUpdatePassword(string databaseName, string tableName, string oldPass, string newPass, string userId, ref System.Web.UI.WebControls.Label lblerror)
        {
            // Single quotes in the new password are doubled before it is embedded in the SQL
            // fragment. For example O'B becomes password='O''B'.
            string SetColumn = "password='" + EscapeSqlLiteral(newPass) + "'";
            // Because the old password is part of the condition, a wrong old password matches no
            // row and the label reports no change.
            string Condition = "username='" + EscapeSqlLiteral(userId) + "' and password='" + EscapeSqlLiteral(oldPass) + "'";
            DataBaseHandler oDb;
            DbCommand cmd;
            int count;
            oDb = new DataBaseHandler(databaseName, "database Connection String");
            cmd = oDb.SetCommandText(tableName.Split('.')[0].ToString() + ".sp_update", CommandType.StoredProcedure);
                oDb.SetInParameter(cmd, "@para_table_name", System.Data.DbType.String, tableName);
                oDb.SetInParameter(cmd, "@para_set_column", System.Data.DbType.String, SetColumn);
                oDb.SetInParameter(cmd, "@para_condition_column", System.Data.DbType.String, Condition);
                oDb.SetOutParameter(cmd, "@para_id", System.Data.DbType.Int32, 0);
                // The handler's ExecuteScalar result decides the message: any value above zero
                // counts as updated.
                count = oDb.ExecuteScalar(cmd);
                if (count > 0)
                    lblerror.Text = "Paswword Updated";
                else
                    lblerror.Text = "Password Not Changed";
        }

        /// <summary>
        /// Update on the linkage connection, with the procedure fixed to rcis_uni.sp_update. The
        /// output parameter is added with this class's SetOutParameter. That works here because
        /// both helpers add an Npgsql parameter to the same command.
        /// </summary>
        public void funUpdateValue(string TableName, string SetCol, string Condition)
        {
            DataBaseHandler oDb = new DataBaseHandler("Linkage Connection String1");
            DbCommand cmd = oDb.SetCommandText("rcis_uni.sp_update", CommandType.StoredProcedure);
            oDb.SetInParameter(cmd, "@para_table_name", System.Data.DbType.String, TableName);
            oDb.SetInParameter(cmd, "@para_set_column", System.Data.DbType.String, SetCol);
            oDb.SetInParameter(cmd, "@para_condition_column", System.Data.DbType.String, Condition);
            SetOutParameter(cmd, "@para_id", System.Data.DbType.Int32, 0);
            int i = oDb.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Update on the named database, with the procedure schema taken from the table name. It
        /// returns the handler's ExecuteNonQuery result.
        /// </summary>
        public int funUpdateValue1(string databaseName, string TableName, string SetCol, string Condition)
        {
            DataBaseHandler oDb = new DataBaseHandler(databaseName, "database Connection String");
            DbCommand cmd = oDb.SetCommandText(TableName.Split('.')[0].ToString() + ".sp_update", CommandType.StoredProcedure);
            oDb.SetInParameter(cmd, "@para_table_name", System.Data.DbType.String, TableName);
            oDb.SetInParameter(cmd, "@para_set_column", System.Data.DbType.String, SetCol);
            oDb.SetInParameter(cmd, "@para_condition_column", System.Data.DbType.String, Condition);
            SetOutParameter(cmd, "@para_id", System.Data.DbType.Int32, 0);
            return oDb.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Update on the caller's command. No connection is opened and no transaction is started
        /// here, so the command's connection must already be open, with any transaction already
        /// assigned.
        /// </summary>
        public int funUpdateValue(string databaseName, string TableName, string SetCol, string Condition, ref DbCommand dbCommand)
        {
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.CommandText = TableName.Split('.')[0].ToString() + ".sp_update";
            SetInParameter(dbCommand, "@para_table_name", System.Data.DbType.String, TableName);
            SetInParameter(dbCommand, "@para_set_column", System.Data.DbType.String, SetCol);
            SetInParameter(dbCommand, "@para_condition_column", System.Data.DbType.String, Condition);
            SetOutParameter(dbCommand, "@para_id", System.Data.DbType.Int32, 0);
            // Runs directly on the provider command, so exceptions reach the caller unwrapped and
            // the parameter cleanup below is skipped.
            int i = dbCommand.ExecuteNonQuery();
            dbCommand.Parameters.Clear();
            return i;
        }

        public int funInserSingleRecord(string TableName, string ColName, string ColValue)
        {
            DataBaseHandler oDb = new DataBaseHandler("Linkage Connection String1");
            DbCommand cmd = oDb.SetCommandText("rcis_uni.sp_insert", CommandType.StoredProcedure);
            oDb.SetInParameter(cmd, "@para_table_name", System.Data.DbType.String, TableName);
            oDb.SetInParameter(cmd, "@para_column_name", System.Data.DbType.String, ColName);
            oDb.SetInParameter(cmd, "@para_column_value", System.Data.DbType.String, ColValue);
            SetOutParameter(cmd, "@para_id", System.Data.DbType.Int32, 0);
            return oDb.ExecuteNonQuery(cmd);
        }




        /// <summary>
        /// Copies every dsc_tokenmaster row for one id into its history table with a parameterised
        /// text command. SELECT * relies on both tables having the same column order.
        /// </summary>
        public int funInserSingleRecordInHistory_DSCTOCKENMASTER(string Sevarthid)
        {
            DataBaseHandler oDb = new DataBaseHandler("Linkage Connection String1");
            string query = "INSERT INTO rcis_uni.dsc_tokenmaster_history select * from rcis_uni.dsc_tokenmaster where sevarth_id=@sevarth";
            DbCommand cmd = oDb.SetCommandText(query, CommandType.Text);
            oDb.SetInParameter(cmd, "@sevarth", System.Data.DbType.String, Sevarthid);

            return oDb.ExecuteNonQuery(cmd);
        }



        /// <summary>
        /// Same copy-to-history pattern for mac_master, matched on the same id column.
        /// </summary>
        public int funInserSingleRecordInHistory_MACMASTER(string Sevarthid)
        {
            DataBaseHandler oDb = new DataBaseHandler("Linkage Connection String1");
            string query = "INSERT INTO rcis_uni.mac_master_history select * from rcis_uni.mac_master where sevarth_id=@sevarth";
            DbCommand cmd = oDb.SetCommandText(query, CommandType.Text);
            oDb.SetInParameter(cmd, "@sevarth", System.Data.DbType.String, Sevarthid);



            return oDb.ExecuteNonQuery(cmd);
        }





        /// <summary>
        /// Insert on the caller's command using the column_name/column_value parameter names. As
        /// with the other ref overloads, the connection must already be open and parameters are
        /// cleared after a successful run.
        /// </summary>
        public int funInserSingleValue(string databaseName, string TableName, string ColName, string ColValue, ref DbCommand dbCommand)
        {
            dbCommand.CommandText = TableName.Split('.')[0].ToString() + ".sp_insert";
            dbCommand.CommandType = CommandType.StoredProcedure;
            SetInParameter(dbCommand, "@para_table_name", System.Data.DbType.String, TableName);
            // Both branches send the column list unchanged. An empty string goes out as "", and a
            // null ColName goes through the first branch as null, since null is not equal to "".
            if(ColName!="")
                SetInParameter(dbCommand, "@para_column_name", System.Data.DbType.String, ColName);
            else
                SetInParameter(dbCommand, "@para_column_name", System.Data.DbType.String, "");
            SetInParameter(dbCommand, "@para_column_value", System.Data.DbType.String, ColValue);
            SetOutParameter(dbCommand, "@para_id", System.Data.DbType.Int32, 0);
            int i = dbCommand.ExecuteNonQuery();
            dbCommand.Parameters.Clear();
            return i;
        }

        /// <summary>
        /// Insert on the caller's command using the set_column/condition_column parameter names.
        /// ColName carries the column list and ColValue the value list.
        /// </summary>
        public int funInserSingleRecord(string databaseName, string TableName, string ColName, string ColValue, ref DbCommand dbCommand)
        {
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.CommandText = TableName.Split('.')[0].ToString() + ".sp_insert";
            SetInParameter(dbCommand, "@para_table_name", System.Data.DbType.String, TableName);
            SetInParameter(dbCommand, "@para_set_column", System.Data.DbType.String, ColName);
            SetInParameter(dbCommand, "@para_condition_column", System.Data.DbType.String, ColValue);
            SetOutParameter(dbCommand, "@para_id", System.Data.DbType.Int32, 0);
            int i = dbCommand.ExecuteNonQuery();
            dbCommand.Parameters.Clear();
            return i;
        }

        /// <summary>
        /// Self-contained version of the insert above: the handler opens the connection for the
        /// named database and runs the command.
        /// </summary>
        public int funInserSingleRecord(string databaseName, string TableName, string ColName, string ColValue)
        {
            DataBaseHandler oDb = new DataBaseHandler(databaseName, "database Connection String");
            DbCommand cmd = oDb.SetCommandText(TableName.Split('.')[0].ToString() + ".sp_insert", CommandType.StoredProcedure);
            oDb.SetInParameter(cmd, "@para_table_name", System.Data.DbType.String, TableName);
            oDb.SetInParameter(cmd, "@para_set_column", System.Data.DbType.String, ColName);
            oDb.SetInParameter(cmd, "@para_condition_column", System.Data.DbType.String, ColValue);
            oDb.SetOutParameter(cmd, "@para_id", System.Data.DbType.Int32, 0);
            return oDb.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Non-query counterpart of ExecuteScalarstring, with the same open, transaction, commit or
        /// rollback, close and dispose sequence. It returns the provider's affected-row count.
        /// </summary>
        public int ExecuteNonQuery(DbCommand Command)
        {
            Npgsql.NpgsqlConnection connection = null;
            Npgsql.NpgsqlTransaction transaction = null;
            Npgsql.NpgsqlCommand command = (Npgsql.NpgsqlCommand)Command;

            int result = -1;

            try
            {
                // A command without a Connection fails on the State check below with
                // NullReferenceException. That exception is rolled back as far as possible and
                // rethrown as DataException.
                connection = (Npgsql.NpgsqlConnection)command.Connection;
                command.Connection = connection;

               if (connection.State != ConnectionState.Open) connection.Open();
                transaction = connection.BeginTransaction();
                command.Transaction = transaction;

                result = command.ExecuteNonQuery();
                transaction.Commit();
            }
            catch (Exception ex)
            {
                if (transaction != null)
                    transaction.Rollback();
                // The rethrown DataException carries the message and the original's inner
                // exception.
                throw new DataException(ex.Message, ex.InnerException);
            }
            finally
            {
                if (connection != null && connection.State == ConnectionState.Open)
                    connection.Close();

                if (command != null)
                    command.Dispose();

                if (transaction != null)
                    transaction.Dispose();
            }
            return result;
        }


        //insertingErrors
        public int funInsertError(string databaseName, string schema, string login_id, string form_name, string timestamp, string error_code, string error_dtls)
        {
            // Writes one row into rcis_uni.error_details through the sp_insert of the given
            // schema. The target table is fixed whatever schema is passed.
            DataBaseHandler oDb = new DataBaseHandler(databaseName, "database Connection String");
            string ColName = "login_id,form_name,date_time,error_code,error_dtls";
            // Each value is quoted and has its single quotes doubled, so a form name a'b is sent
            // as 'a''b'. The five values must stay in the same order as the column list above.
            string ColValue = "'" + EscapeSqlLiteral(login_id) + "','" + EscapeSqlLiteral(form_name) + "','" + EscapeSqlLiteral(timestamp) + "','" + EscapeSqlLiteral(error_code) + "','" + EscapeSqlLiteral(error_dtls) + "'";
            DbCommand cmd = oDb.SetCommandText(schema + ".sp_insert", CommandType.StoredProcedure);
            oDb.SetInParameter(cmd, "@para_table_name", System.Data.DbType.String, "rcis_uni.error_details");
            oDb.SetInParameter(cmd, "@para_set_column", System.Data.DbType.String, ColName);
            oDb.SetInParameter(cmd, "@para_condition_column", System.Data.DbType.String, ColValue);
            oDb.SetOutParameter(cmd, "@para_id", System.Data.DbType.Int32, 0);
            return oDb.ExecuteNonQuery(cmd);
        }


        /// <summary>
        /// Sends the same error row as funInsertError, but returns a string read with the handler's
        /// ExecuteScalarstring instead of an affected-row count.
        /// </summary>
        public string funInsertErrorstr(string databaseName, string schema, string login_id, string form_name, string timestamp, string error_code, string error_dtls)
        {
            DataBaseHandler oDb = new DataBaseHandler(databaseName, "database Connection String");
            string ColName = "login_id,form_name,date_time,error_code,error_dtls";
            // After the five quoted values, the text goes on with a select of error_mar from
            // rcis_uni.error_master for the same escaped error code. All of it travels in the one
            // @para_condition_column parameter.
            string ColValue = "'" + EscapeSqlLiteral(login_id) + "','" + EscapeSqlLiteral(form_name) + "','" + EscapeSqlLiteral(timestamp) + "','" + EscapeSqlLiteral(error_code) + "','" + EscapeSqlLiteral(error_dtls) + "');select error_mar from rcis_uni.error_master where error_code=('"+EscapeSqlLiteral(error_code)+"'";
            DbCommand cmd = oDb.SetCommandText(schema + ".sp_insert", CommandType.StoredProcedure);
            oDb.SetInParameter(cmd, "@para_table_name", System.Data.DbType.String, "rcis_uni.error_details");
            oDb.SetInParameter(cmd, "@para_set_column", System.Data.DbType.String, ColName);
            oDb.SetInParameter(cmd, "@para_condition_column", System.Data.DbType.String, ColValue);
            oDb.SetOutParameter(cmd, "@para_id", System.Data.DbType.Int32, 0);
            string str = oDb.ExecuteScalarstring(cmd); 
            return str;
        }

        /// <summary>
        /// Makes a value fit inside single-quoted SQL text by doubling every single quote. Null
        /// becomes an empty string, so "it's" gives "it''s" and null gives "".
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return (value ?? "").Replace("'", "''");
        }


        public int funDeleteRecord(string databaseName, string TableName, string Condition, ref DbCommand dbCommand)
        {
            dbCommand.CommandText = TableName.Split('.')[0].ToString() + ".sp_delete";
            dbCommand.CommandType = CommandType.StoredProcedure;
            SetInParameter(dbCommand, "@para_table_name", System.Data.DbType.String, TableName);
            SetInParameter(dbCommand, "@para_condition_column", System.Data.DbType.String, Condition);
            SetOutParameter(dbCommand, "@para_id", System.Data.DbType.Int32, 0);
            int i = dbCommand.ExecuteNonQuery();
            dbCommand.Parameters.Clear();
            return i;
        }

        /// <summary>
        /// Delete on the named database through the handler, which manages the connection.
        /// </summary>
        public int funDeleteRecord(string databaseName,string TableName, string Condition)
        {
            DataBaseHandler oDb = new DataBaseHandler(databaseName, "database Connection String");
            DbCommand cmd = oDb.SetCommandText(TableName.Split('.')[0].ToString() + ".sp_delete", CommandType.StoredProcedure);

            oDb.SetInParameter(cmd, "@para_table_name", System.Data.DbType.String, TableName);
            oDb.SetInParameter(cmd, "@para_condition_column", System.Data.DbType.String, Condition);
            oDb.SetOutParameter(cmd, "@para_id", System.Data.DbType.Int32, 0);
            return oDb.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Delete on the linkage connection. Unlike the other linkage helpers, the procedure schema
        /// is taken from the table name instead of being fixed to rcis_uni.
        /// </summary>
        public int funDeleteRecord(string TableName, string Condition)
        {
            DataBaseHandler oDb = new DataBaseHandler("Linkage Connection String1");
            DbCommand cmd = oDb.SetCommandText(TableName.Split('.')[0].ToString() + ".sp_delete", CommandType.StoredProcedure);

            oDb.SetInParameter(cmd, "@para_table_name", System.Data.DbType.String, TableName);
            oDb.SetInParameter(cmd, "@para_condition_column", System.Data.DbType.String, Condition);
            oDb.SetOutParameter(cmd, "@para_id", System.Data.DbType.Int32, 0);
            return oDb.ExecuteNonQuery(cmd);
        }



        /// <summary>
        /// For each row of dt, sums the area and assessment figures of the matching rows in dt_f7k
        /// and writes the totals back into that row. The same DataTable instance is returned. dt
        /// needs the sum_* columns, and both tables need pin through pin8 and khata_no.
        /// </summary>
        public DataTable funUpdateArea8aDS(string TableName, DataTable dt, DataTable dt_f7k, string ccode, ref DbCommand dbCommand)
        {
            if (dt.Rows.Count > 0)
            {
                for (int k = 0; k < dt.Rows.Count; k++)
                {
                    decimal area = 0;
                    decimal area1 = 0;
                    decimal assessment = 0;
                    decimal anne = 0;
                    decimal pai = 0;
                    // Matches on all nine pin columns plus khata_no, comparing each as text inside
                    // a DataTable filter expression.
                    DataRow[] dr = dt_f7k.Select("pin='" + Convert.ToString(dt.Rows[k]["pin"]) + "' and pin1='" + Convert.ToString(dt.Rows[k]["pin1"]) + "' and pin2='" + Convert.ToString(dt.Rows[k]["pin2"]) + "' and pin3='" + Convert.ToString(dt.Rows[k]["pin3"]) + "' and pin4='" + Convert.ToString(dt.Rows[k]["pin4"]) + "' and pin5='" + Convert.ToString(dt.Rows[k]["pin5"]) + "' and pin6='" + Convert.ToString(dt.Rows[k]["pin6"]) + "' and pin7='" + Convert.ToString(dt.Rows[k]["pin7"]) + "' and pin8='" + Convert.ToString(dt.Rows[k]["pin8"]) + "' and khata_no='" + Convert.ToString(dt.Rows[k]["khata_no"]) + "'");
                    for (int i = 0; i < dr.Length; i++)
                    {
                        DataRow drx = (DataRow)dr[i];
                        // Rows marked "Y" are skipped, but the totals are still written for them.
                        // For example, matches of (1.20 area, 0.05 potkharaba, unmarked) and
                        // (0.80, 0.10, marked Y) give sum_total_area 1.25 and sum_area 1.20.
                        if (Convert.ToString(drx["marked"]) != "Y")
                        {
                            // sum_total_area includes potkharaba while sum_area does not. A DBNull
                            // in any of these columns makes Convert.ToDecimal throw
                            // InvalidCastException.
                            area = area + Convert.ToDecimal(drx["total_area_h"]) + Convert.ToDecimal(drx["potkharaba"]);
                            area1 = area1 + Convert.ToDecimal(drx["total_area_h"]);
                            assessment = assessment + Convert.ToDecimal(drx["assessment"]);
                            anne = anne + Convert.ToDecimal(drx["anne"]);
                            pai = pai + Convert.ToDecimal(drx["pai"]);
                        }



                        // The totals are written inside the match loop, so after the last match
                        // they hold the full sums. A dt row with no match keeps its previous sum_*
                        // values.
                        dt.Rows[k]["sum_total_area"] = area;
                        dt.Rows[k]["sum_area"] = area1;
                        dt.Rows[k]["sum_assessment"] = assessment;
                        dt.Rows[k]["sum_anne"] = anne;
                        dt.Rows[k]["sum_pai"] = pai;
                        // AcceptChanges marks every row as unchanged, so an adapter update run
                        // later on dt would not see these sums as modifications.
                        dt.AcceptChanges();
                    }
                }
            }
            return dt;
        }


    }
}
