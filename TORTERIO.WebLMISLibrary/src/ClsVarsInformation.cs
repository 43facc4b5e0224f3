/*
 * Serves the land-mutation screens: it binds PostgreSQL query results to drop-down lists and
 * grids, writes a new mutation across several tables, rewrites the buyer and deal rows of an
 * existing one, and reads parts of it back. Its own queries run through DataBaseHandler with one
 * shared connection name. Its inserts go through a schema stored procedure that receives a table
 * name, a comma list of columns and a matching comma list of ready-made SQL literals. Because
 * those literals are built by concatenation, each write method first passes its free text through
 * SqlText and its tables through QuoteTextCells. The register methods take the next number from
 * m_village_census, write the header row before the rows that hang off it, and on an exception
 * call funcRollBackEntry for that number before rethrowing.
 */
namespace TORTERIO.WebLMISLibrary
{
    using System;
    using System.Linq;
    using System.Data;
    using System.Data.Common;
    using System.Web.UI.WebControls;
    using TORTERIO.WebLMISLibrary;
    using Npgsql;
    /// <summary>
    /// Holds no per-call state beyond the helper objects created with each instance, so one
    /// instance can serve many calls. Each method builds its own DataBaseHandler, so no connection
    /// or command is shared between methods.
    /// </summary>
    public class ClsVarsInformation
    {
        /// <summary>
        /// Supplies ConvertDateToMMddyyyyFormat, which turns each incoming date text into the form
        /// placed inside the header row's quoted date literals.
        /// </summary>
        clsCommonFunc func = new clsCommonFunc();
        clscommonfunedit objclscommonedit = new clscommonfunedit();
        clsInputEntry objclsInputEntry = new clsInputEntry();

        /// <summary>
        /// Doubles every apostrophe so the text can sit between the single quotes of the value
        /// lists built later; "it's" becomes "it''s", which the database reads back as one
        /// apostrophe. Null passes through as null. A value that was already doubled would be
        /// doubled again, so each value must go through this exactly once before concatenation.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns an escaped copy of the whole table, so the caller's table keeps its original
        /// text and the register methods still see the same columns, order and names. Only string
        /// cells change: DBNull, numbers and other types are left as they are. Read-only columns
        /// are skipped because assigning to them throws, and deleted rows are skipped because
        /// reading their current values throws. Null in gives null out, and the register methods
        /// then loop over the result, so they need a non-null table.
        /// </summary>
        private static DataTable QuoteTextCells(DataTable table)
        {
            if (table == null) return null;
            DataTable copy = table.Copy();
            foreach (DataRow row in copy.Rows)
                foreach (DataColumn column in copy.Columns)
                    if (!column.ReadOnly && row.RowState != DataRowState.Deleted && row[column] is string)
                        row[column] = ((string)row[column]).Replace("'", "''");
            return copy;
        }

        /// <summary>
        /// Lists rows of schemaname.tablename for one ccode whose marked differs from the given
        /// character and whose lname or fname contains the fixed marker text, ordered by the name
        /// column. columnname is spliced in as the select list and must name the value column first
        /// and the text column second, because the binding reads Columns[0] and Columns[1]; a
        /// single column makes Columns[1] throw. The table therefore needs name, lname, fname,
        /// ccode and marked columns.
        /// </summary>
        public void FillDropDownListApak(string databasname, string schemaname, DropDownList ddl, string columnname, string tablename, string ccode,char mark)
        {
            // A row whose marked is NULL is also left out, because NULL <> 'x' is not true in SQL.
            // Both like patterns have % on each side, so the marker may appear anywhere inside
            // either name.
            string strSelectKhata = "select " + columnname + " from " + schemaname + "." + tablename + " where  ccode=@ccode and marked<>@marked and (lname like '%अ.पा.क.%' or fname like '%अ.पा.क.%')   order by name";
            DataBaseHandler dbHandlerKhata = new DataBaseHandler(databasname, "LRSRO Connection StringMutation");
            DbCommand cmdKhata = dbHandlerKhata.SetCommandText(strSelectKhata, CommandType.Text);
            dbHandlerKhata.SetInParameter(cmdKhata, "@ccode", DbType.String, ccode);
            // The char goes in as a one-character string parameter, so a mark of 'Y' excludes
            // exactly the rows whose marked is Y.
            dbHandlerKhata.SetInParameter(cmdKhata, "@marked", DbType.String, mark);
            // An empty result still binds without error and leaves the list holding only the
            // placeholder added below.
            DataSet dsKhata = dbHandlerKhata.FillDataset(cmdKhata);
            ddl.DataSource = dsKhata.Tables[0].DefaultView;
            ddl.DataTextField = dsKhata.Tables[0].Columns[1].ColumnName;
            ddl.DataValueField = dsKhata.Tables[0].Columns[0].ColumnName;
            // The placeholder is inserted after DataBind so binding does not wipe it out. It sits
            // at index 0 with the same text and value, which puts the first bound row at index 1.
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }
        /// <summary>
        /// Binds the rows of a select whose where clause the caller passes as raw SQL text in
        /// condition; nothing here is parameterised, so condition must already be valid SQL with
        /// its own quoted literals, for example "ccode='X' order by pname". An empty condition
        /// leaves the word where with nothing after it, which the database rejects. The control is
        /// passed by ref, but only its properties and items are changed.
        /// </summary>
        public void FillDropDownList(string databasname, string schemaname, ref DropDownList ddl, string columnname, string tablename, string condition)
        {
            // Clearing first matters when the control has AppendDataBoundItems set: DataBind would
            // then add to the old items, and the placeholder from the previous call would stay
            // next to the new one.
            ddl.Items.Clear();
            string strSelectKhata = "select " + columnname + " from " + schemaname + "." + tablename + " where  " + condition + "";
            DataBaseHandler dbHandlerKhata = new DataBaseHandler(databasname, "LRSRO Connection StringMutation");
            DbCommand cmdKhata = dbHandlerKhata.SetCommandText(strSelectKhata, CommandType.Text);
            DataSet dsKhata = dbHandlerKhata.FillDataset(cmdKhata);
            ddl.DataSource = dsKhata.Tables[0].DefaultView;
            // Same column rule as the other fillers: with "usrno,fullname" as columnname each item
            // displays fullname and carries usrno as its value.
            ddl.DataTextField = dsKhata.Tables[0].Columns[1].ColumnName;
            ddl.DataValueField = dsKhata.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");            
        }
        /// <summary>
        /// Binds only a text field taken from the first selected column. With DataValueField empty,
        /// each item's value equals its text, so SelectedValue returns the displayed text. The
        /// control must not carry a DataValueField from an earlier binding, because this method
        /// does not reset it and binding would look for that column. Unlike the ref overload, it
        /// does not clear Items first.
        /// </summary>
        public void FillDropDownListText(string databasname, string schemaname, DropDownList ddl, string columnname, string tablename, string condition)
        {
            string strSelectKhata = "select " + columnname + " from " + schemaname + "." + tablename + " where  " + condition + "";
            DataBaseHandler dbHandlerKhata = new DataBaseHandler(databasname, "LRSRO Connection StringMutation");
            DbCommand cmdKhata = dbHandlerKhata.SetCommandText(strSelectKhata, CommandType.Text);
            DataSet dsKhata = dbHandlerKhata.FillDataset(cmdKhata);
            ddl.DataSource = dsKhata.Tables[0].DefaultView;
            ddl.DataTextField = dsKhata.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            // The placeholder again goes in at index 0 after binding; an empty result leaves it as
            // the only item.
            ddl.Items.Insert(0, "--निवडा--");
        }
        /// <summary>
        /// Same shape as FillDropDownListApak without the name-marker filter, ordered by pname
        /// instead of name, so the table needs a pname column. It differs from the ref overload
        /// only by its parameter list: a call ending in a char mark lands here, and a call with a
        /// ref control and a condition string lands there.
        /// </summary>
        public void FillDropDownList(string databasname, string schemaname, DropDownList ddl, string columnname, string tablename, string ccode, char mark)
        {
           
            // ccode and mark travel as parameters; only schemaname, tablename and columnname are
            // spliced into the text. A NULL marked drops the row here too.
            string strSelectKhata = "select " + columnname + " from " + schemaname + "." + tablename + " where  ccode=@ccode and marked<>@marked order by pname";
            DataBaseHandler dbHandlerKhata = new DataBaseHandler(databasname, "LRSRO Connection StringMutation");
            DbCommand cmdKhata = dbHandlerKhata.SetCommandText(strSelectKhata, CommandType.Text);
            dbHandlerKhata.SetInParameter(cmdKhata, "@ccode", DbType.String, ccode);
            dbHandlerKhata.SetInParameter(cmdKhata, "@marked", DbType.String, mark);
            DataSet dsKhata = dbHandlerKhata.FillDataset(cmdKhata);
            ddl.DataSource = dsKhata.Tables[0].DefaultView;
            ddl.DataTextField = dsKhata.Tables[0].Columns[1].ColumnName;
            ddl.DataValueField = dsKhata.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }
        /// <summary>
        /// Like FillDropDownListApak, but the marker test is on lname only and the pattern has no
        /// trailing %, so lname must end with the marker text; any character after it, even a
        /// space, makes the row drop out.
        /// </summary>
        public void FillDropDownListAkumay(string databasname, string schemaname, DropDownList ddl, string columnname, string tablename, string ccode, char mark)
        {            
            string strSelectKhata = "select " + columnname + " from " + schemaname + "." + tablename + " where  ccode=@ccode and marked<>@marked and lname like '%ए कु मॅ'  order by name";
            DataBaseHandler dbHandlerKhata = new DataBaseHandler(databasname, "LRSRO Connection StringMutation");
            DbCommand cmdKhata = dbHandlerKhata.SetCommandText(strSelectKhata, CommandType.Text);
            dbHandlerKhata.SetInParameter(cmdKhata, "@ccode", DbType.String, ccode);
            dbHandlerKhata.SetInParameter(cmdKhata, "@marked", DbType.String, mark);
            DataSet dsKhata = dbHandlerKhata.FillDataset(cmdKhata);
            ddl.DataSource = dsKhata.Tables[0].DefaultView;
            ddl.DataTextField = dsKhata.Tables[0].Columns[1].ColumnName;
            ddl.DataValueField = dsKhata.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }

        /// <summary>
        /// Binds a grid to a select whose where clause is the raw condition text, and returns the
        /// whole DataSet so the caller can still read Tables[0] rows, such as a count or a key,
        /// after binding. The grid is passed by ref, but only its DataSource is set and DataBind
        /// called; the reference is never replaced. An empty result binds an empty grid and returns
        /// a DataSet whose first table has no rows.
        /// </summary>
        public DataSet FillGridView(string databasname, string schemaname, ref GridView grv, string colunname, string tablename, string condition)
        {


            string strSelectfname = "select " + colunname + " from " + schemaname + "." + tablename + " where " + condition;

            DataBaseHandler dbHandlerfname = new DataBaseHandler(databasname, "LRSRO Connection StringMutation");
            DbCommand cmdfname = dbHandlerfname.SetCommandText(strSelectfname, CommandType.Text);

            DataSet dsfname = dbHandlerfname.FillDataset(cmdfname);
            grv.DataSource = dsfname.Tables[0].DefaultView;
            grv.DataBind();
            return dsfname;

        }
        /// <summary>
        /// Selects rows whose khata_no, fname, mname and lname each equal the given texts exactly,
        /// all four as string parameters. A name stored with an extra space or a different case
        /// does not match. The grid is bound and the DataSet returned for further reads.
        /// </summary>
        public DataSet FillGridView(string databasname, string schemaname, ref GridView grv, string colunname, string tablename, string khata_no, string fname, string mname, string lname)
        {


            string strSelectfname = "select " + colunname + " from " + schemaname + "." + tablename + " where khata_no=@khata_no and fname=@fname and mname=@mname and lname=@lname";

            DataBaseHandler dbHandlerfname = new DataBaseHandler(databasname, "LRSRO Connection StringMutation");
            DbCommand cmdfname = dbHandlerfname.SetCommandText(strSelectfname, CommandType.Text);
            dbHandlerfname.SetInParameter(cmdfname, "@khata_no", DbType.String, khata_no);
            dbHandlerfname.SetInParameter(cmdfname, "@fname", DbType.String, fname);
            dbHandlerfname.SetInParameter(cmdfname, "@mname", DbType.String, mname);
            dbHandlerfname.SetInParameter(cmdfname, "@lname", DbType.String, lname);
            DataSet dsfname = dbHandlerfname.FillDataset(cmdfname);
            grv.DataSource = dsfname.Tables[0].DefaultView;
            grv.DataBind();
            return dsfname;

        }
        /// <summary>
        /// Same four-way exact match as the FillGridView overload above, but rows whose marked is
        /// 'Y' are left out, and so are rows whose marked is NULL, since NULL &lt;&gt; 'Y' is not
        /// true.
        /// </summary>
        public DataSet FillGridView_Varas(string databasname, string schemaname, ref GridView grv, string colunname, string tablename, string khata_no, string fname, string mname, string lname)
        {


            string strSelectfname = "select " + colunname + " from " + schemaname + "." + tablename + " where khata_no=@khata_no and fname=@fname and mname=@mname and lname=@lname and marked<>'Y'";

            DataBaseHandler dbHandlerfname = new DataBaseHandler(databasname, "LRSRO Connection StringMutation");
            DbCommand cmdfname = dbHandlerfname.SetCommandText(strSelectfname, CommandType.Text);
            dbHandlerfname.SetInParameter(cmdfname, "@khata_no", DbType.String, khata_no);
            dbHandlerfname.SetInParameter(cmdfname, "@fname", DbType.String, fname);
            dbHandlerfname.SetInParameter(cmdfname, "@mname", DbType.String, mname);
            dbHandlerfname.SetInParameter(cmdfname, "@lname", DbType.String, lname);
            DataSet dsfname = dbHandlerfname.FillDataset(cmdfname);
            grv.DataSource = dsfname.Tables[0].DefaultView;
            grv.DataBind();
            return dsfname;

        }
        /// <summary>
        /// Matches a person by full name: the database joins fname, mname and lname with single
        /// spaces and compares the result with name, so "A B C" matches fname A, mname B, lname C.
        /// In PostgreSQL a NULL in any part makes the joined text NULL, so such rows never match.
        /// An empty mname produces two spaces in a row, so name must contain them too. Rows come
        /// from one ccode, exclude marked 'Y', and are ordered by khata_no.
        /// </summary>
        public DataSet FillGridView_Varas(string databasname, string schemaname,string ccode, ref GridView grv, string colunname, string tablename, string khata_no,string name)
        {


               string strSelectfname = "select " + colunname + " from " + schemaname + "." + tablename + " where ccode=@ccode and (fname||' '||mname||' '||lname)=(@name) and marked<>'Y' ORDER BY khata_no";
            
            DataBaseHandler dbHandlerfname = new DataBaseHandler(databasname, "LRSRO Connection StringMutation");
            DbCommand cmdfname = dbHandlerfname.SetCommandText(strSelectfname, CommandType.Text);
            // A null ccode is sent as an empty string, so it matches only rows whose ccode is
            // empty instead of failing at the parameter.
            dbHandlerfname.SetInParameter(cmdfname, "@ccode", DbType.String, ccode ?? "");
            dbHandlerfname.SetInParameter(cmdfname, "@khata_no", DbType.String, khata_no);
            dbHandlerfname.SetInParameter(cmdfname, "@name", DbType.String, name);
            DataSet dsfname = dbHandlerfname.FillDataset(cmdfname);
            grv.DataSource = dsfname.Tables[0].DefaultView;
            grv.DataBind();
            return dsfname;

        }
        /// <summary>
        /// Exact match on khata_no, fname and mname within one ccode; lname is not compared, so
        /// every row sharing those four values comes back, whatever its surname.
        /// </summary>
        public DataSet FillGridViewnew(string databasname, string schemaname, ref GridView grv, string colunname, string tablename, string khata_no, string fname, string mname, string ccode)
        {


            string strSelectfname = "select " + colunname + " from " + schemaname + "." + tablename + " where khata_no=@khata_no and fname=@fname and mname=@mname and ccode=@ccode";

            DataBaseHandler dbHandlerfname = new DataBaseHandler(databasname, "LRSRO Connection StringMutation");
            DbCommand cmdfname = dbHandlerfname.SetCommandText(strSelectfname, CommandType.Text);
            dbHandlerfname.SetInParameter(cmdfname, "@khata_no", DbType.String, khata_no);
            dbHandlerfname.SetInParameter(cmdfname, "@fname", DbType.String, fname);
            dbHandlerfname.SetInParameter(cmdfname, "@mname", DbType.String, mname);
            dbHandlerfname.SetInParameter(cmdfname, "@ccode", DbType.String, ccode);
            DataSet dsfname = dbHandlerfname.FillDataset(cmdfname);
            grv.DataSource = dsfname.Tables[0].DefaultView;
            grv.DataBind();
            return dsfname;

        }
        /// <summary>
        /// Same match without ccode, so rows with the same khata_no, fname and mname are returned
        /// from every ccode in the table.
        /// </summary>
        public DataSet FillGridViewnew(string databasname, string schemaname, ref GridView grv, string colunname, string tablename, string khata_no, string fname, string mname)
        {


            string strSelectfname = "select " + colunname + " from " + schemaname + "." + tablename + " where khata_no=@khata_no and fname=@fname and mname=@mname";

            DataBaseHandler dbHandlerfname = new DataBaseHandler(databasname, "LRSRO Connection StringMutation");
            DbCommand cmdfname = dbHandlerfname.SetCommandText(strSelectfname, CommandType.Text);
            dbHandlerfname.SetInParameter(cmdfname, "@khata_no", DbType.String, khata_no);
            dbHandlerfname.SetInParameter(cmdfname, "@fname", DbType.String, fname);
            dbHandlerfname.SetInParameter(cmdfname, "@mname", DbType.String, mname);
            DataSet dsfname = dbHandlerfname.FillDataset(cmdfname);
            grv.DataSource = dsfname.Tables[0].DefaultView;
            grv.DataBind();
            return dsfname;

        }
        /// <summary>
        /// Uses like for the two names, so the caller supplies the pattern: "A%" matches any fname
        /// starting with A, a value without % or _ behaves as an exact match, and an underscore
        /// inside a value matches any one character. khata_no is still compared exactly.
        /// </summary>
        public DataSet FillGridViewnew_apk(string databasname, string schemaname, ref GridView grv, string colunname, string tablename, string khata_no, string fname, string mname)
        {


            string strSelectfname = "select " + colunname + " from " + schemaname + "." + tablename + " where khata_no=@khata_no and fname like @fname and mname like @mname";

            DataBaseHandler dbHandlerfname = new DataBaseHandler(databasname, "LRSRO Connection StringMutation");
            DbCommand cmdfname = dbHandlerfname.SetCommandText(strSelectfname, CommandType.Text);
            dbHandlerfname.SetInParameter(cmdfname, "@khata_no", DbType.String, khata_no);
            dbHandlerfname.SetInParameter(cmdfname, "@fname", DbType.String, fname);
            dbHandlerfname.SetInParameter(cmdfname, "@mname", DbType.String, mname);
            DataSet dsfname = dbHandlerfname.FillDataset(cmdfname);
            grv.DataSource = dsfname.Tables[0].DefaultView;
            grv.DataBind();
            return dsfname;

        }
        /// <summary>
        /// Writes one new mutation. The header goes into mutregister, then one mut_kharedi row and
        /// one mut_kharedi_seller row per PinTable row, one mut_kharedi_buyer row for every pairing
        /// of a PinTable row with a NewVarsTable row, mut_deal rows when deal has text, one
        /// tblrordetails row per PinTable row, and one mut_others row per NewVarsTable row. The
        /// mutno argument is replaced by a freshly computed number. The outcome reaches the page
        /// only through lblMessage.Text or a rethrown exception.
        /// </summary>
        public void funtblMutvarRgister(string DataBaseName, string SchemaName,string loginid, string ccode, string mutno, string ss, string mutType, string mutName, string fname, string mname, string lname, DataTable NewVarsTable, DataTable PinTable, string refno, DateTime date1, DateTime date2, string mutdate1, string mutdate2, string deal, DataTable DataTblhak, ref Label lblMessage)
        {
            try
            {
                // Each free-text value that ends up inside quotes is escaped once here. Later
                // concatenations use these escaped copies, and the two tables are swapped for
                // escaped copies, so the caller's tables keep their original text.
                fname = SqlText(fname);
                mname = SqlText(mname);
                lname = SqlText(lname);
                mutName = SqlText(mutName);
                deal = SqlText(deal);
                NewVarsTable = QuoteTextCells(NewVarsTable);
                PinTable = QuoteTextCells(PinTable);
                // Looks up the username of the ccode's user_type 1 officer in m_officermast; that
                // name is passed to every stored-procedure call in this method as @para_login_id.
                string usernamm = objclscommonedit.funReturnSingleValue(DataBaseName, SchemaName + ".m_officermast", "username", "ccode='" + ccode + "' and user_type='1'", "");
                DataBaseHandler dbHandlerNextMutNo = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
                // The new number is one more than the largest mut_no stored in m_village_census
                // for this ccode: with 41 stored there, every row below is written as mutation 42.
                string strqrymutregister = "select max(mut_no)+1 from " + SchemaName + ".m_village_census where ccode=@para_ccode";
                DbCommand cmdNextMutNo = dbHandlerNextMutNo.SetCommandText(strqrymutregister, CommandType.Text);
                dbHandlerNextMutNo.SetInParameter(cmdNextMutNo, "@para_ccode", DbType.String, ccode);
                // ExecuteScalarstring returns the number as text. Convert.ToInt32 is applied to it
                // wherever it is written, so a non-numeric result throws while the header literal
                // is being built, before any insert.
                string mutno2 = dbHandlerNextMutNo.ExecuteScalarstring(cmdNextMutNo);

                // From here on mutno holds the new number, which is also the number the catch
                // passes to funcRollBackEntry. An exception before this line rolls back whatever
                // number the caller passed in.
                mutno = mutno2;
                // Each counter keeps only the value returned by the most recent ExecuteNonQuery of
                // its kind, not a running total. The check at the end treats a zero in any of them
                // as a failed save.
                int mainrow = 0;
                int Purchsrrow = 0;
                int BuyerRow = 0;
                int SellerRow = 0;


                string tablename = "mutregister";

                string setcol_val = "";
                string setcolval = "";
                // The procedure pairs columns with values by position, so setcol_val and setcolval
                // must stay in step: adding a column means adding its literal at the same place in
                // the value list. Here there are thirteen of each.
                setcol_val = "ccode,mut_no,mut_date,mut_info_date,mut_type,mut_name,talathi_id,ref_no1,ref_no2,ref_date1,ref_date2,amount,mut_status_code";
                // Text values go inside single quotes, while mut_no and mut_type are written as
                // bare integers; mutType must parse as an integer or Convert.ToInt32 throws before
                // anything is written. mutdate1 and mutdate2 become mut_date and mut_info_date,
                // and loginid goes into talathi_id.
                setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno) + ",'" + func.ConvertDateToMMddyyyyFormat(mutdate1) + "','" + func.ConvertDateToMMddyyyyFormat(mutdate2) + "'," + Convert.ToInt32(mutType) + ",'" + Convert.ToString(mutName) + "','" + Convert.ToString(loginid) + "'";
                // Convert.ToString("''") yields the two characters '', an empty SQL literal for
                // ref_no2. date1 and date2 pass through ToShortDateString, whose shape follows the
                // current culture, before ConvertDateToMMddyyyyFormat. amount is the decimal 0 and
                // mut_status_code is 1.
                setcolval = setcolval + ",'" + SqlText(refno) + "'," + Convert.ToString("''") + ",'" + func.ConvertDateToMMddyyyyFormat(date1.ToShortDateString()) + "','" + func.ConvertDateToMMddyyyyFormat(date2.ToShortDateString()) + "'," + Convert.ToDecimal("0") + ",1";
                DataBaseHandler dbHandlerMutnRestr = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");

                // sptblmutregister_all_em receives schema, table, column list, value list, officer
                // username and the fixed application name eMutation. The same handler builds every
                // later command in this method.
                DbCommand cmdMutnRestr = dbHandlerMutnRestr.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                dbHandlerMutnRestr.SetInParameter(cmdMutnRestr, "@para_schema_name", DbType.String, SchemaName);
                dbHandlerMutnRestr.SetInParameter(cmdMutnRestr, "@para_table_name", DbType.String, tablename);
                dbHandlerMutnRestr.SetInParameter(cmdMutnRestr, "@para_column_name", DbType.String, setcol_val);
                dbHandlerMutnRestr.SetInParameter(cmdMutnRestr, "@para_column_value", DbType.String, setcolval);
                dbHandlerMutnRestr.SetInParameter(cmdMutnRestr, "@para_login_id", DbType.String, usernamm);
                dbHandlerMutnRestr.SetInParameter(cmdMutnRestr, "@para_app_name", DbType.String, "eMutation");
                mainrow = dbHandlerMutnRestr.ExecuteNonQuery(cmdMutnRestr);
                int Counter = 0;
            
                // PinTable is read by position here: columns 0 to 8 must be pin and pin1 to pin8
                // in that order. The deal and tblrordetails loops read the same values by name, so
                // both the order and the names are required.
                foreach (DataRow pindatarow in PinTable.Rows)
                {
                    // Only the first PinTable row sends the extra remark column with 'Itar-M';
                    // later rows send the list without remark. With three PIN rows, one
                    // mut_kharedi row carries the remark and two do not.
                    if (Counter == 0)
                    {
                        setcol_val = "ccode,mut_no,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,or_code3,remark";
                        // or_code3 is written as the integer 64 on every purchase row, first or
                        // not.
                        setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno) + ",'" + Convert.ToString(pindatarow[0]) + "','" + Convert.ToString(pindatarow[1]) + "','" + Convert.ToString(pindatarow[2]) + "','" + Convert.ToString(pindatarow[3]) + "','" + Convert.ToString(pindatarow[4]) + "','" + Convert.ToString(pindatarow[5]) + "','" + Convert.ToString(pindatarow[6]) + "','" + Convert.ToString(pindatarow[7]) + "','" + Convert.ToString(pindatarow[8]) + "'," + Convert.ToInt32("64") + ",'Itar-M'";
                        tablename = "mut_kharedi";
                        DbCommand cmdMutnKhardi = dbHandlerMutnRestr.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_schema_name", DbType.String, SchemaName);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_table_name", DbType.String, tablename);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_column_name", DbType.String, setcol_val);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_column_value", DbType.String, setcolval);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_login_id", DbType.String, usernamm);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_app_name", DbType.String, "eMutation");
                        // Purchsrrow ends up holding the count from the last PIN row's insert
                        // only.
                        Purchsrrow = dbHandlerMutnRestr.ExecuteNonQuery(cmdMutnKhardi);
                        Counter++;
                    }
                    else
                    {
                     // Same twelve columns as the first row minus remark, so each value list here
                     // has exactly twelve literals.
                     setcol_val = "ccode,mut_no,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,or_code3";
                     setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno) + ",'" + Convert.ToString(pindatarow[0]) + "','" + Convert.ToString(pindatarow[1]) + "','" + Convert.ToString(pindatarow[2]) + "','" + Convert.ToString(pindatarow[3]) + "','" + Convert.ToString(pindatarow[4]) + "','" + Convert.ToString(pindatarow[5]) + "','" + Convert.ToString(pindatarow[6]) + "','" + Convert.ToString(pindatarow[7]) + "','" + Convert.ToString(pindatarow[8]) + "'," + Convert.ToInt32("64");
                     tablename = "mut_kharedi";
                     DbCommand cmdMutnKhardi = dbHandlerMutnRestr.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                     dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_schema_name", DbType.String, SchemaName);
                     dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_table_name", DbType.String, tablename);
                     dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_column_name", DbType.String, setcol_val);
                     dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_column_value", DbType.String, setcolval);
                     dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_login_id", DbType.String, usernamm);
                     dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_app_name", DbType.String, "eMutation");
                       Purchsrrow = dbHandlerMutnRestr.ExecuteNonQuery(cmdMutnKhardi);
                        Counter++;
                    }
                }
                
                // seller PIn
                foreach (DataRow pindatarow in PinTable.Rows)
                {
                    // The seller is the person named by the method's own fname, mname and lname,
                    // repeated on each PIN row. seller_usrno is 64 and seller_name is the text
                    // YES, matching the last two literals of the value list.
                    setcol_val = "ccode,mut_no,fname,mname,lname,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,seller_usrno,seller_name";
                    setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno) + ",'" + Convert.ToString(fname) + "','" + Convert.ToString(mname) + "','" + Convert.ToString(lname) + "','" + Convert.ToString(pindatarow[0]) + "','" + Convert.ToString(pindatarow[1]) + "','" + Convert.ToString(pindatarow[2]) + "','" + Convert.ToString(pindatarow[3]) + "','" + Convert.ToString(pindatarow[4]) + "','" + Convert.ToString(pindatarow[5]) + "','" + Convert.ToString(pindatarow[6]) + "','" + Convert.ToString(pindatarow[7]) + "','" + Convert.ToString(pindatarow[8]) + "',64,'YES'";
                    tablename = "mut_kharedi_seller";
                    DbCommand cmdMutnSeller = dbHandlerMutnRestr.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                    dbHandlerMutnRestr.SetInParameter(cmdMutnSeller, "@para_schema_name", DbType.String, SchemaName);
                    dbHandlerMutnRestr.SetInParameter(cmdMutnSeller, "@para_table_name", DbType.String, tablename);
                    dbHandlerMutnRestr.SetInParameter(cmdMutnSeller, "@para_column_name", DbType.String, setcol_val);
                    dbHandlerMutnRestr.SetInParameter(cmdMutnSeller, "@para_column_value", DbType.String, setcolval);
                    dbHandlerMutnRestr.SetInParameter(cmdMutnSeller, "@para_login_id", DbType.String, usernamm);
                    dbHandlerMutnRestr.SetInParameter(cmdMutnSeller, "@para_app_name", DbType.String, "eMutation");
                    // SellerRow reflects only the last seller insert; an empty PinTable leaves it
                    // at 0.
                    SellerRow = dbHandlerMutnRestr.ExecuteNonQuery(cmdMutnSeller);
                }
                // The buyer loop is a cross product: each NewVarsTable row is written once under
                // each PinTable row, so 2 PIN rows and 3 new persons produce 6 mut_kharedi_buyer
                // rows, each carrying the full set of PIN columns.
                foreach (DataRow pindatarow in PinTable.Rows)
                {

                    foreach (DataRow newvarrow in NewVarsTable.Rows)
                    {
                        string buyerdoctype = "";
                        // Column 6 of NewVarsTable is the buyer_age value despite the variable's
                        // name. It is written unquoted, so an empty cell becomes 0 and any other
                        // text must read as a number.
                        if (newvarrow[6].ToString() == "") buyerdoctype = "0"; else buyerdoctype = newvarrow[6].ToString();
                        setcol_val = "ccode,mut_no,fname,mname,lname,buyer_age,buyer_relation,buyer_apk,usrno,buyer_doc_type1,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";

                        // NewVarsTable is read by position: 2, 3 and 4 are fname, mname and lname,
                        // 6 the age, 7 buyer_relation, 8 buyer_apk and 0 usrno. Cells joined as
                        // objects turn DBNull into empty text, so a missing name is written as ''.
                        setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno) + ",'" + Convert.ToString(newvarrow[2]) + "','" + Convert.ToString(newvarrow[3]) + "','" + newvarrow[4] + "'," + buyerdoctype + ",'" + newvarrow[7] + "','" + newvarrow[8] + "'";
                        // usrno is written unquoted, so column 0 must hold a number;
                        // buyer_doc_type1 gets 64.
                        setcolval = setcolval + "," + Convert.ToString(newvarrow[0]) + "," + Convert.ToInt32("64") + ",'" + Convert.ToString(pindatarow[0]) + "','" + Convert.ToString(pindatarow[1]) + "','" + Convert.ToString(pindatarow[2]) + "','" + Convert.ToString(pindatarow[3]) + "','" + Convert.ToString(pindatarow[4]) + "','" + Convert.ToString(pindatarow[5]) + "','" + Convert.ToString(pindatarow[6]) + "','" + Convert.ToString(pindatarow[7]) + "','" + Convert.ToString(pindatarow[8]) + "'";
                        tablename = "mut_kharedi_buyer";
                        DbCommand cmdMutnBuyer = dbHandlerMutnRestr.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnBuyer, "@para_schema_name", DbType.String, SchemaName);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnBuyer, "@para_table_name", DbType.String, tablename);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnBuyer, "@para_column_name", DbType.String, setcol_val);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnBuyer, "@para_column_value", DbType.String, setcolval);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnBuyer, "@para_login_id", DbType.String, usernamm);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnBuyer, "@para_app_name", DbType.String, "eMutation");
                        // BuyerRow reflects the last pairing only. With an empty NewVarsTable the
                        // inner loop never runs and BuyerRow stays 0.
                        BuyerRow = dbHandlerMutnRestr.ExecuteNonQuery(cmdMutnBuyer);
                    }
                }
               
                // deal must not be null: Trim on null throws and sends control to the catch and
                // its rollback. Text made only of spaces counts as no deal, and then no mut_deal
                // rows are written.
                if (deal.Trim() != "")
                {
                    foreach (DataRow pindatarow in PinTable.Rows)
                    {
                        setcol_val = "ccode,mut_no,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,deal_text";
                        // The escaped deal text is written once per PIN row, with the PIN columns
                        // read by name; the counts of these inserts are not checked.
                        setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno) + ",'" + Convert.ToString(pindatarow["pin"]) + "','" + Convert.ToString(pindatarow["pin1"]) + "','" + Convert.ToString(pindatarow["pin2"]) + "','" + Convert.ToString(pindatarow["pin3"]) + "','" + Convert.ToString(pindatarow["pin4"]) + "','" + Convert.ToString(pindatarow["pin5"]) + "'," + "'" + Convert.ToString(pindatarow["pin6"]) + "','" + Convert.ToString(pindatarow["pin7"]) + "','" + Convert.ToString(pindatarow["pin8"]) + "'" + ",'" + deal + "'";
                        tablename = "mut_deal";
                        DbCommand cmdMutnDeal = dbHandlerMutnRestr.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnDeal, "@para_schema_name", DbType.String, SchemaName);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnDeal, "@para_table_name", DbType.String, tablename);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnDeal, "@para_column_name", DbType.String, setcol_val);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnDeal, "@para_column_value", DbType.String, setcolval);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnDeal, "@para_login_id", DbType.String, usernamm);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnDeal, "@para_app_name", DbType.String, "eMutation");
                        dbHandlerMutnRestr.ExecuteNonQuery(cmdMutnDeal);
                    }
                }


                // Each PIN row also gets a tblrordetails row that names the new number in
                // mutationno, not mut_no, with pending_mut_flag 'T'.
                foreach (DataRow pindatarow in PinTable.Rows)
                {
                    setcol_val = "ccode,mutationno,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,pending_mut_flag";
                    setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno);
                    setcolval = setcolval + ",'" + Convert.ToString(pindatarow["pin"]) + "','" + Convert.ToString(pindatarow["pin1"]) + "','" + Convert.ToString(pindatarow["pin2"]) + "','" + Convert.ToString(pindatarow["pin3"]) + "','" + Convert.ToString(pindatarow["pin4"]) + "','" + Convert.ToString(pindatarow["pin5"]) + "','" + Convert.ToString(pindatarow["pin6"]) + "','" + Convert.ToString(pindatarow["pin7"]) + "','" + Convert.ToString(pindatarow["pin8"]) + "','T'";
                    tablename = "tblrordetails";
                    DbCommand cmdrordetails = dbHandlerMutnRestr.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                    dbHandlerMutnRestr.SetInParameter(cmdrordetails, "@para_schema_name", DbType.String, SchemaName);
                    dbHandlerMutnRestr.SetInParameter(cmdrordetails, "@para_table_name", DbType.String, tablename);
                    dbHandlerMutnRestr.SetInParameter(cmdrordetails, "@para_column_name", DbType.String, setcol_val);
                    dbHandlerMutnRestr.SetInParameter(cmdrordetails, "@para_column_value", DbType.String, setcolval);
                    dbHandlerMutnRestr.SetInParameter(cmdrordetails, "@para_login_id", DbType.String, usernamm);
                    dbHandlerMutnRestr.SetInParameter(cmdrordetails, "@para_app_name", DbType.String, "eMutation");
                    dbHandlerMutnRestr.ExecuteNonQuery(cmdrordetails);
                }
                // Exceptions while writing mut_others are caught and dropped here. The method goes
                // on to the final check, and neither the label nor the rollback reflects such a
                // failure.
                try
                {
                    foreach (DataRow newvarrow in NewVarsTable.Rows)
                    {
                        setcol_val = "ccode,mut_no,firstname,middlename,surname,address,partytype,khata_no";

                        // Here NewVarsTable is read by column name, so besides the positional
                        // layout used for buyers it must have columns named fname, mname and
                        // lname. address is written as '--', and partytype and khata_no as empty
                        // text.
                        setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno) + ",'" + Convert.ToString(newvarrow["fname"]) + "','" + Convert.ToString(newvarrow["mname"]) + "','" + Convert.ToString(newvarrow["lname"]) + "','--','',''";
                        tablename = "mut_others";

                        DbCommand cmdherswala = dbHandlerMutnRestr.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                        dbHandlerMutnRestr.SetInParameter(cmdherswala, "@para_schema_name", DbType.String, SchemaName);
                        dbHandlerMutnRestr.SetInParameter(cmdherswala, "@para_table_name", DbType.String, tablename);
                        dbHandlerMutnRestr.SetInParameter(cmdherswala, "@para_column_name", DbType.String, setcol_val);
                        dbHandlerMutnRestr.SetInParameter(cmdherswala, "@para_column_value", DbType.String, setcolval);
                        dbHandlerMutnRestr.SetInParameter(cmdherswala, "@para_login_id", DbType.String, usernamm);
                        dbHandlerMutnRestr.SetInParameter(cmdherswala, "@para_app_name", DbType.String, "eMutation");
                        dbHandlerMutnRestr.ExecuteNonQuery(cmdherswala);
                        cmdNextMutNo.Parameters.Clear();
                    }
                }
                catch
                { }
            
                // This check runs only when nothing threw. It tests the last header, purchase,
                // seller and buyer counts, so an empty PinTable or NewVarsTable ends here as well.
                // This branch only sets the label and returns.
                if (mainrow == 0 || Purchsrrow == 0 || SellerRow == 0 || BuyerRow == 0)
                {
                    lblMessage.Text = "माहिती साठवली नाही";
                    return;

                }
                else
                {
                    // On success the label shows the fixed text ending in a dot directly followed
                    // by the new number, for example .42 for mutation 42.
                    lblMessage.Text = "माहिती साठवली फ़्रेरफ़ार क्रमांक ." + mutno2;
                }

            }

            catch (Exception Ex)
            {
                // Any exception sets the catch's label text, asks funcRollBackEntry to undo the
                // entry for ccode and the current mutno, and rethrows, so the page still receives
                // the exception after the label is set.
                lblMessage.Text = "समस्या :माहिती साठवली नाही";
                clsCommonFunctionBoja objBoja = new clsCommonFunctionBoja();
                objBoja.funcRollBackEntry(DataBaseName, SchemaName, ccode, Convert.ToInt32(mutno));
                throw Ex;
            }


        }

                                                      
        /// <summary>
        /// Follows the same sequence and tables as funtblMutvarRgister. The only difference is that
        /// each mut_deal row also stores deal_old, deal_new and deal_original. The caller's mutno
        /// is replaced the same way, and the empty-table check, the swallowed mut_others failures
        /// and the rollback on exception all behave the same.
        /// </summary>
        public void funtblMutvarRgister_new(string DataBaseName, string SchemaName, string loginid, string ccode, string mutno, string ss, string mutType, string mutName, string fname, string mname, string lname, DataTable NewVarsTable, DataTable PinTable, string refno, DateTime date1, DateTime date2, string mutdate1, string mutdate2, string deal, string deal_old, string deal_new, string deal_original, DataTable DataTblhak, ref Label lblMessage)
        {
            try
            {
                fname = SqlText(fname);
                mname = SqlText(mname);
                lname = SqlText(lname);
                mutName = SqlText(mutName);
                deal = SqlText(deal);
                // The three extra deal texts are escaped because they are written inside quotes
                // right after deal.
                deal_old = SqlText(deal_old);
                deal_new = SqlText(deal_new);
                deal_original = SqlText(deal_original);
                NewVarsTable = QuoteTextCells(NewVarsTable);
                PinTable = QuoteTextCells(PinTable);
                string usernamm = objclscommonedit.funReturnSingleValue(DataBaseName, SchemaName + ".m_officermast", "username", "ccode='" + ccode + "' and user_type='1'", "");
                DataBaseHandler dbHandlerNextMutNo = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
                // As in funtblMutvarRgister, the number comes from m_village_census for this ccode
                // plus one.
                string strqrymutregister = "select max(mut_no)+1 from " + SchemaName + ".m_village_census where ccode=@para_ccode";
                DbCommand cmdNextMutNo = dbHandlerNextMutNo.SetCommandText(strqrymutregister, CommandType.Text);
                dbHandlerNextMutNo.SetInParameter(cmdNextMutNo, "@para_ccode", DbType.String, ccode);
                // If ExecuteScalarstring returned null, Convert.ToInt32 would turn it into 0
                // instead of throwing, and the rows would be written as mutation 0.
                string mutno2 = dbHandlerNextMutNo.ExecuteScalarstring(cmdNextMutNo);

                mutno = mutno2;
                int mainrow = 0;
                int Purchsrrow = 0;
                int BuyerRow = 0;
                int SellerRow = 0;


                string tablename = "mutregister";

                string setcol_val = "";
                string setcolval = "";
                setcol_val = "ccode,mut_no,mut_date,mut_info_date,mut_type,mut_name,talathi_id,ref_no1,ref_no2,ref_date1,ref_date2,amount,mut_status_code";
                // Header literals are built exactly as in funtblMutvarRgister, thirteen values for
                // thirteen columns.
                setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno) + ",'" + func.ConvertDateToMMddyyyyFormat(mutdate1) + "','" + func.ConvertDateToMMddyyyyFormat(mutdate2) + "'," + Convert.ToInt32(mutType) + ",'" + Convert.ToString(mutName) + "','" + Convert.ToString(loginid) + "'";
                setcolval = setcolval + ",'" + SqlText(refno) + "'," + Convert.ToString("''") + ",'" + func.ConvertDateToMMddyyyyFormat(date1.ToShortDateString()) + "','" + func.ConvertDateToMMddyyyyFormat(date2.ToShortDateString()) + "'," + Convert.ToDecimal("0") + ",1";
                DataBaseHandler dbHandlerMutnRestr = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");

                DbCommand cmdMutnRestr = dbHandlerMutnRestr.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                dbHandlerMutnRestr.SetInParameter(cmdMutnRestr, "@para_schema_name", DbType.String, SchemaName);
                dbHandlerMutnRestr.SetInParameter(cmdMutnRestr, "@para_table_name", DbType.String, tablename);
                dbHandlerMutnRestr.SetInParameter(cmdMutnRestr, "@para_column_name", DbType.String, setcol_val);
                dbHandlerMutnRestr.SetInParameter(cmdMutnRestr, "@para_column_value", DbType.String, setcolval);
                dbHandlerMutnRestr.SetInParameter(cmdMutnRestr, "@para_login_id", DbType.String, usernamm);
                dbHandlerMutnRestr.SetInParameter(cmdMutnRestr, "@para_app_name", DbType.String, "eMutation");
                // mainrow holds the header insert's count; a zero here fails the final check even
                // if every later insert succeeds.
                mainrow = dbHandlerMutnRestr.ExecuteNonQuery(cmdMutnRestr);
                int Counter = 0;

                foreach (DataRow pindatarow in PinTable.Rows)
                {
                    // As in funtblMutvarRgister, only the first purchase row carries remark
                    // 'Itar-M'.
                    if (Counter == 0)
                    {
                        setcol_val = "ccode,mut_no,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,or_code3,remark";
                        setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno) + ",'" + Convert.ToString(pindatarow[0]) + "','" + Convert.ToString(pindatarow[1]) + "','" + Convert.ToString(pindatarow[2]) + "','" + Convert.ToString(pindatarow[3]) + "','" + Convert.ToString(pindatarow[4]) + "','" + Convert.ToString(pindatarow[5]) + "','" + Convert.ToString(pindatarow[6]) + "','" + Convert.ToString(pindatarow[7]) + "','" + Convert.ToString(pindatarow[8]) + "'," + Convert.ToInt32("64") + ",'Itar-M'";
                        tablename = "mut_kharedi";
                        DbCommand cmdMutnKhardi = dbHandlerMutnRestr.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_schema_name", DbType.String, SchemaName);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_table_name", DbType.String, tablename);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_column_name", DbType.String, setcol_val);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_column_value", DbType.String, setcolval);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_login_id", DbType.String, usernamm);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_app_name", DbType.String, "eMutation");
                        Purchsrrow = dbHandlerMutnRestr.ExecuteNonQuery(cmdMutnKhardi);
                        Counter++;
                    }
                    else
                    {
                        setcol_val = "ccode,mut_no,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,or_code3";
                        setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno) + ",'" + Convert.ToString(pindatarow[0]) + "','" + Convert.ToString(pindatarow[1]) + "','" + Convert.ToString(pindatarow[2]) + "','" + Convert.ToString(pindatarow[3]) + "','" + Convert.ToString(pindatarow[4]) + "','" + Convert.ToString(pindatarow[5]) + "','" + Convert.ToString(pindatarow[6]) + "','" + Convert.ToString(pindatarow[7]) + "','" + Convert.ToString(pindatarow[8]) + "'," + Convert.ToInt32("64");
                        tablename = "mut_kharedi";
                        DbCommand cmdMutnKhardi = dbHandlerMutnRestr.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_schema_name", DbType.String, SchemaName);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_table_name", DbType.String, tablename);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_column_name", DbType.String, setcol_val);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_column_value", DbType.String, setcolval);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_login_id", DbType.String, usernamm);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_app_name", DbType.String, "eMutation");
                        // Purchsrrow again holds only the last PIN row's result.
                        Purchsrrow = dbHandlerMutnRestr.ExecuteNonQuery(cmdMutnKhardi);
                        Counter++;
                    }
                }

                // seller PIn
                foreach (DataRow pindatarow in PinTable.Rows)
                {
                    setcol_val = "ccode,mut_no,fname,mname,lname,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,seller_usrno,seller_name";
                    // The seller name comes from fname, mname and lname, repeated for each PIN row
                    // with seller_usrno 64 and seller_name YES.
                    setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno) + ",'" + Convert.ToString(fname) + "','" + Convert.ToString(mname) + "','" + Convert.ToString(lname) + "','" + Convert.ToString(pindatarow[0]) + "','" + Convert.ToString(pindatarow[1]) + "','" + Convert.ToString(pindatarow[2]) + "','" + Convert.ToString(pindatarow[3]) + "','" + Convert.ToString(pindatarow[4]) + "','" + Convert.ToString(pindatarow[5]) + "','" + Convert.ToString(pindatarow[6]) + "','" + Convert.ToString(pindatarow[7]) + "','" + Convert.ToString(pindatarow[8]) + "',64,'YES'";
                    tablename = "mut_kharedi_seller";
                    DbCommand cmdMutnSeller = dbHandlerMutnRestr.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                    dbHandlerMutnRestr.SetInParameter(cmdMutnSeller, "@para_schema_name", DbType.String, SchemaName);
                    dbHandlerMutnRestr.SetInParameter(cmdMutnSeller, "@para_table_name", DbType.String, tablename);
                    dbHandlerMutnRestr.SetInParameter(cmdMutnSeller, "@para_column_name", DbType.String, setcol_val);
                    dbHandlerMutnRestr.SetInParameter(cmdMutnSeller, "@para_column_value", DbType.String, setcolval);
                    dbHandlerMutnRestr.SetInParameter(cmdMutnSeller, "@para_login_id", DbType.String, usernamm);
                    dbHandlerMutnRestr.SetInParameter(cmdMutnSeller, "@para_app_name", DbType.String, "eMutation");
                    SellerRow = dbHandlerMutnRestr.ExecuteNonQuery(cmdMutnSeller);
                }
                foreach (DataRow pindatarow in PinTable.Rows)
                {

                    // Cross product of PIN rows and new persons, as in funtblMutvarRgister; 2 × 3
                    // gives 6 buyer rows.
                    foreach (DataRow newvarrow in NewVarsTable.Rows)
                    {
                        string buyerdoctype = "";
                        // An empty column 6 becomes age 0; other text is written unquoted and must
                        // be numeric.
                        if (newvarrow[6].ToString() == "") buyerdoctype = "0"; else buyerdoctype = newvarrow[6].ToString();
                        setcol_val = "ccode,mut_no,fname,mname,lname,buyer_age,buyer_relation,buyer_apk,usrno,buyer_doc_type1,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";

                        setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno) + ",'" + Convert.ToString(newvarrow[2]) + "','" + Convert.ToString(newvarrow[3]) + "','" + newvarrow[4] + "'," + buyerdoctype + ",'" + newvarrow[7] + "','" + newvarrow[8] + "'";
                        setcolval = setcolval + "," + Convert.ToString(newvarrow[0]) + "," + Convert.ToInt32("64") + ",'" + Convert.ToString(pindatarow[0]) + "','" + Convert.ToString(pindatarow[1]) + "','" + Convert.ToString(pindatarow[2]) + "','" + Convert.ToString(pindatarow[3]) + "','" + Convert.ToString(pindatarow[4]) + "','" + Convert.ToString(pindatarow[5]) + "','" + Convert.ToString(pindatarow[6]) + "','" + Convert.ToString(pindatarow[7]) + "','" + Convert.ToString(pindatarow[8]) + "'";
                        tablename = "mut_kharedi_buyer";
                        DbCommand cmdMutnBuyer = dbHandlerMutnRestr.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnBuyer, "@para_schema_name", DbType.String, SchemaName);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnBuyer, "@para_table_name", DbType.String, tablename);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnBuyer, "@para_column_name", DbType.String, setcol_val);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnBuyer, "@para_column_value", DbType.String, setcolval);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnBuyer, "@para_login_id", DbType.String, usernamm);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnBuyer, "@para_app_name", DbType.String, "eMutation");
                        BuyerRow = dbHandlerMutnRestr.ExecuteNonQuery(cmdMutnBuyer);
                    }
                }
                // Same blank test as funtblMutvarRgister: a null deal throws here, and blank text
                // skips every mut_deal row, including the three extra texts.
                if (deal.Trim() != "")
                {
                    foreach (DataRow pindatarow in PinTable.Rows)
                    {
                        // The column list gains deal_text_old, deal_text_new and
                        // deal_text_original. Their literals follow deal in the same order, so
                        // both lists have fifteen entries: ccode, mut_no, nine PIN values and four
                        // deal texts.
                        setcol_val = "ccode,mut_no,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,deal_text,deal_text_old,deal_text_new,deal_text_original";
                        setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno) + ",'" + Convert.ToString(pindatarow["pin"]) + "','" + Convert.ToString(pindatarow["pin1"]) + "','" + Convert.ToString(pindatarow["pin2"]) + "','" + Convert.ToString(pindatarow["pin3"]) + "','" + Convert.ToString(pindatarow["pin4"]) + "','" + Convert.ToString(pindatarow["pin5"]) + "'," + "'" + Convert.ToString(pindatarow["pin6"]) + "','" + Convert.ToString(pindatarow["pin7"]) + "','" + Convert.ToString(pindatarow["pin8"]) + "'" + ",'" + deal + "','" + deal_old + "','" + deal_new + "'" + ",'" + deal_original + "'";
                        tablename = "mut_deal";
                        DbCommand cmdMutnDeal = dbHandlerMutnRestr.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnDeal, "@para_schema_name", DbType.String, SchemaName);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnDeal, "@para_table_name", DbType.String, tablename);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnDeal, "@para_column_name", DbType.String, setcol_val);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnDeal, "@para_column_value", DbType.String, setcolval);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnDeal, "@para_login_id", DbType.String, usernamm);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnDeal, "@para_app_name", DbType.String, "eMutation");
                        dbHandlerMutnRestr.ExecuteNonQuery(cmdMutnDeal);
                    }
                }


                // One tblrordetails row per PIN row with pending_mut_flag 'T', keyed by
                // mutationno.
                foreach (DataRow pindatarow in PinTable.Rows)
                {
                    setcol_val = "ccode,mutationno,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,pending_mut_flag";
                    setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno);
                    setcolval = setcolval + ",'" + Convert.ToString(pindatarow["pin"]) + "','" + Convert.ToString(pindatarow["pin1"]) + "','" + Convert.ToString(pindatarow["pin2"]) + "','" + Convert.ToString(pindatarow["pin3"]) + "','" + Convert.ToString(pindatarow["pin4"]) + "','" + Convert.ToString(pindatarow["pin5"]) + "','" + Convert.ToString(pindatarow["pin6"]) + "','" + Convert.ToString(pindatarow["pin7"]) + "','" + Convert.ToString(pindatarow["pin8"]) + "','T'";
                    tablename = "tblrordetails";
                    DbCommand cmdrordetails = dbHandlerMutnRestr.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                    dbHandlerMutnRestr.SetInParameter(cmdrordetails, "@para_schema_name", DbType.String, SchemaName);
                    dbHandlerMutnRestr.SetInParameter(cmdrordetails, "@para_table_name", DbType.String, tablename);
                    dbHandlerMutnRestr.SetInParameter(cmdrordetails, "@para_column_name", DbType.String, setcol_val);
                    dbHandlerMutnRestr.SetInParameter(cmdrordetails, "@para_column_value", DbType.String, setcolval);
                    dbHandlerMutnRestr.SetInParameter(cmdrordetails, "@para_login_id", DbType.String, usernamm);
                    dbHandlerMutnRestr.SetInParameter(cmdrordetails, "@para_app_name", DbType.String, "eMutation");
                    dbHandlerMutnRestr.ExecuteNonQuery(cmdrordetails);
                }
                // mut_others failures are swallowed here just as in funtblMutvarRgister.
                try
                {
                    foreach (DataRow newvarrow in NewVarsTable.Rows)
                    {
                        setcol_val = "ccode,mut_no,firstname,middlename,surname,address,partytype,khata_no";

                        // Names are read by column name, with fixed '--' address and empty
                        // partytype and khata_no.
                        setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno) + ",'" + Convert.ToString(newvarrow["fname"]) + "','" + Convert.ToString(newvarrow["mname"]) + "','" + Convert.ToString(newvarrow["lname"]) + "','--','',''";
                        tablename = "mut_others";

                        DbCommand cmdherswala = dbHandlerMutnRestr.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                        dbHandlerMutnRestr.SetInParameter(cmdherswala, "@para_schema_name", DbType.String, SchemaName);
                        dbHandlerMutnRestr.SetInParameter(cmdherswala, "@para_table_name", DbType.String, tablename);
                        dbHandlerMutnRestr.SetInParameter(cmdherswala, "@para_column_name", DbType.String, setcol_val);
                        dbHandlerMutnRestr.SetInParameter(cmdherswala, "@para_column_value", DbType.String, setcolval);
                        dbHandlerMutnRestr.SetInParameter(cmdherswala, "@para_login_id", DbType.String, usernamm);
                        dbHandlerMutnRestr.SetInParameter(cmdherswala, "@para_app_name", DbType.String, "eMutation");
                        dbHandlerMutnRestr.ExecuteNonQuery(cmdherswala);
                        cmdNextMutNo.Parameters.Clear();
                    }
                }
                catch
                { }

                // Zero in any of the four last counts sets the not-saved text and returns.
                if (mainrow == 0 || Purchsrrow == 0 || SellerRow == 0 || BuyerRow == 0)
                {
                    lblMessage.Text = "माहिती साठवली नाही";
                    return;

                }
                else
                {
                    // Success text ends with a dot and the new number.
                    lblMessage.Text = "माहिती साठवली फ़्रेरफ़ार क्रमांक ." + mutno2;
                }

            }

            catch (Exception Ex)
            {
                // Rollback and rethrow as in funtblMutvarRgister.
                lblMessage.Text = "समस्या :माहिती साठवली नाही";
                clsCommonFunctionBoja objBoja = new clsCommonFunctionBoja();
                objBoja.funcRollBackEntry(DataBaseName, SchemaName, ccode, Convert.ToInt32(mutno));
                throw Ex;
            }


        }

        /// <summary>
        /// Writes the same header, purchase, seller, buyer and deal rows into the verify_ tables
        /// through sptblmutregister_all, which is called with four parameters and no login name or
        /// application name. It writes no tblrordetails or mut_others rows, and on success it
        /// leaves lblMessage unchanged, so only a failure sets any text. The exception path still
        /// calls funcRollBackEntry with ccode and the current number.
        /// </summary>
        public void funtblMutvarRgister_verify(string DataBaseName, string SchemaName, string loginid, string ccode, string mutno, string ss, string mutType, string mutName, string fname, string mname, string lname, DataTable NewVarsTable, DataTable PinTable, string refno, DateTime date1, DateTime date2, string mutdate1, string mutdate2, string deal,  DataTable DataTblhak, ref Label lblMessage)
        {
            try
            {
                fname = SqlText(fname);
                mname = SqlText(mname);
                lname = SqlText(lname);
                mutName = SqlText(mutName);
                deal = SqlText(deal);
                NewVarsTable = QuoteTextCells(NewVarsTable);
                PinTable = QuoteTextCells(PinTable);
                string usernamm = objclscommonedit.funReturnSingleValue(DataBaseName, SchemaName + ".m_officermast", "username", "ccode='" + ccode + "' and user_type='1'", "");
                DataBaseHandler dbHandlerNextMutNo = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
                string strqrymutregister = "select max(mut_no)+1 from " + SchemaName + ".m_village_census where ccode=@para_ccode";
                DbCommand cmdNextMutNo = dbHandlerNextMutNo.SetCommandText(strqrymutregister, CommandType.Text);
                dbHandlerNextMutNo.SetInParameter(cmdNextMutNo, "@para_ccode", DbType.String, ccode);
                // The number is computed from m_village_census exactly as in the main register, so
                // it is the number the main tables would get next.
                string mutno2 = dbHandlerNextMutNo.ExecuteScalarstring(cmdNextMutNo);

                mutno = mutno2;
                int mainrow = 0;
                int Purchsrrow = 0;
                int BuyerRow = 0;
                int SellerRow = 0;





                // Every table name in this method carries the verify_ prefix; the column lists
                // match the main tables.
                string tablename = "verify_mutregister";

                string setcol_val = "";
                string setcolval = "";

                setcol_val = "ccode,mut_no,mut_date,mut_info_date,mut_type,mut_name,talathi_id,ref_no1,ref_no2,ref_date1,ref_date2,amount,mut_status_code";
                setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno) + ",'" + func.ConvertDateToMMddyyyyFormat(mutdate1) + "','" + func.ConvertDateToMMddyyyyFormat(mutdate2) + "'," + Convert.ToInt32(mutType) + ",'" + Convert.ToString(mutName) + "','" + Convert.ToString(loginid) + "'";
                setcolval = setcolval + ",'" + SqlText(refno) + "'," + Convert.ToString("''") + ",'" + func.ConvertDateToMMddyyyyFormat(date1.ToShortDateString()) + "','" + func.ConvertDateToMMddyyyyFormat(date2.ToShortDateString()) + "'," + Convert.ToDecimal("0") + ",1";
                DataBaseHandler dbHandlerMutnRestr = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");

                // This procedure takes schema, table, column list and value list only; no
                // @para_login_id or @para_app_name is set on any command in this method.
                DbCommand cmdMutnRestr = dbHandlerMutnRestr.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                dbHandlerMutnRestr.SetInParameter(cmdMutnRestr, "@para_schema_name", DbType.String, SchemaName);
                dbHandlerMutnRestr.SetInParameter(cmdMutnRestr, "@para_table_name", DbType.String, tablename);
                dbHandlerMutnRestr.SetInParameter(cmdMutnRestr, "@para_column_name", DbType.String, setcol_val);
                dbHandlerMutnRestr.SetInParameter(cmdMutnRestr, "@para_column_value", DbType.String, setcolval);
                mainrow = dbHandlerMutnRestr.ExecuteNonQuery(cmdMutnRestr);
                int Counter = 0;

                foreach (DataRow pindatarow in PinTable.Rows)
                {
                    if (Counter == 0)
                    {
                        // First PIN row again carries remark 'Itar-M' and or_code3 64.
                        setcol_val = "ccode,mut_no,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,or_code3,remark";
                        setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno) + ",'" + Convert.ToString(pindatarow[0]) + "','" + Convert.ToString(pindatarow[1]) + "','" + Convert.ToString(pindatarow[2]) + "','" + Convert.ToString(pindatarow[3]) + "','" + Convert.ToString(pindatarow[4]) + "','" + Convert.ToString(pindatarow[5]) + "','" + Convert.ToString(pindatarow[6]) + "','" + Convert.ToString(pindatarow[7]) + "','" + Convert.ToString(pindatarow[8]) + "'," + Convert.ToInt32("64") + ",'Itar-M'";
                        tablename = "verify_mut_kharedi";
                        DbCommand cmdMutnKhardi = dbHandlerMutnRestr.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_schema_name", DbType.String, SchemaName);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_table_name", DbType.String, tablename);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_column_name", DbType.String, setcol_val);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_column_value", DbType.String, setcolval);
                        Purchsrrow = dbHandlerMutnRestr.ExecuteNonQuery(cmdMutnKhardi);
                        Counter++;
                    }
                    else
                    {
                        setcol_val = "ccode,mut_no,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,or_code3";
                        setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno) + ",'" + Convert.ToString(pindatarow[0]) + "','" + Convert.ToString(pindatarow[1]) + "','" + Convert.ToString(pindatarow[2]) + "','" + Convert.ToString(pindatarow[3]) + "','" + Convert.ToString(pindatarow[4]) + "','" + Convert.ToString(pindatarow[5]) + "','" + Convert.ToString(pindatarow[6]) + "','" + Convert.ToString(pindatarow[7]) + "','" + Convert.ToString(pindatarow[8]) + "'," + Convert.ToInt32("64");
                        tablename = "verify_mut_kharedi";
                        DbCommand cmdMutnKhardi = dbHandlerMutnRestr.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_schema_name", DbType.String, SchemaName);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_table_name", DbType.String, tablename);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_column_name", DbType.String, setcol_val);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_column_value", DbType.String, setcolval);
                        Purchsrrow = dbHandlerMutnRestr.ExecuteNonQuery(cmdMutnKhardi);
                        Counter++;
                    }
                }

                // seller PIn
                foreach (DataRow pindatarow in PinTable.Rows)
                {
                    // Seller rows use the method's fname, mname and lname, seller_usrno 64 and
                    // seller_name YES.
                    setcol_val = "ccode,mut_no,fname,mname,lname,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,seller_usrno,seller_name";
                    setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno) + ",'" + Convert.ToString(fname) + "','" + Convert.ToString(mname) + "','" + Convert.ToString(lname) + "','" + Convert.ToString(pindatarow[0]) + "','" + Convert.ToString(pindatarow[1]) + "','" + Convert.ToString(pindatarow[2]) + "','" + Convert.ToString(pindatarow[3]) + "','" + Convert.ToString(pindatarow[4]) + "','" + Convert.ToString(pindatarow[5]) + "','" + Convert.ToString(pindatarow[6]) + "','" + Convert.ToString(pindatarow[7]) + "','" + Convert.ToString(pindatarow[8]) + "',64,'YES'";
                    tablename = "verify_mut_kharedi_seller";
                    DbCommand cmdMutnSeller = dbHandlerMutnRestr.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                    dbHandlerMutnRestr.SetInParameter(cmdMutnSeller, "@para_schema_name", DbType.String, SchemaName);
                    dbHandlerMutnRestr.SetInParameter(cmdMutnSeller, "@para_table_name", DbType.String, tablename);
                    dbHandlerMutnRestr.SetInParameter(cmdMutnSeller, "@para_column_name", DbType.String, setcol_val);
                    dbHandlerMutnRestr.SetInParameter(cmdMutnSeller, "@para_column_value", DbType.String, setcolval);
                    SellerRow = dbHandlerMutnRestr.ExecuteNonQuery(cmdMutnSeller);
                }
                foreach (DataRow pindatarow in PinTable.Rows)
                {

                    // Cross product of PIN rows and new persons into verify_mut_kharedi_buyer.
                    foreach (DataRow newvarrow in NewVarsTable.Rows)
                    {
                        string buyerdoctype = "";
                        // The empty test looks at column 6, but the written age comes from the
                        // column named buyer_age, so NewVarsTable needs that name. When column 6
                        // is empty the age is 0 whatever buyer_age holds.
                        if (newvarrow[6].ToString() == "") buyerdoctype = "0"; else buyerdoctype = newvarrow["buyer_age"].ToString();
                        setcol_val = "ccode,mut_no,fname,mname,lname,buyer_age,buyer_relation,buyer_apk,usrno,buyer_doc_type1,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";

                        // The buyer's names, buyer_relation, buyer_apk and, below, usrno are read
                        // by column name instead of by position, so NewVarsTable needs those
                        // column names here.
                        setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno) + ",'" + Convert.ToString(newvarrow["fname"]) + "','" + Convert.ToString(newvarrow["mname"]) + "','" + newvarrow["lname"] + "'," + buyerdoctype + ",'" + newvarrow["buyer_relation"] + "','" + newvarrow["buyer_apk"] + "'";
                        setcolval = setcolval + "," + Convert.ToString(newvarrow["usrno"]) + "," + Convert.ToInt32("64") + ",'" + Convert.ToString(pindatarow[0]) + "','" + Convert.ToString(pindatarow[1]) + "','" + Convert.ToString(pindatarow[2]) + "','" + Convert.ToString(pindatarow[3]) + "','" + Convert.ToString(pindatarow[4]) + "','" + Convert.ToString(pindatarow[5]) + "','" + Convert.ToString(pindatarow[6]) + "','" + Convert.ToString(pindatarow[7]) + "','" + Convert.ToString(pindatarow[8]) + "'";
                        tablename = "verify_mut_kharedi_buyer";
                        DbCommand cmdMutnBuyer = dbHandlerMutnRestr.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnBuyer, "@para_schema_name", DbType.String, SchemaName);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnBuyer, "@para_table_name", DbType.String, tablename);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnBuyer, "@para_column_name", DbType.String, setcol_val);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnBuyer, "@para_column_value", DbType.String, setcolval);
                        BuyerRow = dbHandlerMutnRestr.ExecuteNonQuery(cmdMutnBuyer);
                    }

                }

                // Only a deal that is exactly one space skips the deal rows. An empty string or
                // longer blank text is still written, and a null deal also passes this test and is
                // written as ''.
                if (deal != " ")
                {
                    foreach (DataRow pindatarow in PinTable.Rows)
                    {
                        setcol_val = "ccode,mut_no,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,deal_text";
                        setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno) + ",'" + Convert.ToString(pindatarow["pin"]) + "','" + Convert.ToString(pindatarow["pin1"]) + "','" + Convert.ToString(pindatarow["pin2"]) + "','" + Convert.ToString(pindatarow["pin3"]) + "','" + Convert.ToString(pindatarow["pin4"]) + "','" + Convert.ToString(pindatarow["pin5"]) + "'," + "'" + Convert.ToString(pindatarow["pin6"]) + "','" + Convert.ToString(pindatarow["pin7"]) + "','" + Convert.ToString(pindatarow["pin8"]) + "'" + ",'" + deal + "'";
                        tablename = "verify_mut_deal";
                        DbCommand cmdMutnDeal = dbHandlerMutnRestr.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnDeal, "@para_schema_name", DbType.String, SchemaName);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnDeal, "@para_table_name", DbType.String, tablename);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnDeal, "@para_column_name", DbType.String, setcol_val);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnDeal, "@para_column_value", DbType.String, setcolval);
                        dbHandlerMutnRestr.ExecuteNonQuery(cmdMutnDeal);
                    }
                }
                
                // There is no success text; a zero counter sets the not-saved label and returns
                // without a rollback.
                if (mainrow == 0 || Purchsrrow == 0 || SellerRow == 0 || BuyerRow == 0)
                {
                    lblMessage.Text = "माहिती साठवली नाही";
                    return;

                }

            }

            catch (Exception Ex)
            {
                lblMessage.Text = "समस्या :माहिती साठवली नाही";
                clsCommonFunctionBoja objBoja = new clsCommonFunctionBoja();
                objBoja.funcRollBackEntry(DataBaseName, SchemaName, ccode, Convert.ToInt32(mutno));
                throw Ex;
            }

        }

        /// <summary>
        /// Verify-table variant in which the seller rows carry fname_o, mname_o and lname_o instead
        /// of fname, mname and lname; only the _o names are escaped. It writes to the verify_
        /// tables through the four-parameter sptblmutregister_all like funtblMutvarRgister_verify.
        /// Here a zero counter also calls funcRollBackEntry before returning.
        /// </summary>
        public void funtblMutvarRgister_apk_verify(string DataBaseName, string SchemaName, string loginid, string ccode, string mutno, string ss, string mutType, string mutName, string fname, string mname, string lname, string fname_o,string mname_o,string lname_o,DataTable NewVarsTable, DataTable PinTable, string refno, DateTime date1, DateTime date2, string mutdate1, string mutdate2, string deal, DataTable DataTblhak, ref Label lblMessage)
        {
            try
            {
                fname_o = SqlText(fname_o);
                mname_o = SqlText(mname_o);
                lname_o = SqlText(lname_o);
                mutName = SqlText(mutName);
                deal = SqlText(deal);
                NewVarsTable = QuoteTextCells(NewVarsTable);
                PinTable = QuoteTextCells(PinTable);
                DataBaseHandler dbHandlerNextMutNo = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
                string strqrymutregister = "select max(mut_no)+1 from " + SchemaName + ".m_village_census where ccode=@para_ccode";
                DbCommand cmdNextMutNo = dbHandlerNextMutNo.SetCommandText(strqrymutregister, CommandType.Text);
                dbHandlerNextMutNo.SetInParameter(cmdNextMutNo, "@para_ccode", DbType.String, ccode);
                // The number is read before the officer username in this method; each is used only
                // after both are fetched.
                string mutno2 = dbHandlerNextMutNo.ExecuteScalarstring(cmdNextMutNo);
                string usernamm = objclscommonedit.funReturnSingleValue(DataBaseName, SchemaName + ".m_officermast", "username", "ccode='" + ccode + "' and user_type='1'", "");

                mutno = mutno2;
                int mainrow = 0;
                int Purchsrrow = 0;
                int BuyerRow = 0;
                int SellerRow = 0;





                string tablename = "verify_mutregister";

                string setcol_val = "";
                string setcolval = "";

                setcol_val = "ccode,mut_no,mut_date,mut_info_date,mut_type,mut_name,talathi_id,ref_no1,ref_no2,ref_date1,ref_date2,amount,mut_status_code";
                setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno) + ",'" + func.ConvertDateToMMddyyyyFormat(mutdate1) + "','" + func.ConvertDateToMMddyyyyFormat(mutdate2) + "'," + Convert.ToInt32(mutType) + ",'" + Convert.ToString(mutName) + "','" + Convert.ToString(loginid) + "'";
                setcolval = setcolval + ",'" + SqlText(refno) + "'," + Convert.ToString("''") + ",'" + func.ConvertDateToMMddyyyyFormat(date1.ToShortDateString()) + "','" + func.ConvertDateToMMddyyyyFormat(date2.ToShortDateString()) + "'," + Convert.ToDecimal("0") + ",1";
                DataBaseHandler dbHandlerMutnRestr = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");

                DbCommand cmdMutnRestr = dbHandlerMutnRestr.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                dbHandlerMutnRestr.SetInParameter(cmdMutnRestr, "@para_schema_name", DbType.String, SchemaName);
                dbHandlerMutnRestr.SetInParameter(cmdMutnRestr, "@para_table_name", DbType.String, tablename);
                dbHandlerMutnRestr.SetInParameter(cmdMutnRestr, "@para_column_name", DbType.String, setcol_val);
                dbHandlerMutnRestr.SetInParameter(cmdMutnRestr, "@para_column_value", DbType.String, setcolval);
                // mainrow holds the verify header insert's count for the final check.
                mainrow = dbHandlerMutnRestr.ExecuteNonQuery(cmdMutnRestr);
                int Counter = 0;

                foreach (DataRow pindatarow in PinTable.Rows)
                {
                    if (Counter == 0)
                    {
                        setcol_val = "ccode,mut_no,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,or_code3,remark";
                        // First verify purchase row carries remark 'Itar-M'; later rows omit that
                        // column.
                        setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno) + ",'" + Convert.ToString(pindatarow[0]) + "','" + Convert.ToString(pindatarow[1]) + "','" + Convert.ToString(pindatarow[2]) + "','" + Convert.ToString(pindatarow[3]) + "','" + Convert.ToString(pindatarow[4]) + "','" + Convert.ToString(pindatarow[5]) + "','" + Convert.ToString(pindatarow[6]) + "','" + Convert.ToString(pindatarow[7]) + "','" + Convert.ToString(pindatarow[8]) + "'," + Convert.ToInt32("64") + ",'Itar-M'";
                        tablename = "verify_mut_kharedi";
                        DbCommand cmdMutnKhardi = dbHandlerMutnRestr.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_schema_name", DbType.String, SchemaName);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_table_name", DbType.String, tablename);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_column_name", DbType.String, setcol_val);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_column_value", DbType.String, setcolval);
                        Purchsrrow = dbHandlerMutnRestr.ExecuteNonQuery(cmdMutnKhardi);
                        Counter++;
                    }
                    else
                    {
                        setcol_val = "ccode,mut_no,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,or_code3";
                        setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno) + ",'" + Convert.ToString(pindatarow[0]) + "','" + Convert.ToString(pindatarow[1]) + "','" + Convert.ToString(pindatarow[2]) + "','" + Convert.ToString(pindatarow[3]) + "','" + Convert.ToString(pindatarow[4]) + "','" + Convert.ToString(pindatarow[5]) + "','" + Convert.ToString(pindatarow[6]) + "','" + Convert.ToString(pindatarow[7]) + "','" + Convert.ToString(pindatarow[8]) + "'," + Convert.ToInt32("64");
                        tablename = "verify_mut_kharedi";
                        DbCommand cmdMutnKhardi = dbHandlerMutnRestr.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_schema_name", DbType.String, SchemaName);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_table_name", DbType.String, tablename);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_column_name", DbType.String, setcol_val);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_column_value", DbType.String, setcolval);
                        Purchsrrow = dbHandlerMutnRestr.ExecuteNonQuery(cmdMutnKhardi);
                        Counter++;
                    }
                }

                // seller PIn
                foreach (DataRow pindatarow in PinTable.Rows)
                {
                    setcol_val = "ccode,mut_no,fname,mname,lname,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,seller_usrno,seller_name";
                    // Seller rows take the _o names, escaped above, for every PIN row.
                    setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno) + ",'" + Convert.ToString(fname_o) + "','" + Convert.ToString(mname_o) + "','" + Convert.ToString(lname_o) + "','" + Convert.ToString(pindatarow[0]) + "','" + Convert.ToString(pindatarow[1]) + "','" + Convert.ToString(pindatarow[2]) + "','" + Convert.ToString(pindatarow[3]) + "','" + Convert.ToString(pindatarow[4]) + "','" + Convert.ToString(pindatarow[5]) + "','" + Convert.ToString(pindatarow[6]) + "','" + Convert.ToString(pindatarow[7]) + "','" + Convert.ToString(pindatarow[8]) + "',64,'YES'";
                    tablename = "verify_mut_kharedi_seller";
                    DbCommand cmdMutnSeller = dbHandlerMutnRestr.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                    dbHandlerMutnRestr.SetInParameter(cmdMutnSeller, "@para_schema_name", DbType.String, SchemaName);
                    dbHandlerMutnRestr.SetInParameter(cmdMutnSeller, "@para_table_name", DbType.String, tablename);
                    dbHandlerMutnRestr.SetInParameter(cmdMutnSeller, "@para_column_name", DbType.String, setcol_val);
                    dbHandlerMutnRestr.SetInParameter(cmdMutnSeller, "@para_column_value", DbType.String, setcolval);
                    SellerRow = dbHandlerMutnRestr.ExecuteNonQuery(cmdMutnSeller);
                }
                foreach (DataRow pindatarow in PinTable.Rows)
                {

                    foreach (DataRow newvarrow in NewVarsTable.Rows)
                    {
                        string buyerdoctype = "";
                        // Buyers are read by position here, as in funtblMutvarRgister, with column
                        // 6 as the age and empty meaning 0.
                        if (newvarrow[6].ToString() == "") buyerdoctype = "0"; else buyerdoctype = newvarrow[6].ToString();
                        setcol_val = "ccode,mut_no,fname,mname,lname,buyer_age,buyer_relation,buyer_apk,usrno,buyer_doc_type1,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";

                        // Positions 2 to 4 are the names, 7 the relation, 8 buyer_apk; position 0
                        // goes in unquoted as usrno below.
                        setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno) + ",'" + Convert.ToString(newvarrow[2]) + "','" + Convert.ToString(newvarrow[3]) + "','" + newvarrow[4] + "'," + buyerdoctype + ",'" + newvarrow[7] + "','" + newvarrow[8] + "'";
                        setcolval = setcolval + "," + Convert.ToString(newvarrow[0]) + "," + Convert.ToInt32("64") + ",'" + Convert.ToString(pindatarow[0]) + "','" + Convert.ToString(pindatarow[1]) + "','" + Convert.ToString(pindatarow[2]) + "','" + Convert.ToString(pindatarow[3]) + "','" + Convert.ToString(pindatarow[4]) + "','" + Convert.ToString(pindatarow[5]) + "','" + Convert.ToString(pindatarow[6]) + "','" + Convert.ToString(pindatarow[7]) + "','" + Convert.ToString(pindatarow[8]) + "'";
                        tablename = "verify_mut_kharedi_buyer";
                        DbCommand cmdMutnBuyer = dbHandlerMutnRestr.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnBuyer, "@para_schema_name", DbType.String, SchemaName);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnBuyer, "@para_table_name", DbType.String, tablename);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnBuyer, "@para_column_name", DbType.String, setcol_val);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnBuyer, "@para_column_value", DbType.String, setcolval);
                        BuyerRow = dbHandlerMutnRestr.ExecuteNonQuery(cmdMutnBuyer);
                    }

                }

                // The deal rows are skipped only when deal is exactly one space.
                if (deal != " ")
                {
                    foreach (DataRow pindatarow in PinTable.Rows)
                    {
                        setcol_val = "ccode,mut_no,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,deal_text";
                        setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno) + ",'" + Convert.ToString(pindatarow["pin"]) + "','" + Convert.ToString(pindatarow["pin1"]) + "','" + Convert.ToString(pindatarow["pin2"]) + "','" + Convert.ToString(pindatarow["pin3"]) + "','" + Convert.ToString(pindatarow["pin4"]) + "','" + Convert.ToString(pindatarow["pin5"]) + "'," + "'" + Convert.ToString(pindatarow["pin6"]) + "','" + Convert.ToString(pindatarow["pin7"]) + "','" + Convert.ToString(pindatarow["pin8"]) + "'" + ",'" + deal + "'";
                        tablename = "verify_mut_deal";
                        DbCommand cmdMutnDeal = dbHandlerMutnRestr.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnDeal, "@para_schema_name", DbType.String, SchemaName);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnDeal, "@para_table_name", DbType.String, tablename);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnDeal, "@para_column_name", DbType.String, setcol_val);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnDeal, "@para_column_value", DbType.String, setcolval);
                        dbHandlerMutnRestr.ExecuteNonQuery(cmdMutnDeal);
                    }
                }
                // A zero in any of the four counts sets the same text as the catch and calls
                // funcRollBackEntry before returning, so both failure paths undo the entry for
                // this number.
                if (mainrow == 0 || Purchsrrow == 0 || SellerRow == 0 || BuyerRow == 0)
                {
                    lblMessage.Text = "समस्या :माहिती साठवली नाही";
                    clsCommonFunctionBoja objBoja = new clsCommonFunctionBoja();
                    objBoja.funcRollBackEntry(DataBaseName, SchemaName, ccode, Convert.ToInt32(mutno));
                    return;
                }


            }

            catch (Exception Ex)
            {
                // An exception also rolls back and is then rethrown to the page.
                lblMessage.Text = "समस्या :माहिती साठवली नाही";
                clsCommonFunctionBoja objBoja = new clsCommonFunctionBoja();
                objBoja.funcRollBackEntry(DataBaseName, SchemaName, ccode, Convert.ToInt32(mutno));
                throw Ex;
            }

        }
        
        /// <summary>
        /// Main-table counterpart of funtblMutvarRgister_apk_verify: the same inserts as
        /// funtblMutvarRgister, with the seller named by the _o names, plus
        /// mut_kharedi_hak_sod_seller rows taken from DataTblhak. It writes tblrordetails rows but
        /// no mut_others rows, and it skips mut_deal only when deal is exactly one space.
        /// </summary>
        public void funtblMutvarRgister_apk(string DataBaseName, string SchemaName, string loginid, string ccode, string mutno, string ss, string mutType, string mutName, string fname, string mname, string lname, string fname_o, string mname_o, string lname_o, DataTable NewVarsTable, DataTable PinTable, string refno, DateTime date1, DateTime date2, string mutdate1, string mutdate2, string deal,  DataTable DataTblhak, ref Label lblMessage)
        {
            try
            {
                fname_o = SqlText(fname_o);
                mname_o = SqlText(mname_o);
                lname_o = SqlText(lname_o);
                mutName = SqlText(mutName);
                deal = SqlText(deal);
                NewVarsTable = QuoteTextCells(NewVarsTable);
                PinTable = QuoteTextCells(PinTable);
                // DataTblhak is escaped as well because its cells are written inside quotes; a
                // null table stays null and its section is then skipped.
                DataTblhak = QuoteTextCells(DataTblhak);


                DataBaseHandler dbHandlerNextMutNo = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
                string strqrymutregister = "select max(mut_no)+1 from " + SchemaName + ".m_village_census where ccode=@para_ccode";
                DbCommand cmdNextMutNo = dbHandlerNextMutNo.SetCommandText(strqrymutregister, CommandType.Text);
                dbHandlerNextMutNo.SetInParameter(cmdNextMutNo, "@para_ccode", DbType.String, ccode);
                string mutno2 = dbHandlerNextMutNo.ExecuteScalarstring(cmdNextMutNo);
                 // The officer username is fetched after the number and sent with every call in
                 // this method.
                 string usernamm = objclscommonedit.funReturnSingleValue(DataBaseName, SchemaName + ".m_officermast", "username", "ccode='" + ccode + "' and user_type='1'", "");

                mutno = mutno2;
                int mainrow = 0;
                int Purchsrrow = 0;
                int BuyerRow = 0;
                int SellerRow = 0;


                string tablename = "mutregister";

                string setcol_val = "";
                string setcolval = "";
                setcol_val = "ccode,mut_no,mut_date,mut_info_date,mut_type,mut_name,talathi_id,ref_no1,ref_no2,ref_date1,ref_date2,amount,mut_status_code";
                setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno) + ",'" + func.ConvertDateToMMddyyyyFormat(mutdate1) + "','" + func.ConvertDateToMMddyyyyFormat(mutdate2) + "'," + Convert.ToInt32(mutType) + ",'" + Convert.ToString(mutName) + "','" + Convert.ToString(loginid) + "'";
                setcolval = setcolval + ",'" + SqlText(refno) + "'," + Convert.ToString("''") + ",'" + func.ConvertDateToMMddyyyyFormat(date1.ToShortDateString()) + "','" + func.ConvertDateToMMddyyyyFormat(date2.ToShortDateString()) + "'," + Convert.ToDecimal("0") + ",1";
                DataBaseHandler dbHandlerMutnRestr = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");

                DbCommand cmdMutnRestr = dbHandlerMutnRestr.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                dbHandlerMutnRestr.SetInParameter(cmdMutnRestr, "@para_schema_name", DbType.String, SchemaName);
                dbHandlerMutnRestr.SetInParameter(cmdMutnRestr, "@para_table_name", DbType.String, tablename);
                dbHandlerMutnRestr.SetInParameter(cmdMutnRestr, "@para_column_name", DbType.String, setcol_val);
                dbHandlerMutnRestr.SetInParameter(cmdMutnRestr, "@para_column_value", DbType.String, setcolval);
                 dbHandlerMutnRestr.SetInParameter(cmdMutnRestr, "@para_login_id", DbType.String, usernamm);
                dbHandlerMutnRestr.SetInParameter(cmdMutnRestr, "@para_app_name", DbType.String, "eMutation");
                // Header insert through sptblmutregister_all_em with login name and eMutation, as
                // in the main register.
                mainrow = dbHandlerMutnRestr.ExecuteNonQuery(cmdMutnRestr);
                int Counter = 0;

                foreach (DataRow pindatarow in PinTable.Rows)
                {
                    if (Counter == 0)
                    {
                        setcol_val = "ccode,mut_no,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,or_code3,remark";
                        setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno) + ",'" + Convert.ToString(pindatarow[0]) + "','" + Convert.ToString(pindatarow[1]) + "','" + Convert.ToString(pindatarow[2]) + "','" + Convert.ToString(pindatarow[3]) + "','" + Convert.ToString(pindatarow[4]) + "','" + Convert.ToString(pindatarow[5]) + "','" + Convert.ToString(pindatarow[6]) + "','" + Convert.ToString(pindatarow[7]) + "','" + Convert.ToString(pindatarow[8]) + "'," + Convert.ToInt32("64") + ",'Itar-M'";
                        tablename = "mut_kharedi";
                        DbCommand cmdMutnKhardi = dbHandlerMutnRestr.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_schema_name", DbType.String, SchemaName);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_table_name", DbType.String, tablename);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_column_name", DbType.String, setcol_val);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_column_value", DbType.String, setcolval);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_login_id", DbType.String, usernamm);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_app_name", DbType.String, "eMutation");
                        
                        // Purchsrrow takes the first purchase row's count and is overwritten by
                        // each later one.
                        Purchsrrow = dbHandlerMutnRestr.ExecuteNonQuery(cmdMutnKhardi);
                        Counter++;
                    }
                    else
                    {
                        setcol_val = "ccode,mut_no,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,or_code3";
                        setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno) + ",'" + Convert.ToString(pindatarow[0]) + "','" + Convert.ToString(pindatarow[1]) + "','" + Convert.ToString(pindatarow[2]) + "','" + Convert.ToString(pindatarow[3]) + "','" + Convert.ToString(pindatarow[4]) + "','" + Convert.ToString(pindatarow[5]) + "','" + Convert.ToString(pindatarow[6]) + "','" + Convert.ToString(pindatarow[7]) + "','" + Convert.ToString(pindatarow[8]) + "'," + Convert.ToInt32("64");
                        tablename = "mut_kharedi";
                        DbCommand cmdMutnKhardi = dbHandlerMutnRestr.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_schema_name", DbType.String, SchemaName);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_table_name", DbType.String, tablename);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_column_name", DbType.String, setcol_val);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_column_value", DbType.String, setcolval);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_login_id", DbType.String, usernamm);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnKhardi, "@para_app_name", DbType.String, "eMutation");
                        Purchsrrow = dbHandlerMutnRestr.ExecuteNonQuery(cmdMutnKhardi);
                        Counter++;
                    }
                }

                // seller PIn
                foreach (DataRow pindatarow in PinTable.Rows)
                {
                    setcol_val = "ccode,mut_no,fname,mname,lname,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,seller_usrno,seller_name";
                    // Seller rows carry fname_o, mname_o and lname_o with seller_usrno 64 and
                    // seller_name YES.
                    setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno) + ",'" + Convert.ToString(fname_o) + "','" + Convert.ToString(mname_o) + "','" + Convert.ToString(lname_o) + "','" + Convert.ToString(pindatarow[0]) + "','" + Convert.ToString(pindatarow[1]) + "','" + Convert.ToString(pindatarow[2]) + "','" + Convert.ToString(pindatarow[3]) + "','" + Convert.ToString(pindatarow[4]) + "','" + Convert.ToString(pindatarow[5]) + "','" + Convert.ToString(pindatarow[6]) + "','" + Convert.ToString(pindatarow[7]) + "','" + Convert.ToString(pindatarow[8]) + "',64,'YES'";
                    tablename = "mut_kharedi_seller";
                    DbCommand cmdMutnSeller = dbHandlerMutnRestr.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                    dbHandlerMutnRestr.SetInParameter(cmdMutnSeller, "@para_schema_name", DbType.String, SchemaName);
                    dbHandlerMutnRestr.SetInParameter(cmdMutnSeller, "@para_table_name", DbType.String, tablename);
                    dbHandlerMutnRestr.SetInParameter(cmdMutnSeller, "@para_column_name", DbType.String, setcol_val);
                    dbHandlerMutnRestr.SetInParameter(cmdMutnSeller, "@para_column_value", DbType.String, setcolval);
                    dbHandlerMutnRestr.SetInParameter(cmdMutnSeller, "@para_login_id", DbType.String, usernamm);
                    dbHandlerMutnRestr.SetInParameter(cmdMutnSeller, "@para_app_name", DbType.String, "eMutation");
                    SellerRow = dbHandlerMutnRestr.ExecuteNonQuery(cmdMutnSeller);
                }
                foreach (DataRow pindatarow in PinTable.Rows)
                {

                    // Buyers are the cross product of PIN rows and NewVarsTable rows, read by
                    // position with buyer_doc_type1 64.
                    foreach (DataRow newvarrow in NewVarsTable.Rows)
                    {
                        string buyerdoctype = "";
                        if (newvarrow[6].ToString() == "") buyerdoctype = "0"; else buyerdoctype = newvarrow[6].ToString();
                        setcol_val = "ccode,mut_no,fname,mname,lname,buyer_age,buyer_relation,buyer_apk,usrno,buyer_doc_type1,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";

                        setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno) + ",'" + Convert.ToString(newvarrow[2]) + "','" + Convert.ToString(newvarrow[3]) + "','" + newvarrow[4] + "'," + buyerdoctype + ",'" + newvarrow[7] + "','" + newvarrow[8] + "'";
                        setcolval = setcolval + "," + Convert.ToString(newvarrow[0]) + "," + Convert.ToInt32("64") + ",'" + Convert.ToString(pindatarow[0]) + "','" + Convert.ToString(pindatarow[1]) + "','" + Convert.ToString(pindatarow[2]) + "','" + Convert.ToString(pindatarow[3]) + "','" + Convert.ToString(pindatarow[4]) + "','" + Convert.ToString(pindatarow[5]) + "','" + Convert.ToString(pindatarow[6]) + "','" + Convert.ToString(pindatarow[7]) + "','" + Convert.ToString(pindatarow[8]) + "'";
                        tablename = "mut_kharedi_buyer";
                        DbCommand cmdMutnBuyer = dbHandlerMutnRestr.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnBuyer, "@para_schema_name", DbType.String, SchemaName);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnBuyer, "@para_table_name", DbType.String, tablename);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnBuyer, "@para_column_name", DbType.String, setcol_val);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnBuyer, "@para_column_value", DbType.String, setcolval);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnBuyer, "@para_login_id", DbType.String, usernamm);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnBuyer, "@para_app_name", DbType.String, "eMutation");
                        
                        
                        BuyerRow = dbHandlerMutnRestr.ExecuteNonQuery(cmdMutnBuyer);
                    }

                }





                //Creating Hak Halsod

                if (DataTblhak == null)
                { }
                else
                {

                    // Rows go in only when DataTblhak is non-null and has rows. Each of its rows
                    // is paired with every PIN row, so 2 PIN rows and 1 row here give 2
                    // mut_kharedi_hak_sod_seller rows.
                    if (DataTblhak.Rows.Count > 0)
                    {
                        foreach (DataRow pindatarow in PinTable.Rows)
                        {
                            foreach (DataRow newvarrow in DataTblhak.Rows)
                            {

                                setcol_val = "ccode,mut_no,fname,mname,lname,buyer_age,buyer_relation,buyer_apk,usrno,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";

                                // DataTblhak uses the same positional layout as NewVarsTable:
                                // names in 2 to 4, age in 6 with empty as 0, relation in 7,
                                // buyer_apk in 8 and usrno in 0. No buyer_doc_type1 column is
                                // sent, so the lists have eighteen entries each.
                                setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno) + ",'" + Convert.ToString(newvarrow[2]) + "','" + Convert.ToString(newvarrow[3]) + "','" + Convert.ToString(newvarrow[4]) + "'," + (Convert.ToString(newvarrow[6]) == "" ? "0" : Convert.ToString(newvarrow[6])) + ",'" + Convert.ToString(newvarrow[7]) + "','" + Convert.ToString(newvarrow[8]) + "'";
                                setcolval = setcolval + "," + Convert.ToString(newvarrow[0]) + ",'" + Convert.ToString(pindatarow[0]) + "','" + Convert.ToString(pindatarow[1]) + "','" + Convert.ToString(pindatarow[2]) + "','" + Convert.ToString(pindatarow[3]) + "','" + Convert.ToString(pindatarow[4]) + "','" + Convert.ToString(pindatarow[5]) + "','" + Convert.ToString(pindatarow[6]) + "','" + Convert.ToString(pindatarow[7]) + "','" + Convert.ToString(pindatarow[8]) + "'";
                                tablename = "mut_kharedi_hak_sod_seller";
                                DbCommand cmdMutnhak = dbHandlerMutnRestr.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                                dbHandlerMutnRestr.SetInParameter(cmdMutnhak, "@para_schema_name", DbType.String, SchemaName);
                                dbHandlerMutnRestr.SetInParameter(cmdMutnhak, "@para_table_name", DbType.String, tablename);
                                dbHandlerMutnRestr.SetInParameter(cmdMutnhak, "@para_column_name", DbType.String, setcol_val);
                                dbHandlerMutnRestr.SetInParameter(cmdMutnhak, "@para_column_value", DbType.String, setcolval);
                                dbHandlerMutnRestr.SetInParameter(cmdMutnhak, "@para_login_id", DbType.String, usernamm);
                                dbHandlerMutnRestr.SetInParameter(cmdMutnhak, "@para_app_name", DbType.String, "eMutation");
                                
                                // These inserts update no counter, so their results never change
                                // the final message.
                                dbHandlerMutnRestr.ExecuteNonQuery(cmdMutnhak);
                            }

                        }
                    }


                }//End for Hak halsod
                // Deal rows are skipped only for a deal of exactly one space; an empty deal is
                // written as ''.
                if (deal != " ")
                {
                    foreach (DataRow pindatarow in PinTable.Rows)
                    {
                        setcol_val = "ccode,mut_no,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,deal_text";
                        setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno) + ",'" + Convert.ToString(pindatarow["pin"]) + "','" + Convert.ToString(pindatarow["pin1"]) + "','" + Convert.ToString(pindatarow["pin2"]) + "','" + Convert.ToString(pindatarow["pin3"]) + "','" + Convert.ToString(pindatarow["pin4"]) + "','" + Convert.ToString(pindatarow["pin5"]) + "'," + "'" + Convert.ToString(pindatarow["pin6"]) + "','" + Convert.ToString(pindatarow["pin7"]) + "','" + Convert.ToString(pindatarow["pin8"]) + "'" + ",'" + deal + "'";
                        tablename = "mut_deal";

                        DbCommand cmdMutnDeal = dbHandlerMutnRestr.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);

                        dbHandlerMutnRestr.SetInParameter(cmdMutnDeal, "@para_schema_name", DbType.String, SchemaName);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnDeal, "@para_table_name", DbType.String, tablename);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnDeal, "@para_column_name", DbType.String, setcol_val);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnDeal, "@para_column_value", DbType.String, setcolval);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnDeal, "@para_login_id", DbType.String, usernamm);
                        dbHandlerMutnRestr.SetInParameter(cmdMutnDeal, "@para_app_name", DbType.String, "eMutation");
                        
                        dbHandlerMutnRestr.ExecuteNonQuery(cmdMutnDeal);
                    }
                }
                
                
                // One tblrordetails row per PIN row with pending_mut_flag 'T'.
                foreach (DataRow pindatarow in PinTable.Rows)
                {
                    setcol_val = "ccode,mutationno,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,pending_mut_flag";
                    setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno);
                    setcolval = setcolval + ",'" + Convert.ToString(pindatarow["pin"]) + "','" + Convert.ToString(pindatarow["pin1"]) + "','" + Convert.ToString(pindatarow["pin2"]) + "','" + Convert.ToString(pindatarow["pin3"]) + "','" + Convert.ToString(pindatarow["pin4"]) + "','" + Convert.ToString(pindatarow["pin5"]) + "','" + Convert.ToString(pindatarow["pin6"]) + "','" + Convert.ToString(pindatarow["pin7"]) + "','" + Convert.ToString(pindatarow["pin8"]) + "','T'";
                    tablename = "tblrordetails";
                    DbCommand cmdrordetails = dbHandlerMutnRestr.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                    dbHandlerMutnRestr.SetInParameter(cmdrordetails, "@para_schema_name", DbType.String, SchemaName);
                    dbHandlerMutnRestr.SetInParameter(cmdrordetails, "@para_table_name", DbType.String, tablename);
                    dbHandlerMutnRestr.SetInParameter(cmdrordetails, "@para_column_name", DbType.String, setcol_val);
                    dbHandlerMutnRestr.SetInParameter(cmdrordetails, "@para_column_value", DbType.String, setcolval);
                    dbHandlerMutnRestr.SetInParameter(cmdrordetails, "@para_login_id", DbType.String, usernamm);
                    dbHandlerMutnRestr.SetInParameter(cmdrordetails, "@para_app_name", DbType.String, "eMutation");
                    dbHandlerMutnRestr.ExecuteNonQuery(cmdrordetails);
                }

                // A zero counter sets the not-saved text and returns; this branch does not call
                // funcRollBackEntry.
                if (mainrow == 0 || Purchsrrow == 0 || SellerRow == 0 || BuyerRow == 0)
                {
                    lblMessage.Text = "माहिती साठवली नाही";
                    return;

                }
                else
                {
                    // Success text ends with a dot and the new number, as in funtblMutvarRgister.
                    lblMessage.Text = "माहिती साठवली फ़्रेरफ़ार क्रमांक ." + mutno2;
                }

            }

            catch (Exception Ex)
            {
                // Exceptions roll back the current number and are rethrown.
                lblMessage.Text = "समस्या :माहिती साठवली नाही";
                clsCommonFunctionBoja objBoja = new clsCommonFunctionBoja();
                objBoja.funcRollBackEntry(DataBaseName, SchemaName, ccode, Convert.ToInt32(mutno));
                throw Ex;
            }


        }
        /// <summary>
        /// Returns the distinct seller names stored for one mutation. Since the seller is written
        /// once per PIN row with the same name, 3 PIN rows collapse to one row here. mut_no goes
        /// through Convert.ToInt32: non-digits throw FormatException, and null becomes 0.
        /// </summary>
        public DataSet funGetSellername(string databsename, string schemaname, string ccode, string mut_no)
        {
            DataSet ds = new DataSet();
            string strSelect = "select distinct fname,mname,lname from "
                  + " " + schemaname + ". mut_kharedi_seller where ccode=@ccode and mut_no=@mut_no ";
            DataBaseHandler dbHandlerstorw = new DataBaseHandler(databsename, "LRSRO Connection StringMutation");
            DbCommand cmdstore = dbHandlerstorw.SetCommandText(strSelect, CommandType.Text);
            dbHandlerstorw.SetInParameter(cmdstore, "@mut_no", DbType.Int32, Convert.ToInt32(mut_no));
            dbHandlerstorw.SetInParameter(cmdstore, "@ccode", DbType.String, ccode);
            ds = dbHandlerstorw.FillDataset(cmdstore);
            return ds;
        }
        /// <summary>
        /// Returns one row per stored seller row with its nine PIN columns; duplicates are kept,
        /// and the query gives no order.
        /// </summary>
        public DataSet funGetSellerpin(string databsename, string schemaname, string ccode, string mut_no)
        {
            DataSet ds = new DataSet();
            string strSelect = "select pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8 from "
                  + " " + schemaname + ".mut_kharedi_seller where ccode=@ccode and mut_no=@mut_no";
            DataBaseHandler dbHandlerstorw = new DataBaseHandler(databsename, "LRSRO Connection StringMutation");
            DbCommand cmdstore = dbHandlerstorw.SetCommandText(strSelect, CommandType.Text);
            dbHandlerstorw.SetInParameter(cmdstore, "@mut_no", DbType.Int32, Convert.ToInt32(mut_no));
            dbHandlerstorw.SetInParameter(cmdstore, "@ccode", DbType.String, ccode);
            ds = dbHandlerstorw.FillDataset(cmdstore);
            return ds;
        }
        /// <summary>
        /// distinct(usrno) is not DISTINCT ON: the parentheses only wrap the first column, and
        /// whole selected rows are de-duplicated. The per-PIN copies written by the register
        /// methods differ only in PIN columns, which are not selected, so 2 PIN rows × 3 buyers
        /// come back as 3 rows.
        /// </summary>
        public DataSet funGetBuyer(string databsename, string schemaname, string ccode, string mut_no)
        {
            DataSet ds = new DataSet();
            string strSelect = "select distinct(usrno),fname,mname,lname,topan_name,buyer_age,buyer_relation,buyer_apk from "
                  + " " + schemaname + ".mut_kharedi_buyer where ccode=@ccode and mut_no=@mut_no";
            DataBaseHandler dbHandlerstorw = new DataBaseHandler(databsename, "LRSRO Connection StringMutation");
            DbCommand cmdstore = dbHandlerstorw.SetCommandText(strSelect, CommandType.Text);
            dbHandlerstorw.SetInParameter(cmdstore, "@mut_no", DbType.Int32, Convert.ToInt32(mut_no));
            dbHandlerstorw.SetInParameter(cmdstore, "@ccode", DbType.String, ccode);
            ds = dbHandlerstorw.FillDataset(cmdstore);
            return ds;
        }
        /// <summary>
        /// Returns ref_no1, ref_date1 and ref_date2 from the mutregister header rows for one ccode
        /// and number; an unknown number gives an empty first table.
        /// </summary>
        public DataSet funGetMutKhardiDetail(string databsename, string schemaname, string ccode, string mut_no)
        {
            DataSet ds = new DataSet();
            string strSelect = "select ref_no1,ref_date1,ref_date2 from "
                  + schemaname + ".mutregister where ccode=@ccode and mut_no=@mut_no";
            DataBaseHandler dbHandlerstorw = new DataBaseHandler(databsename, "LRSRO Connection StringMutation");
            DbCommand cmdstore = dbHandlerstorw.SetCommandText(strSelect, CommandType.Text);
            dbHandlerstorw.SetInParameter(cmdstore, "@mut_no", DbType.Int32, Convert.ToInt32(mut_no));
            dbHandlerstorw.SetInParameter(cmdstore, "@ccode", DbType.String, ccode);
            ds = dbHandlerstorw.FillDataset(cmdstore);
            return ds;
        }
        /// <summary>
        /// Returns name, number, dates, type, ref_no2, ref_date2 and amount from mutregister for
        /// one ccode and number; an unknown number gives an empty table rather than an exception.
        /// </summary>
        public DataSet funGetMutdetail(string databsename, string schemaname, string ccode, string mut_no)
        {
            DataSet ds = new DataSet();
            string strSelect = "select mut_name,mut_no,mut_date,mut_type,mut_info_date,ref_no2,ref_date2,amount from "
                  + " " + schemaname + ".mutregister where ccode=@ccode and mut_no=@mut_no";
            DataBaseHandler dbHandlerstorw = new DataBaseHandler(databsename, "LRSRO Connection StringMutation");
            DbCommand cmdstore = dbHandlerstorw.SetCommandText(strSelect, CommandType.Text);
            dbHandlerstorw.SetInParameter(cmdstore, "@mut_no", DbType.Int32, Convert.ToInt32(mut_no));
            dbHandlerstorw.SetInParameter(cmdstore, "@ccode", DbType.String, ccode);
            ds = dbHandlerstorw.FillDataset(cmdstore);
            return ds;
        }

        /// <summary>
        /// Rewrites the buyer rows and then the deal rows of an existing mutation, using the
        /// caller's mutno as given. It first deletes every mut_kharedi_buyer row for ccode and
        /// mutno through sp_delete_em. Only when that delete reports a nonzero count are the buyers
        /// rewritten, as each PinTable row paired with each NewVarsTable row. When it reports 0,
        /// nothing more is written and the label is left unchanged.
        /// </summary>
        public void funtblupdateMutvarRgister(string DataBaseName, string SchemaName, string loginid, string ccode, string mutno, DateTime date, string mutType, string mutName, string fname, string mname, string lname, DataTable NewVarsTable, DataTable PinTable,string deal, ref Label lblMessage)
        {
            try
            {
                // Only deal and the two tables are escaped here, since they are the values written
                // inside quotes by this method.
                deal = SqlText(deal);
                NewVarsTable = QuoteTextCells(NewVarsTable);
                PinTable = QuoteTextCells(PinTable);
                int mainrow = 0;
                string usernamm = objclscommonedit.funReturnSingleValue(DataBaseName, SchemaName + ".m_officermast", "username", "ccode='" + ccode + "' and user_type='1'", "");
                
                DataBaseHandler dbHandlerDeletebuyer = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
                DbCommand cmdDeletebuyer = dbHandlerDeletebuyer.SetCommandText(SchemaName+".sp_delete_em", CommandType.StoredProcedure);
                dbHandlerDeletebuyer.SetInParameter(cmdDeletebuyer, "@para_table_name", DbType.String, SchemaName+".mut_kharedi_buyer");
                // The delete condition is passed as SQL text with mutno spliced in unquoted, so
                // mutno must be a plain number: "42" yields the condition ccode='…' and mut_no=42.
                dbHandlerDeletebuyer.SetInParameter(cmdDeletebuyer, "@para_condition_column", DbType.String, "ccode='" + ccode + "' and mut_no=" + mutno);
                dbHandlerDeletebuyer.SetInParameter(cmdDeletebuyer, "@para_login_id", DbType.String, usernamm);
                dbHandlerDeletebuyer.SetInParameter(cmdDeletebuyer, "@para_app_name", DbType.String, "eMutation");
                
                
                // The count returned here gates everything that follows, including the deal
                // rewrite.
                int deleted = dbHandlerDeletebuyer.ExecuteNonQuery(cmdDeletebuyer);
                
                string setcol_val = "";
                string setcolval = "";
                string tablename = "";
                if (deleted != 0)
                {
                    foreach (DataRow dpinrow in PinTable.Rows)
                    {
                        foreach (DataRow buyerow in NewVarsTable.Rows)
                        {
                            setcol_val = "ccode,mut_no,usrno,fname,mname,lname,topan_name,buyer_age,buyer_relation,buyer_apk,buyer_doc_type1,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
                            // NewVarsTable is read by column name here, including topan_name, and
                            // usrno is written quoted, unlike in the register methods. An empty
                            // buyer_age becomes 0, and any other text goes in unquoted.
                            setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno) + ",'" + Convert.ToString(buyerow["usrno"])
                                + "','" + Convert.ToString(buyerow["fname"]) + "','" + Convert.ToString(buyerow["mname"])
                                + "','" + Convert.ToString(buyerow["lname"]) + "','" + Convert.ToString(buyerow["topan_name"]) + "',"
                                + (Convert.ToString(buyerow["buyer_age"]) == "" ? "0" : Convert.ToString(buyerow["buyer_age"])) + ",'" + Convert.ToString(buyerow["buyer_relation"]);
                            // buyer_doc_type1 is again 64, and the PIN values are read by position
                            // 0 to 8, so PinTable keeps the same column order as in the register
                            // methods.
                            setcolval = setcolval + "','" + Convert.ToString(buyerow["buyer_apk"]) + "'," + Convert.ToInt32("64") + ",'" + Convert.ToString(dpinrow[0]) + "','" + Convert.ToString(dpinrow[1]) + "','" + Convert.ToString(dpinrow[2]) + "','" + Convert.ToString(dpinrow[3]) + "','" + Convert.ToString(dpinrow[4]) + "','" + Convert.ToString(dpinrow[5]) + "','" + Convert.ToString(dpinrow[6]) + "','" + Convert.ToString(dpinrow[7]) + "','" + Convert.ToString(dpinrow[8]) + "'";
                            tablename = "mut_kharedi_buyer";
                            DbCommand cmdnewupdatebuyer = dbHandlerDeletebuyer.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                            dbHandlerDeletebuyer.SetInParameter(cmdnewupdatebuyer, "@para_schema_name", DbType.String, SchemaName);
                            dbHandlerDeletebuyer.SetInParameter(cmdnewupdatebuyer, "@para_table_name", DbType.String, tablename);
                            dbHandlerDeletebuyer.SetInParameter(cmdnewupdatebuyer, "@para_column_name", DbType.String, setcol_val);
                            dbHandlerDeletebuyer.SetInParameter(cmdnewupdatebuyer, "@para_column_value", DbType.String, setcolval);
                            dbHandlerDeletebuyer.SetInParameter(cmdnewupdatebuyer, "@para_login_id", DbType.String, usernamm);
                            dbHandlerDeletebuyer.SetInParameter(cmdnewupdatebuyer, "@para_app_name", DbType.String, "eMutation");
                            
                            
                            // mainrow keeps only the last buyer insert's count and decides the
                            // message below.
                            mainrow = dbHandlerDeletebuyer.ExecuteNonQuery(cmdnewupdatebuyer);
                        }
                    }

                    // The deal rows are then deleted the same way, with the command variable
                    // reused for a new command from the same handler.
                    cmdDeletebuyer = dbHandlerDeletebuyer.SetCommandText(SchemaName + ".sp_delete_em", CommandType.StoredProcedure);
                    dbHandlerDeletebuyer.SetInParameter(cmdDeletebuyer, "@para_table_name", DbType.String, SchemaName + ".mut_deal");
                    dbHandlerDeletebuyer.SetInParameter(cmdDeletebuyer, "@para_condition_column", DbType.String, "ccode='" + ccode + "' and mut_no=" + mutno);
                    dbHandlerDeletebuyer.SetInParameter(cmdDeletebuyer, "@para_login_id", DbType.String, usernamm);
                    dbHandlerDeletebuyer.SetInParameter(cmdDeletebuyer, "@para_app_name", DbType.String, "eMutation");
                    
                    
                    
                    int deleted1 = dbHandlerDeletebuyer.ExecuteNonQuery(cmdDeletebuyer);
                    // Deal rows are rewritten only if some existed, so a mutation that had none
                    // keeps none even when deal has text. Unlike the register methods there is no
                    // blank test, so an empty deal is written as ''.
                    if (deleted1 != 0)
                    {
                        foreach (DataRow pindatarow in PinTable.Rows)
                        {
                            setcol_val = "ccode,mut_no,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,deal_text";
                            setcolval = "'" + Convert.ToString(ccode) + "'," + Convert.ToInt32(mutno) + ",'" + Convert.ToString(pindatarow["pin"]) + "','" + Convert.ToString(pindatarow["pin1"]) + "','" + Convert.ToString(pindatarow["pin2"]) + "','" + Convert.ToString(pindatarow["pin3"]) + "','" + Convert.ToString(pindatarow["pin4"]) + "','" + Convert.ToString(pindatarow["pin5"]) + "'," + "'" + Convert.ToString(pindatarow["pin6"]) + "','" + Convert.ToString(pindatarow["pin7"]) + "','" + Convert.ToString(pindatarow["pin8"]) + "'" + ",'" + deal + "'";
                            tablename = "mut_deal";
                            DbCommand cmdnewdeal = dbHandlerDeletebuyer.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                            dbHandlerDeletebuyer.SetInParameter(cmdnewdeal, "@para_schema_name", DbType.String, SchemaName);
                            dbHandlerDeletebuyer.SetInParameter(cmdnewdeal, "@para_table_name", DbType.String, tablename);
                            dbHandlerDeletebuyer.SetInParameter(cmdnewdeal, "@para_column_name", DbType.String, setcol_val);
                            dbHandlerDeletebuyer.SetInParameter(cmdnewdeal, "@para_column_value", DbType.String, setcolval);
                            dbHandlerDeletebuyer.SetInParameter(cmdnewdeal, "@para_login_id", DbType.String, usernamm);
                            dbHandlerDeletebuyer.SetInParameter(cmdnewdeal, "@para_app_name", DbType.String, "eMutation");
                            
                            
                            dbHandlerDeletebuyer.ExecuteNonQuery(cmdnewdeal);
                        }
                    }
                    // An empty PinTable or NewVarsTable leaves mainrow at 0 and selects the first
                    // of the two texts; otherwise the second is shown.
                    if (mainrow == 0)
                    {
                        lblMessage.Text = "माहिती दुरुस्त नाही";
                    }
                    else
                    {
                        lblMessage.Text = "माहिती दुरुस्त झाली.";
                    }
                    return;
                }

            }

            catch (Exception Ex)
            {
               
                // This catch sets a text and rethrows without calling funcRollBackEntry, so rows
                // deleted or written before the failure stay as they are.
                lblMessage.Text = "समस्या :माहिती साठवली नाही";
                
                throw Ex;
            }

        }
        /// <summary>
        /// Counts rows for one ccode and mutation number in any table of the schema, so callers can
        /// test whether a mutation already has rows there. The table name is spliced into the text,
        /// and only ccode and mut_No travel as parameters. mut_No goes through Convert.ToInt32, so
        /// "007" counts mutation 7 and non-digits throw FormatException.
        /// </summary>
        public int funCheckMutDeatil(string DataBaseName, string SchemaName, string tablename, string ccode, string mut_No)
        {
            int count = 0;
            string strSelect = "select Count(*) from  " + SchemaName + "." + tablename + " where ccode=@ccode and mut_no=@mut_No";
            DataBaseHandler dbHandlerNameRestr = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
            DbCommand cmdNameRestr = dbHandlerNameRestr.SetCommandText(strSelect, CommandType.Text);
            dbHandlerNameRestr.SetInParameter(cmdNameRestr, "@mut_No", DbType.Int32, Convert.ToInt32(mut_No));
            dbHandlerNameRestr.SetInParameter(cmdNameRestr, "@ccode", DbType.String, ccode);
            // DataBaseHandler's ExecuteScalar returns the count as an int here; 0 means the table
            // has no rows for that ccode and number.
            count = dbHandlerNameRestr.ExecuteScalar(cmdNameRestr);

            return count;
        }

    }
}
