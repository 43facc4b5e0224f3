/*
 * Exercises the heirship mutation library. Each writer is called with the deceased holder's names,
 * an heirs table, the survey pins and the mutation details, and the rows it wrote are read back
 * with SQL against this class's schema. Villages and pins come from the BojaTests helpers, each
 * test using its own census code, and the dates d1 and d2 are shared. The writers cover the plain,
 * old/new deal text, verify, absent-holder and update variants, plus one failure that must leave
 * none of its rows. The last tests read a mutation back and fill holder dropdowns and grids from a
 * table created there.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using TORTERIO.WebLMISLibrary;
using Xunit;

namespace Tests
{
    /// <summary>Heirship (varas) mutation entry: the deceased holder's survey numbers pass to the heirs.</summary>
    public class VarsTests
    {
        /// <summary>
        /// This schema is passed explicitly to the BojaTests helpers and to every query.
        /// </summary>
        private readonly string s = Db.Schema("t_boja");
        private readonly ClsVarsInformation vars = new ClsVarsInformation();

        /// <summary>
        /// d1 and d2 are passed as the reference dates and come back unchanged from the readers.
        /// </summary>
        private readonly DateTime d1 = new DateTime(2024, 2, 1), d2 = new DateTime(2024, 2, 2);

        /// <summary>The heirs as the heirship page lists them (usrno, names, age, relation, minor's guardian).</summary>
        internal static DataTable Heirs(params string[] fnames)
        {
            // Nine text columns. usrno is the 1-based row position as text, and every heir gets
            // the same middle and last name, age "30", relation "son" and an empty guardian. Tests
            // overwrite buyer_age to try blank or non-numeric values.
            DataTable t = new DataTable();
            foreach (string c in "usrno,topan_name,fname,mname,lname,address,buyer_age,buyer_relation,buyer_apk".Split(','))
                t.Columns.Add(c);
            for (int i = 0; i < fnames.Length; i++)
                t.Rows.Add((i + 1).ToString(), "", fnames[i], "Ram", "Patil", "", "30", "son", "");
            return t;
        }

        private DataTable Rows(string sql, string ccode)
        {
            // Queries write {s} where the schema goes; the census code is bound as @p0.
            return Db.Query(sql.Replace("{s}", s), ccode);
        }

        [Fact]
        public void HeirshipEntryWritesTheMutationWithEveryHeir()
        {
            string cc = BojaTests.Village(s, "270201");
            Label l = new Label();
            // Holder "Ram Hari Patil" on pin 201 with two heirs, mutation type "3" and name
            // "varas", reference "12/2024", dates d1 and d2, and the mutation date as the text
            // "2024-02-03".
            vars.funtblMutvarRgister(Db.Name, s, "talathi1", cc, "0", "", "3", "varas", "Ram", "Hari", "Patil", Heirs("Shyam", "Sita"),
                BojaTests.Pins("201"), "12/2024", d1, d2, "2024-02-03", "2024-02-04", "heirs entered", null, ref l);

            // The label ends with the new mutation number, 41 here, which every following query
            // uses.
            Assert.Equal("माहिती साठवली फ़्रेरफ़ार क्रमांक .41", l.Text);
            // mut_type goes in as the string "3" and comes back as integer 3; mut_date comes back
            // parsed from "2024-02-03".
            Assert.Equal(new object[] { 3, "varas", "talathi1", "12/2024", d1, new DateTime(2024, 2, 3) },
                Rows("SELECT mut_type, mut_name, talathi_id, ref_no1, ref_date1, mut_date FROM {s}.mutregister WHERE ccode=@p0 AND mut_no=41", cc).Rows[0].ItemArray);
            // The seller row carries the holder's first name and pin. The matching mut_kharedi row
            // has or_code3 64 and remark "Itar-M".
            Assert.Equal(new object[] { "Ram", "201", 64, "Itar-M" },
                Rows("SELECT s.fname, s.pin, k.or_code3, k.remark FROM {s}.mut_kharedi_seller s JOIN {s}.mut_kharedi k USING (ccode, mut_no, pin) WHERE ccode=@p0 AND mut_no=41", cc).Rows[0].ItemArray);
            // Heirs are joined to mut_others on first name, so each heir must also have been
            // written there.
            DataTable heirs = Rows("SELECT b.usrno, b.fname, b.buyer_age, b.buyer_relation, o.firstname FROM {s}.mut_kharedi_buyer b JOIN {s}.mut_others o"
                + " ON o.ccode = b.ccode AND o.mut_no = b.mut_no AND o.firstname = b.fname WHERE b.ccode=@p0 AND b.mut_no=41 ORDER BY b.usrno", cc);
            // The second heir's usrno "2" comes back as decimal 2, and age "30" as integer 30.
            Assert.Equal(new object[] { 2m, "Sita", 30, "son", "Sita" }, heirs.Rows[1].ItemArray);
            Assert.Equal("heirs entered", Rows("SELECT deal_text FROM {s}.mut_deal WHERE ccode=@p0 AND mut_no=41", cc).Rows[0][0]);
            // Exactly one ROR row with pending flag 'T' for this mutation.
            Assert.Equal(1, Rows("SELECT * FROM {s}.tblrordetails WHERE ccode=@p0 AND mutationno=41 AND pending_mut_flag='T'", cc).Rows.Count);
        }

        [Fact]
        public void HeirshipEntryWithOldAndNewDealTextKeepsAllThree()
        {
            string cc = BojaTests.Village(s, "270202");
            Label l = new Label();
            // The four deal texts, "deal", "old", "new" and "original", each go to their own
            // mut_deal column.
            vars.funtblMutvarRgister_new(Db.Name, s, "talathi1", cc, "0", "", "3", "varas", "Ram", "Hari", "Patil", Heirs("Shyam"),
                BojaTests.Pins("201"), "12", d1, d2, "2024-02-03", "2024-02-04", "deal", "old", "new", "original", null, ref l);

            Assert.Equal(new object[] { "deal", "old", "new", "original", "Shyam" }, Rows("SELECT d.deal_text, d.deal_text_old, d.deal_text_new,"
                + " d.deal_text_original, b.fname FROM {s}.mut_deal d JOIN {s}.mut_kharedi_buyer b USING (ccode, mut_no, pin) WHERE ccode=@p0 AND mut_no=41", cc).Rows[0].ItemArray);
        }

        [Fact]
        public void HeirshipVerifyFormLandsInTheVerifyTables()
        {
            string cc = BojaTests.Village(s, "270203");
            Label l = new Label();
            // The verify variant takes the same arguments as the plain writer.
            vars.funtblMutvarRgister_verify(Db.Name, s, "talathi1", cc, "0", "", "3", "varas", "Ram", "Hari", "Patil", Heirs("Shyam"),
                BojaTests.Pins("201"), "12", d1, d2, "2024-02-03", "2024-02-04", "heirs entered", null, ref l);

            Assert.Equal(new object[] { "varas", "Ram", "Shyam", 1m, "heirs entered" }, Rows("SELECT m.mut_name, s.fname, b.fname, b.usrno, d.deal_text"
                + " FROM {s}.verify_mutregister m JOIN {s}.verify_mut_kharedi_seller s USING (ccode, mut_no) JOIN {s}.verify_mut_kharedi_buyer b"
                + " USING (ccode, mut_no, pin) JOIN {s}.verify_mut_deal d USING (ccode, mut_no, pin) WHERE ccode=@p0 AND mut_no=41", cc).Rows[0].ItemArray);
            // The main mutregister has nothing for the village, so the verify write went only to
            // the verify_ tables.
            Assert.Empty(Rows("SELECT * FROM {s}.mutregister WHERE ccode=@p0", cc).Rows);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void HeirshipOfAnAbsentHolderNamesTheOldHolderAsSeller(bool verify)
        {
            // Each variant gets its own village so the two theory cases stay apart.
            string cc = BojaTests.Village(s, verify ? "270205" : "270204");
            string v = verify ? "verify_" : "";
            Label l = new Label();
            // A separate one-row table hak with a blank age; only the non-verify writer receives
            // it.
            DataTable hak = Heirs("Gita");
            hak.Rows[0]["buyer_age"] = "";
            if (verify)
                vars.funtblMutvarRgister_apk_verify(Db.Name, s, "talathi1", cc, "0", "", "3", "varas", "Ram", "Hari", "Patil", "Old", "Holder", "Apk",
                    Heirs("Shyam"), BojaTests.Pins("201"), "12", d1, d2, "2024-02-03", "2024-02-04", "deal", null, ref l);
            else
                vars.funtblMutvarRgister_apk(Db.Name, s, "talathi1", cc, "0", "", "3", "varas", "Ram", "Hari", "Patil", "Old", "Holder", "Apk",
                    Heirs("Shyam"), BojaTests.Pins("201"), "12", d1, d2, "2024-02-03", "2024-02-04", "deal", hak, ref l);

            // The seller row takes the absent holder's names, first "Old" and last "Apk". v
            // switches the tables to the verify_ set.
            Assert.Equal(new object[] { "Old", "Apk", "Shyam" }, Rows("SELECT s.fname, s.lname, b.fname FROM {s}." + v + "mut_kharedi_seller s"
                + " JOIN {s}." + v + "mut_kharedi_buyer b USING (ccode, mut_no, pin) WHERE ccode=@p0 AND mut_no=41", cc).Rows[0].ItemArray);
            if (!verify)
                Assert.Equal("Gita", Rows("SELECT fname FROM {s}.mut_kharedi_hak_sod_seller WHERE ccode=@p0 AND mut_no=41", cc).Rows[0][0]);
        }

        [Fact]
        public void HeirshipUpdateReplacesTheHeirsAndTheDeal()
        {
            string cc = BojaTests.Village(s, "270206");
            Label l = new Label();
            // The first write stores two heirs under mutation 41.
            vars.funtblMutvarRgister(Db.Name, s, "talathi1", cc, "0", "", "3", "varas", "Ram", "Hari", "Patil", Heirs("Shyam", "Sita"),
                BojaTests.Pins("201"), "12", d1, d2, "2024-02-03", "2024-02-04", "heirs entered", null, ref l);
            DataTable heirs = Heirs("Geeta");
            heirs.Rows[0]["buyer_age"] = "";
            // The update addresses the mutation by its number as the string "41" and passes one
            // heir with a blank age.
            vars.funtblupdateMutvarRgister(Db.Name, s, "talathi1", cc, "41", d1, "3", "varas", "Ram", "Hari", "Patil", heirs,
                BojaTests.Pins("201"), "heir corrected", ref l);

            Assert.Equal("माहिती दुरुस्त झाली.", l.Text);
            DataTable r = Rows("SELECT b.fname, b.buyer_doc_type1, d.deal_text FROM {s}.mut_kharedi_buyer b JOIN {s}.mut_deal d USING (ccode, mut_no, pin)"
                + " WHERE ccode=@p0 AND mut_no=41", cc);
            // buyer_doc_type1 is 64 on the new heir's row. The single joined row shows that both
            // earlier heirs and the old deal were replaced.
            Assert.Equal(new object[] { "Geeta", 64, "heir corrected" }, r.Rows[0].ItemArray);
            Assert.Equal(1, r.Rows.Count);
        }

        [Fact]
        public void AFailedHeirshipEntryRollsBackTheRowsAlreadyWritten()
        {
            string cc = BojaTests.Village(s, "270207");
            DataTable heirs = Heirs("Shyam");
            heirs.Rows[0]["buyer_age"] = "thirty";   // the heir's row cannot be written
            Label l = new Label();
            // The call throws, and the label holds the failure text. No rows are left in any of
            // the four tables for this village, so rows the call had already written were rolled
            // back.
            Assert.ThrowsAny<Exception>(() => vars.funtblMutvarRgister(Db.Name, s, "talathi1", cc, "0", "", "3", "varas", "Ram", "Hari", "Patil",
                heirs, BojaTests.Pins("201"), "12", d1, d2, "2024-02-03", "2024-02-04", "heirs entered", null, ref l));

            Assert.Equal("समस्या :माहिती साठवली नाही", l.Text);
            foreach (string t in new[] { "mutregister", "mut_kharedi", "mut_kharedi_seller", "mut_kharedi_buyer" })
                Assert.Empty(Rows("SELECT * FROM {s}." + t + " WHERE ccode=@p0", cc).Rows);
        }

        [Fact]
        public void MutationReadersReturnTheHeirshipEntry()
        {
            string cc = BojaTests.Village(s, "270208");
            Label l = new Label();
            vars.funtblMutvarRgister(Db.Name, s, "talathi1", cc, "0", "", "3", "varas", "Ram", "Hari", "Patil", Heirs("Shyam", "Sita"),
                BojaTests.Pins("201"), "12", d1, d2, "2024-02-03", "2024-02-04", "heirs entered", null, ref l);

            // The seller name comes back as its three parts in order.
            Assert.Equal(new object[] { "Ram", "Hari", "Patil" }, vars.funGetSellername(Db.Name, s, cc, "41").Tables[0].Rows[0].ItemArray);
            Assert.Equal("201", vars.funGetSellerpin(Db.Name, s, cc, "41").Tables[0].Rows[0]["pin"]);
            Assert.Equal(2, vars.funGetBuyer(Db.Name, s, cc, "41").Tables[0].Rows.Count);
            // Reference number, then d1 and d2.
            Assert.Equal(new object[] { "12", d1, d2 }, vars.funGetMutKhardiDetail(Db.Name, s, cc, "41").Tables[0].Rows[0].ItemArray);
            Assert.Equal("varas", vars.funGetMutdetail(Db.Name, s, cc, "41").Tables[0].Rows[0]["mut_name"]);
            // The count of buyer rows for mutation 41, one per heir.
            Assert.Equal(2, vars.funCheckMutDeatil(Db.Name, s, "mut_kharedi_buyer", cc, "41"));
        }

        [Fact]
        public void HolderListsPickTheHoldersTheirConditionNames()
        {
            // Three holders: two unmarked ones on khata 1, one with extra text in lname, and one
            // marked holder on khata 2 whose lname is only that kind of text.
            Db.Exec("CREATE TABLE IF NOT EXISTS " + s + ".vholders (ccode text, khata_no text, fname text, mname text, lname text, marked text, name text, pname text);"
                + "INSERT INTO " + s + ".vholders VALUES ('270209', '1', 'Ram', 'Hari', 'Patil', 'N', 'Ram Hari Patil', 'a'),"
                + " ('270209', '1', 'Sita', 'Ram', 'Patil अ.पा.क.', 'N', 'Sita Ram Patil', 'b'), ('270209', '2', 'Gita', 'Ram', 'ए कु मॅ', 'Y', 'Gita', 'c')");
            DropDownList ddl = new DropDownList();
            // The ref overload takes a raw where clause. Items[1] is the first data row after
            // ordering by fname, so marked rows are excluded.
            vars.FillDropDownList(Db.Name, s, ref ddl, "khata_no, fname", "vholders", "marked='N' ORDER BY fname");
            Assert.Equal("Ram", ddl.Items[1].Text);
            // The overload taking census code and 'Y' leaves three items on the reused list.
            vars.FillDropDownList(Db.Name, s, ddl, "khata_no, fname", "vholders", "270209", 'Y');
            Assert.Equal(3, ddl.Items.Count);
            // FillDropDownListApak picks the holder whose lname carries "अ.पा.क.".
            vars.FillDropDownListApak(Db.Name, s, ddl, "khata_no, fname", "vholders", "270209", 'Y');
            Assert.Equal("Sita", ddl.Items[1].Text);
            // FillDropDownListAkumay with 'N' picks the marked holder whose lname is "ए कु मॅ".
            vars.FillDropDownListAkumay(Db.Name, s, ddl = new DropDownList(), "khata_no, fname", "vholders", "270209", 'N');
            Assert.Equal("Gita", ddl.Items[1].Text);
            // FillDropDownListText uses the single "name" column for the item text.
            vars.FillDropDownListText(Db.Name, s, ddl = new DropDownList(), "name", "vholders", "khata_no='2'");
            Assert.Equal("Gita", ddl.Items[1].Text);

            GridView g = new GridView();
            Assert.Equal(3, vars.FillGridView(Db.Name, s, ref g, "fname", "vholders", "ccode='270209'").Tables[0].Rows.Count);
            // Holder filter by khata and the three name parts matches exactly one row.
            Assert.Single(vars.FillGridView(Db.Name, s, ref g, "fname", "vholders", "1", "Ram", "Hari", "Patil").Tables[0].Rows);
            // The Varas overload on khata 2 and those names finds nothing.
            Assert.Empty(vars.FillGridView_Varas(Db.Name, s, ref g, "fname", "vholders", "2", "Gita", "Ram", "ए कु मॅ").Tables[0].Rows);
            Assert.Single(vars.FillGridView_Varas(Db.Name, s, "270209", ref g, "fname", "vholders", "1", "Sita Ram Patil अ.पा.क.").Tables[0].Rows);
            Assert.Single(vars.FillGridViewnew(Db.Name, s, ref g, "fname", "vholders", "1", "Sita", "Ram", "270209").Tables[0].Rows);
            Assert.Single(vars.FillGridViewnew(Db.Name, s, ref g, "fname", "vholders", "2", "Gita", "Ram").Tables[0].Rows);
            // The '%' arguments act as wildcards and match both holders on khata 1.
            Assert.Equal(2, vars.FillGridViewnew_apk(Db.Name, s, ref g, "fname", "vholders", "1", "%", "%").Tables[0].Rows.Count);
            // g.Rows is filled, so FillGridViewnew_apk bound the grid as well as returning the
            // set.
            Assert.Equal(2, g.Rows.Count);
        }
    }
}
