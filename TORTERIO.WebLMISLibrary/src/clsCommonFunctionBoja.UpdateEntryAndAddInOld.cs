/*
 * Writes and reads land mutation records in a PostgreSQL schema through DataBaseHandler, using
 * stored procedures and tables whose names are built by prefixing SchemaName. funUpdateInputEntry
 * changes amount, date and buyer names of an existing mutation. Fetch_RecordInfo joins the buyer,
 * land and register tables for one ccode and mutation number. funInsertUpdateAddInOld and its
 * _verify counterpart compute a new number as max(mut_no)+1 from m_village_census, then insert a
 * register row followed by land, seller, buyer and deal rows, all keyed by that ccode and number.
 * Header values always come from the first row of dtboja, and results are reported through the
 * Label passed by reference.
 */
using System;
using System.Linq;
using System.Data;
using Npgsql;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using PdeClassLibrary;
namespace TORTERIO.WebLMISLibrary
{
    public partial class clsCommonFunctionBoja
    {
        /// <summary>
        /// Here it supplies ConvertDateToMMddyyyyFormat, which turns the date strings from dtboja
        /// into the text spliced into SET clauses and value lists.
        /// </summary>
        clsCommonFunc func = new clsCommonFunc();
        clsCommonFunction objclscommonfunc = new clsCommonFunction();

        /// <summary>
        /// Doubles each single quote so a value can sit inside a '...' literal in the SQL text
        /// built below, so ab'c becomes ab''c. A null becomes an empty string, and Convert.ToString
        /// of DBNull is already "", so both end up as ''.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Updates one existing mutation, identified by column 1 (ccode) and column 2 (mutation
        /// number) of dtboja's first row. It makes two sp_update_em calls, one for mutregister and
        /// one for mut_kharedi_buyer. Each call receives the table name, the SET text and the WHERE
        /// text as plain strings. The label shows the failure text unless both calls report a
        /// nonzero count.
        /// </summary>
        public void funUpdateInputEntry(string DataBaseName, string SchemaName,
            DataTable dtpintable, ref DataTable dtboja, ref Label lblMessage)
        {
            try
            {               
                DataBaseHandler dbHandler = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
                // A single cmd variable serves both procedure calls. Its parameters are cleared
                // after each execution, and SetCommandText is called again for the second table.
                System.Data.Common.DbCommand cmd = dbHandler.SetCommandText(SchemaName + ".sp_update_em", CommandType.StoredProcedure);
                // Throws IndexOutOfRangeException if dtboja is empty. That exception is caught
                // below, where the label is set and the exception is rethrown.
                DataRow dr = dtboja.Rows[0];
                int LandRowAffect = 0;
                int MutationRowAffect = 0;
                // Convert.ToInt32 throws InvalidCastException on DBNull and FormatException on
                // non-numeric text. Either ends in the catch block below.
                int MutationNumber = Convert.ToInt32(dr[2]);
                string ccode = Convert.ToString(dr[1]);
                // Looks up the username of the officer with user_type '1' for this ccode. ccode is
                // escaped because it is spliced into the WHERE text.
                string strloginuser = objclscommonfunc.funReturnSingleValue(DataBaseName, SchemaName + ".m_officermast", "username", "ccode='" + EscapeSqlText(ccode) + "' and user_type='1'", "");
                dbHandler.SetInParameter(cmd, "@para_table_name", DbType.String, SchemaName + ".mutregister");
                // The SET clause is built as text. The amount from column 5 is converted to
                // decimal and concatenated unquoted, while the column 8 date is quoted after
                // conversion. Example: an amount of 1500.5 gives amount=1500.5,
                // ref_date1='<converted date>'.
                dbHandler.SetInParameter(cmd, "@para_set_column", DbType.String, "amount=" + Convert.ToDecimal(dr[5]) + ", ref_date1='" +
                    func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr[8])) + "'");
                // Targets one mutation by ccode and mut_no. The same condition is reused for the
                // buyer table, so both updates address the same mutation.
                dbHandler.SetInParameter(cmd, "@para_condition_column", DbType.String, "ccode='" + EscapeSqlText(ccode) + "' and mut_no=" +
                    MutationNumber);               
                dbHandler.SetInParameter(cmd, "@para_login_id", DbType.String, strloginuser);
                dbHandler.SetInParameter(cmd, "@para_app_name", DbType.String, "eMutation");
                dbHandler.SetOutParameter(cmd, "@para_id", DbType.Int32, 0);
                // This count feeds the success check below, together with the count from the
                // second call.
                LandRowAffect = cmd.ExecuteNonQuery();
                // Clears the mutregister call's parameters from cmd before the second procedure
                // call is set up on it.
                cmd.Parameters.Clear();

                cmd = dbHandler.SetCommandText(SchemaName + ".sp_update_em", CommandType.StoredProcedure);
                dbHandler.SetInParameter(cmd, "@para_table_name", DbType.String, SchemaName + ".mut_kharedi_buyer");
                // Column 9 goes to fname and the "deal" column goes to buyer_name. Both are
                // escaped because they sit inside quotes in the SET text.
                dbHandler.SetInParameter(cmd, "@para_set_column", DbType.String, "fname='" + EscapeSqlText(Convert.ToString(dr[9]))
                    + "',buyer_name='" + EscapeSqlText(Convert.ToString(dr["deal"])) + "'");
                dbHandler.SetInParameter(cmd, "@para_condition_column", DbType.String, "ccode='" + EscapeSqlText(ccode) + "' and mut_no=" +
                    MutationNumber);
                dbHandler.SetInParameter(cmd, "@para_login_id", DbType.String, strloginuser);
                dbHandler.SetInParameter(cmd, "@para_app_name", DbType.String, "eMutation");
                dbHandler.SetOutParameter(cmd, "@para_id", DbType.Int32, 0);
                MutationRowAffect = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();

                // If either call reports zero rows, the failure text is shown. Neither update is
                // undone here, so one table may be changed while the other is not.
                if (LandRowAffect == 0 || MutationRowAffect == 0)
                {
                    lblMessage.Text = "माहिती साठवली नाही";
                }
                else
                {
                    lblMessage.Text = "माहिती दुरुस्त झाली.";
                }
            }
            catch (NpgsqlException ex)
            {
                // Sets the failure text before rethrowing, so the page shows a message while the
                // caller also receives the exception.
                lblMessage.Text = "समस्या :" + "माहिती साठवली नाही";
                throw ex;
            }
            catch (Exception ex)
            {
                lblMessage.Text = "समस्या :" + "माहिती साठवली नाही";
                throw ex;
            }
        }
        /// <summary>
        /// Returns, for one ccode and mutation number, the pins and buyer_name from
        /// mut_kharedi_buyer, or_code3 from mut_kharedi, and amount and a formatted date from
        /// mutregister. The three tables are joined only on ccode and mut_no, so rows multiply.
        /// Example: two buyer rows and three mut_kharedi rows give six result rows.
        /// </summary>
        public DataSet Fetch_RecordInfo(string DataBaseName, string SchemaName, string ccode, int Mutnumber,string MutationData,ref DataSet dstempseller,ref DataSet dstemp2)
        {
            DataBaseHandler dbHandler = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
            // to_char turns ref_date1 into DD/MM/YYYY text, so callers receive a string in the
            // transdate1 column rather than a date value.
            string strsql = @"select b.pin,b.pin1,b.pin2,b.pin3,b.pin4,b.pin5,b.pin6,b.pin7,b.pin8,b.buyer_name,mk.or_code3,mr.amount,to_char(mr.ref_date1 ,'DD/MM/YYYY') as transdate1 ";
                   // SchemaName is concatenated into the table names, while ccode and the mutation
                   // number are bound as parameters below.
                   strsql = strsql + " from "+SchemaName+".mut_kharedi_buyer as b,"+SchemaName+".mut_kharedi as mk ,"+SchemaName+".mutregister as mr "+
                     " where mr.ccode=@para_ccode and mr.mut_no=@para_mut_no and mr.ccode=mk.ccode and mr.mut_no=mk.mut_no "+
                     " and b.ccode=mr.ccode and b.mut_no=mr.mut_no";
            System.Data.Common.DbCommand cmd = dbHandler.SetCommandText(strsql, CommandType.Text);
            dbHandler.SetInParameter(cmd, "@para_ccode", DbType.String, ccode);
            dbHandler.SetInParameter(cmd, "@para_mut_no", DbType.Int32, Mutnumber);
            DataSet dsRecordInfo = dbHandler.FillDataset(cmd);
            return dsRecordInfo;
        }
        /// <summary>
        /// Adds a new mutation under a freshly computed number. Header values come from dtboja's
        /// first row, pin rows from dtpintable and buyer names from tblVars. Every insert goes
        /// through sptblmutregister_all_em, which receives a table name, a comma-separated column
        /// list and a matching value list as text. A zero in any tracked count, or any exception
        /// inside the try, leads to funcRollBackEntry with the same ccode and number.
        /// </summary>
        public void funInsertUpdateAddInOld(string DataBaseName, string SchemaName,
            DataTable dtpintable, ref DataTable dtboja, DataTable tblVars, ref Label lblMessage)
        {
            string ccode = "";
            int RowAffect = 0;
            int LandRowAffect = 0;
            DataRow dr = dtboja.Rows[0];
            ccode = Convert.ToString(dr[1]);
            int khata_id = Convert.ToInt32(dr[2]);

            DataBaseHandler dbHandlerTalathi = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
            // The new number is the largest mut_no in m_village_census for this ccode plus one, so
            // a largest value of 57 gives 58. With no matching row, max() and the sum are NULL.
            string strTalathi = "select max(mut_no)+1 from " + SchemaName + ".m_village_census" + " where ccode=@para_ccode";
            System.Data.Common.DbCommand cmdTalathi = dbHandlerTalathi.SetCommandText(strTalathi, CommandType.Text);
            dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_ccode", DbType.String, ccode);
            // This runs before the try block. A failure here or in the username lookup reaches the
            // caller without funcRollBackEntry being called or the label being changed.
            int Mutnumber = dbHandlerTalathi.ExecuteScalar(cmdTalathi);
            string strloginuser = objclscommonfunc.funReturnSingleValue(DataBaseName, SchemaName + ".m_officermast", "username", "ccode='" + EscapeSqlText(ccode) + "' and user_type='1'", "");
            try
            {
                // RowAffect is fixed at 1 and is written as or_code4 on every land row.
                RowAffect = 1;
                int MutationRowAffect = 0;
                int SellerRowAffect1 = 0;
                int BuyerRowAffect1 = 0;
                string tblmutationprimary = "mutregister";
                string strColumnName = "";
                string strColumnValue = "";
                //Pass the value of string
                strColumnName = "ccode ,mut_no,mut_type,mut_name,mut_date,mut_info_date,mut_status_code,talathi_id";
                // Values follow the order of the column list above. mut_status_code is the literal
                // 1, and talathi_id is taken from the user_name column. Example: ccode X, number
                // 58, type 3 and name N give 'X',58,3,'N','<date>','<date>',1,'<user>'.
                strColumnValue = "'" + EscapeSqlText(Convert.ToString(dr[1])) + "'," + Convert.ToInt32(Mutnumber) + "," +
                    Convert.ToInt32(dr[3]) + ",'" + EscapeSqlText(Convert.ToString(dr[4])) +
                    "','" + func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr["mut_date"])) + "','" +
                        func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr["mut_info_date"])) +
                    "',1,'" + EscapeSqlText(Convert.ToString(dr["user_name"])) + "'";
                //Sp used for Insert data into Table.
                dbHandlerTalathi = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
                // A new handler is created for the inserts and kept for the rest of the method.
                // Each later insert reassigns cmdTalathi from it.
                cmdTalathi = dbHandlerTalathi.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                //Assign Value to Store Procedure Parameter.
                dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_schema_name", DbType.String, SchemaName);
                dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_table_name", DbType.String, tblmutationprimary);
                dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_column_name", DbType.String, strColumnName);
                dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_column_value", DbType.String, strColumnValue);
                dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_login_id", DbType.String, strloginuser);
                dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_app_name", DbType.String, "eMutation");
                // The mutregister row is written first, and every later row reuses its ccode and
                // Mutnumber as the key.
                MutationRowAffect = dbHandlerTalathi.ExecuteNonQuery(cmdTalathi);

                // Writes one mut_kharedi row per dtpintable row, each carrying pin through pin8.
                // LandRowAffect keeps only the last row's count. An empty dtpintable leaves it at
                // 0, which takes the rollback branch below.
                foreach (System.Data.DataRow dr11 in dtpintable.Rows)
                {
                    strColumnName = "ccode ,mut_no,or_code4,pin,pin1,pin2,pin3,pin4 ,pin5 ,pin6 ,pin7 ,pin8";
                    strColumnValue = "'" + EscapeSqlText(Convert.ToString(dr[1])) + "'," + Convert.ToInt32(Mutnumber) + "," +
                        Convert.ToInt32(RowAffect) + ",'" + EscapeSqlText(Convert.ToString(dr11["pin"])) + "','" +
                        EscapeSqlText(Convert.ToString(dr11["pin1"])) + "','" + EscapeSqlText(Convert.ToString(dr11["pin2"])) + "','" + EscapeSqlText(Convert.ToString(dr11["pin3"])) +
                    "','" + EscapeSqlText(Convert.ToString(dr11["pin4"])) + "','" + EscapeSqlText(Convert.ToString(dr11["pin5"])) + "','" +
                    EscapeSqlText(Convert.ToString(dr11["pin6"])) + "','" + EscapeSqlText(Convert.ToString(dr11["pin7"])) + "','" + EscapeSqlText(Convert.ToString(dr11["pin8"])) + "'";
                    string tblLandDetail = "mut_kharedi";
                    cmdTalathi = dbHandlerTalathi.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_schema_name", DbType.String, SchemaName);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_table_name", DbType.String, tblLandDetail);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_column_name", DbType.String, strColumnName);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_column_value", DbType.String, strColumnValue);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_login_id", DbType.String, strloginuser);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_app_name", DbType.String, "eMutation");
                    LandRowAffect = dbHandlerTalathi.ExecuteNonQuery(cmdTalathi);
                }
                // The break limits this loop to at most one pass. One mut_kharedi_seller row is
                // written from the header's seller_khata_no, and only if dtpintable has at least
                // one row. With no rows, SellerRowAffect1 stays 0.
                foreach (System.Data.DataRow dr11 in dtpintable.Rows)
                {
                    strColumnName = "ccode ,mut_no ,seller_khata_no";
                    strColumnValue = "'" + EscapeSqlText(Convert.ToString(dr[1])) + "'," + Convert.ToInt32(Mutnumber) + ",'" +
                        EscapeSqlText(Convert.ToString(dr["seller_khata_no"])) + "'";
                    string tblsellerDetail = "mut_kharedi_seller";
                    cmdTalathi = dbHandlerTalathi.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_schema_name", DbType.String, SchemaName);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_table_name", DbType.String, tblsellerDetail);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_column_name", DbType.String, strColumnName);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_column_value", DbType.String, strColumnValue);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_login_id", DbType.String, strloginuser);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_app_name", DbType.String, "eMutation");
                    SellerRowAffect1 = dbHandlerTalathi.ExecuteNonQuery(cmdTalathi);
                    break;
                }

                // Writes one mut_kharedi_buyer row per tblVars row. khata_no and khata_type come
                // from the header row and repeat on every buyer, while the name parts come from
                // tblVars and fullname is stored as buyer_name.
                foreach (System.Data.DataRow drVar in tblVars.Rows)
                {
                    strColumnName = "ccode ,mut_no,khata_no,fname,mname,lname,topan_name,buyer_name,buyer_khata_type";
                    strColumnValue = "'" + EscapeSqlText(Convert.ToString(dr["ccode"])) + "'," + Convert.ToInt32(Mutnumber) + ",'" +
                      EscapeSqlText(Convert.ToString(dr["khata_no"])) + "','" + EscapeSqlText(Convert.ToString(drVar["fname"])) + "','" +
                        EscapeSqlText(Convert.ToString(drVar["mname"])) + "','" + EscapeSqlText(Convert.ToString(drVar["lname"])) + "','" +
                        EscapeSqlText(Convert.ToString(drVar["topan_name"])) + "','" + EscapeSqlText(Convert.ToString(drVar["fullname"])) +
                    "','" + EscapeSqlText(Convert.ToString(dr["khata_type"])) + "'";
                    string tblBuyerDetail = "mut_kharedi_buyer";
                    cmdTalathi = dbHandlerTalathi.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_schema_name", DbType.String, SchemaName);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_table_name", DbType.String, tblBuyerDetail);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_column_name", DbType.String, strColumnName);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_column_value", DbType.String, strColumnValue);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_login_id", DbType.String, strloginuser);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_app_name", DbType.String, "eMutation");
                    BuyerRowAffect1 = dbHandlerTalathi.ExecuteNonQuery(cmdTalathi);
                }

                // Writes one mut_deal row per dtpintable row, each repeating the header's
                // information text as deal_text. Its count overwrites BuyerRowAffect1, so the
                // check below sees the last deal insert's count rather than the buyer count.
                foreach (System.Data.DataRow dr11 in dtpintable.Rows)
                {
                    strColumnName = "ccode ,mut_no ,deal_text,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
                    strColumnValue = "'" + EscapeSqlText(Convert.ToString(dr["ccode"])) + "'," + Convert.ToInt32(Mutnumber) + ",'" +
                      EscapeSqlText(Convert.ToString(dr["information"])) + "','" + EscapeSqlText(Convert.ToString(dr11["pin"])) + "','" +
                        EscapeSqlText(Convert.ToString(dr11["pin1"])) + "','" + EscapeSqlText(Convert.ToString(dr11["pin2"])) + "','" + EscapeSqlText(Convert.ToString(dr11["pin3"])) +
                    "','" + EscapeSqlText(Convert.ToString(dr11["pin4"])) + "','" + EscapeSqlText(Convert.ToString(dr11["pin5"])) + "','" +
                    EscapeSqlText(Convert.ToString(dr11["pin6"])) + "','" + EscapeSqlText(Convert.ToString(dr11["pin7"])) + "','" + EscapeSqlText(Convert.ToString(dr11["pin8"])) + "'";
                    string tbldealDetail = "mut_deal";
                    cmdTalathi = dbHandlerTalathi.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_schema_name", DbType.String, SchemaName);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_table_name", DbType.String, tbldealDetail);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_column_name", DbType.String, strColumnName);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_column_value", DbType.String, strColumnValue);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_login_id", DbType.String, strloginuser);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_app_name", DbType.String, "eMutation");
                    BuyerRowAffect1 = dbHandlerTalathi.ExecuteNonQuery(cmdTalathi);
                }

                // Records each pin set in tblrordetails with pending_mut_flag 'T', using the
                // column name mutationno rather than mut_no. The count is not kept, so these
                // inserts take no part in the success check.
                foreach (System.Data.DataRow dr11 in dtpintable.Rows)
                {
                    strColumnName = "ccode ,mutationno,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,pending_mut_flag";
                    strColumnValue = "'" + EscapeSqlText(Convert.ToString(dr["ccode"])) + "'," + Convert.ToInt32(Mutnumber) + ",'" +
                        EscapeSqlText(Convert.ToString(dr11["pin"])) + "','" +
                        EscapeSqlText(Convert.ToString(dr11["pin1"])) + "','" + EscapeSqlText(Convert.ToString(dr11["pin2"])) + "','" + EscapeSqlText(Convert.ToString(dr11["pin3"])) +
                    "','" + EscapeSqlText(Convert.ToString(dr11["pin4"])) + "','" + EscapeSqlText(Convert.ToString(dr11["pin5"])) + "','" +
                    EscapeSqlText(Convert.ToString(dr11["pin6"])) + "','" + EscapeSqlText(Convert.ToString(dr11["pin7"])) + "','" + EscapeSqlText(Convert.ToString(dr11["pin8"])) + "','T'";
                    string tblrordetails = "tblrordetails";
                    cmdTalathi = dbHandlerTalathi.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_schema_name", DbType.String, SchemaName);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_table_name", DbType.String, tblrordetails);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_column_name", DbType.String, strColumnName);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_column_value", DbType.String, strColumnValue);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_login_id", DbType.String, strloginuser);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_app_name", DbType.String, "eMutation");
                    dbHandlerTalathi.ExecuteNonQuery(cmdTalathi);
                }

                // Checks the register, last land, seller and last deal counts. If any is 0, the
                // failure text is shown and funcRollBackEntry receives the same ccode and number
                // used for every insert. Otherwise the label ends with the new mutation number.
                if (MutationRowAffect == 0 || LandRowAffect == 0 || SellerRowAffect1 == 0 || BuyerRowAffect1 == 0)
                {
                    lblMessage.Text = "माहिती साठवली नाही";
                    funcRollBackEntry(DataBaseName, SchemaName, ccode, Mutnumber);
                }
                else

                    lblMessage.Text = "माहिती साठवली फ़्रेरफ़ार क्रमांक . " + Mutnumber;
            }
            catch (NpgsqlException ex)
            {
                // The label is set twice, and the second text is the one left shown.
                // funcRollBackEntry runs before the rethrow, and an exception raised inside it
                // would propagate in place of ex.
                lblMessage.Text = "समस्या :";
                funcRollBackEntry(DataBaseName, SchemaName, ccode, Mutnumber);
                lblMessage.Text = "माहिती साठवली नाही";
                throw ex;
            }
            catch (Exception ex)
            {
                lblMessage.Text = "समस्या :";
                funcRollBackEntry(DataBaseName, SchemaName, ccode, Mutnumber);
                lblMessage.Text = "माहिती साठवली नाही";
                throw ex;
            }
        }

        /// <summary>
        /// Follows the same numbering and insert order as funInsertUpdateAddInOld, but writes to
        /// the verify_ tables through sptblmutregister_all. That procedure gets no login or app
        /// name parameters, and there is no tblrordetails step. The counts are collected but never
        /// checked, so on normal completion the label is left unchanged and funcRollBackEntry is
        /// not called.
        /// </summary>
        public void funInsertUpdateAddInOld_verify(string DataBaseName, string SchemaName,
            DataTable dtpintable, ref DataTable dtboja, DataTable tblVars, ref Label lblMessage)
        {
            string ccode = "";
            int RowAffect = 0;
            int LandRowAffect = 0;
            // Throws if dtboja has no rows. This happens before the try block, so the label is not
            // touched.
            DataRow dr = dtboja.Rows[0];
            ccode = Convert.ToString(dr[1]);
            int khata_id = Convert.ToInt32(dr[2]);

            DataBaseHandler dbHandlerTalathi = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
            // Uses the same m_village_census query as the non-verify method, so both paths derive
            // the next mut_no the same way.
            string strTalathi = "select max(mut_no)+1 from " + SchemaName + ".m_village_census" + " where ccode=@para_ccode";
            System.Data.Common.DbCommand cmdTalathi = dbHandlerTalathi.SetCommandText(strTalathi, CommandType.Text);
            dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_ccode", DbType.String, ccode);
            int Mutnumber = dbHandlerTalathi.ExecuteScalar(cmdTalathi);
            // strloginuser is looked up as in the other methods, although the calls in this method
            // pass no @para_login_id.
            string strloginuser = objclscommonfunc.funReturnSingleValue(DataBaseName, SchemaName + ".m_officermast", "username", "ccode='" + EscapeSqlText(ccode) + "' and user_type='1'", "");
            try
            {
                RowAffect = 1;
                int MutationRowAffect = 0;
                int SellerRowAffect1 = 0;
                int BuyerRowAffect1 = 0;
                // Writes to verify_mutregister in place of mutregister, with the same column list
                // and value layout as the non-verify insert.
                string tblmutationprimary = "verify_mutregister";
                string strColumnName = "";
                string strColumnValue = "";
                //Pass the value of string
                strColumnName = "ccode ,mut_no,mut_type,mut_name,mut_date,mut_info_date,mut_status_code,talathi_id";
                strColumnValue = "'" + EscapeSqlText(Convert.ToString(dr[1])) + "'," + Convert.ToInt32(Mutnumber) + "," +
                    Convert.ToInt32(dr[3]) + ",'" + EscapeSqlText(Convert.ToString(dr[4])) + "','" + func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr["mut_date"])) + "','" +
                        func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr["mut_info_date"])) +
                    "',1,'" + EscapeSqlText(Convert.ToString(dr["user_name"])) + "'";
                //Sp used for Insert data into Table.
                dbHandlerTalathi = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
                cmdTalathi = dbHandlerTalathi.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                //Assign Value to Store Procedure Parameter.
                dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_schema_name", DbType.String, SchemaName);
                dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_table_name", DbType.String, tblmutationprimary);
                dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_column_name", DbType.String, strColumnName);
                dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_column_value", DbType.String, strColumnValue);
                MutationRowAffect = dbHandlerTalathi.ExecuteNonQuery(cmdTalathi);

                // Writes one verify_mut_kharedi row per dtpintable row, each with or_code4 fixed
                // at 1 from RowAffect.
                foreach (System.Data.DataRow dr11 in dtpintable.Rows)
                {
                    strColumnName = "ccode ,mut_no,or_code4,pin,pin1,pin2,pin3,pin4 ,pin5 ,pin6 ,pin7 ,pin8";
                    strColumnValue = "'" + EscapeSqlText(Convert.ToString(dr[1])) + "'," + Convert.ToInt32(Mutnumber) + "," +
                        Convert.ToInt32(RowAffect) + ",'" + EscapeSqlText(Convert.ToString(dr11["pin"])) + "','" +
                        EscapeSqlText(Convert.ToString(dr11["pin1"])) + "','" + EscapeSqlText(Convert.ToString(dr11["pin2"])) + "','" + EscapeSqlText(Convert.ToString(dr11["pin3"])) +
                    "','" + EscapeSqlText(Convert.ToString(dr11["pin4"])) + "','" + EscapeSqlText(Convert.ToString(dr11["pin5"])) + "','" +
                    EscapeSqlText(Convert.ToString(dr11["pin6"])) + "','" + EscapeSqlText(Convert.ToString(dr11["pin7"])) + "','" + EscapeSqlText(Convert.ToString(dr11["pin8"])) + "'";
                    string tblLandDetail = "verify_mut_kharedi";
                    cmdTalathi = dbHandlerTalathi.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_schema_name", DbType.String, SchemaName);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_table_name", DbType.String, tblLandDetail);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_column_name", DbType.String, strColumnName);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_column_value", DbType.String, strColumnValue);
                    LandRowAffect = dbHandlerTalathi.ExecuteNonQuery(cmdTalathi);
                }
                // At most one pass because of the break. A verify_mut_kharedi_seller row is
                // written only when dtpintable has at least one row.
                foreach (System.Data.DataRow dr11 in dtpintable.Rows)
                {
                    strColumnName = "ccode ,mut_no ,seller_khata_no";
                    strColumnValue = "'" + EscapeSqlText(Convert.ToString(dr[1])) + "'," + Convert.ToInt32(Mutnumber) + ",'" +
                        EscapeSqlText(Convert.ToString(dr["seller_khata_no"])) + "'";
                    string tblsellerDetail = "verify_mut_kharedi_seller";
                    cmdTalathi = dbHandlerTalathi.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_schema_name", DbType.String, SchemaName);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_table_name", DbType.String, tblsellerDetail);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_column_name", DbType.String, strColumnName);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_column_value", DbType.String, strColumnValue);
                    SellerRowAffect1 = dbHandlerTalathi.ExecuteNonQuery(cmdTalathi);
                    break;
                }

                // Writes one verify_mut_kharedi_buyer row per tblVars row, with khata_no and
                // khata_type repeated from the header row.
                foreach (System.Data.DataRow drVar in tblVars.Rows)
                {
                    strColumnName = "ccode ,mut_no,khata_no,fname,mname,lname,topan_name,buyer_name,buyer_khata_type";
                    strColumnValue = "'" + EscapeSqlText(Convert.ToString(dr["ccode"])) + "'," + Convert.ToInt32(Mutnumber) + ",'" +
                      EscapeSqlText(Convert.ToString(dr["khata_no"])) + "','" + EscapeSqlText(Convert.ToString(drVar["fname"])) + "','" +
                        EscapeSqlText(Convert.ToString(drVar["mname"])) + "','" + EscapeSqlText(Convert.ToString(drVar["lname"])) + "','" +
                        EscapeSqlText(Convert.ToString(drVar["topan_name"])) + "','" + EscapeSqlText(Convert.ToString(drVar["fullname"])) +
                    "','" + EscapeSqlText(Convert.ToString(dr["khata_type"])) + "'";
                    string tblBuyerDetail = "verify_mut_kharedi_buyer";
                    cmdTalathi = dbHandlerTalathi.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_schema_name", DbType.String, SchemaName);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_table_name", DbType.String, tblBuyerDetail);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_column_name", DbType.String, strColumnName);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_column_value", DbType.String, strColumnValue);
                    BuyerRowAffect1 = dbHandlerTalathi.ExecuteNonQuery(cmdTalathi);
                }

                // Writes one verify_mut_deal row per dtpintable row, repeating the header's
                // information text as deal_text.
                foreach (System.Data.DataRow dr11 in dtpintable.Rows)
                {
                    strColumnName = "ccode ,mut_no ,deal_text,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
                    strColumnValue = "'" + EscapeSqlText(Convert.ToString(dr["ccode"])) + "'," + Convert.ToInt32(Mutnumber) + ",'" +
                      EscapeSqlText(Convert.ToString(dr["information"])) + "','" + EscapeSqlText(Convert.ToString(dr11["pin"])) + "','" +
                        EscapeSqlText(Convert.ToString(dr11["pin1"])) + "','" + EscapeSqlText(Convert.ToString(dr11["pin2"])) + "','" + EscapeSqlText(Convert.ToString(dr11["pin3"])) +
                    "','" + EscapeSqlText(Convert.ToString(dr11["pin4"])) + "','" + EscapeSqlText(Convert.ToString(dr11["pin5"])) + "','" +
                    EscapeSqlText(Convert.ToString(dr11["pin6"])) + "','" + EscapeSqlText(Convert.ToString(dr11["pin7"])) + "','" + EscapeSqlText(Convert.ToString(dr11["pin8"])) + "'";
                    string tbldealDetail = "verify_mut_deal";
                    cmdTalathi = dbHandlerTalathi.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_schema_name", DbType.String, SchemaName);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_table_name", DbType.String, tbldealDetail);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_column_name", DbType.String, strColumnName);
                    dbHandlerTalathi.SetInParameter(cmdTalathi, "@para_column_value", DbType.String, strColumnValue);
                    BuyerRowAffect1 = dbHandlerTalathi.ExecuteNonQuery(cmdTalathi);
                }

                
            }
            catch (NpgsqlException ex)
            {
                // Unlike the other methods, the label shows ex.Message after the prefix rather
                // than a fixed failure text.
                lblMessage.Text = "समस्या :" + ex.Message;
                throw ex;
            }
            catch (Exception ex)
            {
                lblMessage.Text = "समस्या :" + ex.Message;
                throw ex;
            }
        }
       
       
    }
}
