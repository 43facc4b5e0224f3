/*
 * Provides database helpers for a PostgreSQL-backed web app: filling a GridView from a
 * stored-procedure select, converting date strings, and writing one land-record mutation entry
 * across several tables. The insert methods read one header row from dtboja and any number of pin
 * rows from dtpintable. They take the next number as max(mut_no)+1 from m_village_census for the
 * village code. They then call a generic stored procedure once for the header and once per pin row
 * for each detail table, passing a column list and a matching value list as plain strings. On a
 * zero row count or an exception they call a rollback method that deletes rows matching that code
 * and number from a fixed list of tables. SqlText doubles single quotes so values can sit inside
 * the quoted literals of those lists.
 */
using Npgsql;
using System;
using System.Data;
using System.Web.UI.WebControls;
using System.Data.Common;

namespace TORTERIO.WebLMISLibrary
{
    /// <summary>
    /// Declares no fields, and each method creates its own DataBaseHandler, so an instance carries
    /// no state from one call to the next and methods can be called in any order.
    /// </summary>
    public class clsCommonFunc
    {
        /// <summary>
        /// Calls the "sp_select" procedure of the table's schema with table, columns, condition and
        /// order as four string parameters, and binds the first result table to the grid. It
        /// returns the DataSet whether or not anything was bound.
        /// </summary>
        public DataSet funSetGridList(string databaseName, ref GridView gdv, string TableName, string ColValue, string Condition, string Orderby)
        {

            // Uses a different connection-name argument from every other method here, which pass
            // "LRSRO Connection StringMutation".
            DataBaseHandler dbHandler = new DataBaseHandler(databaseName, "database Connection String");

            // The schema is the text before the first dot of TableName: "abc.tbl" calls
            // "abc.sp_select". A name with no dot is used whole, so "tbl" calls "tbl.sp_select".
            DbCommand Cmd = dbHandler.SetCommandText(TableName.Split('.')[0].ToString() + ".sp_select", CommandType.StoredProcedure);

            dbHandler.SetInParameter(Cmd, "@para_table_name", DbType.String, TableName);
            dbHandler.SetInParameter(Cmd, "@para_column_name", DbType.String, ColValue);
            dbHandler.SetInParameter(Cmd, "@para_condition_value", DbType.String, Condition);
            dbHandler.SetInParameter(Cmd, "@para_order", DbType.String, Orderby);

            // The result may be null or hold no tables, so the three checks below guard each level
            // before Tables[0] is touched.
            DataSet ds = dbHandler.FillDataset(Cmd);

            // When there is no DataSet, no table or no row, DataBind is skipped and the grid keeps
            // whatever data source and rows it already had. Callers wanting an empty grid must
            // clear it themselves.
            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        gdv.DataSource = ds.Tables[0].DefaultView;
                        gdv.DataBind();
                    }
                }

            }
            return ds;
        }


/// <summary>
/// Returns a DateTime, not a string, despite the name. Input in day/month/year form is parsed
/// exactly, and anything else goes through Convert.ToDateTime using the current culture.
/// </summary>
public DateTime convertToMMDDYYY(String strDate)
        {
            string tempDate = strDate;
            DateTime DT;

            // A null provider means the current culture, and the exact pattern requires two-digit
            // day and month and a four-digit year. A single-digit day fails here and falls to the
            // looser parse below.
            if (DateTime.TryParseExact(tempDate, "dd/MM/yyyy", null, System.Globalization.DateTimeStyles.None, out DT))
                tempDate = DT.ToString("MM/dd/yyyy");
            else
                DT = Convert.ToDateTime(strDate);

            return DT;
        }

        /// <summary>
        /// Returns either an MM/dd/yyyy string or a fixed error message, so callers get a string in
        /// both cases and must tell them apart by content. Dates later than the current moment are
        /// rejected with the message and no exception text.
        /// </summary>
        public String ConvertDateToMMddyyyyFormat(String strDate1)
        {
            // This parse sits outside the try, so unparsable input throws FormatException to the
            // caller instead of returning the message. The comparison uses DateTime.Now including
            // the time of day; a date-only string parses to midnight and so passes for today.
            if (Convert.ToDateTime(strDate1) <= DateTime.Now)
            {
                // The short-date round trip through the current culture drops the time part before
                // formatting.
                String Meter = Convert.ToDateTime(strDate1).ToShortDateString();
                try
                {
                    // In a custom format string, "/" is replaced by the current culture's date
                    // separator. Under a culture whose separator is "-" or "." the result uses
                    // that character, not a slash.
                    return (Convert.ToDateTime(Meter)).ToString("MM/dd/yyyy");
                }
                catch (Exception ex)
                {

                    // The caught exception's message is appended to the fixed text, and the
                    // combined string is returned instead of a date.
                    return "भरलेल्या दिनांकाचे स्वरूप चुकीचे आहे." + ex.Message;
                }

            }
            else
            {
                // Reached only for dates after the current moment.
                return "भरलेल्या दिनांकाचे स्वरूप चुकीचे आहे.";
            }
        }


        public void InsertBulkROR(string db, string schema, string signddt, string villagecode, string pn, string pn1, string pn2, string pn3, string pn4, string pn5, string pn6, string pn7, string pn8, string sevarth)
        {
            DataBaseHandler dbhandler = new DataBaseHandler(db, "LRSRO Connection StringMutation");
            // The schema argument is concatenated into the procedure name, so it must be a plain
            // schema identifier.
            DbCommand dbcmd = dbhandler.SetCommandText(schema + ".insert_ror_bulk_sign_data", CommandType.StoredProcedure);
            dbhandler.SetInParameter(dbcmd, "@para_ccode", DbType.String, villagecode);
            
            dbhandler.SetInParameter(dbcmd, "@p_sevarth_id", DbType.String, sevarth);
            dbhandler.SetInParameter(dbcmd, "@p_signed_data", DbType.String, signddt);

            dbhandler.SetInParameter(dbcmd, "@para_pin", DbType.String, pn);
            dbhandler.SetInParameter(dbcmd, "@para_pin1", DbType.String, pn1);
            dbhandler.SetInParameter(dbcmd, "@para_pin2", DbType.String, pn2);
            dbhandler.SetInParameter(dbcmd, "@para_pin3", DbType.String, pn3);
            dbhandler.SetInParameter(dbcmd, "@para_pin4", DbType.String, pn4);
            dbhandler.SetInParameter(dbcmd, "@para_pin5", DbType.String, pn5);
            dbhandler.SetInParameter(dbcmd, "@para_pin6", DbType.String, pn6);
            dbhandler.SetInParameter(dbcmd, "@para_pin7", DbType.String, pn7);
            dbhandler.SetInParameter(dbcmd, "@para_pin8", DbType.String, pn8);
            int i = dbhandler.ExecuteNonQuery(dbcmd);
        }
/// <summary>
/// Builds one mutation entry: one header row in mutregister, then for every row of dtpintable one
/// row each in mut_kharedi, mut_kharedi_seller, mut_kharedi_buyer, mut_deal and tblrordetails. All
/// of them share the village code and the number read from m_village_census. lblMessage reports the
/// outcome, and failures are rolled back through funcRollBackEntry.
/// </summary>
public void funInsertUpdateDataInputEntry(string DataBaseName, string SchemaName, DataTable dtpintable, ref DataTable dtboja, ref Label lblMessage)
        {

            #region Variable Declaration
            string ResULT = "";
            string ccode = "";
            int mut_no = 0;
            int mut_status_code = 0;
            int or_code2 = 0;
            #endregion

            // dtboja must have at least one row; only row 0 is used. It is read mostly by
            // position: 1 code, 2 and 3 integers, 4 name, 8 to 11 dates, 12 and 13 buyer fields,
            // 15 to 19 seller fields, 20 an integer. It is also read by name: user_name, ccode,
            // information and amount.
            DataRow dr = dtboja.Rows[0];

            ccode = Convert.ToString(dr[1]);
            // dr[2] must convert to Int16 (at most 32767). A larger or non-numeric value throws
            // here, before the try, so no rollback runs.
            mut_no = Convert.ToInt16(dr[2]);



            DataBaseHandler dbHandlerObj = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");

            // Only ccode is bound as a parameter; SchemaName is concatenated into the SQL text. If
            // the code has no rows, max() yields NULL and NULL+1 stays NULL.
            string strquery = "select max(mut_no)+1 from " + SchemaName + ".m_village_census where ccode=@para_ccode";

            DbCommand dbcmd = dbHandlerObj.SetCommandText(strquery, CommandType.Text);
            dbHandlerObj.SetInParameter(dbcmd, "@para_ccode", DbType.String, ccode);
            // Mut is converted with Convert.ToInt32 at every use below and again in the rollback
            // calls, so it must hold an integer-convertible value.
            Object Mut = dbHandlerObj.ExecuteScalar(dbcmd);

            // Everything from here is inside the try, so a failure in any insert or conversion
            // leads to funcRollBackEntry and then a rethrow.
            try
            {

                #region Records Inserting
                //Mutation Register

                mut_status_code = 52;//--deal
                // or_code2 is written into the or_code3 column of mut_kharedi rows, and
                // mut_status_code into the buyer_doc_type1 column of buyer rows. The header row
                // writes a literal 1 into its own mut_status_code column. ResULT becomes the
                // mut_kharedi remark.
                or_code2 = 66;//--deal
                ResULT = "Itar-M";

                // The counters start at 0, so if dtpintable has no rows the loops never run and i2
                // to i4 stay 0. The check after the loops then rolls back the header row that was
                // already written.
                int i1 = 0;
                int i2 = 0;
                int i3 = 0;
                int i4 = 0;

                string strTable1 = "mutregister";
                string strColumn = "";
                string strValue = "";

                strColumn = "ccode ,mut_no ,mut_type,mut_name,ref_no1,ref_no2,ref_date1,ref_date2,mut_date,mut_info_date,mut_status_code,talathi_id";
                // The values must line up one-for-one with the twelve names in strColumn. ccode is
                // quoted, Mut is unquoted, dr[3] is converted to an int and left unquoted, two
                // empty quoted strings fill ref_no1 and ref_no2, and the four dates pass through
                // ConvertDateToMMddyyyyFormat before quoting. A date column holding unparsable
                // text throws at that conversion.
                strValue = "'" + SqlText(dr[1]) + "'," + Convert.ToInt32(Mut) + "," + Convert.ToInt32(dr[3]) + ",'" + SqlText(dr[4]) + "','" + Convert.ToString("") + "','" + Convert.ToString("")
                    + "','" + SqlText(ConvertDateToMMddyyyyFormat(Convert.ToString(dr[8]))) + "','" + SqlText(ConvertDateToMMddyyyyFormat(Convert.ToString(dr[9]))) + "','" + SqlText(ConvertDateToMMddyyyyFormat(Convert.ToString(dr[10])))
                    + "','" + SqlText(ConvertDateToMMddyyyyFormat(Convert.ToString(dr[11]))) + "',1,'" + SqlText(dr["user_name"]) + "'";

                // One handler is reused for every insert in this method. Each SetCommandText call
                // starts a new command, so parameters are added afresh for each statement.
                DataBaseHandler dbHandlerRegister = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
                // The same procedure handles every table. It receives the schema, the bare table
                // name and the two comma-separated lists as strings.
                DbCommand dbCmd_mut = dbHandlerRegister.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_schema_name", DbType.String, SchemaName);
                dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_table_name", DbType.String, strTable1);
                dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_column_name", DbType.String, strColumn);
                dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_column_value", DbType.String, strValue);

                // i1 is the affected-row count of the header insert and feeds the zero check after
                // the loops.
                i1 = dbHandlerRegister.ExecuteNonQuery(dbCmd_mut);

                //Fromstring Details.

                foreach (DataRow dr2 in dtpintable.Rows)
                {

                    // dr2[0] to dr2[8] fill pin through pin8, so every pin row needs at least nine
                    // columns. The same nine values recur in each detail table below.
                    strColumn = "ccode ,mut_no,or_code3,remark,pin,pin1,pin2,pin3,pin4 ,pin5 ,pin6 ,pin7 ,pin8";
                    strValue = "'" + SqlText(dr[1]) + "'," + Convert.ToInt32(Mut) + "," + Convert.ToInt32(or_code2) + ",'" + SqlText(ResULT)
                    + "','" + SqlText(dr2[0]) + "','" + SqlText(dr2[1]) + "','" + SqlText(dr2[2])
                    + "','" + SqlText(dr2[3]) + "','" + SqlText(dr2[4]) + "','" + SqlText(dr2[5])
                    + "','" + SqlText(dr2[6]) + "','" + SqlText(dr2[7]) + "','" + SqlText(dr2[8]) + "'";

                    // Each loop rebuilds strColumn and strValue from scratch, so nothing from the
                    // previous table's lists carries over.
                    string strTable2 = "mut_kharedi";

                    dbCmd_mut = dbHandlerRegister.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_schema_name", DbType.String, SchemaName);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_table_name", DbType.String, strTable2);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_column_name", DbType.String, strColumn);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_column_value", DbType.String, strValue);

                    // Holds only the count from the last pin row; earlier rows' counts are
                    // overwritten.
                    i2 = dbHandlerRegister.ExecuteNonQuery(dbCmd_mut);
                }


                //Seller Details

                foreach (DataRow dr2 in dtpintable.Rows)
                {
                    strColumn = "ccode ,mut_no ,seller_khata_no,fname,mname,lname,topan_name,tenure_code,pin,pin1,pin2,pin3,pin4 ,pin5,pin6 ,pin7 ,pin8";
                    // Seller data comes from the header row, not the pin row, so every pin row
                    // gets the same seller values. dr[15] fills seller_khata_no here and khata_no
                    // in the buyer rows, and dr[20] goes in unquoted as an integer.
                    strValue = "'" + SqlText(dr[1]) + "'," + Convert.ToInt32(Mut) + "" + ",'" + SqlText(dr[15]) + "','" + SqlText(dr[16])
                    + "','" + SqlText(dr[17]) + "','" + SqlText(dr[18]) + "','" + SqlText(dr[19]) + "'," + Convert.ToInt32(dr[20]) + ""
                    + ",'" + SqlText(dr2[0]) + "','" + SqlText(dr2[1]) + "','" + SqlText(dr2[2])
                    + "','" + SqlText(dr2[3]) + "','" + SqlText(dr2[4]) + "','" + SqlText(dr2[5])
                    + "','" + SqlText(dr2[6]) + "','" + SqlText(dr2[7]) + "','" + SqlText(dr2[8]) + "'";

                    string strTable3 = "mut_kharedi_seller";

                    dbCmd_mut = dbHandlerRegister.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_schema_name", DbType.String, SchemaName);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_table_name", DbType.String, strTable3);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_column_name", DbType.String, strColumn);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_column_value", DbType.String, strValue);

                    i3 = dbHandlerRegister.ExecuteNonQuery(dbCmd_mut);

                }


                //Buyer Details
                foreach (DataRow dr2 in dtpintable.Rows)
                {

                    strColumn = "ccode ,mut_no ,fname,address,khata_no,buyer_doc_type1,buyer_name,tenure_code,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
                    // buyer_name is a fixed sentence with two pieces of the header's "amount"
                    // column split on '-'. "2.5-abc" gives "2.5" and "abc"; "a-b-c" uses only "a"
                    // and "b". A value with no '-' makes index [1] throw IndexOutOfRangeException,
                    // which triggers rollback. Only the two pieces pass through SqlText; the fixed
                    // sentence text is already quoted in the literal.
                    strValue = "'" + SqlText(dr[1]) + "'," + Convert.ToInt32(Mut) + ",'" + SqlText(dr[12]) + "','" + SqlText(dr[13])
                    + "','" + SqlText(dr[15]) + "'," + Convert.ToInt32(mut_status_code) + ",'एकूण जमिनीपैकी  " +
                    SqlText(Convert.ToString(dtboja.Rows[0]["amount"]).Split('-')[0]) + " क्षेत्राचा वापर " + SqlText(Convert.ToString(dtboja.Rows[0]["amount"]).Split('-')[1]) +
                    " असा दाखल केला.' ," + Convert.ToInt32(dr[20]) + ""
                    + ",'" + SqlText(dr2[0]) + "','" + SqlText(dr2[1]) + "','" + SqlText(dr2[2])
                    + "','" + SqlText(dr2[3]) + "','" + SqlText(dr2[4]) + "','" + SqlText(dr2[5])
                    + "','" + SqlText(dr2[6]) + "','" + SqlText(dr2[7]) + "','" + SqlText(dr2[8]) + "'";
                    string strTable4 = "mut_kharedi_buyer";

                    dbCmd_mut = dbHandlerRegister.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);

                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_schema_name", DbType.String, SchemaName);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_table_name", DbType.String, strTable4);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_column_name", DbType.String, strColumn);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_column_value", DbType.String, strValue);

                    // i4 receives the buyer count here and is assigned again by the deal loop
                    // below, so the zero check sees the deal count.
                    i4 = dbHandlerRegister.ExecuteNonQuery(dbCmd_mut);

                }

                //Deal Details
                foreach (DataRow dr2 in dtpintable.Rows)
                {
                    strColumn = "ccode ,mut_no ,deal_text,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
                    // Reads ccode and information by column name, unlike the positional reads in
                    // the earlier loops.
                    strValue = "'" + SqlText(dr["ccode"]) + "'," + Convert.ToInt32(Mut) + ",'" + SqlText(dr["information"]) + "','"
                    + SqlText(dr2[0]) + "','" + SqlText(dr2[1]) + "','" + SqlText(dr2[2])
                    + "','" + SqlText(dr2[3]) + "','" + SqlText(dr2[4]) + "','" + SqlText(dr2[5])
                    + "','" + SqlText(dr2[6]) + "','" + SqlText(dr2[7]) + "','" + SqlText(dr2[8]) + "'";

                    string strTable5 = "mut_deal";

                    dbCmd_mut = dbHandlerRegister.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);

                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_schema_name", DbType.String, SchemaName);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_table_name", DbType.String, strTable5);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_column_name", DbType.String, strColumn);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_column_value", DbType.String, strValue);

                    i4 = dbHandlerRegister.ExecuteNonQuery(dbCmd_mut);

                }

                foreach (DataRow dr2 in dtpintable.Rows)
                {
                    // This table keys on mutationno rather than mut_no, which is why
                    // funcRollBackEntry switches the column name for tblrordetails.
                    strColumn = "ccode ,mutationno,numeric_pin,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,pending_mut_flag";
                    // dr2[0] is written twice, into numeric_pin and pin, and pending_mut_flag is
                    // set to the literal 'T'.
                    strValue = "'" + SqlText(dr["ccode"]) + "'," + Convert.ToInt32(Mut) + ",'" + SqlText(dr2[0]) + "','" + SqlText(dr2[0]) + "','" + SqlText(dr2[1]) + "','" + SqlText(dr2[2])
                    + "','" + SqlText(dr2[3]) + "','" + SqlText(dr2[4]) + "','" + SqlText(dr2[5])
                    + "','" + SqlText(dr2[6]) + "','" + SqlText(dr2[7]) + "','" + SqlText(dr2[8]) + "','T'";

                    string strTable5 = "tblrordetails";

                    dbCmd_mut = dbHandlerRegister.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);

                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_schema_name", DbType.String, SchemaName);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_table_name", DbType.String, strTable5);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_column_name", DbType.String, strColumn);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_column_value", DbType.String, strValue);

                    // The count is discarded, so a zero result for tblrordetails does not trigger
                    // the rollback branch; only an exception does.
                    dbHandlerRegister.ExecuteNonQuery(dbCmd_mut);

                }



                #endregion

                // Each counter holds the count of the last statement assigned to it. With several
                // pin rows, only the final row's result for each table is checked here.
                if (i1 == 0 || i2 == 0 || i3 == 0 || i4 == 0)
                {

                    lblMessage.Text = "माहिती साठवली नाही";

                    // Deletes everything written under this code and number from all six tables,
                    // then returns without throwing. The caller sees only the label text.
                    funcRollBackEntry(DataBaseName, SchemaName, ccode, Convert.ToInt32(Mut));
                    return;
                }
                else
                {
                    // The new number is appended to the success text through Mut's string form.
                    lblMessage.Text = "माहिती साठवली फ़्रेरफ़ार क्रमांक . " + Mut;
                }

            }
            catch (NpgsqlException npge)
            {
                // The label is set twice; the second text is what remains. If funcRollBackEntry
                // itself throws, that exception replaces the one caught here and the label keeps
                // the first text.
                lblMessage.Text = "समस्या :";
                funcRollBackEntry(DataBaseName, SchemaName, ccode, Convert.ToInt32(Mut));
                lblMessage.Text = "माहिती साठवली नाही";
                throw npge;
            }
            catch (Exception ex)
            {
                lblMessage.Text = "समस्या :";
                funcRollBackEntry(DataBaseName, SchemaName, ccode, Convert.ToInt32(Mut));
                lblMessage.Text = "माहिती साठवली नाही";
                throw ex;
            }

        }
        /// <summary>
        /// Same flow and the same positional reads as funInsertUpdateDataInputEntry. It calls
        /// "sptblmutregister_all_em" instead and passes loginid and a fixed application-name string
        /// on every insert. Rollback still goes through funcRollBackEntry.
        /// </summary>
        public void funInsertUpdateDataInputEntrySevarthID(string DataBaseName, string SchemaName, DataTable dtpintable, ref DataTable dtboja, string loginid, ref Label lblMessage)
        {

            #region Variable Declaration
            string ResULT = "";
            string ccode = "";
            int mut_no = 0;
            int mut_status_code = 0;
            int or_code2 = 0;
            #endregion

            DataRow dr = dtboja.Rows[0];

            ccode = Convert.ToString(dr[1]);
            mut_no = Convert.ToInt16(dr[2]);



            DataBaseHandler dbHandlerObj = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");

            string strquery = "select max(mut_no)+1 from " + SchemaName + ".m_village_census where ccode=@para_ccode";

            DbCommand dbcmd = dbHandlerObj.SetCommandText(strquery, CommandType.Text);
            dbHandlerObj.SetInParameter(dbcmd, "@para_ccode", DbType.String, ccode);
            Object Mut = dbHandlerObj.ExecuteScalar(dbcmd);

            try
            {

                #region Records Inserting
                //Mutation Register

                mut_status_code = 52;//--deal
                or_code2 = 66;//--deal
                ResULT = "Itar-M";

                int i1 = 0;
                int i2 = 0;
                int i3 = 0;
                int i4 = 0;

                string strTable1 = "mutregister";
                string strColumn = "";
                string strValue = "";

                strColumn = "ccode ,mut_no ,mut_type,mut_name,ref_no1,ref_no2,ref_date1,ref_date2,mut_date,mut_info_date,mut_status_code,talathi_id";
                strValue = "'" + SqlText(dr[1]) + "'," + Convert.ToInt32(Mut) + "," + Convert.ToInt32(dr[3]) + ",'" + SqlText(dr[4]) + "','" + Convert.ToString("") + "','" + Convert.ToString("")
                    + "','" + SqlText(ConvertDateToMMddyyyyFormat(Convert.ToString(dr[8]))) + "','" + SqlText(ConvertDateToMMddyyyyFormat(Convert.ToString(dr[9]))) + "','" + SqlText(ConvertDateToMMddyyyyFormat(Convert.ToString(dr[10])))
                    + "','" + SqlText(ConvertDateToMMddyyyyFormat(Convert.ToString(dr[11]))) + "',1,'" + SqlText(dr["user_name"]) + "'";

                DataBaseHandler dbHandlerRegister = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
                // The _em procedure takes two more parameters than sptblmutregister_all, so all
                // six call sites in this method add both.
                DbCommand dbCmd_mut = dbHandlerRegister.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_schema_name", DbType.String, SchemaName);
                dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_table_name", DbType.String, strTable1);
                dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_column_name", DbType.String, strColumn);
                dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_column_value", DbType.String, strValue);
                // These two parameters are added after the four shared ones on every call. The
                // order of SetInParameter calls matches across all six inserts.
                dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_login_id", DbType.String, loginid);
                dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_app_name", DbType.String, "eMutation");

                i1 = dbHandlerRegister.ExecuteNonQuery(dbCmd_mut);

                //Fromstring Details.

                foreach (DataRow dr2 in dtpintable.Rows)
                {

                    strColumn = "ccode ,mut_no,or_code3,remark,pin,pin1,pin2,pin3,pin4 ,pin5 ,pin6 ,pin7 ,pin8";
                    strValue = "'" + SqlText(dr[1]) + "'," + Convert.ToInt32(Mut) + "," + Convert.ToInt32(or_code2) + ",'" + SqlText(ResULT)
                    + "','" + SqlText(dr2[0]) + "','" + SqlText(dr2[1]) + "','" + SqlText(dr2[2])
                    + "','" + SqlText(dr2[3]) + "','" + SqlText(dr2[4]) + "','" + SqlText(dr2[5])
                    + "','" + SqlText(dr2[6]) + "','" + SqlText(dr2[7]) + "','" + SqlText(dr2[8]) + "'";

                    string strTable2 = "mut_kharedi";

                    dbCmd_mut = dbHandlerRegister.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_schema_name", DbType.String, SchemaName);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_table_name", DbType.String, strTable2);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_column_name", DbType.String, strColumn);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_column_value", DbType.String, strValue);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_login_id", DbType.String, loginid);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_app_name", DbType.String, "eMutation");

                    i2 = dbHandlerRegister.ExecuteNonQuery(dbCmd_mut);
                }


                //Seller Details

                foreach (DataRow dr2 in dtpintable.Rows)
                {
                    strColumn = "ccode ,mut_no ,seller_khata_no,fname,mname,lname,topan_name,tenure_code,pin,pin1,pin2,pin3,pin4 ,pin5,pin6 ,pin7 ,pin8";
                    strValue = "'" + SqlText(dr[1]) + "'," + Convert.ToInt32(Mut) + "" + ",'" + SqlText(dr[15]) + "','" + SqlText(dr[16])
                    + "','" + SqlText(dr[17]) + "','" + SqlText(dr[18]) + "','" + SqlText(dr[19]) + "'," + Convert.ToInt32(dr[20]) + ""
                    + ",'" + SqlText(dr2[0]) + "','" + SqlText(dr2[1]) + "','" + SqlText(dr2[2])
                    + "','" + SqlText(dr2[3]) + "','" + SqlText(dr2[4]) + "','" + SqlText(dr2[5])
                    + "','" + SqlText(dr2[6]) + "','" + SqlText(dr2[7]) + "','" + SqlText(dr2[8]) + "'";

                    string strTable3 = "mut_kharedi_seller";

                    dbCmd_mut = dbHandlerRegister.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_schema_name", DbType.String, SchemaName);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_table_name", DbType.String, strTable3);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_column_name", DbType.String, strColumn);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_column_value", DbType.String, strValue);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_login_id", DbType.String, loginid);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_app_name", DbType.String, "eMutation");

                    i3 = dbHandlerRegister.ExecuteNonQuery(dbCmd_mut);

                }


                //Buyer Details
                foreach (DataRow dr2 in dtpintable.Rows)
                {

                    strColumn = "ccode ,mut_no ,fname,address,khata_no,buyer_doc_type1,buyer_name,tenure_code,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
                    strValue = "'" + SqlText(dr[1]) + "'," + Convert.ToInt32(Mut) + ",'" + SqlText(dr[12]) + "','" + SqlText(dr[13])
                    + "','" + SqlText(dr[15]) + "'," + Convert.ToInt32(mut_status_code) + ",'एकूण जमिनीपैकी  " +
                    SqlText(Convert.ToString(dtboja.Rows[0]["amount"]).Split('-')[0]) + " क्षेत्राचा वापर " + SqlText(Convert.ToString(dtboja.Rows[0]["amount"]).Split('-')[1]) +
                    " असा दाखल केला.' ," + Convert.ToInt32(dr[20]) + ""
                    + ",'" + SqlText(dr2[0]) + "','" + SqlText(dr2[1]) + "','" + SqlText(dr2[2])
                    + "','" + SqlText(dr2[3]) + "','" + SqlText(dr2[4]) + "','" + SqlText(dr2[5])
                    + "','" + SqlText(dr2[6]) + "','" + SqlText(dr2[7]) + "','" + SqlText(dr2[8]) + "'";
                    string strTable4 = "mut_kharedi_buyer";

                    dbCmd_mut = dbHandlerRegister.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);

                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_schema_name", DbType.String, SchemaName);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_table_name", DbType.String, strTable4);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_column_name", DbType.String, strColumn);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_column_value", DbType.String, strValue);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_login_id", DbType.String, loginid);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_app_name", DbType.String, "eMutation");

                    i4 = dbHandlerRegister.ExecuteNonQuery(dbCmd_mut);

                }

                //Deal Details
                foreach (DataRow dr2 in dtpintable.Rows)
                {
                    strColumn = "ccode ,mut_no ,deal_text,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
                    strValue = "'" + SqlText(dr["ccode"]) + "'," + Convert.ToInt32(Mut) + ",'" + SqlText(dr["information"]) + "','"
                    + SqlText(dr2[0]) + "','" + SqlText(dr2[1]) + "','" + SqlText(dr2[2])
                    + "','" + SqlText(dr2[3]) + "','" + SqlText(dr2[4]) + "','" + SqlText(dr2[5])
                    + "','" + SqlText(dr2[6]) + "','" + SqlText(dr2[7]) + "','" + SqlText(dr2[8]) + "'";

                    string strTable5 = "mut_deal";

                    dbCmd_mut = dbHandlerRegister.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);

                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_schema_name", DbType.String, SchemaName);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_table_name", DbType.String, strTable5);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_column_name", DbType.String, strColumn);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_column_value", DbType.String, strValue);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_login_id", DbType.String, loginid);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_app_name", DbType.String, "eMutation");

                    i4 = dbHandlerRegister.ExecuteNonQuery(dbCmd_mut);

                }

                foreach (DataRow dr2 in dtpintable.Rows)
                {
                    strColumn = "ccode ,mutationno,numeric_pin,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,pending_mut_flag";
                    strValue = "'" + SqlText(dr["ccode"]) + "'," + Convert.ToInt32(Mut) + ",'" + SqlText(dr2[0]) + "','" + SqlText(dr2[0]) + "','" + SqlText(dr2[1]) + "','" + SqlText(dr2[2])
                    + "','" + SqlText(dr2[3]) + "','" + SqlText(dr2[4]) + "','" + SqlText(dr2[5])
                    + "','" + SqlText(dr2[6]) + "','" + SqlText(dr2[7]) + "','" + SqlText(dr2[8]) + "','T'";

                    string strTable5 = "tblrordetails";

                    dbCmd_mut = dbHandlerRegister.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);

                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_schema_name", DbType.String, SchemaName);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_table_name", DbType.String, strTable5);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_column_name", DbType.String, strColumn);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_column_value", DbType.String, strValue);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_login_id", DbType.String, loginid);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_app_name", DbType.String, "eMutation");

                    dbHandlerRegister.ExecuteNonQuery(dbCmd_mut);

                }



                #endregion

                if (i1 == 0 || i2 == 0 || i3 == 0 || i4 == 0)
                {

                    lblMessage.Text = "माहिती साठवली नाही";

                    funcRollBackEntry(DataBaseName, SchemaName, ccode, Convert.ToInt32(Mut));
                    return;
                }
                else
                {
                    lblMessage.Text = "माहिती साठवली फ़्रेरफ़ार क्रमांक . " + Mut;
                }

            }
            catch (NpgsqlException npge)
            {
                lblMessage.Text = "समस्या :";
                funcRollBackEntry(DataBaseName, SchemaName, ccode, Convert.ToInt32(Mut));
                lblMessage.Text = "माहिती साठवली नाही";
                throw npge;
            }
            catch (Exception ex)
            {
                lblMessage.Text = "समस्या :";
                funcRollBackEntry(DataBaseName, SchemaName, ccode, Convert.ToInt32(Mut));
                lblMessage.Text = "माहिती साठवली नाही";
                throw ex;
            }

        }

        /// <summary>
        /// Writes the same header and per-pin data into the verify_ tables (header, kharedi,
        /// seller, buyer, deal) through the plain procedure, without login parameters. There is no
        /// tblrordetails step, and rollback uses funcRollBackEntry_verify with the number as a
        /// string.
        /// </summary>
        public void funInsertUpdateDataInputEntrySevarthID_verify(string DataBaseName, string SchemaName, DataTable dtpintable, ref DataTable dtboja, string loginid, ref Label lblMessage)
        {

            #region Variable Declaration
            string ResULT = "";
            string ccode = "";
            int mut_no = 0;
            int mut_status_code = 0;
            int or_code2 = 0;
            #endregion

            DataRow dr = dtboja.Rows[0];

            ccode = Convert.ToString(dr[1]);
            mut_no = Convert.ToInt16(dr[2]);



            DataBaseHandler dbHandlerObj = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");

            string strquery = "select max(mut_no)+1 from " + SchemaName + ".m_village_census where ccode=@para_ccode";

            DbCommand dbcmd = dbHandlerObj.SetCommandText(strquery, CommandType.Text);
            dbHandlerObj.SetInParameter(dbcmd, "@para_ccode", DbType.String, ccode);
            Object Mut = dbHandlerObj.ExecuteScalar(dbcmd);

            try
            {
                //Mutation Register

                mut_status_code = 52;//--deal
                or_code2 = 66;//--deal
                ResULT = "Itar-M";

                int i1 = 0;
                int i2 = 0;
                int i3 = 0;
                int i4 = 0;

                // Only the table names differ from funInsertUpdateDataInputEntry; column and value
                // lists are built the same way.
                string strTable1 = "verify_mutregister";
                string strColumn = "";
                string strValue = "";

                strColumn = "ccode ,mut_no ,mut_type,mut_name,ref_no1,ref_no2,ref_date1,ref_date2,mut_date,mut_info_date,mut_status_code,talathi_id";
                strValue = "'" + SqlText(dr[1]) + "'," + Convert.ToInt32(Mut) + "," + Convert.ToInt32(dr[3]) + ",'" + SqlText(dr[4]) + "','" + Convert.ToString("") + "','" + Convert.ToString("")
                    + "','" + SqlText(ConvertDateToMMddyyyyFormat(Convert.ToString(dr[8]))) + "','" + SqlText(ConvertDateToMMddyyyyFormat(Convert.ToString(dr[9]))) + "','" + SqlText(ConvertDateToMMddyyyyFormat(Convert.ToString(dr[10])))
                    + "','" + SqlText(ConvertDateToMMddyyyyFormat(Convert.ToString(dr[11]))) + "',1,'" + SqlText(dr["user_name"]) + "'";

                DataBaseHandler dbHandlerRegister = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
                DbCommand dbCmd_mut = dbHandlerRegister.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_schema_name", DbType.String, SchemaName);
                dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_table_name", DbType.String, strTable1);
                dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_column_name", DbType.String, strColumn);
                dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_column_value", DbType.String, strValue);

                i1 = dbHandlerRegister.ExecuteNonQuery(dbCmd_mut);

                //Fromstring Details.

                foreach (DataRow dr2 in dtpintable.Rows)
                {

                    strColumn = "ccode ,mut_no,or_code3,remark,pin,pin1,pin2,pin3,pin4 ,pin5 ,pin6 ,pin7 ,pin8";
                    strValue = "'" + SqlText(dr[1]) + "'," + Convert.ToInt32(Mut) + "," + Convert.ToInt32(or_code2) + ",'" + SqlText(ResULT)
                    + "','" + SqlText(dr2[0]) + "','" + SqlText(dr2[1]) + "','" + SqlText(dr2[2])
                    + "','" + SqlText(dr2[3]) + "','" + SqlText(dr2[4]) + "','" + SqlText(dr2[5])
                    + "','" + SqlText(dr2[6]) + "','" + SqlText(dr2[7]) + "','" + SqlText(dr2[8]) + "'";

                    string strTable2 = "verify_mut_kharedi";

                    dbCmd_mut = dbHandlerRegister.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_schema_name", DbType.String, SchemaName);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_table_name", DbType.String, strTable2);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_column_name", DbType.String, strColumn);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_column_value", DbType.String, strValue);

                    i2 = dbHandlerRegister.ExecuteNonQuery(dbCmd_mut);
                }


                //Seller Details

                foreach (DataRow dr2 in dtpintable.Rows)
                {
                    strColumn = "ccode ,mut_no ,seller_khata_no,fname,mname,lname,topan_name,tenure_code,pin,pin1,pin2,pin3,pin4 ,pin5,pin6 ,pin7 ,pin8";
                    strValue = "'" + SqlText(dr[1]) + "'," + Convert.ToInt32(Mut) + "" + ",'" + SqlText(dr[15]) + "','" + SqlText(dr[16])
                    + "','" + SqlText(dr[17]) + "','" + SqlText(dr[18]) + "','" + SqlText(dr[19]) + "'," + Convert.ToInt32(dr[20]) + ""
                    + ",'" + SqlText(dr2[0]) + "','" + SqlText(dr2[1]) + "','" + SqlText(dr2[2])
                    + "','" + SqlText(dr2[3]) + "','" + SqlText(dr2[4]) + "','" + SqlText(dr2[5])
                    + "','" + SqlText(dr2[6]) + "','" + SqlText(dr2[7]) + "','" + SqlText(dr2[8]) + "'";

                    string strTable3 = "verify_mut_kharedi_seller";

                    dbCmd_mut = dbHandlerRegister.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_schema_name", DbType.String, SchemaName);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_table_name", DbType.String, strTable3);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_column_name", DbType.String, strColumn);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_column_value", DbType.String, strValue);

                    i3 = dbHandlerRegister.ExecuteNonQuery(dbCmd_mut);

                }


                //Buyer Details
                foreach (DataRow dr2 in dtpintable.Rows)
                {

                    strColumn = "ccode ,mut_no ,fname,address,khata_no,buyer_doc_type1,buyer_name,tenure_code,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
                    strValue = "'" + SqlText(dr[1]) + "'," + Convert.ToInt32(Mut) + ",'" + SqlText(dr[12]) + "','" + SqlText(dr[13])
                    + "','" + SqlText(dr[15]) + "'," + Convert.ToInt32(mut_status_code) + ",'एकूण जमिनीपैकी  " +
                    SqlText(Convert.ToString(dtboja.Rows[0]["amount"]).Split('-')[0]) + " क्षेत्राचा वापर " + SqlText(Convert.ToString(dtboja.Rows[0]["amount"]).Split('-')[1]) +
                    " असा दाखल केला.' ," + Convert.ToInt32(dr[20]) + ""
                    + ",'" + SqlText(dr2[0]) + "','" + SqlText(dr2[1]) + "','" + SqlText(dr2[2])
                    + "','" + SqlText(dr2[3]) + "','" + SqlText(dr2[4]) + "','" + SqlText(dr2[5])
                    + "','" + SqlText(dr2[6]) + "','" + SqlText(dr2[7]) + "','" + SqlText(dr2[8]) + "'";
                    string strTable4 = "verify_mut_kharedi_buyer";

                    dbCmd_mut = dbHandlerRegister.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);

                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_schema_name", DbType.String, SchemaName);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_table_name", DbType.String, strTable4);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_column_name", DbType.String, strColumn);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_column_value", DbType.String, strValue);

                    i4 = dbHandlerRegister.ExecuteNonQuery(dbCmd_mut);

                }

                //Deal Details
                foreach (DataRow dr2 in dtpintable.Rows)
                {
                    strColumn = "ccode ,mut_no ,deal_text,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
                    strValue = "'" + SqlText(dr["ccode"]) + "'," + Convert.ToInt32(Mut) + ",'" + SqlText(dr["information"]) + "','"
                    + SqlText(dr2[0]) + "','" + SqlText(dr2[1]) + "','" + SqlText(dr2[2])
                    + "','" + SqlText(dr2[3]) + "','" + SqlText(dr2[4]) + "','" + SqlText(dr2[5])
                    + "','" + SqlText(dr2[6]) + "','" + SqlText(dr2[7]) + "','" + SqlText(dr2[8]) + "'";

                    string strTable5 = "verify_mut_deal";

                    dbCmd_mut = dbHandlerRegister.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);

                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_schema_name", DbType.String, SchemaName);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_table_name", DbType.String, strTable5);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_column_name", DbType.String, strColumn);
                    dbHandlerRegister.SetInParameter(dbCmd_mut, "@para_column_value", DbType.String, strValue);

                    i4 = dbHandlerRegister.ExecuteNonQuery(dbCmd_mut);

                }

                // There is no else branch, so on success lblMessage is left as the caller set it.
                if (i1 == 0 || i2 == 0 || i3 == 0 || i4 == 0)
                {

                    lblMessage.Text = "माहिती साठवली नाही";

                    // Mut is passed as a string because funcRollBackEntry_verify quotes the number
                    // in its delete condition.
                    funcRollBackEntry_verify(DataBaseName, SchemaName, ccode, Convert.ToString(Mut));
                    return;
                }

            }
            catch (NpgsqlException npge)
            {
                lblMessage.Text = "समस्या :";
                funcRollBackEntry_verify(DataBaseName, SchemaName, ccode, Convert.ToString(Mut));
                lblMessage.Text = "माहिती साठवली नाही";
                throw npge;
            }
            catch (Exception ex)
            {
                lblMessage.Text = "समस्या :";
                funcRollBackEntry_verify(DataBaseName, SchemaName, ccode, Convert.ToString(Mut));
                lblMessage.Text = "माहिती साठवली नाही";
                throw ex;
            }

        }



        /// <summary>
        /// Doubles each single quote so the text can sit inside a quoted SQL literal: ab'c becomes
        /// ab''c. Convert.ToString gives an empty string for null and for DBNull.Value, which end
        /// up as ''.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Delegates query building to DataBaseHandler.SelectCommandText with the table, column,
        /// condition and order strings, and returns its ExecuteScalarstring result. Condition is
        /// passed as written, so callers must quote values themselves, as funcRollBackEntry does
        /// with SqlText.
        /// </summary>
        public string funReturnSingleValue(string databaseName, string TableName, string ColValue, string Condition, string Orderby)
        {

            DataBaseHandler dbHandler = new DataBaseHandler(databaseName, "LRSRO Connection StringMutation");
            DataSet ds = new DataSet();
            DbCommand Cmd = dbHandler.SelectCommandText(TableName, ColValue, Condition, Orderby);
            return dbHandler.ExecuteScalarstring(Cmd);

        }
/// <summary>
/// Deletes the rows an insert method wrote, table by table, through "sp_delete_em". Each call
/// passes the officer user name found for the village as the login id, along with the fixed
/// application-name string.
/// </summary>
public void funcRollBackEntry(string DataBaseName, string SchemaName, string ccode, int mut_no)
        {
            DataBaseHandler dbHandlerObj = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");

            // Looks up the username in m_officermast where ccode matches and user_type is '1'. The
            // result is passed unchanged as @para_login_id for every delete.
            string loginid = funReturnSingleValue(DataBaseName, SchemaName + ".m_officermast", "username", "ccode='" + SqlText(ccode) + "' and user_type='1'", "");

            // The six tables written by funInsertUpdateDataInputEntry and its SevarthID variant,
            // deleted in this order.
            string[] tablename = new string[]{   "mutregister" ,                                      
                                                "mut_kharedi" ,
                                                "mut_kharedi_seller" ,
                                                "mut_kharedi_buyer",
                                                "mut_deal",
                                                "tblrordetails"
                                                };
            for (int i = 0; i <= tablename.Length - 1; i++)
            {
                DbCommand dbcmd = dbHandlerObj.SetCommandText(SchemaName + ".sp_delete_em", CommandType.StoredProcedure);
                dbHandlerObj.SetInParameter(dbcmd, "@para_table_name", DbType.String, SchemaName + "." + tablename[i]);
                // The condition is one SQL fragment with the number unquoted. For ccode "12" and
                // number 7 it is "ccode='12' and mut_no=7", and for tblrordetails "ccode='12' and
                // mutationno=7".
                dbHandlerObj.SetInParameter(dbcmd, "@para_condition_column", DbType.String, "ccode='" + SqlText(ccode) + "' and " + (tablename[i] == "tblrordetails" ? "mutationno=" : "mut_no=") + mut_no + "");
                dbHandlerObj.SetInParameter(dbcmd, "@para_login_id", DbType.String, loginid);
                dbHandlerObj.SetInParameter(dbcmd, "@para_app_name", DbType.String, "eMutation");
                // @para_id is registered as an Int32 output, but its value is never read back.
                dbHandlerObj.SetOutParameter(dbcmd, "@para_id", DbType.Int32, 0);
                // Calls DbCommand.ExecuteNonQuery directly, unlike the other loops, which go
                // through dbHandlerObj.ExecuteNonQuery. The returned count is not checked.
                int result = dbcmd.ExecuteNonQuery();
                dbcmd.Parameters.Clear();
            }
        }
        /// <summary>
        /// Removes a verify entry from eight verify_ and preview tables through "sp_delete",
        /// without login parameters. The list includes the two _khata tables and preview_comments,
        /// which funInsertUpdateDataInputEntrySevarthID_verify does not write.
        /// </summary>
        public void funcRollBackEntry_verify(string DataBaseName,string SchemaName, string ccode, string mut_no)
        {
            DataBaseHandler dbHandlerObj = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");

            string[] tablename = new string[]{   "verify_mutregister" ,                                      
                                                "verify_mut_kharedi" ,
                                                "verify_mut_kharedi_seller" ,
                                                "verify_mut_kharedi_buyer",
                                                "verify_mut_kharedi_buyer_khata" ,
                                                "verify_mut_kharedi_seller_khata",
                                                "verify_mut_deal",
                                                "preview_comments"
                                                };
            for (int i = 0; i <= tablename.Length - 1; i++)
            {
                DbCommand dbcmd = dbHandlerObj.SetCommandText(SchemaName + ".sp_delete", CommandType.StoredProcedure);
                dbHandlerObj.SetInParameter(dbcmd, "@para_table_name", DbType.String, SchemaName + "." + tablename[i]);
                // mut_no is compared as a quoted string literal, for example "ccode='12' and
                // mut_no='7'", and SqlText is applied to both values.
                dbHandlerObj.SetInParameter(dbcmd, "@para_condition_column", DbType.String, "ccode='" + SqlText(ccode) + "' and mut_no='" + SqlText(mut_no) + "'");
                dbHandlerObj.SetOutParameter(dbcmd, "@para_id", DbType.Int32, 0);
                dbHandlerObj.ExecuteNonQuery(dbcmd);
                dbcmd.Parameters.Clear();
            }           
        }

        /// <summary>
        /// Same deletes as funcRollBackEntry_verify for the first six tables only. It leaves
        /// verify_mut_deal and preview_comments rows in place for that code and number.
        /// </summary>
        public void funcRollBackEntry_verify_reentry(string DataBaseName, string SchemaName, string ccode, string mut_no)
        {
            DataBaseHandler dbHandlerObj = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");

            string[] tablename = new string[]{   "verify_mutregister" ,                                      
                                                "verify_mut_kharedi" ,
                                                "verify_mut_kharedi_seller" ,
                                                "verify_mut_kharedi_buyer",
                                                "verify_mut_kharedi_buyer_khata" ,
                                                "verify_mut_kharedi_seller_khata"
                                                };
            for (int i = 0; i <= tablename.Length - 1; i++)
            {
                DbCommand dbcmd = dbHandlerObj.SetCommandText(SchemaName + ".sp_delete", CommandType.StoredProcedure);
                dbHandlerObj.SetInParameter(dbcmd, "@para_table_name", DbType.String, SchemaName + "." + tablename[i]);
                dbHandlerObj.SetInParameter(dbcmd, "@para_condition_column", DbType.String, "ccode='" + SqlText(ccode) + "' and mut_no='" + SqlText(mut_no) + "'");
                dbHandlerObj.SetOutParameter(dbcmd, "@para_id", DbType.Int32, 0);
                dbHandlerObj.ExecuteNonQuery(dbcmd);
                dbcmd.Parameters.Clear();
            }
        }
    }
}
