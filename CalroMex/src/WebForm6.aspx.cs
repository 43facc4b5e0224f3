using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CalroMex
{
    public partial class WebForm6 : System.Web.UI.Page
    {
    }
}
