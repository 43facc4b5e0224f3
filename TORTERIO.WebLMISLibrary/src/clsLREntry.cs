/*
 * Provides data access for land-record mutation entry screens. It reads tahsil, document, party,
 * property and survey-number rows from a PostgreSQL database through Npgsql, binds most of them to
 * ASP.NET GridViews, and writes party, ROR and property changes through the schema-qualified
 * stored procedures sp_update_em, sp_delete_em and sp_insert_em. Each method creates its own
 * DataBaseHandler from a database name and a schema name passed by the caller, so no state is kept
 * between calls, and the schema is pasted into every table name. The party and ROR save methods
 * replace child rows by deleting the matching set before inserting the new rows. Text placed
 * inside quoted SQL literals goes through QuoteText first.
 */
using System;
using System.Web.UI.WebControls;
using System.Data;
using Npgsql;
using System.Text.RegularExpressions;
using System.Linq;



using PdeClassLibrary;
namespace TORTERIO.WebLMISLibrary
{
    /// <summary>
    /// Has no instance fields, so one instance can serve any number of calls; every method builds
    /// its own command and handler.
    /// </summary>
    public class clsLREntry
    {
        #region "Constant Variables"

        private const string SP_MASTER = "spgetmasterall";

        #endregion

        #region "Public Functions/******\Procedure"

        /// <summary>
        /// Looks up a taluka by code in the shared rcis_uni.m_taluka_census table and returns its
        /// display name and the schema that holds its data through the two ref parameters. The code
        /// is bound as a parameter. Only the first row is read if several match. When nothing
        /// matches, or the DataSet is null or has no table, both outputs are set to empty strings,
        /// so callers can test for "" rather than null.
        /// </summary>
        public void funSetTahsilCodeDetails(string DataBaseName, string tahsilcode, ref string tahsilname, ref string schemaname)
        {
            DataBaseHandler bin = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            System.Data.Common.DbCommand com;
            com = bin.SetCommandText("select taluka_name,sch_name  from rcis_uni.m_taluka_census where taluka_code=@para_taluka_code", System.Data.CommandType.Text);
            bin.SetInParameter(com, "@para_taluka_code", System.Data.DbType.String, tahsilcode);
            System.Data.DataSet ds = null;
            ds = bin.FillDataset(com);
            // All three checks are needed before indexing Rows[0]: a null DataSet, a DataSet with
            // no table, or an empty table each fall to the else branch.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                tahsilname = Convert.ToString(ds.Tables[0].Rows[0][0]);
                schemaname = Convert.ToString(ds.Tables[0].Rows[0][1]);
            }
            else
            {
                tahsilname = "";
                schemaname = "";
            }
        }

        /// <summary>
        /// Binds the grid to every input entry with status 'A' whose village belongs to the given
        /// taluka. It joins tblinputentry to m_village_census on ccode = censuscode, ordered by
        /// document number and year. dtNameDetail must have srocode and sromname columns, and it
        /// supplies the office name shown in the sroname column.
        /// </summary>
        public void FillMutationGridByTahsilCode(string DataBaseName, string SchemaName, string TahsilCode, GridView gv, DataTable dtNameDetail)
        {
            // The docnoyear column joins number and year with " - ", so document 125 with docyear
            // 45 shows as "125 - 45". The column sroname starts as an empty literal and is filled
            // in the loop below.
            string SQLString = "SELECT censuscode,loginid,village_name,( documentnumber || ' - ' || docyear ) as docnoyear,";
            SQLString = SQLString + "surveyno,surveynoother as surveynoror,area+pot_area as area,lr_surveypin,statusflag as info ,";
            SQLString = SQLString + "mut_type,otherinfo,property_single_multiple,articlecode,'' as sroname";
            SQLString = SQLString + " FROM " + SchemaName + ".tblinputentry," + SchemaName + ".m_village_census where ccode=censuscode and ";
            SQLString = SQLString + " statusflag = 'A' and ";
            SQLString = SQLString + SchemaName + ".m_village_census.taluka_code=@para_taluka_code order by documentnumber,docyear";
            DataBaseHandler bin = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DataSet ds = null;
            System.Data.Common.DbCommand com = bin.SetCommandText(SQLString, CommandType.Text);
            // A null taluka code is sent as an empty string, which the query then compares like
            // any other code.
            bin.SetInParameter(com, "@para_taluka_code", DbType.String, TahsilCode ?? "");
            ds = bin.FillDataset(com);
            // Assumes FillDataset returned a DataSet with at least one table. A null result throws
            // a NullReferenceException here.
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                // Finds the office rows whose srocode equals this entry's loginid. When several
                // rows match, each assignment overwrites the previous one, so the last match wins.
                // With no match, sroname stays empty.
                DataRow[] drFillCenterName = dtNameDetail.Select("srocode='" + Convert.ToString(ds.Tables[0].Rows[i]["loginid"]) + "'");
                foreach (DataRow drSRONmae in drFillCenterName)
                {
                    ds.Tables[0].Rows[i]["sroname"] = Convert.ToString(drSRONmae["sromname"]);
                    // Commits the edit so the DataSet holds no pending row changes when it is
                    // bound.
                    ds.AcceptChanges();
                }
            }
            gv.DataSource = ds.Tables[0].DefaultView;
            gv.DataBind();
        }

        /// <summary>
        /// Binds and returns the party rows of types P, S and A for one document. A CASE expression
        /// swaps each type code for its Marathi display label. The parameter order is DocYear
        /// before DocNumber, which differs from the two ROR methods below. PostgreSQL resolves
        /// ORDER BY partytype to the output column of that name, so the descending sort is on the
        /// label text, not on the one-letter code.
        /// </summary>
        public System.Data.DataSet FillPartyDetailsOnRISS(string DataBaseName, string SchemaName, int DocYear, int DocNumber, GridView gv)
        {

            string SQLString = "SELECT firstname,middlename,surname,address,pincode,nave_area,vikri_area,nave_pot,vikri_pot,khata_no,ispresent, (CASE WHEN partytype='P' THEN 'दस्त करुन घेणारा' WHEN partytype='S' THEN 'दस्त करुन देणारा' WHEN partytype='A' THEN 'संमती देणारा' WHEN partytype='R' THEN '7/12 नावे' WHEN partytype='I' THEN 'इतर' END)  AS partytype,mobilenumber ";
            SQLString = SQLString + " FROM " + SchemaName + ".tblpartydetails  ";
            DataBaseHandler bin = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            // The numbers are concatenated into the WHERE clause as integers. Only the schema name
            // and the fixed filter form the rest of the text.
            System.Data.Common.DbCommand com = bin.SetCommandText(SQLString + " WHERE (partytype='P' or partytype='S' or partytype='A') and documentnumber = " + DocNumber + " and docyear = " + DocYear + " order by partytype desc", CommandType.Text);
            DataSet ds = null;
            ds = bin.FillDataset(com);
            gv.DataSource = ds.Tables[0].DefaultView;
            gv.DataBind();
            return ds;
        }

        /// <summary>
        /// Binds and returns the ROR-side party rows (types R, O and E) for one document. The
        /// columns are aliased to PartyType, FNAME, MNAME, LNAME, Address, PinCode and IsPresent,
        /// the names that funInsertRORPartyEntry later reads back by name from the edited table.
        /// </summary>
        public System.Data.DataSet FillPartyDetailsOnROR(string DataBaseName, string SchemaName, int DocNumber, int DocYear, GridView gv)
        {
            string SQLString = "SELECT (CASE WHEN partytype='R' THEN '7/12 नावे' WHEN partytype='O' THEN 'इतर'  WHEN partytype='E' THEN 'सह. इतर' END)   AS PartyType , firstname as FNAME,middlename as MNAME,surname as LNAME,address as Address,pincode as PinCode,nave_area,vikri_area,khata_no,ispresent as IsPresent,mobilenumber";
            SQLString = SQLString + " FROM " + SchemaName + ".tblpartydetails  ";
            DataBaseHandler bin = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            System.Data.Common.DbCommand com = bin.SetCommandText(SQLString + " WHERE (partytype='R' or partytype='O' or partytype='E') and documentnumber = " + DocNumber + " and docyear = " + DocYear + "", CommandType.Text);
            DataSet ds = null;
            ds = bin.FillDataset(com);
            gv.DataSource = ds.Tables[0].DefaultView;
            gv.DataBind();
            return ds;
        }

        /// <summary>
        /// Same selection as FillPartyDetailsOnROR, with nave_pot and vikri_pot added. For type R
        /// rows the partytype column carries the stored pins value instead of a label, so the grid
        /// shows the survey pin string for those parties. O and E rows still show their labels.
        /// </summary>
        public System.Data.DataSet FillPartyDetailsOnRORWithPin(string DataBaseName, string SchemaName, int DocNumber, int DocYear, GridView gv)
        {
            string SQLString = "SELECT firstname as FNAME,middlename as MNAME,surname as LNAME,address,pincode,nave_area,vikri_area,nave_pot,vikri_pot,khata_no,ispresent, ";
            SQLString = SQLString + "(CASE WHEN partytype='R' THEN pins WHEN partytype='O' THEN 'इतर'  WHEN partytype='E' THEN 'सह. इतर' END)   AS partytype,mobilenumber ";
            SQLString = SQLString + " FROM " + SchemaName + ".tblpartydetails  ";
            DataBaseHandler bin = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            System.Data.Common.DbCommand com = bin.SetCommandText(SQLString + " WHERE (partytype='R' or partytype='O' or partytype='E') and documentnumber = " + DocNumber + " and docyear = " + DocYear + "", CommandType.Text);
            DataSet ds = null;
            ds = bin.FillDataset(com);
            gv.DataSource = ds.Tables[0].DefaultView;
            gv.DataBind();
            return ds;
        }

        /// <summary>
        /// Binds the form7 pin columns for one village whose numeric_pin matches the leading part
        /// of a survey number. The first segment before a '/' or a space is taken, and all its
        /// non-digit characters are removed.
        /// </summary>
        public void FillSurveyNoByCensesCode(string DataBaseName, string SchemaName, string CCode, string SurveyNo, GridView gv)
        {
            char[] delimiters = new char[] { '/', ' ', };
            string[] collection = SurveyNo.Split(delimiters);
            if (collection.Length == 0)
                return;
            string SQLString = "SELECT pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8 ";
            SQLString = SQLString + " FROM " + SchemaName + ".form7 ";
            SQLString = SQLString + " WHERE CCODE = @para_ccode and NUMERIC_PIN = CAST(NULLIF(@para_numeric_pin, '') AS numeric)";
            DataBaseHandler bin = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            System.Data.Common.DbCommand com = bin.SetCommandText(SQLString, CommandType.Text);
            bin.SetInParameter(com, "@para_ccode", DbType.String, CCode ?? "");
            // Worked example: SurveyNo "12A/3" splits to "12A" and "3". Regex.Split("12A",
            // "[^\d]") gives "12" and "", and joining them gives "12". If the first segment has no
            // digits, the joined text is empty. NULLIF then turns it into NULL, and NUMERIC_PIN =
            // NULL is never true, so the grid binds no rows.
            bin.SetInParameter(com, "@para_numeric_pin", DbType.String, String.Join(null, Regex.Split(collection[0], "[^\\d]")));
            DataSet ds = null;
            ds = bin.FillDataset(com);
            gv.DataSource = ds.Tables[0].DefaultView;
            gv.DataBind();
        }

        /// <summary>
        /// Binds the property rows of one document and returns how many there are. The parameter
        /// order is year, then documentno. Attribute type codes are turned into names by
        /// rcis_uni.spgetattributenamebycode, while the raw codes are also returned under the
        /// aliases sroattributecode1, sroattributecode2 and lrattributecode1, so the grid can show
        /// names and still hand codes back. fs is a constant text 'false' column, and other_rights
        /// is a constant '-'.
        /// </summary>
        public int FillPropertyDocumentInfo(string DataBaseName, string SchemaName, int year, int documentno, GridView gv)
        {
            DataBaseHandler bin = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            string SQLString = "";
            SQLString += "SELECT distinct propertysrno,'false' as fs,rcis_uni.spgetattributenamebycode(sro_attributetype1) AS sro_attributetype1 , sro_attributevalue1,";
            SQLString += " rcis_uni.spgetattributenamebycode(sro_attributetype2) AS sro_attributetype2 , sro_attributevalue2,";
            SQLString += " rcis_uni.spgetattributenamebycode(lr_attributetype1) AS lr_attributetype1 , lr_attributetype1,	";
            SQLString += " lr_attributevalue1,hector,aar,sqm,'-' as other_rights,sro_attributetype1 AS sroattributecode1,sro_attributetype2 AS  sroattributecode2,lr_attributetype1 AS lrattributecode1,lr_newattributevalue ";
            SQLString = SQLString + " FROM   " + SchemaName + ".tblpropertydetails ";
            System.Data.Common.DbCommand com = bin.SetCommandText(SQLString + " WHERE  documentnumber=" + documentno + " AND docyear=" + year + "", CommandType.Text);
            DataSet ds = bin.FillDataset(com);
            gv.DataSource = ds.Tables[0].DefaultView;
            gv.DataBind();
            return ds.Tables[0].Rows.Count;
        }

        /// <summary>
        /// Builds party-shaped rows from form7_khata rows that satisfy the caller's Condition.
        /// Condition is inserted verbatim after WHERE, so it must be valid SQL for that table.
        /// Every row gets the quoted pins text as PartyType, zero areas, khata_no '0', IsPresent
        /// false, and placeholder address and pincode. These rows carry every column that
        /// funInsertRORPartyEntry reads by name. The result is returned without being bound to a
        /// grid.
        /// </summary>
        public System.Data.DataSet FillPartyDetailsOnSelectedPIN(string DataBaseName, string SchemaName, string pins, string Condition, GridView gv)
        {
            string SQLString = "";
            SQLString = " SELECT '" + QuoteText(pins) + "' AS PartyType,0 as PartyNo,fname as FNAME,mname as MName,lname as LName,'--' AS Address,'--' AS PinCode,cast('0.0000' as numeric) as nave_area,cast('0.0000' as numeric) as vikri_area, cast('0' as text) as khata_no,CAST('0' AS boolean) as IsPresent,'' as mobilenumber ";
            SQLString = SQLString + " FROM " + SchemaName + ".form7_khata  ";
            SQLString = SQLString + " WHERE " + Condition;
            SQLString += " ORDER BY partytype";
            DataBaseHandler bin = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            System.Data.Common.DbCommand com = bin.SetCommandText(SQLString, CommandType.Text);
            DataSet ds = null;
            ds = bin.FillDataset(com);
            return ds;
        }

        /// <summary>
        /// Saves the ROR side of a mutation in up to three steps. First it updates the document's
        /// tblinputentry row through sp_update_em. Then, only when dtParty is not null, it deletes
        /// the document's R, O and E party rows through sp_delete_em and inserts one row per
        /// dtParty row through sp_insert_em. A null dtParty leaves the stored parties unchanged. An
        /// empty table removes them all and inserts none. The method returns 1 after success, and
        /// any exception is rethrown after the label is set.
        /// </summary>
        public int funInsertRORPartyEntry(string DataBaseName, string SchemaName, string loginid, int documentno, int year, int MutType, string lr_surveypin, string otherinfo, DataTable dtParty, Char status, ref Label lblMessage)
        {
            DataBaseHandler bin = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            try
            {
                System.Data.Common.DbCommand com;
                string UpdateSetStatement, UpdateConditionStatement;
                int returnvalue;
                // The SET text is passed as a string to the procedure. Worked example: status 'A',
                // lr_surveypin "12/3", MutType 5 and otherinfo "x" give
                // statusflag='A',lr_surveypin='12/3',mut_type=5,mutentry=CURRENT_TIMESTAMP,otherinfo='x'.
                // Quotes inside the text values are doubled by QuoteText.
                UpdateSetStatement = "statusflag='" + QuoteText(status) + "',lr_surveypin='" + QuoteText(lr_surveypin) + "',mut_type=" + MutType + ",mutentry=CURRENT_TIMESTAMP,otherinfo='" + QuoteText(otherinfo) + "'";
                UpdateConditionStatement = "documentnumber=" + documentno + " and docyear=" + year + "";
                com = bin.SetCommandText(SchemaName + ".sp_update_em", CommandType.StoredProcedure); ;
                bin.SetInParameter(com, "@para_table_name", DbType.String, SchemaName + ".tblinputentry");
                bin.SetInParameter(com, "@para_set_column", DbType.String, UpdateSetStatement);
                bin.SetInParameter(com, "@para_condition_column", DbType.String, UpdateConditionStatement);
                bin.SetInParameter(com, "@para_login_id", DbType.String, loginid);
                bin.SetInParameter(com, "@para_app_name", DbType.String, "eMutation");
                // Every call to these stored procedures registers an integer output parameter
                // @para_id together with the table name, login id and the fixed application name.
                bin.SetOutParameter(com, "@para_id", DbType.Int32, 0);
                returnvalue = Convert.ToInt32(bin.ExecuteNonQuery(com));
                if (dtParty != null)
                {
                    int partycount = 0;
                    string PartyTypeName = null, partycolname = string.Empty, partycolvalue = string.Empty, ptype = string.Empty, spin = string.Empty;
                    UpdateConditionStatement = "(partytype='R' or partytype='O' or partytype='E') and documentnumber=" + documentno + " and docyear=" + year + "";
                    // The delete has to run before the insert loop. The loop numbers parties from
                    // 1, so rows already stored for the document would otherwise stay alongside
                    // the new ones.
                    com = bin.SetCommandText(SchemaName + ".sp_delete_em", CommandType.StoredProcedure); ;
                    bin.SetInParameter(com, "@para_table_name", DbType.String, SchemaName + ".tblpartydetails");
                    bin.SetInParameter(com, "@para_condition_column", DbType.String, UpdateConditionStatement);
                    bin.SetInParameter(com, "@para_login_id", DbType.String, loginid);
                    bin.SetInParameter(com, "@para_app_name", DbType.String, "eMutation");
                    bin.SetOutParameter(com, "@para_id", DbType.Int32, 0);
                    bin.ExecuteNonQuery(com);
                    // partysrno comes from this counter, so parties are numbered 1, 2, 3… in the
                    // table's row order, whatever numbers they had before.
                    foreach (DataRow PartyItem in dtParty.Rows)
                    {
                        partycount = partycount + 1;
                        PartyTypeName = Convert.ToString(PartyItem["PartyType"]);
                        // Maps the display label back to a stored type code. Only the two exact
                        // labels give O and E. Every other value, including the R label and any
                        // pin text placed in PartyType, is stored as R.
                        if (PartyTypeName == "इतर")
                            ptype = "O";
                        else if (PartyTypeName == "सह. इतर")
                            ptype = "E";
                        else
                            ptype = "R";
                        partycolname = "partysrno,documentnumber,docyear,firstname,	middlename,surname,address,pins,nave_area,vikri_area,khata_no,area,ispresent,partytype,mobilenumber";
                        // Worked example of the value list for the second row of document 125,
                        // year 45:
                        // 2,125,45,'first','middle','last','addr','pin',1.5,0.5,'7',0,'f','R','mob'.
                        // area is always written as 0 and ispresent as 'f'. Convert.ToDecimal
                        // throws on a DBNull area value, which ends the save through the catch
                        // blocks after the earlier rows were already inserted.
                        partycolvalue = partycount + "," + documentno + "," + year + ",'" + QuoteText(PartyItem["FNAME"]) + "','" + QuoteText(PartyItem["MName"]) + "','" + QuoteText(PartyItem["LName"]) + "','" + QuoteText(PartyItem["Address"]) + "','" + QuoteText(PartyItem["PinCode"]) + "'," + Convert.ToDecimal(PartyItem["nave_area"]) + "," + Convert.ToDecimal(PartyItem["vikri_area"]) + ",'" + QuoteText(PartyItem["khata_no"]) + "',0,'f','" + ptype + "','" + QuoteText(PartyItem["mobilenumber"]) + "'";
                        com = bin.SetCommandText(SchemaName + ".sp_insert_em", CommandType.StoredProcedure);
                        bin.SetInParameter(com, "@para_table_name", DbType.String, SchemaName + ".tblpartydetails");
                        bin.SetInParameter(com, "@para_column_name", DbType.String, partycolname);
                        bin.SetInParameter(com, "@para_column_value", DbType.String, partycolvalue);
                        bin.SetInParameter(com, "@para_login_id", DbType.String, loginid);
                        bin.SetInParameter(com, "@para_app_name", DbType.String, "eMutation");
                        bin.SetOutParameter(com, "@para_id", DbType.Int32, 0);
                        bin.ExecuteNonQuery(com);
                    }
                }
                // The success text is set only after the update, the delete and all inserts have
                // finished. This overload also makes the label visible.
                lblMessage.Text = "माहिती साठवली";
                lblMessage.Visible = true;

            }
            catch (NpgsqlException ex)
            {
                // Npgsql errors get a database-specific prefix. The exception is then rethrown, so
                // the caller must handle it, and the label keeps the error text.
                lblMessage.Text = "Error : DataBase Related " + ex.Message;
                throw ex;
            }
            catch (Exception ex)
            {
                lblMessage.Text = "Error : " + ex.Message;
                throw ex;
            }
            return 1;
        }

        /// <summary>
        /// Follows the same update, delete and insert sequence as funInsertRORPartyEntry. The
        /// differences are that the party's value goes into the pincode column, a pins value is
        /// written for each party, mobilenumber is not stored, and the label's visibility is left
        /// unchanged.
        /// </summary>
        public int funInsertRORPartyEntryWithPIN(string DataBaseName, string SchemaName, string loginid, int documentno, int year, int MutType, string lr_surveypin, string otherinfo, DataTable dtParty, Char status, ref Label lblMessage)
        {
            DataBaseHandler bin = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            try
            {
                System.Data.Common.DbCommand com;
                string UpdateSetStatement, UpdateConditionStatement;
                UpdateSetStatement = "statusflag='" + QuoteText(status) + "',lr_surveypin='" + QuoteText(lr_surveypin) + "',mut_type=" + MutType + ",mutentry=CURRENT_TIMESTAMP,otherinfo='" + QuoteText(otherinfo) + "'";
                UpdateConditionStatement = "documentnumber=" + documentno + " and docyear=" + year + "";
                com = bin.SetCommandText(SchemaName + ".sp_update_em", CommandType.StoredProcedure); ;
                bin.SetInParameter(com, "@para_table_name", DbType.String, SchemaName + ".tblinputentry");
                bin.SetInParameter(com, "@para_set_column", DbType.String, UpdateSetStatement);
                bin.SetInParameter(com, "@para_condition_column", DbType.String, UpdateConditionStatement);
                bin.SetInParameter(com, "@para_login_id", DbType.String, loginid);
                bin.SetInParameter(com, "@para_app_name", DbType.String, "eMutation");
                bin.SetOutParameter(com, "@para_id", DbType.Int32, 0);
                bin.ExecuteNonQuery(com);
                if (dtParty != null)
                {
                    int partycount = 0;
                    string PartyTypeName = null, partycolname = string.Empty, partycolvalue = string.Empty, spin = string.Empty, ptype = string.Empty;
                    UpdateConditionStatement = "(partytype='R' or partytype='O' or partytype='E') and documentnumber=" + documentno + " and docyear=" + year + "";
                    com = bin.SetCommandText(SchemaName + ".sp_delete_em", CommandType.StoredProcedure); ;
                    bin.SetInParameter(com, "@para_table_name", DbType.String, SchemaName + ".tblpartydetails");
                    bin.SetInParameter(com, "@para_condition_column", DbType.String, UpdateConditionStatement);
                    bin.SetInParameter(com, "@para_login_id", DbType.String, loginid);
                    bin.SetInParameter(com, "@para_app_name", DbType.String, "eMutation");
                    bin.SetOutParameter(com, "@para_id", DbType.Int32, 0);
                    bin.ExecuteNonQuery(com);
                    // spin is declared outside the loop and is only reassigned for R rows. An O or
                    // E row therefore stores the pins of the most recent R row before it, or an
                    // empty string if no R row came first.
                    foreach (DataRow PartyItem in dtParty.Rows)
                    {
                        partycount = partycount + 1;
                        PartyTypeName = Convert.ToString(PartyItem["PartyType"]);
                        if (PartyTypeName == "इतर")
                        {
                            ptype = "O";
                        }
                        else if (PartyTypeName == "सह. इतर")
                        {
                            ptype = "E";
                        }
                        else
                        {
                            ptype = "R";
                            // Reads the pin text by position, from column index 6, not by name.
                            // The value therefore depends on the column order of the table the
                            // caller passes.
                            spin = Convert.ToString(PartyItem[6]);
                        }
                        partycolname = "partysrno,documentnumber,docyear,firstname,middlename,surname,address,pincode,nave_area,vikri_area,khata_no,area,ispresent,pins,partytype";
                        partycolvalue = partycount + "," + documentno + "," + year + ",'" + QuoteText(PartyItem["FNAME"]) + "','" + QuoteText(PartyItem["MName"]) + "','" + QuoteText(PartyItem["LName"]) + "','" + QuoteText(PartyItem["Address"]) + "','" + QuoteText(PartyItem["PinCode"]) + "'," + Convert.ToDecimal(PartyItem["nave_area"]) + "," + Convert.ToDecimal(PartyItem["vikri_area"]) + ",'" + QuoteText(PartyItem["khata_no"]) + "',0,'f','" + QuoteText(spin) + "','" + ptype + "'";
                        com = bin.SetCommandText(SchemaName + ".sp_insert_em", CommandType.StoredProcedure);
                        bin.SetInParameter(com, "@para_table_name", DbType.String, SchemaName + ".tblpartydetails");
                        bin.SetInParameter(com, "@para_column_name", DbType.String, partycolname);
                        bin.SetInParameter(com, "@para_column_value", DbType.String, partycolvalue);
                        bin.SetInParameter(com, "@para_login_id", DbType.String, loginid);
                        bin.SetInParameter(com, "@para_app_name", DbType.String, "eMutation");
                        bin.SetOutParameter(com, "@para_id", DbType.Int32, 0);
                        bin.ExecuteNonQuery(com);
                    }
                }
                lblMessage.Text = "माहिती साठवली";
            }
            catch (NpgsqlException ex)
            {
                lblMessage.Text = "Error : DataBase Related " + ex.Message;
                throw ex;
            }
            catch (Exception ex)
            {
                lblMessage.Text = "Error : " + ex.Message;
                throw ex;
            }
            return 1;
        }

        /// <summary>
        /// Replaces one pin combination in tblrordetails for a login, document and mutation. allpin
        /// is a '/'-separated list holding the main pin and then pin1, pin2 and so on. The method
        /// deletes the row with exactly those values, then inserts them again. It returns 1 when
        /// both calls complete, 0 when allpin is empty, and 0 with the error text in the label when
        /// anything throws.
        /// </summary>
        public int funInsertRORDetails(string DataBaseName, string SchemaName, string loginid, int documentno, int year, int MutNo, string allpin, ref Label lblMessage, string Messagetype)
        {
            DataBaseHandler bin = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            string pin;
            string[] arrpin = new string[9];
            string ConditionStatement;
            System.Data.Common.DbCommand com;
            int returnvalue;
            string ColumnNames;
            if (allpin != "")
            {
                try
                {
                    // Apostrophes are removed before splitting, because these pin pieces are
                    // pasted into SQL literals without QuoteText. Removing them does not change
                    // the '/' count, so the loops below can split the original allpin and still
                    // match arrpin.
                    pin = allpin.Replace("'", "");
                    arrpin = pin.Split('/');
                    // Worked example: allpin "12A/3" gives arrpin "12A" and "3", and numeric_pin
                    // "12" from the digits of the first piece. The condition becomes … and
                    // numeric_pin='12' and pin='12A' followed by " and pin1 ='3'" added by the
                    // loop.
                    ConditionStatement = "loginid='" + QuoteText(loginid) + "' and documentnumber=" + documentno + " and docyear=" + year + " and mutationno=" + MutNo + " and numeric_pin='" + String.Join(null, Regex.Split(arrpin[0], "[^\\d]")) + "' and pin='" + arrpin[0] + "'";
                    for (int i = 1; i < allpin.Split('/').Length; i++)
                    {
                        ConditionStatement = ConditionStatement + " and pin" + i + " ='" + arrpin[i] + "'";
                    }
                    com = bin.SetCommandText(SchemaName + ".sp_delete_em", CommandType.StoredProcedure);
                    bin.SetInParameter(com, "@para_table_name", DbType.String, SchemaName + ".tblrordetails");
                    bin.SetInParameter(com, "@para_condition_column", DbType.String, ConditionStatement);
                    bin.SetInParameter(com, "@para_login_id", DbType.String, loginid);
                    bin.SetInParameter(com, "@para_app_name", DbType.String, "eMutation");
                    bin.SetOutParameter(com, "@para_id", DbType.Int32, 0);
                    returnvalue = bin.ExecuteNonQuery(com);
                    ColumnNames = "loginid,documentnumber,docyear,mutationno,numeric_pin,pin,";
                    // The insert list for the same example is
                    // loginid,documentnumber,docyear,mutationno,numeric_pin,pin,pin1 with values
                    // 'L',125,45,m,12,'12A','3'. Here numeric_pin is written unquoted, as a
                    // number, and the trailing comma of the column list is trimmed afterwards.
                    ConditionStatement = "'" + QuoteText(loginid) + "'," + documentno + "," + year + "," + MutNo + "," + String.Join(null, Regex.Split(arrpin[0], "[^\\d]")) + ",'" + arrpin[0] + "'";
                    for (int i = 1; i < allpin.Split('/').Length; i++)
                    {
                        ColumnNames = ColumnNames + "pin" + i + ",";
                        ConditionStatement = ConditionStatement + ",'" + arrpin[i] + "'";
                    }
                    ColumnNames = ColumnNames.Trim(',');
                    com = bin.SetCommandText(SchemaName + ".sp_insert_em", CommandType.StoredProcedure);
                    bin.SetInParameter(com, "@para_table_name", DbType.String, SchemaName + ".tblrordetails");
                    bin.SetInParameter(com, "@para_column_name", DbType.String, ColumnNames);
                    bin.SetInParameter(com, "@para_column_value", DbType.String, ConditionStatement);
                    bin.SetInParameter(com, "@para_login_id", DbType.String, loginid);
                    bin.SetInParameter(com, "@para_app_name", DbType.String, "eMutation");
                    bin.SetOutParameter(com, "@para_id", DbType.Int32, 0);
                    returnvalue = bin.ExecuteNonQuery(com);
                    // A zero count from the insert is reported as not saved, but the method still
                    // returns 1. Callers that need the outcome must read the label. Messagetype
                    // "S" picks the notice wording for the success text.
                    if (returnvalue == 0)
                        lblMessage.Text = " माहिती साठवली नाही";
                    else
                    {
                        if (Messagetype == "S")
                        {
                            lblMessage.Text = " नोटीस माहिती साठवली!";
                        }
                        else
                        {
                            lblMessage.Text = "माहिती साठवली!";
                        }
                    }
                    return 1;
                }
                catch (Exception ex)
                {
                    lblMessage.Text = " माहिती साठवली नाही " + ex.Message;
                    return 0;
                }

            }

            return 0;

        }

        /// <summary>
        /// Writes a new LR attribute value for one property serial of a document through
        /// sp_update_em. Nothing runs when either the value or the serial is an empty string. The
        /// label parameter is never written.
        /// </summary>
        public void funUpdatePropertyDetail(string DataBaseName, string SchemaName, int documentno, int year, string lr_newattributevalue, string propertysrno, ref Label lblMessage,string loginid)
        {
            DataBaseHandler bin = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            System.Data.Common.DbCommand com;
            string UpdateSetStatement = "lr_newattributevalue='" + QuoteText(lr_newattributevalue) + "'";
            string UpdateConditionStatement = "documentnumber='" + documentno + "' and docyear='" + year + "' and propertysrno='" + QuoteText(propertysrno) + "'";
            if (lr_newattributevalue != "" && propertysrno != "")
            {
                com = bin.SetCommandText(SchemaName + ".sp_update_em", CommandType.StoredProcedure); ;
                bin.SetInParameter(com, "@para_table_name", DbType.String, SchemaName + ".tblpropertydetails");
                bin.SetInParameter(com, "@para_set_column", DbType.String, UpdateSetStatement);
                bin.SetInParameter(com, "@para_condition_column", DbType.String, UpdateConditionStatement);
                bin.SetInParameter(com, "@para_login_id", DbType.String, loginid);
                bin.SetInParameter(com, "@para_app_name", DbType.String, "eMutation");
                bin.SetOutParameter(com, "@para_id", DbType.Int32, 0);
                bin.ExecuteNonQuery(com);
            }
        }

        /// <summary>
        /// Deletes every tblrordetails row for the login, document and mutation, whatever the pins.
        /// funInsertRORDetails, by contrast, deletes only one pin combination. The login id is
        /// bound as a parameter. The method returns 1 whenever the command does not throw.
        /// </summary>
        public int fundeleteRORDetails(string DataBaseName, string SchemaName, string loginid, int documentno, int year, int MutNo, string allpin, ref Label lblMessage, string Messagetype)
        {
            DataBaseHandler bin = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            string ConditionStatement;
            System.Data.Common.DbCommand com;
            int returnvalue;

            ConditionStatement = " delete from " + SchemaName + ".tblrordetails where loginid=@para_login_id and documentnumber=" + documentno + " and docyear=" + year + " and mutationno=" + MutNo + "";

            com = bin.SetCommandText(ConditionStatement, CommandType.Text);
            bin.SetInParameter(com, "@para_login_id", DbType.String, loginid ?? "");
            returnvalue = bin.ExecuteNonQuery(com);

            return 1;

        }

        /// <summary>
        /// Returns the serial and the new LR attribute value of each property on a document.
        /// Nothing is bound to a grid, so callers can compare these values with their own grid
        /// rows.
        /// </summary>
        public System.Data.DataSet FillPropertyDocumentInfonew(string DataBaseName, string SchemaName, int year, int documentno)
        {
            DataBaseHandler bin = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            string SQLString = "";
            SQLString = SQLString + "SELECT  propertysrno,lr_newattributevalue FROM   " + SchemaName + ".tblpropertydetails ";
            System.Data.Common.DbCommand com = bin.SetCommandText(SQLString + " WHERE  documentnumber=" + documentno + " AND docyear=" + year + "", CommandType.Text);
            DataSet ds = bin.FillDataset(com);
            return ds;
        }

        /// <summary>
        /// Returns "1" when the number of unmarked form7_khata holdings for the village, pins and
        /// khata equals the number of seller (type S) party rows on this document with the same
        /// village, joined pins and khata. Otherwise it returns "0". Both counts come from a single
        /// SELECT CASE, and the result is read back as a string.
        /// </summary>
        public string funReturnDefShare(string DataBaseName, string SchemaName, string ccode, string khataNo, int docNo, int docYear, string pin, string pin1, string pin2, string pin3, string pin4, string pin5, string pin6, string pin7, string pin8, string allpins)
        {
            clscommonfunedit objc = new clscommonfunedit();
            // The village's imaginary_mut_no_check flag picks the upper bound on mut_no used in
            // the holding count: true gives 100000, false gives 5000000. Convert.ToBoolean accepts
            // "True" or "false" in any case, and a null string counts as false. Any other text
            // throws a FormatException.
            string imaginary_mut_no_count = objc.funReturnSingleValue(DataBaseName, SchemaName + ".m_village_census_check", "imaginary_mut_no_check", "ccode='" + QuoteText(ccode) + "'", "");
            string mut_no_count = "100000";
            if (Convert.ToBoolean(imaginary_mut_no_count))
            {
                mut_no_count = "100000";
            }
            else
            {
                mut_no_count = "5000000";
            }

            string SQLString = "";
            SQLString = "SELECT ";
            // The pins are bound one by one on the form7_khata side, pin through pin8, but as a
            // single joined string (allpins) on the party side. The caller must pass both forms of
            // the same survey number for the counts to refer to the same land.
            SQLString += " CASE WHEN (select count(*) from " + SchemaName + ".form7_khata where ccode=@para_ccode and pin=@para_pin and pin1=@para_pin1 and pin2=@para_pin2 and pin3=@para_pin3 and pin4=@para_pin4 and pin5=@para_pin5 and pin6=@para_pin6 and pin7=@para_pin7 and pin8=@para_pin8 and khata_no=@para_khata_no and marked<>'Y' and mut_no<" + mut_no_count + ")=(select count(*) from " + SchemaName + ".tblinputentry as t1 join " + SchemaName + ".tblpartydetails as t2 on t1.documentnumber=t2.documentnumber and t1.docyear=t2.docyear where t1.censuscode=@para_ccode and t2.pins=@para_allpins and t2.partytype='S' and t2.khata_no=@para_khata_no and t2.documentnumber=" + docNo + " and t2.docyear=" + docYear + ")";

            SQLString += " THEN 1";
            SQLString += " ELSE 0";
            SQLString += " END AS RowCountResult";
            DataBaseHandler bin = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            System.Data.Common.DbCommand com = bin.SetCommandText(SQLString, CommandType.Text);
            bin.SetInParameter(com, "@para_ccode", DbType.String, ccode ?? "");
            bin.SetInParameter(com, "@para_pin", DbType.String, pin ?? "");
            bin.SetInParameter(com, "@para_pin1", DbType.String, pin1 ?? "");
            bin.SetInParameter(com, "@para_pin2", DbType.String, pin2 ?? "");
            bin.SetInParameter(com, "@para_pin3", DbType.String, pin3 ?? "");
            bin.SetInParameter(com, "@para_pin4", DbType.String, pin4 ?? "");
            bin.SetInParameter(com, "@para_pin5", DbType.String, pin5 ?? "");
            bin.SetInParameter(com, "@para_pin6", DbType.String, pin6 ?? "");
            bin.SetInParameter(com, "@para_pin7", DbType.String, pin7 ?? "");
            bin.SetInParameter(com, "@para_pin8", DbType.String, pin8 ?? "");
            bin.SetInParameter(com, "@para_khata_no", DbType.String, khataNo ?? "");
            bin.SetInParameter(com, "@para_allpins", DbType.String, allpins ?? "");
            string returnvalue = bin.ExecuteScalarstring(com);
            return returnvalue;
        }

        /// <summary>
        /// Lists pending mutations that touch the given pins and seller khata in one village. A
        /// mutation counts as pending when mut_status_code is 1, or_code4 is 0 or 1, and mut_no is
        /// at least the village's pending_mut_no_cnt. It returns one message line per distinct row
        /// in mut_no order, or "0" when there is none.
        /// </summary>
        public string funReturnDefSharemutNo(string DataBaseName, string SchemaName, string ccode, string khataNo,string pin, string pin1, string pin2, string pin3, string pin4, string pin5, string pin6, string pin7, string pin8)
        {
            string SQLString = "";
            string returnVal = "";
            SQLString = "select distinct m.mut_no as pending_mutations,mksk.khata_no,m.mut_name from " + SchemaName + ".mutregister as m ";
            SQLString = SQLString + " join " + SchemaName + ".mut_kharedi as mk on m.ccode=mk.ccode and m.mut_no=mk.mut_no ";
            SQLString = SQLString + " join  " + SchemaName + ".mut_kharedi_seller_khata as mksk on mk.ccode=mksk.ccode and mk.mut_no=mksk.mut_no  and mk.pin=mksk.pin  and mk.pin1=mksk.pin1  and mk.pin2=mksk.pin2 ";
            SQLString += " and mk.pin3=mksk.pin3  and mk.pin4=mksk.pin4  and mk.pin5=mksk.pin5  and mk.pin6=mksk.pin6  and mk.pin7=mksk.pin7  and mk.pin8=mksk.pin8 ";
            SQLString = SQLString + " join " + SchemaName + ".m_village_census as v on m.ccode=v.ccode and m.mut_no>=v.pending_mut_no_cnt ";
            SQLString = SQLString + " where mk.ccode=@para_ccode and mk.pin=@para_pin and mk.pin1=@para_pin1";
            SQLString = SQLString + "  and mk.pin2=@para_pin2 and mk.pin3=@para_pin3 and mk.pin4=@para_pin4 and mk.pin5=@para_pin5 and mk.pin6=@para_pin6 and mk.pin7=@para_pin7 and mk.pin8=@para_pin8";
            SQLString = SQLString + " and mksk.khata_no=@para_khata_no  and m.mut_status_code=1 and (mk.or_code4=0 or mk.or_code4=1) order by m.mut_no;";

            DataBaseHandler bin = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            System.Data.Common.DbCommand com = bin.SetCommandText(SQLString, CommandType.Text);
            bin.SetInParameter(com, "@para_ccode", DbType.String, ccode ?? "");
            bin.SetInParameter(com, "@para_pin", DbType.String, pin ?? "");
            bin.SetInParameter(com, "@para_pin1", DbType.String, pin1 ?? "");
            bin.SetInParameter(com, "@para_pin2", DbType.String, pin2 ?? "");
            bin.SetInParameter(com, "@para_pin3", DbType.String, pin3 ?? "");
            bin.SetInParameter(com, "@para_pin4", DbType.String, pin4 ?? "");
            bin.SetInParameter(com, "@para_pin5", DbType.String, pin5 ?? "");
            bin.SetInParameter(com, "@para_pin6", DbType.String, pin6 ?? "");
            bin.SetInParameter(com, "@para_pin7", DbType.String, pin7 ?? "");
            bin.SetInParameter(com, "@para_pin8", DbType.String, pin8 ?? "");
            bin.SetInParameter(com, "@para_khata_no", DbType.String, khataNo ?? "");
            System.Data.DataSet ds = bin.FillDataset(com);
            if (ds != null && Convert.ToInt32(ds.Tables[0].Rows.Count) > 0)
            {
                // The separator is the two-character sequence backslash and n, not a newline
                // character. Each message line also ends with ", " before it.
                returnVal = returnVal + "\\n";
                foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                {
                    // A row with an empty khata_no leaves out the khata part. With mutation 310
                    // named M and khata 7, the line reads with M, 310 and 7 filled in.
                    if (Convert.ToString(dr["khata_no"]) != "")
                    {
                        returnVal = returnVal + "फेरफार : " + Convert.ToString(dr["mut_name"]) + "- फेरफार क्र. " + Convert.ToString(dr["pending_mutations"]) + " (खाता क्र." + Convert.ToString(dr["khata_no"]) + "), \\n";
                    }
                    else
                    {
                        returnVal = returnVal + "फेरफार : " + Convert.ToString(dr["mut_name"]) + "- फेरफार क्र. " + Convert.ToString(dr["pending_mutations"]) + ", \\n";
                    }
                }
                return returnVal;
            }
            else if (returnVal != "")
            {
                return returnVal;
            }
            return "0";
        }

        /// <summary>
        /// Runs two checks for each survey row in dt_pins, stopping at the first failure. The first
        /// finds parties on the document whose pins are '-' and returns the missing survey number
        /// message. The second loads the seller (S) parties whose pins equal this row's joined
        /// pins, and requires each to appear in form7_khata with the same names and khata. The
        /// first unmatched seller returns the name mismatch message. An empty dt_pins, or passing
        /// every check, returns "0".
        /// </summary>
        public string funReturnAllChecks(string DBName, string schema, System.Data.DataTable dt_pins, string ccode, int documentnumber, int docyear, string pin, string pin1, string pin2, string pin3, string pin4, string pin5, string pin6, string pin7, string pin8)
        {
            clscommonfunedit objc = new clscommonfunedit();
            string imaginary_mut_no_count = objc.funReturnSingleValue(DBName, schema + ".m_village_census_check", "imaginary_mut_no_check", "ccode='" + QuoteText(ccode) + "'", "");
            string mut_no_count = "100000";
            if (Convert.ToBoolean(imaginary_mut_no_count))
            {
                mut_no_count = "100000";
            }
            else
            {
                mut_no_count = "5000000";
            }
            clsCommonFunction objclsCommonFunction = new clsCommonFunction();
            string returnVal = "";
            foreach (System.Data.DataRow dr in dt_pins.Rows)
            {
                string SingleVillageTogetPinDetail = "";
                // dt_pins rows must have columns pin through pin8. The joined text selects which
                // seller parties are checked.
                SingleVillageTogetPinDetail = returnPins(dr);
                // This method reads through the "LRSRO Connection StringMutation" key, not the
                // tahsil key the other methods use.
                DataBaseHandler bin = new DataBaseHandler(DBName, "LRSRO Connection StringMutation");
                System.Data.DataSet ds = new System.Data.DataSet();
                string sqlquery = "select distinct mn.mut_name,t1.documentnumber,t1.docyear ,t2.khata_no,t2.pins  from " + schema + ".tblinputentry as t1 join  " + schema + ".tblpartydetails as t2 on t1.documentnumber=t2.documentnumber and t1.docyear=t2.docyear join rcis_uni.tblarticlemaster as mn on mn.article_code=t1.articlecode where t1.censuscode=@para_ccode and t2.pins='-' and t2.documentnumber=" + documentnumber + " and t2.docyear=" + docyear;
                System.Data.Common.DbCommand com = bin.SetCommandText(sqlquery, System.Data.CommandType.Text);
                bin.SetInParameter(com, "@para_ccode", DbType.String, ccode ?? "");
                System.Data.DataSet ds_mutationstatus = bin.FillDataset(com);
                if (ds_mutationstatus != null && Convert.ToInt32(ds_mutationstatus.Tables[0].Rows.Count) > 0)
                {
                    // This is an assignment, not an append, so the text is reset before the
                    // message. The query does not depend on dr, so it gives the same answer for
                    // every row, and a '-' party ends the method on the first row.
                    returnVal = "\\n";
                    foreach (System.Data.DataRow dr1 in ds_mutationstatus.Tables[0].Rows)
                    {
                        if (Convert.ToString(dr1["pins"]) == "-")
                        {
                            returnVal = returnVal + "या दस्तावर  सर्वे क्रं /गट क्रं  उपलब्ध नसल्यामुळे  हा दस्ता योग्य नसल्यास नष्ट करून अनोंदणीकृत फेफाराद्वारे या दस्ताची नोंद घेणे उचित ठरेल.";
                            returnVal = returnVal + "टीप :-हा दस्त सहदुय्यम निबंधकाकडून चुकीची माहिती आलेले दस्त नष्ट करणे पर्याय मधून नष्ट करता येईल.";
                            return returnVal;
                        }

                    }
                }
                sqlquery = "select distinct t2.firstname,t2.middlename,t2.surname,'' as topan_name,t2.khata_no from " + schema + ".tblinputentry as t1 join  " + schema + ".tblpartydetails as t2 on t1.documentnumber=t2.documentnumber and t1.docyear=t2.docyear join rcis_uni.tblarticlemaster as mn on mn.article_code=t1.articlecode where t1.censuscode=@para_ccode and t2.pins=@para_pins and t2.partytype='S' and t2.documentnumber=" + documentnumber + " and t2.docyear=" + docyear;
                // Clears the previous command's parameters and the earlier result before the
                // seller query is prepared.
                com.Parameters.Clear();
                ds_mutationstatus.Clear();
                com = bin.SetCommandText(sqlquery, System.Data.CommandType.Text);
                bin.SetInParameter(com, "@para_ccode", DbType.String, ccode ?? "");
                bin.SetInParameter(com, "@para_pins", DbType.String, SingleVillageTogetPinDetail);
                ds_mutationstatus = bin.FillDataset(com);
                if (ds_mutationstatus != null && Convert.ToInt32(ds_mutationstatus.Tables[0].Rows.Count) > 0)
                {
                    returnVal = returnVal + "\\n";
                    foreach (System.Data.DataRow dr1 in ds_mutationstatus.Tables[0].Rows)
                    {

                        string returnvalue = "";
                        // The holding match uses the pin through pin8 arguments, not the columns
                        // of dr. All text is quoted through QuoteText, and the same mut_no bound
                        // as above applies. An empty result means no unmarked holding has this
                        // seller's exact names on that khata.
                        returnvalue = objclsCommonFunction.funReturnSingleValue(DBName, schema + ".form7_khata", "distinct khata_no", "ccode='" + QuoteText(ccode) + "' and khata_no='" + QuoteText(dr1["khata_no"]) + "' and pin='" + QuoteText(pin) + "' and pin1='" + QuoteText(pin1) + "' and pin2='" + QuoteText(pin2) + "' and pin3='" + QuoteText(pin3) + "' and pin4='" + QuoteText(pin4) + "' and pin5='" + QuoteText(pin5) + "' and pin6='" + QuoteText(pin6) + "' and pin7='" + QuoteText(pin7) + "' and pin8='" + QuoteText(pin8) + "' and fname='" + QuoteText(dr1["firstname"]) + "' and mname='" + QuoteText(dr1["middlename"]) + "' and lname='" + QuoteText(dr1["surname"]) + "' and marked<>'Y' and mut_no<" + mut_no_count + "", "");
                        if (returnvalue == "")
                        {
                            returnVal = returnVal + "या दस्तावर  सर्वे क्रं /गट क्रं वरील घेणाऱ्याचे नावामध्ये तफावत असल्यामुळे हा दस्ता योग्य नसल्यास नष्ट करून अनोंदणीकृत फेफाराद्वारे या दस्ताची नोंद घेणे उचित ठरेल. ";
                            returnVal = returnVal + "टीप :-हा दस्त सहदुय्यम निबंधकाकडून चुकीची माहिती आलेले दस्त नष्ट करणे पर्याय मधून नष्ट करता येईल.";
                            return returnVal;
                        }
                    }
                }
            }
            return "0";
        }
        /// <summary>
        /// Joins the non-empty pin columns of a row with '/'. Empty and DBNull values are both
        /// skipped, because Convert.ToString turns DBNull into "". For example, pin "12", pin1 ""
        /// and pin2 "A" give "12/A". An empty pin with pin1 "3" gives "/3".
        /// </summary>
        public string returnPins(System.Data.DataRow dr)
        {
            string strPins = "";

            if (Convert.ToString(dr["pin"]) != "")
            {
                strPins += Convert.ToString(dr["pin"]);
            }
            if (Convert.ToString(dr["pin1"]) != "")
            {
                strPins += "/" + Convert.ToString(dr["pin1"]);
            }
            if (Convert.ToString(dr["pin2"]) != "")
            {
                strPins += "/" + Convert.ToString(dr["pin2"]);
            }
            if (Convert.ToString(dr["pin3"]) != "")
            {
                strPins += "/" + Convert.ToString(dr["pin3"]);
            }
            if (Convert.ToString(dr["pin4"]) != "")
            {
                strPins += "/" + Convert.ToString(dr["pin4"]);
            }
            if (Convert.ToString(dr["pin5"]) != "")
            {
                strPins += "/" + Convert.ToString(dr["pin5"]);
            }
            if (Convert.ToString(dr["pin6"]) != "")
            {
                strPins += "/" + Convert.ToString(dr["pin6"]);
            }
            if (Convert.ToString(dr["pin7"]) != "")
            {
                strPins += "/" + Convert.ToString(dr["pin7"]);
            }
            if (Convert.ToString(dr["pin8"]) != "")
            {
                strPins += "/" + Convert.ToString(dr["pin8"]);
            }
            return strPins;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '…' SQL literal, so O'Neil
        /// becomes O''Neil. A null value becomes an empty string, as does DBNull. A char such as
        /// the status flag is boxed and converted the same way.
        /// </summary>
        private static string QuoteText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
        #endregion
    }
}
