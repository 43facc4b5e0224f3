/*
 * Records one mutation entry for a case code across a register table and several per-parcel detail
 * tables. The first method writes to the verify_ tables; the second writes to the main tables and
 * also adds rows to tblrordetails. Both take header data from the first row of dtboja and parcel
 * identifiers from every row of dtpintable. Each method computes the next mutation number before
 * anything else, because every insert carries it. Each insert goes through the stored procedure
 * sptblmutregister_all as a table name, a column list and a prebuilt value string. If a tracked
 * insert reports zero or an exception is raised, funcRollBackEntry is called with the case code
 * and mutation number.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Sql;
using System.Data.Common;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;



namespace TORTERIO.WebLMISLibrary
{    
    public partial class clsCommonFunctionBoja
    {
        #region Tafsil Code
        /// <summary>
        /// Writes the mutation header to verify_mutregister, then one row per parcel to
        /// verify_mut_kharedi, verify_mut_kharedi_seller, verify_mut_kharedi_buyer and
        /// verify_mut_deal. On success it leaves lblMessage unchanged. On failure it calls
        /// funcRollBackEntry, sets the label and rethrows.
        /// </summary>
        public void funInsertUpdateDataInputEntry_taran_verify(string DataBaseName, string SchemaName, System.Data.DataTable dtpintable, ref System.Data.DataTable dtboja, ref Label lblMessage)
        {
            string strMutationType = "";
            string case_no = "";
            int flag_id = 0;
            int or_code_of_mut = 0;
            int or_code_of_mut_detail = 0;
            // Only the first row of dtboja is read. An empty dtboja throws here, before any
            // database work and with no rollback.
            DataRow drboja = dtboja.Rows[0];

            // Column 1 is the case code used as ccode in every insert and in the mutation-number
            // lookup. Column 2 is converted to int, so a non-numeric value throws here.
            case_no = System.Convert.ToString(drboja[1]);
            flag_id = System.Convert.ToInt32(drboja[2]);

            // Single quotes in the case code are doubled so that it stays one literal inside the
            // inline where clause passed to funReturnSingleValue.
            string user_name = this.objclscommonfunc.funReturnSingleValue(DataBaseName, SchemaName + ".m_officermast", "username", "ccode='" + case_no.Replace("'", "''") + "' and user_type='1'", "");


            // This handler serves only the mutation-number query; a second handler with the same
            // connection name is created later for the writes.
            DataBaseHandler objDBL = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");

            // The next mutation number is one more than the highest mut_no recorded for this ccode
            // in m_village_census. For example, a highest value of 41 gives 42, and that number is
            // stamped on every row written below.
            string strCmdTxt1 = "select max(mut_no)+1 from " + SchemaName + ".m_village_census where ccode=@para_ccode";
            DbCommand objCmd1 = objDBL.SetCommandText(strCmdTxt1, CommandType.Text);
            objDBL.SetInParameter(objCmd1, "@para_ccode", DbType.String, case_no);
            // This runs outside the try block, so a failure in the lookup propagates directly and
            // funcRollBackEntry is not called for it.
            int intMutation_No = objDBL.ExecuteScalar(objCmd1);

            try
            {

                // These are fixed codes: 57 is written to buyer_doc_type1 in the buyer rows, 66 to
                // or_code3 in the kharedi rows, and "Itar-M" to their remark column.
                or_code_of_mut = 57;
                or_code_of_mut_detail = 66;
                strMutationType = "Itar-M";

                // These hold the ExecuteNonQuery results checked after all inserts; a value of
                // zero for any of them triggers the rollback.
                int result1 = 0;
                int result2 = 0;
                int result3 = 0;
                int result4 = 0;

                string table_name = "verify_mutregister";
                string column_name = "";
                string cln_value = "";

                // The stored procedure pairs this 13-name list with the 13 comma-separated
                // literals built below, so adding a column means changing both strings in the same
                // position.
                column_name = "ccode ,mut_no ,mut_type,mut_name,amount,ref_no1,ref_no2,ref_date1,ref_date2,mut_date,mut_info_date,mut_status_code,talathi_id";
                // Text values are wrapped in single quotes after passing through funSqlText.
                // Numbers are added unquoted, using the number's string form. ref_no1 and ref_no2
                // are always written as empty strings.
                cln_value = "'" + funSqlText(drboja[1]) + "'," + System.Convert.ToInt32(intMutation_No) + "," + System.Convert.ToInt32(drboja[3]) + ",'" + funSqlText(drboja[4]) + "'," + System.Convert.ToDecimal(drboja[5]) + ",'" + System.Convert.ToString("") + "','" + System.Convert.ToString("") + "'";
                // dtboja columns 8 to 11 become ref_date1, ref_date2, mut_date and mut_info_date
                // in MM/dd/yyyy form. mut_status_code is fixed at 1, and talathi_id comes from the
                // user_name column of dtboja.
                cln_value = cln_value + ",'" + func.ConvertDateToMMddyyyyFormat(System.Convert.ToString(drboja[8])) + "','" + func.ConvertDateToMMddyyyyFormat(System.Convert.ToString(drboja[9])) + "','" + func.ConvertDateToMMddyyyyFormat(System.Convert.ToString(drboja[10])) + "','" + func.ConvertDateToMMddyyyyFormat(System.Convert.ToString(drboja[11])) + "',1,'" + funSqlText(drboja["user_name"]) + "'";
                // All later commands, including those inside the loops, are created from this one
                // handler instance.
                DataBaseHandler objDBL1 = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
                DbCommand objCmd1_1 = objDBL1.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                objDBL1.SetInParameter(objCmd1_1, "@para_schema_name", DbType.String, SchemaName);
                objDBL1.SetInParameter(objCmd1_1, "@para_table_name", DbType.String, table_name);
                objDBL1.SetInParameter(objCmd1_1, "@para_column_name", DbType.String, column_name);
                objDBL1.SetInParameter(objCmd1_1, "@para_column_value", DbType.String, cln_value);
                // result1 is the header insert's result and is the only one set once, outside a
                // loop.
                result1 = objDBL1.ExecuteNonQuery(objCmd1_1);


                // Each row of dtpintable is one parcel, and its columns 0 to 8 fill pin and pin1
                // to pin8. If dtpintable has no rows, none of the loops run, result2 to result4
                // stay 0, and the method rolls back.
                foreach (DataRow dr in dtpintable.Rows)
                {
                    column_name = "ccode ,mut_no,or_code3,remark,pin,pin1,pin2,pin3,pin4 ,pin5 ,pin6 ,pin7 ,pin8";
                    cln_value = "'" + funSqlText(drboja[1]) + "'," + System.Convert.ToInt32(intMutation_No) + "," + System.Convert.ToInt32(or_code_of_mut_detail) + ",'" + System.Convert.ToString(strMutationType) + "','" + funSqlText(dr[0]) + "','" + funSqlText(dr[1]) + "','" + funSqlText(dr[2]) + "','" + funSqlText(dr[3]) + "','" + funSqlText(dr[4]) + "','" + funSqlText(dr[5]) + "','" + funSqlText(dr[6]) + "','" + funSqlText(dr[7]) + "','" + funSqlText(dr[8]) + "'";
                    string tbl_name1 = "verify_mut_kharedi";
                    DbCommand objCmd1_2 = objDBL1.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                    objDBL1.SetInParameter(objCmd1_2, "@para_schema_name", DbType.String, SchemaName);
                    objDBL1.SetInParameter(objCmd1_2, "@para_table_name", DbType.String, tbl_name1);
                    objDBL1.SetInParameter(objCmd1_2, "@para_column_name", DbType.String, column_name);
                    objDBL1.SetInParameter(objCmd1_2, "@para_column_value", DbType.String, cln_value);
                    // result2 is overwritten on every iteration, so the final check sees only the
                    // last parcel's insert.
                    result2 = objDBL1.ExecuteNonQuery(objCmd1_2);
                }

                // Seller data comes entirely from dtboja: column 15 is the seller khata number,
                // columns 16 to 19 are the name parts, and columns 20 and 21 are tenure codes.
                // Only the pin columns differ between parcel rows.
                foreach (DataRow dr in dtpintable.Rows)
                {
                    column_name = "ccode ,mut_no ,seller_khata_no,fname,mname,lname,topan_name,tenure_code,tenure_sub_code,pin,pin1,pin2,pin3,pin4 ,pin5,pin6 ,pin7 ,pin8";
                    // Columns 20 and 21 go through Convert.ToInt32, so a blank tenure value throws
                    // and leads to the catch-block rollback.
                    cln_value = "'" + funSqlText(drboja[1]) + "'," + System.Convert.ToInt32(intMutation_No) + ",'" + funSqlText(drboja[15]) + "','" + funSqlText(drboja[16]) + "','" + funSqlText(drboja[17]) + "','" + funSqlText(drboja[18]) + "','" + funSqlText(drboja[19]) + "'," + System.Convert.ToInt32(drboja[20]) + "," + System.Convert.ToInt32(drboja[21]) + ",'" + funSqlText(dr[0]) + "','" + funSqlText(dr[1]) + "','" + funSqlText(dr[2]) + "','" + funSqlText(dr[3]) + "','" + funSqlText(dr[4]) + "','" + funSqlText(dr[5]) + "','" + funSqlText(dr[6]) + "','" + funSqlText(dr[7]) + "','" + funSqlText(dr[8]) + "'";
                    string tbl_name2 = "verify_mut_kharedi_seller";

                    DbCommand objCmd1_3 = objDBL1.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                    objDBL1.SetInParameter(objCmd1_3, "@para_schema_name", DbType.String, SchemaName);
                    objDBL1.SetInParameter(objCmd1_3, "@para_table_name", DbType.String, tbl_name2);
                    objDBL1.SetInParameter(objCmd1_3, "@para_column_name", DbType.String, column_name);
                    objDBL1.SetInParameter(objCmd1_3, "@para_column_value", DbType.String, cln_value);
                    result3 = objDBL1.ExecuteNonQuery(objCmd1_3);
                }
                // Buyer rows take fname, address, usrno and khata_no from dtboja columns 12 to 15.
                // buyer_doc_type1 is set to the fixed 57.
                foreach (DataRow dr in dtpintable.Rows)
                {
                    column_name = "ccode ,mut_no ,fname,address,usrno,khata_no,buyer_doc_type1,buyer_name,tenure_code,tenure_sub_code,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
                    // buyer_name is not copied directly. It is a fixed Marathi sentence wrapped
                    // around the buyer_name and fnameB columns, and both values are passed through
                    // funSqlText before they are inserted.
                    cln_value = "'" + funSqlText(drboja[1]) + "'," + System.Convert.ToInt32(intMutation_No) + ",'" + funSqlText(drboja[12]) + "','" + funSqlText(drboja[13]) + "','" + funSqlText(drboja[14]) + "','" + funSqlText(drboja[15]) + "'," + System.Convert.ToInt32(or_code_of_mut) + ",'श्री."	+ funSqlText(drboja["buyer_name"])	+ " यांची मिळकत " + funSqlText(drboja["fnameB"]) + " या संस्थेला तारण दिली .' ," + System.Convert.ToInt32(drboja[20]) + "," + System.Convert.ToInt32(drboja[21]) + ",'" + funSqlText(dr[0]) + "','" + funSqlText(dr[1]) + "','" + funSqlText(dr[2]) + "','" + funSqlText(dr[3]) + "','" + funSqlText(dr[4]) + "','" + funSqlText(dr[5]) + "','" + funSqlText(dr[6]) + "','" + funSqlText(dr[7]) + "','" + funSqlText(dr[8]) + "'";
                    string tbl_name3 = "verify_mut_kharedi_buyer";

                    DbCommand objCmd1_4 = objDBL1.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                    objDBL1.SetInParameter(objCmd1_4, "@para_schema_name", DbType.String, SchemaName);
                    objDBL1.SetInParameter(objCmd1_4, "@para_table_name", DbType.String, tbl_name3);
                    objDBL1.SetInParameter(objCmd1_4, "@para_column_name", DbType.String, column_name);
                    objDBL1.SetInParameter(objCmd1_4, "@para_column_value", DbType.String, cln_value);
                    result4 = objDBL1.ExecuteNonQuery(objCmd1_4);
                }
            
                // The deal rows read ccode and information by column name rather than by index, so
                // dtboja must contain columns with exactly those names.
                foreach (DataRow dr in dtpintable.Rows)
                {
                    column_name = "ccode ,mut_no ,deal_text,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
                    cln_value = "'" + funSqlText(drboja["ccode"]) + "'," + System.Convert.ToInt32(intMutation_No) + ",'" + funSqlText(drboja["information"]) + "','" + funSqlText(dr[0]) + "','" + funSqlText(dr[1]) + "','" + funSqlText(dr[2]) + "','" + funSqlText(dr[3]) + "','"	+ funSqlText(dr[4]) + "','" + funSqlText(dr[5]) + "','" + funSqlText(dr[6]) + "','" + funSqlText(dr[7]) + "','" + funSqlText(dr[8]) + "'";
                    string tbl_name4 = "verify_mut_deal";

                    DbCommand objCmd1_4 = objDBL1.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                    objDBL1.SetInParameter(objCmd1_4, "@para_schema_name", DbType.String, SchemaName);
                    objDBL1.SetInParameter(objCmd1_4, "@para_table_name", DbType.String, tbl_name4);
                    objDBL1.SetInParameter(objCmd1_4, "@para_column_name", DbType.String, column_name);
                    objDBL1.SetInParameter(objCmd1_4, "@para_column_value", DbType.String, cln_value);
                    // result4 is assigned again here, so the check below sees the last deal
                    // insert, not the buyer inserts.
                    result4 = objDBL1.ExecuteNonQuery(objCmd1_4);
                }


                // A zero from the header or from the last row of any tracked loop undoes the entry
                // through funcRollBackEntry and returns without setting any message.
                if (result1 == 0 || result2 == 0 || result3 == 0 || result4 == 0)
                {

                    funcRollBackEntry(DataBaseName, SchemaName, case_no, intMutation_No);
                    return;
                }
            }

            catch (Npgsql.NpgsqlException npgEx)
            {
                // The database exception is handled first, so it does not reach the general catch.
                // Both handlers set the label, call the same rollback for this case and mutation
                // number, and rethrow.
                lblMessage.Text = "समस्या :";
                funcRollBackEntry(DataBaseName, SchemaName, case_no, intMutation_No);
                throw npgEx;
            }
            catch (Exception ex)
            {
                lblMessage.Text = "समस्या :";
                funcRollBackEntry(DataBaseName, SchemaName, case_no, intMutation_No);
                throw ex;
            }

            finally
            {
            }
        }
        #endregion

        #region Gahankhat Code
        /// <summary>
        /// Follows the same sequence against the main tables (mutregister, mut_kharedi,
        /// mut_kharedi_seller, mut_kharedi_buyer, mut_deal). It then adds one tblrordetails row per
        /// parcel and reports the outcome in lblMessage, including on success.
        /// </summary>
        public void funInsertUpdateDataInputEntry_GahanKhat(string DataBaseName, string SchemaName, System.Data.DataTable dtpintable, ref System.Data.DataTable dtboja, ref Label lblMessage)
        {
            string strMutationType = "";
            string case_no = "";
            int flag_id = 0;
            int or_code_of_mut = 0;
            int or_code_of_mut_detail = 0;
            // As in the verify method, only dtboja's first row is used, and an empty table throws
            // before any write.
            DataRow drboja = dtboja.Rows[0];

            case_no = System.Convert.ToString(drboja[1]);
            flag_id = System.Convert.ToInt32(drboja[2]);

            DataBaseHandler objDBL = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");

            string strCmdTxt1 = "select max(mut_no)+1 from " + SchemaName + ".m_village_census where ccode=@para_ccode";
            DbCommand objCmd1 = objDBL.SetCommandText(strCmdTxt1, CommandType.Text);
            objDBL.SetInParameter(objCmd1, "@para_ccode", DbType.String, case_no);
            // The number is computed outside the try block, so a failure here is neither caught
            // nor rolled back.
            int intMutation_No = objDBL.ExecuteScalar(objCmd1);

            try
            {

                or_code_of_mut = 57;
                or_code_of_mut_detail = 66;
                strMutationType = "Itar-M";

                int result1 = 0;
                int result2 = 0;
                int result3 = 0;
                int result4 = 0;

                // The header layout is the same as in the verify method; only the target table
                // name differs.
                string table_name = "mutregister";
                string column_name = "";
                string cln_value = "";

                column_name = "ccode ,mut_no ,mut_type,mut_name,amount,ref_no1,ref_no2,ref_date1,ref_date2,mut_date,mut_info_date,mut_status_code,talathi_id";
                // Column 5 is converted to decimal for amount, so a non-numeric value throws and
                // triggers the rollback.
                cln_value = "'" + funSqlText(drboja[1]) + "'," + System.Convert.ToInt32(intMutation_No) + "," + System.Convert.ToInt32(drboja[3]) + ",'" + funSqlText(drboja[4]) + "'," + System.Convert.ToDecimal(drboja[5]) + ",'" + System.Convert.ToString("") + "','" + System.Convert.ToString("") + "'";
                cln_value = cln_value + ",'" + func.ConvertDateToMMddyyyyFormat(System.Convert.ToString(drboja[8])) + "','" + func.ConvertDateToMMddyyyyFormat(System.Convert.ToString(drboja[9])) + "','" + func.ConvertDateToMMddyyyyFormat(System.Convert.ToString(drboja[10])) + "','" + func.ConvertDateToMMddyyyyFormat(System.Convert.ToString(drboja[11])) + "',1,'" + funSqlText(drboja["user_name"]) + "'";
                DataBaseHandler objDBL1 = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
                DbCommand objCmd1_1 = objDBL1.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                objDBL1.SetInParameter(objCmd1_1, "@para_schema_name", DbType.String, SchemaName);
                objDBL1.SetInParameter(objCmd1_1, "@para_table_name", DbType.String, table_name);
                objDBL1.SetInParameter(objCmd1_1, "@para_column_name", DbType.String, column_name);
                objDBL1.SetInParameter(objCmd1_1, "@para_column_value", DbType.String, cln_value);
                result1 = objDBL1.ExecuteNonQuery(objCmd1_1);


                foreach (DataRow dr in dtpintable.Rows)
                {
                    column_name = "ccode ,mut_no,or_code3,remark,pin,pin1,pin2,pin3,pin4 ,pin5 ,pin6 ,pin7 ,pin8";
                    cln_value = "'" + funSqlText(drboja[1]) + "'," + System.Convert.ToInt32(intMutation_No) + "," + System.Convert.ToInt32(or_code_of_mut_detail) + ",'" + System.Convert.ToString(strMutationType) + "','" + funSqlText(dr[0]) + "','" + funSqlText(dr[1]) + "','" + funSqlText(dr[2]) + "','" + funSqlText(dr[3]) + "','" + funSqlText(dr[4]) + "','" + funSqlText(dr[5]) + "','" + funSqlText(dr[6]) + "','" + funSqlText(dr[7]) + "','" + funSqlText(dr[8]) + "'";
                    string tbl_name1 = "mut_kharedi";
                    DbCommand objCmd1_2 = objDBL1.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                    objDBL1.SetInParameter(objCmd1_2, "@para_schema_name", DbType.String, SchemaName);
                    objDBL1.SetInParameter(objCmd1_2, "@para_table_name", DbType.String, tbl_name1);
                    objDBL1.SetInParameter(objCmd1_2, "@para_column_name", DbType.String, column_name);
                    objDBL1.SetInParameter(objCmd1_2, "@para_column_value", DbType.String, cln_value);
                    result2 = objDBL1.ExecuteNonQuery(objCmd1_2);
                }

                foreach (DataRow dr in dtpintable.Rows)
                {
                    column_name = "ccode ,mut_no ,seller_khata_no,fname,mname,lname,topan_name,tenure_code,tenure_sub_code,pin,pin1,pin2,pin3,pin4 ,pin5,pin6 ,pin7 ,pin8";
                    cln_value = "'" + funSqlText(drboja[1]) + "'," + System.Convert.ToInt32(intMutation_No) + ",'" + funSqlText(drboja[15]) + "','" + funSqlText(drboja[16]) + "','" + funSqlText(drboja[17]) + "','" + funSqlText(drboja[18]) + "','" + funSqlText(drboja[19]) + "'," + System.Convert.ToInt32(drboja[20]) + "," + System.Convert.ToInt32(drboja[21]) + ",'" + funSqlText(dr[0]) + "','" + funSqlText(dr[1]) + "','" + funSqlText(dr[2]) + "','" + funSqlText(dr[3]) + "','" + funSqlText(dr[4]) + "','" + funSqlText(dr[5]) + "','" + funSqlText(dr[6]) + "','" + funSqlText(dr[7]) + "','" + funSqlText(dr[8]) + "'";
                    string tbl_name2 = "mut_kharedi_seller";
                    DbCommand objCmd1_3 = objDBL1.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                    objDBL1.SetInParameter(objCmd1_3, "@para_schema_name", DbType.String, SchemaName);
                    objDBL1.SetInParameter(objCmd1_3, "@para_table_name", DbType.String, tbl_name2);
                    objDBL1.SetInParameter(objCmd1_3, "@para_column_name", DbType.String, column_name);
                    objDBL1.SetInParameter(objCmd1_3, "@para_column_value", DbType.String, cln_value);
                    result3 = objDBL1.ExecuteNonQuery(objCmd1_3);
                }
                foreach (DataRow dr in dtpintable.Rows)
                {
                    column_name = "ccode ,mut_no ,fname,address,usrno,khata_no,buyer_doc_type1,buyer_name,tenure_code,tenure_sub_code,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
                    // The buyer_name sentence here combines the buyer_name column, dtboja columns
                    // 12 and 13, and the raw text of column 5, which is the same value written as
                    // amount in the header.
                    cln_value = "'" + funSqlText(drboja[1]) + "'," + System.Convert.ToInt32(intMutation_No) + ",'" + funSqlText(drboja[12]) + "','" + funSqlText(drboja[13]) + "','" + funSqlText(drboja[14]) + "','" + funSqlText(drboja[15]) + "'," + System.Convert.ToInt32(or_code_of_mut) + ",'"	+ funSqlText(drboja["buyer_name"])	+ " यांनी "+ funSqlText(drboja[12]) + " "	+ funSqlText(drboja[13]) + " यांच्या कडुन र.रु. " + funSqlText(drboja[5]) + "/-कर्ज घेऊन गहाण खत करून दिले.' ," + System.Convert.ToInt32(drboja[20]) + "," + System.Convert.ToInt32(drboja[21]) + ",'" + funSqlText(dr[0]) + "','" + funSqlText(dr[1]) + "','" + funSqlText(dr[2]) + "','" + funSqlText(dr[3]) + "','" + funSqlText(dr[4]) + "','" + funSqlText(dr[5]) + "','" + funSqlText(dr[6]) + "','" + funSqlText(dr[7]) + "','" + funSqlText(dr[8]) + "'";
                    string tbl_name3 = "mut_kharedi_buyer";
                    DbCommand objCmd1_4 = objDBL1.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                    objDBL1.SetInParameter(objCmd1_4, "@para_schema_name", DbType.String, SchemaName);
                    objDBL1.SetInParameter(objCmd1_4, "@para_table_name", DbType.String, tbl_name3);
                    objDBL1.SetInParameter(objCmd1_4, "@para_column_name", DbType.String, column_name);
                    objDBL1.SetInParameter(objCmd1_4, "@para_column_value", DbType.String, cln_value);
                    result4 = objDBL1.ExecuteNonQuery(objCmd1_4);
                }

                foreach (DataRow dr in dtpintable.Rows)
                {
                    column_name = "ccode ,mut_no ,deal_text,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
                    cln_value = "'" + funSqlText(drboja["ccode"]) + "'," + System.Convert.ToInt32(intMutation_No) + ",'" + funSqlText(drboja["information"]) + "','" + funSqlText(dr[0]) + "','" + funSqlText(dr[1]) + "','" + funSqlText(dr[2]) + "','" + funSqlText(dr[3]) + "','" + funSqlText(dr[4]) + "','" + funSqlText(dr[5]) + "','" + funSqlText(dr[6]) + "','" + funSqlText(dr[7]) + "','" + funSqlText(dr[8]) + "'";
                    string tbl_name4 = "mut_deal";
                    DbCommand objCmd1_4 = objDBL1.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                    objDBL1.SetInParameter(objCmd1_4, "@para_schema_name", DbType.String, SchemaName);
                    objDBL1.SetInParameter(objCmd1_4, "@para_table_name", DbType.String, tbl_name4);
                    objDBL1.SetInParameter(objCmd1_4, "@para_column_name", DbType.String, column_name);
                    objDBL1.SetInParameter(objCmd1_4, "@para_column_value", DbType.String, cln_value);
                    // As in the verify method, result4 ends up holding the result of the last deal
                    // insert.
                    result4 = objDBL1.ExecuteNonQuery(objCmd1_4);
                }

                // Each parcel also gets a tblrordetails row with the mutation number in mutationno
                // and pending_mut_flag set to 'T'.
                foreach (DataRow dr in dtpintable.Rows)
                {
                    column_name = "ccode ,mutationno,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,pending_mut_flag";
                    cln_value = "'" + funSqlText(drboja["ccode"]) + "'," + System.Convert.ToInt32(intMutation_No) + ",'" + funSqlText(dr[0]) + "','" + funSqlText(dr[1]) + "','" + funSqlText(dr[2]) + "','" + funSqlText(dr[3]) + "','" + funSqlText(dr[4]) + "','" + funSqlText(dr[5]) + "','" + funSqlText(dr[6]) + "','" + funSqlText(dr[7]) + "','" + funSqlText(dr[8]) + "','T'";
                    string tbl_name5 = "tblrordetails";
                    DbCommand objCmd1_5 = objDBL1.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                    objDBL1.SetInParameter(objCmd1_5, "@para_schema_name", DbType.String, SchemaName);
                    objDBL1.SetInParameter(objCmd1_5, "@para_table_name", DbType.String, tbl_name5);
                    objDBL1.SetInParameter(objCmd1_5, "@para_column_name", DbType.String, column_name);
                    objDBL1.SetInParameter(objCmd1_5, "@para_column_value", DbType.String, cln_value);
                    // This result is not stored, so a zero from a tblrordetails insert does not
                    // trigger the rollback check below.
                    objDBL1.ExecuteNonQuery(objCmd1_5);
                }


                // On failure the label is set before the rollback. The method then returns
                // normally, so the caller learns of the failure only from the label.
                if (result1 == 0 || result2 == 0 || result3 == 0 || result4 == 0)
                {

                    lblMessage.Text = "माहिती साठवली नाही";
                    funcRollBackEntry(DataBaseName, SchemaName, case_no, intMutation_No);
                    return;
                }

                else
                {
                    // On success the label shows the new mutation number, for example 42 when the
                    // highest existing mut_no was 41.
                    lblMessage.Text = "माहिती साठवली फ़्रेरफ़ार क्रमांक . " + intMutation_No + "";
                }
            }

            catch (Npgsql.NpgsqlException npgEx)
            {
                // The label is set twice in each catch block; after the rollback it is overwritten
                // with the "not saved" message, which is what remains when the exception is
                // rethrown.
                lblMessage.Text = "समस्या :";
                funcRollBackEntry(DataBaseName, SchemaName, case_no, intMutation_No);
                lblMessage.Text = "माहिती साठवली नाही";
                throw npgEx;
            }
            catch (Exception ex)
            {
                lblMessage.Text = "समस्या :";
                funcRollBackEntry(DataBaseName, SchemaName, case_no, intMutation_No);
                lblMessage.Text = "माहिती साठवली नाही";
                throw ex;
            }

            finally
            {
                
                
            }

        }
        #endregion
    }

}
