/*
 * Drives the login page over HTTP against one shared running host and checks where each login
 * lands. WebHost is an xUnit class fixture: its static counter, guarded by a lock, runs the start
 * script for the first fixture and the stop script when the last one is disposed, and Exec writes
 * rows straight into the pages' database. Browser keeps one cookie container so a session survives
 * between requests, reads each response without following redirects, and builds a posted form from
 * the hidden fields of the body it read last, so a Get must come before a Post. WebLoginTests
 * seeds a district in its constructor and removes it in Dispose, which xUnit runs around every
 * test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Npgsql;
using Xunit;

namespace Tests
{
    /// <summary>The web app in its host for the tests of a class: scripts/start (the ApleSarkarPde and LRAS replacements,
    /// fastcgi-mono-server4 and nginx on 127.0.0.1; the test run has started the database and built), scripts/stop after.</summary>
    public sealed class WebHost : IDisposable
    {
        /// <summary>
        /// Base address every page name is appended to; page names passed to Get and Post therefore
        /// carry no leading slash, which is why a redirect's Location is trimmed before it is
        /// fetched.
        /// </summary>
        public const string Address = "http://127.0.0.1:8080/";
        /// <summary>
        /// Npgsql connection string for the database the pages read; Exec here and Scalar in the
        /// page tests open a fresh connection with it on each call.
        /// </summary>
        public const string Database = "Host=127.0.0.1;Port=55432;Username=lmis;Password=lmis;Database=pdedb_lr";

        /// <summary>
        /// users counts the fixtures alive and gate makes its check-and-change atomic, so two
        /// fixtures created at once cannot both see zero and run the start script twice.
        /// </summary>
        private static readonly object gate = new object();
        private static int users;

        /// <summary>One host for every web test class of the run: the first fixture starts it, the last one stops it.</summary>
        public WebHost()
        {
            // Post-increment tests the old value: only the fixture that moves the count from 0 to
            // 1 starts the host; later ones only count themselves.
            lock (gate)
                if (users++ == 0)
                    Db.Run("bash", "scripts/start --no-db --no-build");
        }

        public void Dispose()
        {
            // Pre-decrement tests the new value, so only the fixture that brings the count back to
            // 0 runs the stop script.
            lock (gate)
                if (--users == 0)
                    Db.Run("bash", "scripts/stop");
        }

        /// <summary>Runs SQL with @p0, @p1 ... on the pages' database pdedb_lr.</summary>
        public static void Exec(string sql, params object[] args)
        {
            using (NpgsqlConnection cn = new NpgsqlConnection(Database))
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, cn))
            {
                // Parameters are named p0, p1 ... by position to match @p0, @p1 in the SQL; one
                // argument may appear several times in the text, and a semicolon-separated list of
                // statements runs as one command.
                for (int i = 0; i < args.Length; i++)
                    cmd.Parameters.AddWithValue("p" + i, args[i]);
                cn.Open();
                cmd.ExecuteNonQuery();
            }
        }
    }

    /// <summary>A browser's part: one session's cookies; GET a page, post its form back with a button.</summary>
    public class Browser
    {
        /// <summary>
        /// Shared by every request of this Browser, so the session cookie set at login goes with
        /// later Gets and Posts; a new Browser is a new, logged-out session.
        /// </summary>
        private readonly CookieContainer cookies = new CookieContainer();

        /// <summary>
        /// Status, Location and Body describe only the last response; Location is null when that
        /// response had no Location header.
        /// </summary>
        public HttpStatusCode Status { get; private set; }
        public string Location { get; private set; }
        public string Body { get; private set; }

        public void Get(string page)
        {
            Send(WebHost.Address + page, null);
        }

        /// <summary>Posts the form of the page last read: its hidden fields (__VIEWSTATE, __EVENTVALIDATION ...) unless given
        /// (e.g. __EVENTTARGET of a link or list that posts back), the given fields and the button (none when null).</summary>
        public void Post(string page, IDictionary<string, string> fields, string button, string buttonText)
        {
            StringBuilder form = new StringBuilder();
            // The regexes assume double-quoted type, name and value attributes; a hidden input
            // with no value attribute posts an empty value, because a failed match's group value
            // is the empty string.
            foreach (Match input in Regex.Matches(Body, "<input[^>]*type=\"hidden\"[^>]*>"))
            {
                string name = Regex.Match(input.Value, "name=\"([^\"]*)\"").Groups[1].Value;
                string value = Regex.Match(input.Value, "value=\"([^\"]*)\"").Groups[1].Value;
                // A given field replaces the page's hidden field of the same name instead of being
                // sent twice, which is how callers set __EVENTTARGET for a postback.
                if (!fields.ContainsKey(name))
                    Add(form, name, HttpUtility.HtmlDecode(value));
            }
            foreach (KeyValuePair<string, string> field in fields)
                Add(form, field.Key, field.Value);
            // Only the clicked button's name=text pair is sent, as a browser does, so the page
            // raises that button's click; with null the post looks like a list's or link's
            // postback.
            if (button != null)
                Add(form, button, buttonText);
            Send(WebHost.Address + page, form.ToString());
        }

        private static void Add(StringBuilder form, string name, string value)
        {
            // Name and value are both URL-encoded and joined by '&' with no leading separator; for
            // example name "a b" and value "x&y" become a+b=x%26y.
            form.Append(form.Length == 0 ? "" : "&").Append(HttpUtility.UrlEncode(name)).Append('=').Append(HttpUtility.UrlEncode(value));
        }

        private void Send(string url, string form)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.CookieContainer = cookies;
            // Redirects are not followed, so tests can assert the 302 and its Location and then
            // fetch the target themselves in the same session.
            request.AllowAutoRedirect = false;
            request.Proxy = null;
            // A request waits up to 120000 ms (two minutes); a timeout raises a WebException with
            // no response, which the filter below lets through.
            request.Timeout = 120000;
            if (form != null)
            {
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                byte[] data = Encoding.UTF8.GetBytes(form);
                using (Stream s = request.GetRequestStream())
                    s.Write(data, 0, data.Length);
            }
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e) when (e.Response != null)
            {
                // GetResponse throws for 4xx and 5xx statuses; the filter keeps those responses so
                // their status and body can still be asserted, while failures with no response at
                // all propagate.
                response = (HttpWebResponse)e.Response;
            }
            using (response)
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                Status = response.StatusCode;
                Location = response.Headers["Location"];
                Body = reader.ReadToEnd();
            }
        }
    }

    /// <summary>
    /// Sharing the "web" collection with the page tests makes xUnit run these classes one after
    /// another, so they never touch the host and the shared rows at the same time.
    /// </summary>
    [Collection("web")]
    public class WebLoginTests : IClassFixture<WebHost>, IDisposable
    {
        /// <summary>
        /// Each call is a fresh session: GET the login page for its view state, then post the
        /// credentials with the Login button; the caller checks where the post landed.
        /// </summary>
        private static Browser LogIn(string user, string password)
        {
            Browser browser = new Browser();
            browser.Get("frm_Login.aspx");
            Assert.Equal(HttpStatusCode.OK, browser.Status);
            browser.Post("frm_Login.aspx", new Dictionary<string, string> { { "txtUsername", user }, { "txtPassword", password } }, "btnLogin", "Login");
            return browser;
        }

        /// <summary>The login lands on admin_graph_dashboard.aspx, which renders the district list from rcis_uni.</summary>
        private static void AssertOnDashboard(Browser browser)
        {
            // A successful login answers 302 rather than rendering a page; its Location is a
            // site-relative path, so the leading slash is trimmed before the Get.
            Assert.Equal(HttpStatusCode.Found, browser.Status);
            Assert.EndsWith("/admin_graph_dashboard.aspx", browser.Location);
            browser.Get(browser.Location.TrimStart('/'));
            Assert.Equal(HttpStatusCode.OK, browser.Status);
            // The option proves the dashboard read the district row the constructor inserted.
            Assert.Contains("<option value=\"t_wl\">t_weblogin district</option>", browser.Body);
        }

        public WebLoginTests()
        {
            // Delete-then-insert gives every test the same district row, even when an interrupted
            // earlier run left one behind.
            WebHost.Exec("DELETE FROM rcis_uni.m_district_census WHERE district_code = 't_wl'; INSERT INTO rcis_uni.m_district_census (district_code, district_name) VALUES ('t_wl', 't_weblogin district')");
        }

        [Fact]
        public void AdminWithTheRightPasswordLandsOnTheDashboard()
        {
            // The stored password is the database's md5 of the plain text passed as @p0, so the
            // form's "admin" has to hash to the same value.
            WebHost.Exec("DELETE FROM mhror_pde.pde_users WHERE username = 'admin'; INSERT INTO mhror_pde.pde_users (username, password) VALUES ('admin', md5(@p0))", "admin");
            AssertOnDashboard(LogIn("admin", "admin"));
        }

        [Fact]
        public void AUserKnownToTheReplacementServiceLogsIn()
        {
            // This user gets no pde_users row, only a user_village row of the replacement service,
            // and the test logs in with an arbitrary password.
            WebHost.Exec("DELETE FROM aplesarkar.user_village WHERE username = 't_weblogin'; INSERT INTO aplesarkar.user_village (username, district_code, taluka_code, ccode, desg) VALUES ('t_weblogin', '27', '01', '270101', 'TAH')");
            AssertOnDashboard(LogIn("t_weblogin", "any"));
        }

        [Theory]
        [InlineData("admin", "not the password", "Incorrect username or password")]
        [InlineData("t_weblogin_nobody", "any", "This user is not exist!!!")]
        public void AFailedLoginShowsItsErrorInLblError(string user, string password, string error)
        {
            Browser browser = LogIn(user, password);
            Assert.Equal(HttpStatusCode.OK, browser.Status);
            // Regex.Escape makes the message match literally; the span may carry further
            // attributes before its closing '>'.
            Assert.Matches("<span id=\"lblError\"[^>]*>" + Regex.Escape(error) + "</span>", browser.Body);
        }

        public void Dispose()
        {
            // Removes the rows the constructor and the replacement-service test insert; the admin
            // row stays, and the next test that needs it recreates it.
            WebHost.Exec("DELETE FROM rcis_uni.m_district_census WHERE district_code = 't_wl'; DELETE FROM aplesarkar.user_village WHERE username = 't_weblogin'");
        }
    }
}
