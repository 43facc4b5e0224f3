/*
 * Edits, deletes, rolls back and reads one mutation entry spread over the mutregister,
 * mut_kharedi, mut_kharedi_buyer, mut_kharedi_seller and mut_deal tables of the given schema, each
 * row picked by the pair ccode and mut_no. The two update methods read the first row of dtboja.
 * One runs plain UPDATE statements, and the other sends the same changes through the sp_update_em
 * stored procedure along with a login id. Both set the passed label from affected-row counts.
 * Delete and rollback remove rows table by table. The two Fill methods run SELECTs on the same key
 * and return DataSets, each statement getting its connection through a DataBaseHandler built on
 * the "LRSRO Connection StringMutation" setting.
 */
using System;
using System.Linq;
using System.Data;
using Npgsql;
using System.Data.Common;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TORTERIO.WebLMISLibrary
{
    public partial class clsCommonFunctionBoja
    {
        /// <summary>
        /// Writes the edited entry in dtboja back to four tables by position. Column 1 is ccode and
        /// column 2 is mut_no, and together they form the WHERE key of every statement. dtpintable
        /// is not read here.
        /// </summary>
        public void funUpdateBojaEntry(string DataBaseName, string SchemaName, DataTable dtpintable,  ref DataTable dtboja,  ref Label lblMessage)
        {
            try
            {
                string sqlstrBuyer2 = "";
                DataBaseHandler myDataBaseHandler = null;
                DbCommand myDbCommand = null;
                  // Only the first row is used. An empty dtboja makes this indexer throw, which
                  // lands in the general catch below, sets the error label and rethrows.
                  DataRow drtemp = dtboja.Rows[0];
          
                int intout1 = 0;
                int intout4 = 0;
                int intout5 = 0;
                // The amount from column 5 and the dates from columns 8 and 9 are placed straight
                // into the SQL text, while only the key goes in as parameters. A DBNull amount
                // makes Convert.ToDecimal throw before any statement runs.
                sqlstrBuyer2 = " Update  " + SchemaName + ".mutregister set amount="+ Convert.ToDecimal(drtemp[5])+", ref_date1='" + func.ConvertDateToMMddyyyyFormat(Convert.ToString(drtemp[8])) + "',ref_date2='"+ func.ConvertDateToMMddyyyyFormat(Convert.ToString(drtemp[9])) +"' where ccode=@para_ccode and mut_no=@para_mut_no; ";
                myDataBaseHandler = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
                myDbCommand = myDataBaseHandler.SetCommandText(sqlstrBuyer2, CommandType.Text);
                myDataBaseHandler.SetInParameter(myDbCommand, "@para_ccode", DbType.String, Convert.ToString(drtemp[1]));
                myDataBaseHandler.SetInParameter(myDbCommand, "@para_mut_no", DbType.Int32, Convert.ToInt32(drtemp[2]));
                intout1 = myDataBaseHandler.ExecuteNonQuery(myDbCommand);


                // Tenure code and sub code come from columns 20 and 21 and are set on both the
                // buyer and the seller rows, so the two tables keep matching tenure values.
                sqlstrBuyer2 = " Update  " + SchemaName + ".mut_kharedi_buyer set usrno=@para_usrno, khata_no=@para_khata_no, fname=@para_fname,address=@para_address,buyer_name=@para_buyer_name,tenure_code="+ Convert.ToInt32(drtemp[20])+", tenure_sub_code=" + Convert.ToInt32(drtemp[21]) + " where ccode=@para_ccode and mut_no=@para_mut_no; ";
                myDataBaseHandler = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
                myDbCommand = myDataBaseHandler.SetCommandText(sqlstrBuyer2, CommandType.Text);
                myDataBaseHandler.SetInParameter(myDbCommand, "@para_usrno", DbType.Decimal, Convert.ToDecimal(drtemp[14]));
                myDataBaseHandler.SetInParameter(myDbCommand, "@para_khata_no", DbType.String, Convert.ToString(drtemp[15]));
                myDataBaseHandler.SetInParameter(myDbCommand, "@para_fname", DbType.String, Convert.ToString(drtemp[12]));
                myDataBaseHandler.SetInParameter(myDbCommand, "@para_address", DbType.String, Convert.ToString(drtemp[13]));
                // buyer_name is composed as column 12, dash, column 13, dash, column 5; for
                // example fname "A", address "B" and amount 100 give "A-B-100".
                myDataBaseHandler.SetInParameter(myDbCommand, "@para_buyer_name", DbType.String, Convert.ToString(drtemp[12]) + "-" + Convert.ToString(drtemp[13]) + "-" + Convert.ToString(drtemp[5]));
                myDataBaseHandler.SetInParameter(myDbCommand, "@para_ccode", DbType.String, Convert.ToString(drtemp[1]));
                myDataBaseHandler.SetInParameter(myDbCommand, "@para_mut_no", DbType.Int32, Convert.ToInt32(drtemp[2]));
                intout4 = myDataBaseHandler.ExecuteNonQuery(myDbCommand);

                sqlstrBuyer2 = " Update  " + SchemaName + ".mut_kharedi_seller set tenure_code=" + Convert.ToInt32(drtemp[20]) + ", tenure_sub_code=" + Convert.ToInt32(drtemp[21]) + " where ccode=@para_ccode and mut_no=@para_mut_no; ";
                myDataBaseHandler = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
                myDbCommand = myDataBaseHandler.SetCommandText(sqlstrBuyer2, CommandType.Text);
                myDataBaseHandler.SetInParameter(myDbCommand, "@para_ccode", DbType.String, Convert.ToString(drtemp[1]));
                myDataBaseHandler.SetInParameter(myDbCommand, "@para_mut_no", DbType.Int32, Convert.ToInt32(drtemp[2]));
                intout5 = myDataBaseHandler.ExecuteNonQuery(myDbCommand);

                //mut_deal
                sqlstrBuyer2 = " Update  " + SchemaName + ".mut_deal set deal_text=@para_deal_text where ccode=@para_ccode and mut_no=@para_mut_no; ";
                myDataBaseHandler = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
                myDbCommand = myDataBaseHandler.SetCommandText(sqlstrBuyer2, CommandType.Text);
                // The deal text is read by the column name "information" rather than by position,
                // so dtboja must carry a column with that name.
                myDataBaseHandler.SetInParameter(myDbCommand, "@para_deal_text", DbType.String, Convert.ToString(drtemp["information"]));
                myDataBaseHandler.SetInParameter(myDbCommand, "@para_ccode", DbType.String, Convert.ToString(drtemp[1]));
                myDataBaseHandler.SetInParameter(myDbCommand, "@para_mut_no", DbType.Int32, Convert.ToInt32(drtemp[2]));
                intout5 = myDataBaseHandler.ExecuteNonQuery(myDbCommand);


                if (intout1 == 0 || intout4 == 0 || intout5 == 0)
                {
                    lblMessage.Text = "माहिती साठवली नाही";
                }
                else
                {
                    lblMessage.Text = "माहिती साठवली फ़्रेरफ़ार क्रमांक . ";

                }
            }
            catch (NpgsqlException myex)
            {
                lblMessage.Text = "समस्या :माहिती साठवली नाही";
                // The label is set first and the exception is then rethrown, so the page shows the
                // error text while the caller still sees the failure.
                throw myex;

            }
            catch (Exception ex)
            {
                lblMessage.Text = "समस्या :माहिती साठवली नाही";
                throw ex;
            }
        }
        /// <summary>
        /// Makes the same four changes as funUpdateBojaEntry, but each one goes through the
        /// sp_update_em procedure as a table name, a SET text and a WHERE text, together with
        /// loginid and the fixed app name "eMutation". Unlike the first method, the key here is
        /// read from dtboja by the column names "ccode" and "mut_no".
        /// </summary>
        public void funUpdateBojaEntrySevarthID(string DataBaseName, string SchemaName, DataTable dtpintable, ref DataTable dtboja, string loginid, ref Label lblMessage)
        {
            try
            {
                DataBaseHandler myDataBaseHandler1 = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
                // One handler and one command are built once and reused for all four procedure
                // calls. Only the parameter list changes between calls.
                DbCommand myDbCommand1 = myDataBaseHandler1.SetCommandText(SchemaName + ".sp_update_em", CommandType.StoredProcedure);

                // As in the first method, only row 0 is read, and an empty table throws into the
                // general catch.
                DataRow drtemp = dtboja.Rows[0];

                int intout1 = 0;
                int intout4 = 0;
                int intout5 = 0;

                myDataBaseHandler1.SetInParameter(myDbCommand1, "@para_table_name", DbType.String, SchemaName + ".mutregister");
                // The SET text is built as a finished SQL fragment, for example "amount=100,
                // ref_date1='…',ref_date2='…'", with the converted dates quoted inside it.
                myDataBaseHandler1.SetInParameter(myDbCommand1, "@para_set_column", DbType.String, "amount=" + Convert.ToDecimal(drtemp[5]) + ", ref_date1='" + func.ConvertDateToMMddyyyyFormat(Convert.ToString(drtemp[8])) + "',ref_date2='" + func.ConvertDateToMMddyyyyFormat(Convert.ToString(drtemp[9])) + "'");
                // Text values have each single quote doubled, so a ccode of a'b becomes 'a''b' and
                // stays inside one literal. mut_no is appended unquoted as a number.
                myDataBaseHandler1.SetInParameter(myDbCommand1, "@para_condition_column", DbType.String, "ccode='" + Convert.ToString(drtemp["ccode"]).Replace("'", "''") + "' and mut_no=" + Convert.ToString(drtemp["mut_no"]));
                myDataBaseHandler1.SetInParameter(myDbCommand1, "@para_login_id", DbType.String, loginid);
                myDataBaseHandler1.SetInParameter(myDbCommand1, "@para_app_name", DbType.String, "eMutation");
                intout1 = myDataBaseHandler1.ExecuteNonQuery(myDbCommand1);
                // Clearing the parameters lets the next call add the same five names again, so the
                // command carries only one set at a time.
                myDbCommand1.Parameters.Clear();


                myDataBaseHandler1.SetInParameter(myDbCommand1, "@para_table_name", DbType.String,SchemaName + ".mut_kharedi_buyer");
                // This is the same buyer field mapping as the direct update, with usrno and tenure
                // codes unquoted numbers and khata_no, fname, address and buyer_name quoted with
                // doubled quotes. buyer_name is again column 12, dash, column 13, dash, column 5.
                myDataBaseHandler1.SetInParameter(myDbCommand1, "@para_set_column", DbType.String, "usrno=" + Convert.ToDecimal(drtemp[14]) + 
                    ", khata_no='" + Convert.ToString(drtemp[15]).Replace("'", "''") + 
                    "', fname='" + Convert.ToString(drtemp[12]).Replace("'", "''") + 
                    "',address='" + Convert.ToString(drtemp[13]).Replace("'", "''") + "',buyer_name='" + Convert.ToString(drtemp[12]).Replace("'", "''") + "-" + 
                    Convert.ToString(drtemp[13]).Replace("'", "''") + "-" + Convert.ToString(drtemp[5]).Replace("'", "''") + "',tenure_code=" + Convert.ToInt32(drtemp[20]) + 
                    ", tenure_sub_code=" + Convert.ToInt32(drtemp[21]) );
                myDataBaseHandler1.SetInParameter(myDbCommand1, "@para_condition_column", DbType.String, "ccode='" + Convert.ToString(drtemp["ccode"]).Replace("'", "''") + "' and mut_no=" + Convert.ToString(drtemp["mut_no"]));
                myDataBaseHandler1.SetInParameter(myDbCommand1, "@para_login_id", DbType.String, loginid);
                myDataBaseHandler1.SetInParameter(myDbCommand1, "@para_app_name", DbType.String, "eMutation");

                intout4 = myDataBaseHandler1.ExecuteNonQuery(myDbCommand1);
                myDbCommand1.Parameters.Clear();

                // Only the two tenure columns change on the seller row. They get the same values
                // as the buyer row.
                myDataBaseHandler1.SetInParameter(myDbCommand1, "@para_table_name", DbType.String, SchemaName + ".mut_kharedi_seller");
                myDataBaseHandler1.SetInParameter(myDbCommand1, "@para_set_column", DbType.String, "tenure_code=" + Convert.ToInt32(drtemp[20]) + ", tenure_sub_code=" + Convert.ToInt32(drtemp[21]));
                myDataBaseHandler1.SetInParameter(myDbCommand1, "@para_condition_column", DbType.String, "ccode='" + Convert.ToString(drtemp["ccode"]).Replace("'", "''") + "' and mut_no=" + Convert.ToString(drtemp["mut_no"]));
                myDataBaseHandler1.SetInParameter(myDbCommand1, "@para_login_id", DbType.String, loginid);
                myDataBaseHandler1.SetInParameter(myDbCommand1, "@para_app_name", DbType.String, "eMutation");
                intout5 = myDataBaseHandler1.ExecuteNonQuery(myDbCommand1);
                myDbCommand1.Parameters.Clear();
                //mut_deal

                myDataBaseHandler1.SetInParameter(myDbCommand1, "@para_table_name", DbType.String, SchemaName + ".mut_deal");
                // deal_text comes from the "information" column, and its quotes are doubled like
                // the other text values.
                myDataBaseHandler1.SetInParameter(myDbCommand1, "@para_set_column", DbType.String, "deal_text='" + Convert.ToString(drtemp["information"]).Replace("'", "''") + "'");
                myDataBaseHandler1.SetInParameter(myDbCommand1, "@para_condition_column", DbType.String, "ccode='" + Convert.ToString(drtemp["ccode"]).Replace("'", "''") + "' and mut_no=" + Convert.ToString(drtemp["mut_no"]));
                myDataBaseHandler1.SetInParameter(myDbCommand1, "@para_login_id", DbType.String, loginid);
                myDataBaseHandler1.SetInParameter(myDbCommand1, "@para_app_name", DbType.String, "eMutation");
                // This result overwrites the seller count in intout5, so the check below tests the
                // register, buyer and mut_deal counts.
                intout5 = myDataBaseHandler1.ExecuteNonQuery(myDbCommand1);


                if (intout1 == 0 || intout4 == 0 || intout5 == 0)
                {
                    lblMessage.Text = "माहिती साठवली नाही";
                }
                else
                {
                    lblMessage.Text = "माहिती साठवली फ़्रेरफ़ार क्रमांक . ";

                }
            }
            catch (NpgsqlException myex)
            {
                lblMessage.Text = "समस्या :माहिती साठवली नाही";
                throw myex;

            }
            catch (Exception ex)
            {
                lblMessage.Text = "समस्या :माहिती साठवली नाही";
                throw ex;
            }
        }

        /// <summary>
        /// Removes the entry from four tables in this order: buyer, seller, mut_kharedi, then
        /// mutregister. Each delete runs on its own handler with the key passed as parameters.
        /// There is no try block here, so a database error goes straight to the caller with the
        /// label untouched.
        /// </summary>
        public void funDeleteBojaEntry(string DataBaseName, string SchemaName, string ccode, int mut_no, ref Label lblMessage)
        {
            string sqlstr4 = "";
            DataBaseHandler myDataBaseHandler = null;
            DbCommand myDbCommand = null;
            int intout11 = 0;
            int intout14 = 0;
            int intout15 = 0;
            int intout16 = 0;
            //buyer info
            sqlstr4 = " delete from " + SchemaName + ".mut_kharedi_buyer where ccode=@para_ccode and mut_no=@para_mut_no; ";
            myDataBaseHandler = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
            myDbCommand = myDataBaseHandler.SetCommandText(sqlstr4, CommandType.Text);
            myDataBaseHandler.SetInParameter(myDbCommand, "@para_ccode", DbType.String, ccode);
            myDataBaseHandler.SetInParameter(myDbCommand, "@para_mut_no", DbType.Int32, mut_no);
            // The buyer count goes into intout15, the seller count into intout16, the mut_kharedi
            // count into intout11 and the register count into intout14. The check at the end
            // relies on this mapping.
            intout15 = myDataBaseHandler.ExecuteNonQuery(myDbCommand);

            sqlstr4 = " delete from " + SchemaName + ".mut_kharedi_seller where ccode=@para_ccode and mut_no=@para_mut_no; ";
            myDataBaseHandler = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
            myDbCommand = myDataBaseHandler.SetCommandText(sqlstr4, CommandType.Text);
            myDataBaseHandler.SetInParameter(myDbCommand, "@para_ccode", DbType.String, ccode);
            myDataBaseHandler.SetInParameter(myDbCommand, "@para_mut_no", DbType.Int32, mut_no);
            intout16 = myDataBaseHandler.ExecuteNonQuery(myDbCommand);

            sqlstr4 = " delete from " + SchemaName + ".mut_kharedi where ccode=@para_ccode and mut_no=@para_mut_no; ";
            myDataBaseHandler = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
            myDbCommand = myDataBaseHandler.SetCommandText(sqlstr4, CommandType.Text);
            myDataBaseHandler.SetInParameter(myDbCommand, "@para_ccode", DbType.String, ccode);
            myDataBaseHandler.SetInParameter(myDbCommand, "@para_mut_no", DbType.Int32, mut_no);
            intout11 = myDataBaseHandler.ExecuteNonQuery(myDbCommand);

            // mutregister is cleared last, after the three detail tables for the same key.
            sqlstr4 = " delete from " + SchemaName + ".mutregister where ccode=@para_ccode and mut_no=@para_mut_no; ";
            myDataBaseHandler = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
            myDbCommand = myDataBaseHandler.SetCommandText(sqlstr4, CommandType.Text);
            myDataBaseHandler.SetInParameter(myDbCommand, "@para_ccode", DbType.String, ccode);
            myDataBaseHandler.SetInParameter(myDbCommand, "@para_mut_no", DbType.Int32, mut_no);
            intout14 = myDataBaseHandler.ExecuteNonQuery(myDbCommand);

            // The failure text appears when no mut_kharedi row or no buyer row was removed, or
            // when neither a seller nor a register row was removed. For example, buyer 1, seller
            // 0, mut_kharedi 1 and register 1 gives the success text, because the register count
            // saves the last clause.
            if (intout11 == 0 || intout15 == 0 || (intout16 == 0 && intout14 == 0))
            {
                lblMessage.Text = "माहिती साठवली नाही";
            }
            else
            {
                lblMessage.Text = "माहिती नष्ट झाली ";
            }



        }
        /// <summary>
        /// Deletes the rows for the key according to tableName. "mut_kharedi" clears only
        /// mutregister, and "mut_kharedi_seller" clears mutregister and mut_kharedi. Any other
        /// value clears mutregister, mut_kharedi and mut_kharedi_seller. No branch touches
        /// mut_kharedi_buyer, and the comparison is exact and case-sensitive.
        /// </summary>
        public void funcRollBackEntry(string DataBaseName, string SchemaName, string ccode, int mut_no, string tableName, ref Label lblMessage)
        {
            string sqlstr2;
            DataBaseHandler myDataBaseHandler;
            DbCommand myDbCommand;
            int intout1;
            // Passing "mut_kharedi" removes only the register row.
            if (tableName == "mut_kharedi")
            {
                sqlstr2 = "Delete from " + SchemaName + ".mutregister where ccode=@ccode and mut_no=@mut_no";
                myDataBaseHandler = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
                myDbCommand = myDataBaseHandler.SetCommandText(sqlstr2, CommandType.Text);
                myDataBaseHandler.SetInParameter(myDbCommand, "@ccode", DbType.String, ccode);
                myDataBaseHandler.SetInParameter(myDbCommand, "@mut_no", DbType.Int32, mut_no);
                intout1 = myDataBaseHandler.ExecuteNonQuery(myDbCommand);
            }
            else if (tableName == "mut_kharedi_seller")
            {
                // This branch deletes the register row first, then the mut_kharedi row on the same
                // handler.
                sqlstr2 = "Delete from " + SchemaName + ".mutregister where ccode=@ccode and mut_no=@mut_no";
                myDataBaseHandler = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
                myDbCommand = myDataBaseHandler.SetCommandText(sqlstr2, CommandType.Text);
                myDataBaseHandler.SetInParameter(myDbCommand, "@ccode", DbType.String, ccode);
                myDataBaseHandler.SetInParameter(myDbCommand, "@mut_no", DbType.Int32, mut_no);
                intout1 = myDataBaseHandler.ExecuteNonQuery(myDbCommand);
                string sqlstr3 = "Delete from " + SchemaName + ".mut_kharedi where ccode=@ccode and mut_no=@mut_no";
                DbCommand myDbCommand3;
                // The second command is created from the handler that already ran the register
                // delete, instead of from a new handler.
                myDbCommand3 = myDataBaseHandler.SetCommandText(sqlstr3, CommandType.Text);
                myDataBaseHandler.SetInParameter(myDbCommand3, "@ccode", DbType.String, ccode);
                myDataBaseHandler.SetInParameter(myDbCommand3, "@mut_no", DbType.Int32, mut_no);
                int i3;
                i3 = myDataBaseHandler.ExecuteNonQuery(myDbCommand3);
            }
            else
            {
                // This is the fallback for any other table name. The same handler then runs the
                // mut_kharedi and seller deletes in turn.
                sqlstr2 = "Delete from " + SchemaName + ".mutregister where ccode=@ccode and mut_no=@mut_no";
                myDataBaseHandler = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
                myDbCommand = myDataBaseHandler.SetCommandText(sqlstr2, CommandType.Text);
                myDataBaseHandler.SetInParameter(myDbCommand, "@ccode", DbType.String, ccode);
                myDataBaseHandler.SetInParameter(myDbCommand, "@mut_no", DbType.Int32, mut_no);
                intout1 = myDataBaseHandler.ExecuteNonQuery(myDbCommand);




                string sqlstr3 = "Delete from " + SchemaName + ".mut_kharedi where ccode=@ccode and mut_no=@mut_no";
                DbCommand myDbCommand3;
                myDbCommand3 = myDataBaseHandler.SetCommandText(sqlstr3, CommandType.Text);
                myDataBaseHandler.SetInParameter(myDbCommand3, "@ccode", DbType.String, ccode);
                myDataBaseHandler.SetInParameter(myDbCommand3, "@mut_no", DbType.Int32, mut_no);
                int i3;
                i3 = myDataBaseHandler.ExecuteNonQuery(myDbCommand3);





                // Seller rows are the last to go in this branch. Their count, like the others in
                // this method, is not checked and the label is not set.
                string sqlstrseller = "Delete from " + SchemaName + ".mut_kharedi_seller where ccode=@ccode and mut_no=@mut_no";
                DbCommand myDbCommandseller;
                myDbCommandseller = myDataBaseHandler.SetCommandText(sqlstrseller, CommandType.Text);
                myDataBaseHandler.SetInParameter(myDbCommandseller, "@ccode", DbType.String, ccode);
                myDataBaseHandler.SetInParameter(myDbCommandseller, "@mut_no", DbType.Int32, mut_no);
                int i4;
                i4 = myDataBaseHandler.ExecuteNonQuery(myDbCommandseller);









            }
        }
        /// <summary>
        /// Loads the entry's saved values for display. The buyer rows are returned, the seller rows
        /// come back through dstempseller, and the register amount and dates come back through
        /// dstemp2. The two ref arguments are replaced, not merged into.
        /// </summary>
        public System.Data.DataSet FillDocumentInfo(string DataBaseName, string SchemaName, string ccode, int Mutnumber, string MutationData, ref System.Data.DataSet dstempseller, ref  System.Data.DataSet dstemp2)
        {


            //buyer kharedi
            DataBaseHandler myDataBaseHandler1 = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
            // The buyer query selects name, address, khata number, the pin through pin8 columns
            // and usrno, in that order, for callers that may read them by position.
            string sqlstr1 = "select fname,address,khata_no,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,usrno";
            sqlstr1 = sqlstr1 + " from " + SchemaName + ".mut_kharedi_buyer where ccode=@para_ccode and mut_no=@para_mut_no";
            DbCommand myDbCommand1 = myDataBaseHandler1.SetCommandText(sqlstr1, CommandType.Text);
            myDataBaseHandler1.SetInParameter(myDbCommand1, "@para_ccode", DbType.String, ccode);
            myDataBaseHandler1.SetInParameter(myDbCommand1, "@para_mut_no", DbType.Int32, Mutnumber);
            DataSet dstemp = myDataBaseHandler1.FillDataset(myDbCommand1);
                    

            DataBaseHandler myDataBaseHandler2 = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
            // seller_khata_no is aliased to khata_no, so seller and buyer results share that
            // column name. mname, lname, topan_name and the tenure codes are also returned.
            string sqlstr2 = " select seller_khata_no as khata_no,fname,mname,lname,topan_name,tenure_code,tenure_sub_code from ";
            sqlstr2 = sqlstr2 + SchemaName + ".mut_kharedi_seller where ccode=@para_ccode and mut_no=@para_mut_no";
            DbCommand myDbCommand2 = myDataBaseHandler2.SetCommandText(sqlstr2, CommandType.Text);
            myDataBaseHandler2.SetInParameter(myDbCommand2, "@para_ccode", DbType.String, ccode);
            myDataBaseHandler2.SetInParameter(myDbCommand2, "@para_mut_no", DbType.Int32, Mutnumber);
            // The seller command is built on myDataBaseHandler2 but filled through
            // myDataBaseHandler1, which uses the same database name and setting.
            dstempseller = myDataBaseHandler1.FillDataset(myDbCommand2);


            DataBaseHandler myDataBaseHandler3 = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
            // PostgreSQL to_char turns both reference dates into DD/MM/YYYY text, so dstemp2 holds
            // strings, not date values, in transdate1 and transdate2.
            string sqlstr3 = " select amount,to_char(ref_date1 ,'DD/MM/YYYY') as transdate1,to_char(ref_date2 ,'DD/MM/YYYY') as transdate2 from ";
            sqlstr3 = sqlstr3 + SchemaName + ".mutregister where ccode=@para_ccode and mut_no=@para_mut_no";
            DbCommand myDbCommand3 = myDataBaseHandler3.SetCommandText(sqlstr3, CommandType.Text);
            myDataBaseHandler3.SetInParameter(myDbCommand3, "@para_ccode", DbType.String, ccode);
            myDataBaseHandler3.SetInParameter(myDbCommand3, "@para_mut_no", DbType.Int32, Mutnumber);
            // dstemp2 is likewise filled through myDataBaseHandler1, and an entry with no register
            // row gives a DataSet whose table has no rows.
            dstemp2 = myDataBaseHandler1.FillDataset(myDbCommand3);






            // Only the buyer DataSet is returned. Callers must read the seller and register
            // results from the ref arguments.
            return dstemp;
        }


        /// <summary>
        /// Reads the mutation type and two dates from mutregister for one key, with no other tables
        /// involved.
        /// </summary>
        public System.Data.DataSet FillDocumentInfo_pgselectMutation(string DataBaseName, string SchemaName, string ccode, int Mutnumber)
        {
            
            DataBaseHandler myDataBaseHandler1 = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
        // mut_info_date becomes transdate1 and mut_date becomes transdate, both as DD/MM/YYYY text
        // from to_char.
        string sqlstr1 = "Select mut_type,to_char(mut_info_date ,'DD/MM/YYYY') as transdate1,to_char(mut_date ,'DD/MM/YYYY') as transdate "; 
           
        sqlstr1 = sqlstr1 + " from " + SchemaName + ".mutregister where ccode=@para_ccode and mut_no=@para_mut_no";
        DbCommand myDbCommand1 = myDataBaseHandler1.SetCommandText(sqlstr1, CommandType.Text);
        myDataBaseHandler1.SetInParameter(myDbCommand1, "@para_ccode", DbType.String, ccode);
        myDataBaseHandler1.SetInParameter(myDbCommand1, "@para_mut_no", DbType.Int32, Mutnumber);
        // A key with no register row gives a DataSet with an empty table rather than null.
        DataSet dstemp = myDataBaseHandler1.FillDataset(myDbCommand1);

        return dstemp;
        }
    }
}
