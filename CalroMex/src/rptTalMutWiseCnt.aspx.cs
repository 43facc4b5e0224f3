/*
 * Shows a state-wide count of applications per division, district, taluka and mutation name in a
 * ReportViewer. There are three variants of the count, and the query-string value "id" picks one.
 * On the first request Page_Load calls showReport, which keeps that value in Session["nonMut"],
 * runs the matching aggregate query, and binds the first result table and a title parameter to the
 * RDLC report. Any failure inside showReport appears as a browser alert instead of an error page.
 * The two buttons leave the page: one goes back to the dashboard, and the other logs out and
 * discards the session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.Reporting.WebForms;
using System.Data;
using PdeClassLibrary;
using System.Web.UI.DataVisualization.Charting;

namespace CalroMex
{
    public partial class rptTalMutWiseCnt : System.Web.UI.Page
    {
        PdeClassLibrary.clsCommonFunction cls = new PdeClassLibrary.clsCommonFunction();
        String page_name = "Application";
        PdeClassLibrary.dsPdeMis dsMis = new PdeClassLibrary.dsPdeMis();
        /// <summary>
        /// The queries run only on the first GET, so postbacks from the two buttons go straight to
        /// their handlers without rebuilding the report.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                showReport();
            }
        }
        public  void showReport()
        {
            string str_div_code = string.Empty;
            string str_distrct_name = string.Empty;
            string strTaluka_code = string.Empty;
            // The id is copied into session only when the query string has one, so a later request
            // without it reuses the last variant chosen in this session. If no id was ever given,
            // the session value converts to an empty string and the final else branch runs.
            if (Request.QueryString["id"] != null)
            {
                Session["nonMut"] = Request.QueryString["id"];
            }
            try
            {
                // Both date entries in session are blanked on every load of this report, whichever
                // variant is shown.
                Session["txtFromDate"] = "";
                Session["txtToDate"] = "";
                DataSet dsMutWiseCnt;string strreportname;
              
                // All three queries share the same joins, grouping and counts and differ only in
                // the mut_type filter. "0" leaves out types 700 and 701, "2" takes every type, and
                // any other value keeps only 700 and 701.
                if (Convert.ToString(Session["nonMut"]) == "0")
                {
                    // Counting example for one group with four rows: status_code '2', status_code
                    // '3', status_code '1' with mut_no 0, and status_code '1' with mut_no 5. These
                    // give tot_records 4, mutated_records 1, rejected_records 1 and
                    // pending_records 1, because the last row adds only to the total. The work_mem
                    // setting is sent in the same command, ahead of the select. An application is
                    // counted only when its ccode matches a village of its taluka and its
                    // taluka_name equals the census name.
                    dsMutWiseCnt = cls.funReturnDataSet("pdedb_lr", "SET work_mem=900000;select distinct dm.div_code,div_desc,a.district_code,d.district_name,a.taluka_code,t.taluka_name,mut_name,"
                                                                  + "count(mut_type) as tot_records,sum(case when (status_code not in('1','3')) then 1 else 0 end ) as mutated_records,"
                                                                  + "sum( case when status_code ='3' then 1 else 0 end ) as rejected_records,"
                                                                  + "sum(case when (status_code = '1' and mut_no = 0) then 1 else 0 end) as pending_records" +
                                                                  " from rcis_uni.m_division_master dm JOIN rcis_uni.division_district_mapper ddm ON dm.div_code = ddm.div_code JOIN rcis_uni.m_district_census d ON ddm.district_code = d.district_code "+
                                                                  " JOIN rcis_uni.m_taluka_census t ON d.district_code = t.district_code JOIN rcis_uni.m_village_census v ON t.taluka_code = v.taluka_code and v.district_code=t.district_code" +
                                                                  " JOIN mhror_pde.pde_application a ON a.district_code = d.district_code AND a.taluka_code = t.taluka_code AND a.taluka_name = t.taluka_name" +
                                                                  " AND a.ccode = v.ccode where a.mut_name<>'' and a.mut_type not in('700','701') group by dm.div_code,div_desc,a.district_code,d.district_name,a.taluka_code,t.taluka_name,mut_name"
                                                                  + " order by dm.div_code,d.district_name,t.taluka_name,mut_name");
                    strreportname = "फेरफारात रूपांतर होणारे अर्ज";
                }

                else if (Convert.ToString(Session["nonMut"]) =="2")
                {
                    dsMutWiseCnt = cls.funReturnDataSet("pdedb_lr", "SET work_mem=900000;select distinct dm.div_code,div_desc,a.district_code,d.district_name,a.taluka_code,t.taluka_name,mut_name,"
                                                                  + "count(mut_type) as tot_records,sum(case when (status_code not in('1','3')) then 1 else 0 end ) as mutated_records,"
                                                                  + "sum( case when status_code ='3' then 1 else 0 end ) as rejected_records,"
                                                                  + "sum(case when (status_code = '1' and mut_no = 0) then 1 else 0 end) as pending_records" +
                                                                  " from rcis_uni.m_division_master dm JOIN rcis_uni.division_district_mapper ddm ON dm.div_code = ddm.div_code JOIN rcis_uni.m_district_census d ON ddm.district_code = d.district_code " +
                                                                  " JOIN rcis_uni.m_taluka_census t ON d.district_code = t.district_code JOIN rcis_uni.m_village_census v ON t.taluka_code = v.taluka_code and v.district_code=t.district_code" +
                                                                  " JOIN mhror_pde.pde_application a ON a.district_code = d.district_code AND a.taluka_code = t.taluka_code AND a.taluka_name = t.taluka_name" +
                                                                  " AND a.ccode = v.ccode where a.mut_name<>'' group by dm.div_code,div_desc,a.district_code,d.district_name,a.taluka_code,t.taluka_name,mut_name"
                                                                  + " order by dm.div_code,d.district_name,t.taluka_name,mut_name");
                    strreportname = "फेरफारनिहाय राज्य अहवाल";
                }

                else
                {

                    dsMutWiseCnt = cls.funReturnDataSet("pdedb_lr", "SET work_mem=900000;select distinct dm.div_code,div_desc,a.district_code,d.district_name,a.taluka_code,t.taluka_name,mut_name,"
                                                                  + "count(mut_type) as tot_records,sum(case when (status_code not in('1','3')) then 1 else 0 end ) as mutated_records,"
                                                                  + "sum( case when status_code ='3' then 1 else 0 end ) as rejected_records,"
                                                                  + "sum(case when (status_code = '1' and mut_no = 0) then 1 else 0 end) as pending_records" +
                                                                  " from rcis_uni.m_division_master dm JOIN rcis_uni.division_district_mapper ddm ON dm.div_code = ddm.div_code JOIN rcis_uni.m_district_census d ON ddm.district_code = d.district_code " +
                                                                  " JOIN rcis_uni.m_taluka_census t ON d.district_code = t.district_code JOIN rcis_uni.m_village_census v ON t.taluka_code = v.taluka_code and v.district_code=t.district_code" +
                                                                  " JOIN mhror_pde.pde_application a ON a.district_code = d.district_code AND a.taluka_code = t.taluka_code AND a.taluka_name = t.taluka_name" +
                                                                  " AND a.ccode = v.ccode where a.mut_name<>'' and a.mut_type in('700','701') group by dm.div_code,div_desc,a.district_code,d.district_name,a.taluka_code,t.taluka_name,mut_name"
                                                                  + " order by dm.div_code,d.district_name,t.taluka_name,mut_name");
                    strreportname = "फेरफारात रूपांतर न होणारे अर्ज(खातेदाराची माहिती भरणे,हस्तलिखित व संगणीकृत सातबारा मध्ये तफावत दुरुस्तीसाठी करावयाचा अर्ज)";

                }
                
                // The report path is set and old data sources are cleared before parameters are
                // applied, because SetParameters checks "reportname" against the parameters that
                // the loaded report definition declares.
                rptTalMutWiseCount.LocalReport.Refresh();
                rptTalMutWiseCount.LocalReport.ReportPath = Server.MapPath("~/Reports/rptTalMutWiseCnt.rdlc");
                rptTalMutWiseCount.LocalReport.DataSources.Clear();

                string strUname = string.Empty;

                List<ReportParameter> param = new List<ReportParameter>() {                
                new ReportParameter("reportname", strreportname)
                };

                rptTalMutWiseCount.LocalReport.SetParameters(param);
                rptTalMutWiseCount.LocalReport.DataSources.Clear();
                // "dtMutWiseCnt" must match the dataset name declared inside
                // rptTalMutWiseCnt.rdlc. Only the first table of the query result is bound.
                rptTalMutWiseCount.LocalReport.DataSources.Add(new ReportDataSource("dtMutWiseCnt", dsMutWiseCnt.Tables[0]));
                
                rptTalMutWiseCount.LocalReport.Refresh();
                this.rptTalMutWiseCount.DataBind();
            }
            catch (Exception ex)
            {
                // JavaScriptStringEncode escapes quotes and line breaks in the message so it stays
                // inside the alert string. The key "PopupScript" lets only one such script
                // register per page type in a request.
                string script = "<script language='javascript'>alert('" + HttpUtility.JavaScriptStringEncode(Convert.ToString(ex.Message)) + "');</script>";
                ClientScript.RegisterStartupScript(GetType(), "PopupScript", script);
            }
        }
        protected void btnHome_Click(object sender, EventArgs e)
        {
            // Passing false lets the current request finish normally instead of ending the
            // response at once.
            Response.Redirect("admin_graph_dashboard.aspx", false);
        }
        protected void btnLogout_Click(object sender, EventArgs e)
        {
            // Session state is emptied and abandoned. Then the session cookie is blanked and given
            // an expiry in the past, so the browser drops it and the next request starts a new
            // session.
            Session.Clear();
            Session.Abandon();
            Session.RemoveAll();

            if (Request.Cookies["ASP.NET_SessionId"] != null)
            {
                Response.Cookies["ASP.NET_SessionId"].Value = string.Empty;

                Response.Cookies["ASP.NET_SessionId"].Expires = DateTime.Now.AddMonths(-20);
            }            
            // Passing true ends the response here, so nothing after the redirect runs.
            Response.Redirect("frm_Login.aspx", true);
        }
    }
}
