/*
 * Lets a user pick a district, taluka and village, then a mutation type, and sends them to the
 * page that handles that type. On the first GET it decrypts the LRPde query value into user name,
 * role and reference key, stores them in session, builds an encrypted return link from them and
 * fills the district list. Role 4 users instead get their villages from the service client, with
 * the district and taluka lists hidden. Each list handler saves its choice in session and fills
 * the next list, filtered by the codes chosen so far. Choosing a village shows the bank and
 * citizen button panels according to role, and each button or mutation list choice records the
 * mutation type and name in session before redirecting, so session is the state shared by every
 * handler here.
 */
using System;
using System.Web.UI.WebControls;
using System.Globalization;
using System.Threading;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


namespace CalroMex
{
    public class frm_VillageSelection : System.Web.UI.Page
    {
        /// <summary>
        /// Data helper: each funReturnData call below passes a database name, a table, a column
        /// list and filter text, and its result is used as a DataTable for binding.
        /// </summary>
        PdeClassLibrary.clsCommonFunction cls = new PdeClassLibrary.clsCommonFunction();
        /// <summary>
        /// Decrypts the LRPde query value and encrypts the return link rebuilt from user name, role
        /// and reference key.
        /// </summary>
        PdeClassLibrary.EncryptDecrypt encrypt = new PdeClassLibrary.EncryptDecrypt();
        /// <summary>
        /// Villages returned for a role 4 user; the first row of its first table also supplies the
        /// district and taluka names and codes stored in session.
        /// </summary>
        DataSet dsVill = new DataSet();
       
        /// <summary>
        /// These strings are scratch copies. A new page object is built for every request, so they
        /// keep nothing across postbacks, and any value that must survive is written to session.
        /// </summary>
        string decrypturl = string.Empty;
        string refkey = String.Empty;
        string reqweb = String.Empty;
        string diverturl = String.Empty;
        string encryptdiverturl = String.Empty;
        string username = String.Empty;
        string roleid = String.Empty;
        string dist = String.Empty;
        string dist_code = string.Empty;
        string tal = string.Empty;
        string tal_code = string.Empty;
        string vilg = string.Empty;
        string vilg_code = string.Empty;
        string url = String.Empty;
        string igrsrevr = String.Empty;
        bool rel = false;
        /// <summary>
        /// Filled from session roleid just before sho_ferfar is called from the village
        /// text-changed handler.
        /// </summary>
        string role;

        protected HtmlForm form1;
        protected Label lblUsername;
        protected Label lblFullname;
        protected Label lblDate;
        protected UpdatePanel UpdatePanel1;
        protected HtmlGenericControl lblSelectDist;
        protected DropDownList ddlDistrict;
        protected ScriptManager ScriptManager1;
        protected HtmlGenericControl lblSelectTal;
        protected DropDownList ddlTaluka;
        protected DropDownList ddlVillage;
        protected DropDownList ddlMutname;
        protected Panel bank;
        protected Button btnEkrar_3;
        protected Button btnAddBoja_2;
        protected Button btnRemoveBoja_7;
        protected Panel citizen;
        protected Button btnVras_5;
        protected Button btnMayat_25;
        protected Button btnApak_33;
        protected Button btnAkume_28;
        protected Button btnVish_55;

        /// <summary>
        /// Runs before the controls load. A session language of exactly "mr-IN" selects Marathi UI
        /// resources; any other value, including a missing key (Convert.ToString gives an empty
        /// string for null), gives en-US.
        /// </summary>
        protected override void InitializeCulture()
        {
            if (Convert.ToString(Session["language"]) == "mr-IN")
            {
                SetUICulture("mr-IN");
            }
            else
            {
                SetUICulture("en-US");
            }
            Controls.Clear();
            base.InitializeCulture();
        }

        /// <summary>
        /// Sets the response headers so that no cache stores or reuses the page: expiry in the
        /// past, no-store, and revalidation by all caches, so the browser requests it again rather
        /// than showing a stored copy.
        /// </summary>
        protected void page_Init(object sender, EventArgs e)
        {
            base.OnPreInit(e);
            HttpContext.Current.Response.Cache.SetExpires(DateTime.UtcNow.AddDays(-1));
            HttpContext.Current.Response.Cache.SetValidUntilExpires(false);
            HttpContext.Current.Response.Cache.SetRevalidation(HttpCacheRevalidation.AllCaches);
            HttpContext.Current.Response.Cache.SetRevalidation(HttpCacheRevalidation.AllCaches);
            HttpContext.Current.Response.Cache.SetNoStore();
            
        }

        /// <summary>
        /// Page Load Events.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {

            // Without the LRPde value there is no user identity to read. The session is dropped
            // and the user is redirected, and Redirect with its default arguments ends the
            // response here.
            if (Request.QueryString["LRPde"] == null)
            {
                Session.Abandon();
                Response.Redirect("~\\frm_unAuthorizedAccess.aspx");
            }

            // Runs only on the first request. Postbacks do not refill any list here; the change
            // handlers reload the dependent lists.
            if (!Page.IsPostBack)
            {
                Response.Cache.SetCacheability(HttpCacheability.NoCache);
                Response.Cache.SetExpires(DateTime.UtcNow.AddHours(-1));
                Response.Cache.SetNoStore();

                ddlDistrict.Items.Clear();
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();
                // Loads all district codes and names. The table is also kept in session under
                // districtall and reused below when the lists are rebound.
                dt = cls.funReturnData(
                    "pdedb_lr",
                    "rcis_uni.m_district_census",
                    "district_code,district_name",
                    "",
                    "");
                Session["districtall"] = dt;
                ddlDistrict.DataSource = dt;
                ddlDistrict.DataBind();
                ddlDistrict.DataTextField = "district_name";
                ddlDistrict.DataValueField = "district_code";
                ddlDistrict.DataBind();
                // The placeholder at index 0 has value "0", so no real district is selected when
                // the page first shows.
                ddlDistrict.Items.Insert(0, new ListItem("------जिल्हा निवडा------", "0")); 

                

                string url = Request.QueryString["LRPde"];

                decrypturl = encrypt.Decrypt(url, true);


                // The decrypted text alternates labels and values separated by '&', so the odd
                // indices hold values. Example: "UserName=&u1&RoleId=&4&ReferenceKey=&k9&BRARIREL"
                // splits into seven parts, giving username u1, roleid 4 and refkey k9. Fewer than
                // six parts makes index 5 throw.
                username = decrypturl.Split('&')[1];
                roleid = decrypturl.Split('&')[3];
                refkey = decrypturl.Split('&')[5];
                // Index 7 is read only when there are at least eight parts; with the seven-part
                // example above, igrsrevr stays empty.
                if (decrypturl.Trim().ToString().Split('&').Length > 7)
                {
                    igrsrevr = decrypturl.Split('&')[7];
                }

                Session["username"] = username;
                Session["roleid"] = roleid;
                Session["refkey"] = refkey;
               
           


                // Turns the optional fourth value into a session flag: any value containing "1"
                // (such as "1" or "10") gives "1", any other non-empty value gives "0", and no
                // value gives "default".
                if (igrsrevr != string.Empty)
                {
                    if (igrsrevr.Contains("1"))
                    {
                        Session["igrsrevr"] = "1";
                    }
                    else
                    {
                        Session["igrsrevr"] = "0";
                    }
                }
                else
                {
                    Session["igrsrevr"] = "default";
                }
              

                



                // Rebuilds the same label/value layout as the incoming link, ending with a fixed
                // marker, then encrypts and URL-encodes it so the result can be placed in a URL
                // query string.
                diverturl = "UserName=&" + username + "&RoleId=&" + roleid + "&ReferenceKey=&" + refkey+ "&BRARIREL";
                encryptdiverturl = encrypt.Encrypt(diverturl, true);
                Session["encryptdiverturl"] = Server.UrlEncode(encryptdiverturl);


                if ((string)Session["username"] == null)
                {

                    Response.Redirect("~\\frm_unAuthorizedAccess.aspx");


                }

                

              

                // A role "4" user gets their villages from the service by user name instead of
                // choosing a district and taluka.
                if ((string)Session["roleid"] == "4")
                {
                    try
                    {
                        CalroMex.BRARIRELService.LRASServiceSoapClient service = new CalroMex.BRARIRELService.LRASServiceSoapClient();
                        // The first table of the returned DataSet must have the village_name,
                        // ccode, district_name, taluka_name, district_code, taluka_code and
                        // marathi_name columns, since each is read below.
                        dsVill = service.GetUserVillageData(username);
                        if (dsVill != null)
                        {
                            ddlDistrict.Visible = false;
                            ddlTaluka.Visible = false;
                            ddlVillage.Visible = true;

                            ddlVillage.DataSource = dsVill;
                            ddlVillage.DataTextField = "village_name";
                            ddlVillage.DataValueField = "ccode";
                            ddlVillage.DataBind();
                            ddlVillage.Items.Insert(0, new ListItem("---Select---", "0"));
                            ddlVillage.Enabled = true;

                            // The district and taluka of the first row are stored for the whole
                            // list. An empty table makes Rows[0] throw, and the catch below
                            // reports that as an alert.
                            Session["d_name"] = Convert.ToString(dsVill.Tables[0].Rows[0]["district_name"]);
                            Session["t_name"] = Convert.ToString(dsVill.Tables[0].Rows[0]["taluka_name"]);
                            Session["d_code"] = Convert.ToString(dsVill.Tables[0].Rows[0]["district_code"]);
                            Session["t_code"] = Convert.ToString(dsVill.Tables[0].Rows[0]["taluka_code"]);
                            String krName = Convert.ToString(dsVill.Tables[0].Rows[0]["marathi_name"]);
                            lblFullname.Text = krName.ToString();
                        }
                        else
                        {
                            // When the service returns null, the district and taluka lists and
                            // their labels are shown so the user chooses manually.
                            lblSelectDist.Style.Add("display", "block");
                            lblSelectTal.Style.Add("display", "block");
                            ddlDistrict.Visible = true;
                            ddlTaluka.Visible = true;
                        }


                    }
                    catch (Exception ex)
                    {
                        // JavaScriptStringEncode escapes quotes and line breaks in the exception
                        // message, so the message cannot end the alert's string literal. The
                        // script is registered through both ClientScript and the ScriptManager,
                        // under different keys.
                        string lblV3 = "<script language='javascript'>alert('" + HttpUtility.JavaScriptStringEncode(Convert.ToString(ex.Message)) + "');</script>";
                        ClientScript.RegisterStartupScript(this.GetType(), "PopupScript", lblV3);

                        ScriptManager.RegisterStartupScript(UpdatePanel1, UpdatePanel1.GetType(), "Popup", "alert('" + HttpUtility.JavaScriptStringEncode(Convert.ToString(ex.Message)) + "');", true);
                    }
                }
                else
                {
                    // Every role other than "4" chooses the district and taluka in the lists.
                    lblSelectDist.Style.Add("display", "block");
                    lblSelectTal.Style.Add("display", "block");
                    ddlDistrict.Visible = true;
                    ddlTaluka.Visible = true;
                }

                // A pageVal of 1 in session makes the page restore the district, taluka and
                // village saved in session and reload the matching taluka and village lists.
                if (Convert.ToInt32(Session["pageVal"]) == 1)
                {

                    string districtname = string.Empty, talukaname = string.Empty, villagename = string.Empty, roleid = string.Empty;

                    DataTable dtb2 = new DataTable();
                    DataTable dtb3 = new DataTable();


                    districtname = Convert.ToString(Session["d_code"]);
                    talukaname = Convert.ToString(Session["t_code"]);
                    villagename = Convert.ToString(Session["v_code"]);
                    roleid = Session["roleid"].ToString();

                    // Talukas of the saved district, and villages of the saved taluka and
                    // district. Single quotes in the codes are doubled inside the filter text, so
                    // a code O'1 is written as O''1.
                    dtb2 = cls.funReturnData("pdedb_lr", "rcis_uni.m_taluka_census", "taluka_code,taluka_name", "district_code = '" + districtname.Replace("'", "''") + "'", "");
                    dtb3 =
                        cls.funReturnData(
                            "pdedb_lr",
                            "rcis_uni.m_village_census", 
                            "ccode,village_name", 
                            "taluka_code='" + talukaname.Replace("'", "''") + "' and district_code = '" + districtname.Replace("'", "''") + "'", "");

                    ddlTaluka.Enabled = true;
                    ddlVillage.Enabled = true;

                    // FindByValue returns null when a saved code is not among the loaded items,
                    // and setting Selected on null throws NullReferenceException. The saved
                    // d_code, t_code and v_code must therefore match the rows just loaded.
                    ddlDistrict.DataSource = dt;
                    ddlDistrict.DataTextField = "district_name";
                    ddlDistrict.DataValueField = "district_code";
                    ddlDistrict.DataBind();
                    ddlDistrict.ClearSelection();
                    ddlDistrict.Items.FindByValue(districtname).Selected = true;

                    ddlTaluka.DataSource = dtb2;
                    ddlTaluka.DataTextField = "taluka_name";
                    ddlTaluka.DataValueField = "taluka_code";
                    ddlTaluka.DataBind();
                    ddlTaluka.ClearSelection();
                    ddlTaluka.Items.FindByValue(talukaname).Selected = true;

                    ddlVillage.DataSource = dtb3;
                    ddlVillage.DataTextField = "village_name";
                    ddlVillage.DataValueField = "ccode";
                    ddlVillage.DataBind();
                    // The village placeholder is inserted as a plain string, so its value is the
                    // same as its text. It takes index 0, which is why a SelectedIndex above 0
                    // below means a real village was restored.
                    ddlVillage.Items.Insert(0, "---गाव निवडा---");
                    ddlVillage.ClearSelection();
                    ddlVillage.Items.FindByValue(villagename).Selected = true;

                    // The button panels appear only once a real village is selected.
                    if (ddlVillage.SelectedIndex > 0)
                    {
                        sho_ferfar(roleid);
                    }
                }
                else
                {

                    // Clears the district list filled at the top of this block and binds it again,
                    // so index 0 ends up as "---Select---" with value "0" instead of the first
                    // placeholder.
                    ddlDistrict.Items.Clear();

                    ddlDistrict.DataSource = dt;
                    ddlDistrict.DataBind();

                    ddlDistrict.DataTextField = "district_name";
                    ddlDistrict.DataValueField = "district_code";
                    ddlDistrict.DataBind();

                    ddlDistrict.Items.Insert(0, new ListItem("---Select---", "0"));
                }


                // Shows the user name taken from the decrypted link above.
                lblUsername.Text = Convert.ToString(Session["username"]);
              
                lblDate.Text = System.DateTime.Now.ToString("dd/MM/yyyy");
            }
            // Handlers attached in code are not kept between requests, so they are attached on
            // every load, postbacks included. Otherwise a click raised on a postback would not
            // reach btnClicked.
            btnEkrar_3.Click += new EventHandler(btnClicked);
            btnAddBoja_2.Click += new EventHandler(btnClicked);
            btnRemoveBoja_7.Click += new EventHandler(btnClicked);
            btnVras_5.Click += new EventHandler(btnClicked);
            btnMayat_25.Click += new EventHandler(btnClicked);
            btnApak_33.Click += new EventHandler(btnClicked);
            btnAkume_28.Click += new EventHandler(btnClicked);
            btnVish_55.Click += new EventHandler(btnClicked);
        }

        /// <summary>
        /// The UI culture follows the argument and drives resource lookup. CurrentCulture is always
        /// the specific en-US culture, so number and date parsing and formatting stay the same in
        /// either language.
        /// </summary>
        public void SetUICulture(String Culture)
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(Culture);
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("en-US");
            base.InitializeCulture();
        }

        /// <summary>
        /// This Event for Button Clicked
        /// This event used for "mutname"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnClicked(object sender, EventArgs e)
        {

            // Each button ID has the mutation type number after its underscore; splitme stores
            // that number as muttype, and the button text is stored as mutname before the
            // redirect. Each case sends one ID to one page, and an ID with no case does nothing.
            String bname = (sender as Button).ID;
            String mname = (sender as Button).Text;

            switch (bname)
            {
                case "btnEkrar_3":
                    splitme(bname);
                   
                    mname = (sender as Button).Text;
                    Session["mutname"] = mname;
                    // Redirect with its default arguments ends the response, so nothing after it
                    // in the case runs.
                    Response.Redirect("~\\frm_Ikrar.aspx");
                    break;
                case "btnAddBoja_2":
                    splitme(bname);                    
                    mname = (sender as Button).Text;
                    Session["mutname"] = mname;
                    Response.Redirect("~\\frm_Boja.aspx");
                    break;
                case "btnRemoveBoja_7":

                    splitme(bname);

                    mname = (sender as Button).Text;
                    Session["mutname"] = mname;
                    Response.Redirect("~\\frm_boja_kami_karne.aspx");
                    break;
                case "btnVras_5":
                    splitme(bname);

                    mname = (sender as Button).Text;

                    Session["mutname"] = mname;
                    Response.Redirect("~\\frm_varas.aspx");
                    Session["form"] = 0;

                    break;
                case "btnDm_18":
                    splitme(bname);

                    mname = (sender as Button).Text;
                    Session["mutname"] = mname;
                    Response.Redirect("~\\frm_mrutupatra.aspx");
                    break;
                case "btnMayat_25":
                    splitme(bname);

                    mname = (sender as Button).Text;
                    Session["mutname"] = mname;
                    Response.Redirect("~\\frm_maytache_nav_kmi_karne.aspx");
                    break;
                    
                case "btnApak_33":
                    splitme(bname);

                    mname = (sender as Button).Text;
                    Session["mutname"] = mname;
                    Response.Redirect("~\\frm_apk_shere_kami_karne.aspx");
                    break;
                case "btnAkume_28":
                    splitme(bname);

                    mname = (sender as Button).Text;
                    Session["mutname"] = mname;
                    Response.Redirect("~\\frm_akumkami.aspx");
                    break;
                case "btnVish_55":
                    splitme(bname);

                    mname = (sender as Button).Text;
                    Session["mutname"] = mname;
                    Response.Redirect("~\\frm_Viswasthachi_nave_badlne.aspx");
                    break;
                // btnRaj_34 goes to the same page as btnVish_55; only the muttype saved by splitme
                // differs, 34 instead of 55.
                case "btnRaj_34":
                    splitme(bname);

                    mname = (sender as Button).Text;
                    Session["mutname"] = mname;
                    Response.Redirect("~\\frm_Viswasthachi_nave_badlne.aspx");
                    break;
            }


        }

        /// <summary>
        /// Split Function for mutation type
        /// </summary>
        /// <param name="str"></param>
        public void splitme(string str)
        {
            // "btnVras_5" splits into {"btnVras", "5"} and gives 5. The ID must contain an
            // underscore followed by a whole number, or the index or Convert.ToInt32 throws; any
            // text after a second underscore is ignored.
            string bname = str;
            String[] arr = bname.Split('_');
            int muttype = Convert.ToInt32(arr[1]);
             Session["muttype"] = muttype;
        }


        /// <summary>
        /// Saves the chosen district's name and code in session, then fills the taluka list with
        /// that district's talukas.
        /// </summary>
        protected void ddldist_SelectedIndexChanged(object sender, EventArgs e)
        {
            dist = ddlDistrict.SelectedItem.ToString();
            dist_code = ddlDistrict.SelectedValue.ToString();
            Session["d_code"] = dist_code;
            Session["d_name"] = dist;

            ddlTaluka.Items.Clear();
            DataSet ds = new DataSet();
            DataTable dtb = new DataTable();
            ddlTaluka.DataBind();
            // Single quotes in the selected code are doubled before the code is placed in the
            // filter text.
            dtb = cls.funReturnData(
                "pdedb_lr",
               "rcis_uni.m_taluka_census",
               "taluka_code,taluka_name",
                "district_code='" + ddlDistrict.SelectedValue.Replace("'", "''") + "'",
                "");
            ddlTaluka.DataSource = dtb;
            ddlTaluka.DataTextField = "taluka_name";
            ddlTaluka.DataValueField = "taluka_code";
            ddlTaluka.DataBind();

            // The placeholder has value "0" and the list is enabled for the next choice.
            ddlTaluka.Items.Insert(0, new ListItem("---Select---", "0"));
            ddlTaluka.Enabled = true;
        }

        protected void ddldist_TextChanged(object sender, EventArgs e)
        {
            ddlDistrict.SelectedItem.ToString();
            ddlDistrict.SelectedValue.ToString();
        }

        /// <summary>
        /// Saves the chosen taluka in session and fills the village list. Villages are filtered by
        /// both the taluka and the district code, so a taluka code is always matched together with
        /// its district.
        /// </summary>
        protected void ddltal_SelectedIndexChanged(object sender, EventArgs e)
        {
            tal = ddlTaluka.SelectedItem.ToString();
            tal_code = ddlTaluka.SelectedValue.ToString();
            Session["t_code"] = tal_code;
            Session["t_name"] = tal;

            ddlVillage.Items.Clear();
            DataSet ds = new DataSet();
            DataTable dtb = new DataTable();
            ddlVillage.DataBind();
            dtb = cls.funReturnData(
                "pdedb_lr", 
                "rcis_uni.m_village_census",
                "ccode,village_name", 
                "taluka_code='" + ddlTaluka.SelectedValue.Replace("'", "''") 
                + "' and district_code = '" + ddlDistrict.SelectedValue.Replace("'", "''") + "'",

                "");
            ddlVillage.DataSource = dtb;
            ddlVillage.DataTextField = "village_name";
            ddlVillage.DataValueField = "ccode";
            ddlVillage.DataBind();

            ddlVillage.Items.Insert(0, new ListItem("---Select---", "0"));
            ddlVillage.Enabled = true;
        }

        protected void ddltal_TextChanged(object sender, EventArgs e)
        {
            ddlTaluka.SelectedItem.ToString();
            ddlTaluka.SelectedValue.ToString();
        }

        /// <summary>
        /// Saves the selected village code under both cocde and v_code and its name under v_name.
        /// No list is reloaded here.
        /// </summary>
        protected void ddlvilg_SelectedIndexChanged(object sender, EventArgs e)
        {

            vilg = ddlVillage.SelectedItem.ToString();
            vilg_code = ddlVillage.SelectedValue.ToString();
            String cocde = ddlVillage.SelectedValue.ToString();
            Session["cocde"] = cocde;
            Session["v_code"] = vilg_code;
            Session["v_name"] = vilg;
        }

        protected void ddlLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Shows the panels allowed for the user's role. Session roleid must exist, because
        /// ToString on a null value throws.
        /// </summary>
        protected void ddlvilg_TextChanged(object sender, EventArgs e)
        {
            ddlVillage.SelectedItem.ToString();
            ddlVillage.SelectedValue.ToString();

            role = Session["roleid"].ToString();
            sho_ferfar(role);
        }

        /// <summary>
        /// The parameter is replaced by the session roleid, so the argument passed in has no
        /// effect. Role "1" shows only the bank panel; "2", "3" and "4" show both the bank and
        /// citizen panels; any other role leaves both panels as they were.
        /// </summary>
        public void sho_ferfar(string post)
        {
            post = Session["roleid"].ToString();

            switch (post)
            {
                case "1":
                    bank.Visible = true;
                    break;
                case "2":
                    bank.Visible = true;
                    citizen.Visible = true;
                    break;
                case "3":
                    bank.Visible = true;
                    citizen.Visible = true;
                    break;
                case "4":
                    bank.Visible = true;
                    citizen.Visible = true;
                    break;

            }


        }

        /// <summary>
        /// Saves the mutation name, then redirects according to the numeric value. Redirect with
        /// false does not end the response, so the page lifecycle finishes before the browser
        /// follows the redirect. Values 2, 3, 6 and any value not listed only save the name and
        /// stay on this page.
        /// </summary>
        protected void ddlferfar_SelectedIndexChanged(object sender, EventArgs e)
        {
            String mut = ddlMutname.SelectedItem.ToString();

            // SelectedValue must be a whole-number string; an empty or non-numeric value makes
            // Convert.ToInt32 throw FormatException.
            int index = Convert.ToInt32(ddlMutname.SelectedValue);
            Session["mutname"] = mut;
            switch (index)
            {

                case 1:
                    Response.Redirect("Frm_samanya_arjacha_namuna.aspx", false);
                    break;

                case 4:
                    Response.Redirect("frm_AadeshVaDastavej.aspx", false);
                    break;
                case 5:
                    Response.Redirect("frm_varas.aspx", false);
                    break;
                case 7:
                    Response.Redirect("frm_boja_kami_karne.aspx", false);
                    break;
                case 18:
                    Response.Redirect("frm_mrutupatra.aspx", false);
                    break;
                case 25:
                    Response.Redirect("frm_maytache_nav_kmi_karne.aspx", false);
                    break;
                case 28:
                    Response.Redirect("frm_akumkami.aspx", false);
                    break;
                case 33:
                    Response.Redirect("frm_apk_shere_kami_karne.aspx", false);
                    break;
                case 55:
                    Response.Redirect("Frm_Viswasthachi_nave_badlne.aspx", false);
                    break;
                case 2:
                case 3:
                case 6:
                    break;

            }

        }

        /// <summary>
        /// Saves the chosen mutation value as the integer muttype, with the same rule that it must
        /// be numeric.
        /// </summary>
        protected void ddlferfar_TextChanged(object sender, EventArgs e)
        {
            String mut = ddlMutname.SelectedItem.ToString();
            String mutindex = ddlMutname.SelectedValue.ToString();int index = Convert.ToInt32(mutindex);
            Session["muttype"] = index;
        }

        /// <summary>
        /// For a DropDownList, Text returns the selected value, so these session entries hold
        /// codes, not names. The switch works on the raw value string, and any value not listed, an
        /// empty selection included, goes to NotFound.aspx.
        /// </summary>
        protected void btnnext_Click(object sender, EventArgs e)
        {
            Session["district_code"] = ddlDistrict.Text;           
            Session["taluka_code"] = ddlTaluka.Text;
            Session["ccode"] = ddlVillage.Text;
            
            switch (ddlMutname.SelectedValue.ToString())
            {

                case "1":
                    Response.Redirect("Frm_samanya_arjacha_namuna.aspx", false);
                    break;
                
                case "2":
                    // The cases without false end the response at the redirect; those with false
                    // let the page finish first.
                    Response.Redirect("frm_BojaForm.aspx");
                    break;
                case "5":
                    Response.Redirect("frm_varas.aspx");
                    break;
                case "18":
                    Response.Redirect("frm_mrutupatra.aspx", false);
                    break;
                case "25":
                    Response.Redirect("frm_maytavche_nav_kami_karne.aspx", false);
                    break;
                case "28":
                    Response.Redirect("frm_akumkami.aspx", false);
                    break;
                case "33":
                    Response.Redirect("frm_apk_shere_kami_karne.aspx", false);
                    break;
                case "55":
                    Response.Redirect("Frm_Viswasthachi_nave_badlne.aspx", false);
                    break;
                default:
                    Response.Redirect("NotFound.aspx");
                    break;
                    

            }




        }

        protected void LinkButton1_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Starts a fresh mutation session. It copies the identity and location keys, clears the
        /// session, then writes them back with a newly encrypted return link. The reads must come
        /// before Session.Clear, which removes every key. Keys not written back, such as igrsrevr,
        /// muttype and mutname, are gone afterwards, and the flag is carried over from
        /// urlserverone.
        /// </summary>
        protected void btnVras_5_Click(object sender, EventArgs e)
        {


            username = Convert.ToString(Session["username"]);
            roleid = Convert.ToString(Session["roleid"]);
            refkey = Convert.ToString(Session["refkey"]);
            encryptdiverturl = Convert.ToString(Session["encryptdiverturl"]);
            dist_code = Convert.ToString(Session["d_code"]);
            dist = Convert.ToString(Session["d_name"]);
            tal_code = Convert.ToString(Session["t_code"]);
            tal = Convert.ToString(Session["t_name"]);
            vilg_code = Convert.ToString(Session["v_code"]);
            vilg = Convert.ToString(Session["v_name"]);
            igrsrevr = Convert.ToString(Session["urlserverone"]);

            Session.Clear();
            Session["username"] = username;
            Session["roleid"] = roleid;
            Session["refkey"] = refkey;
            diverturl = "UserName=&" + username + "&RoleId=&" + roleid + "&ReferenceKey=&" + refkey+ "&BRARIREL";
            encryptdiverturl = encrypt.Encrypt(diverturl, true);
            Session["encryptdiverturl"] = Server.UrlEncode(encryptdiverturl);
            
            
            Session["d_code"] = dist_code;

            Session["d_name"] = dist;
            Session["t_code"] = tal_code;
            Session["t_name"] = tal;       
            Session["v_code"] = vilg_code;
            Session["v_name"] = vilg;
            // Of the three handlers that reset the session, only this one also sets fileNo to
            // null.
            Session["fileNo"] = null;
            Session["urlserverone"] = igrsrevr;
        }

        protected void btnAkume_28_Click(object sender, EventArgs e)
        {
           
            

        }

        /// <summary>
        /// This function remove the session value which are used for maintaining the state of the application
        /// </summary>
        public void ClearForm()
        {
            Session["dtSelectedNameKhataNoAll"] = null;
            Session["dt_selected_details"] = null;
            Session["dsnamesAll"] = null;
            Session["dt"] = null;
        }
        /// <summary>
        /// Same snapshot, clear and restore as btnVras_5_Click, without the fileNo entry.
        /// </summary>
        protected void btnEkrar_3_Click(object sender, EventArgs e)
        {
            username = Convert.ToString(Session["username"]);
            roleid = Convert.ToString(Session["roleid"]);
            refkey = Convert.ToString(Session["refkey"]);
            encryptdiverturl = Convert.ToString(Session["encryptdiverturl"]);
            dist_code = Convert.ToString(Session["d_code"]);
            dist = Convert.ToString(Session["d_name"]);
            tal_code = Convert.ToString(Session["t_code"]);
            tal = Convert.ToString(Session["t_name"]);
            vilg_code = Convert.ToString(Session["v_code"]);
            vilg = Convert.ToString(Session["v_name"]);
            igrsrevr = Convert.ToString(Session["urlserverone"]);

            Session.Clear();
            Session["username"] = username;
            Session["roleid"] = roleid;
            Session["refkey"] = refkey;
            diverturl = "UserName=&" + username + "&RoleId=&" + roleid + "&ReferenceKey=&" + refkey+ "&BRARIREL";
            encryptdiverturl = encrypt.Encrypt(diverturl, true);
            Session["encryptdiverturl"] = Server.UrlEncode(encryptdiverturl);
            Session["d_code"] = dist_code;     

            Session["d_name"] = dist;
            Session["t_code"] = tal_code;
            Session["t_name"] = tal;
            Session["v_code"] = vilg_code;
            Session["v_name"] = vilg;
            Session["urlserverone"] = igrsrevr;
        }

        /// <summary>
        /// Same snapshot, clear and restore as btnEkrar_3_Click, with the same keys written back.
        /// </summary>
        protected void btnAddBoja_2_Click(object sender, EventArgs e)
        {
            username = Convert.ToString(Session["username"]);
            roleid = Convert.ToString(Session["roleid"]);
            refkey = Convert.ToString(Session["refkey"]);
            encryptdiverturl = Convert.ToString(Session["encryptdiverturl"]);
            dist_code = Convert.ToString(Session["d_code"]);
            dist = Convert.ToString(Session["d_name"]);
            tal_code = Convert.ToString(Session["t_code"]);
            tal = Convert.ToString(Session["t_name"]);
            vilg_code = Convert.ToString(Session["v_code"]);
            vilg = Convert.ToString(Session["v_name"]);
            igrsrevr = Convert.ToString(Session["urlserverone"]);

            Session.Clear();
            Session["username"] = username;
            Session["roleid"] = roleid;
            Session["refkey"] = refkey;
            diverturl = "UserName=&" + username + "&RoleId=&" + roleid + "&ReferenceKey=&" + refkey+ "&BRARIREL";
            encryptdiverturl = encrypt.Encrypt(diverturl, true);
            Session["encryptdiverturl"] = Server.UrlEncode(encryptdiverturl);
            Session["d_code"] = dist_code;
          
            Session["d_name"] = dist;
            Session["t_code"] = tal_code;
            Session["t_name"] = tal;
            Session["v_code"] = vilg_code;
            Session["v_name"] = vilg;
            Session["urlserverone"] = igrsrevr;
        }




        /// <summary>
        /// Writes the referrer's host, authority, port, absolute path, full URI and path with
        /// query, plus the application path, directly to the response, each after a line break. The
        /// text parts are HTML-encoded; the port is an integer. UrlReferrer is null when the
        /// request has no Referer header, and each line that reads it would then throw
        /// NullReferenceException.
        /// </summary>
        public void GetDetailsOfurl()
        {
            Response.Write("<br/> " + HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Request.UrlReferrer.Host));

            Response.Write("<br/> " + HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Request.UrlReferrer.Authority));
            Response.Write("<br/> " + System.Web.HttpContext.Current.Request.UrlReferrer.Port);

            Response.Write("<br/> " + HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Request.UrlReferrer.AbsolutePath));

            Response.Write("<br/> " + HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Request.ApplicationPath));
            Response.Write("<br/> " + HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Request.UrlReferrer.AbsoluteUri));

            Response.Write("<br/> " + HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Request.UrlReferrer.PathAndQuery));
        }
    }
}
