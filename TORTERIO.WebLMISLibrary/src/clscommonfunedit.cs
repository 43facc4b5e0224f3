/*
 * Builds stored-procedure commands for generic reads and writes. Reads go to the schema's
 * sp_select through a fresh DataBaseHandler. Writes go through Run to sp_insert, sp_update or
 * sp_delete, or to their _em forms when a SevarthID is passed. The schema is usually taken from
 * the part of TableName before the first dot. Most overloads without a DbCommand make a command on
 * a new handler and forward to the ref overload, while callers holding a command can run several
 * writes on its connection. Run clears the parameters before and after each call, so one command
 * can be reused in sequence.
 */
using System;
using System.Data;
using System.Data.Common;

namespace TORTERIO.WebLMISLibrary
{
    /// <summary>
    /// The mutation side's editing helpers: reads through sp_select, writes through sp_insert, sp_update and sp_delete
    /// (the ...SevarthID forms through their _em twins, which log the user), on a handler of their own or on the caller's command and transaction.
    /// </summary>
    public class clscommonfunedit
    {
        /// <summary>
        /// Key passed with the database name to every DataBaseHandler built here; the writers that
        /// take a caller's command use that command's connection instead.
        /// </summary>
        private const string ConnectionName = "LRSRO Connection StringMutation";

        /// <summary>A value as it stands between quotes in the conditions and value lists these helpers take.</summary>
        internal static string SqlText(object value)
        {
            // Doubles each single quote so the value can sit inside '...' in a condition string:
            // it's becomes it''s. A null object converts to an empty string before the replace.
            return Convert.ToString(value).Replace("'", "''");
        }

        private static string Procedure(string TableName, string name)
        {
            // Keeps only the text before the first dot: "v1.mutregister" with "sp_insert" gives
            // "v1.sp_insert". A name without a dot is used whole as the schema part.
            return TableName.Split('.')[0] + "." + name;
        }

        public DataSet funReturnDataSet(string databaseName, string TableName, string ColValue, string Condition, string Orderby)
        {
            DataBaseHandler oDb = new DataBaseHandler(databaseName, ConnectionName);
            return oDb.FillDataset(SelectCommand(oDb, TableName, ColValue, Condition, Orderby));
        }

        /// <summary>
        /// Same sp_select command as the data-set reader, with the handler's scalar returned as a
        /// string; the int reader below differs only in the scalar method.
        /// </summary>
        public string funReturnSingleValue(string databaseName, string TableName, string ColValue, string Condition, string Orderby)
        {
            DataBaseHandler oDb = new DataBaseHandler(databaseName, ConnectionName);
            return oDb.ExecuteScalarString(SelectCommand(oDb, TableName, ColValue, Condition, Orderby));
        }

        public int funReturnSingleValueInt(string databaseName, string TableName, string ColValue, string Condition, string Orderby)
        {
            DataBaseHandler oDb = new DataBaseHandler(databaseName, ConnectionName);
            return oDb.ExecuteScalar(SelectCommand(oDb, TableName, ColValue, Condition, Orderby));
        }

        /// <summary>
        /// Passes an empty Orderby, so the procedure still receives the order parameter as an empty
        /// string.
        /// </summary>
        public int funReturnSingleValueInt(string databaseName, string TableName, string ColValue, string Condition)
        {
            return funReturnSingleValueInt(databaseName, TableName, ColValue, Condition, "");
        }

        private static DbCommand SelectCommand(DataBaseHandler oDb, string TableName, string ColValue, string Condition, string Orderby)
        {
            // All four parameters are set on every call, empty strings included.
            DbCommand cmd = oDb.SetCommandText(Procedure(TableName, "sp_select"), CommandType.StoredProcedure);
            oDb.SetInParameter(cmd, "@para_table_name", DbType.String, TableName);
            oDb.SetInParameter(cmd, "@para_column_name", DbType.String, ColValue);
            oDb.SetInParameter(cmd, "@para_condition_value", DbType.String, Condition);
            oDb.SetInParameter(cmd, "@para_order", DbType.String, Orderby);
            return cmd;
        }

        public int funInserSingleValue(string databaseName, string TableName, string ColName, string ColValue)
        {
            DataBaseHandler oDb = new DataBaseHandler(databaseName, ConnectionName);
            // The empty command text is only a placeholder, because Run sets the procedure name
            // and type before executing. Run does rely on this command already having a
            // connection.
            DbCommand cmd = oDb.SetCommandText("", CommandType.StoredProcedure);
            return funInserSingleValue(databaseName, TableName, ColName, ColValue, ref cmd);
        }

        public int funInserSingleValue(string databaseName, string TableName, string ColName, string ColValue, ref DbCommand dbCommand)
        {
            // No user is passed, so SevarthID is null and Run adds no login parameters.
            return Run(dbCommand, Procedure(TableName, "sp_insert"), TableName, null, "@para_column_name", ColName, "@para_column_value", ColValue);
        }

        public int funInserSingleValueSevarthID(string databaseName, string TableName, string ColName, string ColValue, string SevarthID)
        {
            DataBaseHandler oDb = new DataBaseHandler(databaseName, ConnectionName);
            DbCommand cmd = oDb.SetCommandText("", CommandType.StoredProcedure);
            return funInserSingleValueSevarthID(databaseName, TableName, ColName, ColValue, SevarthID, ref cmd);
        }

        public int funInserSingleValueSevarthID(string databaseName, string TableName, string ColName, string ColValue, string SevarthID, ref DbCommand dbCommand)
        {
            // Passing SevarthID makes Run add the login id and the fixed application name for the
            // _em procedure.
            return Run(dbCommand, Procedure(TableName, "sp_insert_em"), TableName, SevarthID, "@para_column_name", ColName, "@para_column_value", ColValue);
        }

        public int funUpdateValue(string databaseName, string schema, string TableName, string SetCol, string Condition)
        {
            DataBaseHandler oDb = new DataBaseHandler(databaseName, ConnectionName);
            DbCommand cmd = oDb.SetCommandText("", CommandType.StoredProcedure);
            // Here the procedure's schema comes from the schema argument, not from TableName.
            return Run(cmd, schema + ".sp_update", TableName, null, "@para_set_column", SetCol, "@para_condition_column", Condition);
        }

        public int funUpdateValue(string databaseName, string TableName, string SetCol, string Condition, ref DbCommand dbCommand)
        {
            return Run(dbCommand, Procedure(TableName, "sp_update"), TableName, null, "@para_set_column", SetCol, "@para_condition_column", Condition);
        }

        public int funUpdateValueSevarthID(string databaseName, string TableName, string SetCol, string Condition, string SevarthID)
        {
            DataBaseHandler oDb = new DataBaseHandler(databaseName, ConnectionName);
            DbCommand cmd = oDb.SetCommandText("", CommandType.StoredProcedure);
            return funUpdateValueSevarthID(databaseName, TableName, SetCol, Condition, SevarthID, ref cmd);
        }

        public int funUpdateValueSevarthID(string databaseName, string TableName, string SetCol, string Condition, string SevarthID, ref DbCommand dbCommand)
        {
            return Run(dbCommand, Procedure(TableName, "sp_update_em"), TableName, SevarthID, "@para_set_column", SetCol, "@para_condition_column", Condition);
        }

        public int funDeleteRecord(string databaseName, string TableName, string Condition, ref DbCommand dbCommand)
        {
            // Delete takes only the condition, so name2 is null and Run adds no second value
            // parameter.
            return Run(dbCommand, Procedure(TableName, "sp_delete"), TableName, null, "@para_condition_column", Condition, null, null);
        }

        public int funDeleteRecordSevarthID(string databaseName, string TableName, string Condition, string SevarthID)
        {
            DataBaseHandler oDb = new DataBaseHandler(databaseName, ConnectionName);
            DbCommand cmd = oDb.SetCommandText("", CommandType.StoredProcedure);
            return funDeleteRecordSevarthID(databaseName, TableName, Condition, SevarthID, ref cmd);
        }

        public int funDeleteRecordSevarthID(string databaseName, string TableName, string Condition, string SevarthID, ref DbCommand dbCommand)
        {
            return Run(dbCommand, Procedure(TableName, "sp_delete_em"), TableName, SevarthID, "@para_condition_column", Condition, null, null);
        }

        /// <summary>Runs one write procedure on the command (and its transaction, if any), then clears it for the caller's next use.</summary>
        private static int Run(DbCommand dbCommand, string procedure, string TableName, string SevarthID,
            string name1, string value1, string name2, string value2)
        {
            // This handler only adds parameters; the command and its connection belong to the
            // caller.
            DataBaseHandler oDb = new DataBaseHandler();
            dbCommand.CommandText = procedure;
            dbCommand.CommandType = CommandType.StoredProcedure;
            // Clears whatever an earlier call left, so an update's parameters cannot carry into a
            // following delete on the same command.
            dbCommand.Parameters.Clear();
            oDb.SetInParameter(dbCommand, "@para_table_name", DbType.String, TableName);
            oDb.SetInParameter(dbCommand, name1, DbType.String, value1);
            // Only the insert and update forms pass a second name/value pair.
            if (name2 != null)
                oDb.SetInParameter(dbCommand, name2, DbType.String, value2);
            // A null SevarthID means the plain procedure. An empty string still adds the login
            // parameters.
            if (SevarthID != null)
            {
                oDb.SetInParameter(dbCommand, "@para_login_id", DbType.String, SevarthID);
                oDb.SetInParameter(dbCommand, "@para_app_name", DbType.String, "eMutation");
            }
            // Every procedure gets @para_id as an Int32 output parameter, starting at 0.
            oDb.SetOutParameter(dbCommand, "@para_id", DbType.Int32, 0);
            // Opens the connection only when it is not open, and this method never closes it. A
            // caller's open connection, and any transaction on the command, therefore stay in use
            // across several Run calls.
            if (dbCommand.Connection.State != ConnectionState.Open)
                dbCommand.Connection.Open();
            // The returned count is whatever ExecuteNonQuery reports for the procedure call.
            int rows = dbCommand.ExecuteNonQuery();
            // Cleared again so the command goes back to the caller without this call's parameters.
            dbCommand.Parameters.Clear();
            return rows;
        }
    }
}
