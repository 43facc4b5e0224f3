/*
 * Shows a village-level count of applications, grouped under division, district and taluka. The
 * report has three variants, chosen by the id query value and kept in session as nonMut, so later
 * requests without id reuse the last choice. Each variant runs the same aggregate query with a
 * different mut_type filter, and a matching Devanagari title is passed as the reportname
 * parameter. A drillthrough handler supplies the application table to the target report, and two
 * buttons either return to the dashboard or log out by ending the session.
 */
using Microsoft.Reporting.WebForms;
using PdeClassLibrary;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace CalroMex
{
    public partial class rpt_TalukawiseCount : System.Web.UI.Page
    {
        clsCommonFunction cls = new clsCommonFunction();
        private string page_name = "Application";
        dsPdeMis dsMis = new dsPdeMis();
        
        /// <summary>
        /// Builds the report only on the first request; drillthrough and button clicks arrive as
        /// postbacks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                showReport();
            }
        }


        public void showReport()
        {
            string StrSql = string.Empty;
            DataSet dataSet;
            string ReportName;
            // nonMut is overwritten only when id is present, so the previous variant sticks across
            // later visits without it.
            if (Request.QueryString["id"] != null)
            {
                Session["nonMut"] = Request.QueryString["id"];
            }
            try
            {
                // Blanks any stored from and to dates while this report is shown.
                Session["txtFromDate"] = "";
                Session["txtToDate"] = "";


                
                // Convert.ToString of a missing value gives an empty string, so no id and no
                // earlier choice fall through to the else branch; 0 excludes mut_type 700 and 701.
                if (Convert.ToString(Session["nonMut"]) == "0")
                {
                    // Per village, tot_records counts every matching application. For statuses 1
                    // with mut_no 0, 2, 3, and 1 with mut_no 5, the counts are tot 4, mutated 1,
                    // rejected 1 and pending 1, so the last row appears only in the total. Rows
                    // with an empty mut_name, or whose taluka_name differs from the census name,
                    // are dropped by the join and filter.
                    dataSet = cls.funReturnDataSet("pdedb_lr", "SET work_mem=900000;select distinct dm.div_code,div_desc,a.district_code,d.district_name,a.taluka_code,t.taluka_name,a.ccode,v.village_name,count(a.application_id) as tot_records,sum(case when (status_code not in('1','3')) then 1 else 0 end ) as mutated_records,sum( case when status_code ='3' then 1 else 0 end ) as rejected_records,sum(case when (status_code = '1' and mut_no = 0) then 1 else 0 end) as pending_records from rcis_uni.m_division_master dm JOIN rcis_uni.division_district_mapper ddm ON dm.div_code = ddm.div_code JOIN rcis_uni.m_district_census d ON ddm.district_code = d.district_code JOIN rcis_uni.m_taluka_census t ON d.district_code = t.district_code JOIN rcis_uni.m_village_census v ON t.taluka_code = v.taluka_code and v.district_code=t.district_code JOIN mhror_pde.pde_application a ON a.district_code = d.district_code AND a.taluka_code = t.taluka_code AND a.taluka_name = t.taluka_name AND a.ccode = v.ccode where a.mut_name<>'' and a.mut_type not in('700','701') group by dm.div_code,div_desc,a.district_code,d.district_name,a.taluka_code,t.taluka_name,a.ccode,v.village_name order by dm.div_code,d.district_name,t.taluka_name,v.village_name");
                    ReportName = "फेरफारात रूपांतर होणारे अर्ज";
                }
                else if (Convert.ToString(Session["nonMut"]) == "2")
                {
                    // Same query with no mut_type filter, so it covers both other variants
                    // together.
                    dataSet = cls.funReturnDataSet("pdedb_lr", "SET work_mem=900000;select distinct dm.div_code,div_desc,a.district_code,d.district_name,a.taluka_code,t.taluka_name,a.ccode,v.village_name,count(a.application_id) as tot_records,sum(case when (status_code not in('1','3')) then 1 else 0 end ) as mutated_records,sum( case when status_code ='3' then 1 else 0 end ) as rejected_records,sum(case when (status_code = '1' and mut_no = 0) then 1 else 0 end) as pending_records from rcis_uni.m_division_master dm JOIN rcis_uni.division_district_mapper ddm ON dm.div_code = ddm.div_code JOIN rcis_uni.m_district_census d ON ddm.district_code = d.district_code JOIN rcis_uni.m_taluka_census t ON d.district_code = t.district_code JOIN rcis_uni.m_village_census v ON t.taluka_code = v.taluka_code and v.district_code=t.district_code JOIN mhror_pde.pde_application a ON a.district_code = d.district_code AND a.taluka_code = t.taluka_code AND a.taluka_name = t.taluka_name AND a.ccode = v.ccode where a.mut_name<>'' group by dm.div_code,div_desc,a.district_code,d.district_name,a.taluka_code,t.taluka_name,a.ccode,v.village_name order by dm.div_code,d.district_name,t.taluka_name,v.village_name");
                    ReportName = "राज्यनिहाय अहवाल";
                }
                else
                {
                    ReportName = "फेरफारात रूपांतर न होणारे अर्ज(खातेदाराची माहिती भरणे,हस्तलिखित व संगणीकृत सातबारा मध्ये तफावत दुरुस्तीसाठी करावयाचा अर्ज)";
                    // Same query limited to mut_type 700 and 701, the complement of the 0 branch.
                    dataSet = cls.funReturnDataSet("pdedb_lr", "SET work_mem=900000;select distinct dm.div_code,div_desc,a.district_code,d.district_name,a.taluka_code,t.taluka_name,a.ccode,v.village_name,count(a.application_id) as tot_records,sum(case when (status_code not in('1','3')) then 1 else 0 end ) as mutated_records,sum( case when status_code ='3' then 1 else 0 end ) as rejected_records,sum(case when (status_code = '1' and mut_no = 0) then 1 else 0 end) as pending_records from rcis_uni.m_division_master dm JOIN rcis_uni.division_district_mapper ddm ON dm.div_code = ddm.div_code JOIN rcis_uni.m_district_census d ON ddm.district_code = d.district_code JOIN rcis_uni.m_taluka_census t ON d.district_code = t.district_code JOIN rcis_uni.m_village_census v ON t.taluka_code = v.taluka_code and v.district_code=t.district_code JOIN mhror_pde.pde_application a ON a.district_code = d.district_code AND a.taluka_code = t.taluka_code AND a.taluka_name = t.taluka_name AND a.ccode = v.ccode where a.mut_name<>'' and a.mut_type in('700','701') group by dm.div_code,div_desc,a.district_code,d.district_name,a.taluka_code,t.taluka_name,a.ccode,v.village_name order by dm.div_code,d.district_name,t.taluka_name,v.village_name");
                }
                
                rptTalwiseCount.LocalReport.Refresh();

                rptTalwiseCount.LocalReport.ReportPath = Server.MapPath("~/Reports/rptTalWiseCount.rdlc");
                rptTalwiseCount.LocalReport.DataSources.Clear();

                string strParam = string.Empty;
                
                List<ReportParameter> plist = new List<ReportParameter>();

                // reportname is the only parameter set, so the RDLC must declare it.
                plist.Add(new ReportParameter("reportname", ReportName));
                rptTalwiseCount.LocalReport.SetParameters(plist);

                // Set the report data source to use the data.
                rptTalwiseCount.LocalReport.DataSources.Clear();
                // dtTalWiseCount must match the dataset name declared in rptTalWiseCount.rdlc.
                rptTalwiseCount.LocalReport.DataSources.Add(new ReportDataSource("dtTalWiseCount", dataSet.Tables[0]));


                rptTalwiseCount.LocalReport.Refresh();

                // Bind the data to the ReportViewer.
                rptTalwiseCount.DataBind();
            }
            catch (Exception ex)
            {
                string script = "<script language='javascript'>alert('" + HttpUtility.JavaScriptStringEncode(Convert.ToString(ex.Message)) + "');</script>";
                
                ClientScript.RegisterStartupScript(this.GetType(), "PopupScript", script);
            }
        }

        /// <summary>
        /// Runs when a user follows a drillthrough link; e.Report is the target report, and its
        /// dsVillageWise source is filled here.
        /// </summary>
        protected void rptTalwiseCount_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            // Loads every pde_application row with all columns, with no filter taken from the
            // clicked cell.
            DataSet dtSet = cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_application", "*", "", "");

            Microsoft.Reporting.WebForms.ReportParameterInfoCollection rptPara = e.Report.GetParameters();
            LocalReport localReport = (LocalReport)e.Report;

            Object reportParameterCollection = localReport.OriginalParametersToDrillthrough;

            // Each parameter's first value is read, but dtSet is not narrowed by any of them.
            foreach (ReportParameterInfo paramInfo in rptPara)
            {
                paramInfo.Values[0].ToString();
            }
            ReportDataSource dsReportMis = new ReportDataSource("dsVillageWise", dtSet.Tables[0]);
            localReport.DataSources.Clear();
            localReport.DataSources.Add(dsReportMis);
            localReport.Refresh();
        }
        protected void btnHome_Click(object sender, EventArgs e)
        {
            // Passing false lets the page finish its lifecycle instead of aborting the request
            // thread.
            Response.Redirect("admin_graph_dashboard.aspx", false);
        }

        protected void btnLogout_Click(object sender, EventArgs e)
        {
            // Clear and RemoveAll empty the current values, and Abandon ends the session once this
            // request completes.
            Session.Clear();
            Session.Abandon();
            Session.RemoveAll();
            // Backdating the expiry by 20 months makes the browser delete the session id cookie,
            // so the next request starts a fresh session.
            if (Request.Cookies["ASP.NET_SessionId"] != null)
            {
                Response.Cookies["ASP.NET_SessionId"].Value = string.Empty;
                Response.Cookies["ASP.NET_SessionId"].Expires = System.DateTime.Now.AddMonths(-20);
            }
            // Passing true ends the response right after the redirect.
            Response.Redirect("frm_Login.aspx",true);
        }
    }
}
