/*
 * Exercises the admin dashboard, comparison chart, count reports, village selection, user
 * dashboard and print pages through the running host, each test first seeding its own rows into
 * the pages' database. Area builds a whole district with its taluka, villages and division, and
 * Application inserts rows whose names are derived from their id and district, so the tests can
 * predict grid cells and chart points; Dispose deletes everything matched by the test prefixes.
 * Pages are driven through Browser: AdminOn or Entry gives a logged-in session, ChooseVillage
 * replays the cascading list postbacks in order, and Text, Points and Ids scrape the rendered
 * HTML. Totals that span rows outside a test's own are computed through Scalar or compared as
 * differences.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using Npgsql;
using Xunit;

namespace Tests
{
    /// <summary>The admin's and the user's pages through the running host, on applications each test puts into pdedb_lr
    /// (district codes 'tpa1'..'tpa6', application ids 940000xx, user names 't_pagesa*'), removed again after each test.</summary>
    [Collection("web")]
    public class WebPagesTests : IClassFixture<WebHost>, IDisposable
    {
        public void Dispose()
        {
            // LIKE 'tpa_' matches "tpa" plus exactly one character, which covers the district and
            // division codes the tests use; in the user name pattern the backslashes escape the
            // underscores, so only names starting with "t_pagesa_" go.
            WebHost.Exec(@"DELETE FROM mhror_pde.pde_application WHERE district_code LIKE 'tpa_'; DELETE FROM mhror_pde.pde_application_draft WHERE district_code LIKE 'tpa_';
                DELETE FROM rcis_uni.m_district_census WHERE district_code LIKE 'tpa_'; DELETE FROM rcis_uni.m_taluka_census WHERE district_code LIKE 'tpa_';
                DELETE FROM rcis_uni.m_village_census WHERE district_code LIKE 'tpa_'; DELETE FROM rcis_uni.m_division_master WHERE div_code LIKE 'tpa_';
                DELETE FROM rcis_uni.division_district_mapper WHERE district_code LIKE 'tpa_'; DELETE FROM mhror_pde.m_mutname WHERE mut_type = 9401;
                DELETE FROM aplesarkar.user_village WHERE username LIKE 't\_pagesa\_%'");
        }

        /// <summary>
        /// Works like WebHost.Exec but returns the first column of the first row, such as a
        /// count(...), which the assertions join into the expected text.
        /// </summary>
        private static object Scalar(string sql, params object[] args)
        {
            using (NpgsqlConnection cn = new NpgsqlConnection(WebHost.Database))
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, cn))
            {
                for (int i = 0; i < args.Length; i++)
                    cmd.Parameters.AddWithValue("p" + i, args[i]);
                cn.Open();
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>A district d (division d, taluka 01, villages d+'01' and d+'02') in the census and division masters,
        /// with none of its applications left from an earlier run.</summary>
        private static void Area(string d)
        {
            // Deletes the district's applications and masters before inserting, so a run after a
            // failed test starts from the same rows; names derive from the code, e.g. "tpa3" gives
            // "tpa3 taluka" and the villages "tpa301" and "tpa302".
            WebHost.Exec(@"DELETE FROM mhror_pde.pde_application WHERE district_code = @p0; DELETE FROM mhror_pde.pde_application_draft WHERE district_code = @p0;
                DELETE FROM rcis_uni.m_district_census WHERE district_code = @p0; DELETE FROM rcis_uni.m_taluka_census WHERE district_code = @p0;
                DELETE FROM rcis_uni.m_village_census WHERE district_code = @p0; DELETE FROM rcis_uni.m_division_master WHERE div_code = @p0;
                DELETE FROM rcis_uni.division_district_mapper WHERE district_code = @p0;
                INSERT INTO rcis_uni.m_district_census (district_code, district_name) VALUES (@p0, @p0 || ' district');
                INSERT INTO rcis_uni.m_taluka_census (district_code, taluka_code, taluka_name) VALUES (@p0, '01', @p0 || ' taluka');
                INSERT INTO rcis_uni.m_village_census (district_code, taluka_code, ccode, village_name) VALUES (@p0, '01', @p0 || '01', @p0 || ' village 01'), (@p0, '01', @p0 || '02', @p0 || ' village 02');
                INSERT INTO rcis_uni.m_division_master (div_code, div_desc) VALUES (@p0, @p0 || ' division');
                INSERT INTO rcis_uni.division_district_mapper (div_code, district_code) VALUES (@p0, @p0)", d);
        }

        /// <summary>An application of district d, taluka 01, village d+village.</summary>
        private static void Application(long id, string d, string village, string date, int mutType, string mutName, int mutNo, string status, string user = "", string rejReason = "", string rejCode = "")
        {
            // The arguments map in order to @p0..@p10, and the derived columns follow from the id
            // and district: id 94000101 in tpa1, village "01", gets applicant "name94000101",
            // ccode "tpa101" and village name "tpa1 village 01". user, the reason and its code
            // default to empty strings.
            WebHost.Exec(@"INSERT INTO mhror_pde.pde_application (application_id, applicant_fname, applicant_lname, applicant_mob, application_date, mut_type, mut_name,
                district_code, district_name, taluka_code, taluka_name, ccode, village_name, mut_no, status_code, status_msg, rej_reason, rej_code, remarks, username)
                VALUES (@p0, 'name' || @p0, 'surname', '98' || @p0, @p1::date, @p2, @p3, @p4, @p4 || ' district', '01', @p4 || ' taluka', @p4 || @p5, @p4 || ' village ' || @p5,
                @p6, @p7, 'message ' || @p0, @p8, @p9, '', @p10)",
                id, date, mutType, mutName, d, village, mutNo, status, rejReason, rejCode, user);
        }

        private static Browser AdminOn(string page)
        {
            // Resets the admin row to the known md5 password each time, then logs in and opens the
            // page in the same session.
            WebHost.Exec("DELETE FROM mhror_pde.pde_users WHERE username = 'admin'; INSERT INTO mhror_pde.pde_users (username, password) VALUES ('admin', md5('admin'))");
            Browser browser = new Browser();
            browser.Get("frm_Login.aspx");
            browser.Post("frm_Login.aspx", new Dictionary<string, string> { { "txtUsername", "admin" }, { "txtPassword", "admin" } }, "btnLogin", "Login");
            // Login success is checked only by its redirect; the session cookie is what lets the
            // next Get through.
            Assert.Equal(HttpStatusCode.Found, browser.Status);
            browser.Get(page);
            Assert.Equal(HttpStatusCode.OK, browser.Status);
            return browser;
        }

        /// <summary>Chooses in the page's district, taluka and village lists, each posting back as the list does.</summary>
        private static void ChooseVillage(Browser browser, string page, string d, string village)
        {
            // Each list posts back when it changes and the page fills the next one from the
            // choice, so the three posts run in this order; each post repeats the choices above it
            // because select values are not hidden fields and would otherwise be missing from the
            // form.
            browser.Post(page, new Dictionary<string, string> { { "__EVENTTARGET", "ddlDistrict" }, { "ddlDistrict", d } }, null, null);
            browser.Post(page, new Dictionary<string, string> { { "__EVENTTARGET", "ddlTaluka" }, { "ddlDistrict", d }, { "ddlTaluka", "01" } }, null, null);
            browser.Post(page, new Dictionary<string, string> { { "__EVENTTARGET", "ddlVillage" }, { "ddlDistrict", d }, { "ddlTaluka", "01" }, { "ddlVillage", d + village } }, null, null);
            Assert.Equal(HttpStatusCode.OK, browser.Status);
        }

        private static string Text(Browser browser, string id)
        {
            // Matches the span by its exact id with no nested markup and HTML-decodes its text; an
            // empty span gives "" instead of failing.
            Match m = Regex.Match(browser.Body, "<span id=\"" + id + "\"[^>]*>([^<]*)</span>");
            Assert.True(m.Success, id + " not on the page");
            return HttpUtility.HtmlDecode(m.Groups[1].Value);
        }

        /// <summary>The points of a chart series, "x=y;..." in their order.</summary>
        private static string Points(Browser browser, string chart, string series)
        {
            // Singleline lets .*? cross line breaks, and the lazy match takes the first table
            // after the chart's div whose caption is the series name.
            Match table = Regex.Match(browser.Body, "<div id=\"" + chart + "\">.*?<caption>" + Regex.Escape(series) + "</caption>(.*?)</table>", RegexOptions.Singleline);
            Assert.True(table.Success, chart + "/" + series + " not on the page");
            string points = "";
            foreach (Match row in Regex.Matches(table.Groups[1].Value, "<tr><td>([^<]*)</td><td>([^<]*)</td></tr>"))
                points += HttpUtility.HtmlDecode(row.Groups[1].Value) + "=" + row.Groups[2].Value + ";";
            return points;
        }

        [Fact]
        public void TheAdminDashboardShowsTheVillagesApplicationsAndItsPdeAndEferfarCounts()
        {
            Area("tpa1");
            Application(94000101, "tpa1", "01", "2024-03-05", 28, "tpa akum", 0, "1");
            Application(94000102, "tpa1", "01", "2024-03-06", 28, "tpa akum", 0, "3", rejReason: "papers missing");
            Application(94000103, "tpa1", "01", "2024-03-07", 28, "tpa akum", 12, "4");
            Application(94000104, "tpa1", "02", "2024-03-07", 28, "tpa akum", 0, "1");
            Application(94000105, "tpa1", "01", "2024-04-07", 28, "tpa akum", 0, "1");
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            // Dated today, this row is outside the chosen window, so it stays out of the grid and
            // the charts but counts in the today label.
            Application(94000106, "tpa1", "02", today, 28, "tpa akum", 0, "1");

            Browser browser = AdminOn("admin_graph_dashboard.aspx");
            ChooseVillage(browser, "admin_graph_dashboard.aspx", "tpa1", "01");
            // txtFrom and txtTo are written day/month/year; the window spans one month, so the
            // April row and today's row are left out.
            browser.Post("admin_graph_dashboard.aspx", new Dictionary<string, string> { { "ddlDistrict", "tpa1" }, { "ddlTaluka", "01" }, { "ddlVillage", "tpa101" }, { "txtFrom", "01/03/2024" }, { "txtTo", "31/03/2024" } }, "btnLoadChart", "Show");
            Assert.Equal(HttpStatusCode.OK, browser.Status);

            // the grid: the village's three applications of March, total 3, accepted 1 (mut_no and no reason), the rest rejected
            Assert.Contains("<td>tpa1 village 01</td><td>3</td><td>1</td><td>2</td>", browser.Body);
            // the counts and charts of GetChartData: mut_no 0 is PDE, any other e-Ferfar; the labels count the whole state
            Assert.Equal("tpa akum=2;", Points(browser, "Chart2", "PDE"));
            Assert.Equal("tpa akum=1;", Points(browser, "Chart2", "EFERFAR"));
            Assert.Equal("tpa akum=2;", Points(browser, "Chart3", "PDE"));
            // The labels count every application in the database, not only the test's, so the
            // expected text is computed with the same filter when the test runs instead of being
            // fixed.
            Assert.Equal("TOTAL PDE ENTRIES =" + Scalar("SELECT count(mut_type) FROM mhror_pde.pde_application WHERE application_date <= @p0::date AND mut_no = 0", today), Text(browser, "pde_Total"));
            Assert.Equal("TOTAL EFERFAR ENTRIES =" + Scalar("SELECT count(mut_type) FROM mhror_pde.pde_application WHERE application_date <= @p0::date AND mut_no <> 0", today), Text(browser, "eferfar_Total"));
            Assert.Equal("PDE ENTRIES tODAY =" + Scalar("SELECT count(mut_type) FROM mhror_pde.pde_application WHERE application_date = @p0::date AND mut_no = 0", today), Text(browser, "pdetoday"));
        }

        /// <summary>
        /// Ids of the twelve count labels in the order the expected differences are listed: all
        /// applications, then the mutation types, then the non-mutation types, each as total,
        /// pending, mutated and rejected.
        /// </summary>
        private static readonly string[] ComparisonCounts = { "lblTotal", "lblPend", "lblCert", "lblRej", "total", "pending", "certified", "rejected", "NonMutTot", "NonMutPend", "NonMutCert", "NonMutRej" };

        private static int[] Counts(Browser browser)
        {
            // An empty label counts as 0; because other rows are in the database, the tests
            // compare the differences between two reads.
            return Array.ConvertAll(ComparisonCounts, id => Text(browser, id) == "" ? 0 : int.Parse(Text(browser, id)));
        }

        /// <summary>tpa2: in March, village 01 has three applications of 'tpa mut' (pending, rejected, mutated) and one each
        /// of the non-mutation types 700 (pending) and 701 (mutated); village 02 one more 'tpa mut'.</summary>
        private static void ComparisonData()
        {
            Area("tpa2");
            // The m_mutname row of type 9401 carries the mutation name "tpa mut"; Dispose removes
            // it by its type.
            WebHost.Exec("DELETE FROM mhror_pde.m_mutname WHERE mut_type = 9401; INSERT INTO mhror_pde.m_mutname (mut_type, mut_name) VALUES (9401, 'tpa mut')");
            Application(94000201, "tpa2", "01", "2024-03-05", 9401, "tpa mut", 0, "1");
            Application(94000202, "tpa2", "01", "2024-03-06", 9401, "tpa mut", 0, "3");
            Application(94000203, "tpa2", "01", "2024-03-07", 9401, "tpa mut", 15, "4");
            Application(94000204, "tpa2", "01", "2024-03-08", 700, "tpa nonmut", 0, "1");
            Application(94000205, "tpa2", "01", "2024-03-09", 701, "tpa nonmut2", 16, "4");
            Application(94000206, "tpa2", "02", "2024-03-09", 9401, "tpa mut", 0, "1");
        }

        [Fact]
        public void TheComparisonChartCountsApplicationsByStatusAndChartsAVillagesMutations()
        {
            // Clears tpa2 before the baseline read, so leftovers of an earlier run are inside
            // neither read and the difference stays exactly the six rows added.
            WebHost.Exec("DELETE FROM mhror_pde.pde_application WHERE district_code = 'tpa2'");
            int[] before = Counts(AdminOn("Comparison_Chart.aspx"));
            ComparisonData();
            Browser browser = AdminOn("Comparison_Chart.aspx");
            // ComparisonData adds 6 rows with statuses 1, 3, 4, 4, 1, 1 across all types, giving 3
            // pending, 2 mutated and 1 rejected; the four of type 9401 give 4, 2, 1, 1, and types
            // 700 and 701 give 2, 1, 1, 0.
            int[] after = Counts(browser);
            // all applications: total, pending (status 1, no mutation), mutated (status not 1 or 3), rejected (3);
            // then those of the mutation types, then the non-mutation types 700 and 701
            Assert.Equal(new[] { 6, 3, 2, 1, 4, 2, 1, 1, 2, 1, 1, 0 }, after.Select((n, i) => n - before[i]).ToArray());

            ChooseVillage(browser, "Comparison_Chart.aspx", "tpa2", "01");
            // Village chart for the window: village 01's three "tpa mut" rows are counted whatever
            // their status, and village 02's row is left out.
            browser.Post("Comparison_Chart.aspx", new Dictionary<string, string> { { "ddlDistrict", "tpa2" }, { "ddlTaluka", "01" }, { "ddlVillage", "tpa201" }, { "txtFrom", "01/03/2024" }, { "txtTo", "31/03/2024" } }, "btnLoadChart", "गाव");
            Assert.Equal(HttpStatusCode.OK, browser.Status);
            Assert.Equal("tpa2 taluka", Text(browser, "lblTaluka"));
            Assert.Equal("tpa2 village 01", Text(browser, "lblVillage"));
            Assert.Equal("tpa nonmut=1;tpa nonmut2=1;tpa mut=3;", Points(browser, "Chart2", "एकूण दाखल अर्ज"));
            Assert.Contains("tpa mut=3;", Points(browser, "Chart3", "PDE"));

            // An empty field set still carries the page's hidden state, so the Home button posts
            // back as a browser would and the page answers with a redirect.
            browser.Post("Comparison_Chart.aspx", new Dictionary<string, string>(), "btnHome", "Home");
            Assert.Equal(HttpStatusCode.Found, browser.Status);
            Assert.EndsWith("/admin_graph_dashboard.aspx", browser.Location);
        }

        [Fact]
        public void TheComparisonChartsTalukaButtonCountsEveryVillageOfTheTaluka()
        {
            ComparisonData();
            Browser browser = AdminOn("Comparison_Chart.aspx");
            ChooseVillage(browser, "Comparison_Chart.aspx", "tpa2", "01");
            browser.Post("Comparison_Chart.aspx", new Dictionary<string, string> { { "ddlDistrict", "tpa2" }, { "ddlTaluka", "01" }, { "ddlVillage", "tpa201" }, { "txtFrom", "01/03/2024" }, { "txtTo", "31/03/2024" } }, "btnTalChart", "तालुका");
            // Same data and window as the village chart, but the taluka button also counts village
            // 02's "tpa mut" row, giving 4 instead of 3.
            Assert.Equal("tpa nonmut=1;tpa nonmut2=1;tpa mut=4;", Points(browser, "Chart2", "एकूण दाखल अर्ज"));
        }

        /// <summary>Each report button opens its count report for the mutation types (nonMut 0) or the non-mutation types 700
        /// and 701 (nonMut 1); the report shows the tpa2 rows of that set.</summary>
        [Theory]
        [InlineData("Button1", "rpt_TalukawiseCount.aspx", "<td>tpa201</td><td>tpa2 village 01</td><td>3</td>")]
        [InlineData("Button2", "rptTalMutWiseCount.aspx", "<td>tpa mut</td><td>4</td>")]
        [InlineData("Button3", "rpt_TalukawiseCount.aspx", "<td>tpa201</td><td>tpa2 village 01</td><td>2</td>")]
        [InlineData("Button4", "rptTalMutWiseCount.aspx", "<td>tpa nonmut</td><td>1</td>")]
        public void TheComparisonChartsReportButtonsOpenTheCountReportOfTheirSet(string button, string report, string row)
        {
            ComparisonData();
            Browser browser = AdminOn("Comparison_Chart.aspx");
            // The button's name is what the page reacts to; its text "x" is arbitrary. The page
            // answers with a window.open script, and the report fetched after it has no query
            // string, so the set it shows comes from this session.
            browser.Post("Comparison_Chart.aspx", new Dictionary<string, string>(), button, "x");
            Assert.Contains("window.open('" + report + " ')", browser.Body);
            browser.Get(report);
            Assert.Equal(HttpStatusCode.OK, browser.Status);
            Assert.Contains(row, browser.Body);
            // Buttons 1 and 2 show the mutation set, so no non-mutation name may appear; buttons 3
            // and 4 show the non-mutation set, so no "tpa mut" cell may appear.
            Assert.DoesNotContain(button == "Button1" || button == "Button2" ? "tpa nonmut" : "<td>tpa mut</td>", browser.Body);
        }

        /// <summary>Each designation of the replacement service's user hides its share of the report buttons and area links.</summary>
        [Theory]
        [InlineData("TAH", "")]
        [InlineData("DDE", "atTaluka")]
        [InlineData("DDC", "atDistrict atTaluka")]
        [InlineData("COL", "Button1 Button2 Button3 Button4 atDivision atDistrict atTaluka")]
        public void TheComparisonChartShowsADesignationItsReportsAndAreas(string desg, string visible)
        {
            // One user per designation, e.g. "COL" gives t_pagesa_col, so the cases share no rows;
            // Dispose removes them all by the t_pagesa_ prefix.
            string user = "t_pagesa_" + desg.ToLower();
            WebHost.Exec("DELETE FROM aplesarkar.user_village WHERE username = @p0; INSERT INTO aplesarkar.user_village (username, district_code, taluka_code, ccode, desg) VALUES (@p0, '27', '01', '270101', @p1)", user, desg);
            Browser browser = new Browser();
            browser.Get("frm_Login.aspx");
            browser.Post("frm_Login.aspx", new Dictionary<string, string> { { "txtUsername", user }, { "txtPassword", "any" } }, "btnLogin", "Login");
            browser.Get("Comparison_Chart.aspx");
            Assert.Equal(HttpStatusCode.OK, browser.Status);
            // The ids are checked in a fixed order, so visible lists them in that order, and ""
            // means none of them is rendered.
            string shown = string.Join(" ", new[] { "Button1", "Button2", "Button3", "Button4", "atDivision", "atDistrict", "atTaluka" }.Where(id => browser.Body.Contains("id=\"" + id + "\"")));
            Assert.Equal(visible, shown);
        }

        /// <summary>The user's entry from the other application: frm_VillageSelection.aspx with the encrypted LRPde query string.</summary>
        private static string Entry(string user, string role)
        {
            // Builds the query value the other application sends, keys and values alternating
            // between '&' separators, encrypted with the library's EncryptDecrypt and then
            // URL-encoded so the encrypted text survives in the query string.
            string lrpde = new PdeClassLibrary.EncryptDecrypt().Encrypt("UserName=&" + user + "&RoleId=&" + role + "&ReferenceKey=&ref" + user + "&BRARIREL", true);
            return "frm_VillageSelection.aspx?LRPde=" + HttpUtility.UrlEncode(lrpde);
        }

        /// <summary>The last message the SMS stand-in recorded (frm_print sends one when it opens).</summary>
        private static string LastSms()
        {
            string[] lines = System.IO.File.ReadAllLines(System.IO.Path.Combine(Db.Root, "CalroMex", "App_Data", "sms_outbox.txt"));
            // The message is the third tab-separated field of the outbox's last line, so each
            // check reads the message sent by the latest frm_print request.
            return lines[lines.Length - 1].Split('\t')[2];
        }

        [Fact]
        public void TheVillageSelectionListsTheCensusAndLeadsToTheChosenMutationsForm()
        {
            Area("tpa3");
            Browser browser = new Browser();
            browser.Get("frm_VillageSelection.aspx");
            // Without the encrypted entry the page redirects to the unauthorised-access page
            // instead of rendering.
            Assert.Equal("/frm_unAuthorizedAccess.aspx", browser.Location);
            string page = Entry("t_pagesa_user", "2");
            browser.Get(page);
            Assert.Equal(HttpStatusCode.OK, browser.Status);
            Assert.Equal("t_pagesa_user", Text(browser, "lblUsername"));
            Assert.Contains("<option value=\"tpa3\">tpa3 district</option>", browser.Body);
            // The page keeps its LRPde query string in every post, so the session and the entry
            // stay in force through the list postbacks.
            ChooseVillage(browser, page, "tpa3", "01");
            Assert.Contains("<option selected=\"selected\" value=\"01\">tpa3 taluka</option>", browser.Body);
            Assert.Contains("<option selected=\"selected\" value=\"tpa301\">tpa3 village 01</option>", browser.Body);
            Assert.Contains("<option value=\"tpa302\">tpa3 village 02</option>", browser.Body);

            // the mutation type chosen from the list leads to its form, which saves the application and opens frm_print
            browser.Post(page, new Dictionary<string, string> { { "__EVENTTARGET", "ddlMutname" }, { "ddlDistrict", "tpa3" }, { "ddlTaluka", "01" }, { "ddlVillage", "tpa301" }, { "ddlMutname", "28" } }, null, null);
            Assert.Equal(HttpStatusCode.Found, browser.Status);
            Assert.Equal("/frm_akumkami.aspx", browser.Location);
            // Opening frm_print in the same session sends the SMS, whose text begins with the
            // chosen mutation's label.
            browser.Get("frm_print.aspx");
            Assert.StartsWith("आपला एकत्र कुटुंब मॅनेजर नोंद कमी करणे साठीचा अर्ज", LastSms());
            browser.Post("frm_print.aspx", new Dictionary<string, string>(), "btnGenerateAppln", "Application");
            Assert.Contains("window.open('rpt_akumkami_rdlc.aspx?id= 0')", browser.Body);
        }

        /// <summary>A role sees the mutation buttons of its panels once a village is chosen; a button leads to its form with the
        /// mutation's type and name in Session (frm_print's message names it).</summary>
        [Theory]
        [InlineData("1", "btnEkrar_3 btnAddBoja_2 btnRemoveBoja_7", "btnEkrar_3", "/frm_Ikrar.aspx", "खरेदी इकरार")]
        [InlineData("2", "btnEkrar_3 btnAddBoja_2 btnRemoveBoja_7 btnVras_5 btnMayat_25 btnApak_33 btnAkume_28 btnVish_55", "btnVras_5", "/frm_varas.aspx", "वारस नोंद")]
        [InlineData("3", "btnEkrar_3 btnAddBoja_2 btnRemoveBoja_7 btnVras_5 btnMayat_25 btnApak_33 btnAkume_28 btnVish_55", "btnVish_55", "/frm_Viswasthachi_nave_badlne.aspx", "विश्वस्तांची नावे बदलणे")]
        [InlineData("5", "", null, null, null)]
        public void TheVillageSelectionShowsARolesMutationButtons(string role, string buttons, string button, string form, string mutname)
        {
            Area("tpa3");
            Browser browser = new Browser();
            string page = Entry("t_pagesa_role" + role, role);
            browser.Get(page);
            ChooseVillage(browser, page, "tpa3", "01");
            // Button ids end in their mutation type, e.g. btnVras_5 for type 5; the regex collects
            // them in page order, and role 5 renders none.
            Assert.Equal(buttons, string.Join(" ", Regex.Matches(browser.Body, "id=\"(btn[A-Za-z]+_[0-9]+)\"").Cast<Match>().Select(m => m.Groups[1].Value)));
            if (button == null)
                return;
            // The lists are repeated because select values are not hidden fields; the posted
            // button's name picks the mutation, and its text is arbitrary.
            browser.Post(page, new Dictionary<string, string> { { "ddlDistrict", "tpa3" }, { "ddlTaluka", "01" }, { "ddlVillage", "tpa301" } }, button, "x");
            Assert.Equal(HttpStatusCode.Found, browser.Status);
            Assert.Equal(form, browser.Location);
            browser.Get("frm_print.aspx");
            // The message names the mutation the button put into Session, so it differs per case.
            Assert.StartsWith("आपला " + mutname + " साठीचा अर्ज", LastSms());
        }

        /// <summary>Role 4 chooses among the villages the LRAS service gives the user; a user it gives none chooses district and taluka.</summary>
        [Fact]
        public void TheVillageSelectionOfRole4TakesTheUsersVillagesFromTheLrasService()
        {
            Area("tpa7");
            // The LRAS table gives this user one village, tpa702, and a full name; the insert
            // relies on the table's column order.
            WebHost.Exec("DELETE FROM lras.user_village WHERE username = 't_pagesa_r4'; INSERT INTO lras.user_village VALUES ('t_pagesa_r4', 'tpa702', 'राम')");
            Browser browser = new Browser();
            browser.Get(Entry("t_pagesa_r4", "4"));
            // With villages from the service, only the village and mutation lists render; there
            // are no district and taluka lists.
            Assert.Equal("ddlVillage ddlMutname", string.Join(" ", Regex.Matches(browser.Body, "<select [^>]*id=\"(ddl[A-Za-z]+)\"").Cast<Match>().Select(m => m.Groups[1].Value)));
            Assert.Contains("<option value=\"tpa702\">tpa7 village 02</option>", browser.Body);
            Assert.DoesNotContain("tpa701", browser.Body);
            Assert.Equal("राम", Text(browser, "lblFullname"));

            // A new Browser, so the second user's session carries nothing over from the first.
            browser = new Browser();
            browser.Get(Entry("t_pagesa_r4none", "4"));
            // A user the service gives no villages gets no alert script and falls back to the
            // district list with a taluka list.
            Assert.DoesNotContain("alert(", browser.Body);
            Assert.Contains("<option value=\"tpa7\">tpa7 district</option>", browser.Body);
            Assert.Contains("id=\"ddlTaluka\"", browser.Body);
        }

        /// <summary>t_pagesa_dash's applications: two submitted (tpa akum of 5 March, tpa apk of 6 March), one draft; another
        /// user's application beside them.</summary>
        private static Browser Dashboard(string list, string button)
        {
            Area("tpa4");
            Application(94000401, "tpa4", "01", "2024-03-05", 28, "tpa akum", 0, "1", "t_pagesa_dash");
            Application(94000402, "tpa4", "02", "2024-03-06", 33, "tpa apk", 0, "3", "t_pagesa_dash", "papers missing");
            Application(94000403, "tpa4", "01", "2024-03-07", 28, "tpa akum", 0, "1", "t_pagesa_other");
            WebHost.Exec(@"INSERT INTO mhror_pde.pde_application_draft (application_id, application_date, mut_type, mut_name, district_code, district_name, taluka_code, taluka_name, ccode, village_name, status_code, status_msg, username)
                VALUES (94000404, '2024-03-08', 28, 'tpa akum', 'tpa4', 'tpa4 district', '01', 'tpa4 taluka', 'tpa401', 'tpa4 village 01', '0', 'draft', 't_pagesa_dash')");
            Browser browser = new Browser();
            browser.Get(Entry("t_pagesa_dash", "2"));
            // The dashboard is opened with no query string; the user comes from the session the
            // entry started.
            browser.Get("frm_UserDashboard.aspx");
            Assert.Equal("t_pagesa_dash", Text(browser, "lblUsername"));
            browser.Post("frm_UserDashboard.aspx", new Dictionary<string, string>(), button, list);
            Assert.Equal(HttpStatusCode.OK, browser.Status);
            return browser;
        }

        private static string Ids(Browser browser)
        {
            // Matches every span whose id contains lbl_applicationid, as the list's rows prefix
            // their control ids, and joins the ids in page order.
            return string.Join(" ", Regex.Matches(browser.Body, "<span id=\"[^\"]*lbl_applicationid[^\"]*\">([^<]*)</span>").Cast<Match>().Select(m => m.Groups[1].Value));
        }

        [Fact]
        public void TheUserDashboardListsTheUsersSubmittedApplicationsAndDrafts()
        {
            Browser browser = Dashboard("Submitted", "btnShowSubmitted");
            Assert.Equal("Submitted", Text(browser, "lblDashType"));
            // Only t_pagesa_dash's submitted rows, newest first: 94000402 is dated after 94000401,
            // while the other user's row and the draft are left out.
            Assert.Equal("94000402 94000401", Ids(browser));
            Assert.Contains("message 94000402", browser.Body);

            browser.Post("frm_UserDashboard.aspx", new Dictionary<string, string>(), "btnShowDrafts", "Drafts");
            Assert.Equal("Saved As Draft", Text(browser, "lblDashType"));
            Assert.Equal("94000404", Ids(browser));
        }

        /// <summary>View (submitted), Edit (draft, the form of its type) and Print open their windows.</summary>
        [Theory]
        [InlineData("Submitted", "btnShowSubmitted", "lnkView", "rptApplication.aspx")]
        [InlineData("Drafts", "btnShowDrafts", "lnkEdit", "frm_akumkami.aspx")]
        [InlineData("Drafts", "btnShowDrafts", "lnkPrint", "frm_print.aspx")]
        public void TheUserDashboardsActionsOpenTheirPages(string list, string button, string link, string opened)
        {
            Browser browser = Dashboard(list, button);
            // __EVENTTARGET names the link of the list's first row (ctl01); posting it with no
            // button raises that link's event.
            browser.Post("frm_UserDashboard.aspx", new Dictionary<string, string> { { "__EVENTTARGET", "lstViewDashboard$ctl01$" + link } }, null, null);
            Assert.Equal(HttpStatusCode.OK, browser.Status);
            Assert.Contains("window.open('" + opened + "')", browser.Body);
        }

        /// <summary>Status shows the application's state as of now: received, rejected with its reason, or mutated with its number.</summary>
        [Theory]
        [InlineData("1", 0, "अर्ज स्थिती : अर्ज प्राप्त झाला<br/>")]
        [InlineData("3", 0, "अर्ज स्थिती : अर्ज नाकारण्यात आला<br/>अर्ज नाकारण्याचे कारण : papers missing<br/>ग्राम महसूल अधिकारी शेरा  : ")]
        [InlineData("4", 17, "अर्ज स्थिती : फेरफार तयार झाला<br/>फेरफार क्रमांक : 17<br/>")]
        public void TheUserDashboardsStatusShowsTheApplicationsState(string status, int mutNo, string shown)
        {
            Browser browser = Dashboard("Submitted", "btnShowSubmitted");
            // The row is changed after the list is shown, so the popup shows the status read when
            // the link is clicked; 94000402 is the first row, ctl01.
            WebHost.Exec("UPDATE mhror_pde.pde_application SET status_code = @p0, mut_no = @p1 WHERE application_id = 94000402", status, mutNo);
            browser.Post("frm_UserDashboard.aspx", new Dictionary<string, string> { { "__EVENTTARGET", "lstViewDashboard$ctl01$lnkChkStatus" } }, null, null);
            // JavaScriptStringEncode turns the expected title and text into the escaped form they
            // take inside the script's quoted arguments.
            Assert.Contains("ShowPopup('" + HttpUtility.JavaScriptStringEncode("अर्जाची स्थिती (Staus) अर्ज क्र : - 94000402 - tpa apk") + "', '" + HttpUtility.JavaScriptStringEncode(shown) + "')", browser.Body);
        }

        [Fact]
        public void FrmPrintSendsTheSmsAndOpensTheApplicationsReceiptAndPrintout()
        {
            Browser browser = Dashboard("Submitted", "btnShowSubmitted");
            browser.Post("frm_UserDashboard.aspx", new Dictionary<string, string> { { "__EVENTTARGET", "lstViewDashboard$ctl01$lnkPrint" } }, null, null);
            browser.Get("frm_print.aspx");
            Assert.Equal(HttpStatusCode.OK, browser.Status);
            // The message names the mutation and the number of the application whose Print link
            // was clicked, 94000402, the first row.
            Assert.Equal("आपला tpa apk साठीचा अर्ज साठवला आहे.त्याचा क्र.94000402असे", LastSms());
            Assert.Contains("ShowSuccessMesage('SMS sent Succussfylly to ')", browser.Body);
            browser.Post("frm_print.aspx", new Dictionary<string, string>(), "btnGenerateReceipt", "Receipt");
            Assert.Contains("window.open('frm_Receipt.aspx?id= 94000402')", browser.Body);
            browser.Post("frm_print.aspx", new Dictionary<string, string>(), "btnGenerateAppln", "Application");
            Assert.Contains("window.open('rpt_apk_shere_kami_karne_rdlc.aspx?id= 94000402')", browser.Body);
        }

        /// <summary>The lists show ten applications a page; the pager keeps the list (submitted) and an action acts on the row of
        /// the page shown.</summary>
        [Fact]
        public void TheUserDashboardPagesByTenAndActsOnTheRowOfThePageShown()
        {
            Area("tpa6");
            // Twelve applications on consecutive days give a known order; newest first with ten to
            // a page, the second page holds only the two oldest.
            for (int i = 1; i <= 12; i++)
                Application(94000600 + i, "tpa6", "01", "2024-03-" + (10 + i), 28, "tpa akum", 0, "1", "t_pagesa_many");
            Browser browser = new Browser();
            browser.Get(Entry("t_pagesa_many", "2"));
            browser.Get("frm_UserDashboard.aspx");
            browser.Post("frm_UserDashboard.aspx", new Dictionary<string, string>(), "btnShowSubmitted", "Submitted");
            Assert.Equal("94000612 94000611 94000610 94000609 94000608 94000607 94000606 94000605 94000604 94000603", Ids(browser));
            // This pager control moves to the next page, and the list stays the submitted one.
            browser.Post("frm_UserDashboard.aspx", new Dictionary<string, string> { { "__EVENTTARGET", "lstViewDashboard$DataPager1$ctl00$ctl01" } }, null, null);
            Assert.Equal("94000602 94000601", Ids(browser));
            // ctl02 is the second row of the page shown, which on the second page is 94000601, not
            // the second row of the first page.
            browser.Post("frm_UserDashboard.aspx", new Dictionary<string, string> { { "__EVENTTARGET", "lstViewDashboard$ctl02$lnkChkStatus" } }, null, null);
            Assert.Contains("ShowPopup('" + HttpUtility.JavaScriptStringEncode("अर्जाची स्थिती (Staus) अर्ज क्र : - 94000601 - tpa akum"), browser.Body);
        }

        /// <summary>tpa5: returned applications (status 3) of village 01 with their reasons' codes, one of them of the
        /// non-mutation type 700; a pending one; a returned one of village 02.</summary>
        private static void Returned()
        {
            // Village 01 has three returned rows, two with reason code R1 (one of them type 700)
            // and one with R2, plus a pending one; village 02 has one more returned R1 row.
            Area("tpa5");
            Application(94000501, "tpa5", "01", "2024-03-05", 9401, "tpa mut", 0, "3", rejReason: "papers missing", rejCode: "R1");
            Application(94000502, "tpa5", "01", "2024-03-06", 9401, "tpa mut", 0, "3", rejReason: "fee unpaid", rejCode: "R2");
            Application(94000503, "tpa5", "01", "2024-03-07", 700, "tpa nonmut", 0, "3", rejReason: "papers missing", rejCode: "R1");
            Application(94000504, "tpa5", "01", "2024-03-08", 9401, "tpa mut", 0, "1");
            Application(94000505, "tpa5", "02", "2024-03-08", 9401, "tpa mut", 0, "3", rejReason: "papers missing", rejCode: "R1");
        }

        /// <summary>
        /// The column name is sent as the col query parameter, choosing the returned applications
        /// of the report's columns.
        /// </summary>
        private const string ReturnedCol = "col=" + "त्रुटिपूर्ततेकरीता परत पाठवलेले अर्ज";

        /// <summary>The list behind a count of a count report (which blanks the date range): the village's returned applications.</summary>
        [Fact]
        public void TheApplicationDetailsListTheApplicationsBehindAClickedCount()
        {
            Returned();
            Browser browser = new Browser();
            // The count report is opened first in the same session; the details page is given no
            // set in its own query, so the set comes from that visit.
            browser.Get("rpt_TalukawiseCount.aspx?id=0");
            browser.Get("frmApplicationDetails.aspx?" + ReturnedCol + "&CCode=tpa501&t_code=01&d_code=tpa5");
            Assert.Equal(HttpStatusCode.OK, browser.Status);
            Assert.Contains("papers missing", browser.Body);
            // Village tpa501's returned rows of the mutation set: 94000503 is type 700 and
            // 94000504 is pending, so neither appears.
            Assert.Equal(new[] { "94000501", "94000502" }, DetailIds(browser));
        }

        private static string[] DetailIds(Browser browser)
        {
            // Decodes the body, then collects the "name" + id applicant names Application wrote,
            // deduplicated and sorted, so repeated or reordered cells do not change the result.
            return Regex.Matches(HttpUtility.HtmlDecode(browser.Body), "name(940005[0-9][0-9])").Cast<Match>().Select(m => m.Groups[1].Value).Distinct().OrderBy(x => x).ToArray();
        }

        /// <summary>The returned-applications list follows the report's set (nonMut), the reason code and the mutation name.</summary>
        [Theory]
        [InlineData("id=1", "CCode=tpa501&t_code=01&d_code=tpa5", "94000503")]
        [InlineData("id=0", "rej_code=R1&CCode=tpa501", "94000501")]
        [InlineData("id=1", "mut_name=tpa+nonmut&t_code=01&d_code=tpa5", "94000503")]
        [InlineData("id=0", "mut_name=tpa+mut&t_code=01&d_code=tpa5", "94000501 94000502 94000505")]
        public void TheApplicationDetailsFollowTheReportsSetReasonAndMutation(string report, string query, string ids)
        {
            // For example, id=0 with R1 in tpa501 gives only 94000501: 94000503 also has R1 but is
            // type 700, and 94000505 is in village 02.
            Returned();
            Browser browser = new Browser();
            browser.Get("rpt_TalukawiseCount.aspx?" + report);
            browser.Get("frmApplicationDetails.aspx?" + ReturnedCol + "&" + query);
            Assert.Equal(HttpStatusCode.OK, browser.Status);
            Assert.Equal(ids, string.Join(" ", DetailIds(browser)));
        }

        [Fact]
        public void TheUnauthorisedAccessPageLeadsToTheLogin()
        {
            Browser browser = new Browser();
            browser.Get("frm_unAuthorizedAccess.aspx");
            Assert.Equal(HttpStatusCode.OK, browser.Status);
            Assert.Contains("<h2>Unauthorised access</h2>", browser.Body);
            // Posting the link's postback answers with a redirect to the external login page
            // rather than rendering.
            browser.Post("frm_unAuthorizedAccess.aspx", new Dictionary<string, string> { { "__EVENTTARGET", "lnkLogIn" } }, null, null);
            Assert.Equal(HttpStatusCode.Found, browser.Status);
            Assert.Equal("https://portal.example/PDEUmbrella/frmLogin.aspx", browser.Location);
        }

        /// <summary>The plain pages render; Test.aspx inside the Site1 master page.</summary>
        [Theory]
        [InlineData("Test.aspx", "<form method=\"post\" action=\"Test.aspx\" id=\"ctl00_form1\">", "<p>Test</p>")]
        [InlineData("WebForm6.aspx", "<form method=\"post\" action=\"WebForm6.aspx\" id=\"form1\">", "<title>\\s*WebForm6\\s*</title>")]
        [InlineData("viewImage.aspx", "<form method=\"post\" action=\"viewImage.aspx\" id=\"form1\">", "<title>\\s*View image\\s*</title>")]
        public void ThePlainPagesRender(string page, string form, string content)
        {
            // A fresh session with no login: these pages render without the entry or the admin
            // login.
            Browser browser = new Browser();
            browser.Get(page);
            Assert.Equal(HttpStatusCode.OK, browser.Status);
            Assert.Contains(form, browser.Body);
            Assert.Matches(content, browser.Body);
        }
    }
}
