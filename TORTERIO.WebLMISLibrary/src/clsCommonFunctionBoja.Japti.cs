/* To  Verifier    */

using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Security;
using System.Web.Configuration;
using System.Security.Cryptography;
using Npgsql;
using TORTERIO.WebLMISLibrary;

namespace TORTERIO.WebLMISLibrary
{
   public partial class clsCommonFunctionBoja
    {
        //Doubles single quotes so a value stays inside its quoted literal
        private static string funEscapeLiteral(object value)
        {
            // Convert.ToString turns null and DBNull into an empty string, so a missing cell
            // becomes '' instead of throwing. A value such as O'Neil comes back as O''Neil, which
            // keeps the quote from ending the literal. Only single quotes are changed, and callers
            // still add the surrounding quotes themselves.
            return Convert.ToString(value).Replace("'", "''");
        }

        #region To_Verifier
        //Function for genrating mutation number and inserting the mutation entries
        public void funInsertUpdateDataInputEntry_Japti(string DataBaseName, string SchemaName, DataTable dtpintable, ref DataTable dtboja, ref Label lblMessage)
        {
            // These locals carry values shared by every insert below. The village code and
            // mutation number go into each row, and the fixed codes and the area label are
            // assigned just inside the try block.
            string strMutLogicalArea = "";
            string strvilCode = "";
            int iNetArea = 0;
            int strMutOrCode = 0, strMutRegOrCode = 0;
            // dtboja must hold at least one row, and only the first row is read. Column 1 is the
            // village code, column 2 the net area, and column 3 the mutation
            // type.
            DataRow dr = dtboja.Rows[0];
            strvilCode = Convert.ToString(dr[1]);
            iNetArea = Convert.ToInt32(dr[2]);
            string strQuery = "";
            // This handler is used only for the number lookup. The inserts below open their own
            // handler on the same connection name.
            DataBaseHandler dbboja = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
            // The next mutation number is one above the highest mut_no in the village census rows
            // for this village code. For example, a current maximum of 41 gives 42, and that
            // number is stamped on every row written below.
            strQuery = "select max(mut_no)+1 from " + SchemaName + ".m_village_census where ccode=@para_ccode";
            DbCommand dbCmdboja = dbboja.SetCommandText(strQuery, CommandType.Text);

            dbboja.SetInParameter(dbCmdboja, "@para_ccode", DbType.String, strvilCode);

            // If no census row carries this village code, max() yields NULL rather than a number.
            // The village therefore needs at least one census row for this conversion to give a
            // mutation number.
            int strMutNo = Convert.ToInt32(dbboja.ExecuteScalar(dbCmdboja));
            // The login id is the username from the officer master row for this village whose
            // user_type is '1'. The village code is escaped because this condition is passed as
            // plain text, not as a parameter.
            string strloginID = objclscommonfunc.funReturnSingleValue(DataBaseName, SchemaName + ".m_officermast", "username", "ccode='" + funEscapeLiteral(strvilCode) + "' and user_type='1'", "");
            // Reading dtboja, the number lookup and the login lookup all happen before this block.
            // An empty dtboja or a failed lookup therefore reaches the caller without any
            // funcRollBackEntry call.
            try
            {

                // These values are fixed for this kind of entry. 57 goes into buyer_doc_type1 of
                // each buyer row, 66 into or_code3 of each kharedi row, and the label into the
                // kharedi remark column. The label is written without escaping, which works only
                // while it holds no single quote.
                strMutOrCode = 57; strMutRegOrCode = 66; strMutLogicalArea = "Itar-M";
                // Each counter keeps only the affected-row count of the last insert in its group,
                // and all of them feed the test after the loops. cnt4 is assigned by both the
                // buyer loop and the deal loop, so its final value comes from the last deal row.
                int cnt1 = 0;//register
                int cnt2 = 0;//kharedi
                int cnt3 = 0;//seller
                int cnt4 = 0;//buyer
                //insert into maintable
                string strMutTableName = @"mutregister";
                string strMutAllCond = "";
                // The stored procedure receives the column list and the value string as two
                // separate texts, so both must have the same number of items in the same order.
                // Here ref_no1 and ref_no2 get empty literals, and mut_status_code gets the bare
                // number 1.
                string strMutCondin = @"ccode ,mut_no ,mut_type,mut_name,ref_no1,ref_no2,ref_date1,ref_date2,mut_date,mut_info_date,mut_status_code,talathi_id";

                // Text values are escaped and quoted, while the mutation number and the type from
                // column 3 are appended bare, so column 3 must convert to an integer. Columns 8 to
                // 11 fill ref_date1, ref_date2, mut_date and mut_info_date, each passed through
                // ConvertDateToMMddyyyyFormat. talathi_id is read from the user_name column by
                // name.
                strMutAllCond = "'" + funEscapeLiteral(strvilCode) + "'," + strMutNo + "," + Convert.ToInt32(dr[3]) + ",'" + funEscapeLiteral(dr[4]) + "','" + "" + "','" + "" + "','"
                               + funEscapeLiteral(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr[8]))) + "','" + funEscapeLiteral(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr[9]))) + "','" + funEscapeLiteral(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr[10]))) + "','" + funEscapeLiteral(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr[11]))) + "',1,'" + funEscapeLiteral(dr["user_name"]) + "'";
                //************************insert maintable**********************************

                DataBaseHandler mutationDB;
                DbCommand dbCommand;
                // A second handler on the same connection name carries all the inserts. Each
                // insert is one call to the same stored procedure, given the target table, column
                // list, value string, login id and application name.
                mutationDB = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
                // The register row is written first as the mutation header. The per-pin rows that
                // follow repeat the same village code and mutation number.
                dbCommand = mutationDB.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                mutationDB.SetInParameter(dbCommand, "@para_schema_name", DbType.String, SchemaName);
                mutationDB.SetInParameter(dbCommand, "@para_table_name", DbType.String, strMutTableName);
                mutationDB.SetInParameter(dbCommand, "@para_column_name", DbType.String, strMutCondin);
                mutationDB.SetInParameter(dbCommand, "@para_column_value", DbType.String, strMutAllCond);
                mutationDB.SetInParameter(dbCommand, "@para_login_id", DbType.String, strloginID);
                // cnt1 takes the register insert's count. A zero fails the test at the end, but
                // every loop below still runs before that test.
                mutationDB.SetInParameter(dbCommand, "@para_app_name", DbType.String,"eMutation");
                //mutation Table Upadate
                cnt1 = mutationDB.ExecuteNonQuery(dbCommand);
                //For kharedi table
                #region forTablePin
                foreach (DataRow drpintable in dtpintable.Rows)
                {


                    // Each row of dtpintable produces one kharedi row. In every per-pin table,
                    // that row's columns 0 to 8 fill pin and pin1 to pin8, so dtpintable needs at
                    // least nine columns.
                    strMutTableName = @"mut_kharedi";

                    strMutCondin = @"ccode ,mut_no,or_code3,remark,pin,pin1,pin2,pin3,pin4 ,pin5 ,pin6 ,pin7 ,pin8";

                    // The values are, in order: village code, mutation number, the fixed 66 as
                    // or_code3, the fixed label as remark, then the nine pin parts. If dtpintable
                    // is empty, no loop runs, cnt2 to cnt4 stay 0, and the entry is rolled back.
                    strMutAllCond = "'" + funEscapeLiteral(strvilCode) + "'," + strMutNo + "," + strMutRegOrCode + ",'" + strMutLogicalArea + "','" + funEscapeLiteral(drpintable[0]) + "','" + funEscapeLiteral(drpintable[1]) + "','" + funEscapeLiteral(drpintable[2])
                                   + "','" + funEscapeLiteral(drpintable[3]) + "','" + funEscapeLiteral(drpintable[4]) + "','" + funEscapeLiteral(drpintable[5]) + "','" + funEscapeLiteral(drpintable[6]) + "','" + funEscapeLiteral(drpintable[7]) + "','" + funEscapeLiteral(drpintable[8]) + "'";


                    // SetCommandText is called again for every row and its result replaces
                    // dbCommand, so each row's insert carries its own full set of parameters.
                    dbCommand = mutationDB.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                    mutationDB.SetInParameter(dbCommand, "@para_schema_name", DbType.String, SchemaName);
                    mutationDB.SetInParameter(dbCommand, "@para_table_name", DbType.String, strMutTableName);
                    mutationDB.SetInParameter(dbCommand, "@para_column_name", DbType.String, strMutCondin);
                    mutationDB.SetInParameter(dbCommand, "@para_column_value", DbType.String, strMutAllCond);
                    mutationDB.SetInParameter(dbCommand, "@para_login_id", DbType.String, strloginID);
                    mutationDB.SetInParameter(dbCommand, "@para_app_name", DbType.String, "eMutation");
                    //mutation Transaction table Upadate
                    cnt2 = mutationDB.ExecuteNonQuery(dbCommand);

                    
                }
                // Seller rows repeat the same seller details from the first dtboja row for every
                // pin. Column 15 supplies seller_khata_no here and also khata_no in the buyer
                // rows, so seller and buyer share one khata value.
                foreach (DataRow drpintable in dtpintable.Rows)
                {
                    strMutTableName = @"mut_kharedi_seller";

                    strMutCondin = @"ccode ,mut_no ,seller_khata_no,fname,mname,lname,topan_name,tenure_code,pin,pin1,pin2,pin3,pin4 ,pin5,pin6 ,pin7 ,pin8";

                    // Columns 16 to 19 fill fname, mname, lname and topan_name, and column 20,
                    // converted to an integer, fills tenure_code. A non-numeric column 20 throws,
                    // which reaches the general handler and triggers the rollback.
                    strMutAllCond = "'" + funEscapeLiteral(strvilCode) + "'," + strMutNo + ",'" + funEscapeLiteral(dr[15])
                                  + "','" + funEscapeLiteral(dr[16]) + "','" + funEscapeLiteral(dr[17]) + "','"
                                  + funEscapeLiteral(dr[18]) + "','" + funEscapeLiteral(dr[19]) + "'," + Convert.ToInt32(dr[20]) +
                                  ",'" + funEscapeLiteral(drpintable[0]) + "','" + funEscapeLiteral(drpintable[1]) + "','" + funEscapeLiteral(drpintable[2])
                                   + "','" + funEscapeLiteral(drpintable[3]) + "','" + funEscapeLiteral(drpintable[4]) + "','" + funEscapeLiteral(drpintable[5]) + "','" + funEscapeLiteral(drpintable[6]) + "','" + funEscapeLiteral(drpintable[7]) + "','" + funEscapeLiteral(drpintable[8]) + "'";


                    dbCommand = mutationDB.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                    mutationDB.SetInParameter(dbCommand, "@para_schema_name", DbType.String, SchemaName);
                    mutationDB.SetInParameter(dbCommand, "@para_table_name", DbType.String, strMutTableName);
                    mutationDB.SetInParameter(dbCommand, "@para_column_name", DbType.String, strMutCondin);
                    mutationDB.SetInParameter(dbCommand, "@para_column_value", DbType.String, strMutAllCond);
                    mutationDB.SetInParameter(dbCommand, "@para_login_id", DbType.String, strloginID);
                    mutationDB.SetInParameter(dbCommand, "@para_app_name", DbType.String, "eMutation");
                    //mutation Transaction table Upadate
                    cnt3 = mutationDB.ExecuteNonQuery(dbCommand);
                }
                #endregion        //***************END   Tables for mutation***************
                // Buyer rows also come from the first dtboja row. Columns 12, 13 and 14 become
                // fname, address and usrno, and columns 20 and 21 become tenure_code and
                // tenure_sub_code.
                foreach (DataRow drpintable in dtpintable.Rows)
                {
                    strMutTableName = @"mut_kharedi_buyer";

                    strMutCondin = @"ccode ,mut_no ,fname,address,usrno,khata_no,buyer_doc_type1,buyer_name,tenure_code,tenure_sub_code,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";

                    // buyer_doc_type1 gets the fixed 57, and buyer_name gets a fixed text rather
                    // than a name from the input. That text holds no single quote, so it is placed
                    // in the literal as it is.
                    strMutAllCond = "'" + funEscapeLiteral(strvilCode) + "'," + strMutNo + ",'" + funEscapeLiteral(dr[12]) + "','" + funEscapeLiteral(dr[13]) + "','" + funEscapeLiteral(dr[14]) + "','" + funEscapeLiteral(dr[15])
                                  + "'," + strMutOrCode + ",'मिळकत जप्त.'," + Convert.ToInt32(dr[20]) + "," + Convert.ToInt32(dr[21]) + ",'" + funEscapeLiteral(drpintable[0]) + "','" + funEscapeLiteral(drpintable[1]) + "','" + funEscapeLiteral(drpintable[2])
                                   + "','" + funEscapeLiteral(drpintable[3]) + "','" + funEscapeLiteral(drpintable[4]) + "','" + funEscapeLiteral(drpintable[5]) + "','" + funEscapeLiteral(drpintable[6]) + "','" + funEscapeLiteral(drpintable[7]) + "','" + funEscapeLiteral(drpintable[8]) + "'";

                    dbCommand = mutationDB.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                    mutationDB.SetInParameter(dbCommand, "@para_schema_name", DbType.String, SchemaName);
                    mutationDB.SetInParameter(dbCommand, "@para_table_name", DbType.String, strMutTableName);
                    mutationDB.SetInParameter(dbCommand, "@para_column_name", DbType.String, strMutCondin);
                    mutationDB.SetInParameter(dbCommand, "@para_column_value", DbType.String, strMutAllCond);
                    mutationDB.SetInParameter(dbCommand, "@para_login_id", DbType.String, strloginID);
                    mutationDB.SetInParameter(dbCommand, "@para_app_name", DbType.String, "eMutation");
                    //mutation Transaction table Upadate
                    cnt4 = mutationDB.ExecuteNonQuery(dbCommand);
                }
                // Deal rows read the village code from the column named ccode and the deal text
                // from the information column, not from strvilCode. dtboja must therefore expose
                // these named columns as well as its numbered ones.
                foreach (DataRow drpintable in dtpintable.Rows)
                {
                    strMutTableName = @"mut_deal";

                    strMutCondin = @"ccode ,mut_no ,deal_text,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";

                    // The information text is escaped like the other text values, so quotes inside
                    // the deal description survive into the stored value.
                    strMutAllCond = "'" + funEscapeLiteral(dr["ccode"]) + "'," + strMutNo + ",'" + funEscapeLiteral(dr["information"]) + "','" + funEscapeLiteral(drpintable[0]) + "','" + funEscapeLiteral(drpintable[1]) + "','" + funEscapeLiteral(drpintable[2])
                                   + "','" + funEscapeLiteral(drpintable[3]) + "','" + funEscapeLiteral(drpintable[4]) + "','" + funEscapeLiteral(drpintable[5]) + "','" + funEscapeLiteral(drpintable[6]) + "','" + funEscapeLiteral(drpintable[7]) + "','" + funEscapeLiteral(drpintable[8]) + "'";

                    dbCommand = mutationDB.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                    mutationDB.SetInParameter(dbCommand, "@para_schema_name", DbType.String, SchemaName);
                    mutationDB.SetInParameter(dbCommand, "@para_table_name", DbType.String, strMutTableName);
                    mutationDB.SetInParameter(dbCommand, "@para_column_name", DbType.String, strMutCondin);
                    mutationDB.SetInParameter(dbCommand, "@para_column_value", DbType.String, strMutAllCond);
                    mutationDB.SetInParameter(dbCommand, "@para_login_id", DbType.String, strloginID);
                    mutationDB.SetInParameter(dbCommand, "@para_app_name", DbType.String, "eMutation");
                    //mutation Transaction table Upadate
                    cnt4 = mutationDB.ExecuteNonQuery(dbCommand);
                }
                // Each pin also gets one tblrordetails row, keyed by mutationno and with
                // pending_mut_flag set to 'T'. Its insert count is not kept, so it plays no part
                // in the success test.
                foreach (DataRow drpintable in dtpintable.Rows)
                {
                    strMutTableName = @"tblrordetails";

                    strMutCondin = @"ccode ,mutationno,numeric_pin,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,pending_mut_flag";

                    // Column 0 of the pin row is written twice, as numeric_pin and as pin, both as
                    // quoted text.
                    strMutAllCond = "'" + funEscapeLiteral(dr["ccode"]) + "'," + strMutNo + ",'" + funEscapeLiteral(drpintable[0])
                                  + "','" + funEscapeLiteral(drpintable[0]) + "','" + funEscapeLiteral(drpintable[1]) +
                                   "','" + funEscapeLiteral(drpintable[2]) + "','" + funEscapeLiteral(drpintable[3]) + "','"
                                    + funEscapeLiteral(drpintable[4]) + "','" + funEscapeLiteral(drpintable[5]) + "','" + funEscapeLiteral(drpintable[6]) + "','" + funEscapeLiteral(drpintable[7]) + "','" + funEscapeLiteral(drpintable[8]) + "','T'";


                    dbCommand = mutationDB.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                    mutationDB.SetInParameter(dbCommand, "@para_schema_name", DbType.String, SchemaName);
                    mutationDB.SetInParameter(dbCommand, "@para_table_name", DbType.String, strMutTableName);
                    mutationDB.SetInParameter(dbCommand, "@para_column_name", DbType.String, strMutCondin);
                    mutationDB.SetInParameter(dbCommand, "@para_column_value", DbType.String, strMutAllCond);
                    mutationDB.SetInParameter(dbCommand, "@para_login_id", DbType.String, strloginID);
                    mutationDB.SetInParameter(dbCommand, "@para_app_name", DbType.String, "eMutation");
                    //mutation Transaction table Upadate
                    mutationDB.ExecuteNonQuery(dbCommand);
                }
                // A zero from the register insert or from the last kharedi, seller or deal insert
                // calls funcRollBackEntry with this village code and mutation number. The method
                // then returns normally, so the caller learns of the failure only through
                // lblMessage.
                if (cnt1 == 0 || cnt2 == 0 || cnt3 == 0 || cnt4 == 0)
                {
                    lblMessage.Text = "माहिती साठवली नाही";
                    funcRollBackEntry(DataBaseName, SchemaName, strvilCode, strMutNo);
                    return;
                }
                else
                {
                    // On success the label shows the saved message followed by the new number, for
                    // example 42. This is the only place the caller is told which mutation number
                    // was assigned.
                    lblMessage.Text = "माहिती साठवली फ़्रेरफ़ार क्रमांक . " + strMutNo;
                    return;
                }
            }
            #region Catch Exceptions

            catch (NpgsqlException ex)
            {
                // A database error from any insert arrives here. funcRollBackEntry gets the number
                // already computed, the label ends with the same text as the zero-count branch,
                // and the exception is rethrown so the caller also sees it.
                lblMessage.Text = "समस्या :";
                funcRollBackEntry(DataBaseName, SchemaName, strvilCode, strMutNo);

                lblMessage.Text = "माहिती साठवली नाही";

                throw ex;
            }
            catch (Exception ex3)
            {
                // Any other failure takes the same path, such as a column that will not convert or
                // a missing named column: rollback, the zero-count text on the label, then a
                // rethrow. In each handler the first label text is replaced before the method
                // leaves.
                lblMessage.Text = "समस्या :";
                funcRollBackEntry(DataBaseName, SchemaName, strvilCode, strMutNo);

                lblMessage.Text = "माहिती साठवली नाही";
                throw ex3;
            }
            #endregion

        }
        #endregion
        #region To_Verifier
        //Function for genrating mutation number and inserting the same in the verification tables
        public void funInsertUpdateDataInputEntry_Japti_verify(string DataBaseName, string SchemaName, DataTable dtpintable, ref DataTable dtboja, ref Label lblMessage)
        {
            // This method follows the entry method step for step but writes to tables prefixed
            // verify_ and has no tblrordetails step. A column change in one method needs the
            // matching change in the other.
            string strMutLogicalArea = "";
            string strvilCode = "";
            int iNetArea = 0;
            int strMutOrCode = 0, strMutRegOrCode = 0;
            // The input layout matches the entry method: only the first dtboja row is read, with
            // column 1 as the village code and column 2 converted to an integer.
            DataRow dr = dtboja.Rows[0];
            strvilCode = Convert.ToString(dr[1]);
            iNetArea = Convert.ToInt32(dr[2]);
            string strQuery = "";
            DataBaseHandler dbboja = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
            // This number lookup is the same as in the entry method. A village whose census
            // maximum is 41 gets verify rows numbered 42.
            strQuery = "select max(mut_no)+1 from " + SchemaName + ".m_village_census where ccode=@para_ccode";
            DbCommand dbCmdboja = dbboja.SetCommandText(strQuery, CommandType.Text);

            dbboja.SetInParameter(dbCmdboja, "@para_ccode", DbType.String, strvilCode);

            // The number is taken before any verify row is written. It is the same key that
            // funcRollBackEntry receives if a step fails.
            int strMutNo = Convert.ToInt32(dbboja.ExecuteScalar(dbCmdboja));
            string strloginID = objclscommonfunc.funReturnSingleValue(DataBaseName, SchemaName + ".m_officermast", "username", "ccode='" + funEscapeLiteral(strvilCode) + "' and user_type='1'", "");
            try
            {

                // The fixed codes and label match the entry method, so verify rows built from the
                // same input carry the same values.
                strMutOrCode = 57; strMutRegOrCode = 66; strMutLogicalArea = "Itar-M";
                int cnt1 = 0;//register
                int cnt2 = 0;//kharedi
                int cnt3 = 0;//seller
                int cnt4 = 0;//buyer
                //insert into maintable
                string strMutTableName = @"verify_mutregister";
                string strMutAllCond = "";
                // The register column list is the same as for mutregister. The value string below
                // is built the same way from the first dtboja row.
                string strMutCondin = @"ccode ,mut_no ,mut_type,mut_name,ref_no1,ref_no2,ref_date1,ref_date2,mut_date,mut_info_date,mut_status_code,talathi_id";

                // This uses the same column positions as the entry method: column 3 as an integer
                // type, column 4 as the name, columns 8 to 11 as the four dates, and user_name as
                // talathi_id.
                strMutAllCond = "'" + funEscapeLiteral(strvilCode) + "'," + strMutNo + "," + Convert.ToInt32(dr[3]) + ",'" + funEscapeLiteral(dr[4]) + "','" + "" + "','" + "" + "','"
                               + funEscapeLiteral(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr[8]))) + "','" + funEscapeLiteral(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr[9]))) + "','" + funEscapeLiteral(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr[10]))) + "','" + funEscapeLiteral(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr[11]))) + "',1,'" + funEscapeLiteral(dr["user_name"]) + "'";
                //************************insert maintable**********************************

                DataBaseHandler mutationDB;
                DbCommand dbCommand;
                mutationDB = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
                // This procedure is sptblmutregister_all, without the _em suffix. It receives only
                // schema, table, column list and values; no login id or application name is
                // passed.
                dbCommand = mutationDB.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                mutationDB.SetInParameter(dbCommand, "@para_schema_name", DbType.String, SchemaName);
                mutationDB.SetInParameter(dbCommand, "@para_table_name", DbType.String, strMutTableName);
                mutationDB.SetInParameter(dbCommand, "@para_column_name", DbType.String, strMutCondin);
                mutationDB.SetInParameter(dbCommand, "@para_column_value", DbType.String, strMutAllCond);
                //mutation Table Upadate
                cnt1 = mutationDB.ExecuteNonQuery(dbCommand);
                //For kharedi table
                #region forTablePin
                foreach (DataRow drpintable in dtpintable.Rows)
                {


                    // Kharedi rows are written once per pin, as in the entry method, with the pin
                    // parts taken from dtpintable columns 0 to 8.
                    strMutTableName = @"verify_mut_kharedi";

                    strMutCondin = @"ccode ,mut_no,or_code3,remark,pin,pin1,pin2,pin3,pin4 ,pin5 ,pin6 ,pin7 ,pin8";

                    // The value order matches the column list: village code, mutation number, 66,
                    // the label, then the nine pin parts.
                    strMutAllCond = "'" + funEscapeLiteral(strvilCode) + "'," + strMutNo + "," + strMutRegOrCode + ",'" + strMutLogicalArea + "','" + funEscapeLiteral(drpintable[0]) + "','" + funEscapeLiteral(drpintable[1]) + "','" + funEscapeLiteral(drpintable[2])
                                   + "','" + funEscapeLiteral(drpintable[3]) + "','" + funEscapeLiteral(drpintable[4]) + "','" + funEscapeLiteral(drpintable[5]) + "','" + funEscapeLiteral(drpintable[6]) + "','" + funEscapeLiteral(drpintable[7]) + "','" + funEscapeLiteral(drpintable[8]) + "'";


                    // A new command is built for each row, so every row's insert gets its own four
                    // parameters.
                    dbCommand = mutationDB.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                    mutationDB.SetInParameter(dbCommand, "@para_schema_name", DbType.String, SchemaName);
                    mutationDB.SetInParameter(dbCommand, "@para_table_name", DbType.String, strMutTableName);
                    mutationDB.SetInParameter(dbCommand, "@para_column_name", DbType.String, strMutCondin);
                    mutationDB.SetInParameter(dbCommand, "@para_column_value", DbType.String, strMutAllCond);
                    //mutation Transaction table Upadate
                    cnt2 = mutationDB.ExecuteNonQuery(dbCommand);


                }
                // Seller details come from the first dtboja row and repeat unchanged for each pin.
                foreach (DataRow drpintable in dtpintable.Rows)
                {
                    strMutTableName = @"verify_mut_kharedi_seller";

                    strMutCondin = @"ccode ,mut_no ,seller_khata_no,fname,mname,lname,topan_name,tenure_code,pin,pin1,pin2,pin3,pin4 ,pin5,pin6 ,pin7 ,pin8";

                    // Column 15 becomes seller_khata_no, columns 16 to 19 the name parts, and
                    // column 20 the integer tenure_code.
                    strMutAllCond = "'" + funEscapeLiteral(strvilCode) + "'," + strMutNo + ",'" + funEscapeLiteral(dr[15])
                                  + "','" + funEscapeLiteral(dr[16]) + "','" + funEscapeLiteral(dr[17]) + "','"
                                  + funEscapeLiteral(dr[18]) + "','" + funEscapeLiteral(dr[19]) + "'," + Convert.ToInt32(dr[20]) +
                                  ",'" + funEscapeLiteral(drpintable[0]) + "','" + funEscapeLiteral(drpintable[1]) + "','" + funEscapeLiteral(drpintable[2])
                                   + "','" + funEscapeLiteral(drpintable[3]) + "','" + funEscapeLiteral(drpintable[4]) + "','" + funEscapeLiteral(drpintable[5]) + "','" + funEscapeLiteral(drpintable[6]) + "','" + funEscapeLiteral(drpintable[7]) + "','" + funEscapeLiteral(drpintable[8]) + "'";


                    dbCommand = mutationDB.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                    mutationDB.SetInParameter(dbCommand, "@para_schema_name", DbType.String, SchemaName);
                    mutationDB.SetInParameter(dbCommand, "@para_table_name", DbType.String, strMutTableName);
                    mutationDB.SetInParameter(dbCommand, "@para_column_name", DbType.String, strMutCondin);
                    mutationDB.SetInParameter(dbCommand, "@para_column_value", DbType.String, strMutAllCond);
                    //mutation Transaction table Upadate
                    cnt3 = mutationDB.ExecuteNonQuery(dbCommand);
                }
                #endregion        //***************END   Tables for mutation***************
                // cnt4 is first set here from the last buyer insert, then replaced by the deal
                // loop below.
                foreach (DataRow drpintable in dtpintable.Rows)
                {
                    strMutTableName = @"verify_mut_kharedi_buyer";

                    strMutCondin = @"ccode ,mut_no ,fname,address,usrno,khata_no,buyer_doc_type1,buyer_name,tenure_code,tenure_sub_code,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";

                    // As in the entry method, the buyer row takes columns 12 to 15, 20 and 21 from
                    // dtboja, plus the fixed 57 and the fixed buyer_name text.
                    strMutAllCond = "'" + funEscapeLiteral(strvilCode) + "'," + strMutNo + ",'" + funEscapeLiteral(dr[12]) + "','" + funEscapeLiteral(dr[13]) + "','" + funEscapeLiteral(dr[14]) + "','" + funEscapeLiteral(dr[15])
                                  + "'," + strMutOrCode + ",'मिळकत जप्त.'," + Convert.ToInt32(dr[20]) + "," + Convert.ToInt32(dr[21]) + ",'" + funEscapeLiteral(drpintable[0]) + "','" + funEscapeLiteral(drpintable[1]) + "','" + funEscapeLiteral(drpintable[2])
                                   + "','" + funEscapeLiteral(drpintable[3]) + "','" + funEscapeLiteral(drpintable[4]) + "','" + funEscapeLiteral(drpintable[5]) + "','" + funEscapeLiteral(drpintable[6]) + "','" + funEscapeLiteral(drpintable[7]) + "','" + funEscapeLiteral(drpintable[8]) + "'";

                    dbCommand = mutationDB.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                    mutationDB.SetInParameter(dbCommand, "@para_schema_name", DbType.String, SchemaName);
                    mutationDB.SetInParameter(dbCommand, "@para_table_name", DbType.String, strMutTableName);
                    mutationDB.SetInParameter(dbCommand, "@para_column_name", DbType.String, strMutCondin);
                    mutationDB.SetInParameter(dbCommand, "@para_column_value", DbType.String, strMutAllCond);
                    //mutation Transaction table Upadate
                    cnt4 = mutationDB.ExecuteNonQuery(dbCommand);
                }
                // Deal rows use the ccode and information columns by name, so a dtboja without
                // them throws and is rolled back in the general handler.
                foreach (DataRow drpintable in dtpintable.Rows)
                {
                    strMutTableName = @"verify_mut_deal";

                    strMutCondin = @"ccode ,mut_no ,deal_text,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";

                    // The deal text is escaped, and the nine pin parts follow it in the same order
                    // as the column list.
                    strMutAllCond = "'" + funEscapeLiteral(dr["ccode"]) + "'," + strMutNo + ",'" + funEscapeLiteral(dr["information"]) + "','" + funEscapeLiteral(drpintable[0]) + "','" + funEscapeLiteral(drpintable[1]) + "','" + funEscapeLiteral(drpintable[2])
                                   + "','" + funEscapeLiteral(drpintable[3]) + "','" + funEscapeLiteral(drpintable[4]) + "','" + funEscapeLiteral(drpintable[5]) + "','" + funEscapeLiteral(drpintable[6]) + "','" + funEscapeLiteral(drpintable[7]) + "','" + funEscapeLiteral(drpintable[8]) + "'";

                    dbCommand = mutationDB.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                    mutationDB.SetInParameter(dbCommand, "@para_schema_name", DbType.String, SchemaName);
                    mutationDB.SetInParameter(dbCommand, "@para_table_name", DbType.String, strMutTableName);
                    mutationDB.SetInParameter(dbCommand, "@para_column_name", DbType.String, strMutCondin);
                    mutationDB.SetInParameter(dbCommand, "@para_column_value", DbType.String, strMutAllCond);
                    //mutation Transaction table Upadate
                    cnt4 = mutationDB.ExecuteNonQuery(dbCommand);
                }
                // Only the failure case is handled here. A zero count sets the failure text and
                // calls funcRollBackEntry. On success the method returns without touching
                // lblMessage, so the label keeps whatever text it held before the call.
                if (cnt1 == 0 || cnt2 == 0 || cnt3 == 0 || cnt4 == 0)
                {
                    lblMessage.Text = "माहिती साठवली नाही";
                    // This returns right after the rollback call, so no verify row is reported
                    // back to the caller.
                    funcRollBackEntry(DataBaseName, SchemaName, strvilCode, strMutNo);
                    return;
                }
            }
            #region Catch Exceptions

            catch (NpgsqlException ex)
            {
                // A database error from any verify insert sets the label, calls the rollback, then
                // overwrites the label with the failure text.
                lblMessage.Text = "समस्या :";
                // The rollback takes the same village code and mutation number as the main entry's
                // rollback.
                funcRollBackEntry(DataBaseName, SchemaName, strvilCode, strMutNo);

                lblMessage.Text = "माहिती साठवली नाही";

                // The error is rethrown after the rollback, so the caller must handle it as well
                // as reading the label.
                throw ex;
            }
            catch (Exception ex3)
            {
                // Non-database errors, such as a failed integer conversion of a dtboja column,
                // follow the same rollback and rethrow path.
                lblMessage.Text = "समस्या :";
                funcRollBackEntry(DataBaseName, SchemaName, strvilCode, strMutNo);

                lblMessage.Text = "माहिती साठवली नाही";
                throw ex3;
            }
            #endregion

        }
        #endregion
    
    }
}
