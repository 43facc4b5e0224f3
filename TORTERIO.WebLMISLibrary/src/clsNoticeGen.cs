/*
 * Data-access helpers for a land-mutation notice workflow, mostly run against a tahsil PostgreSQL
 * database chosen per call by DataBaseName, plus a linkage database and a registration-office
 * ("LRSRO") database reached by fixed connection names. Entries in tblinputentry move through
 * status flags. The search grid lists 'P' rows and the tahsil grid and the digital-signature
 * message read 'M' rows. funUpdateNoticeGen sets 'N', and the talathi and party message queries
 * require that flag. The class holds no fields: every database method except
 * funUpdateMutationNumber builds its own DataBaseHandler, while funUpdateMutationNumber runs on a
 * command the caller supplies. Failures surface in mixed ways: some methods put the exception text
 * on a passed Label and return 0 or null, and others let the exception reach the caller.
 */
using System;


using System.Data;


using System.Web.UI;

using System.Web.UI.WebControls;

using TORTERIO.WebLMISLibrary;

using System.Security.Cryptography;


namespace TORTERIO.WebLMISLibrary
{
    /// <summary>
    /// Stateless, so one instance can serve any number of calls; every database method receives its
    /// connection choice and schema name as arguments, and the schema name is spliced directly into
    /// the SQL text.
    /// </summary>
    public class clsNoticeGen
    {
        /// <summary>
        /// Returns the username of the officer row with user_type '1' for the given village census
        /// code.
        /// </summary>
        public string getTalathiName(string DataBaseName, string SchemaName, string ccode)
        {
            // Only the village code is bound as a parameter; SchemaName becomes part of the table
            // name, so it must be a valid schema identifier.
            string qstr = "select username from " + SchemaName + ".m_officermast " +
                          " where  user_type='1'  and ccode=@para_ccode";
            DataBaseHandler dbHandler = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            System.Data.Common.DbCommand dbCommand = dbHandler.SetCommandText(qstr, CommandType.Text);
            dbHandler.SetInParameter(dbCommand, "@para_ccode", DbType.String, ccode);
            string res = Convert.ToString(dbHandler.ExecuteScalarString(dbCommand));
            return res;
        }
        #region function to return tahsil administrator name
        /// <summary>
        /// method to return name
        /// </summary>
        /// <param name="DataBaseName"></param>
        /// <param name="querystr"></param>
        /// <returns></returns>
        public string funReturnstring(string DataBaseName, string querystr)
        {
            // Runs whatever complete SQL text the caller passes in querystr and returns the scalar
            // result trimmed of surrounding whitespace; no parameters are bound here, so the text
            // must already be complete.
            DataBaseHandler db = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DataSet ds = new DataSet();
            System.Data.Common.DbCommand dbCommand = db.SetCommandText(querystr, CommandType.Text);
            string adminname = Convert.ToString(db.ExecuteScalarString(dbCommand));
            return adminname.Trim();
        }
        #endregion

        #region function to Add Notice Details Table
        /// <summary>
        /// function to Add Notice Details Table
        /// </summary>
        /// <param name="DataBaseName"></param>
        /// <param name="SchemaName"></param>
        /// <param name="documentno"></param>
        /// <param name="year"></param>
        /// <param name="MutNo"></param>
        /// <param name="dsNotice"></param>
        /// <param name="lblMessage"></param>
        /// <returns></returns>
        public int funInsertNoticeDetails_12(string DataBaseName, string SchemaName, int documentno, int year, int MutNo, DataSet dsNotice, ref Label lblMessage)
        {
            // ColCount is the notice serial number shared by every row this call inserts into both
            // notice tables; it stays 0 until the serial query below succeeds, and the catch block
            // relies on that.
            int ColCount = 0;
            DataBaseHandler db;
            System.Data.Common.DbCommand dbCommand;
            string Qry;
            try
            {
                db = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
                // Computes the next serial as the current maximum plus one, and coalesce turns an
                // empty table's NULL maximum into 0. For example, a table whose highest srnonotice
                // is 41 gives 42, and an empty table gives 1.
                Qry = "select coalesce(max(srnonotice),0)+1 from  " + SchemaName + ".tblnoticetable1";
                dbCommand = db.SetCommandText(Qry, CommandType.Text);
                ColCount = Convert.ToInt32(db.ExecuteScalar(dbCommand));
                db = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
                Qry = "insert into " + SchemaName + ".tblnoticetable1 (srnonotice,ccode,documentnumber,docyear,mutationno,surveynoror,deal,talathiname) values "
                    + "(@para_srnonotice,@para_ccode,@para_documentnumber,@para_docyear,@para_mutationno,@para_surveynoror,@para_deal,@para_talathiname)";
                dbCommand = db.SetCommandText(Qry, CommandType.Text);

               
                // The input must carry at least two tables, and the loops below then look them up
                // by the names "noticedetails" and "partydetails". Because this check comes after
                // the serial query, a missing data set still returns 0 without inserting anything.
                if (dsNotice == null || dsNotice.Tables.Count < 2) return 0;
                // One tblnoticetable1 row per notice-detail row. The village code is read by
                // column name, but the survey number, deal and talathi name are read by position
                // (columns 7, 5 and 8), so the producer of this table must keep that column order.
                foreach (DataRow ItemDetails in dsNotice.Tables["noticedetails"].Rows)
                {
                    // The command text is set again for each row before that row's parameters are
                    // added.
                    dbCommand = db.SetCommandText(Qry, CommandType.Text);
                    db.SetInParameter(dbCommand, "@para_srnonotice", DbType.Int32, ColCount);
                    db.SetInParameter(dbCommand, "@para_ccode", DbType.String, ItemDetails["ccode"].ToString());
                    db.SetInParameter(dbCommand, "@para_documentnumber", DbType.Int32, documentno);
                    db.SetInParameter(dbCommand, "@para_docyear", DbType.Int32, year);
                    db.SetInParameter(dbCommand, "@para_mutationno", DbType.Int32, MutNo);
                    db.SetInParameter(dbCommand, "@para_surveynoror", DbType.String, (ItemDetails[7].ToString()));
                    db.SetInParameter(dbCommand, "@para_deal", DbType.String, (ItemDetails[5].ToString()));
                    db.SetInParameter(dbCommand, "@para_talathiname", DbType.String, (ItemDetails[8].ToString()));
                    db.ExecuteScalar(dbCommand);
                }

                // The party table gets one row per party under the same serial and mutation
                // number, so the two notice tables can be joined on srnonotice.
                Qry = "insert into " + SchemaName + ".tblnoticetable2 (srnonotice,mutationno,partyname) values "
                  + "(@para_srnonotice,@para_mutationno,@para_partyname)";
          

                foreach (DataRow PartyDetails in dsNotice.Tables["partydetails"].Rows)
                {
                    dbCommand = db.SetCommandText(Qry, CommandType.Text);
                    db.SetInParameter(dbCommand, "@para_srnonotice", DbType.Int32, ColCount);
                    db.SetInParameter(dbCommand, "@para_mutationno", DbType.Int32, MutNo);
                    // The party name is stored as the first three columns of the party row joined
                    // with single spaces. For example, "A", "B" and "C" become "A B C".
                    db.SetInParameter(dbCommand, "@para_partyname", DbType.String, (PartyDetails[0].ToString() + " " + PartyDetails[1].ToString() + " " + PartyDetails[2].ToString()));
                    db.ExecuteScalar(dbCommand);

                }
            }
            catch (Exception e)
            {
                // On any failure, rows already written under this serial are deleted from both
                // tables, so a partly saved notice is removed. The ColCount > 0 guards skip the
                // deletes when the serial query itself failed, because no serial was ever
                // assigned.
                db = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
                Qry = "delete from " + SchemaName + ".tblnoticetable1 where srnonotice=" + ColCount;
                dbCommand = db.SetCommandText(Qry, CommandType.Text);
                if (ColCount > 0)
                    db.ExecuteScalar(dbCommand);
                db = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
                Qry = "delete from " + SchemaName + ".tblnoticetable2 where srnonotice=" + ColCount;
                dbCommand = db.SetCommandText(Qry, CommandType.Text);
                if (ColCount > 0)
                    db.ExecuteScalar(dbCommand);
                // The exception text is shown to the user and 0 is returned. Callers treat 1 as
                // saved and 0 as not saved, including the early return for a missing data set.
                lblMessage.Text = e.Message;
                return 0;
            }
            // The success text on the label is set only after both insert loops finish without an
            // exception.
            lblMessage.Text = "नोटीस साठवली";
            return 1;
        }
        #endregion
        //नोटीस जनरेटर ग्रिड
        public void FillMutationGridByTahsilCode(string DataBaseName, string SchemaName, string TahsilCode, GridView gv)
        {
            // Lists entries with status 'M' in the given taluka by joining each entry to its
            // village through ccode = censuscode. docnoyear joins document number and year as
            // "number - year" text, and rows are sorted by document number and then by that text.
            string Qry = "SELECT censuscode,village_name,mutationno, ( documentnumber || ' - ' || docyear ) as docnoyear,surveyno,lr_surveypin as surveynoror,area,mut_type,statusflag as info ";
            Qry += " FROM " + SchemaName + ".tblinputentry," + SchemaName + ".m_village_census where ccode=censuscode and ";
            Qry += " statusflag = 'M' and " + SchemaName + ".m_village_census.taluka_code=@TahsilCode  order by documentnumber,docnoyear";
            DataBaseHandler dbHandler = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            System.Data.Common.DbCommand dbCommand = dbHandler.SetCommandText(Qry, CommandType.Text);
            dbHandler.SetInParameter(dbCommand, "@TahsilCode", DbType.String, TahsilCode);
            DataSet ds = null;
            ds = dbHandler.FillDataset(dbCommand);
            // Binds the first result table to the grid. A query that matches nothing still binds
            // an empty table.
            gv.DataSource = ds.Tables[0].DefaultView;
            gv.DataBind();
        }

        /// <summary>
        /// Search grid for entries with status 'P'. The caller's condition is appended directly
        /// after the taluka filter, so it must begin with a space and continue the WHERE clause,
        /// for example " and i.mutationno=5", or add an ORDER BY.
        /// </summary>
        public void FillMutationGridBySearch(string DataBaseName, string SchemaName, string TahsilCode, string condition, GridView gv)
        {
            string Qry = "";
            // This one schema reads village names from basic_info and does not join tblrordetails.
            // It returns a '-' placeholder for numeric_pin so both branches yield the same column
            // names for the grid.
            if (SchemaName == "mhpcpun_mul")
            {
                Qry=" SELECT censuscode,v.division_name as village_name,i.mutationno, ( i.documentnumber || '-' || i.docyear ) as docnoyear,";
                Qry+=" surveyno,surveynoror,area,mut_type,statusflag as info,'-' as numeric_pin ";
                Qry+=" FROM  " + SchemaName + ".tblinputentry i," +
                    SchemaName + ".basic_info v";
                Qry+=" where v.census_code=i.censuscode and ";
                Qry+="  statusflag = 'P' and ";
                Qry+="  i.taluka_code=@TahsilCode";
                Qry+=condition;
            }
            else
            {
                // All other schemas join tblrordetails on document number, year and mutation
                // number, so an entry with no matching RoR detail row does not appear in the
                // results.
                Qry=" SELECT censuscode,v.village_name,i.mutationno, ( i.documentnumber || '-' || i.docyear ) as docnoyear,";
                Qry+=" surveyno,surveynoror,area,mut_type,statusflag as info,numeric_pin ";
                Qry+=" FROM  " + SchemaName + ".tblinputentry i," +
                    SchemaName + ".m_village_census v," +SchemaName+ ".tblrordetails r  ";
                Qry += " where v.ccode=i.censuscode and  r.documentnumber=i.documentnumber and r.docyear=i.docyear and ";
                Qry += "  r.mutationno=i.mutationno and statusflag = 'P' and ";
                Qry += "  i.taluka_code=@TahsilCode";
                Qry += condition;
            }
            DataBaseHandler dbHandler = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            System.Data.Common.DbCommand dbCommand = dbHandler.SetCommandText(Qry, CommandType.Text);
            dbHandler.SetInParameter(dbCommand, "@TahsilCode", DbType.String, TahsilCode);
            DataSet ds = null;
            ds = dbHandler.FillDataset(dbCommand);
            gv.DataSource = ds.Tables[0].DefaultView;
            gv.DataBind();
        }
        /// <summary>
        /// Returns the data set produced by the schema's spnoticenine stored procedure for one
        /// village and mutation number. The result's shape is defined by that procedure.
        /// </summary>
        public DataSet FillNoticeInfoTemp(string DataBaseName, string SchemaName, string ccode, int mutno)
        {
            DataBaseHandler dbHandler = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            System.Data.Common.DbCommand dbCommand = dbHandler.SetCommandText(SchemaName + ".spnoticenine", CommandType.StoredProcedure);
            dbHandler.SetInParameter(dbCommand, "@para_ccode", DbType.String, ccode);
            dbHandler.SetInParameter(dbCommand, "@para_mutnumber", DbType.Int32, mutno);
            return dbHandler.FillDataset(dbCommand);
        }
        /// <summary>
        /// Proposes the next mutation number for a village as the village's stored maximum mut_no
        /// plus one.
        /// </summary>
        public int FillMutNumberAsVillageCode(string DataBaseName, string SchemaName, string CCode)
        {
            string qry = "SELECT max(mut_no) ";
            qry += " FROM " + SchemaName + ".m_village_census ";
            qry += " WHERE ccode = @para_ccode";

            DataBaseHandler db = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            System.Data.Common.DbCommand dbCommand = db.SetCommandText(qry, CommandType.Text);
            db.SetInParameter(dbCommand, "@para_ccode", DbType.String, CCode);
            string Max = Convert.ToString(db.ExecuteScalarString(dbCommand));
            int intMutno = 1;
            // An empty scalar, for example when no village row matches, falls back to 1. Otherwise
            // a stored 120 yields 121. Non-numeric text would make Convert.ToInt32 throw.
            if (Max != "")
                return Convert.ToInt32(Max) + 1;
            else
                return intMutno;
        }
        #region method to Update Mutation Number
        /// <summary>
        /// method to Update Mutation Number
        /// </summary>
        /// <param name="DataBaseName"></param>
        /// <param name="SchemaName"></param>
        /// <param name="loginid"></param>
        /// <param name="documentno"></param>
        /// <param name="year"></param>
        /// <param name="CCode"></param>
        /// <param name="MutNo"></param>
        /// <param name="MutType"></param>
        /// <returns></returns>
        public int funUpdateMutationNumber(string DataBaseName, string SchemaName, string UserID, int documentno, int year, string CCode, int MutNo, int MutType, string loginid, ref System.Data.Common.DbCommand dbCommand)
        {
            // Runs four sp_update_em calls in sequence on the caller's command, so the caller owns
            // its connection and any transaction around the four updates. Each update is passed as
            // text fragments for the SET part and the WHERE part, together with the login id and
            // the application name.
            int iRecords = 0;
            // The first call writes the new mutation number into tblinputentry for every row with
            // this document number and year.
            dbCommand.CommandText = SchemaName + ".sp_update_em"; dbCommand.CommandType = CommandType.StoredProcedure;
            SetInParameter(dbCommand, "@para_table_name", DbType.String, SchemaName + ".tblinputentry");
            SetInParameter(dbCommand, "@para_set_column", DbType.String, "mutationno=" + MutNo);
            SetInParameter(dbCommand, "@para_condition_column", DbType.String, "documentnumber=" + documentno + " and docyear=" + year);
            SetInParameter(dbCommand, "@para_login_id", DbType.String, loginid);
            SetInParameter(dbCommand, "@para_app_name", DbType.String, "eMutation");
            SetOutParameter(dbCommand, "@para_id", DbType.Int32, 0);
            iRecords = dbCommand.ExecuteNonQuery();
            // Parameters are cleared after each call, because the same command object is reused
            // and would otherwise carry the previous call's parameters into the next call.
            dbCommand.Parameters.Clear();
            dbCommand.CommandText = SchemaName + ".sp_update_em"; dbCommand.CommandType = CommandType.StoredProcedure;
            SetInParameter(dbCommand, "@para_table_name", DbType.String, SchemaName + ".tblrordetails");
            // The RoR detail rows get the mutation number, the pending flag 'T' and the village
            // code in one SET fragment. The village code is quoted inside the fragment, so it must
            // not itself contain a quote.
            SetInParameter(dbCommand, "@para_set_column", DbType.String, "mutationno=" + MutNo + ",pending_mut_flag='T',ccode='" + CCode + "'");
            SetInParameter(dbCommand, "@para_condition_column", DbType.String, "documentnumber=" + documentno + " and docyear=" + year);
            SetInParameter(dbCommand, "@para_login_id", DbType.String, loginid);
            SetInParameter(dbCommand, "@para_app_name", DbType.String, "eMutation");
            SetOutParameter(dbCommand, "@para_id", DbType.Int32, 0);
            iRecords = dbCommand.ExecuteNonQuery();
            dbCommand.Parameters.Clear();

            dbCommand.CommandText = SchemaName + ".sp_update_em"; dbCommand.CommandType = CommandType.StoredProcedure;
            SetInParameter(dbCommand, "@para_table_name", DbType.String, SchemaName + ".m_village_census");
            // Records MutNo as the village's current mutation number, so
            // FillMutNumberAsVillageCode will then propose MutNo + 1.
            SetInParameter(dbCommand, "@para_set_column", DbType.String, "mut_no=" + MutNo);
            SetInParameter(dbCommand, "@para_condition_column", DbType.String, "ccode='" + CCode + "'");
            SetInParameter(dbCommand, "@para_login_id", DbType.String, loginid);
            SetInParameter(dbCommand, "@para_app_name", DbType.String, "eMutation");
            SetOutParameter(dbCommand, "@para_id", DbType.Int32, 0);
            iRecords = dbCommand.ExecuteNonQuery();
            dbCommand.Parameters.Clear();

            // aar is built as text from the mutation number, for example MutNo 57 gives "57.11",
            // and it is inserted unquoted into the SET fragment. The same statement stores the
            // village code in sqm.
            string aar = MutNo + ".11";
            dbCommand.CommandText = SchemaName + ".sp_update_em"; dbCommand.CommandType = CommandType.StoredProcedure;
            SetInParameter(dbCommand, "@para_table_name", DbType.String, SchemaName + ".tblpropertydetails");
            SetInParameter(dbCommand, "@para_set_column", DbType.String, "aar=" + aar + ",sqm='" + CCode + "'");
            SetInParameter(dbCommand, "@para_condition_column", DbType.String, "documentnumber=" + documentno + " and docyear=" + year);
            SetInParameter(dbCommand, "@para_login_id", DbType.String, loginid);
            SetInParameter(dbCommand, "@para_app_name", DbType.String, "eMutation");
            SetOutParameter(dbCommand, "@para_id", DbType.Int32, 0);
            iRecords = dbCommand.ExecuteNonQuery();
            dbCommand.Parameters.Clear();
            // Only the affected-row count of the fourth call, on tblpropertydetails, is returned,
            // because iRecords is overwritten after each call.
            return iRecords;
        }
        #endregion
        #region function to setInput Parameters for Updation Of DB
        /// <summary>
        /// Builds an Npgsql input parameter by hand, so any command passed here must be an Npgsql
        /// command. funUpdateMutationNumber uses this instead of DataBaseHandler because it works
        /// on a command it did not create.
        /// </summary>
        public void SetInParameter(System.Data.Common.DbCommand Cmd, string Name, DbType type, Object value)
        {
            Npgsql.NpgsqlParameter dbParam = new Npgsql.NpgsqlParameter();

            dbParam.ParameterName = Name;
            dbParam.Direction = ParameterDirection.Input;
            dbParam.DbType = type;
            dbParam.Value = value;
            Cmd.Parameters.Add(dbParam);
        }
        public void SetOutParameter(System.Data.Common.DbCommand Cmd, string Name, DbType type, int size)
        {
            Npgsql.NpgsqlParameter dbParam = new Npgsql.NpgsqlParameter();

            dbParam.ParameterName = Name;
            dbParam.Direction = ParameterDirection.Output;
            dbParam.DbType = type;
            dbParam.Size = size;
            Cmd.Parameters.Add(dbParam);
        }
        #endregion
        #region function to UpdateNoticeGen
        /// <summary>
        /// function to UpdateNoticeGen
        /// </summary>
        /// <param name="DataBaseName"></param>
        /// <param name="SchemaName"></param>
        /// <param name="loginid"></param>
        /// <param name="documentno"></param>
        /// <param name="year"></param>
        /// <param name="MutNo"></param>
        /// <param name="usertype"></param>
        /// <param name="lblMessage"></param>
        /// <returns></returns>
        public int funUpdateNoticeGen(string DataBaseName, string SchemaName, string loginid, int documentno, int year, int MutNo, string usertype, ref Label lblMessage)
        {
            // Marks one entry as notice-generated: statusflag becomes 'N', noticegen gets the
            // database's current timestamp, and usertype is stored. The row is matched on document
            // number, year and mutation number.
            DataBaseHandler dbHandler = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            System.Data.Common.DbCommand dbCommand = dbHandler.SetCommandText(SchemaName + ".sp_update_em", CommandType.StoredProcedure);
            dbHandler.SetInParameter(dbCommand, "@para_table_name", DbType.String, SchemaName + ".tblinputentry");
            dbHandler.SetInParameter(dbCommand, "@para_set_column", DbType.String, "statusflag='N',noticegen=CURRENT_TIMESTAMP,usertype='" + usertype + "'");
            dbHandler.SetInParameter(dbCommand, "@para_condition_column", DbType.String, "documentnumber=" + documentno + " and docyear=" + year + " and mutationno=" + MutNo);
            dbHandler.SetInParameter(dbCommand, "@para_login_id", DbType.String, loginid);
            dbHandler.SetInParameter(dbCommand, "@para_app_name", DbType.String, "eMutation");
            dbHandler.SetOutParameter(dbCommand, "@para_id", DbType.Int32, 0);
            // Returns 1 once the call completes. The label is not touched here, and an exception
            // from the stored procedure reaches the caller.
            int iUpdate = dbHandler.ExecuteNonQuery(dbCommand);
            return 1;
        }
        #endregion
        #region function to return message string for sending message to talathi
        /// <summary>
        /// Builds the SMS text for the village talathi and returns the talathi's mobile number
        /// through the MobileNo reference.
        /// </summary>
        public string funGetMessage(string DataBaseName, string SchemaName,
            string TalukaCode, string CCode, string DocumentNo, string DocYear, string MutNo
            , ref string MobileNo, ref Label lblMessage)
        {
            // The query returns at most one row. Column 0 is the mobile number, and the later
            // columns are ready-labelled text pieces: village, date, mutation number and type,
            // survey numbers, document number and year, first seller, first buyer and the deed
            // amount.
            string Message = "";

            // The mobile number comes from joining the village to its user_type '1' officer and
            // then to fpusers1 by username. A village without such an officer, or an officer
            // without an fpusers1 row, yields no row at all.
            string Qry = " SELECT mobileno,'गाव:'||v.village_name|| '# दि:'  ||to_char(CURRENT_DATE ,'DD/MM/YYYY') || '# फ़ेरफ़ार क्र:' || i.mutationno ||'# फ़ेरफ़ार प्रकार:' || (select mut_name from " + SchemaName + ".m_mutname g where g.mut_type=i.mut_type ) as ccodemutnotype, ";
            Qry += " ' सर्व्हे क्र:'||( ";
            // Joins pin through pin8 with '/' and skips empty parts. For example, pin '12', pin1
            // '3' and pin2 '' give "12/3". Only the first matching RoR detail row is used.
            Qry += " SELECT  (CASE WHEN pin='' THEN '' WHEN pin<>'' THEN pin  END)   || ";
            Qry += " (CASE WHEN pin1='' THEN '' WHEN pin1<>'' THEN '/'||pin1  END)   || ";
            Qry += " (CASE WHEN pin2='' THEN '' WHEN pin2<>'' THEN '/'||pin2  END)   || ";
            Qry += " (CASE WHEN pin3='' THEN '' WHEN pin3<>'' THEN '/'||pin3  END)   || ";
            Qry += " (CASE WHEN pin4='' THEN '' WHEN pin4<>'' THEN '/'||pin4  END)   || ";
            Qry += " (CASE WHEN pin5='' THEN '' WHEN pin5<>'' THEN '/'||pin5  END)   || ";
            Qry += " (CASE WHEN pin6='' THEN '' WHEN pin6<>'' THEN '/'||pin6  END)   || ";
            Qry += " (CASE WHEN pin7='' THEN '' WHEN pin7<>'' THEN '/'||pin7  END)   || ";
            Qry += " (CASE WHEN pin8='' THEN '' WHEN pin8<>'' THEN '/'||pin8  END)   ";
            Qry += " from \t" + SchemaName + ".tblrordetails r ";
            Qry += " where  r.documentnumber=i.documentnumber and r.docyear=i.docyear and i.mutationno=r.mutationno  LIMIT 1";
            Qry += " ) as surveynomsg,'दस्त क्र:'||documentnumber,'दस्त वर्ष:'||docyear,";
            Qry += "'देणार:'|| ( ";
            Qry += " select  firstname||' '||middlename ||' '||surname";
            Qry += " from    " + SchemaName + ".tblpartydetails P";
            Qry += " where   partytype='S'  and p.documentnumber=i.documentnumber and p.docyear=i.docyear LIMIT 1)||";
            // Appends the number of other sellers as the total seller count minus one. For
            // example, three sellers show the first seller's name followed by 2.
            Qry += "' व इतर:'||(select count(*)-1 from " + SchemaName + ".tblpartydetails P  where   partytype='S'  and p.documentnumber=i.documentnumber and p.docyear=i.docyear)as SellerName, ";
            Qry += " ' घेणार:'||( ";
            Qry += "  select firstname||' '||middlename ||' '||surname ";
            Qry += "  from   " + SchemaName + ".tblpartydetails  p ";
            Qry += "  where  partytype='P'  and p.documentnumber=i.documentnumber and p.docyear=i.docyear LIMIT 1)|| ";
            Qry += "' व इतर:'|| (select count(*)-1 from " + SchemaName + ".tblpartydetails P  where partytype='P'  and p.documentnumber=i.documentnumber and p.docyear=i.docyear)as PurchaserName, ";
            Qry += "'दस्ताची किंमत:'|| amount";
            Qry += " FROM    ";
            Qry += " " + SchemaName + ".tblinputentry i,";
            Qry += " " + SchemaName + ".m_village_census v,";
            Qry += " " + SchemaName + ".m_officermast o,";
            Qry += " " + SchemaName + ".fpusers1 f\t";
            Qry += " where    v.ccode=i.censuscode and v.ccode=o.ccode and o.username=f.username and ";
            // Requires statusflag 'N', so this message can only be built after funUpdateNoticeGen
            // has run for the same entry.
            Qry += " o.user_type='1' AND i.statusflag = 'N' and v.taluka_code=@para_talukacode  and  i.censuscode=@para_ccode and ";
            Qry += " i.documentnumber=@para_documentno and i.docyear=@para_docyear  and i.mutationno=@para_mutno limit 1";
           

            DataBaseHandler dbHandler = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            System.Data.Common.DbCommand dbCommand = dbHandler.SetCommandText(Qry, CommandType.Text);
            dbHandler.SetInParameter(dbCommand, "@para_talukacode", DbType.String, TalukaCode);
            dbHandler.SetInParameter(dbCommand, "@para_ccode", DbType.String, CCode);
            dbHandler.SetInParameter(dbCommand, "@para_documentno", DbType.Int32, Convert.ToInt32(DocumentNo));
            dbHandler.SetInParameter(dbCommand, "@para_docyear", DbType.Int32, Convert.ToInt32(DocYear));
            dbHandler.SetInParameter(dbCommand, "@para_mutno", DbType.Int32, Convert.ToInt32(MutNo));
            DataSet ds = dbHandler.FillDataset(dbCommand);
            if (ds == null)
            {
                lblMessage.Text = " वापकर्त्याचा मो.क्र. उपलब्ध नाही ";
            }
            else
            {
                // Column 0 goes into MobileNo. The loop starts at index 1 so the number is left
                // out of the text, and each remaining column is appended followed by a '#'
                // separator.
                foreach (DataRow CurrentRow in ds.Tables[0].Rows)
                {
                    MobileNo = Convert.ToString(CurrentRow[0]);
                    for (int i = 1; i < CurrentRow.ItemArray.Length; i++)
                    {
                        if (i == CurrentRow.ItemArray.Length)
                            Message += CurrentRow[i];
                        else
                            Message += CurrentRow[i] + "#";
                    }
                } 
                // This label text is set whenever a data set came back, even when it held no rows
                // and the message is empty.
                lblMessage.Text = " फेरफार क्र.तल्याठ्याला पाठवला.";
            }
            return Message;
        }
        #endregion

        /// <summary>
        /// Returns, for the same statusflag 'N' entry, one row per party on the document that has a
        /// non-empty mobile number. Party types E, O and R are excluded.
        /// </summary>
        public DataSet funMessageParties(string DataBaseName, string SchemaName,
           string TalukaCode, string CCode, string DocumentNo, string DocYear, string MutNo
           , ref string MobileNo, ref Label lblMessage)
        {
            string Message = "";
            // Message holds the SQL text here, not the SMS. Column 0 is the party's mobile number,
            // and the other columns mirror funGetMessage without the amount.
            Message += "SELECT k.mobilenumber,'गाव:'||v.village_name|| '# दि:'  ||to_char(CURRENT_DATE ,'DD/MM/YYYY') || '# फ़ेरफ़ार क्र:' || ";
            Message += "i.mutationno ||'# फ़ेरफ़ार प्रकार:' ||(select mut_name from " + SchemaName + ".m_mutname g where g.mut_type=i.mut_type ) as ccodemutnotype,' सर्व्हे क्र:'|| (  SELECT  (CASE WHEN pin='' THEN '' WHEN pin<>'' THEN pin  END) ";
            Message += "||  (CASE WHEN pin1='' THEN '' WHEN pin1<>'' THEN '/'||pin1  END)   ||  (CASE WHEN pin2='' THEN '' WHEN pin2<>'' THEN '/'||pin2  END) ";
            Message += "||  (CASE WHEN pin3='' THEN '' WHEN pin3<>'' THEN '/'||pin3  END)   ||  (CASE WHEN pin4='' THEN '' WHEN pin4<>'' THEN '/'||pin4  END) ";
            Message += "||  (CASE WHEN pin5='' THEN '' WHEN pin5<>'' THEN '/'||pin5  END)   ||  (CASE WHEN pin6='' THEN '' WHEN pin6<>'' THEN '/'||pin6  END)";
            Message += "||  (CASE WHEN pin7='' THEN '' WHEN pin7<>'' THEN '/'||pin7 END)   ||   (CASE WHEN pin8='' THEN '' WHEN pin8<>'' THEN '/'||pin8  END)";
            Message += "from " + SchemaName + ".tblrordetails r  where  r.documentnumber=i.documentnumber and r.docyear=i.docyear and i.mutationno=r.mutationno  LIMIT 1 )";
            // Document number and year are cast to text before they are concatenated with the
            // labels.
            Message += "  as surveynomsg,'दस्त क्र:'||cast (i.documentnumber as text),'दस्त वर्ष:'||cast(i.docyear as text),'देणार:'|| (select  firstname||' '||middlename ||' '||surname from  " + SchemaName + ".tblpartydetails P ";
            Message += " where   partytype='S'  and p.documentnumber=i.documentnumber and p.docyear=i.docyear LIMIT 1 )||";
            Message += "' व इतर:'||(select count(*)-1 from " + SchemaName + ".tblpartydetails P  where   partytype='S'  and p.documentnumber=i.documentnumber and p.docyear=i.docyear)as SellerName, ";
            Message += "' घेणार:'||(select firstname||' '||middlename ||' '||surname   from   " + SchemaName + ".tblpartydetails  p  ";
            Message += "  where  partytype='P'  and p.documentnumber=i.documentnumber and p.docyear=i.docyear LIMIT 1  )|| ";
            Message += "' व इतर:'|| (select count(*)-1 from " + SchemaName + ".tblpartydetails P  where partytype='P'  and p.documentnumber=i.documentnumber and p.docyear=i.docyear)as PurchaserName ";
            Message += "  FROM  ";
            Message += SchemaName + ".tblpartydetails k, ";
            Message += SchemaName + ".tblinputentry i, ";
            Message += SchemaName + ".m_village_census v ";
            Message += "where    v.ccode=i.censuscode ";
            Message += "AND i.statusflag = 'N' and v.taluka_code=@para_talukacode and  i.censuscode=@para_ccode";
            // The party table k is filtered by document number and year from the parameters, while
            // the entry table i is filtered by village, mutation number and status.
            Message += " and  k.documentnumber=@para_documentno and k.docyear=@para_docyear  and i.mutationno=@para_mutno and mobilenumber<>''";
            Message += " and partytype<>'E' and partytype<>'O' and partytype<>'R'";




            DataBaseHandler dbHandler = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            System.Data.Common.DbCommand dbCommand = dbHandler.SetCommandText(Message, CommandType.Text);
            dbHandler.SetInParameter(dbCommand, "@para_talukacode", DbType.String, TalukaCode);
            dbHandler.SetInParameter(dbCommand, "@para_ccode", DbType.String, CCode);
            dbHandler.SetInParameter(dbCommand, "@para_documentno", DbType.Int32, Convert.ToInt32(DocumentNo));
            dbHandler.SetInParameter(dbCommand, "@para_docyear", DbType.Int32, Convert.ToInt32(DocYear));
            dbHandler.SetInParameter(dbCommand, "@para_mutno", DbType.Int32, Convert.ToInt32(MutNo));
            DataSet ds = dbHandler.FillDataset(dbCommand);
            // The caller receives the raw data set. MobileNo and lblMessage are not assigned by
            // this method.
            return ds;
        }

        /// <summary>
        /// Looks up the login id that created the entry in the tahsil database, and then fetches
        /// that login's mobile number, district code and tehsil code from the registration-office
        /// database.
        /// </summary>
        public DataSet funGetSROMessage(string DataBaseName, string SchemaName,
           string TalukaCode, string CCode, string DocumentNo, string DocYear, string MutNo)
        {

            string Query = " SELECT loginid from " + SchemaName + ".tblinputentry where ";
            Query += " censuscode=@para_ccode and documentnumber=@para_documentno  and docyear=@para_docyear and mutationno =@para_mutno";

            DataBaseHandler dbHandler = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            System.Data.Common.DbCommand dbCommand = dbHandler.SetCommandText(Query, CommandType.Text);
            dbHandler.SetInParameter(dbCommand, "@para_ccode", DbType.String, CCode);
            dbHandler.SetInParameter(dbCommand, "@para_documentno", DbType.Int32, Convert.ToInt32(DocumentNo));
            dbHandler.SetInParameter(dbCommand, "@para_docyear", DbType.Int32, Convert.ToInt32(DocYear));
            dbHandler.SetInParameter(dbCommand, "@para_mutno", DbType.Int32, Convert.ToInt32(MutNo));
            // The first query's scalar becomes the parameter of the second query on a different
            // connection, so the two lookups cannot be joined in one SQL statement.
            string logid = dbHandler.ExecuteScalarString(dbCommand);

            string Query1 = " select mobileno,distcode,tehsilcode  from rcis_uni.tblloginmaster where ";
            Query1 += " loginid=@para_loginid";
            // This handler uses only a connection name, not the DataBaseName argument, so this
            // lookup runs against a fixed database for every tahsil.
            DataBaseHandler dbHandler1 = new DataBaseHandler("LRSRO Connection String");
            System.Data.Common.DbCommand dbCommand1 = dbHandler1.SetCommandText(Query1, CommandType.Text);
            dbHandler1.SetInParameter(dbCommand1, "@para_loginid", DbType.String, logid);
            DataSet ds = dbHandler1.FillDataset(dbCommand1);

            return ds;
        }

        //Names Of Buyers
        public DataSet fungetnamebuyernotice(string DataBaseName, string SchemaName, int DocNumber, int DocYear, ref Label lblMessage)
        {
            // Returns distinct buyers (party type 'P') of a document as the full name lname and
            // the address aliased as pin. On failure, the exception text goes on the label and
            // null is returned.
            DataSet ds = null;

            try
            {
                DataBaseHandler dbHandler = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
                // Document number and year are integers placed directly in the text. Distinct
                // removes repeated name and address pairs.
                string Qry = "SELECT distinct (firstname ||' '|| middlename || ' ' ||surname )as lname,address as pin  ";
                Qry += " FROM " + SchemaName + ".tblpartydetails " +
                    " WHERE documentnumber = " + DocNumber + " and docyear = " + DocYear + " and partytype='P'";

                System.Data.Common.DbCommand dbCommand = dbHandler.SetCommandText(Qry, CommandType.Text);
                ds = dbHandler.FillDataset(dbCommand);
                return ds;
            }
            catch (Exception Ex)
            {
                lblMessage.Text = Ex.Message;
            }

            return ds;
        }

        //Names Of Sellers
        public DataSet fungetnamesellernotice(string DataBaseName, string SchemaName, int DocNumber, int DocYear, ref Label lblMessage)
        {
            // Same as the buyer lookup but for sellers (party type 'S'). A failure also gives null
            // plus the label text.
            DataSet ds = null;

            try
            {
                DataBaseHandler dbHandler = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
                string Qry = "SELECT distinct (firstname ||' '|| middlename || ' ' ||surname )as lname,address as pin  ";
                Qry += " FROM " + SchemaName + ".tblpartydetails " +
                    " WHERE documentnumber = " + DocNumber + " and docyear = " + DocYear + " and partytype='S'";

                System.Data.Common.DbCommand dbCommand = dbHandler.SetCommandText(Qry, CommandType.Text);
                ds = dbHandler.FillDataset(dbCommand);
                return ds;
            }
            catch (Exception Ex)
            {
                lblMessage.Text = Ex.Message;
            }

            return ds;
        }

        //Names Of Sellers
        public DataSet fungetnamesellernotice1(string DataBaseName, string SchemaName, int DocNumber, int DocYear, ref Label lblMessage)
        {
            // Seller lookup that adds the alias name to lname and attaches the deed amount from
            // tblinputentry. It has no try/catch, so errors reach the caller and the label is not
            // used.
            DataSet ds = null;

            DataBaseHandler dbHandler = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            // Each seller row is paired with the matching entry rows, and distinct collapses exact
            // duplicates of name, address and amount.
            string Qry = "SELECT distinct (p.firstname ||' '|| p.middlename || ' ' || p.surname||' '|| p.aliasname )as lname,p.address as pin,i.amount ";
            Qry += " FROM "+ SchemaName + ".tblpartydetails p,"+ SchemaName + ".tblinputentry i " +
                " WHERE p.documentnumber = " + DocNumber + " and p.docyear = " + DocYear + " and p.partytype='S' and p.documentnumber=i.documentnumber and i.documentnumber="+DocNumber+" and i.docyear="+DocYear;

            System.Data.Common.DbCommand dbCommand = dbHandler.SetCommandText(Qry, CommandType.Text);
            ds = dbHandler.FillDataset(dbCommand);
            return ds;
        }

        #region functions for DigSign
        /// <summary>
        /// Variant of funGetMessage for the digital-signature step. It reads entries still at
        /// statusflag 'M', has no amount column, and does not assign MobileNo, although column 0 is
        /// still the mobile number.
        /// </summary>
        public string funGetMessageDigSing(string DataBaseName, string SchemaName,
           string TalukaCode, string CCode, string DocumentNo, string DocYear, string MutNo
           , ref string MobileNo, ref Label lblMessage)
        {
            string Message = "";

            string Qry = " SELECT mobileno,'गाव:'||v.village_name|| '# दि:'  ||to_char(CURRENT_DATE ,'DD/MM/YYYY') || '# फ़ेरफ़ार क्र:' || i.mutationno ||'# फ़ेरफ़ार प्रकार:' || (select mut_name from " + SchemaName + ".m_mutname g where g.mut_type=i.mut_type ) as ccodemutnotype, ";
            Qry += " ' सर्व्हे क्र:'||( ";
            Qry += " SELECT  (CASE WHEN pin='' THEN '' WHEN pin<>'' THEN pin  END)   || ";
            Qry += " (CASE WHEN pin1='' THEN '' WHEN pin1<>'' THEN '/'||pin1  END)   || ";
            Qry += " (CASE WHEN pin2='' THEN '' WHEN pin2<>'' THEN '/'||pin2  END)   || ";
            Qry += " (CASE WHEN pin3='' THEN '' WHEN pin3<>'' THEN '/'||pin3  END)   || ";
            Qry += " (CASE WHEN pin4='' THEN '' WHEN pin4<>'' THEN '/'||pin4  END)   || ";
            Qry += " (CASE WHEN pin5='' THEN '' WHEN pin5<>'' THEN '/'||pin5  END)   || ";
            Qry += " (CASE WHEN pin6='' THEN '' WHEN pin6<>'' THEN '/'||pin6  END)   || ";
            Qry += " (CASE WHEN pin7='' THEN '' WHEN pin7<>'' THEN '/'||pin7  END)   || ";
            Qry += " (CASE WHEN pin8='' THEN '' WHEN pin8<>'' THEN '/'||pin8  END)   ";
            Qry += " from \t" + SchemaName + ".tblrordetails r ";
            Qry += " where  r.documentnumber=i.documentnumber and r.docyear=i.docyear and i.mutationno=r.mutationno  LIMIT 1";
            Qry += " ) as surveynomsg,'दस्त क्र:'||documentnumber,'दस्त वर्ष:'||docyear,";
            Qry += "'देणार:'|| ( ";
            Qry += " select  firstname||' '||middlename ||' '||surname";
            Qry += " from    " + SchemaName + ".tblpartydetails P";
            Qry += " where   partytype='S'  and p.documentnumber=i.documentnumber and p.docyear=i.docyear LIMIT 1)||";
            Qry += "' व इतर:'||(select count(*)-1 from " + SchemaName + ".tblpartydetails P  where   partytype='S'  and p.documentnumber=i.documentnumber and p.docyear=i.docyear)as SellerName, ";
            Qry += " ' घेणार:'||( ";
            Qry += "  select firstname||' '||middlename ||' '||surname ";
            Qry += "  from   " + SchemaName + ".tblpartydetails  p ";
            Qry += "  where  partytype='P'  and p.documentnumber=i.documentnumber and p.docyear=i.docyear LIMIT 1)|| ";
            Qry += "' व इतर:'|| (select count(*)-1 from " + SchemaName + ".tblpartydetails P  where partytype='P'  and p.documentnumber=i.documentnumber and p.docyear=i.docyear)as PurchaserName ";
            Qry += " FROM    ";
            Qry += " " + SchemaName + ".tblinputentry i,";
            Qry += " " + SchemaName + ".m_village_census v,";
            Qry += " " + SchemaName + ".m_officermast o,";
            Qry += " " + SchemaName + ".fpusers1 f\t";
            Qry += " where    v.ccode=i.censuscode and v.ccode=o.ccode and o.username=f.username and ";
            // The 'M' status here, instead of 'N', lets this message be built before notice
            // generation changes the entry's flag.
            Qry += " o.user_type='1' AND i.statusflag = 'M' and v.taluka_code=@para_talukacode  and  i.censuscode=@para_ccode and ";
            Qry += " i.documentnumber=@para_documentno and i.docyear=@para_docyear  and i.mutationno=@para_mutno limit 1";


            DataBaseHandler dbHandler = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            System.Data.Common.DbCommand dbCommand = dbHandler.SetCommandText(Qry, CommandType.Text);
            dbHandler.SetInParameter(dbCommand, "@para_talukacode", DbType.String, TalukaCode);
            dbHandler.SetInParameter(dbCommand, "@para_ccode", DbType.String, CCode);
            dbHandler.SetInParameter(dbCommand, "@para_documentno", DbType.Int32, Convert.ToInt32(DocumentNo));
            dbHandler.SetInParameter(dbCommand, "@para_docyear", DbType.Int32, Convert.ToInt32(DocYear));
            dbHandler.SetInParameter(dbCommand, "@para_mutno", DbType.Int32, Convert.ToInt32(MutNo));
            DataSet ds = dbHandler.FillDataset(dbCommand);
            if (ds == null)
            {
                lblMessage.Text = " वापकर्त्याचा मो.क्र. उपलब्ध नाही ";
            }
            else
            {
                foreach (DataRow CurrentRow in ds.Tables[0].Rows)
                {
                    // Index 0 (the mobile number) is skipped as in funGetMessage, and each other
                    // column is appended followed by '#'.
                    for (int i = 1; i < CurrentRow.ItemArray.Length; i++)
                    {
                        if (i == CurrentRow.ItemArray.Length)
                            Message += CurrentRow[i];
                        else
                            Message += CurrentRow[i] + "#";
                    }
                }
                lblMessage.Text = " फेरफार क्र.तल्याठ्याला पाठवला.";
            }
            return Message;
        }

        
        /// <summary>
        /// Stores the signature text in the entry matched by document number, year and mutation
        /// number. Returns 1 on success, or 0 with the exception text on the label.
        /// </summary>
        public int funUpdateSgnature(string DataBaseName, string SchemaName,
         string loginid, int documentno, int year, int MutNo, string usertype,string sgnature, ref Label lblMessage)
        {
            try
            {
                DataBaseHandler dbHandler = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
                string qry = "update " + SchemaName + ".tblinputentry set digsignature=@para_signature where documentnumber=@para_documentno and docyear=@para_year and mutationno=@para_mutno";
                System.Data.Common.DbCommand dbCommand = dbHandler.SetCommandText(qry, CommandType.Text);

                dbHandler.SetInParameter(dbCommand, "@para_signature", DbType.String, sgnature);
                dbHandler.SetInParameter(dbCommand, "@para_documentno", DbType.Int32, documentno);
                dbHandler.SetInParameter(dbCommand, "@para_year", DbType.Int32, year);
                dbHandler.SetInParameter(dbCommand, "@para_mutno", DbType.Int32, MutNo);
                // The UPDATE is run through ExecuteScalar, so no affected-row count is read, and a
                // match of zero rows still returns 1.
                dbHandler.ExecuteScalar(dbCommand);
            }
            catch (Exception e)
            {
                lblMessage.Text = e.Message;
                return 0;
            }
            return 1;
        }

        #endregion
        #region Furction Called For Stransaction Time in Linkage DB
        /// <summary>
        /// Returns the talathi's name from fpusers1 in the linkage database by the given id.
        /// </summary>
        public string funreturntalathiname(string talathiid)
        {

            try
            {
                DataBaseHandler dbHandler = new DataBaseHandler("Linkage Connection String1");
                string qry = "select marathiname from rcis_uni.fpusers1  where servarthid=@talathiid";
                System.Data.Common.DbCommand dbCommand = dbHandler.SetCommandText(qry, CommandType.Text);
                dbHandler.SetInParameter(dbCommand, "@talathiid", DbType.String, talathiid);
                string Max = Convert.ToString(dbHandler.ExecuteScalarString(dbCommand));
                return Max.ToString();
            }
            catch (Exception e)
            {
                // On failure the result is the exception message followed by a fixed phrase,
                // returned in the same string channel as a real name.
                string res = "Talathi not avalable";
                return e.Message + " " + res.ToString();
            }

            finally
            {

            }

        }

        /// <summary>
        /// Returns the name from fpusers1 matched by taluka and district code. On failure it
        /// returns text that starts with "Mutation cell not available" followed by the exception
        /// message.
        /// </summary>
        public string Mutationcellid(string talukacode, string disticode)
        {

            try
            {
                DataBaseHandler dbHandler = new DataBaseHandler("Linkage Connection String1");
                string qry = "select marathiname from rcis_uni.fpusers1 where taluka_code=@talukacode and district_code=@districtcode";
                System.Data.Common.DbCommand dbCommand = dbHandler.SetCommandText(qry, CommandType.Text);
                dbHandler.SetInParameter(dbCommand, "@talukacode", DbType.String, talukacode);
                dbHandler.SetInParameter(dbCommand, "@districtcode", DbType.String, disticode);
                string returnvalue = Convert.ToString(dbHandler.ExecuteScalarString(dbCommand));
                return returnvalue.ToString();
            }
            catch (Exception e)
            {
                string res = "Mutation cell not available " + e.Message;
                return res.ToString();
            }

        }

        /// <summary>
        /// Marks the registration transaction in the linkage database as notice-generated and
        /// records the mutation number and date. The row is matched by document number, year and
        /// sro_code equal to the given login id.
        /// </summary>
        public int funUpdateNoticestranscation(int documentno, int year, int mutno, string loginid, string mutdate)
        {
            DataBaseHandler dbHandler = new DataBaseHandler("Linkage Connection String1");
            // The date arrives as text and PostgreSQL casts it to a date, so mutdate must be in a
            // form the server's date cast accepts.
            string qry = "update rcis_uni.transaction_id  set notice_gen=true,mutation_number= @para_mutno ,mutationdate= CAST(@para_mutdate AS date) where documentnumber=@para_documentno and docyear=@para_year and sro_code=@login_id ";
            System.Data.Common.DbCommand dbCommand = dbHandler.SetCommandText(qry, CommandType.Text);
            dbHandler.SetInParameter(dbCommand, "@para_documentno", DbType.Int32, documentno);
            dbHandler.SetInParameter(dbCommand, "@para_year", DbType.Int32, year);
            dbHandler.SetInParameter(dbCommand, "@login_id", DbType.String, loginid);
            dbHandler.SetInParameter(dbCommand, "@para_mutno", DbType.Int32, mutno);
            dbHandler.SetInParameter(dbCommand, "@para_mutdate", DbType.String, mutdate);
            dbHandler.ExecuteScalar(dbCommand);
            // Returns 1 after the statement runs, without checking how many rows it changed.
            // Exceptions propagate.
            return 1;
        }
        #endregion

        /// <summary>
        /// Same call shape as FillNoticeInfoTemp, but uses the spnoticenine_khatawise procedure.
        /// </summary>
        public DataSet FillNoticeInfoTemp_Kharedi(string DataBaseName, string SchemaName, string ccode, int mutno)
        {
            DataBaseHandler dbHandler = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            System.Data.Common.DbCommand dbCommand = dbHandler.SetCommandText(SchemaName + ".spnoticenine_khatawise", CommandType.StoredProcedure);
            dbHandler.SetInParameter(dbCommand, "@para_ccode", DbType.String, ccode);
            dbHandler.SetInParameter(dbCommand, "@para_mutnumber", DbType.Int32, mutno);
            return dbHandler.FillDataset(dbCommand);
        }

        /// <summary>
        /// Distinct party names and addresses for a village and mutation number, read from
        /// new_notice_names.
        /// </summary>
        public DataSet FillPartyDetails(string DataBaseName, string SchemaName,string mut_no,string ccode)
        {
            string qry = " SELECT distinct firstname as FNAME,middlename as MName,surname as LName,address";
            qry += " FROM " + SchemaName + ".new_notice_names  ";
            // mut_no is cast to text and compared with the string argument. For example, "57"
            // matches 57, while "057" does not.
            qry += " WHERE  CAST(mut_no AS text)=@para_mut_no and ccode=@para_ccode";

            DataBaseHandler dbHandler = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            System.Data.Common.DbCommand dbCommand = dbHandler.SetCommandText(qry, CommandType.Text);
            dbHandler.SetInParameter(dbCommand, "@para_mut_no", DbType.String, mut_no);
            dbHandler.SetInParameter(dbCommand, "@para_ccode", DbType.String, ccode);
            DataSet ds = null;            
            ds = dbHandler.FillDataset(dbCommand);
            return ds;
        }


        /// <summary>
        /// Generic insert through a schema's sp_insert. The procedure's schema is the part of
        /// TableName before the first dot, so "rcis_uni.logtable" calls rcis_uni.sp_insert.
        /// </summary>
        public int funInserSingleRecordLinkageDB(string TableName, string ColName, string ColValue)
        {
            DataBaseHandler dbHandler = new DataBaseHandler("LRSRO Connection String");
            // A TableName without a dot keeps its whole value as the schema part.
            System.Data.Common.DbCommand dbCommand = dbHandler.SetCommandText(TableName.Split('.')[0].ToString() + ".sp_insert", CommandType.StoredProcedure);
            dbHandler.SetInParameter(dbCommand, "@para_table_name", DbType.String, TableName);
            dbHandler.SetInParameter(dbCommand, "@para_set_column", DbType.String, ColName);
            dbHandler.SetInParameter(dbCommand, "@para_condition_column", DbType.String, ColValue);
            dbHandler.SetOutParameter(dbCommand, "@para_id", DbType.Int32, 0);
            return dbHandler.ExecuteNonQuery(dbCommand);
        }


        /// <summary>
        /// Writes one log row to rcis_uni.logtable through sp_insert. It always uses category '6'
        /// and operation 'Push', and it stores loginid as sroid and login_id as mutationcell_id.
        /// </summary>
        public int funInserSingleRecordLinkageDB(string Dist_code,string TalukaCode,string villageccode, string response_time, int docno, int mutno,
            int docyear, string loginid, string login_id)
        {

            int iRowAffectedCnt = 0;
            DataBaseHandler dbHandler = new DataBaseHandler("LRSRO Connection String");
            string TableName="logtable";
            string ColName="";
            string ColValue="";
            string schema = "rcis_uni";
            // These eleven column names must stay in the same order as the eleven values built
            // next.
            ColName = "dist_code,taluka_code,ccode,response_time,category,doc_no,docyear,mutation_number,sroid,mutationcell_id,operation";
            // Values are sent as one pre-quoted list of text. docyear is the only value left
            // unquoted, and docno and mutno are written as quoted numbers. For example, docno 15
            // appears as '15'.
            ColValue = "'" + System.Convert.ToString(Dist_code) + "','" + System.Convert.ToString(TalukaCode) + "','" + System.Convert.ToString(villageccode) + "','" + System.Convert.ToString(response_time)
                      + "','6','" + System.Convert.ToInt32(docno) + "'," + System.Convert.ToInt32(docyear) + ",'"
                      + System.Convert.ToInt32(mutno) + "','" + System.Convert.ToString(loginid) + "','" + System.Convert.ToString(login_id) + "','Push'";
            System.Data.Common.DbCommand dbCommand = dbHandler.SetCommandText(schema + ".sp_insert", CommandType.StoredProcedure);
            // This overload passes the schema, table, column names and values under different
            // parameter names than the three-argument overload, so the two overloads target
            // different sp_insert signatures.
            dbHandler.SetInParameter(dbCommand, "@para_schema_name", DbType.String, schema);
            dbHandler.SetInParameter(dbCommand, "@para_table_name", DbType.String, TableName);
            dbHandler.SetInParameter(dbCommand, "@para_column_name", DbType.String, ColName); dbHandler.SetInParameter(dbCommand, "@para_column_value", DbType.String, ColValue);
            iRowAffectedCnt = dbHandler.ExecuteNonQuery(dbCommand);

            return iRowAffectedCnt;
        }


        /// <summary>
        /// Swaps the first two parts of a date string and joins all three with '/', so "DD-MM-YYYY"
        /// or "DD/MM/YYYY" becomes "MM/DD/YYYY". The year part is passed through unchanged.
        /// </summary>
        public string ConvertDateToMMddyyyyFormat(string strDate)
        {
            string outVal = "";
            string[] str;
            try
            {
                // Both '/' and '-' count as separators. Any parts after the third are ignored.
                str = strDate.Split('/', '-');
                outVal = str[1] + "/" + str[0] + "/" + str[2];
                return outVal;
            }
            catch
            {
                // Input with fewer than three parts, or null input, throws inside the try and ends
                // here with an empty string.
                return outVal;
            }
        }
    }
}
