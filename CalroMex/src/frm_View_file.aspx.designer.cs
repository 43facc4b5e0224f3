namespace CalroMex
{
    public partial class frm_View_file
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
