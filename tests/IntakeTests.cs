/*
 * Exercises the registration-office intake library against a real database schema, calling it with
 * the same argument shapes the intake pages use. Each test works under its own document number, so
 * the tests share one schema without reading each other's rows. Party and property rows are built
 * as DataTables from pipe-separated strings and written through the insert, update or basic-entry
 * calls. They are then read back through the matching readers or counted directly with SQL. Later
 * tests cover the upload step, the LR and CTS readers, failure paths that must leave no rows, the
 * master-list dropdown fillers and the mutation others writer.
 */
using System;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;
using TORTERIO.WebLMISLibrary;
using Xunit;

namespace Tests
{
    /// <summary>Registration document intake (clsInputEntry), called as the intake pages call it.</summary>
    public class IntakeTests
    {
        /// <summary>
        /// The schema that Db.Schema gives for this class; every helper and every SQL count below
        /// is qualified with it, so all the document tables are looked up there.
        /// </summary>
        private readonly string schema = Db.Schema("t_intake");
        /// <summary>
        /// One intake object per test-class instance. xUnit builds a fresh instance for each test,
        /// so nothing held on this object carries from one test to the next.
        /// </summary>
        private readonly clsInputEntry entry = new clsInputEntry();

        /// <summary>Party rows in the shape the pages keep them (the columns FillPartiesDocumentInfo gives back).</summary>
        internal static DataTable Parties(params string[] rows)
        {
            // Every column is untyped text, and the readers give typed values back. Each row
            // string is split on '|' and fills the columns by position, so a row needs at most
            // thirteen fields, because DataRowCollection.Add throws when given more values than
            // there are columns. Empty fields stay empty strings; for example, a trailing "|"
            // leaves mobilenumber empty.
            DataTable dt = new DataTable();
            // The column order is fixed and fields map to it by position. The tenth field is area
            // and the eleventh is ispresent, which the failure tests rely on when they put bad
            // values there.
            foreach (string c in "PartyNo,PartyFName,PartyMName,PartyLName,address,pincode,nave_area,vikri_area,khata_no,area,ispresent,pins,mobilenumber".Split(','))
                dt.Columns.Add(c);
            foreach (string row in rows)
                dt.Rows.Add(row.Split('|'));
            return dt;
        }

        private static DataTable Properties(params string[] rows)
        {
            // Property rows in the shape the multiple-property calls take: two SRO attribute
            // code/value pairs, one LR code/value pair, the area parts hector, aar and sqm, and
            // the other rights. As an example, "701|46|||702|46|1|50|0|road" leaves the second SRO
            // pair empty, gives LR pair 702/46, hector 1, aar 50 and sqm 0.
            DataTable dt = new DataTable();
            foreach (string c in "sroattributecode1,sro_attributevalue1,sroattributecode2,sro_attributevalue2,lrattributecode1,lr_attributevalue1,hector,aar,sqm,other_rights".Split(','))
                dt.Columns.Add(c);
            foreach (string row in rows)
                dt.Rows.Add(row.Split('|'));
            return dt;
        }

        /// <summary>
        /// Shared fixtures: two purchasers on survey 45/1 with nave_area 0.5 each, and one seller
        /// with vikri_area 1 on khata 7. Each call passes a .Copy(), so whatever a call does with
        /// its table stays off these static ones.
        /// </summary>
        private static readonly DataTable Purchasers = Parties("1|Ram|Hari|Patil|Pune|411001|0.5|0|12|0.5|true|45/1|9000000001", "2|Sita|Ram|Patil|Pune|411001|0.5|0|12|0.5|false|45/1|9000000002");
        private static readonly DataTable Sellers = Parties("1|Shyam|Vitthal|Jadhav|Baramati|413102|0|1|7|1|true|45/1|9000000003");

        private void Single(int doc, DataTable sellers, Label lbl, string rights = "well")
        {
            // Takes in a single-property document for census code 270001 and survey 45/1, with
            // area 1.5, date 3 April 2023, article 5 and the given other-rights text. It uses the
            // two purchasers and the given sellers. Only the document number and the sellers vary,
            // which lets the failure tests break a document through one bad seller row. The
            // outcome text lands in lbl.
            entry.funInsertDataInputEntry(Db.Name, schema, "sro1", doc, 2023, 5, 'R', "25", "06", "270001", "45/1", "45/1", 2, "45/1", 1.5m, true,
                0, 1, 2, new DateTime(2023, 4, 3), Purchasers.Copy(), sellers, null, null, ref lbl, false, 250000m, "H", rights, "sale deed");
        }

        private int Rows(string table, int doc) => Convert.ToInt32(Db.Scalar("SELECT count(*) FROM " + schema + "." + table + " WHERE documentnumber=@p0", doc));

        [Fact]
        public void ADocumentWithPurchasersAndSellersIsTakenInAndReadBack()
        {
            Label lbl = new Label();
            // Document 101 gets both purchasers and the one seller.
            Single(101, Sellers.Copy(), lbl);
            // The success text is compared literally, so any change to the library's message
            // breaks every test that checks it.
            Assert.Equal("माहिती साठवली", lbl.Text);

            // Single() also asserts that exactly one document row exists for year 2023 and number
            // 101.
            DataRow doc = entry.FillDocumentInfo(Db.Name, schema, "sro1", 2023, 101).Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal("270001", doc["censuscode"]);
            // The DateTime 2023-04-03 comes back as day/month/year text, "03/04/2023", not as a
            // date.
            Assert.Equal("03/04/2023", doc["transdate"]);
            Assert.Equal(1.5m, doc["area"]);
            Assert.Equal("well", doc["other_rights"]);
            Assert.Equal("sale deed", doc["documentinfo"]);
            // Party type 'P' selects purchasers and 'S' selects sellers. Sorting the first names
            // keeps the check independent of the order the reader returns.
            DataTable buyers = entry.FillPartiesDocumentInfo(Db.Name, schema, "sro1", 2023, 101, 'P').Tables[0];
            Assert.Equal(new[] { "Ram", "Sita" }, buyers.Rows.Cast<DataRow>().Select(r => (string)r["PartyFName"]).OrderBy(s => s));
            DataRow seller = entry.FillPartiesDocumentInfo(Db.Name, schema, "sro1", 2023, 101, 'S').Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal("Jadhav", seller["PartyLName"]);
            // vikri_area was written as the string "1" but comes back as decimal 1, while khata_no
            // stays the text "7".
            Assert.Equal(1m, seller["vikri_area"]);
            Assert.Equal("7", seller["khata_no"]);
            // Once number 101 is taken, checkDocumentNumber returns false. The failed-insert
            // theory shows it returning true for a number under which nothing was stored.
            Assert.False(entry.checkDocumentNumber(Db.Name, schema, "sro1", 2023, 101));
        }

        [Fact]
        public void AMultiplePropertyDocumentIsTakenInWithItsPropertiesAndReadBack()
        {
            // Seeds the two attribute codes in the shared master schema, deleting them first so a
            // rerun does not fail on duplicates. The property reader takes the attribute type
            // names from these rows.
            Db.Exec("DELETE FROM rcis_uni.tblattributemaster WHERE ri_attribute_code IN (701,702); INSERT INTO rcis_uni.tblattributemaster (ri_attribute_code, mri_attribute_name) VALUES (701,'सर्वे नं'),(702,'गट नं')");
            Label lbl = new Label();
            // Document 201 has two properties; the second row's second SRO pair is empty.
            entry.funInsertDataInputEntryMultipleProperty(Db.Name, schema, "sro1", 201, 2023, 5, 'R', "25", "06", "270001", "45/1", "45/1", 2, "45/1", 2.5m, false,
                0, 1, 2, true, 90000m, new DateTime(2023, 5, 6), Purchasers.Copy(), Sellers.Copy(), null, null,
                Properties("701|45/1|702|12|702|45/1|1|20|0|-", "701|46|||702|46|1|50|0|road"), ref lbl, "H", "two fields");
            Assert.Equal("माहिती साठवली", lbl.Text);

            DataRow doc = entry.FillDocumentInfoMultipleProperty(Db.Name, schema, "sro1", 2023, 201).Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal("two fields", doc["documentinfo"]);
            // A document entered through the multiple-property call reads back as type "M".
            Assert.Equal("M", entry.GettypeSingleormultiple(Db.Name, schema, 2023, 201));
            DataTable props = entry.FillPropertyDocumentInfo(Db.Name, schema, "sro1", 2023, 201).Tables[0];
            Assert.Equal(2, props.Rows.Count);
            // Picks the property whose first SRO value is 45/1. Its codes 701 and 702 come back as
            // the names seeded above.
            DataRow first = props.Select("sro_attributevalue1='45/1'").Single();
            Assert.Equal("सर्वे नं", first["sro_attributetype1"]);
            Assert.Equal("गट नं", first["sro_attributetype2"]);
            Assert.Equal(20m, first["aar"]);
            // Three party rows: the two purchasers plus the one seller.
            Assert.Equal(3, Rows("tblpartydetails", 201));

            // After upload, the same document, with its info and both properties, is readable
            // through the FORLR readers.
            entry.funUploadInputEntry(Db.Name, schema, "sro1", 201, 2023, ref lbl);
            Assert.Equal("two fields", entry.FillDocumentInfoMultiplePropertyFORLR(Db.Name, schema, 2023, 201).Tables[0].Rows[0]["documentinfo"]);
            Assert.Equal(2, entry.FillPropertyDocumentInfoFORLR(Db.Name, schema, 2023, 201).Tables[0].Rows.Count);
            // funtDeleteRecord takes a comma-separated list of tables and deletes document 201 of
            // 2023 from each. A zero sum of the three counts shows every listed table was cleared.
            entry.funtDeleteRecord(Db.Name, schema, "tblpropertydetails,tblpartydetails,tblinputentry", 201, 2023);
            Assert.Equal(0, Rows("tblpropertydetails", 201) + Rows("tblpartydetails", 201) + Rows("tblinputentry", 201));
        }
            [Fact]
        public void AnUpdateRewritesTheDocumentAndReplacesItsParties()
        {
            Label lbl = new Label();
            // The original document keeps the default other rights "well".
            Single(301, Sellers.Copy(), lbl);
            // The update changes the survey to 45/2, the area to 0.75 and the date to 9 April
            // 2023, and swaps in a different seller with an empty nave_area. This call has no
            // other-rights argument.
            entry.funUpdateDataInputEntry(Db.Name, schema, "sro1", 301, 2023, 5, 'R', "25", "06", "270001", "45/2", "45/2", 2, "45/2", 0.75m, false,
                0, 1, 2, new DateTime(2023, 4, 9), Purchasers.Copy(), Parties("1|Gopal|N|More|Pune|411002||0.75|9|0.75|true|45/2|"), null, null,
                ref lbl, false, 1000m, "H", "corrected");
            Assert.Equal("माहिती साठवली", lbl.Text);

            DataRow doc = entry.FillDocumentInfo(Db.Name, schema, "sro1", 2023, 301).Tables[0].Rows.Cast<DataRow>().Single();
            // other_rights still reads "well" from the insert, because the update takes no value
            // for it; the date reads "09/04/2023".
            Assert.Equal(("45/2", 0.75m, "09/04/2023", "corrected", "well"), ((string)doc["surveyno"], (decimal)doc["area"], (string)doc["transdate"], (string)doc["documentinfo"], (string)doc["other_rights"]));
            DataRow seller = entry.FillPartiesDocumentInfo(Db.Name, schema, "sro1", 2023, 301, 'S').Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal("Gopal", seller["PartyFName"]);
            // Three parties again, the two purchasers plus the new seller, so the old seller was
            // replaced rather than kept alongside.
            Assert.Equal(3, Rows("tblpartydetails", 301));
        }

        [Fact]
        public void AMultiplePropertyUpdateReplacesPartiesAndProperties()
        {
            Label lbl = new Label();
            // Two properties; the second carries attribute pairs on both SRO slots.
            DataTable props = Properties("701|45/1|702|12|702|45/1|1|20|0|-", "701|46|702|3|702|46|1|50|0|road");
            entry.funInsertDataInputEntryMultipleProperty(Db.Name, schema, "sro1", 302, 2023, 5, 'R', "25", "06", "270001", "45/1", "45/1", 2, "45/1", 2.5m, false,
                0, 1, 2, true, 90000m, new DateTime(2023, 5, 6), Purchasers.Copy(), Sellers.Copy(), null, null, props, ref lbl, "H", "two fields");
            // The update keeps the same seller but passes one purchaser on survey 46 and a single
            // property row with 100 aar.
            entry.funUpdateDataInputEntryMultipleProperty(Db.Name, schema, "sro1", 302, 2023, 5, 'R', "25", "06", "270001", "45/1", "45/1", 2, "45/1", 1m, false,
                0, 1, 2, true, 90000m, new DateTime(2023, 5, 6), Parties("1|Ram|Hari|Patil|Pune|411001|1||12|1|true|46|"), Sellers.Copy(), null, null,
                Properties("701|46|||||0|100|0|-"), ref lbl, "H", "one field");
            Assert.Equal("माहिती साठवली", lbl.Text);

            Assert.Equal("one field", entry.FillDocumentInfoMultipleProperty(Db.Name, schema, "sro1", 2023, 302).Tables[0].Rows[0]["documentinfo"]);
            DataRow prop = entry.FillPropertyDocumentInfo(Db.Name, schema, "sro1", 2023, 302).Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(("46", 100m), ((string)prop["sro_attributevalue1"], (decimal)prop["aar"]));
            // Two party rows (one purchaser, one seller), together with the single property above,
            // show that both parties and properties are replaced.
            Assert.Equal(2, Rows("tblpartydetails", 302));
        }

        [Fact]
        public void ABasicEntryCompletedWithItsPartiesIsOneDocument()
        {
            Label lbl = new Label();
            // The basic entry writes document 401 with every party table null and the info
            // "draft".
            entry.funInsertBasicEntry(Db.Name, schema, "sro1", 401, 2023, 5, 'R', "25", "06", "270001", "45/1", "45/1", 2, "45/1", 1.5m, true,
                0, 1, 2, new DateTime(2023, 4, 3), null, null, null, null, ref lbl, false, 250000m, "H", "well", "draft");
            // Nothing in tblpartydetails after the basic entry.
            Assert.Equal(0, Rows("tblpartydetails", 401));
            // The same number and details again, now with purchasers, sellers and the info "sale
            // deed".
            entry.funInsertSellerBuyerEntry(Db.Name, schema, "sro1", 401, 2023, 5, 'R', "25", "06", "270001", "45/1", "45/1", 2, "45/1", 1.5m, true,
                0, 1, 2, new DateTime(2023, 4, 3), Purchasers.Copy(), Sellers.Copy(), null, null, ref lbl, false, 250000m, "H", "well", "sale deed");
            Assert.Equal("माहिती साठवली", lbl.Text);
            // Still one document row, so the second call completed the existing document rather
            // than adding another.
            Assert.Equal(1, Rows("tblinputentry", 401));
            Assert.Equal(3, Rows("tblpartydetails", 401));
            Assert.Equal("sale deed", entry.FillDocumentInfo(Db.Name, schema, "sro1", 2023, 401).Tables[0].Rows[0]["documentinfo"]);

            // The multiple-property basic entry, with every table argument null, is still recorded
            // as type "M".
            entry.funInsertBasicMultipleProperty(Db.Name, schema, "sro1", 402, 2023, 5, 'R', "25", "06", "270001", "45/1", "45/1", 2, "45/1", 1.5m, true,
                0, 1, 2, true, 5m, new DateTime(2023, 4, 3), null, null, null, null, null, ref lbl, "H", "draft");
            Assert.Equal("M", entry.GettypeSingleormultiple(Db.Name, schema, 2023, 402));
        }

        /// <summary>The parties' form over a basic entry, with a seller whose presence is neither true nor false: the form ends
        /// with the error and leaves nothing of the document.</summary>
        [Fact]
        public void AFailedPartiesFormEndsAndLeavesNothingOfTheDocument()
        {
            Label lbl = new Label();
            // This basic entry succeeds and writes document 403 without parties, so the check
            // below covers a row that existed before the failing call.
            entry.funInsertBasicEntry(Db.Name, schema, "sro1", 403, 2023, 5, 'R', "25", "06", "270001", "45/1", "45/1", 2, "45/1", 1.5m, true,
                0, 1, 2, new DateTime(2023, 4, 3), null, null, null, null, ref lbl, false, 250000m, "H", "well", "draft");
            entry.funInsertSellerBuyerEntry(Db.Name, schema, "sro1", 403, 2023, 5, 'R', "25", "06", "270001", "45/1", "45/1", 2, "45/1", 1.5m, true,
                0, 1, 2, new DateTime(2023, 4, 3), Purchasers.Copy(), Parties("1|Shyam|V|Jadhav|Baramati|413102|0|1|7|1|maybe|45/1|"), null, null,
                ref lbl, false, 250000m, "H", "well", "sale deed");
            Assert.StartsWith("Error : ", lbl.Text);
            Assert.Equal(0, Rows("tblinputentry", 403) + Rows("tblpartydetails", 403));
        }

        /// <summary>
        /// Two bad seller rows. For 501 the tenth field, area, is "one"; for 502 the ispresent
        /// field is "maybe". Only the first is expected to add the "DataBase Related " text after
        /// the "Error : " prefix.
        /// </summary>
        [Theory]
        [InlineData(501, "1|Shyam|V|Jadhav|Baramati|413102|0|1|7|one|true|45/1|", "Error : DataBase Related ")]
        [InlineData(502, "1|Shyam|V|Jadhav|Baramati|413102|0|1|7|1|maybe|45/1|", "Error : ")]
        public void AFailedInsertLeavesNothingOfTheDocument(int doc, string seller, string message)
        {
            Label lbl = new Label();
            Single(doc, Parties(seller), lbl);
            Assert.StartsWith(message, lbl.Text);
            Assert.Equal(0, Rows("tblinputentry", doc));
            Assert.Equal(0, Rows("tblpartydetails", doc));
            // The number is still reported as free after the failure.
            Assert.True(entry.checkDocumentNumber(Db.Name, schema, "sro1", 2023, doc));
        }

        [Fact]
        public void AnUploadedDocumentIsReadForTheLrSideAndCanBeMarkedAndDeleted()
        {
            // Seeds a taluka whose sch_name is this schema (bound as @p0), article 705, village
            // 270601 in that taluka, and a division name for it. The LR and CTS readers take their
            // names from these masters.
            Db.Exec("DELETE FROM rcis_uni.m_taluka_census WHERE taluka_code='t706'; INSERT INTO rcis_uni.m_taluka_census (taluka_code, taluka_name, sch_name) VALUES ('t706','Indapur',@p0);"
                + "DELETE FROM rcis_uni.tblarticlemaster WHERE article_code=705; INSERT INTO rcis_uni.tblarticlemaster (article_code, m_article_name) VALUES (705,'खरेदी खत');"
                + "INSERT INTO " + schema + ".m_village_census (ccode, village_name, taluka_code) VALUES ('270601','Nimgaon','t706');"
                + "INSERT INTO " + schema + ".basic_info (census_code, division_name) VALUES ('270601','Ward 1')", schema);
            Label lbl = new Label();
            // Article 705 and taluka t706 stand where the other tests pass 5 and "06", so the
            // readers' joins find the seeded masters.
            entry.funInsertDataInputEntry(Db.Name, schema, "sro1", 601, 2023, 705, 'R', "25", "t706", "270601", "45/1", "45/1", 2, "45/1", 1.5m, true,
                0, 1, 2, new DateTime(2023, 4, 3), Purchasers.Copy(), Sellers.Copy(), null, null, ref lbl, false, 250000m, "H", "well", "sale deed");
            entry.funUploadInputEntry(Db.Name, schema, "sro1", 601, 2023, ref lbl);
            // The upload reports its own text in the label, different from the intake success
            // text.
            Assert.Equal(" दस्त अपलोड केला.", lbl.Text);
            // Once uploaded, the document no longer shows in the SRO-side reader.
            Assert.Empty(entry.FillDocumentInfo(Db.Name, schema, "sro1", 2023, 601).Tables[0].Rows);

            DataRow lr = entry.FillDocumentInfoFORLR(Db.Name, schema, 2023, 601).Tables[0].Rows.Cast<DataRow>().Single();
            // EffectArea "1.5.H" joins the area 1.5 and the unit "H" with a dot.
            Assert.Equal(("Indapur", "Nimgaon", "खरेदी खत", "1.5.H"), ((string)lr["Taluka"], (string)lr["Villge"], (string)lr["ArticleNo"], (string)lr["EffectArea"]));
            // Upload leaves status flag "A".
            Assert.Equal("A", entry.funCurrentflag(Db.Name, schema, 601, 2023).Tables[0].Rows[0]["statusflag"]);

            // After the flag update with "S" and "M", the CTS readers return the seeded division
            // name in the Villge column.
            entry.funupdateFlagStatus(Db.Name, schema, 601, 2023, "S", "M");
            Assert.Equal("Ward 1", entry.FillDocumentInfoFORCTS(Db.Name, schema, 2023, 601).Tables[0].Rows[0]["Villge"]);
            Assert.Equal("Ward 1", entry.FillDocumentInfoMultiplePropertyFORCTS(Db.Name, schema, 2023, 601).Tables[0].Rows[0]["Villge"]);
            // The delete removes the document row and its party rows.
            entry.funDeleteDataInputEntry(Db.Name, schema, "sro1", 601, 2023, ref lbl);
            Assert.Equal(0, Rows("tblinputentry", 601) + Rows("tblpartydetails", 601));
        }

        [Fact]
        public void TheMasterListsFillTheDropDowns()
        {
            // Seeds district d7, taluka t707 with sch_name sch707, village 270701, an SRO row for
            // the taluka, and an officer user of user_type '1' who is also in fpusers1.
            Db.Exec("DELETE FROM rcis_uni.m_district_census WHERE district_code='d7'; INSERT INTO rcis_uni.m_district_census (district_code, district_name, selected) VALUES ('d7','Pune','Y');"
                + "DELETE FROM rcis_uni.m_taluka_census WHERE taluka_code='t707'; INSERT INTO rcis_uni.m_taluka_census (taluka_code, taluka_name, sch_name) VALUES ('t707','Daund','sch707');"
                + "INSERT INTO " + schema + ".m_village_census (ccode, village_name, taluka_code) VALUES ('270701','Kedgaon','t707');"
                + "DELETE FROM rcis_uni.m_sro WHERE taluka_code='t707'; INSERT INTO rcis_uni.m_sro (taluka_code) VALUES ('t707');"
                + "INSERT INTO " + schema + ".m_officermast (username, ccode, user_type) VALUES ('tal7','270701','1'); INSERT INTO " + schema + ".fpusers1 (username) VALUES ('tal7')");
            Assert.Equal("Pune", entry.getDistrictName(Db.Name, "d7"));
            Assert.Equal("Daund", entry.GetTalukaNameByCode(Db.Name, "t707"));
            // Returns "1" for the census code seeded above.
            Assert.Equal("1", entry.funCCodeChekinOffimastfpuser(Db.Name, schema, "270701"));

            DropDownList ddl = new DropDownList();
            // With 'T' and a taluka filter, Items[1] is the first data row, after the leading item
            // shown in the last assertion. Its value joins the code and sch_name with '#', and its
            // text is the taluka name.
            entry.FillDistrictTalukaVillage(Db.Name, 'T', ddl, "taluka_code='t707'");
            Assert.Equal(("t707#sch707", "Daund"), (ddl.Items[1].Value, ddl.Items[1].Text));
            ddl = new DropDownList();
            // The schema overload takes the value column, then the text column, from the given
            // table and filter.
            entry.FillDropDownList(Db.Name, schema, ddl, "ccode,village_name", schema + ".m_village_census", "ccode='270701'");
            Assert.Equal(("270701", "Kedgaon"), (ddl.Items[1].Value, ddl.Items[1].Text));
            ddl = new DropDownList();
            // With a single column, the district name serves as the item value.
            entry.FillDropDownList(Db.Name, ddl, "district_name", "rcis_uni.m_district_census", "district_code='d7'");
            Assert.Equal("Pune", ddl.Items[1].Value);
            ddl = new DropDownList();
            // The filter joins m_sro to m_village_census in this schema. The list holds exactly
            // the leading item and the one village.
            entry.FillVillageFromSchema(Db.Name, schema, ddl, "m_sro.taluka_code=m_village_census.taluka_code and m_sro.taluka_code='t707'");
            Assert.Equal(new[] { "--निवडा--", "Kedgaon" }, ddl.Items.Cast<ListItem>().Select(i => i.Text));
        }

        [Fact]
        public void OtherRightsOfAMutationAreWrittenThroughTheDatabaseNamedAfterTheHash()
        {
            // Created only if absent, so reruns reuse the table.
            Db.Exec("CREATE TABLE IF NOT EXISTS " + schema + ".mut_others (ccode text, mut_no integer, firstname text, middlename text, surname text, address text, partytype text, khata_no text)");
            DataTable others = new DataTable();
            // The others rows use their own column set, with Address capitalised and a flag column
            // for the party type.
            foreach (string c in "PartyFName,PartyMName,PartyLName,Address,flag,khata_no".Split(',')) others.Columns.Add(c);
            others.Rows.Add("Ganga", "B", "Shinde", "Pune", "O", "3");
            Label lbl = new Label();
            // The connection name is Db.Name with '#' in front. The row still lands in this
            // database's table, where Db.Scalar reads it back.
            entry.funInsertMut_Others("#" + Db.Name, schema + ".mut_others", "270801", 12, others, ref lbl);
            Assert.Equal("माहिती साठवली", lbl.Text);
            Assert.Equal("Shinde", Db.Scalar("SELECT surname FROM " + schema + ".mut_others WHERE ccode='270801' AND mut_no=12"));
        }
    }
}
