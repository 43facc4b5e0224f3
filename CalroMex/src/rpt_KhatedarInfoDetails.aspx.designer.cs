namespace CalroMex
{
    public partial class rpt_KhatedarInfoDetails
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::Microsoft.Reporting.WebForms.ReportViewer rptKhatedarInfo;

        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
    }
}
