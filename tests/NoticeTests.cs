using System;
using System.Data;
using System.Data.Common;
using System.Web.UI.WebControls;
using TORTERIO.WebLMISLibrary;
using Xunit;

namespace Tests
{
    /// <summary>Notices and mutation numbers: a taken-in document's notice 9 (clsNoticeGen, clsMutationLr), the register's notice
    /// steps and names (clsMutationLr) and the notice dates (clsNotice9), as the notice pages call them.</summary>
    public class NoticeTests
    {
        private readonly string s = Db.Schema("t_notices");
        private readonly clsNoticeGen gen = new clsNoticeGen();
        private readonly clsMutationLr lr = new clsMutationLr();
        private Label l = new Label();

        // Under Mono the first HTML encoding (a GridView binding rows) would otherwise read the web configuration in place of
        // the tests' App.config, after which no named connection string is found; a plain encoder set up front keeps it.
        static NoticeTests()
        {
            System.Web.Util.HttpEncoder.Current = new System.Web.Util.HttpEncoder();
        }

        /// <summary>A village of taluka 0901 whose last mutation number is given, with its talathi 'tal'+ccode and the talathi's mobile.</summary>
        private void Village(string ccode, int? mutNo, string taluka = "0901")
        {
            Db.Exec("INSERT INTO " + s + ".m_village_census (ccode, village_name, taluka_code, mut_no, pending_mut_no_cnt) VALUES (@p0, 'Gaon' || @p0, @p2, @p1, 0);"
                + "INSERT INTO " + s + ".m_officermast (username, ccode, user_type) VALUES ('tal' || @p0, @p0, '1');"
                + "INSERT INTO " + s + ".fpusers1 (username, mobileno) VALUES ('tal' || @p0, '98' || @p0);"
                + "INSERT INTO " + s + ".m_mutname (mut_type, mut_name) SELECT 1, 'Kharedi' WHERE NOT EXISTS (SELECT 1 FROM " + s + ".m_mutname)",
                ccode, (object)mutNo ?? DBNull.Value, taluka);
        }

        /// <summary>A document taken in by SRO login 'ntc'+doc (as the intake leaves it): its entry, a seller, two purchasers, its survey number 12/1 and property.</summary>
        private void Document(int doc, string ccode, string status, int? mutNo = null)
        {
            Db.Exec("INSERT INTO " + s + ".tblinputentry (loginid, documentnumber, docyear, censuscode, taluka_code, mut_type, mutationno, surveyno, surveynoror,"
                + " lr_surveypin, area, amount, documentinfo, statusflag) SELECT 'ntc' || @p0, @p0, 2024, @p1, taluka_code, 1, @p2, '12', '12/1', '12/1', 0.5, 100000, 'sale of 0.5 H', @p3 FROM " + s + ".m_village_census WHERE ccode = @p1;"
                + "INSERT INTO " + s + ".tblpartydetails (partysrno, documentnumber, docyear, partytype, firstname, middlename, surname, aliasname, address, mobilenumber) VALUES"
                + " (1, @p0, 2024, 'S', 'Ram', 'Hari', 'Patil', 'Ramu', 'Pune', '9001'), (2, @p0, 2024, 'P', 'Sita', 'Ram', 'Joshi', '', 'Nashik', '9002'),"
                + " (3, @p0, 2024, 'P', 'Gita', 'Ram', 'Joshi', '', 'Nashik', ''), (4, @p0, 2024, 'E', 'Id', 'En', 'Tifier', '', '', '9004');"
                + "INSERT INTO " + s + ".tblrordetails (documentnumber, docyear, mutationno, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8)"
                + " VALUES (@p0, 2024, @p2, 12, '12', '1', '', '', '', '', '', '', '');"
                + "INSERT INTO " + s + ".tblpropertydetails (documentnumber, docyear) VALUES (@p0, 2024)",
                doc, ccode, (object)mutNo ?? DBNull.Value, status);
        }

        /// <summary>A register entry (as the mutation entry leaves it) of a village.</summary>
        private void Register(string ccode, int mutNo, string tableName = "Talathi", int mutType = 1)
        {
            Db.Exec("INSERT INTO " + s + ".mutregister (ccode, mut_no, mut_type, mut_name, mut_date, mut_info_date, mut_status_code, mutcheck, table_name)"
                + " VALUES (@p0, @p1, @p2, 'Kharedi', '2024-02-05', '2024-02-01', 1, 'N', @p3)", ccode, mutNo, mutType, tableName);
        }

        /// <summary>The notice page's steps: the village's next number, given to the document, its notice read and stored, the notice marked out.</summary>
        private int GenerateNotice(int doc, string ccode)
        {
            int mutNo = gen.FillMutNumberAsVillageCode(Db.Name, s, ccode);
            DbCommand cmd = new DataBaseHandler(Db.Name, "Tahsil Connection String").SetCommandText("", CommandType.StoredProcedure);
            cmd.Transaction = cmd.Connection.BeginTransaction();
            gen.funUpdateMutationNumber(Db.Name, s, "ntc" + doc, doc, 2024, ccode, mutNo, 1, "ntc" + doc, ref cmd);
            cmd.Transaction.Commit();
            DataSet notice = lr.FillNoticeInfoTemp(Db.Name, s, "ntc" + doc, 2024, doc, mutNo);
            notice.Tables[0].TableName = "noticedetails";
            notice.Tables[1].TableName = "partydetails";
            Assert.Equal(1, gen.funInsertNoticeDetails_12(Db.Name, s, doc, 2024, mutNo, notice, ref l));
            Assert.Equal(1, gen.funUpdateNoticeGen(Db.Name, s, "ntc" + doc, doc, 2024, mutNo, "T", ref l));
            return mutNo;
        }

        private DataTable Rows(string sql, params object[] args)
        {
            return Db.Query(sql.Replace("{s}", s), args);
        }

        [Fact]
        public void NoticeForATakenInDocumentGetsTheVillagesNextNumberAndReadsBack()
        {
            Village("900101", 41);
            Document(5101, "900101", "P");

            int mutNo = GenerateNotice(5101, "900101");

            Assert.Equal(42, mutNo);
            Assert.Equal(new object[] { 42, "N", 42, "T", "900101", 42.11m, 900101m }, Rows("SELECT i.mutationno, i.statusflag, v.mut_no, r.pending_mut_flag, r.ccode, p.aar, p.sqm"
                + " FROM {s}.tblinputentry i JOIN {s}.m_village_census v ON v.ccode = i.censuscode JOIN {s}.tblrordetails r USING (documentnumber, docyear)"
                + " JOIN {s}.tblpropertydetails p USING (documentnumber, docyear) WHERE documentnumber = 5101").Rows[0].ItemArray);
            DataTable notice = gen.FillNoticeInfoTemp(Db.Name, s, "900101", 42).Tables[0];
            Assert.Single(notice.Rows);
            DataRow n = notice.Rows[0];
            Assert.Equal(new object[] { "Gaon900101", 5101, 2024, "12/1", "sale of 0.5 H", "tal900101", "Gita Ram Joshi, Id En Tifier, Ram Hari Patil, Sita Ram Joshi",
                DateTime.Today.ToString("dd'/'MM'/'yyyy") },
                new[] { n["village_name"], n["documentnumber"], n["docyear"], n["surveynoror"], n["deal"], n["talathiname"], n["partynames"], n["noticedate"] });
            Assert.Single(new clsMutationLr().FillNoticeInfoTemp(Db.Name, s, "900101", 42).Tables[0].Rows);
        }

        [Theory]
        [InlineData(7, 8)]
        [InlineData(null, 1)]
        public void NextMutationNumberFollowsTheVillagesLast(int? last, int next)
        {
            string cc = "9002" + next;
            Village(cc, last);
            Assert.Equal(next, gen.FillMutNumberAsVillageCode(Db.Name, s, cc));
        }

        [Fact]
        public void AFailedNoticeStoreTakesBackItsLines()
        {
            Village("900301", 3);
            Document(5301, "900301", "P", 4);
            DataSet notice = lr.FillNoticeInfoTemp(Db.Name, s, "ntc5301", 2024, 5301, 4);
            notice.Tables[0].TableName = "noticedetails";

            Assert.Equal(0, gen.funInsertNoticeDetails_12(Db.Name, s, 5301, 2024, 4, notice, ref l));
            Assert.Throws<NullReferenceException>(() => lr.funInsertNoticeDetails_12(Db.Name, s, 5301, 2024, 4, notice, ref l));
            Assert.Equal(0, gen.funInsertNoticeDetails_12(Db.Name, s, 5301, 2024, 4, null, ref l));
            Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM " + s + ".tblnoticetable1 WHERE documentnumber = 5301"));
        }

        [Fact]
        public void NoticeStoredThroughTheRegisterSideCarriesItsVillage()
        {
            Village("900401", 1);
            Document(5401, "900401", "P", 2);
            DataSet notice = lr.FillNoticeInfoTemp(Db.Name, s, "ntc5401", 2024, 5401, 2);
            notice.Tables[0].TableName = "noticedetails";
            notice.Tables[1].TableName = "partydetails";

            Assert.Equal(1, lr.funInsertNoticeDetails_12(Db.Name, s, 5401, 2024, 2, notice, ref l));
            Assert.Equal(1, lr.funUpdateNoticeGen(Db.Name, s, "ntc5401", 5401, 2024, 2, "T", ref l));
            DataRow n = gen.FillNoticeInfoTemp(Db.Name, s, "900401", 2).Tables[0].Rows[0];
            Assert.Equal(new object[] { "Gaon900401", "Gita Ram Joshi, Id En Tifier, Ram Hari Patil, Sita Ram Joshi" }, new[] { n["village_name"], n["partynames"] });
            Assert.Equal("N", Db.Scalar("SELECT statusflag FROM " + s + ".tblinputentry WHERE documentnumber = 5401"));
        }

        private static DataTable Grid(GridView gv)
        {
            return ((DataView)gv.DataSource).Table;
        }

        [Fact]
        public void TalathiSmsTellsTheNoticeAndTheSignedEntry()
        {
            Village("900501", 5);
            Document(5501, "900501", "P");
            int mutNo = GenerateNotice(5501, "900501");
            string mobile = "";
            string today = DateTime.Today.ToString("dd'/'MM'/'yyyy");
            string parts = "गाव:Gaon900501# दि:" + today + "# फ़ेरफ़ार क्र:6# फ़ेरफ़ार प्रकार:Kharedi# सर्व्हे क्र:12/1#दस्त क्र:5501#दस्त वर्ष:2024#"
                + "देणार:Ram Hari Patil व इतर:0# घेणार:Sita Ram Joshi व इतर:1#";

            Assert.Equal(parts + "दस्ताची किंमत:100000#", gen.funGetMessage(Db.Name, s, "0901", "900501", "5501", "2024", "6", ref mobile, ref l));
            Assert.Equal("98900501", mobile);
            Db.Exec("UPDATE " + s + ".tblinputentry SET statusflag = 'M' WHERE documentnumber = 5501");
            Assert.Equal(parts, gen.funGetMessageDigSing(Db.Name, s, "0901", "900501", "5501", "2024", "6", ref mobile, ref l));
            Assert.Equal(6, mutNo);
        }

        [Fact]
        public void PartiesSmsGoesToPartiesWithAMobileOnly()
        {
            Village("900601", 8);
            Document(5601, "900601", "P");
            GenerateNotice(5601, "900601");
            string mobile = "";
            DataTable sms = gen.funMessageParties(Db.Name, s, "0901", "900601", "5601", "2024", "9", ref mobile, ref l).Tables[0];
            Assert.Equal(new object[] { "9001", "9002" }, new[] { sms.Rows[0][0], sms.Rows[1][0] });
            Assert.Equal(2, sms.Rows.Count);
            Assert.Equal("गाव:Gaon900601# दि:" + DateTime.Today.ToString("dd'/'MM'/'yyyy") + "# फ़ेरफ़ार क्र:9# फ़ेरफ़ार प्रकार:Kharedi", sms.Rows[0][1]);
        }

        [Fact]
        public void SroSmsFindsTheLoginThatTookTheDocumentIn()
        {
            Village("900701", 1);
            Document(5701, "900701", "N", 2);
            Db.Exec("DELETE FROM rcis_uni.tblloginmaster WHERE loginid = 'ntc5701'; INSERT INTO rcis_uni.tblloginmaster (loginid, mobileno, distcode, tehsilcode) VALUES ('ntc5701', '97005701', '09', '0901')");
            DataTable sro = gen.funGetSROMessage(Db.Name, s, "0901", "900701", "5701", "2024", "2").Tables[0];
            Assert.Equal(new object[] { "97005701", "09", "0901" }, sro.Rows[0].ItemArray);
        }

        [Fact]
        public void NoticeGridsListTheTalukasDocumentsByStatus()
        {
            Village("900801", 1, "0908");
            Document(5801, "900801", "M", 2);
            Document(5802, "900801", "P", 3);
            Document(5803, "900801", "P", 4);
            GridView m = new GridView(), p = new GridView();
            gen.FillMutationGridByTahsilCode(Db.Name, s, "0908", m);
            gen.FillMutationGridBySearch(Db.Name, s, "0908", " and i.documentnumber = 5803", p);

            Assert.Equal(new object[] { "900801", "Gaon900801", 2, "5801 - 2024", "12", "12/1", 0.5m, 1, "M" }, Grid(m).Rows[0].ItemArray);
            Assert.Single(Grid(m).Rows);
            Assert.Equal(new object[] { "900801", "Gaon900801", 4, "5803-2024", "12", "12/1", 0.5m, 1, "P", 12 }, Grid(p).Rows[0].ItemArray);
            Assert.Single(Grid(p).Rows);
        }

        [Fact]
        public void NoticeNamesAreTheDocumentsBuyersAndSellers()
        {
            Village("900901", 1);
            Document(5901, "900901", "P");
            Assert.Equal(new object[] { "Gita Ram Joshi", "Nashik", "Sita Ram Joshi", "Nashik" }, Names(gen.fungetnamebuyernotice(Db.Name, s, 5901, 2024, ref l)));
            Assert.Equal(new object[] { "Gita Ram Joshi", "Nashik", "Sita Ram Joshi", "Nashik" }, Names(lr.fungetnamebuyernotice(Db.Name, s, 5901, 2024, ref l)));
            Assert.Equal(new object[] { "Ram Hari Patil", "Pune" }, Names(gen.fungetnamesellernotice(Db.Name, s, 5901, 2024, ref l)));
            Assert.Equal(new object[] { "Ram Hari Patil", "Pune" }, Names(lr.fungetnamesellernotice(Db.Name, s, 5901, 2024, ref l)));
            Assert.Equal(new object[] { "Ram Hari Patil Ramu", "Pune", 100000m }, Names(gen.fungetnamesellernotice1(Db.Name, s, 5901, 2024, ref l)));
        }

        private static object[] Names(DataSet ds)
        {
            DataView v = new DataView(ds.Tables[0], "", "lname", DataViewRowState.CurrentRows);
            var all = new System.Collections.Generic.List<object>();
            foreach (DataRowView r in v) all.AddRange(r.Row.ItemArray);
            return all.ToArray();
        }

        [Fact]
        public void SignatureLandsOnTheDocumentsEntry()
        {
            Village("901001", 1);
            Document(6001, "901001", "N", 2);
            Assert.Equal(1, gen.funUpdateSgnature(Db.Name, s, "ntc6001", 6001, 2024, 2, "T", "signed-data", ref l));
            Assert.Equal("signed-data", Db.Scalar("SELECT digsignature FROM " + s + ".tblinputentry WHERE documentnumber = 6001"));
        }

        [Fact]
        public void TalathiAndOfficerNamesReadBack()
        {
            Village("901101", 1);
            Db.Exec("DELETE FROM rcis_uni.fpusers1 WHERE servarthid = 'ntcS1101'; INSERT INTO rcis_uni.fpusers1 (servarthid, marathiname, taluka_code, district_code) VALUES ('ntcS1101', 'Talathi Ek', 'N1101', 'N11')");
            Assert.Equal("tal901101", gen.getTalathiName(Db.Name, s, "901101"));
            Assert.Equal("Gaon901101", gen.funReturnstring(Db.Name, "select village_name || '  ' from " + s + ".m_village_census where ccode = '901101'"));
            Assert.Equal("Talathi Ek", gen.funreturntalathiname("ntcS1101"));
            Assert.Equal("Talathi Ek", gen.Mutationcellid("N1101", "N11"));
        }

        [Fact]
        public void RegistrationSideLearnsTheNoticeIsOut()
        {
            Db.Exec("DELETE FROM rcis_uni.transaction_id WHERE documentnumber = 6201; INSERT INTO rcis_uni.transaction_id (documentnumber, docyear, sro_code) VALUES (6201, 2024, 'ntc6201')");
            Assert.Equal(1, gen.funUpdateNoticestranscation(6201, 2024, 12, "ntc6201", "2024-03-05"));
            Assert.Equal(new object[] { true, 12, new DateTime(2024, 3, 5) },
                Db.Query("SELECT notice_gen, mutation_number, mutationdate FROM rcis_uni.transaction_id WHERE documentnumber = 6201").Rows[0].ItemArray);
        }

        [Fact]
        public void LinkageLogTakesARowEitherWay()
        {
            Db.Exec("DELETE FROM rcis_uni.logtable WHERE doc_no IN (6301, 6302)");
            gen.funInserSingleRecordLinkageDB("rcis_uni.logtable", "doc_no,operation", "6301,'ntc'");
            gen.funInserSingleRecordLinkageDB("27", "0901", "906301", "10:15", 6302, 4, 2024, "ntcsro", "ntccell");
            Assert.Equal("ntc", Db.Scalar("SELECT operation FROM rcis_uni.logtable WHERE doc_no = 6301"));
            Assert.Equal(new object[] { "27", "901", "906301", "10:15", "6", 6302, 2024, 4, "ntcsro", "ntccell", "Push" },
                Db.Query("SELECT dist_code, taluka_code, ccode, response_time, category, doc_no, docyear, mutation_number, sroid, mutationcell_id, operation"
                    + " FROM rcis_uni.logtable WHERE doc_no = 6302").Rows[0].ItemArray);
        }

        [Fact]
        public void KhatawiseNoticeListsEachKhatasOutgoingAndIncomingHolders()
        {
            Village("901401", 1);
            Register("901401", 9);
            Db.Exec("INSERT INTO " + s + ".mut_kharedi_seller_khata (ccode, mut_no, khata_no, fname, mname, lname) VALUES ('901401', 9, '15', 'Ram', 'Hari', 'Patil');"
                + "INSERT INTO " + s + ".mut_kharedi_buyer_khata (ccode, mut_no, khata_no, fname, mname, lname) VALUES ('901401', 9, '15', 'Sita', 'Ram', 'Joshi'), ('901401', 9, '7', 'Gita', 'Ram', 'Joshi')");
            foreach (DataSet ds in new[] { gen.FillNoticeInfoTemp_Kharedi(Db.Name, s, "901401", 9), lr.FillNoticeInfoTemp_Kharedi(Db.Name, s, "901401", 9) })
            {
                DataTable k = ds.Tables[0];
                Assert.Equal(3, k.Rows.Count);
                Assert.Equal(new object[] { "901401", 9, "Kharedi", "05/02/2024", "15", "S", "Ram", "Hari", "Patil" }, k.Rows[0].ItemArray);
                Assert.Equal(new object[] { "15", "P", "Sita", "7", "P", "Gita" }, new[] { k.Rows[1]["khata_no"], k.Rows[1]["partytype"], k.Rows[1]["fname"],
                    k.Rows[2]["khata_no"], k.Rows[2]["partytype"], k.Rows[2]["fname"] });
            }
        }
    }
}
