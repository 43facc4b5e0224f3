namespace CalroMex
{
    public partial class rptTalMutWiseCnt
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.Button btnHome;

        protected global::System.Web.UI.WebControls.Button btnLogout;

        protected global::Microsoft.Reporting.WebForms.ReportViewer rptTalMutWiseCount;
    }
}
