/*
 * Records a mutation entry for one ccode in two forms, each built from the first row of dtboja
 * plus a set of pin rows whose first nine columns fill pin through pin8. Each method first takes
 * the next entry number as one more than the largest mut_no stored for that ccode. It then passes
 * a table name, a column list and a matching comma-separated list of quoted literal values to a
 * stored procedure: once for a header row, then once per pin row for each detail table.
 * funEscapeSqlLiteral doubles single quotes in every text value placed between quotes in those
 * lists. The boja verify method writes verify_ tables through sptblmutregister_all, while the
 * taran method writes the main tables and flagged tblrordetails rows through
 * sptblmutregister_all_em with a login id and app name. A checked insert that reports zero rows,
 * or any exception inside the try block, leads to funcRollBackEntry being called with the ccode
 * and the entry number.
 */
#region USING DIRECTIVES

using System;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

using System.Data;
using System.Data.Common;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Npgsql;



#endregion

namespace TORTERIO.WebLMISLibrary
{
    /// <summary>
    /// This class will handle all mutation entry functions
    /// </summary>
    public partial class clsCommonFunctionBoja
    {
        #region  Function

        /// <summary>
        /// Turns any value into text and doubles each single quote, so the value can sit inside a
        /// '...' literal in the value lists built below; for example O'Neil becomes O''Neil.
        /// Convert.ToString gives an empty string for null or DBNull, so missing values become ''
        /// rather than failing.
        /// </summary>
        private static string funEscapeSqlLiteral(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Writes one boja verify entry: a header row into verify_mutregister and, for each row of
        /// dtpintable, one row each into verify_mut_kharedi, verify_mut_kharedi_seller,
        /// verify_mut_kharedi_buyer and verify_mut_deal, all under the same new entry number. Only
        /// the first dtboja row is read. Unlike the taran method, it leaves lblMessage unchanged on
        /// success and on a zero-count rollback.
        /// </summary>
        public void funInsertUpdateDataInputEntry_boja_verify(string DataBaseName, string SchemaName, DataTable dtpintable, ref DataTable dtboja, ref Label lblMessage)
        {
            string strmut_name = "";
            string strcc = "";
            int intmutationno = 0;
            int intrefno3 = 0;
            int intor_Code = 0;
          
            // Only the first row is used; an empty dtboja makes this indexer throw before anything
            // is written or rolled back.
            DataRow dr = dtboja.Rows[0];

            // Position 1 is taken as ccode, and position 2 must convert to an int; a failed
            // conversion throws outside the try block, so no rollback runs.
            strcc = Convert.ToString(dr[1]);
            intmutationno = Convert.ToInt32(dr[2]);

            // Looks up the username of the user_type 1 officer for this ccode; the ccode is
            // escaped because it is placed inside a quoted condition string.
            string strlogin_id = objclscommonfunc.funReturnSingleValue(DataBaseName, SchemaName + ".m_officermast", "username", "ccode='" + funEscapeSqlLiteral(strcc) + "' and user_type='1'", "");

            DataBaseHandler DbHandler = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
            // The next entry number is one more than the current maximum mut_no for this ccode,
            // bound as a parameter; for example, a maximum of 41 gives 42, which is used in every
            // row below and passed to the rollback. It is computed before the try block so the
            // catch blocks can use it, and an error here is not caught.
            string sqlTextm = "select max(mut_no)+1 from " + SchemaName + ".m_village_census where ccode=@para_ccode";
            DbCommand sqlCommanCtm = DbHandler.SetCommandText(sqlTextm, CommandType.Text);
            DbHandler.SetInParameter(sqlCommanCtm, "@para_ccode", DbType.String, strcc);
            int intrefno = DbHandler.ExecuteScalar(sqlCommanCtm);

            try
            {
                // Fixed codes: 57 goes into buyer_doc_type1 of each buyer row, while 66 goes into
                // or_code3 and Itar-M into remark of each kharedi row.
                intor_Code = 57;
                intrefno3 = 66;
                strmut_name = "Itar-M";
               
                // Each counter holds the affected-row count of the last insert of its kind and
                // starts at zero. A loop that never runs, as with an empty dtpintable, leaves its
                // counter at zero and causes the rollback below.
                int intresult_m = 0;
                int intresult_p = 0;
                int intresult_s = 0;
                int intresult_b = 0;
                string strtable_name1;                
                strtable_name1 ="verify_mutregister";

                string columnname;
                string columnname1;
          
                // The column list and the value list must stay aligned in count and order, 14 each
                // here; the value list carries ready-made literals, with text wrapped in single
                // quotes and numbers left bare.
                columnname = "ccode ,mut_no ,mut_type,mut_name,amount,ref_no1,ref_no2,ref_date1,ref_date2,mut_date,mut_info_date,mut_status_code,talathi_id,table_name";
               
                // Positions 3, 4 and 5 give mut_type, mut_name and amount, and ref_no1 and ref_no2
                // are empty strings. Positions 8 to 11 are reformatted by
                // ConvertDateToMMddyyyyFormat before quoting, mut_status_code is fixed at 1 and
                // table_name at Talathi. For ccode ab'c and entry 42, the list starts 'ab''c',42,
                columnname1 = "'" + funEscapeSqlLiteral(dr[1]) + "'," + Convert.ToInt32(intrefno) + "," + Convert.ToInt32(dr[3]) + ",'" + funEscapeSqlLiteral(dr[4]) + "'," + Convert.ToDecimal(dr[5]) + ",'" + Convert.ToString("") + "','" + Convert.ToString("") + "','" + funEscapeSqlLiteral(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr[8]))) + "','" + funEscapeSqlLiteral(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr[9]))) + "','" + funEscapeSqlLiteral(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr[10]))) + "','" + funEscapeSqlLiteral(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr[11]))) + "',1,'" + funEscapeSqlLiteral(dr["user_name"]) + "','Talathi'";

                // A second handler on the same connection name runs the stored procedure and is
                // reused for every detail insert below.
                DataBaseHandler DataBaseHandler2 = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
                DbCommand sqlCommanC = DataBaseHandler2.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                DataBaseHandler2.SetInParameter(sqlCommanC, "@para_schema_name", DbType.String, SchemaName);
                DataBaseHandler2.SetInParameter(sqlCommanC, "@para_table_name", DbType.String, strtable_name1);
                DataBaseHandler2.SetInParameter(sqlCommanC, "@para_column_name", DbType.String, columnname);
                DataBaseHandler2.SetInParameter(sqlCommanC, "@para_column_value", DbType.String, columnname1);
                // The header insert runs first; its count is checked only after all the detail
                // loops finish.
                intresult_m = DataBaseHandler2.ExecuteNonQuery(sqlCommanC);



                // For Kharedi Pin Table

                foreach (DataRow drKhareContact in dtpintable.Rows)
                {
                    // One kharedi row per pin row, with the pin row's columns 0 to 8 filling pin
                    // to pin8, giving 13 columns and 13 values.
                    columnname = "ccode ,mut_no,or_code3,remark,pin,pin1,pin2,pin3,pin4 ,pin5 ,pin6 ,pin7 ,pin8";
                    columnname1 = "'" + funEscapeSqlLiteral(dr[1]) + "'," + Convert.ToInt32(intrefno) + "," + Convert.ToInt32(intrefno3) + ",'" + Convert.ToString(strmut_name) + "','" + funEscapeSqlLiteral(drKhareContact[0]) + "','" + funEscapeSqlLiteral(drKhareContact[1]) + "','" + funEscapeSqlLiteral(drKhareContact[2]) + "','" + funEscapeSqlLiteral(drKhareContact[3]) + "'," + "'" + funEscapeSqlLiteral(drKhareContact[4]) + "'," + "'" + funEscapeSqlLiteral(drKhareContact[5]) + "'," + "'" + funEscapeSqlLiteral(drKhareContact[6]) + "'," + "'" + funEscapeSqlLiteral(drKhareContact[7]) + "'," + "'" + funEscapeSqlLiteral(drKhareContact[8]) + "'";
                    
                    strtable_name1 ="verify_mut_kharedi";
                    DbCommand sqlCommanK = DataBaseHandler2.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                    DataBaseHandler2.SetInParameter(sqlCommanK, "@para_schema_name", DbType.String, SchemaName);
                    DataBaseHandler2.SetInParameter(sqlCommanK, "@para_table_name", DbType.String, strtable_name1);
                    DataBaseHandler2.SetInParameter(sqlCommanK, "@para_column_name", DbType.String, columnname);
                    DataBaseHandler2.SetInParameter(sqlCommanK, "@para_column_value", DbType.String, columnname1);
                    intresult_p = DataBaseHandler2.ExecuteNonQuery(sqlCommanK);
                }

                //Seller Details table

                foreach (DataRow drSellerDetails in dtpintable.Rows)
                {
                    // Seller rows repeat the same seller fields from dtboja positions 15 to 19 and
                    // the tenure codes from positions 20 and 21 for every pin row; only the pin
                    // columns differ between rows. There are 18 columns and 18 values.
                    columnname = "ccode ,mut_no ,seller_khata_no,fname,mname,lname,topan_name,tenure_code,tenure_sub_code,pin,pin1,pin2,pin3,pin4 ,pin5,pin6 ,pin7 ,pin8";
                    // Positions 20 and 21 are written unquoted as integers, so they must convert
                    // with Convert.ToInt32; otherwise the catch block rolls the entry back.
                    columnname1 = "'" + funEscapeSqlLiteral(dr[1]) + "'," + Convert.ToInt32(intrefno) + ",'" + funEscapeSqlLiteral(dr[15]) + "','" + funEscapeSqlLiteral(dr[16]) + "','" + funEscapeSqlLiteral(dr[17]) + "','" + funEscapeSqlLiteral(dr[18]) + "','" + funEscapeSqlLiteral(dr[19]) + "'," + Convert.ToInt32(dr[20]) + "," + Convert.ToInt32(dr[21]) + "," + "'" + funEscapeSqlLiteral(drSellerDetails[0]) + "'," + "'" + funEscapeSqlLiteral(drSellerDetails[1]) + "'," + "'" + funEscapeSqlLiteral(drSellerDetails[2]) + "'," + "'" + funEscapeSqlLiteral(drSellerDetails[3]) + "'," + "'" + funEscapeSqlLiteral(drSellerDetails[4]) + "'," + "'" + funEscapeSqlLiteral(drSellerDetails[5]) + "'," + "'" + funEscapeSqlLiteral(drSellerDetails[6]) + "'," + "'" + funEscapeSqlLiteral(drSellerDetails[7]) + "'," + "'" + funEscapeSqlLiteral(drSellerDetails[8]) + "'";

                    strtable_name1="verify_mut_kharedi_seller";
                    DbCommand sqlCommanKS = DataBaseHandler2.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                    DataBaseHandler2.SetInParameter(sqlCommanKS, "@para_schema_name", DbType.String, SchemaName);
                    DataBaseHandler2.SetInParameter(sqlCommanKS, "@para_table_name", DbType.String, strtable_name1);
                    DataBaseHandler2.SetInParameter(sqlCommanKS, "@para_column_name", DbType.String, columnname);
                    DataBaseHandler2.SetInParameter(sqlCommanKS, "@para_column_value", DbType.String, columnname1);
                    intresult_s = DataBaseHandler2.ExecuteNonQuery(sqlCommanKS);
                }

                //BuyerDetailsB table

                foreach (DataRow drBuyerDetails in dtpintable.Rows)
                {
                    // Buyer rows take fname, address, usrno and khata_no from positions 12 to 15;
                    // position 15 is also the seller_khata_no written above.
                    strtable_name1="verify_mut_kharedi_buyer";

                    // There are 19 columns and 19 values; buyer_doc_type1 receives 57, and
                    // buyer_name receives a composed Devanagari sentence rather than a plain name.
                    columnname = "ccode ,mut_no ,fname,address,usrno,khata_no,buyer_doc_type1,buyer_name,tenure_code,tenure_sub_code,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
                    // The sentence embeds ref_date1, fnameB, buyer_name and the amount from
                    // position 5 as they stand in dtboja, each escaped; unlike the header dates,
                    // ref_date1 is not passed through the date converter here.
                    columnname1 = "'" + funEscapeSqlLiteral(dr[1]) + "'," + Convert.ToInt32(intrefno) + ",'" + funEscapeSqlLiteral(dr[12]) + "','" + funEscapeSqlLiteral(dr[13]) + "','" + funEscapeSqlLiteral(dr[14]) + "','" + funEscapeSqlLiteral(dr[15]) + "'," + Convert.ToInt32(intor_Code) + ", 'दिनांक " +  funEscapeSqlLiteral(dr["ref_date1"]) + " रोजी " + funEscapeSqlLiteral(dr["fnameB"]) + " चा " + funEscapeSqlLiteral(dr["buyer_name"]) + " यांच्या नावे   र.रु." + funEscapeSqlLiteral(dr[5]) + "/- कर्ज.' ," + Convert.ToInt32(dr[20]) + "," + Convert.ToInt32(dr[21]) + ",'" + funEscapeSqlLiteral(drBuyerDetails[0]) + "'," + "'" + funEscapeSqlLiteral(drBuyerDetails[1]) + "'," + "'" + funEscapeSqlLiteral(drBuyerDetails[2]) + "'," + "'" + funEscapeSqlLiteral(drBuyerDetails[3]) + "'," + "'" + funEscapeSqlLiteral(drBuyerDetails[4]) + "'," + "'" + funEscapeSqlLiteral(drBuyerDetails[5]) + "'," + "'" + funEscapeSqlLiteral(drBuyerDetails[6]) + "'," + "'" + funEscapeSqlLiteral(drBuyerDetails[7]) + "'," + "'" + funEscapeSqlLiteral(drBuyerDetails[8]) + "'";

                    DbCommand sqlCommanKB = DataBaseHandler2.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                    DataBaseHandler2.SetInParameter(sqlCommanKB, "@para_schema_name", DbType.String, SchemaName);
                    DataBaseHandler2.SetInParameter(sqlCommanKB, "@para_table_name", DbType.String, strtable_name1);
                    DataBaseHandler2.SetInParameter(sqlCommanKB, "@para_column_name", DbType.String, columnname);
                    DataBaseHandler2.SetInParameter(sqlCommanKB, "@para_column_value", DbType.String, columnname1);
                    intresult_b = DataBaseHandler2.ExecuteNonQuery(sqlCommanKB);
                }

                // For Deal Text

                foreach (DataRow drDeal in dtpintable.Rows)
                {
                    // Deal rows read ccode and information by column name instead of by position,
                    // so dtboja needs columns with those names as well as user_name, fnameB,
                    // buyer_name and ref_date1.
                    columnname = "ccode ,mut_no ,deal_text,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";

                    columnname1 = "'" + funEscapeSqlLiteral(dr["ccode"]) + "'," + Convert.ToInt32(intrefno) + ",'" + funEscapeSqlLiteral(dr["information"]) + "','" + funEscapeSqlLiteral(drDeal[0]) + "'," + "'" + funEscapeSqlLiteral(drDeal[1]) + "'," + "'" + funEscapeSqlLiteral(drDeal[2]) + "'," + "'" + funEscapeSqlLiteral(drDeal[3]) + "'," + "'" + funEscapeSqlLiteral(drDeal[4]) + "'," + "'" + funEscapeSqlLiteral(drDeal[5]) + "'," + "'" + funEscapeSqlLiteral(drDeal[6]) + "'," + "'" + funEscapeSqlLiteral(drDeal[7]) + "'," + "'" + funEscapeSqlLiteral(drDeal[8]) + "'";

                   
                    strtable_name1="verify_mut_deal";

                    DbCommand sqlCommanD = DataBaseHandler2.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                    DataBaseHandler2.SetInParameter(sqlCommanD, "@para_schema_name", DbType.String, SchemaName);
                    DataBaseHandler2.SetInParameter(sqlCommanD, "@para_table_name", DbType.String, strtable_name1);
                    DataBaseHandler2.SetInParameter(sqlCommanD, "@para_column_name", DbType.String, columnname);
                    DataBaseHandler2.SetInParameter(sqlCommanD, "@para_column_value", DbType.String, columnname1);
                    // This stores into intresult_b, the same counter the buyer loop uses, so the
                    // check below sees the count of the last deal insert.
                    intresult_b = DataBaseHandler2.ExecuteNonQuery(sqlCommanD);
                }



                // A zero from any checked counter rolls the entry back by ccode and entry number
                // and returns quietly; the caller gets no exception and no message.
                if (intresult_m == 0 || intresult_p == 0 || intresult_s == 0 || intresult_b == 0)
                {
                    funcRollBackEntry(DataBaseName, SchemaName, strcc, intrefno);
                    return;
                }
                
            }
            catch (NpgsqlException Ex)
            {
                // A database error sets a short label text, rolls the entry back and then rethrows
                // to the caller.
                lblMessage.Text = "समस्या :";
                funcRollBackEntry(DataBaseName, SchemaName, strcc, intrefno);
                throw Ex;
            }
            catch (Exception Ex)
            {
                // Any other failure, such as a conversion error on a dtboja column inside the try
                // block, takes the same path.
                lblMessage.Text = "समस्या :";
                funcRollBackEntry(DataBaseName, SchemaName, strcc, intrefno);
                throw Ex;
            }

        }





        /// <summary>
        /// Writes a taran entry into mutregister, mut_kharedi, mut_kharedi_seller,
        /// mut_kharedi_buyer and mut_deal, plus one tblrordetails row per pin row, using the same
        /// dtboja and dtpintable layout as the boja verify method. Every insert passes the officer
        /// username found for the ccode and the app name eMutation to sptblmutregister_all_em. On
        /// success, lblMessage shows the new entry number.
        /// </summary>
        public void funInsertUpdateDataInputEntry_taran(string DataBaseName, string SchemaName, DataTable dtpintable, ref DataTable dtboja, ref Label lblMessage)
        {
            string strmut_name = "";
            string strcc = "";
            int intmutationno = 0;
            int intrefno3 = 0;
            int intor_Code = 0;

            // As above, an empty dtboja throws here, before any insert.
            DataRow dr = dtboja.Rows[0];

            strcc = Convert.ToString(dr[1]);
            intmutationno = Convert.ToInt32(dr[2]);

            // This username is sent as @para_login_id with every insert below.
            string strlogin_id = objclscommonfunc.funReturnSingleValue(DataBaseName, SchemaName + ".m_officermast", "username", "ccode='" + funEscapeSqlLiteral(strcc) + "' and user_type='1'", "");

            DataBaseHandler DbHandler = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
            // Same entry-number rule as before: the maximum mut_no for the ccode plus one, read
            // outside the try block so the catch blocks can pass it to the rollback.
            string sqlTextm = "select max(mut_no)+1 from " + SchemaName + ".m_village_census where ccode=@para_ccode";
            DbCommand sqlCommanCtm = DbHandler.SetCommandText(sqlTextm, CommandType.Text);
            DbHandler.SetInParameter(sqlCommanCtm, "@para_ccode", DbType.String, strcc);
            int intrefno = DbHandler.ExecuteScalar(sqlCommanCtm);

            try
            {
                // Same fixed codes as in the boja verify method.
                intor_Code = 57;
                intrefno3 = 66;
                strmut_name = "Itar-M";

                int intresult_m = 0;
                int intresult_p = 0;
                int intresult_s = 0;
                int intresult_b = 0;
                string strtable_name1;
                strtable_name1 = "mutregister";

                string columnname;
                string columnname1;

                // Thirteen columns: the boja verify header list without table_name, with values
                // taken from the same dtboja positions.
                columnname = "ccode ,mut_no ,mut_type,mut_name,amount,ref_no1,ref_no2,ref_date1,ref_date2,mut_date,mut_info_date,mut_status_code,talathi_id";

                columnname1 = "'" + funEscapeSqlLiteral(dr[1]) + "'," + Convert.ToInt32(intrefno) + "," + Convert.ToInt32(dr[3]) + ",'" + funEscapeSqlLiteral(dr[4]) + "'," + Convert.ToDecimal(dr[5]) + ",'" + Convert.ToString("") + "','" + Convert.ToString("") + "','" + funEscapeSqlLiteral(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr[8]))) + "','" + funEscapeSqlLiteral(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr[9]))) + "','" + funEscapeSqlLiteral(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr[10]))) + "','" + funEscapeSqlLiteral(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr[11]))) + "',1,'" + funEscapeSqlLiteral(dr["user_name"]) + "'";

                // One handler serves the header and every detail insert.
                DataBaseHandler DataBaseHandler = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
                DbCommand sqlCommanC = DataBaseHandler.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                DataBaseHandler.SetInParameter(sqlCommanC, "@para_schema_name", DbType.String, SchemaName);
                DataBaseHandler.SetInParameter(sqlCommanC, "@para_table_name", DbType.String, strtable_name1);
                DataBaseHandler.SetInParameter(sqlCommanC, "@para_column_name", DbType.String, columnname);
                DataBaseHandler.SetInParameter(sqlCommanC, "@para_column_value", DbType.String, columnname1);
                // The login id and app name are the two extra parameters this procedure takes, and
                // they are repeated on each command below.
                DataBaseHandler.SetInParameter(sqlCommanC, "@para_login_id", DbType.String, strlogin_id);
                DataBaseHandler.SetInParameter(sqlCommanC, "@para_app_name", DbType.String, "eMutation");


                intresult_m = DataBaseHandler.ExecuteNonQuery(sqlCommanC);

                // For Kharedi Pin Table

                foreach (DataRow drKhareContact in dtpintable.Rows)
                {
                    // Same 13-column kharedi row per pin row as in the verify method, but written
                    // into mut_kharedi.
                    columnname = "ccode ,mut_no,or_code3,remark,pin,pin1,pin2,pin3,pin4 ,pin5 ,pin6 ,pin7 ,pin8";

                    columnname1 = "'" + funEscapeSqlLiteral(dr[1]) + "'," + Convert.ToInt32(intrefno) + "," + Convert.ToInt32(intrefno3) + ",'" + Convert.ToString(strmut_name) + "','" + funEscapeSqlLiteral(drKhareContact[0]) + "','" + funEscapeSqlLiteral(drKhareContact[1]) + "','" + funEscapeSqlLiteral(drKhareContact[2]) + "','" + funEscapeSqlLiteral(drKhareContact[3]) + "'," + "'" + funEscapeSqlLiteral(drKhareContact[4]) + "'," + "'" + funEscapeSqlLiteral(drKhareContact[5]) + "'," + "'" + funEscapeSqlLiteral(drKhareContact[6]) + "'," + "'" + funEscapeSqlLiteral(drKhareContact[7]) + "'," + "'" + funEscapeSqlLiteral(drKhareContact[8]) + "'";
                    strtable_name1 = "mut_kharedi";
                    DbCommand sqlCommanK = DataBaseHandler.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                    DataBaseHandler.SetInParameter(sqlCommanK, "@para_schema_name", DbType.String, SchemaName);
                    DataBaseHandler.SetInParameter(sqlCommanK, "@para_table_name", DbType.String, strtable_name1);
                    DataBaseHandler.SetInParameter(sqlCommanK, "@para_column_name", DbType.String, columnname);
                    DataBaseHandler.SetInParameter(sqlCommanK, "@para_column_value", DbType.String, columnname1);
                    DataBaseHandler.SetInParameter(sqlCommanK, "@para_login_id", DbType.String, strlogin_id);
                    DataBaseHandler.SetInParameter(sqlCommanK, "@para_app_name", DbType.String, "eMutation");
                    intresult_p = DataBaseHandler.ExecuteNonQuery(sqlCommanK);
                }

                //Seller Details table

                foreach (DataRow drSellerDetails in dtpintable.Rows)
                {
                    // Seller rows match the verify method's 18-column layout, written into
                    // mut_kharedi_seller.
                    columnname = "ccode ,mut_no ,seller_khata_no,fname,mname,lname,topan_name,tenure_code,tenure_sub_code,pin,pin1,pin2,pin3,pin4 ,pin5,pin6 ,pin7 ,pin8";
                    columnname1 = "'" + funEscapeSqlLiteral(dr[1]) + "'," + Convert.ToInt32(intrefno) + ",'" + funEscapeSqlLiteral(dr[15]) + "','" + funEscapeSqlLiteral(dr[16]) + "','" + funEscapeSqlLiteral(dr[17]) + "','" + funEscapeSqlLiteral(dr[18]) + "','" + funEscapeSqlLiteral(dr[19]) + "'," + Convert.ToInt32(dr[20]) + "," + Convert.ToInt32(dr[21]) + "," + "'" + funEscapeSqlLiteral(drSellerDetails[0]) + "'," + "'" + funEscapeSqlLiteral(drSellerDetails[1]) + "'," + "'" + funEscapeSqlLiteral(drSellerDetails[2]) + "'," + "'" + funEscapeSqlLiteral(drSellerDetails[3]) + "'," + "'" + funEscapeSqlLiteral(drSellerDetails[4]) + "'," + "'" + funEscapeSqlLiteral(drSellerDetails[5]) + "'," + "'" + funEscapeSqlLiteral(drSellerDetails[6]) + "'," + "'" + funEscapeSqlLiteral(drSellerDetails[7]) + "'," + "'" + funEscapeSqlLiteral(drSellerDetails[8]) + "'";
                    strtable_name1 = "mut_kharedi_seller";
                    DbCommand sqlCommanKS = DataBaseHandler.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                    DataBaseHandler.SetInParameter(sqlCommanKS, "@para_schema_name", DbType.String, SchemaName);
                    DataBaseHandler.SetInParameter(sqlCommanKS, "@para_table_name", DbType.String, strtable_name1);
                    DataBaseHandler.SetInParameter(sqlCommanKS, "@para_column_name", DbType.String, columnname);
                    DataBaseHandler.SetInParameter(sqlCommanKS, "@para_column_value", DbType.String, columnname1);
                    DataBaseHandler.SetInParameter(sqlCommanKS, "@para_login_id", DbType.String, strlogin_id);
                    DataBaseHandler.SetInParameter(sqlCommanKS, "@para_app_name", DbType.String, "eMutation");

                    intresult_s = DataBaseHandler.ExecuteNonQuery(sqlCommanKS);
                }

                //BuyerDetailsB table

                foreach (DataRow drBuyerDetails in dtpintable.Rows)
                {
                    columnname = "ccode ,mut_no ,fname,address,usrno,khata_no,buyer_doc_type1,buyer_name,tenure_code,tenure_sub_code,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
                    // Buyer rows have the same 19 columns, but buyer_name holds a different
                    // composed Devanagari sentence built only from buyer_name and fnameB, without
                    // the date or the amount.
                    columnname1 = "'" + funEscapeSqlLiteral(dr[1]) + "'," + Convert.ToInt32(intrefno) + ",'" + funEscapeSqlLiteral(dr[12]) + "','" + funEscapeSqlLiteral(dr[13]) + "','" + funEscapeSqlLiteral(dr[14]) + "','" + funEscapeSqlLiteral(dr[15]) + "'," + Convert.ToInt32(intor_Code) + ",'श्री." + funEscapeSqlLiteral(dr["buyer_name"]) + " यांची मिळकत " + funEscapeSqlLiteral(dr["fnameB"]) + " या संस्थेला तारण दिली .' ," + Convert.ToInt32(dr[20]) + "," + Convert.ToInt32(dr[21]) + ",'" + funEscapeSqlLiteral(drBuyerDetails[0]) + "'," + "'" + funEscapeSqlLiteral(drBuyerDetails[1]) + "'," + "'" + funEscapeSqlLiteral(drBuyerDetails[2]) + "'," + "'" + funEscapeSqlLiteral(drBuyerDetails[3]) + "'," + "'" + funEscapeSqlLiteral(drBuyerDetails[4]) + "'," + "'" + funEscapeSqlLiteral(drBuyerDetails[5]) + "'," + "'" + funEscapeSqlLiteral(drBuyerDetails[6]) + "'," + "'" + funEscapeSqlLiteral(drBuyerDetails[7]) + "'," + "'" + funEscapeSqlLiteral(drBuyerDetails[8]) + "'";
                    strtable_name1 = "mut_kharedi_buyer";
                    DbCommand sqlCommanKB = DataBaseHandler.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                    DataBaseHandler.SetInParameter(sqlCommanKB, "@para_schema_name", DbType.String, SchemaName);
                    DataBaseHandler.SetInParameter(sqlCommanKB, "@para_table_name", DbType.String, strtable_name1);
                    DataBaseHandler.SetInParameter(sqlCommanKB, "@para_column_name", DbType.String, columnname);
                    DataBaseHandler.SetInParameter(sqlCommanKB, "@para_column_value", DbType.String, columnname1);
                    DataBaseHandler.SetInParameter(sqlCommanKB, "@para_login_id", DbType.String, strlogin_id);
                    DataBaseHandler.SetInParameter(sqlCommanKB, "@para_app_name", DbType.String, "eMutation");

                    intresult_b = DataBaseHandler.ExecuteNonQuery(sqlCommanKB);
                }

                // For Deal Text

                foreach (DataRow drDeal in dtpintable.Rows)
                {
                    // Deal rows add deal_text_original, filled from the information_original
                    // column, giving 13 columns here against 12 in the verify method.
                    columnname = "ccode ,mut_no ,deal_text,deal_text_original,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
                    columnname1 = "'" + funEscapeSqlLiteral(dr["ccode"]) + "'," + Convert.ToInt32(intrefno) + ",'" + funEscapeSqlLiteral(dr["information"]) + "','" + funEscapeSqlLiteral(dr["information_original"]) + "','" + funEscapeSqlLiteral(drDeal[0]) + "'," + "'" + funEscapeSqlLiteral(drDeal[1]) + "'," + "'" + funEscapeSqlLiteral(drDeal[2]) + "'," + "'" + funEscapeSqlLiteral(drDeal[3]) + "'," + "'" + funEscapeSqlLiteral(drDeal[4]) + "'," + "'" + funEscapeSqlLiteral(drDeal[5]) + "'," + "'" + funEscapeSqlLiteral(drDeal[6]) + "'," + "'" + funEscapeSqlLiteral(drDeal[7]) + "'," + "'" + funEscapeSqlLiteral(drDeal[8]) + "'";

                    strtable_name1 = "mut_deal";

                    DbCommand sqlCommanD = DataBaseHandler.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                    DataBaseHandler.SetInParameter(sqlCommanD, "@para_schema_name", DbType.String, SchemaName);
                    DataBaseHandler.SetInParameter(sqlCommanD, "@para_table_name", DbType.String, strtable_name1);
                    DataBaseHandler.SetInParameter(sqlCommanD, "@para_column_name", DbType.String, columnname);
                    DataBaseHandler.SetInParameter(sqlCommanD, "@para_column_value", DbType.String, columnname1);
                    DataBaseHandler.SetInParameter(sqlCommanD, "@para_login_id", DbType.String, strlogin_id);
                    DataBaseHandler.SetInParameter(sqlCommanD, "@para_app_name", DbType.String, "eMutation");

                    // As in the verify method, this overwrites intresult_b, so the buyer loop's
                    // counts are not seen by the check.
                    intresult_b = DataBaseHandler.ExecuteNonQuery(sqlCommanD);
                }



                // For temp pending table

                foreach (DataRow drPending in dtpintable.Rows)
                {
                    // Each pin row also gets a tblrordetails row keyed by ccode and the new number
                    // under mutationno, with pending_mut_flag set to T.
                    strtable_name1 = "tblrordetails";

                    columnname = "ccode ,mutationno,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,pending_mut_flag";

                    columnname1 = "'" + funEscapeSqlLiteral(dr["ccode"]) + "'," + Convert.ToInt32(intrefno) + ",'" + funEscapeSqlLiteral(drPending[0]) + "'," + "'" + funEscapeSqlLiteral(drPending[1]) + "'," + "'" + funEscapeSqlLiteral(drPending[2]) + "'," + "'" + funEscapeSqlLiteral(drPending[3]) + "'," + "'" + funEscapeSqlLiteral(drPending[4]) + "'," + "'" + funEscapeSqlLiteral(drPending[5]) + "'," + "'" + funEscapeSqlLiteral(drPending[6]) + "'," + "'" + funEscapeSqlLiteral(drPending[7]) + "'," + "'" + funEscapeSqlLiteral(drPending[8]) + "','T'";

                    DbCommand sqlCommanD = DataBaseHandler.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                    DataBaseHandler.SetInParameter(sqlCommanD, "@para_schema_name", DbType.String, SchemaName);
                    DataBaseHandler.SetInParameter(sqlCommanD, "@para_table_name", DbType.String, strtable_name1);
                    DataBaseHandler.SetInParameter(sqlCommanD, "@para_column_name", DbType.String, columnname);
                    DataBaseHandler.SetInParameter(sqlCommanD, "@para_column_value", DbType.String, columnname1);
                    DataBaseHandler.SetInParameter(sqlCommanD, "@para_login_id", DbType.String, strlogin_id);
                    DataBaseHandler.SetInParameter(sqlCommanD, "@para_app_name", DbType.String, "eMutation");

                    // The result of this insert is not stored, so it plays no part in the rollback
                    // check.
                    DataBaseHandler.ExecuteNonQuery(sqlCommanD);
                }



                // On a zero count, the not-saved message is set before the rollback, and the
                // method returns without throwing.
                if (intresult_m == 0 || intresult_p == 0 || intresult_s == 0 || intresult_b == 0)
                {
                    lblMessage.Text = "माहिती साठवली नाही";
                    funcRollBackEntry(DataBaseName, SchemaName, strcc, intrefno);
                    return;
                }

                // The success text ends with the entry number, for example 42 when the previous
                // maximum was 41.
                lblMessage.Text= "माहिती साठवली फ़्रेरफ़ार क्रमांक . " + Convert.ToString(intrefno);

            }
            catch (NpgsqlException Ex)
            {
                // The rollback runs before the rethrow, and the first label text is then replaced,
                // so the caller is left with the not-saved message.
                lblMessage.Text = "समस्या :";
                funcRollBackEntry(DataBaseName, SchemaName, strcc, intrefno);
                lblMessage.Text = "माहिती साठवली नाही";
                throw Ex;
            }
            catch (Exception Ex)
            {
                // Other exceptions follow the same order: the label is set, the entry is rolled
                // back, the label is replaced with the not-saved message and the exception is
                // rethrown.
                lblMessage.Text = "समस्या :";
                funcRollBackEntry(DataBaseName, SchemaName, strcc, intrefno);
                lblMessage.Text = "माहिती साठवली नाही";
                throw Ex;
            }

        }



        #endregion



    }
}
