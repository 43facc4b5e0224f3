namespace CalroMex
{
    public partial class rpt_apk_shere_kami_karne_rdlc
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.WebControls.Panel panelVarasAppln;

        protected global::Microsoft.Reporting.WebForms.ReportViewer rptApak;

        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
    }
}
