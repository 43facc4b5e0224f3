/*
 * Exercises the LR-side entry library on documents that are first taken in and uploaded through
 * the intake library. Village, 7/12 holder and mutation rows are seeded directly in this class's
 * schema. The Document helper is the usual first step: it seeds holders, takes in a document with
 * one purchaser and the given sellers, and uploads it, so each test starts from an uploaded
 * document under its own census code and number. Tests then write LR party and ROR rows, run the
 * check and definite-share functions that answer "0" or a message, and read the grids the LR pages
 * bind.
 */
using System;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;
using TORTERIO.WebLMISLibrary;
using Xunit;

namespace Tests
{
    /// <summary>LR party and ROR entry on a taken-in document (clsLREntry), called as the LR pages call it.</summary>
    public class LREntryTests
    {
        /// <summary>
        /// Every seed, count and library call in this class goes to this schema.
        /// </summary>
        private readonly string schema = Db.Schema("t_lrentry");
        private readonly clsLREntry lr = new clsLREntry();
        /// <summary>A document of village ccode on the given survey, taken in and uploaded by the registration office (clsInputEntry) with
        /// the purchaser Ram and one seller per khata_no|name given; the 7/12 holders given as khata_no|name|mut_no.</summary>
        private void Document(string ccode, int doc, bool imaginary, string survey, string[] sellers, params string[] holders)
        {
            // Article 706 is deleted and reinserted so reruns do not collide.
            Db.Exec("DELETE FROM rcis_uni.tblarticlemaster WHERE article_code=706; INSERT INTO rcis_uni.tblarticlemaster (article_code, m_article_name) VALUES (706,'खरेदी खत')");
            // The village check row takes the census code and the imaginary flag as @p0 and @p1,
            // bound in the Db.Exec call below.
            string sql = "INSERT INTO " + schema + ".m_village_census_check VALUES (@p0, @p1);";
            // Each holder "khata|name|mut" becomes a form7_khata row on survey 45/1 (pin 45, pin1
            // 1, other pins empty) with fixed middle and last names. For example, "7|Shyam|10"
            // gives khata 7, first name Shyam and mutation 10. The mutation number goes into the
            // SQL unquoted, so it must be numeric.
            foreach (string h in holders)
                sql += "INSERT INTO " + schema + ".form7_khata (ccode, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, khata_no, fname, mname, lname, marked, mut_no) VALUES (@p0, '45', '1', '', '', '', '', '', '', '', '"
                    + h.Split('|')[0] + "', '" + h.Split('|')[1] + "', 'V', 'Jadhav', 'N', " + h.Split('|')[2] + ");";
            Db.Exec(sql, ccode, imaginary);
            Label lbl = new Label();
            clsInputEntry entry = new clsInputEntry();
            // Intake with census code ccode, the given survey, area 1 and article 706. Each seller
            // "khata|name" becomes a party row numbered from 1 with vikri_area 1; for example,
            // "7|Shyam" gives PartyNo 1 on khata 7.
            entry.funInsertDataInputEntry(Db.Name, schema, "sro1", doc, 2023, 706, 'R', "25", "06", ccode, survey, survey, 2, survey, 1m, true, 0, 1, 2,
                new DateTime(2023, 4, 3), IntakeTests.Parties("1|Ram|Hari|Patil|Pune|411001|0|0|7|0|true||"),
                IntakeTests.Parties(sellers.Select((x, i) => (i + 1) + "|" + x.Split('|')[1] + "|V|Jadhav|Pune|411001|0|1|" + x.Split('|')[0] + "|1|true||").ToArray()),
                null, null, ref lbl, false, 1000m, "H", "-", "sale deed");
            // After upload, the LR readers and checks can see the document.
            entry.funUploadInputEntry(Db.Name, schema, "sro1", doc, 2023, ref lbl);
        }

        private static DataTable Pins(string pin, string pin1)
        {
            // A single pin row with pin and pin1 set and pin2 through pin8 empty, the shape
            // funReturnAllChecks takes.
            DataTable dt = new DataTable();
            foreach (string c in "pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8".Split(',')) dt.Columns.Add(c);
            dt.Rows.Add(pin, pin1, "", "", "", "", "", "", "");
            return dt;
        }

        /// <summary>7/12 holders in the shape FillPartyDetailsOnSelectedPIN gives them, the survey pins in the PinCode column.</summary>
        private static DataTable Holders(params string[] names)
        {
            // Every holder row carries the survey "45/1" in PartyType and PinCode, with khata 7,
            // vikri_area 1 and IsPresent false. Tests overwrite PartyType on a row to give that
            // holder another type.
            DataTable dt = new DataTable();
            foreach (string c in "PartyType,PartyNo,FNAME,MName,LName,Address,PinCode,nave_area,vikri_area,khata_no,IsPresent,mobilenumber".Split(',')) dt.Columns.Add(c);
            foreach (string n in names) dt.Rows.Add("45/1", "0", n, "V", "Jadhav", "--", "45/1", "0", "1", "7", "false", "");
            return dt;
        }

        /// <summary>
        /// All checks for survey 45/1 on the given document. The theory below shows it returns "0"
        /// when every check passes, and otherwise text holding the failure message.
        /// </summary>
        private string Check(string ccode, int doc) => lr.funReturnAllChecks(Db.Name, schema, Pins("45", "1"), ccode, doc, 2023, "45", "1", "", "", "", "", "", "", "");
        /// <summary>
        /// The definite share on khata 7 of survey 45/1; "1" means the document's sellers hold the
        /// whole khata and "0" that they do not.
        /// </summary>
        private string DefShare(string ccode, int doc) => lr.funReturnDefShare(Db.Name, schema, ccode, "7", doc, 2023, "45", "1", "", "", "", "", "", "", "", "45/1");
        private int RorRows(int doc) => Convert.ToInt32(Db.Scalar("SELECT count(*) FROM " + schema + ".tblrordetails WHERE documentnumber=@p0", doc));

        [Fact]
        public void AnLrPartyAndRorEntryIsInsertedCheckedAndDeleted()
        {
            // The one seller on khata 7 matches the only 7/12 holder of that khata.
            Document("270901", 101, false, "45/1", new[] { "7|Shyam" }, "7|Shyam|10");
            Label lbl = new Label();
            DataTable holders = Holders("Shyam", "Bank");
            // The second holder gets its own party type; the first keeps the survey in PartyType.
            holders.Rows[1]["PartyType"] = "सह. इतर";
            // The PIN variant uses flag 'B', mutation type 3 and survey 45/1.
            lr.funInsertRORPartyEntryWithPIN(Db.Name, schema, "tal1", 101, 2023, 3, "45/1", "mutation", holders, 'B', ref lbl);
            Assert.Equal("माहिती साठवली", lbl.Text);
            // The first holder's type reads back as the "45/1" it carried in PartyType, the second
            // keeps its set type, and the rows come back in the order given.
            Assert.Equal(new[] { "Shyam|45/1", "Bank|सह. इतर" }, lr.FillPartyDetailsOnRORWithPin(Db.Name, schema, 101, 2023, new GridView()).Tables[0].Rows.Cast<DataRow>()
                .Select(r => (string)r["fname"] + "|" + (string)r["partytype"]));
            // The party entry also stamps the document row with status 'B', the LR survey pin and
            // the mutation type.
            Assert.Equal("B|45/1|3", Db.Scalar("SELECT statusflag || '|' || lr_surveypin || '|' || mut_type FROM " + schema + ".tblinputentry WHERE documentnumber=101"));

            // The ROR write returns 1. Its row splits "45/1" into numeric_pin 45, pin "45" and
            // pin1 "1" under mutation 55.
            Assert.Equal(1, lr.funInsertRORDetails(Db.Name, schema, "tal1", 101, 2023, 55, "45/1", ref lbl, "S"));
            Assert.Equal(" नोटीस माहिती साठवली!", lbl.Text);
            Assert.Equal("55|45|45|1", Db.Scalar("SELECT mutationno || '|' || numeric_pin || '|' || pin || '|' || pin1 FROM " + schema + ".tblrordetails WHERE documentnumber=101"));

            // "0", because the seller's name matches the 7/12 holder.
            Assert.Equal("0", Check("270901", 101));
            // "1", because the only holder of khata 7 is the one selling.
            Assert.Equal("1", DefShare("270901", 101));

            // Deleting by mutation 55 and survey 45/1 leaves no ROR row for the document.
            lr.fundeleteRORDetails(Db.Name, schema, "tal1", 101, 2023, 55, "45/1", ref lbl, "S");
            Assert.Equal(0, RorRows(101));
        }
            [Fact]
        public void TheRissPartiesOfADocumentAreFoundByItsYearAndNumber()
        {
            Document("270902", 102, false, "45/1", new[] { "7|Shyam" });
            // A party of type 'R' is written directly, beside the seller and purchaser that intake
            // wrote.
            Db.Exec("INSERT INTO " + schema + ".tblpartydetails (documentnumber, docyear, partytype, firstname) VALUES (102, 2023, 'R', 'Holder')");
            DataTable parties = lr.FillPartyDetailsOnRISS(Db.Name, schema, 2023, 102, new GridView()).Tables[0];
            // Only the seller and the purchaser come back, seller first; the 'R' row is left out.
            Assert.Equal(new[] { "Shyam", "Ram" }, parties.Rows.Cast<DataRow>().Select(r => (string)r["firstname"]));
        }

        [Theory]
        [InlineData("270903", 103, "Shyam", "-", "उपलब्ध नसल्यामुळे")]
        [InlineData("270904", 104, "Ganesh", "45/1", "नावामध्ये तफावत")]
        [InlineData("270905", 105, "Shyam", "45/1", null)]
        public void AllChecksNameADocumentWithoutSurveyOrWithASellerNotOnThe712(string ccode, int doc, string seller, string survey, string message)
        {
            // Each case has one 7/12 holder on khata 7. Case 103 has survey "-", case 104 has a
            // seller whose name is not on the 7/12, and case 105 matches on both.
            Document(ccode, doc, false, survey, new[] { "7|" + seller }, "7|Shyam|10");
            string result = Check(ccode, doc);
            // "0" is expected only when no check fails; otherwise the result must contain that
            // case's message.
            if (message == null) Assert.Equal("0", result);
            else Assert.Contains(message, result);
        }

        [Theory]
        [InlineData("270906", 106, "7|Shyam", true, "1")]
        [InlineData("270907", 107, "7|Shyam", false, "0")]
        [InlineData("270908", 108, "7|Ram", false, "0")]
        public void TheDefiniteShareIsWholeWhenEveryCountedHolderOfTheKhataSells(string ccode, int doc, string seller, bool imaginary, string whole)
        {
            // the second holder came by a mutation numbered past the imaginary-number limit
            Document(ccode, doc, imaginary, "45/1", new[] { seller }, "7|Shyam|10", "7|Ram|150000");
            // The share is "1" for whole and "0" otherwise.
            Assert.Equal(whole, DefShare(ccode, doc));
        }

        [Fact]
        public void PendingMutationsOnTheKhataAreNamed()
        {
            // Village 270909 with pending_mut_no_cnt 50, and two mutations with status 1, numbered
            // 60 and 40, both on survey 45/1 khata 7.
            Db.Exec("INSERT INTO " + schema + ".m_village_census (ccode, pending_mut_no_cnt) VALUES ('270909', 50);"
                + "INSERT INTO " + schema + ".mutregister (ccode, mut_no, mut_name, mut_status_code) VALUES ('270909', 60, 'वारस', 1), ('270909', 40, 'बोजा', 1);"
                + "INSERT INTO " + schema + ".mut_kharedi (ccode, mut_no, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, or_code4) VALUES ('270909', 60, '45', '1', '', '', '', '', '', '', '', 0), ('270909', 40, '45', '1', '', '', '', '', '', '', '', 0);"
                + "INSERT INTO " + schema + ".mut_kharedi_seller_khata (ccode, mut_no, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, khata_no) VALUES ('270909', 60, '45', '1', '', '', '', '', '', '', '', '7'), ('270909', 40, '45', '1', '', '', '', '', '', '', '', '7')");
            // Only mutation 60, the one above 50, is named. The result holds literal backslash-n
            // pairs rather than newlines, as the "\\n" escapes show, with each entry giving the
            // mutation name, its number and its khata in parentheses.
            string pending = lr.funReturnDefSharemutNo(Db.Name, schema, "270909", "7", "45", "1", "", "", "", "", "", "", "");
            Assert.Equal("\\nफेरफार : वारस- फेरफार क्र. 60 (खाता क्र.7), \\n", pending);
            // A khata with no pending mutation gives "0".
            Assert.Equal("0", lr.funReturnDefSharemutNo(Db.Name, schema, "270909", "8", "45", "1", "", "", "", "", "", "", ""));
        }

        [Fact]
        public void AnRorPartyEntryReplacesTheEarlierHoldersAndIsLogged()
        {
            // This document has no seeded 7/12 holders; the entries below supply them.
            Document("270910", 110, false, "45/1", new[] { "7|Shyam" });
            Label lbl = new Label();
            lr.funInsertRORPartyEntry(Db.Name, schema, "tal10", 110, 2023, 3, "45/1", "first", Holders("Ram", "Shyam"), 'B', ref lbl);
            DataTable holders = Holders("Gopal", "Bank");
            holders.Rows[1]["PartyType"] = "इतर";
            // The second entry, with other holders and otherinfo "second", runs over the first.
            lr.funInsertRORPartyEntry(Db.Name, schema, "tal10", 110, 2023, 3, "45/1", "second", holders, 'B', ref lbl);
            Assert.Equal("माहिती साठवली", lbl.Text);
            // Only the second entry's holders remain. In this non-PIN variant, the row whose
            // PartyType held the survey comes back under the fixed type in the assertion, while
            // the row set to a type keeps it.
            Assert.Equal(new[] { "Gopal|7/12 नावे", "Bank|इतर" }, lr.FillPartyDetailsOnROR(Db.Name, schema, 110, 2023, new GridView()).Tables[0].Rows.Cast<DataRow>()
                .Select(r => (string)r["fname"] + "|" + (string)r["partytype"]));
            // otherinfo holds the text from the most recent entry.
            Assert.Equal("second", Db.Scalar("SELECT otherinfo FROM " + schema + ".tblinputentry WHERE documentnumber=110"));
            // Eight em_log rows for login tal10 after the two entries. count(*) comes back as a
            // long, hence 8L.
            Assert.Equal(8L, Db.Scalar("SELECT count(*) FROM " + schema + ".em_log WHERE login_id='tal10'"));
        }

        [Fact]
        public void TheLrPagesReadTheTalukaItsUploadedDocumentsAndTheirSurveysAndProperties()
        {
            // Seeds taluka t711 with this schema as sch_name, its village, two form7 surveys (45/1
            // and 46), one holder on 45/1, and a property row for document 111 written directly.
            Db.Exec("DELETE FROM rcis_uni.m_taluka_census WHERE taluka_code='t711'; INSERT INTO rcis_uni.m_taluka_census (taluka_code, taluka_name, sch_name) VALUES ('t711', 'Indapur', @p0);"
                + "INSERT INTO " + schema + ".m_village_census (ccode, village_name, taluka_code) VALUES ('270911', 'Nimgaon', 't711');"
                + "INSERT INTO " + schema + ".form7 (ccode, numeric_pin, pin, pin1, pin2) VALUES ('270911', 45, '45', '1', ''), ('270911', 46, '46', '', '');"
                + "INSERT INTO " + schema + ".form7_khata (ccode, pin, pin1, khata_no, fname, mname, lname) VALUES ('270911', '45', '1', '7', 'Shyam', 'V', 'Jadhav');"
                + "INSERT INTO " + schema + ".tblpropertydetails (propertysrno, documentnumber, docyear, sro_attributevalue1, hector) VALUES (1, 111, 2023, '45/1', 1)", schema);
            // A document with no sellers, so only the purchaser is taken in.
            Document("270911", 111, false, "45/1", new string[0]);
            string name = null, sch = null;
            // The taluka name and schema name are filled through ref from the taluka master.
            lr.funSetTahsilCodeDetails(Db.Name, "t711", ref name, ref sch);
            Assert.Equal(("Indapur", schema), (name, sch));

            // Maps each srocode to the name the grid shows in sroname.
            DataTable sro = new DataTable();
            sro.Columns.Add("srocode"); sro.Columns.Add("sromname");
            sro.Rows.Add("sro1", "Haveli 1");
            GridView gv = new GridView();
            // The grid is bound to a DataView holding the one uploaded document, with number and
            // year joined as "111 - 2023".
            lr.FillMutationGridByTahsilCode(Db.Name, schema, "t711", gv, sro);
            DataRowView doc = ((DataView)gv.DataSource).Cast<DataRowView>().Single();
            Assert.Equal(("Nimgaon", "111 - 2023", "Haveli 1"), ((string)doc["village_name"], (string)doc["docnoyear"], (string)doc["sroname"]));

            gv = new GridView();
            // "45/1" matches form7 pin 45, pin1 1. gv is reused, and each call replaces its
            // DataSource.
            lr.FillSurveyNoByCensesCode(Db.Name, schema, "270911", "45/1", gv);
            Assert.Equal("1", ((DataView)gv.DataSource).Cast<DataRowView>().Single()["pin1"]);
            // "अ/1" matches no form7 row, so the view is empty.
            lr.FillSurveyNoByCensesCode(Db.Name, schema, "270911", "अ/1", gv);
            Assert.Empty((DataView)gv.DataSource);
            // The selection is a raw where clause on form7_khata columns.
            Assert.Equal("Shyam", lr.FillPartyDetailsOnSelectedPIN(Db.Name, schema, "45/1", "ccode='270911' and pin='45' and pin1='1'", gv).Tables[0].Rows[0]["fname"]);

            Label lbl = new Label();
            // Returns 1 for the one property row seeded for document 111.
            Assert.Equal(1, lr.FillPropertyDocumentInfo(Db.Name, schema, 2023, 111, new GridView()));
            // Writes "45/1अ" as the document's new LR attribute value, which
            // FillPropertyDocumentInfonew reads back.
            lr.funUpdatePropertyDetail(Db.Name, schema, 111, 2023, "45/1अ", "1", ref lbl, "tal11");
            Assert.Equal("45/1अ", lr.FillPropertyDocumentInfonew(Db.Name, schema, 2023, 111).Tables[0].Rows[0]["lr_newattributevalue"]);
        }
    }
}
