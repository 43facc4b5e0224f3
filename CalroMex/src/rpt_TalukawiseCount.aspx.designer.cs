namespace CalroMex
{
    public partial class rpt_TalukawiseCount
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Button btnHome;

        protected global::System.Web.UI.WebControls.Button btnLogout;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::Microsoft.Reporting.WebForms.ReportViewer rptTalwiseCount;
    }
}
