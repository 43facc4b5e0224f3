/*
 * Records an Itar-M mutation entry for a village from one header row and a table of parcel keys,
 * writing every row through the generic stored procedure sptblmutregister_all_em. A new mutation
 * number is taken as one more than the village's highest in m_village_census. A mutregister row is
 * written first. Then, for each parcel, rows go into mut_kharedi, mut_kharedi_seller,
 * mut_kharedi_buyer, mut_deal (deleted, then inserted) and tblrordetails. If any of the register,
 * purchase, seller or buyer steps saves no row, or any exception is thrown, funcRollBackEntry is
 * called with the village code and mutation number and the label shows a failure message.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Security.Cryptography;
using Npgsql;
using System.Security.Cryptography.X509Certificates;

namespace TORTERIO.WebLMISLibrary
{
    public partial class clsCommonFunctionBoja
    {
        #region Source_code_23sept2020_Anyror_ver_2.0

        #region function for khaedi


        /// <summary>
        /// Only dtboja.Rows[0] is read, by position (columns 1 to 9) and by name (ccode, or_code1,
        /// khata_noS, seller_name, seller_anne, deal, deal_old and others). The first nine columns
        /// of dtpintable must be pin to pin8 in that order, because some loops read them by index
        /// and others by name. The outcome is reported through lblMessage, and exceptions are
        /// rethrown after rollback.
        /// </summary>
        public void funInsertInputEntry_boja_kami(string DataBaseName, string SchemaName, DataTable dtpintable, ref DataTable dtboja, ref Label lblMessage)
        {

            string columnS = "";
            string columnValueS = "";
            string ccode;
            int mut_no;
            int autho;
            int mut_type_code;
            int n = 0;
            int x = 0;
            int j = 0;
            int m = 0;
             
            // An empty dtboja throws here, before the try block, so nothing has been written and
            // no rollback runs.
            DataRow dr_boja1 = dtboja.Rows[0];
            ccode = Convert.ToString(dr_boja1[1]);
            // This number from the header row only matters if an exception is thrown before the
            // lookup below replaces it; in that case the rollback is called with it.
            mut_no = Convert.ToInt32(dr_boja1[2]);
            // The login name is the officer with user_type 1 for this village. It is passed as
            // @para_login_id to every procedure call below. The lookup runs outside the try block,
            // so a failure here skips the rollback.
            string UserName = objclscommonfunc.funReturnSingleValue(DataBaseName, SchemaName + ".m_officermast", "username", "ccode='" + funSqlText(ccode) + "' and user_type='" + 1 + "'", "");
           
            try
            {
                // Both branches set the same two values, so the number of parcels does not change
                // mut_type_code or autho.
                if (dtpintable.Rows.Count == 1)
                {

                    mut_type_code = 57; //itar-m 
                    autho = 69;// Talati

                }
                else
                {
                    mut_type_code = 57; //itar-m
                    autho =  69;// Talati

                }

                DataBaseHandler dbh1 = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
                // Example: if the village's highest mut_no in m_village_census is 41, the new
                // entry gets 42. Every table below is written with this number, not with the one
                // from dtboja.
                string strsql1 = "select max(mut_no)+1 from " + SchemaName + ".m_village_census where ccode=@para_ccode";
                DbCommand dbcmd1 = dbh1.SetCommandText(strsql1, CommandType.Text);
                dbh1.SetInParameter(dbcmd1, "@para_ccode", DbType.String, ccode);
                mut_no = dbh1.ExecuteScalar(dbcmd1);

                //new data for mutregister starting

                string mutregister = "mutregister";
                columnS = "ccode ,mut_no ,mut_type,mut_name,amount,ref_date1,mut_date,mut_info_date,mut_status_code,talathi_id";
                // Values follow the column order one for one: text and dates are quoted, numbers
                // are not, and mut_status_code is fixed at 1. talathi_id comes from the header's
                // user_name column, not from the looked-up UserName.
                columnValueS = "'" + funSqlText(dr_boja1[1]) + "'," + Convert.ToInt32(mut_no) + "," + Convert.ToInt32(dr_boja1[3]) + ",'" + funSqlText(dr_boja1[4]) + "'," + Convert.ToDecimal(dr_boja1[5]) + ",'";
                columnValueS = columnValueS + funSqlText(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr_boja1[6]))) + "','" + funSqlText(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr_boja1[7]))) + "','" + funSqlText(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr_boja1[8]))) +"',1,'" + funSqlText(dr_boja1["user_name"]) + "'";

                DataBaseHandler dbh = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
                // The procedure takes the schema, table name, a comma-separated column list and a
                // matching comma-separated literal value list as strings. Every insert in this
                // method goes through it.
                DbCommand dbcmd = dbh.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);

                dbh.SetInParameter(dbcmd, "@para_schema_name", DbType.String, SchemaName);
                dbh.SetInParameter(dbcmd, "@para_table_name", DbType.String, mutregister);
                dbh.SetInParameter(dbcmd, "@para_column_name", DbType.String, columnS);
                dbh.SetInParameter(dbcmd, "@para_column_value", DbType.String, columnValueS);
                dbh.SetInParameter(dbcmd, "@para_login_id", DbType.String, UserName);
                dbh.SetInParameter(dbcmd, "@para_app_name", DbType.String, "eMutation");


                // j holds the affected-row count of the register insert; zero makes the final
                // check treat the whole entry as failed.
                j = dbh.ExecuteNonQuery(dbcmd);

                //new data for mutregister ending

                //new data for mut_kharedi  starting

                foreach (DataRow dr_pin in dtpintable.Rows)
                {

                    columnS = "ccode ,mut_no,or_code1,or_code3,remark,pin,pin1,pin2,pin3,pin4 ,pin5 ,pin6 ,pin7 ,pin8";
                    // or_code3 receives autho and remark is always the text Itar-M; only the pin
                    // values differ from parcel to parcel.
                    columnValueS = "'" + funSqlText(dr_boja1[1]) + "'," + Convert.ToInt32(mut_no) + "," + Convert.ToInt32(dr_boja1["or_code1"]) + "," + Convert.ToInt32(autho) + ",'" + Convert.ToString("Itar-M") + "','";
                    // The pins are read by position here, 0 to 8, matching pin to pin8.
                    columnValueS = columnValueS + funSqlText(dr_pin[0]) + "','" + funSqlText(dr_pin[1]) + "','" + funSqlText(dr_pin[2]) + "','";//pin,pin1,pin2
                    columnValueS = columnValueS + funSqlText(dr_pin[3]) + "','" + funSqlText(dr_pin[4]) + "','" + funSqlText(dr_pin[5]) + "','" + funSqlText(dr_pin[6]) + "','" + funSqlText(dr_pin[7]) + "','" + funSqlText(dr_pin[8]) + "'";//pin3 ,pin4 ,pin5 ,pin6 ,pin7 ,pin8

                    string mut_kharedi = "mut_kharedi";
                    dbcmd = dbh.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                    dbh.SetInParameter(dbcmd, "@para_schema_name", DbType.String, SchemaName);
                    dbh.SetInParameter(dbcmd, "@para_table_name", DbType.String, mut_kharedi);
                    dbh.SetInParameter(dbcmd, "@para_column_name", DbType.String, columnS);
                    dbh.SetInParameter(dbcmd, "@para_column_value", DbType.String, columnValueS);
                    dbh.SetInParameter(dbcmd, "@para_login_id", DbType.String, UserName);
                    dbh.SetInParameter(dbcmd, "@para_app_name", DbType.String, "eMutation");
                    // x stays 0 once any parcel saves no row, so the check below sees a failure
                    // on any parcel. With no parcels the loop never runs, x stays 0, and the
                    // entry is rolled back.
                    int rowsKharedi = dbh.ExecuteNonQuery(dbcmd);
                    // Trace for three parcels saving 1, 0, 1 rows: index 0 gives x=1; at index 1 x
                    // is not 0, so x takes 0; at index 2 x is 0 and the index is past 0, so x
                    // stays 0.
                    x = (x == 0 && dtpintable.Rows.IndexOf(dr_pin) > 0) ? 0 : rowsKharedi;



                }

                //new data for mut_kharedi  ending

                //new data for mut_kharedi_seller  starting

                foreach (DataRow dr_pin in dtpintable.Rows)
                {
                    // Each parcel gets a seller row with the same header fields (khata, names,
                    // seller share); only the pins change.
                    columnS = "ccode ,mut_no ,seller_khata_no,fname,mname,lname,topan_name,pin,pin1,pin2,pin3,pin4 ,pin5,pin6 ,pin7 ,pin8,seller_name,seller_anne,seller_pai,remark,vahivatdar";
                    columnValueS = "'" + funSqlText(dr_boja1["ccode"]) + "'," + Convert.ToInt32(mut_no) + ",'";
                    columnValueS = columnValueS + funSqlText(dr_boja1["khata_noS"]) + "','" + funSqlText(dr_boja1["fname"]) + "','" + funSqlText(dr_boja1["mname"]) + "','" + funSqlText(dr_boja1["lname"]) + "','" + funSqlText(dr_boja1["topan_name"]) + "',";
                    columnValueS = columnValueS + "'" + funSqlText(dr_pin["pin"]) + "','" + funSqlText(dr_pin["pin1"]) + "','" + funSqlText(dr_pin["pin2"]) + "','" + funSqlText(dr_pin["pin3"]) + "','" + funSqlText(dr_pin["pin4"]) + "','" + funSqlText(dr_pin["pin5"]) + "','" + funSqlText(dr_pin["pin6"]) + "','" + funSqlText(dr_pin["pin7"]) + "','" + funSqlText(dr_pin["pin8"]) + "','" + funSqlText(dr_boja1["seller_name"]) + "'";
                    // Pairing by position: seller_anne gets the header's seller_anne, seller_pai
                    // is fixed at 0, remark receives fnameB and vahivatdar receives bank_addr.
                    columnValueS = columnValueS + "," + Convert.ToDecimal(dr_boja1["seller_anne"]) + "," + 0 + ",'" + funSqlText(dr_boja1["fnameB"]) + "','" + funSqlText(dr_boja1["bank_addr"]) + "'";

                    string mut_kharedi_seller = "mut_kharedi_seller";
                    dbcmd = dbh.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                    dbh.SetInParameter(dbcmd, "@para_schema_name", DbType.String, SchemaName);
                    dbh.SetInParameter(dbcmd, "@para_table_name", DbType.String, mut_kharedi_seller);
                    dbh.SetInParameter(dbcmd, "@para_column_name", DbType.String, columnS);
                    dbh.SetInParameter(dbcmd, "@para_column_value", DbType.String, columnValueS);
                    dbh.SetInParameter(dbcmd, "@para_login_id", DbType.String, UserName);
                    dbh.SetInParameter(dbcmd, "@para_app_name", DbType.String, "eMutation");

                    // Like x, m stays 0 once any parcel saves no row.
                    int rowsSeller = dbh.ExecuteNonQuery(dbcmd);
                    m = (m == 0 && dtpintable.Rows.IndexOf(dr_pin) > 0) ? 0 : rowsSeller;
                }

                //new data for mut_kharedi_seller  ending

                //new data for mut_kharedi_buyer starting

                foreach (DataRow dr_pin in dtpintable.Rows)
                {
                    
                   
                    columnS = "ccode ,mut_no,buyer_doc_type1 ,fname,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,tenure_code,buyer_name";
                    // buyer_doc_type1 receives mut_type_code, and fname receives header column 9.
                    columnValueS = "'" + funSqlText(dr_boja1[1]) + "'," + Convert.ToInt32(mut_no) + "," + Convert.ToInt32(mut_type_code) + ",'" + funSqlText(dr_boja1[9]) + "',";
                    // The trailing 0 fills tenure_code for every parcel.
                    columnValueS = columnValueS + "'" + funSqlText(dr_pin[0]) + "','" + funSqlText(dr_pin[1]) + "','" + funSqlText(dr_pin[2]) + "','" + funSqlText(dr_pin[3]) + "','" + funSqlText(dr_pin[4]) + "','" + funSqlText(dr_pin[5]) + "','" + funSqlText(dr_pin[6]) + "','" + funSqlText(dr_pin[7]) + "','" + funSqlText(dr_pin[8]) + "', 0";//pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,tenure_code
                    // buyer_name receives the header's deal text.
                    columnValueS = columnValueS + ",'" + funSqlText(dr_boja1["deal"]) + "'";

           
                    string mut_kharedi_buyer = "mut_kharedi_buyer";
                    dbcmd = dbh.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                    dbh.SetInParameter(dbcmd, "@para_schema_name", DbType.String, SchemaName);
                    dbh.SetInParameter(dbcmd, "@para_table_name", DbType.String, mut_kharedi_buyer);
                    dbh.SetInParameter(dbcmd, "@para_column_name", DbType.String, columnS);
                    dbh.SetInParameter(dbcmd, "@para_column_value", DbType.String, columnValueS);
                    dbh.SetInParameter(dbcmd, "@para_login_id", DbType.String, UserName);
                    dbh.SetInParameter(dbcmd, "@para_app_name", DbType.String, "eMutation");

                    // Like x and m, n stays 0 once any parcel saves no row.
                    int rowsBuyer = dbh.ExecuteNonQuery(dbcmd);
                    n = (n == 0 && dtpintable.Rows.IndexOf(dr_pin) > 0) ? 0 : rowsBuyer;

                }

                //new data for mut_kharedi_buyer ending

                //new data for mut_deal starting

                foreach (DataRow dr_pin in dtpintable.Rows)
                {
                    // The delete procedure takes a table name qualified with the schema and a
                    // ready-made WHERE condition string. The insert procedure, by contrast, gets
                    // the schema and the table name separately.
                    dbcmd = dbh.SetCommandText(SchemaName + ".sp_delete_em", CommandType.StoredProcedure);
                    dbh.SetInParameter(dbcmd, "@para_table_name", DbType.String, SchemaName + ".mut_deal");
                    // This removes any earlier mut_deal row for this village, parcel and mutation
                    // before the insert below, so a repeated save does not add a second deal row.
                    dbh.SetInParameter(dbcmd, "@para_condition_column", DbType.String, "ccode='" + funSqlText(dr_boja1["ccode"]) + "' and pin='" + funSqlText(dr_pin["pin"]) + "' and pin1='" + funSqlText(dr_pin["pin1"]) + "' and pin2='" + funSqlText(dr_pin["pin2"]) + "' and pin3='" + funSqlText(dr_pin["pin3"]) + "' and pin4='" + funSqlText(dr_pin["pin4"]) + "' and pin5='" + funSqlText(dr_pin["pin5"]) + "' and pin6='" + funSqlText(dr_pin["pin6"]) + "' and pin7='" + funSqlText(dr_pin["pin7"]) + "' and pin8='" + funSqlText(dr_pin["pin8"]) + "' and mut_no='" + Convert.ToInt32(mut_no) + "'");

                    dbh.SetInParameter(dbcmd, "@para_login_id", DbType.String, UserName);
                    dbh.SetInParameter(dbcmd, "@para_app_name", DbType.String, "eMutation");
                    // @para_id is registered as an output parameter. Neither the delete's result
                    // nor the mut_deal insert's result feeds the success check, so a failure in
                    // either does not trigger rollback unless it throws.
                    dbh.SetOutParameter(dbcmd, "@para_id", DbType.Int32, 0);
                    int delete_id = dbh.ExecuteNonQuery(dbcmd);
                    // The delete command's parameters are cleared once it has run, before dbcmd is
                    // pointed at the insert procedure.
                    dbcmd.Parameters.Clear();
                    //////delete sp query end for mut_deal 


                    dbcmd = dbh.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                    dbh.SetInParameter(dbcmd, "@para_schema_name", DbType.String, SchemaName);
                    dbh.SetInParameter(dbcmd, "@para_table_name", DbType.String, "mut_deal");
                    dbh.SetInParameter(dbcmd, "@para_column_name", DbType.String, "ccode,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,mut_no,deal_text,deal_text_old,deal_text_new,deal_text_original");
                    // The mutation number here is the one fetched above and is quoted as
                    // text.
                    dbh.SetInParameter(dbcmd, "@para_column_value", DbType.String, "'" + funSqlText(dr_boja1["ccode"]) + "','" + funSqlText(dr_pin["pin"]) + "', '" + funSqlText(dr_pin["pin1"]) + "','" +
                                                                                    funSqlText(dr_pin["pin2"]) + "' ,'" + funSqlText(dr_pin["pin3"]) + "' ,'" + funSqlText(dr_pin["pin4"]) + "' ,'" +
                                                                                    funSqlText(dr_pin["pin5"]) + "' ,'" + funSqlText(dr_pin["pin6"]) + "' ,'" + funSqlText(dr_pin["pin7"]) + "','" +
                                                                                    funSqlText(dr_pin["pin8"]) + "','" + Convert.ToInt32(mut_no) + "','" + funSqlText(dr_boja1["deal"]) + "','" +
                                                                                    funSqlText(dr_boja1["deal_old"]) + "','" + funSqlText(dr_boja1["deal_new"]) + "','" + funSqlText(dr_boja1["information_original"]) + "'");
                    dbh.SetInParameter(dbcmd, "@para_login_id", DbType.String, UserName);
                    dbh.SetInParameter(dbcmd, "@para_app_name", DbType.String, "eMutation");
                    // Besides the current deal text, the row stores the header's deal_old,
                    // deal_new and information_original values for the same parcel and mutation.
                    int mut_deal_id = dbh.ExecuteNonQuery(dbcmd);

                }

                //new data for mut_deal ending

                foreach (DataRow dr_pin in dtpintable.Rows)
                {
                    // Each parcel gets a tblrordetails row linking it to the new mutation number
                    // with pending_mut_flag 'T'. This insert's result is not checked either.
                    columnS = "ccode ,mutationno,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,pending_mut_flag";
                    columnValueS = "'" + funSqlText(dr_boja1["ccode"]) + "'," + Convert.ToInt32(mut_no) + ",'";
                    columnValueS = columnValueS + funSqlText(dr_pin[0]) + "','" + funSqlText(dr_pin[1]) + "','" + funSqlText(dr_pin[2]) + "','" + funSqlText(dr_pin[3]) + "','" + funSqlText(dr_pin[4]) + "','" + funSqlText(dr_pin[5]) + "','" + funSqlText(dr_pin[6]) + "','" + funSqlText(dr_pin[7]) + "','" + funSqlText(dr_pin[8]) + "','T'";

                    string tblrordetails = "tblrordetails";
                    dbcmd = dbh.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                    dbh.SetInParameter(dbcmd, "@para_schema_name", DbType.String, SchemaName);
                    dbh.SetInParameter(dbcmd, "@para_table_name", DbType.String, tblrordetails);
                    dbh.SetInParameter(dbcmd, "@para_column_name", DbType.String, columnS);
                    dbh.SetInParameter(dbcmd, "@para_column_value", DbType.String, columnValueS);
                    dbh.SetInParameter(dbcmd, "@para_login_id", DbType.String, UserName);
                    dbh.SetInParameter(dbcmd, "@para_app_name", DbType.String, "eMutation");

                    dbh.ExecuteNonQuery(dbcmd);
                }

                // The entry counts as saved only when the register insert and each of the
                // purchase, seller and buyer loops report a nonzero final count; with no parcels,
                // x, m and n stay 0 and the entry is rolled back.
                if (j == 0 || x == 0 || m==0 || n==0 )
                {
                    lblMessage.Text = "माहिती साठवली नाही";
                    funcRollBackEntry(DataBaseName, SchemaName, ccode, mut_no);
                }

                else
                {
                    // The success message carries the new mutation number computed from
                    // m_village_census.
                    lblMessage.Text = "माहिती साठवली फ़्रेरफ़ार क्रमांक . " + mut_no;
                    
                }


            }
            catch (NpgsqlException ex)
            {

                // This first message is replaced before the exception is rethrown, so the caller's
                // label ends with the failure text. The rollback uses whatever mut_no holds at the
                // time of the throw.
                lblMessage.Text = "समस्या :";
                funcRollBackEntry(DataBaseName, SchemaName, ccode, mut_no);

                lblMessage.Text = "माहिती साठवली नाही";
                throw ex;

            }
            catch (Exception ex)
            {
                // Any other exception follows the same path: rollback with the current ccode and
                // mut_no, the failure message, then rethrow.
                lblMessage.Text = "समस्या :";
                funcRollBackEntry(DataBaseName, SchemaName, ccode, mut_no);
                
                lblMessage.Text = "माहिती साठवली नाही";
                throw ex;
                
            }
        }

        #endregion

        #endregion

    }

}
