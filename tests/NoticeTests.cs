/*
 * Runs the notice and mutation-number code of clsNoticeGen, clsMutationLr, clsNotice9 and
 * clsLREntry against real tables in a test schema, and asserts on what it writes and returns. The
 * helpers build each case in a fixed order: Village first, because Document reads its taluka code
 * from the village row; then Document or Register; then GenerateNotice or the single library call
 * under test. Every query goes through the schema name in field s. The same Label is passed by ref
 * to every library call. Each test uses its own census code and document number so that rows from
 * different tests in the schema cannot match one another's queries. Tables in rcis_uni are outside
 * the test schema, so the tests that use them delete their own key before inserting it.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Web.UI.WebControls;
using TORTERIO.WebLMISLibrary;
using Xunit;

namespace Tests
{
    /// <summary>Notices and mutation numbers: a taken-in document's notice 9 (clsNoticeGen, clsMutationLr), the register's notice
    /// steps and names (clsMutationLr) and the notice dates (clsNotice9), as the notice pages call them.</summary>
    public class NoticeTests
    {
        /// <summary>
        /// Schema name that every SQL string here is built on; tables are always written as s +
        /// ".table", or as {s} for the Rows helper.
        /// </summary>
        private readonly string s = Db.Schema("t_notices");
        /// <summary>
        /// xUnit makes a new class instance for each test, so gen and lr start fresh in every test.
        /// </summary>
        private readonly clsNoticeGen gen = new clsNoticeGen();
        private readonly clsMutationLr lr = new clsMutationLr();
        /// <summary>
        /// Passed by ref to library methods that take a Label; no test reads it back.
        /// </summary>
        private Label l = new Label();
        /// <summary>A village of a taluka (0901 unless given) whose last mutation number is given, with its talathi 'tal'+ccode and the talathi's mobile.</summary>
        private void Village(string ccode, int? mutNo, string taluka = "0901")
        {
            // One batch of four inserts, with parameters in order ccode, mutNo, taluka; a null
            // mutNo becomes DBNull, so mut_no is SQL NULL. For ccode 900101 it stores village
            // Gaon900101, talathi tal900101 with user_type '1' and mobile 98900101. The m_mutname
            // row (1, 'Kharedi') is inserted only while that table is empty, so calling Village
            // twice in one test does not duplicate it.
            Db.Exec("INSERT INTO " + s + ".m_village_census (ccode, village_name, taluka_code, mut_no, pending_mut_no_cnt) VALUES (@p0, 'Gaon' || @p0, @p2, @p1, 0);"
                + "INSERT INTO " + s + ".m_officermast (username, ccode, user_type) VALUES ('tal' || @p0, @p0, '1');"
                + "INSERT INTO " + s + ".fpusers1 (username, mobileno) VALUES ('tal' || @p0, '98' || @p0);"
                + "INSERT INTO " + s + ".m_mutname (mut_type, mut_name) SELECT 1, 'Kharedi' WHERE NOT EXISTS (SELECT 1 FROM " + s + ".m_mutname)",
                ccode, (object)mutNo ?? DBNull.Value, taluka);
        }

        /// <summary>A document taken in by SRO login 'ntc'+doc (as the intake leaves it): its entry, a seller, two purchasers, its survey number 12/1 and property.</summary>
        private void Document(int doc, string ccode, string status, int? mutNo = null)
        {
            // The entry row is built with INSERT ... SELECT from m_village_census, so it gets no
            // row unless Village ran first for this ccode. The party rows are: 1 seller 'S'
            // (mobile 9001), purchasers 2 and 3 'P' (party 3 has an empty mobile), and party 4 of
            // type 'E'. The property row is inserted empty; the notice steps fill it in.
            Db.Exec("INSERT INTO " + s + ".tblinputentry (loginid, documentnumber, docyear, censuscode, taluka_code, mut_type, mutationno, surveyno, surveynoror,"
                + " lr_surveypin, area, amount, documentinfo, statusflag) SELECT 'ntc' || @p0, @p0, 2024, @p1, taluka_code, 1, @p2, '12', '12/1', '12/1', 0.5, 100000, 'sale of 0.5 H', @p3 FROM " + s + ".m_village_census WHERE ccode = @p1;"
                + "INSERT INTO " + s + ".tblpartydetails (partysrno, documentnumber, docyear, partytype, firstname, middlename, surname, aliasname, address, mobilenumber) VALUES"
                + " (1, @p0, 2024, 'S', 'Ram', 'Hari', 'Patil', 'Ramu', 'Pune', '9001'), (2, @p0, 2024, 'P', 'Sita', 'Ram', 'Joshi', '', 'Nashik', '9002'),"
                + " (3, @p0, 2024, 'P', 'Gita', 'Ram', 'Joshi', '', 'Nashik', ''), (4, @p0, 2024, 'E', 'Id', 'En', 'Tifier', '', '', '9004');"
                + "INSERT INTO " + s + ".tblpropertydetails (documentnumber, docyear) VALUES (@p0, 2024)",
                doc, ccode, (object)mutNo ?? DBNull.Value, status);
            // Writes the ROR detail row with mutation number mutNo, or 0 when none is given. It
            // runs under the same 'ntc'+doc login that owns the entry.
            new clsLREntry().funInsertRORDetails(Db.Name, s, "ntc" + doc, doc, 2024, mutNo ?? 0, "12/1", ref l, "S");
        }

        /// <summary>A register entry (as the mutation entry leaves it) of a village.</summary>
        private void Register(string ccode, int mutNo, string tableName = "Talathi", int mutType = 1)
        {
            // Every register entry gets mut_date 2024-02-05 and mut_info_date 2024-02-01. Tests
            // later read these back as "05/02/2024" and "01/02/2024", or as "2024-02-05".
            Db.Exec("INSERT INTO " + s + ".mutregister (ccode, mut_no, mut_type, mut_name, mut_date, mut_info_date, mut_status_code, table_name)"
                + " VALUES (@p0, @p1, @p2, 'Kharedi', '2024-02-05', '2024-02-01', 1, @p3)", ccode, mutNo, mutType, tableName);
        }

        /// <summary>The notice page's steps: the village's next number, given to the document, its notice read and stored, the notice marked out.</summary>
        private int GenerateNotice(int doc, string ccode)
        {
            // Reads the village's last mut_no and returns the next one; for a village made with 41
            // this is 42.
            int mutNo = gen.FillMutNumberAsVillageCode(Db.Name, s, ccode);
            // Gets a command on the tahsil connection so that funUpdateMutationNumber can write
            // through a caller-owned transaction.
            DbCommand cmd = new DataBaseHandler(Db.Name, "Tahsil Connection String").SetCommandText("", CommandType.StoredProcedure);
            cmd.Transaction = cmd.Connection.BeginTransaction();
            gen.funUpdateMutationNumber(Db.Name, s, "ntc" + doc, doc, 2024, ccode, mutNo, 1, "ntc" + doc, ref cmd);
            // Commits the mutation number before the later calls read it through their own
            // connection name. If the commit were left out, FillNoticeInfoTemp would run without
            // the number in place.
            cmd.Transaction.Commit();
            DataSet notice = lr.FillNoticeInfoTemp(Db.Name, s, "ntc" + doc, 2024, doc, mutNo);
            // The store method reads the two tables of the data set under these names.
            // AFailedNoticeStoreTakesBackItsLines shows the result when only the first table is
            // renamed.
            notice.Tables[0].TableName = "noticedetails";
            notice.Tables[1].TableName = "partydetails";
            // Both steps report success with 1. A 0 here, or in the check after it, fails the
            // helper before the caller asserts anything.
            Assert.Equal(1, gen.funInsertNoticeDetails_12(Db.Name, s, doc, 2024, mutNo, notice, ref l));
            Assert.Equal(1, gen.funUpdateNoticeGen(Db.Name, s, "ntc" + doc, doc, 2024, mutNo, "T", ref l));
            return mutNo;
        }

        /// <summary>
        /// Lets a query write {s} for the schema; the text is not escaped in any other way.
        /// </summary>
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
            // After the steps, the entry has mutation number 42 and its statusflag has moved from
            // P to N. The village's mut_no has also advanced to 42, and the ROR row carries
            // pending flag 'T'. The property row, inserted empty, now holds the asserted values.
            Assert.Equal(new object[] { 42, "N", 42, "T", "900101", 42.11m, 900101m }, Rows("SELECT i.mutationno, i.statusflag, v.mut_no, r.pending_mut_flag, r.ccode, p.aar, p.sqm"
                + " FROM {s}.tblinputentry i JOIN {s}.m_village_census v ON v.ccode = i.censuscode JOIN {s}.tblrordetails r USING (documentnumber, docyear)"
                + " JOIN {s}.tblpropertydetails p USING (documentnumber, docyear) WHERE documentnumber = 5101").Rows[0].ItemArray);
            // The village-and-number read returns exactly one notice row for mutation 42.
            DataTable notice = gen.FillNoticeInfoTemp(Db.Name, s, "900101", 42).Tables[0];
            Assert.Single(notice.Rows);
            DataRow n = notice.Rows[0];
            // partynames joins all four parties, including the 'E' party, in first-name order. The
            // format string quotes its slashes, so "dd'/'MM'/'yyyy" gives slashes whatever date
            // separator the current culture uses.
            Assert.Equal(new object[] { "Gaon900101", 5101, 2024, "12/1", "sale of 0.5 H", "tal900101", "Gita Ram Joshi, Id En Tifier, Ram Hari Patil, Sita Ram Joshi",
                DateTime.Today.ToString("dd'/'MM'/'yyyy") },
                new[] { n["village_name"], n["documentnumber"], n["docyear"], n["surveynoror"], n["deal"], n["talathiname"], n["partynames"], n["noticedate"] });
            // The register-side read of the same village and number also finds one row.
            Assert.Single(lr.FillNoticeInfoTemp(Db.Name, s, "900101", 42).Tables[0].Rows);
        }

        [Theory]
        [InlineData(7, 8)]
        [InlineData(null, 1)]
        public void NextMutationNumberFollowsTheVillagesLast(int? last, int next)
        {
            // Builds a separate five-digit village for each case: 90028 for next 8, and 90021 for
            // next 1.
            string cc = "9002" + next;
            Village(cc, last);
            // A last number of 7 gives 8, and a NULL last number gives 1.
            Assert.Equal(next, gen.FillMutNumberAsVillageCode(Db.Name, s, cc));
        }

        [Fact]
        public void AFailedNoticeStoreTakesBackItsLines()
        {
            Village("900301", 3);
            // Unlike the other Document calls, this one presets mutation number 4, so no
            // GenerateNotice call is needed before reading the notice.
            Document(5301, "900301", "P", 4);
            DataSet notice = lr.FillNoticeInfoTemp(Db.Name, s, "ntc5301", 2024, 5301, 4);
            notice.Tables[0].TableName = "noticedetails";

            // The party table keeps its default name here, and the clsNoticeGen store reports
            // failure with 0.
            Assert.Equal(0, gen.funInsertNoticeDetails_12(Db.Name, s, 5301, 2024, 4, notice, ref l));
            // The clsMutationLr store throws NullReferenceException on that same data set instead
            // of returning 0.
            Assert.Throws<NullReferenceException>(() => lr.funInsertNoticeDetails_12(Db.Name, s, 5301, 2024, 4, notice, ref l));
            // A null data set is also reported with 0, not an exception.
            Assert.Equal(0, gen.funInsertNoticeDetails_12(Db.Name, s, 5301, 2024, 4, null, ref l));
            // count(*) comes back as a long, hence 0L. No notice line for the document remains
            // after any of the three calls.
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

            // The register-side pair of calls stores and marks the notice; the clsNoticeGen read
            // below then finds it by village and number.
            Assert.Equal(1, lr.funInsertNoticeDetails_12(Db.Name, s, 5401, 2024, 2, notice, ref l));
            Assert.Equal(1, lr.funUpdateNoticeGen(Db.Name, s, "ntc5401", 5401, 2024, 2, "T", ref l));
            DataRow n = gen.FillNoticeInfoTemp(Db.Name, s, "900401", 2).Tables[0].Rows[0];
            Assert.Equal(new object[] { "Gaon900401", "Gita Ram Joshi, Id En Tifier, Ram Hari Patil, Sita Ram Joshi" }, new[] { n["village_name"], n["partynames"] });
            // The register-side update alone moves statusflag from P to N.
            Assert.Equal("N", Db.Scalar("SELECT statusflag FROM " + s + ".tblinputentry WHERE documentnumber = 5401"));
        }

        private static DataTable Grid(GridView gv)
        {
            // Assumes the fill methods bind a DataView; a grid bound to anything else makes the
            // cast throw.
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
            // The message is a chain of Marathi label:value fields, each ending in '#'. It names
            // the first seller with a count of 0 others (one seller) and Sita with 1 other (two
            // purchasers); the 'E' party is counted in neither.
            string parts = "गाव:Gaon900501# दि:" + today + "# फ़ेरफ़ार क्र:6# फ़ेरफ़ार प्रकार:Kharedi# सर्व्हे क्र:12/1#दस्त क्र:5501#दस्त वर्ष:2024#"
                + "देणार:Ram Hari Patil व इतर:0# घेणार:Sita Ram Joshi व इतर:1#";

            // While the entry is still at status N, the message ends with the price field. mobile
            // comes back as the talathi's number, '98' + ccode.
            Assert.Equal(parts + "दस्ताची किंमत:100000#", gen.funGetMessage(Db.Name, s, "0901", "900501", "5501", "2024", "6", ref mobile, ref l));
            Assert.Equal("98900501", mobile);
            // Moves the entry to status M, as the signing step expects.
            Db.Exec("UPDATE " + s + ".tblinputentry SET statusflag = 'M' WHERE documentnumber = 5501");
            // The signed-entry message is the same text without the price field.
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
            // Ram (9001) and Sita (9002) are listed. Gita has an empty mobile and is left out, and
            // so is the 'E' party although its mobile is 9004.
            Assert.Equal(new object[] { "9001", "9002" }, new[] { sms.Rows[0][0], sms.Rows[1][0] });
            Assert.Equal(2, sms.Rows.Count);
            // The parties' text stops after the mutation type; survey, document and party fields
            // are left out.
            Assert.Equal("गाव:Gaon900601# दि:" + DateTime.Today.ToString("dd'/'MM'/'yyyy") + "# फ़ेरफ़ार क्र:9# फ़ेरफ़ार प्रकार:Kharedi", sms.Rows[0][1]);
        }

        [Fact]
        public void SroSmsFindsTheLoginThatTookTheDocumentIn()
        {
            Village("900701", 1);
            Document(5701, "900701", "N", 2);
            // rcis_uni.tblloginmaster is shared across runs, so the row is deleted before it is
            // inserted, so a rerun does not leave two rows for the login.
            Db.Exec("DELETE FROM rcis_uni.tblloginmaster WHERE loginid = 'ntc5701'; INSERT INTO rcis_uni.tblloginmaster (loginid, mobileno, distcode, tehsilcode) VALUES ('ntc5701', '97005701', '09', '0901')");
            DataTable sro = gen.funGetSROMessage(Db.Name, s, "0901", "900701", "5701", "2024", "2").Tables[0];
            // The row found is the login that took in the document ('ntc5701'), giving its mobile,
            // district code and tehsil code.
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
            // Only document 5801, at status M, is listed; the two P documents in the same taluka
            // are not.
            gen.FillMutationGridByTahsilCode(Db.Name, s, "0908", m);
            // The condition is raw SQL appended to the search query, so it must begin with " and "
            // and use the alias i for the entry table.
            gen.FillMutationGridBySearch(Db.Name, s, "0908", " and i.documentnumber = 5803", p);

            // Here the document column reads "5801 - 2024", with spaces.
            Assert.Equal(new object[] { "900801", "Gaon900801", 2, "5801 - 2024", "12", "12/1", 0.5m, 1, "M" }, Grid(m).Rows[0].ItemArray);
            Assert.Single(Grid(m).Rows);
            // The search grid writes "5803-2024" without spaces and adds a tenth column (12 here),
            // unlike the tahsil grid.
            Assert.Equal(new object[] { "900801", "Gaon900801", 4, "5803-2024", "12", "12/1", 0.5m, 1, "P", 12 }, Grid(p).Rows[0].ItemArray);
            Assert.Single(Grid(p).Rows);
        }

        [Fact]
        public void CitySurveySchemaSearchesItsDivisions()
        {
            // A second schema, whose places come from basic_info divisions instead of
            // m_village_census.
            string cs = Db.Schema("mhpcpun_mul");
            Db.Exec("INSERT INTO " + cs + ".basic_info (census_code, division_name) VALUES ('908101', 'Peth 1');"
                + "INSERT INTO " + cs + ".tblinputentry (documentnumber, docyear, censuscode, taluka_code, mutationno, surveyno, surveynoror, area, mut_type, statusflag)"
                + " VALUES (8101, 2024, '908101', '0981', 3, '55', '55/2', 0.25, 1, 'P')");
            GridView gv = new GridView();
            gen.FillMutationGridBySearch(Db.Name, cs, "0981", " and i.documentnumber = 8101", gv);
            // The name column is the division name 'Peth 1', and the tenth column is "-" rather
            // than a number.
            Assert.Equal(new object[] { "908101", "Peth 1", 3, "8101-2024", "55", "55/2", 0.25m, 1, "P", "-" }, Grid(gv).Rows.Cast<DataRow>().Single().ItemArray);
        }

        [Fact]
        public void NoticeNamesAreTheDocumentsBuyersAndSellers()
        {
            Village("900901", 1);
            Document(5901, "900901", "P");
            // Buyers are the two 'P' parties as name and address pairs; the seller and the 'E'
            // party are not included. Both classes give the same result.
            Assert.Equal(new object[] { "Gita Ram Joshi", "Nashik", "Sita Ram Joshi", "Nashik" }, Names(gen.fungetnamebuyernotice(Db.Name, s, 5901, 2024, ref l)));
            Assert.Equal(new object[] { "Gita Ram Joshi", "Nashik", "Sita Ram Joshi", "Nashik" }, Names(lr.fungetnamebuyernotice(Db.Name, s, 5901, 2024, ref l)));
            Assert.Equal(new object[] { "Ram Hari Patil", "Pune" }, Names(gen.fungetnamesellernotice(Db.Name, s, 5901, 2024, ref l)));
            Assert.Equal(new object[] { "Ram Hari Patil", "Pune" }, Names(lr.fungetnamesellernotice(Db.Name, s, 5901, 2024, ref l)));
            // The 1-suffixed seller read appends the alias to the name ("Ramu") and adds the
            // document amount 100000 as a decimal.
            Assert.Equal(new object[] { "Ram Hari Patil Ramu", "Pune", 100000m }, Names(gen.fungetnamesellernotice1(Db.Name, s, 5901, 2024, ref l)));
        }

        private static object[] Names(DataSet ds)
        {
            // Sorts on the lname column, so the asserted order does not depend on query order. A
            // table without that column makes the DataView throw.
            DataView v = new DataView(ds.Tables[0], "", "lname", DataViewRowState.CurrentRows);
            var all = new System.Collections.Generic.List<object>();
            // Flattens every row's values into one array, one row after another.
            foreach (DataRowView r in v) all.AddRange(r.Row.ItemArray);
            return all.ToArray();
        }

        [Fact]
        public void SignatureLandsOnTheDocumentsEntry()
        {
            Village("901001", 1);
            Document(6001, "901001", "N", 2);
            // Returns 1 for the one entry row it updates; the signature text is stored as given in
            // digsignature.
            Assert.Equal(1, gen.funUpdateSgnature(Db.Name, s, "ntc6001", 6001, 2024, 2, "T", "signed-data", ref l));
            Assert.Equal("signed-data", Db.Scalar("SELECT digsignature FROM " + s + ".tblinputentry WHERE documentnumber = 6001"));
        }

        [Fact]
        public void TalathiAndOfficerNamesReadBack()
        {
            Village("901101", 1);
            Db.Exec("DELETE FROM rcis_uni.fpusers1 WHERE servarthid = 'ntcS1101'; INSERT INTO rcis_uni.fpusers1 (servarthid, marathiname, taluka_code, district_code) VALUES ('ntcS1101', 'Talathi Ek', 'N1101', 'N11')");
            Assert.Equal("tal901101", gen.getTalathiName(Db.Name, s, "901101"));
            // The query appends two spaces to the name, yet "Gaon901101" comes back, so
            // funReturnstring trims the first value it reads.
            Assert.Equal("Gaon901101", gen.funReturnstring(Db.Name, "select village_name || '  ' from " + s + ".m_village_census where ccode = '901101'"));
            // These two lookups take no connection or schema. They read rcis_uni.fpusers1: one by
            // servarth id, and one by the taluka and district codes.
            Assert.Equal("Talathi Ek", gen.funreturntalathiname("ntcS1101"));
            Assert.Equal("Talathi Ek", gen.Mutationcellid("N1101", "N11"));
        }

        [Fact]
        public void RegistrationSideLearnsTheNoticeIsOut()
        {
            Db.Exec("DELETE FROM rcis_uni.transaction_id WHERE documentnumber = 6201; INSERT INTO rcis_uni.transaction_id (documentnumber, docyear, sro_code) VALUES (6201, 2024, 'ntc6201')");
            // The date is passed as text "2024-03-05" and is stored as a date. notice_gen becomes
            // true and mutation_number 12 on the matching transaction row.
            Assert.Equal(1, gen.funUpdateNoticestranscation(6201, 2024, 12, "ntc6201", "2024-03-05"));
            Assert.Equal(new object[] { true, 12, new DateTime(2024, 3, 5) },
                Db.Query("SELECT notice_gen, mutation_number, mutationdate FROM rcis_uni.transaction_id WHERE documentnumber = 6201").Rows[0].ItemArray);
        }

        [Fact]
        public void LinkageLogTakesARowEitherWay()
        {
            Db.Exec("DELETE FROM rcis_uni.logtable WHERE doc_no IN (6301, 6302)");
            // This overload takes the table, a column list and a values list as raw SQL text, so
            // string values carry their own quotes.
            gen.funInserSingleRecordLinkageDB("rcis_uni.logtable", "doc_no,operation", "6301,'ntc'");
            // The arguments are in the order district, taluka, ccode, time, document number,
            // mutation number, year, SRO id and cell id.
            gen.funInserSingleRecordLinkageDB("27", "0901", "906301", "10:15", 6302, 4, 2024, "ntcsro", "ntccell");
            Assert.Equal("ntc", Db.Scalar("SELECT operation FROM rcis_uni.logtable WHERE doc_no = 6301"));
            // This overload also writes category "6" and operation "Push". The call's 6302, 4,
            // 2024 land in doc_no, mutation_number and docyear.
            Assert.Equal(new object[] { "27", "0901", "906301", "10:15", "6", 6302, 2024, 4, "ntcsro", "ntccell", "Push" },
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
            // Runs the same assertions on both classes' khata-wise reads, which must agree.
            foreach (DataSet ds in new[] { gen.FillNoticeInfoTemp_Kharedi(Db.Name, s, "901401", 9), lr.FillNoticeInfoTemp_Kharedi(Db.Name, s, "901401", 9) })
            {
                DataTable k = ds.Tables[0];
                Assert.Equal(3, k.Rows.Count);
                // The seller row comes first, with partytype 'S', the register's mut_name, and
                // mut_date formatted as "05/02/2024".
                Assert.Equal(new object[] { "901401", 9, "Kharedi", "05/02/2024", "15", "S", "Ram", "Hari", "Patil" }, k.Rows[0].ItemArray);
                // The two buyer rows follow as 'P', khata 15 then khata 7.
                Assert.Equal(new object[] { "15", "P", "Sita", "7", "P", "Gita" }, new[] { k.Rows[1]["khata_no"], k.Rows[1]["partytype"], k.Rows[1]["fname"],
                    k.Rows[2]["khata_no"], k.Rows[2]["partytype"], k.Rows[2]["fname"] });
            }
        }

        [Fact]
        public void PendingRegisterGridListsUncheckedEntriesAboveThePendingCount()
        {
            Village("902001", 9);
            // Entries at or below this pending count are not listed: entry 3 drops out.
            Db.Exec("UPDATE " + s + ".m_village_census SET pending_mut_no_cnt = 3 WHERE ccode = '902001'");
            Register("902001", 3);
            Register("902001", 5);
            Register("902001", 6);
            // Entry 7 has mut_type 100 and is left out, while entry 8 with type 9 stays.
            Register("902001", 7, "Talathi", 100);
            Register("902001", 8, "Talathi", 9);
            // A checked entry (mutcheck 'Y') is left out as well.
            Db.Exec("UPDATE " + s + ".mutregister SET mutcheck = 'Y' WHERE ccode = '902001' AND mut_no = 6");
            GridView gv = new GridView();
            lr.FillMutationGridByTahsilCode(Db.Name, s, "902001", ref gv);
            // The village code goes in the tahsil-code argument. docnoyear is mut_no, " - ", then
            // mut_date as dd/MM/yyyy.
            Assert.Equal(new[] { "5 - 05/02/2024", "8 - 05/02/2024" }, new[] { Grid(gv).Rows[0]["docnoyear"], Grid(gv).Rows[1]["docnoyear"] });
            Assert.Equal(2, Grid(gv).Rows.Count);
        }

        [Fact]
        public void DownloadGridListsIssuedNoticesOfCertifiedEntries()
        {
            Village("902101", 3);
            Village("902102", 2);
            Register("902101", 2);
            Register("902101", 3);
            Register("902102", 2);
            // Only entry 2 of each village gets a notice issue date and status 0; entry 3 keeps
            // neither.
            Db.Exec("UPDATE " + s + ".mutregister SET notice_issue_date = '2024-02-10', mut_status_code = 0 WHERE ccode IN ('902101', '902102') AND mut_no = 2");
            GridView gv = new GridView();
            lr.FillMutationGridByTahsilCodedownloadseven(Db.Name, s, "tal902101", ref gv);
            // Searching by login tal902101 returns only that talathi's village and its entry 2.
            // The date here is in yyyy-MM-dd form, not dd/MM/yyyy.
            Assert.Equal(new object[] { "902101", "Gaon902101", "2 - 2024-02-05", "Kharedi" }, Grid(gv).Rows.Cast<DataRow>().Single().ItemArray);
        }

        [Theory]
        [InlineData("Talathi", "खरेदी", "Anil Kumar Deshmukh,Sita Ram Joshi,Vasant Rao More")]
        [InlineData("Talathi", "वारस", "Anil Kumar Deshmukh,Lata Rao More,Sita Ram Joshi")]
        [InlineData("SRO", "खरेदी", "Sita Ram Joshi")]
        [InlineData("Talathi", "हक्कसोड", "Anil Kumar Deshmukh,Lata Rao More,Sita Ram Joshi")]
        public void PartiesOfASurveyNumberFollowTheRegisterAndMutationKind(string tableName, string mutType, string names)
        {
            // Gives each case its own village: खरेदी gives 902211, वारस 902221, SRO 902231, and
            // हक्कसोड 902241.
            string cc = "9022" + (tableName == "SRO" ? 3 : mutType == "वारस" ? 2 : mutType == "खरेदी" ? 1 : 4) + "1";
            Village(cc, 1);
            Register(cc, 4, tableName);
            // The marked form7_khata row ('Y') never appears in any case. The buyer written as
            // 'Vasant#Rao#More' with '-' parts comes back split as Vasant, Rao, More.
            Db.Exec("INSERT INTO " + s + ".form7_khata (ccode, pin, khata_no, fname, mname, lname, marked) VALUES (@p0, '12', '15', 'Sita', 'Ram', 'Joshi', 'N'),"
                + " (@p0, '12', '15', 'Ram', 'Hari', 'Patil', 'N'), (@p0, '12', '16', 'Old', 'Gone', 'Name', 'Y');"
                + "INSERT INTO " + s + ".mut_kharedi_seller_khata (ccode, mut_no, khata_no, fname, mname, lname) VALUES (@p0, 4, '15', 'Ram', 'Hari', 'Patil');"
                + "INSERT INTO " + s + ".mut_kharedi_buyer_khata (ccode, mut_no, pin, khata_no, fname, mname, lname) VALUES (@p0, 4, '12', '15', 'Anil', 'Kumar', 'Deshmukh'),"
                + " (@p0, 4, '12', '17', 'Vasant#Rao#More', '-', '-');"
                + "INSERT INTO " + s + ".mut_kharedi_buyer (ccode, mut_no, pin, khata_no, fname, mname, lname) VALUES (@p0, 4, '12', '15', 'Anil', 'Kumar', 'Deshmukh'),"
                + " (@p0, 4, '12', '15', 'Lata', 'Rao', 'More')", cc);
            string condition = "ccode='" + cc + "' and pin='12'";
            // An SRO register entry is queried by village only; Talathi entries are queried by
            // village and pin 12.
            DataTable t = lr.FillPartyDetailsOnSelectedPIN(Db.Name, s, "", tableName == "SRO" ? "ccode='" + cc + "'" : condition, new GridView(), "4", mutType).Tables[0];
            // Rows are sorted by FNAME, and "Ram Hari Patil," is removed from the text. Ram sorts
            // before Sita, so he is never last and the comma form always matches. For खरेदी, Anil,
            // Ram, Sita, Vasant becomes the expected three names.
            Assert.Equal(names, string.Join(",", t.Select("", "FNAME").Select(r => r["FNAME"] + " " + r["MName"] + " " + r["LName"])).Replace("Ram Hari Patil,", ""));
            // In the Talathi cases Ram Hari Patil is one more row than the names listed, so 4 rows
            // for three names. The SRO case returns Sita alone.
            Assert.Equal(tableName == "SRO" ? 1 : names.Split(',').Length + 1, t.Rows.Count);
        }

        [Fact]
        public void HoldersOfASurveyNumberReadBackEveryWay()
        {
            Village("902301", 1);
            // Pin 12/1 has one current holder (Sita, topan name Situ) and one marked row; pin 13
            // belongs to another holder. Mutation 2 has one 'O' party and one buyer row listing
            // its pins.
            Db.Exec("INSERT INTO " + s + ".form7_khata (ccode, pin, pin1, khata_no, fname, mname, lname, topan_name, marked) VALUES"
                + " ('902301', '12', '1', '15', 'Sita', 'Ram', 'Joshi', 'Situ', 'N'), ('902301', '12', '1', '16', 'Old', 'Gone', 'Name', '', 'Y'), ('902301', '13', '', '15', 'Other', 'Pin', 'Name', '', 'N');"
                + "INSERT INTO " + s + ".mut_others (ccode, mut_no, partytype, firstname, middlename, surname, address, khata_no) VALUES ('902301', 2, 'O', 'Kiran', 'V', 'Rao', 'Satara', '15');"
                + "INSERT INTO " + s + ".mut_kharedi_buyer (ccode, mut_no, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8) VALUES ('902301', 2, '12', '1', '', '', '', '', '', '', '')");
            // The type "P" read on ccode and pin 12 returns two rows.
            Assert.Equal(2, lr.FillPartyDetailsOnSelectedPIN(Db.Name, s, "P", "ccode='902301' and pin='12'", new GridView()).Tables[0].Rows.Count);
            Assert.Equal(2, lr.FillPartyDetailsOnSelectedPIN(Db.Name, s, "12/1", "902301").Tables[0].Rows.Count);
            // The PIN1 read returns Sita alone, with the topan name appended to fullname.
            Assert.Equal("Sita Ram Joshi Situ", lr.FillPartyDetailsOnSelectedPIN1(Db.Name, s, "12/1", "902301").Tables[0].Rows.Cast<DataRow>().Single()["fullname"]);
            // Each row gives party type, 0, the names, the address, "--", false and the khata
            // number.
            Assert.Equal(new object[] { "O", 0, "Kiran", "V", "Rao", "Satara", "--", false, "15" },
                lr.FillPartyDetailsOnSelectedPINMut_others(Db.Name, s, "902301", "", new GridView(), "2").Tables[0].Rows[0].ItemArray);
            GridView gv = new GridView();
            lr.FillSurveyNoByCensesCode(Db.Name, s, "902301", "2", gv);
            // The pins of mutation 2's buyer come back as pin, then pin1 to pin8 ("12", "1", then
            // seven blanks).
            Assert.Equal(new object[] { "12", "1", "", "", "", "", "", "", "" }, Grid(gv).Rows[0].ItemArray);
        }

        [Fact]
        public void NamesOfAnUnregisteredMutationAreStoredAndReadBack()
        {
            Village("902401", 1);
            DataTable parties = new DataTable();
            // Column names of the table the non-registered insert reads from; the MNAME and LNAME
            // casing differs from the later funInsertparty table.
            foreach (string c in "FNAME,MNAME,LNAME,Address,PinCode,khata_no".Split(',')) parties.Columns.Add(c);
            // The apostrophe in "Jo'shi" must be stored and read back unchanged.
            parties.Rows.Add("Sita", "Ram", "Jo'shi", "Nashik", "422001", "15");
            lr.funInsertpartynonreg(Db.Name, s, 6, "902401", parties, ref l);

            // Both classes read the stored names and address for mutation 6.
            Assert.Equal(new object[] { "Sita", "Ram", "Jo'shi", "Nashik" }, lr.FillPartyDetails(Db.Name, s, "6", "902401").Tables[0].Rows[0].ItemArray);
            Assert.Equal(new object[] { "Sita", "Ram", "Jo'shi", "Nashik" }, gen.FillPartyDetails(Db.Name, s, "6", "902401").Tables[0].Rows[0].ItemArray);
            // The new-notice read returns "--", the names, address, pincode, false and the khata
            // number.
            Assert.Equal(new object[] { "--", "Sita", "Ram", "Jo'shi", "Nashik", "422001", false, "15" },
                lr.FillPartyDetailsFromNewNotice(Db.Name, s, "902401", "6").Tables[0].Rows[0].ItemArray);
            // The insert also logs one em_log row for the village's talathi (tal902401) against
            // the schema-qualified table new_notice_names.
            Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM " + s + ".em_log WHERE login_id = 'tal902401' AND table_name = @p0", s + ".new_notice_names"));
        }

        [Fact]
        public void NamesAddedToADocumentsNoticeSkipItsOwnParties()
        {
            Village("902501", 1);
            Document(6501, "902501", "N", 2);
            DataTable parties = new DataTable();
            foreach (string c in "FNAME,MName,LName,Address,PinCode".Split(',')) parties.Columns.Add(c);
            // PinCode holds the survey text "12/1", which is stored in the pins column.
            parties.Rows.Add("Sita", "Ram", "Joshi", "Nashik", "12/1");
            parties.Rows.Add("Kiran", "V", "Rao", "Satara", "12/1");
            // Sita Ram Joshi already exists as one of the document's parties, so the check returns
            // 1.
            Assert.Equal(1, lr.funCheckMutDeatil(Db.Name, s, "tblpartydetails", "6501", "2024", "Sita", "Ram", "Joshi"));
            // The document has parties 1 to 4, and the next serial number is given as 5.
            Assert.Equal(5, lr.selectmaxusrno(Db.Name, s, 6501, 2024));

            lr.funInsertparty(Db.Name, s, "ntc6501", 6501, 2024, parties, ref l);
            // Calling the insert twice adds nothing more: Sita is skipped as an existing party,
            // and the second Kiran is skipped too.
            lr.funInsertparty(Db.Name, s, "ntc6501", 6501, 2024, parties, ref l);

            // Only Kiran is added, with type 'T' and serial number 6.
            Assert.Equal(new object[] { 6, "Kiran", "V", "Rao", "Satara", "12/1", "T" }, Db.Query("SELECT partysrno, firstname, middlename, surname, address, pins, partytype FROM "
                + s + ".tblpartydetails WHERE documentnumber = 6501 AND docyear = 2024 AND partytype = 'T'").Rows.Cast<DataRow>().Single().ItemArray);
        }

        [Theory]
        [InlineData("902601", "notice", false, null)]
        [InlineData("902602", "objection", true, 2)]
        [InlineData("902603", "no objection", false, 1)]
        [InlineData("902604", "objection decided", true, 3)]
        [InlineData("902605", "circle", false, null)]
        public void NoticeStepsMarkTheRegisterEntry(string cc, string step, bool objection, int? code)
        {
            Village(cc, 1);
            Register(cc, 3);
            // The bool overload with "notice" issues the notice. The string overload issues it
            // with circle id "C1". The other two methods record an objection or its decision.
            int rows = step == "notice" ? lr.funNoticeGenration(Db.Name, s, cc, 3, "2024-02-10", "issued", objection)
                : step == "circle" ? lr.funNoticeGenration(Db.Name, s, cc, 3, "2024-02-10", "issued", "C1")
                : step == "objection decided" ? lr.funNoticeGenrationSetObjectionNirgat(Db.Name, s, cc, 3, "2024-02-10", "issued", objection, "")
                : lr.funNoticeGenrationSetObjection(Db.Name, s, cc, 3, "2024-02-10", "issued", objection);
            DataRow r = Db.Query("SELECT notice_issue_date, sdo_remark, isobjection, notice_code, circle_id FROM " + s + ".mutregister WHERE ccode = @p0", cc).Rows[0];
            // Only the two issuing steps set notice_issue_date; the objection steps leave it NULL.
            Assert.Equal(step == "notice" || step == "circle" ? (object)new DateTime(2024, 2, 10) : DBNull.Value, r["notice_issue_date"]);
            Assert.Equal("issued", r["sdo_remark"]);
            Assert.Equal(step == "circle" ? DBNull.Value : (object)objection, r["isobjection"]);
            // notice_code is 1 for no objection, 2 for an objection, 3 for a decided objection,
            // and NULL after either issuing step.
            Assert.Equal((object)code ?? DBNull.Value, r["notice_code"]);
            Assert.Equal(step == "circle" ? "C1" : (object)DBNull.Value, r["circle_id"]);
            Assert.Equal(1, rows);
        }

        [Fact]
        public void CheckingSigningAndHolderNumbersUpdateTheirRows()
        {
            Village("902701", 1);
            Register("902701", 3);
            Db.Exec("INSERT INTO " + s + ".holder_detail (ccode, khata_no, fname, mname, lname) VALUES ('902701', '15', 'Sita', 'Ram', 'Joshi');"
                + "INSERT INTO " + s + ".form7_khata (ccode, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, khata_no, fname, mname, lname)"
                + " VALUES ('902701', '12', '1', '', '', '', '', '', '', '', '15', 'Sita', 'Ram', 'Joshi');"
                + "INSERT INTO " + s + ".mut_deal (ccode, mut_no, deal_text) VALUES ('902701', 3, 'old deal')");
            // Setting "Y" marks the register entry as checked.
            Assert.Equal(1, lr.UpdatePartyDetailsFromNewNotice(Db.Name, s, "902701", "3", "Y"));
            Assert.Equal(1, lr.update_mutdigital_sign(Db.Name, s, "902701", "3", "tal-sign"));
            Assert.Equal(1, lr.update_mutdigital_sign_cir(Db.Name, s, "902701", "3", "cir-sign"));
            // The holder is matched by village, khata and names, and gets usrno 4; the form7_khata
            // update below also matches the pins.
            Assert.Equal(1, lr.funupdatehoderdata(Db.Name, s, "902701", "15", "Sita", "Ram", "Joshi", "4"));
            Assert.Equal(1, lr.funupdatekhata(Db.Name, s, "902701", "15", "Sita", "Ram", "Joshi", "4", "12", "1", "", "", "", "", "", "", ""));
            // "3-2024" updates the deal text of mutation 3.
            lr.funupdatedeal(Db.Name, s, "902701", "3-2024", "new deal");
            // No mut_deal row exists for mutation 4, so nothing is inserted, and the count stays
            // 1.
            lr.funupdatedeal(Db.Name, s, "902701", "4-2024", "no entry");
            Assert.Equal(new object[] { "Y", "tal-sign", "cir-sign", 4, 4, "new deal", 1L }, Rows("SELECT m.mutcheck, m.tal_digi, m.cir_digi,"
                + " (SELECT usrno FROM {s}.holder_detail WHERE ccode = m.ccode), (SELECT usrno FROM {s}.form7_khata WHERE ccode = m.ccode),"
                + " (SELECT deal_text FROM {s}.mut_deal WHERE ccode = m.ccode AND mut_no = m.mut_no), (SELECT count(*) FROM {s}.mut_deal WHERE ccode = m.ccode)"
                + " FROM {s}.mutregister m WHERE m.ccode = '902701'").Rows[0].ItemArray);
        }

        [Fact]
        public void CheckedEntryIsSentOnWithTheFixedRemark()
        {
            Village("902801", 1);
            Register("902801", 3);
            Register("902801", 4);
            // Returns 1 for an existing entry and 0 for mutation 5, which has no register row.
            Assert.Equal(1, new clsNotice9().mut_check(Db.Name, s, "902801", 3));
            Assert.Equal(0, new clsNotice9().mut_check(Db.Name, s, "902801", 5));
            // Writes the same fixed Marathi remark as mut_check but leaves mutcheck at 'N'.
            Assert.Equal(1, lr.funupdatemutshara(Db.Name, s, "902801", 4));
            Assert.Equal(new object[] { "Y", "फ़ेरफ़ार माहीती तपासली व सर्कल ऑफ़ीसर यांच्या कडे पाठवली", "N", "फ़ेरफ़ार माहीती तपासली व सर्कल ऑफ़ीसर यांच्या कडे पाठवली" },
                Db.Query("SELECT a.mutcheck, a.sdo_remark, b.mutcheck, b.sdo_remark FROM " + s + ".mutregister a, " + s + ".mutregister b"
                    + " WHERE a.ccode = '902801' AND b.ccode = a.ccode AND a.mut_no = 3 AND b.mut_no = 4").Rows[0].ItemArray);
        }

        [Fact]
        public void NoticeDatesAreStoredAndTheEntryDatesReadBack()
        {
            Village("902901", 1);
            Register("902901", 3);
            clsNotice9 n9 = new clsNotice9();
            // The argument order is board date, issue date, last date, certificate date and from
            // date: "2024-02-11" lands in notice_board_date and "2024-02-10" in notice_issue_date.
            Assert.Equal(1, n9.save_serveDatespgNoticeDates(Db.Name, s, "902901", 3, "2024-02-11", "2024-02-10", "2024-02-26", "2024-02-27", "2024-02-12"));

            Assert.Equal(new object[] { new DateTime(2024, 2, 10), new DateTime(2024, 2, 11), new DateTime(2024, 2, 26), new DateTime(2024, 2, 27), new DateTime(2024, 2, 12) },
                Db.Query("SELECT notice_issue_date, notice_board_date, notice_last_date, certi_inti_date, from_date FROM " + s + ".mutregister WHERE ccode = '902901'").Rows[0].ItemArray);
            // Returns mut_info_date then mut_date as dd/MM/yyyy text.
            Assert.Equal(new object[] { "01/02/2024", "05/02/2024" }, n9.fetch_Dates_pgNoticeDates(Db.Name, s, "902901", 3).Tables[0].Rows[0].ItemArray);
            // A mutation number with no register entry gives an empty table, not an error.
            Assert.Empty(n9.fetch_Dates_pgNoticeDates(Db.Name, s, "902901", 4).Tables[0].Rows);
        }

        [Theory]
        [InlineData("15/03/2024", "03/15/2024")]
        [InlineData("5-3-2024", "3/5/2024")]
        [InlineData("2024", "")]
        public void NoticeDateTextSwapsDayAndMonth(string date, string swapped)
        {
            // "15/03/2024" becomes "03/15/2024". "5-3-2024" becomes "3/5/2024", accepting '-' and
            // keeping no zero padding. Text with no separator, such as "2024", gives "".
            Assert.Equal(swapped, gen.ConvertDateToMMddyyyyFormat(date));
        }
    }
}
