namespace CalroMex
{
    public partial class SCREEN1
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label pdetoday;
        protected global::System.Web.UI.WebControls.Label pde_Total;
        protected global::System.Web.UI.WebControls.Label eferfa_Today;
        protected global::System.Web.UI.WebControls.Label eferfar_Total;
        protected global::System.Web.UI.WebControls.DropDownList ddlDistrict;
        protected global::System.Web.UI.WebControls.DropDownList ddlTaluka;
        protected global::System.Web.UI.WebControls.DropDownList ddlVillage;
        protected global::System.Web.UI.WebControls.TextBox txtFrom;
        protected global::System.Web.UI.WebControls.TextBox txtTo;
        protected global::System.Web.UI.WebControls.Button btnLoadChart;
        protected global::System.Web.UI.WebControls.GridView gdvscr1;
        protected global::System.Web.UI.DataVisualization.Charting.Chart Chart2;
        protected global::System.Web.UI.DataVisualization.Charting.Chart Chart3;
    }
}
