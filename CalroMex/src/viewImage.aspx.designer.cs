namespace CalroMex
{
    public partial class viewImage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
