/*
 * Records incoming SMS requests and builds notice message text for land-record documents, running
 * SQL text against two databases: a central one reached through the LRSRO connection entry and a
 * per-tahsil one chosen by database name. The insert methods first add a row to
 * rcis_uni.tblsmsglobaltracker to get a request_id, then use it to link a row in the given
 * schema's sms_incoming table. Other methods look up, count or replace registered mobile numbers
 * in rcis_uni.tblmobileno. Text values pass through SqlText before being placed in quotes, and
 * schema names go through SchemaIdentifier before being spliced into table names.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;

namespace TORTERIO.WebLMISLibrary
{
    public class clsSMSHandler
    {
        /// <summary>
        /// Query text shared by all methods; each method overwrites it before use.
        /// </summary>
        String qry;

        /// <summary>
        /// Doubles each single quote so the value can sit inside a SQL string literal, e.g. a'b
        /// becomes a''b; null stays null, and since concatenating null adds nothing, it ends up as
        /// the empty literal ''.
        /// </summary>
        private static String SqlText(String value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Accepts only a letter or underscore followed by letters, digits, underscores or dollar
        /// signs, anchored by \z so a trailing newline is refused too; e.g. tahsil_01 passes, while
        /// 1abc, a.b or null throw ArgumentException.
        /// </summary>
        private static String SchemaIdentifier(String value)
        {
            if (value == null || !Regex.IsMatch(value, @"^[A-Za-z_][A-Za-z0-9_$]*\z"))
                throw new ArgumentException("Invalid schema name.", "SchemaName");
            return value;
        }

        /// <summary>
        /// Runs three inserts in order: the tracker row on the central database, the mobile number
        /// into tblmobileno, then the sms_incoming row on the tahsil database carrying the same
        /// request_id. The last two run only when the returned id is positive; a null scalar string
        /// converts to 0 and skips them.
        /// </summary>
        public void funInsertSMSIncoming(String DataBaseName, String SchemaName, String MobileNo, String DistCode, String TalukaCode, String Message, String Status)
        {
            SchemaName = SchemaIdentifier(SchemaName);
            long request_id = 0;
            qry = "insert into rcis_uni.tblsmsglobaltracker" +
                "  (mobileno,district_code,taluka_code,message,flag) values('" + SqlText(MobileNo) + "','" +
                SqlText(DistCode) + "','" + SqlText(TalukaCode) + "','" + SqlText(Message) + "','" + SqlText(Status) + "') returning request_id";

            DataBaseHandler db = new DataBaseHandler("LRSRO Connection String");

            DbCommand cmdCommand = db.SetCommandText(qry, CommandType.Text);
            // Takes the id returned by this insert, so a concurrent insert cannot change the link.
            request_id = Convert.ToInt64(db.ExecuteScalarString(cmdCommand));
            int NoOfRowEffected = request_id > 0 ? 1 : 0;
            if (NoOfRowEffected > 0)
            {

                qry = "insert into rcis_uni.tblmobileno" +
                "  (district_code,taluka_code,mobile_no) values ('" + SqlText(DistCode) + "','" +
                SqlText(TalukaCode) + "','" + SqlText(MobileNo) + "')";
                // Each step builds a new handler on the central database; no existence check runs
                // before this insert.
                db = new DataBaseHandler("LRSRO Connection String");

                 cmdCommand = db.SetCommandText(qry, CommandType.Text);
                db.ExecuteNonQuery(cmdCommand);
               
                // current_date is taken by the tahsil database server; request_id is a long and is
                // appended unquoted.
                qry = "insert into " + SchemaName + ".sms_incoming" +
                 "  (mobile_no,message,status,date,request_id) values('" + SqlText(MobileNo) + "','" + SqlText(Message) + "','" + SqlText(Status) + "'"
                 +",current_date," + request_id+")";

                db = new DataBaseHandler(DataBaseName,"Tahsil Connection String");

                cmdCommand = db.SetCommandText(qry, CommandType.Text);
                db.ExecuteNonQuery(cmdCommand);

            }
        }


        /// <summary>
        /// Same tracker-then-sms_incoming sequence as funInsertSMSIncoming, but also stores
        /// userType in ctsotalathiflag and does not add to tblmobileno.
        /// </summary>
        public void funInsertSMSForUpdateMutNo(String DataBaseName, String SchemaName, String MobileNo, String DistCode, String TalukaCode, String Message, String Status, String userType)
        {
            SchemaName = SchemaIdentifier(SchemaName);
            long request_id = 0;
            qry = "insert into rcis_uni.tblsmsglobaltracker" +
                "  (mobileno,district_code,taluka_code,message,flag,ctsotalathiflag) values('" + SqlText(MobileNo) + "','" +
                SqlText(DistCode) + "','" + SqlText(TalukaCode) + "','" + SqlText(Message) + "','" + SqlText(Status) + "','" + SqlText(userType) + "') returning request_id";

            DataBaseHandler db = new DataBaseHandler("LRSRO Connection String");

            DbCommand cmdCommand = db.SetCommandText(qry, CommandType.Text);
            request_id = Convert.ToInt64(db.ExecuteScalarString(cmdCommand));
            int NoOfRowEffected = request_id > 0 ? 1 : 0;
            if (NoOfRowEffected > 0)
            {

                qry = "insert into " + SchemaName + ".sms_incoming" +
                 "  (mobile_no,message,status,date,request_id) values('" + SqlText(MobileNo) + "','" + SqlText(Message) + "','" + SqlText(Status) + "'"
                 + ",current_date," + request_id + ")";

                db = new DataBaseHandler(DataBaseName,"Tahsil Connection String");

                cmdCommand = db.SetCommandText(qry, CommandType.Text);
                db.ExecuteNonQuery(cmdCommand);
            }
        }





        /// <summary>
        /// Same SQL as funInsertSMSIncoming without the tblmobileno insert: a tracker row, then the
        /// linked sms_incoming row when the id is positive.
        /// </summary>
        public void funInsertSMSForNoticeGen(String DataBaseName, String SchemaName, String MobileNo, String DistCode, String TalukaCode, String Message, String Status)
        {
            SchemaName = SchemaIdentifier(SchemaName);
            long request_id = 0;
            qry = "insert into rcis_uni.tblsmsglobaltracker" +
                "  (mobileno,district_code,taluka_code,message,flag) values('" + SqlText(MobileNo) + "','" +
                SqlText(DistCode) + "','" + SqlText(TalukaCode) + "','" + SqlText(Message) + "','" + SqlText(Status) + "') returning request_id";

            DataBaseHandler db = new DataBaseHandler("LRSRO Connection String");

            DbCommand cmdCommand = db.SetCommandText(qry, CommandType.Text);
            // A null result converts to 0, which skips the second insert.
            request_id = Convert.ToInt64(db.ExecuteScalarString(cmdCommand));
            int NoOfRowEffected = request_id > 0 ? 1 : 0;
            if (NoOfRowEffected > 0)
            {

                qry = "insert into " + SchemaName + ".sms_incoming" +
                 "  (mobile_no,message,status,date,request_id) values('" + SqlText(MobileNo) + "','" + SqlText(Message) + "','" + SqlText(Status) + "'"
                 + ",current_date," + request_id + ")";

                db = new DataBaseHandler(DataBaseName,"Tahsil Connection String");

                cmdCommand = db.SetCommandText(qry, CommandType.Text);
                db.ExecuteNonQuery(cmdCommand);
            }
        }

        /// <summary>
        /// Returns the highest request_id in the tracker table; unlike the insert methods it does
        /// not tie the id to any particular insert.
        /// </summary>
        public long funGetMaxRequestID()
        {
            qry = "select max(request_id) from rcis_uni.tblsmsglobaltracker";

            DataBaseHandler db = new DataBaseHandler("LRSRO Connection String");
            DbCommand cmdCommand = db.SetCommandText(qry, CommandType.Text);
            long request_id = Convert.ToInt64(db.ExecuteScalar(cmdCommand));
            return request_id;
        }

        /// <summary>
        /// Counts tblmobileno rows matching all three of district, taluka and mobile number; 0
        /// means the number is not registered there.
        /// </summary>
        public int funMobileNoCheck(String DataBaseName, String SchemaName, String MobileNo, String DistCode, String TalukaCode)
        {
            qry = "select count(*) from  rcis_uni.tblmobileno where district_code='" + SqlText(DistCode) + "'" +
                "and taluka_code='" + SqlText(TalukaCode) + "'and mobile_no='" + SqlText(MobileNo) + "'";

            DataBaseHandler db = new DataBaseHandler("LRSRO Connection String");

            DbCommand cmdCommand = db.SetCommandText(qry, CommandType.Text);

            int result = Convert.ToInt32(db.ExecuteScalar(cmdCommand));

            return result;
        }

        /// <summary>
        /// Looks up a mobile number for a district and taluka whose ctsotalathiflag equals chkflag
        /// as a one-character string. Only a single scalar comes back, so with several matches the
        /// value depends on which row the database returns first.
        /// </summary>
        public String fungetthsilmobile(String DataBaseName, String SchemaName, String DistCode,
            String TalukaCode, int documentno, int docyear,char chkflag)
        {
            qry = "select mobile_no from rcis_uni.tblmobileno where district_code='" + SqlText(DistCode) + "'";
            qry = qry + " and taluka_code='" + SqlText(TalukaCode) + "' and ctsotalathiflag='" + SqlText(chkflag.ToString()) + "'";

            DataBaseHandler db = new DataBaseHandler("LRSRO Connection String");

            DbCommand cmdCommand = db.SetCommandText(qry, CommandType.Text);

            string result = db.ExecuteScalarString(cmdCommand);

            return result;

        }

        /// <summary>
        /// Builds notice text from the active (statusflag 'A') input entry for one document number
        /// and year in the given taluka, joined to the village census table by census code.
        /// </summary>
        public String funsendthsilmessage(String DataBaseName, String SchemaName, String DistCode, String TalukaCode, int documentno, int docyear, char chkflag)
        {
            SchemaName = SchemaIdentifier(SchemaName);
            String msgdata = "";

            // Selects five columns: village with entry date and survey number, document number,
            // document year, the first seller's full name with the count of other sellers, and the
            // same for purchasers. count(*)-1 gives the others, e.g. three sellers yield 2. With
            // PostgreSQL's ||, a NULL part such as a missing middle name makes that whole column
            // NULL.
            qry = " SELECT 'गाव:'||v.village_name|| '# दि:'  ||to_char(entrydate ,'DD/MM/YYYY') ||"
             + "' सर्व्हे क्र:'|| surveyno ,'दस्त क्र:'||documentnumber,'दस्त वर्ष:'||docyear,'देणार:'|| "
             + "(  select  firstname||' '||middlename ||' '||surname from "
             + SchemaName + ".tblpartydetails P where   partytype='S' "
             + " and p.documentnumber=i.documentnumber and p.docyear=i.docyear LIMIT 1)||"
              + "' व इतर:'||(select count(*)-1 from " + SchemaName + ".tblpartydetails P  where "
             + " partytype='S'  and p.documentnumber=i.documentnumber and p.docyear=i.docyear)as SellerName,"
             + " ' घेणार:'||(   select firstname||' '||middlename ||' '||surname   from " + SchemaName + ".tblpartydetails  p " +
             "  where  partytype='P' "
             + " and p.documentnumber=i.documentnumber and p.docyear=i.docyear LIMIT 1)|| "
             + " ' व इतर:'|| (select count(*)-1 from " + SchemaName + ".tblpartydetails P  where partytype='P'"
              + " and p.documentnumber=i.documentnumber and p.docyear=i.docyear)as PurchaserName  FROM ";

            qry += SchemaName + ".tblinputentry i, "
                + SchemaName + ".m_village_census v " +
                      "where    v.ccode=i.censuscode and  i.statusflag = 'A' and v.taluka_code='" + SqlText(TalukaCode) + "'  " +
                      " and i.documentnumber=" + documentno + " and i.docyear=" + docyear +
                      "";
            DataBaseHandler db = new DataBaseHandler(DataBaseName,"Tahsil Connection String");
            DbCommand cmdCommand = db.SetCommandText(qry, CommandType.Text);
            DataSet MessageData = db.FillDataset(cmdCommand);
            // msgdata is reset for each row, so with several matching rows only the last row's
            // text is returned; with none, the empty string.
            foreach (System.Data.DataRow rowd in MessageData.Tables[0].Rows)
            {
                msgdata = "नोटीससाठी:";
                // Joins the columns with # between them and none after the last; a NULL column
                // appears as empty text because DBNull converts to an empty string.
                for (int i = 0; i < rowd.ItemArray.Length; i++)
                {
                    if (i == rowd.ItemArray.Length - 1)
                        msgdata = msgdata + rowd[i];
                    else
                        msgdata = msgdata + rowd[i] + "#";
                }
            }
            return msgdata;
        }

        /// <summary>
        /// Replaces a registered number: deletes every tblmobileno row holding oldmobno, in any
        /// district or taluka, then inserts the new number with Status stored as ctsotalathiflag.
        /// The two statements run as separate commands on separate handlers.
        /// </summary>
        public void funUpdate(String DataBaseName, String SchemaName, String MobileNo, String DistCode, String TalukaCode,
          String Status, String oldmobno)
        {
            qry = "delete from rcis_uni.tblmobileno where mobile_no='" + SqlText(oldmobno) + "'";
            DataBaseHandler db = new DataBaseHandler("LRSRO Connection String");
            DbCommand cmdCommand = db.SetCommandText(qry, CommandType.Text);
            int NoOfRowEffected = Convert.ToInt32(db.ExecuteNonQuery(cmdCommand));

            qry = "insert into rcis_uni.tblmobileno" +
                "  (district_code,taluka_code,mobile_no,ctsotalathiflag) values ('" + SqlText(DistCode) + "','" +
                SqlText(TalukaCode) + "','" + SqlText(MobileNo) + "','" + SqlText(Status) + "')";
            db = new DataBaseHandler("LRSRO Connection String");

            cmdCommand = db.SetCommandText(qry, CommandType.Text);
            db.ExecuteNonQuery(cmdCommand);
        }

        /// <summary>
        /// Builds notice text like funsendthsilmessage but takes the village name from basic_info,
        /// stamps the current date, filters by document number and year only rather than taluka,
        /// and keeps at most one row through limit 1.
        /// </summary>
        public String funsendCTSOmessage(String DataBaseName, String SchemaName, String DistCode, String TalukaCode,
            int documentno, int docyear, char chkflag)
        {
            SchemaName = SchemaIdentifier(SchemaName);
            String msgdata = "";
              // Three columns: the first packs village, date, survey number, document number and
              // year with # inside it, then the seller and purchaser names, each followed by the
              // count of other parties of that type.
              qry = "SELECT 'गाव:'||b.division_name || '#  दि:'  ||to_char(CURRENT_DATE ,'DD/MM/YYYY') || " +
                  "'# सर्व्हे क्र:' ||r.surveyno||'# दस्त क्र:'||r.documentnumber||'# दस्त वर्ष:'||r.docyear,"+
                  "'देणार:'"
                            + "||(select  firstname||' '||middlename ||' '||surname from " + SchemaName + ".tblpartydetails S where   partytype='S'"
                            + "  and S.documentnumber=r.documentnumber and r.docyear=S.docyear LIMIT 1) ||"

                         +"' व इतर:'||"

                         + "(select count (*)-1 from "+SchemaName+".tblpartydetails o  where  partytype='S' " +
                         "and o.documentnumber=r.documentnumber and o.docyear=r.docyear) as seller_name, " +
                          "'घेणार:'||(select  firstname||' '||middlename ||' '||surname from " + SchemaName + ".tblpartydetails P where   partytype='P'"
                          + "  and P.documentnumber=r.documentnumber and p.docyear=r.docyear LIMIT 1)||"
                         + "' व इतर:'||"

                + "(select count (*)-1 from " + SchemaName + ".tblpartydetails o  where  partytype='P' " +
                "and o.documentnumber=r.documentnumber and o.docyear=r.docyear)as purchaser_name ";
            // documentno and docyear are ints, so they are written into the SQL as bare numbers.
            qry += "from " + SchemaName + ".tblinputentry r, "
                + SchemaName + ".basic_info b  where  documentnumber=" + documentno + " and docyear = " + docyear + " and r.statusflag='A' " +
                  "and b.census_code =r.censuscode limit 1";

            DataBaseHandler db = new DataBaseHandler(DataBaseName,"Tahsil Connection String");
            DbCommand cmdCommand = db.SetCommandText(qry, CommandType.Text);
            DataSet MessageData = db.FillDataset(cmdCommand);
            // Because of limit 1 at most one row arrives, giving either that row's text or an
            // empty string.
            foreach (System.Data.DataRow rowd in MessageData.Tables[0].Rows)
            {
                msgdata = "नोटीससाठी:";
                for (int i = 0; i < rowd.ItemArray.Length; i++)
                {
                    if (i == rowd.ItemArray.Length - 1)
                        msgdata = msgdata + rowd[i];
                    else
                        msgdata = msgdata + rowd[i] + "#";
                }
            }
            return msgdata;
        }

    }
}
