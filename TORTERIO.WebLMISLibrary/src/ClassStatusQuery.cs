/*
 * Runs SQL against tahsil and LRSRO databases and hands the results back as DataSets or scalars,
 * or binds them straight into Web Forms GridView, DropDownList and Label controls. Every method
 * builds its own DataBaseHandler from a database name and a named connection, so calls share no
 * connection or state and can run in any order. The table name and any extra condition are
 * concatenated into the SQL text, while key values go in as bound parameters. Rows in
 * tblinputentry move through statusflag values: 'N' rows are listed for the talathi, that upload
 * sets 'S', 'S' rows are listed per login, and the later upload sets 'P'.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Web.UI.WebControls;


namespace TORTERIO.WebLMISLibrary
{
  /// <summary>
  /// Each public method is independent: it opens a handler, runs one statement and returns or binds
  /// the result, so the class keeps no per-call state.
  /// </summary>
  public class ClassStatusQuery
    {
        private clsCommonFunc func = new clsCommonFunc();

        /// <summary>
        /// This function is used to Get Entries from a specific database.
        /// </summary>
        /// <param name="DataBaseName"></param>
        public DataSet GetInformation(string DataBaseName,string strschema)
        {
           DataSet ds = null;
            DataBaseHandler dbObj = new DataBaseHandler(DataBaseName, "Tahsil Connection String");

            // PostgreSQL-style || builds the combined text columns; docnoyear and surveyno are
            // display strings, not keys.
            string strquery = @" select loginid,( documentnumber || ' - ' || docyear ) as docnoyear, entrydate as entrydate1 ,apatrak_ctspatak,mutentry,noticegen,";
                strquery = strquery + "(Select village_name from " + strschema + ".m_village_census where m_village_census.ccode=tblinputentry.censuscode) as village_name,";
                // surveyno is rebuilt as survey number, ' - ', then property_single_multiple, so
                // 45 and M give '45 - M'.
                strquery = strquery + "(surveyno|| ' - '||property_single_multiple) as surveyno ,statusflag,noticedownloadtime,noticeuploadtime  from " + strschema + ".tblinputentry order by entrydate desc";
            DbCommand cmdGet = dbObj.SetCommandText(strquery, CommandType.Text);
            ds = dbObj.FillDataset(cmdGet);
            return ds;
        }


        /// <summary>
        /// fungetschema name from districttalukacode
        /// </summary>
        /// <param name="distcode"></param>
        /// <param name="talukacode"></param>
        /// <returns></returns>
        public DataSet Getschema(string DataBaseName,string distcode,string talukacode)
        {
            DataSet ds = null;
            DataBaseHandler dbObj = new DataBaseHandler(DataBaseName, "Tahsil Connection String");

               string strquery = "select district_code,taluka_code,taluka_name,sch_name,sch_name1";
                strquery += "  from rcis_uni.m_taluka_census where district_code=@distcode and taluka_code=@talukacode ";
            DbCommand cmdGet = dbObj.SetCommandText(strquery, CommandType.Text);
            dbObj.SetInParameter(cmdGet, "@distcode", System.Data.DbType.String,distcode);
            dbObj.SetInParameter(cmdGet, "@talukacode", System.Data.DbType.String, talukacode);
            ds = dbObj.FillDataset(cmdGet);
            return ds;
        }


        /// <summary>
        /// fungetschema name from districttalukacode PC
        /// </summary>
        /// <param name="distcode"></param>
        /// <param name="talukacode"></param>
        /// <returns></returns>
        public DataSet GetschemaforPC(string DataBaseName, string distcode, string talukacode)
        {
            DataSet ds = null;
            DataBaseHandler dbObj = new DataBaseHandler(DataBaseName, "Tahsil Connection String");

            string strquery = "select dist_cd,ctso_cd,ctso_name,sch_name ";
            strquery += "  from rcis_uni.basic_info where dist_cd=@distcode and ctso_cd=@talukacode ";
            DbCommand cmdGet = dbObj.SetCommandText(strquery, CommandType.Text);
            dbObj.SetInParameter(cmdGet, "@distcode", System.Data.DbType.String, distcode);
            dbObj.SetInParameter(cmdGet, "@talukacode", System.Data.DbType.String, talukacode);
            ds = dbObj.FillDataset(cmdGet);
            return ds;
        }

        /// <summary>
        /// This function is used to Get Count of a Table from a specific database.
        /// </summary>
        /// <param name="DataBaseName"></param>
        /// <param name="strschema"></param>
        /// <returns></returns>
        public double getcount(string DataBaseName, string strschema,string tblname,string condition)
        {
            double ds;
            DataBaseHandler dbObj = new DataBaseHandler(DataBaseName, "Tahsil Connection String");

            string strquery = "select count(*) ";
                strquery =strquery+ "from "+strschema+"."+tblname  ;
                // Only an empty string skips the WHERE clause; the condition must be a bare
                // predicate without the word where, because this line adds it.
                if(condition!="")
                strquery = strquery  + " where "+condition ;

            DbCommand cmdGet = dbObj.SetCommandText(strquery, CommandType.Text);
            ds = dbObj.ExecuteScalardouble(cmdGet);
            return ds;
        }

        /// <summary>
        /// This function is used to Get Entries from a specific database.
        /// </summary>
        /// <param name="DataBaseName"></param>
        public DataSet GetInformationProperty(string DataBaseName, string strschema)
        {
            DataSet ds = null;
            DataBaseHandler dbObj = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            string strquery = @" select loginid, ( documentnumber || ' - ' || docyear ) as docnoyear,entrydate as entrydate1 ,apatrak_ctspatak,mutentry,noticegen,";
            strquery = strquery + "(Select division_name from " + strschema + ".basic_info where basic_info.census_code=tblinputentry.censuscode) as village_name,";
            strquery = strquery + "(surveyno|| ' - '||property_single_multiple) as surveyno ,statusflag,noticedownloadtime,noticeuploadtime  from " + strschema + ".tblinputentry order by entrydate desc";
            DbCommand cmdGet = dbObj.SetCommandText(strquery, CommandType.Text);
            ds = dbObj.FillDataset(cmdGet);
            return ds;
        }


        /// <summary>
        /// Lists mutations still pending (pending_mut_flag 'T') with the village name, a
        /// slash-joined pin list and a date 15 days after notice generation.
        /// </summary>
        public DataSet GetPendingMutation(string DataBaseName, string strschema)
        {
            DataSet ds = null;
            DataBaseHandler dbObj = new DataBaseHandler(DataBaseName, "Tahsil Connection String");

            // The comma-separated FROM with equality conditions is an inner join, so a
            // tblrordetails row appears only if both its village and its input entry (same ccode,
            // documentnumber and docyear) exist.
            string strquery = "select village_name,(r.documentnumber ||'-'||r.docyear) as docidyear,numeric_pin,";
            // Each non-empty pin is cast to text and added with a leading '/' except the first, so
            // pin '12', pin1 '3' and the rest empty give '12/3'. A NULL pin matches neither WHEN,
            // its CASE yields NULL, and concatenating NULL with || makes the whole pins value
            // NULL.
            strquery = strquery + @"
          ((case when pin<>'' then cast(pin as text) when pin='' then '' end )
           || 
             (case when pin1<>'' then '/'||cast(pin1 as text) when pin1='' then '' end )||
            (case when pin2<>'' then '/'|| cast(pin2 as text) when pin2='' then '' end )||
            (case when pin3<>'' then '/'|| cast(pin3 as text) when pin3='' then '' end )||
            (case when pin4<>'' then '/'|| cast(pin4 as text) when pin4='' then '' end )||
            (case when pin5<>'' then '/'|| cast(pin5 as text) when pin5='' then '' end )||
            (case when pin6<>'' then '/'|| cast(pin6 as text) when pin6='' then '' end )||
            (case when pin7<>'' then '/'|| cast(pin7 as text) when pin7='' then '' end )||
            (case when pin8<>'' then '/'|| cast(pin8 as text) when pin8='' then '' end ))as pins,";
            // dom adds the integer 15 to the date part of noticegen, giving the date 15 days after
            // the notice was generated.
            strquery = strquery + @"r.mutationno,noticegen,(date(noticegen) + (integer '15'))as dom";
            strquery = strquery + @" from " + strschema + ".tblrordetails r," + strschema + ".m_village_census," + strschema + ".tblinputentry where r.pending_mut_flag='T'";
            strquery = strquery + @" and m_village_census.ccode=r.ccode and r.ccode=tblinputentry.censuscode and r.documentnumber=tblinputentry.documentnumber
and r.docyear=tblinputentry.docyear order by r.documentnumber,r.docyear";

            DbCommand cmdGet = dbObj.SetCommandText(strquery, CommandType.Text);
            ds = dbObj.FillDataset(cmdGet);
            return ds;
        }

        /// <summary>
        /// Same query as GetPendingMutation except the filter pending_mut_flag='F', so both methods
        /// return identically shaped DataSets and only the flag decides which rows appear.
        /// </summary>
        public DataSet GetCompletedMutation(string DataBaseName, string strschema)
        {
            DataSet ds = null;
            DataBaseHandler dbObj = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            string strquery = "select village_name,(r.documentnumber ||'-'||r.docyear) as docidyear,numeric_pin,";
            strquery = strquery + @"
          ((case when pin<>'' then cast(pin as text) when pin='' then '' end )
           || 
             (case when pin1<>'' then '/'||cast(pin1 as text) when pin1='' then '' end )||
            (case when pin2<>'' then '/'|| cast(pin2 as text) when pin2='' then '' end )||
            (case when pin3<>'' then '/'|| cast(pin3 as text) when pin3='' then '' end )||
            (case when pin4<>'' then '/'|| cast(pin4 as text) when pin4='' then '' end )||
            (case when pin5<>'' then '/'|| cast(pin5 as text) when pin5='' then '' end )||
            (case when pin6<>'' then '/'|| cast(pin6 as text) when pin6='' then '' end )||
            (case when pin7<>'' then '/'|| cast(pin7 as text) when pin7='' then '' end )||
            (case when pin8<>'' then '/'|| cast(pin8 as text) when pin8='' then '' end ))as pins,";
            strquery = strquery + @"r.mutationno,noticegen,(date(noticegen) + (integer '15'))as dom";
            // Rows whose flag is neither 'T' nor 'F' appear in neither this list nor the pending
            // one.
            strquery = strquery + @" from " + strschema + ".tblrordetails r," + strschema + ".m_village_census," + strschema + ".tblinputentry where r.pending_mut_flag='F'";
            strquery = strquery + @" and m_village_census.ccode=r.ccode and r.ccode=tblinputentry.censuscode and r.documentnumber=tblinputentry.documentnumber
and r.docyear=tblinputentry.docyear order by r.documentnumber,r.docyear";

            DbCommand cmdGet = dbObj.SetCommandText(strquery, CommandType.Text);
            ds = dbObj.FillDataset(cmdGet);
            return ds;
        }



        /// <summary>
        /// This function is used to Get Entries from a specific database.
        /// </summary>
        /// <param name="DataBaseName"></param>
        public DataSet GetInformationlocal(string DataBaseName, string strschema)
        {
            DataSet ds = null;
            DataBaseHandler dbObj = new DataBaseHandler(DataBaseName, "Tahsil Connection String local");
            string strquery = "select documentnumber, docyear,entrydate,";
            strquery = strquery + "(Select village_name from " + strschema + ".m_village_census where m_village_census.ccode=tblinputentry.censuscode) as village_name,";
            strquery = strquery + "(surveyno|| ' - '||property_single_multiple) as surveyno  from " + strschema + ".tblinputentry where flag='N'";
            DbCommand cmdGet = dbObj.SetCommandText(strquery, CommandType.Text);
            ds = dbObj.FillDataset(cmdGet);
            return ds;
        }


        /// <summary>
        /// This function is used to Get Entries from a specific database.
        /// </summary>
        /// <param name="DataBaseName"></param>
        public DataSet GetInformationPropertylocal(string DataBaseName, string strschema)
        {
            DataSet ds = null;
            DataBaseHandler dbObj = new DataBaseHandler(DataBaseName, "Tahsil Connection String local");
            string strquery = "select documentnumber,docyear,entrydate,";
            strquery = strquery + "(Select division_name from " + strschema + ".basic_info where basic_info.census_code=tblinputentry.censuscode) as village_name,";
            strquery = strquery + "(surveyno|| ' - '||property_single_multiple) as surveyno ,statusflag  from " + strschema + ".tblinputentry where flag='N'";
            DbCommand cmdGet = dbObj.SetCommandText(strquery, CommandType.Text);
            ds = dbObj.FillDataset(cmdGet);
            return ds;
        }


        /// <summary>
        /// To Get TotalEntry with Document Number 
        /// </summary>
        /// <param name="DataBaseName"></param>
        /// <param name="strschema"></param>
        /// <param name="userid"></param>
        /// <param name="condition"></param>
        public string fungetTotalEntery(string DataBaseName, string strschema,string userid,string condition)
        {
            string lblEntry = null;

            DataBaseHandler dbObj = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            string strquery = "select count(*)";            

            strquery = strquery + " from " + strschema + ".tblinputentry " + condition;
            DbCommand cmdGet = dbObj.SetCommandText(strquery, CommandType.Text);
            lblEntry = dbObj.ExecuteScalarstring(cmdGet);
            return lblEntry;
        }


        /// <summary>
        /// to Insert Mob No
        /// </summary>
        /// <param name="distcode"></param>
        /// <param name="talukacode"></param>
        /// <param name="mobno"></param>
        /// <param name="flag"></param>
        /// <param name="lbl"></param>
        public void funInsertMobno(string distcode, string talukacode, string mobno, char flag, ref Label lbl)
        {
            DataBaseHandler dbObj = new DataBaseHandler("LRSRO Connection String");
            string strquery = @"Insert into rcis_uni.tblmobileno values(@para_distcode,@para_talukacode,@para_mobno,@para_flag)";
            DbCommand cmdsetcomd = dbObj.SetCommandText(strquery, CommandType.Text);
            dbObj.SetInParameter(cmdsetcomd, "@para_distcode", System.Data.DbType.String, distcode);
            dbObj.SetInParameter(cmdsetcomd, "@para_talukacode", System.Data.DbType.String, talukacode);
            dbObj.SetInParameter(cmdsetcomd, "@para_mobno", System.Data.DbType.String, mobno);
            // The char flag is bound with DbType.String, so it reaches the database as a
            // one-character string.
            dbObj.SetInParameter(cmdsetcomd, "@para_flag", System.Data.DbType.String, flag);
            int cnt = dbObj.ExecuteNonQuery(cmdsetcomd);
            lbl.Visible = true;
            // Exactly one affected row counts as success; any other count shows the failure text.
            // A thrown exception is not caught here and leaves the label untouched.
            if (cnt == 1)
                lbl.Text = "Record Inserted Successfully";
            else
                lbl.Text = "Record Not Inserted";
        }


        /// <summary>
        /// to get Mob No
        /// </summary>
        /// <param name="distcode"></param>
        /// <param name="talukacode"></param>
        /// <param name="flag"></param>
        public string fungetMobno(string distcode, string talukacode,char flag)
        {
            DataBaseHandler dbObj = new DataBaseHandler("LRSRO Connection String");
            string wherecondn = "select mobile_no from rcis_uni.tblmobileno where district_code=@para_distcode and taluka_code=@para_talukacode and ctsotalathiflag=@para_flag";
            DbCommand cmdget = dbObj.SetCommandText(wherecondn, CommandType.Text);
            dbObj.SetInParameter(cmdget, "@para_distcode", System.Data.DbType.String, distcode);
            dbObj.SetInParameter(cmdget, "@para_talukacode", System.Data.DbType.String, talukacode);
            dbObj.SetInParameter(cmdget, "@para_flag", System.Data.DbType.String, flag);
            string no= dbObj.ExecuteScalarstring(cmdget);
            return no;

           

        }


        /// <summary>
        ///  to update Mob No
        /// </summary>
        /// <param name="distcode"></param>
        /// <param name="talukacode"></param>
        /// <param name="mobno"></param>
        /// <param name="flag"></param>
        /// <param name="lbl"></param>
        public void funUpdateMobno(string distcode, string talukacode, string mobno, char flag, ref Label lbl)
        {
            DataBaseHandler dbObj = new DataBaseHandler("LRSRO Connection String");
            string strquery = @"update rcis_uni.tblmobileno set mobile_no=@para_mobno where district_code=@para_distcode and taluka_code=@para_talukacode and ctsotalathiflag=@para_flag";
            DbCommand cmdsetcomd = dbObj.SetCommandText(strquery, CommandType.Text);
            
            dbObj.SetInParameter(cmdsetcomd, "@para_mobno", System.Data.DbType.String, mobno);
            dbObj.SetInParameter(cmdsetcomd, "@para_distcode", System.Data.DbType.String, distcode);
            dbObj.SetInParameter(cmdsetcomd, "@para_talukacode", System.Data.DbType.String, talukacode);
            dbObj.SetInParameter(cmdsetcomd, "@para_flag",System.Data.DbType.String,flag);
            int cnt = dbObj.ExecuteNonQuery(cmdsetcomd);
            lbl.Visible = true;
            // Any affected count other than 1, including 0 when no row has that key, shows the
            // failure text.
            if (cnt == 1)
                lbl.Text = "Record Updated Successfully";
            else
                lbl.Text = "Record Not Updated";
        }

        /// <summary>
        /// This function is used to Get Entries from a specific database.
        /// </summary>
        /// <param name="DataBaseName"></param>
        public DataSet GetInformationclient(string DataBaseName, string strschema)
        {
            DataSet ds = null;
            DataBaseHandler dbObj = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            string strquery = "select ( documentnumber || ' - ' || docyear ) as docnoyear,entrydate,";
            strquery = strquery + "(Select village_name from " + strschema + ".m_village_census where m_village_census.ccode=tblinputentry.censuscode) as village_name,";
                strquery = strquery + "(surveyno|| ' - '||property_single_multiple) as surveyno from " + strschema + ".tblinputentry  where uploadflag='C' order by entrydate desc" ;
            DbCommand cmdGet = dbObj.SetCommandText(strquery, CommandType.Text);
            ds = dbObj.FillDataset(cmdGet);
            return ds;
        }

        /// <summary>
        /// Urban counterpart of GetInformationclient, taking the village name from
        /// basic_info.division_name, also limited to uploadflag='C'.
        /// </summary>
        public DataSet GetInformationPropertyclient(string DataBaseName, string strschema)
        {
            DataSet ds = null;
            DataBaseHandler dbObj = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            string strquery = "select ( documentnumber || ' - ' || docyear ) as docnoyear,entrydate,";
            strquery = strquery + "(Select division_name from " + strschema + ".basic_info where basic_info.census_code=tblinputentry.censuscode) as village_name,";
                strquery = strquery + "(surveyno|| ' - '||property_single_multiple) as surveyno from " + strschema + ".tblinputentry where uploadflag='C' order by entrydate desc";
            DbCommand cmdGet = dbObj.SetCommandText(strquery, CommandType.Text);
            ds = dbObj.FillDataset(cmdGet);
            return ds;
        }


        /// <summary>
        /// This function is used to Get Entries from a specific database.
        /// </summary>
        /// <param name="DataBaseName"></param>
        /// <param name="strschema"></param>
        /// <param name="gv"></param>
        /// <param name="ruralurban"></param>
        /// <param name="loginid"></param>
        public void GetTalathiNoticeInfo(string DataBaseName, string strschema, GridView gv, string ruralurban, string loginid)
        {
            DataBaseHandler dbObj = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DbCommand cmdGet = null;
            // The comparison is exact and case-sensitive, so only uppercase "R" and "U" build a
            // command.
            if (ruralurban == "R")
            {

                string strquery = @"select ( documentnumber || '-' || docyear ) as docnoyear, to_char(entrydate,'dd/mm/yyyy') as entrydate1,district_code,taluka_code,censuscode,";
                strquery = strquery + "(Select village_name from " + strschema + ".m_village_census where m_village_census.ccode=tblinputentry.censuscode) as village_name,mutationno,";
                strquery = strquery + "(surveyno|| ' - '||property_single_multiple) as surveyno from " + strschema + ".tblinputentry where statusflag='N' order by entrydate desc";
              cmdGet = dbObj.SetCommandText(strquery, CommandType.Text);
            }
            else if(ruralurban == "U")
            {

                string strquery = "select ( documentnumber || '-' || docyear ) as docnoyear, to_char(entrydate,'dd/mm/yyyy') as entrydate1,"
                 + "district_code,taluka_code,censuscode,(Select division_name from " + strschema + ".basic_info " +
                 "where basic_info.census_code=tblinputentry.censuscode) as village_name,mutationno,";
                strquery = strquery + "(surveyno|| ' - '||property_single_multiple) as surveyno from " + strschema + ".tblinputentry where statusflag='N' order by entrydate desc";
                cmdGet = dbObj.SetCommandText(strquery, CommandType.Text);
            }
            // FillDataset runs on whichever command the branch built, and the grid binds to the
            // DataSet's first table.
            gv.DataSource = dbObj.FillDataset(cmdGet);
            gv.DataBind();
        }



        /// <summary>
        /// Method To Upload Noticeby Talathi
        /// </summary>
        /// <param name="DataBaseName"></param>
        /// <param name="strschema"></param>
        /// <param name="lblmsg"></param>
        /// <param name="year"></param>
        /// <param name="documentno"></param>
        public void funTalathiUploadScanNotice(string DataBaseName, string strschema, Label lblmsg, string year, string documentno)
        {
            DataBaseHandler dbObj = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            try
            {
                string strupd = "update " + strschema + ".tblinputentry set statusflag='S' , noticeuploadtime=CURRENT_TIMESTAMP where documentnumber=@para_documentnumber and docyear=@para_docyear";
                DbCommand cmdupd = dbObj.SetCommandText(strupd, CommandType.Text);
                // Convert.ToInt32 turns a null string into 0 and throws on non-numeric text; that
                // exception is caught below and shows the failure message.
                dbObj.SetInParameter(cmdupd, "@para_docyear", System.Data.DbType.Int32, Convert.ToInt32(year));
                dbObj.SetInParameter(cmdupd, "@para_documentnumber", System.Data.DbType.Int32, Convert.ToInt32(documentno));
               dbObj.ExecuteNonQuery(cmdupd);
               // The success text follows any update that does not throw, even one that matched no
               // row, because the affected count is not read.
               lblmsg.Text = " फ़ाइल उपलोड झाली!";


            }
            catch
            {
                lblmsg.Text = " फ़ाइल उपलोड झाली नाही.";
            }
        }

        /// <summary>
        /// This function is used to Get Entries from a specific database.
        /// </summary>
        /// <param name="DataBaseName"></param>
        /// <param name="strschema"></param>
        /// <param name="gv"></param>
        /// <param name="ruralurban"></param>
        /// <param name="loginid"></param>
        public void GetNoticeInfo(string DataBaseName, string strschema, GridView gv, string ruralurban,string loginid)
        {
            DataBaseHandler dbObj = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DbCommand cmdGet = null;
            if (ruralurban == "R")
            {

                string strquery = @"select ( documentnumber || '-' || docyear ) as docnoyear, to_char(entrydate,'dd/mm/yyyy') as entrydate1,district_code,taluka_code,censuscode,";
                strquery = strquery + "(Select village_name from " + strschema + ".m_village_census where m_village_census.ccode=tblinputentry.censuscode) as village_name,mutationno,";
                strquery = strquery + "(surveyno|| ' - '||property_single_multiple) as surveyno from " + strschema + ".tblinputentry where statusflag='S' and loginid=@para_loginid order by entrydate desc";
                cmdGet = dbObj.SetCommandText(strquery, CommandType.Text);
                // loginid is bound as a parameter, so only that user's rows are listed.
                dbObj.SetInParameter(cmdGet, "@para_loginid", System.Data.DbType.String, loginid);
            }
            else if (ruralurban == "U")
            {

                string strquery = "select ( documentnumber || '-' || docyear ) as docnoyear, to_char(entrydate,'dd/mm/yyyy') as entrydate1,"
                 + "district_code,taluka_code,censuscode,(Select division_name from " + strschema + ".basic_info " +
                 "where basic_info.census_code=tblinputentry.censuscode) as village_name,mutationno,";
                strquery = strquery + "(surveyno|| ' - '||property_single_multiple) as surveyno from " + strschema + ".tblinputentry where statusflag='S' and loginid=@para_loginid order by entrydate desc";
                cmdGet = dbObj.SetCommandText(strquery, CommandType.Text);
                dbObj.SetInParameter(cmdGet, "@para_loginid", System.Data.DbType.String, loginid);
            }
            gv.DataSource = dbObj.FillDataset(cmdGet);
            gv.DataBind();
        }



        /// <summary>
        /// To Get Taluka Name with Schema Name
        /// </summary>
        /// <param name="DataBaseName"></param>
        /// <param name="strschema"></param>
        /// <param name="ddl"></param>
        public void Gettalukaname(string DataBaseName, string strschema, DropDownList ddl)
        {
            DataSet ds = null;
            DataBaseHandler dbObj = new DataBaseHandler(DataBaseName,"Tahsil Connection String");

            // DISTINCT collapses duplicate pairs when several m_sro rows share one taluka.
            string strquery = "select distinct (t.taluka_code || '#'|| sch_name),taluka_name from "+strschema+".m_sro,"+strschema+".m_taluka_census t where m_sro.taluka_code=t.taluka_code";
            DbCommand cmdGet = dbObj.SetCommandText(strquery, CommandType.Text);
            ds = dbObj.FillDataset(cmdGet);
            ddl.DataSource = ds.Tables[0].DefaultView;
            // Columns are picked by position because the concatenated value column has no alias;
            // column 0 is the value and column 1 the taluka name.
            ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = ds.Tables[0].Columns[1].ColumnName;
            ddl.DataBind();
            // The placeholder goes in after DataBind so the bind does not clear it; real talukas
            // then start at index 1.
            ddl.Items.Insert(0, "--निवडा--");
        }

        /// <summary>
        /// Method To Upload Notice on Server after Scanning**Client Server
        /// </summary>
        /// <param name="DataBaseName"></param>
        /// <param name="strschema"></param>
        /// <param name="lblmsg"></param>
        /// <param name="loginid"></param>
        /// <param name="year"></param>
        /// <param name="documentno"></param>
        public void funUploadScanNotice(string DataBaseName, string strschema, Label lblmsg, string loginid, string year, string documentno)
        {
            DataBaseHandler dbObj = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            try
            {
                string strupd = "update " + strschema + ".tblinputentry set statusflag='P' , noticeuploadtime=CURRENT_TIMESTAMP where loginid=@para_loginid and documentnumber=@para_documentnumber and docyear=@para_docyear";
                DbCommand cmdupd = dbObj.SetCommandText(strupd, CommandType.Text);
                dbObj.SetInParameter(cmdupd, "@para_loginid", System.Data.DbType.String, loginid);
                // A non-numeric year or document number throws here and reaches the catch, which
                // shows the failure text.
                dbObj.SetInParameter(cmdupd, "@para_docyear", System.Data.DbType.Int32, Convert.ToInt32(year));
                dbObj.SetInParameter(cmdupd, "@para_documentnumber", System.Data.DbType.Int32, Convert.ToInt32(documentno));
                dbObj.ExecuteNonQuery(cmdupd);
                // The success text depends only on there being no exception, not on how many rows
                // were updated.
                lblmsg.Text = " फ़ाइल उपलोड झाली!";


            }
            catch
            {
                lblmsg.Text = " फ़ाइल उपलोड झाली नाही. ";
            }
        }



        /// <summary>
        /// To Get Taluka Name (For Urban part)
        /// </summary>
        /// <param name="DataBaseName"></param>
        /// <param name="strschema"></param>
        /// <param name="ddl"></param>
        public void geturbantalukaname(string DataBaseName, string strschema, DropDownList ddl)
        {
            DataSet ds = null;
            DataBaseHandler dbObj = new DataBaseHandler(DataBaseName,"Tahsil Connection String");
            string strquery = " select distinct (ctso_cd|| '#'|| sch_name),ctso_name from rcis_uni.basic_info,rcis_uni.m_sro where m_sro.taluka_code=basic_info.ctso_cd";
            DbCommand cmdGet = dbObj.SetCommandText(strquery, CommandType.Text);
            ds = dbObj.FillDataset(cmdGet);
            ddl.DataSource = ds.Tables[0].DefaultView;
            ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = ds.Tables[0].Columns[1].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }



        /// <summary>
        /// Method To Upload Notice Dwnl Tiime by**Client Server
        /// </summary>
        /// <param name="DataBaseName"></param>
        /// <param name="strschema"></param>
        /// <param name="lblmsg"></param>
        /// <param name="loginid"></param>
        /// <param name="year"></param>
        /// <param name="documentno"></param>
        public void fundownloadNoticetime(string DataBaseName, string strschema, Label lblmsg, string loginid, string year, string documentno)
        {
            DataBaseHandler dbObj = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            try
            {
                // The "noticedownloadtime is null" test keeps the first download time; later calls
                // match no row and leave it as it was.
                string strupd = "update " + strschema + ".tblinputentry set noticedownloadtime=CURRENT_TIMESTAMP where loginid=@para_loginid and documentnumber=@para_documentnumber and docyear=@para_docyear and noticedownloadtime is null";
                DbCommand cmdupd = dbObj.SetCommandText(strupd, CommandType.Text);
                dbObj.SetInParameter(cmdupd, "@para_loginid", System.Data.DbType.String, loginid);
                dbObj.SetInParameter(cmdupd, "@para_docyear", System.Data.DbType.Int32, Convert.ToInt32(year));
                dbObj.SetInParameter(cmdupd, "@para_documentnumber", System.Data.DbType.Int32, Convert.ToInt32(documentno));
               dbObj.ExecuteNonQuery(cmdupd);
               // Repeat downloads still show the success text, since the zero affected count is
               // not checked.
               lblmsg.Text = " फ़ाइल उपलोड झाली!";



            }
            catch
            {
                lblmsg.Text = " फ़ाइल उपलोड झाली नाही. ";
            }

        }
    }
}
