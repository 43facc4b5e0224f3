/*
 * Wraps stored procedures in the rcis_uni schema, plus a few SQL statements built here as text,
 * behind one method per lookup or update for the land-record pages. Every method makes its own
 * DataBaseHandler and command, attaches named @para_ values and runs it through one of the
 * handler's execute or fill calls, so calls share no state and can run in any order. Most pass a
 * database name with the Tahsil Connection String key; login, session, date and district lookups
 * use the LRSRO key alone. Results are returned or bound into a page's list control, often after
 * joining numeric_pin and pin to pin8 into slash-separated keys.
 */
using System;
using System.Data;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TORTERIO.WebLMISLibrary
{
    /// <summary>
    /// Declares no fields, so one instance can serve a whole page and each method depends only on
    /// its arguments and the database. Nothing set up by one call is needed by the next.
    /// </summary>
    public class clsFrom1A
    {
        /// <summary>
        /// Return pin count in Performa
        /// </summary>
        /// <param name="schemaname"></param>
        /// <param name="tableName"></param>
        /// <param name="ccode"></param>
        /// <param name="year"></param>
        /// <returns></returns>
        public int getRowCount(string DataBasename, string schemaname, string tableName, string ccode, string year)
        {
            // Opens a handler on the database named by DataBasename with the Tahsil Connection
            // String key. The schema and table are not part of the command text; they are sent as
            // values, so the procedure decides how to use them. year is sent as text, so the
            // caller must format it exactly as the procedure compares it.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            // The procedure name carries its own rcis_uni prefix, so it is found in that schema
            // whatever schemaname holds; schemaname only travels as a parameter value.
            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_get_count", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_table_name", DbType.String, tableName);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_year", DbType.String, year);

            // The int from the handler's ExecuteScalar is passed back with no further checks, so
            // this method adds no mapping of its own for a NULL or absent result.
            int count = ObjDB.ExecuteScalar(ObjCMD);
            return count;
        }

        /// <summary>
        /// return current date and time
        /// </summary>
        /// <returns></returns>
        public string getCurrentDateTime()
        {
            // Uses the LRSRO key with no database name, unlike the form methods. The value comes
            // back through ExecuteScalarString, so its layout is whatever the procedure produces;
            // a caller that needs a DateTime has to parse this text itself.
            DataBaseHandler ObjDB = new DataBaseHandler("LRSRO Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_get_current_datetime", CommandType.StoredProcedure);

            string datetime = ObjDB.ExecuteScalarString(ObjCMD);
            return datetime;
        }

        /// <summary>
        /// return database name.
        /// </summary>
        /// <param name="districtCode"></param>
        /// <returns></returns>
        public string getDBname(string districtCode)
        {
            // Looks up a database name by district code on the LRSRO connection and keeps only the
            // first cell of the first table. Any further rows or columns the procedure returns are
            // ignored.
            DataBaseHandler ObjDB = new DataBaseHandler("LRSRO Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_dbname", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_distcode", DbType.String, districtCode);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            // An empty first table makes Rows[0] throw IndexOutOfRangeException. A DBNull cell
            // becomes an empty string through ToString, so the caller cannot tell a NULL from an
            // empty name.
            return ds.Tables[0].Rows[0][0].ToString();
        }

        public string getSchemaName(string dbName, string schemaname, string districtCode, string talukaCode)
        {
            // Unlike getDBname this runs on the Tahsil key for dbName, so the database has to be
            // known before the schema can be looked up. The schema, district and taluka codes all
            // travel as strings, and only the first cell of the result is kept. An empty table and
            // a DBNull cell behave as in getDBname.
            DataBaseHandler ObjDB = new DataBaseHandler(dbName, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_sch_name", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_distcode", DbType.String, districtCode);
            ObjDB.SetInParameter(ObjCMD, "@para_taluka_code", DbType.String, talukaCode);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            return ds.Tables[0].Rows[0][0].ToString();
        }

        /// <summary>
        /// return login sessionID.
        /// </summary>
        /// <param name="username"></param>
        /// <returns></returns>
        public string getNewSessionID(string username)
        {
            // Asks the LRSRO side for a session id for the given user and returns the string
            // unchanged. getLoginDetails takes a session id string on the same connection key.
            DataBaseHandler ObjDB = new DataBaseHandler("LRSRO Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_get_newSessionid", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_userid", DbType.String, username);

            return ObjDB.ExecuteScalarString(ObjCMD);
        }

        /// <summary>
        /// return login number count
        /// </summary>
        /// <param name="username"></param>
        /// <returns></returns>
        public int getCount(string DataBasename, string schemaname, string username)
        {
            // Runs on the LRSRO key, not the Tahsil one, so DataBasename does not choose the
            // connection here; it is sent as the @para_db_name value with the schema and user. The
            // user parameter is @para_user_id in this call but @para_userid in getNewSessionID,
            // and each name must match its own procedure exactly.
            DataBaseHandler ObjDB = new DataBaseHandler("LRSRO Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_count_echawadi", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_user_id", DbType.String, username);
            ObjDB.SetInParameter(ObjCMD, "@para_db_name", DbType.String, DataBasename);

            return ObjDB.ExecuteScalar(ObjCMD);
        }

        /// <summary>
        /// Return single integer value depending up on condition.
        /// </summary>
        /// <param name="TableName"> Table Name</param>
        /// <param name="ColValue"> Column for which value to be retrived</param>
        /// <param name="Condition"> condition</param>
        /// <param name="Orderby"> Order by</param>
        /// <returns></returns>
        public int funReturnSingleValueInt(string databaseName, string TableName, string ColValue, string Condition, string Orderby)
        {

            // The SELECT is assembled by DataBaseHandler.SelectCommandText from the table, column,
            // condition and order pieces, so the handling of an empty Condition or Orderby lives
            // in that method, not here. The value handed back is the int from the handler's
            // ExecuteScalar.
            DataBaseHandler ObjDB = new DataBaseHandler(databaseName, "Tahsil Connection String");

            DataSet ds = new DataSet();

            System.Data.Common.DbCommand ObjCMD = ObjDB.SelectCommandText(TableName, ColValue, Condition, Orderby);

            return ObjDB.ExecuteScalar(ObjCMD);

        }

        /// <summary>
        /// Update khata number
        /// </summary>
        /// <param name="schemaname"></param>
        /// <param name="ccode"></param>
        /// <param name="oldKhataNo"></param>
        /// <param name="newKhataNo"></param>
        /// <returns></returns>
        public int UpdateKhata(string DataBasename, string schemaname, string ccode, string oldKhataNo, string newKhataNo)
        {
            // Only returnCount, the figure from the holder_detail statement, is returned. The
            // figures for the history insert and the two form updates stay in locals, so a caller
            // sees 0 whenever no holder_detail row matched, whatever happened in the other tables.
            int returnCount = 0;
            int retCount7 = 0;
            int retCount8 = 0;
            int retCountHistory = 0;

            // Each value is turned from null into an empty string, and then every single quote is
            // doubled so the value stays inside the quoted SQL literals below. For example, an old
            // number written 5'A becomes 5''A in the text, which the database reads back as 5'A.
            string safeCcode = (ccode ?? "").Replace("'", "''");
            string safeOldKhataNo = (oldKhataNo ?? "").Replace("'", "''");
            string safeNewKhataNo = (newKhataNo ?? "").Replace("'", "''");

            // schemaname is pasted unquoted as the table prefix, so it must be a bare schema name.
            // With schema s1, ccode 27, old 5 and new 9 the text reads: update s1.holder_detail
            // set new_khata_no='9' where ccode='27'  and khata_no='5'. holder_detail keeps
            // khata_no and gets the new number in a separate column, whereas the form tables below
            // overwrite khata_no itself.
            string strSQL = "update " + schemaname + ".holder_detail set new_khata_no='" + safeNewKhataNo + "' where ccode='" + safeCcode + "'  and khata_no='" + safeOldKhataNo + "'";
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");
            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText(strSQL, CommandType.Text);
            // This update runs first. If it throws, the exception leaves the method and none of
            // the history or form statements run.
            returnCount = ObjDB.ExecuteNonQuery(ObjCMD);

            //update khata history as well
            #region Update Khata History
            DataBaseHandler khataObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");
            // The history row goes through the generic sptblchawadi procedure, which takes the
            // table name, a comma-separated column list and a matching comma-separated value list
            // as plain strings. The three names here must stay in the same order as the three
            // values built next.
            string ColName = "ccode,old_khata_no,new_khata_no";
            // Reuses the quote-doubled strings and wraps each in single quotes by hand: ccode 27,
            // old 5 and new 9 give '27','5','9'.
            string strValue = "'" + safeCcode + "','" + safeOldKhataNo + "','" + safeNewKhataNo + "'";
            string TName = "khata_history";
            // The history call gets a handler and command of its own instead of reusing ObjDB;
            // every step in this method is built the same separate way.
            System.Data.Common.DbCommand khataObjCMD = khataObjDB.SetCommandText("rcis_uni.sptblchawadi", CommandType.StoredProcedure);
            khataObjDB.SetInParameter(khataObjCMD, "@para_schema_name", DbType.String, schemaname);
            khataObjDB.SetInParameter(khataObjCMD, "@para_table_name", DbType.String, TName);
            khataObjDB.SetInParameter(khataObjCMD, "@para_column_name", DbType.String, ColName);
            khataObjDB.SetInParameter(khataObjCMD, "@para_column_value", DbType.String, strValue);

            // Runs after the holder_detail update and before the form updates. If it throws,
            // form7_khata and form8a keep the old number while holder_detail already carries the
            // new one.
            retCountHistory = khataObjDB.ExecuteNonQuery(khataObjCMD);

            #endregion

            //update khata number in form 7 & 8a as well
            strSQL = "update " + schemaname + ".form7_khata set khata_no='" + safeNewKhataNo + "' where ccode='" + safeCcode + "'  and khata_no='" + safeOldKhataNo + "'";
            // form7_khata rows that still hold the old number are switched to the new one.
            // Afterwards the old number no longer matches those rows, so a second call with the
            // same old number changes nothing in this table.
            DataBaseHandler objDB7 = new DataBaseHandler(DataBasename, "Tahsil Connection String");
            System.Data.Common.DbCommand objCMD7 = objDB7.SetCommandText(strSQL, CommandType.Text);
            retCount7 = objDB7.ExecuteNonQuery(objCMD7);

            //8A
            strSQL = "update " + schemaname + ".form8a set khata_no='" + safeNewKhataNo + "' where ccode='" + safeCcode + "'  and khata_no='" + safeOldKhataNo + "'";
            // Same rewrite for form8a with the same where clause. It runs last, so it is skipped
            // whenever any earlier step throws.
            DataBaseHandler objDB8 = new DataBaseHandler(DataBasename, "Tahsil Connection String");
            System.Data.Common.DbCommand objCMD8 = objDB8.SetCommandText(strSQL, CommandType.Text);
            retCount8 = objDB8.ExecuteNonQuery(objCMD8);

            return returnCount;
        }

        /// <summary>
        /// return logged in person name from m_talathi
        /// </summary>
        /// <param name="DataBasename"></param>
        /// <param name="schemaname"></param>
        /// <param name="username"></param>
        /// <returns></returns>
        public DataSet getFullName(string DataBasename, string schemaname, string username)
        {
            // Looks up the logged-in user's details on the LRSRO connection. The procedure always
            // receives rcis_uni as @para_schema_name and the username as @para_userid, and the
            // whole DataSet is returned for the caller to read.
            DataBaseHandler ObjDB = new DataBaseHandler("LRSRO Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_get_fullname", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, "rcis_uni");
            ObjDB.SetInParameter(ObjCMD, "@para_userid", DbType.String, username);
            DataSet ds = ObjDB.FillDataset(ObjCMD);
            return ds;
        }
        #region Function to Get Taluka Name

        public DataSet getTaluka(string DataBasename, string schemaname)
        {
            // Returns the procedure's DataSet as is for the schema given. The caller picks tables
            // and columns, so nothing in this method depends on the shape of the result.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_get_taluka", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);

            return ObjDB.FillDataset(ObjCMD);
        }
        #endregion

        #region Function to Show Database Name in Data Selection Page

        /// <summary>
        /// Database list.
        /// </summary>
        /// <param name="DataBasename"></param>
        /// <param name="conStr"></param>
        /// <returns></returns>
        public DataSet getDatabaseName(string DataBasename, string conStr)
        {
            // Unlike the other lookups, the connection key comes from the caller as conStr, so the
            // same procedure can run against whichever configured connection the page chooses. No
            // parameters are sent.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, conStr);

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_get_database", CommandType.StoredProcedure);

            DataSet ds = ObjDB.FillDataset(ObjCMD);
            return ds;
        }

        #endregion

        #region Get max ID for Form 7-A

        public int getMaxID_7A(string DataBasename, string schemaname)
        {
            // Reads the first cell of the procedure's first table. A DBNull cell yields 0;
            // otherwise Convert.ToInt32 converts the value, so a cell holding 41 returns 41 and a
            // decimal 41.5 rounds to even, giving 42. A first table with no rows makes Rows[0]
            // throw.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_max_7a", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);

            DataSet ds = ObjDB.FillDataset(ObjCMD);
            // The DBNull test has to come before Convert.ToInt32, because
            // Convert.ToInt32(DBNull.Value) throws InvalidCastException rather than returning 0.
            if (ds.Tables[0].Rows[0][0] == DBNull.Value)
                return 0;
            return Convert.ToInt32(ds.Tables[0].Rows[0][0]);
        }
        #endregion

        #region Get max ID for Form 14

        public int getMaxID_14(string DataBasename, string schemaname)
        {
            // Same first-cell pattern as getMaxID_7A against sp_max_14: DBNull gives 0, a value
            // such as 12 is returned as 12, and an empty first table throws.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_max_14", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);

            DataSet ds = ObjDB.FillDataset(ObjCMD);
            if (ds.Tables[0].Rows[0][0] == DBNull.Value)
                return 0;
            return Convert.ToInt32(ds.Tables[0].Rows[0][0]);
        }
        #endregion

        #region Get Max Value of Irr Source

        public int getMaxIrrSource(string DataBasename, string schemaname)
        {
            // Same first-cell read over sp_max_irr_source for the schema. A DBNull cell becomes 0
            // and any other value goes through Convert.ToInt32.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_max_irr_source", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            DataSet ds = ObjDB.FillDataset(ObjCMD);
            if (ds.Tables[0].Rows[0][0] == DBNull.Value)
                return 0;
            return Convert.ToInt32(ds.Tables[0].Rows[0][0]);
        }

        #endregion

        #region Get Max Value of Water Use

        public int getMaxWaterUse(string DataBasename, string schemaname)
        {
            // Same first-cell read over sp_max_water_use. DBNull maps to 0, and a first table with
            // no rows throws from Rows[0].
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_max_water_use", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);

            DataSet ds = ObjDB.FillDataset(ObjCMD);
            if (ds.Tables[0].Rows[0][0] == DBNull.Value)
                return 0;
            return Convert.ToInt32(ds.Tables[0].Rows[0][0]);
        }
        #endregion

        #region Function to Fill DropDownList
        public void funSetDropDownList(string DBName, ref DropDownList ddl, string TableName, string ColValue, string Condition, string Orderby)
        {

            // Builds a SELECT from caller-supplied text fragments and binds the result to the
            // list, with the first column as item values and the second as item texts. The
            // fragments are joined verbatim, so each must already be valid SQL text for the target
            // database.
            DataBaseHandler ObjDB = new DataBaseHandler(DBName, "Tahsil Connection String");

            DataSet ds = new DataSet();

            // With ColValue code,name, TableName s1.m_x, an empty Condition and Orderby name, the
            // text becomes: select  code,name from s1.m_x Order by name. The doubled space after
            // select does not change the statement.
            String StrSQL = "select  " + ColValue + " from " + TableName;
            // The test compares against the empty string, so a caller that wants no filter passes
            // "" and the WHERE clause is left out. Orderby below works the same way.
            if (Condition != "")
            {
                StrSQL = StrSQL + " WHERE " + Condition;
            }
            if (Orderby != "")
            {
                StrSQL = StrSQL + " Order by " + Orderby;
            }
            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText(StrSQL, CommandType.Text);
            ds = ObjDB.FillDataset(ObjCMD);
            // The result needs at least two columns: column 0 feeds item values and column 1 item
            // texts. A single-column result makes Columns[1] throw IndexOutOfRangeException.
            ddl.DataSource = ds.Tables[0].DefaultView;
            ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = ds.Tables[0].Columns[1].ColumnName;
            ddl.DataBind();
            // Inserted after DataBind, so the bound rows do not replace it and it sits at index 0
            // ahead of them. Insert with a string gives an item whose text and value are both that
            // string.
            ddl.Items.Insert(0, "--निवडा--");
        }
        #endregion

        #region Function to create table

        /// <summary>
        /// Create Table in datatable instance.
        /// </summary>
        /// <param name="TableName"> Datatable instance</param>
        /// <param name="colName"> colName name with comma as separator</param>
        /// <param name="Number_cols"> Number of columns</param>
        /// <returns></returns>

        public DataTable createTable(DataTable TableName, string colName, int Number_cols)
        {
            // Splits colName on commas with no trimming, so a, b yields the names a and " b" with
            // the space kept.
            string[] cols = colName.Split(',');

            // Existing columns are removed first, so calling this again on the same table replaces
            // its columns instead of adding to them.
            TableName.Columns.Clear();

            // Number_cols, not the length of the split, sets how many columns are made. a,b,c with
            // 2 gives columns a and b, while 4 throws IndexOutOfRangeException on cols[3]. A
            // repeated name makes Columns.Add throw DuplicateNameException.
            for (int cn = 0; cn < Number_cols; cn++)
            {
                TableName.Columns.Add(cols[cn]);
            }

            // AcceptChanges commits any pending row state, so the freshly shaped table starts with
            // no pending changes.
            TableName.AcceptChanges();

            // Returns the same DataTable instance that was passed in, so the caller's own
            // reference already shows the new columns.
            return TableName;
        }
        #endregion

        #region Functions for loading Drop Down Lists

        /// <summary>
        /// Specific to form 6(gavthann) "pin of gavthann".
        /// ddl is filled according to "yes" flag of "is_gavthanatil"
        /// exception: form 6 where ddl is filled with only those PINs who have Hav/Hukum Patrak
        /// </summary>
        /// <param name="DataBasename"></param>
        /// <param name="schemaname"></param>
        /// <param name="ddl"></param>
        /// <param name="colunname"></param>
        /// <param name="tablename"></param>
        /// <param name="condition"></param>
        public void FillPinDropDown(string DataBasename, string schemaname, ref DropDownList ddl, string colunname, string tablename, string condition)
        {
            // Runs a SELECT DISTINCT built from the column list, schema, table and condition, then
            // joins the pin parts of each row into two slash-separated strings and binds them to
            // the list. The column list must yield columns named numeric_pin, pin and pin1 to
            // pin8, because each row is read by those names and an absent one throws
            // ArgumentException.
            DataSet ds = new DataSet();

            // With colunname numeric_pin,pin,pin1,...,pin8, schema s1, table t and condition
            // ccode='27', the text is: select distinct numeric_pin,pin,... from s1.t where
            // ccode='27'. DISTINCT makes identical rows appear once. The where keyword is always
            // added, so condition has to hold a predicate.
            string strQuery = "select distinct " + colunname + " from " + schemaname + "." + tablename + " where " + condition;
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");
            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText(strQuery, CommandType.Text);
            ds = ObjDB.FillDataset(ObjCMD);

            // The bound table has two columns. pins holds the key with numeric_pin in front and is
            // used as the item value; pinsDisplay holds the same parts without numeric_pin and is
            // shown to the user.
            DataTable TableName = new DataTable();
            DataColumn media_id = new DataColumn("pins");
            DataColumn media_id2 = new DataColumn("pinsDisplay");

            TableName.Columns.Add(media_id);
            TableName.Columns.Add(media_id2);

            // Each source row gives one list item. Every non-empty part is appended with a leading
            // slash, and the first slash is stripped after the loop.
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                string pinsConcated = "";
                string pinsConcated2 = "";

                DataRow dr = TableName.NewRow();
                // numeric_pin goes only into pins. That is the one difference between an item's
                // value and its text.
                if (ds.Tables[0].Rows[i]["numeric_pin"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["numeric_pin"].ToString();

                }
                // pin and then pin1 to pin8 are appended in fixed order to both strings. An empty
                // part is skipped, so it leaves no double slash.
                if (ds.Tables[0].Rows[i]["pin"].ToString() != "")
                {
                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin"].ToString();
                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin1"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin1"].ToString();
                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin1"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin2"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin2"].ToString();
                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin2"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin3"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin3"].ToString();
                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin3"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin4"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin4"].ToString();
                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin4"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin5"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin5"].ToString();
                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin5"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin6"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin6"].ToString();
                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin6"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin7"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin7"].ToString();
                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin7"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin8"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin8"].ToString();
                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin8"].ToString();
                }

                // TrimStart removes the slash that the first appended part brought. Worked
                // through: numeric_pin 12, pin 3, pin1 empty and pin2 A give pins /12/3/A, trimmed
                // to 12/3/A, and pinsDisplay /3/A, trimmed to 3/A. A row with every part empty
                // gives two empty strings and still becomes an item.
                pinsConcated = pinsConcated.TrimStart('/');
                pinsConcated2 = pinsConcated2.TrimStart('/');

                dr["pins"] = pinsConcated;
                dr["pinsDisplay"] = pinsConcated2;

                TableName.Rows.Add(dr);
            }
            // Values come from pins and texts from pinsDisplay. A page reading SelectedValue gets
            // the key prefixed with numeric_pin, while the user saw only the pin parts.
            ddl.DataSource = TableName;
            ddl.DataValueField = TableName.Columns[0].ColumnName;
            ddl.DataTextField = TableName.Columns[1].ColumnName;
            ddl.DataBind();
            // Inserted after binding, so it sits at index 0 and every bound row's list index is
            // one higher than its row index in TableName.
            ddl.Items.Insert(0, "--निवडा--");
        }

        public void FillPinDropDown_14(string DataBasename, string schemaname, ref DropDownList ddl, string ccode)
        {
            // Same shaping as FillPinDropDown, but the rows come from the sp_fillpindropdown_14
            // procedure for the schema and ccode instead of a query built from text. That
            // procedure's result must therefore include numeric_pin, pin and pin1 to pin8.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_fillpindropdown_14", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            DataTable TableName = new DataTable();
            DataColumn media_id = new DataColumn("pins");
            DataColumn media_id2 = new DataColumn("pinsDisplay");

            TableName.Columns.Add(media_id);
            TableName.Columns.Add(media_id2);

            // Builds pins with numeric_pin and pinsDisplay without it, as in FillPinDropDown.
            // numeric_pin 7 with pin 2 and pin1 B becomes value 7/2/B and text 2/B.
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                string pinsConcated = "";
                string pinsConcated2 = "";

                DataRow dr = TableName.NewRow();
                if (ds.Tables[0].Rows[i]["numeric_pin"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["numeric_pin"].ToString();

                }
                if (ds.Tables[0].Rows[i]["pin"].ToString() != "")
                {
                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin"].ToString();
                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin1"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin1"].ToString();
                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin1"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin2"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin2"].ToString();
                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin2"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin3"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin3"].ToString();
                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin3"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin4"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin4"].ToString();
                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin4"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin5"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin5"].ToString();
                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin5"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin6"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin6"].ToString();
                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin6"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin7"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin7"].ToString();
                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin7"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin8"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin8"].ToString();
                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin8"].ToString();
                }

                pinsConcated = pinsConcated.TrimStart('/');
                pinsConcated2 = pinsConcated2.TrimStart('/');

                dr["pins"] = pinsConcated;
                dr["pinsDisplay"] = pinsConcated2;

                TableName.Rows.Add(dr);
            }
            ddl.DataSource = TableName;
            ddl.DataValueField = TableName.Columns[0].ColumnName;
            ddl.DataTextField = TableName.Columns[1].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }
        public DataSet getLoginDetails(string newSessionID)
        {
            // Fetches login details for a session id on the LRSRO connection. This procedure's
            // parameter is named @session_id, without the @para_ prefix used elsewhere, and the
            // name must match the procedure.
            DataBaseHandler objDB = new DataBaseHandler("LRSRO Connection String");

            System.Data.Common.DbCommand ObjCMD = objDB.SetCommandText("rcis_uni.sp_get_login_echawadi", CommandType.StoredProcedure);
            objDB.SetInParameter(ObjCMD, "@session_id", DbType.String, newSessionID);

            DataSet ds = objDB.FillDataset(ObjCMD);

            return ds;

        }

        public DataSet funReturnDataSet(string DBName, string TableName, string ColValue, string Condition, string Orderby)
        {

            // A generic reader: the column, condition and order texts go to rcis_uni.spchawadi as
            // values, so that procedure, not this method, turns them into a query. TableName must
            // arrive qualified as schema.table.
            DataBaseHandler ObjDB = new DataBaseHandler(DBName, "Tahsil Connection String");

            // Splits on dots: s1.holder_detail gives schema s1 and table holder_detail. A name
            // with no dot has no words[1], so the parameter step below throws
            // IndexOutOfRangeException. A name with two dots, such as a.b.c, sends a and b and
            // drops c.
            string[] words = TableName.Split('.');

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.spchawadi", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_columns", DbType.String, ColValue);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, words[0]);
            ObjDB.SetInParameter(ObjCMD, "@para_table_name", DbType.String, words[1]);
            ObjDB.SetInParameter(ObjCMD, "@para_condition", DbType.String, Condition);
            ObjDB.SetInParameter(ObjCMD, "@para_order_by", DbType.String, Orderby);

            return ObjDB.FillDataset(ObjCMD);
        }

        #region Get Max ID for gavthan masters

        public int GetMaxForGavthan(string DataBasename, string schemaname, string ccode)
        {
            // First-cell read with ccode added. DBNull yields 0, a stored 15 yields 15, and an
            // empty first table throws.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_max_gavthan", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);

            DataSet ds = ObjDB.FillDataset(ObjCMD);
            if (ds.Tables[0].Rows[0][0] == DBNull.Value)
                return 0;
            return Convert.ToInt32(ds.Tables[0].Rows[0][0]);
        }

        #endregion Get Max ID for gavthan masters
        #region Get max ID for Form 9B

        public int getMax(string DataBasename, string schemaname)
        {
            // Same pattern as getMaxID_7A over sp_max_form9b for the schema: the procedure's first
            // cell is the result, and DBNull becomes 0.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_max_form9b", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);

            DataSet ds = ObjDB.FillDataset(ObjCMD);
            if (ds.Tables[0].Rows[0][0] == DBNull.Value)
                return 0;
            return Convert.ToInt32(ds.Tables[0].Rows[0][0]);
        }
        #endregion
        /// <summary>
        /// Change code
        /// </summary>
        /// <param name="DataBasename"></param>
        /// <param name="schemaname"></param>
        /// <param name="water_supply_code"></param>
        /// <param name="water_supply_name"></param>
        /// <param name="date_stamp"></param>
        /// <returns></returns>
        public int InsertIrrSource(string DataBasename, string schemaname, int water_supply_code, string water_supply_name, string date_stamp)
        {
            //Insert Entry
            int ires = 0;

            // Any exception from creating the handler, building the command or running it is
            // caught and turned into 0. A return of 0 therefore covers both a failure and a call
            // that wrote nothing, and the cause is not reported.
            try
            {
                DataBaseHandler oObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

                string ColName = "water_supply_code, water_supply_name, date_stamp";
                // Builds the value list for sptblchawadi. The code is written bare as a number,
                // while the two texts are null-guarded, quote-doubled and wrapped in single
                // quotes. Code 4, name ab'c and stamp x give 4,'ab''c','x', which must line up
                // with the three names in ColName.
                string strValue = water_supply_code + ",'" + (water_supply_name ?? "").Replace("'", "''") + "','" + (date_stamp ?? "").Replace("'", "''") + "'";

                string TName = "m_irrsource";
                // Inserts into m_irrsource in the given schema through the same generic
                // sptblchawadi procedure that UpdateKhata uses for khata_history.
                System.Data.Common.DbCommand oObjCMD = oObjDB.SetCommandText("rcis_uni.sptblchawadi", CommandType.StoredProcedure);
                oObjDB.SetInParameter(oObjCMD, "@para_schema_name", DbType.String, schemaname);
                oObjDB.SetInParameter(oObjCMD, "@para_table_name", DbType.String, TName);
                oObjDB.SetInParameter(oObjCMD, "@para_column_name", DbType.String, ColName);
                oObjDB.SetInParameter(oObjCMD, "@para_column_value", DbType.String, strValue);

                ires = oObjDB.ExecuteNonQuery(oObjCMD);
            }
            catch (Exception)
            {
                return 0;
            }

            return ires;
        }
        /// <summary>
        /// Insert WaterUsage
        /// </summary>
        /// <param name="DataBasename"></param>
        /// <param name="schemaname"></param>
        /// <param name="water_usage_code"></param>
        /// <param name="water_usage"></param>
        /// <returns></returns>
        public int InsertWaterUsage(string DataBasename, string schemaname, int water_usage_code, string water_usage)
        {
            //Insert Entry
            int ires = 0;

            try
            {
                // Same scheme as InsertIrrSource, for m_waterusage with two columns. Code 3 and
                // usage ab'c give the value list 3,'ab''c'. Any exception again becomes a return
                // of 0.
                DataBaseHandler oObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

                string ColName = "water_usage_code,water_usage";
                string strValue = water_usage_code + ",'" + (water_usage ?? "").Replace("'", "''") + "'";

                string TName = "m_waterusage";
                System.Data.Common.DbCommand oObjCMD = oObjDB.SetCommandText("rcis_uni.sptblchawadi", CommandType.StoredProcedure);
                oObjDB.SetInParameter(oObjCMD, "@para_schema_name", DbType.String, schemaname);
                oObjDB.SetInParameter(oObjCMD, "@para_table_name", DbType.String, TName);
                oObjDB.SetInParameter(oObjCMD, "@para_column_name", DbType.String, ColName);
                oObjDB.SetInParameter(oObjCMD, "@para_column_value", DbType.String, strValue);

                ires = oObjDB.ExecuteNonQuery(oObjCMD);
            }
            catch (Exception)
            {
                return 0;
            }

            return ires;
        }
        /// <summary>
        /// Function to get PINs
        /// </summary>
        /// <param name="schemaname"></param>
        /// <param name="ddl">return drop down of PINs of given mutation/transaction number</param>
        /// <returns></returns>
        public DataTable FillPinsOfMutationNumber(string DataBasename, string schemaname, ref TextBox tb, string ccode, int mutationNumber)
        {
            // Fetches the pins tied to a mutation number and returns them as a one-column table.
            // Unlike the drop-down fillers, it binds nothing and leaves display to the caller.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_get_pin_of_mut", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_mutationNo", DbType.Int32, mutationNumber);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            // Only a pins column is built, and numeric_pin is never read, so each value is pin and
            // pin1 to pin8 joined with slashes.
            DataTable TableName = new DataTable();
            DataColumn media_id = new DataColumn("pins");

            TableName.Columns.Add(media_id);

            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                string pinsConcated = "";

                DataRow dr = TableName.NewRow();

                // Parts join in the fixed order pin, pin1 through pin8, skipping empty ones: pin
                // 3, pin1 empty and pin2 A give /3/A, which is trimmed to 3/A below.
                if (ds.Tables[0].Rows[i]["pin"].ToString() != "")
                {
                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin1"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin1"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin2"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin2"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin3"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin3"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin4"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin4"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin5"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin5"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin6"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin6"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin7"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin7"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin8"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin8"].ToString();
                }

                // Strips the leading slash. A row whose parts are all empty becomes an empty
                // string but is still added as a row.
                pinsConcated = pinsConcated.TrimStart('/');
                dr["pins"] = pinsConcated;

                TableName.Rows.Add(dr);
            }
            // The table is built fresh on each call and is separate from the procedure's DataSet,
            // so changes to it do not touch the query result.
            return TableName;
        }

        public DataTable FillPinsOfMutationNumber_6C(string DataBasename, string schemaname, ref TextBox tb, string ccode, int mutationNumber, string name)
        {
            // Same single-column output and joining as FillPinsOfMutationNumber. The only
            // difference is the procedure sp_get_pin_of_mut6C, which also receives name as
            // @para_name.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_get_pin_of_mut6C", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_mutationNo", DbType.Int32, mutationNumber);
            ObjDB.SetInParameter(ObjCMD, "@para_name", DbType.String, name);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            DataTable TableName = new DataTable();
            DataColumn media_id = new DataColumn("pins");

            TableName.Columns.Add(media_id);

            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                string pinsConcated = "";

                DataRow dr = TableName.NewRow();

                if (ds.Tables[0].Rows[i]["pin"].ToString() != "")
                {
                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin1"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin1"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin2"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin2"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin3"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin3"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin4"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin4"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin5"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin5"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin6"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin6"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin7"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin7"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin8"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin8"].ToString();
                }

                pinsConcated = pinsConcated.TrimStart('/');
                dr["pins"] = pinsConcated;

                TableName.Rows.Add(dr);
            }
            return TableName;
        }

        /// <summary>
        /// return khata number with new khta number concatenated ;if exists
        /// </summary>
        /// <param name="DataBasename"></param>
        /// <param name="schemaname"></param>
        /// <param name="ccode"></param>
        /// <param name="OldMutationNumber"></param>
        /// <returns></returns>
        public DataSet FillKhataNo(string DataBasename, string schemaname, string ccode, int OldMutationNumber)
        {
            // Passes the old mutation number as an Int32 along with schema and ccode, and returns
            // the procedure's DataSet unchanged for the caller to read.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_fill_khata_no", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_old_mutation_no", DbType.Int32, OldMutationNumber);

            DataSet ds = ObjDB.FillDataset(ObjCMD);
            return ds;
        }

        /// <summary>
        /// getData for Report form 7-A
        /// </summary>
        /// <param name="schemaname"></param>
        /// <param name="ccode"></param>
        /// <param name="numeric_pin"></param>
        /// <param name="pin"></param>
        /// <param name="pin1"></param>
        /// <param name="pin2"></param>
        /// <param name="pin3"></param>
        /// <param name="pin4"></param>
        /// <param name="pin5"></param>
        /// <param name="pin6"></param>
        /// <param name="pin7"></param>
        /// <param name="pin8"></param>
        /// <returns></returns>
        public DataSet getData7A(string DataBasename, string schemaname, string ccode, int numeric_pin, string pin, string pin1, string pin2, string pin3, string pin4, string pin5, string pin6, string pin7, string pin8)
        {
            // A pin key is sent as separate parameters: numeric_pin as Int32 and pin to pin8 as
            // strings, in the same order the drop-down fillers join them. The caller supplies each
            // part on its own, and the DataSet comes back as the procedure built it.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_getdata_7a", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_numeric_pin", DbType.Int32, numeric_pin);
            ObjDB.SetInParameter(ObjCMD, "@para_pin", DbType.String, pin);
            ObjDB.SetInParameter(ObjCMD, "@para_pin1", DbType.String, pin1);
            ObjDB.SetInParameter(ObjCMD, "@para_pin2", DbType.String, pin2);
            ObjDB.SetInParameter(ObjCMD, "@para_pin3", DbType.String, pin3);
            ObjDB.SetInParameter(ObjCMD, "@para_pin4", DbType.String, pin4);
            ObjDB.SetInParameter(ObjCMD, "@para_pin5", DbType.String, pin5);
            ObjDB.SetInParameter(ObjCMD, "@para_pin6", DbType.String, pin6);
            ObjDB.SetInParameter(ObjCMD, "@para_pin7", DbType.String, pin7);
            ObjDB.SetInParameter(ObjCMD, "@para_pin8", DbType.String, pin8);

            DataSet ds = ObjDB.FillDataset(ObjCMD);
            return ds;
        }
        /// <summary>
        /// Land owner
        /// </summary>
        /// <param name="schemaname"></param>
        /// <param name="ccode"></param>
        /// <param name="numeric_pin"></param>
        /// <param name="pin"></param>
        /// <param name="pin1"></param>
        /// <param name="pin2"></param>
        /// <param name="pin3"></param>
        /// <param name="pin4"></param>
        /// <param name="pin5"></param>
        /// <param name="pin6"></param>
        /// <param name="pin7"></param>
        /// <param name="pin8"></param>
        /// <returns></returns>
        public DataSet getLandOwner(string DataBasename, string schemaname, string ccode, int numeric_pin, string pin, string pin1, string pin2, string pin3, string pin4, string pin5, string pin6, string pin7, string pin8)
        {
            // Same schema, ccode and pin-part parameters as getData7A, sent to sp_land_owner. The
            // DataSet is returned as the procedure built it.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_land_owner", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_numeric_pin", DbType.Int32, numeric_pin);
            ObjDB.SetInParameter(ObjCMD, "@para_pin", DbType.String, pin);
            ObjDB.SetInParameter(ObjCMD, "@para_pin1", DbType.String, pin1);
            ObjDB.SetInParameter(ObjCMD, "@para_pin2", DbType.String, pin2);
            ObjDB.SetInParameter(ObjCMD, "@para_pin3", DbType.String, pin3);
            ObjDB.SetInParameter(ObjCMD, "@para_pin4", DbType.String, pin4);
            ObjDB.SetInParameter(ObjCMD, "@para_pin5", DbType.String, pin5);
            ObjDB.SetInParameter(ObjCMD, "@para_pin6", DbType.String, pin6);
            ObjDB.SetInParameter(ObjCMD, "@para_pin7", DbType.String, pin7);
            ObjDB.SetInParameter(ObjCMD, "@para_pin8", DbType.String, pin8);

            DataSet ds = ObjDB.FillDataset(ObjCMD);
            return ds;
        }

        /// <summary>
        /// GetNames
        /// </summary>
        /// <param name="schemaname"></param>
        /// <param name="ccode"></param>
        /// <returns></returns>
        public DataSet getNames(string DataBasename, string schemaname, string ccode)
        {
            // Sends only schema and ccode to sp_names_7b and returns the DataSet whole; how names
            // are picked and ordered is up to the procedure.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_names_7b", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);

            DataSet ds = ObjDB.FillDataset(ObjCMD);
            return ds;
        }

        /// <summary>
        /// get names while 7B
        /// </summary>
        /// <param name="schemaname"></param>
        /// <param name="ccode"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public DataSet getKhataNo(string DataBasename, string schemaname, string ccode, string name)
        {
            // Adds the name, as a string, to schema and ccode for sp_khata_no_7b. The match
            // between the name and the stored rows is decided by the procedure, and the DataSet is
            // returned unchanged.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_khata_no_7b", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_name", DbType.String, name);

            DataSet ds = ObjDB.FillDataset(ObjCMD);
            return ds;
        }

        /// <summary>
        /// Fill pin drop down list for 7/12
        /// </summary>
        /// <param name="schemaname"></param>
        /// <param name="ddl"></param>
        /// <param name="ccode"></param>
        public void FillPinDropDownList_7_12(string DataBasename, string schemaname, ref DropDownList ddl, string ccode)
        {
            // Same pins and pinsDisplay shaping as FillPinDropDown_14, with rows from
            // sp_fillpindropdown_7_12. numeric_pin 5, pin 1 and pin1 A become value 5/1/A and text
            // 1/A.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_fillpindropdown_7_12", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            DataTable TableName = new DataTable();
            DataColumn media_id = new DataColumn("pins");
            DataColumn media_id2 = new DataColumn("pinsDisplay");

            TableName.Columns.Add(media_id);
            TableName.Columns.Add(media_id2);

            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                string pinsConcated = "";
                string pinsConcated2 = "";

                DataRow dr = TableName.NewRow();
                if (ds.Tables[0].Rows[i]["numeric_pin"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["numeric_pin"].ToString();

                }
                if (ds.Tables[0].Rows[i]["pin"].ToString() != "")
                {
                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin"].ToString();
                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin1"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin1"].ToString();
                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin1"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin2"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin2"].ToString();
                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin2"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin3"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin3"].ToString();
                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin3"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin4"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin4"].ToString();
                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin4"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin5"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin5"].ToString();
                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin5"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin6"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin6"].ToString();
                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin6"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin7"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin7"].ToString();
                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin7"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin8"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin8"].ToString();
                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin8"].ToString();
                }

                pinsConcated = pinsConcated.TrimStart('/');
                pinsConcated2 = pinsConcated2.TrimStart('/');

                dr["pins"] = pinsConcated;
                dr["pinsDisplay"] = pinsConcated2;

                TableName.Rows.Add(dr);
            }
            ddl.DataSource = TableName;
            ddl.DataValueField = TableName.Columns[0].ColumnName;
            ddl.DataTextField = TableName.Columns[1].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }
        /// <summary>
        /// Fill Pin DropDown List
        /// </summary>
        /// <param name="DataBasename"></param>
        /// <param name="schemaname"></param>
        /// <param name="ddl"></param>
        /// <param name="tablename"></param>
        /// <param name="ccode"></param>
        /// <param name="notIn"></param>
        /// <param name="year"></param>
        public void FillPinDropDownList(string DataBasename, string schemaname, ref DropDownList ddl, string tablename, string ccode, bool notIn, string year)
        {
            // Sends the table name, ccode, a Boolean notIn and year to sp_fillpindropdown, then
            // shapes each row into pins and pinsDisplay. Unlike the other fillers, parts are
            // joined without a slash in front of the first one, and both ends are trimmed
            // afterwards.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_fillpindropdown", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_table_name", DbType.String, tablename);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_not_in", DbType.Boolean, notIn);
            ObjDB.SetInParameter(ObjCMD, "@para_year", DbType.String, year);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            DataTable TableName = new DataTable();
            DataColumn media_id = new DataColumn("pins");
            DataColumn media_id2 = new DataColumn("pinsDisplay");

            TableName.Columns.Add(media_id);
            TableName.Columns.Add(media_id2);

            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                string pinsConcated = "";
                string pinsConcatedDisplay = "";

                DataRow dr = TableName.NewRow();
                // numeric_pin is tested after Trim, so a value of only spaces is skipped. A value
                // with spaces around digits passes the test and is appended untrimmed.
                if (ds.Tables[0].Rows[i]["numeric_pin"].ToString().Trim() != "")
                {

                    // numeric_pin is appended with no slash because it is always the first part of
                    // pins.
                    pinsConcated += ds.Tables[0].Rows[i]["numeric_pin"].ToString();

                }
                if (ds.Tables[0].Rows[i]["pin"].ToString() != "")
                {
                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin"].ToString();
                    // pin is the first part of the display string, so it goes in without a slash;
                    // later parts bring their own.
                    pinsConcatedDisplay += ds.Tables[0].Rows[i]["pin"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin1"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin1"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin1"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin2"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin2"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin2"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin3"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin3"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin3"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin4"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin4"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin4"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin5"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin5"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin5"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin6"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin6"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin6"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin7"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin7"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin7"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin8"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin8"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin8"].ToString();
                }

                // Trailing slashes, which can only come from a part value that itself ends in a
                // slash, are removed first.
                pinsConcated = pinsConcated.TrimEnd('/');
                pinsConcatedDisplay = pinsConcatedDisplay.TrimEnd('/');

                // TrimStart drops the leading slash left when numeric_pin was blank (pin 3 alone
                // gives /3, stored as 3) or, for the display, when pin was empty but pin1 was not.
                // numeric_pin 12, pin 3 and pin1 5 give value 12/3/5 and text 3/5.
                dr["pins"] = pinsConcated.TrimStart('/');
                dr["pinsDisplay"] = pinsConcatedDisplay.TrimStart('/');

                TableName.Rows.Add(dr);
            }
            ddl.DataSource = TableName;
            ddl.DataValueField = TableName.Columns[0].ColumnName;
            ddl.DataTextField = TableName.Columns[1].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }

        public void FillPinDropDownGavthanabaheril(string DataBasename, string schemaname, ref DropDownList ddl, string ccode)
        {
            // Rows come from sp_fill_pin_Gavthanabaheril for the schema and ccode, and are shaped
            // like FillPinDropDown: a slash before every part, then TrimStart. numeric_pin 9 and
            // pin 4 give value 9/4 and text 4.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_fill_pin_Gavthanabaheril", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            DataTable TableName = new DataTable();
            DataColumn media_id = new DataColumn("pins");
            DataColumn media_id2 = new DataColumn("pinsDisplay");

            TableName.Columns.Add(media_id);
            TableName.Columns.Add(media_id2);

            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                string pinsConcated = "";
                string pinsConcatedDisplay = "";

                DataRow dr = TableName.NewRow();
                if (ds.Tables[0].Rows[i]["numeric_pin"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["numeric_pin"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin"].ToString() != "")
                {
                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin1"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin1"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin1"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin2"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin2"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin2"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin3"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin3"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin3"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin4"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin4"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin4"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin5"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin5"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin5"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin6"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin6"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin6"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin7"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin7"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin7"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin8"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin8"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin8"].ToString();
                }

                pinsConcated = pinsConcated.TrimStart('/');
                pinsConcatedDisplay = pinsConcatedDisplay.TrimStart('/');

                dr["pins"] = pinsConcated;
                dr["pinsDisplay"] = pinsConcatedDisplay;

                TableName.Rows.Add(dr);
            }

            ddl.DataSource = TableName;
            ddl.DataValueField = TableName.Columns[0].ColumnName;
            ddl.DataTextField = TableName.Columns[1].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }

        /// <summary>
        /// Fill pins for the given tenure code, sub code and sub code1
        /// </summary>
        /// <param name="schemaname"></param>
        /// <param name="ddl"></param>
        public void FillPinDropDownAllTenures(string DataBasename, string schemaname, ref DropDownList ddl, string tablename, string ccode, int tenure_code, int tenure_sub_code, int tenure_sub_code1)
        {
            // Filters by three Int32 tenure codes plus the table name and ccode through
            // sp_fillpindropdown_alltenures, then builds the same pins value and pinsDisplay text
            // as FillPinDropDown.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_fillpindropdown_alltenures", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_table_name", DbType.String, tablename);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_tenure_code", DbType.Int32, tenure_code);
            ObjDB.SetInParameter(ObjCMD, "@para_tenure_sub_code", DbType.Int32, tenure_sub_code);
            ObjDB.SetInParameter(ObjCMD, "@para_tenure_sub_code1", DbType.Int32, tenure_sub_code1);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            DataTable TableName = new DataTable();
            DataColumn media_id = new DataColumn("pins");
            DataColumn media_id2 = new DataColumn("pinsDisplay");

            TableName.Columns.Add(media_id);
            TableName.Columns.Add(media_id2);

            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                string pinsConcated = "";
                string pinsConcatedDisplay = "";

                DataRow dr = TableName.NewRow();
                if (ds.Tables[0].Rows[i]["numeric_pin"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["numeric_pin"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin"].ToString() != "")
                {
                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin1"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin1"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin1"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin2"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin2"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin2"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin3"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin3"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin3"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin4"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin4"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin4"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin5"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin5"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin5"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin6"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin6"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin6"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin7"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin7"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin7"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin8"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin8"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin8"].ToString();
                }

                pinsConcated = pinsConcated.TrimStart('/');
                pinsConcatedDisplay = pinsConcatedDisplay.TrimStart('/');

                dr["pins"] = pinsConcated;
                dr["pinsDisplay"] = pinsConcatedDisplay;

                TableName.Rows.Add(dr);
            }
            ddl.DataSource = TableName;
            ddl.DataValueField = TableName.Columns[0].ColumnName;
            ddl.DataTextField = TableName.Columns[1].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }
        /// <summary>
        /// Fill pins for the given tenure code and tenure sub code
        /// </summary>
        /// <param name="DataBasename"></param>
        /// <param name="schemaname"></param>
        /// <param name="ddl"></param>
        /// <param name="tablename"></param>
        /// <param name="ccode"></param>
        public void FillPinDropDown2Tenures(string DataBasename, string schemaname, ref DropDownList ddl, string tablename, string ccode, int tenure_code, int tenure_sub_code)
        {
            // Same as FillPinDropDownAllTenures with only tenure_code and tenure_sub_code sent,
            // through sp_fillpindropdown_2tenures. Values carry numeric_pin and texts do not.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_fillpindropdown_2tenures", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_table_name", DbType.String, tablename);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_tenure_code", DbType.Int32, tenure_code);
            ObjDB.SetInParameter(ObjCMD, "@para_tenure_sub_code", DbType.Int32, tenure_sub_code);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            DataTable TableName = new DataTable();
            DataColumn media_id = new DataColumn("pins");
            DataColumn media_id2 = new DataColumn("pinsDisplay");

            TableName.Columns.Add(media_id);
            TableName.Columns.Add(media_id2);

            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                string pinsConcated = "";
                string pinsConcatedDisplay = "";

                DataRow dr = TableName.NewRow();
                if (ds.Tables[0].Rows[i]["numeric_pin"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["numeric_pin"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin"].ToString() != "")
                {
                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin1"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin1"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin1"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin2"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin2"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin2"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin3"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin3"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin3"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin4"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin4"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin4"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin5"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin5"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin5"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin6"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin6"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin6"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin7"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin7"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin7"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin8"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin8"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin8"].ToString();
                }

                pinsConcated = pinsConcated.TrimStart('/');
                pinsConcatedDisplay = pinsConcatedDisplay.TrimStart('/');

                dr["pins"] = pinsConcated;
                dr["pinsDisplay"] = pinsConcatedDisplay;

                TableName.Rows.Add(dr);
            }
            ddl.DataSource = TableName;
            ddl.DataValueField = TableName.Columns[0].ColumnName;
            ddl.DataTextField = TableName.Columns[1].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }
        public void FillPinDropDownTenure(string DataBasename, string schemaname, ref DropDownList ddl, string tablename, string ccode, int tenure_code)
        {
            // One tenure code only, through sp_fillpindropdown_tenure. Item values and texts are
            // built the same way as in the other tenure fillers.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_fillpindropdown_tenure", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_table_name", DbType.String, tablename);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_tenure_code", DbType.Int32, tenure_code);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            DataTable TableName = new DataTable();
            DataColumn media_id = new DataColumn("pins");
            DataColumn media_id2 = new DataColumn("pinsDisplay");

            TableName.Columns.Add(media_id);
            TableName.Columns.Add(media_id2);

            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                string pinsConcated = "";
                string pinsConcatedDisplay = "";

                DataRow dr = TableName.NewRow();
                if (ds.Tables[0].Rows[i]["numeric_pin"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["numeric_pin"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin"].ToString() != "")
                {
                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin1"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin1"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin1"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin2"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin2"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin2"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin3"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin3"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin3"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin4"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin4"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin4"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin5"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin5"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin5"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin6"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin6"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin6"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin7"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin7"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin7"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin8"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin8"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin8"].ToString();
                }

                pinsConcated = pinsConcated.TrimStart('/');
                pinsConcatedDisplay = pinsConcatedDisplay.TrimStart('/');

                dr["pins"] = pinsConcated;
                dr["pinsDisplay"] = pinsConcatedDisplay;

                TableName.Rows.Add(dr);
            }
            ddl.DataSource = TableName;
            ddl.DataValueField = TableName.Columns[0].ColumnName;
            ddl.DataTextField = TableName.Columns[1].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }
        /// <summary>
        /// based on land type.
        /// </summary>
        /// <param name="DataBasename"></param>
        /// <param name="schemaname"></param>
        /// <param name="ddl"></param>
        /// <param name="tablename"></param>
        /// <param name="ccode"></param>
        /// <param name="landType"></param>
        /// <param name="year"></param>
        public void FillPinDropDownLandType(string DataBasename, string schemaname, ref DropDownList ddl, string tablename, string ccode, int landType, string year)
        {
            // Sends land type as Int32 and year as text with the table and ccode to
            // sp_fillpindropdown_land_type. Each row becomes value numeric_pin/pin/... and text
            // pin/..., with empty parts skipped.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_fillpindropdown_land_type", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_table_name", DbType.String, tablename);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_land_type", DbType.Int32, landType);
            ObjDB.SetInParameter(ObjCMD, "@para_year", DbType.String, year);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            DataTable TableName = new DataTable();
            DataColumn media_id = new DataColumn("pins");
            DataColumn media_id2 = new DataColumn("pinsDisplay");

            TableName.Columns.Add(media_id);
            TableName.Columns.Add(media_id2);

            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                string pinsConcated = "";
                string pinsConcatedDisplay = "";

                DataRow dr = TableName.NewRow();
                if (ds.Tables[0].Rows[i]["numeric_pin"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["numeric_pin"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin"].ToString() != "")
                {
                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin1"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin1"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin1"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin2"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin2"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin2"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin3"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin3"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin3"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin4"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin4"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin4"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin5"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin5"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin5"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin6"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin6"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin6"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin7"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin7"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin7"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin8"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin8"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin8"].ToString();
                }

                pinsConcated = pinsConcated.TrimStart('/');
                pinsConcatedDisplay = pinsConcatedDisplay.TrimStart('/');

                dr["pins"] = pinsConcated;
                dr["pinsDisplay"] = pinsConcatedDisplay;

                TableName.Rows.Add(dr);
            }

            ddl.DataSource = TableName;
            ddl.DataValueField = TableName.Columns[0].ColumnName;
            ddl.DataTextField = TableName.Columns[1].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }

        public void FillPinDropDownLandTypeNew(string DataBasename, string schemaname, ref DropDownList ddl, string tablename, string ccode, int landType, string year)
        {
            // Same parameters and shaping as FillPinDropDownLandType; only the procedure differs,
            // sp_fillpindropdown_land_type_new, so which rows appear is decided there.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_fillpindropdown_land_type_new", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_table_name", DbType.String, tablename);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_land_type", DbType.Int32, landType);
            ObjDB.SetInParameter(ObjCMD, "@para_year", DbType.String, year);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            DataTable TableName = new DataTable();
            DataColumn media_id = new DataColumn("pins");
            DataColumn media_id2 = new DataColumn("pinsDisplay");

            TableName.Columns.Add(media_id);
            TableName.Columns.Add(media_id2);

            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                string pinsConcated = "";
                string pinsConcatedDisplay = "";

                DataRow dr = TableName.NewRow();
                if (ds.Tables[0].Rows[i]["numeric_pin"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["numeric_pin"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin"].ToString() != "")
                {
                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin1"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin1"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin1"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin2"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin2"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin2"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin3"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin3"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin3"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin4"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin4"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin4"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin5"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin5"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin5"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin6"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin6"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin6"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin7"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin7"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin7"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin8"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin8"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin8"].ToString();
                }

                pinsConcated = pinsConcated.TrimStart('/');
                pinsConcatedDisplay = pinsConcatedDisplay.TrimStart('/');

                dr["pins"] = pinsConcated;
                dr["pinsDisplay"] = pinsConcatedDisplay;

                TableName.Rows.Add(dr);
            }

            ddl.DataSource = TableName;
            ddl.DataValueField = TableName.Columns[0].ColumnName;
            ddl.DataTextField = TableName.Columns[1].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }
        /// <summary>
        /// Dropdown pins filled for form2
        /// </summary>
        /// <param name="DataBasename"></param>
        /// <param name="schemaname"></param>
        /// <param name="ddl"></param>
        /// <param name="tablename"></param>
        /// <param name="ccode"></param>
        /// <param name="isGavthan"></param>
        public void FillPinDropDownForm2(string DataBasename, string schemaname, ref DropDownList ddl, string tablename, string ccode, bool isGavthan, string year)
        {
            // Sends isGavthan as the Boolean @para_gavthan with the table, ccode and year to
            // sp_fillpindropdown_form2. The rows are shaped into pins and pinsDisplay as in the
            // other fillers.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_fillpindropdown_form2", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_table_name", DbType.String, tablename);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_gavthan", DbType.Boolean, isGavthan);
            ObjDB.SetInParameter(ObjCMD, "@para_year", DbType.String, year);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            DataTable TableName = new DataTable();
            DataColumn media_id = new DataColumn("pins");
            DataColumn media_id2 = new DataColumn("pinsDisplay");

            TableName.Columns.Add(media_id);
            TableName.Columns.Add(media_id2);

            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                string pinsConcated = "";
                string pinsConcatedDisplay = "";

                DataRow dr = TableName.NewRow();
                if (ds.Tables[0].Rows[i]["numeric_pin"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["numeric_pin"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin"].ToString() != "")
                {
                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin1"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin1"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin1"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin2"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin2"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin2"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin3"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin3"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin3"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin4"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin4"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin4"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin5"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin5"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin5"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin6"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin6"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin6"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin7"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin7"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin7"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin8"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin8"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin8"].ToString();
                }

                pinsConcated = pinsConcated.TrimStart('/');
                pinsConcatedDisplay = pinsConcatedDisplay.TrimStart('/');

                dr["pins"] = pinsConcated;
                dr["pinsDisplay"] = pinsConcatedDisplay;

                TableName.Rows.Add(dr);
            }
            ddl.DataSource = TableName;
            ddl.DataValueField = TableName.Columns[0].ColumnName;
            ddl.DataTextField = TableName.Columns[1].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }
        /// <summary>
        /// FillPinDropDown_gavthan.
        /// </summary>
        /// <param name="DataBasename"></param>
        /// <param name="schemaname"></param>
        /// <param name="ddl"></param>
        /// <param name="ccode"></param>
        public void FillPinDropDown_gavthan(string DataBasename, string schemaname, ref DropDownList ddl, string ccode)
        {
            // Fills from sp_fillpindropdown_gavthan and, besides the pin parts, appends
            // internal_no to both strings, so the result must also carry an internal_no column.
            // Two fixed items are inserted at the top instead of one.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_fillpindropdown_gavthan", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            DataTable TableName = new DataTable();
            DataColumn media_id = new DataColumn("pins");
            DataColumn media_id2 = new DataColumn("pinsDisplay");

            TableName.Columns.Add(media_id);
            TableName.Columns.Add(media_id2);

            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                string pinsConcated = "";
                string pinsConcatedDisplay = "";

                DataRow dr = TableName.NewRow();
                if (ds.Tables[0].Rows[i]["numeric_pin"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["numeric_pin"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin"].ToString() != "")
                {
                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin1"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin1"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin1"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin2"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin2"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin2"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin3"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin3"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin3"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin4"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin4"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin4"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin5"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin5"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin5"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin6"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin6"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin6"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin7"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin7"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin7"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin8"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin8"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin8"].ToString();
                }
                // internal_no is appended only when it is neither "0" nor empty. Convert.ToString
                // turns DBNull into an empty string, so a NULL falls to the inner test.
                // numeric_pin 12, pin 3 and internal_no 7 give value 12/3/7 and text 3/7; with
                // internal_no 0 they give 12/3 and 3.
                if (Convert.ToString(ds.Tables[0].Rows[i]["internal_no"]) != "0")
                {
                    // Second test for an empty internal_no; it also catches the DBNull case, since
                    // ToString on DBNull yields an empty string.
                    if (ds.Tables[0].Rows[i]["internal_no"].ToString() != "")
                    {

                        pinsConcated += "/" + ds.Tables[0].Rows[i]["internal_no"].ToString();
                        pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["internal_no"].ToString();
                    }
                }

                pinsConcated = pinsConcated.TrimStart('/');
                pinsConcatedDisplay = pinsConcatedDisplay.TrimStart('/');

                dr["pins"] = pinsConcated;
                dr["pinsDisplay"] = pinsConcatedDisplay;

                TableName.Rows.Add(dr);
            }

            ddl.DataSource = TableName;
            ddl.DataValueField = TableName.Columns[0].ColumnName;
            ddl.DataTextField = TableName.Columns[1].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
            // A second fixed item goes in at index 1, after the one at index 0, so bound rows
            // start at list index 2, which is row index plus two.
            ddl.Items.Insert(1, "गावठाणापैकी");
        }
        /// <summary>
        /// FillPinDropDown_gavthan_update.
        /// </summary>
        /// <param name="DataBasename"></param>
        /// <param name="schemaname"></param>
        /// <param name="ddl"></param>
        /// <param name="tablename"></param>
        /// <param name="ccode"></param>
        /// <param name="isGavthan"></param>
        /// <param name="year"></param>
        public void FillPinDropDown_gavthan_update(string DataBasename, string schemaname, ref DropDownList ddl, string tablename, string ccode, bool isGavthan, string year)
        {
            // Calls the same sp_fillpindropdown_form2 as FillPinDropDownForm2 but also appends
            // internal_no as in FillPinDropDown_gavthan, so that procedure's result must carry an
            // internal_no column. Only the single fixed item is inserted.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_fillpindropdown_form2", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_table_name", DbType.String, tablename);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_gavthan", DbType.Boolean, isGavthan);
            ObjDB.SetInParameter(ObjCMD, "@para_year", DbType.String, year);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            DataTable TableName = new DataTable();
            DataColumn media_id = new DataColumn("pins");
            DataColumn media_id2 = new DataColumn("pinsDisplay");

            TableName.Columns.Add(media_id);
            TableName.Columns.Add(media_id2);

            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                string pinsConcated = "";
                string pinsConcatedDisplay = "";

                DataRow dr = TableName.NewRow();
                if (ds.Tables[0].Rows[i]["numeric_pin"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["numeric_pin"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin"].ToString() != "")
                {
                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin1"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin1"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin1"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin2"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin2"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin2"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin3"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin3"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin3"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin4"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin4"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin4"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin5"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin5"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin5"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin6"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin6"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin6"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin7"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin7"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin7"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin8"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin8"].ToString();
                    pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["pin8"].ToString();
                }
                // Same rule as in FillPinDropDown_gavthan: 0, NULL or empty internal_no adds
                // nothing, and any other value is appended as the last part of both strings.
                if (Convert.ToString(ds.Tables[0].Rows[i]["internal_no"]) != "0")
                {
                    if (ds.Tables[0].Rows[i]["internal_no"].ToString() != "")
                    {

                        pinsConcated += "/" + ds.Tables[0].Rows[i]["internal_no"].ToString();
                        pinsConcatedDisplay += "/" + ds.Tables[0].Rows[i]["internal_no"].ToString();
                    }
                }

                pinsConcated = pinsConcated.TrimStart('/');
                pinsConcatedDisplay = pinsConcatedDisplay.TrimStart('/');

                dr["pins"] = pinsConcated;
                dr["pinsDisplay"] = pinsConcatedDisplay;

                TableName.Rows.Add(dr);
            }
            ddl.DataSource = TableName;
            ddl.DataValueField = TableName.Columns[0].ColumnName;
            ddl.DataTextField = TableName.Columns[1].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }

        /// <summary>
        /// whose form No=6 (FillPin)
        /// </summary>
        /// <param name="schemaname"></param>
        /// <param name="ddl"></param>
        /// <param name="ccode"></param>
        public void FillMutationDropDown_6(string DataBasename, string schemaname, ref DropDownList ddl, string ccode)
        {
            // Lists mutation numbers from sp_fillmutno_6 for the schema and ccode. Column 0 serves
            // as both value and text, so each item shows exactly the value the page will read
            // back.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_fillmutno_6", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            // Binds the DefaultView of the first table. Any further columns from the procedure are
            // ignored, and an empty result leaves only the fixed item.
            ddl.DataSource = ds.Tables[0].DefaultView;
            ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }

        public void FillMutationDropDown(string DataBasename, string schemaname, ref DropDownList ddl, string tablename, string ccode, bool notIn, string year)
        {
            // Same single-column binding as FillMutationDropDown_6, with table name, ccode, the
            // Boolean notIn and year sent to sp_fillmutno, so one procedure serves several tables.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_fillmutno", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_table_name", DbType.String, tablename);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_not_in", DbType.Boolean, notIn);
            ObjDB.SetInParameter(ObjCMD, "@para_year", DbType.String, year);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            ddl.DataSource = ds.Tables[0].DefaultView;
            ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }

        public void FillMutationDropDown6B(string DataBasename, string schemaname, ref DropDownList ddl, string ccode, bool notIn, string year)
        {
            // Like FillMutationDropDown without a table name; sp_fillmutno6b receives schema,
            // ccode, notIn and year, and column 0 becomes both value and text.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_fillmutno6b", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_not_in", DbType.Boolean, notIn);
            ObjDB.SetInParameter(ObjCMD, "@para_year", DbType.String, year);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            ddl.DataSource = ds.Tables[0].DefaultView;
            ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }
        public void FillMutationDropDownType(string DataBasename, string schemaname, ref DropDownList ddl, string tablename, string ccode, bool notIn, int mutType, string year)
        {
            // Adds the mutation type as Int32 to the FillMutationDropDown parameters, sent to
            // sp_fillmutno_type. Binding is the same single-column scheme.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_fillmutno_type", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_table_name", DbType.String, tablename);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_not_in", DbType.Boolean, notIn);
            ObjDB.SetInParameter(ObjCMD, "@para_mut_type", DbType.Int32, mutType);
            ObjDB.SetInParameter(ObjCMD, "@para_year", DbType.String, year);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            ddl.DataSource = ds.Tables[0].DefaultView;
            ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }
        public void FillDeathPersonsDropDown(string DataBasename, string schemaname, ref DropDownList ddl, string tablename, string ccode, int mutNo, string operation)
        {
            // Sends table, ccode, mutation number as Int32 and an operation string to
            // sp_filldeathpersonsddl. The operation text is passed through verbatim, so it must be
            // a value that procedure expects.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_filldeathpersonsddl", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_table_name", DbType.String, tablename);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_mut_no", DbType.Int32, mutNo);
            ObjDB.SetInParameter(ObjCMD, "@para_operation", DbType.String, operation);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            ddl.DataSource = ds.Tables[0].DefaultView;
            ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }

        public void FillMutationDropDown6D(string DataBasename, string schemaname, ref DropDownList ddl, string tablename, string ccode, bool notIn, string year)
        {
            // Same parameters as FillMutationDropDown, sent to sp_fillmutno6d; the first result
            // column is used for both value and text.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_fillmutno6d", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_table_name", DbType.String, tablename);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_not_in", DbType.Boolean, notIn);
            ObjDB.SetInParameter(ObjCMD, "@para_year", DbType.String, year);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            ddl.DataSource = ds.Tables[0].DefaultView;
            ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }
        /// <summary>
        /// For 8C
        /// </summary>
        /// <param name="DataBasename"></param>
        /// <param name="schemaname"></param>
        /// <param name="ddl"></param>
        /// <param name="tablename"></param>
        /// <param name="ccode"></param>
        /// <param name="year"></param>
        public void FillDocumentNumbers(string DataBasename, string schemaname, ref DropDownList ddl, string tablename, string ccode, string year)
        {
            // Lists document numbers from sp_fill_document_no for the table, ccode and year. Each
            // item's text equals its value, both from column 0.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_fill_document_no", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_table_name", DbType.String, tablename);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_year", DbType.String, year);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            ddl.DataSource = ds.Tables[0].DefaultView;
            ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }

        public void FillHomeNumbers(string DataBasename, string schemaname, ref DropDownList ddl, string ccode, string year)
        {
            // Lists home numbers from sp_fill_home_no for ccode and year, with column 0 as both
            // value and text.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_fill_home_no", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_year", DbType.String, year);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            ddl.DataSource = ds.Tables[0].DefaultView;
            ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }

        public void FillYear(string DataBasename, string schemaname, ref DropDownList ddl, string ccode, string year)
        {
            // Lists years from sp_fill_year_14 for ccode, sending the year argument as text.
            // Column 0 is both value and text.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_fill_year_14", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_year", DbType.String, year);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            ddl.DataSource = ds.Tables[0].DefaultView;
            ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }

        public void FillForm14IDs(string DataBasename, string schemaname, ref DropDownList ddl, string ccode, int w_year, string year)
        {
            // Sends w_year as Int32 and year as text to sp_fill_id_14, so the same year may need
            // to be supplied in two forms. Column 0 becomes both value and text.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_fill_id_14", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_w_year", DbType.Int32, w_year);
            ObjDB.SetInParameter(ObjCMD, "@para_year", DbType.String, year);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            ddl.DataSource = ds.Tables[0].DefaultView;
            ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }

        public void FillForm17Numbers(string DataBasename, string schemaname, ref DropDownList ddl, string ccode, string year)
        {
            // Lists numbers from sp_fill_form17_numbers for ccode and year, bound with column 0 as
            // value and text.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_fill_form17_numbers", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_year", DbType.String, year);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            ddl.DataSource = ds.Tables[0].DefaultView;
            ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }

        public void FillItemNumbers(string DataBasename, string schemaname, ref DropDownList ddl, string ccode, string year)
        {
            // Lists item numbers from sp_fill_item_no for ccode and year. The single-column
            // binding means SelectedValue equals the displayed number.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_fill_item_no", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_year", DbType.String, year);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            ddl.DataSource = ds.Tables[0].DefaultView;
            ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }

        public void FillStoreTicketDates(string DataBasename, string schemaname, ref DropDownList ddl, string ccode, string year)
        {
            // Binds the dates from sp_fill_store_ticket_date as returned. Value and text both come
            // from column 0, so their text form is whatever the DataView gives for that column.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_fill_store_ticket_date", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_year", DbType.String, year);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            ddl.DataSource = ds.Tables[0].DefaultView;
            ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }

        public void FillDates(string DataBasename, string schemaname, ref DropDownList ddl, string ccode, string year, string mandalNo)
        {
            // Adds the mandal number as text to ccode and year for sp_fill_date_21; the dates are
            // bound with column 0 as both value and text.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_fill_date_21", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_year", DbType.String, year);
            ObjDB.SetInParameter(ObjCMD, "@para_mandal_no", DbType.String, mandalNo);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            ddl.DataSource = ds.Tables[0].DefaultView;
            ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }

        /// <summary>
        /// Fill Remarks
        /// </summary>
        /// <param name="schemaname"></param>
        /// <param name="ddl"></param>
        public void FillRemarks(string DataBasename, string schemaname, ref DropDownList ddl, string form_no)
        {
            // Lists remarks from sp_fill_remark for a form number sent as text. The remark text
            // itself is both value and text of each item.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_fill_remark", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_form_no", DbType.String, form_no);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            ddl.DataSource = ds.Tables[0].DefaultView;
            ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }
        public void FillTrespassingLandUsage(string DataBasename, string schemaname, ref DropDownList ddl)
        {
            // Unlike the mutation lists, this binds column 0 as value and column 1 as text, so the
            // result needs at least two columns; one column makes Columns[1] throw.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_fill_trespassing_land_usage", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            ddl.DataSource = ds.Tables[0].DefaultView;
            ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = ds.Tables[0].Columns[1].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }
        public void FillWaterSupplySource(string DataBasename, string schemaname, ref DropDownList ddl)
        {
            // Code-and-name binding from sp_fill_water_supply_source: column 0 is the value and
            // column 1 the text.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_fill_water_supply_source", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            ddl.DataSource = ds.Tables[0].DefaultView;
            ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = ds.Tables[0].Columns[1].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }

        /// <summary>
        /// 7A,7B.
        /// </summary>
        /// <param name="DataBasename"></param>
        /// <param name="schemaname"></param>
        /// <param name="ddl"></param>
        public void FillWaterUsePurpose(string DataBasename, string schemaname, ref DropDownList ddl)
        {
            // Same code-and-name binding from sp_fill_water_use: column 0 as value, column 1 as
            // text.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_fill_water_use", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            ddl.DataSource = ds.Tables[0].DefaultView;
            ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = ds.Tables[0].Columns[1].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }

        /// <summary>
        /// 6
        /// </summary>
        /// <param name="DataBasename"></param>
        /// <param name="schemaname"></param>
        /// <param name="ddl"></param>
        /// <param name="ccode"></param>
        public void FillGrampanchayat(string DataBasename, string schemaname, ref DropDownList ddl, string ccode)
        {
            // Lists gram panchayats for ccode from sp_fill_grampanchayat, with column 0 as value
            // and column 1 as text.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_fill_grampanchayat", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            ddl.DataSource = ds.Tables[0].DefaultView;
            ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = ds.Tables[0].Columns[1].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }
        public DataTable FillPinDropDown_AndReturnTenureCodes(string DataBasename, string schemaname, ref DropDownList ddl, string tablename, string ccode, int tenureCode)
        {
            // Fills the list and also returns the shaped table so the page can read tenure codes
            // for the chosen pin. Rows come from sp_fillpindropdown_1b_new for the table, ccode
            // and tenure code, and each must carry tenure_code, tenure_sub_code and
            // tenure_sub_code1 besides the pin parts.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_fillpindropdown_1b_new", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_table_name", DbType.String, tablename);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_tenure_code", DbType.Int32, tenureCode);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            // Five columns in this order: pins, the three tenure codes and pins2. Binding below
            // refers to them by position 0 and 4, so this order must not change.
            DataTable TableName = new DataTable();
            DataColumn media_id = new DataColumn("pins");
            DataColumn temp_id = new DataColumn("tenure_code");
            DataColumn temp_id2 = new DataColumn("tenure_sub_code");
            DataColumn temp_id3 = new DataColumn("tenure_sub_code1");
            DataColumn media_id2 = new DataColumn("pins2");

            TableName.Columns.Add(media_id);
            TableName.Columns.Add(temp_id);
            TableName.Columns.Add(temp_id2);
            TableName.Columns.Add(temp_id3);
            TableName.Columns.Add(media_id2);

            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                string pinsConcated = "";
                string pinsConcated2 = "";

                DataRow dr = TableName.NewRow();
                // First pass: numeric_pin and then the pin parts, each behind a slash, form pins.
                if (ds.Tables[0].Rows[i]["numeric_pin"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["numeric_pin"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin"].ToString() != "")
                {
                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin1"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin1"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin2"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin2"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin3"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin3"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin4"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin4"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin5"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin5"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin6"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin6"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin7"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin7"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin8"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin8"].ToString();
                }
                // numeric_pin 12, pin 3 and pin1 A give /12/3/A, trimmed to 12/3/A.
                pinsConcated = pinsConcated.TrimStart('/');

                dr["pins"] = pinsConcated;

                // Second pass over the same row without numeric_pin builds pins2, the text shown
                // in the list; the same row gives 3/A.
                if (ds.Tables[0].Rows[i]["pin"].ToString() != "")
                {

                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin"].ToString();

                }
                if (ds.Tables[0].Rows[i]["pin1"].ToString() != "")
                {

                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin1"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin2"].ToString() != "")
                {

                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin2"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin3"].ToString() != "")
                {

                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin3"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin4"].ToString() != "")
                {

                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin4"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin5"].ToString() != "")
                {

                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin5"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin6"].ToString() != "")
                {

                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin6"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin7"].ToString() != "")
                {

                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin7"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin8"].ToString() != "")
                {

                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin8"].ToString();
                }
                pinsConcated2 = pinsConcated2.TrimStart('/');

                dr["pins2"] = pinsConcated2;

                // Tenure codes are copied as text through ToString, so a DBNull code becomes an
                // empty string in the returned table.
                dr["tenure_code"] = ds.Tables[0].Rows[i]["tenure_code"].ToString();
                dr["tenure_sub_code"] = ds.Tables[0].Rows[i]["tenure_sub_code"].ToString();
                dr["tenure_sub_code1"] = ds.Tables[0].Rows[i]["tenure_sub_code1"].ToString();

                TableName.Rows.Add(dr);
            }
            // Value from column 0, pins, and text from column 4, pins2. A two-column result from
            // the procedure is not enough, because the tenure columns are read by name above.
            ddl.DataSource = TableName;
            ddl.DataValueField = TableName.Columns[0].ColumnName;
            ddl.DataTextField = TableName.Columns[4].ColumnName;
            ddl.DataBind();
            // After this insert, list index i corresponds to row i - 1 of the returned table; a
            // page looking up tenure codes by SelectedIndex must subtract one.
            ddl.Items.Insert(0, "--निवडा--");

            // Returns the table built here, not the procedure's DataSet, so its columns are all
            // text.
            return TableName;
        }

        public DataTable FillPinDropDown_AndReturnTenureCodes_ForUpdate(string DataBasename, string schemaname, ref DropDownList ddl, string tablename, string ccode, string year)
        {
            // Same five-column shaping, binding and index offset as
            // FillPinDropDown_AndReturnTenureCodes, but sp_fillpindropdown_1b_update receives year
            // instead of a tenure code.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_fillpindropdown_1b_update", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_table_name", DbType.String, tablename);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_year", DbType.String, year);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            DataTable TableName = new DataTable();
            DataColumn media_id = new DataColumn("pins");
            DataColumn temp_id = new DataColumn("tenure_code");
            DataColumn temp_id2 = new DataColumn("tenure_sub_code");
            DataColumn temp_id3 = new DataColumn("tenure_sub_code1");
            DataColumn media_id2 = new DataColumn("pins2");

            TableName.Columns.Add(media_id);
            TableName.Columns.Add(temp_id);
            TableName.Columns.Add(temp_id2);
            TableName.Columns.Add(temp_id3);
            TableName.Columns.Add(media_id2);

            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                string pinsConcated = "";
                string pinsConcated2 = "";

                DataRow dr = TableName.NewRow();
                if (ds.Tables[0].Rows[i]["numeric_pin"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["numeric_pin"].ToString();

                }
                if (ds.Tables[0].Rows[i]["pin"].ToString() != "")
                {
                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin1"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin1"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin2"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin2"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin3"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin3"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin4"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin4"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin5"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin5"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin6"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin6"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin7"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin7"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin8"].ToString() != "")
                {

                    pinsConcated += "/" + ds.Tables[0].Rows[i]["pin8"].ToString();
                }
                pinsConcated = pinsConcated.TrimStart('/');

                dr["pins"] = pinsConcated;

                if (ds.Tables[0].Rows[i]["pin"].ToString() != "")
                {

                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin"].ToString();

                }
                if (ds.Tables[0].Rows[i]["pin1"].ToString() != "")
                {

                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin1"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin2"].ToString() != "")
                {

                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin2"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin3"].ToString() != "")
                {

                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin3"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin4"].ToString() != "")
                {

                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin4"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin5"].ToString() != "")
                {

                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin5"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin6"].ToString() != "")
                {

                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin6"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin7"].ToString() != "")
                {

                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin7"].ToString();
                }
                if (ds.Tables[0].Rows[i]["pin8"].ToString() != "")
                {

                    pinsConcated2 += "/" + ds.Tables[0].Rows[i]["pin8"].ToString();
                }
                pinsConcated2 = pinsConcated2.TrimStart('/');

                dr["pins2"] = pinsConcated2;

                dr["tenure_code"] = ds.Tables[0].Rows[i]["tenure_code"].ToString();
                dr["tenure_sub_code"] = ds.Tables[0].Rows[i]["tenure_sub_code"].ToString();
                dr["tenure_sub_code1"] = ds.Tables[0].Rows[i]["tenure_sub_code1"].ToString();

                TableName.Rows.Add(dr);
            }
            ddl.DataSource = TableName;
            ddl.DataValueField = TableName.Columns[0].ColumnName;
            ddl.DataTextField = TableName.Columns[4].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");

            return TableName;
        }
        /// <summary>
        /// Display All Land Types
        /// </summary>
        /// <param name="schemaname"></param>
        /// <param name="rBtnLst"></param>
        /// <returns></returns>
        public string fillRadioButtonList(string DataBasename, string schemaname, ref RadioButtonList rBtnLst)
        {
            // Binds land types from sp_getlandtypes into a RadioButtonList by column name and
            // reports an empty result through the returned string rather than an exception.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_getlandtypes", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            rBtnLst.DataSource = ds.Tables[0];
            // Columns["land_type_code"] is null when the result lacks that column, so .ColumnName
            // then throws NullReferenceException; both named columns must be present.
            rBtnLst.DataValueField = ds.Tables[0].Columns["land_type_code"].ColumnName;
            rBtnLst.DataTextField = ds.Tables[0].Columns["land_type_name"].ColumnName;
            rBtnLst.DataBind();

            // Zero rows returns the fixed message after binding, leaving the list empty. Any rows
            // return an empty string, so callers test for "" to know the list has choices.
            if (ds.Tables[0].Rows.Count == 0)
            {
                return "All Types are already inserted for this Pin";
            }
            else
                return "";
        }
        /// <summary>
        /// land types for pin.
        /// </summary>
        /// <param name="DataBasename"></param>
        /// <param name="schemaname"></param>
        /// <param name="rBtnLst"></param>
        /// <param name="numeric_pin"></param>
        /// <param name="pin"></param>
        /// <param name="pin1"></param>
        /// <param name="pin2"></param>
        /// <param name="pin3"></param>
        /// <param name="pin4"></param>
        /// <param name="pin5"></param>
        /// <param name="pin6"></param>
        /// <param name="pin7"></param>
        /// <param name="pin8"></param>
        /// <param name="internalNo"></param>
        /// <returns></returns>
        public string FillLandTypeRadioButtonList(string DataBasename, string schemaname, ref RadioButtonList rBtnLst, string ccode, int numeric_pin, string pin, string pin1, string pin2, string pin3, string pin4, string pin5, string pin6, string pin7, string pin8, int internalNo, string year)
        {
            // Same binding and message as fillRadioButtonList, but sp_getlandtypes1 receives the
            // full pin key, the internal number as Int32 and year, so the types listed depend on
            // that one pin.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_getlandtypes1", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_numeric_pin", DbType.Int32, numeric_pin);
            ObjDB.SetInParameter(ObjCMD, "@para_pin", DbType.String, pin);
            ObjDB.SetInParameter(ObjCMD, "@para_pin1", DbType.String, pin1);
            ObjDB.SetInParameter(ObjCMD, "@para_pin2", DbType.String, pin2);
            ObjDB.SetInParameter(ObjCMD, "@para_pin3", DbType.String, pin3);
            ObjDB.SetInParameter(ObjCMD, "@para_pin4", DbType.String, pin4);
            ObjDB.SetInParameter(ObjCMD, "@para_pin5", DbType.String, pin5);
            ObjDB.SetInParameter(ObjCMD, "@para_pin6", DbType.String, pin6);
            ObjDB.SetInParameter(ObjCMD, "@para_pin7", DbType.String, pin7);
            ObjDB.SetInParameter(ObjCMD, "@para_pin8", DbType.String, pin8);
            ObjDB.SetInParameter(ObjCMD, "@para_internal_no", DbType.Int32, internalNo);
            ObjDB.SetInParameter(ObjCMD, "@para_year", DbType.String, year);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            rBtnLst.DataSource = ds.Tables[0];
            rBtnLst.DataValueField = ds.Tables[0].Columns["land_type_code"].ColumnName;
            rBtnLst.DataTextField = ds.Tables[0].Columns["land_type_name"].ColumnName;
            rBtnLst.DataBind();

            if (ds.Tables[0].Rows.Count == 0)
            {
                return "All Types are already inserted for this Pin";
            }
            else
                return "";
        }
        /// <summary>
        /// get Aarea.
        /// </summary>
        /// <param name="DataBasename"></param>
        /// <param name="schemaname"></param>
        /// <param name="ccode"></param>
        /// <param name="numeric_pin"></param>
        /// <param name="pin"></param>
        /// <param name="pin1"></param>
        /// <param name="pin2"></param>
        /// <param name="pin3"></param>
        /// <param name="pin4"></param>
        /// <param name="pin5"></param>
        /// <param name="pin6"></param>
        /// <param name="pin7"></param>
        /// <param name="pin8"></param>
        /// <returns></returns>
        public DataSet getArea(string DataBasename, string schemaname, string ccode, int numeric_pin, string pin, string pin1, string pin2, string pin3, string pin4, string pin5, string pin6, string pin7, string pin8)
        {
            // Sends schema, ccode and the pin key, numeric_pin as Int32 and pin to pin8 as
            // strings, to sp_get_area, and returns the DataSet untouched.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_get_area", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_numeric_pin", DbType.Int32, numeric_pin);
            ObjDB.SetInParameter(ObjCMD, "@para_pin", DbType.String, pin);
            ObjDB.SetInParameter(ObjCMD, "@para_pin1", DbType.String, pin1);
            ObjDB.SetInParameter(ObjCMD, "@para_pin2", DbType.String, pin2);
            ObjDB.SetInParameter(ObjCMD, "@para_pin3", DbType.String, pin3);
            ObjDB.SetInParameter(ObjCMD, "@para_pin4", DbType.String, pin4);
            ObjDB.SetInParameter(ObjCMD, "@para_pin5", DbType.String, pin5);
            ObjDB.SetInParameter(ObjCMD, "@para_pin6", DbType.String, pin6);
            ObjDB.SetInParameter(ObjCMD, "@para_pin7", DbType.String, pin7);
            ObjDB.SetInParameter(ObjCMD, "@para_pin8", DbType.String, pin8);

            DataSet ds = ObjDB.FillDataset(ObjCMD);

            return ds;
        }
        /// <summary>
        /// Total Area for form10CD
        /// </summary>
        /// <param name="schemaname"></param>
        /// <param name="ccode"></param>
        /// <param name="numeric_pin"></param>
        /// <param name="pin"></param>
        /// <param name="pin1"></param>
        /// <param name="pin2"></param>
        /// <param name="pin3"></param>
        /// <param name="pin4"></param>
        /// <param name="pin5"></param>
        /// <param name="pin6"></param>
        /// <param name="pin7"></param>
        /// <param name="pin8"></param>
        /// <returns></returns>
        public double getTotalArea(string DataBasename, string schemaname, string ccode, int numeric_pin, string pin, string pin1, string pin2, string pin3, string pin4, string pin5, string pin6, string pin7, string pin8)
        {
            // Same pin-key parameters as getArea, but the procedure's single value is read as a
            // double.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_get_total_area", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_numeric_pin", DbType.Int32, numeric_pin);
            ObjDB.SetInParameter(ObjCMD, "@para_pin", DbType.String, pin);
            ObjDB.SetInParameter(ObjCMD, "@para_pin1", DbType.String, pin1);
            ObjDB.SetInParameter(ObjCMD, "@para_pin2", DbType.String, pin2);
            ObjDB.SetInParameter(ObjCMD, "@para_pin3", DbType.String, pin3);
            ObjDB.SetInParameter(ObjCMD, "@para_pin4", DbType.String, pin4);
            ObjDB.SetInParameter(ObjCMD, "@para_pin5", DbType.String, pin5);
            ObjDB.SetInParameter(ObjCMD, "@para_pin6", DbType.String, pin6);
            ObjDB.SetInParameter(ObjCMD, "@para_pin7", DbType.String, pin7);
            ObjDB.SetInParameter(ObjCMD, "@para_pin8", DbType.String, pin8);

            // ExecuteScalardouble yields the double directly; how a NULL or absent total becomes a
            // number is decided in DataBaseHandler.
            return ObjDB.ExecuteScalardouble(ObjCMD);
        }
        /// <summary>
        /// get Area;used in form 1d
        /// </summary>
        /// <param name="DataBasename"></param>
        /// <param name="schemaname"></param>
        /// <param name="ccode"></param>
        /// <param name="numeric_pin"></param>
        /// <param name="pin"></param>
        /// <param name="pin1"></param>
        /// <param name="pin2"></param>
        /// <param name="pin3"></param>
        /// <param name="pin4"></param>
        /// <param name="pin5"></param>
        /// <param name="pin6"></param>
        /// <param name="pin7"></param>
        /// <param name="pin8"></param>
        /// <returns></returns>
        public DataSet getAreaForm1D(string DataBasename, string schemaname, string ccode, int numeric_pin, string pin, string pin1, string pin2, string pin3, string pin4, string pin5, string pin6, string pin7, string pin8)
        {
            // Same pin-key parameters as getArea, sent to sp_get_area_1d; the DataSet is returned
            // as the procedure built it.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_get_area_1d", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_numeric_pin", DbType.Int32, numeric_pin);
            ObjDB.SetInParameter(ObjCMD, "@para_pin", DbType.String, pin);
            ObjDB.SetInParameter(ObjCMD, "@para_pin1", DbType.String, pin1);
            ObjDB.SetInParameter(ObjCMD, "@para_pin2", DbType.String, pin2);
            ObjDB.SetInParameter(ObjCMD, "@para_pin3", DbType.String, pin3);
            ObjDB.SetInParameter(ObjCMD, "@para_pin4", DbType.String, pin4);
            ObjDB.SetInParameter(ObjCMD, "@para_pin5", DbType.String, pin5);
            ObjDB.SetInParameter(ObjCMD, "@para_pin6", DbType.String, pin6);
            ObjDB.SetInParameter(ObjCMD, "@para_pin7", DbType.String, pin7);
            ObjDB.SetInParameter(ObjCMD, "@para_pin8", DbType.String, pin8);

            DataSet ds = ObjDB.FillDataset(ObjCMD);
            return ds;
        }
        /// <summary>
        /// Get Area for Namuna 12
        /// </summary>
        /// <param name="DataBasename"></param>
        /// <param name="schemaname"></param>
        /// <param name="ccode"></param>
        /// <param name="numeric_pin"></param>
        /// <param name="pin"></param>
        /// <param name="pin1"></param>
        /// <param name="pin2"></param>
        /// <param name="pin3"></param>
        /// <param name="pin4"></param>
        /// <param name="pin5"></param>
        /// <param name="pin6"></param>
        /// <param name="pin7"></param>
        /// <param name="pin8"></param>
        /// <returns></returns>
        public DataSet getAreaForm2(string DataBasename, string schemaname, string ccode, int numeric_pin, string pin, string pin1, string pin2, string pin3, string pin4, string pin5, string pin6, string pin7, string pin8)
        {
            // Same pin-key parameters, sent to sp_get_area_2; the caller reads the area values
            // from the returned DataSet.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_get_area_2", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_numeric_pin", DbType.Int32, numeric_pin);
            ObjDB.SetInParameter(ObjCMD, "@para_pin", DbType.String, pin);
            ObjDB.SetInParameter(ObjCMD, "@para_pin1", DbType.String, pin1);
            ObjDB.SetInParameter(ObjCMD, "@para_pin2", DbType.String, pin2);
            ObjDB.SetInParameter(ObjCMD, "@para_pin3", DbType.String, pin3);
            ObjDB.SetInParameter(ObjCMD, "@para_pin4", DbType.String, pin4);
            ObjDB.SetInParameter(ObjCMD, "@para_pin5", DbType.String, pin5);
            ObjDB.SetInParameter(ObjCMD, "@para_pin6", DbType.String, pin6);
            ObjDB.SetInParameter(ObjCMD, "@para_pin7", DbType.String, pin7);
            ObjDB.SetInParameter(ObjCMD, "@para_pin8", DbType.String, pin8);

            DataSet ds = ObjDB.FillDataset(ObjCMD);
            return ds;
        }
        /// <summary>
        /// fill drop down for land use status;used for update purpose
        /// </summary>
        /// <param name="DataBasename"></param>
        /// <param name="schemaname"></param>
        /// <param name="ddl"></param>
        /// <param name="ccode"></param>
        /// <param name="numeric_pin"></param>
        /// <param name="pin"></param>
        /// <param name="pin1"></param>
        /// <param name="pin2"></param>
        /// <param name="pin3"></param>
        /// <param name="pin4"></param>
        /// <param name="pin5"></param>
        /// <param name="pin6"></param>
        /// <param name="pin7"></param>
        /// <param name="pin8"></param>
        public void FillLandUseWhileUpdate(string DataBasename, string schemaname, ref DropDownList ddl, string ccode, int numeric_pin, string pin, string pin1, string pin2, string pin3, string pin4, string pin5, string pin6, string pin7, string pin8)
        {
            // Fills the list from sp_fill_land_use_update for one pin key, binding the first table
            // itself rather than its DefaultView. Column 0 is the value and column 1 the text.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_fill_land_use_update", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_numeric_pin", DbType.Int32, numeric_pin);
            ObjDB.SetInParameter(ObjCMD, "@para_pin", DbType.String, pin);
            ObjDB.SetInParameter(ObjCMD, "@para_pin1", DbType.String, pin1);
            ObjDB.SetInParameter(ObjCMD, "@para_pin2", DbType.String, pin2);
            ObjDB.SetInParameter(ObjCMD, "@para_pin3", DbType.String, pin3);
            ObjDB.SetInParameter(ObjCMD, "@para_pin4", DbType.String, pin4);
            ObjDB.SetInParameter(ObjCMD, "@para_pin5", DbType.String, pin5);
            ObjDB.SetInParameter(ObjCMD, "@para_pin6", DbType.String, pin6);
            ObjDB.SetInParameter(ObjCMD, "@para_pin7", DbType.String, pin7);
            ObjDB.SetInParameter(ObjCMD, "@para_pin8", DbType.String, pin8);

            DataSet ds = ObjDB.FillDataset(ObjCMD);
            ddl.DataSource = ds.Tables[0];
            ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = ds.Tables[0].Columns[1].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }

        public void FillLandUseWhileUpdate_2(string DataBasename, string schemaname, ref DropDownList ddl, string ccode, int internalNo)
        {
            // Narrows the land-use list by internal number, sent as Int32 with ccode, instead of
            // by pin key. Binding is the same two-column scheme.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_fill_land_use_update2", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_internal_no", DbType.Int32, internalNo);

            DataSet ds = ObjDB.FillDataset(ObjCMD);
            ddl.DataSource = ds.Tables[0];
            ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = ds.Tables[0].Columns[1].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }

        /// <summary>
        ///  refernce number bhogvtdar nave  for gavthan abaheril ( 3 for gavthan atil)
        /// </summary>
        /// <param name="schemaname"></param>
        /// <param name="ccode"></param>
        /// <param name="numeric_pin"></param>
        /// <param name="pin"></param>
        /// <param name="pin1"></param>
        /// <param name="pin2"></param>
        /// <param name="pin3"></param>
        /// <param name="pin4"></param>
        /// <param name="pin5"></param>
        /// <param name="pin6"></param>
        /// <param name="pin7"></param>
        /// <param name="pin8"></param>
        /// <returns></returns>
        public DataSet getBhogvtdarName(string DataBasename, string schemaname, string ccode, int numeric_pin, string pin, string pin1, string pin2, string pin3, string pin4, string pin5, string pin6, string pin7, string pin8)
        {
            // getBhogvtdarName sends the full pin key to sp_get_bhogvatdar_name and returns the
            // DataSet for the caller to read names from.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_get_bhogvatdar_name", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_numeric_pin", DbType.Int32, numeric_pin);
            ObjDB.SetInParameter(ObjCMD, "@para_pin", DbType.String, pin);
            ObjDB.SetInParameter(ObjCMD, "@para_pin1", DbType.String, pin1);
            ObjDB.SetInParameter(ObjCMD, "@para_pin2", DbType.String, pin2);
            ObjDB.SetInParameter(ObjCMD, "@para_pin3", DbType.String, pin3);
            ObjDB.SetInParameter(ObjCMD, "@para_pin4", DbType.String, pin4);
            ObjDB.SetInParameter(ObjCMD, "@para_pin5", DbType.String, pin5);
            ObjDB.SetInParameter(ObjCMD, "@para_pin6", DbType.String, pin6);
            ObjDB.SetInParameter(ObjCMD, "@para_pin7", DbType.String, pin7);
            ObjDB.SetInParameter(ObjCMD, "@para_pin8", DbType.String, pin8);

            DataSet ds = ObjDB.FillDataset(ObjCMD);
            return ds;
        }
        /// <summary>
        /// get tenure code;into others only........tenure_code must be 8;that is others.
        /// 8 for gavthan abaheril
        /// </summary>
        /// <param name="schemaname"></param>
        /// <param name="ccode"></param>
        /// <param name="numeric_pin"></param>
        /// <param name="pin"></param>
        /// <param name="pin1"></param>
        /// <param name="pin2"></param>
        /// <param name="pin3"></param>
        /// <param name="pin4"></param>
        /// <param name="pin5"></param>
        /// <param name="pin6"></param>
        /// <param name="pin7"></param>
        /// <param name="pin8"></param>
        /// <returns></returns>
        public DataSet getTenureCode(string DataBasename, string schemaname, string ccode, int numeric_pin, string pin, string pin1, string pin2, string pin3, string pin4, string pin5, string pin6, string pin7, string pin8)
        {
            // Sends the pin key to sp_get_tenure_code and returns the DataSet unchanged; any
            // filtering by tenure value happens in the procedure.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_get_tenure_code", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_numeric_pin", DbType.Int32, numeric_pin);
            ObjDB.SetInParameter(ObjCMD, "@para_pin", DbType.String, pin);
            ObjDB.SetInParameter(ObjCMD, "@para_pin1", DbType.String, pin1);
            ObjDB.SetInParameter(ObjCMD, "@para_pin2", DbType.String, pin2);
            ObjDB.SetInParameter(ObjCMD, "@para_pin3", DbType.String, pin3);
            ObjDB.SetInParameter(ObjCMD, "@para_pin4", DbType.String, pin4);
            ObjDB.SetInParameter(ObjCMD, "@para_pin5", DbType.String, pin5);
            ObjDB.SetInParameter(ObjCMD, "@para_pin6", DbType.String, pin6);
            ObjDB.SetInParameter(ObjCMD, "@para_pin7", DbType.String, pin7);
            ObjDB.SetInParameter(ObjCMD, "@para_pin8", DbType.String, pin8);

            DataSet ds = ObjDB.FillDataset(ObjCMD);
            return ds;
        }
        public DataSet getTenureName(string DataBasename, string schemaname, int tenureSubCode1)
        {
            // Looks up a tenure name from a single Int32 code, tenureSubCode1, for the schema.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_get_tenure_name", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_tenure_sub_code1", DbType.Int32, tenureSubCode1);

            DataSet ds = ObjDB.FillDataset(ObjCMD);
            return ds;
        }

        public DataSet getDataSet(string DataBasename, string schemaname, string tablename, string ccode, int numeric_pin, string pin, string pin1, string pin2, string pin3, string pin4, string pin5, string pin6, string pin7, string pin8, string year)
        {
            // Sends table name, pin key and year to sp_getdataset, so the same call reads any
            // table the procedure accepts for one pin and year.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_getdataset", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_table_name", DbType.String, tablename);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_numeric_pin", DbType.Int32, numeric_pin);
            ObjDB.SetInParameter(ObjCMD, "@para_pin", DbType.String, pin);
            ObjDB.SetInParameter(ObjCMD, "@para_pin1", DbType.String, pin1);
            ObjDB.SetInParameter(ObjCMD, "@para_pin2", DbType.String, pin2);
            ObjDB.SetInParameter(ObjCMD, "@para_pin3", DbType.String, pin3);
            ObjDB.SetInParameter(ObjCMD, "@para_pin4", DbType.String, pin4);
            ObjDB.SetInParameter(ObjCMD, "@para_pin5", DbType.String, pin5);
            ObjDB.SetInParameter(ObjCMD, "@para_pin6", DbType.String, pin6);
            ObjDB.SetInParameter(ObjCMD, "@para_pin7", DbType.String, pin7);
            ObjDB.SetInParameter(ObjCMD, "@para_pin8", DbType.String, pin8);
            ObjDB.SetInParameter(ObjCMD, "@para_year", DbType.String, year);

            DataSet ds = ObjDB.FillDataset(ObjCMD);
            return ds;



        }
        /// <summary>
        /// Get Land type/classificationfor form  6A.
        /// </summary>
        /// <param name="DataBasename"></param>
        /// <param name="schemaname"></param>
        /// <param name="ccode"></param>
        /// <param name="numeric_pin"></param>
        /// <param name="pin"></param>
        /// <param name="pin1"></param>
        /// <param name="pin2"></param>
        /// <param name="pin3"></param>
        /// <param name="pin4"></param>
        /// <param name="pin5"></param>
        /// <param name="pin6"></param>
        /// <param name="pin7"></param>
        /// <param name="pin8"></param>
        /// <param name="year"></param>
        /// <returns></returns>
        public DataSet getDataSet1E(string DataBasename, string schemaname, string tablename, string ccode, int numeric_pin, string pin, string pin1, string pin2, string pin3, string pin4, string pin5, string pin6, string pin7, string pin8, string year)
        {
            // Same parameters as getDataSet, routed to sp_getdataset1E; the returned DataSet is
            // the procedure's result unchanged.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_getdataset1E", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_table_name", DbType.String, tablename);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_numeric_pin", DbType.Int32, numeric_pin);
            ObjDB.SetInParameter(ObjCMD, "@para_pin", DbType.String, pin);
            ObjDB.SetInParameter(ObjCMD, "@para_pin1", DbType.String, pin1);
            ObjDB.SetInParameter(ObjCMD, "@para_pin2", DbType.String, pin2);
            ObjDB.SetInParameter(ObjCMD, "@para_pin3", DbType.String, pin3);
            ObjDB.SetInParameter(ObjCMD, "@para_pin4", DbType.String, pin4);
            ObjDB.SetInParameter(ObjCMD, "@para_pin5", DbType.String, pin5);
            ObjDB.SetInParameter(ObjCMD, "@para_pin6", DbType.String, pin6);
            ObjDB.SetInParameter(ObjCMD, "@para_pin7", DbType.String, pin7);
            ObjDB.SetInParameter(ObjCMD, "@para_pin8", DbType.String, pin8);
            ObjDB.SetInParameter(ObjCMD, "@para_year", DbType.String, year);

            DataSet ds = ObjDB.FillDataset(ObjCMD);
            return ds;
        }
        public DataSet getDataSet_Gavthanabaheril(string DataBasename, string schemaname, string ccode, int numeric_pin, string pin, string pin1, string pin2, string pin3, string pin4, string pin5, string pin6, string pin7, string pin8, int landUsage, string year)
        {
            // Adds the land usage as Int32 to the pin key and year for
            // sp_getdataset_gavthanabaheril. No table name is sent.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_getdataset_gavthanabaheril", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_numeric_pin", DbType.Int32, numeric_pin);
            ObjDB.SetInParameter(ObjCMD, "@para_pin", DbType.String, pin);
            ObjDB.SetInParameter(ObjCMD, "@para_pin1", DbType.String, pin1);
            ObjDB.SetInParameter(ObjCMD, "@para_pin2", DbType.String, pin2);
            ObjDB.SetInParameter(ObjCMD, "@para_pin3", DbType.String, pin3);
            ObjDB.SetInParameter(ObjCMD, "@para_pin4", DbType.String, pin4);
            ObjDB.SetInParameter(ObjCMD, "@para_pin5", DbType.String, pin5);
            ObjDB.SetInParameter(ObjCMD, "@para_pin6", DbType.String, pin6);
            ObjDB.SetInParameter(ObjCMD, "@para_pin7", DbType.String, pin7);
            ObjDB.SetInParameter(ObjCMD, "@para_pin8", DbType.String, pin8);
            ObjDB.SetInParameter(ObjCMD, "@para_land_usage", DbType.Int32, landUsage);
            ObjDB.SetInParameter(ObjCMD, "@para_year", DbType.String, year);

            DataSet ds = ObjDB.FillDataset(ObjCMD);
            return ds;
        }
        public DataSet getDataSet_Gavthanatil(string DataBasename, string schemaname, string ccode, int numeric_pin, string pin, string pin1, string pin2, string pin3, string pin4, string pin5, string pin6, string pin7, string pin8, int landUsage, int internalNo, string year)
        {
            // Like getDataSet_Gavthanabaheril plus the internal number as Int32, sent to
            // sp_getdataset_gavthanatil.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_getdataset_gavthanatil", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_numeric_pin", DbType.Int32, numeric_pin);
            ObjDB.SetInParameter(ObjCMD, "@para_pin", DbType.String, pin);
            ObjDB.SetInParameter(ObjCMD, "@para_pin1", DbType.String, pin1);
            ObjDB.SetInParameter(ObjCMD, "@para_pin2", DbType.String, pin2);
            ObjDB.SetInParameter(ObjCMD, "@para_pin3", DbType.String, pin3);
            ObjDB.SetInParameter(ObjCMD, "@para_pin4", DbType.String, pin4);
            ObjDB.SetInParameter(ObjCMD, "@para_pin5", DbType.String, pin5);
            ObjDB.SetInParameter(ObjCMD, "@para_pin6", DbType.String, pin6);
            ObjDB.SetInParameter(ObjCMD, "@para_pin7", DbType.String, pin7);
            ObjDB.SetInParameter(ObjCMD, "@para_pin8", DbType.String, pin8);
            ObjDB.SetInParameter(ObjCMD, "@para_land_usage", DbType.Int32, landUsage);
            ObjDB.SetInParameter(ObjCMD, "@para_internal_no", DbType.Int32, internalNo);
            ObjDB.SetInParameter(ObjCMD, "@para_year", DbType.String, year);

            DataSet ds = ObjDB.FillDataset(ObjCMD);
            return ds;
        }
        /// <summary>
        /// Get Entry Details For Mutation Register(6A,6D,6C).
        /// </summary>
        /// <param name="DataBasename"></param>
        /// <param name="schemaname"></param>
        /// <param name="ccode"></param>
        /// <param name="alterationDetails"></param>
        /// <returns></returns>
        public DataSet getDataSet_6A(string DataBasename, string schemaname, string ccode, int alterationDetails, string year)
        {
            // The parameter is named @para_para_alteration_details with the prefix written twice;
            // the procedure must declare the same name for the Int32 value to bind.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_getdataset_6a", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_para_alteration_details", DbType.Int32, alterationDetails);
            ObjDB.SetInParameter(ObjCMD, "@para_year", DbType.String, year);

            DataSet ds = ObjDB.FillDataset(ObjCMD);
            return ds;
        }

        public DataSet getDataSet_6B(string DataBasename, string schemaname, string ccode, int refNamuna6, string year)
        {
            // Reads by a reference number, sent as Int32, together with ccode and year, and
            // returns the DataSet.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_getdataset_6b", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_reference_from_namuna6", DbType.Int32, refNamuna6);
            ObjDB.SetInParameter(ObjCMD, "@para_year", DbType.String, year);

            DataSet ds = ObjDB.FillDataset(ObjCMD);
            return ds;
        }

        public DataSet getDataSet_6C(string DataBasename, string schemaname, string ccode, int mutNo, string year)
        {
            // Reads by mutation number, sent as Int32, with ccode and year, through
            // sp_getdataset_6c.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_getdataset_6c", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_mut_no", DbType.Int32, mutNo);
            ObjDB.SetInParameter(ObjCMD, "@para_year", DbType.String, year);

            DataSet ds = ObjDB.FillDataset(ObjCMD);
            return ds;
        }

        public DataSet getDataSet_6D(string DataBasename, string schemaname, string ccode, int alteration_no, string year)
        {
            // Sends the alteration number as Int32 under @para_alteration_no_from_namuna6 with
            // ccode and year.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_getdataset_6d", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_alteration_no_from_namuna6", DbType.Int32, alteration_no);
            ObjDB.SetInParameter(ObjCMD, "@para_year", DbType.String, year);

            DataSet ds = ObjDB.FillDataset(ObjCMD);
            return ds;
        }

        public DataSet getDataSet_13(string DataBasename, string schemaname, string ccode, string homeNo, string year)
        {
            // The home number travels as text, matching FillHomeNumbers, which lists home numbers
            // as strings.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_getdataset_13", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_home_no", DbType.String, homeNo);
            ObjDB.SetInParameter(ObjCMD, "@para_year", DbType.String, year);

            DataSet ds = ObjDB.FillDataset(ObjCMD);
            return ds;
        }

        public DataSet getDataSet_14(string DataBasename, string schemaname, string ccode, int id, string year)
        {
            // The id is sent as Int32; it pairs with the values listed by FillForm14IDs, which a
            // page reads back as text and must convert before calling.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_getdataset_14", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_id", DbType.Int32, id);
            ObjDB.SetInParameter(ObjCMD, "@para_year", DbType.String, year);

            DataSet ds = ObjDB.FillDataset(ObjCMD);
            return ds;
        }

        public DataSet getDataSet_15(string DataBasename, string schemaname, string ccode, string documentNo, string year)
        {
            // Here the document number is a string, while getDataSet_18 sends its document number
            // as Int32, so a caller must convert according to the method it calls.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_getdataset_15", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_document_no", DbType.String, documentNo);
            ObjDB.SetInParameter(ObjCMD, "@para_year", DbType.String, year);

            DataSet ds = ObjDB.FillDataset(ObjCMD);
            return ds;
        }

        /// <summary>
        /// Form 18
        /// </summary>
        /// <param name="DataBasename"></param>
        /// <param name="schemaname"></param>
        /// <param name="ccode"></param>
        /// <param name="documentNo"></param>
        /// <returns></returns>
        public DataSet getDataSet_18(string DataBasename, string schemaname, string ccode, int documentNo, string year)
        {
            // Document number as Int32 with ccode and year, through sp_getdataset_18.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_getdataset_18", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_document_no", DbType.Int32, documentNo);
            ObjDB.SetInParameter(ObjCMD, "@para_year", DbType.String, year);

            DataSet ds = ObjDB.FillDataset(ObjCMD);
            return ds;
        }

        public DataSet getDataSet_19(string DataBasename, string schemaname, string ccode, int itemNo, string year)
        {
            // Item number as Int32, matching the items listed by FillItemNumbers once a page
            // converts the selected text.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_getdataset_19", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_item_no", DbType.Int32, itemNo);
            ObjDB.SetInParameter(ObjCMD, "@para_year", DbType.String, year);

            DataSet ds = ObjDB.FillDataset(ObjCMD);
            return ds;
        }
        public DataSet getHoderName(string DataBasename, string schemaname, string ccode, int numeric_pin, string pin, string pin1, string pin2, string pin3, string pin4, string pin5, string pin6, string pin7, string pin8)
        {
            // getHoderName sends the full pin key to sp_holder_name and returns the DataSet as
            // built.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_holder_name", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_numeric_pin", DbType.Int32, numeric_pin);
            ObjDB.SetInParameter(ObjCMD, "@para_pin", DbType.String, pin);
            ObjDB.SetInParameter(ObjCMD, "@para_pin1", DbType.String, pin1);
            ObjDB.SetInParameter(ObjCMD, "@para_pin2", DbType.String, pin2);
            ObjDB.SetInParameter(ObjCMD, "@para_pin3", DbType.String, pin3);
            ObjDB.SetInParameter(ObjCMD, "@para_pin4", DbType.String, pin4);
            ObjDB.SetInParameter(ObjCMD, "@para_pin5", DbType.String, pin5);
            ObjDB.SetInParameter(ObjCMD, "@para_pin6", DbType.String, pin6);
            ObjDB.SetInParameter(ObjCMD, "@para_pin7", DbType.String, pin7);
            ObjDB.SetInParameter(ObjCMD, "@para_pin8", DbType.String, pin8);

            DataSet ds = ObjDB.FillDataset(ObjCMD);
            return ds;
        }
        /// <summary>
        /// name of tenure type
        /// </summary>
        /// <param name="schemaname"></param>
        /// <param name="ccode"></param>
        /// <param name="numeric_pin"></param>
        /// <param name="pin"></param>
        /// <param name="pin1"></param>
        /// <param name="pin2"></param>
        /// <param name="pin3"></param>
        /// <param name="pin4"></param>
        /// <param name="pin5"></param>
        /// <param name="pin6"></param>
        /// <param name="pin7"></param>
        /// <param name="pin8"></param>
        /// <returns></returns>
        public DataSet getTenureType(string DataBasename, string schemaname, string ccode, int numeric_pin, string pin, string pin1, string pin2, string pin3, string pin4, string pin5, string pin6, string pin7, string pin8)
        {
            // Same pin-key parameters as getHoderName, sent to sp_tenure_type; the DataSet is
            // returned unchanged.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_tenure_type", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_numeric_pin", DbType.Int32, numeric_pin);
            ObjDB.SetInParameter(ObjCMD, "@para_pin", DbType.String, pin);
            ObjDB.SetInParameter(ObjCMD, "@para_pin1", DbType.String, pin1);
            ObjDB.SetInParameter(ObjCMD, "@para_pin2", DbType.String, pin2);
            ObjDB.SetInParameter(ObjCMD, "@para_pin3", DbType.String, pin3);
            ObjDB.SetInParameter(ObjCMD, "@para_pin4", DbType.String, pin4);
            ObjDB.SetInParameter(ObjCMD, "@para_pin5", DbType.String, pin5);
            ObjDB.SetInParameter(ObjCMD, "@para_pin6", DbType.String, pin6);
            ObjDB.SetInParameter(ObjCMD, "@para_pin7", DbType.String, pin7);
            ObjDB.SetInParameter(ObjCMD, "@para_pin8", DbType.String, pin8);


            DataSet ds = ObjDB.FillDataset(ObjCMD);
            return ds;
        }
        /// <summary>
        ///  ArrayList of villages for specific login.
        /// </summary>
        /// <param name="username"></param>
        /// <returns></returns>
        public DataTable getVillages(string DataBasename, string schemaname, string username)
        {
            // Runs sp_setvillages for a user name and returns only the first table of the result.
            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_setvillages", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_user_name", DbType.String, username);

            DataSet ds = ObjDB.FillDataset(ObjCMD);
            // A DataSet with no tables makes Tables[0] throw IndexOutOfRangeException; an empty
            // first table is returned as an empty DataTable.
            return ds.Tables[0];
        }
        public DataSet getReportData(string DataBasename, string schemaname, string tableName, string ccode, string year)
        {
            // The DataSet created here is replaced by the one FillDataset returns, so the method
            // returns whatever that call produced.
            DataSet ds = new DataSet();

            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_get_report_data", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_table_name", DbType.String, tableName);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_year", DbType.String, year);
            ds = ObjDB.FillDataset(ObjCMD);


            return ds;
        }

        public DataSet getReportData2(string DataBasename, string schemaname, string tableName, string ccode, string year)
        {
            // Same parameters and flow as getReportData, routed to sp_get_report_data2; only the
            // procedure name differs.
            DataSet ds = new DataSet();

            DataBaseHandler ObjDB = new DataBaseHandler(DataBasename, "Tahsil Connection String");

            System.Data.Common.DbCommand ObjCMD = ObjDB.SetCommandText("rcis_uni.sp_get_report_data2", CommandType.StoredProcedure);
            ObjDB.SetInParameter(ObjCMD, "@para_schema_name", DbType.String, schemaname);
            ObjDB.SetInParameter(ObjCMD, "@para_table_name", DbType.String, tableName);
            ObjDB.SetInParameter(ObjCMD, "@para_ccode", DbType.String, ccode);
            ObjDB.SetInParameter(ObjCMD, "@para_year", DbType.String, year);
            ds = ObjDB.FillDataset(ObjCMD);


            return ds;
        }

        #endregion
    }
}
