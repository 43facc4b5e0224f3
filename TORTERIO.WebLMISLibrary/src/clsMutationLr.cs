/*
 * Reads and updates mutation records and their parties. Each method opens its own DataBaseHandler
 * for the named database, under the "Tahsil Connection String" or, for the holder, khata, deal and
 * shara updates, the "Linkage Connection String". It then builds SQL text or calls a stored
 * procedure in the caller's schema. Results are either bound to a caller's GridView or returned as
 * a DataSet. The class keeps no state between calls apart from three helper objects held in
 * fields. Text spliced into SQL goes through SqlText, while ccode, names and remarks are often
 * bound as parameters. SchemaName, table names and Condition fragments are concatenated as given.
 * Party rows built by the Fill methods carry the FNAME, MName, LName, Address, PinCode and
 * khata_no columns that the insert methods read back.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PdeClassLibrary;
namespace TORTERIO.WebLMISLibrary
{
    public class clsMutationLr
    {
        /// <summary>
        /// Used only to convert the caller's date string before it is written into
        /// notice_issue_date by both funNoticeGenration overloads.
        /// </summary>
        clsCommonFunc func = new clsCommonFunc();
        /// <summary>
        /// Supplies funReturnDataSet for the table_name lookup and funReturnSingleValue for the
        /// officer username passed as login id to sp_update_em.
        /// </summary>
        clsCommonFunction objclscommonfunc = new clsCommonFunction();
        /// <summary>
        /// Used only by funInsertpartynonreg, for the same username lookup the other notice methods
        /// do through objclscommonfunc.
        /// </summary>
        clscommonfunedit objclscommonfunedit = new clscommonfunedit();

        /// <summary>
        /// Turns null into an empty string and doubles every single quote, so O'Neil becomes
        /// O''Neil and stays inside a '...' literal. The caller must still add the surrounding
        /// quotes, and nothing else in the value is altered.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

       #region download7
        /// <summary>
        /// Binds the mutations of one village that are still waiting: status 1, mutcheck 'N', and
        /// mut_no above the village's pending_mut_no_cnt. The first branch takes every type except
        /// '100' and the second takes types 9 and 52. Because the branches are joined by UNION
        /// rather than UNION ALL, a row returned by both appears only once.
        /// </summary>
        public void FillMutationGridByTahsilCode(string DataBaseName, string SchemaName, string ccode, ref System.Web.UI.WebControls.GridView gv)
        {
            // docnoyear reads as the mutation number, " - ", then the date as DD/MM/YYYY. The
            // outer ORDER BY sorts on this text, so "10 - ..." comes before "9 - ...".
            string sql = " select * from (( select distinct v.ccode as censuscode,v.village_name,( i.mut_no || ' - ' || to_char(i.mut_date,'DD/MM/YYYY')) as docnoyear,  i.mut_name as mut_name, i.mut_type";
            sql = sql + " FROM " + SchemaName + ".mutregister as i," + SchemaName + ".m_village_census  as v";
            sql = sql + "   where i.ccode=v.ccode  and   i.mut_status_code=1  and  i.mutcheck='N' and v.pending_mut_no_cnt<i.mut_no and   v.ccode=@para_ccode and i.mut_type<>'100'  order by docnoyear)";
            sql = sql + "  union  (select distinct v.ccode as censuscode,v.village_name,( i.mut_no || ' - ' || to_char(i.mut_date,'DD/MM/YYYY')) as docnoyear,  i.mut_name as mut_name,i.mut_type ";
            sql = sql + "FROM " + SchemaName + ".mutregister as i," + SchemaName + ".m_village_census  as v";
            sql = sql + "    where i.ccode=v.ccode and  i.mut_status_code=1  and  i.mutcheck='N' and v.pending_mut_no_cnt<i.mut_no and ";
            sql = sql + "v.ccode=@para_ccode and (i.mut_type=9 or i.mut_type=52) order by docnoyear )) as temp order by docnoyear ";

            DataBaseHandler db = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DataSet ds = null;
            System.Data.Common.DbCommand dbCommand = db.SetCommandText(sql, System.Data.CommandType.Text);
            // A null ccode is sent as an empty string instead of a null parameter.
            db.SetInParameter(dbCommand, "@para_ccode", DbType.String, ccode ?? "");

            ds = db.FillDataset(dbCommand);
            // Uses the first table returned by FillDataset, so the query must produce at least one
            // table.
            gv.DataSource = ds.Tables[0].DefaultView;
            gv.DataBind();
        }

        /// <summary>
        /// Lists mutations of every village linked to the given officer username through
        /// m_officermast. A row is listed only if a notice has been issued (notice_issue_date set)
        /// and mut_status_code is still 0. Here docnoyear joins the raw mut_date text, not the
        /// DD/MM/YYYY form used above.
        /// </summary>
        public void FillMutationGridByTahsilCodedownloadseven(string DataBaseName, string SchemaName, string username, ref System.Web.UI.WebControls.GridView gv)
        {
            string sql = " select distinct v.ccode as censuscode,v.village_name,( i.mut_no || ' - ' || i.mut_date ) as docnoyear,  i.mut_name as mut_name";
            // Joining m_officermast on ccode limits the rows to villages assigned to this
            // username.
            sql=sql+" FROM " + SchemaName + ".mutregister as i,"+SchemaName+".m_village_census  as v,"+SchemaName+".m_officermast  as m  where i.ccode=v.ccode  and m.ccode=v.ccode and m.username=@para_username and  i.notice_issue_date IS NOT NULL  and mut_status_code=0  order by v.ccode";

            DataBaseHandler db = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DataSet ds = null;
            System.Data.Common.DbCommand dbCommand = db.SetCommandText(sql, System.Data.CommandType.Text);
            db.SetInParameter(dbCommand, "@para_username", DbType.String, username ?? "");

            ds = db.FillDataset(dbCommand);

            gv.DataSource = ds.Tables[0].DefaultView;
            gv.DataBind();
        }

        #endregion
        /// <summary>
        /// Returns whatever spnoticenine produces for one village and mutation number. Unlike most
        /// queries here, ccode is passed through without turning null into an empty string.
        /// </summary>
        public DataSet FillNoticeInfoTemp(string DataBaseName, string SchemaName, string ccode, int mutno)
        {
            DataBaseHandler db = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            System.Data.Common.DbCommand dbcmd = db.SetCommandText(SchemaName + ".spnoticenine", CommandType.StoredProcedure);
            db.SetInParameter(dbcmd, "@para_ccode", DbType.String, ccode);
            db.SetInParameter(dbcmd, "@para_mutnumber", DbType.Int32, mutno);

            DataSet ds = db.FillDataset(dbcmd);
            return ds;
        }
         
        /// <summary>
        /// Same call pattern as FillNoticeInfoTemp, but uses the khata-wise procedure
        /// spnoticenine_khatawise.
        /// </summary>
        public DataSet FillNoticeInfoTemp_Kharedi(string DataBaseName, string SchemaName, string ccode, int mutno)
        {
            DataBaseHandler db = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            System.Data.Common.DbCommand dbcmd = db.SetCommandText(SchemaName + ".spnoticenine_khatawise", CommandType.StoredProcedure);
            db.SetInParameter(dbcmd, "@para_ccode", DbType.String, ccode);
            db.SetInParameter(dbcmd, "@para_mutnumber", DbType.Int32, mutno);

            DataSet ds = db.FillDataset(dbcmd);
            return ds;
        }
        /// <summary>
        /// Builds the list of people for a mutation's notice. The ccode is taken from Condition as
        /// its first single-quoted value: "ccode='123' and pin='5'" gives "123" from
        /// Split('\'')[1]. A Condition with no quote makes that index throw. The column shape is
        /// PartyType, PartyNo, FNAME, MName, LName, Address, PinCode, IsPresent, khata_no, which
        /// lets the added rows merge into one table.
        /// </summary>
        public DataSet FillPartyDetailsOnSelectedPIN(string DataBaseName, string SchemaName, string pins, string Condition, System.Web.UI.WebControls.GridView gv,string mut_no,string mut_type)
        {
            string sql = "";

            string sqltable = "select table_name from " + SchemaName + ".mutregister where ccode='" + SqlText(Condition.Split('\'')[1]) + "' and mut_no='" + SqlText(mut_no) + "'";
            DataSet dstable = objclscommonfunc.funReturnDataSet(DataBaseName, sqltable);

            // The first branch runs when the mutregister row exists and its table_name is anything
            // but "SRO". In that case the current form7 holders are returned together with buyer
            // names chosen by mut_type. When no row is found, or the source is "SRO", the second
            // branch returns the remaining holders.
            if (dstable != null && dstable.Tables[0].Rows.Count > 0 && Convert.ToString(dstable.Tables[0].Rows[0]["table_name"]) != "SRO")
            {
                    // PartyType carries the escaped pins argument as a literal. Holders marked 'Y'
                    // are left out.
                    sql = " SELECT '" + SqlText(pins) + "' AS PartyType,0 as PartyNo,fname as FNAME,mname as MName,lname as LName,'--' AS Address,'--' AS PinCode,CAST('0' AS boolean) as IsPresent,khata_no  FROM " + SchemaName + ".form7_khata   WHERE " + Condition + " and marked<>'Y' ORDER BY partytype";
                    DataBaseHandler db = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
                    System.Data.Common.DbCommand dbcnd = db.SetCommandText(sql, CommandType.Text);
                    DataSet ds = db.FillDataset(dbcnd);
                    // Clone copies ds's table name and columns with no rows. Rows split from the
                    // buyer khata table are collected here and merged into ds at the end.
                    var dsnew = ds.Clone();

                    // For this mut_type the non-blank buyer names, apart from fname 'YES', are
                    // merged straight into ds. The final else below also runs for this type,
                    // because it pairs only with the transfer-type if, but the guard there stops a
                    // second merge.
                    if (mut_type == "वारस")
                    {
                        sql = " SELECT distinct '' AS PartyType,0 as PartyNo, fname as FNAME,mname as MName,lname as LName,'--' AS Address,'--' AS PinCode,CAST('0' AS boolean) as IsPresent, khata_no ";
                        sql = sql + " FROM " + SchemaName + ".mut_kharedi_buyer  ";
                        sql = sql + " WHERE " + Condition + " and mut_no='"+SqlText(mut_no)+"' and ( fname<>'' OR mname<>'' OR lname<>'') and fname<>'YES'";
                        dbcnd = db.SetCommandText(sql, CommandType.Text);
                        DataSet dsseller_khata;
                        dsseller_khata = null;
                        dsseller_khata = db.FillDataset(dbcnd);
                        ds.Merge(dsseller_khata);

                    }


                    //for form7 new names = buyer state 
                    if (mut_type == "बोजा")
                    {
                        // Like the branch above, except MName and LName come back empty, so the
                        // whole name rests in fname. The final else again runs for this type and
                        // is kept from merging twice.
                        sql = " SELECT distinct '' AS PartyType,0 as PartyNo, fname as FNAME,'' as MName,'' as LName,'--' AS Address,'--' AS PinCode,CAST('0' AS boolean) as IsPresent, khata_no ";
                        sql = sql + " FROM " + SchemaName + ".mut_kharedi_buyer  ";
                        sql = sql + " WHERE " + Condition + " and mut_no='" + SqlText(mut_no) + "' and ( fname<>'' OR mname<>'' OR lname<>'') and fname<>'YES'";
                        dbcnd = db.SetCommandText(sql, CommandType.Text);
                        DataSet dsseller_khata;
                        dsseller_khata = null;
                        dsseller_khata = db.FillDataset(dbcnd);
                        ds.Merge(dsseller_khata);

                    }

                    //for form7 new names = buyer khata state
                    if ((mut_type == "खरेदी") || (mut_type == "वाटपाने / वाटणीपत्राने") || (mut_type == "बक्षीसपत्राने / देणगीने") || (mut_type == "आदलाबदलीने") || (mut_type == "आदलाबदलीने"))
                    {
                        DataSet dsbuyer_khata = null;
                        sql = " SELECT fname,mname,lname,khata_no";
                        sql = sql + " FROM " + SchemaName + ".mut_kharedi_buyer_khata  ";
                        sql = sql + " WHERE " + Condition + " and mut_no='" + SqlText(mut_no) + "' and ( fname<>'' OR mname<>'' OR lname<>'') and fname<>'YES'";
                        dbcnd = db.SetCommandText(sql, CommandType.Text);
                        dsbuyer_khata = db.FillDataset(dbcnd);
                        if (dsbuyer_khata.Tables[0] != null)
                        {
                            foreach (System.Data.DataRow dr in dsbuyer_khata.Tables[0].Rows)
                            {

                                // A row whose mname and lname are both "-" packs several people
                                // into fname. People are separated by commas and each one is
                                // first#middle#last. For example "Ram#Hari#Patil,Sita#Ram#Patil"
                                // yields two rows with the same khata_no. An entry with fewer than
                                // two '#' makes sattr2[1] or sattr2[2] throw.
                                if ((Convert.ToString(dr["fname"]) != "") && (Convert.ToString(dr["mname"]) == "-") && (Convert.ToString(dr["lname"]) == "-"))
                                {
                                    string[] sattr1 = Convert.ToString(dr["fname"]).Split(',');
                                    string[] sattr2;

                                    foreach (string s in sattr1)
                                    {

                                        sattr2 = s.Split('#');
                                        DataRow drr;
                                        drr = dsnew.Tables[0].NewRow();
                                        drr["PartyType"] = "";
                                        drr["PartyNo"] = "0";
                                        // An empty part skips the assignment, so that column stays
                                        // DBNull in the new row.
                                        if (Convert.ToString(sattr2[0]) != "")
                                            drr["FNAME"] = sattr2[0];
                                        if (Convert.ToString(sattr2[1]) != "")
                                            drr["MName"] = sattr2[1];
                                        if (Convert.ToString(sattr2[2]) != "")
                                            drr["LName"] = sattr2[2];
                                        drr["Address"] = "--";
                                        drr["PinCode"] = "--";
                                        drr["IsPresent"] = false;
                                        drr["khata_no"] = dr["khata_no"];


                                        dsnew.Tables[0].Rows.Add(drr);
                                    }



                                }

                                else if ((Convert.ToString(dr["fname"]) != "") && (Convert.ToString(dr["mname"]) != "-") && (Convert.ToString(dr["lname"]) != "-"))
                                {
                                    DataRow drr;
                                    drr = dsnew.Tables[0].NewRow();
                                    drr["PartyType"] = "";
                                    drr["PartyNo"] = "0";
                                    drr["FNAME"] = Convert.ToString(dr["fname"]);
                                    drr["MName"] = Convert.ToString(dr["mname"]);
                                    drr["LName"] = Convert.ToString(dr["lname"]);
                                    drr["Address"] = "--";
                                    drr["PinCode"] = "--";
                                    drr["IsPresent"] = false;
                                    drr["khata_no"] = dr["khata_no"];
                                    dsnew.Tables[0].Rows.Add(drr);
                                }
                            }
                        }


                    }
                    else
                    {
                        sql = " SELECT distinct '' AS PartyType,0 as PartyNo, fname as FNAME,mname as MName,lname as LName,'--' AS Address,'--' AS PinCode,CAST('0' AS boolean) as IsPresent, khata_no ";
                        sql = sql + " FROM " + SchemaName + ".mut_kharedi_buyer  ";
                        sql = sql + " WHERE " + Condition + " and mut_no='" + SqlText(mut_no) + "' and ( fname<>'' OR mname<>'' OR lname<>'') and fname<>'YES'";
                        dbcnd = db.SetCommandText(sql, CommandType.Text);
                        DataSet dsseller_khata;
                        dsseller_khata = null;
                        dsseller_khata = db.FillDataset(dbcnd);
                        // Keeps the two types handled above from having their buyer rows merged a
                        // second time.
                        if (mut_type != "वारस" && mut_type != "बोजा")
                            ds.Merge(dsseller_khata);
                    }
                    
                    // dsnew's table has the same name and schema as ds's first table, so its rows
                    // land there. With no primary key on the cloned table, Merge adds them rather
                    // than matching them to existing rows.
                    ds.Merge(dsnew);
                    return ds;
            }
            else
            {
                    // Returns form7 holders, not marked 'Y', whose fname||mname||lname does not
                    // appear in this mutation's seller khata, buyer khata or new_notice_names. The
                    // name parts are joined with no separator, so "Ab"+"c" and "A"+"bc" compare
                    // equal.
                    sql = "SELECT '' AS PartyType,0 as PartyNo,fname as FNAME,mname as MName,lname as LName,'--' AS Address,'--' AS PinCode,CAST('0' AS boolean) as IsPresent,khata_no  FROM " + SchemaName + ".form7_khata WHERE " + Condition + " and marked<>'Y'and fname||mname||lname not in (select fname||mname||lname from " + SchemaName + ".mut_kharedi_seller_khata WHERE " + Condition + " and mut_no='" + SqlText(mut_no) + "') and fname||mname||lname not in (select fname||mname||lname from " + SchemaName + ".mut_kharedi_buyer_khata WHERE " + Condition + " and mut_no='" + SqlText(mut_no) + "') and fname||mname||lname not in (select firstname||middlename||surname from " + SchemaName + ".new_notice_names WHERE " + Condition + " and mut_no='" + SqlText(mut_no) + "') ORDER BY partytype";
                    DataBaseHandler db = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
                    System.Data.Common.DbCommand dbcnd = db.SetCommandText(sql, CommandType.Text);
                    DataSet ds = db.FillDataset(dbcnd);
                    var dsnew_sellerkhata = ds.Clone();
                    return ds;
            }

        }

        /// <summary>
        /// Reads the parties stored in mut_others for one mutation and village. The result has the
        /// same column shape as the PIN-based lists, but PartyType and Address come from the table.
        /// </summary>
        public DataSet FillPartyDetailsOnSelectedPINMut_others(string DataBaseName, string SchemaName, string ccode, string Condition, System.Web.UI.WebControls.GridView gv, string mut_no)
        {
            string sql = "";

             sql = " SELECT distinct partytype as PartyType, 0 as PartyNo, firstname as FNAME,middlename as MName,surname as LName,address AS Address,'--' AS PinCode,CAST('0' AS boolean) as IsPresent,khata_no ";
             sql = sql + " FROM " + SchemaName + ".mut_others  ";
             sql = sql + " WHERE mut_no='" + SqlText(mut_no) + "' and ccode=@para_ccode";
             DataBaseHandler db = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
             System.Data.Common.DbCommand dbcnd = db.SetCommandText(sql, CommandType.Text);
             db.SetInParameter(dbcnd, "@para_ccode", DbType.String, ccode ?? "");
             DataSet ds = null;
             ds = db.FillDataset(dbcnd);
             return ds;
        }



        /// <summary>
        /// The switch has only a default case, so this query always runs. The rows carry pins as
        /// PartyType, have no khata_no column and include holders marked 'Y'.
        /// </summary>
        public DataSet FillPartyDetailsOnSelectedPIN(string DataBaseName, string SchemaName, string pins, string Condition, System.Web.UI.WebControls.GridView gv)
        {
            string sql = "";

            switch (pins)
            {
                
                default:
                    sql = " SELECT '" + SqlText(pins) + "' AS PartyType,0 as PartyNo,fname as FNAME,mname as MName,lname as LName,'--' AS Address,'--' AS PinCode,CAST('0' AS boolean) as IsPresent  FROM " + SchemaName + ".form7_khata   WHERE " + Condition + " ORDER BY partytype";
                    DataBaseHandler db = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
                    System.Data.Common.DbCommand dbcnd = db.SetCommandText(sql, CommandType.Text);
                    DataSet ds = db.FillDataset(dbcnd);

                    return ds;
            }

        }
        /// <summary>
        /// pins is split on '/': the first segment must match pin, and segment i must match column
        /// pin{i}. For example "12/ 3/A" gives pin='12' and pin1='3' and pin2='A', with each
        /// segment trimmed. A pins value with no '/' filters on pin alone.
        /// </summary>
        public DataSet FillPartyDetailsOnSelectedPIN(string DataBaseName, string SchemaName, string pins, string ccode)
        {
            string[] pinarr = null;
            pinarr = pins.Split('/');
            string pin = "";
            // Starts at 1 because segment 0 has already been used for the pin column.
            for (int i = 1; i < pins.Split('/').Length; i++)
                pin = pin + " and pin" + i + " ='" + SqlText(pinarr[i].Trim())+"'";

            string sql = " SELECT distinct fname as FNAME,mname as MName,lname as LName";
            sql = sql + " FROM " + SchemaName + ".form7_khata  ";
            sql = sql + " WHERE  pin='" + SqlText(pinarr[0].Trim()) + "'" + pin + "and ccode=@para_ccode";
            
            DataBaseHandler db = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DataSet ds = null;
            System.Data.Common.DbCommand dbcnd = db.SetCommandText(sql, CommandType.Text);
            db.SetInParameter(dbcnd, "@para_ccode", DbType.String, ccode ?? "");

            ds = db.FillDataset(dbcnd);
            return ds;
        }
        //For get party details from newnotice        
        public DataSet FillPartyDetails(string DataBaseName, string SchemaName, string mut_no, string ccode)
        {
            
              // Returns the distinct names and addresses entered in new_notice_names for one
              // mutation and village.
              string sql = " SELECT distinct firstname as FNAME,middlename as MName,surname as LName,address";
              sql = sql + " FROM " + SchemaName + ".new_notice_names  ";
              sql = sql + " WHERE  mut_no='" + SqlText(mut_no) + "' and ccode=@para_ccode";
              DataBaseHandler db = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
              DataSet ds = null;
              System.Data.Common.DbCommand dbcnd = db.SetCommandText(sql, CommandType.Text);
              db.SetInParameter(dbcnd, "@para_ccode", DbType.String, ccode ?? "");

              ds = db.FillDataset(dbcnd);
              return ds;
        }
        /// <summary>
        /// Uses the same pin matching as FillPartyDetailsOnSelectedPIN, but returns one fullname
        /// built from the three name parts and topan_name, with a placeholder address, and skips
        /// holders marked 'Y'.
        /// </summary>
        public DataSet FillPartyDetailsOnSelectedPIN1(string DataBaseName, string SchemaName, string pins, string ccode)
        {
            string[] pinarr = null;
            pinarr = pins.Split('/');
            string pin = "";
            for (int i = 1; i < pins.Split('/').Length; i++)
                pin = pin + " and pin" + i + " ='" + SqlText(pinarr[i].Trim()) + "'";

            string sql = " SELECT distinct (fname||' '||mname||' '||lname||' '||topan_name) as fullname,'--' as address";
            sql = sql + " FROM " + SchemaName + ".form7_khata  ";
            sql = sql + " WHERE  pin='" + SqlText(pinarr[0].Trim()) + "'" + pin + "and ccode=@para_ccode and marked<>'Y'";

            DataBaseHandler db = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DataSet ds = null;
            System.Data.Common.DbCommand dbcnd = db.SetCommandText(sql, CommandType.Text);
            db.SetInParameter(dbcnd, "@para_ccode", DbType.String, ccode ?? "");

            ds = db.FillDataset(dbcnd);
            return ds;
        }

        /// <summary>
        /// Binds the pin and pin1–pin8 values of every buyer row for one mutation to the grid.
        /// </summary>
        public void FillSurveyNoByCensesCode(string DataBaseName, string SchemaName, string CCode,string mutationno, System.Web.UI.WebControls.GridView gv)
        {
            string sql = "SELECT pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8 ";
            sql = sql + " FROM " + SchemaName + ".mut_kharedi_buyer ";
            sql = sql + " WHERE CCODE = @para_ccode and mut_no = '"+ SqlText(mutationno) + "'";
            DataBaseHandler db = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            System.Data.Common.DbCommand dbcmd = db.SetCommandText(sql, CommandType.Text);
            db.SetInParameter(dbcmd, "@para_ccode", DbType.String, CCode ?? "");
            DataSet ds = null;

            ds = db.FillDataset(dbcmd);
            gv.DataSource = ds.Tables[0].DefaultView;
            gv.DataBind();
        }


        /// <summary>
        /// Marks a notice as issued through sp_update_em. The login id is the username of the
        /// village's officer with user_type '1' (an empty string if none is found). The procedure
        /// receives the table, a SET fragment and a WHERE fragment built here. For ccode "123" and
        /// mutno 45 the WHERE part is "ccode='123' and mut_no=45". Returns ExecuteNonQuery's
        /// result.
        /// </summary>
        public int funNoticeGenration(string DataBaseName, string SchemaName, string ccode, int mutno, string date, string remark,bool isObjection)
        {
            int intReturnValue = 0;
            DataBaseHandler dbCon = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            string username = objclscommonfunc.funReturnSingleValue(DataBaseName, SchemaName + ".m_officermast", "username", "ccode='" + SqlText(ccode) + "' and user_type='1'", "");
            System.Data.Common.DbCommand dbCmd = dbCon.SetCommandText(SchemaName + ".sp_update_em", CommandType.StoredProcedure);

            dbCon.SetInParameter(dbCmd, "@para_table_name", DbType.String, SchemaName + ".mutregister");
            // isObjection goes in through bool.ToString, so the fragment ends with
            // isObjection=True or isObjection=False.
            dbCon.SetInParameter(dbCmd, "@para_set_column", DbType.String, "notice_issue_date='" + SqlText(Convert.ToString(func.ConvertDateToMMddyyyyFormat(date))) + "',sdo_remark='" + SqlText(remark) + "',isObjection=" + isObjection);
            dbCon.SetInParameter(dbCmd, "@para_condition_column", DbType.String, "ccode='" + SqlText(ccode) + "' and mut_no=" + mutno);
            dbCon.SetInParameter(dbCmd, "@para_login_id", DbType.String, username);
            dbCon.SetInParameter(dbCmd, "@para_app_name", DbType.String, "eMutation");
            dbCon.SetOutParameter(dbCmd, "@para_id", DbType.Int32, 0);

            intReturnValue = dbCon.ExecuteNonQuery(dbCmd);
            return intReturnValue;
        }
        /// <summary>
        /// Writes the remark and the objection flag without touching notice_issue_date. notice_code
        /// becomes 2 when isObjection is true and 1 when it is false, and it goes through the same
        /// sp_update_em path as funNoticeGenration.
        /// </summary>
        public int funNoticeGenrationSetObjection(string DataBaseName, string SchemaName, string ccode, int mutno, string date, string remark, bool isObjection)
        {
            int intReturnValue = 0;
            int intnotice_code = 0;
            if (isObjection == true)
            {
                intnotice_code = 2; ;
            }

            else
            {
                intnotice_code = 1; ;
            }
            DataBaseHandler dbCon = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            string username = objclscommonfunc.funReturnSingleValue(DataBaseName, SchemaName + ".m_officermast", "username", "ccode='" + SqlText(ccode) + "' and user_type='1'", "");
            System.Data.Common.DbCommand dbCmd = dbCon.SetCommandText(SchemaName + ".sp_update_em", CommandType.StoredProcedure);

            dbCon.SetInParameter(dbCmd, "@para_table_name", DbType.String, SchemaName + ".mutregister");
            dbCon.SetInParameter(dbCmd, "@para_set_column", DbType.String, "sdo_remark='" + SqlText(remark) + "',notice_code=" + intnotice_code + ",isObjection=" + isObjection);
            dbCon.SetInParameter(dbCmd, "@para_condition_column", DbType.String, "ccode='" + SqlText(ccode) + "' and mut_no=" + mutno);
            dbCon.SetInParameter(dbCmd, "@para_login_id", DbType.String, username);
            dbCon.SetInParameter(dbCmd, "@para_app_name", DbType.String, "eMutation");
            dbCon.SetOutParameter(dbCmd, "@para_id", DbType.Int32, 0);

            intReturnValue = dbCon.ExecuteNonQuery(dbCmd);
            return intReturnValue;
        }
        /// <summary>
        /// Same update as funNoticeGenrationSetObjection, but notice_code is always 3, whatever
        /// isObjection is.
        /// </summary>
        public int funNoticeGenrationSetObjectionNirgat(string DataBaseName, string SchemaName, string ccode, int mutno, string date, string remark, bool isObjection,string objNirgat)
        {
            int intReturnValue = 0;
            int intnotice_code = 0;
            intnotice_code = 3;
            DataBaseHandler dbCon = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            string username = objclscommonfunc.funReturnSingleValue(DataBaseName, SchemaName + ".m_officermast", "username", "ccode='" + SqlText(ccode) + "' and user_type='1'", "");
            System.Data.Common.DbCommand dbCmd = dbCon.SetCommandText(SchemaName + ".sp_update_em", CommandType.StoredProcedure);

            dbCon.SetInParameter(dbCmd, "@para_table_name", DbType.String, SchemaName + ".mutregister");
            dbCon.SetInParameter(dbCmd, "@para_set_column", DbType.String, "sdo_remark='" + SqlText(remark) + "',notice_code=" + intnotice_code + ",isObjection=" + isObjection);
            dbCon.SetInParameter(dbCmd, "@para_condition_column", DbType.String, "ccode='" + SqlText(ccode) + "' and mut_no=" + mutno);
            dbCon.SetInParameter(dbCmd, "@para_login_id", DbType.String, username);
            dbCon.SetInParameter(dbCmd, "@para_app_name", DbType.String, "eMutation");
            dbCon.SetOutParameter(dbCmd, "@para_id", DbType.Int32, 0);

            intReturnValue = dbCon.ExecuteNonQuery(dbCmd);
            return intReturnValue;
        }
        //Overloaded method 

        public int funNoticeGenration(string DataBaseName, string SchemaName, string ccode, int mutno, string date, string remark,string circlename)
        {
            // Issues the notice with a direct UPDATE instead of sp_update_em, and also stores
            // circle_id. The remark, ccode and mutation number are bound as parameters, while the
            // converted date and circlename are escaped into the text. Returns the affected-row
            // count.
            int intReturnValue = 0;
            DataBaseHandler dbCon = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            string sql = "update " + SchemaName + ".mutregister set notice_issue_date='" + SqlText(Convert.ToString(func.ConvertDateToMMddyyyyFormat(date))) + "',sdo_remark=@para_remark,circle_id='" + SqlText(circlename) + "' where ccode=@para_ccode and mut_no=@para_mutnumber";
            DbCommand dbCmd = dbCon.SetCommandText(sql, CommandType.Text);
            dbCon.SetInParameter(dbCmd, "@para_ccode", DbType.String, ccode);
            dbCon.SetInParameter(dbCmd, "@para_mutnumber", DbType.Int32, mutno);
            dbCon.SetInParameter(dbCmd, "@para_remark", DbType.String, remark ?? "");
            intReturnValue = dbCon.ExecuteNonQuery(dbCmd);
            return intReturnValue;            
        }

        #region InserintoDatabase
      

        /// <summary>
        /// Sets a fixed remark text on one mutation, using the linkage database.
        /// </summary>
        public int funupdatemutshara(string DataBaseName, string SchemaName, string ccode,  int mutno)
        {
            int intReturnValue = 0;
            DataBaseHandler dbCon = new DataBaseHandler(DataBaseName, "Linkage Connection String");
            string sql = "update " + SchemaName + ".mutregister set sdo_remark='फ़ेरफ़ार माहीती तपासली व सर्कल ऑफ़ीसर यांच्या कडे पाठवली' where ccode=@para_ccode and mut_no=@para_mutnumber";
            DbCommand dbCmd = dbCon.SetCommandText(sql, CommandType.Text);
            dbCon.SetInParameter(dbCmd, "@para_ccode", DbType.String, ccode);
            dbCon.SetInParameter(dbCmd, "@para_mutnumber", DbType.Int32, mutno);
            intReturnValue = dbCon.ExecuteNonQuery(dbCmd);
            return intReturnValue;
        }
        /// <summary>
        /// Stamps usrno on holder_detail rows that match ccode, khata and all three name parts
        /// exactly. A null name part is sent as an empty string, so it matches only rows whose
        /// stored value is empty.
        /// </summary>
        public int funupdatehoderdata(string DataBaseName, string SchemaName,string ccode,string khata_no, string fname, string mname, string lname, string usrno)
        {
            int intReturnValue = 0;
            DataBaseHandler dbCon = new DataBaseHandler(DataBaseName, "Linkage Connection String");
            string sql = "update " + SchemaName + ".holder_detail set usrno='" + SqlText(usrno) + "' where ccode=@para_ccode and khata_no='"+ SqlText(khata_no) + "' and fname=@para_fname and mname=@para_mname and lname=@para_lname";
            DbCommand dbCmd = dbCon.SetCommandText(sql, CommandType.Text);
            dbCon.SetInParameter(dbCmd, "@para_ccode", DbType.String, ccode ?? "");
            dbCon.SetInParameter(dbCmd, "@para_fname", DbType.String, fname ?? "");
            dbCon.SetInParameter(dbCmd, "@para_mname", DbType.String, mname ?? "");
            dbCon.SetInParameter(dbCmd, "@para_lname", DbType.String, lname ?? "");
            intReturnValue = dbCon.ExecuteNonQuery(dbCmd);
            return intReturnValue;
        }



        /// <summary>
        /// Same stamping as funupdatehoderdata, applied to form7_khata. Here all nine pin columns
        /// must also equal the given values.
        /// </summary>
        public int funupdatekhata(string DataBaseName, string SchemaName, string ccode, string khata_no, string fname, string mname, string lname, string usrno,string pin,string pin1,string pin2,string pin3,string pin4,string pin5,string pin6,string pin7,string pin8)
        {
            int intReturnValue = 0;
            DataBaseHandler dbCon = new DataBaseHandler(DataBaseName, "Linkage Connection String");
            string sql = "update " + SchemaName + ".form7_khata set usrno='" + SqlText(usrno) + "' where ccode=@para_ccode and khata_no='" + SqlText(khata_no) + "' and fname=@para_fname and mname=@para_mname and lname=@para_lname and pin='"+SqlText(pin)+ "' and pin1='"+SqlText(pin1)+ "' and pin2='" + SqlText(pin2) + "' and pin3='" + SqlText(pin3) + "' and pin4='" + SqlText(pin4) + "' and pin5='" + SqlText(pin5) + "' and pin6='" + SqlText(pin6) + "' and pin7='" + SqlText(pin7) + "' and pin8='" + SqlText(pin8) + "'";
            DbCommand dbCmd = dbCon.SetCommandText(sql, CommandType.Text);
            dbCon.SetInParameter(dbCmd, "@para_ccode", DbType.String, ccode ?? "");
            dbCon.SetInParameter(dbCmd, "@para_fname", DbType.String, fname ?? "");
            dbCon.SetInParameter(dbCmd, "@para_mname", DbType.String, mname ?? "");
            dbCon.SetInParameter(dbCmd, "@para_lname", DbType.String, lname ?? "");
            intReturnValue = dbCon.ExecuteNonQuery(dbCmd);
            return intReturnValue;
        }
        /// <summary>
        /// Counts rows in the named table with the same document number, year and full name.
        /// funInsertparty treats any count above zero as already present.
        /// </summary>
        public int funCheckMutDeatil(string DataBaseName, string SchemaName, string tablename, string documentnumber, string docyear, string firstname, string middlename, string surname)
        {
            int intReturnValue = 0;

            //Check

            string sql = "select Count(*) from  " + SchemaName + "." + tablename + " where documentnumber='" + SqlText(documentnumber) + "' and docyear='" + SqlText(docyear) + "' and firstname=@para_firstname";
            sql = sql + " and middlename=@para_middlename and surname=@para_surname ";

            DataBaseHandler dbCon = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DbCommand dbCmd = dbCon.SetCommandText(sql, CommandType.Text);
            dbCon.SetInParameter(dbCmd, "@para_firstname", DbType.String, firstname ?? "");
            dbCon.SetInParameter(dbCmd, "@para_middlename", DbType.String, middlename ?? "");
            dbCon.SetInParameter(dbCmd, "@para_surname", DbType.String, surname ?? "");
            intReturnValue = dbCon.ExecuteScalar(dbCmd);
            return intReturnValue;
        }
        /// <summary>
        /// Returns the next partysrno for a document: the largest existing value plus one, so a max
        /// of 7 gives 8. With no rows, max returns NULL, which Convert.ToString turns into "", and
        /// the result is 1.
        /// </summary>
        public int selectmaxusrno(string DataBaseName, string SchemaName, int documentno, int year)
        {
            string sql = "SELECT max(partysrno) ";
            sql = sql + " FROM " + SchemaName + ".tblpartydetails ";
            sql = sql + " WHERE documentnumber = " + documentno + " and docyear=" + year;

            DataBaseHandler db = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DbCommand dbCmd = db.SetCommandText(sql, CommandType.Text);

            var maxUser = Convert.ToString(db.ExecuteScalarstring(dbCmd));
            int maximum = 1;
            if (maxUser != "")
                return Convert.ToInt32(maxUser) + 1;
            else
                return maximum;


        }
        public void funInsertparty(string DataBaseName, string SchemaName, string loginid, int documentno, int year, DataTable dtParty, ref System.Web.UI.WebControls.Label lblMessage)
        {
            DataBaseHandler db = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            System.Data.Common.DbCommand dbCommand;

            // The serial is raised again before each insert. With an existing max of 7, intsrno
            // starts at 8 and the first party inserted gets 9.
            int intsrno = selectmaxusrno(DataBaseName, SchemaName, documentno, year);
            if (dtParty != null)
            {
                //table name//column name//column value
                string tableName = "tblpartydetails";
                string columnName = "partysrno,documentnumber,docyear,firstname,middlename,surname,address,pins,nave_area,vikri_area,khata_no,area,ispresent,partytype,mobilenumber";
                string columnValue = string.Empty;

                foreach (DataRow drSingleParty in dtParty.Rows)
                {
                    // Each party is checked against the database before its insert. A name
                    // repeated within dtParty is therefore found after its first insert and
                    // skipped.
                    int recseist = funCheckMutDeatil(DataBaseName, SchemaName, "tblpartydetails", Convert.ToString(documentno), Convert.ToString(year), Convert.ToString(drSingleParty["FNAME"]), Convert.ToString(drSingleParty["MName"]), Convert.ToString(drSingleParty["LName"]));

                    if (recseist == 0)
                    {
                        intsrno = intsrno + 1;
                        // Each value is quoted as a string. The party's PinCode column fills pins,
                        // the four area columns get 0, ispresent gets false, partytype gets 'T'
                        // and mobilenumber gets ''.
                        columnValue = "'" + intsrno + "','" + documentno + "','" + year + "','" + SqlText(Convert.ToString(drSingleParty["FNAME"])) + "','" + SqlText(Convert.ToString(drSingleParty["MName"])) + "','" + SqlText(Convert.ToString(drSingleParty["LName"])) + "','" + SqlText(Convert.ToString(drSingleParty["Address"])) + "','" + SqlText(Convert.ToString(drSingleParty["PinCode"])) + "',0,0,0,0,false,'T',''";                        
                        dbCommand = db.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                        db.SetInParameter(dbCommand, "@para_schema_name", DbType.String, SchemaName);
                        db.SetInParameter(dbCommand, "@para_table_name", DbType.String, tableName);
                        db.SetInParameter(dbCommand, "@para_column_name", DbType.String, columnName);
                        db.SetInParameter(dbCommand, "@para_column_value", DbType.String, columnValue);
                        db.SetInParameter(dbCommand, "@para_login_id", DbType.String, loginid);
                        db.SetInParameter(dbCommand, "@para_app_name", DbType.String, "eMutation");
                        db.ExecuteNonQuery(dbCommand);
                    }
                }
            }
            // Set even when dtParty is null or every party was skipped.
            lblMessage.Text = " माहिती साठवली आहे";
        }

        /// <summary>
        /// Inserts every row of dtParty into new_notice_names through sptblmutregister_all_em, with
        /// no duplicate check. The login id is the username of the village's officer with user_type
        /// '1'. The message is set only when dtParty is not null.
        /// </summary>
        public void funInsertpartynonreg(string DataBaseName, string SchemaName, int mut_no, string ccode, DataTable dtParty, ref System.Web.UI.WebControls.Label lblMessage)
        {
            System.Data.Common.DbCommand dbCommand;
            DataBaseHandler db = new DataBaseHandler(DataBaseName, "Tahsil Connection String");

            if (dtParty != null)
            {
                string username = objclscommonfunedit.funReturnSingleValue(DataBaseName, SchemaName + ".m_officermast", "username", "ccode='" + SqlText(ccode) + "' and user_type='1'", "");
                //table name//column name//column value
                string tableName = "new_notice_names";
                string columnName = "mut_no, ccode, firstname, middlename, surname, address, pincode,khata_no";
                string columnValue = string.Empty;

                foreach (DataRow drSingleParty in dtParty.Rows)
                {
                    columnValue = "'" + mut_no + "','" + SqlText(ccode) + "','" + SqlText(Convert.ToString(drSingleParty["FNAME"])) + "','" + SqlText(Convert.ToString(drSingleParty["MNAME"])) + "','" + SqlText(Convert.ToString(drSingleParty["LNAME"])) + "','" + SqlText(Convert.ToString(drSingleParty["Address"])) + "','" + SqlText(Convert.ToString(drSingleParty["PinCode"])) + "','" + SqlText(Convert.ToString(drSingleParty["khata_no"])) + "'";
                    dbCommand = db.SetCommandText(SchemaName + ".sptblmutregister_all_em", CommandType.StoredProcedure);
                    db.SetInParameter(dbCommand, "@para_schema_name", DbType.String, SchemaName);
                    db.SetInParameter(dbCommand, "@para_table_name", DbType.String, tableName);
                    db.SetInParameter(dbCommand, "@para_column_name", DbType.String, columnName);
                    db.SetInParameter(dbCommand, "@para_column_value", DbType.String, columnValue);
                    db.SetInParameter(dbCommand, "@para_login_id", DbType.String, username);
                    db.SetInParameter(dbCommand, "@para_app_name", DbType.String, "eMutation");
                    db.ExecuteNonQuery(dbCommand);                    
                }

                lblMessage.Text = " माहिती साठवली आहे";
            }
        }
        /// <summary>
        /// Updates the deal text of a mutation only when mut_deal already has a row for it; when
        /// the count is 0 nothing is written. The mutation number is the text before the first '-'
        /// of mut_nonew, left untrimmed. The docnoyear form "45 - ..." gives "45 ".
        /// </summary>
        public void funupdatedeal(string DataBaseName, string SchemaName, string ccode, string mut_nonew, string deal)
        {
            string mut_nonewTemp = mut_nonew;
            string mut_no = mut_nonewTemp.Split('-')[0].ToString();
            DataBaseHandler dbCon = new DataBaseHandler(DataBaseName, "Linkage Connection String");
            string sql = "select count(*) from " + SchemaName + ".mut_deal where mut_no='" + SqlText(mut_no) + "' and ccode=@para_ccode";
            DbCommand dbCmd = dbCon.SetCommandText(sql, CommandType.Text);
            dbCon.SetInParameter(dbCmd, "@para_ccode", DbType.String, ccode ?? "");
            int total = dbCon.ExecuteScalar(dbCmd);
            sql = "";
            
            if (total>0 )
            {
                sql = "update " + SchemaName + ".mut_deal set deal_text=@para_deal where mut_no='" + SqlText(mut_no) + "' and ccode=@para_ccode";
                DbCommand dbCmd1 = dbCon.SetCommandText(sql, CommandType.Text);
                dbCon.SetInParameter(dbCmd1, "@para_deal", DbType.String, deal ?? "");
                dbCon.SetInParameter(dbCmd1, "@para_ccode", DbType.String, ccode ?? "");
                dbCon.ExecuteNonQuery(dbCmd1);
            }
        }
        #endregion

        /// <summary>
        /// Calls spnoticeninedetails with the login id, document year and document number, and
        /// returns its DataSet.
        /// </summary>
        public DataSet FillNoticeInfoTemp(string DataBaseName, string SchemaName, string loginid, int year, int documentno, int mutno)
        {
            DataBaseHandler db = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            System.Data.Common.DbCommand dbcmd = db.SetCommandText(SchemaName + ".spnoticeninedetails", CommandType.StoredProcedure);
            db.SetInParameter(dbcmd, "@para_loginid", DbType.String, loginid);
            db.SetInParameter(dbcmd, "@para_docyear", DbType.Int32, year);
            db.SetInParameter(dbcmd, "@para_documentnumber", DbType.Int32, documentno);
            DataSet ds = db.FillDataset(dbcmd);
            return ds;
        }

        /// <summary>
        /// Returns each distinct full name with its address, aliased as pin, for rows of the
        /// document with partytype 'P'.
        /// </summary>
        public DataSet fungetnamebuyernotice(string DataBaseName, string SchemaName, int DocNumber, int DocYear, ref System.Web.UI.WebControls.Label lblMessage)
        {
            DataSet ds = null;
            DataBaseHandler db = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            string strsql = "SELECT distinct (firstname ||' '|| middlename || ' ' ||surname )as lname,address as pin  ";
            strsql = strsql + " FROM " + SchemaName + ".tblpartydetails ";
            strsql = strsql + " WHERE documentnumber = " + DocNumber + " and docyear = " + DocYear + " and partytype='P'";
            DbCommand dbCmd = db.SetCommandText(strsql, CommandType.Text);
            ds = db.FillDataset(dbCmd);
            return ds;
        }

        /// <summary>
        /// Same query as fungetnamebuyernotice, for rows with partytype 'S'.
        /// </summary>
        public DataSet fungetnamesellernotice(string DataBaseName, string SchemaName, int DocNumber, int DocYear, ref System.Web.UI.WebControls.Label lblMessage)
        {
            DataSet ds = null;
            DataBaseHandler db = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            string strsql = "SELECT distinct (firstname ||' '|| middlename || ' ' ||surname )as lname,address as pin  ";
            strsql = strsql + " FROM " + SchemaName + ".tblpartydetails ";
            strsql = strsql + " WHERE documentnumber = " + DocNumber + " and docyear = " + DocYear + " and partytype='S'";
            DbCommand dbCmd = db.SetCommandText(strsql, CommandType.Text);
            ds = db.FillDataset(dbCmd);
            return ds;
        }


        /// <summary>
        /// Stores a generated notice under a new srnonotice. First comes one tblnoticetable1 row
        /// for each "noticedetails" row, then one tblnoticetable2 row for each "partydetails" row.
        /// Any exception deletes both tables' rows for that srnonotice, puts the message on the
        /// label and rethrows. Returns 0 when dsNotice is null or has fewer than two tables,
        /// otherwise 1.
        /// </summary>
        public int funInsertNoticeDetails_12(string DataBaseName, string SchemaName, int documentno, int year, int MutNo, DataSet dsNotice, ref System.Web.UI.WebControls.Label lblMessage)
        {
            int intReturnValue = 0;
            DataBaseHandler db;
            DbCommand dbCmd;
            string strsql;
            try
            {
                db = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
                // The next srnonotice is the largest existing one plus one. A max of 41 gives 42,
                // and an empty table gives 1.
                strsql = "select coalesce(max(srnonotice),0)+1 from  " + SchemaName + ".tblnoticetable1";

                dbCmd = db.SetCommandText(strsql, CommandType.Text);
                intReturnValue = Convert.ToInt32(db.ExecuteScalar(dbCmd));

                db = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
                strsql = "insert into " + SchemaName + ".tblnoticetable1 (srnonotice,ccode,documentnumber,docyear,mutationno,surveynoror,deal,talathiname) values ";
                strsql = strsql + "(@para_srnonotice,@para_ccode,@para_documentnumber,@para_docyear,@para_mutationno,@para_surveynoror,@para_deal,@para_talathiname)";
                dbCmd = db.SetCommandText(strsql, CommandType.Text);


                // This check runs after the number has been taken but before any insert, so
                // returning 0 here leaves nothing to clean up.
                if (dsNotice == null || dsNotice.Tables.Count < 2)
                    return 0;

                // A missing "noticedetails" table gives a null table, so the loop throws and the
                // catch block's cleanup runs.
                foreach (DataRow dr in dsNotice.Tables["noticedetails"].Rows)
                {
                    // The command is set again for every row, so each row's parameters are added
                    // to a newly set command rather than to the previous one.
                    dbCmd = db.SetCommandText(strsql, CommandType.Text);
                    db.SetInParameter(dbCmd, "@para_srnonotice", DbType.Int32, intReturnValue);
                    db.SetInParameter(dbCmd, "@para_ccode", DbType.String, dr["ccode"].ToString());
                    db.SetInParameter(dbCmd, "@para_documentnumber", DbType.Int32, documentno);
                    db.SetInParameter(dbCmd, "@para_docyear", DbType.Int32, year);
                    db.SetInParameter(dbCmd, "@para_mutationno", DbType.Int32, MutNo);
                    // Reads columns by position: 7 fills surveynoror, 5 fills deal and 8 fills
                    // talathiname. Any change to the column order of the "noticedetails" table
                    // changes what is stored.
                    db.SetInParameter(dbCmd, "@para_surveynoror", DbType.String, dr[7].ToString());
                    db.SetInParameter(dbCmd, "@para_deal", DbType.String, dr[5].ToString());
                    db.SetInParameter(dbCmd, "@para_talathiname", DbType.String, dr[8].ToString());

                    db.ExecuteScalar(dbCmd);
                }
                strsql = "insert into " + SchemaName + ".tblnoticetable2 (srnonotice,mutationno,partyname) values ";
                strsql = strsql + "(@para_srnonotice,@para_mutationno,@para_partyname)";

                foreach (DataRow dr in dsNotice.Tables["partydetails"].Rows)
                {
                    dbCmd = db.SetCommandText(strsql, CommandType.Text);
                    db.SetInParameter(dbCmd, "@para_srnonotice", DbType.Int32, intReturnValue);
                    db.SetInParameter(dbCmd, "@para_mutationno", DbType.Int32, MutNo);
                    // Joins the first three columns of the party row with spaces to form one party
                    // name.
                    db.SetInParameter(dbCmd, "@para_partyname", DbType.String, dr[0].ToString() + " " + dr[1].ToString() + " " + dr[2].ToString());
                    db.ExecuteScalar(dbCmd);
                }

            }
            catch (Exception err)
            {
                db = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
                strsql = "delete from " + SchemaName + ".tblnoticetable1 where srnonotice=" + intReturnValue;

                dbCmd = db.SetCommandText(strsql, CommandType.Text);
                // Deletes only when a serial number was obtained, so a failure in the first scalar
                // call skips both deletes.
                if (intReturnValue > 0)
                    db.ExecuteScalar(dbCmd);

                db = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
                strsql = "delete from " + SchemaName + ".tblnoticetable2 where srnonotice=" + intReturnValue;

                dbCmd = db.SetCommandText(strsql, CommandType.Text);
                if (intReturnValue > 0)
                    db.ExecuteScalar(dbCmd);

                lblMessage.Text = err.Message;
                throw err;
            }
            return 1;
        }

        /// <summary>
        /// Flags the matching tblinputentry row with statusflag 'N' and stamps noticegen with the
        /// database's CURRENT_TIMESTAMP. Returns 1 whether or not any row matched.
        /// </summary>
        public int funUpdateNoticeGen(string DataBaseName, string SchemaName, string loginid, int documentno, int year, int MutNo, string usertype, ref System.Web.UI.WebControls.Label lblMessage)
        {
            DataBaseHandler db = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            string strsql = "update " + SchemaName + ".tblinputentry set statusflag='N',noticegen=CURRENT_TIMESTAMP,usertype=@para_usertype where documentnumber=@para_documentno and docyear=@para_year and mutationno=@para_mutno";

            DbCommand dbCmd = db.SetCommandText(strsql, CommandType.Text);
            db.SetInParameter(dbCmd, "@para_documentno", DbType.Int32, documentno);
            db.SetInParameter(dbCmd, "@para_year", DbType.Int32, year);
            db.SetInParameter(dbCmd, "@para_mutno", DbType.Int32, MutNo);
            db.SetInParameter(dbCmd, "@para_usertype", DbType.String, usertype ?? "");

            db.ExecuteScalar(dbCmd);
            return 1;
        }



        /// <summary>
        /// Returns the new_notice_names rows for one mutation and village, with '--' as PartyType
        /// and the stored pincode and khata_no.
        /// </summary>
        public DataSet FillPartyDetailsFromNewNotice(string DataBaseName, string SchemaName,  string ccode,string mut_no)
        {         
            
            string sql = " SELECT distinct '--' AS PartyType, firstname as FNAME,middlename as MName,surname as LName,address,pincode,CAST('0' AS boolean) as IsPresent,khata_no ";
            sql = sql + " FROM " + SchemaName + ".new_notice_names  ";
            sql = sql + " WHERE  mut_no='" + SqlText(mut_no) + "' and ccode=@para_ccode";
            DataBaseHandler db = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DataSet ds = null;
            System.Data.Common.DbCommand dbcnd = db.SetCommandText(sql, CommandType.Text);
            db.SetInParameter(dbcnd, "@para_ccode", DbType.String, ccode ?? "");

            ds = db.FillDataset(dbcnd);
            return ds;
        }

        /// <summary>
        /// Sets mutcheck on one mutation and returns 1 whether or not a row changed.
        /// FillMutationGridByTahsilCode lists only rows where mutcheck is 'N', so any other flag
        /// takes the mutation off that grid.
        /// </summary>
        public int UpdatePartyDetailsFromNewNotice(string DataBaseName, string SchemaName, string ccode, string mut_no,string statusflag)
        {            
            string sql = " UPDATE ";
            sql = sql + SchemaName + ".mutregister";
            sql = sql + " SET mutcheck=@para_statusflag";
            sql = sql + " WHERE  mut_no='" + SqlText(mut_no) + "' and ccode=@para_ccode";

            DataBaseHandler db = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            System.Data.Common.DbCommand dbcnd = db.SetCommandText(sql, CommandType.Text);
            db.SetInParameter(dbcnd, "@para_statusflag", DbType.String, statusflag ?? "");
            db.SetInParameter(dbcnd, "@para_ccode", DbType.String, ccode ?? "");
            db.ExecuteScalar(dbcnd);            
            return 1;
        }

        /// <summary>
        /// Stores the tal_digi value on one mutation and returns 1 whether or not a row matched.
        /// </summary>
        public int update_mutdigital_sign(string DataBaseName, string SchemaName, string ccode, string mut_no,string tal_digi)
        {
            string sql = " UPDATE ";
            sql = sql + SchemaName + ".mutregister";
            sql = sql + " SET tal_digi=@para_tal_digi";
            sql = sql + " WHERE  mut_no='" + SqlText(mut_no) + "' and ccode=@para_ccode";
            DataBaseHandler db = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            System.Data.Common.DbCommand dbcnd = db.SetCommandText(sql, CommandType.Text);
            db.SetInParameter(dbcnd, "@para_tal_digi", DbType.String, tal_digi ?? "");
            db.SetInParameter(dbcnd, "@para_ccode", DbType.String, ccode ?? "");
            db.ExecuteScalar(dbcnd);
            return 1;
        }

        /// <summary>
        /// Counterpart of update_mutdigital_sign that writes cir_digi instead of tal_digi.
        /// </summary>
        public int update_mutdigital_sign_cir(string DataBaseName, string SchemaName, string ccode, string mut_no, string cir_digi)
        {
            string sql = " UPDATE ";
            sql = sql + SchemaName + ".mutregister";
            sql = sql + " SET cir_digi=@para_cir_digi";
            sql = sql + " WHERE  mut_no='" + SqlText(mut_no) + "' and ccode=@para_ccode";
            DataBaseHandler db = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            System.Data.Common.DbCommand dbcnd = db.SetCommandText(sql, CommandType.Text);
            db.SetInParameter(dbcnd, "@para_cir_digi", DbType.String, cir_digi ?? "");
            db.SetInParameter(dbcnd, "@para_ccode", DbType.String, ccode ?? "");
            db.ExecuteScalar(dbcnd);
            return 1;
        }
    }
}
