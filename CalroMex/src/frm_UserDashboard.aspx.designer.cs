namespace CalroMex
{
    public partial class frm_UserDashboard
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblUsername;
        protected global::System.Web.UI.WebControls.Label lblDate;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Button btnShowSubmitted;
        protected global::System.Web.UI.WebControls.Button btnShowDrafts;
        protected global::System.Web.UI.WebControls.Label lblDashType;
        protected global::System.Web.UI.WebControls.Panel PanelDashboardGrid;
        protected global::System.Web.UI.WebControls.ListView lstViewDashboard;
    }
}
