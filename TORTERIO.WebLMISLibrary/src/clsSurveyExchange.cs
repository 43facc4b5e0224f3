/*
 * Swaps land-record entries between two pin keys as one mutation, first recording the mutation and
 * then applying the swap. funInsertSurveyExchange takes the next mutation number for the village
 * code from m_village_census. It writes one mutregister row and, for each row of the pin table,
 * rows in mut_kharedi, mut_kharedi_seller, mut_kharedi_buyer, mut_deal, preview_comments and
 * tblrordetails, and calls funcRollBackEntry when a checked count is zero or a call throws.
 * precertifySurveyExchange and certifySurveyExchange read that mutation's mut_kharedi rows, take
 * rows 0 and 1 as the pair, and snapshot the form7-family rows keyed by row 0's pins. They then
 * delete target rows at row 0's pins, re-key target rows from row 1's pins to row 0's, and insert
 * the snapshot under row 1's pins. The pre variant targets the pre_form7 tables; the other targets
 * form7, also writes history and sets the mutation's closing flags.
 */
using System;
using System.Data;
using Npgsql;
using System.Web;
using System.Dynamic;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using System.Data.Common;
using System.Security.Cryptography;

using PdeClassLibrary;
using static TORTERIO.WebLMISLibrary.clscommonfunedit;
namespace TORTERIO.WebLMISLibrary
{
/// <summary>
/// Holds helper objects and DataSet fields that the two certify methods overwrite on every call, so
/// nothing read in one call carries meaning into the next; funInsertSurveyExchange and
/// funcRollBackEntry use only their parameters, locals and the func helper.
/// </summary>
public class clsSurveyExchange
{

    /// <summary>
    /// Supplies the date conversion applied to the four mutregister date columns built in
    /// funInsertSurveyExchange.
    /// </summary>
    clsCommonFunc func = new clsCommonFunc();
    clsCommonFunction objclscommonfunc = new clsCommonFunction();

    /// <summary>
    /// One objCertify reused for every mut_kharedi row in the certify loops; its pin fields are
    /// overwritten row by row, so after a loop it holds the last row's values.
    /// </summary>
    objCertify history = new objCertify();
    /// <summary>
    /// Every read, delete, update and insert in the certify methods goes through this helper, built
    /// from a table name, a column list or SET text, and a WHERE string assembled here.
    /// </summary>
    clscommonfunedit objclscommonfunedit = new clscommonfunedit();
    /// <summary>
    /// certifySurveyExchange hands the history object to this helper once per mut_kharedi row,
    /// inside the same loop that fills it.
    /// </summary>
    clsHistory objHistory = new clsHistory();

    #region "*****PROPERTIES*****"

    /// <summary>
    /// Rows of mut_kharedi for the mutation being certified; rows 0 and 1 supply the two pin keys
    /// that the swap exchanges.
    /// </summary>
    DataSet ds = new DataSet();
    DataSet dsMutKharedi = new DataSet();
    DataSet dsMutKharediBuyer = new DataSet();
    DataSet dsMutOtherRights = new DataSet();
    /// <summary>
    /// Copied from surveyExchange.User at the start of each certify call and passed to every
    /// SevarthID helper in certifySurveyExchange.
    /// </summary>
    String userid = "";

    /// <summary>
    /// Snapshots of the form7, form7_area, form7_khata, form7_mut_no and form7_orights rows keyed
    /// by row 0's pins, taken before any delete so the values survive it.
    /// </summary>
    DataSet ds7 = new DataSet();
    DataSet ds7_area = new DataSet();
    DataSet ds7_khata = new DataSet();
    DataSet ds7_mutno = new DataSet();
    DataSet ds7_orights = new DataSet();
    DataSet flag = new DataSet();


    #endregion
    #region "*****METHODS*****"
    /// <summary>
    /// Returns true only when the mutregister insert and the last inserts of the kharedi and seller
    /// loops, plus the last preview_comments insert, each report a nonzero count; otherwise it
    /// rolls back and returns false. lblMessage receives the outcome text, and exceptions are
    /// rethrown after the rollback.
    /// </summary>
    public bool funInsertSurveyExchange(string DataBaseName, string SchemaName, DataTable dtpintable, DataTable dtSurveyExchange, string loginid, ref Label lblMessage)
    {
        string ccode = "";
        int mut_no = 0;

        // Only the first row of dtSurveyExchange is read; column 0 is the village code, column 2
        // the mutation type, column 3 its name, columns 8 and 9 the dates, plus the named
        // user_name, information and information_original columns.
        DataRow itemRoworg = dtSurveyExchange.Rows[0];
        ccode = Convert.ToString(itemRoworg[0]);
        // Column 1 must convert to an integer or a FormatException is thrown before the try block,
        // but every row written below carries affrow, not this value.
        mut_no = Convert.ToInt32(itemRoworg[1]);

        // This lookup runs outside the try block, so a failure here reaches the caller without a
        // rollback, which is harmless since nothing has been written yet.
        DataBaseHandler dbHand = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
        // The next mutation number is one past the highest mut_no already in m_village_census for
        // this village code; for example, a highest value of 41 yields 42.
        string Query = @"select max(mut_no)+1 from " + SchemaName + ".m_village_census where ccode=@para_ccode";
        DbCommand cmd = dbHand.SetCommandText(Query, CommandType.Text);
        dbHand.SetInParameter(cmd, "@para_ccode", DbType.String, ccode);
        // affrow is the new mutation number, not a row count; it keys every insert below and is
        // the number funcRollBackEntry deletes by.
        int affrow = dbHand.ExecuteScalar(cmd);

        try
        {
            // Each loop below overwrites its counter on every pass, so after a loop the counter
            // holds the result of the last row inserted, not a total.
            int regaffrow = 0;
            int deaffrow = 0;
            int dattbbuyeraffrow = 0;
            int dattbselleraffrow = 0;

            string tablename = "mutregister";
            string columnname = "";
            string columnvalue = "";
            // The column list and the value string must stay in the same order and count; the
            // stored procedure receives both as plain text and pairs them by position.
            columnname = "ccode ,mut_no ,mut_type,mut_name,ref_date1,ref_date2,mut_date,mut_info_date,mut_status_code,talathi_id";
            // Text values are wrapped in single quotes while affrow and the mutation type from
            // column 2 go in unquoted as numbers.
            columnvalue = "'" + SqlText(ccode) + "'," + affrow + "," + Convert.ToInt32(itemRoworg[2]) + ",'" + SqlText(itemRoworg[3]) + "',";
            // ref_date1 and mut_date both come from column 8, and ref_date2 and mut_info_date both
            // from column 9, each passed through ConvertDateToMMddyyyyFormat; the status code is
            // fixed at 1 and talathi_id takes user_name.
            columnvalue = columnvalue + "'" + func.ConvertDateToMMddyyyyFormat(Convert.ToString(itemRoworg[8])) + "','" + func.ConvertDateToMMddyyyyFormat(Convert.ToString(itemRoworg[9])) + "','" + func.ConvertDateToMMddyyyyFormat(Convert.ToString(itemRoworg[8])) + "','" + func.ConvertDateToMMddyyyyFormat(Convert.ToString(itemRoworg[9])) + "',1,'" + SqlText(itemRoworg["user_name"]) + "'";


            // This single handler issues every insert that follows; each SetCommandText call
            // builds the command anew before its parameters are set.
            DataBaseHandler dbLink = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
            DbCommand cmdDbLink;
            // The procedure receives schema, table name, column list, value list, login id and the
            // fixed application name "eMutation"; the kharedi, seller, buyer, deal and
            // tblrordetails inserts use the same call shape.
            cmdDbLink = dbLink.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
            dbLink.SetInParameter(cmdDbLink, "@para_schema_name", DbType.String, SchemaName);
            dbLink.SetInParameter(cmdDbLink, "@para_table_name", DbType.String, tablename);
            dbLink.SetInParameter(cmdDbLink, "@para_column_name", DbType.String, columnname);
            dbLink.SetInParameter(cmdDbLink, "@para_column_value", DbType.String, columnvalue);
            dbLink.SetInParameter(cmdDbLink, "@para_login_id", DbType.String, loginid);
            dbLink.SetInParameter(cmdDbLink, "@para_app_name", DbType.String, "eMutation");
            // This single-row result is the regaffrow tested in the final check.
            regaffrow = dbLink.ExecuteNonQuery(cmdDbLink);




            // One mut_kharedi row per pin row, keyed by village code, affrow and the nine pin
            // parts pin to pin8; with an empty pin table no row is written and deaffrow stays 0.
            foreach (DataRow itemRow in dtpintable.Rows)
            {
                columnname = "ccode ,mut_no,pin,pin1,pin2,pin3,pin4 ,pin5 ,pin6 ,pin7 ,pin8";
                columnvalue = "'" + SqlText(ccode) + "'," + affrow + ",";
                columnvalue = columnvalue + "'" + SqlText(itemRow["pin"]) + "','" + SqlText(itemRow["pin1"]) + "','" + SqlText(itemRow["pin2"]) + "'";
                columnvalue = columnvalue + ",'" + SqlText(itemRow["pin3"]) + "','" + SqlText(itemRow["pin4"]) + "'";
                columnvalue = columnvalue + ",'" + SqlText(itemRow["pin5"]) + "','" + SqlText(itemRow["pin6"]) + "'";
                columnvalue = columnvalue + ",'" + SqlText(itemRow["pin7"]) + "','" + SqlText(itemRow["pin8"]) + "'";



                // tablename is reused across loops; it is reassigned inside each loop before the
                // command is built.
                tablename = "mut_kharedi";
                cmdDbLink = dbLink.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                dbLink.SetInParameter(cmdDbLink, "@para_schema_name", DbType.String, SchemaName);
                dbLink.SetInParameter(cmdDbLink, "@para_table_name", DbType.String, tablename);
                dbLink.SetInParameter(cmdDbLink, "@para_column_name", DbType.String, columnname);
                dbLink.SetInParameter(cmdDbLink, "@para_column_value", DbType.String, columnvalue);
                dbLink.SetInParameter(cmdDbLink, "@para_login_id", DbType.String, loginid);
                dbLink.SetInParameter(cmdDbLink, "@para_app_name", DbType.String, "eMutation");
                // deaffrow ends with the result of the last mut_kharedi insert, which is what the
                // final check tests.
                deaffrow = dbLink.ExecuteNonQuery(cmdDbLink);
            }


            // Writes the same village code, affrow and pin values into mut_kharedi_seller, so each
            // pin row gets one seller row.
            foreach (DataRow itemRow in dtpintable.Rows)
            {
                columnname = "ccode ,mut_no ,pin,pin1,pin2,pin3,pin4 ,pin5,pin6 ,pin7 ,pin8";
                columnvalue = "'" + SqlText(ccode) + "'," + affrow + ",";
                columnvalue = columnvalue + "'" + SqlText(itemRow["pin"]) + "','" + SqlText(itemRow["pin1"]) + "','" + SqlText(itemRow["pin2"]) + "'";
                columnvalue = columnvalue + ",'" + SqlText(itemRow["pin3"]) + "','" + SqlText(itemRow["pin4"]) + "'";
                columnvalue = columnvalue + ",'" + SqlText(itemRow["pin5"]) + "','" + SqlText(itemRow["pin6"]) + "'";
                columnvalue = columnvalue + ",'" + SqlText(itemRow["pin7"]) + "','" + SqlText(itemRow["pin8"]) + "'";


                tablename = "mut_kharedi_seller";
                cmdDbLink = dbLink.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                dbLink.SetInParameter(cmdDbLink, "@para_schema_name", DbType.String, SchemaName);
                dbLink.SetInParameter(cmdDbLink, "@para_table_name", DbType.String, tablename);
                dbLink.SetInParameter(cmdDbLink, "@para_column_name", DbType.String, columnname);
                dbLink.SetInParameter(cmdDbLink, "@para_column_value", DbType.String, columnvalue);
                dbLink.SetInParameter(cmdDbLink, "@para_login_id", DbType.String, loginid);
                dbLink.SetInParameter(cmdDbLink, "@para_app_name", DbType.String, "eMutation");
                // dattbselleraffrow ends with the result of the last seller insert and is tested
                // in the final check.
                dattbselleraffrow = dbLink.ExecuteNonQuery(cmdDbLink);
            }

            // Writes the same key into mut_kharedi_buyer; the value string is built field by field
            // but holds the same eleven values as the previous two loops.
            foreach (DataRow itemRow in dtpintable.Rows)
            {
                columnname = "ccode ,mut_no,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
                columnvalue = "'" + SqlText(ccode) + "'," + affrow + ",'" + SqlText(itemRow["pin"]) + "'";
                columnvalue = columnvalue + ",'" + SqlText(itemRow["pin1"]) + "','" + SqlText(itemRow["pin2"]) + "','" + SqlText(itemRow["pin3"]) + "'";
                columnvalue = columnvalue + ",'" + SqlText(itemRow["pin4"]) + "'";
                columnvalue = columnvalue + ",'" + SqlText(itemRow["pin5"]) + "'";
                columnvalue = columnvalue + ",'" + SqlText(itemRow["pin6"]) + "'";
                columnvalue = columnvalue + ",'" + SqlText(itemRow["pin7"]) + "'";
                columnvalue = columnvalue + ",'" + SqlText(itemRow["pin8"]) + "'";



                tablename = "mut_kharedi_buyer";
                cmdDbLink = dbLink.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                dbLink.SetInParameter(cmdDbLink, "@para_schema_name", DbType.String, SchemaName);
                dbLink.SetInParameter(cmdDbLink, "@para_table_name", DbType.String, tablename);
                dbLink.SetInParameter(cmdDbLink, "@para_column_name", DbType.String, columnname);
                dbLink.SetInParameter(cmdDbLink, "@para_column_value", DbType.String, columnvalue);
                dbLink.SetInParameter(cmdDbLink, "@para_login_id", DbType.String, loginid);
                dbLink.SetInParameter(cmdDbLink, "@para_app_name", DbType.String, "eMutation");
                // This counter is overwritten again by the deal and preview_comments loops, so the
                // buyer result is not what the final check sees.
                dattbbuyeraffrow = dbLink.ExecuteNonQuery(cmdDbLink);
            }

            // mut_deal gets one row per pin row, each repeating the same deal_text and
            // deal_text_original taken from the first row of dtSurveyExchange.
            foreach (DataRow itemRow in dtpintable.Rows)
            {
                columnname = "ccode ,mut_no ,deal_text,deal_text_original,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
                // The two information fields have their single quotes doubled here directly
                // instead of going through SqlText like the other values.
                columnvalue = "'" + SqlText(ccode) + "'," + affrow + ",'" + Convert.ToString(itemRoworg["information"]).Replace("'", "''") + "','" + Convert.ToString(itemRoworg["information_original"]).Replace("'", "''") + "','" + SqlText(itemRow["pin"]) + "'";
                columnvalue = columnvalue + ",'" + SqlText(itemRow["pin1"]) + "','" + SqlText(itemRow["pin2"]) + "','" + SqlText(itemRow["pin3"]) + "'";
                columnvalue = columnvalue + ",'" + SqlText(itemRow["pin4"]) + "'";
                columnvalue = columnvalue + ",'" + SqlText(itemRow["pin5"]) + "'";
                columnvalue = columnvalue + ",'" + SqlText(itemRow["pin6"]) + "'";
                columnvalue = columnvalue + ",'" + SqlText(itemRow["pin7"]) + "'";
                columnvalue = columnvalue + ",'" + SqlText(itemRow["pin8"]) + "'";



                tablename = "mut_deal";
                cmdDbLink = dbLink.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                dbLink.SetInParameter(cmdDbLink, "@para_schema_name", DbType.String, SchemaName);
                dbLink.SetInParameter(cmdDbLink, "@para_table_name", DbType.String, tablename);
                dbLink.SetInParameter(cmdDbLink, "@para_column_name", DbType.String, columnname);
                dbLink.SetInParameter(cmdDbLink, "@para_column_value", DbType.String, columnvalue);
                dbLink.SetInParameter(cmdDbLink, "@para_login_id", DbType.String, loginid);
                dbLink.SetInParameter(cmdDbLink, "@para_app_name", DbType.String, "eMutation");
                // Overwrites dattbbuyeraffrow with the last mut_deal result.
                dattbbuyeraffrow = dbLink.ExecuteNonQuery(cmdDbLink);
            }


            // preview_comments puts mut_no after the pins in its column list, so the value string
            // places affrow after pin8 and ends with entry_verify set to 'Yes'.
            foreach (DataRow itemRow in dtpintable.Rows)
            {
                columnname = "ccode, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, mut_no,entry_verify";
                columnvalue = "'" + SqlText(ccode) + "','";
                columnvalue = columnvalue + SqlText(itemRow["pin"]) + "','" + SqlText(itemRow["pin1"]) + "','" + SqlText(itemRow["pin2"]) + "','" + SqlText(itemRow["pin3"]) + "'";
                columnvalue = columnvalue + ",'" + SqlText(itemRow["pin4"]) + "','" + SqlText(itemRow["pin5"]) + "','" + SqlText(itemRow["pin6"]) + "'";
                columnvalue = columnvalue + ",'" + SqlText(itemRow["pin7"]) + "','" + SqlText(itemRow["pin8"]) + "'," + affrow + ",'Yes'";
                tablename = "preview_comments";

                // Uses sptblmutregister_all, not the _em procedure, and passes only schema, table,
                // columns and values, with no login id or application name.
                cmdDbLink = dbLink.SetCommandText(SchemaName + ".sptblmutregister_all", CommandType.StoredProcedure);
                dbLink.SetInParameter(cmdDbLink, "@para_schema_name", DbType.String, SchemaName);
                dbLink.SetInParameter(cmdDbLink, "@para_table_name", DbType.String, tablename);
                dbLink.SetInParameter(cmdDbLink, "@para_column_name", DbType.String, columnname);
                dbLink.SetInParameter(cmdDbLink, "@para_column_value", DbType.String, columnvalue);
                // This is the last assignment to dattbbuyeraffrow, so the final check sees the
                // result of the last preview_comments insert.
                dattbbuyeraffrow = dbLink.ExecuteNonQuery(cmdDbLink);
            }



            //tblrordetails
            foreach (DataRow itemRow in dtpintable.Rows)
            {


                // tblrordetails names the mutation column mutationno, not mut_no; the row is
                // written with pending_mut_flag 'T', which certifySurveyExchange later sets to 'F'
                // for the same village code and mutation.
                columnname = "ccode ,mutationno,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,pending_mut_flag";
                columnvalue = "'" + SqlText(ccode) + "'," + affrow + ",'";
                columnvalue = columnvalue + SqlText(itemRow["pin"]) + "','" + SqlText(itemRow["pin1"]) + "','" + SqlText(itemRow["pin2"]) + "'";
                columnvalue = columnvalue + ",'" + SqlText(itemRow["pin3"]) + "','" + SqlText(itemRow["pin4"]) + "'";
                columnvalue = columnvalue + ",'" + SqlText(itemRow["pin5"]) + "','" + SqlText(itemRow["pin6"]) + "'";
                columnvalue = columnvalue + ",'" + SqlText(itemRow["pin7"]) + "','" + SqlText(itemRow["pin8"]) + "','T'";
                tablename = "tblrordetails";
                cmdDbLink = dbLink.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                dbLink.SetInParameter(cmdDbLink, "@para_schema_name", DbType.String, SchemaName);
                dbLink.SetInParameter(cmdDbLink, "@para_table_name", DbType.String, tablename);
                dbLink.SetInParameter(cmdDbLink, "@para_column_name", DbType.String, columnname);
                dbLink.SetInParameter(cmdDbLink, "@para_column_value", DbType.String, columnvalue);
                dbLink.SetInParameter(cmdDbLink, "@para_login_id", DbType.String, loginid);
                dbLink.SetInParameter(cmdDbLink, "@para_app_name", DbType.String, "eMutation");
                // The tblrordetails result is not stored in any counter, so it takes no part in
                // the success check below.
                dbLink.ExecuteNonQuery(cmdDbLink);
            }

            // Any zero counter fails the save; with two pin rows, for example, each counter
            // reflects only the second row of its loop.
            if (regaffrow == 0 || deaffrow == 0 || dattbselleraffrow == 0 || dattbbuyeraffrow == 0)
            {
                lblMessage.Text = "माहिती साठवली नाही";
                // Undoes the rows keyed by this village code and affrow before reporting failure.
                funcRollBackEntry(DataBaseName, SchemaName, ccode, affrow, loginid);
                return false;
            }
            else
            {
                // The success message ends with the new mutation number affrow.
                lblMessage.Text = "माहिती साठवली फ़्रेरफ़ार क्रमांक . " + affrow;
                return true;
            }

        }
        catch (NpgsqlException Err)
        {
            // On a database error the partial rows are rolled back, the label ends on the
            // not-saved message, and the exception still propagates to the caller.
            lblMessage.Text = "समस्या :";
            funcRollBackEntry(DataBaseName, SchemaName, ccode, affrow, loginid);
            lblMessage.Text = "माहिती साठवली नाही";
            // Rethrowing means the caller sees the exception and receives neither true nor false.
            throw Err;
        }
        catch (Exception Err)
        {
            lblMessage.Text = "समस्या :";
            funcRollBackEntry(DataBaseName, SchemaName, ccode, affrow, loginid);
            lblMessage.Text = "माहिती साठवली नाही";
            throw Err;
        }


    }

    /// <summary>
    /// Deletes, through sp_delete_em, every row matching the village code and the given mutation
    /// number from five tables; preview_comments and tblrordetails are not in its list.
    /// </summary>
    public void funcRollBackEntry(string DataBaseName, string SchemaName, string ccode, int mut_no, string loginid)
    {
        DataBaseHandler dbHand = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
        // mutregister sits fourth, after the three kharedi tables and before mut_deal; the deletes
        // run in exactly this array order.
        string[] tbl = { "mut_kharedi", "mut_kharedi_seller", "mut_kharedi_buyer", "mutregister", "mut_deal" };
        int iaffrw = 0;

        // The bound 4 matches the five entries of tbl, indexes 0 to 4, so adding a table means
        // raising this bound too.
        for (int i = 0; i <= 4; i++)
        {
            DbCommand cmdrw = dbHand.SetCommandText(SchemaName + ".sp_delete_em", CommandType.StoredProcedure);
            dbHand.SetInParameter(cmdrw, "@para_table_name", DbType.String, SchemaName + "." + tbl[i]);
            // The condition is passed as raw text, with the village code quoted and mut_no
            // inserted as a number, for example ccode='X' and mut_no=42.
            dbHand.SetInParameter(cmdrw, "@para_condition_column", DbType.String, "ccode='" + SqlText(ccode) + "' and mut_no=" + mut_no + "");
            dbHand.SetInParameter(cmdrw, "@para_login_id", DbType.String, loginid);
            dbHand.SetInParameter(cmdrw, "@para_app_name", DbType.String, "eMutation");
            // The count returned by each delete is kept in iaffrw but never checked, so a table
            // with no matching rows does not stop the loop.
            iaffrw = dbHand.ExecuteNonQuery(cmdrw);
            cmdrw.Parameters.Clear();
        }
    }


    #region "Certify"
    /// <summary>
    /// Applies the pin swap to the pre_form7 tables, taking its values from the live form7 tables,
    /// and returns "true" on every path, including when the mutation has no mut_kharedi rows.
    /// </summary>
    public String precertifySurveyExchange(objCertify surveyExchange, DbCommand dbCmd4)
    {

        // Flag is set but not read again in this method.
        surveyExchange.Flag = "true";
        DataBaseHandler dbLink = new DataBaseHandler(surveyExchange.Database, "LRSRO Connection StringMutation");
        // userid is set here although none of the helpers this method calls take it.
        userid = surveyExchange.User;


        // Val is converted to an integer before use, so a non-numeric Val throws before any query
        // runs.
        ds = objclscommonfunedit.funReturnDataSet(surveyExchange.Database, surveyExchange.Schema + ".mut_kharedi", "*", "mut_no=" + Convert.ToInt32(surveyExchange.Val) + " and ccode = '" + SqlText(surveyExchange.Ccode) + "'", "");
        // With no mut_kharedi rows nothing is changed; with exactly one row, the Rows[1] lookups
        // below throw IndexOutOfRangeException, so the mutation needs at least two rows.
        if (ds.Tables[0].Rows.Count > 0)
        {

            // Fills the shared history object from each row in turn; this method makes no history
            // call, so only the last row's pins remain in it.
            for (int newCount = 0; newCount <= ds.Tables[0].Rows.Count - 1; newCount++)
            {

                history.Ccode = surveyExchange.Ccode;
                history.Pin = ds.Tables[0].Rows[newCount]["pin"].ToString();
                history.Pin1 = ds.Tables[0].Rows[newCount]["pin1"].ToString();
                history.Pin2 = ds.Tables[0].Rows[newCount]["pin2"].ToString();
                history.Pin3 = ds.Tables[0].Rows[newCount]["pin3"].ToString();
                history.Pin4 = ds.Tables[0].Rows[newCount]["pin4"].ToString();
                history.Pin5 = ds.Tables[0].Rows[newCount]["pin5"].ToString();
                history.Pin6 = ds.Tables[0].Rows[newCount]["pin6"].ToString();
                history.Pin7 = ds.Tables[0].Rows[newCount]["pin7"].ToString();
                history.Pin8 = ds.Tables[0].Rows[newCount]["pin8"].ToString();
                history.Schema = surveyExchange.Schema;
                history.Database = surveyExchange.Database;
                history.Val = surveyExchange.Val;
                history.User = surveyExchange.User;
            }

            //ds7
            ds7 = objclscommonfunedit.funReturnDataSet(surveyExchange.Database, surveyExchange.Schema + ".form7", "*", "ccode = '" + SqlText(surveyExchange.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[0]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[0]["pin1"]) + "' and pin2='" + SqlText(ds.Tables[0].Rows[0]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[0]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[0]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[0]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[0]["pin6"]) + "' and pin7='" + SqlText(ds.Tables[0].Rows[0]["pin7"]) + "' and pin8='" + SqlText(ds.Tables[0].Rows[0]["pin8"]) + "'", "");
            //ds7_area
            ds7_area = objclscommonfunedit.funReturnDataSet(surveyExchange.Database, surveyExchange.Schema + ".form7_area", "*", " ccode = '" + SqlText(surveyExchange.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[0]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[0]["pin1"]) + "' and pin2='" + SqlText(ds.Tables[0].Rows[0]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[0]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[0]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[0]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[0]["pin6"]) + "' and pin7='" + SqlText(ds.Tables[0].Rows[0]["pin7"]) + "' and pin8='" + SqlText(ds.Tables[0].Rows[0]["pin8"]) + "'", "");
            //ds7 khata
            ds7_khata = objclscommonfunedit.funReturnDataSet(surveyExchange.Database, surveyExchange.Schema + ".form7_khata", "*", "ccode = '" + SqlText(surveyExchange.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[0]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[0]["pin1"]) + "' and pin2='" + SqlText(ds.Tables[0].Rows[0]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[0]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[0]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[0]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[0]["pin6"]) + "' and pin7='" + SqlText(ds.Tables[0].Rows[0]["pin7"]) + "' and pin8='" + SqlText(ds.Tables[0].Rows[0]["pin8"]) + "'", "");
            //ds7 mutno
            ds7_mutno = objclscommonfunedit.funReturnDataSet(surveyExchange.Database, surveyExchange.Schema + ".form7_mut_no", "*", "ccode = '" + SqlText(surveyExchange.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[0]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[0]["pin1"]) + "' and pin2='" + SqlText(ds.Tables[0].Rows[0]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[0]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[0]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[0]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[0]["pin6"]) + "' and pin7='" + SqlText(ds.Tables[0].Rows[0]["pin7"]) + "' and pin8='" + SqlText(ds.Tables[0].Rows[0]["pin8"]) + "'", "");
            //ds7 orights
            ds7_orights = objclscommonfunedit.funReturnDataSet(surveyExchange.Database, surveyExchange.Schema + ".form7_orights", "*", "ccode = '" + SqlText(surveyExchange.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[0]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[0]["pin1"]) + "' and pin2='" + SqlText(ds.Tables[0].Rows[0]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[0]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[0]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[0]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[0]["pin6"]) + "' and pin7='" + SqlText(ds.Tables[0].Rows[0]["pin7"]) + "' and pin8='" + SqlText(ds.Tables[0].Rows[0]["pin8"]) + "'", "");

            //---- 28-10-18 -------------Crash resolve because of duplication
            objclscommonfunedit.funDeleteRecord(surveyExchange.Database, surveyExchange.Schema + ".pre_form7", "ccode = '" + SqlText(surveyExchange.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[0]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[0]["pin1"]) + "' and pin2='" + SqlText(ds.Tables[0].Rows[0]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[0]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[0]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[0]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[0]["pin6"]) + "' and pin7='" + SqlText(ds.Tables[0].Rows[0]["pin7"]) + "' and pin8='" + SqlText(ds.Tables[0].Rows[0]["pin8"]) + "'", ref dbCmd4);
            // These deletes clear pre_form7 rows already sitting at row 0's pins, so the re-key
            // below does not collide with them; the pre_form7 delete just above follows the same
            // pattern.
            objclscommonfunedit.funDeleteRecord(surveyExchange.Database, surveyExchange.Schema + ".pre_form7_area", " ccode = '" + SqlText(surveyExchange.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[0]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[0]["pin1"]) + "' and pin2='" + SqlText(ds.Tables[0].Rows[0]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[0]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[0]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[0]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[0]["pin6"]) + "' and pin7='" + SqlText(ds.Tables[0].Rows[0]["pin7"]) + "' and pin8='" + SqlText(ds.Tables[0].Rows[0]["pin8"]) + "'", ref dbCmd4);
            objclscommonfunedit.funDeleteRecord(surveyExchange.Database, surveyExchange.Schema + ".pre_form7_khata", "ccode = '" + SqlText(surveyExchange.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[0]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[0]["pin1"]) + "' and pin2='" + SqlText(ds.Tables[0].Rows[0]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[0]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[0]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[0]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[0]["pin6"]) + "' and pin7='" + SqlText(ds.Tables[0].Rows[0]["pin7"]) + "' and pin8='" + SqlText(ds.Tables[0].Rows[0]["pin8"]) + "'", ref dbCmd4);
            objclscommonfunedit.funDeleteRecord(surveyExchange.Database, surveyExchange.Schema + ".pre_form7_mut_no", "ccode = '" + SqlText(surveyExchange.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[0]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[0]["pin1"]) + "' and pin2='" + SqlText(ds.Tables[0].Rows[0]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[0]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[0]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[0]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[0]["pin6"]) + "' and pin7='" + SqlText(ds.Tables[0].Rows[0]["pin7"]) + "' and pin8='" + SqlText(ds.Tables[0].Rows[0]["pin8"]) + "'", ref dbCmd4);
            objclscommonfunedit.funDeleteRecord(surveyExchange.Database, surveyExchange.Schema + ".pre_form7_orights", "ccode = '" + SqlText(surveyExchange.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[0]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[0]["pin1"]) + "' and pin2='" + SqlText(ds.Tables[0].Rows[0]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[0]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[0]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[0]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[0]["pin6"]) + "' and pin7='" + SqlText(ds.Tables[0].Rows[0]["pin7"]) + "' and pin8='" + SqlText(ds.Tables[0].Rows[0]["pin8"]) + "'", ref dbCmd4);

            //207-07-18 ----------------- Change 1 - to 0 uptel further
            objclscommonfunedit.funUpdateValue(surveyExchange.Database, surveyExchange.Schema + ".pre_form7", "pin='" + SqlText(ds.Tables[0].Rows[0]["pin"]) + "' , pin1='" + SqlText(ds.Tables[0].Rows[0]["pin1"]) + "' , pin2='" + SqlText(ds.Tables[0].Rows[0]["pin2"]) + "' , pin3='" + SqlText(ds.Tables[0].Rows[0]["pin3"]) + "' , pin4='" + SqlText(ds.Tables[0].Rows[0]["pin4"]) + "' , pin5='" + SqlText(ds.Tables[0].Rows[0]["pin5"]) + "' ,pin6='" + SqlText(ds.Tables[0].Rows[0]["pin6"]) + "' , pin7='" + SqlText(ds.Tables[0].Rows[0]["pin7"]) + "' , pin8='" + SqlText(ds.Tables[0].Rows[0]["pin8"]) + "'", "ccode = '" + SqlText(surveyExchange.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[1]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[1]["pin1"]) + "' and pin2='" + SqlText(ds.Tables[0].Rows[1]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[1]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[1]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[1]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[1]["pin6"]) + "' and pin7='" + SqlText(ds.Tables[0].Rows[1]["pin7"]) + "' and pin8='" + SqlText(ds.Tables[0].Rows[1]["pin8"]) + "'", ref dbCmd4);
            // Each update moves pre rows from row 1's pins to row 0's pins by rewriting all nine
            // pin columns, which is why the deletes must run first.
            objclscommonfunedit.funUpdateValue(surveyExchange.Database, surveyExchange.Schema + ".pre_form7_area", "pin='" + SqlText(ds.Tables[0].Rows[0]["pin"]) + "' , pin1='" + SqlText(ds.Tables[0].Rows[0]["pin1"]) + "' , pin2='" + SqlText(ds.Tables[0].Rows[0]["pin2"]) + "' , pin3='" + SqlText(ds.Tables[0].Rows[0]["pin3"]) + "' , pin4='" + SqlText(ds.Tables[0].Rows[0]["pin4"]) + "' , pin5='" + SqlText(ds.Tables[0].Rows[0]["pin5"]) + "' ,pin6='" + SqlText(ds.Tables[0].Rows[0]["pin6"]) + "' , pin7='" + SqlText(ds.Tables[0].Rows[0]["pin7"]) + "' , pin8='" + SqlText(ds.Tables[0].Rows[0]["pin8"]) + "'", " ccode = '" + SqlText(surveyExchange.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[1]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[1]["pin1"]) + "' and pin2='" + SqlText(ds.Tables[0].Rows[1]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[1]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[1]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[1]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[1]["pin6"]) + "' and pin7='" + SqlText(ds.Tables[0].Rows[1]["pin7"]) + "' and pin8='" + SqlText(ds.Tables[0].Rows[1]["pin8"]) + "'", ref dbCmd4);
            objclscommonfunedit.funUpdateValue(surveyExchange.Database, surveyExchange.Schema + ".pre_form7_khata", "pin='" + SqlText(ds.Tables[0].Rows[0]["pin"]) + "' , pin1='" + SqlText(ds.Tables[0].Rows[0]["pin1"]) + "' , pin2='" + SqlText(ds.Tables[0].Rows[0]["pin2"]) + "' , pin3='" + SqlText(ds.Tables[0].Rows[0]["pin3"]) + "' , pin4='" + SqlText(ds.Tables[0].Rows[0]["pin4"]) + "' , pin5='" + SqlText(ds.Tables[0].Rows[0]["pin5"]) + "' ,pin6='" + SqlText(ds.Tables[0].Rows[0]["pin6"]) + "' , pin7='" + SqlText(ds.Tables[0].Rows[0]["pin7"]) + "' , pin8='" + SqlText(ds.Tables[0].Rows[0]["pin8"]) + "'", "ccode = '" + SqlText(surveyExchange.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[1]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[1]["pin1"]) + "' and pin2='" + SqlText(ds.Tables[0].Rows[1]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[1]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[1]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[1]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[1]["pin6"]) + "' and pin7='" + SqlText(ds.Tables[0].Rows[1]["pin7"]) + "' and pin8='" + SqlText(ds.Tables[0].Rows[1]["pin8"]) + "'", ref dbCmd4);
            objclscommonfunedit.funUpdateValue(surveyExchange.Database, surveyExchange.Schema + ".pre_form7_mut_no", "pin='" + SqlText(ds.Tables[0].Rows[0]["pin"]) + "' , pin1='" + SqlText(ds.Tables[0].Rows[0]["pin1"]) + "' , pin2='" + SqlText(ds.Tables[0].Rows[0]["pin2"]) + "' , pin3='" + SqlText(ds.Tables[0].Rows[0]["pin3"]) + "' , pin4='" + SqlText(ds.Tables[0].Rows[0]["pin4"]) + "' , pin5='" + SqlText(ds.Tables[0].Rows[0]["pin5"]) + "' ,pin6='" + SqlText(ds.Tables[0].Rows[0]["pin6"]) + "' , pin7='" + SqlText(ds.Tables[0].Rows[0]["pin7"]) + "' , pin8='" + SqlText(ds.Tables[0].Rows[0]["pin8"]) + "'", "ccode = '" + SqlText(surveyExchange.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[1]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[1]["pin1"]) + "' and pin2='" + SqlText(ds.Tables[0].Rows[1]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[1]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[1]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[1]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[1]["pin6"]) + "' and pin7='" + SqlText(ds.Tables[0].Rows[1]["pin7"]) + "' and pin8='" + SqlText(ds.Tables[0].Rows[1]["pin8"]) + "'", ref dbCmd4);
            objclscommonfunedit.funUpdateValue(surveyExchange.Database, surveyExchange.Schema + ".pre_form7_orights", "pin='" + SqlText(ds.Tables[0].Rows[0]["pin"]) + "' , pin1='" + SqlText(ds.Tables[0].Rows[0]["pin1"]) + "' , pin2='" + SqlText(ds.Tables[0].Rows[0]["pin2"]) + "' , pin3='" + SqlText(ds.Tables[0].Rows[0]["pin3"]) + "' , pin4='" + SqlText(ds.Tables[0].Rows[0]["pin4"]) + "' , pin5='" + SqlText(ds.Tables[0].Rows[0]["pin5"]) + "' ,pin6='" + SqlText(ds.Tables[0].Rows[0]["pin6"]) + "' , pin7='" + SqlText(ds.Tables[0].Rows[0]["pin7"]) + "' , pin8='" + SqlText(ds.Tables[0].Rows[0]["pin8"]) + "'", "ccode = '" + SqlText(surveyExchange.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[1]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[1]["pin1"]) + "' and pin2='" + SqlText(ds.Tables[0].Rows[1]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[1]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[1]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[1]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[1]["pin6"]) + "' and pin7='" + SqlText(ds.Tables[0].Rows[1]["pin7"]) + "' and pin8='" + SqlText(ds.Tables[0].Rows[1]["pin8"]) + "'", ref dbCmd4);


            // Each check skips a table whose snapshot has no rows, so a form7 table with nothing
            // at row 0's pins adds nothing at row 1's pins.
            if (ds7 != null && ds7.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow itemRow in ds7.Tables[0].Rows)
                {
                    // Copies each live form7 row from row 0's pins into pre_form7 under row 1's
                    // pins; every other column keeps the snapshot's value, and unquoted numeric
                    // fields must hold values, since a DBNull becomes empty text in the list.
                    objclscommonfunedit.funInserSingleValue(surveyExchange.Database, surveyExchange.Schema + ".pre_form7", "ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6,pin7, pin8, khata_no, tenure_code, tenure_sub_code, tenure_sub_code1,land_usage_code, land_usage_sub_code, land_usage_text, local_name, boundry_id, khand_no, khand_date, land_usage_mut_no, username, marked, old_mut_no, mut_no", "'" + SqlText(itemRow["ccode"]) + "'," + itemRow["numeric_pin"] + ",'" + SqlText(ds.Tables[0].Rows[1]["pin"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin1"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin2"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin3"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin4"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin5"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin6"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin7"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin8"]) + "','" + SqlText(itemRow["khata_no"]) + "'," + itemRow["tenure_code"] + "," + itemRow["tenure_sub_code"] + "," + itemRow["tenure_sub_code1"] + "," + itemRow["land_usage_code"] + "," + itemRow["land_usage_sub_code"] + ",'" + SqlText(itemRow["land_usage_text"]) + "','" + SqlText(itemRow["local_name"]) + "','" + SqlText(itemRow["boundry_id"]) + "','" + SqlText(itemRow["khand_no"]) + "','" + SqlText(itemRow["khand_date"]) + "'," + itemRow["land_usage_mut_no"] + ",'" + SqlText(itemRow["username"]) + "','" + SqlText(itemRow["marked"]) + "'," + itemRow["old_mut_no"] + "," + itemRow["mut_no"] + "", ref dbCmd4);

                }
            }




            // The area snapshot is copied the same way, with only the nine pin values replaced by
            // row 1's.
            if (ds7_area != null && ds7_area.Tables[0].Rows.Count > 0)
            {

                foreach (DataRow itemRow in ds7_area.Tables[0].Rows)
                {
                    // All area, assessment and potkharaba figures are inserted unquoted as
                    // numbers; only ccode, the pins and marked are quoted.
                    objclscommonfunedit.funInserSingleValue(surveyExchange.Database, surveyExchange.Schema + ".pre_form7_area", "ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, jirayat_area_h, jirayat_area_r, jirayat_area_sqm, bagayat_area_h, bagayat_area_r, bagayat_area_sqm, tari_area_h, tari_area_r, tari_area_sqm, varkas_area_h, varkas_area_r, varkas_area_sqm, itar_area_h, itar_area_r, itar_area_sqm, total_area_h, total_area_r, total_area_sqm, net_culti_area_h, assessment, judi, potkharaba_a_h, potkharaba_a_r, potkharaba_a_sqm, potkharaba_b_h, potkharaba_b_r, potkharaba_b_sqm, total_potkharaba_h, total_potkharaba_r, total_potkharaba_sqm, na_area_h, na_assessment, na_mut_no, marked, old_mut_no, mut_no", "'" + SqlText(itemRow["ccode"]) + "'," + itemRow["numeric_pin"] + ",'" + SqlText(ds.Tables[0].Rows[1]["pin"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin1"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin2"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin3"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin4"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin5"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin6"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin7"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin8"]) + "'," + itemRow["jirayat_area_h"] + "," + itemRow["jirayat_area_r"] + "," + itemRow["jirayat_area_sqm"] + "," + itemRow["bagayat_area_h"] + "," + itemRow["bagayat_area_r"] + "," + itemRow["bagayat_area_sqm"] + "," + itemRow["tari_area_h"] + "," + itemRow["tari_area_r"] + "," + itemRow["tari_area_sqm"] + "," + itemRow["varkas_area_h"] + "," + itemRow["varkas_area_r"] + "," + itemRow["varkas_area_sqm"] + "," + itemRow["itar_area_h"] + "," + itemRow["itar_area_r"] + "," + itemRow["itar_area_sqm"] + "," + itemRow["total_area_h"] + "," + itemRow["total_area_r"] + "," + itemRow["total_area_sqm"] + "," + itemRow["net_culti_area_h"] + "," + itemRow["assessment"] + "," + itemRow["judi"] + "," + itemRow["potkharaba_a_h"] + "," + itemRow["potkharaba_a_r"] + "," + itemRow["potkharaba_a_sqm"] + "," + itemRow["potkharaba_b_h"] + "," + itemRow["potkharaba_b_r"] + "," + itemRow["potkharaba_b_sqm"] + "," + itemRow["total_potkharaba_h"] + "," + itemRow["total_potkharaba_r"] + "," + itemRow["total_potkharaba_sqm"] + "," + itemRow["na_area_h"] + "," + itemRow["na_assessment"] + "," + itemRow["na_mut_no"] + ",'" + SqlText(itemRow["marked"]) + "'," + itemRow["old_mut_no"] + "," + itemRow["mut_no"] + "", ref dbCmd4);

                }
            }

            // The khata snapshot is copied under row 1's pins so the holder names and shares stay
            // with the moved area.
            if (ds7_khata != null && ds7_khata.Tables[0].Rows.Count > 0)
            {

                foreach (DataRow itemRow in ds7_khata.Tables[0].Rows)
                {
                    // Name fields and khata_no are quoted, while usrno, the area, assessment,
                    // anne, pai and the nave_ values are inserted as numbers.
                    objclscommonfunedit.funInserSingleValue(surveyExchange.Database, surveyExchange.Schema + ".pre_form7_khata", "ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6,pin7, pin8, khata_no, fname, mname, lname, usrno, total_area_h, assessment, anne, pai, mut_no, topan_name, marked, old_mut_no,nave_area, nave_assessment, nave_anne, nave_pai, khata_type,potkharaba", "'" + SqlText(itemRow["ccode"]) + "'," + itemRow["numeric_pin"] + ",'" + SqlText(ds.Tables[0].Rows[1]["pin"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin1"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin2"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin3"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin4"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin5"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin6"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin7"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin8"]) + "','" + SqlText(itemRow["khata_no"]) + "','" + SqlText(itemRow["fname"]) + "','" + SqlText(itemRow["mname"]) + "','" + SqlText(itemRow["lname"]) + "'," + itemRow["usrno"] + "," + itemRow["total_area_h"] + "," + itemRow["assessment"] + "," + itemRow["anne"] + "," + itemRow["pai"] + "," + itemRow["mut_no"] + ",'" + SqlText(itemRow["topan_name"]) + "','" + SqlText(itemRow["marked"]) + "'," + itemRow["old_mut_no"] + "," + itemRow["nave_area"] + "," + itemRow["nave_assessment"] + "," + itemRow["nave_anne"] + "," + itemRow["nave_pai"] + ",'" + SqlText(itemRow["khata_type"]) + "'," + itemRow["potkharaba"] + "", ref dbCmd4);

                }
            }

            // The mutation-number snapshot is copied under row 1's pins with its mutation_no
            // unchanged.
            if (ds7_mutno != null && ds7_mutno.Tables[0].Rows.Count > 0)
            {

                foreach (DataRow itemRow in ds7_mutno.Tables[0].Rows)
                {
                    // mutation_no, old_mut_no and mut_no are inserted as numbers taken from the
                    // snapshot row.
                    objclscommonfunedit.funInserSingleValue(surveyExchange.Database, surveyExchange.Schema + ".pre_form7_mut_no", "ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, mutation_no, marked, old_mut_no, mut_no", "'" + SqlText(itemRow["ccode"]) + "'," + itemRow["numeric_pin"] + ",'" + SqlText(ds.Tables[0].Rows[1]["pin"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin1"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin2"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin3"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin4"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin5"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin6"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin7"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin8"]) + "', " + itemRow["mutation_no"] + ",'" + SqlText(itemRow["marked"]) + "'," + itemRow["old_mut_no"] + "," + itemRow["mut_no"] + "", ref dbCmd4);

                }
            }
            // The other-rights snapshot is copied under row 1's pins.
            if (ds7_orights != null && ds7_orights.Tables[0].Rows.Count > 0)
            {

                foreach (DataRow itemRow in ds7_orights.Tables[0].Rows)
                {
                    // Unlike the other four inserts, this column list ends at old_mut_no and has
                    // no trailing mut_no, although mut_no appears in the middle.
                    objclscommonfunedit.funInserSingleValue(surveyExchange.Database, surveyExchange.Schema + ".pre_form7_orights", "ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6,pin7, pin8, other_rights_code, other_rights_sub_code, other_rights_text,khata_no, tenant_name, total_area_h, rent, mut_no, usrno, assessment, marked, old_mut_no", "'" + SqlText(itemRow["ccode"]) + "'," + itemRow["numeric_pin"] + ",'" + SqlText(ds.Tables[0].Rows[1]["pin"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin1"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin2"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin3"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin4"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin5"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin6"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin7"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin8"]) + "', " + itemRow["other_rights_code"] + "," + itemRow["other_rights_sub_code"] + ",'" + SqlText(itemRow["other_rights_text"]) + "','" + SqlText(itemRow["khata_no"]) + "','" + SqlText(itemRow["tenant_name"]) + "'," + itemRow["total_area_h"] + "," + itemRow["rent"] + "," + itemRow["mut_no"] + "," + itemRow["usrno"] + "," + itemRow["assessment"] + ",'" + SqlText(itemRow["marked"]) + "'," + itemRow["old_mut_no"] + "", ref dbCmd4);

                }
            }



        }

        // The result is the constant "true"; failures reach the caller only as exceptions from the
        // helpers.
        return "true";
    }





    /// <summary>
    /// Performs the same pin swap on the form7 tables through the SevarthID helpers, which take
    /// userid, writes history for each mut_kharedi row, and then sets the mutation's flags; it
    /// returns "true" on every path that does not throw.
    /// </summary>
    public String certifySurveyExchange(objCertify surveyExchange, DbCommand dbCmd4)
    {

        // Flag is set before the swap, so the flag block near the end runs whenever the method
        // reaches it.
        surveyExchange.Flag = "true";
        DataBaseHandler dbLink = new DataBaseHandler(surveyExchange.Database, "LRSRO Connection StringMutation");
        userid = surveyExchange.User;


        // This lookup selects the same mut_kharedi rows as in precertifySurveyExchange; rows 0 and
        // 1 are the pair being swapped.
        ds = objclscommonfunedit.funReturnDataSet(surveyExchange.Database, surveyExchange.Schema + ".mut_kharedi", "*", "mut_no=" + Convert.ToInt32(surveyExchange.Val) + " and ccode = '" + SqlText(surveyExchange.Ccode) + "'", "");

        // The Rows[1] lookups below throw IndexOutOfRangeException when the mutation has only one
        // mut_kharedi row.
        if (ds.Tables[0].Rows.Count > 0)
        {

            // One history record is written per mut_kharedi row, using that row's pins, before any
            // form7 row is changed.
            for (int newCount = 0; newCount <= ds.Tables[0].Rows.Count - 1; newCount++)
            {

                history.Ccode = surveyExchange.Ccode;
                history.Pin = ds.Tables[0].Rows[newCount]["pin"].ToString();
                history.Pin1 = ds.Tables[0].Rows[newCount]["pin1"].ToString();
                history.Pin2 = ds.Tables[0].Rows[newCount]["pin2"].ToString();
                history.Pin3 = ds.Tables[0].Rows[newCount]["pin3"].ToString();
                history.Pin4 = ds.Tables[0].Rows[newCount]["pin4"].ToString();
                history.Pin5 = ds.Tables[0].Rows[newCount]["pin5"].ToString();
                history.Pin6 = ds.Tables[0].Rows[newCount]["pin6"].ToString();
                history.Pin7 = ds.Tables[0].Rows[newCount]["pin7"].ToString();
                history.Pin8 = ds.Tables[0].Rows[newCount]["pin8"].ToString();
                history.Schema = surveyExchange.Schema;
                history.Database = surveyExchange.Database;
                history.Val = surveyExchange.Val;
                history.User = surveyExchange.User;

                // The same history object is passed each time with its fields overwritten just
                // above, so every call sees the current row's values.
                objHistory.insertdata_history(history, dbCmd4);
            }


            //ds7
            ds7 = objclscommonfunedit.funReturnDataSet(surveyExchange.Database, surveyExchange.Schema + ".form7", "*", "ccode = '" + SqlText(surveyExchange.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[0]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[0]["pin1"]) + "' and pin2='" + SqlText(ds.Tables[0].Rows[0]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[0]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[0]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[0]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[0]["pin6"]) + "' and pin7='" + SqlText(ds.Tables[0].Rows[0]["pin7"]) + "' and pin8='" + SqlText(ds.Tables[0].Rows[0]["pin8"]) + "'", "");
            //ds7_area
            ds7_area = objclscommonfunedit.funReturnDataSet(surveyExchange.Database, surveyExchange.Schema + ".form7_area", "*", " ccode = '" + SqlText(surveyExchange.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[0]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[0]["pin1"]) + "' and pin2='" + SqlText(ds.Tables[0].Rows[0]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[0]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[0]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[0]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[0]["pin6"]) + "' and pin7='" + SqlText(ds.Tables[0].Rows[0]["pin7"]) + "' and pin8='" + SqlText(ds.Tables[0].Rows[0]["pin8"]) + "'", "");
            //ds7 khata
            ds7_khata = objclscommonfunedit.funReturnDataSet(surveyExchange.Database, surveyExchange.Schema + ".form7_khata", "*", "ccode = '" + SqlText(surveyExchange.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[0]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[0]["pin1"]) + "' and pin2='" + SqlText(ds.Tables[0].Rows[0]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[0]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[0]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[0]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[0]["pin6"]) + "' and pin7='" + SqlText(ds.Tables[0].Rows[0]["pin7"]) + "' and pin8='" + SqlText(ds.Tables[0].Rows[0]["pin8"]) + "'", "");
            //ds7 mutno
            ds7_mutno = objclscommonfunedit.funReturnDataSet(surveyExchange.Database, surveyExchange.Schema + ".form7_mut_no", "*", "ccode = '" + SqlText(surveyExchange.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[0]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[0]["pin1"]) + "' and pin2='" + SqlText(ds.Tables[0].Rows[0]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[0]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[0]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[0]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[0]["pin6"]) + "' and pin7='" + SqlText(ds.Tables[0].Rows[0]["pin7"]) + "' and pin8='" + SqlText(ds.Tables[0].Rows[0]["pin8"]) + "'", "");
            //ds7 orights
            ds7_orights = objclscommonfunedit.funReturnDataSet(surveyExchange.Database, surveyExchange.Schema + ".form7_orights", "*", "ccode = '" + SqlText(surveyExchange.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[0]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[0]["pin1"]) + "' and pin2='" + SqlText(ds.Tables[0].Rows[0]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[0]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[0]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[0]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[0]["pin6"]) + "' and pin7='" + SqlText(ds.Tables[0].Rows[0]["pin7"]) + "' and pin8='" + SqlText(ds.Tables[0].Rows[0]["pin8"]) + "'", "");


            // The snapshots were read before these deletes, so row 0's data survives even though
            // its form7 rows are removed here.
            objclscommonfunedit.funDeleteRecordSevarthID(surveyExchange.Database, surveyExchange.Schema + ".form7", "ccode = '" + SqlText(surveyExchange.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[0]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[0]["pin1"]) + "' and pin2='" + SqlText(ds.Tables[0].Rows[0]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[0]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[0]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[0]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[0]["pin6"]) + "' and pin7='" + SqlText(ds.Tables[0].Rows[0]["pin7"]) + "' and pin8='" + SqlText(ds.Tables[0].Rows[0]["pin8"]) + "'", userid, ref dbCmd4);
            objclscommonfunedit.funDeleteRecordSevarthID(surveyExchange.Database, surveyExchange.Schema + ".form7_area", " ccode = '" + SqlText(surveyExchange.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[0]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[0]["pin1"]) + "' and pin2='" + SqlText(ds.Tables[0].Rows[0]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[0]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[0]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[0]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[0]["pin6"]) + "' and pin7='" + SqlText(ds.Tables[0].Rows[0]["pin7"]) + "' and pin8='" + SqlText(ds.Tables[0].Rows[0]["pin8"]) + "'", userid, ref dbCmd4);
            objclscommonfunedit.funDeleteRecordSevarthID(surveyExchange.Database, surveyExchange.Schema + ".form7_khata", "ccode = '" + SqlText(surveyExchange.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[0]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[0]["pin1"]) + "' and pin2='" + SqlText(ds.Tables[0].Rows[0]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[0]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[0]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[0]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[0]["pin6"]) + "' and pin7='" + SqlText(ds.Tables[0].Rows[0]["pin7"]) + "' and pin8='" + SqlText(ds.Tables[0].Rows[0]["pin8"]) + "'", userid, ref dbCmd4);
            objclscommonfunedit.funDeleteRecordSevarthID(surveyExchange.Database, surveyExchange.Schema + ".form7_mut_no", "ccode = '" + SqlText(surveyExchange.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[0]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[0]["pin1"]) + "' and pin2='" + SqlText(ds.Tables[0].Rows[0]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[0]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[0]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[0]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[0]["pin6"]) + "' and pin7='" + SqlText(ds.Tables[0].Rows[0]["pin7"]) + "' and pin8='" + SqlText(ds.Tables[0].Rows[0]["pin8"]) + "'", userid, ref dbCmd4);
            objclscommonfunedit.funDeleteRecordSevarthID(surveyExchange.Database, surveyExchange.Schema + ".form7_orights", "ccode = '" + SqlText(surveyExchange.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[0]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[0]["pin1"]) + "' and pin2='" + SqlText(ds.Tables[0].Rows[0]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[0]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[0]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[0]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[0]["pin6"]) + "' and pin7='" + SqlText(ds.Tables[0].Rows[0]["pin7"]) + "' and pin8='" + SqlText(ds.Tables[0].Rows[0]["pin8"]) + "'", userid, ref dbCmd4);





            // Re-keys the form7 rows from row 1's pins onto row 0's pins; deleting row 0's rows
            // first keeps the move from producing duplicate keys.
            objclscommonfunedit.funUpdateValueSevarthID(surveyExchange.Database, surveyExchange.Schema + ".form7", "pin='" + SqlText(ds.Tables[0].Rows[0]["pin"]) + "' , pin1='" + SqlText(ds.Tables[0].Rows[0]["pin1"]) + "' , pin2='" + SqlText(ds.Tables[0].Rows[0]["pin2"]) + "' , pin3='" + SqlText(ds.Tables[0].Rows[0]["pin3"]) + "' , pin4='" + SqlText(ds.Tables[0].Rows[0]["pin4"]) + "' , pin5='" + SqlText(ds.Tables[0].Rows[0]["pin5"]) + "' ,pin6='" + SqlText(ds.Tables[0].Rows[0]["pin6"]) + "' , pin7='" + SqlText(ds.Tables[0].Rows[0]["pin7"]) + "' , pin8='" + SqlText(ds.Tables[0].Rows[0]["pin8"]) + "'", "ccode = '" + SqlText(surveyExchange.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[1]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[1]["pin1"]) + "' and pin2='" + SqlText(ds.Tables[0].Rows[1]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[1]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[1]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[1]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[1]["pin6"]) + "' and pin7='" + SqlText(ds.Tables[0].Rows[1]["pin7"]) + "' and pin8='" + SqlText(ds.Tables[0].Rows[1]["pin8"]) + "'", userid, ref dbCmd4);
            objclscommonfunedit.funUpdateValueSevarthID(surveyExchange.Database, surveyExchange.Schema + ".form7_area", "pin='" + SqlText(ds.Tables[0].Rows[0]["pin"]) + "' , pin1='" + SqlText(ds.Tables[0].Rows[0]["pin1"]) + "' , pin2='" + SqlText(ds.Tables[0].Rows[0]["pin2"]) + "' , pin3='" + SqlText(ds.Tables[0].Rows[0]["pin3"]) + "' , pin4='" + SqlText(ds.Tables[0].Rows[0]["pin4"]) + "' , pin5='" + SqlText(ds.Tables[0].Rows[0]["pin5"]) + "' ,pin6='" + SqlText(ds.Tables[0].Rows[0]["pin6"]) + "' , pin7='" + SqlText(ds.Tables[0].Rows[0]["pin7"]) + "' , pin8='" + SqlText(ds.Tables[0].Rows[0]["pin8"]) + "'", " ccode = '" + SqlText(surveyExchange.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[1]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[1]["pin1"]) + "' and pin2='" + SqlText(ds.Tables[0].Rows[1]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[1]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[1]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[1]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[1]["pin6"]) + "' and pin7='" + SqlText(ds.Tables[0].Rows[1]["pin7"]) + "' and pin8='" + SqlText(ds.Tables[0].Rows[1]["pin8"]) + "'", userid, ref dbCmd4);
            objclscommonfunedit.funUpdateValueSevarthID(surveyExchange.Database, surveyExchange.Schema + ".form7_khata", "pin='" + SqlText(ds.Tables[0].Rows[0]["pin"]) + "' , pin1='" + SqlText(ds.Tables[0].Rows[0]["pin1"]) + "' , pin2='" + SqlText(ds.Tables[0].Rows[0]["pin2"]) + "' , pin3='" + SqlText(ds.Tables[0].Rows[0]["pin3"]) + "' , pin4='" + SqlText(ds.Tables[0].Rows[0]["pin4"]) + "' , pin5='" + SqlText(ds.Tables[0].Rows[0]["pin5"]) + "' ,pin6='" + SqlText(ds.Tables[0].Rows[0]["pin6"]) + "' , pin7='" + SqlText(ds.Tables[0].Rows[0]["pin7"]) + "' , pin8='" + SqlText(ds.Tables[0].Rows[0]["pin8"]) + "'", "ccode = '" + SqlText(surveyExchange.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[1]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[1]["pin1"]) + "' and pin2='" + SqlText(ds.Tables[0].Rows[1]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[1]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[1]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[1]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[1]["pin6"]) + "' and pin7='" + SqlText(ds.Tables[0].Rows[1]["pin7"]) + "' and pin8='" + SqlText(ds.Tables[0].Rows[1]["pin8"]) + "'", userid, ref dbCmd4);
            objclscommonfunedit.funUpdateValueSevarthID(surveyExchange.Database, surveyExchange.Schema + ".form7_mut_no", "pin='" + SqlText(ds.Tables[0].Rows[0]["pin"]) + "' , pin1='" + SqlText(ds.Tables[0].Rows[0]["pin1"]) + "' , pin2='" + SqlText(ds.Tables[0].Rows[0]["pin2"]) + "' , pin3='" + SqlText(ds.Tables[0].Rows[0]["pin3"]) + "' , pin4='" + SqlText(ds.Tables[0].Rows[0]["pin4"]) + "' , pin5='" + SqlText(ds.Tables[0].Rows[0]["pin5"]) + "' ,pin6='" + SqlText(ds.Tables[0].Rows[0]["pin6"]) + "' , pin7='" + SqlText(ds.Tables[0].Rows[0]["pin7"]) + "' , pin8='" + SqlText(ds.Tables[0].Rows[0]["pin8"]) + "'", "ccode = '" + SqlText(surveyExchange.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[1]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[1]["pin1"]) + "' and pin2='" + SqlText(ds.Tables[0].Rows[1]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[1]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[1]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[1]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[1]["pin6"]) + "' and pin7='" + SqlText(ds.Tables[0].Rows[1]["pin7"]) + "' and pin8='" + SqlText(ds.Tables[0].Rows[1]["pin8"]) + "'", userid, ref dbCmd4);
            objclscommonfunedit.funUpdateValueSevarthID(surveyExchange.Database, surveyExchange.Schema + ".form7_orights", "pin='" + SqlText(ds.Tables[0].Rows[0]["pin"]) + "' , pin1='" + SqlText(ds.Tables[0].Rows[0]["pin1"]) + "' , pin2='" + SqlText(ds.Tables[0].Rows[0]["pin2"]) + "' , pin3='" + SqlText(ds.Tables[0].Rows[0]["pin3"]) + "' , pin4='" + SqlText(ds.Tables[0].Rows[0]["pin4"]) + "' , pin5='" + SqlText(ds.Tables[0].Rows[0]["pin5"]) + "' ,pin6='" + SqlText(ds.Tables[0].Rows[0]["pin6"]) + "' , pin7='" + SqlText(ds.Tables[0].Rows[0]["pin7"]) + "' , pin8='" + SqlText(ds.Tables[0].Rows[0]["pin8"]) + "'", "ccode = '" + SqlText(surveyExchange.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[1]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[1]["pin1"]) + "' and pin2='" + SqlText(ds.Tables[0].Rows[1]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[1]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[1]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[1]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[1]["pin6"]) + "' and pin7='" + SqlText(ds.Tables[0].Rows[1]["pin7"]) + "' and pin8='" + SqlText(ds.Tables[0].Rows[1]["pin8"]) + "'", userid, ref dbCmd4);


            // Each snapshot is reinserted under row 1's pins, completing the swap: for pins A and
            // B, A's old rows end up at B and B's old rows end up at A.
            if (ds7 != null && ds7.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow itemRow in ds7.Tables[0].Rows)
                {

                    // Column and value order match the pre_form7 insert in
                    // precertifySurveyExchange; unquoted numeric fields must hold values for the
                    // list to stay well formed.
                    objclscommonfunedit.funInserSingleValueSevarthID(surveyExchange.Database, surveyExchange.Schema + ".form7", "ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6,pin7, pin8, khata_no, tenure_code, tenure_sub_code, tenure_sub_code1,land_usage_code, land_usage_sub_code, land_usage_text, local_name, boundry_id, khand_no, khand_date, land_usage_mut_no, username, marked, old_mut_no, mut_no", "'" + SqlText(itemRow["ccode"]) + "'," + itemRow["numeric_pin"] + ",'" + SqlText(ds.Tables[0].Rows[1]["pin"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin1"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin2"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin3"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin4"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin5"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin6"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin7"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin8"]) + "','" + SqlText(itemRow["khata_no"]) + "'," + itemRow["tenure_code"] + "," + itemRow["tenure_sub_code"] + "," + itemRow["tenure_sub_code1"] + "," + itemRow["land_usage_code"] + "," + itemRow["land_usage_sub_code"] + ",'" + SqlText(itemRow["land_usage_text"]) + "','" + SqlText(itemRow["local_name"]) + "','" + SqlText(itemRow["boundry_id"]) + "','" + SqlText(itemRow["khand_no"]) + "','" + SqlText(itemRow["khand_date"]) + "'," + itemRow["land_usage_mut_no"] + ",'" + SqlText(itemRow["username"]) + "','" + SqlText(itemRow["marked"]) + "'," + itemRow["old_mut_no"] + "," + itemRow["mut_no"] + "", userid, ref dbCmd4);

                }
            }




            // The area snapshot returns under row 1's pins with every measured figure unchanged.
            if (ds7_area != null && ds7_area.Tables[0].Rows.Count > 0)
            {

                foreach (DataRow itemRow in ds7_area.Tables[0].Rows)
                {
                    // Only the nine pin values differ from the snapshot row; every figure from
                    // jirayat_area_h to mut_no is copied as read.
                    objclscommonfunedit.funInserSingleValueSevarthID(surveyExchange.Database, surveyExchange.Schema + ".form7_area", "ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, jirayat_area_h, jirayat_area_r, jirayat_area_sqm, bagayat_area_h, bagayat_area_r, bagayat_area_sqm, tari_area_h, tari_area_r, tari_area_sqm, varkas_area_h, varkas_area_r, varkas_area_sqm, itar_area_h, itar_area_r, itar_area_sqm, total_area_h, total_area_r, total_area_sqm, net_culti_area_h, assessment, judi, potkharaba_a_h, potkharaba_a_r, potkharaba_a_sqm, potkharaba_b_h, potkharaba_b_r, potkharaba_b_sqm, total_potkharaba_h, total_potkharaba_r, total_potkharaba_sqm, na_area_h, na_assessment, na_mut_no, marked, old_mut_no, mut_no", "'" + SqlText(itemRow["ccode"]) + "'," + itemRow["numeric_pin"] + ",'" + SqlText(ds.Tables[0].Rows[1]["pin"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin1"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin2"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin3"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin4"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin5"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin6"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin7"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin8"]) + "'," + itemRow["jirayat_area_h"] + "," + itemRow["jirayat_area_r"] + "," + itemRow["jirayat_area_sqm"] + "," + itemRow["bagayat_area_h"] + "," + itemRow["bagayat_area_r"] + "," + itemRow["bagayat_area_sqm"] + "," + itemRow["tari_area_h"] + "," + itemRow["tari_area_r"] + "," + itemRow["tari_area_sqm"] + "," + itemRow["varkas_area_h"] + "," + itemRow["varkas_area_r"] + "," + itemRow["varkas_area_sqm"] + "," + itemRow["itar_area_h"] + "," + itemRow["itar_area_r"] + "," + itemRow["itar_area_sqm"] + "," + itemRow["total_area_h"] + "," + itemRow["total_area_r"] + "," + itemRow["total_area_sqm"] + "," + itemRow["net_culti_area_h"] + "," + itemRow["assessment"] + "," + itemRow["judi"] + "," + itemRow["potkharaba_a_h"] + "," + itemRow["potkharaba_a_r"] + "," + itemRow["potkharaba_a_sqm"] + "," + itemRow["potkharaba_b_h"] + "," + itemRow["potkharaba_b_r"] + "," + itemRow["potkharaba_b_sqm"] + "," + itemRow["total_potkharaba_h"] + "," + itemRow["total_potkharaba_r"] + "," + itemRow["total_potkharaba_sqm"] + "," + itemRow["na_area_h"] + "," + itemRow["na_assessment"] + "," + itemRow["na_mut_no"] + ",'" + SqlText(itemRow["marked"]) + "'," + itemRow["old_mut_no"] + "," + itemRow["mut_no"] + "", userid, ref dbCmd4);

                }
            }

            // The khata snapshot is reinserted under row 1's pins.
            if (ds7_khata != null && ds7_khata.Tables[0].Rows.Count > 0)
            {

                foreach (DataRow itemRow in ds7_khata.Tables[0].Rows)
                {
                    // The column list must stay aligned with the value string; khata_type is
                    // quoted and potkharaba closes the list as a number.
                    objclscommonfunedit.funInserSingleValueSevarthID(surveyExchange.Database, surveyExchange.Schema + ".form7_khata", "ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6,pin7, pin8, khata_no, fname, mname, lname, usrno, total_area_h, assessment, anne, pai, mut_no, topan_name, marked, old_mut_no,nave_area, nave_assessment, nave_anne, nave_pai, khata_type,potkharaba", "'" + SqlText(itemRow["ccode"]) + "'," + itemRow["numeric_pin"] + ",'" + SqlText(ds.Tables[0].Rows[1]["pin"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin1"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin2"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin3"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin4"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin5"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin6"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin7"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin8"]) + "','" + SqlText(itemRow["khata_no"]) + "','" + SqlText(itemRow["fname"]) + "','" + SqlText(itemRow["mname"]) + "','" + SqlText(itemRow["lname"]) + "'," + itemRow["usrno"] + "," + itemRow["total_area_h"] + "," + itemRow["assessment"] + "," + itemRow["anne"] + "," + itemRow["pai"] + "," + itemRow["mut_no"] + ",'" + SqlText(itemRow["topan_name"]) + "','" + SqlText(itemRow["marked"]) + "'," + itemRow["old_mut_no"] + "," + itemRow["nave_area"] + "," + itemRow["nave_assessment"] + "," + itemRow["nave_anne"] + "," + itemRow["nave_pai"] + ",'" + SqlText(itemRow["khata_type"]) + "'," + itemRow["potkharaba"] + "", userid, ref dbCmd4);

                }
            }

            // The mutation-number snapshot is reinserted under row 1's pins.
            if (ds7_mutno != null && ds7_mutno.Tables[0].Rows.Count > 0)
            {

                foreach (DataRow itemRow in ds7_mutno.Tables[0].Rows)
                {
                    // Keeps the snapshot's mutation_no and mut_no, so the earlier mutation
                    // references move along with the record.
                    objclscommonfunedit.funInserSingleValueSevarthID(surveyExchange.Database, surveyExchange.Schema + ".form7_mut_no", "ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, mutation_no, marked, old_mut_no, mut_no", "'" + SqlText(itemRow["ccode"]) + "'," + itemRow["numeric_pin"] + ",'" + SqlText(ds.Tables[0].Rows[1]["pin"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin1"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin2"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin3"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin4"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin5"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin6"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin7"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin8"]) + "', " + itemRow["mutation_no"] + ",'" + SqlText(itemRow["marked"]) + "'," + itemRow["old_mut_no"] + "," + itemRow["mut_no"] + "", userid, ref dbCmd4);

                }
            }
            // The other-rights snapshot is reinserted under row 1's pins.
            if (ds7_orights != null && ds7_orights.Tables[0].Rows.Count > 0)
            {

                foreach (DataRow itemRow in ds7_orights.Tables[0].Rows)
                {
                    // Same column list as the pre_form7_orights insert, ending at old_mut_no.
                    objclscommonfunedit.funInserSingleValueSevarthID(surveyExchange.Database, surveyExchange.Schema + ".form7_orights", "ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6,pin7, pin8, other_rights_code, other_rights_sub_code, other_rights_text,khata_no, tenant_name, total_area_h, rent, mut_no, usrno, assessment, marked, old_mut_no", "'" + SqlText(itemRow["ccode"]) + "'," + itemRow["numeric_pin"] + ",'" + SqlText(ds.Tables[0].Rows[1]["pin"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin1"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin2"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin3"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin4"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin5"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin6"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin7"]) + "','" + SqlText(ds.Tables[0].Rows[1]["pin8"]) + "', " + itemRow["other_rights_code"] + "," + itemRow["other_rights_sub_code"] + ",'" + SqlText(itemRow["other_rights_text"]) + "','" + SqlText(itemRow["khata_no"]) + "','" + SqlText(itemRow["tenant_name"]) + "'," + itemRow["total_area_h"] + "," + itemRow["rent"] + "," + itemRow["mut_no"] + "," + itemRow["usrno"] + "," + itemRow["assessment"] + ",'" + SqlText(itemRow["marked"]) + "'," + itemRow["old_mut_no"] + "", userid, ref dbCmd4);

                }
            }
            

        }



        // This block sits outside the row-count check, so the flags are set even when the mutation
        // has no mut_kharedi rows.
        if (surveyExchange.Flag == "true")
        {
            //Added in 10-8-18 for flag change of journal entry
            objclscommonfunedit.funUpdateValueSevarthID(surveyExchange.Database, surveyExchange.Schema + ".mut_kharedi", "or_code4=2", "ccode = '" + SqlText(surveyExchange.Ccode) + "'and  mut_no=" + Convert.ToInt32(surveyExchange.Val) + "", userid, ref dbCmd4);
            // Sets to 'F' the pending_mut_flag that funInsertSurveyExchange wrote as 'T' for the
            // same village code and mutation number; mut_kharedi gets or_code4 = 2 just above.
            objclscommonfunedit.funUpdateValueSevarthID(surveyExchange.Database, surveyExchange.Schema + ".tblrordetails", "pending_mut_flag='F'", "ccode='" + SqlText(surveyExchange.Ccode) + "' AND mutationno=" + Convert.ToInt32(surveyExchange.Val) + "", userid, ref dbCmd4);

        }



        // Returns the constant "true", as precertifySurveyExchange does.
        return "true";
    }










    #endregion

    #endregion
}

}
