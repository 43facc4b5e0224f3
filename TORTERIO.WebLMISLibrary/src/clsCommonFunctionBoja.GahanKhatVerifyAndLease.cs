/*
 * Records mutation entries by writing rows through one stored procedure, sptblmutregister_all,
 * which receives a schema name, a target table name, a comma-separated column list and a matching
 * value list. One entry method writes to verify_-prefixed tables and the other to the unprefixed
 * tables. Each method takes its header values from the first row of dtboja and nine pin values
 * from every row of dtpintable, reserves the next mutation number for the ccode in
 * m_village_census, writes one register row, then loops over the pin rows once per detail table.
 * funSqlText is the shared helper that turns text values into literals for those value lists. When
 * a tracked insert returns zero or an exception occurs, the methods call funcRollBackEntry with
 * the same ccode and mutation number and report through lblMessage.
 */
using System;

using System.Data;
using System.Data.Common;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.Net.Security;
using System.Net.Mail;
using System.Net.Mime;

using System.Security.Cryptography;
using System.Transactions;
using Npgsql;

namespace TORTERIO.WebLMISLibrary
{
    public partial class clsCommonFunctionBoja
    {

        /// <summary>
        /// Turns any value into text for a single-quoted SQL literal by doubling each apostrophe,
        /// so O'Neil becomes O''Neil and stays one literal inside the value lists built below.
        /// Convert.ToString gives an empty string for null, so a missing value is written as ''.
        /// Callers add the surrounding quotes themselves; numeric columns skip this helper and are
        /// concatenated unquoted after Convert.ToInt32 or Convert.ToDecimal.
        /// </summary>
        private static string funSqlText(object value)
        {
            return System.Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Writes one mutation into a verify_mutregister header row, then, for every row of
        /// dtpintable, one row each in verify_mut_kharedi, verify_mut_kharedi_seller,
        /// verify_mut_kharedi_buyer and verify_mut_deal, in that order. The first row of dtboja
        /// supplies every header value by position (1 ccode, 3 mut_type, 4 mut_name, 5 amount, 8 to
        /// 11 dates, 12 to 21 party and tenure fields) plus the named columns user_name,
        /// buyer_name, ccode and information. Each dtpintable row needs at least nine columns, read
        /// as pin and pin1 to pin8. lblMessage is left untouched on success.
        /// </summary>
        public void funInsertUpdateDataInputEntry_GahanKhat_verify(string DataBaseName, string SchemaName, DataTable dtpintable
            , ref DataTable dtboja
                       , ref System.Web.UI.WebControls.Label lblMessage)
        {

           
          
            string str_or_string = "";
            string pfcertomanualdefriti = "";


            int s_mutationtype = 0;
            int s_ordercode = 0;
            int s_ordercode3 = 0;
            // Rows[0] throws IndexOutOfRangeException when dtboja is empty; any further rows of
            // dtboja are ignored.
            System.Data.DataRow dr = dtboja.Rows[0];


           
            pfcertomanualdefriti = System.Convert.ToString(dr[1]);
            s_ordercode = System.Convert.ToInt32(dr[2]);
            DataBaseHandler db = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
            // The next mutation number is the highest mut_no recorded for this ccode plus one, so
            // a highest value of 120 gives 121. The ccode is bound as a parameter, while
            // SchemaName is concatenated into the table name.
            string maxmutno = "select max(mut_no)+1 from " + SchemaName + ".m_village_census where ccode=@para_ccode";
            DbCommand dbcmd = db.SetCommandText(maxmutno, CommandType.Text);
            db.SetInParameter(dbcmd, "@para_ccode", DbType.String, pfcertomanualdefriti);
            // This lookup runs before the try block, so an exception from it reaches the caller
            // directly, without funcRollBackEntry and without any lblMessage text.
            int s_mutationno = db.ExecuteScalar(dbcmd);
            try
            {

                // These are fixed codes for this entry type: 57 goes into buyer_doc_type1 of the
                // buyer row, and 66 and the text Itar-M go into or_code3 and remark of each
                // kharedi row.
                s_ordercode3 = 57;

                s_mutationtype = 66;

                str_or_string = "Itar-M";

                // These hold the return values of the tracked inserts. Each loop overwrites its
                // variable on every pin row, so after the loops they hold only the last
                // iteration's result, and they stay 0 when dtpintable has no rows.
                int KaulnamaResult = 0;
                int PavatiResult = 0;
                int sellerResult = 0;
                int buyerResult = 0;


                string strNotation = "";


                strNotation = @"verify_mutregister";

                String strColumnName = "";
                String strColumnValue = "";


               
                

                // Names and values are paired by position, so these thirteen names must stay in
                // step with the thirteen values built next; adding a column means editing both
                // strings.
                strColumnName = "ccode ,mut_no ,mut_type,mut_name,amount,ref_no1,ref_no2,ref_date1,ref_date2,mut_date,mut_info_date,mut_status_code,talathi_id";
                // ccode and mut_name are quoted, while the mutation number, mut_type and amount
                // are unquoted. ref_no1 and ref_no2 are empty literals, and the four dates from
                // columns 8 to 11 pass through func.ConvertDateToMMddyyyyFormat. mut_status_code
                // is fixed at 1 and talathi_id comes from user_name. With ccode 123, mutation
                // number 121, mut_type 5 and amount 1500, the list begins
                // '123',121,5,'...',1500,'',''.
                strColumnValue = "'" + funSqlText(dr[1]) + "'," + System.Convert.ToInt32(s_mutationno) + "," + System.Convert.ToInt32(dr[3]) + ",'" + funSqlText(dr[4])
                                    + "'," + System.Convert.ToDecimal(dr[5]) + ",'" + System.Convert.ToString("") + "'" + ",'" + System.Convert.ToString("")
                                    + "','" + funSqlText(func.ConvertDateToMMddyyyyFormat(System.Convert.ToString(dr[8]))) + "'" + ",'" + funSqlText(func.ConvertDateToMMddyyyyFormat(System.Convert.ToString(dr[9])))
                                    + "','" + funSqlText(func.ConvertDateToMMddyyyyFormat(System.Convert.ToString(dr[10]))) + "'" + ",'" + funSqlText(func.ConvertDateToMMddyyyyFormat(System.Convert.ToString(dr[11])))
                                    + "',1" + ",'" + funSqlText(dr["user_name"]) + "'";

                // A fresh DataBaseHandler is created for the inserts, and this same instance is
                // reused for every stored procedure call below.
                db = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
                // Every insert goes through this one procedure. Only the table name, column list
                // and value list change between calls, so the procedure alone decides how those
                // strings become a row.
                dbcmd = db.SetCommandText(SchemaName + @".sptblmutregister_all", CommandType.StoredProcedure);
                db.SetInParameter(dbcmd, "@para_schema_name", DbType.String, SchemaName);
                db.SetInParameter(dbcmd, "@para_table_name", DbType.String, strNotation);
                db.SetInParameter(dbcmd, "@para_column_name", DbType.String, strColumnName);
                db.SetInParameter(dbcmd, "@para_column_value", DbType.String, strColumnValue);
                KaulnamaResult = db.ExecuteNonQuery(dbcmd);

                // Writes one verify_mut_kharedi row per pin row, all sharing the same ccode and
                // mutation number; row[0] to row[8] fill pin to pin8.
                foreach (DataRow row in dtpintable.Rows)
                {
                   

                    strColumnName = "ccode ,mut_no,or_code3,remark,pin,pin1,pin2,pin3,pin4 ,pin5 ,pin6 ,pin7 ,pin8";
                    strColumnValue = "'" + funSqlText(dr[1]) + "'," + System.Convert.ToInt32(s_mutationno) + "," + System.Convert.ToInt32(s_mutationtype) + ",'" + funSqlText(str_or_string)
                                       + "','" + funSqlText(row[0]) + "'," + "'" + funSqlText(row[1]) + "'" + ",'" + funSqlText(row[2])
                                       + "','" + funSqlText(row[3]) + "'" + ",'" + funSqlText(row[4]) + "'" + ",'" + funSqlText(row[5])
                                       + "','" + funSqlText(row[6]) + "'" + ",'" + funSqlText(row[7]) + "'" + ",'" + funSqlText(row[8])
                                       + "'";

                    strNotation = @"verify_mut_kharedi";


                    dbcmd = db.SetCommandText(SchemaName + @".sptblmutregister_all", CommandType.StoredProcedure);
                    db.SetInParameter(dbcmd, "@para_schema_name", DbType.String, SchemaName);
                    db.SetInParameter(dbcmd, "@para_table_name", DbType.String, strNotation);
                    db.SetInParameter(dbcmd, "@para_column_name", DbType.String, strColumnName);
                    db.SetInParameter(dbcmd, "@para_column_value", DbType.String, strColumnValue);
                    PavatiResult = db.ExecuteNonQuery(dbcmd);




                }

                foreach (DataRow row in dtpintable.Rows)
                {


                    // In the seller row, the khata number, three name parts and topan_name come
                    // from dtboja columns 15 to 19, and tenure_code and tenure_sub_code come from
                    // columns 20 and 21 as integers: eighteen values for eighteen names.
                    // Convert.ToInt32 throws on DBNull or non-numeric text, which lands in the
                    // catch blocks below.
                    strColumnName = "ccode ,mut_no ,seller_khata_no,fname,mname,lname,topan_name,tenure_code,tenure_sub_code,pin,pin1,pin2,pin3,pin4 ,pin5,pin6 ,pin7 ,pin8"  ;
                    strColumnValue = "'" + funSqlText(dr[1]) + "'," + System.Convert.ToInt32(s_mutationno) + ",'" + funSqlText(dr[15]) 
                                    +"','" + funSqlText(dr[16]) +"','" + funSqlText(dr[17]) +"','" + funSqlText(dr[18]) +"','" + funSqlText(dr[19]) 
                                    +"'," + System.Convert.ToInt32(dr[20]) +"," + System.Convert.ToInt32(dr[21])
                                     
                                    + ",'" + funSqlText(row[0]) + "'" + ",'" + funSqlText(row[1]) + "'" + ",'" + funSqlText(row[2])
                                       + "','" + funSqlText(row[3]) + "'" + ",'" + funSqlText(row[4]) + "'" + ",'" + funSqlText(row[5])
                                       + "','" + funSqlText(row[6]) + "'" + ",'" + funSqlText(row[7]) + "'" + ",'" + funSqlText(row[8])
                                       + "'";

                                      
                    strNotation = @"verify_mut_kharedi_seller";

              

                    dbcmd = db.SetCommandText(SchemaName + @".sptblmutregister_all", CommandType.StoredProcedure);
                    db.SetInParameter(dbcmd, "@para_schema_name", DbType.String, SchemaName);
                    db.SetInParameter(dbcmd, "@para_table_name", DbType.String, strNotation);
                    db.SetInParameter(dbcmd, "@para_column_name", DbType.String, strColumnName);
                    db.SetInParameter(dbcmd, "@para_column_value", DbType.String, strColumnValue);
                    sellerResult = db.ExecuteNonQuery(dbcmd);


                    

                }

                   
                foreach (DataRow row in dtpintable.Rows)
                {


                    // In the buyer row, fname, address, usrno and khata_no come from dtboja
                    // columns 12 to 15, and buyer_doc_type1 is the fixed 57. buyer_name is a
                    // composed Marathi sentence naming the buyer, the party from columns 12 and 13
                    // and the amount from column 5, with loan and mortgage-deed wording. The whole
                    // sentence passes through funSqlText, so apostrophes in any of those names are
                    // doubled too.
                    strColumnName = "ccode ,mut_no ,fname,address,usrno,khata_no,buyer_doc_type1,buyer_name,tenure_code,tenure_sub_code,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
                    strColumnValue = "'" + funSqlText(dr[1]) + "'," + System.Convert.ToInt32(s_mutationno) + ",'" + funSqlText(dr[12])
                                    + "','" + funSqlText(dr[13]) + "','" + funSqlText(dr[14]) + "','" + funSqlText(dr[15]) + "'," + System.Convert.ToInt32(s_ordercode3)
                                    + ",'" + funSqlText(dr["buyer_name"] +" यांनी "+dr[12]+ " "+ dr[13] + " यांच्या कडुन र.रु. " + dr[5] + "/-कर्ज घेऊन गहाण खत करून दिले.") + "' "
                                    +  "," + System.Convert.ToInt32(dr[20]) +"," + System.Convert.ToInt32(dr[21])
                                     
                                    + ",'" + funSqlText(row[0]) + "'" + ",'" + funSqlText(row[1]) + "'" + ",'" + funSqlText(row[2])
                                       + "','" + funSqlText(row[3]) + "'" + ",'" + funSqlText(row[4]) + "'" + ",'" + funSqlText(row[5])
                                       + "','" + funSqlText(row[6]) + "'" + ",'" + funSqlText(row[7]) + "'" + ",'" + funSqlText(row[8])
                                       + "'";

                                      
                    strNotation = @"verify_mut_kharedi_buyer";

              

                    dbcmd = db.SetCommandText(SchemaName + @".sptblmutregister_all", CommandType.StoredProcedure);
                    db.SetInParameter(dbcmd, "@para_schema_name", DbType.String, SchemaName);
                    db.SetInParameter(dbcmd, "@para_table_name", DbType.String, strNotation);
                    db.SetInParameter(dbcmd, "@para_column_name", DbType.String, strColumnName);
                    db.SetInParameter(dbcmd, "@para_column_value", DbType.String, strColumnValue);
                    buyerResult = db.ExecuteNonQuery(dbcmd);

                    

                }


                foreach (DataRow row in dtpintable.Rows)
                {
                    

                    // The deal row reads ccode and information from dtboja by column name, while
                    // the other rows read ccode by position 1; both named columns must exist in
                    // dtboja.
                    strColumnName = "ccode ,mut_no ,deal_text,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
                    strColumnValue = "'" + funSqlText(dr["ccode"]) + "'," + System.Convert.ToInt32(s_mutationno) + ",'" + funSqlText(dr["information"])
                                     + "','" + funSqlText(row[0]) + "'" + ",'" + funSqlText(row[1])  + "'" + ",'" + funSqlText(row[2])
                                       + "','" + funSqlText(row[3]) + "'" + ",'" + funSqlText(row[4]) + "'" + ",'" + funSqlText(row[5])
                                       + "','" + funSqlText(row[6]) + "'" + ",'" + funSqlText(row[7]) + "'" + ",'" + funSqlText(row[8])
                                       + "'";



                    strNotation = @"verify_mut_deal";

                    dbcmd = db.SetCommandText(SchemaName + @".sptblmutregister_all", CommandType.StoredProcedure);
                    db.SetInParameter(dbcmd, "@para_schema_name", DbType.String, SchemaName);
                    db.SetInParameter(dbcmd, "@para_table_name", DbType.String, strNotation);
                    db.SetInParameter(dbcmd, "@para_column_name", DbType.String, strColumnName);
                    db.SetInParameter(dbcmd, "@para_column_value", DbType.String, strColumnValue);
                    // This deal insert assigns into buyerResult, so the check below sees the last
                    // verify_mut_deal result rather than the buyer insert's.
                    buyerResult = db.ExecuteNonQuery(dbcmd);
                }

              

                // Any tracked result of zero counts as failure: the label shows the not-saved
                // message and funcRollBackEntry is called with the ccode and mutation number used
                // by every row written above. With an empty dtpintable the three loop results stay
                // 0, so this branch always runs.
                if ((KaulnamaResult == 0) || (PavatiResult == 0) || (sellerResult == 0) || (buyerResult == 0))
                {
                    lblMessage.Text = "माहिती साठवली नाही";
                    funcRollBackEntry(DataBaseName, SchemaName, pfcertomanualdefriti, s_mutationno);
                    return;
                }

                

            }

            catch (NpgsqlException err)
            {

                // funcRollBackEntry runs before the next label text replaces this one, so this
                // text stays visible only if that call itself throws.
                lblMessage.Text = "समस्या :";


                funcRollBackEntry(DataBaseName, SchemaName, pfcertomanualdefriti, s_mutationno);



                lblMessage.Text = "माहिती साठवली नाही";
                // throw err rethrows the same exception object but resets its stack trace to this
                // line.
                throw err;
            }
            catch (Exception err)
            {

                // Handles every other exception, including Convert failures on dtboja values, with
                // the same message, rollback and rethrow sequence as the Npgsql catch.
                lblMessage.Text = "समस्या :";


                funcRollBackEntry(DataBaseName, SchemaName, pfcertomanualdefriti, s_mutationno);



                lblMessage.Text = "माहिती साठवली नाही";
                throw err;
            }

           


        }




        /// <summary>
        /// Follows the same flow as the verify method, but writes to mutregister, mut_kharedi,
        /// mut_kharedi_seller, mut_kharedi_buyer and mut_deal. It then adds one tblrordetails row
        /// per pin row carrying pending_mut_flag T. It also writes usrno as 0, words the buyer_name
        /// sentence as a lease starting at ref_date1, and reports the new mutation number in
        /// lblMessage on success.
        /// </summary>
        public void funInsertUpdateDataInputEntry_Lease(string DataBaseName, string SchemaName, DataTable dtpintable
            , ref DataTable dtboja
                       , ref System.Web.UI.WebControls.Label lblMessage)
        {


            string str_or_string = "";
            string pfcertomanualdefriti = "";


            int s_mutationtype = 0;
            int s_ordercode = 0;
            int s_ordercode3 = 0;
            // An empty dtboja throws here, before any database call and outside the try block.
            System.Data.DataRow dr = dtboja.Rows[0];



            pfcertomanualdefriti = System.Convert.ToString(dr[1]);
            s_ordercode = System.Convert.ToInt32(dr[2]);
            DataBaseHandler db = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
            string maxmutno = "select max(mut_no)+1 from " + SchemaName + ".m_village_census where ccode=@para_ccode";
            DbCommand dbcmd = db.SetCommandText(maxmutno, CommandType.Text);
            db.SetInParameter(dbcmd, "@para_ccode", DbType.String, pfcertomanualdefriti);
            // As in the verify method, a failure of this lookup bypasses the catch blocks and the
            // rollback.
            int s_mutationno = db.ExecuteScalar(dbcmd);
            try
            {

                s_ordercode3 = 57;

               
                s_mutationtype = 66;

              
                str_or_string = "Itar-M";

                int KaulnamaResult = 0;
                int PavatiResult = 0;
                int sellerResult = 0;
                int buyerResult = 0;
                


                string strNotation = "";



                // The header row goes to mutregister; the value list below is built exactly as for
                // verify_mutregister, with thirteen values for thirteen names.
                strNotation = @"mutregister";

                String strColumnName = "";
                String strColumnValue = "";
               

                strColumnName = "ccode ,mut_no ,mut_type,mut_name,amount,ref_no1,ref_no2,ref_date1,ref_date2,mut_date,mut_info_date,mut_status_code,talathi_id";
                strColumnValue = "'" + funSqlText(dr[1]) + "'," + System.Convert.ToInt32(s_mutationno) + "," + System.Convert.ToInt32(dr[3]) + ",'" + funSqlText(dr[4])
                                    + "'," + System.Convert.ToDecimal(dr[5]) + ",'" + System.Convert.ToString("") + "'" + ",'" + System.Convert.ToString("")
                                    + "','" + funSqlText(func.ConvertDateToMMddyyyyFormat(System.Convert.ToString(dr[8]))) + "'" + ",'" + funSqlText(func.ConvertDateToMMddyyyyFormat(System.Convert.ToString(dr[9])))
                                    + "','" + funSqlText(func.ConvertDateToMMddyyyyFormat(System.Convert.ToString(dr[10]))) + "'" + ",'" + funSqlText(func.ConvertDateToMMddyyyyFormat(System.Convert.ToString(dr[11])))
                                    + "',1" + ",'" + funSqlText(dr["user_name"]) + "'";

                db = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
                dbcmd = db.SetCommandText(SchemaName + @".sptblmutregister_all", CommandType.StoredProcedure);
                db.SetInParameter(dbcmd, "@para_schema_name", DbType.String, SchemaName);
                db.SetInParameter(dbcmd, "@para_table_name", DbType.String, strNotation);
                db.SetInParameter(dbcmd, "@para_column_name", DbType.String, strColumnName);
                db.SetInParameter(dbcmd, "@para_column_value", DbType.String, strColumnValue);
                KaulnamaResult = db.ExecuteNonQuery(dbcmd);

                foreach (DataRow row in dtpintable.Rows)
                {


                    strColumnName = "ccode ,mut_no,or_code3,remark,pin,pin1,pin2,pin3,pin4 ,pin5 ,pin6 ,pin7 ,pin8";
                    strColumnValue = "'" + funSqlText(dr[1]) + "'," + System.Convert.ToInt32(s_mutationno) + "," + System.Convert.ToInt32(s_mutationtype) + ",'" + funSqlText(str_or_string)
                                       + "','" + funSqlText(row[0]) + "'," + "'" + funSqlText(row[1]) + "'" + ",'" + funSqlText(row[2])
                                       + "','" + funSqlText(row[3]) + "'" + ",'" + funSqlText(row[4]) + "'" + ",'" + funSqlText(row[5])
                                       + "','" + funSqlText(row[6]) + "'" + ",'" + funSqlText(row[7]) + "'" + ",'" + funSqlText(row[8])
                                       + "'";

                    // mut_kharedi rows carry or_code3 66 and remark Itar-M, the same constants as
                    // in the verify method.
                    strNotation = @"mut_kharedi";


                    dbcmd = db.SetCommandText(SchemaName + @".sptblmutregister_all", CommandType.StoredProcedure);
                    db.SetInParameter(dbcmd, "@para_schema_name", DbType.String, SchemaName);
                    db.SetInParameter(dbcmd, "@para_table_name", DbType.String, strNotation);
                    db.SetInParameter(dbcmd, "@para_column_name", DbType.String, strColumnName);
                    db.SetInParameter(dbcmd, "@para_column_value", DbType.String, strColumnValue);
                    PavatiResult = db.ExecuteNonQuery(dbcmd);




                }

                foreach (DataRow row in dtpintable.Rows)
                {


                    strColumnName = "ccode ,mut_no ,seller_khata_no,fname,mname,lname,topan_name,tenure_code,tenure_sub_code,pin,pin1,pin2,pin3,pin4 ,pin5,pin6 ,pin7 ,pin8";
                    strColumnValue = "'" + funSqlText(dr[1]) + "'," + System.Convert.ToInt32(s_mutationno) + ",'" + funSqlText(dr[15])
                                    + "','" + funSqlText(dr[16]) + "','" + funSqlText(dr[17]) + "','" + funSqlText(dr[18]) + "','" + funSqlText(dr[19])
                                    + "'," + System.Convert.ToInt32(dr[20]) + "," + System.Convert.ToInt32(dr[21])

                                    + ",'" + funSqlText(row[0]) + "'" + ",'" + funSqlText(row[1]) + "'" + ",'" + funSqlText(row[2])
                                       + "','" + funSqlText(row[3]) + "'" + ",'" + funSqlText(row[4]) + "'" + ",'" + funSqlText(row[5])
                                       + "','" + funSqlText(row[6]) + "'" + ",'" + funSqlText(row[7]) + "'" + ",'" + funSqlText(row[8])
                                       + "'";


                    strNotation = @"mut_kharedi_seller";



                    dbcmd = db.SetCommandText(SchemaName + @".sptblmutregister_all", CommandType.StoredProcedure);
                    db.SetInParameter(dbcmd, "@para_schema_name", DbType.String, SchemaName);
                    db.SetInParameter(dbcmd, "@para_table_name", DbType.String, strNotation);
                    db.SetInParameter(dbcmd, "@para_column_name", DbType.String, strColumnName);
                    db.SetInParameter(dbcmd, "@para_column_value", DbType.String, strColumnValue);
                    sellerResult = db.ExecuteNonQuery(dbcmd);




                }


                foreach (DataRow row in dtpintable.Rows)
                {

                    strColumnName = "ccode ,mut_no ,fname,address,usrno,khata_no,buyer_doc_type1,buyer_name,tenure_code,tenure_sub_code,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
                    // usrno is written as the literal 0 here instead of dtboja column 14. The
                    // buyer_name sentence combines buyer_name, columns 12 and 13, amount column 5,
                    // ref_date1 and topan_name with lease wording. ref_date1 is inserted as its
                    // raw string, without the ConvertDateToMMddyyyyFormat step used for the header
                    // dates.
                    strColumnValue = "'" + funSqlText(dr[1]) + "'," + System.Convert.ToInt32(s_mutationno) + ",'" + funSqlText(dr[12])
                                    + "','" + funSqlText(dr[13]) + "'," + "0" + ",'" + funSqlText(dr[15]) + "'," + System.Convert.ToInt32(s_ordercode3)
                                    + ",'" + funSqlText(dr["buyer_name"] + " यांनी " + dr[12] + " " + dr[13] 
                                    + " यांना र.रु. " + dr[5]
                                    + "/- घेऊन दिनांक " + dr["ref_date1"]
                                    + " पासून " + dr["topan_name"]
                                    + " भाड्याने दिले.") + "',"


                                    + System.Convert.ToInt32(dr[20]) + "," + System.Convert.ToInt32(dr[21])

                                    + ",'" + funSqlText(row[0]) + "'" + ",'" + funSqlText(row[1]) + "'" + ",'" + funSqlText(row[2])
                                       + "','" + funSqlText(row[3]) + "'" + ",'" + funSqlText(row[4]) + "'" + ",'" + funSqlText(row[5])
                                       + "','" + funSqlText(row[6]) + "'" + ",'" + funSqlText(row[7]) + "'" + ",'" + funSqlText(row[8])
                                       + "'";


                    strNotation = @"mut_kharedi_buyer";



                    dbcmd = db.SetCommandText(SchemaName + @".sptblmutregister_all", CommandType.StoredProcedure);
                    db.SetInParameter(dbcmd, "@para_schema_name", DbType.String, SchemaName);
                    db.SetInParameter(dbcmd, "@para_table_name", DbType.String, strNotation);
                    db.SetInParameter(dbcmd, "@para_column_name", DbType.String, strColumnName);
                    db.SetInParameter(dbcmd, "@para_column_value", DbType.String, strColumnValue);
                    buyerResult = db.ExecuteNonQuery(dbcmd);



                }


                foreach (DataRow row in dtpintable.Rows)
                {
                    

                    strColumnName = "ccode ,mut_no ,deal_text,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
                    strColumnValue = "'" + funSqlText(dr["ccode"]) + "'," + System.Convert.ToInt32(s_mutationno) + ",'" + funSqlText(dr["information"])
                                     + "','" + funSqlText(row[0]) + "'" + ",'" + funSqlText(row[1]) + "'" + ",'" + funSqlText(row[2])
                                       + "','" + funSqlText(row[3]) + "'" + ",'" + funSqlText(row[4]) + "'" + ",'" + funSqlText(row[5])
                                       + "','" + funSqlText(row[6]) + "'" + ",'" + funSqlText(row[7]) + "'" + ",'" + funSqlText(row[8])
                                       + "'";


                    strNotation = @"mut_deal";



                    dbcmd = db.SetCommandText(SchemaName + @".sptblmutregister_all", CommandType.StoredProcedure);
                    db.SetInParameter(dbcmd, "@para_schema_name", DbType.String, SchemaName);
                    db.SetInParameter(dbcmd, "@para_table_name", DbType.String, strNotation);
                    db.SetInParameter(dbcmd, "@para_column_name", DbType.String, strColumnName);
                    db.SetInParameter(dbcmd, "@para_column_value", DbType.String, strColumnValue);
                    buyerResult = db.ExecuteNonQuery(dbcmd);
                }

                // Writes one tblrordetails row per pin row with ccode, the mutation number under
                // the column name mutationno, the nine pin values and pending_mut_flag set to 'T';
                // twelve names match twelve values.
                foreach (DataRow row in dtpintable.Rows)
                {


                    strColumnName = "ccode ,mutationno,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,pending_mut_flag";
                    strColumnValue = "'" + funSqlText(dr["ccode"]) + "'," + System.Convert.ToInt32(s_mutationno) + ",'"
                                     + funSqlText(row[0]) + "'" + ",'" + funSqlText(row[1]) + "'" + ",'" + funSqlText(row[2])
                                       + "','" + funSqlText(row[3]) + "'" + ",'" + funSqlText(row[4]) + "'" + ",'" + funSqlText(row[5])
                                       + "','" + funSqlText(row[6]) + "'" + ",'" + funSqlText(row[7]) + "'" + ",'" + funSqlText(row[8])
                                       + "'" +",'T'";


                    
                    strNotation = @"tblrordetails";

                    dbcmd = db.SetCommandText(SchemaName + @".sptblmutregister_all", CommandType.StoredProcedure);
                    db.SetInParameter(dbcmd, "@para_schema_name", DbType.String, SchemaName);
                    db.SetInParameter(dbcmd, "@para_table_name", DbType.String, strNotation);
                    db.SetInParameter(dbcmd, "@para_column_name", DbType.String, strColumnName);
                    db.SetInParameter(dbcmd, "@para_column_value", DbType.String, strColumnValue);
                    // The result of this insert is not stored, so a zero here does not trigger the
                    // check below.
                    db.ExecuteNonQuery(dbcmd);


                }
                     

                // Works the same as the zero check in the verify method: buyerResult holds the
                // last mut_deal result, and an empty dtpintable always lands in this branch.
                if ((KaulnamaResult == 0) || (PavatiResult == 0) || (sellerResult == 0) || (buyerResult == 0))
                {
                    lblMessage.Text = "माहिती साठवली नाही";
                    funcRollBackEntry(DataBaseName, SchemaName, pfcertomanualdefriti, s_mutationno);
                    return;

                }

                // The success message reports the mutation number just written, for example 121;
                // the verify method sets no such text.
                lblMessage.Text = "माहिती साठवली फ़्रेरफ़ार क्रमांक . " + s_mutationno;
            }

            catch (NpgsqlException err)
            {

                // As in the verify method, this text shows only if funcRollBackEntry throws;
                // otherwise the not-saved message replaces it before the rethrow.
                lblMessage.Text = "समस्या :";


                funcRollBackEntry(DataBaseName, SchemaName, pfcertomanualdefriti, s_mutationno);



                lblMessage.Text = "माहिती साठवली नाही";
                // Resets the stack trace like the other rethrows; the general catch below repeats
                // the same steps for any non-Npgsql exception.
                throw err;
            }
            catch (Exception err)
            {

                lblMessage.Text = "समस्या :";


                funcRollBackEntry(DataBaseName, SchemaName, pfcertomanualdefriti, s_mutationno);



                lblMessage.Text = "माहिती साठवली नाही";
                throw err;
            }



        }


    }
}
