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

        /// <summary>A village of taluka 0901 whose last mutation number is given, with its talathi 'tal'+ccode and the talathi's mobile.</summary>
        private void Village(string ccode, int? mutNo)
        {
            Db.Exec("INSERT INTO " + s + ".m_village_census (ccode, village_name, taluka_code, mut_no, pending_mut_no_cnt) VALUES (@p0, 'Gaon' || @p0, '0901', @p1, 0);"
                + "INSERT INTO " + s + ".m_officermast (username, ccode, user_type) VALUES ('tal' || @p0, @p0, '1');"
                + "INSERT INTO " + s + ".fpusers1 (username, mobileno) VALUES ('tal' || @p0, '98' || @p0);"
                + "INSERT INTO " + s + ".m_mutname (mut_type, mut_name) SELECT 1, 'Kharedi' WHERE NOT EXISTS (SELECT 1 FROM " + s + ".m_mutname)",
                ccode, (object)mutNo ?? DBNull.Value);
        }

        /// <summary>A document taken in by SRO login 'sro1' (as the intake leaves it): its entry, a seller, two purchasers, its survey number 12/1 and property.</summary>
        private void Document(int doc, string ccode, string status, int? mutNo = null)
        {
            Db.Exec("INSERT INTO " + s + ".tblinputentry (loginid, documentnumber, docyear, censuscode, taluka_code, mut_type, mutationno, surveyno, surveynoror,"
                + " lr_surveypin, area, amount, documentinfo, statusflag) VALUES ('sro1', @p0, 2024, @p1, '0901', 1, @p2, '12', '12/1', '12/1', 0.5, 100000, 'sale of 0.5 H', @p3);"
                + "INSERT INTO " + s + ".tblpartydetails (partysrno, documentnumber, docyear, partytype, firstname, middlename, surname, address, mobilenumber) VALUES"
                + " (1, @p0, 2024, 'S', 'Ram', 'Hari', 'Patil', 'Pune', '9001'), (2, @p0, 2024, 'P', 'Sita', 'Ram', 'Joshi', 'Nashik', '9002'),"
                + " (3, @p0, 2024, 'P', 'Gita', 'Ram', 'Joshi', 'Nashik', ''), (4, @p0, 2024, 'E', 'Id', 'En', 'Tifier', '', '9004');"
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
            gen.funUpdateMutationNumber(Db.Name, s, "sro1", doc, 2024, ccode, mutNo, 1, "sro1", ref cmd);
            cmd.Transaction.Commit();
            DataSet notice = lr.FillNoticeInfoTemp(Db.Name, s, "sro1", 2024, doc, mutNo);
            notice.Tables[0].TableName = "noticedetails";
            notice.Tables[1].TableName = "partydetails";
            Assert.Equal(1, gen.funInsertNoticeDetails_12(Db.Name, s, doc, 2024, mutNo, notice, ref l));
            Assert.Equal(1, gen.funUpdateNoticeGen(Db.Name, s, "sro1", doc, 2024, mutNo, "T", ref l));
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
            DataSet notice = lr.FillNoticeInfoTemp(Db.Name, s, "sro1", 2024, 5301, 4);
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
            DataSet notice = lr.FillNoticeInfoTemp(Db.Name, s, "sro1", 2024, 5401, 2);
            notice.Tables[0].TableName = "noticedetails";
            notice.Tables[1].TableName = "partydetails";

            Assert.Equal(1, lr.funInsertNoticeDetails_12(Db.Name, s, 5401, 2024, 2, notice, ref l));
            Assert.Equal(1, lr.funUpdateNoticeGen(Db.Name, s, "sro1", 5401, 2024, 2, "T", ref l));
            DataRow n = gen.FillNoticeInfoTemp(Db.Name, s, "900401", 2).Tables[0].Rows[0];
            Assert.Equal(new object[] { "Gaon900401", "Gita Ram Joshi, Id En Tifier, Ram Hari Patil, Sita Ram Joshi" }, new[] { n["village_name"], n["partynames"] });
            Assert.Equal("N", Db.Scalar("SELECT statusflag FROM " + s + ".tblinputentry WHERE documentnumber = 5401"));
        }
    }
}
