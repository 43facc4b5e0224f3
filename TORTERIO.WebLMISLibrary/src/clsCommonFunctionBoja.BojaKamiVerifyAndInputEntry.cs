/*
 * Stores a mutation entry from one header row in dtboja and one pin set (pin, pin1 to pin8) per
 * row of dtpintable. Both methods get the next mut_no for the ccode from m_village_census and
 * insert the register row. They then loop over the pin rows to add kharedi, seller, buyer and deal
 * rows. Each insert goes through the stored procedure sptblmutregister_all, which takes a table
 * name, a column list and a matching comma-separated value list, except the plain-table deal rows,
 * which use direct parameterized SQL. funInsertInputEntry_boja_kami_verify writes to the verify_
 * tables, while funInsertInputEntry writes to the plain tables and adds seller share columns. If a
 * checked insert count is zero or an exception occurs, funcRollBackEntry is called with the ccode
 * and mut_no and lblMessage gets the failure text.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using Npgsql;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TORTERIO.WebLMISLibrary
{
    public partial class clsCommonFunctionBoja
    {
        /// <summary>
        /// Header values come from the first dtboja row, read by position and by name (ccode,
        /// khata_noS, fname, deal and others), and are repeated into every per-pin row. dtboja and
        /// lblMessage are passed by ref, but here they are only read or given text.
        /// </summary>
        public void funInsertInputEntry_boja_kami_verify(string DataBaseName, string SchemaName, DataTable dtpintable, ref DataTable dtboja, ref Label lblMessage)
        {
            string head = "";
            string values = "";
            string ccode;
            int or_code1;
            int or_code3;

            int res = 0;
            int ctrlno;
            int ress = 0;
            int resbuy = 0;
            int resdeal = 0;
            // dtboja.Rows[0] is read before the try block, so an empty dtboja throws without
            // reaching the rollback in the catch blocks.
            DataRow dr = dtboja.Rows[0];
            ccode = Convert.ToString(dr[1]);//mutation
            // ctrlno starts as the header's dr[2] and is replaced by the computed mut_no below, so
            // this value reaches funcRollBackEntry only if a failure happens before that query
            // returns.
            ctrlno = Convert.ToInt32(dr[2]);

            String UserName = objclscommonfunc.funReturnSingleValue(DataBaseName, SchemaName + ".m_officermast", "username", "ccode='" + funQuoteText(ccode) + "' and user_type='1'", "");

            try
            {
                // Either branch assigns or_code1 = 57 and or_code3 = 69, so the pin row count does
                // not change the codes written below.
                if (dtpintable.Rows.Count == 1)
                {
                    or_code1 = 57;
                    or_code3 = 69;//1-3
                    
                }
                else
                {
                    or_code1 = 57;//FERFAR
                    or_code3 = 69;
                    
                }

                DataBaseHandler dataBaseHandler1;
                dataBaseHandler1 = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");

                // Next mutation number for the ccode: if the largest existing mut_no is 41, ctrlno
                // becomes 42, and that value goes into every row below and into any rollback.
                // ccode is bound as a parameter, while SchemaName is concatenated into the text.
                string sSQL_4 = "select max(mut_no)+1 from " + SchemaName + ".m_village_census where ccode=@para_ccode";
                DbCommand objDBCommand4;
                objDBCommand4 = dataBaseHandler1.SetCommandText(sSQL_4, CommandType.Text);

                dataBaseHandler1.SetInParameter(objDBCommand4, "@para_ccode", DbType.String,ccode );

                ctrlno = dataBaseHandler1.ExecuteScalar(objDBCommand4);

                string tablename;
                tablename = "verify_mutregister";
                head = "ccode ,mut_no ,mut_type,mut_name,amount,ref_date1,mut_date,mut_info_date,mut_status_code,talathi_id";
                // head and values must list the same columns in the same order, because the stored
                // procedure receives them as two separate strings. Text values go through
                // funQuoteText inside single quotes, and numbers are appended bare.
                values = "'" + funQuoteText(dr[1]) + "'," + Convert.ToInt32(ctrlno) + "," + Convert.ToInt32(dr[3]) + ",'" + funQuoteText(dr[4]) + "'," + Convert.ToDecimal(dr[5]) + ",'";
                // The dates in dr[6], dr[7] and dr[8] become MMddyyyy text for ref_date1, mut_date
                // and mut_info_date. mut_status_code is fixed at 1 and talathi_id takes the
                // user_name column.
                values = values + funQuoteText(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr[6]))) + "','" + funQuoteText(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr[7]))) + "','" + funQuoteText(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr[8]))) + "',1,'" + funQuoteText(dr["user_name"]) + "'";// 1 mutation status  code for mut

                DataBaseHandler dataBaseHandler5 = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
                // Every insert in this method passes the schema, target table, column list and
                // value list as four string parameters. res keeps the count for the register row.
                DbCommand objDBCommand5 = dataBaseHandler5.SetCommandText(SchemaName + ".sptblmutregister_all", System.Data.CommandType.StoredProcedure);
                dataBaseHandler5.SetInParameter(objDBCommand5, "@para_schema_name", DbType.String, SchemaName);
                dataBaseHandler5.SetInParameter(objDBCommand5, "@para_table_name", DbType.String, tablename);
                dataBaseHandler5.SetInParameter(objDBCommand5, "@para_column_name", DbType.String,head);
                dataBaseHandler5.SetInParameter(objDBCommand5, "@para_column_value", DbType.String, values);
                res = dataBaseHandler5.ExecuteNonQuery(objDBCommand5);

                // One kharedi row per pin set. or_code1 comes from the header's or_code1 column,
                // not the local 57, while or_code3 uses the local 69 and remark is the fixed text
                // Itar-M. Pins are read from dr1 by position 0 to 8, so dtpintable's first nine
                // columns must be in pin to pin8 order.
                foreach (DataRow dr1 in dtpintable.Rows)
                {
                    head = "ccode ,mut_no,or_code1,or_code3,remark,pin,pin1,pin2,pin3,pin4 ,pin5 ,pin6 ,pin7 ,pin8";
                    values = "'" + funQuoteText(dr[1]) + "'," + Convert.ToInt32(ctrlno) + "," + Convert.ToInt32(dr["or_code1"]) + "," + Convert.ToInt32(or_code3) + ",'" + Convert.ToString("Itar-M") + "','" + funQuoteText(dr1[0]) + "','" + funQuoteText(dr1[1]) + "','" + funQuoteText(dr1[2]);
                    values = values + "','" + funQuoteText(dr1[3]) + "','" + funQuoteText(dr1[4]) + "','" + funQuoteText(dr1[5]) + "','" + funQuoteText(dr1[6]) + "','" + funQuoteText(dr1[7]) + "','" + funQuoteText(dr1[8]) + "'";

                    tablename = "verify_mut_kharedi";
                    // The command is rebuilt and its parameters are set again on each iteration.
                    // ress is overwritten each time, so only the last pin row's count reaches the
                    // final check.
                    objDBCommand5 = dataBaseHandler5.SetCommandText(SchemaName + ".sptblmutregister_all", System.Data.CommandType.StoredProcedure);
                    dataBaseHandler5.SetInParameter(objDBCommand5, "@para_schema_name", DbType.String, SchemaName);
                    dataBaseHandler5.SetInParameter(objDBCommand5, "@para_table_name", DbType.String, tablename);
                    dataBaseHandler5.SetInParameter(objDBCommand5, "@para_column_name", DbType.String,head);
                    dataBaseHandler5.SetInParameter(objDBCommand5, "@para_column_value", DbType.String, values);
                    ress = dataBaseHandler5.ExecuteNonQuery(objDBCommand5);

                }

                // Seller rows repeat the header's khata_noS, fname, mname, lname and topan_name
                // for each pin set. Values match head by position, so fnameB lands in remark and
                // bank_addr lands in vahivatdar.
                foreach (DataRow dr1 in dtpintable.Rows)
                {
                    head = "ccode ,mut_no ,seller_khata_no,fname,mname,lname,topan_name,pin,pin1,pin2,pin3,pin4 ,pin5,pin6 ,pin7 ,pin8,seller_name,remark,vahivatdar";
                    values = "'" + funQuoteText(dr["ccode"]) + "'," + Convert.ToInt32(ctrlno);
                    values = values + ",'" + funQuoteText(dr["khata_noS"]) + "','" + funQuoteText(dr["fname"]) + "','" + funQuoteText(dr["mname"]) + "','" + funQuoteText(dr["lname"]) + "','" + funQuoteText(dr["topan_name"]) + "',";

                    values = values + "'" + funQuoteText(dr1["pin"]) + "','" + funQuoteText(dr1["pin1"]) + "','" + funQuoteText(dr1["pin2"]) + "','" + funQuoteText(dr1["pin3"]) + "','" + funQuoteText(dr1["pin4"]) + "','" + funQuoteText(dr1["pin5"]) + "','" + funQuoteText(dr1["pin6"]) + "','" + funQuoteText(dr1["pin7"]) + "','" + funQuoteText(dr1["pin8"]) + "'";

                    values = values + ",'" + funQuoteText(dr["seller_name"]) + "','" + funQuoteText(dr["fnameB"]) + "','" + funQuoteText(dr["bank_addr"]) + "'";
                    tablename = "verify_mut_kharedi_seller";
                    objDBCommand5 = dataBaseHandler5.SetCommandText(SchemaName + ".sptblmutregister_all", System.Data.CommandType.StoredProcedure);
                    dataBaseHandler5.SetInParameter(objDBCommand5, "@para_schema_name", DbType.String, SchemaName);
                    dataBaseHandler5.SetInParameter(objDBCommand5, "@para_table_name", DbType.String, tablename);
                    dataBaseHandler5.SetInParameter(objDBCommand5, "@para_column_name", DbType.String,head);
                    dataBaseHandler5.SetInParameter(objDBCommand5, "@para_column_value", DbType.String, values);
                    resdeal = dataBaseHandler5.ExecuteNonQuery(objDBCommand5);

                }
                foreach (DataRow dr1 in dtpintable.Rows)
                {

                    // buyer_doc_type1 gets the local or_code1 (57) and fname takes dr[9].
                    // tenure_code is fixed at 0 on this path, and buyer_name takes the header's
                    // deal column.
                    head = "ccode ,mut_no,buyer_doc_type1 ,fname,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,tenure_code,buyer_name";
                    values = "'" + funQuoteText(dr[1]) + "'," + Convert.ToInt32(ctrlno) + "," + Convert.ToInt32(or_code1) + ",'" + funQuoteText(dr[9]) + "',";

                    values = values + "'" + funQuoteText(dr1[0]) + "','" + funQuoteText(dr1[1]) + "','" + funQuoteText(dr1[2]) + "','" + funQuoteText(dr1[3]) + "','" + funQuoteText(dr1[4]) + "','" + funQuoteText(dr1[5]);
                    values = values + "','" + funQuoteText(dr1[6]) + "','" + funQuoteText(dr1[7]) + "','" + funQuoteText(dr1[8]) + "', 0";
                    values = values + ",'" + funQuoteText(dr["deal"]) + "'";
                    tablename = "verify_mut_kharedi_buyer";
                    objDBCommand5 = dataBaseHandler5.SetCommandText(SchemaName + ".sptblmutregister_all", System.Data.CommandType.StoredProcedure);
                    dataBaseHandler5.SetInParameter(objDBCommand5, "@para_schema_name", DbType.String, SchemaName);
                    dataBaseHandler5.SetInParameter(objDBCommand5, "@para_table_name", DbType.String, tablename);
                    dataBaseHandler5.SetInParameter(objDBCommand5, "@para_column_name", DbType.String,head);
                    dataBaseHandler5.SetInParameter(objDBCommand5, "@para_column_value", DbType.String, values);
                    resbuy = dataBaseHandler5.ExecuteNonQuery(objDBCommand5);

                }
                // Deal rows carry the header's deal text for each pin set, with mut_no passed as
                // quoted text. resdeal is reassigned here, so the final check sees this loop's
                // last count, not the seller loop's.
                foreach (DataRow dr1 in dtpintable.Rows)
                {


                    objDBCommand5 = dataBaseHandler5.SetCommandText(SchemaName + ".sptblmutregister_all", System.Data.CommandType.StoredProcedure);
                    dataBaseHandler5.SetInParameter(objDBCommand5, "@para_schema_name", DbType.String, SchemaName);
                    dataBaseHandler5.SetInParameter(objDBCommand5, "@para_table_name", DbType.String, "verify_mut_deal");
                    dataBaseHandler5.SetInParameter(objDBCommand5, "@para_column_name", DbType.String, "ccode,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,mut_no,deal_text");
                    dataBaseHandler5.SetInParameter(objDBCommand5, "@para_column_value", DbType.String, "'" + funQuoteText(dr["ccode"])
                    + "','" + funQuoteText(dr1["pin"]) + "', '" + funQuoteText(dr1["pin1"])
                    + "','" + funQuoteText(dr1["pin2"]) + "' ,'" + funQuoteText(dr1["pin3"]) + "' ,'" + funQuoteText(dr1["pin4"])
                    + "' ,'" + funQuoteText(dr1["pin5"]) + "' ,'" + funQuoteText(dr1["pin6"]) + "' ,'" + funQuoteText(dr1["pin7"])
                    + "','" + funQuoteText(dr1["pin8"]) + "','" + Convert.ToInt32(ctrlno) + "','" + funQuoteText(dr["deal"]) + "'");

                    resdeal = dataBaseHandler5.ExecuteNonQuery(objDBCommand5);

                }



                // A zero count from the register insert, or from the last row of any loop, counts
                // as failure. With an empty dtpintable no loop runs, the loop counts stay 0, and
                // the entry is rolled back even though the register row was inserted. No success
                // text is set on this path.
                if (res == 0 || ress == 0 || resdeal == 0 || resbuy == 0)
                {
                    lblMessage.Text = "माहिती साठवली नाही";
                    funcRollBackEntry(DataBaseName, SchemaName, ccode, ctrlno);
                    return;
                }

            }
            catch (NpgsqlException espgsql)
            {
                // Both catch blocks roll back with the current ctrlno, leave the failure text in
                // lblMessage (overwriting the first assignment) and rethrow to the caller.
                lblMessage.Text = "समस्या :";
                funcRollBackEntry(DataBaseName, SchemaName, ccode, ctrlno);
                lblMessage.Text = "माहिती साठवली नाही";
                throw espgsql;
            }
            catch (Exception ex)
            {
                lblMessage.Text = "समस्या :";
                funcRollBackEntry(DataBaseName, SchemaName, ccode, ctrlno);
                lblMessage.Text = "माहिती साठवली नाही";
                throw ex;
            }
        }

       


        /// <summary>
        /// Follows the same flow as the verify method but writes to mutregister and the mut_
        /// tables. It adds seller share columns, fixes tenure_code at 12 and replaces mut_deal rows
        /// with direct SQL. On success, lblMessage shows the new mut_no.
        /// </summary>
        public void funInsertInputEntry(string DataBaseName, string SchemaName, DataTable dtpintable, ref DataTable dtboja, ref Label lblMessage)
        {
            string head = "";
            string values = "";
            string ccode;
            int or_code1;
            int or_code3;

            int res = 0;
            int ctrlno;
            int ress = 0;
            int resbuy = 0;
            int resdeal = 0;
            // As in the verify method, an empty dtboja throws here, before the try block and its
            // rollback.
            DataRow dr = dtboja.Rows[0];
            ccode = Convert.ToString(dr[1]);//mutation
            ctrlno = Convert.ToInt32(dr[2]);

            try
            {
                if (dtpintable.Rows.Count == 1)
                {
                    or_code1 = 57;
                    or_code3 = 69;//1-3
                    
                }
                else
                {
                    or_code1 = 57;//FERFAR
                    or_code3 = 69;
                    
                }

                DataBaseHandler dataBaseHandler1;
                dataBaseHandler1 = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");

                // Same numbering rule as the verify method: max(mut_no)+1 for this ccode in
                // m_village_census.
                string sSQL_4 = "select max(mut_no)+1 from " + SchemaName + ".m_village_census where ccode=@para_ccode";
                DbCommand objDBCommand4;
                objDBCommand4 = dataBaseHandler1.SetCommandText(sSQL_4, CommandType.Text);

                dataBaseHandler1.SetInParameter(objDBCommand4, "@para_ccode", DbType.String,ccode );

                ctrlno = dataBaseHandler1.ExecuteScalar(objDBCommand4);

                string tablename;
                // The register row goes to mutregister with the same ten columns as the verify
                // path, MMddyyyy date text and mut_status_code 1.
                tablename = "mutregister";
                head = "ccode ,mut_no ,mut_type,mut_name,amount,ref_date1,mut_date,mut_info_date,mut_status_code,talathi_id";
                values = "'" + funQuoteText(dr[1]) + "'," + Convert.ToInt32(ctrlno) + "," + Convert.ToInt32(dr[3]) + ",'" + funQuoteText(dr[4]) + "'," + Convert.ToDecimal(dr[5]) + ",'";
                values = values + funQuoteText(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr[6]))) + "','" + funQuoteText(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr[7]))) + "','" + funQuoteText(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr[8]))) + "',1,'" + funQuoteText(dr["user_name"]) + "'";// 1 mutation status  code for mut

                DataBaseHandler dataBaseHandler5 = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
                DbCommand objDBCommand5 = dataBaseHandler5.SetCommandText(SchemaName + ".sptblmutregister_all", System.Data.CommandType.StoredProcedure);
                dataBaseHandler5.SetInParameter(objDBCommand5, "@para_schema_name", DbType.String, SchemaName);
                dataBaseHandler5.SetInParameter(objDBCommand5, "@para_table_name", DbType.String, tablename);
                dataBaseHandler5.SetInParameter(objDBCommand5, "@para_column_name", DbType.String,head);
                dataBaseHandler5.SetInParameter(objDBCommand5, "@para_column_value", DbType.String, values);
                res = dataBaseHandler5.ExecuteNonQuery(objDBCommand5);

                // Same column layout as verify_mut_kharedi: the header's or_code1 column, the
                // local or_code3 of 69, remark Itar-M, and pins from dr1 by position.
                foreach (DataRow dr1 in dtpintable.Rows)
                {
                    head = "ccode ,mut_no,or_code1,or_code3,remark,pin,pin1,pin2,pin3,pin4 ,pin5 ,pin6 ,pin7 ,pin8";
                    values = "'" + funQuoteText(dr[1]) + "'," + Convert.ToInt32(ctrlno) + "," + Convert.ToInt32(dr["or_code1"]) + "," + Convert.ToInt32(or_code3) + ",'" + Convert.ToString("Itar-M") + "','" + funQuoteText(dr1[0]) + "','" + funQuoteText(dr1[1]) + "','" + funQuoteText(dr1[2]);
                    values = values + "','" + funQuoteText(dr1[3]) + "','" + funQuoteText(dr1[4]) + "','" + funQuoteText(dr1[5]) + "','" + funQuoteText(dr1[6]) + "','" + funQuoteText(dr1[7]) + "','" + funQuoteText(dr1[8]) + "'";

                    tablename = "mut_kharedi";
                    objDBCommand5 = dataBaseHandler5.SetCommandText(SchemaName + ".sptblmutregister_all", System.Data.CommandType.StoredProcedure);
                    dataBaseHandler5.SetInParameter(objDBCommand5, "@para_schema_name", DbType.String, SchemaName);
                    dataBaseHandler5.SetInParameter(objDBCommand5, "@para_table_name", DbType.String, tablename);
                    dataBaseHandler5.SetInParameter(objDBCommand5, "@para_column_name", DbType.String,head);
                    dataBaseHandler5.SetInParameter(objDBCommand5, "@para_column_value", DbType.String, values);
                    ress = dataBaseHandler5.ExecuteNonQuery(objDBCommand5);
                }


                foreach (DataRow dr1 in dtpintable.Rows)
                {
                    // seller_anne is added as a bare decimal and seller_pai as a quoted integer
                    // between seller_name and remark, giving 21 columns that values must match. A
                    // non-numeric seller_anne or seller_pai throws before the insert and goes to
                    // the catch.
                    head = "ccode ,mut_no ,seller_khata_no,fname,mname,lname,topan_name,pin,pin1,pin2,pin3,pin4 ,pin5,pin6 ,pin7 ,pin8,seller_name,seller_anne,seller_pai,remark,vahivatdar";
                    values = "'" + funQuoteText(dr["ccode"]) + "'," + Convert.ToInt32(ctrlno);
                    values = values + ",'" + funQuoteText(dr["khata_noS"]) + "','" + funQuoteText(dr["fname"]) + "','" + funQuoteText(dr["mname"]) + "','" + funQuoteText(dr["lname"]) + "','" + funQuoteText(dr["topan_name"]) + "',";

                    values = values + "'" + funQuoteText(dr1["pin"]) + "','" + funQuoteText(dr1["pin1"]) + "','" + funQuoteText(dr1["pin2"]) + "','" + funQuoteText(dr1["pin3"]) + "','" + funQuoteText(dr1["pin4"]) + "','" + funQuoteText(dr1["pin5"]) + "','" + funQuoteText(dr1["pin6"]) + "','" + funQuoteText(dr1["pin7"]) + "','" + funQuoteText(dr1["pin8"]) + "'";

                    values = values + ",'" + funQuoteText(dr["seller_name"]) + "'," + Convert.ToDecimal(dr["seller_anne"]) + ",'" + Convert.ToInt32(dr["seller_pai"]) + "','" + funQuoteText(dr["fnameB"]) + "','" + funQuoteText(dr["bank_addr"]) + "'";
                    tablename = "mut_kharedi_seller";
                    objDBCommand5 = dataBaseHandler5.SetCommandText(SchemaName + ".sptblmutregister_all", System.Data.CommandType.StoredProcedure);
                    dataBaseHandler5.SetInParameter(objDBCommand5, "@para_schema_name", DbType.String, SchemaName);
                    dataBaseHandler5.SetInParameter(objDBCommand5, "@para_table_name", DbType.String, tablename);
                    dataBaseHandler5.SetInParameter(objDBCommand5, "@para_column_name", DbType.String,head);
                    dataBaseHandler5.SetInParameter(objDBCommand5, "@para_column_value", DbType.String, values);
                    // resdeal is set from the seller loop in this method. The mut_deal statements
                    // below write their counts to a and success, which the final check does not
                    // read.
                    resdeal = dataBaseHandler5.ExecuteNonQuery(objDBCommand5);

                }
                foreach (DataRow dr1 in dtpintable.Rows)
                {

                    head = "ccode ,mut_no,buyer_doc_type1 ,fname,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,tenure_code,buyer_name";
                    values = "'" + funQuoteText(dr[1]) + "'," + Convert.ToInt32(ctrlno) + "," + Convert.ToInt32(or_code1) + ",'" + funQuoteText(dr[9]) + "',";

                    values = values + "'" + funQuoteText(dr1[0]) + "','" + funQuoteText(dr1[1]) + "','" + funQuoteText(dr1[2]) + "','" + funQuoteText(dr1[3]) + "','" + funQuoteText(dr1[4]) + "','" + funQuoteText(dr1[5]);
                    // tenure_code is fixed at 12 on this path, against 0 in the verify method.
                    values = values + "','" + funQuoteText(dr1[6]) + "','" + funQuoteText(dr1[7]) + "','" + funQuoteText(dr1[8]) + "', 12";
                    values = values + ",'" + funQuoteText(dr["deal"]) + "'";
                    tablename = "mut_kharedi_buyer";
                    objDBCommand5 = dataBaseHandler5.SetCommandText(SchemaName + ".sptblmutregister_all", System.Data.CommandType.StoredProcedure);
                    dataBaseHandler5.SetInParameter(objDBCommand5, "@para_schema_name", DbType.String, SchemaName);
                    dataBaseHandler5.SetInParameter(objDBCommand5, "@para_table_name", DbType.String, tablename);
                    dataBaseHandler5.SetInParameter(objDBCommand5, "@para_column_name", DbType.String,head);
                    dataBaseHandler5.SetInParameter(objDBCommand5, "@para_column_value", DbType.String, values);
                    resbuy = dataBaseHandler5.ExecuteNonQuery(objDBCommand5);

                }
                // These are the nine pin column names, used to bind one parameter per column by
                // name in the delete and insert below.
                string[] pinColumns = { "pin", "pin1", "pin2", "pin3", "pin4", "pin5", "pin6", "pin7", "pin8" };
                foreach (DataRow dr1 in dtpintable.Rows)
                {

                    // Any existing mut_deal row for this ccode, pin set and mut_no is deleted
                    // before inserting, so running this again does not leave two deal rows for the
                    // same key. ccode and pins are bound as parameters, while mut_no is
                    // concatenated as quoted text.
                    string sql1 =
                              "Delete from " + SchemaName + ".mut_deal where ccode=@para_ccode"
                        + " and pin=@para_pin and pin1=@para_pin1"
                        + " and pin2=@para_pin2 and pin3=@para_pin3"
                        + " and pin4=@para_pin4 and pin5=@para_pin5"
                        + " and pin6=@para_pin6 and pin7=@para_pin7"
                        + " and pin8=@para_pin8 and mut_no='" + Convert.ToInt32(ctrlno) + "';";

                    DbCommand cmd = dataBaseHandler5.SetCommandText(sql1, CommandType.Text);
                    dataBaseHandler5.SetInParameter(cmd, "@para_ccode", DbType.String, Convert.ToString(dr["ccode"]));
                    foreach (string pinColumn in pinColumns)
                    {
                        // Each parameter name is @para_ plus the column name, such as @para_pin3,
                        // matching the placeholders in the SQL text.
                        dataBaseHandler5.SetInParameter(cmd, "@para_" + pinColumn, DbType.String, Convert.ToString(dr1[pinColumn]));
                    }

                    int a = dataBaseHandler5.ExecuteNonQuery(cmd);

                    // The insert uses the same parameter names on a new command, so every
                    // parameter is bound again. deal_text comes from the header's deal column.
                    sql1 = "INSERT INTO " + SchemaName +
                        ".mut_deal(ccode,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,mut_no,deal_text) values("
                        + "@para_ccode,@para_pin,@para_pin1,@para_pin2,@para_pin3,@para_pin4"
                        + ",@para_pin5,@para_pin6,@para_pin7,@para_pin8"
                        + ",'" + Convert.ToInt32(ctrlno)
                        + "',@para_deal)";
                    

                    cmd = dataBaseHandler5.SetCommandText(sql1, CommandType.Text);
                    dataBaseHandler5.SetInParameter(cmd, "@para_ccode", DbType.String, Convert.ToString(dr["ccode"]));
                    foreach (string pinColumn in pinColumns)
                    {
                        dataBaseHandler5.SetInParameter(cmd, "@para_" + pinColumn, DbType.String, Convert.ToString(dr1[pinColumn]));
                    }
                    dataBaseHandler5.SetInParameter(cmd, "@para_deal", DbType.String, Convert.ToString(dr["deal"]));

                    int success = dataBaseHandler5.ExecuteNonQuery(cmd);
                }
                


                // Same zero-count rule as the verify method. ress, resdeal and resbuy come from
                // the last rows of the kharedi, seller and buyer loops.
                if (res == 0 || ress == 0 || resdeal == 0 || resbuy == 0)
                {
                    lblMessage.Text = "माहिती साठवली नाही";
                    funcRollBackEntry(DataBaseName, SchemaName, ccode, ctrlno);
                    return;
                }
                // The success text ends with the new mut_no, for example 42 when the previous
                // largest was 41.
                lblMessage.Text = "माहिती साठवली फ़्रेरफ़ार क्रमांक . " + ctrlno;

            }
            catch (NpgsqlException espgsql)
            {
                // The catch blocks work as in the verify method: roll back with ctrlno, set the
                // failure text and rethrow.
                lblMessage.Text = "समस्या :";
                funcRollBackEntry(DataBaseName, SchemaName, ccode, ctrlno);
                lblMessage.Text = "माहिती साठवली नाही";
                throw espgsql;
            }
            catch (Exception ex)
            {
                lblMessage.Text = "समस्या :";
                funcRollBackEntry(DataBaseName, SchemaName, ccode, ctrlno);
                lblMessage.Text = "माहिती साठवली नाही";
                throw ex;
            }
        }
    }
}
