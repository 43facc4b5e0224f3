/*
 * Exercises the mutation entry, update, delete, roll-back and reader methods of
 * clsCommonFunctionBoja and clsCommonFunc against a database reached through the Db helper, all
 * inside the schema held in s. Most tests seed their own village code with Village. The counter
 * therefore starts at 40, and the first entry becomes mutation 41 whatever mut_no the input row
 * carries. Entry and Pins build the two DataTables the methods take. The method under test writes
 * its message to a Label, and the written tables are read back with Count or Db.Query.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using TORTERIO.WebLMISLibrary;
using Xunit;

namespace Tests
{
    /// <summary>Encumbrance (boja) mutation entry, its verify form, update, delete and roll-back, as the entry page calls them.</summary>
    public class BojaTests
    {
        /// <summary>
        /// Schema name that Db.Schema gives for t_boja; every table in the queries and every entry
        /// call below is qualified with it.
        /// </summary>
        private readonly string s = Db.Schema("t_boja");
        /// <summary>
        /// xUnit builds a new class instance for each test, so this object is not shared between
        /// tests.
        /// </summary>
        private readonly clsCommonFunctionBoja boja = new clsCommonFunctionBoja();
        /// <summary>A village whose last mutation number is 40, with its talathi (user_type 1).</summary>
        internal static string Village(string s, string ccode)
        {
            // Two statements in one Exec, both bound to @p0. The census row's mut_no 40 is the
            // number the next entry moves past, which is why the tests look for 41 and 42. The
            // officer's username is 'talathi' followed by the code, the login the em_log check
            // expects.
            Db.Exec("INSERT INTO " + s + ".m_village_census (ccode, mut_no) VALUES (@p0, 40); INSERT INTO " + s
                + ".m_officermast (ccode, username, user_type) VALUES (@p0, 'talathi' || @p0, '1')", ccode);
            return ccode;
        }

        /// <summary>The entry page's row: columns by position as the entry methods read them, and the named ones.</summary>
        internal static DataTable Entry(string ccode, int mutNo)
        {
            DataTable t = new DataTable();
            // Column order matters as well as names, because some methods read cells by position.
            // Index 9, named ref_date2 here, is what funUpdateInputEntry stores as the buyer's
            // fname in the update test.
            foreach (string c in ("sr,ccode,mut_no,mut_type,mut_name,amount,doc_date,entry_date,ref_date1,ref_date2,mut_date,mut_info_date,"
                + "bank_name,address,usrno,khata_no,fname,mname,lname,topan_name,tenure_code,tenure_sub_code,user_name,fnameB,buyer_name,"
                + "information,information_old,information_new,information_original,seller_khata_no,khata_type,or_code1,khata_noS,"
                + "seller_name,seller_anne,seller_pai,bank_addr,deal,deal_old,deal_new").Split(','))
                t.Columns.Add(c);
            // Each date is a different day, so the readers' results show which column a value came
            // from: ref_date1 is the 10th, ref_date2 the 11th, mut_date the 12th and mut_info_date
            // the 13th. amount "50000" and usrno "7" come back as 50000m and 7m.
            t.Rows.Add("1", ccode, mutNo, "57", "boja", "50000", "2024-01-08", "2024-01-09", "2024-01-10", "2024-01-11", "2024-01-12", "2024-01-13",
                "Bank", "Pune", "7", "12", "Ram", "Hari", "Patil", "", "1", "0", "talathi", "SBI", "Ram Patil",
                "loan of 50000", "old text", "new text", "original text", "12", "1", "57", "12",
                "Ram Patil", "1.5", "0", "Pune branch", "deal text", "deal old", "deal new");
            return t;
        }

        internal static DataTable Pins(params string[] pins)
        {
            DataTable t = new DataTable();
            foreach (string c in "pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8".Split(','))
                t.Columns.Add(c);
            // One row per survey number given, with pin1 fixed to "1" and the other parts empty.
            // Pins() with no arguments yields an empty table, the case the no-survey test uses.
            foreach (string pin in pins)
                t.Rows.Add(pin, "1", "", "", "", "", "", "", "");
            return t;
        }

        private int Count(string table, string ccode, int mutNo)
        {
            // tblrordetails names its mutation column mutationno while the other tables use
            // mut_no. ccode and mutNo are bound as @p0 and @p1, and the table name is
            // concatenated.
            return Convert.ToInt32(Db.Scalar("SELECT count(*) FROM " + s + "." + table + " WHERE ccode=@p0 AND "
                + (table == "tblrordetails" ? "mutationno" : "mut_no") + "=@p1", ccode, mutNo));
        }

        [Fact]
        public void BojaEntryWritesEveryTableUnderTheNextMutationNumber()
        {
            string cc = Village(s, "270101");
            // The input's mut_no 5 is not used for numbering: the entry is stored under 41, and
            // the check below finds nothing under 5.
            DataTable e = Entry(cc, 5);
            Label l = new Label();
            boja.funInsertUpdateDataInputEntry_boja(Db.Name, s, Pins("101", "102"), ref e, ref l);

            // The label text ends with the new mutation number, 40 + 1.
            Assert.EndsWith("41", l.Text);
            // Both pins produce a full chain of register, survey, seller, buyer, deal and
            // tblrordetails rows, giving one joined row per survey. The ordering makes row 0 pin
            // 101.
            DataTable r = Db.Query("SELECT m.mut_type, m.amount, m.ref_date1, m.talathi_id, m.table_name, k.pin, k.or_code3, sl.fname,"
                + " sl.tenure_code, b.usrno, b.khata_no, b.buyer_doc_type1, d.deal_text_original, o.pending_mut_flag FROM " + s + ".mutregister m"
                + " JOIN " + s + ".mut_kharedi k USING (ccode, mut_no) JOIN " + s + ".mut_kharedi_seller sl USING (ccode, mut_no, pin)"
                + " JOIN " + s + ".mut_kharedi_buyer b USING (ccode, mut_no, pin) JOIN " + s + ".mut_deal d USING (ccode, mut_no, pin)"
                + " JOIN " + s + ".tblrordetails o ON o.ccode = m.ccode AND o.mutationno = m.mut_no AND o.pin = k.pin"
                + " WHERE m.ccode=@p0 AND m.mut_no=41 ORDER BY k.pin", cc);
            Assert.Equal(2, r.Rows.Count);
            DataRow row = r.Rows[0];
            // Besides values copied from the row (mut_type 57, amount, ref_date1, fname,
            // tenure_code, usrno, khata_no), the entry fills others: table_name "Talathi",
            // or_code3 66, buyer_doc_type1 57 and pending_mut_flag "T".
            Assert.Equal(new object[] { 57, 50000m, new DateTime(2024, 1, 10), "talathi", "Talathi", "101", 66, "Ram", 1, 7m, "12", 57,
                "original text", "T" }, row.ItemArray);
            Assert.Equal(0, Count("mutregister", cc, 5));
            // Exactly one insert is logged on mutregister, under the village's talathi login
            // rather than the row's user_name.
            Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM " + s + ".em_log WHERE login_id = @p0 AND table_name = @p1 AND action = 'insert'",
                "talathi" + cc, s + ".mutregister"));
        }

        [Fact]
        public void BojaVerifyFormLandsInTheVerifyTablesOnly()
        {
            string cc = Village(s, "270102");
            DataTable e = Entry(cc, 5);
            Label l = new Label();
            // The _verify form writes the same chain into the verify_ tables, with deal_text taken
            // from the information column.
            boja.funInsertUpdateDataInputEntry_boja_verify(Db.Name, s, Pins("101"), ref e, ref l);

            DataTable r = Db.Query("SELECT m.amount, m.table_name, k.pin, sl.lname, b.usrno, b.khata_no, d.deal_text FROM " + s + ".verify_mutregister m"
                + " JOIN " + s + ".verify_mut_kharedi k USING (ccode, mut_no) JOIN " + s + ".verify_mut_kharedi_seller sl USING (ccode, mut_no, pin)"
                + " JOIN " + s + ".verify_mut_kharedi_buyer b USING (ccode, mut_no, pin) JOIN " + s + ".verify_mut_deal d USING (ccode, mut_no, pin)"
                + " WHERE m.ccode=@p0 AND m.mut_no=41", cc);
            Assert.Equal(new object[] { 50000m, "Talathi", "101", "Patil", 7m, "12", "loan of 50000" }, r.Rows[0].ItemArray);
            // Nothing is written under 41 in the live mutregister.
            Assert.Equal(0, Count("mutregister", cc, 41));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void BojaUpdateRewritesAmountBuyerAndDeal(bool withSevarthId)
        {
            // The two theory cases use different village codes so their mutations stay apart.
            string cc = Village(s, withSevarthId ? "270104" : "270103");
            DataTable e = Entry(cc, 0);
            Label l = new Label();
            boja.funInsertUpdateDataInputEntry_boja(Db.Name, s, Pins("101"), ref e, ref l);

            // The first entry created 41, so the row is rebuilt with mut_no 41 for the update to
            // find it.
            e = Entry(cc, 41);
            e.Rows[0]["amount"] = "75000";
            e.Rows[0]["usrno"] = "9";
            e.Rows[0]["tenure_code"] = "2";
            e.Rows[0]["information"] = "loan of 75000";
            // The lambda captures l, so after each call l holds that call's message.
            Action<DataTable> update = entry =>
            {
                if (withSevarthId)
                    boja.funUpdateBojaEntrySevarthID(Db.Name, s, Pins("101"), ref entry, "sevarth1", ref l);
                else
                    boja.funUpdateBojaEntry(Db.Name, s, Pins("101"), ref entry, ref l);
            };
            update(e);

            DataTable r = Db.Query("SELECT m.amount, b.usrno, b.buyer_name, b.tenure_code, sl.tenure_code, d.deal_text FROM " + s + ".mutregister m"
                + " JOIN " + s + ".mut_kharedi_buyer b USING (ccode, mut_no) JOIN " + s + ".mut_kharedi_seller sl USING (ccode, mut_no)"
                + " JOIN " + s + ".mut_deal d USING (ccode, mut_no) WHERE m.ccode=@p0 AND m.mut_no=41", cc);
            // buyer_name is rebuilt as bank_name-address-amount, giving Bank-Pune-75000.
            // tenure_code 2 reaches both the buyer and the seller rows.
            Assert.Equal(new object[] { 75000m, 9m, "Bank-Pune-75000", 2, 2, "loan of 75000" }, r.Rows[0].ItemArray);
            Assert.NotEqual("माहिती साठवली नाही", l.Text);

            // Mutation 42 does not exist, so the update changes nothing and sets the same text the
            // failed-entry test expects.
            update(Entry(cc, 42));   // no such mutation
            Assert.Equal("माहिती साठवली नाही", l.Text);
        }

        [Fact]
        public void ASecondEntryInTheVillageTakesTheNextNumber()
        {
            string cc = Village(s, "270107");
            DataTable e = Entry(cc, 0);
            Label l = new Label();
            boja.funInsertUpdateDataInputEntry_boja(Db.Name, s, Pins("101"), ref e, ref l);
            e = Entry(cc, 0);
            // The counter moves on after each entry: the second call, again with mut_no 0, is
            // numbered 42 and leaves 41 in place.
            boja.funInsertUpdateDataInputEntry_boja(Db.Name, s, Pins("102"), ref e, ref l);

            Assert.EndsWith("42", l.Text);
            Assert.Equal(1, Count("mutregister", cc, 41));
            Assert.Equal(1, Count("mutregister", cc, 42));
        }

        [Fact]
        public void BojaDeleteRemovesTheMutation()
        {
            string cc = Village(s, "270105");
            DataTable e = Entry(cc, 0);
            Label l = new Label();
            boja.funInsertUpdateDataInputEntry_boja(Db.Name, s, Pins("101"), ref e, ref l);
            // Deletes by village and mutation number; the label receives the text asserted below.
            boja.funDeleteBojaEntry(Db.Name, s, cc, 41, ref l);

            foreach (string t in new[] { "mutregister", "mut_kharedi", "mut_kharedi_seller", "mut_kharedi_buyer" })
                Assert.Equal(0, Count(t, cc, 41));
            Assert.Equal("माहिती नष्ट झाली ", l.Text);
        }

        [Fact]
        public void AFailedEntryRollsBackItsOwnRowsAndLeavesTheInputNumbersMutation()
        {
            string cc = Village(s, "270106");
            DataTable e = Entry(cc, 0);
            Label l = new Label();
            boja.funInsertUpdateDataInputEntry_boja(Db.Name, s, Pins("101"), ref e, ref l);   // mutation 41

            e = Entry(cc, 41);
            // A tenure_code that cannot be parsed makes writing the seller rows throw.
            e.Rows[0]["tenure_code"] = "x";   // the seller rows cannot be written
            // The FormatException reaches the caller, and the label still receives the failure
            // text.
            Assert.Throws<FormatException>(() => boja.funInsertUpdateDataInputEntry_boja(Db.Name, s, Pins("101"), ref e, ref l));

            Assert.Equal("माहिती साठवली नाही", l.Text);
            // The failed entry would have been 42, and none of its register or survey rows remain.
            // Mutation 41, whose number the input row carries, is untouched.
            Assert.Equal(0, Count("mutregister", cc, 42));
            Assert.Equal(0, Count("mut_kharedi", cc, 42));
            Assert.Equal(1, Count("mutregister", cc, 41));
        }

        [Theory]
        [InlineData("funInsertUpdateDataInputEntry", "", "270110")]
        [InlineData("funInsertUpdateDataInputEntry_verify", "verify_", "270111")]
        [InlineData("funInsertUpdateDataInputEntry_taran", "", "270112")]
        [InlineData("funInsertUpdateDataInputEntry_taran_verify", "verify_", "270113")]
        [InlineData("funInsertUpdateDataInputEntry_GahanKhat", "", "270114")]
        [InlineData("funInsertUpdateDataInputEntry_GahanKhat_verify", "verify_", "270115")]
        [InlineData("funInsertUpdateDataInputEntry_Lease", "", "270116")]
        [InlineData("funInsertUpdateDataInputEntry_Lease_verify", "verify_", "270117")]
        [InlineData("funInsertUpdateDataInputEntrynew", "", "270118")]
        [InlineData("funInsertUpdateDataInputEntry_Japti", "", "270119")]
        [InlineData("funInsertUpdateDataInputEntry_Japti_verify", "verify_", "270120")]
        [InlineData("funInsertUpdateDataInputEntryreallocation", "", "270121")]
        [InlineData("funInsertUpdateDataInputEntryreallocation_verify", "verify_", "270122")]
        [InlineData("funInsertInputEntry_boja_kami", "", "270123")]
        [InlineData("funInsertInputEntry_boja_kami_verify", "verify_", "270124")]
        [InlineData("funInsertInputEntry", "", "270125")]
        [InlineData("funInsertUpdateDataInputEntry_boja", "", "270126")]
        public void EachEntryFormWritesRegisterSurveySellerAndBuyerUnderTheNextNumber(string method, string prefix, string ccode)
        {
            string cc = Village(s, ccode);
            DataTable e = Entry(cc, 5);
            foreach (string c in "mut_name,bank_name,address,fname,mname,lname,topan_name,user_name,fnameB,buyer_name,information,information_old,information_new,information_original,seller_name,bank_addr,deal,deal_old,deal_new".Split(','))
                e.Rows[0][c] = "D'" + e.Rows[0][c];   // names and texts as entered, with an apostrophe
            object[] args = { Db.Name, s, Pins("101"), e, new Label() };
            // Invoke writes ref parameters back into args. GetMethod by name alone throws
            // AmbiguousMatchException for an overloaded name, so each listed name must be declared
            // once.
            typeof(clsCommonFunctionBoja).GetMethod(method).Invoke(boja, args);

            foreach (string t in new[] { "mutregister", "mut_kharedi", "mut_kharedi_seller", "mut_kharedi_buyer" })
            {
                // Exactly one row must exist in each table of the chosen set under 41 and none in
                // the other set, so a verify form writes only verify_ tables and a live form only
                // live ones.
                Assert.Equal(1, Count(prefix + t, cc, 41));
                Assert.Equal(0, Count((prefix == "" ? "verify_" : "") + t, cc, 41));
            }
            // Verify forms leave tblrordetails empty; for live forms this count is not checked
            // here.
            if (prefix != "")
                Assert.Equal(0, Count("tblrordetails", cc, 41));
            // Neither deal table holds anything under the input number 5.
            Assert.Equal(0, Count("mut_deal", cc, 5) + Count("verify_mut_deal", cc, 5));
        }

        /// <summary>
        /// failedTable names where a failed entry stopped, and roll-back removes the tables written
        /// before it in the order mutregister, mut_kharedi, mut_kharedi_seller, mut_kharedi_buyer.
        /// With mut_kharedi_seller, for example, mutregister and mut_kharedi drop to 0 while seller
        /// and buyer stay at 1.
        /// </summary>
        [Theory]
        [InlineData("mut_kharedi", "270130", "mutregister")]
        [InlineData("mut_kharedi_seller", "270131", "mutregister,mut_kharedi")]
        [InlineData("mut_kharedi_buyer", "270132", "mutregister,mut_kharedi,mut_kharedi_seller")]
        public void RollBackAtAFailedTableRemovesTheTablesWrittenBeforeIt(string failedTable, string ccode, string removed)
        {
            string cc = Village(s, ccode);
            DataTable e = Entry(cc, 0);
            Label l = new Label();
            boja.funInsertUpdateDataInputEntry_boja(Db.Name, s, Pins("101"), ref e, ref l);
            boja.funcRollBackEntry(Db.Name, s, cc, 41, failedTable, ref l);

            foreach (string t in new[] { "mutregister", "mut_kharedi", "mut_kharedi_seller", "mut_kharedi_buyer" })
                Assert.Equal(Array.IndexOf(removed.Split(','), t) >= 0 ? 0 : 1, Count(t, cc, 41));
        }

        [Fact]
        public void InputEntryUpdateRewritesAmountDateAndBuyer()
        {
            string cc = Village(s, "270140");
            DataTable e = Entry(cc, 0);
            Label l = new Label();
            boja.funInsertUpdateDataInputEntry_boja(Db.Name, s, Pins("101"), ref e, ref l);
            e = Entry(cc, 41);
            e.Rows[0]["amount"] = "60000";
            e.Rows[0]["ref_date1"] = "2024-03-01";
            // Index 9 is the ref_date2 column by name, but funUpdateInputEntry reads it as the
            // buyer's fname, as the assertion below shows.
            e.Rows[0][9] = "Co-op Bank";
            boja.funUpdateInputEntry(Db.Name, s, Pins("101"), ref e, ref l);

            Assert.Equal("माहिती दुरुस्त झाली.", l.Text);
            // Besides the new amount, date and fname, buyer_name ends up as the deal column's
            // text.
            Assert.Equal(new object[] { 60000m, new DateTime(2024, 3, 1), "Co-op Bank", "deal text" }, Db.Query("SELECT m.amount, m.ref_date1, b.fname,"
                + " b.buyer_name FROM " + s + ".mutregister m JOIN " + s + ".mut_kharedi_buyer b USING (ccode, mut_no) WHERE ccode=@p0 AND mut_no=41", cc).Rows[0].ItemArray);
        }

        [Fact]
        public void DocumentReadersReturnTheEntrysBuyerSellerAndDates()
        {
            string cc = Village(s, "270141");
            DataTable e = Entry(cc, 0);
            Label l = new Label();
            boja.funInsertUpdateDataInputEntry_boja(Db.Name, s, Pins("101"), ref e, ref l);

            DataSet seller = null, dates = null;
            // seller and dates start null and are filled through ref, while the buyer set is the
            // return value.
            DataSet buyer = boja.FillDocumentInfo(Db.Name, s, cc, 41, "", ref seller, ref dates);
            Assert.Equal(new object[] { "Bank", "Pune", "12", 7m }, new[] { buyer.Tables[0].Rows[0]["fname"], buyer.Tables[0].Rows[0]["address"],
                buyer.Tables[0].Rows[0]["khata_no"], buyer.Tables[0].Rows[0]["usrno"] });
            Assert.Equal("Ram", seller.Tables[0].Rows[0]["fname"]);
            // The dates set holds amount, ref_date1 and ref_date2, with dates as dd/MM/yyyy
            // strings: 2024-01-10 becomes 10/01/2024.
            Assert.Equal(new object[] { 50000m, "10/01/2024", "11/01/2024" }, dates.Tables[0].Rows[0].ItemArray);

            DataSet record = boja.Fetch_RecordInfo(Db.Name, s, cc, 41, "", ref seller, ref dates);
            // The record reader returns the survey's or_code3 with the amount and a formatted
            // transdate1.
            Assert.Equal(new object[] { 66, 50000m, "10/01/2024" }, new[] { record.Tables[0].Rows[0]["or_code3"], record.Tables[0].Rows[0]["amount"],
                record.Tables[0].Rows[0]["transdate1"] });
            // Returns mut_type, then mut_info_date (13/01/2024) before mut_date (12/01/2024).
            Assert.Equal(new object[] { 57, "13/01/2024", "12/01/2024" },
                boja.FillDocumentInfo_pgselectMutation(Db.Name, s, cc, 41).Tables[0].Rows[0].ItemArray);
        }

        [Theory]
        [InlineData("", "270142")]
        [InlineData("verify_", "270143")]
        public void AddingNamesToAnOldKhataEntersEachNewHolderAsBuyer(string prefix, string ccode)
        {
            string cc = Village(s, ccode);
            // Two name rows become two buyer rows under the same mutation, both on the input's
            // khata_no 12.
            DataTable e = Entry(cc, 5), names = new DataTable();
            foreach (string c in "fname,mname,lname,topan_name,fullname".Split(','))
                names.Columns.Add(c);
            names.Rows.Add("Sita", "Ram", "Patil", "", "Sita Ram Patil");
            names.Rows.Add("Gita", "Ram", "Patil", "", "Gita Ram Patil");
            Label l = new Label();
            if (prefix == "")
                boja.funInsertUpdateAddInOld(Db.Name, s, Pins("101"), ref e, names, ref l);
            else
                boja.funInsertUpdateAddInOld_verify(Db.Name, s, Pins("101"), ref e, names, ref l);

            DataTable r = Db.Query("SELECT b.fname, b.buyer_name, b.khata_no, b.buyer_khata_type, s.seller_khata_no, k.or_code4 FROM " + s + "." + prefix
                + "mut_kharedi_buyer b JOIN " + s + "." + prefix + "mut_kharedi_seller s USING (ccode, mut_no) JOIN " + s + "." + prefix
                + "mut_kharedi k USING (ccode, mut_no) WHERE ccode=@p0 AND mut_no=41 ORDER BY b.fname", cc);
            // The row whose fname sorts first shows khata_no 12, buyer_khata_type "1" from
            // khata_type, seller_khata_no 12 and or_code4 1, with fullname as buyer_name.
            Assert.Equal(new object[] { "Gita", "Gita Ram Patil", "12", "1", "12", 1 }, r.Rows[0].ItemArray);
            Assert.Equal(2, r.Rows.Count);
        }

        [Fact]
        public void ListFillersBindTheRowsTheirConditionPicks()
        {
            // Three rows: khata 1 marked N with codes 3/1, khata 2 marked Y with 3/2, khata 3
            // marked N with 4/1. Each filler result below follows from these.
            Db.Exec("CREATE TABLE IF NOT EXISTS " + s + ".holders (ccode text, khata_no text, fname text, marked text, other_rights_code int, other_rights_sub_code int);"
                + "INSERT INTO " + s + ".holders VALUES ('270144', '1', 'Ram', 'N', 3, 1), ('270144', '2', 'Sita', 'Y', 3, 2), ('270144', '3', 'Gita', 'N', 4, 1)");
            string t = s + ".holders";
            DropDownList ddl = new DropDownList();
            boja.funSetDropDownList(Db.Name, ref ddl, t, "khata_no, fname", "ccode='270144'", "khata_no");
            // The first item is the placeholder text, followed by one item per row ordered by
            // khata_no.
            Assert.Equal(new[] { "--निवडा--", "Ram", "Sita", "Gita" }, Texts(ddl));
            // With 'Y', the row marked Y (khata 2) is left out.
            boja.funSetDropDownList(Db.Name, ref ddl, t, "khata_no, fname", "270144", 'Y', "khata_no", "fname", "khata_no");
            Assert.Equal(new[] { "--निवडा--", "Ram", "Gita" }, Texts(ddl));
            // The int overload picks other_rights_code 3, so khata 1 and 2; the table name carries
            // the alias a.
            boja.funSetDropDownList(Db.Name, ref ddl, t + " a", "khata_no, fname", 3, "khata_no", "fname", "khata_no");
            Assert.Equal(new[] { "--निवडा--", "Ram", "Sita" }, Texts(ddl));
            // Code 3 with sub code 2 leaves only khata 2.
            boja.funSetDropDownList_subCode(Db.Name, ref ddl, t + " a", "khata_no, fname", 3, 2, "", "fname", "khata_no");
            Assert.Equal(new[] { "--निवडा--", "Sita" }, Texts(ddl));
            boja.funSetDropDownList(Db.Name, ref ddl, t, "khata_no, fname", "marked='N'", "fname", "fname", "khata_no");
            // Ordered by fname, the item after the placeholder is khata 3, whose fname sorts first
            // among the N rows. Its Value is the khata_no.
            Assert.Equal("3", ddl.Items[1].Value);

            Assert.Single(boja.funReturnDataSet(Db.Name, t, "fname", "khata_no='2'", "").Tables[0].Rows);
            GridView g = new GridView();
            // Returns the number of rows bound: the N rows are khata 1 and 3, so grid row 1 is
            // khata 3.
            Assert.Equal(2, boja.funSetGridList(Db.Name, ref g, t, "khata_no, fname", "marked='N'", "khata_no"));
            Assert.Equal("Gita", g.Rows[1].Cells[1].Text);
            // When nothing matches, the method returns 0 and the grid shows a single row reading
            // No Record Found.
            Assert.Equal(0, boja.funSetGridList(Db.Name, ref g, t, "khata_no, fname", "marked='X'", ""));
            Assert.Equal("No Record Found", g.Rows[0].Cells[0].Text);
            // clsCommonFunc's grid filler returns the DataSet rather than a count.
            Assert.Equal(3, new clsCommonFunc().funSetGridList(Db.Name, ref g, t, "khata_no, fname", "ccode='270144'", "khata_no").Tables[0].Rows.Count);
            Assert.Equal(3, g.Rows.Count);
        }

        private static string[] Texts(DropDownList ddl)
        {
            string[] texts = new string[ddl.Items.Count];
            for (int i = 0; i < texts.Length; i++)
                texts[i] = ddl.Items[i].Text;
            return texts;
        }

        [Fact]
        public void MutationReaderByNumberReturnsTheEntry()
        {
            string cc = Village(s, "270145");
            DataTable e = Entry(cc, 0);
            Label l = new Label();
            boja.funInsertUpdateDataInputEntry_boja(Db.Name, s, Pins("101"), ref e, ref l);
            // This overload takes the village code and mutation number and builds the condition
            // from them.
            Assert.Equal("Bank", boja.funReturnDataSet(Db.Name, s + ".mut_kharedi_buyer", "fname", cc, 41, "").Tables[0].Rows[0][0]);
        }

        [Theory]
        [InlineData("", "270150")]
        [InlineData("SevarthID", "270151")]
        [InlineData("SevarthID_verify", "270152")]
        public void LandUseEntryOfTheCommonFormWritesTheAreaSentence(string form, string ccode)
        {
            string cc = Village(s, ccode);
            DataTable e = Entry(cc, 5);
            // amount holds the whole area and the used part separated by '-'. The entry puts both
            // parts into the buyer_name sentence asserted below, with buyer_doc_type1 52.
            e.Rows[0]["amount"] = "2 H-1 H";   // of the whole land, the part put to the new use
            Label l = new Label();
            clsCommonFunc common = new clsCommonFunc();
            if (form == "")
                common.funInsertUpdateDataInputEntry(Db.Name, s, Pins("101"), ref e, ref l);
            else if (form == "SevarthID")
                common.funInsertUpdateDataInputEntrySevarthID(Db.Name, s, Pins("101"), ref e, "sevarth1", ref l);
            else
                common.funInsertUpdateDataInputEntrySevarthID_verify(Db.Name, s, Pins("101"), ref e, "sevarth1", ref l);

            string v = form.EndsWith("verify") ? "verify_" : "";
            Assert.Equal(new object[] { 57, "101", "Ram", "एकूण जमिनीपैकी  2 H क्षेत्राचा वापर 1 H असा दाखल केला.", 52, "loan of 50000" },
                Db.Query("SELECT m.mut_type, k.pin, sl.fname, b.buyer_name, b.buyer_doc_type1, d.deal_text FROM " + s + "." + v + "mutregister m JOIN "
                + s + "." + v + "mut_kharedi k USING (ccode, mut_no) JOIN " + s + "." + v + "mut_kharedi_seller sl USING (ccode, mut_no, pin) JOIN "
                + s + "." + v + "mut_kharedi_buyer b USING (ccode, mut_no, pin) JOIN " + s + "." + v + "mut_deal d USING (ccode, mut_no, pin)"
                + " WHERE ccode=@p0 AND mut_no=41", cc).Rows[0].ItemArray);
            // Only the live form writes tblrordetails.
            Assert.Equal(v == "" ? 1 : 0, Count("tblrordetails", cc, 41));
        }

        [Fact]
        public void AFailedCommonEntryRollsBackUnderItsOwnNumber()
        {
            string cc = Village(s, "270153");
            DataTable e = Entry(cc, 41);
            // Without a '-', the used part is missing, and the entry throws
            // IndexOutOfRangeException while writing the buyer rows.
            e.Rows[0]["amount"] = "2 H";   // no used part: the buyer rows cannot be written
            Label l = new Label();
            // Occupies 41 beforehand, the number the input row carries. After the failure this row
            // must still be there, and nothing may remain under 42.
            Db.Exec("INSERT INTO " + s + ".mutregister (ccode, mut_no) VALUES (@p0, 41)", cc);   // another mutation, numbered as the input
            Assert.Throws<IndexOutOfRangeException>(() => new clsCommonFunc().funInsertUpdateDataInputEntrySevarthID(Db.Name, s, Pins("101"), ref e, "sevarth1", ref l));

            Assert.Equal(0, Count("mutregister", cc, 42));
            Assert.Equal(0, Count("mut_kharedi_seller", cc, 42));
            Assert.Equal(1, Count("mutregister", cc, 41));
        }

        [Theory]
        [InlineData(false, "270154")]
        [InlineData(true, "270155")]
        public void VerifyRollBackClearsTheVerifyTables(bool reentry, string ccode)
        {
            string cc = Village(s, ccode);
            DataTable e = Entry(cc, 5);
            Label l = new Label();
            boja.funInsertUpdateDataInputEntry_verify(Db.Name, s, Pins("101"), ref e, ref l);
            // A preview comment under 41 tells the two roll-backs apart: the plain one removes it
            // and the reentry one keeps it.
            Db.Exec("INSERT INTO " + s + ".preview_comments (ccode, mut_no) VALUES (@p0, 41)", cc);
            if (reentry)
                new clsCommonFunc().funcRollBackEntry_verify_reentry(Db.Name, s, cc, "41");
            else
                new clsCommonFunc().funcRollBackEntry_verify(Db.Name, s, cc, "41");

            foreach (string t in new[] { "mutregister", "mut_kharedi", "mut_kharedi_seller", "mut_kharedi_buyer" })
                Assert.Equal(0, Count("verify_" + t, cc, 41));
            Assert.Equal(reentry ? 1 : 0, Count("preview_comments", cc, 41));
        }

        [Theory]
        [InlineData(false, "270156")]
        [InlineData(true, "270162")]
        public void CommonRollBackRemovesTheMutation(bool bojaRollBack, string ccode)
        {
            string cc = Village(s, ccode);
            DataTable e = Entry(cc, 0);
            Label l = new Label();
            boja.funInsertUpdateDataInputEntry_boja(Db.Name, s, Pins("101"), ref e, ref l);
            if (bojaRollBack)
                boja.funcRollBackEntry(Db.Name, s, cc, 41);
            else
                new clsCommonFunc().funcRollBackEntry(Db.Name, s, cc, 41);

            // Both full roll-backs also clear mut_deal and tblrordetails, beyond the four tables
            // the partial roll-back works through.
            foreach (string t in new[] { "mutregister", "mut_kharedi", "mut_kharedi_seller", "mut_kharedi_buyer", "mut_deal", "tblrordetails" })
                Assert.Equal(0, Count(t, cc, 41));
        }

        /// <summary>An entry form given no survey number saves nothing, and takes back the register row it wrote.</summary>
        [Theory]
        [InlineData("reallocation_verify", "verify_", "270158")]
        [InlineData("common", "", "270159")]
        [InlineData("sevarth", "", "270160")]
        [InlineData("sevarth_verify", "verify_", "270161")]
        [InlineData("lease_verify", "verify_", "270163")]
        public void AnEntryWithoutSurveyNumbersIsNotSavedAndLeavesNoRegisterRow(string form, string prefix, string ccode)
        {
            string cc = Village(s, ccode);
            DataTable e = Entry(cc, 5);
            Label l = new Label();
            clsCommonFunc common = new clsCommonFunc();
            // Pins() is empty, so each form is given no survey number.
            if (form == "reallocation_verify")
                boja.funInsertUpdateDataInputEntryreallocation_verify(Db.Name, s, Pins(), ref e, ref l);
            else if (form == "lease_verify")
                boja.funInsertUpdateDataInputEntry_Lease_verify(Db.Name, s, Pins(), ref e, ref l);
            else if (form == "common")
                common.funInsertUpdateDataInputEntry(Db.Name, s, Pins(), ref e, ref l);
            else if (form == "sevarth")
                common.funInsertUpdateDataInputEntrySevarthID(Db.Name, s, Pins(), ref e, "sevarth1", ref l);
            else
                common.funInsertUpdateDataInputEntrySevarthID_verify(Db.Name, s, Pins(), ref e, "sevarth1", ref l);

            // Each form reports the failure text and leaves no register row under 41 in the set it
            // writes to.
            Assert.Equal("माहिती साठवली नाही", l.Text);
            Assert.Equal(0, Count(prefix + "mutregister", cc, 41));
        }

        [Fact]
        public void BulkSignedRorIsStoredForTheSurveyNumber()
        {
            // Stores survey 101 with pin1 "1" and the remaining pin parts empty; the last argument
            // is kept as sevarth_id.
            new clsCommonFunc().InsertBulkROR(Db.Name, s, "signed-xml", "270157", "101", "1", "", "", "", "", "", "", "", "sevarth1");
            Assert.Equal(new object[] { "101", "1", "sevarth1", "signed-xml" }, Db.Query("SELECT pin, pin1, sevarth_id, signed_data FROM " + s
                + ".ror_bulk_sign_data WHERE ccode='270157'").Rows[0].ItemArray);
        }
    }
}
