/*
 * Writes a mutation entry into a PostgreSQL schema, either into the verify_ tables or into the
 * live mutation tables. Both methods take the first row of dtboja as the entry and each row of
 * dtpintable as one pin set. They compute the next mutation number as max(mut_no)+1 for the ccode,
 * write one register row, then write one row per pin set into each detail table. Inserts go
 * through a stored procedure that receives the table name, a column list and a matching pre-quoted
 * value string. A zero row count or an exception triggers a rollback keyed on ccode and mutation
 * number, and the label reports the outcome.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using Npgsql;
using NpgsqlTypes;
namespace TORTERIO.WebLMISLibrary
{
    public partial class clsCommonFunctionBoja
    {
        /// <summary>
        /// Writes the entry into the verify_ tables through sptblmutregister_all, in a fixed order.
        /// It reads the mutation number, writes verify_mutregister, then runs four loops over
        /// dtpintable that write verify_mut_kharedi, verify_mut_kharedi_seller,
        /// verify_mut_kharedi_buyer and verify_mut_deal. With 3 pin rows that makes 1 register row
        /// and 12 detail rows, all sharing one mut_no. lblMessage is written only on failure, so a
        /// successful run leaves its text unchanged. dtboja is only read, even though it is passed
        /// by ref.
        /// </summary>
        public void funInsertUpdateDataInputEntry_Lease_verify(string DataBaseName, string SchemaName, System.Data.DataTable dtpintable, ref System.Data.DataTable dtboja, ref System.Web.UI.WebControls.Label lblMessage)
        {
            string strWhereCond = "";
            string strSubstituteSchemaName = "";
            Int32 intMutationNo;
            int taluka_code = 0;
            int vill_code = 0;
            int phase = 0;
            // dtboja must hold at least one row, and only its first row is read. Positional
            // columns are used throughout: [1] is the ccode, also passed as
            // strSubstituteSchemaName; [2] is the taluka code; [3] and [4] are
            // the mutation type and name; [5] is the amount; [8] to [11] are dates; [12] to [21]
            // are the party and tenure fields. The columns must stay in this order.
            DataRow dr_village = dtboja.Rows[0];
            DataRow drPinTable;

            // The ccode from column 1 is the key for the mut_no lookup and for each rollback call
            // below, so it has to match the ccode written into the rows.
            strSubstituteSchemaName = Convert.ToString(dr_village[1]);
            // This conversion and the mut_no query below run outside the try. A non-numeric taluka
            // code or a failing query therefore throws before any row is written, and no rollback
            // runs.
            taluka_code = Convert.ToInt32(dr_village[2]);

            DataBaseHandler objDBHandler = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
            // Example: if the census rows for this ccode peak at mut_no 120, the new entry gets
            // 121. Only the ccode is bound as a parameter; SchemaName becomes part of the SQL
            // text, so it must be a valid schema name.
            string strSQL = "select max(mut_no)+1 from " + SchemaName + ".m_village_census where ccode=@para_ccode";
            System.Data.Common.DbCommand objDBCommand = objDBHandler.SetCommandText(strSQL, System.Data.CommandType.Text);
            objDBHandler.SetInParameter(objDBCommand, "@para_ccode", System.Data.DbType.String, strSubstituteSchemaName);
            // intMutationNo is assigned only here and is reused unchanged by every insert and by
            // the rollback calls. This shared value is what ties the register row and all detail
            // rows of one entry together.
            intMutationNo = objDBHandler.ExecuteScalar(objDBCommand);
            try
            {
                // These are fixed values, not read from input: vill_code is written to
                // buyer_doc_type1 in the buyer rows, and phase is written to or_code3 in the
                // kharedi rows.
                vill_code = 57;
                phase = 66;
                // pintext is inserted into the remark column without funEscapeLiteral, which holds
                // only while it stays a constant with no single quote.
                string pintext = "Itar-M";
                Int32 introws = 0, introws1 = 0, introws2 = 0, introws3 = 0;

                string tablename = "verify_mutregister";
                string strColumnName = "";
                string strColumnValue = "";
                // The value string must list its thirteen values in this column order. Text values
                // are escaped with funEscapeLiteral and wrapped in single quotes, while numbers
                // are appended bare. ref_no1 and ref_no2 get empty strings. Columns 8 to 11 become
                // ref_date1, ref_date2, mut_date and mut_info_date after
                // ConvertDateToMMddyyyyFormat. mut_status_code is the literal 1, and talathi_id
                // comes from the user_name column. Example start:
                // 'c1',121,3,'name',500.00,'','',...
                strColumnName = "ccode ,mut_no ,mut_type,mut_name,amount,ref_no1,ref_no2,ref_date1,ref_date2,mut_date,mut_info_date,mut_status_code,talathi_id";
                strColumnValue = "'" + funEscapeLiteral(dr_village[1]) + "'," + Convert.ToInt32(intMutationNo) + "," + Convert.ToInt32(dr_village[3]) + ",'" + funEscapeLiteral(dr_village[4]) + "'," + Convert.ToDecimal(dr_village[5]) + ",'" + Convert.ToString("") + "','" + Convert.ToString("");
                strColumnValue += "','" + funEscapeLiteral(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr_village[8]))) + "','" + funEscapeLiteral(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr_village[9]))) + "','" + funEscapeLiteral(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr_village[10]))) + "','" + funEscapeLiteral(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr_village[11]))) + "',1,'" + funEscapeLiteral(dr_village["user_name"]) + "'";

                // A second handler serves all the inserts; objDBHandler above is used only for the
                // mut_no query. Each later command is created from objDBHandler1 with its own
                // SetCommandText call.
                DataBaseHandler objDBHandler1 = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
                // sptblmutregister_all takes the schema, table name, column list and value list as
                // four string parameters. The same call shape repeats for each table below, and
                // only the table name and the two strings change.
                System.Data.Common.DbCommand objDBCommand1 = objDBHandler1.SetCommandText(SchemaName + ".sptblmutregister_all", System.Data.CommandType.StoredProcedure);
                objDBHandler1.SetInParameter(objDBCommand1, "@para_schema_name", System.Data.DbType.String, SchemaName);
                objDBHandler1.SetInParameter(objDBCommand1, "@para_table_name", System.Data.DbType.String, tablename);
                objDBHandler1.SetInParameter(objDBCommand1, "@para_column_name", System.Data.DbType.String, strColumnName);
                objDBHandler1.SetInParameter(objDBCommand1, "@para_column_value", System.Data.DbType.String, strColumnValue);
                // introws keeps the register's row count, which is checked only after all four
                // loops have run.
                introws = objDBHandler1.ExecuteNonQuery(objDBCommand1);

                // Writes one verify_mut_kharedi row per pin row. Each pin row needs at least nine
                // columns: [0] to [8] fill pin and pin1 to pin8 in that order, here and in the
                // three loops that follow.
                for (int i = 0; i < dtpintable.Rows.Count; i++)
                {

                    drPinTable = dtpintable.Rows[i];

                    strColumnName = "ccode ,mut_no,or_code3,remark,pin,pin1,pin2,pin3,pin4 ,pin5 ,pin6 ,pin7 ,pin8";
                    // or_code3 gets phase (66) and remark gets pintext. ccode comes from column 1
                    // and mut_no is the number read above, which links each detail row to the
                    // register row.
                    strColumnValue = "'" + funEscapeLiteral(dr_village[1]) + "'," + Convert.ToInt32(intMutationNo) + "," + Convert.ToInt32(phase) + ",'" + Convert.ToString(pintext) + "','" + funEscapeLiteral(drPinTable[0]) + "','" + funEscapeLiteral(drPinTable[1]) + "','" + funEscapeLiteral(drPinTable[2]);
                    strColumnValue += "','" + funEscapeLiteral(drPinTable[3]) + "','" + funEscapeLiteral(drPinTable[4]) + "','" + funEscapeLiteral(drPinTable[5]) + "','" + funEscapeLiteral(drPinTable[6]) + "','" + funEscapeLiteral(drPinTable[7]) + "','" + funEscapeLiteral(drPinTable[8]) + "'";

                    string tablename1 = "verify_mut_kharedi";
                    System.Data.Common.DbCommand objDBCommand2 = objDBHandler1.SetCommandText(SchemaName + ".sptblmutregister_all", System.Data.CommandType.StoredProcedure);
                    objDBHandler1.SetInParameter(objDBCommand2, "@para_schema_name", System.Data.DbType.String, SchemaName);
                    objDBHandler1.SetInParameter(objDBCommand2, "@para_table_name", System.Data.DbType.String, tablename1);
                    objDBHandler1.SetInParameter(objDBCommand2, "@para_column_name", System.Data.DbType.String, strColumnName);
                    objDBHandler1.SetInParameter(objDBCommand2, "@para_column_value", System.Data.DbType.String, strColumnValue);
                    introws1 = objDBHandler1.ExecuteNonQuery(objDBCommand2);

                }

                // The seller values come from the first dtboja row on every pass, so with several
                // pin rows the same seller data repeats and only the pin columns differ. Column 15
                // fills seller_khata_no, columns 16 to 19 fill fname, mname, lname and topan_name,
                // and columns 20 and 21 fill tenure_code and tenure_sub_code.
                for (int i = 0; i < dtpintable.Rows.Count; i++)
                {

                    drPinTable = dtpintable.Rows[i];
                    strColumnName = "ccode ,mut_no ,seller_khata_no,fname,mname,lname,topan_name,tenure_code,tenure_sub_code,pin,pin1,pin2,pin3,pin4 ,pin5,pin6 ,pin7 ,pin8";
                    strColumnValue = "'" + funEscapeLiteral(dr_village[1]) + "'," + Convert.ToInt32(intMutationNo);
                    // Columns 20 and 21 go through Convert.ToInt32, so a non-numeric or DBNull
                    // tenure value throws inside the try. That exception rolls back the register
                    // row and any rows written by earlier loops.
                    strColumnValue += ",'" + funEscapeLiteral(dr_village[15]) + "','" + funEscapeLiteral(dr_village[16]) + "','" + funEscapeLiteral(dr_village[17]) + "','" + funEscapeLiteral(dr_village[18]) + "','" + funEscapeLiteral(dr_village[19]) + "'," + Convert.ToInt32(dr_village[20]) + "," + Convert.ToInt32(dr_village[21]);
                    strColumnValue += ",'" + funEscapeLiteral(drPinTable[0]) + "','" + funEscapeLiteral(drPinTable[1]) + "','" + funEscapeLiteral(drPinTable[2]);
                    strColumnValue += "','" + funEscapeLiteral(drPinTable[3]) + "','" + funEscapeLiteral(drPinTable[4]) + "','" + funEscapeLiteral(drPinTable[5]) + "','" + funEscapeLiteral(drPinTable[6]) + "','" + funEscapeLiteral(drPinTable[7]) + "','" + funEscapeLiteral(drPinTable[8]) + "'";
                    string tablename2 = "verify_mut_kharedi_seller";
                    System.Data.Common.DbCommand objDBCommand3 = objDBHandler1.SetCommandText(SchemaName + ".sptblmutregister_all", System.Data.CommandType.StoredProcedure);
                    objDBHandler1.SetInParameter(objDBCommand3, "@para_schema_name", System.Data.DbType.String, SchemaName);
                    objDBHandler1.SetInParameter(objDBCommand3, "@para_table_name", System.Data.DbType.String, tablename2);
                    objDBHandler1.SetInParameter(objDBCommand3, "@para_column_name", System.Data.DbType.String, strColumnName);
                    objDBHandler1.SetInParameter(objDBCommand3, "@para_column_value", System.Data.DbType.String, strColumnValue);
                    introws2 = objDBHandler1.ExecuteNonQuery(objDBCommand3);
                }

                // In the buyer rows, fname is column 12, address is column 13, usrno is the
                // literal 0, khata_no is column 15 again, buyer_doc_type1 is the constant
                // vill_code, and the tenure codes are columns 20 and 21.
                for (int i = 0; i < dtpintable.Rows.Count; i++)
                {

                    drPinTable = dtpintable.Rows[i];
                    strColumnName = "ccode ,mut_no ,fname,address,usrno,khata_no,buyer_doc_type1,buyer_name,tenure_code,tenure_sub_code,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
                    strColumnValue = "'" + funEscapeLiteral(dr_village[1]) + "'," + Convert.ToInt32(intMutationNo);
                    // buyer_name holds a composed sentence rather than a name. It joins the
                    // buyer_name column, columns 12 and 13, the amount in column 5 and the
                    // ref_date1 and topan_name columns. Each piece is escaped separately and the
                    // whole sentence sits inside one pair of quotes. The amount and ref_date1 are
                    // used as stored, without the date conversion applied to the register row.
                    // dtboja must therefore also carry columns named buyer_name, ref_date1 and
                    // topan_name.
                    strColumnValue += ",'" + funEscapeLiteral(dr_village[12]) + "','" + funEscapeLiteral(dr_village[13]) + "',0,'" + funEscapeLiteral(dr_village[15]) + "'," + Convert.ToInt32(vill_code) + ",'" + funEscapeLiteral(dr_village["buyer_name"]) + " यांनी " + funEscapeLiteral(dr_village[12]) + " " + funEscapeLiteral(dr_village[13]) + " यांना र.रु. " + funEscapeLiteral(dr_village[5]) + "/- घेऊन दिनांक " + funEscapeLiteral(dr_village["ref_date1"]) + " पासून " + funEscapeLiteral(dr_village["topan_name"]) + " भाड्याने दिले.'," + Convert.ToInt32(dr_village[20]) + "," + Convert.ToInt32(dr_village[21]);
                    strColumnValue += ",'" + funEscapeLiteral(drPinTable[0]) + "','" + funEscapeLiteral(drPinTable[1]) + "','" + funEscapeLiteral(drPinTable[2]);
                    strColumnValue += "','" + funEscapeLiteral(drPinTable[3]) + "','" + funEscapeLiteral(drPinTable[4]) + "','" + funEscapeLiteral(drPinTable[5]) + "','" + funEscapeLiteral(drPinTable[6]) + "','" + funEscapeLiteral(drPinTable[7]) + "','" + funEscapeLiteral(drPinTable[8]) + "'";
                    string tablename3 = "verify_mut_kharedi_buyer";
                    System.Data.Common.DbCommand objDBCommand4 = objDBHandler1.SetCommandText(SchemaName + ".sptblmutregister_all", System.Data.CommandType.StoredProcedure);
                    objDBHandler1.SetInParameter(objDBCommand4, "@para_schema_name", System.Data.DbType.String, SchemaName);
                    objDBHandler1.SetInParameter(objDBCommand4, "@para_table_name", System.Data.DbType.String, tablename3);
                    objDBHandler1.SetInParameter(objDBCommand4, "@para_column_name", System.Data.DbType.String, strColumnName);
                    objDBHandler1.SetInParameter(objDBCommand4, "@para_column_value", System.Data.DbType.String, strColumnValue);
                    introws3 = objDBHandler1.ExecuteNonQuery(objDBCommand4);
                }

                // The deal rows read ccode by column name instead of position 1. Both must hold
                // the same value, or the deal rows carry a different key than the register row and
                // the rollback. deal_text comes from the information column.
                for (int i = 0; i < dtpintable.Rows.Count; i++)
                {

                    drPinTable = dtpintable.Rows[i];
                    strColumnName = "ccode ,mut_no ,deal_text,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
                    strColumnValue = "'" + funEscapeLiteral(dr_village["ccode"]) + "'," + Convert.ToInt32(intMutationNo) + ",'" + funEscapeLiteral(dr_village["information"]) + "','" + funEscapeLiteral(drPinTable[0]) + "','" + funEscapeLiteral(drPinTable[1]) + "','" + funEscapeLiteral(drPinTable[2]);
                    strColumnValue += "','" + funEscapeLiteral(drPinTable[3]) + "','" + funEscapeLiteral(drPinTable[4]) + "','" + funEscapeLiteral(drPinTable[5]) + "','" + funEscapeLiteral(drPinTable[6]) + "','" + funEscapeLiteral(drPinTable[7]) + "','" + funEscapeLiteral(drPinTable[8]) + "'";
                    string tablename7 = "verify_mut_deal";
                    System.Data.Common.DbCommand objDBCommand7 = objDBHandler1.SetCommandText(SchemaName + ".sptblmutregister_all", System.Data.CommandType.StoredProcedure);
                    objDBHandler1.SetInParameter(objDBCommand7, "@para_schema_name", System.Data.DbType.String, SchemaName);
                    objDBHandler1.SetInParameter(objDBCommand7, "@para_table_name", System.Data.DbType.String, tablename7);
                    objDBHandler1.SetInParameter(objDBCommand7, "@para_column_name", System.Data.DbType.String, strColumnName);
                    objDBHandler1.SetInParameter(objDBCommand7, "@para_column_value", System.Data.DbType.String, strColumnValue);
                    introws3 = objDBHandler1.ExecuteNonQuery(objDBCommand7);
                }


                // An empty dtpintable leaves introws1, introws2 and introws3 at 0, so this branch
                // fires even when the register row was written; the verify rows written are taken
                // back. Each counter holds only the count from the last pass of its loop. introws3
                // ends up holding the deal-row count, because the deal loop writes it after the buyer loop.
                if ((introws == 0) || (introws1 == 0) || (introws2 == 0) || (introws3 == 0))
                {
                    // There is no else branch, so a successful run sets no message. The rollback
                    // receives the mutation number converted to a string.
                    lblMessage.Text = "माहिती साठवली नाही";
                    func.funcRollBackEntry_verify(DataBaseName, SchemaName, strSubstituteSchemaName, Convert.ToString(intMutationNo));
                }


            }
            catch (NpgsqlException ex)
            {
                // This clause must stay ahead of the general Exception clause, because C# rejects
                // a catch for a derived exception type placed after one for its base. It performs
                // the same rollback as the general clause and rethrows.
                lblMessage.Text = "समस्या :";
                func.funcRollBackEntry_verify(DataBaseName, SchemaName, strSubstituteSchemaName, Convert.ToString(intMutationNo));
                lblMessage.Text = "माहिती साठवली नाही";
                throw ex;
            }
            catch (Exception ex)
            {
                lblMessage.Text = "समस्या :";
                // This path rolls back the verify tables by ccode and mutation number before rethrowing,
                // so partial rows from this mutation are removed. The label keeps only the last message.
                func.funcRollBackEntry_verify(DataBaseName, SchemaName, strSubstituteSchemaName, Convert.ToString(intMutationNo));
                lblMessage.Text = "माहिती साठवली नाही";
                throw ex;

            }
        }

        /// <summary>
        /// Writes the entry into the live tables through sptblmutregister_all_em, which also takes
        /// a login id and an application name. Unlike the verify method, it leaves out the amount
        /// and tenure_sub_code columns and fills usrno from column 14. It also adds one
        /// tblrordetails row per pin row and sets a success message that carries the mutation
        /// number. Rollback goes through funcRollBackEntry, with the number passed as an int.
        /// </summary>
        public void funInsertUpdateDataInputEntrynew(string DataBaseName, string SchemaName, System.Data.DataTable dtpintable, ref System.Data.DataTable dtboja, ref System.Web.UI.WebControls.Label lblMessage)
        {
            string strWhereCond = "";
            string strSubstituteSchemaName = "";
            int taluka_code = 0;
            Int32 intMutationNo;
            int vill_code = 0;
            // Only the first row is read, with the same positional layout as the verify method
            // plus column 14. An empty dtboja throws here, before the try, so no rollback runs.
            DataRow dr_village = dtboja.Rows[0];
            int phase = 0;
            string UserName;

            strSubstituteSchemaName = Convert.ToString(dr_village[1]);
            taluka_code = Convert.ToInt32(dr_village[2]);

            DataBaseHandler objDBHandler = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
            string strSQL = "select max(mut_no)+1 from " + SchemaName + ".m_village_census where ccode=@para_ccode";
            System.Data.Common.DbCommand objDBCommand = objDBHandler.SetCommandText(strSQL, System.Data.CommandType.Text);
            objDBHandler.SetInParameter(objDBCommand, "@para_ccode", System.Data.DbType.String, strSubstituteSchemaName);
            intMutationNo = objDBHandler.ExecuteScalar(objDBCommand);
            // The login id is the username of the m_officermast row for this ccode whose user_type
            // is '1'. The ccode is embedded in the condition with its single quotes doubled, and
            // the ?? turns a null into an empty string. This lookup runs before the try, so if it
            // fails no rollback runs.
            UserName = objclscommonfunc.funReturnSingleValue(DataBaseName, SchemaName + ".m_officermast", "username", "ccode='" + (strSubstituteSchemaName ?? "").Replace("'", "''") + "' and user_type='1'", "");
            try
            {
                vill_code = 57;
                phase = 66;
                string pintext = "Itar-M";
                Int32 introws = 0, introws1 = 0, introws2 = 0, introws3 = 0;

                // tablename is reused: it is mutregister here, mut_kharedi in the first loop and
                // tblrordetails in the last loop. Its value at any point depends on how far
                // execution has got.
                string tablename = "mutregister";
                string tablenameseller = "";
                string tablenamebuyer = "";
                string tablenamedeal = "";

                string strColumnName = "";
                string strColumnValue = "";
                // Twelve columns, one fewer than the verify register, because amount is not
                // written here. The value string drops column 5 to match and keeps the same
                // handling for the dates, the status and talathi_id.
                strColumnName = "ccode ,mut_no ,mut_type,mut_name,ref_no1,ref_no2,ref_date1,ref_date2,mut_date,mut_info_date,mut_status_code,talathi_id";
                strColumnValue = "'" + funEscapeLiteral(dr_village[1]) + "'," + Convert.ToInt32(intMutationNo) + "," + Convert.ToInt32(dr_village[3]) + ",'" + funEscapeLiteral(dr_village[4]) + "','" + Convert.ToString("") + "','" + Convert.ToString("");
                strColumnValue += "','" + funEscapeLiteral(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr_village[8]))) + "','" + funEscapeLiteral(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr_village[9]))) + "','" + funEscapeLiteral(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr_village[10]))) + "','" + funEscapeLiteral(func.ConvertDateToMMddyyyyFormat(Convert.ToString(dr_village[11]))) + "',1,'" + funEscapeLiteral(dr_village["user_name"]) + "'";

                DataBaseHandler objDBHandler1 = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
                System.Data.Common.DbCommand objDBCommand1 = objDBHandler1.SetCommandText(SchemaName + ".sptblmutregister_all_em", System.Data.CommandType.StoredProcedure);
                objDBHandler1.SetInParameter(objDBCommand1, "@para_schema_name", System.Data.DbType.String, SchemaName);
                objDBHandler1.SetInParameter(objDBCommand1, "@para_table_name", System.Data.DbType.String, tablename);
                objDBHandler1.SetInParameter(objDBCommand1, "@para_column_name", System.Data.DbType.String, strColumnName);
                objDBHandler1.SetInParameter(objDBCommand1, "@para_column_value", System.Data.DbType.String, strColumnValue);
                // The login id and the fixed application name eMutation are passed with each _em
                // call below.
                objDBHandler1.SetInParameter(objDBCommand1, "@para_login_id", System.Data.DbType.String, UserName);
                objDBHandler1.SetInParameter(objDBCommand1, "@para_app_name", System.Data.DbType.String, "eMutation");
                introws = objDBHandler1.ExecuteNonQuery(objDBCommand1);



                // Writes the same kharedi row as the verify method, with or_code3 set to phase and
                // remark set to pintext, but into mut_kharedi.
                for (int i = 0; i < dtpintable.Rows.Count; i++)
                {
                    DataRow drPinTable = dtpintable.Rows[i];

                    strColumnName = "ccode ,mut_no,or_code3,remark,pin,pin1,pin2,pin3,pin4 ,pin5 ,pin6 ,pin7 ,pin8";
                    strColumnValue = "'" + funEscapeLiteral(dr_village[1]) + "'," + Convert.ToInt32(intMutationNo) + "," + Convert.ToInt32(phase) + ",'" + Convert.ToString(pintext) + "','" + funEscapeLiteral(drPinTable[0]) + "','" + funEscapeLiteral(drPinTable[1]) + "','" + funEscapeLiteral(drPinTable[2]);
                    strColumnValue += "','" + funEscapeLiteral(drPinTable[3]) + "','" + funEscapeLiteral(drPinTable[4]) + "','" + funEscapeLiteral(drPinTable[5]) + "','" + funEscapeLiteral(drPinTable[6]) + "','" + funEscapeLiteral(drPinTable[7]) + "','" + funEscapeLiteral(drPinTable[8]) + "'";

                    tablename = "mut_kharedi";
                    System.Data.Common.DbCommand objDBCommand2 = objDBHandler1.SetCommandText(SchemaName + ".sptblmutregister_all_em", System.Data.CommandType.StoredProcedure);
                    objDBHandler1.SetInParameter(objDBCommand2, "@para_schema_name", System.Data.DbType.String, SchemaName);
                    objDBHandler1.SetInParameter(objDBCommand2, "@para_table_name", System.Data.DbType.String, tablename);
                    objDBHandler1.SetInParameter(objDBCommand2, "@para_column_name", System.Data.DbType.String, strColumnName);
                    objDBHandler1.SetInParameter(objDBCommand2, "@para_column_value", System.Data.DbType.String, strColumnValue);
                    objDBHandler1.SetInParameter(objDBCommand2, "@para_login_id", System.Data.DbType.String, UserName);
                    objDBHandler1.SetInParameter(objDBCommand2, "@para_app_name", System.Data.DbType.String, "eMutation");
                    introws1 = objDBHandler1.ExecuteNonQuery(objDBCommand2);
                }

                for (int i = 0; i < dtpintable.Rows.Count; i++)
                {
                    DataRow drPinTable = dtpintable.Rows[i];
                    // Seventeen columns: the verify seller row without tenure_sub_code. As a
                    // result, column 21 is not read anywhere in this method.
                    strColumnName = "ccode ,mut_no ,seller_khata_no,fname,mname,lname,topan_name,tenure_code,pin,pin1,pin2,pin3,pin4 ,pin5,pin6 ,pin7 ,pin8";
                    strColumnValue = "'" + funEscapeLiteral(dr_village[1]) + "'," + Convert.ToInt32(intMutationNo);
                    strColumnValue += ",'" + funEscapeLiteral(dr_village[15]) + "','" + funEscapeLiteral(dr_village[16]) + "','" + funEscapeLiteral(dr_village[17]) + "','" + funEscapeLiteral(dr_village[18]) + "','" + funEscapeLiteral(dr_village[19]) + "'," + Convert.ToInt32(dr_village[20]);
                    strColumnValue += ",'" + funEscapeLiteral(drPinTable[0]) + "','" + funEscapeLiteral(drPinTable[1]) + "','" + funEscapeLiteral(drPinTable[2]);
                    strColumnValue += "','" + funEscapeLiteral(drPinTable[3]) + "','" + funEscapeLiteral(drPinTable[4]) + "','" + funEscapeLiteral(drPinTable[5]) + "','" + funEscapeLiteral(drPinTable[6]) + "','" + funEscapeLiteral(drPinTable[7]) + "','" + funEscapeLiteral(drPinTable[8]) + "'";

                    tablenameseller = "mut_kharedi_seller";
                    System.Data.Common.DbCommand objDBCommand3 = objDBHandler1.SetCommandText(SchemaName + ".sptblmutregister_all_em", System.Data.CommandType.StoredProcedure);
                    objDBHandler1.SetInParameter(objDBCommand3, "@para_schema_name", System.Data.DbType.String, SchemaName);
                    objDBHandler1.SetInParameter(objDBCommand3, "@para_table_name", System.Data.DbType.String, tablenameseller);
                    objDBHandler1.SetInParameter(objDBCommand3, "@para_column_name", System.Data.DbType.String, strColumnName);
                    objDBHandler1.SetInParameter(objDBCommand3, "@para_column_value", System.Data.DbType.String, strColumnValue);
                    objDBHandler1.SetInParameter(objDBCommand3, "@para_login_id", System.Data.DbType.String, UserName);
                    objDBHandler1.SetInParameter(objDBCommand3, "@para_app_name", System.Data.DbType.String, "eMutation");
                    introws2 = objDBHandler1.ExecuteNonQuery(objDBCommand3);
                }

                for (int i = 0; i < dtpintable.Rows.Count; i++)
                {
                    DataRow drPinTable = dtpintable.Rows[i];
                    strColumnName = "ccode ,mut_no ,fname,address,usrno,khata_no,buyer_doc_type1,buyer_name,tenure_code,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
                    strColumnValue = "'" + funEscapeLiteral(dr_village[1]) + "'," + Convert.ToInt32(intMutationNo);
                    // Here usrno is column 14, quoted as text, instead of the literal 0.
                    // buyer_name is a composed sentence that reads the buyer_name and khata_no
                    // columns by name, while the khata_no column itself is filled from column 15.
                    // Both sources are read, so dtboja needs a column named khata_no as well as
                    // position 15.
                    strColumnValue += ",'" + funEscapeLiteral(dr_village[12]) + "','" + funEscapeLiteral(dr_village[13]) + "','" + funEscapeLiteral(dr_village[14]) + "','" + funEscapeLiteral(dr_village[15]) + "'," + Convert.ToInt32(vill_code) + ",'" + funEscapeLiteral(dr_village["buyer_name"]) + " यांचे न्यायालयात दावा क्रंमाक " + funEscapeLiteral(dr_village["khata_no"]) + " प्रलंबीत आहे' ," + Convert.ToInt32(dr_village[20]);
                    strColumnValue += ",'" + funEscapeLiteral(drPinTable[0]) + "','" + funEscapeLiteral(drPinTable[1]) + "','" + funEscapeLiteral(drPinTable[2]);
                    strColumnValue += "','" + funEscapeLiteral(drPinTable[3]) + "','" + funEscapeLiteral(drPinTable[4]) + "','" + funEscapeLiteral(drPinTable[5]) + "','" + funEscapeLiteral(drPinTable[6]) + "','" + funEscapeLiteral(drPinTable[7]) + "','" + funEscapeLiteral(drPinTable[8]) + "'";

                    tablenamebuyer = "mut_kharedi_buyer";
                    System.Data.Common.DbCommand objDBCommand4 = objDBHandler1.SetCommandText(SchemaName + ".sptblmutregister_all_em", System.Data.CommandType.StoredProcedure);
                    objDBHandler1.SetInParameter(objDBCommand4, "@para_schema_name", System.Data.DbType.String, SchemaName);
                    objDBHandler1.SetInParameter(objDBCommand4, "@para_table_name", System.Data.DbType.String, tablenamebuyer);
                    objDBHandler1.SetInParameter(objDBCommand4, "@para_column_name", System.Data.DbType.String, strColumnName);
                    objDBHandler1.SetInParameter(objDBCommand4, "@para_column_value", System.Data.DbType.String, strColumnValue);
                    objDBHandler1.SetInParameter(objDBCommand4, "@para_login_id", System.Data.DbType.String, UserName);
                    objDBHandler1.SetInParameter(objDBCommand4, "@para_app_name", System.Data.DbType.String, "eMutation");
                    introws3 = objDBHandler1.ExecuteNonQuery(objDBCommand4);
                }

                // As in the verify method, the deal rows take ccode by name and deal_text from the
                // information column. This loop's count replaces the buyer count in introws3.
                for (int i = 0; i < dtpintable.Rows.Count; i++)
                {
                    DataRow drPinTable = dtpintable.Rows[i];
                    strColumnName = "ccode ,mut_no ,deal_text,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
                    strColumnValue = "'" + funEscapeLiteral(dr_village["ccode"]) + "'," + Convert.ToInt32(intMutationNo) + ",'" + funEscapeLiteral(dr_village["information"]) + "','" + funEscapeLiteral(drPinTable[0]) + "','" + funEscapeLiteral(drPinTable[1]) + "','" + funEscapeLiteral(drPinTable[2]);
                    strColumnValue += "','" + funEscapeLiteral(drPinTable[3]) + "','" + funEscapeLiteral(drPinTable[4]) + "','" + funEscapeLiteral(drPinTable[5]) + "','" + funEscapeLiteral(drPinTable[6]) + "','" + funEscapeLiteral(drPinTable[7]) + "','" + funEscapeLiteral(drPinTable[8]) + "'";

                    tablenamedeal = "mut_deal";
                    System.Data.Common.DbCommand objDBCommand5 = objDBHandler1.SetCommandText(SchemaName + ".sptblmutregister_all_em", System.Data.CommandType.StoredProcedure);
                    objDBHandler1.SetInParameter(objDBCommand5, "@para_schema_name", System.Data.DbType.String, SchemaName);
                    objDBHandler1.SetInParameter(objDBCommand5, "@para_table_name", System.Data.DbType.String, tablenamedeal);
                    objDBHandler1.SetInParameter(objDBCommand5, "@para_column_name", System.Data.DbType.String, strColumnName);
                    objDBHandler1.SetInParameter(objDBCommand5, "@para_column_value", System.Data.DbType.String, strColumnValue);
                    objDBHandler1.SetInParameter(objDBCommand5, "@para_login_id", System.Data.DbType.String, UserName);
                    objDBHandler1.SetInParameter(objDBCommand5, "@para_app_name", System.Data.DbType.String, "eMutation");
                    introws3 = objDBHandler1.ExecuteNonQuery(objDBCommand5);
                }

                // Writes one tblrordetails row per pin row. The key column here is mutationno, not
                // mut_no; pin [0] fills both numeric_pin and pin, and pending_mut_flag is the
                // literal 'T'. The row count is not kept, so these inserts take no part in the
                // zero-count check.
                for (int i = 0; i < dtpintable.Rows.Count; i++)
                {
                    DataRow drPinTable = dtpintable.Rows[i];
                    strColumnName = "ccode ,mutationno,numeric_pin,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,pending_mut_flag";
                    strColumnValue = "'" + funEscapeLiteral(dr_village["ccode"]) + "'," + Convert.ToInt32(intMutationNo) + ",'";
                    strColumnValue += funEscapeLiteral(drPinTable[0]) + "','" + funEscapeLiteral(drPinTable[0]) + "','" + funEscapeLiteral(drPinTable[1]) + "','" + funEscapeLiteral(drPinTable[2]);
                    strColumnValue += "','" + funEscapeLiteral(drPinTable[3]) + "','" + funEscapeLiteral(drPinTable[4]) + "','" + funEscapeLiteral(drPinTable[5]) + "','" + funEscapeLiteral(drPinTable[6]) + "','" + funEscapeLiteral(drPinTable[7]) + "','" + funEscapeLiteral(drPinTable[8]) + "','T'";

                    tablename = "tblrordetails";
                    System.Data.Common.DbCommand objDBCommand6 = objDBHandler1.SetCommandText(SchemaName + ".sptblmutregister_all_em", System.Data.CommandType.StoredProcedure);
                    objDBHandler1.SetInParameter(objDBCommand6, "@para_schema_name", System.Data.DbType.String, SchemaName);
                    objDBHandler1.SetInParameter(objDBCommand6, "@para_table_name", System.Data.DbType.String, tablename);
                    objDBHandler1.SetInParameter(objDBCommand6, "@para_column_name", System.Data.DbType.String, strColumnName);
                    objDBHandler1.SetInParameter(objDBCommand6, "@para_column_value", System.Data.DbType.String, strColumnValue);
                    objDBHandler1.SetInParameter(objDBCommand6, "@para_login_id", System.Data.DbType.String, UserName);
                    objDBHandler1.SetInParameter(objDBCommand6, "@para_app_name", System.Data.DbType.String, "eMutation");
                    objDBHandler1.ExecuteNonQuery(objDBCommand6);
                }

                // Unlike the verify method, this check has an else branch. The success message
                // appears only when the register write and the last kharedi, seller and deal
                // writes each report a nonzero count.
                if ((introws == 0) || (introws1 == 0) || (introws2 == 0) || (introws3 == 0))
                {
                    lblMessage.Text = "माहिती साठवली नाही";
                    // funcRollBackEntry takes the mutation number as an int, whereas the verify
                    // method passes a string to func.funcRollBackEntry_verify.
                    funcRollBackEntry(DataBaseName, SchemaName, strSubstituteSchemaName, intMutationNo);
                }
                else
                {
                    // The mutation number is appended as text; for mut_no 121 the label text ends
                    // in 121.
                    lblMessage.Text = "माहिती साठवली फ़्रेरफ़ार क्रमांक . " + intMutationNo;
                }
            }
            catch (NpgsqlException ex)
            {
                lblMessage.Text = "समस्या :";
                // Rolls back by ccode and mutation number before rethrowing, so the caller still sees
                // the exception after the partial rows are removed.
                funcRollBackEntry(DataBaseName, SchemaName, strSubstituteSchemaName, intMutationNo);
                lblMessage.Text = "माहिती साठवली नाही";
                throw ex;
            }
            catch (Exception ex)
            {
                // Takes the same steps as the Npgsql clause: it sets the failure text, rolls back
                // by ccode and mutation number, then rethrows so the caller still sees the error.
                lblMessage.Text = "समस्या :";
                funcRollBackEntry(DataBaseName, SchemaName, strSubstituteSchemaName, intMutationNo);
                lblMessage.Text = "माहिती साठवली नाही";
                throw ex;
            }
        }
    }
}
