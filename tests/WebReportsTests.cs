/*
 * Runs the report pages and printouts of the running web host end to end and checks what they
 * render. Each test seeds rows with raw SQL, into the main database through WebHost.Exec or into
 * the crop database through CropExec. It then drives pages with a Browser, using plain GETs and
 * form POSTs that name a button or an __EVENTTARGET. Rows and Parameter scrape the rendered
 * tables, and the asserts compare their decoded text. The constructor and Dispose run the same
 * deletes, so every test starts without leftovers in its key ranges and leaves none behind.
 * Sharing the "web" collection keeps these tests from running in parallel with others in it.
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
    /// <summary>The report pages and printouts through the running host, on rows each test puts into pdedb_lr (district
    /// 'tpb1', application ids 9500xxxx, user names 't_pagesb*') and mhrorxxx_testcrop (crop codes 95xx); every test's
    /// rows are removed before and after it.</summary>
    [Collection("web")]
    public class WebReportsTests : IClassFixture<WebHost>, IDisposable
    {
        /// <summary>
        /// Connection string for the crop database. In these tests it is used by CropExec and by
        /// the direct count query in the crop form test, while main-database rows go through
        /// WebHost.Exec.
        /// </summary>
        private const string Crop = "Host=127.0.0.1;Port=55432;Username=lmis;Password=lmis;Database=mhrorxxx_testcrop";

        /// <summary>
        /// xUnit builds a new instance for every test, so this cleanup runs before each test and
        /// clears rows an interrupted earlier run left behind.
        /// </summary>
        public WebReportsTests()
        {
            Dispose();
        }

        public void Dispose()
        {
            // The deletes key on district 'tpb1', the application id range 95000000–95009999 and
            // user names starting with 't_pagesb'. Printout inserts its applications under
            // district '27', so only the id range removes them.
            WebHost.Exec(@"DELETE FROM mhror_pde.pde_application WHERE district_code = 'tpb1' OR application_id BETWEEN 95000000 AND 95009999;
                DELETE FROM rcis_uni.m_district_census WHERE district_code = 'tpb1'; DELETE FROM rcis_uni.m_taluka_census WHERE district_code = 'tpb1';
                DELETE FROM rcis_uni.m_village_census WHERE district_code = 'tpb1'; DELETE FROM rcis_uni.m_division_master WHERE div_code = 'tpb1';
                DELETE FROM rcis_uni.division_district_mapper WHERE district_code = 'tpb1';
                DELETE FROM aplesarkar.user_village WHERE username LIKE 't_pagesb%';
                DELETE FROM mhror_pde.pde_akumsherakamikarne WHERE application_id BETWEEN 95000000 AND 95009999;
                DELETE FROM mhror_pde.pde_akumsherakamikarne_survey WHERE application_id BETWEEN 95000000 AND 95009999;
                DELETE FROM mhror_pde.pde_akumebuyer WHERE application_id BETWEEN 95000000 AND 95009999;
                DELETE FROM mhror_pde.pde_apksherakamikarne WHERE application_id BETWEEN 95000000 AND 95009999;
                DELETE FROM mhror_pde.pde_apksherakamikarne_survey WHERE application_id BETWEEN 95000000 AND 95009999;
                DELETE FROM mhror_pde.pde_apkbuyer WHERE application_id BETWEEN 95000000 AND 95009999;
                DELETE FROM mhror_pde.pde_vishvastanche_nave_badlne WHERE application_id BETWEEN 95000000 AND 95009999;
                DELETE FROM mhror_pde.pde_vishvastanche_nave_badlne_survey WHERE application_id BETWEEN 95000000 AND 95009999;
                DELETE FROM mhror_pde.pde_vishwabuyer WHERE application_id BETWEEN 95000000 AND 95009999");
            // Crop cleanup covers classes and crops coded 9500–9599 and form12 rows whose pin is
            // 'tpb', the keys the crop form test seeds.
            CropExec(@"DELETE FROM mhrorxxx_yyy.m_crop_class WHERE crop_class_code BETWEEN 9500 AND 9599;
                DELETE FROM mhrorxxx_yyy.crop_selected WHERE crop_code BETWEEN 9500 AND 9599;
                DELETE FROM mhrorxxx_yyy.form12 WHERE pin = 'tpb'");
        }

        /// <summary>
        /// Opens a new connection for each call and runs the whole batch as one non-query. The
        /// using blocks close the connection even when the SQL throws.
        /// </summary>
        private static void CropExec(string sql)
        {
            using (NpgsqlConnection cn = new NpgsqlConnection(Crop))
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, cn))
            {
                cn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>District tpb1 (division tpb1, taluka 01, villages tpb101 and tpb102) with seven applications: in village 01
        /// 'tpb akum' (type 28) pending, mutated and rejected and 'tpb varas' (type 5) pending; in village 02 the
        /// non-mutation types, 'tpb khatedar' (701) pending and mutated and 'tpb hastalikhit' (700) rejected.</summary>
        private static void Applications()
        {
            // Each VALUES tuple is id, date, type, name, mutation number, status and village
            // suffix. The suffix gives ccode 'tpb1' || v, so '01' becomes tpb101. The dates in
            // 2999 make these rows newer than anything else in the table, and status_msg becomes
            // 'status ' plus the id.
            WebHost.Exec(@"INSERT INTO rcis_uni.m_district_census (district_code, district_name) VALUES ('tpb1', 'tpb1 district');
                INSERT INTO rcis_uni.m_taluka_census (district_code, taluka_code, taluka_name) VALUES ('tpb1', '01', 'tpb1 taluka');
                INSERT INTO rcis_uni.m_village_census (district_code, taluka_code, ccode, village_name) VALUES ('tpb1', '01', 'tpb101', 'tpb1 village 01'), ('tpb1', '01', 'tpb102', 'tpb1 village 02');
                INSERT INTO rcis_uni.m_division_master (div_code, div_desc) VALUES ('tpb1', 'tpb1 division');
                INSERT INTO rcis_uni.division_district_mapper (div_code, district_code) VALUES ('tpb1', 'tpb1');
                INSERT INTO mhror_pde.pde_application (application_id, application_date, mut_type, mut_name, mut_no, status_code, status_msg,
                    district_code, district_name, taluka_code, taluka_name, ccode, village_name)
                SELECT id, d::date, t, m, n, s, 'status ' || id, 'tpb1', 'tpb1 district', '01', 'tpb1 taluka', 'tpb1' || v, 'tpb1 village ' || v
                FROM (VALUES (95000001, '2999-01-01', 28, 'tpb akum', 0, '1', '01'), (95000002, '2999-01-02', 28, 'tpb akum', 7, '2', '01'),
                    (95000003, '2999-01-03', 28, 'tpb akum', 0, '3', '01'), (95000004, '2999-01-04', 5, 'tpb varas', 0, '1', '01'),
                    (95000005, '2999-01-05', 701, 'tpb khatedar', 0, '1', '02'), (95000006, '2999-01-06', 701, 'tpb khatedar', 9, '2', '02'),
                    (95000007, '2999-01-07', 700, 'tpb hastalikhit', 0, '3', '02')) a(id, d, t, m, n, s, v)");
        }

        /// <summary>The cells of each table row of the page that has a cell equal to the given text.</summary>
        private static List<string> Rows(Browser browser, string cell)
        {
            // Only rows made entirely of attribute-free <td> cells with plain text are read, so
            // header rows and cells holding markup are skipped.
            List<string> rows = new List<string>();
            foreach (Match row in Regex.Matches(browser.Body, "<tr>((?:<td>[^<]*</td>)+)</tr>"))
            {
                // Cells are HTML-decoded before comparison, so the expected text is the text as it
                // displays, not the escaped markup.
                string[] cells = Regex.Matches(row.Groups[1].Value, "<td>([^<]*)</td>").Cast<Match>().Select(c => HttpUtility.HtmlDecode(c.Groups[1].Value)).ToArray();
                // Matches a whole cell, not a substring. A district row read this way becomes
                // "tpb1 district|7|2|2|3", and no matching row gives an empty list.
                if (cells.Contains(cell))
                    rows.Add(string.Join("|", cells));
            }
            return rows;
        }

        private static string Parameter(Browser browser, string name)
        {
            // Expects a two-cell row with the parameter name in the first cell and takes the first
            // such row. The name goes into the pattern unescaped, and the names passed here are
            // letters and underscores only.
            Match m = Regex.Match(browser.Body, "<tr><td>" + name + "</td><td>([^<]*)</td></tr>");
            Assert.True(m.Success, name + " not on the page: " + browser.Body);
            return HttpUtility.HtmlDecode(m.Groups[1].Value);
        }

        /// <summary>The report a Comparison_Chart button opens (it sets Session nonMut and opens the report in a new window).</summary>
        private static Browser FromComparisonChart(string button)
        {
            // Recreates the admin login with an md5-hashed password on every call, because Dispose
            // does not touch pde_users.
            WebHost.Exec("DELETE FROM mhror_pde.pde_users WHERE username = 'admin'; INSERT INTO mhror_pde.pde_users (username, password) VALUES ('admin', md5('admin'))");
            Browser browser = new Browser();
            browser.Get("frm_Login.aspx");
            // Passing the button name and value makes the POST look like a click on btnLogin.
            browser.Post("frm_Login.aspx", new Dictionary<string, string> { { "txtUsername", "admin" }, { "txtPassword", "admin" } }, "btnLogin", "Login");
            browser.Get("Comparison_Chart.aspx");
            browser.Post("Comparison_Chart.aspx", new Dictionary<string, string>(), button, "x");
            // The button's response carries a window.open script, and the URL inside it is fetched
            // with the same session, the way the new window would fetch it.
            browser.Get(Regex.Match(browser.Body, "window.open\\('([^']*)'\\)").Groups[1].Value.Trim());
            Assert.Equal(HttpStatusCode.OK, browser.Status);
            return browser;
        }

        [Fact]
        public void TheDistrictWiseSummaryCountsADistrictsApplications()
        {
            // The seven seeded applications give total 7, accepted 2 (95000002 and 95000006 have
            // mutation numbers), rejected 2 (95000003 and 95000007, status 3) and pending 3
            // (95000001, 95000004 and 95000005, status 1).
            Applications();
            Browser browser = new Browser();
            browser.Get("frm_DistwiseAhwal.aspx");
            // total, accepted (a mutation number), rejected (status 3), pending (status 1)
            Assert.Equal(new[] { "tpb1 district|7|2|2|3" }, Rows(browser, "tpb1 district"));
        }

        [Fact]
        public void TheLatestEntriesListTheTenNewestApplicationsNewestFirst()
        {
            Applications();
            // Adds ids 95000011–95000014 dated 2998-12-21 to 2998-12-24, older than every 2999
            // row. The newest ten are therefore 95000007 down to 95000001, then 95000014, 95000013
            // and 95000012, and 95000011 falls off.
            WebHost.Exec(@"INSERT INTO mhror_pde.pde_application (application_id, application_date, mut_name, district_code)
                SELECT 95000010 + n, ('2998-12-20'::date + n), 'tpb older', 'tpb1' FROM generate_series(1, 4) n");
            Browser browser = new Browser();
            browser.Get("frm_EntryAhwal.aspx");
            // Takes the first cell of every row that opens with a plain <td>, which keeps the
            // page's row order for the ordering check.
            List<string> ids = Regex.Matches(browser.Body, "<tr><td>([^<]*)</td>").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            Assert.Equal(new[] { "95000007", "95000006", "95000005", "95000004", "95000003", "95000002", "95000001", "95000014", "95000013", "95000012" }, ids);
            Assert.StartsWith("95000005|tpb1 district|tpb1 taluka|tpb1 village 02|tpb khatedar|status 95000005|", Rows(browser, "95000005").Single());
        }

        [Fact]
        public void TheMutationCountReportOpenedForTheMutationTypesCountsEachTalukasMutationNames()
        {
            Applications();
            // Button2 is the button whose report carries the report name asserted next.
            Browser browser = FromComparisonChart("Button2");
            Assert.Equal("फेरफारात रूपांतर होणारे अर्ज", Parameter(browser, "reportname"));
            // total, mutated (status not 1 or 3), rejected (3), pending (1 without a mutation number); 700 and 701 left out
            Assert.Equal(new[] { "tpb1|tpb1 division|tpb1|tpb1 district|01|tpb1 taluka|tpb akum|3|1|1|1" }, Rows(browser, "tpb akum"));
            Assert.Equal(new[] { "tpb1|tpb1 division|tpb1|tpb1 district|01|tpb1 taluka|tpb varas|1|0|0|1" }, Rows(browser, "tpb varas"));
            // Village 02 holds only types 700 and 701, which this report leaves out, so no
            // khatedar row appears.
            Assert.Empty(Rows(browser, "tpb khatedar"));
        }

        [Fact]
        public void TheTalukaWiseReportOpenedForTheMutationTypesCountsEachVillage()
        {
            Applications();
            Browser browser = FromComparisonChart("Button1");
            // Village tpb101 has four applications: 95000001 to 95000004. One is mutated
            // (95000002), one rejected (95000003) and two pending (95000001 and 95000004).
            Assert.Equal(new[] { "tpb1|tpb1 division|tpb1|tpb1 district|01|tpb1 taluka|tpb101|tpb1 village 01|4|1|1|2" }, Rows(browser, "tpb101"));
            Assert.Empty(Rows(browser, "tpb102"));
        }

        /// <summary>The id of the query string picks the set and stays in Session nonMut: 2 all types; a session without one
        /// the non-mutation types 700 and 701 only.</summary>
        [Theory]
        [InlineData("rptTalMutWiseCount.aspx?id=2", "tpb akum", "tpb hastalikhit", true)]
        [InlineData("rptTalMutWiseCount.aspx", "tpb akum", "tpb hastalikhit", false)]
        [InlineData("rpt_TalukawiseCount.aspx?id=2", "tpb101", "tpb102", true)]
        [InlineData("rpt_TalukawiseCount.aspx", "tpb101", "tpb102", false)]
        public void TheCountReportsNonMutSwitchPicksTheSetOfMutationTypes(string page, string mutationRow, string nonMutationRow, bool all)
        {
            // The first request of a new Browser opens a fresh session, so the page without an id
            // starts with no nonMut value set.
            Applications();
            Browser browser = new Browser();
            browser.Get(page);
            Assert.Equal(all ? 1 : 0, Rows(browser, mutationRow).Count);
            // The non-mutation row appears in both cases, because it belongs to the all-types set
            // as well as the non-mutation-only set.
            Assert.Single(Rows(browser, nonMutationRow));
            // Requesting the page again without its query string shows that the first choice
            // persists in the session rather than coming from the URL.
            browser.Get(page.Split('?')[0]);
            Assert.Equal(all ? 1 : 0, Rows(browser, mutationRow).Count);
        }

        [Fact]
        public void TheTalukaWiseReportsDrillthroughShowsTheApplications()
        {
            Applications();
            Browser browser = new Browser();
            browser.Get("rpt_TalukawiseCount.aspx?id=2");
            // The postback names the report viewer as event target and the drillthrough report as
            // argument, as a click on a drillthrough link would.
            browser.Post("rpt_TalukawiseCount.aspx?id=2", new Dictionary<string, string> { { "__EVENTTARGET", "rptTalwiseCount" }, { "__EVENTARGUMENT", "rptVillageWise" } }, null, null);
            Assert.Equal(HttpStatusCode.OK, browser.Status);
            // The drilled report's data source heading must replace the parent report's dataset
            // entirely.
            Assert.Contains("<h4>Data source: dsVillageWise</h4>", browser.Body);
            Assert.DoesNotContain("dtTalWiseCount", browser.Body);
            // 95000007 is type 700, so its presence confirms that the drillthrough under id=2
            // lists all types. Single requires exactly one row holding that id.
            Assert.Contains("tpb hastalikhit", Rows(browser, "95000007").Single());
        }

        [Fact]
        public void TheKhatedarReportCountsTheType701ApplicationsOfEachVillage()
        {
            Applications();
            Browser browser = new Browser();
            browser.Get("rpt_KhatedarInfoDetails.aspx");
            // Village 02 has two type-701 applications, 95000006 (status 2) and 95000005 (status
            // 1), and none with status 3. Village 01 has no type-701 rows, so it gets no row.
            Assert.Equal(new[] { "tpb1|tpb1 division|tpb1 district|tpb1 taluka|tpb1 village 02|2|1|0|1" }, Rows(browser, "tpb1 village 02"));
            Assert.Empty(Rows(browser, "tpb1 village 01"));
        }

        /// <summary>The way a user prints an application: log in, show the submitted applications on frm_UserDashboard, Print on
        /// the row (frm_print), Application there opens the printout of the application's mutation type.</summary>
        private static Browser Printout(string user, long id, int mutType, string mutName)
        {
            // The arguments after the SQL supply @p0 to @p3: user, id, mutType and mutName. The
            // application's username is the user name with '#pdemis' appended, and its district,
            // taluka and ccode match the user_village row.
            WebHost.Exec(@"INSERT INTO aplesarkar.user_village (username, district_code, taluka_code, ccode, desg) VALUES (@p0, '27', '01', '270101', 'TAH');
                INSERT INTO mhror_pde.pde_application (application_id, username, application_date, mut_type, mut_name, mut_no, status_code, status_msg,
                    applicant_fname, applicant_mname, applicant_lname, applicant_topanname, district_code, district_name, taluka_code, taluka_name, ccode, village_name)
                VALUES (@p1, @p0 || '#pdemis', '2024-03-05', @p2, @p3, 0, '1', 'received', 'Ram', 'Hari', 'Patil', 'T', '27', 'tpb district', '01', 'tpb taluka', '270101', 'tpb village')",
                user, id, mutType, mutName);
            Browser browser = new Browser();
            browser.Get("frm_Login.aspx");
            // The password posted is "any". Only the dashboard steps that follow show whether the
            // login took effect.
            browser.Post("frm_Login.aspx", new Dictionary<string, string> { { "txtUsername", user }, { "txtPassword", "any" } }, "btnLogin", "Login");
            browser.Get("frm_UserDashboard.aspx");
            browser.Post("frm_UserDashboard.aspx", new Dictionary<string, string>(), "btnShowSubmitted", "Submitted");
            // The event target names the print link of the first dashboard row. That row is the
            // only submitted application this user has.
            browser.Post("frm_UserDashboard.aspx", new Dictionary<string, string> { { "__EVENTTARGET", "lstViewDashboard$ctl01$lnkPrint" } }, null, null);
            Assert.Contains("window.open('frm_print.aspx')", browser.Body);
            browser.Get("frm_print.aspx");
            browser.Post("frm_print.aspx", new Dictionary<string, string>(), "btnGenerateAppln", "Application");
            // The printout URL comes from a window.open script. Spaces are encoded before the GET
            // because the URL may contain them.
            string page = Regex.Match(browser.Body, "window.open\\('([^']*)'\\)").Groups[1].Value;
            Assert.StartsWith("rpt_", page);
            browser.Get(page.Replace(" ", "%20"));
            Assert.Equal(HttpStatusCode.OK, browser.Status);
            return browser;
        }

        [Fact]
        public void TheAkumPrintoutShowsTheApplicationItsHolderSurveysAndBuyers()
        {
            // Two surveys, '12' with pin1 '3' and '14' with a null pin1, should render as "12/3,
            // 14". A pin1 is joined with a slash, a null pin1 is dropped, and entries are
            // separated by a comma and space.
            WebHost.Exec(@"INSERT INTO mhror_pde.pde_akumsherakamikarne (application_id, khatedar_fname, khatedar_mname, khatedar_lname, khatedar_tname, ferfar_no, khata_no) VALUES (95000101, 'Shyam', 'S', 'Pawar', 'P', 42, '7');
                INSERT INTO mhror_pde.pde_akumsherakamikarne_survey (application_id, mut_type, pin, pin1) VALUES (95000101, 28, '12', '3'), (95000101, 28, '14', NULL);
                INSERT INTO mhror_pde.pde_akumebuyer (application_id, buyer_id, buyer_fname, buyer_mname, buyer_lname, buyer_tname) VALUES (95000101, 1, 'Ganesh', 'G', 'Kale', 'K'), (95000101, 2, 'Mahesh', 'M', 'Kale', 'K')");
            Browser browser = Printout("t_pagesb_akum", 95000101, 28, "tpb akum");
            Assert.Equal("95000101", Parameter(browser, "applnid"));
            // For this type the applicant's topanname 'T' is not part of applicant_name, unlike
            // the trustees printout.
            Assert.Equal("Ram Hari Patil", Parameter(browser, "applicant_name"));
            // The stored date 2024-03-05 is expected as day/month/year.
            Assert.Equal("05/03/2024", Parameter(browser, "applndate"));
            Assert.Equal("tpb akum", Parameter(browser, "mutname"));
            Assert.Equal("tpb taluka", Parameter(browser, "talname"));
            Assert.Equal("tpb village", Parameter(browser, "villagename"));
            Assert.Equal("Shyam S Pawar P", Parameter(browser, "khatedar_fullname"));
            Assert.Equal("42", Parameter(browser, "ferfar_no"));
            Assert.Equal("12/3, 14", Parameter(browser, "surveylist"));
            Assert.Contains("<h4>Data source: dsAkume</h4>", browser.Body);
            Assert.Equal(new[] { "1|Ganesh G Kale K" }, Rows(browser, "Ganesh G Kale K"));
            Assert.Equal(new[] { "2|Mahesh M Kale K" }, Rows(browser, "Mahesh M Kale K"));
        }

        [Fact]
        public void TheApkPrintoutShowsTheApplicationTheMinorsBirthDateSurveysAndBuyers()
        {
            // The minor's birth date 2010-01-02 is expected as 02/01/2010, and the single survey
            // 21 with pin1 1 as "21/1".
            WebHost.Exec(@"INSERT INTO mhror_pde.pde_apksherakamikarne (application_id, ccode, khatedar_fname, khatedar_mname, khatedar_lname, khatedar_tname, khatedar_birth_date, apk_deal) VALUES (95000102, '270101', 'Minor', 'R', 'Jadhav', 'J', '2010-01-02', 'deal');
                INSERT INTO mhror_pde.pde_apksherakamikarne_survey (application_id, mut_type, pin, pin1) VALUES (95000102, 33, '21', '1');
                INSERT INTO mhror_pde.pde_apkbuyer (application_id, buyer_id, buyer_fname, buyer_mname, buyer_lname, buyer_tname) VALUES (95000102, 1, 'Guardian', 'R', 'Jadhav', 'J')");
            Browser browser = Printout("t_pagesb_apk", 95000102, 33, "tpb apk");
            Assert.Equal("95000102", Parameter(browser, "applnid"));
            Assert.Equal("Ram Hari Patil", Parameter(browser, "applicant_name"));
            Assert.Equal("tpb apk", Parameter(browser, "mutname"));
            Assert.Equal("Minor R Jadhav J", Parameter(browser, "khatedar_fullname"));
            Assert.Equal("02/01/2010", Parameter(browser, "apakdob"));
            Assert.Equal("21/1", Parameter(browser, "Survey_list"));
            Assert.Contains("<h4>Data source: dsApak</h4>", browser.Body);
            Assert.Equal(new[] { "1|Guardian R Jadhav J" }, Rows(browser, "Guardian R Jadhav J"));
        }

        [Fact]
        public void TheTrusteesPrintoutShowsTheApplicationTheOrderSurveysAndNewTrustees()
        {
            // Neither survey has a pin1, so the list is expected as "31, 32". The order date
            // 2023-11-30 is expected as 30/11/2023.
            WebHost.Exec(@"INSERT INTO mhror_pde.pde_vishvastanche_nave_badlne (application_id, khatedar_fname, khatedar_mname, khatedar_lname, khatedar_tname, adesh_no, adesh_date) VALUES (95000103, 'Old', 'O', 'Trustee', 'T', 'CH/9', '2023-11-30');
                INSERT INTO mhror_pde.pde_vishvastanche_nave_badlne_survey (application_id, mut_type, pin) VALUES (95000103, 55, '31'), (95000103, 55, '32');
                INSERT INTO mhror_pde.pde_vishwabuyer (application_id, buyer_id, buyer_fname, buyer_mname, buyer_lname, buyer_tname) VALUES (95000103, 1, 'New', 'N', 'Trustee', 'T')");
            Browser browser = Printout("t_pagesb_vish", 95000103, 55, "tpb vishvast");
            Assert.Equal("95000103", Parameter(browser, "applnid"));
            // Here applicant_name includes the topanname 'T'.
            Assert.Equal("Ram Hari Patil T", Parameter(browser, "applicant_name"));
            Assert.Equal("tpb vishvast", Parameter(browser, "mutname"));
            Assert.Equal("Old O Trustee T", Parameter(browser, "khatedar_fullname"));
            Assert.Equal("CH/9", Parameter(browser, "adesh_no"));
            Assert.Equal("30/11/2023", Parameter(browser, "adesh_date"));
            Assert.Equal("31, 32", Parameter(browser, "surveylist"));
            Assert.Contains("<h4>Data source: dsVish</h4>", browser.Body);
            Assert.Equal(new[] { "1|New N Trustee T" }, Rows(browser, "New N Trustee T"));
        }

        [Fact]
        public void CropForm11PutsEachCropOfASurveyInTheColumnOfItsClass()
        {
            // Seeds two classes, 9501 and 9502, with one crop in each, and one form12 row that
            // uses wheat as the main crop and gram as the first other crop.
            CropExec(@"INSERT INTO mhrorxxx_yyy.m_crop_class (crop_class_code, crop_class_name) VALUES (9501, 'tpb cereals'), (9502, 'tpb pulses');
                INSERT INTO mhrorxxx_yyy.crop_selected (crop_code, crop_name, crop_class_code) VALUES (9511, 'tpb wheat', 9501), (9521, 'tpb gram', 9502);
                INSERT INTO mhrorxxx_yyy.form12 (pin, pin1, main_crop_code, main_crop_irr_area_h, const_crop_code1, const_unirr_area_h1) VALUES ('tpb', '2', 9511, 0.5, 9521, 0.25)");
            // Counts the nonzero classes coded below 9501. When class columns follow code order
            // without class 0, this count is the index of the tpb cereals column. For example, 5
            // such classes put wheat at index 5 and gram at 6.
            int cereals;
            using (NpgsqlConnection cn = new NpgsqlConnection(Crop))
            using (NpgsqlCommand cmd = new NpgsqlCommand("SELECT count(*) FROM mhrorxxx_yyy.m_crop_class WHERE crop_class_code <> 0 AND crop_class_code < 9501", cn))
            {
                cn.Open();
                cereals = Convert.ToInt32(cmd.ExecuteScalar());
            }
            Browser browser = new Browser();
            browser.Get("rpt_cropForm11_rdlc.aspx");
            Assert.Equal(HttpStatusCode.OK, browser.Status);
            Assert.Contains("<h4>Data source: dsCropForm11</h4>", browser.Body);
            // 23 class columns, then pin ... pin8; a crop fills the column of its class's place among the classes
            string[] wheat = Rows(browser, "tpb wheat").Single().Split('|');
            string[] gram = Rows(browser, "tpb gram").Single().Split('|');
            // 23 class columns plus the nine columns pin to pin8 make 32 cells.
            Assert.Equal(32, wheat.Length);
            Assert.Equal("tpb wheat", wheat[cereals]);
            Assert.Equal("tpb gram", gram[cereals + 1]);
            // Cells 23 and 24 are pin and pin1, which carry the seeded 'tpb' and '2' on both crop
            // rows.
            Assert.Equal(new[] { "tpb", "2" }, wheat.Skip(23).Take(2));
            Assert.Equal(new[] { "tpb", "2" }, gram.Skip(23).Take(2));
        }
    }
}
