/*
 * Builds SELECT statements from caller-supplied column lists, table names, conditions and
 * ordering, runs them through DataBaseHandler, and then either binds the result to a Web Forms
 * control or returns the DataSet. Drop-down lists get a placeholder first item, and grids get a
 * single message row when the query returns nothing. The insert routine reads the first row of
 * dtboja as the mutation header and each row of dtpintable as a set of nine pin values. It
 * computes the next mutation number for the ccode and writes each target table through the stored
 * procedure sptblmutregister_all_em, passing column names and a pre-quoted value list as strings.
 * If a tracked call returns zero or throws, it calls funcRollBackEntry with the same ccode and
 * number and sets lblMessage; exceptions are then rethrown.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Npgsql;


namespace TORTERIO.WebLMISLibrary
{
    public partial class clsCommonFunctionBoja
    {
        /// <summary>
        /// Binds ddl by position: column 0 becomes the value and column 1 the text, so ColValue
        /// must list at least two columns in that order. Condition and Orderby are appended only
        /// when non-empty. For example, ColValue "code,name", TableName "tbl", Condition "" and
        /// Orderby "name" give "select  code,name from tbl Order by name".
        /// </summary>
        public void funSetDropDownList(string DBName, ref DropDownList ddl, string TableName, string ColValue, string Condition, string Orderby)
        {
            // Each call builds its own handler from DBName and the fixed connection name, so no
            // handler is kept between calls.
            DataBaseHandler objDataBaseHandler = new DataBaseHandler(DBName, "LRSRO Connection StringMutation");
            DataSet ds = new DataSet();
            string strQuery = "select  " + ColValue + " from " + TableName;
            if (Condition != "")
                strQuery = strQuery + " WHERE " + Condition;
            if (Orderby != "")
                strQuery = strQuery + " Order by " + Orderby;
            DbCommand dbCommand = objDataBaseHandler.SetCommandText(strQuery, System.Data.CommandType.Text);
            ds = objDataBaseHandler.FillDataset(dbCommand);
            // DefaultView keeps the row order of the filled table, which is the ORDER BY order of
            // the query.
            ddl.DataSource = ds.Tables[0].DefaultView;
            ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = ds.Tables[0].Columns[1].ColumnName;
            ddl.DataBind();
            // The placeholder is inserted after DataBind, because binding replaces the item list.
            // It sits at index 0, so bound rows start at index 1 and a selected index of 0 means
            // no real choice.
            ddl.Items.Insert(0, "--निवडा--");

        }
        /// <summary>
        /// Filters on ccode and marked through parameters, so only ColValue, TableName and Orderby
        /// are spliced into the text. Rows whose marked equals the given character are excluded.
        /// Value and text columns are named explicitly instead of taken by position.
        /// </summary>
        public void funSetDropDownList(string DBName, ref DropDownList ddl, string TableName, string ColValue, string ccode, char marked, string Orderby, string TextField, string ValueField)
        {
            DataBaseHandler objDataBaseHandler = new DataBaseHandler(DBName, "LRSRO Connection StringMutation");
            DataSet ds = new DataSet();
            string strQuery = "select  " + ColValue + " from " + TableName + " Where ccode=@ccode and marked<>@marked";
            if (Orderby != "")
                strQuery = strQuery + " Order by " + Orderby;
            DbCommand dbCommand = objDataBaseHandler.SetCommandText(strQuery, System.Data.CommandType.Text);
            objDataBaseHandler.SetInParameter(dbCommand, "@ccode", DbType.String, ccode);
            // marked is a char but is sent as DbType.String, so it is compared as a one-character
            // string.
            objDataBaseHandler.SetInParameter(dbCommand, "@marked", DbType.String, marked);

            ds = objDataBaseHandler.FillDataset(dbCommand);

            ddl.DataSource = ds.Tables[0].DefaultView;
            ddl.DataValueField = ValueField;
            ddl.DataTextField = TextField;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");

        }
        /// <summary>
        /// The WHERE clause names a.other_rights_code, so TableName must supply a table or join
        /// aliased a. The code is matched as an Int32 parameter.
        /// </summary>
        public void funSetDropDownList(string DBName, ref DropDownList ddl, string TableName, string ColValue, int other_rights_code, string Orderby, string TextField, string ValueField)
        {
            DataBaseHandler objDataBaseHandler = new DataBaseHandler(DBName, "LRSRO Connection StringMutation");
            DataSet ds = new DataSet();
            string strQuery = "select  " + ColValue + " from " + TableName + " Where a.other_rights_code=@code ";
            if (Orderby != "")
                strQuery = strQuery + " Order by " + Orderby;
            DbCommand dbCommand = objDataBaseHandler.SetCommandText(strQuery, System.Data.CommandType.Text);
            objDataBaseHandler.SetInParameter(dbCommand, "@code", DbType.Int32, other_rights_code);
            ds = objDataBaseHandler.FillDataset(dbCommand);

            ddl.DataSource = ds.Tables[0].DefaultView;
            ddl.DataValueField = ValueField;
            ddl.DataTextField = TextField;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");

        }
        /// <summary>
        /// Works like the single-code overload but also matches other_rights_sub_code. That column
        /// is unqualified, so it must be unambiguous among the tables in TableName.
        /// </summary>
        public void funSetDropDownList_subCode(string DBName, ref DropDownList ddl, string TableName, string ColValue, int other_rights_code, int other_rights_sub_code, string Orderby, string TextField, string ValueField)
        {
            DataBaseHandler objDataBaseHandler = new DataBaseHandler(DBName, "LRSRO Connection StringMutation");
            DataSet ds = new DataSet();
            string strQuery = "select  " + ColValue + " from " + TableName + " Where a.other_rights_code=@code and other_rights_sub_code=@sub_code";
            if (Orderby != "")
                strQuery = strQuery + " Order by " + Orderby;
            DbCommand dbCommand = objDataBaseHandler.SetCommandText(strQuery, System.Data.CommandType.Text);
            objDataBaseHandler.SetInParameter(dbCommand, "@code", DbType.Int32, other_rights_code);
            objDataBaseHandler.SetInParameter(dbCommand, "@sub_code", DbType.Int32, other_rights_sub_code);
            ds = objDataBaseHandler.FillDataset(dbCommand);

            ddl.DataSource = ds.Tables[0].DefaultView;
            ddl.DataValueField = ValueField;
            ddl.DataTextField = TextField;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");

        }
        /// <summary>
        /// Takes a free-form Condition like the first overload but binds by the column names in
        /// TextField and ValueField. The selected columns can therefore come in any order, as long
        /// as those names appear in the result.
        /// </summary>
        public void funSetDropDownList(string DBName, ref DropDownList ddl, string TableName, string ColValue, string Condition, string Orderby, string TextField, string ValueField)
        {
            DataBaseHandler objDataBaseHandler = new DataBaseHandler(DBName, "LRSRO Connection StringMutation");
            DataSet ds = new DataSet();
            string strQuery = "select  " + ColValue + " from " + TableName;
            if (Condition != "")
                strQuery = strQuery + " WHERE " + Condition;
            if (Orderby != "")
                strQuery = strQuery + " Order by " + Orderby;
            DbCommand dbCommand = objDataBaseHandler.SetCommandText(strQuery, System.Data.CommandType.Text);
            ds = objDataBaseHandler.FillDataset(dbCommand);
            ddl.DataSource = ds.Tables[0].DefaultView;
            ddl.DataValueField = ValueField;
            ddl.DataTextField = TextField;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");

        }
        /// <summary>
        /// Builds the same query shape as the drop-down helpers and returns the filled DataSet
        /// without binding anything; callers read the rows from Tables[0].
        /// </summary>
        public DataSet funReturnDataSet(string DBName, string TableName, string ColValue, string Condition, string Orderby)
        {
            DataBaseHandler objDataBaseHandler = new DataBaseHandler(DBName, "LRSRO Connection StringMutation");
            DataSet ds = new DataSet();
            string strQuery = "select  " + ColValue + " from " + TableName;
            if (Condition != "")
                strQuery = strQuery + " WHERE " + Condition;
            if (Orderby != "")
                strQuery = strQuery + " Order by " + Orderby;
            DbCommand dbCommand = objDataBaseHandler.SetCommandText(strQuery, System.Data.CommandType.Text);
            ds = objDataBaseHandler.FillDataset(dbCommand);
            return ds;

        }
        /// <summary>
        /// Returns the rows for one mutation, matched on both ccode and mut_no. Both values go in
        /// as parameters, so only ColValue, TableName and Orderby become part of the SQL text.
        /// </summary>
        public DataSet funReturnDataSet(string DBName, string TableName, string ColValue, string ccode, int mut_no, string Orderby)
        {
            DataBaseHandler objDataBaseHandler = new DataBaseHandler(DBName, "LRSRO Connection StringMutation");
            DataSet ds = new DataSet();
            string strQuery = "select  " + ColValue + " from " + TableName + " Where ccode=@ccode and mut_no=@mut_no";
            if (Orderby != "")
                strQuery = strQuery + " Order by " + Orderby;
            DbCommand dbCommand = objDataBaseHandler.SetCommandText(strQuery, System.Data.CommandType.Text);
            objDataBaseHandler.SetInParameter(dbCommand, "@mut_no", DbType.Int32, mut_no);
            objDataBaseHandler.SetInParameter(dbCommand, "@ccode", DbType.String, ccode);

            ds = objDataBaseHandler.FillDataset(dbCommand);
            return ds;

        }
        /// <summary>
        /// Returns the number of rows bound to gdv, or 0 when the query finds nothing. In that case
        /// the grid shows one message row instead of rendering empty.
        /// </summary>
        public int funSetGridList(string DBName, ref GridView gdv, string TableName, string ColValue, string Condition, string Orderby)
        {
            DataBaseHandler objDataBaseHandler = new DataBaseHandler(DBName, "LRSRO Connection StringMutation");
            DataSet ds = new DataSet();
            string strQuery = "select  " + ColValue + " from " + TableName;
            if (Condition != "")
                strQuery = strQuery + " WHERE " + Condition;
            if (Orderby != "")
                strQuery = strQuery + " Order by " + Orderby;
            DbCommand dbCommand = objDataBaseHandler.SetCommandText(strQuery, System.Data.CommandType.Text);
            ds = objDataBaseHandler.FillDataset(dbCommand);

            if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
            {
                gdv.DataSource = ds.Tables[0].DefaultView;
                gdv.DataBind();
                return ds.Tables[0].Rows.Count;
            }
            else
            {
                // A blank row is added so DataBind produces one grid row with one cell per column.
                // For a three-column result, that row's three cells are replaced by a single cell
                // spanning three columns that carries the no-record text.
                ds.Tables[0].Rows.Add(ds.Tables[0].NewRow());
                gdv.DataSource = ds.Tables[0].DefaultView;
                gdv.DataBind();
                int columncount = gdv.Rows[0].Cells.Count;
                gdv.Rows[0].Cells.Clear();
                gdv.Rows[0].Cells.Add(new TableCell());
                gdv.Rows[0].Cells[0].ColumnSpan = columncount;
                gdv.Rows[0].Cells[0].Text = "No Record Found";
                // The blank row is removed from the table after binding, so the table returns to
                // zero rows while the grid keeps the message row it already built.
                if (ds.Tables[0].Rows.Count == 1)
                    ds.Tables[0].Rows.RemoveAt(0);
                return 0;
            }
        }
        /// <summary>
        /// Doubles every single quote so a value can sit inside a SQL string literal in the value
        /// lists below; for example, "D'Souza" becomes "D''Souza". Convert.ToString turns null or
        /// DBNull into an empty string.
        /// </summary>
        private static string funQuoteText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
        /// <summary>
        /// Saves one mutation entry. Row 0 of dtboja supplies header fields by index and by name
        /// (user_name, ccode, ref_date1, fnameB, buyer_name, information, information_original),
        /// and every row of dtpintable must have columns 0 to 8 for the pin values. The header goes
        /// to mutregister. Then each pin row is written in turn to mut_kharedi, mut_kharedi_seller,
        /// mut_kharedi_buyer, mut_deal and tblrordetails, all under the computed mutation number.
        /// </summary>
        public void funInsertUpdateDataInputEntry(string DataBaseName, string SchemaName, DataTable dtpintable, ref DataTable dtboja, ref Label lblMessage)
        {
            string ccode = "", deal_text = "";
            int mut_no = 0;
            DataRow dr;

            int or_code = 0;
            int opr_code1 = 0;

            dr = dtboja.Rows[0];
            ccode = Convert.ToString(dr[1]);
            mut_no = Convert.ToInt32(dr[2]);
            DataBaseHandler objDataBaseHandler = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
            // The new mutation number is one more than the highest mut_no in m_village_census for
            // this ccode, so if the highest is 41, count is 42. Every row written below is keyed
            // by count, not by the mut_no read from dr[2].
            string strMaxMutNo = "select max(mut_no)+1 from " + SchemaName + ".m_village_census where ccode=@para_ccode";
            DbCommand cmdMaxMutNo = objDataBaseHandler.SetCommandText(strMaxMutNo, System.Data.CommandType.Text);
            objDataBaseHandler.SetInParameter(cmdMaxMutNo, "@para_ccode", DbType.String, ccode);
            int count = objDataBaseHandler.ExecuteScalar(cmdMaxMutNo);
            // Looks up the username of the user_type '1' officer for this ccode, which is passed
            // as the login id on every stored-procedure call. Both lookups run before the try
            // block, so a failure in either propagates without any rollback.
            string UserName = objclscommonfunc.funReturnSingleValue(DataBaseName, SchemaName + ".m_officermast", "username", "ccode='" + ccode.Replace("'", "''") + "' and user_type='1'", "");
            try
            {
                // Fixed values written into every entry: opr_code1 goes to buyer_doc_type1 in
                // mut_kharedi_buyer, or_code to or_code3 in mut_kharedi, and deal_text to remark
                // in mut_kharedi.
                opr_code1 = 57;
                or_code = 66;
                deal_text = "Itar-M";

                int result = 0;
                int result_1 = 0;
                int result_2 = 0;
                int result_3 = 0;
                string strProc = "mutregister";

                string strCol = "";
                string strValue = "";

                // strCol and strValue must stay in step. Each value in strValue lines up by
                // position with a name in strCol, so adding or moving a column means editing both
                // strings. Text values go through funQuoteText inside single quotes, while numbers
                // are written bare.
                strCol = "ccode ,mut_no ,mut_type,mut_name,amount,ref_no1,ref_no2,ref_date1,ref_date2,mut_date,mut_info_date,mut_status_code,talathi_id";
                strValue = "'" + funQuoteText(dr[1]) + "'," + Convert.ToInt32(count) + "," + Convert.ToInt32(dr[3]) + ",'" + funQuoteText(dr[4]) + "'," + Convert.ToDecimal(dr[5]) + ",'',''";

                // The four dates dr[8] to dr[11] are reformatted by
                // func.ConvertDateToMMddyyyyFormat and fill ref_date1, ref_date2, mut_date and
                // mut_info_date. Before them, ref_no1 and ref_no2 get empty strings; after them,
                // mut_status_code gets 1 and talathi_id gets dr["user_name"].
                strValue = strValue + ",'" + funQuoteText(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr[8]))) + "','" + funQuoteText(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr[9]))) + "','" + funQuoteText(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr[10]))) + "','" + funQuoteText(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr[11]))) + "'" + ",1,'" + funQuoteText(dr["user_name"]) + "'";

                // The header row is written first, with table name mutregister. Its affected-row
                // count is kept in result for the final check.
                objDataBaseHandler = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
                DbCommand dbCommand = objDataBaseHandler.SetCommandText(SchemaName + ".sptblmutregister_all_em", System.Data.CommandType.StoredProcedure);
                objDataBaseHandler.SetInParameter(dbCommand, "@para_schema_name", DbType.String, SchemaName);
                objDataBaseHandler.SetInParameter(dbCommand, "@para_table_name", DbType.String, strProc);
                objDataBaseHandler.SetInParameter(dbCommand, "@para_column_name", DbType.String, strCol);
                objDataBaseHandler.SetInParameter(dbCommand, "@para_column_value", DbType.String, strValue);
                objDataBaseHandler.SetInParameter(dbCommand, "@para_login_id", DbType.String, UserName);
                objDataBaseHandler.SetInParameter(dbCommand, "@para_app_name", DbType.String, "eMutation");
                result = objDataBaseHandler.ExecuteNonQuery(dbCommand);


                // Writes one mut_kharedi row per pin row; with three rows in dtpintable there are
                // three calls, and result_1 keeps only the last count. If dtpintable is empty,
                // none of the loops run, result_1 to result_3 stay 0, and the entry is rolled
                // back.
                foreach (DataRow dr3 in dtpintable.Rows)
                {
                    strCol = "ccode ,mut_no,or_code3,remark,pin,pin1,pin2,pin3,pin4 ,pin5 ,pin6 ,pin7 ,pin8";
                    strValue = "'" + funQuoteText(dr[1]) + "'," + Convert.ToInt32(count) + "," + Convert.ToInt32(or_code) + ",'" + funQuoteText(deal_text) + "','" + funQuoteText(dr3[0]) + "','" + funQuoteText(dr3[1]) + "','" + funQuoteText(dr3[2]) + "'";
                    strValue = strValue + ",'" + funQuoteText(dr3[3]) + "','" + funQuoteText(dr3[4]) + "','" + funQuoteText(dr3[5]) + "','" + funQuoteText(dr3[6]) + "','" + funQuoteText(dr3[7]) + "','" + funQuoteText(dr3[8]) + "'";
                    string strTableName1 = "mut_kharedi";
                    dbCommand = objDataBaseHandler.SetCommandText(SchemaName + ".sptblmutregister_all_em", System.Data.CommandType.StoredProcedure);
                    objDataBaseHandler.SetInParameter(dbCommand, "@para_schema_name", DbType.String, SchemaName);
                    objDataBaseHandler.SetInParameter(dbCommand, "@para_table_name", DbType.String, strTableName1);
                    objDataBaseHandler.SetInParameter(dbCommand, "@para_column_name", DbType.String, strCol);
                    objDataBaseHandler.SetInParameter(dbCommand, "@para_column_value", DbType.String, strValue);
                    objDataBaseHandler.SetInParameter(dbCommand, "@para_login_id", DbType.String, UserName);
                    objDataBaseHandler.SetInParameter(dbCommand, "@para_app_name", DbType.String, "eMutation");
                    result_1 = objDataBaseHandler.ExecuteNonQuery(dbCommand);
                }

                foreach (DataRow dr3 in dtpintable.Rows)
                {
                    strCol = "ccode ,mut_no ,seller_khata_no,fname,mname,lname,topan_name,tenure_code,tenure_sub_code,pin,pin1,pin2,pin3,pin4 ,pin5,pin6 ,pin7 ,pin8";
                    // Seller fields come from the header row: dr[15] is seller_khata_no, dr[16] to
                    // dr[19] are the name parts and topan_name, and dr[20] and dr[21] are the
                    // tenure codes, which must convert to Int32.
                    strValue = "'" + funQuoteText(dr[1]) + "'," + Convert.ToInt32(count) + ",'" + funQuoteText(dr[15]) + "','" + funQuoteText(dr[16]) + "','" + funQuoteText(dr[17]) + "','" + funQuoteText(dr[18]) + "','" + funQuoteText(dr[19]) + "'," + Convert.ToInt32(dr[20]) + "," + Convert.ToInt32(dr[21]) + "";
                    strValue = strValue + ",'" + funQuoteText(dr3[0]) + "','" + funQuoteText(dr3[1]) + "','" + funQuoteText(dr3[2]) + "','" + funQuoteText(dr3[3]) + "','" + funQuoteText(dr3[4]) + "','" + funQuoteText(dr3[5]) + "','" + funQuoteText(dr3[6]) + "'";
                    strValue = strValue + ",'" + funQuoteText(dr3[7]) + "','" + funQuoteText(dr3[8]) + "'";

                    string strTableName = "mut_kharedi_seller";
                    dbCommand = objDataBaseHandler.SetCommandText(SchemaName + ".sptblmutregister_all_em", System.Data.CommandType.StoredProcedure);
                    objDataBaseHandler.SetInParameter(dbCommand, "@para_schema_name", DbType.String, SchemaName);
                    objDataBaseHandler.SetInParameter(dbCommand, "@para_table_name", DbType.String, strTableName);
                    objDataBaseHandler.SetInParameter(dbCommand, "@para_column_name", DbType.String, strCol);
                    objDataBaseHandler.SetInParameter(dbCommand, "@para_column_value", DbType.String, strValue);
                    objDataBaseHandler.SetInParameter(dbCommand, "@para_login_id", DbType.String, UserName);
                    objDataBaseHandler.SetInParameter(dbCommand, "@para_app_name", DbType.String, "eMutation");
                    result_2 = objDataBaseHandler.ExecuteNonQuery(dbCommand);
                }

                foreach (DataRow dr3 in dtpintable.Rows)
                {
                    strCol = "ccode ,mut_no ,fname,address,usrno,khata_no,buyer_doc_type1,buyer_name,tenure_code,tenure_sub_code,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
                    // Buyer fields take dr[12] to dr[14], and dr[15] again as khata_no. The
                    // buyer_name column is not copied directly; it is a composed sentence built
                    // from dr["ref_date1"], dr["fnameB"], dr["buyer_name"] and the amount dr[5].
                    strValue = "'" + funQuoteText(dr[1]) + "'," + Convert.ToInt32(count) + ",'" + funQuoteText(dr[12]) + "','" + funQuoteText(dr[13]) + "','" + funQuoteText(dr[14]);
                    strValue = strValue + "','" + funQuoteText(dr[15]) + "'," + Convert.ToInt32(opr_code1) + ",'दिनांक " + funQuoteText(dr["ref_date1"]) + " रोजी " + funQuoteText(dr["fnameB"]) + " चा " + funQuoteText(dr["buyer_name"]) + " यांच्या नावे   र.रु." + funQuoteText(dr[5]) + "/- कर्ज.' ,";
                    strValue = strValue + Convert.ToInt32(dr[20]) + "," + Convert.ToInt32(dr[21]) + ",'" + funQuoteText(dr3[0]) + "','" + funQuoteText(dr3[1]) + "','" + funQuoteText(dr3[2]) + "','" + funQuoteText(dr3[3]) + "','" + funQuoteText(dr3[4]) + "','" + funQuoteText(dr3[5]) + "','" + funQuoteText(dr3[6]) + "','" + funQuoteText(dr3[7]) + "','" + funQuoteText(dr3[8]) + "'";

                    string strTableName = "mut_kharedi_buyer";
                    dbCommand = objDataBaseHandler.SetCommandText(SchemaName + ".sptblmutregister_all_em", System.Data.CommandType.StoredProcedure);
                    objDataBaseHandler.SetInParameter(dbCommand, "@para_schema_name", DbType.String, SchemaName);
                    objDataBaseHandler.SetInParameter(dbCommand, "@para_table_name", DbType.String, strTableName);
                    objDataBaseHandler.SetInParameter(dbCommand, "@para_column_name", DbType.String, strCol);
                    objDataBaseHandler.SetInParameter(dbCommand, "@para_column_value", DbType.String, strValue);
                    objDataBaseHandler.SetInParameter(dbCommand, "@para_login_id", DbType.String, UserName);
                    objDataBaseHandler.SetInParameter(dbCommand, "@para_app_name", DbType.String, "eMutation");
                    result_3 = objDataBaseHandler.ExecuteNonQuery(dbCommand);
                }

                // mut_deal rows read ccode by name instead of by index and store both information
                // and information_original from the header row. result_3 is reused here, so after
                // this loop it holds the last mut_deal count rather than a buyer count.
                foreach (DataRow dr3 in dtpintable.Rows)
                {
                    strCol = "ccode ,mut_no ,deal_text,deal_text_original,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
                    strValue = "'" + funQuoteText(dr["ccode"]) + "'," + Convert.ToInt32(count) + ",'" + funQuoteText(dr["information"]) + "','" + funQuoteText(dr["information_original"]) + "','";
                    strValue = strValue + funQuoteText(dr3[0]) + "','" + funQuoteText(dr3[1]) + "','" + funQuoteText(dr3[2]) + "','" + funQuoteText(dr3[3]) + "','" + funQuoteText(dr3[4]) + "','" + funQuoteText(dr3[5]) + "','" + funQuoteText(dr3[6]) + "','" + funQuoteText(dr3[7]) + "','" + funQuoteText(dr3[8]) + "'";

                    string strTableName = "mut_deal";
                    dbCommand = objDataBaseHandler.SetCommandText(SchemaName + ".sptblmutregister_all_em", System.Data.CommandType.StoredProcedure);
                    objDataBaseHandler.SetInParameter(dbCommand, "@para_schema_name", DbType.String, SchemaName);
                    objDataBaseHandler.SetInParameter(dbCommand, "@para_table_name", DbType.String, strTableName);
                    objDataBaseHandler.SetInParameter(dbCommand, "@para_column_name", DbType.String, strCol);
                    objDataBaseHandler.SetInParameter(dbCommand, "@para_column_value", DbType.String, strValue);
                    objDataBaseHandler.SetInParameter(dbCommand, "@para_login_id", DbType.String, UserName);
                    objDataBaseHandler.SetInParameter(dbCommand, "@para_app_name", DbType.String, "eMutation");
                    result_3 = objDataBaseHandler.ExecuteNonQuery(dbCommand);
                }
                // Each pin set is also written to tblrordetails with pending_mut_flag 'T'. These
                // calls' counts are not stored, so they play no part in the success check.
                foreach (DataRow dr3 in dtpintable.Rows)
                {
                    strCol = "ccode ,mutationno,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,pending_mut_flag";
                    strValue = "'" + funQuoteText(dr["ccode"]) + "'," + Convert.ToInt32(count) + ",'";
                    strValue = strValue + funQuoteText(dr3[0]) + "','" + funQuoteText(dr3[1]) + "','" + funQuoteText(dr3[2]) + "','" + funQuoteText(dr3[3]) + "','" + funQuoteText(dr3[4]) + "','" + funQuoteText(dr3[5]) + "','" + funQuoteText(dr3[6]) + "','" + funQuoteText(dr3[7]) + "','" + funQuoteText(dr3[8]) + "','T'";

                    string strTableName = "tblrordetails";
                    dbCommand = objDataBaseHandler.SetCommandText(SchemaName + ".sptblmutregister_all_em", System.Data.CommandType.StoredProcedure);
                    objDataBaseHandler.SetInParameter(dbCommand, "@para_schema_name", DbType.String, SchemaName);
                    objDataBaseHandler.SetInParameter(dbCommand, "@para_table_name", DbType.String, strTableName);
                    objDataBaseHandler.SetInParameter(dbCommand, "@para_column_name", DbType.String, strCol);
                    objDataBaseHandler.SetInParameter(dbCommand, "@para_column_value", DbType.String, strValue);
                    objDataBaseHandler.SetInParameter(dbCommand, "@para_login_id", DbType.String, UserName);
                    objDataBaseHandler.SetInParameter(dbCommand, "@para_app_name", DbType.String, "eMutation");
                    objDataBaseHandler.ExecuteNonQuery(dbCommand);
                }

                // A zero count from any tracked call is treated as failure: the label gets the
                // failure text, and funcRollBackEntry is called with the ccode and count that
                // every insert used.
                if (result == 0 || result_1 == 0 || result_2 == 0 || result_3 == 0)
                {
                    lblMessage.Text = "माहिती साठवली नाही";
                    funcRollBackEntry(DataBaseName, SchemaName, ccode, count);
                }
                else
                    lblMessage.Text = "माहिती साठवली फ़्रेरफ़ार क्रमांक . " + count;
            }
            catch (NpgsqlException npgException)
            {
                // On a database error, the same rollback runs with ccode and count. The label is
                // left with the failure text, because the second assignment overwrites the first,
                // and the exception is rethrown to the caller.
                lblMessage.Text = "समस्या :";
                funcRollBackEntry(DataBaseName, SchemaName, ccode, count);
                lblMessage.Text = "माहिती साठवली नाही";
                throw npgException;
            }
            catch (Exception exception)
            {
                // Any other exception gets the same handling, including conversion failures inside
                // the loops, such as a non-numeric dr[20] or dr[21].
                lblMessage.Text = "समस्या :";
                funcRollBackEntry(DataBaseName, SchemaName, ccode, count);
                lblMessage.Text = "माहिती साठवली नाही";
                throw exception;
            }
        }
    }
}
