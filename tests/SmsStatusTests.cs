/*
 * Drives clsSMSHandler and ClassStatusQuery against a live database through the Db helper. Each
 * test first seeds or clears rows with raw SQL in the t_sms, t_status and shared rcis_uni tables,
 * then calls the class under test with Db.Name and a schema value. It then checks the returned
 * strings, DataSets and web controls, or reads the tables back. Seeding deletes rows by their own
 * key first, such as the document number or mobile number, so a rerun starts from the same state.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using TORTERIO.WebLMISLibrary;
using Xunit;

namespace Tests
{
    /// <summary>clsSMSHandler: records incoming messages and builds the answer texts; sends nothing.</summary>
    public class SmsHandlerTests
    {
        /// <summary>
        /// Raw SQL in this class names t_sms directly, so the asserts only hold if handler calls
        /// made with this value reach those same tables.
        /// </summary>
        private readonly string schema = Db.Schema("t_sms");
        private readonly clsSMSHandler sms = new clsSMSHandler();

        /// <summary>A document taken in (status 'A') in a village of taluka 9101, with two sellers and one buyer.</summary>
        private void TakeIn(int docno)
        {
            // Deleting by document number first keeps reruns from piling up duplicate rows. The
            // census code is built as 'S' || docno, so 901 gives 'S901' and each document gets its
            // own village.
            Db.Exec("DELETE FROM t_sms.tblinputentry WHERE documentnumber=@p0; DELETE FROM t_sms.tblpartydetails WHERE documentnumber=@p0;"
                + " DELETE FROM t_sms.m_village_census WHERE ccode='S' || @p0; DELETE FROM t_sms.basic_info WHERE census_code='S' || @p0", docno);
            // Two sellers ('S') and one buyer ('P') are seeded, so the answer texts show the first
            // seller with "व इतर:1" and the buyer with "व इतर:0". Those counts are the parties
            // left over after the first one named.
            Db.Exec("INSERT INTO t_sms.m_village_census (ccode, village_name, district_code, taluka_code) VALUES ('S' || @p0, 'Vadgaon', '91', '9101');"
                + " INSERT INTO t_sms.basic_info (census_code, division_name) VALUES ('S' || @p0, 'Peth');"
                + " INSERT INTO t_sms.tblinputentry (documentnumber, docyear, censuscode, surveyno, statusflag, entrydate) VALUES (@p0, 2020, 'S' || @p0, '12/3', 'A', '2020-05-04');"
                + " INSERT INTO t_sms.tblpartydetails (documentnumber, docyear, partytype, firstname, middlename, surname) VALUES"
                + " (@p0, 2020, 'S', 'Ram', 'K', 'Patil'), (@p0, 2020, 'S', 'Shyam', 'K', 'Patil'), (@p0, 2020, 'P', 'Sita', 'M', 'More')", docno);
        }

        /// <summary>
        /// Removes the number from the tracker, registration and incoming tables, so the row counts
        /// and funMobileNoCheck results below start from nothing.
        /// </summary>
        private static void Forget(string mobile)
        {
            Db.Exec("DELETE FROM rcis_uni.tblsmsglobaltracker WHERE mobileno=@p0; DELETE FROM rcis_uni.tblmobileno WHERE mobile_no=@p0;"
                + " DELETE FROM t_sms.sms_incoming WHERE mobile_no=@p0", mobile);
        }

        [Fact]
        public void AnIncomingSmsIsRecordedAndAnsweredWithTheStatusOfADocumentTakenIn()
        {
            TakeIn(901);
            Forget("9800000901");
            // Records a status request from district 91, taluka 9101, with type "R".
            sms.funInsertSMSIncoming(Db.Name, schema, "9800000901", "91", "9101", "STATUS 901 2020", "R");

            // Joining on request_id means a single row proves that the incoming row and the
            // tracker row were written with the same id. The today column checks the date stamp
            // without depending on the clock.
            DataTable rows = Db.Query("SELECT i.message, i.status, i.date = current_date AS today, t.district_code, t.flag FROM t_sms.sms_incoming i"
                + " JOIN rcis_uni.tblsmsglobaltracker t USING (request_id) WHERE i.mobile_no='9800000901'");
            Assert.Single(rows.Rows);
            // The joined values are message, incoming status, today, district code and tracker
            // flag, in that order.
            Assert.Equal("STATUS 901 2020|R|True|91|R", string.Join("|", rows.Rows[0].ItemArray));
            // A status request registers the number (check returns 1), while the notice and
            // mutation inserts further down leave it at 0.
            Assert.Equal(1, sms.funMobileNoCheck(Db.Name, schema, "9800000901", "91", "9101"));

            // The date comes from entrydate '2020-05-04' and is formatted day first as 04/05/2020.
            // The parties appear as the first seller and first buyer with full names, each
            // followed by the count of the rest.
            string answer = sms.funsendthsilmessage(Db.Name, schema, "91", "9101", 901, 2020, 'T');
            Assert.Equal("नोटीससाठी:गाव:Vadgaon# दि:04/05/2020 सर्व्हे क्र:12/3#दस्त क्र:901#दस्त वर्ष:2020#देणार:Ram K Patil व इतर:1# घेणार:Sita M More व इतर:0", answer);
        }

        /// <summary>
        /// Only the first case matches both status 'A' and year 2020. Status 'N' or the wrong year
        /// (2019 against an entry stored for 2020) gives an empty answer.
        /// </summary>
        [Theory]
        [InlineData(902, 2020, 'A', "Vadgaon")]
        [InlineData(903, 2020, 'N', "")]
        [InlineData(904, 2019, 'A', "")]
        public void TheStatusAnswerNamesOnlyADocumentTakenInUnderThatNumberAndYear(int docno, int year, char status, string village)
        {
            TakeIn(docno);
            // Overwrites the 'A' status that TakeIn seeded, so each case tests its own status.
            Db.Exec("UPDATE t_sms.tblinputentry SET statusflag=@p1 WHERE documentnumber=@p0", docno, status.ToString());
            string answer = sms.funsendthsilmessage(Db.Name, schema, "91", "9101", docno, year, 'T');
            // Cuts the village name out after the fixed prefix. An empty answer is compared as ""
            // so Substring is never called on it.
            Assert.Equal(village, answer == "" ? "" : answer.Substring("नोटीससाठी:गाव:".Length, "Vadgaon".Length));
            // Same document 902 but taluka 9102 returns "", so the village's taluka must match the
            // one asked for.
            Assert.Equal("", sms.funsendthsilmessage(Db.Name, schema, "91", "9102", 902, 2020, 'T'));
        }

        [Fact]
        public void TheCitySurveyAnswerTakesTheVillageFromBasicInfoAndToday()
        {
            TakeIn(905);
            // The city survey variant is called with flag 'C' instead of 'T'.
            string answer = sms.funsendCTSOmessage(Db.Name, schema, "91", "9101", 905, 2020, 'C');
            // Unlike the tahsil text, the village here is basic_info's division_name 'Peth', and
            // the date is today rather than the entry date. The spacing around '#' also differs
            // and must match exactly.
            Assert.Equal("नोटीससाठी:गाव:Peth#  दि:" + DateTime.Today.ToString("dd/MM/yyyy") + "# सर्व्हे क्र:12/3# दस्त क्र:905# दस्त वर्ष:2020#देणार:Ram K Patil व इतर:1#घेणार:Sita M More व इतर:0", answer);
        }

        /// <summary>
        /// Mutation messages carry a user type ("T"). Notice messages have none, so the tracker
        /// column is expected to be null.
        /// </summary>
        [Theory]
        [InlineData("mutno", "9800000906", "T")]
        [InlineData("notice", "9800000907", null)]
        public void NoticeAndMutationMessagesAreRecordedWithoutRegisteringTheNumber(string kind, string mobile, string userType)
        {
            Forget(mobile);
            if (kind == "mutno")
                sms.funInsertSMSForUpdateMutNo(Db.Name, schema, mobile, "91", "9101", "MUT 12", "S", userType);
            else
                sms.funInsertSMSForNoticeGen(Db.Name, schema, mobile, "91", "9101", "NOTICE 12", "S");

            DataTable rows = Db.Query("SELECT t.ctsotalathiflag FROM t_sms.sms_incoming i JOIN rcis_uni.tblsmsglobaltracker t USING (request_id) WHERE i.mobile_no=@p0", mobile);
            Assert.Single(rows.Rows);
            // A null userType is compared with DBNull.Value, the way the data row reports a SQL
            // null.
            Assert.Equal((object)userType ?? DBNull.Value, rows.Rows[0][0]);
            // Neither insert registers the number, unlike funInsertSMSIncoming.
            Assert.Equal(0, sms.funMobileNoCheck(Db.Name, schema, mobile, "91", "9101"));
        }

        [Fact]
        public void ARegisteredNumberIsFoundByItsFlagAndReplaced()
        {
            Forget("9800000908");
            Forget("9800000909");
            // Registers 9800000908 for taluka 9108 under flag "T", passing 9800000000 as the
            // number being replaced.
            sms.funUpdate(Db.Name, schema, "9800000908", "91", "9108", "T", "9800000000");
            Assert.Equal("9800000908", sms.fungetthsilmobile(Db.Name, schema, "91", "9108", 1, 2020, 'T'));
            // The same taluka asked with flag 'C' gives "", so stored numbers are kept apart by
            // flag.
            Assert.Equal("", sms.fungetthsilmobile(Db.Name, schema, "91", "9108", 1, 2020, 'C'));

            // Replaces 908 with 909. The lookup then returns the new number, and 908 no longer
            // counts as registered.
            sms.funUpdate(Db.Name, schema, "9800000909", "91", "9108", "T", "9800000908");
            Assert.Equal("9800000909", sms.fungetthsilmobile(Db.Name, schema, "91", "9108", 1, 2020, 'T'));
            Assert.Equal(0, sms.funMobileNoCheck(Db.Name, schema, "9800000908", "91", "9108"));
        }

        [Fact]
        public void AnSchemaNameThatIsNoPlainIdentifierIsRefusedBeforeAnythingIsRecorded()
        {
            Forget("9800000910");
            // "t_sms.x" contains a dot, so it is not a plain identifier and the call throws
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => sms.funInsertSMSIncoming(Db.Name, "t_sms.x", "9800000910", "91", "9101", "STATUS", "R"));
            // count(*) comes back as a 64-bit value, hence 0L. A zero count shows no tracker row
            // was written before the throw.
            Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM rcis_uni.tblsmsglobaltracker WHERE mobileno='9800000910'"));
        }
    }

    /// <summary>ClassStatusQuery: the entry lists, counts, mobile numbers and notice status of a tahsil schema.</summary>
    public class StatusQueryTests
    {
        private readonly string schema = Db.Schema("t_status");
        private readonly ClassStatusQuery query = new ClassStatusQuery();

        /// <summary>Two entries of village Q1 (rural, and urban via basic_info): 701 is new, uploaded and noticed; 702 is neither.</summary>
        private static void TwoEntries()
        {
            // These tables are cleared whole, not by key, so the counts below are exact. Entry 701
            // has statusflag 'N', flag 'N' and uploadflag 'C'. Entry 702 has 'S', 'Y' and 'U'.
            Db.Exec("DELETE FROM t_status.tblinputentry; DELETE FROM t_status.m_village_census; DELETE FROM t_status.basic_info;"
                + " INSERT INTO t_status.m_village_census (ccode, village_name) VALUES ('Q1', 'Shirur');"
                + " INSERT INTO t_status.basic_info (census_code, division_name) VALUES ('Q1', 'Ward 4');"
                + " INSERT INTO t_status.tblinputentry (loginid, documentnumber, docyear, entrydate, censuscode, surveyno, property_single_multiple, statusflag, flag, uploadflag)"
                + " VALUES ('tal1', 701, 2021, '2021-02-01', 'Q1', '45', 'S', 'N', 'N', 'C'), ('tal1', 702, 2021, '2021-01-01', 'Q1', '46', 'M', 'S', 'Y', 'U')");
        }

        /// <summary>
        /// The "Property" variants take the village from basic_info's division_name, and the other
        /// variants take it from m_village_census. The local and client variants return one of the
        /// two entries.
        /// </summary>
        [Theory]
        [InlineData("GetInformation", "Shirur", 2)]
        [InlineData("GetInformationProperty", "Ward 4", 2)]
        [InlineData("GetInformationlocal", "Shirur", 1)]
        [InlineData("GetInformationPropertylocal", "Ward 4", 1)]
        [InlineData("GetInformationclient", "Shirur", 1)]
        [InlineData("GetInformationPropertyclient", "Ward 4", 1)]
        public void EntryListsShowTheEntriesATestPutIn(string method, string village, int count)
        {
            TwoEntries();
            // Each list method takes (database name, schema) and returns a DataSet, so all six can
            // be called by name through reflection.
            DataTable dt = ((DataSet)typeof(ClassStatusQuery).GetMethod(method).Invoke(query, new object[] { Db.Name, schema })).Tables[0];
            Assert.Equal(count, dt.Rows.Count);
            Assert.Equal(village, dt.Rows[0]["village_name"]);
            // Row 0 is entry 701 in every variant. Its surveyno column joins survey number and
            // property_single_multiple with " - ".
            Assert.Equal("45 - S", dt.Rows[0]["surveyno"]);
        }

        [Fact]
        public void StatusCountsCountWhatATestPutIn()
        {
            TwoEntries();
            // getcount takes a table name and a bare condition, and an empty condition counts all
            // rows.
            Assert.Equal(2, query.getcount(Db.Name, schema, "tblinputentry", ""));
            Assert.Equal(1, query.getcount(Db.Name, schema, "tblinputentry", "statusflag='N'"));
            // fungetTotalEntery returns a string, and its condition is passed with the "where"
            // keyword included, unlike getcount's.
            Assert.Equal("1", query.fungetTotalEntery(Db.Name, schema, "tal1", "where uploadflag='C'"));
            Assert.Equal("2", query.fungetTotalEntery(Db.Name, schema, "tal1", ""));
        }

        [Fact]
        public void SchemaNamesAreReadFromTheTalukaAndCitySurveyMasters()
        {
            // Only rows of district 71 in the shared rcis_uni masters are touched, so other data
            // there survives.
            Db.Exec("DELETE FROM rcis_uni.m_taluka_census WHERE district_code='71'; DELETE FROM rcis_uni.basic_info WHERE dist_cd='71';"
                + " INSERT INTO rcis_uni.m_taluka_census (district_code, taluka_code, taluka_name, sch_name, sch_name1) VALUES ('71', '7101', 'Haveli', 'tal_7101', 'tal_7101b');"
                + " INSERT INTO rcis_uni.basic_info (dist_cd, ctso_cd, ctso_name, sch_name) VALUES ('71', '7102', 'City 2', 'cts_7102')");
            // Getschema reads the taluka master and GetschemaforPC reads basic_info by ctso_cd.
            // Code 7102 exists only in basic_info, so Getschema finds nothing for it.
            Assert.Equal("tal_7101", query.Getschema(Db.Name, "71", "7101").Tables[0].Rows[0]["sch_name"]);
            Assert.Equal("cts_7102", query.GetschemaforPC(Db.Name, "71", "7102").Tables[0].Rows[0]["sch_name"]);
            Assert.Empty(query.Getschema(Db.Name, "71", "7102").Tables[0].Rows);
        }

        [Theory]
        [InlineData("GetPendingMutation", "T", "711-2021", "7/A/2")]
        [InlineData("GetCompletedMutation", "F", "712-2021", "8")]
        public void MutationListsFollowThePendingFlag(string method, string flag, string doc, string pins)
        {
            // Both entries share noticegen 2021-03-01, so the pending flag alone decides which
            // list each one lands in.
            Db.Exec("DELETE FROM t_status.tblinputentry; DELETE FROM t_status.m_village_census; DELETE FROM t_status.tblrordetails;"
                + " INSERT INTO t_status.m_village_census (ccode, village_name) VALUES ('Q2', 'Ranjangaon');"
                + " INSERT INTO t_status.tblinputentry (documentnumber, docyear, censuscode, noticegen) VALUES (711, 2021, 'Q2', '2021-03-01'), (712, 2021, 'Q2', '2021-03-01');");
            Label lbl = new Label();
            // Writes ROR rows for mutation numbers 31 and 32, with pin text "7/A/2" and "8".
            new clsLREntry().funInsertRORDetails(Db.Name, schema, "tal1", 711, 2021, 31, "7/A/2", ref lbl, "S");
            new clsLREntry().funInsertRORDetails(Db.Name, schema, "tal1", 712, 2021, 32, "8", ref lbl, "S");
            // Mutation 31 becomes pending ('T') and 32 completed ('F'). ccode is set to Q2 so the
            // rows link to the seeded village.
            Db.Exec("UPDATE t_status.tblrordetails SET ccode = 'Q2', pending_mut_flag = CASE mutationno WHEN 31 THEN 'T' ELSE 'F' END");
            DataTable dt = ((DataSet)typeof(ClassStatusQuery).GetMethod(method).Invoke(query, new object[] { Db.Name, schema })).Tables[0];
            Assert.Single(dt.Rows);
            // docidyear reads like "711-2021". dom is 2021-03-16, which is 15 days after the
            // noticegen of 2021-03-01.
            Assert.Equal(doc + "|" + pins + "|" + new DateTime(2021, 3, 16), dt.Rows[0]["docidyear"] + "|" + dt.Rows[0]["pins"] + "|" + dt.Rows[0]["dom"]);
        }

        [Fact]
        public void AMobileNumberIsInsertedReadAndUpdatedPerTalukaAndFlag()
        {
            Db.Exec("DELETE FROM rcis_uni.tblmobileno WHERE district_code='72'");
            Label lbl = new Label();
            // The mobile methods take no database name or schema. Rows are keyed by district,
            // taluka and a char flag.
            query.funInsertMobno("72", "7201", "9700000001", 'T', ref lbl);
            Assert.Equal("Record Inserted Successfully", lbl.Text);
            Assert.Equal("9700000001", query.fungetMobno("72", "7201", 'T'));
            // Flag 'C' was never inserted for this taluka, so the read gives "".
            Assert.Equal("", query.fungetMobno("72", "7201", 'C'));

            query.funUpdateMobno("72", "7201", "9700000002", 'T', ref lbl);
            Assert.Equal("Record Updated Successfully", lbl.Text);
            Assert.Equal("9700000002", query.fungetMobno("72", "7201", 'T'));
            // No 'C' row exists, so the update matches nothing and the label reports "Record Not
            // Updated".
            query.funUpdateMobno("72", "7201", "9700000003", 'C', ref lbl);
            Assert.Equal("Record Not Updated", lbl.Text);
        }

        [Theory]
        [InlineData("R", "Shirur")]
        [InlineData("U", "Ward 4")]
        public void NoticeGridsListEntriesByNoticeStatus(string ruralUrban, string village)
        {
            TwoEntries();
            GridView gv = new GridView();
            // In the talathi grid, cell 0 shows "docno-year" and cell 5 the village, whose source
            // follows ruralUrban: census name for "R", division name for "U".
            query.GetTalathiNoticeInfo(Db.Name, schema, gv, ruralUrban, "tal1");
            Assert.Single(gv.Rows);
            Assert.Equal("701-2021", gv.Rows[0].Cells[0].Text);
            Assert.Equal(village, gv.Rows[0].Cells[5].Text);

            // The general notice grid shows the other entry, 702. Asking as login tal2, which owns
            // no entries, leaves it empty.
            query.GetNoticeInfo(Db.Name, schema, gv, ruralUrban, "tal1");
            Assert.Single(gv.Rows);
            Assert.Equal("702-2021", gv.Rows[0].Cells[0].Text);
            query.GetNoticeInfo(Db.Name, schema, gv, ruralUrban, "tal2");
            Assert.Empty(gv.Rows);
        }

        [Fact]
        public void UploadingANoticeMarksTheEntryAndTheDownloadTimeIsKeptOnce()
        {
            TwoEntries();
            Label lbl = new Label();
            // "Strue" is statusflag concatenated with the text of the boolean, so 701 is now 'S'
            // with an upload time set.
            query.funTalathiUploadScanNotice(Db.Name, schema, lbl, "2021", "701");
            Assert.Equal(" फ़ाइल उपलोड झाली!", lbl.Text);
            Assert.Equal("Strue", Db.Scalar("SELECT statusflag || (noticeuploadtime IS NOT NULL) FROM t_status.tblinputentry WHERE documentnumber=701"));

            // The general upload moves 702 to statusflag 'P' and stamps its upload time.
            query.funUploadScanNotice(Db.Name, schema, lbl, "tal1", "2021", "702");
            Assert.Equal("Ptrue", Db.Scalar("SELECT statusflag || (noticeuploadtime IS NOT NULL) FROM t_status.tblinputentry WHERE documentnumber=702"));

            query.fundownloadNoticetime(Db.Name, schema, lbl, "tal1", "2021", "702");
            object first = Db.Scalar("SELECT noticedownloadtime FROM t_status.tblinputentry WHERE documentnumber=702");
            Assert.NotEqual(DBNull.Value, first);
            // A second download call leaves the stored time equal to the first, so only the first
            // download is kept.
            query.fundownloadNoticetime(Db.Name, schema, lbl, "tal1", "2021", "702");
            Assert.Equal(first, Db.Scalar("SELECT noticedownloadtime FROM t_status.tblinputentry WHERE documentnumber=702"));
        }

        [Fact]
        public void TalukaListsJoinTheSroTalukas()
        {
            // Only 7301 is in t_status.m_sro, while the taluka master holds 7301 and 7302.
            Db.Exec("DELETE FROM t_status.m_sro; DELETE FROM t_status.m_taluka_census;"
                + " INSERT INTO t_status.m_sro VALUES ('7301'); INSERT INTO t_status.m_taluka_census (taluka_code, taluka_name, sch_name) VALUES ('7301', 'Daund', 'tal_7301'), ('7302', 'Indapur', 'tal_7302');"
                + " DELETE FROM rcis_uni.m_sro WHERE taluka_code='7303'; DELETE FROM rcis_uni.basic_info WHERE ctso_cd='7303';"
                + " INSERT INTO rcis_uni.m_sro VALUES ('7303'); INSERT INTO rcis_uni.basic_info (dist_cd, ctso_cd, ctso_name, sch_name) VALUES ('73', '7303', 'City 3', 'cts_7303')");
            DropDownList ddl = new DropDownList();
            query.Gettalukaname(Db.Name, schema, ddl);
            // Indapur (7302) is not in m_sro, so it is left out. Besides Daund, the list holds the
            // item at index 0, and each value is "code#schema".
            Assert.Equal(2, ddl.Items.Count);
            Assert.Equal("7301#tal_7301", ddl.Items[1].Value);
            Assert.Equal("Daund", ddl.Items[1].Text);

            ddl = new DropDownList();
            // The urban list pairs rcis_uni.m_sro with basic_info, giving values such as
            // "7303#cts_7303".
            query.geturbantalukaname(Db.Name, schema, ddl);
            Assert.NotNull(ddl.Items.FindByValue("7303#cts_7303"));
        }
    }
}
