// The drop-down list of the pages (web.config maps <asp:DropDownList> to it). On the .NET Framework a list raises
// TextChanged right after SelectedIndexChanged; Mono's list raises only SelectedIndexChanged, so the pages' OnTextChanged
// handlers (frm_VillageSelection shows the mutation buttons of the chosen village there) would never run. This list
// raises both, in the Framework's order.
using System;

namespace CalroMex.Compat
{
    public class DropDownList : System.Web.UI.WebControls.DropDownList
    {
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            OnTextChanged(e);
        }
    }
}
