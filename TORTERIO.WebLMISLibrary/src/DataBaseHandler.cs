/*
 * Builds commands on one connection per handler, created when first needed, and runs them, reading
 * each result into DataSets along with the rows of any refcursor a procedure returns.
 * SetCommandText opens the connection and hands back a command. Callers add parameters with
 * SetInParameter or SetOutParameter and then call a Fill or Execute method, which goes through
 * Run. Run leaves a command that carries the caller's transaction open and inside that
 * transaction. Any other command gets its own transaction, committed after the action, and its
 * connection is closed afterwards; the next SetCommandText or Run reopens it. GetDataReader skips
 * Run, so it begins no transaction and fetches no cursors.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using Npgsql;

namespace TORTERIO.WebLMISLibrary
{
    /// <summary>
    /// The library's database handler: commands on a PostgreSQL connection named in the host's configuration.
    /// </summary>
    public class DataBaseHandler
    {
        /// <summary>
        /// Left null by the parameterless constructor; only the other two constructors set it.
        /// </summary>
        private readonly string connectionString;
        /// <summary>
        /// Created on the first SetCommandText and shared by every command this handler makes after
        /// that.
        /// </summary>
        private NpgsqlConnection connection;

        /// <summary>A handler without a connection, for setting the parameters of a caller's own command.</summary>
        public DataBaseHandler()
        {
        }

        public DataBaseHandler(string connectionName)
        {
            // A name missing from the configuration makes the indexer give null, so reading
            // ConnectionString then throws NullReferenceException.
            connectionString = ConfigurationManager.ConnectionStrings[connectionName].ConnectionString;
        }

        public DataBaseHandler(string databaseName, string connectionName)
        {
            // The database keyword is put in front of the configured string: databaseName
            // "lmis_example" with "Host=h;Username=u" gives "database =
            // lmis_example;Host=h;Username=u".
            connectionString = "database = " + databaseName + ";" + ConfigurationManager.ConnectionStrings[connectionName].ConnectionString;
        }

        /// <summary>A command on this handler's connection, opened so that the caller may also run it directly.</summary>
        public DbCommand SetCommandText(string cmdText, CommandType cmdType)
        {
            if (connection == null)
                connection = new NpgsqlConnection(connectionString);
            // Reopens a connection that Run closed after an earlier command, so one handler can
            // build several commands one after another.
            if (connection.State != ConnectionState.Open)
                connection.Open();
            DbCommand command = connection.CreateCommand();
            command.CommandText = cmdText;
            command.CommandType = cmdType;
            return command;
        }

        public DbCommand SelectCommandText(string tableName, string columns, string condition, string orderBy)
        {
            // Null or empty condition and orderBy drop their clauses: "s.form7", "ccode, pin",
            // "pin='1'", "" gives SELECT ccode, pin FROM s.form7 WHERE pin='1'.
            string query = "SELECT " + columns + " FROM " + tableName;
            if (!string.IsNullOrEmpty(condition))
                query += " WHERE " + condition;
            if (!string.IsNullOrEmpty(orderBy))
                query += " ORDER BY " + orderBy;
            return SetCommandText(query, CommandType.Text);
        }

        public DbCommand SelectCommandText1(string tableName, string columns, string condition, string orderBy)
        {
            return SelectCommandText(tableName, columns, condition, orderBy);
        }

        public void SetInParameter(DbCommand cmd, string name, DbType type, object value)
        {
            DbParameter parameter = cmd.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = type;
            parameter.Direction = ParameterDirection.Input;
            // A null value becomes DBNull so the parameter is sent as SQL NULL.
            parameter.Value = value ?? DBNull.Value;
            cmd.Parameters.Add(parameter);
        }

        public void SetOutParameter(DbCommand cmd, string name, DbType type, int size)
        {
            DbParameter parameter = cmd.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = type;
            parameter.Direction = ParameterDirection.Output;
            parameter.Size = size;
            cmd.Parameters.Add(parameter);
        }

        public DataSet FillDataset(DbCommand cmd)
        {
            return Run(cmd, Load);
        }

        public DataTable FillDataTable(DbCommand cmd)
        {
            DataSet ds = FillDataset(cmd);
            // A command with no result set, such as an INSERT, yields an empty DataTable instead
            // of null.
            return ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
        }

        /// <summary>
        /// The rows the command changed: a procedure gives its own count (its para_id), as a procedure's call reports the
        /// rows it changed; a text command, and a procedure without that count, what Npgsql reports.
        /// </summary>
        public int ExecuteNonQuery(DbCommand cmd)
        {
            return Run(cmd, c =>
            {
                if (c.CommandType != CommandType.StoredProcedure)
                    return c.ExecuteNonQuery();
                // A procedure is read through a reader so that its returned columns can be
                // searched for para_id.
                using (DbDataReader reader = c.ExecuteReader())
                {
                    // Only the first result's columns are searched; a first row with para_id=3
                    // returns 3, while a NULL para_id or no row returns 0.
                    for (int i = 0; i < reader.FieldCount; i++)
                        if (reader.GetName(i) == "para_id")
                            return reader.Read() && !reader.IsDBNull(i) ? Convert.ToInt32(reader.GetValue(i)) : 0;
                    // Drains the remaining results so that RecordsAffected covers every statement
                    // before it is read.
                    while (reader.NextResult()) { }
                    return reader.RecordsAffected;
                }
            });
        }

        public int ExecuteScalar(DbCommand cmd)
        {
            object value = Scalar(cmd);
            // No row, no column or SQL NULL all give 0; a non-numeric text value makes
            // Convert.ToInt32 throw FormatException.
            return value == null || value == DBNull.Value ? 0 : Convert.ToInt32(value);
        }

        public string ExecuteScalarString(DbCommand cmd)
        {
            // Convert.ToString gives an empty string both for null (no row) and for DBNull.
            return Convert.ToString(Scalar(cmd));
        }

        public string ExecuteScalarstring(DbCommand cmd)
        {
            return ExecuteScalarString(cmd);
        }

        public double ExecuteScalardouble(DbCommand cmd)
        {
            object value = Scalar(cmd);
            return value == null || value == DBNull.Value ? 0 : Convert.ToDouble(value);
        }

        public DbDataReader GetDataReader(DbCommand cmd)
        {
            if (cmd.Connection.State != ConnectionState.Open)
                cmd.Connection.Open();
            // Outside a transaction, disposing the reader also closes the connection; inside one,
            // the connection stays open for the transaction's later commands.
            return cmd.ExecuteReader(cmd.Transaction == null ? CommandBehavior.CloseConnection : CommandBehavior.Default);
        }

        private static object Scalar(DbCommand cmd)
        {
            DataSet ds = Run(cmd, Load);
            // Takes the first cell of the first table, which for a procedure returning a cursor is
            // the cursor's first row, because Load adds fetched cursors instead of their names.
            return ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Columns.Count > 0 ? ds.Tables[0].Rows[0][0] : null;
        }

        /// <summary>
        /// Runs the command; one outside a caller's transaction gets a transaction of its own, so that the cursors
        /// its procedure returns stay open to be fetched, and gives its connection back afterwards.
        /// </summary>
        private static T Run<T>(DbCommand cmd, Func<DbCommand, T> action)
        {
            if (cmd.Connection.State != ConnectionState.Open)
                cmd.Connection.Open();
            // Inside a caller's transaction the command runs as is; committing and closing stay
            // with the caller.
            if (cmd.Transaction != null)
                return action(cmd);
            try
            {
                using (DbTransaction transaction = cmd.Connection.BeginTransaction())
                {
                    cmd.Transaction = transaction;
                    T result = action(cmd);
                    // If the action throws, Commit is skipped and disposing the transaction rolls
                    // it back.
                    transaction.Commit();
                    return result;
                }
            }
            finally
            {
                // Clears the borrowed transaction so a later Run of the same command does not take
                // it for a caller's transaction.
                cmd.Transaction = null;
                cmd.Connection.Close();
            }
        }

        /// <summary>Every result of the command as a table; a procedure's cursors are fetched into tables of their own.</summary>
        private static DataSet Load(DbCommand cmd)
        {
            DataSet ds = new DataSet();
            List<string> cursors = new List<string>();
            using (DbDataReader reader = cmd.ExecuteReader())
            {
                do
                {
                    // A result whose only column is a refcursor holds cursor names, one per row;
                    // it becomes no table, and null names are skipped.
                    if (reader.FieldCount == 1 && reader.GetDataTypeName(0) == "refcursor")
                    {
                        while (reader.Read())
                            if (!reader.IsDBNull(0))
                                cursors.Add(reader.GetString(0));
                    }
                    else if (reader.FieldCount > 0)
                        ds.Tables.Add(ReadTable(reader, ds.Tables.Count));
                } while (reader.NextResult());
            }
            // Cursors are fetched only after the first reader is disposed, since the connection
            // runs one reader at a time.
            foreach (string cursor in cursors)
            {
                DbCommand fetch = cmd.Connection.CreateCommand();
                // The fetch must share the transaction, because an unnamed cursor lasts only until
                // the transaction that opened it ends.
                fetch.Transaction = cmd.Transaction;
                // The name is quoted as an identifier with any inner double quotes doubled, e.g.
                // FETCH ALL IN "<unnamed portal 1>".
                fetch.CommandText = "FETCH ALL IN \"" + cursor.Replace("\"", "\"\"") + "\"";
                using (DbDataReader reader = fetch.ExecuteReader())
                    ds.Tables.Add(ReadTable(reader, ds.Tables.Count));
            }
            return ds;
        }

        /// <summary>The reader's current result as a table named as a data adapter names it (Table, Table1, ...).</summary>
        private static DataTable ReadTable(DbDataReader reader, int index)
        {
            // Index 0 gives Table and index 2 gives Table2, so callers can address tables by these
            // names.
            DataTable table = new DataTable(index == 0 ? "Table" : "Table" + index);
            for (int i = 0; i < reader.FieldCount; i++)
            {
                string name = reader.GetName(i);
                // A repeated name takes the first free number: three columns named pin become pin,
                // pin1 and pin2.
                for (int n = 1; table.Columns.Contains(name); n++)
                    name = reader.GetName(i) + n;
                table.Columns.Add(name, reader.GetFieldType(i));
            }
            object[] values = new object[reader.FieldCount];
            while (reader.Read())
            {
                // One array is reused for every row; Rows.Add copies its values into the new row.
                reader.GetValues(values);
                table.Rows.Add(values);
            }
            return table;
        }
    }
}
