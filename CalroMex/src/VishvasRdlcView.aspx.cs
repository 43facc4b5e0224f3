/*
 * Builds a local RDLC report for one application chosen through session values. showReport runs
 * only on the first request and fetches four things: the applicant's name and date, the order
 * details and holder name from the joined order and survey tables, the buyer rows, and an
 * aggregated survey list for all applications, from which it picks the matching one. Single values
 * go into report parameters, and the buyer rows become the report's only data source, dsVish. Any
 * failure, including a query that returns no rows, ends in a browser alert instead of the report.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Microsoft.Reporting;
using PdeClassLibrary;
using Microsoft.Reporting.WebForms;
using System.Data;
using Npgsql;

using NpgsqlTypes;
using System.Data.SqlTypes;


namespace CalroMex
{
    public partial class rpt_Viswasthachi_nave_badlne_rdlc : System.Web.UI.Page
    {
        /// <summary>
        /// Every query goes through this helper; each funReturnDataSet call here passes the
        /// pdedb_lr key, a FROM expression, a select list, a filter and an empty last argument.
        /// </summary>
        clsCommonFunction cls = new clsCommonFunction();
        private string page_name = "Application";
        DataSet dsApplicant = new DataSet();
        DataSet dsMayat = new DataSet();
        DataSet dsWaras = new DataSet();


        private byte[] bytes;
        /// <summary>
        /// Postbacks skip showReport, so the queries and report setup run once per page visit.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                showReport();
            }
        }


        /// <summary>
        /// The application id comes from session, not the query string, so this page depends on an
        /// earlier page having set applicationid (app_id with form 1, from the dashboard, as frm_print reads it),
        /// mutname, t_name and v_name.
        /// </summary>
        public void showReport()
        {
            
            string StrSql = string.Empty;
            try
            {
                string applicationid = Convert.ToString(Session["username"]);
                // A missing form value converts to 0, so only form 1 reads app_id; any other
                // number, or none, falls back to applicationid, and a non-numeric value throws
                // into the catch.
                string applicationid1 = Convert.ToString(Convert.ToInt32(Session["form"]) == 1 ? Session["app_id"] : Session["applicationid"]);
                string mutname = Convert.ToString(Session["mutname"]);
                string d_name = Convert.ToString(Session["d_name"]);
                string t_name = Convert.ToString(Session["t_name"]);
                string v_name = Convert.ToString(Session["v_name"]);
                // Doubles each single quote so the id stays inside the quoted literals of the
                // filters below, e.g. 12'3 becomes 12''3.
                string safeApplicationId = applicationid1.Replace("'", "''");

                string surveylist = null;

                DataSet applicationdt = cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_application", "TRIM(CONCAT(applicant_fname,' ',applicant_mname,' ',applicant_lname,' ',applicant_topanname)) as applicant_fullname , to_char(application_date,'dd/MM/yyyy') as application_date,  mut_name", "application_id='" + safeApplicationId + "'", "");
                // RTRIM drops the trailing slashes left by empty pin parts: pins 12 and 3 with the
                // rest empty or null concatenate to 12/3 followed by seven slashes, which trims to
                // 12/3.
                DataSet hakdardt = cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_vishvastanche_nave_badlne t1 inner join mhror_pde.pde_vishvastanche_nave_badlne_survey t2 on t1.application_id = t2.application_id", "to_char(t1.adesh_date,'dd/MM/yyyy') as adesh_date,TRIM(CONCAT(t1.khatedar_fname,' ',t1.khatedar_mname,' ',t1.khatedar_lname,' ',t1.khatedar_tname)) as khatedar_fullname,t1.adesh_no,RTRIM(CONCAT(t2.pin,'/',t2.pin1,'/',t2.pin2,'/',t2.pin3,'/',t2.pin4,'/',t2.pin5,'/',t2.pin6,'/',t2.pin7,'/',t2.pin8), '/')as survey_no", "t1.application_id='" + safeApplicationId + "'", "");
                DataSet buyerddt = cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_vishwabuyer", "buyer_id,TRIM(CONCAT(buyer_fname,' ',buyer_mname,' ',buyer_lname,' ',buyer_tname)) as buyer_fullname", "application_id='" + safeApplicationId + "'", "");
                // Groups the survey numbers of all applications, not just this one, by application
                // and mut_type, joining each group's numbers with a comma and a space; the GROUP
                // BY is passed inside the table argument and the filter is empty.
                DataSet sd = cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_vishvastanche_nave_badlne_survey as t2 GROUP  BY t2.application_id,t2.mut_type", "t2.application_id, string_agg((" +
                                                                          "select RTRIM(CONCAT(t2.pin,'/',t2.pin1,'/',t2.pin2,'/',t2.pin3,'/',t2.pin4,'/',t2.pin5,'/',t2.pin6,'/',t2.pin7,'/',t2.pin8), '/')as survey_no), ', ') AS Survey_list", "", "");
                DataTable dt = sd.Tables[0];



                // Keeps the list from the last group whose id equals applicationid1 exactly; with
                // several mut_type groups the last one wins, and with no match surveylist stays
                // null.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string application_id = Convert.ToString(dt.Rows[i]["application_id"]);
                    bool is_equal = string.Equals(application_id, applicationid1);

                    if (is_equal == true)
                    {
                        surveylist = Convert.ToString(dt.Rows[i]["Survey_list"]);
                    }

                }
                 string surveyno = surveylist;
                 // Rows[0] on an empty result throws, so a missing application or order row lands
                 // in the catch and shows an alert.
                 string applicationdate = applicationdt.Tables[0].Rows[0]["application_date"].ToString();
                 string applicantname = applicationdt.Tables[0].Rows[0]["applicant_fullname"].ToString();
                 string adeshdate = hakdardt.Tables[0].Rows[0]["adesh_date"].ToString();
                 string khatedarname = hakdardt.Tables[0].Rows[0]["khatedar_fullname"].ToString();
                 string adeshno = hakdardt.Tables[0].Rows[0]["adesh_no"].ToString();

                rptVishwastha.LocalReport.Refresh();

                // MapPath without ~ resolves the file relative to this page's folder.
                rptVishwastha.LocalReport.ReportPath = Server.MapPath("rpt_Vish.rdlc");


                rptVishwastha.LocalReport.DataSources.Clear();

                string strParam = string.Empty;

                List<ReportParameter> plist = new List<ReportParameter>();



                plist.Add(new ReportParameter("adesh_date", adeshdate));
                plist.Add(new ReportParameter("khatedar_fullname", khatedarname));
                plist.Add(new ReportParameter("adesh_no", adeshno));
                plist.Add(new ReportParameter("surveylist", surveyno));
                plist.Add(new ReportParameter("applnid", applicationid1));
                plist.Add(new ReportParameter("mutname", mutname));
                plist.Add(new ReportParameter("talname", t_name));
                plist.Add(new ReportParameter("villagename", v_name));
                plist.Add(new ReportParameter("applndate", applicationdate));
                plist.Add(new ReportParameter("applicant_name", applicantname));



                // Each name must match a parameter declared in rpt_Vish.rdlc, or SetParameters
                // throws into the catch.
                rptVishwastha.LocalReport.SetParameters(plist);
                rptVishwastha.LocalReport.DataSources.Clear();
                // dsVish must match the dataset name in the RDLC; the buyer rows are the only
                // tabular data, and everything else reaches the report as parameters.
                rptVishwastha.LocalReport.DataSources.Add(new ReportDataSource("dsVish", buyerddt.Tables[0]));


                rptVishwastha.LocalReport.Refresh();

                // Bind the data to the ReportViewer.
                rptVishwastha.DataBind();
            }
            catch (Exception ex)
            {
                // JavaScriptStringEncode escapes quotes and line breaks in the message so it can
                // sit inside the single-quoted alert argument.
                string script = "<script language='javascript'>alert('" + HttpUtility.JavaScriptStringEncode(Convert.ToString(ex.Message)) + "');</script>";
                
                // With a fixed type and the key PopupScript, a second registration in the same
                // request is ignored.
                ClientScript.RegisterStartupScript(this.GetType(), "PopupScript", script);
            }
        }
    }
}
