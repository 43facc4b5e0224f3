/*
 * Renders a printable application in a ReportViewer from session values and five queries.
 * showReport collects the applicant name and date, the holder name and birth date, a combined
 * survey-number list and the buyer rows. Single values go in as report parameters, and the buyer
 * rows go in as the report's table. The work happens on the first request only, and an empty
 * result or a failed query ends in a browser alert.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Microsoft.Reporting.WebForms;
using PdeClassLibrary;

namespace CalroMex
{
    public partial class rpt_apk_shere_kami_karne_rdlc : System.Web.UI.Page
    {
        PdeClassLibrary.clsCommonFunction cls = new PdeClassLibrary.clsCommonFunction();
        String page_name = "Application";
        DataSet dsApplicant = new DataSet();
        DataSet dsMayat = new DataSet();
        DataSet dsWaras = new DataSet();
        private byte[] bytes;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                showReport();
            }
        }
        /// <summary>
        /// Builds the print view for the application whose id is in Session["applicationid"] (in
        /// Session["app_id"] when Session["form"] is 1, opened from the dashboard, as frm_print reads it), along
        /// with its holder, birth date, survey numbers and buyers.
        /// </summary>
        public void showReport()
        {
            string str_div_code = string.Empty;
            string str_distrct_name = string.Empty;
            string str_Taluka_code = string.Empty;
            try
            {
                string username = Convert.ToString(Session["username"]);
                // A Session["form"] that is missing or not 1 selects Session["applicationid"].
                // Convert.ToString turns a missing id into an empty string, which then matches no
                // row.
                string APPLICATION_ID = Convert.ToString(Convert.ToInt32(Session["form"]) == 1 ? Session["app_id"] : Session["applicationid"]);
                string mutname = Convert.ToString(Session["mutname"]);
                string dname = Convert.ToString(Session["d_name"]);
                string t_name = Convert.ToString(Session["t_name"]);
                string v_name = Convert.ToString(Session["v_name"]);
                String strDeal = null;
                // Quotes are doubled for embedding in the SQL literals. The original value is kept
                // for comparing ids and for the applnid parameter.
                string strAppId = APPLICATION_ID.Replace("'", "''");
                DataSet dsApp = cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_application", "TRIM(CONCAT(applicant_fname,' ',applicant_mname,' ',applicant_lname,' ')) as applicant_fullname" +
                    " , to_char(application_date,'dd/MM/yyyy') as application_date" +
                    ",  mut_name", "application_id='" + strAppId + "'", "");
                DataSet dsApk_details = cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_apksherakamikarne", "ccode,khatedar_birth_date,apk_deal", "application_id='" + strAppId + "'", "");

                // DISTINCT drops repeated holder and survey combinations produced by the join. The
                // birth date is formatted as dd/MM/yyyy text, so the report receives a string, not
                // a date. Only row 0 is read later.
                DataSet dsLable = cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_apksherakamikarne t1 inner join mhror_pde.pde_apksherakamikarne_survey t2 on t1.application_id = t2.application_id", "distinct TRIM(CONCAT(t1.khatedar_fname,' ',t1.khatedar_mname,' ',t1.khatedar_lname,' ',t1.khatedar_tname)) as khatedar_fullname,t1.apk_deal, RTRIM(CONCAT(t2.pin,'/',t2.pin1,'/',t2.pin2,'/',t2.pin3,'/',t2.pin4,'/',t2.pin5,'/',t2.pin6,'/',t2.pin7,'/',t2.pin8), '/')"
                  + "as survey_no,to_char(t1.khatedar_birth_date,'dd/MM/yyyy') as khatedar_birth_date", "t1.application_id='" + strAppId + "'", "");

                DataSet dsBuyerdetails = cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_apkbuyer", "buyer_id,TRIM(CONCAT(buyer_fname,' ',buyer_mname,' ',buyer_lname,' ',buyer_tname)) as buyer_fullname ", "application_id='" + strAppId + "'", "");

                DataTable dt1 = dsLable.Tables[0];
                // With no condition, this aggregates the survey table for all applications, one
                // row per id and mut_type. The survey numbers are joined with ", " after trailing
                // slashes from empty pin parts are stripped; for example, pins 45 and 2 with the
                // rest empty give "45/2".
                DataSet dsSurveyNo = cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_apksherakamikarne_survey as t2 GROUP  BY t2.application_id,t2.mut_type", "t2.application_id, string_agg((select RTRIM(CONCAT(t2.pin,'/',t2.pin1,'/',t2.pin2,'/',t2.pin3,'/',t2.pin4,'/',t2.pin5,'/',t2.pin6,'/',t2.pin7,'/',t2.pin8), '/')as survey_no), ', ') AS Survey_list", "", "");
                string strOfficeName = null;
                DataTable dt = dsSurveyNo.Tables[0];
                // The last row whose id equals APPLICATION_ID sets the list. Ids are compared as
                // exact strings, and when no row matches, the parameter value is null.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string officeCode = Convert.ToString(dt.Rows[i]["application_id"]);
                    bool match = string.Equals(officeCode, APPLICATION_ID);
                    if (match)
                    {
                        strOfficeName = Convert.ToString(dt.Rows[i]["Survey_list"]);
                    }
                }

                string Survey_list = strOfficeName;

                // Each of these Rows[0] reads throws when its query returned nothing, and the
                // catch reports that as an alert.
                string Application_date = dsApp.Tables[0].Rows[0]["application_date"].ToString();
                string applicantname = dsApp.Tables[0].Rows[0]["applicant_fullname"].ToString();
                string khatedar_birthdate = dsLable.Tables[0].Rows[0]["khatedar_birth_date"].ToString();
                string khatedar_fullname = dsLable.Tables[0].Rows[0]["khatedar_fullname"].ToString();

                rptApak.LocalReport.Refresh();

                // The relative path makes the viewer look for rpt_apak.rdlc in the same folder as
                // this page.
                rptApak.LocalReport.ReportPath = Server.MapPath("rpt_apak.rdlc");

                rptApak.LocalReport.DataSources.Clear();

                string strUname = string.Empty;

                // These names must match parameters declared in rpt_apak.rdlc, because a mismatch
                // makes SetParameters throw.
                List<ReportParameter> param = new List<ReportParameter>() {
                new ReportParameter("khatedar_fullname", khatedar_fullname)
                ,new ReportParameter("Survey_list", Survey_list)
                ,new ReportParameter("applnid", APPLICATION_ID)
                ,new ReportParameter("mutname", mutname)
                ,new ReportParameter("apakdob", khatedar_birthdate)
                ,new ReportParameter("talname", t_name)
                ,new ReportParameter("villagename", v_name)
                ,new ReportParameter("applndate", Application_date)
                ,new ReportParameter("applicant_name", applicantname)
                            };
                rptApak.LocalReport.SetParameters(param);
                rptApak.LocalReport.DataSources.Clear();
                // "dsApak" must equal the dataset name in the report definition, and the buyer
                // rows fill it.
                rptApak.LocalReport.DataSources.Add(new ReportDataSource("dsApak", dsBuyerdetails.Tables[0]));

                rptApak.LocalReport.Refresh();
                this.rptApak.DataBind();
            }
            catch (Exception ex)
            {
                string script = "<script language='javascript'>alert('" + HttpUtility.JavaScriptStringEncode(Convert.ToString(ex.Message)) + "');</script>";
                ClientScript.RegisterStartupScript(GetType(), "PopupScript", script);
            }
        }
    }
}
