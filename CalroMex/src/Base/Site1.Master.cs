/*
 * Master page class with no behaviour of its own in code.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CalroMex.Base
{
    public partial class Site1 : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Empty handler, so loading runs no code.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
