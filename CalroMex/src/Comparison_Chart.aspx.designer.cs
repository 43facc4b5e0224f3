namespace CalroMex
{

    public partial class Comparison_Chart
    {
        protected global::System.Web.UI.WebControls.Label lblre;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Button btnHome;
        protected global::System.Web.UI.WebControls.Button btnLogout;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor atState;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor atDivision;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor atDistrict;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor atTaluka;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor atGaon;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor atGaonOld;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor atTruti;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor at155;
        protected global::System.Web.UI.WebControls.Label lblTotal;
        protected global::System.Web.UI.WebControls.Label lblPend;
        protected global::System.Web.UI.WebControls.Label lblCert;
        protected global::System.Web.UI.WebControls.Label lblRej;
        protected global::System.Web.UI.WebControls.Label total;
        protected global::System.Web.UI.WebControls.Label pending;
        protected global::System.Web.UI.WebControls.Label certified;
        protected global::System.Web.UI.WebControls.Label rejected;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Button Button2;
        protected global::System.Web.UI.WebControls.Label NonMutTot;
        protected global::System.Web.UI.WebControls.Label NonMutPend;
        protected global::System.Web.UI.WebControls.Label NonMutCert;
        protected global::System.Web.UI.WebControls.Label NonMutRej;
        protected global::System.Web.UI.WebControls.Button Button3;
        protected global::System.Web.UI.WebControls.Button Button4;
        protected global::System.Web.UI.WebControls.DropDownList ddlDistrict;
        protected global::System.Web.UI.WebControls.DropDownList ddlTaluka;
        protected global::System.Web.UI.WebControls.DropDownList ddlVillage;
        protected global::System.Web.UI.WebControls.TextBox txtFrom;
        protected global::System.Web.UI.WebControls.TextBox txtTo;
        protected global::System.Web.UI.WebControls.Button btnLoadChart;
        protected global::System.Web.UI.WebControls.Button btnTalChart;
        protected global::System.Web.UI.WebControls.Label lblDist;
        protected global::System.Web.UI.WebControls.Label lblTaluka;
        protected global::System.Web.UI.WebControls.Label lblVillage;
        protected global::System.Web.UI.WebControls.Label lblFrom;
        protected global::System.Web.UI.WebControls.Label lblTo;
        protected global::System.Web.UI.DataVisualization.Charting.Chart Chart2;
        protected global::System.Web.UI.DataVisualization.Charting.Chart Chart3;
    }
}
