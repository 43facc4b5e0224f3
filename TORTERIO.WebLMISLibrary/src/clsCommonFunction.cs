/*
 * Wraps DataBaseHandler for one-off reads. Each method makes its own handler on the given database
 * with the fixed connection name, builds a SELECT from its arguments or takes a whole query, and
 * returns a string, DataSet or DataTable. No connection is shared between calls.
 */
using System.Data;
using System.Data.Common;
using TORTERIO.WebLMISLibrary;

namespace PdeClassLibrary
{
    /// <summary>
    /// Reads for the pages and the library: a table (joins, GROUP BY and LIMIT may ride in its arguments) or a whole query.
    /// </summary>
    public class clsCommonFunction
    {
        /// <summary>
        /// Names the configuration entry whose string gets the database name put in front of it.
        /// </summary>
        private const string ConnectionName = "database Connection String";

        public string funReturnSingleValue(string databaseName, string TableName, string ColValue, string Condition, string Orderby)
        {
            DataBaseHandler dbHandler = new DataBaseHandler(databaseName, ConnectionName);
            // No row gives an empty string, not null.
            return dbHandler.ExecuteScalarString(dbHandler.SelectCommandText(TableName, ColValue, Condition, Orderby));
        }

        public DataSet funReturnDataSet(string databaseName, string TableName, string ColValue, string Condition, string Orderby)
        {
            DataBaseHandler dbHandler = new DataBaseHandler(databaseName, ConnectionName);
            return dbHandler.FillDataset(dbHandler.SelectCommandText(TableName, ColValue, Condition, Orderby));
        }

        public DataSet funReturnDataSet(string databaseName, string querystr)
        {
            DataBaseHandler dbHandler = new DataBaseHandler(databaseName, ConnectionName);
            // The query runs as given, so it may hold several statements; each result with columns
            // becomes its own table.
            return dbHandler.FillDataset(dbHandler.SetCommandText(querystr, CommandType.Text));
        }

        public DataTable funReturnData(string databaseName, string TableName, string ColValue, string Condition, string Orderby)
        {
            DataBaseHandler dbHandler = new DataBaseHandler(databaseName, ConnectionName);
            return dbHandler.FillDataTable(dbHandler.SelectCommandText(TableName, ColValue, Condition, Orderby));
        }

        public DataSet funReturnDataSetCrop(string databaseName, string TableName, string ColValue, string Condition, string Orderby)
        {
            return funReturnDataSet(databaseName, TableName, ColValue, Condition, Orderby);
        }
    }
}
