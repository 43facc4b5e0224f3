/*
 * Handles the login button. For the user named admin, the password is hashed by PostgreSQL's md5
 * and compared with the stored password column. Any other name gets a suffix and is checked
 * through a web service client, and success there depends only on whether rows come back. The hash
 * is kept in Session["decrpass"], and the name in Session["username"] is read back within the same
 * handler. Any exception is shown to the user as a browser alert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Npgsql;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;


namespace CalroMex
{
    public partial class frm_Login : System.Web.UI.Page
    {
        #region "Define Object"

        PdeClassLibrary.clsCommonFunction cls = new PdeClassLibrary.clsCommonFunction();

        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                using (NpgsqlConnection _con = new NpgsqlConnection())
                {
                    string decrpass = null;
                    // If this named connection string is absent, the indexer returns null and
                    // ToString throws; the catch below turns that into an alert.
                    _con.ConnectionString = ConfigurationManager.ConnectionStrings["Linkage Connection String1"].ToString();
                    _con.Open();
                    NpgsqlCommand _cmd = new NpgsqlCommand();
                    _cmd.Connection = _con;
                    // The hash is computed by the database. md5 returns 32 lowercase hex
                    // characters of the trimmed password, which is the form the admin comparison
                    // expects the stored password to have.
                    _cmd.CommandText = "select md5(@pass)";
                    _cmd.Parameters.AddWithValue("@pass", txtPassword.Text.Trim());
                    _cmd.CommandType = CommandType.Text;
                    decrpass = Convert.ToString(_cmd.ExecuteScalar());
                    Session["decrpass"] = decrpass;
                    _cmd.Dispose();
                    _con.Close();
                }
                Session["username"] = txtUsername.Text.Trim();
                // An exact, case-sensitive match after trimming, so "Admin" takes the web service
                // path.
                if (Session["username"].ToString() == "admin")
                {
                    string pass = cls.funReturnSingleValue("pdedb_lr", "mhror_pde.pde_users", "password", "username='" + txtUsername.Text.Trim() + "'", "");


                    // A plain ordinal string comparison, so a stored hash in uppercase hex would
                    // never match.
                    if (pass == Convert.ToString(Session["decrpass"]))
                    {
                        // Passing false lets the request finish normally instead of ending the
                        // response at this point.
                        Response.Redirect("admin_graph_dashboard.aspx", false);
                    }
                    else
                    {
                        lblError.Text = "Incorrect username or password";
                    }


                }
                else
                {
                    DataSet ds = new DataSet();
                    CalroMex.EfPdeWService.ApleSarkarPdeClient objap = new EfPdeWService.ApleSarkarPdeClient();
                    // The suffixed name stays in Session["username"] after the call, so later
                    // pages see it with the suffix.
                    Session["username"] = Session["username"].ToString() + "#pdemis";
                    ds = objap.GetUserVillageData(Session["username"].ToString());
                    // A null DataSet or an empty first table counts as an unknown user.
                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {
                        // This overload ends the response at once, unlike the admin branch.
                        Response.Redirect("~\\admin_graph_dashboard.aspx");
                    }
                    else
                    {
                        lblError.Text = "This user is not exist!!!";
                    }

                }
            }
            catch (Exception ex)
            {
                // JavaScriptStringEncode escapes quotes and line breaks in the message so it stays
                // inside the alert's string literal.
                string message = "<script language='javascript'>alert('" + HttpUtility.JavaScriptStringEncode(Convert.ToString(ex.Message)) + "');</script>";
                ClientScript.RegisterStartupScript(this.GetType(), "PopupScript", message);
            }
        }
    }
}
