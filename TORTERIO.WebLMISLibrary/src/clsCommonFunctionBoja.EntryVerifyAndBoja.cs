/*
 * Both methods save one mutation entry. The header data comes from the first row of dtboja, and
 * each row of dtpintable is one parcel. Each method first takes the next mutation number for the
 * village, which is the highest mut_no in m_village_census plus one. It then writes a register
 * row, followed by seller, buyer, deal and other rows for each parcel, through a generic stored
 * procedure that takes a schema, a table, a column list and a matching value list built as SQL
 * text. funInsertUpdateDataInputEntry_verify writes to the verify_ tables through
 * sptblmutregister_all and only reports exceptions. funInsertUpdateDataInputEntry_boja writes to
 * the tables without that prefix through sptblmutregister_all_em, passing the village officer's
 * username as login id, and it also flags each parcel in tblrordetails. It rolls the entry back
 * with funcRollBackEntry when a checked row count is zero or an exception is caught.
 */
using System;


using System.Data;

using System.Data.Common;


using System.Web;

using System.Web.UI;

using System.Web.UI.WebControls;

using System.Web.UI.WebControls.WebParts;

using System.Web.UI.HtmlControls;

using TORTERIO.WebLMISLibrary;

using Npgsql;

namespace TORTERIO.WebLMISLibrary
{
    public partial class clsCommonFunctionBoja
    {
        /// <summary>
        /// Copies one mutation into verify_mutregister, verify_mut_kharedi,
        /// verify_mut_kharedi_seller, verify_mut_kharedi_buyer and verify_mut_deal. Nothing is
        /// rolled back and no success text is set. lblMessage changes only when an exception is
        /// caught.
        /// </summary>
        public void funInsertUpdateDataInputEntry_verify(String DataBaseName, String SchemaName, DataTable dtpintable, ref DataTable dtboja, ref Label lblMessage)
        {
            String mutation_type = "";
            String ccode = "";
            int taluka_code = 0;
            // password and or_code3 get fixed codes inside the try block. password fills
            // buyer_doc_type1 of each buyer row, and or_code3 fills the or_code3 column of each
            // kharedi row.
            int password = 0;
            int or_code3 = 0;
            // Only the first row of dtboja is read. An empty table throws here, outside the try
            // block, so lblMessage is left unchanged.
            DataRow drow = dtboja.Rows[0];
            ccode = Convert.ToString(drow[1]);
            // Column 2 must convert to Int32, or this throws before any insert.
            taluka_code = Convert.ToInt32(drow[2]);
            DataBaseHandler dbhandlercode = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");

            // The new number is the village's highest mut_no plus one; for example, 120 gives 121.
            // It is fetched outside the try block, so a failure here is not caught by the handlers
            // below.
            String sqlQuerycode = "select max(mut_no)+1 from " + SchemaName + ".m_village_census where ccode=@para_ccode";
            DbCommand objDBCommandcode1 = dbhandlercode.SetCommandText(sqlQuerycode, CommandType.Text);
            dbhandlercode.SetInParameter(objDBCommandcode1, "@para_ccode", DbType.String, ccode);
            int mut_no = dbhandlercode.ExecuteScalar(objDBCommandcode1);
            string talathi_id = objclscommonfunc.funReturnSingleValue(DataBaseName, SchemaName + ".m_officermast", "username", "ccode='" + ccode.Replace("'", "''") + "' and user_type='1'", "");
            try
            {
                password = 57;//tippani
                or_code3 = 66;//tippani2
                // mutation_type becomes the remark text of every verify_mut_kharedi row.
                mutation_type = "Itar-M";

                // These counts take ExecuteNonQuery row counts. Each loop overwrites its count on
                // every parcel, so only the last parcel's result remains, and this method never
                // tests any of them.
                int or_code3_count = 0;
                int verify_mut_kharedi_count = 0;
                int verify_mut_kharedi_seller_count = 0;
                int verify_mut_kharedi_buyer_count = 0;
                string table_nameORDetails = "verify_mutregister";
                String str_column_name = "";
                String str_column_value = "";
                // Values pair with these names by position, so both lists must change together.
                // ref_no1 and ref_no2 are always empty text. The four dates come from columns 8 to
                // 11 in month-day-year form, mut_status_code is always 1, and talathi_id takes the
                // row's user_name.
                str_column_name = "ccode ,mut_no ,mut_type,mut_name,amount,ref_no1,ref_no2,ref_date1,ref_date2,mut_date,mut_info_date,mut_status_code,talathi_id";
                // mut_no, column 3 and column 5, the last as a decimal, go in unquoted. A value
                // that does not convert throws into the catch blocks.
                str_column_value = "'" + Convert.ToString(drow[1]) + "'," + Convert.ToInt32(mut_no) + "," + Convert.ToInt32(drow[3])
                    + ",'" + funSqlText(drow[4]) + "'," + Convert.ToDecimal(drow[5]) + ",'" + Convert.ToString("")
                    + "','" + Convert.ToString("");
                str_column_value = str_column_value + "','" + func.ConvertDateToMMddyyyyFormat(Convert.ToString(drow[8])) + "','" + func.ConvertDateToMMddyyyyFormat(Convert.ToString(drow[9]))
                    + "','" + func.ConvertDateToMMddyyyyFormat(Convert.ToString(drow[10])) + "','" + func.ConvertDateToMMddyyyyFormat(Convert.ToString(drow[11]))
                    + "',1,'" + funSqlText(drow["user_name"]) + "'";
                DataBaseHandler dbhandlerORDetails = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");

                // This procedure gets only the schema, table, column list and value list. Unlike
                // the calls in the boja method below, it gets no login id or app name.
                DbCommand objDBCommandORDetails = dbhandlerORDetails.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                dbhandlerORDetails.SetInParameter(objDBCommandORDetails, "@para_schema_name", DbType.String, SchemaName);
                dbhandlerORDetails.SetInParameter(objDBCommandORDetails, "@para_table_name", DbType.String, table_nameORDetails);
                dbhandlerORDetails.SetInParameter(objDBCommandORDetails, "@para_column_name", DbType.String, str_column_name);
                dbhandlerORDetails.SetInParameter(objDBCommandORDetails, "@para_column_value", DbType.String, str_column_value);
                // or_code3_count holds the register row count, but nothing reads it afterwards.
                or_code3_count = dbhandlerORDetails.ExecuteNonQuery(objDBCommandORDetails);

                // Columns 0 to 8 of each parcel row fill pin through pin8 in that order. With no
                // parcel rows, none of the four per-parcel loops runs and only the register row is
                // written.
                foreach (DataRow dr in dtpintable.Rows)
                {
                    str_column_name = "ccode ,mut_no,or_code3,remark,pin,pin1,pin2,pin3,pin4 ,pin5 ,pin6 ,pin7 ,pin8";
                    // Every parcel gets or_code3 66 and the same remark text.
                    str_column_value = "'" + Convert.ToString(drow[1]) + "'," + Convert.ToInt32(mut_no) + "," + Convert.ToInt32(or_code3) + ",'" + Convert.ToString(mutation_type)
                        + "','" + funSqlText(dr[0])
                        + "','" + funSqlText(dr[1]) + "','" + funSqlText(dr[2])
                        + "','" + funSqlText(dr[3]) + "','" + funSqlText(dr[4])
                        + "','" + funSqlText(dr[5]) + "','" + funSqlText(dr[6]) + "','" + funSqlText(dr[7])
                        + "','" + funSqlText(dr[8]) + "'";

                    DbCommand objDBCommandORDetails1 = dbhandlerORDetails.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_schema_name", DbType.String, SchemaName);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_table_name", DbType.String, "verify_mut_kharedi");
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_column_name", DbType.String, str_column_name);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_column_value", DbType.String, str_column_value);
                    verify_mut_kharedi_count = dbhandlerORDetails.ExecuteNonQuery(objDBCommandORDetails1);
                }

                foreach (DataRow dr in dtpintable.Rows)
                {
                    str_column_name = "ccode ,mut_no ,seller_khata_no,fname,mname,lname,topan_name,tenure_code,tenure_sub_code,pin,pin1,pin2,pin3,pin4 ,pin5,pin6 ,pin7 ,pin8";
                    // Seller details come from the header row, not the parcel, so every parcel
                    // gets the same seller. Columns 15 to 19 fill seller_khata_no, fname, mname,
                    // lname and topan_name. Columns 20 and 21 go in unquoted as tenure_code and
                    // tenure_sub_code, so they must convert to Int32.
                    str_column_value = "'" + Convert.ToString(drow[1]) + "'," + Convert.ToInt32(mut_no)
                        + ",'" + funSqlText(drow[15]) + "','" + funSqlText(drow[16])
                        + "','" + funSqlText(drow[17]) + "','" + funSqlText(drow[18])
                        + "','" + funSqlText(drow[19]) + "'," + Convert.ToInt32(drow[20])
                        + "," + Convert.ToInt32(drow[21])
                        + ",'" + funSqlText(dr[0])
                        + "','" + funSqlText(dr[1]) + "','" + funSqlText(dr[2])
                        + "','" + funSqlText(dr[3]) + "','" + funSqlText(dr[4])
                        + "','" + funSqlText(dr[5]) + "','" + funSqlText(dr[6]) + "','" + funSqlText(dr[7])
                        + "','" + funSqlText(dr[8]) + "'";

                    DbCommand objDBCommandORDetails1 = dbhandlerORDetails.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_schema_name", DbType.String, SchemaName);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_table_name", DbType.String, "verify_mut_kharedi_seller");
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_column_name", DbType.String, str_column_name);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_column_value", DbType.String, str_column_value);
                    verify_mut_kharedi_seller_count = dbhandlerORDetails.ExecuteNonQuery(objDBCommandORDetails1);
                }

                foreach (DataRow dr in dtpintable.Rows)
                {
                    str_column_name = "ccode ,mut_no ,fname,address,usrno,khata_no,buyer_doc_type1,buyer_name,tenure_code,tenure_sub_code,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
                    // Buyer fname, address and usrno come from columns 12 to 14, and khata_no
                    // reuses column 15, the same value used for seller_khata_no. buyer_doc_type1
                    // gets password, 57. buyer_name is a fixed Marathi sentence built from
                    // ref_date1, fnameB, buyer_name and the amount in column 5. The date and the
                    // amount are inserted as plain text, not in month-day-year form.
                    str_column_value = "'" + Convert.ToString(drow[1]) + "'," + Convert.ToInt32(mut_no)
                        + ",'" + funSqlText(drow[12]) + "','" + funSqlText(drow[13])
                        + "','" + funSqlText(drow[14]) + "','" + funSqlText(drow[15])
                        + "'," + Convert.ToInt32(password)
                        + ",'दिनांक " + Convert.ToString(drow["ref_date1"])
                        + " रोजी " + funSqlText(drow["fnameB"])
                        + " चा " + funSqlText(drow["buyer_name"])
                        + " यांच्या नावे   र.रु." + Convert.ToString(drow[5])
                        + "/- कर्ज.' ," + Convert.ToInt32(drow[20])
                        + "," + Convert.ToInt32(drow[21])
                        + ",'" + funSqlText(dr[0])
                        + "','" + funSqlText(dr[1]) + "','" + funSqlText(dr[2])
                        + "','" + funSqlText(dr[3]) + "','" + funSqlText(dr[4])
                        + "','" + funSqlText(dr[5]) + "','" + funSqlText(dr[6]) + "','" + funSqlText(dr[7])
                        + "','" + funSqlText(dr[8]) + "'";

                    DbCommand objDBCommandORDetails1 = dbhandlerORDetails.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_schema_name", DbType.String, SchemaName);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_table_name", DbType.String, "verify_mut_kharedi_buyer");
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_column_name", DbType.String, str_column_name);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_column_value", DbType.String, str_column_value);
                    verify_mut_kharedi_buyer_count = dbhandlerORDetails.ExecuteNonQuery(objDBCommandORDetails1);
                }

                foreach (DataRow dr in dtpintable.Rows)
                {
                    str_column_name = "ccode ,mut_no ,deal_text,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
                    // deal_text takes the header's information column. verify_mut_deal rows get no
                    // old, new or original deal text.
                    str_column_value = "'" + Convert.ToString(drow["ccode"]) + "'," + Convert.ToInt32(mut_no)
                        + ",'" + funSqlText(drow["information"])
                        + "','" + funSqlText(dr[0])
                        + "','" + funSqlText(dr[1]) + "','" + funSqlText(dr[2])
                        + "','" + funSqlText(dr[3]) + "','" + funSqlText(dr[4])
                        + "','" + funSqlText(dr[5]) + "','" + funSqlText(dr[6]) + "','" + funSqlText(dr[7])
                        + "','" + funSqlText(dr[8]) + "'";

                    DbCommand objDBCommandORDetails1 = dbhandlerORDetails.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_schema_name", DbType.String, SchemaName);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_table_name", DbType.String, "verify_mut_deal");
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_column_name", DbType.String, str_column_name);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_column_value", DbType.String, str_column_value);
                    // The deal row count is stored in the buyer count, replacing the value from
                    // the buyer loop.
                    verify_mut_kharedi_buyer_count = dbhandlerORDetails.ExecuteNonQuery(objDBCommandORDetails1);
                }

            }
            catch (NpgsqlException ex)
            {
                // The exception message is appended to the label and the exception is rethrown.
                // Rows already written to the verify_ tables are left in place.
                lblMessage.Text = "समस्या :" + ex.Message;
                throw ex;
            }
            catch (Exception ex)
            {
                // Any other exception gets the same message and rethrow.
                lblMessage.Text = "समस्या :" + ex.Message;
                throw ex;
            }
        }
        /// <summary>
        /// Saves the mutation into mutregister, mut_kharedi, mut_kharedi_seller, mut_kharedi_buyer,
        /// mut_deal and tblrordetails. Each call passes the village officer's username and the app
        /// name eMutation. On success the new number is shown. On a zero count or a caught
        /// exception, funcRollBackEntry undoes the entry by village code and mutation number.
        /// </summary>
        public void funInsertUpdateDataInputEntry_boja(String DataBaseName, String SchemaName, DataTable dtpintable, ref DataTable dtboja, ref Label lblMessage)
        {
            String mutation_type = "";
            String ccode = "";
            int taluka_code = 0;
            int password = 0;
            int or_code3 = 0;
            // As in the verify method, only the first row is read, and an empty table throws
            // before the try block.
            DataRow drow = dtboja.Rows[0];
            ccode = Convert.ToString(drow[1]);
            taluka_code = Convert.ToInt32(drow[2]);
            // login_id is the username of the m_officermast row with user_type 1 for this village,
            // and every procedure call below passes it. Single quotes in ccode are doubled so they
            // fit inside the quoted condition.
            string login_id = objclscommonfunc.funReturnSingleValue(DataBaseName, SchemaName + ".m_officermast", "username", "ccode='" + ccode.Replace("'", "''") + "' and user_type='1'", "");
            DataBaseHandler dbhandlercode = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");

            String sqlQuerycode = "select max(mut_no)+1 from " + SchemaName + ".m_village_census where ccode=@para_ccode";
            DbCommand objDBCommandcode1 = dbhandlercode.SetCommandText(sqlQuerycode, CommandType.Text);
            dbhandlercode.SetInParameter(objDBCommandcode1, "@para_ccode", DbType.String, ccode);
            // This number is fetched before the try block, so the catch handlers always roll back
            // with it. An exception here or in the officer lookup above leaves the method with no
            // rollback and no message.
            int mut_no = dbhandlercode.ExecuteScalar(objDBCommandcode1);

            try
            {
                password = 57;//tippani
                or_code3 = 66;//tippani2
                mutation_type = "Itar-M";

                int or_code3_count = 0;
                int verify_mut_kharedi_count = 0;
                int verify_mut_kharedi_seller_count = 0;
                int verify_mut_kharedi_buyer_count = 0;
                string table_nameORDetails = "mutregister";
                String str_column_name = "";
                String str_column_value = "";
                // The layout matches verify_mutregister in the verify method, plus a trailing
                // table_name column that always gets 'Talathi'.
                str_column_name = "ccode ,mut_no ,mut_type,mut_name,amount,ref_no1,ref_no2,ref_date1,ref_date2,mut_date,mut_info_date,mut_status_code,talathi_id,table_name";
                str_column_value = "'" + Convert.ToString(drow[1]) + "'," + Convert.ToInt32(mut_no) + "," + Convert.ToInt32(drow[3])
                    + ",'" + funSqlText(drow[4]) + "'," + Convert.ToDecimal(drow[5]) + ",'" + Convert.ToString("")
                    + "','" + Convert.ToString("");
                str_column_value = str_column_value + "','" + func.ConvertDateToMMddyyyyFormat(Convert.ToString(drow[8])) + "','" + func.ConvertDateToMMddyyyyFormat(Convert.ToString(drow[9]))
                    + "','" + func.ConvertDateToMMddyyyyFormat(Convert.ToString(drow[10])) + "','" + func.ConvertDateToMMddyyyyFormat(Convert.ToString(drow[11]))
                    + "',1,'" + funSqlText(drow["user_name"]) + "','Talathi'";
                DataBaseHandler dbhandlerORDetails = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");

                DbCommand objDBCommandORDetails = dbhandlerORDetails.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                dbhandlerORDetails.SetInParameter(objDBCommandORDetails, "@para_schema_name", DbType.String, SchemaName);
                dbhandlerORDetails.SetInParameter(objDBCommandORDetails, "@para_table_name", DbType.String, table_nameORDetails);
                dbhandlerORDetails.SetInParameter(objDBCommandORDetails, "@para_column_name", DbType.String, str_column_name);
                dbhandlerORDetails.SetInParameter(objDBCommandORDetails, "@para_column_value", DbType.String, str_column_value);
                dbhandlerORDetails.SetInParameter(objDBCommandORDetails, "@para_login_id", DbType.String, login_id);
                dbhandlerORDetails.SetInParameter(objDBCommandORDetails, "@para_app_name", DbType.String, "eMutation");
                // A zero here means the register row was not saved, and the check below then rolls
                // the entry back.
                or_code3_count = dbhandlerORDetails.ExecuteNonQuery(objDBCommandORDetails);
                // This loop and the seller and buyer loops overwrite their count on every parcel.
                // The check therefore sees only the last parcel's result, unlike the kami method,
                // which keeps zero once any parcel fails.
                foreach (DataRow dr in dtpintable.Rows)
                {
                    str_column_name = "ccode ,mut_no,or_code3,remark,pin,pin1,pin2,pin3,pin4 ,pin5 ,pin6 ,pin7 ,pin8";
                    str_column_value = "'" + Convert.ToString(drow[1]) + "'," + Convert.ToInt32(mut_no) + "," + Convert.ToInt32(or_code3) + ",'" + Convert.ToString(mutation_type)
                        + "','" + funSqlText(dr[0])
                        + "','" + funSqlText(dr[1]) + "','" + funSqlText(dr[2])
                        + "','" + funSqlText(dr[3]) + "','" + funSqlText(dr[4])
                        + "','" + funSqlText(dr[5]) + "','" + funSqlText(dr[6]) + "','" + funSqlText(dr[7])
                        + "','" + funSqlText(dr[8]) + "'";

                    DbCommand objDBCommandORDetails1 = dbhandlerORDetails.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_schema_name", DbType.String, SchemaName);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_table_name", DbType.String, "mut_kharedi");
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_column_name", DbType.String, str_column_name);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_column_value", DbType.String, str_column_value);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_login_id", DbType.String, login_id);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_app_name", DbType.String, "eMutation");
                    verify_mut_kharedi_count = dbhandlerORDetails.ExecuteNonQuery(objDBCommandORDetails1);
                }

                foreach (DataRow dr in dtpintable.Rows)
                {
                    // Same seller layout as the verify method: columns 15 to 21 of the header row,
                    // repeated for every parcel.
                    str_column_name = "ccode ,mut_no ,seller_khata_no,fname,mname,lname,topan_name,tenure_code,tenure_sub_code,pin,pin1,pin2,pin3,pin4 ,pin5,pin6 ,pin7 ,pin8";
                    str_column_value = "'" + Convert.ToString(drow[1]) + "'," + Convert.ToInt32(mut_no)
                        + ",'" + funSqlText(drow[15]) + "','" + funSqlText(drow[16])
                        + "','" + funSqlText(drow[17]) + "','" + funSqlText(drow[18])
                        + "','" + funSqlText(drow[19]) + "'," + Convert.ToInt32(drow[20])
                        + "," + Convert.ToInt32(drow[21])
                        + ",'" + funSqlText(dr[0])
                        + "','" + funSqlText(dr[1]) + "','" + funSqlText(dr[2])
                        + "','" + funSqlText(dr[3]) + "','" + funSqlText(dr[4])
                        + "','" + funSqlText(dr[5]) + "','" + funSqlText(dr[6]) + "','" + funSqlText(dr[7])
                        + "','" + funSqlText(dr[8]) + "'";

                    DbCommand objDBCommandORDetails1 = dbhandlerORDetails.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_schema_name", DbType.String, SchemaName);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_table_name", DbType.String, "mut_kharedi_seller");
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_column_name", DbType.String, str_column_name);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_column_value", DbType.String, str_column_value);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_login_id", DbType.String, login_id);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_app_name", DbType.String, "eMutation");
                    verify_mut_kharedi_seller_count = dbhandlerORDetails.ExecuteNonQuery(objDBCommandORDetails1);
                }

                foreach (DataRow dr in dtpintable.Rows)
                {
                    str_column_name = "ccode ,mut_no ,fname,address,usrno,khata_no,buyer_doc_type1,buyer_name,tenure_code,tenure_sub_code,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
                    // Same buyer layout and composed buyer_name text as the verify method, with
                    // buyer_doc_type1 set to 57.
                    str_column_value = "'" + Convert.ToString(drow[1]) + "'," + Convert.ToInt32(mut_no)
                        + ",'" + funSqlText(drow[12]) + "','" + funSqlText(drow[13])
                        + "','" + funSqlText(drow[14]) + "','" + funSqlText(drow[15])
                        + "'," + Convert.ToInt32(password)
                        + ", 'दिनांक " + Convert.ToString(drow["ref_date1"])
                        + " रोजी " + funSqlText(drow["fnameB"])
                        + " चा " + funSqlText(drow["buyer_name"])
                        + " यांच्या नावे   र.रु." + Convert.ToString(drow[5])
                        + "/- कर्ज.' ," + Convert.ToInt32(drow[20])
                        + "," + Convert.ToInt32(drow[21])
                        + ",'" + funSqlText(dr[0])
                        + "','" + funSqlText(dr[1]) + "','" + funSqlText(dr[2])
                        + "','" + funSqlText(dr[3]) + "','" + funSqlText(dr[4])
                        + "','" + funSqlText(dr[5]) + "','" + funSqlText(dr[6]) + "','" + funSqlText(dr[7])
                        + "','" + funSqlText(dr[8]) + "'";

                    DbCommand objDBCommandORDetails1 = dbhandlerORDetails.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_schema_name", DbType.String, SchemaName);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_table_name", DbType.String, "mut_kharedi_buyer");
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_column_name", DbType.String, str_column_name);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_column_value", DbType.String, str_column_value);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_login_id", DbType.String, login_id);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_app_name", DbType.String, "eMutation");
                    verify_mut_kharedi_buyer_count = dbhandlerORDetails.ExecuteNonQuery(objDBCommandORDetails1);
                }

                foreach (DataRow dr in dtpintable.Rows)
                {
                    // Besides deal_text, mut_deal here also gets information_old, information_new
                    // and information_original. No earlier mut_deal row is deleted before this
                    // insert.
                    str_column_name = "ccode ,mut_no ,deal_text,deal_text_old,deal_text_new,deal_text_original,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
                    str_column_value = "'" + Convert.ToString(drow["ccode"]) + "'," + Convert.ToInt32(mut_no)
                        + ",'" + funSqlText(drow["information"])
                        + "','" + funSqlText(drow["information_old"])
                        + "','" + funSqlText(drow["information_new"])
                        + "','" + funSqlText(drow["information_original"])
                        + "','" + funSqlText(dr[0])
                        + "','" + funSqlText(dr[1]) + "','" + funSqlText(dr[2])
                        + "','" + funSqlText(dr[3]) + "','" + funSqlText(dr[4])
                        + "','" + funSqlText(dr[5]) + "','" + funSqlText(dr[6]) + "','" + funSqlText(dr[7])
                        + "','" + funSqlText(dr[8]) + "'";

                    DbCommand objDBCommandORDetails1 = dbhandlerORDetails.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_schema_name", DbType.String, SchemaName);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_table_name", DbType.String, "mut_deal");
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_column_name", DbType.String, str_column_name);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_column_value", DbType.String, str_column_value);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_login_id", DbType.String, login_id);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_app_name", DbType.String, "eMutation");
                    // The deal row count replaces the buyer count, so the check below tests the
                    // last mut_deal insert instead of the last buyer insert.
                    verify_mut_kharedi_buyer_count = dbhandlerORDetails.ExecuteNonQuery(objDBCommandORDetails1);
                }
                // Each parcel gets a tblrordetails row with pending_mut_flag 'T' under the new
                // number.
                foreach (DataRow dr in dtpintable.Rows)
                {
                    //tblrordetails insertion process
                    str_column_name = "ccode ,mutationno,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,pending_mut_flag";
                    str_column_value = "'" + Convert.ToString(drow["ccode"]) + "'," + Convert.ToInt32(mut_no)
                        + ",'" + funSqlText(dr[0])
                        + "','" + funSqlText(dr[1]) + "','" + funSqlText(dr[2])
                        + "','" + funSqlText(dr[3]) + "','" + funSqlText(dr[4])
                        + "','" + funSqlText(dr[5]) + "','" + funSqlText(dr[6]) + "','" + funSqlText(dr[7])
                        + "','" + funSqlText(dr[8])
                        + "','T'";

                    DbCommand objDBCommandORDetails1 = dbhandlerORDetails.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_schema_name", DbType.String, SchemaName);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_table_name", DbType.String, "tblrordetails");
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_column_name", DbType.String, str_column_name);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_column_value", DbType.String, str_column_value);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_login_id", DbType.String, login_id);
                    dbhandlerORDetails.SetInParameter(objDBCommandORDetails1, "@para_app_name", DbType.String, "eMutation");
                    // This row count is discarded, so a failed flag does not trigger a rollback.
                    dbhandlerORDetails.ExecuteNonQuery(objDBCommandORDetails1);

                }

                // A zero means the register insert, the last kharedi insert, the last seller
                // insert or the last mut_deal insert saved nothing, and the whole entry is then
                // rolled back. With no parcel rows the three loop counts stay 0, so an entry
                // without parcels is always rolled back.
                if (or_code3_count == 0 || verify_mut_kharedi_count == 0 || verify_mut_kharedi_seller_count == 0 || verify_mut_kharedi_buyer_count == 0)
                {
                    lblMessage.Text = "माहिती साठवली नाही";
                    funcRollBackEntry(DataBaseName, SchemaName, ccode, mut_no);
                    return;
                }
                else
                {
                    // The user sees the new number, for example 121, only when every checked count
                    // is non-zero.
                    lblMessage.Text = "माहिती साठवली फ़्रेरफ़ार क्रमांक . " + mut_no;
                    return;
                }


            }
            catch (NpgsqlException ex1)
            {
                // This text is replaced once the rollback returns. If funcRollBackEntry itself
                // throws, that exception leaves the method instead, and the label keeps this text.
                lblMessage.Text = "समस्या :";
                funcRollBackEntry(DataBaseName, SchemaName, ccode, mut_no);
                lblMessage.Text = "माहिती साठवली नाही";
                // The exception is rethrown after the rollback, so the caller still has to handle
                // it.
                throw ex1;
            }
            catch (Exception ex)
            {
                // Any other exception gets the same rollback, message and rethrow as a database
                // error.
                lblMessage.Text = "समस्या :";
                funcRollBackEntry(DataBaseName, SchemaName, ccode, mut_no);
                lblMessage.Text = "माहिती साठवली नाही";
                throw ex;
            }
        }
    }
}
