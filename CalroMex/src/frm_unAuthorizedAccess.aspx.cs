/*
 * Shows an access-denied page whose only action, the login link, sends the browser to an external
 * login page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CalroMex
{
    public partial class frm_unAuthorizedAccess : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void lnkLogIn_Click(object sender, EventArgs e)
        {
            Response.Redirect("https://portal.example/PDEUmbrella/frmLogin.aspx");
        }
    }
}
