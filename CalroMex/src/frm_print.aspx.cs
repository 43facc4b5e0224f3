/*
 * This page follows a saved application. It resolves the application id from session and, on the
 * first load, sends an SMS confirmation to the stored mobile number. Its two buttons then open
 * either a receipt or an application print chosen by mutation type. All state arrives through
 * session keys: form picks whether app_id or applicationid holds the id, and mutname, mobno and
 * muttype feed the message, the recipient and the page choice. The applicationid field does not
 * survive between requests, so every handler resolves it again with the same rule.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Npgsql;

namespace CalroMex
{
    public partial class frm_print : System.Web.UI.Page
    {
        /// <summary>
        /// Resolved again on each request from session; its value from page load is not available
        /// in button handlers.
        /// </summary>
        long applicationid;
        smssupport.smsclass objsms = new smssupport.smsclass();
        bool sent;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Convert.ToInt32 of a missing session value gives 0, so without a form flag the
                // id is read from applicationid. A missing id likewise converts to 0.
                if (Convert.ToInt32(Session["form"]) == 1)
                {
                    applicationid = Convert.ToInt64(Session["app_id"]);
                }
                else
                {
                    applicationid = Convert.ToInt64(Session["applicationid"]);
                }


                string msg, url;
                // The message embeds the mutation name from session and the resolved id. It is
                // sent only once, because postbacks skip this block.
                msg = "आपला " + Convert.ToString(Session["mutname"]) + " साठीचा अर्ज साठवला आहे.त्याचा क्र." + applicationid + "असे";
                // The template's $#message#$ and $#mobilenumber#$ markers are passed to sendersms
                // together with the number and the text.
                url = "https://smsgw.sms.gov.in/failsafe/HttpLink?username=YOUR_SMS_USERNAME&pin=YOUR_SMS_PIN&message=$#message#$&mnumber=$#mobilenumber#$&signature=YOUR_SENDER_ID&msgType=UC";
                sent = objsms.sendersms(url, Convert.ToString(Session["mobno"]), msg);
                // A failed send produces no message at all; only success shows a popup.
                if (sent)
                {
                    // ShowSuccessMesage must be defined by the page's own script. The true
                    // argument makes ASP.NET add the script tags.
                    ClientScript.RegisterStartupScript(this.GetType(), "Popup", "ShowSuccessMesage('SMS sent Succussfylly to " + Convert.ToString(Session["mobno"]) + "');", true);
                }

            }
        }

        protected void btnGenerateReceipt_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt32(Session["form"]) == 1)
            {
                applicationid = Convert.ToInt64(Session["app_id"]);
            }
            else
            {
                applicationid = Convert.ToInt64(Session["applicationid"]);
            }
            // The tags are written by hand here, so RegisterStartupScript is called without its
            // addScriptTags argument. The receipt opens in a new browser window.
            ClientScript.RegisterStartupScript(this.GetType(), "Receipt", string.Format("<script>window.open('{0}');</script>", "frm_Receipt.aspx?id= " + applicationid));

        }

        protected void btnGenerateAppln_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt32(Session["form"]) == 1)
            {
                applicationid = Convert.ToInt64(Session["app_id"]);
            }
            else
            {
                applicationid = Convert.ToInt64(Session["applicationid"]);
            }

            int muttype = Convert.ToInt32(Session["muttype"]);
            // Mutation types 2 and 39 open the same form, and type 4 redirects in the current
            // window without an id in the URL. Any type not listed, including 0 from a missing
            // session value, does nothing.
            switch (muttype)
            {
                case 2: // bojakamikarne
                    ClientScript.RegisterStartupScript(this.GetType(), "Receipt", string.Format("<script>window.open('{0}');</script>", "frm_BojaAppln.aspx?id= " + applicationid));
                    break;
                case 3: // agreement to sell
                    ClientScript.RegisterStartupScript(this.GetType(), "Receipt", string.Format("<script>window.open('{0}');</script>", "frm_IkrarAppln.aspx?id= " + applicationid));
                    break;
                case 4:
                    // With false the response is not ended, so the page continues its lifecycle
                    // before the redirect reaches the browser.
                    Response.Redirect("frm_AadeshVaDastavej.aspx", false);
                    break;
                case 5:
                    ClientScript.RegisterStartupScript(this.GetType(), "Receipt", string.Format("<script>window.open('{0}');</script>", "frm_VarasAppln.aspx?id= " + applicationid));
                    break;
                case 7:
                    ClientScript.RegisterStartupScript(this.GetType(), "Receipt", string.Format("<script>window.open('{0}');</script>", "rpt_boja_kami_karne_rdlc.aspx?id= " + applicationid));
                    break;
                case 18://mrutyupatra
                    ClientScript.RegisterStartupScript(this.GetType(), "Receipt", string.Format("<script>window.open('{0}');</script>", "rpt_Mrutyupatra_rdlc.aspx?id= " + applicationid));
                    break;
                case 25:
                    ClientScript.RegisterStartupScript(this.GetType(), "Receipt", string.Format("<script>window.open('{0}');</script>", "rpt_MaytacheNavKamiKarne_rdlc.aspx?id= " + applicationid));
                    break;
                case 28:
                    ClientScript.RegisterStartupScript(this.GetType(), "Receipt", string.Format("<script>window.open('{0}');</script>", "rpt_akumkami_rdlc.aspx?id= " + applicationid));
                    break;
                case 33:
                    ClientScript.RegisterStartupScript(this.GetType(), "Receipt", string.Format("<script>window.open('{0}');</script>", "rpt_apk_shere_kami_karne_rdlc.aspx?id= " + applicationid));
                    break;
                case 39:
                    ClientScript.RegisterStartupScript(this.GetType(), "Receipt", string.Format("<script>window.open('{0}');</script>", "frm_BojaAppln.aspx?id= " + applicationid));
                    break;
                case 55:
                    ClientScript.RegisterStartupScript(this.GetType(), "Receipt", string.Format("<script>window.open('{0}');</script>", "rpt_Viswasthachi_nave_badlne_rdlc.aspx?id= " + applicationid));
                    break;
            }
        }
    }
}
