/*
 * Shows per-village counts of applications with mut_type 701 in a ReportViewer, grouped under
 * division, district and taluka. On the first request showReport runs one aggregate query and
 * binds its first table to rptKhatedarInfo.rdlc. Any failure appears as a browser alert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Microsoft.Reporting.WebForms;
using PdeClassLibrary;

namespace CalroMex
{
    public partial class rpt_KhatedarInfoDetails : System.Web.UI.Page
    {
        PdeClassLibrary.clsCommonFunction cls = new PdeClassLibrary.clsCommonFunction();
        String page_name = "Application";
        PdeClassLibrary.dsPdeMis dsMis = new PdeClassLibrary.dsPdeMis();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                showReport();
            }
        }
        public void showReport()
        {
            string str_div_code = string.Empty;
            string str_distrct_name = string.Empty;
            string str_Taluka_code = string.Empty;
            try
            {
                // The counts here differ from the taluka-wise report. mutated_records counts any
                // row with a nonzero mut_no, whatever its status, and pending_records counts every
                // status '1' row. Grouping also by district and taluka codes keeps villages with
                // equal names in different talukas as separate rows.
                DataSet dsKhatedarInfo = cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_application a,rcis_uni.division_district_mapper b,rcis_uni.m_division_master c", "distinct c.div_code,div_desc,district_name,taluka_name,village_name,count(mut_type) as tot_records,sum(case when mut_no <> 0 then 1 else 0 end ) as mutated_records,sum( case when status_code ='3' then 1 else 0 end ) as rejected_records,sum(case when status_code ='1' then 1 else 0 end) as pending_records", "a.district_code=b.district_code and b.div_code=c.div_code and a.mut_type=701 group by c.div_code,div_desc,a.district_code,taluka_code,district_name,taluka_name,village_name", "c.div_code,district_name,taluka_name,village_name");

                rptKhatedarInfo.LocalReport.Refresh();

                rptKhatedarInfo.LocalReport.ReportPath = Server.MapPath("~/Reports/rptKhatedarInfo.rdlc");
                rptKhatedarInfo.LocalReport.DataSources.Clear();
                string strUname = string.Empty;

                rptKhatedarInfo.LocalReport.DataSources.Clear();
                // "dtKhatedarInfo" must match the dataset name declared in the report definition.
                rptKhatedarInfo.LocalReport.DataSources.Add(new ReportDataSource("dtKhatedarInfo", dsKhatedarInfo.Tables[0]));

                rptKhatedarInfo.LocalReport.Refresh();
                this.rptKhatedarInfo.DataBind();
            }
            catch (Exception ex)
            {
                string script = "<script language='javascript'>alert('" + HttpUtility.JavaScriptStringEncode(Convert.ToString(ex.Message)) + "');</script>";
                ClientScript.RegisterStartupScript(GetType(), "PopupScript", script);
            }
        }
    }
}
