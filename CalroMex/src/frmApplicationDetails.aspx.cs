/*
 * Builds an HTML report listing applications for one of four status categories and shows it in the
 * page label and, for three categories, in a client-side popup. On the first GET, Page_Load calls
 * showDetails. That method copies filter values from the query string into Session, then reads the
 * category from Session["col"]. It runs one filtered query through the shared helper, copies the
 * rows into a DataTable with display headers, and renders that table as HTML. Session is the
 * hand-off point: the date range must already be stored there, and any code this request does not
 * overwrite keeps its earlier value.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Text;

namespace CalroMex
{
    public class frmApplicationDetails : System.Web.UI.Page
    {
        /// <summary>
        /// Receives the HTML that showDetails returns. It is assigned only on the initial request,
        /// because Page_Load skips the call on postbacks.
        /// </summary>
        protected System.Web.UI.WebControls.Label report1;
        /// <summary>
        /// One helper instance per page object. Every query below goes through its
        /// funReturnDataSet, and each call replaces ds outright rather than adding tables to it.
        /// </summary>
        PdeClassLibrary.clsCommonFunction cls = new PdeClassLibrary.clsCommonFunction();
        /// <summary>
        /// Runs showDetails only when the request is not a postback. The queries, the Session
        /// updates and the ShowPopup registration therefore happen once, and a postback neither
        /// requeries nor re-registers the script.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                // showDetails both returns the HTML and registers the startup script as a side
                // effect. Calling it here, before rendering, lets the popup script be emitted with
                // this response.
                report1.Text = showDetails();
            }
        }

        /// <summary>
        /// Makes any value usable inside a single-quoted SQL literal by doubling each single quote,
        /// so O'Neil becomes O''Neil and the literal does not end early. Convert.ToString yields an
        /// empty string for a null object, so a missing session value becomes '' in the query
        /// instead of raising an exception.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Produces the leading condition of most filters. An empty from-date means no range was
        /// chosen and returns the always-true "1=1 ", so callers can append " and ..." without
        /// checking. Otherwise both strings must be in dd/MM/yyyy form and are rewritten year
        /// first: day 07, month 03 of year Y becomes Y/03/07. A to-date that is empty or in another
        /// form makes ParseExact throw FormatException.
        /// </summary>
        private static string DateFilter(string frmDate, string toDate)
        {
            if (frmDate == "")
            {
                return "1=1 ";
            }
            return "application_date >='" + DateTime.ParseExact(frmDate, "dd/MM/yyyy", null).ToString("yyyy/MM/dd") + "' and application_date <= '" + DateTime.ParseExact(toDate, "dd/MM/yyyy", null).ToString("yyyy/MM/dd") + "'";
        }

            /// <summary>
            /// Returns the HTML of the category block that ran, "No Records Found", or an empty
            /// string when Session["col"] matches none of the four labels. Session["txtFromDate"]
            /// and Session["txtToDate"] must already hold strings, because several branches call
            /// ToString on them directly.
            /// </summary>
            public String showDetails()
            {
                DataSet ds = new DataSet();

               
                // Title text handed to ShowPopup. Each category block sets it, and it is never
                // returned.
                string popuptitle = string.Empty;

                // Holds the rendered result. It stays empty if no category label matches, and that
                // empty string is then the return value.
                string popuptable = string.Empty;
                // These stay empty unless a branch copies the stored range into them. When they
                // stay empty, DateFilter returns the always-true condition and no date limit
                // applies.
                string frmDate = string.Empty; 
               string toDate = string.Empty;

                // At most one of these five branches runs, chosen in order: a rej_code link first,
                // then mut_name or CCode with a stored range, then the same two without one. If
                // none matches, nothing is copied and every Session filter keeps the value from an
                // earlier request.
                if (Request.QueryString["rej_code"] != null)
                {
                    // QueryString returns null for an absent parameter, and that null is stored as
                    // is. Null versus non-null in these session keys is what selects the query
                    // level further down.
                    Session["col"] = Request.QueryString["col"];
                    Session["division_code"] = Request.QueryString["DivCode"];
                    // On this page, Session["rej_code"] is written only in this branch. A value
                    // left by an earlier rej_code request is therefore still applied by the
                    // returned-applications filter when later requests take other branches.
                    Session["rej_code"] = Request.QueryString["rej_code"];                 
                    // Read with ToString, so a missing session entry throws NullReferenceException
                    // here rather than falling back to no date range.
                    frmDate = Session["txtFromDate"].ToString();
                    toDate = Session["txtToDate"].ToString();

                    Session["mut_name"] = Request.QueryString["mut_name"];
                    // With a village code the queries narrow to that village. Without one, v_code
                    // is cleared explicitly so a village chosen earlier cannot narrow a taluka or
                    // district view.
                    if (Request.QueryString["CCode"] != null)
                    {
                        Session["v_code"] = Request.QueryString["CCode"];
                        Session["t_code"] = Request.QueryString["t_code"];
                        Session["d_code"] = Request.QueryString["d_code"];
                    }
                    else
                    {
                        Session["v_code"] = null;
                        Session["t_code"] = Request.QueryString["t_code"];
                        Session["d_code"] = Request.QueryString["d_code"];
                       
                    }


                }


                else if (Request.QueryString["mut_name"] != null && Session["txtFromDate"].ToString() != "")
                {

                    // A mutation name with a stored range refreshes every code and the name, then
                    // copies the range into the locals. Session["mut_name"] is read only by the
                    // returned-applications block.
                    Session["col"] = Request.QueryString["col"];
                    Session["division_code"] = Request.QueryString["DivCode"];
                    Session["d_code"] = Request.QueryString["d_code"];
                    Session["t_code"] = Request.QueryString["t_code"];
                    Session["v_code"] = Request.QueryString["CCode"];
                    Session["mut_name"] = Request.QueryString["mut_name"];
                    frmDate = Session["txtFromDate"].ToString();
                    toDate = Session["txtToDate"].ToString();

                }

                else if (Request.QueryString["CCode"] != null && Session["txtFromDate"].ToString() != "")
                {

                    // Same as the branch above but leaves Session["mut_name"] untouched. That
                    // leftover value only matters when a later request carries mut_name again,
                    // because the mut_name filter is gated on the query string.
                    Session["col"] = Request.QueryString["col"];
                    Session["division_code"] = Request.QueryString["DivCode"];
                    Session["d_code"] = Request.QueryString["d_code"];
                    Session["t_code"] = Request.QueryString["t_code"];
                    Session["v_code"] = Request.QueryString["CCode"];
                    frmDate = Session["txtFromDate"].ToString();
                    toDate = Session["txtToDate"].ToString();

                  
                }
                else if (Request.QueryString["mut_name"] != null && Session["txtFromDate"].ToString() == "")
                {
                    // No range is stored, so frmDate and toDate stay empty and each DateFilter
                    // call yields "1=1 ".
                    Session["col"] = Request.QueryString["col"];
                    Session["division_code"] = Request.QueryString["DivCode"];
                    Session["d_code"] = Request.QueryString["d_code"];
                    Session["t_code"] = Request.QueryString["t_code"];
                    Session["mut_name"] = Request.QueryString["mut_name"];
                    Session["v_code"] = Request.QueryString["CCode"];
                    
                }

                else if (Request.QueryString["CCode"] != null && Session["txtFromDate"].ToString() == "")
                {

                    // Behaves like the previous branch apart from leaving Session["mut_name"] as
                    // it was.
                    Session["col"] = Request.QueryString["col"];
                    String col=Session["col"].ToString();
                    Session["division_code"] = Request.QueryString["DivCode"];
                    Session["d_code"] = Request.QueryString["d_code"];              
                    Session["t_code"] = Request.QueryString["t_code"];
                    Session["v_code"] = Request.QueryString["CCode"];

                }
                


                // Convert.ToString turns a missing col into an empty string, so this test and the
                // next one simply fail. The four blocks compare against different labels, so at
                // most one of them runs per request.
                if (Convert.ToString(Session["col"]) == "एकूण दाखल")
                {
                    popuptitle = "एकूण दाखल झालेले अर्ज";
                    // These four checks are mutually exclusive and pick the narrowest level
                    // present: village if v_code is set, else taluka, else district, else
                    // division. An empty-string parameter is not null, so it still selects its
                    // level and matches only rows whose code is empty. If all four are null, no
                    // query runs and ds keeps no tables.
                    if (Session["v_code"] != null)
                    {
                        // The village query also constrains district and taluka from Session, so
                        // the village code is matched only inside the stored district and taluka.
                        ds = cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_application", "TRIM(CONCAT(applicant_fname,' ',applicant_mname,' ',applicant_lname,' ',applicant_topanname)) as applicant_name, application_id, to_char(application_date,'dd/MM/yyyy') as application_date, mut_name,  district_name, taluka_name, village_name, status_msg,remarks, mut_no, s_date, rej_reason,applicant_mob", DateFilter(frmDate, toDate) + " and district_code='" + SqlText(Session["d_code"]) + "' and taluka_code='" + SqlText(Session["t_code"]) + "' and ccode='" + SqlText(Session["v_code"]) + "'", "mut_name asc");
                    }
                    if (Session["t_code"] != null && Session["v_code"] == null)
                    {
                        ds = cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_application", "TRIM(CONCAT(applicant_fname,' ',applicant_mname,' ',applicant_lname,' ',applicant_topanname)) as applicant_name, application_id, to_char(application_date,'dd/MM/yyyy') as application_date, mut_name,  district_name, taluka_name, village_name, status_msg,remarks, mut_no, s_date, rej_reason,applicant_mob", DateFilter(frmDate, toDate) + " and district_code='" + SqlText(Session["d_code"]) + "' and taluka_code='" + SqlText(Session["t_code"]) + "'", "mut_name asc");
                    }
                    if (Session["d_code"] != null && Session["t_code"] == null && Session["v_code"] == null)
                    {
                        ds = cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_application", "TRIM(CONCAT(applicant_fname,' ',applicant_mname,' ',applicant_lname,' ',applicant_topanname)) as applicant_name, application_id, to_char(application_date,'dd/MM/yyyy') as application_date, mut_name,  district_name, taluka_name, village_name, status_msg,remarks, mut_no, s_date, rej_reason,applicant_mob", DateFilter(frmDate, toDate) + " and district_code='" + SqlText(Session["d_code"]) + "'", "mut_name asc");
                    }
                    // The division view joins applications to the district-to-division mapping. It
                    // filters with HAVING on the division code after grouping by the listed
                    // columns, so rows agreeing on all grouped columns collapse into one.
                    if (Session["division_code"] != null && Session["d_code"] == null && Session["t_code"] == null && Session["v_code"] == null)
                    {
                        ds = cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_application a,rcis_uni.division_district_mapper b,rcis_uni.m_division_master c", "TRIM(CONCAT(applicant_fname,' ',applicant_mname,' ',applicant_lname,' ',applicant_topanname)) as applicant_name, application_id, to_char(application_date,'dd/MM/yyyy') as application_date, mut_name,  district_name, taluka_name, village_name, status_msg,remarks, mut_no, s_date, rej_reason,applicant_mob", DateFilter(frmDate, toDate) + "and a.district_code=b.district_code and b.div_code=c.div_code group by c.div_code,div_desc,mut_name,mut_type,a.applicant_fname,a.applicant_mname,a.applicant_lname,a.applicant_topanname ,a.application_id having c.div_code='" + SqlText(Session["division_code"]) + "'", "mut_name asc");
                    }
                    // Tables[0] exists only when one of the queries above ran. With every code
                    // null, ds is still the empty DataSet created at the start, and indexing it
                    // throws IndexOutOfRangeException.
                    DataTable dt = new DataTable();
                    dt = ds.Tables[0];

                    // Columns are added before the row check. An empty result here still renders a
                    // header-only table, unlike the other three blocks, which show "No Records
                    // Found".
                    DataTable dt1 = new DataTable();
                    dt1.Columns.Add("अर्जदाराचे नाव");
                    dt1.Columns.Add("अर्ज क्रमांक");
                    dt1.Columns.Add("अर्ज दिनांक");
                    dt1.Columns.Add("फेरफार प्रकार");
                    dt1.Columns.Add("जिल्हा");
                    dt1.Columns.Add("तालुका");
                    dt1.Columns.Add("गाव");
                    dt1.Columns.Add("मोबाईल नं.");

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // Each source row is copied as text into the display table, keeping eight
                        // of the selected fields. ToString turns DBNull into an empty string, so
                        // missing values appear as blank cells.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            DataRow Registry = dt1.NewRow();
                            Registry["अर्जदाराचे नाव"] = dt.Rows[i]["applicant_name"].ToString();
                            Registry["अर्ज क्रमांक"] = dt.Rows[i]["application_id"].ToString();
                            Registry["अर्ज दिनांक"] = dt.Rows[i]["application_date"].ToString();
                            Registry["फेरफार प्रकार"] = dt.Rows[i]["mut_name"].ToString();
                            Registry["जिल्हा"] = dt.Rows[i]["district_name"].ToString();
                            Registry["तालुका"] = dt.Rows[i]["taluka_name"].ToString();
                            Registry["गाव"] = dt.Rows[i]["village_name"].ToString();
                            Registry["मोबाईल नं."] = dt.Rows[i]["applicant_mob"].ToString();
                            


                            dt1.Rows.Add(Registry);
                        }
                    }
                    // Stored under a key specific to this category and read back on the next line
                    // to build the HTML.
                    Session["dtMutwiseAll"] = dt1;


                    StringBuilder Message = new StringBuilder();
                    //Table start.
                    Message.Append("<table border=1 cellpadding=0 cellspacing=0 width=100% bordercolorlight=#000000 bordercolordark=#FFFFFF id=printTable>");
                    //Building the Header row.
                    Message.Append("<tr>");
                    DataTable dtMut = (DataTable)Session["dtMutwiseAll"];
                    foreach (DataColumn columnMut in dtMut.Columns)
                    {
                        // Header names come from the fixed labels above and are inserted without
                        // encoding. Cell values below pass through HtmlEncode, so angle brackets
                        // or ampersands in applicant data are shown as text instead of being
                        // parsed as markup.
                        Message.Append("<th>&nbsp;&nbsp;&nbsp;&nbsp;" + columnMut.ColumnName + "</th>");
                    }
                    Message.Append("</tr>");

                    //Building the Data rows.
                    foreach (DataRow rowMut in dtMut.Rows)
                    {
                        Message.Append("<tr>");
                        foreach (DataColumn columnMut in dtMut.Columns)
                        {
                            Message.Append("<td>&nbsp;&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(rowMut[columnMut.ColumnName].ToString()) + "</td>");
                        }
                        Message.Append("</tr>");

                    }

                    //Table end.
                    Message.Append("</table>");

                    popuptable = Message.ToString();


                    // JavaScriptStringEncode escapes quotes and control characters so the title
                    // and the whole HTML table fit inside the single-quoted JavaScript literals.
                    // The script runs when the page loads and calls ShowPopup, which the page
                    // markup has to supply.
                    ClientScript.RegisterStartupScript(this.GetType(), "Popup", "ShowPopup('" + HttpUtility.JavaScriptStringEncode(popuptitle) + "', '" + HttpUtility.JavaScriptStringEncode(popuptable) + "');", true);

                }
                // Same level selection as the previous block, with mut_no <> 0 added to each
                // query. Only applications that have a non-zero mutation number are listed.
                if (Convert.ToString(Session["col"]) == "स्वीकृत अर्ज")
                {
                    popuptitle = "स्वीकृत अर्ज";
                    if (Session["v_code"] != null)
                    {
                        ds = cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_application", "TRIM(CONCAT(applicant_fname,' ',applicant_mname,' ',applicant_lname,' ',applicant_topanname)) as applicant_name, application_id, to_char(application_date,'dd/MM/yyyy') as application_date, mut_name,  district_name, taluka_name, village_name, status_msg,remarks, mut_no, s_date, rej_reason,applicant_mob", DateFilter(frmDate, toDate) + " and district_code='" + SqlText(Session["d_code"]) + "' and taluka_code='" + SqlText(Session["t_code"]) + "' and ccode='" + SqlText(Session["v_code"]) + "'and mut_no <> 0 ", "mut_name asc");
                    }
                    if (Session["t_code"] != null && Session["v_code"] == null)
                    {
                        ds = cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_application", "TRIM(CONCAT(applicant_fname,' ',applicant_mname,' ',applicant_lname,' ',applicant_topanname)) as applicant_name, application_id, to_char(application_date,'dd/MM/yyyy') as application_date, mut_name,  district_name, taluka_name, village_name, status_msg,remarks, mut_no, s_date, rej_reason,applicant_mob", DateFilter(frmDate, toDate) + " and district_code='" + SqlText(Session["d_code"]) + "' and taluka_code='" + SqlText(Session["t_code"]) + "' and mut_no <> 0 ", "mut_name asc");
                    }
                    if (Session["d_code"] != null && Session["t_code"] == null && Session["v_code"] == null)
                    {
                        ds = cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_application", "TRIM(CONCAT(applicant_fname,' ',applicant_mname,' ',applicant_lname,' ',applicant_topanname)) as applicant_name, application_id, to_char(application_date,'dd/MM/yyyy') as application_date, mut_name,  district_name, taluka_name, village_name, status_msg,remarks, mut_no, s_date, rej_reason,applicant_mob", DateFilter(frmDate, toDate) + " and district_code='" + SqlText(Session["d_code"]) + "' and mut_no <> 0 ", "mut_name asc");
                    }
                    if (Session["division_code"] != null && Session["d_code"] == null && Session["t_code"] == null && Session["v_code"] == null)
                    {
                        ds = cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_application a,rcis_uni.division_district_mapper b,rcis_uni.m_division_master c", "TRIM(CONCAT(applicant_fname,' ',applicant_mname,' ',applicant_lname,' ',applicant_topanname)) as applicant_name, application_id, to_char(application_date,'dd/MM/yyyy') as application_date, mut_name,  district_name, taluka_name, village_name, status_msg,remarks, mut_no, s_date, rej_reason,applicant_mob", DateFilter(frmDate, toDate) + "and a.district_code=b.district_code and b.div_code=c.div_code group by c.div_code,div_desc,mut_name,mut_type,a.applicant_fname,a.applicant_mname,a.applicant_lname,a.applicant_topanname ,a.application_id having c.div_code='" + SqlText(Session["division_code"]) + "' and mut_no <> 0 ", "mut_name asc");
                    }

                    DataTable dt = new DataTable();
                    dt = ds.Tables[0];

                    // Unlike the previous block, columns are created only when rows exist. An
                    // empty result gives the plain text "No Records Found" instead of a
                    // header-only table.
                    DataTable dt1 = new DataTable();

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        dt1.Columns.Add("अर्जदाराचे नाव");
                        dt1.Columns.Add("अर्ज क्रमांक");
                        dt1.Columns.Add("अर्ज दिनांक");
                        dt1.Columns.Add("फेरफार प्रकार");
                        dt1.Columns.Add("जिल्हा");
                        dt1.Columns.Add("तालुका");
                        dt1.Columns.Add("गाव");
                        // Adds the mutation-number column. Given the filter, every row here
                        // carries a non-zero value in it.
                        dt1.Columns.Add("फेरफार क्रमांक");
                        dt1.Columns.Add("मोबाईल नं.");


                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            DataRow Registry = dt1.NewRow();
                            Registry["अर्जदाराचे नाव"] = dt.Rows[i]["applicant_name"].ToString();
                            Registry["अर्ज क्रमांक"] = dt.Rows[i]["application_id"].ToString();
                            Registry["अर्ज दिनांक"] = dt.Rows[i]["application_date"].ToString();
                            Registry["फेरफार प्रकार"] = dt.Rows[i]["mut_name"].ToString();
                            Registry["जिल्हा"] = dt.Rows[i]["district_name"].ToString();
                            Registry["तालुका"] = dt.Rows[i]["taluka_name"].ToString();
                            Registry["गाव"] = dt.Rows[i]["village_name"].ToString();
                            Registry["फेरफार क्रमांक"] = dt.Rows[i]["mut_no"].ToString();
                            Registry["मोबाईल नं."] = dt.Rows[i]["applicant_mob"].ToString();
                         
                            dt1.Rows.Add(Registry);
                        }
                        // Kept in Session under this category's own key, so a later step can read
                        // each category's table separately.
                        Session["dtMutwiseMutated"] = dt1;

                        StringBuilder Message = new StringBuilder();
                        //Table start.
                        Message.Append("<table border=1 cellpadding=0 cellspacing=0 width=100% bordercolorlight=#000000 bordercolordark=#FFFFFF>");
                        //Building the Header row.
                        Message.Append("<tr>");
                        foreach (DataColumn column in dt1.Columns)
                        {
                            Message.Append("<th>&nbsp;&nbsp;&nbsp;&nbsp;" + column.ColumnName + "</th>");
                        }
                        Message.Append("</tr>");

                        //Building the Data rows.
                        foreach (DataRow row in dt1.Rows)
                        {
                            Message.Append("<tr>");
                            foreach (DataColumn column in dt1.Columns)
                            {
                                Message.Append("<td>&nbsp;&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(row[column.ColumnName].ToString()) + "</td>");
                            }
                            Message.Append("</tr>");
                        }

                        //Table end.
                        Message.Append("</table>");
                        popuptable = Message.ToString();
                    }
                    else
                    {
                        popuptable = "No Records Found";
                    }


                    // Registered even when no rows were found, so the popup then shows the "No
                    // Records Found" text under the title.
                    ClientScript.RegisterStartupScript(this.GetType(), "Popup", "ShowPopup('" + HttpUtility.JavaScriptStringEncode(popuptitle) + "', '" + HttpUtility.JavaScriptStringEncode(popuptable) + "');", true);

                }

                // This test and the pending-block test use ToString, which throws when
                // Session["col"] is null. Since earlier blocks do not return, Session["col"] must
                // be set whenever execution reaches this point.
                if (Session["col"].ToString() == "त्रुटिपूर्ततेकरीता परत पाठवलेले अर्ज")
                {
                    // Instead of picking one level, this block builds a single filter by appending
                    // every condition whose value is present, so village, taluka and district
                    // codes can all apply at once. The base condition keeps only rows with
                    // status_code 3 and a non-empty mutation name.
                    string where = "a.mut_name<>'' and status_code='3'";

                    if (Session["v_code"] != null)
                    {
                        where = where + "and a.ccode='" + SqlText(Session["v_code"]) + "'";
                    }
                    // Session["rej_code"] may still hold a value from an earlier request, as noted
                    // where it is set.
                    if (Session["rej_code"] != null)
                    {
                        where = where + "and rej_code = '" + SqlText(Session["rej_code"]) + "'";

                    }
                    // The test reads the session value, while the dates come from the locals. The
                    // two agree whenever a range-copying branch ran. If no branch ran while a
                    // range is stored, frmDate is still empty and ParseExact throws
                    // FormatException.
                    if (Session["txtFromDate"].ToString() != "")
                    {
                        where = where + "and application_date >='" + DateTime.ParseExact(frmDate.ToString(), "dd/MM/yyyy", null).ToString("yyyy/MM/dd") + "' and application_date <= '" + DateTime.ParseExact(toDate.ToString(), "dd/MM/yyyy", null).ToString("yyyy/MM/dd") + "'";
                    }
                    if (Session["t_code"] != null)
                    {
                        where = where + "and a.taluka_code='" + SqlText(Session["t_code"]) + "'";
                    }
                    if (Session["d_code"] != null)
                    {
                        where = where + "and a.district_code='" + SqlText(Session["d_code"]) + "'";
                    }

                    // Gated on the current query string but filled from Session. Whenever mut_name
                    // is present, one of the branches above has just copied it into Session, so
                    // the two values match here.
                    if (Request.QueryString["mut_name"] != null)
                    {

                        where = where + "and mut_name ='" + SqlText(Session["mut_name"]) + "'";
                    }
                    // The mut_type split applies only when no date range is stored. A nonMut value
                    // of "0" excludes types 700 and 701, "1" keeps only those two, and any other
                    // value, including a missing one, adds neither condition.
                    if (Session["txtFromDate"].ToString() == "")
                    {
                        if (Convert.ToString(Session["nonMut"]) == "0")
                        {
                            where = where + "and a.mut_type not in('700','701')";
                        }
                        if (Convert.ToString(Session["nonMut"]) == "1")
                        {
                            where = where + "and a.mut_type in('700','701')";
                        }
                    }
                  
                    popuptitle = "त्रुटिपूर्ततेकरीता परत पाठवलेले अर्ज";

                    // Joins division, district, taluka and village master tables to the
                    // applications. An application appears only if its district, taluka code,
                    // taluka name and village all match master rows. An empty ordering string is
                    // passed, so rows come back in no specified order.
                    ds = cls.funReturnDataSet("pdedb_lr", "rcis_uni.m_division_master dm JOIN rcis_uni.division_district_mapper ddm ON dm.div_code = ddm.div_code JOIN rcis_uni.m_district_census d ON ddm.district_code = d.district_code JOIN rcis_uni.m_taluka_census t ON d.district_code = t.district_code JOIN rcis_uni.m_village_census v ON t.taluka_code = v.taluka_code and v.district_code=t.district_code JOIN mhror_pde.pde_application a ON a.district_code = d.district_code AND a.taluka_code = t.taluka_code AND a.taluka_name = t.taluka_name AND a.ccode = v.ccode", "TRIM(CONCAT(applicant_fname,' ',applicant_mname,' ',applicant_lname,' ',applicant_topanname)) as applicant_name, application_id, to_char(application_date,'dd/MM/yyyy') as application_date, mut_name,  d.district_name, t.taluka_name, v.village_name, status_msg,remarks,corr_f_remark, mut_no, s_date, rej_reason,applicant_mob", where ?? "", "");

                    DataTable dt = new DataTable();
                    dt = ds.Tables[0];

                    DataTable dt1 = new DataTable();
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // The reason column and the officer-remark column take the place of
                        // district and taluka, which appear once in the heading table below
                        // instead.
                        dt1.Columns.Add("अर्जदाराचे नाव");
                        dt1.Columns.Add("अर्ज क्रमांक");
                        dt1.Columns.Add("अर्ज दिनांक");
                        dt1.Columns.Add("फेरफार प्रकार");
                        dt1.Columns.Add("गाव");
                        dt1.Columns.Add("अर्ज नाकारण्याचे कारण");
                        dt1.Columns.Add("ग्राम महसूल अधिकारी शेरा");
                        dt1.Columns.Add("मोबाईल नं.");
                       
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            DataRow Registry = dt1.NewRow();
                            Registry["अर्जदाराचे नाव"] = dt.Rows[i]["applicant_name"].ToString();
                            Registry["अर्ज क्रमांक"] = dt.Rows[i]["application_id"].ToString();
                            Registry["अर्ज दिनांक"] = dt.Rows[i]["application_date"].ToString();
                            Registry["फेरफार प्रकार"] = dt.Rows[i]["mut_name"].ToString();
                            Registry["गाव"] = dt.Rows[i]["village_name"].ToString();
                            Registry["अर्ज नाकारण्याचे कारण"] = dt.Rows[i]["rej_reason"].ToString();
                            // The remark cell prefers remarks and falls back to corr_f_remark when
                            // remarks is empty. When both are empty, the cell is blank.
                            if (dt.Rows[i]["remarks"].ToString() != "")
                            {
                                Registry["ग्राम महसूल अधिकारी शेरा"] = dt.Rows[i]["remarks"].ToString();
                                string remarks = dt.Rows[i]["remarks"].ToString();
                            }
                            else
                            {
                                Registry["ग्राम महसूल अधिकारी शेरा"] = dt.Rows[i]["corr_f_remark"].ToString();
                                string remarks = dt.Rows[i]["corr_f_remark"].ToString();
                            }
                            
                            Registry["मोबाईल नं."] = dt.Rows[i]["applicant_mob"].ToString();
                           
                            dt1.Rows.Add(Registry);
                        }
                        // Stored only when rows were found, so an empty result leaves any earlier
                        // table under this key in place.
                        Session["dtMutwiseRej"] = dt1;

                        StringBuilder Message = new StringBuilder();

                        // The heading row takes district and taluka from the first result row
                        // only. A filter spanning several talukas therefore shows just the first
                        // row's names, and the printed date is the server's current date, not the
                        // chosen range.
                        Message.Append("<table align =center border=1 cellpadding=0 cellspacing=0 width=90% bordercolor=#FBFCFC>");
                        Message.Append("<tr>");
                        Message.Append("<td   style='width:10%; text-align: left; height:50px; font-size: 20px;border: 1px solid #FFFFFF; background-color: #FFFFFF;padding: 8px; color: #191970; font-family: Arial, Helvetica, sans-serif;'  >");
                        Message.Append("जिल्हा: " + HttpUtility.HtmlEncode(Convert.ToString(dt.Rows[0]["district_name"])) + "</td>");
                        Message.Append("<td   style='width:10%;  text-align: left; height:50px; font-size: 20px;border: 1px solid #FFFFFF; background-color: #FFFFFF;padding: 8px; color: #191970; font-family: Arial, Helvetica, sans-serif;' >");
                        Message.Append("तालुका: " + HttpUtility.HtmlEncode(Convert.ToString(dt.Rows[0]["taluka_name"])) + "</td>");
                        Message.Append("<td   style='width:20%;  text-align: left; height:50px; font-size: 20px;border: 1px solid #FFFFFF; background-color: #FFFFFF;padding: 8px; color: #191970; font-family: Arial, Helvetica, sans-serif;' >");
                        Message.Append("दिनांक : " + DateTime.Now.ToString("dd/MM/yyyy") + "</td>");
                        Message.Append("</tr>");
                        Message.Append("</table>");
                        Message.Append("<br/>");

                        // The detail table follows the heading table. Its header cells get inline
                        // colours because this HTML is returned rather than shown in the popup.
                        Message.Append("<table align =center border=1 cellpadding=0 cellspacing=0 width=90% bordercolorlight=#000000 bordercolordark=#FFFFFF>");

                        Message.Append("<tr>");
                        foreach (DataColumn column in dt1.Columns)
                        {

                            Message.Append("<th style='background-color: #191970;  color: white; font-family: Arial, Helvetica, sans-serif;'>&nbsp;&nbsp;&nbsp;&nbsp;" + column.ColumnName + "</th>");

                        }
                        Message.Append("</tr>");

                        //Building the Data rows.
                        foreach (DataRow row in dt1.Rows)
                        {
                            Message.Append("<tr>");
                            foreach (DataColumn column in dt1.Columns)
                            {

                                Message.Append("<td>&nbsp;&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(row[column.ColumnName].ToString()) + "</td>");

                            }
                            Message.Append("</tr>");

                        }

                        //Table end.
                        Message.Append("</table>");

                        popuptable = Message.ToString();
                        // This block registers no ShowPopup script. Its HTML reaches the user
                        // through the return value into report1 and is also kept in
                        // Session["Viewappl"].
                        Session["Viewappl"] = popuptable;
                    }
                    else
                    {
                        // With no rows, Session["Viewappl"] is not updated and keeps any HTML
                        // stored by an earlier request.
                        popuptable = "No Records Found";
                    }
                }






                // Pending category: the same level selection as the first block, with
                // status_code='1' added and no ordering. Like the returned block, it shows a
                // heading table and returns "No Records Found" when the result is empty.
                if (Session["col"].ToString() == "ग्राम महसूल अधिकाऱ्याकडे प्रलंबित अर्ज")
                {
                    popuptitle = "ग्राम महसूल अधिकाऱ्याकडे प्रलंबित अर्ज";
                    if (Session["v_code"] != null)
                    {
                        ds = cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_application", "TRIM(CONCAT(applicant_fname,' ',applicant_mname,' ',applicant_lname,' ',applicant_topanname)) as applicant_name, application_id, to_char(application_date,'dd/MM/yyyy') as application_date, mut_name,  district_name, taluka_name, village_name, status_msg,remarks, mut_no, s_date, rej_reason,applicant_mob", DateFilter(frmDate, toDate) + " and district_code='" + SqlText(Session["d_code"]) + "' and taluka_code='" + SqlText(Session["t_code"]) + "' and ccode='" + SqlText(Session["v_code"]) + "'and status_code='1' ", "");
                    }
                    if (Session["t_code"] != null && Session["v_code"] == null)
                    {
                        ds = cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_application", "TRIM(CONCAT(applicant_fname,' ',applicant_mname,' ',applicant_lname,' ',applicant_topanname)) as applicant_name, application_id, to_char(application_date,'dd/MM/yyyy') as application_date, mut_name,  district_name, taluka_name, village_name, status_msg,remarks, mut_no, s_date, rej_reason,applicant_mob", DateFilter(frmDate, toDate) + " and district_code='" + SqlText(Session["d_code"]) + "' and taluka_code='" + SqlText(Session["t_code"]) + "' and status_code='1' ", "");
                    }
                    if (Session["d_code"] != null && Session["t_code"] == null && Session["v_code"] == null)
                    {
                        ds = cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_application", "TRIM(CONCAT(applicant_fname,' ',applicant_mname,' ',applicant_lname,' ',applicant_topanname)) as applicant_name, application_id, to_char(application_date,'dd/MM/yyyy') as application_date, mut_name,  district_name, taluka_name, village_name, status_msg,remarks, mut_no, s_date, rej_reason,applicant_mob", DateFilter(frmDate, toDate) + " and district_code='" + SqlText(Session["d_code"]) + "' and status_code='1' ", "");
                    }
                    if (Session["division_code"] != null && Session["d_code"] == null && Session["t_code"] == null && Session["v_code"] == null)
                    {
                        // In the division view, status_code is tested inside the HAVING clause
                        // after grouping, alongside the division code.
                        ds = cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_application a,rcis_uni.division_district_mapper b,rcis_uni.m_division_master c", "TRIM(CONCAT(applicant_fname,' ',applicant_mname,' ',applicant_lname,' ',applicant_topanname)) as applicant_name, application_id, to_char(application_date,'dd/MM/yyyy') as application_date, mut_name,  district_name, taluka_name, village_name, status_msg,remarks, mut_no, s_date, rej_reason,applicant_mob", DateFilter(frmDate, toDate) + "and a.district_code=b.district_code and b.div_code=c.div_code group by c.div_code,div_desc,mut_name,mut_type,a.applicant_fname,a.applicant_mname,a.applicant_lname,a.applicant_topanname ,a.application_id having c.div_code='" + SqlText(Session["division_code"]) + "' and status_code='1' ", "");
                    }
                    DataTable dt = new DataTable();
                    // As in the first block, this needs one of the four queries to have run; with
                    // every code null, there is no table to index.
                    dt = ds.Tables[0];

                    DataTable dt1 = new DataTable();

                    if (dt != null && dt.Rows.Count > 0)
                    {


                        dt1.Columns.Add("अर्जदाराचे नाव");
                        dt1.Columns.Add("अर्ज क्रमांक");
                        dt1.Columns.Add("अर्ज दिनांक");
                        dt1.Columns.Add("फेरफार प्रकार");
                        dt1.Columns.Add("गाव");
                        // Six columns: district and taluka move to the heading table, as in the
                        // returned block.
                        dt1.Columns.Add("मोबाईल नं.");


                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            DataRow Registry = dt1.NewRow();
                            Registry["अर्जदाराचे नाव"] = dt.Rows[i]["applicant_name"].ToString();
                            Registry["अर्ज क्रमांक"] = dt.Rows[i]["application_id"].ToString();
                            Registry["अर्ज दिनांक"] = dt.Rows[i]["application_date"].ToString();
                            Registry["फेरफार प्रकार"] = dt.Rows[i]["mut_name"].ToString();
                            Registry["गाव"] = dt.Rows[i]["village_name"].ToString();
                            Registry["मोबाईल नं."] = dt.Rows[i]["applicant_mob"].ToString();
                           
                            dt1.Rows.Add(Registry);
                        }
                        // Stored only when rows exist, under this category's own key.
                        Session["dtMutwisePend"] = dt1;

                        StringBuilder Message = new StringBuilder();

                        Message.Append("<table align =center border=1 cellpadding=0 cellspacing=0 width=90% bordercolor=#FBFCFC>");
                        Message.Append("<tr>");
                        Message.Append("<td   style='width:10%; text-align: left; height:50px; font-size: 20px;border: 1px solid #FFFFFF; background-color: #FFFFFF;padding: 8px; color: #191970; font-family: Arial, Helvetica, sans-serif;'  >");
                        // District and taluka again come from the first row only; the date is the
                        // server's current date.
                        Message.Append("जिल्हा: " + HttpUtility.HtmlEncode(Convert.ToString(dt.Rows[0]["district_name"])) + "</td>");
                        Message.Append("<td   style='width:10%;  text-align: left; height:50px; font-size: 20px;border: 1px solid #FFFFFF; background-color: #FFFFFF;padding: 8px; color: #191970; font-family: Arial, Helvetica, sans-serif;' >");
                        Message.Append("तालुका: " + HttpUtility.HtmlEncode(Convert.ToString(dt.Rows[0]["taluka_name"])) + "</td>");
                        Message.Append("<td   style='width:20%;  text-align: left; height:50px; font-size: 20px;border: 1px solid #FFFFFF; background-color: #FFFFFF;padding: 8px; color: #191970; font-family: Arial, Helvetica, sans-serif;' >");
                        Message.Append("दिनांक : " + DateTime.Now.ToString("dd/MM/yyyy") + "</td>");
                        Message.Append("</tr>");
                        Message.Append("</table>");
                        Message.Append("<br/>");


                        Message.Append("<table align =center border=1 cellpadding=0 cellspacing=0 width=90% bordercolorlight=#000000 bordercolordark=#FFFFFF>");


                        Message.Append("<tr>");
                        foreach (DataColumn column in dt1.Columns)
                        {

                            Message.Append("<th style='background-color: #191970; padding: 8px; color: white; font-family: Arial, Helvetica, sans-serif;'>&nbsp;&nbsp;&nbsp;&nbsp;" + column.ColumnName + "</th>");

                        }
                        Message.Append("</tr>");

                        //Building the Data rows.
                        foreach (DataRow row in dt1.Rows)
                        {
                            Message.Append("<tr>");
                            foreach (DataColumn column in dt1.Columns)
                            {

                                Message.Append("<td>&nbsp;&nbsp;&nbsp;&nbsp;" + HttpUtility.HtmlEncode(row[column.ColumnName].ToString()) + "</td>");

                            }
                            Message.Append("</tr>");

                        }

                        //Table end.
                        Message.Append("</table>");


                        popuptable = Message.ToString();
                    }
                    else
                    {
                        popuptable = "No Records Found";
                    }


                    // Registered whether or not rows were found, so the popup shows either the two
                    // tables or the no-records text.
                    ClientScript.RegisterStartupScript(this.GetType(), "Popup", "ShowPopup('" + HttpUtility.JavaScriptStringEncode(popuptitle) + "', '" + HttpUtility.JavaScriptStringEncode(popuptable) + "');", true);

                }

                // Returns the HTML of whichever block ran. Page_Load assigns it to report1, so the
                // popup categories show their result both in the popup and on the page.
                return popuptable;

            }


        
    }
}
