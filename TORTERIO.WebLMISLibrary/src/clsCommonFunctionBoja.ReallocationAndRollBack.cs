/*
 * Records a land-record change as a new mutation number across several register tables, keeps a
 * parallel copy in the verify_ tables, and deletes rows again when a save fails. Both insert
 * methods read one header row from dtboja and one row of nine pin values per entry in dtpintable.
 * They take the next mutation number from m_village_census and pass comma-joined column lists and
 * quoted value strings to a schema stored procedure, one call per table and pin row. After the
 * inserts they check the stored return counts. A zero count or an exception calls a rollback
 * routine that deletes by ccode and the same mutation number, so the number must be fixed before
 * any insert starts.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Npgsql;
using System.Data.Common;

namespace TORTERIO.WebLMISLibrary
{
    public partial class clsCommonFunctionBoja
    {

        /// <summary>
        /// Writes one mutation as a header row in mutregister, then, for every row of dtpintable,
        /// one row each in mut_kharedi, mut_kharedi_seller, mut_kharedi_buyer, mut_deal and
        /// tblrordetails, all under the same ccode and mut_no. dtboja must hold at least one row;
        /// only Rows[0] is read. Each row of dtpintable must expose at least nine columns, read by
        /// position 0 to 8 as pin through pin8. lblMessage receives either the saved mutation
        /// number or the failure text; on an exception the text is set, the entry is rolled back
        /// and the exception is rethrown to the caller.
        /// </summary>
        public void funInsertUpdateDataInputEntryreallocation(string DataBaseName, string SchemaName, DataTable dtpintable, ref DataTable dtboja, ref Label lblMessage)
        {
            string registerType;
            string ccode;
            int talukaid;
            int mut_no;
            int varfa = 0;
            int nondfa = 0;
            // Rows[0] is read before the try block, so an empty dtboja throws here without any
            // rollback. Position 1 is taken as ccode and position 2 must convert to an int.
            DataRow rowboja = dtboja.Rows[0];
            ccode = Convert.ToString(rowboja[1]);
            talukaid = Convert.ToInt32(rowboja[2]);

            DataBaseHandler objDBBoja = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
            // The new mutation number is one more than the highest mut_no already stored for this
            // ccode, for example 41 gives 42. The schema name is joined into the SQL text, while
            // ccode goes in as a parameter.
            string strtdMutNumStmt = "select max(mut_no)+1 from " + SchemaName + ".m_village_census where ccode=@para_ccode";
            DbCommand dtcmdMutNum = objDBBoja.SetCommandText(strtdMutNumStmt, CommandType.Text);
            objDBBoja.SetInParameter(dtcmdMutNum, "@para_ccode", DbType.String, ccode);
            // mut_no is fixed here, outside the try, so the catch blocks and funcRollBackEntry can
            // delete by this exact number. An exception raised here reaches the caller with
            // nothing inserted and nothing rolled back.
            mut_no = objDBBoja.ExecuteScalar(dtcmdMutNum);

            // Looks up the username of the user_type '1' officer for this ccode. Single quotes in
            // ccode are doubled because the condition is built as literal SQL text. The result is
            // passed as the login id on every insert below.
            string sLogin_Id = objclscommonfunc.funReturnSingleValue(DataBaseName, SchemaName + ".m_officermast", "username", "ccode='" + ccode.Replace("'", "''") + "' and user_type='1'", "");

            try
            {
                // varfa is later written to buyer_doc_type1 and nondfa to or_code3 of mut_kharedi;
                // registerType goes into the remark column of mut_kharedi. These are fixed values
                // for this kind of entry.
                varfa = 57;
                nondfa = 66;
                registerType = "Itar-M";
                int retamut = 0;
                int retbmut = 0;
                int retcmut = 0;
                int retdmut = 0;
                // tablename, columnname and columnvalue are reused for every call to the stored
                // procedure. Each block overwrites all three before building its command, so the
                // order of assignments inside a block must stay in place.
                string tablename = "mutregister";
                string columnname = "";
                string columnvalue = "";
                // The column list and the value list are matched by position. Adding or removing a
                // column means changing both strings in the same order.
                columnname = "ccode ,mut_no ,mut_type,mut_name,ref_no1,ref_no2,ref_date1,ref_date2,mut_date,mut_info_date,mut_status_code,talathi_id";
                // The values list is built as literal SQL text. Strings are wrapped in single
                // quotes and numbers are left bare; the "+ +" pairs are a unary plus, so the int
                // is appended as digits. With ccode A1, mut_no 42 and mut_type 3 the text begins
                // 'A1',42,3,'. ref_no1 and ref_no2 are empty strings, the four dates at positions
                // 8 to 11 pass through func.ConvertDateToMMddyyyyFormat, mut_status_code is the
                // literal 1, and talathi_id comes from the user_name column.
                columnvalue = "'" + funSqlText(rowboja[1]) + "'," +
                    + Convert.ToInt32(mut_no) + "," +
                    + Convert.ToInt32(rowboja[3]) + ",'" +
                    funSqlText(rowboja[4]) + "','" +
                    Convert.ToString("") + "','" +
                    Convert.ToString("") + "','" +
                    func.ConvertDateToMMddyyyyFormat(Convert.ToString(rowboja[8])) + "','" +
                    func.ConvertDateToMMddyyyyFormat(Convert.ToString(rowboja[9])) + "','" +
                    func.ConvertDateToMMddyyyyFormat(Convert.ToString(rowboja[10])) + "','" +
                    func.ConvertDateToMMddyyyyFormat(Convert.ToString(rowboja[11])) + "'," +
                    "1,'" +
                    funSqlText(rowboja["user_name"]) + "'";

                // A second handler is opened on the same connection name and reused for every
                // insert below. The handler that read the mutation number is not used again.
                DataBaseHandler objDB = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");

                // Every insert in this method goes through the same procedure with six inputs:
                // schema, target table, column list, value list, login id and the app name
                // eMutation. The procedure receives the column and value lists as whole strings,
                // so their quoting must already be valid SQL.
                DbCommand cmd1 = objDB.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                objDB.SetInParameter(cmd1, "@para_schema_name", DbType.String, SchemaName);
                objDB.SetInParameter(cmd1, "@para_table_name", DbType.String, tablename);
                objDB.SetInParameter(cmd1, "@para_column_name", DbType.String, columnname);
                objDB.SetInParameter(cmd1, "@para_column_value", DbType.String, columnvalue);
                objDB.SetInParameter(cmd1, "@para_login_id", DbType.String, sLogin_Id);
                objDB.SetInParameter(cmd1, "@para_app_name", DbType.String, "eMutation");
                // The returned count is kept in retamut for the success check below; zero counts
                // as a failed save.
                retamut = objDB.ExecuteNonQuery(cmd1);

                // Each pin row adds one mut_kharedi row. retbmut keeps only the count of the last
                // row's insert. If dtpintable is empty, retbmut stays 0 and the whole entry is
                // rolled back at the check below.
                foreach (DataRow rowrecord in dtpintable.Rows)
                {
                    {
                        {
                            // The columns are ccode, mut_no, the fixed nondfa code for or_code3,
                            // registerType as remark, then pin through pin8 from positions 0 to 8
                            // of the current pin row.
                            columnname = "ccode ,mut_no,or_code3,remark,pin,pin1,pin2,pin3,pin4 ,pin5 ,pin6 ,pin7 ,pin8";
                            columnvalue = "'" + funSqlText(rowboja[1]) + "'," +
                                +Convert.ToInt32(mut_no) + "," +
                                + Convert.ToInt32(nondfa) + ",'" +
                                Convert.ToString(registerType) + "','" +
                                funSqlText(rowrecord[0]) + "','" +
                                funSqlText(rowrecord[1]) + "','" +
                                funSqlText(rowrecord[2]) + "','" +
                                funSqlText(rowrecord[3]) + "','" +
                                funSqlText(rowrecord[4]) + "','" +
                                funSqlText(rowrecord[5]) + "','" +
                                funSqlText(rowrecord[6]) + "','" +
                                funSqlText(rowrecord[7]) + "','" +
                                funSqlText(rowrecord[8]) + "'";
                            tablename = "mut_kharedi";
                            cmd1 = objDB.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                            objDB.SetInParameter(cmd1, "@para_schema_name", DbType.String, SchemaName);
                            objDB.SetInParameter(cmd1, "@para_table_name", DbType.String, tablename);
                            objDB.SetInParameter(cmd1, "@para_column_name", DbType.String, columnname);
                            objDB.SetInParameter(cmd1, "@para_column_value", DbType.String, columnvalue);
                            objDB.SetInParameter(cmd1, "@para_login_id", DbType.String, sLogin_Id);
                            objDB.SetInParameter(cmd1, "@para_app_name", DbType.String, "eMutation");
                            retbmut = objDB.ExecuteNonQuery(cmd1);
                        }
                    }
                }



                // mut_kharedi_seller gets one row per pin row. The seller fields come from the
                // header row, and only the pin columns change from row to row.
                foreach (DataRow rowrecord in dtpintable.Rows)
                {
                    {
                        {
                            // Header positions 15 to 19 fill seller_khata_no, fname, mname, lname
                            // and topan_name. Position 20 must convert to an int for tenure_code;
                            // otherwise the exception path rolls the entry back.
                            columnname = "ccode ,mut_no ,seller_khata_no,fname,mname,lname,topan_name,tenure_code,pin,pin1,pin2,pin3,pin4 ,pin5,pin6 ,pin7 ,pin8";
                            columnvalue = "'" + funSqlText(rowboja[1]) + "'," +
                                +Convert.ToInt32(mut_no) + ",'" +
                                funSqlText(rowboja[15]) + "','" +
                                funSqlText(rowboja[16]) + "','" +
                                funSqlText(rowboja[17]) + "','" +
                                funSqlText(rowboja[18]) + "','" +
                                funSqlText(rowboja[19]) + "'," +
                                + Convert.ToInt32(rowboja[20]) + "";
                            // The nine pin values are appended after tenure_code, which is left
                            // unquoted because it is numeric. The column list has 17 names, and
                            // the two pieces together supply the 17 values in the same order.
                            columnvalue = columnvalue + ",'" + funSqlText(rowrecord[0]) + "','" +
                                funSqlText(rowrecord[1]) + "','" +
                                funSqlText(rowrecord[2]) + "','" +
                                funSqlText(rowrecord[3]) + "','" +
                                funSqlText(rowrecord[4]) + "','" +
                                funSqlText(rowrecord[5]) + "','" +
                                funSqlText(rowrecord[6]) + "','" +
                                funSqlText(rowrecord[7]) + "','" +
                                funSqlText(rowrecord[8]) + "'";
                            tablename = "mut_kharedi_seller";
                            cmd1 = objDB.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                            objDB.SetInParameter(cmd1, "@para_schema_name", DbType.String, SchemaName);
                            objDB.SetInParameter(cmd1, "@para_table_name", DbType.String, tablename);
                            objDB.SetInParameter(cmd1, "@para_column_name", DbType.String, columnname);
                            objDB.SetInParameter(cmd1, "@para_column_value", DbType.String, columnvalue);
                            objDB.SetInParameter(cmd1, "@para_login_id", DbType.String, sLogin_Id);
                            objDB.SetInParameter(cmd1, "@para_app_name", DbType.String, "eMutation");
                            retcmut = objDB.ExecuteNonQuery(cmd1);
                        }
                    }
                }


                // mut_kharedi_buyer gets one row per pin row. retdmut takes the count from this
                // loop, and the mut_deal loop below assigns it again.
                foreach (DataRow rowrecord in dtpintable.Rows)
                {
                    {
                        {
                            columnname = "ccode ,mut_no ,fname,khata_no,buyer_doc_type1,buyer_name,tenure_code,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";

                            // fname comes from header position 12 and khata_no from position 15,
                            // the same value used as seller_khata_no. buyer_doc_type1 is varfa,
                            // buyer_name is a fixed Marathi text literal, and tenure_code is
                            // header position 20.
                            columnvalue = "'" + funSqlText(rowboja[1]) + "'," +
                                +Convert.ToInt32(mut_no) + ",'" +
                                funSqlText(rowboja[12]) + "','" +
                                funSqlText(rowboja[15]) + "'," +
                                + Convert.ToInt32(varfa) + ",'पुनर्वसन कायद्यान्वये हस्तांतरणास बंदी.' ," +
                                + Convert.ToInt32(rowboja[20]) + ",'" +
                                funSqlText(rowrecord[0]) + "','" +
                                funSqlText(rowrecord[1]) + "','" +
                                funSqlText(rowrecord[2]) + "','" +
                                funSqlText(rowrecord[3]) + "','" +
                                funSqlText(rowrecord[4]) + "','" +
                                funSqlText(rowrecord[5]) + "','" +
                                funSqlText(rowrecord[6]) + "','" +
                                funSqlText(rowrecord[7]) + "','" +
                                funSqlText(rowrecord[8]) + "'";
                            tablename = "mut_kharedi_buyer";

                            cmd1 = objDB.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                            objDB.SetInParameter(cmd1, "@para_schema_name", DbType.String, SchemaName);
                            objDB.SetInParameter(cmd1, "@para_table_name", DbType.String, tablename);
                            objDB.SetInParameter(cmd1, "@para_column_name", DbType.String, columnname);
                            objDB.SetInParameter(cmd1, "@para_column_value", DbType.String, columnvalue);
                            objDB.SetInParameter(cmd1, "@para_login_id", DbType.String, sLogin_Id);
                            objDB.SetInParameter(cmd1, "@para_app_name", DbType.String, "eMutation");
                            retdmut = objDB.ExecuteNonQuery(cmd1);
                        }
                    }
                }

                // mut_deal takes the header's information column as deal_text, one row per pin
                // row. Here ccode is read by column name rather than by position 1.
                foreach (DataRow rowrecord in dtpintable.Rows)
                {
                    {
                        {
                            columnname = "ccode ,mut_no ,deal_text,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
                            // The value for ccode comes from rowboja["ccode"], while the rollback
                            // deletes by the ccode read from position 1. Both must refer to the
                            // same value for the rollback to match these rows.
                            columnvalue = "'" + funSqlText(rowboja["ccode"]) + "'," +
                                +Convert.ToInt32(mut_no) + ",'" +
                                funSqlText(rowboja["information"]) + "','" +
                                funSqlText(rowrecord[0]) + "','" +
                                funSqlText(rowrecord[1]) + "','" +
                                funSqlText(rowrecord[2]) + "','" +
                                funSqlText(rowrecord[3]) + "','" +
                                funSqlText(rowrecord[4]) + "','" +
                                funSqlText(rowrecord[5]) + "','" +
                                funSqlText(rowrecord[6]) + "','" +
                                funSqlText(rowrecord[7]) + "','" +
                                funSqlText(rowrecord[8]) + "'";
                            tablename = "mut_deal";

                            cmd1 = objDB.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                            objDB.SetInParameter(cmd1, "@para_schema_name", DbType.String, SchemaName);
                            objDB.SetInParameter(cmd1, "@para_table_name", DbType.String, tablename);
                            objDB.SetInParameter(cmd1, "@para_column_name", DbType.String, columnname);
                            objDB.SetInParameter(cmd1, "@para_column_value", DbType.String, columnvalue);
                            objDB.SetInParameter(cmd1, "@para_login_id", DbType.String, sLogin_Id);
                            objDB.SetInParameter(cmd1, "@para_app_name", DbType.String, "eMutation");
                            retdmut = objDB.ExecuteNonQuery(cmd1);
                        }
                    }
                }

                // tblrordetails keys the mutation by the column mutationno, not mut_no, and marks
                // each row with pending_mut_flag 'T'. funcRollBackEntry uses mutationno for this
                // table for the same reason.
                foreach (DataRow rowrecord in dtpintable.Rows)
                {
                    {
                        {
                            columnname = "ccode ,mutationno,numeric_pin,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,pending_mut_flag";
                            // pin row position 0 is written twice, as numeric_pin and as pin, so
                            // this list has 13 columns but only nine distinct pin values.
                            columnvalue = "'" + funSqlText(rowboja["ccode"]) + "'," +
                                +Convert.ToInt32(mut_no) + ",'" +
                                funSqlText(rowrecord[0]) + "','" +
                                funSqlText(rowrecord[0]) + "','" +

                                funSqlText(rowrecord[1]) + "','" +
                                funSqlText(rowrecord[2]) + "','" +
                                funSqlText(rowrecord[3]) + "','" +
                                funSqlText(rowrecord[4]) + "','" +
                                funSqlText(rowrecord[5]) + "','" +
                                funSqlText(rowrecord[6]) + "','" +
                                funSqlText(rowrecord[7]) + "','" +
                                funSqlText(rowrecord[8]) + "','T'";
                            tablename = "tblrordetails";

                            cmd1 = objDB.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                            objDB.SetInParameter(cmd1, "@para_schema_name", DbType.String, SchemaName);
                            objDB.SetInParameter(cmd1, "@para_table_name", DbType.String, tablename);
                            objDB.SetInParameter(cmd1, "@para_column_name", DbType.String, columnname);
                            objDB.SetInParameter(cmd1, "@para_column_value", DbType.String, columnvalue);
                            objDB.SetInParameter(cmd1, "@para_login_id", DbType.String, sLogin_Id);
                            objDB.SetInParameter(cmd1, "@para_app_name", DbType.String, "eMutation");
                            objDB.ExecuteNonQuery(cmd1);
                        }

                    }
                }

                // A zero in any of the four tracked counts aborts the entry. The failure text is
                // shown and every table is cleared for this ccode and mut_no before returning. The
                // tblrordetails count is not captured, so it does not take part in this check.
                if (retamut == 0 || retbmut == 0 || retcmut == 0 || retdmut == 0)
                {
                    lblMessage.Text = "माहिती साठवली नाही";
                    funcRollBackEntry(DataBaseName, SchemaName, ccode, mut_no);
                    return;
                }
                else
                {
                    // On success the label shows the saved-entry text followed by the new mutation
                    // number, for example 42.
                    lblMessage.Text = "माहिती साठवली फ़्रेरफ़ार क्रमांक . " + mut_no;
                }
            }
            catch (NpgsqlException exnpsql)
            {
                // The first text is replaced a few lines below, so after the rollback the user
                // sees only the not-saved text, or the exception reaches the page first.
                lblMessage.Text = "समस्या :";
                // Database errors raised from any insert remove whatever rows were already written
                // for this mutation number before the exception is rethrown.
                funcRollBackEntry(DataBaseName, SchemaName, ccode, mut_no);

                lblMessage.Text = "माहिती साठवली नाही";

                // Rethrowing with throw followed by the variable resets the exception's stack
                // trace to this line.
                throw exnpsql;
            }
            catch (Exception ex)
            {
                lblMessage.Text = "समस्या :";
                funcRollBackEntry(DataBaseName, SchemaName, ccode, mut_no);

                lblMessage.Text = "माहिती साठवली नाही";

                throw ex;
            }
        }


        /// <summary>
        /// Same flow as funInsertUpdateDataInputEntryreallocation, but written to the verify_
        /// copies of mutregister, mut_kharedi, mut_kharedi_seller, mut_kharedi_buyer and mut_deal
        /// through sptblmutregister_all. It does not write to tblrordetails, sends no login or app
        /// name to the procedure, and never sets a success message. Rollback goes through
        /// func.funcRollBackEntry_verify with the mutation number passed as a string.
        /// </summary>
        public void funInsertUpdateDataInputEntryreallocation_verify(string DataBaseName, string SchemaName, DataTable dtpintable, ref DataTable dtboja, ref Label lblMessage)
        {
            string registerType;
            string ccode;
            int talukaid;
            int mut_no;
            int varfa = 0;
            int nondfa = 0;
            DataRow rowboja = dtboja.Rows[0];
            ccode = Convert.ToString(rowboja[1]);
            talukaid = Convert.ToInt32(rowboja[2]);

            DataBaseHandler objDBBoja = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
            string strtdMutNumStmt = "select max(mut_no)+1 from " + SchemaName + ".m_village_census where ccode=@para_ccode";
            DbCommand dtcmdMutNum = objDBBoja.SetCommandText(strtdMutNumStmt, CommandType.Text);
            objDBBoja.SetInParameter(dtcmdMutNum, "@para_ccode", DbType.String, ccode);
            // The number is read from the same m_village_census query as the non-verify method. A
            // verify entry made right after a normal entry for the same ccode therefore gets the
            // same number when no census row has been updated in between.
            mut_no = objDBBoja.ExecuteScalar(dtcmdMutNum);

            string sLogin_Id = objclscommonfunc.funReturnSingleValue(DataBaseName, SchemaName + ".m_officermast", "username", "ccode='" + ccode.Replace("'", "''") + "' and user_type='1'", "");

            try
            {
                varfa = 57;
                nondfa = 66;
                registerType = "Itar-M";
                int retamut = 0;
                int retbmut = 0;
                int retcmut = 0;
                int retdmut = 0;
                // The header goes to verify_mutregister; the column and value strings are built
                // exactly as in the non-verify method.
                string tablename = "verify_mutregister";
                string columnname = "";
                string columnvalue = "";
                columnname = "ccode ,mut_no ,mut_type,mut_name,ref_no1,ref_no2,ref_date1,ref_date2,mut_date,mut_info_date,mut_status_code,talathi_id";
                columnvalue = "'" + funSqlText(rowboja[1]) + "'," +
                    +Convert.ToInt32(mut_no) + "," +
                    +Convert.ToInt32(rowboja[3]) + ",'" +
                    funSqlText(rowboja[4]) + "','" +
                    Convert.ToString("") + "','" +
                    Convert.ToString("") + "','" +
                    func.ConvertDateToMMddyyyyFormat(Convert.ToString(rowboja[8])) + "','" +
                    func.ConvertDateToMMddyyyyFormat(Convert.ToString(rowboja[9])) + "','" +
                    func.ConvertDateToMMddyyyyFormat(Convert.ToString(rowboja[10])) + "','" +
                    func.ConvertDateToMMddyyyyFormat(Convert.ToString(rowboja[11])) + "'," +
                    "1,'" +
                    funSqlText(rowboja["user_name"]) + "'";

                DataBaseHandler objDB = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");

                // This procedure takes only four inputs: schema, table, column list and value
                // list. Adding the login or app parameters here changes the call signature the
                // database must accept.
                DbCommand cmd1 = objDB.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                objDB.SetInParameter(cmd1, "@para_schema_name", DbType.String, SchemaName);
                objDB.SetInParameter(cmd1, "@para_table_name", DbType.String, tablename);
                objDB.SetInParameter(cmd1, "@para_column_name", DbType.String, columnname);
                objDB.SetInParameter(cmd1, "@para_column_value", DbType.String, columnvalue);
                // As above, a zero count in retamut makes the final check roll the entry back.
                retamut = objDB.ExecuteNonQuery(cmd1);

                // One verify_mut_kharedi row per pin row, with the same fixed or_code3 and remark
                // values as the non-verify method.
                foreach (DataRow rowrecord in dtpintable.Rows)
                {
                    {
                        columnname = "ccode ,mut_no,or_code3,remark,pin,pin1,pin2,pin3,pin4 ,pin5 ,pin6 ,pin7 ,pin8";
                        columnvalue = "'" + funSqlText(rowboja[1]) + "'," +
                            +Convert.ToInt32(mut_no) + "," +
                            +Convert.ToInt32(nondfa) + ",'" +
                            Convert.ToString(registerType) + "','" +
                            funSqlText(rowrecord[0]) + "','" +
                            funSqlText(rowrecord[1]) + "','" +
                            funSqlText(rowrecord[2]) + "','" +
                            funSqlText(rowrecord[3]) + "','" +
                            funSqlText(rowrecord[4]) + "','" +
                            funSqlText(rowrecord[5]) + "','" +
                            funSqlText(rowrecord[6]) + "','" +
                            funSqlText(rowrecord[7]) + "','" +
                            funSqlText(rowrecord[8]) + "'";
                        // With an empty dtpintable, none of these loops runs, retbmut stays 0, and
                        // the entry is rolled back.
                        tablename = "verify_mut_kharedi";
                        cmd1 = objDB.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                        objDB.SetInParameter(cmd1, "@para_schema_name", DbType.String, SchemaName);
                        objDB.SetInParameter(cmd1, "@para_table_name", DbType.String, tablename);
                        objDB.SetInParameter(cmd1, "@para_column_name", DbType.String, columnname);
                        objDB.SetInParameter(cmd1, "@para_column_value", DbType.String, columnvalue);
                        retbmut = objDB.ExecuteNonQuery(cmd1);
                    }
                }



                foreach (DataRow rowrecord in dtpintable.Rows)
                {
                    {
                        columnname = "ccode ,mut_no ,seller_khata_no,fname,mname,lname,topan_name,tenure_code,pin,pin1,pin2,pin3,pin4 ,pin5,pin6 ,pin7 ,pin8";
                        columnvalue = "'" + funSqlText(rowboja[1]) + "'," +
                            +Convert.ToInt32(mut_no) + ",'" +
                            funSqlText(rowboja[15]) + "','" +
                            funSqlText(rowboja[16]) + "','" +
                            funSqlText(rowboja[17]) + "','" +
                            funSqlText(rowboja[18]) + "','" +
                            funSqlText(rowboja[19]) + "'," +
                            +Convert.ToInt32(rowboja[20]) + "";
                        columnvalue = columnvalue + ",'" + funSqlText(rowrecord[0]) + "','" +
                            funSqlText(rowrecord[1]) + "','" +
                            funSqlText(rowrecord[2]) + "','" +
                            funSqlText(rowrecord[3]) + "','" +
                            funSqlText(rowrecord[4]) + "','" +
                            funSqlText(rowrecord[5]) + "','" +
                            funSqlText(rowrecord[6]) + "','" +
                            funSqlText(rowrecord[7]) + "','" +
                            funSqlText(rowrecord[8]) + "'";
                        tablename = "verify_mut_kharedi_seller";
                        cmd1 = objDB.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                        objDB.SetInParameter(cmd1, "@para_schema_name", DbType.String, SchemaName);
                        objDB.SetInParameter(cmd1, "@para_table_name", DbType.String, tablename);
                        objDB.SetInParameter(cmd1, "@para_column_name", DbType.String, columnname);
                        objDB.SetInParameter(cmd1, "@para_column_value", DbType.String, columnvalue);
                        retcmut = objDB.ExecuteNonQuery(cmd1);
                    }
                }


                foreach (DataRow rowrecord in dtpintable.Rows)
                {
                    {
                        columnname = "ccode ,mut_no ,fname,khata_no,buyer_doc_type1,buyer_name,tenure_code,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";

                        // Same buyer value layout as the non-verify method, including the fixed
                        // text literal for buyer_name and header position 20 as tenure_code.
                        columnvalue = "'" + funSqlText(rowboja[1]) + "'," +
                            +Convert.ToInt32(mut_no) + ",'" +
                            funSqlText(rowboja[12]) + "','" +
                            funSqlText(rowboja[15]) + "'," +
                            +Convert.ToInt32(varfa) + ",'पुनर्वसन कायद्यान्वये हस्तांतरणास बंदी.' ," +
                            +Convert.ToInt32(rowboja[20]) + ",'" +
                            funSqlText(rowrecord[0]) + "','" +
                            funSqlText(rowrecord[1]) + "','" +
                            funSqlText(rowrecord[2]) + "','" +
                            funSqlText(rowrecord[3]) + "','" +
                            funSqlText(rowrecord[4]) + "','" +
                            funSqlText(rowrecord[5]) + "','" +
                            funSqlText(rowrecord[6]) + "','" +
                            funSqlText(rowrecord[7]) + "','" +
                            funSqlText(rowrecord[8]) + "'";
                        tablename = "verify_mut_kharedi_buyer";

                        cmd1 = objDB.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                        objDB.SetInParameter(cmd1, "@para_schema_name", DbType.String, SchemaName);
                        objDB.SetInParameter(cmd1, "@para_table_name", DbType.String, tablename);
                        objDB.SetInParameter(cmd1, "@para_column_name", DbType.String, columnname);
                        objDB.SetInParameter(cmd1, "@para_column_value", DbType.String, columnvalue);
                        retdmut = objDB.ExecuteNonQuery(cmd1);
                    }
                }

                foreach (DataRow rowrecord in dtpintable.Rows)
                {
                    {
                        columnname = "ccode ,mut_no ,deal_text,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
                        columnvalue = "'" + funSqlText(rowboja["ccode"]) + "'," +
                            +Convert.ToInt32(mut_no) + ",'" +
                            funSqlText(rowboja["information"]) + "','" +
                            funSqlText(rowrecord[0]) + "','" +
                            funSqlText(rowrecord[1]) + "','" +
                            funSqlText(rowrecord[2]) + "','" +
                            funSqlText(rowrecord[3]) + "','" +
                            funSqlText(rowrecord[4]) + "','" +
                            funSqlText(rowrecord[5]) + "','" +
                            funSqlText(rowrecord[6]) + "','" +
                            funSqlText(rowrecord[7]) + "','" +
                            funSqlText(rowrecord[8]) + "'";
                        tablename = "verify_mut_deal";

                        cmd1 = objDB.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                        objDB.SetInParameter(cmd1, "@para_schema_name", DbType.String, SchemaName);
                        objDB.SetInParameter(cmd1, "@para_table_name", DbType.String, tablename);
                        objDB.SetInParameter(cmd1, "@para_column_name", DbType.String, columnname);
                        objDB.SetInParameter(cmd1, "@para_column_value", DbType.String, columnvalue);
                        retdmut = objDB.ExecuteNonQuery(cmd1);
                    }
                }
                // Only the failure case is handled here. On success the method returns without
                // touching lblMessage, so the caller must set any success text itself.
                if (retamut == 0 || retbmut == 0 || retcmut == 0 || retdmut == 0)
                {
                    lblMessage.Text = "माहिती साठवली नाही";
                    // Rollback of the verify tables is delegated to func, with mut_no converted to
                    // its decimal string, for example "42".
                    func.funcRollBackEntry_verify(DataBaseName, SchemaName, ccode, Convert.ToString(mut_no));
                    return;
                }
            }
            catch (NpgsqlException exnpsql)
            {
                // The label is set twice as in the non-verify method; only the last text stays if
                // the page renders.
                lblMessage.Text = "समस्या :";
                func.funcRollBackEntry_verify(DataBaseName, SchemaName, ccode, Convert.ToString(mut_no));

                lblMessage.Text = "माहिती साठवली नाही";

                throw exnpsql;
            }
            catch (Exception ex)
            {
                lblMessage.Text = "समस्या :";
                func.funcRollBackEntry_verify(DataBaseName, SchemaName, ccode, Convert.ToString(mut_no));

                lblMessage.Text = "माहिती साठवली नाही";

                throw ex;
            }
        }



        /// <summary>
        /// Deletes every row of one mutation from the six non-verify tables that
        /// funInsertUpdateDataInputEntryreallocation writes. Rows are matched by ccode plus mut_no,
        /// or by mutationno for tblrordetails. Tables with no matching rows simply delete nothing,
        /// so it can be called after a partial save.
        /// </summary>
        public void funcRollBackEntry(string DataBaseName, string SchemaName, string ccode, int mut_no)
        {
            // A null ccode becomes an empty string, and single quotes are doubled because the
            // value is placed inside a literal SQL condition, e.g. O'K becomes O''K.
            string safeCcode = (ccode ?? "").Replace("'", "''");
            string sLogin_Id = objclscommonfunc.funReturnSingleValue(DataBaseName, SchemaName + ".m_officermast", "username", "ccode='" + safeCcode + "' and user_type='1'", "");
            DataBaseHandler objDB = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");

            // The names are joined to SchemaName below, so they must be bare table names without a
            // schema prefix.
            string[] row = new string[] { "mut_kharedi", "mut_kharedi_seller", "mut_kharedi_buyer", "mutregister", "mut_deal", "tblrordetails" };

            for (int i = 0; i < row.Length; i++)
            {
                DbCommand dtDeleteCommand = objDB.SetCommandText(SchemaName + ".sp_delete_em", CommandType.StoredProcedure);
                objDB.SetInParameter(dtDeleteCommand, "@para_table_name", DbType.String, SchemaName + "." + row[i]);
                // The condition is built as text and passed to sp_delete_em. For ccode A1 and
                // mut_no 42 it reads ccode='A1' and mut_no=42, or ccode='A1' and mutationno=42 for
                // tblrordetails.
                objDB.SetInParameter(dtDeleteCommand, "@para_condition_column", DbType.String, "ccode='" + safeCcode + "' and " + (row[i] == "tblrordetails" ? "mutationno=" : "mut_no=") + mut_no);
                objDB.SetInParameter(dtDeleteCommand, "@para_login_id", DbType.String, sLogin_Id);
                objDB.SetInParameter(dtDeleteCommand, "@para_app_name", DbType.String, "eMutation");
                int retCtrl = objDB.ExecuteNonQuery(dtDeleteCommand);
                // Each pass builds a new command object; its parameter collection is cleared after
                // execution before the next pass creates another one.
                dtDeleteCommand.Parameters.Clear();
            }
        }
    }
}
