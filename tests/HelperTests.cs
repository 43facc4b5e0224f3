/*
 * Exercises the shared database helper classes clscommonfun, clscommonfunfaq, clscommonfunedit,
 * clsCommonFunctions, clsCommonFunction and clsCommonFunc against real tables, then reads results
 * back with plain SQL to confirm each write. HelperTables seeds a fresh pair of tables for each
 * test class instance. Its Rows and Items methods flatten table contents and list items into
 * comma-joined strings, so one Assert.Equal checks order and content together. In the
 * caller-command tests, one DbCommand from DataBaseHandler is passed by ref through several helper
 * calls in a row. Tests that touch shared tables first delete their own keyed rows, so the
 * assertions see only what that test wrote.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Web.UI.WebControls;
using PdeClassLibrary;
using TORTERIO.WebLMISLibrary;
using Xunit;

namespace Tests
{
    /// <summary>Tables the helper tests make in their own schema: a code list and a login list, one pair per helper class.</summary>
    internal static class HelperTables
    {
        /// <summary>
        /// Creates the code table and its _login twin if they are absent, then empties and reseeds
        /// both. Every call leaves exactly rows a/first/1 and b/second/2 and login u1 with password
        /// old, whatever earlier tests wrote. xUnit builds a new test class instance for each test,
        /// so the field initialisers that call this reseed before every test. Returns the
        /// schema-qualified name that the helpers take as their table argument; the login table is
        /// that name plus _login.
        /// </summary>
        public static string Make(string name)
        {
            Db.Schema("t_helpers");
            // The DELETE after each CREATE is needed because IF NOT EXISTS keeps an existing table
            // together with its old rows.
            Db.Exec("CREATE TABLE IF NOT EXISTS t_helpers." + name + " (code text, body text, n integer); DELETE FROM t_helpers." + name + ";"
                + " INSERT INTO t_helpers." + name + " VALUES ('a', 'first', 1), ('b', 'second', 2);"
                + " CREATE TABLE IF NOT EXISTS t_helpers." + name + "_login (username text, password text); DELETE FROM t_helpers." + name + "_login;"
                + " INSERT INTO t_helpers." + name + "_login VALUES ('u1', 'old')");
            return "t_helpers." + name;
        }

        /// <summary>
        /// Flattens a table to code=body pairs sorted by code; for example, after a is deleted and
        /// c updated it yields b=second,c=THIRD,d=fourth. The coalesce stops a null body from
        /// turning the whole concatenation null.
        /// </summary>
        public static string Rows(string table)
        {
            return string.Join(",", Db.Query("SELECT code || '=' || coalesce(body, '') FROM " + table + " ORDER BY code").Rows.Cast<DataRow>().Select(r => r[0]));
        }

        /// <summary>
        /// An item whose value equals its text is printed once, so the prompt item appears bare and
        /// a bound row appears as value=text, as in --निवडा--,a=first.
        /// </summary>
        public static string Items(ListControl list)
        {
            return string.Join(",", list.Items.Cast<ListItem>().Select(i => i.Value == i.Text ? i.Text : i.Value + "=" + i.Text));
        }
    }

    /// <summary>clscommonfun: reads, writes and lists through the generic procedures, per database or state-wide (rcis_uni).</summary>
    public class CommonFunTests
    {
        /// <summary>
        /// Each test class uses its own table name, so classes that xUnit runs in parallel never
        /// share rows.
        /// </summary>
        private readonly string table = HelperTables.Make("fun_note");
        private readonly clscommonfun fun = new clscommonfun();

        [Fact]
        public void SelectInsertUpdateAndDeleteWorkOnATableATestMade()
        {
            // The first argument picks the database; the rest are table, select list, filter and
            // order, and an empty string leaves that part out.
            Assert.Equal("second", fun.funReturnSingleValue(Db.Name, table, "body", "code='b'", ""));
            Assert.Equal(2, fun.funReturnSingleValueInt(Db.Name, table, "n", "code='b'", ""));
            Assert.Equal(2, fun.funReturnDataSet(Db.Name, table, "code,body", "", "code").Tables[0].Rows.Count);
            // This two-argument overload runs a whole query text instead of building one from
            // parts.
            Assert.Equal("first", fun.funReturnDataSet(Db.Name, "select body from " + table + " where n=1").Tables[0].Rows[0][0]);

            // Each write reports one row affected. funInsertMaster takes schema and table
            // separately, t_helpers and fun_note, which name the same seeded table.
            Assert.Equal(1, fun.funInserSingleRecord(Db.Name, table, "code,body", "'c','third'"));
            Assert.Equal(1, fun.funInsertMaster(Db.Name, "t_helpers", "fun_note", "code,body", "'d','fourth'"));
            Assert.Equal(1, fun.funUpdateValue1(Db.Name, table, "body='THIRD'", "code='c'"));
            Assert.Equal(1, fun.funDeleteRecord(Db.Name, table, "code='a'"));
            // Trace: c and d are added, c is renamed THIRD and a is removed, leaving b, c and d.
            Assert.Equal("b=second,c=THIRD,d=fourth", HelperTables.Rows(table));
        }

        [Fact]
        public void StateWideFormsRunOnTheLinkageDatabase()
        {
            // These overloads omit the database argument or get a placeholder in it, and they
            // still read the seeded table.
            Assert.Equal("first", fun.funReturnSingleValueLink("ignored", table, "body", "code='a'", ""));
            Assert.Equal("second", fun.funReturnSingleValue(table, "body", "code='b'", ""));
            Assert.Equal(1, fun.funReturnSingleValueInt(table, "n", "code='a'", ""));
            Assert.Equal(2, fun.funReturnDataSet(table, "code", "", "").Tables[0].Rows.Count);
            Assert.Equal("b", fun.funReturnds(table, "code", "n=2", "").Tables[0].Rows[0][0]);

            // These writes return nothing that is checked; Rows confirms them. e is added and
            // renamed FIFTH and b is removed, leaving a=first,e=FIFTH.
            fun.funInserSingleRecord(table, "code,body", "'e','fifth'");
            fun.funUpdateValue(table, "body='FIFTH'", "code='e'");
            fun.funDeleteRecord(table, "code='b'");
            Assert.Equal("a=first,e=FIFTH", HelperTables.Rows(table));
        }

        [Fact]
        public void TheCallersCommandRunsEveryStepAndTheOwnRunnersUseItsConnection()
        {
            // The command starts with empty text as a stored procedure. Each call below gets it by
            // ref instead of making its own.
            DataBaseHandler handler = new DataBaseHandler(Db.Name, "database Connection String");
            DbCommand cmd = handler.SetCommandText("", CommandType.StoredProcedure);
            // The ref-command forms return -1 rather than a row count. Through the same command, f
            // and g are written, f is updated and g is deleted.
            Assert.Equal(-1, fun.funInserSingleValue(Db.Name, table, "code,body", "'f','sixth'", ref cmd));
            Assert.Equal(-1, fun.funInserSingleRecord(Db.Name, table, "code,body", "'g','seventh'", ref cmd));
            Assert.Equal(-1, fun.funUpdateValue(Db.Name, table, "body='SIXTH'", "code='f'", ref cmd));
            Assert.Equal(-1, fun.funDeleteRecord(Db.Name, table, "code='g'", ref cmd));
            Assert.Equal("SIXTH", fun.funReturnSingleValue(Db.Name, table, "body", "code='f'", "", ref cmd));

            // A plain text command from the same handler goes through ExecuteNonQuery, which
            // returns 1 for the single f row and restores the seeded a,b.
            cmd = handler.SetCommandText("DELETE FROM " + table + " WHERE code='f'", CommandType.Text);
            Assert.Equal(1, fun.ExecuteNonQuery(cmd));
            Assert.Equal("a=first,b=second", HelperTables.Rows(table));
        }

        [Fact]
        public void ListsAndGridsAreBoundFromTheTable()
        {
            DropDownList ddl = new DropDownList();
            // funSetDropDownListNew binds code as value and body as text with no prompt; the other
            // forms put the prompt item first.
            fun.funSetDropDownListNew(Db.Name, ref ddl, table, "code,body", "", "code");
            Assert.Equal("a=first,b=second", HelperTables.Items(ddl));
            // Each call replaces the earlier items instead of appending, so after the n=2 filter
            // only the prompt and b remain.
            fun.funSetDropDownList(Db.Name, ref ddl, table, "code,body", "n=2", "");
            Assert.Equal("--निवडा--,b=second", HelperTables.Items(ddl));
            // This overload also returns the data set it bound, which here is one row for n=1.
            Assert.Single(fun.funSetDropDownList(Db.Name, ref ddl, table, "code,body", "n=1", "", "").Tables[0].Rows);
            fun.funSetDropDownList_new_template(Db.Name, ref ddl, table, "code,body", "n=1", "");
            Assert.Equal("--निवडा--,a=first", HelperTables.Items(ddl));
            // The order text is passed through, so code desc lists b before a, even with a
            // placeholder database argument.
            fun.funSetDropDownList1("ignored", ref ddl, table, "code,body", "", "code desc");
            Assert.Equal("--निवडा--,b=second,a=first", HelperTables.Items(ddl));
            fun.funSetDropDownList_new("ignored", ref ddl, table, "code,body", "n=2", "");
            Assert.Equal("--निवडा--,b=second", HelperTables.Items(ddl));

            GridView gv = new GridView();
            // The helper binds the grid itself, so its rows exist without a DataBind here, and
            // cell 0 holds code.
            fun.funSetGridList(Db.Name, ref gv, table, "code,body", "", "code");
            Assert.Equal("a,b", string.Join(",", gv.Rows.Cast<GridViewRow>().Select(r => r.Cells[0].Text)));
            gv = new GridView();
            // With no row matching n=9, the returned table is empty and the grid is left with no
            // DataSource.
            Assert.Empty(fun.funSetGridList(Db.Name, ref gv, table, "code", "n=9", "").Tables[0].Rows);
            Assert.Null(gv.DataSource);
        }

        [Fact]
        public void ReadersReadTheTable()
        {
            // Both reader forms return a reader positioned before the first row; using disposes
            // each one before the next is checked.
            foreach (DbDataReader reader in new[] { fun.funReturnDataReader(Db.Name, table, "body", "code='a'", ""), fun.funReturnDataReader1(Db.Name, table, "body", "code='a'", "") })
                using (reader)
                {
                    Assert.True(reader.Read());
                    Assert.Equal("first", reader.GetString(0));
                }
        }

        [Fact]
        public void The8AAreaSumsTheUnmarkedKhataRowsOfEachSurvey()
        {
            // Both tables share ten key columns, pin through pin8 and khata_no. survey adds five
            // decimal sums; khata adds a marked flag and the area, assessment and money parts as
            // text.
            DataTable survey = new DataTable(), khata = new DataTable();
            foreach (string c in "pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,khata_no".Split(','))
            {
                survey.Columns.Add(c);
                khata.Columns.Add(c);
            }
            foreach (string c in "sum_total_area,sum_area,sum_assessment,sum_anne,sum_pai".Split(','))
                survey.Columns.Add(c, typeof(decimal));
            foreach (string c in "marked,total_area_h,potkharaba,assessment,anne,pai".Split(','))
                khata.Columns.Add(c);
            // One survey row and three khata rows share the same key, and the middle khata row is
            // marked Y.
            survey.Rows.Add("5", "", "", "", "", "", "", "", "", "K1");
            khata.Rows.Add("5", "", "", "", "", "", "", "", "", "K1", "N", "1.5", "0.5", "10", "2", "3");
            khata.Rows.Add("5", "", "", "", "", "", "", "", "", "K1", "Y", "9", "9", "9", "9", "9");
            khata.Rows.Add("5", "", "", "", "", "", "", "", "", "K1", "N", "1", "0", "5", "1", "1");
            // The command is null and the first arguments are placeholders; only the sums in the
            // returned table are checked.
            DbCommand cmd = null;
            DataRow row = fun.funUpdateArea8aDS("form8a", survey, khata, "H1", ref cmd).Rows[0];
            // Skip(10) passes the key columns. Only the two N rows count: sum_total_area =
            // 1.5+0.5+1+0 = 3.0, sum_area = 1.5+1 = 2.5, assessment 10+5 = 15, anne 2+1 = 3, pai
            // 3+1 = 4.
            Assert.Equal("3.0|2.5|15|3|4", string.Join("|", row.ItemArray.Skip(10)));
        }

        [Theory]
        [InlineData("old", "Paswword Updated", "new")]
        [InlineData("wrong", "Password Not Changed", "old")]
        public void APasswordChangesOnlyWithTheOldPassword(string oldPass, string message, string stored)
        {
            Label lbl = new Label();
            // Seeded u1 has password old, so old succeeds and stores new, while wrong leaves old
            // in place and sets the other message.
            fun.funUpdatePassword(Db.Name, table + "_login", oldPass, "new", "u1", ref lbl);
            Assert.Equal(message, lbl.Text);
            Assert.Equal(stored, Db.Scalar("SELECT password FROM " + table + "_login WHERE username='u1'"));
        }
    }

    /// <summary>clscommonfunfaq: the same reads, writes and lists on the FAQ and linkage connection strings, and the object check.</summary>
    public class CommonFunFaqTests
    {
        private readonly string table = HelperTables.Make("faq_note");
        private readonly clscommonfunfaq faq = new clscommonfunfaq();

        [Fact]
        public void SelectInsertUpdateAndDeleteWorkOnATableATestMade()
        {
            // Each read has a database-first form and a state-wide form, and both must find the
            // same seeded rows.
            Assert.Equal("second", faq.funReturnSingleValue(Db.Name, table, "body", "code='b'", ""));
            Assert.Equal("first", faq.funReturnSingleValue(table, "body", "code='a'", ""));
            Assert.Equal("first", faq.funReturnSingleValueLink("ignored", table, "body", "code='a'", ""));
            Assert.Equal(2, faq.funReturnSingleValueInt(Db.Name, table, "n", "code='b'", ""));
            Assert.Equal(1, faq.funReturnSingleValueInt(table, "n", "code='a'", ""));
            Assert.Equal(2, faq.funReturnDataSet(Db.Name, table, "code", "", "").Tables[0].Rows.Count);
            Assert.Equal(2, faq.funReturnDataSet(table, "code", "", "").Tables[0].Rows.Count);
            Assert.Equal("b", faq.funReturnds(table, "code", "n=2", "").Tables[0].Rows[0][0]);
            Assert.Equal("first", faq.funReturnDataSet(Db.Name, "select body from " + table + " where n=1").Tables[0].Rows[0][0]);

            // Trace: c and d are added and renamed THIRD and FOURTH, and a is removed.
            faq.funInserSingleRecord(table, "code,body", "'c','third'");
            faq.funInserSingleRecord(Db.Name, table, "code,body", "'d','fourth'");
            faq.funUpdateValue(table, "body='THIRD'", "code='c'");
            faq.funUpdateValue1(Db.Name, table, "body='FOURTH'", "code='d'");
            faq.funDeleteRecord(Db.Name, table, "code='a'");
            Assert.Equal("b=second,c=THIRD,d=FOURTH", HelperTables.Rows(table));
        }

        [Fact]
        public void TheCallersCommandRunsEveryStep()
        {
            // The FAQ connection string gives the command. f is added and renamed, g is added,
            // then one in-list filter removes g and the seeded a.
            DataBaseHandler handler = new DataBaseHandler(Db.Name, "FAQ Connection String");
            DbCommand cmd = handler.SetCommandText("", CommandType.StoredProcedure);
            faq.funInserSingleValue(Db.Name, table, "code,body", "'f','sixth'", ref cmd);
            faq.funInserSingleRecord(Db.Name, table, "code,body", "'g','seventh'", ref cmd);
            faq.funUpdateValue(Db.Name, table, "body='SIXTH'", "code='f'", ref cmd);
            faq.funDeleteRecord(Db.Name, table, "code in ('g','a')", ref cmd);
            Assert.Equal("b=second,f=SIXTH", HelperTables.Rows(table));
        }

        [Fact]
        public void ListsGridsAndReadersShowTheTable()
        {
            DropDownList ddl = new DropDownList();
            // This form puts the prompt first even when it binds the whole table.
            faq.funSetDropDownList(Db.Name, ref ddl, table, "code,body", "", "code");
            Assert.Equal("--निवडा--,a=first,b=second", HelperTables.Items(ddl));
            Assert.Single(faq.funSetDropDownList(Db.Name, ref ddl, table, "code,body", "n=1", "", "").Tables[0].Rows);
            faq.funSetDropDownList1("ignored", ref ddl, table, "code,body", "n=2", "");
            Assert.Equal("--निवडा--,b=second", HelperTables.Items(ddl));
            GridView gv = new GridView();
            faq.funSetGridList(Db.Name, ref gv, table, "code,body", "", "code");
            Assert.Equal(2, gv.Rows.Count);
            // The && keeps GetString from running when Read finds no row.
            foreach (DbDataReader reader in new[] { faq.funReturnDataReader(Db.Name, table, "body", "code='b'", ""), faq.funReturnDataReader1(Db.Name, table, "body", "code='b'", "") })
                using (reader)
                    Assert.True(reader.Read() && reader.GetString(0) == "second");
        }

        [Fact]
        public void TheObjectCheckListsTheObjectsMissingFromTheSchema()
        {
            // The wanted list is read by its object_name column; the result names missing objects
            // in a table_name column.
            DataTable wanted = new DataTable();
            wanted.Columns.Add("object_name");
            wanted.Rows.Add("faq_note");
            wanted.Rows.Add("no_such_table");
            // faq_note exists under t_helpers, so only no_such_table is returned.
            DataTable missing = faq.funCheckDatabase(Db.Name, "t_helpers", "table", wanted);
            Assert.Equal("no_such_table", string.Join(",", missing.Rows.Cast<DataRow>().Select(r => r["table_name"])));
            // After the first name is swapped to sp_select and routines are checked, only one of
            // the two names is reported.
            wanted.Rows[0]["object_name"] = "sp_select";
            Assert.Equal(1, faq.funCheckDatabase(Db.Name, "t_helpers", "routine", wanted).Rows.Count);
        }

        [Theory]
        [InlineData("old", "Paswword Updated", "new")]
        [InlineData("wrong", "Password Not Changed", "old")]
        public void APasswordChangesOnlyWithTheOldPassword(string oldPass, string message, string stored)
        {
            Label lbl = new Label();
            faq.funUpdatePassword(Db.Name, table + "_login", oldPass, "new", "u1", ref lbl);
            Assert.Equal(message, lbl.Text);
            Assert.Equal(stored, Db.Scalar("SELECT password FROM " + table + "_login WHERE username='u1'"));
        }
    }

    /// <summary>The state-wide pieces the helpers share: errors, the DSC and MAC history copies, the 7/12 data set, dates and counts.</summary>
    public class HelperProcedureTests
    {
        /// <summary>
        /// This value is passed as the schema argument to get712DS and sp_get_count, whose tables
        /// are seeded under t_helpers in those tests.
        /// </summary>
        private readonly string schema = Db.Schema("t_helpers");

        [Theory]
        [InlineData("fun")]
        [InlineData("faq")]
        [InlineData("funstr")]
        [InlineData("faqstr")]
        public void AnErrorIsNotedWithItsPageAndCode(string helper)
        {
            // Each helper writes under its own login so rows from the four cases never mix. The
            // delete clears earlier runs, so Rows[0] is this write.
            string login = "err_" + helper;
            Db.Exec("DELETE FROM rcis_uni.error_details WHERE login_id=@p0", login);
            // Only the fun and faq forms return a count; the str forms return nothing that is
            // checked here.
            if (helper == "fun")
                Assert.Equal(1, new clscommonfun().funInsertError(Db.Name, "rcis_uni", login, "frm_x.aspx", "2021-04-05 10:00", "E12", "it's broken"));
            else if (helper == "faq")
                Assert.Equal(1, new clscommonfunfaq().funInsertError(Db.Name, "rcis_uni", login, "frm_x.aspx", "2021-04-05 10:00", "E12", "it's broken"));
            else if (helper == "funstr")
                new clscommonfun().funInsertErrorstr(Db.Name, "rcis_uni", login, "frm_x.aspx", "2021-04-05 10:00", "E12", "it's broken");
            else
                new clscommonfunfaq().funInsertErrorstr(Db.Name, "rcis_uni", login, "frm_x.aspx", "2021-04-05 10:00", "E12", "it's broken");
            // The time text comes back as a date value. Both sides format it through DateTime's
            // current-culture ToString, so the check matches in any culture, and the apostrophe in
            // the details must survive the write.
            Assert.Equal("frm_x.aspx|" + new DateTime(2021, 4, 5, 10, 0, 0) + "|E12|it's broken",
                string.Join("|", Db.Query("SELECT form_name, date_time, error_code, error_dtls FROM rcis_uni.error_details WHERE login_id=@p0", login).Rows[0].ItemArray));
        }

        [Fact]
        public void TheSigningTokenAndMachineAreCopiedToTheirHistory()
        {
            // Clears the history and master rows for SEVH1, then seeds one token row and two
            // machine rows.
            Db.Exec("DELETE FROM rcis_uni.dsc_tokenmaster_history WHERE sevarth_id='SEVH1'; DELETE FROM rcis_uni.mac_master_history WHERE sevarth_id='SEVH1';"
                + " DELETE FROM rcis_uni.dsc_tokenmaster WHERE sevarth_id='SEVH1'; DELETE FROM rcis_uni.mac_master WHERE sevarth_id='SEVH1';"
                + " INSERT INTO rcis_uni.dsc_tokenmaster (sevarth_id) VALUES ('SEVH1'); INSERT INTO rcis_uni.mac_master (sevarth_id) VALUES ('SEVH1'), ('SEVH1')");
            clscommonfun fun = new clscommonfun();
            fun.funInserSingleRecordInHistory_DSCTOCKENMASTER("SEVH1");
            fun.funInserSingleRecordInHistory_MACMASTER("SEVH1");
            // 1|2 shows that every master row for the id is copied: one token and two machines.
            Assert.Equal("1|2", Db.Scalar("SELECT (SELECT count(*) FROM rcis_uni.dsc_tokenmaster_history WHERE sevarth_id='SEVH1') || '|' || (SELECT count(*) FROM rcis_uni.mac_master_history WHERE sevarth_id='SEVH1')"));
        }

        [Theory]
        [InlineData("fun")]
        [InlineData("faq")]
        [InlineData("functions")]
        public void The712DataSetHoldsTheSurveysAreaAndCrops(string helper)
        {
            // Two area rows, pins 31 and 32, and one crop row for pin 31; the call asks for 31.
            Db.Exec("DELETE FROM t_helpers.form7_area; DELETE FROM t_helpers.form12;"
                + " INSERT INTO t_helpers.form7_area (ccode, numeric_pin, pin, pin1, total_area_h) VALUES ('H1', 31, '31', '', 1.25), ('H1', 32, '32', '', 2);"
                + " INSERT INTO t_helpers.form12 (ccode, numeric_pin, pin, year_culti, season_code, const_crop_code) VALUES ('H1', 31, '31', 2020, 1, 11)");
            // All three helper classes must build the same set: table 0 holds only the 1.25 area,
            // and table 1 holds crop code 11.
            DataSet ds = helper == "fun" ? new clscommonfun().get712DS(Db.Name, schema, "s1", "31")
                : helper == "faq" ? new clscommonfunfaq().get712DS(Db.Name, schema, "s1", "31")
                : new clsCommonFunctions().get712DS(Db.Name, schema, "s1", "31");
            Assert.Equal(2, ds.Tables.Count);
            Assert.Equal(1.25m, ds.Tables[0].Rows.Cast<DataRow>().Single()["total_area_h"]);
            Assert.Equal(11, ds.Tables[1].Rows.Cast<DataRow>().Single()["const_crop_code"]);
        }

        [Theory]
        [InlineData("2021-03-02", "2021-03-01", 1)]
        [InlineData("2021-03-01", "2021-03-01", 0)]
        [InlineData("03/01/2021", "2021-03-02", -1)]
        public void DatesAreCompared(string date1, string date2, int result)
        {
            // The result has the sign of date1 minus date2: later gives 1, same gives 0, earlier
            // gives -1. The last case mixes a slash date with an ISO one.
            Assert.Equal(result, new clsCommonFunctions().sp_compare_dates(Db.Name, date1, date2));
        }

        [Fact]
        public void AVillagesEntriesOfTheYearAreCounted()
        {
            // Of four rows, only the two H1 rows for 2020 match, so the count is 2.
            Db.Exec("CREATE TABLE IF NOT EXISTS t_helpers.register (ccode text, year text); DELETE FROM t_helpers.register;"
                + " INSERT INTO t_helpers.register VALUES ('H1', '2020'), ('H1', '2020'), ('H1', '2021'), ('H2', '2020')");
            Assert.Equal(2, new clsCommonFunctions().sp_get_count(Db.Name, schema, "register", "H1", "2020"));
        }

        [Fact]
        public void APlainTableIsBoundToADropDownWithAPrompt()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("code");
            dt.Columns.Add("name");
            dt.Rows.Add("1", "one");
            DropDownList ddl = new DropDownList();
            // The first column becomes the value and the second the text, with the prompt item
            // ahead of them.
            new clsCommonFunctions().setDropDownList(dt, ref ddl);
            Assert.Equal("--निवडा--,1=one", HelperTables.Items(ddl));
        }

        [Theory]
        [InlineData("25/12/2020", "12/25/2020", "12/25/2020", "12/25/2020")]
        [InlineData("3-7-2021", "7/3/2021", "7/3/2021", "07/03/2021")]
        public void DatesAreTurnedBetweenDayAndMonthFirst(string input, string mdy, string ddmm, string dmy)
        {
            // 25/12/2020 becomes 12/25/2020 with day and month swapped. 3-7-2021 becomes 7/3/2021
            // without leading zeros, while DMYstring pads to 07/03/2021, and
            // ConvertDateToddMMyyyyFormat gives the same swap as ConvertToMDY.
            Assert.Equal(mdy, new clscommonfun().ConvertToMDY(input));
            Assert.Equal(mdy, new clsCommonFunctions().ConvertToMDY(input));
            Assert.Equal(ddmm, new clscommonfun().ConvertDateToddMMyyyyFormat(input));
            Assert.Equal(ddmm, new clscommonfunfaq().ConvertDateToddMMyyyyFormat(input));
            Assert.Equal(dmy, new clsCommonFunctions().DMYstring(input));
            // These two return DateTime values, one from day-first slash text and one from ISO
            // text.
            Assert.Equal(new DateTime(2020, 12, 25), new clscommonfunfaq().ConvertDateToMMddyyyyFormat("25/12/2020"));
            Assert.Equal(new DateTime(2020, 12, 25), new clsCommonFunc().convertToMMDDYYY("2020-12-25"));
        }

        [Fact]
        public void AMonthFirstDateIsReadAndWrittenDayFirst()
        {
            // Parsing depends on the thread culture, so it is saved before being replaced.
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            try
            {
                // Under the invariant culture, 3/5/2021 parses month first as 5 March and is
                // written back day first with padding.
                Assert.Equal("05/03/2021", new clsCommonFunctions().ConvertToDMY("3/5/2021"));
            }
            finally
            {
                // Restoring the culture in finally keeps later tests on this thread from
                // inheriting the invariant one.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Theory]
        [InlineData("plain text", true)]
        [InlineData("a<b", false)]
        [InlineData("it's", false)]
        public void OnlyTextWithoutMarkupOrQuotesIsValid(string input, bool valid)
        {
            // In UTF mode, text with < or an apostrophe is rejected. Under any other mode the faq
            // form rejects all three inputs.
            Assert.Equal(valid, new clscommonfun().IsValidInput("UTF", input));
            Assert.Equal(valid, new clscommonfunfaq().IsValidInput("UTF", input));
            Assert.False(new clscommonfunfaq().IsValidInput("other", input));
        }

        [Theory]
        [InlineData("5", "साठवा/Save")]
        [InlineData("11", "unchanged")]
        public void ButtonsGetTheCaptionOfTheirOperation(string operation, string caption)
        {
            Button btn = new Button { Text = "unchanged" };
            // Operation 5 sets the save caption; 11 leaves the text as it was.
            new clsCommonFunctions().setButtonText(operation, ref btn);
            Assert.Equal(caption, btn.Text);
            // setSaveButtonText gives Save for both operations.
            new clsCommonFunctions().setSaveButtonText(operation, ref btn);
            Assert.Equal("Save", btn.Text);
        }
    }

    /// <summary>clscommonfunedit (mutation side, logging the user in em_log) and clsCommonFunction (reads for the pages).</summary>
    public class CommonFunEditTests
    {
        private readonly string table = HelperTables.Make("edit_note");
        private readonly clscommonfunedit edit = new clscommonfunedit();

        [Fact]
        public void SelectInsertUpdateAndDeleteWorkOnATableATestMade()
        {
            // This funReturnSingleValueInt takes no order argument.
            Assert.Equal("second", edit.funReturnSingleValue(Db.Name, table, "body", "code='b'", ""));
            Assert.Equal(2, edit.funReturnSingleValueInt(Db.Name, table, "n", "code='b'"));
            Assert.Equal(2, edit.funReturnDataSet(Db.Name, table, "code", "", "code").Tables[0].Rows.Count);

            // The own-command writes return -1, and funUpdateValue takes the schema before the
            // table.
            Assert.Equal(-1, edit.funInserSingleValue(Db.Name, table, "code,body", "'c','third'"));
            Assert.Equal(-1, edit.funUpdateValue(Db.Name, "t_helpers", table, "body='THIRD'", "code='c'"));
            // Through the mutation connection's command, d is added and renamed and a is removed.
            DataBaseHandler handler = new DataBaseHandler(Db.Name, "LRSRO Connection StringMutation");
            DbCommand cmd = handler.SetCommandText("", CommandType.StoredProcedure);
            edit.funInserSingleValue(Db.Name, table, "code,body", "'d','fourth'", ref cmd);
            edit.funUpdateValue(Db.Name, table, "body='FOURTH'", "code='d'", ref cmd);
            edit.funDeleteRecord(Db.Name, table, "code='a'", ref cmd);
            Assert.Equal("b=second,c=THIRD,d=FOURTH", HelperTables.Rows(table));
        }

        [Fact]
        public void TheSevarthFormsWriteAndNoteTheUser()
        {
            // Clears this table's log rows so the check sees only these three calls.
            Db.Exec("DELETE FROM t_helpers.em_log WHERE table_name=@p0", table);
            edit.funInserSingleValueSevarthID(Db.Name, table, "code,body", "'c','third'", "SEV7");
            edit.funUpdateValueSevarthID(Db.Name, table, "body='THIRD'", "code='c'", "SEV7");
            edit.funDeleteRecordSevarthID(Db.Name, table, "code='a'", "SEV7");
            Assert.Equal("b=second,c=THIRD", HelperTables.Rows(table));
            // One log row per call under SEV7 and eMutation, each with 1 row affected, in call
            // order.
            Assert.Equal("insert:1,update:1,delete:1", string.Join(",", Db.Query("SELECT action || ':' || rows_affected FROM t_helpers.em_log WHERE table_name=@p0 AND login_id='SEV7' AND app_name='eMutation' ORDER BY logged_at, action DESC", table).Rows.Cast<DataRow>().Select(r => r[0])));
        }

        [Fact]
        public void WritesOnTheCallersTransactionRollBackWithIt()
        {
            DataBaseHandler handler = new DataBaseHandler(Db.Name, "LRSRO Connection StringMutation");
            DbCommand cmd = handler.SetCommandText("", CommandType.StoredProcedure);
            // All three writes use a transaction begun on the command's connection, so the
            // rollback undoes insert x, update a and delete b together.
            cmd.Transaction = cmd.Connection.BeginTransaction();
            edit.funInserSingleValueSevarthID(Db.Name, table, "code,body", "'x','gone'", "SEV8", ref cmd);
            edit.funUpdateValueSevarthID(Db.Name, table, "body='GONE'", "code='a'", "SEV8", ref cmd);
            edit.funDeleteRecordSevarthID(Db.Name, table, "code='b'", "SEV8", ref cmd);
            cmd.Transaction.Rollback();
            // The test closes the connection itself once the rollback is done.
            cmd.Connection.Close();
            Assert.Equal("a=first,b=second", HelperTables.Rows(table));
        }

        [Fact]
        public void ThePagesReadsGiveValuesTablesAndQueries()
        {
            clsCommonFunction common = new clsCommonFunction();
            Assert.Equal("second", common.funReturnSingleValue(Db.Name, table, "body", "code='b'", ""));
            Assert.Equal("a,b", string.Join(",", common.funReturnDataSet(Db.Name, table, "code", "", "code").Tables[0].Rows.Cast<DataRow>().Select(r => r[0])));
            Assert.Equal("first", common.funReturnDataSet(Db.Name, "select body from " + table + " where n=1").Tables[0].Rows[0][0]);
            // The sum over integer n comes back as a long: 1 + 2 = 3.
            Assert.Equal(3L, common.funReturnData(Db.Name, table, "sum(n)", "", "").Rows[0][0]);
            // The table argument may carry an alias, t, which the column list and filter use; only
            // b has n > 1.
            Assert.Single(common.funReturnDataSetCrop(Db.Name, table + " t", "t.code", "t.n > 1", "").Tables[0].Rows);
        }
    }
}
