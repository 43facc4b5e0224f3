using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using Npgsql;
using Xunit;

namespace Tests
{
    /// <summary>The admin's and the user's pages through the running host, on applications each test puts into pdedb_lr
    /// (district codes 'tpa*', application ids 940000xx, user names 't_pagesa*'; each test clears its own rows first).</summary>
    [Collection("web")]
    public class WebPagesTests : IClassFixture<WebHost>
    {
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
            WebHost.Exec(@"DELETE FROM mhror_pde.pde_application WHERE district_code = @p0; DELETE FROM mhror_pde.pde_application_draft WHERE district_code = @p0;
                DELETE FROM rcis_uni.m_district_census WHERE district_code = @p0; DELETE FROM rcis_uni.m_taluka_census WHERE district_code = @p0;
                DELETE FROM rcis_uni.m_village_census WHERE district_code = @p0; DELETE FROM rcis_uni.m_division_master WHERE div_code = @p0;
                DELETE FROM rcis_uni.division_district_mapper WHERE district_code = @p0;
                INSERT INTO rcis_uni.m_district_census (district_code, district_name) VALUES (@p0, @p0 || ' district');
                INSERT INTO rcis_uni.m_taluka_census (district_code, taluka_code, taluka_name) VALUES (@p0, '01', @p0 || ' taluka');
                INSERT INTO rcis_uni.m_village_census (district_code, taluka_code, ccode, village_name) VALUES (@p0, '01', @p0 || '01', @p0 || ' village one'), (@p0, '01', @p0 || '02', @p0 || ' village two');
                INSERT INTO rcis_uni.m_division_master (div_code, div_desc) VALUES (@p0, @p0 || ' division');
                INSERT INTO rcis_uni.division_district_mapper (div_code, district_code) VALUES (@p0, @p0)", d);
        }

        /// <summary>An application of district d, taluka 01, village d+village.</summary>
        private static void Application(long id, string d, string village, string date, int mutType, string mutName, int mutNo, string status, string user = "", string rejReason = "", string rejCode = "")
        {
            WebHost.Exec(@"INSERT INTO mhror_pde.pde_application (application_id, applicant_fname, applicant_lname, applicant_mob, application_date, mut_type, mut_name,
                district_code, district_name, taluka_code, taluka_name, ccode, village_name, mut_no, status_code, status_msg, rej_reason, rej_code, remarks, username)
                VALUES (@p0, 'name' || @p0, 'surname', '98' || @p0, @p1::date, @p2, @p3, @p4, @p4 || ' district', '01', @p4 || ' taluka', @p4 || @p5, @p4 || ' village ' || @p5,
                @p6, @p7, 'message ' || @p0, @p8, @p9, '', @p10)",
                id, date, mutType, mutName, d, village, mutNo, status, rejReason, rejCode, user);
        }

        private static Browser AdminOn(string page)
        {
            WebHost.Exec("DELETE FROM mhror_pde.pde_users WHERE username = 'admin'; INSERT INTO mhror_pde.pde_users (username, password) VALUES ('admin', md5('admin'))");
            Browser browser = new Browser();
            browser.Get("frm_Login.aspx");
            browser.Post("frm_Login.aspx", new Dictionary<string, string> { { "txtUsername", "admin" }, { "txtPassword", "admin" } }, "btnLogin", "Login");
            Assert.Equal(HttpStatusCode.Found, browser.Status);
            browser.Get(page);
            Assert.Equal(HttpStatusCode.OK, browser.Status);
            return browser;
        }

        /// <summary>Chooses in the page's district, taluka and village lists, each posting back as the list does.</summary>
        private static void ChooseVillage(Browser browser, string page, string d, string village)
        {
            browser.Post(page, new Dictionary<string, string> { { "__EVENTTARGET", "ddlDistrict" }, { "ddlDistrict", d } }, null, null);
            browser.Post(page, new Dictionary<string, string> { { "__EVENTTARGET", "ddlTaluka" }, { "ddlDistrict", d }, { "ddlTaluka", "01" } }, null, null);
            browser.Post(page, new Dictionary<string, string> { { "__EVENTTARGET", "ddlVillage" }, { "ddlDistrict", d }, { "ddlTaluka", "01" }, { "ddlVillage", d + village } }, null, null);
            Assert.Equal(HttpStatusCode.OK, browser.Status);
        }

        private static string Text(Browser browser, string id)
        {
            Match m = Regex.Match(browser.Body, "<span id=\"" + id + "\"[^>]*>([^<]*)</span>");
            Assert.True(m.Success, id + " not on the page");
            return HttpUtility.HtmlDecode(m.Groups[1].Value);
        }

        /// <summary>The points of a chart series, "x=y;..." in their order.</summary>
        private static string Points(Browser browser, string chart, string series)
        {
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

            Browser browser = AdminOn("admin_graph_dashboard.aspx");
            ChooseVillage(browser, "admin_graph_dashboard.aspx", "tpa1", "01");
            browser.Post("admin_graph_dashboard.aspx", new Dictionary<string, string> { { "ddlDistrict", "tpa1" }, { "ddlTaluka", "01" }, { "ddlVillage", "tpa101" }, { "txtFrom", "01/03/2024" }, { "txtTo", "31/03/2024" } }, "btnLoadChart", "Show");
            Assert.Equal(HttpStatusCode.OK, browser.Status);

            // the grid: the village's three applications of March, total 3, accepted 1 (mut_no and no reason), the rest rejected
            Assert.Matches("<td>tpa1 village 01</td><td>3</td><td>1</td><td>2</td>", browser.Body);
            // the counts and charts of GetChartData: mut_no 0 is PDE, any other e-Ferfar
            Assert.Equal("tpa akum=2;", Points(browser, "Chart2", "PDE"));
            Assert.Equal("tpa akum=1;", Points(browser, "Chart2", "EFERFAR"));
            Assert.Equal("tpa akum=2;", Points(browser, "Chart3", "PDE"));
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            Assert.Equal("TOTAL PDE ENTRIES =" + Scalar("SELECT count(mut_type) FROM mhror_pde.pde_application WHERE application_date <= @p0::date AND mut_no = 0", today), Text(browser, "pde_Total"));
            Assert.Equal("TOTAL EFERFAR ENTRIES =" + Scalar("SELECT count(mut_type) FROM mhror_pde.pde_application WHERE application_date <= @p0::date AND mut_no <> 0", today), Text(browser, "eferfar_Total"));
            Assert.Equal("PDE ENTRIES tODAY =" + Scalar("SELECT count(mut_type) FROM mhror_pde.pde_application WHERE application_date = @p0::date AND mut_no = 0", today), Text(browser, "pdetoday"));
        }
    }
}
