/*
 * Shows the signed-in user's applications from either the submitted table or the draft table in a
 * ListView, and turns row commands into session values and client scripts that open other pages.
 * BindDashboard queries through cls, binds the result and caches it in Session["dashboard"], while
 * ViewState["dashboard"] remembers which list is shown so that paging and ItemDataBound follow it.
 * lstViewDashboard_ItemCommand reads that cached DataSet to copy the chosen row's codes and label
 * texts into Session before opening a view, edit or print window or a status popup. A list must
 * therefore have been bound in the session before any command can find its row.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

namespace CalroMex
{
    public partial class frm_UserDashboard : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the DataSet last bound or read back from Session. The page object is rebuilt on
        /// every request, so these fields carry nothing between postbacks; Session and ViewState do
        /// that instead.
        /// </summary>
        private DataSet dsDashboard = new DataSet();
        /// <summary>
        /// Scratch values copied from the selected row during one command. dashboardtype stays null
        /// when no cached row matches the selected id.
        /// </summary>
        string muttype, d_code, t_code, v_code, d_name, t_name, v_name, lblAppid, dashboardtype;
        int i;
        /// <summary>
        /// Row read by loadData for its data key and label controls; lstViewDashboard_ItemCommand
        /// declares its own local of the same name instead.
        /// </summary>
        ListViewItem item;
        /// <summary>
        /// Data helper whose funReturnDataSet runs every database query on this page.
        /// </summary>
        PdeClassLibrary.clsCommonFunction cls = new PdeClassLibrary.clsCommonFunction();
        
        protected void Page_Load(object sender, EventArgs e)
        {           
            // The name and date are filled only on the first request, and nothing here binds the
            // list, so it stays unbound until one of the two buttons is clicked.
            if (!this.Page.IsPostBack)
            {
                lblUsername.Text = Convert.ToString(Session["username"]);
                // Day and month are zero-padded, and the '/' in the format is replaced by the
                // current culture's date separator.
                lblDate.Text = DateTime.Now.ToString("dd/MM/yyyy");                
            }
        }
        
        /// <summary>
        /// Any flag other than "S" selects the draft table. Both queries return the same columns
        /// ordered newest application first, plus a constant status_SorD of 'S' or 'D' that
        /// lstViewDashboard_ItemCommand later reads to tell the two lists apart.
        /// </summary>
        private void BindDashboard(string flag)
        {
            // Single quotes are doubled because the name is pasted into the quoted filter text, so
            // a'b becomes a''b inside the literal.
            string username = Convert.ToString(Session["username"]).Replace("'", "''");
            if (flag == "S")
            {
                dsDashboard = cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_application", "application_id, to_char(application_date,'dd/MM/yyyy') as appln_date, mut_type, mut_name, district_code, district_name, taluka_code, taluka_name, ccode, village_name, status_code, status_msg,'S' as status_SorD", "username='" + username + "'", "application_date DESC");
                lstViewDashboard.DataSource = dsDashboard;
                lstViewDashboard.DataBind();
                // A per-list copy is kept here in addition to the shared Session["dashboard"] set
                // below, which is the only one the row commands read.
                Session["S_dashboard"] = dsDashboard;
              
            }
            else
            {
                dsDashboard = cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_application_draft", "application_id, to_char(application_date,'dd/MM/yyyy') as appln_date, mut_type, mut_name, district_code, district_name, taluka_code, taluka_name, ccode, village_name, status_code, status_msg, 'D' as status_SorD", "username='" + username + "'", "application_date DESC");
                lstViewDashboard.DataSource = dsDashboard;
                lstViewDashboard.DataBind();
                Session["D_dashboard"] = dsDashboard;
            }
            // This is overwritten on every bind, so commands always look rows up in whichever list
            // was bound most recently.
            Session["dashboard"] = dsDashboard;
        }                
        
        protected void lnkViewClick(object sender, EventArgs e)
        {

        }

        

        protected void lstViewDashboard_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every command first records the clicked row's application_id in Session["app_id"]. The
        /// branch matching CommandName then repeats the same copy of codes and label texts into
        /// Session before it acts.
        /// </summary>
        protected void lstViewDashboard_ItemCommand(object sender, ListViewCommandEventArgs e)
        {
            #region View
            ListViewItem item = e.Item;
            
            lstViewDashboard.Focus();
            // Convert.ToInt32 throws on non-empty text that is not a whole number, so every
            // command button needs a numeric CommandArgument.
            i = Convert.ToInt32(e.CommandArgument);
            DataSet dsTemp = (DataSet)Session["dashboard"];
            // DataKeys is indexed by DisplayIndex, so the ListView's DataKeyNames must include
            // application_id. This line runs before the CommandName checks, so any command,
            // including an unrecognised one, replaces Session["app_id"].
            Session["app_id"] = lstViewDashboard.DataKeys[item.DisplayIndex]["application_id"].ToString();
            if (e.CommandName == "ViewEntry")
            {
                if (dsTemp != null)
                {
                    // The id is matched against the cached list. If several rows match, the last
                    // one's values win; if none match, the Session codes keep whatever an earlier
                    // command stored.
                    foreach (DataRow dr in dsTemp.Tables[0].Select("application_id = '" + Convert.ToString(Session["app_id"]) + "'"))
                    {
                        muttype = Convert.ToString(dr["mut_type"]);
                        d_code = Convert.ToString(dr["district_code"]);
                        t_code = Convert.ToString(dr["taluka_code"]);
                        v_code = Convert.ToString(dr["ccode"]);

                        Session["d_code"] = d_code;
                        Session["t_code"] = t_code;
                        Session["v_code"] = v_code;
                        // status_SorD is the constant 'S' or 'D' from the query, and it decides
                        // below whether viewing or editing is allowed.
                        dashboardtype = Convert.ToString(dr["status_SorD"]);
                        Session["dashboardtype"] = dashboardtype;
                    }
                    Session["form"] = 1;
                    // These IDs must exist in the item template, because a null from FindControl
                    // would throw when .Text is read.
                    lblAppid = (item.FindControl("lbl_applicationid") as Label).Text;
                    Session["d_name"] = (item.FindControl("lbl_districtname") as Label).Text;
                    Session["t_name"] = (item.FindControl("lbl_talukaname") as Label).Text;
                    Session["v_name"] = (item.FindControl("lbl_villagename") as Label).Text;
                    Session["mutname"] = (item.FindControl("lbl_mutname") as Label).Text;
                    Session["muttype"] = muttype;


                }
                // This reads the Session value, so when no row matched, the type stored by an
                // earlier command decides. 'D' produces an alert, and anything else opens the
                // report page.
                if (Convert.ToString(Session["dashboardtype"]) == "D")
                {
                    string errMsg = "<script type=\"text/javascript\">alert(' Incomplete फॉर्म आपणांस VIEW करता येणार नाही ');</script>";
                    // RegisterClientScriptBlock emits the script near the top of the form, whereas
                    // RegisterStartupScript places it at the end.
                    ClientScript.RegisterClientScriptBlock(GetType(), "Alert", errMsg);
                }
                else
                {
                    // Submitted rows open rptApplication.aspx in a new browser window through a
                    // script that runs once the page has loaded.
                    ClientScript.RegisterStartupScript(this.GetType(), "newWindow", string.Format("<script>window.open('rptApplication.aspx');</script>"));
                }

            }
            #endregion View

            #region Edit
            if (e.CommandName == "EditEntry")
            {
                if (dsTemp != null)
                {
                    foreach (DataRow dr in dsTemp.Tables[0].Select("application_id = '" + Convert.ToString(Session["app_id"]) + "'"))
                    {
                        muttype = Convert.ToString(dr["mut_type"]);
                        d_code = Convert.ToString(dr["district_code"]);
                        t_code = Convert.ToString(dr["taluka_code"]);
                        v_code = Convert.ToString(dr["ccode"]);

                        Session["d_code"] = d_code;
                        Session["t_code"] = t_code;
                        Session["v_code"] = v_code;
                        dashboardtype = Convert.ToString(dr["status_SorD"]);
                        Session["dashboardtype"] = dashboardtype;

                    }
                    Session["form"] = 1;
                    lblAppid = (item.FindControl("lbl_applicationid") as Label).Text;
                    Session["d_name"] = (item.FindControl("lbl_districtname") as Label).Text;
                    Session["t_name"] = (item.FindControl("lbl_talukaname") as Label).Text;
                    Session["v_name"] = (item.FindControl("lbl_villagename") as Label).Text;
                    Session["mutname"] = (item.FindControl("lbl_mutname") as Label).Text;
                    Session["muttype"] = muttype;


                }
                
                // Unlike the view branch, this checks the field, which is null when no cached row
                // matched, so that case goes down the edit path.
                if(dashboardtype=="S")
                {
                     string errMsg = "SUMBMIT  झालेला अर्ज आपणास एडिट करता येणार नाही ";
                     // The final true makes ASP.NET wrap the emitted ShowSuccessMesage call in
                     // script tags.
                     ClientScript.RegisterStartupScript(GetType(), "Popup", "ShowSuccessMesage('" + errMsg + "');", true);   

                }
                else
                {
                    // Session["k"] is set before EditwApplication picks the edit form from the
                    // Session["muttype"] value stored above.
                    Session["k"] = 1;
                    EditwApplication();
                }

            }
            #endregion Edit

            #region Print
            if (e.CommandName == "PrintEntry")
            {
                if (dsTemp != null)
                {
                    foreach (DataRow dr in dsTemp.Tables[0].Select("application_id = '" + Convert.ToString(Session["app_id"]) + "'"))
                    {
                        muttype = Convert.ToString(dr["mut_type"]);
                        d_code = Convert.ToString(dr["district_code"]);
                        t_code = Convert.ToString(dr["taluka_code"]);
                        v_code = Convert.ToString(dr["ccode"]);

                        Session["d_code"] = d_code;
                        Session["t_code"] = t_code;
                        Session["v_code"] = v_code;
                        dashboardtype = Convert.ToString(dr["status_SorD"]);
                        Session["dashboardtype"] = dashboardtype;

                    }
                    Session["form"] = 1;
                    lblAppid = (item.FindControl("lbl_applicationid") as Label).Text;
                    Session["d_name"] = (item.FindControl("lbl_districtname") as Label).Text;
                    Session["t_name"] = (item.FindControl("lbl_talukaname") as Label).Text;
                    Session["v_name"] = (item.FindControl("lbl_villagename") as Label).Text;
                    Session["mutname"] = (item.FindControl("lbl_mutname") as Label).Text;
                    Session["muttype"] = muttype;
                }
                // Print opens the same page for draft rows and submitted rows alike, without
                // checking dashboardtype.
                ClientScript.RegisterStartupScript(this.GetType(), "newWindow", string.Format("<script>window.open('frm_print.aspx');</script>"));

            }
            #endregion Print
                        
            #region Status
            // Status is the only command that queries the database again rather than relying
            // solely on the cached list.
            if (e.CommandName == "CheckStatus")
            {

                if (dsTemp != null)
                {
                    foreach (DataRow dr in dsTemp.Tables[0].Select("application_id = '" + Convert.ToString(Session["app_id"]) + "'"))
                    {
                        muttype = Convert.ToString(dr["mut_type"]);
                       
                        d_code = Convert.ToString(dr["district_code"]);
                        t_code = Convert.ToString(dr["taluka_code"]);
                        v_code = Convert.ToString(dr["ccode"]);

                        Session["d_code"] = d_code;
                        Session["t_code"] = t_code;
                        Session["v_code"] = v_code;
                        dashboardtype = Convert.ToString(dr["status_SorD"]);
                        Session["dashboardtype"] = dashboardtype;
                    }
                    Session["form"] = 1;
                    lblAppid = (item.FindControl("lbl_applicationid") as Label).Text;
                    Session["d_name"] = (item.FindControl("lbl_districtname") as Label).Text;
                    Session["t_name"] = (item.FindControl("lbl_talukaname") as Label).Text;
                    Session["v_name"] = (item.FindControl("lbl_villagename") as Label).Text;
                    Session["mutname"] = (item.FindControl("lbl_mutname") as Label).Text;
                    Session["muttype"] = muttype;
                }

                DataSet ds = new DataSet();
                // The current status is read from the submitted table only. ItemDataBound hides
                // the status button on the draft list, so drafts are not normally looked up here.
                ds = cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_application", "mut_name, status_code, status_msg, remarks, edit_flag, mut_no, s_date, rej_level, rej_reason, rej_code", "application_id='" + Convert.ToString(Session["app_id"]).Replace("'", "''") + "'", "");
                
                // Rows[0] requires at least one row for the id, and zero rows throws. The
                // replacement texts change only this in-memory copy; nothing is written back.
                if (ds.Tables[0].Rows[0]["status_code"].ToString().Trim() == "1")
                {
                    ds.Tables[0].Rows[0]["status_msg"] = "अर्ज प्राप्त झाला";
                }
                else if (ds.Tables[0].Rows[0]["status_code"].ToString().Trim() == "3")
                {
                    ds.Tables[0].Rows[0]["status_msg"] = "अर्ज नाकारण्यात आला";
                    // For code 3, mut_no is forced to "0", and for code 4 the remarks are set to
                    // "-", before the popup text is built.
                    ds.Tables[0].Rows[0]["mut_no"] = "0";
                }
                else if (ds.Tables[0].Rows[0]["status_code"].ToString().Trim() == "4")
                {
                    ds.Tables[0].Rows[0]["status_msg"] = "फेरफार तयार झाला";
                    ds.Tables[0].Rows[0]["remarks"] = "-";
                }
                string Title = "अर्जाची स्थिती (Staus) अर्ज क्र : - " + Convert.ToString(Session["app_id"]) + " - " + Convert.ToString(ds.Tables[0].Rows[0]["mut_name"]);  
                string popupString = "";
                // Codes other than 1, 3 and 4 leave popupString empty, so the popup shows only the
                // title.
                if (ds.Tables[0].Rows[0]["status_code"].ToString().Trim() == "3")
                {
                    popupString = "अर्ज स्थिती : " + ds.Tables[0].Rows[0]["status_msg"].ToString() + "<br/>अर्ज नाकारण्याचे कारण : " + ds.Tables[0].Rows[0]["rej_reason"].ToString()
                    + "<br/>ग्राम महसूल अधिकारी शेरा  : " + ds.Tables[0].Rows[0]["remarks"].ToString();
                }
                else if (ds.Tables[0].Rows[0]["status_code"].ToString().Trim() == "4")
                {
                    popupString = "अर्ज स्थिती : " + ds.Tables[0].Rows[0]["status_msg"].ToString() + "<br/>फेरफार क्रमांक : " + ds.Tables[0].Rows[0]["mut_no"].ToString() + "<br/>";
                }
                else if (ds.Tables[0].Rows[0]["status_code"].ToString().Trim() == "1")
                {
                    popupString = "अर्ज स्थिती : " + ds.Tables[0].Rows[0]["status_msg"].ToString() + "<br/>";
                }

                // JavaScriptStringEncode escapes quotes, backslashes and line breaks, so the title
                // and body can sit inside the single-quoted arguments of ShowPopup.
                ClientScript.RegisterStartupScript(this.GetType(), "Popup", 
                    "ShowPopup('" + HttpUtility.JavaScriptStringEncode(Title) + "', '" + HttpUtility.JavaScriptStringEncode(popupString) + "');", true);
                
            }

            #endregion Status           
        }

        protected void lstViewDashboard_ItemEditing(object sender, ListViewEditEventArgs e)
        {
        }
        
        protected void lstViewDashboard_PagePropertiesChanging(object sender, PagePropertiesChangingEventArgs e)
        {
            // DataPager1 must exist inside the ListView, or pager is null. Passing false changes
            // the page window without binding, and the rebind below then shows rows starting at
            // StartRowIndex.
            DataPager pager = lstViewDashboard.FindControl("DataPager1") as DataPager;
            pager.SetPageProperties(e.StartRowIndex, e.MaximumRows, false);
            // Before either button has been clicked, ViewState holds nothing, Convert.ToString
            // returns "", and the draft list is bound.
            if (Convert.ToString(ViewState["dashboard"]) == "S")
            {
                BindDashboard("S");
            }
            else
                BindDashboard("D");
        }
        
        protected void btnShowSubmitted_Click(object sender, EventArgs e)
        {
            // ViewState keeps the choice across postbacks, so paging and ItemDataBound know which
            // list is shown.
            this.ViewState["dashboard"] = "S";
            this.BindDashboard("S");
            lblDashType.Text = "Submitted";
        }
        protected void btnShowDrafts_Click(object sender, EventArgs e)
        {
            this.ViewState["dashboard"] = "D";
            this.BindDashboard("D");
            lblDashType.Text = "Saved As Draft";
        }

        /// <summary>
        /// Maps the numeric Session["muttype"] to a report page opened in a new window. Types 2, 3
        /// and 6, and any unmapped number, open nothing. A missing value converts to 0 and takes
        /// the default branch, while non-numeric text throws.
        /// </summary>
        public void ViewApplication()
        {


            switch (Convert.ToInt32(Session["muttype"]))
            {
                case 1:
                    // All branches share the key "newwindow", and only one startup script is
                    // registered per type and key in a request.
                    ClientScript.RegisterStartupScript(this.GetType(), "newwindow", string.Format("<script>window.open('rpt_samanya_arjacha_namuna.aspx');</Script>"));
                    break;

                case 2:
                case 3:
                case 6:
                    break;

                //-----------------आदेश  / दस्तऐवज ------------------
                case 4:

                    ClientScript.RegisterStartupScript(this.GetType(), "newwindow", string.Format("<script>window.open('rpt_AadeshVaDastavej.aspx');</Script>"));
                    break;


                //-----------------वारस आव्हान------------------
                case 5:
                    ClientScript.RegisterStartupScript(this.GetType(), "newwindow", string.Format("<script>window.open('rpt_varas.aspx');</Script>"));
                    break;
                   

                //-----------------बोजाविषयक कामी कारणे------------------
                case 7:
                    ClientScript.RegisterStartupScript(this.GetType(), "newwindow", string.Format("<script>window.open('rpt_boja_kami_karne.aspx');</Script>"));
                    break;
               

                //-----------------मृत्यूपत्र / व्यवस्थापत्र------------------
                case 18:
                    ClientScript.RegisterStartupScript(this.GetType(), "newwindow", string.Format("<script>window.open('rpt_MrutyupatraVyavsthapatra.aspx');</Script>"));
                    break;
                    

                //-----------------मयताचे नाव कामी कारणे------------------
                case 25:
                    ClientScript.RegisterStartupScript(this.GetType(), "newwindow", string.Format("<script>window.open('rpt_mayatache_nav_kami_karne.aspx');</Script>"));
                    break;
                    

                //-----------------अकृषिक कामी कारणे------------------
                case 28:
                    ClientScript.RegisterStartupScript(this.GetType(), "newwindow", string.Format("<script>window.open('rpt_akumkami_rdlc.aspx');</Script>"));
                    break;
                    

                //-----------------अपक्ष शेरे कामी कारणे------------------
                case 33:
                    ClientScript.RegisterStartupScript(this.GetType(), "newwindow", string.Format("<script>window.open('rpt_apk_shere_kami_karne.aspx');</Script>"));
                    break;
                    

                //-----------------विश्वस्त नावे बदलणे------------------
                case 55:
                    ClientScript.RegisterStartupScript(this.GetType(), "newwindow", string.Format("<script>window.open('rpt_Viswasthachi_nave_badlne.aspx');</Script>"));
                    break;
                   
                default:
                    break;

            }
        }
         
        /// <summary>
        /// Uses the same dispatch as ViewApplication, but to edit forms. Type 6 and any unmapped
        /// number open nothing. It relies on the Edit branch of lstViewDashboard_ItemCommand having
        /// just stored Session["muttype"].
        /// </summary>
        public void EditwApplication()
        {


            switch (Convert.ToInt32(Session["muttype"]))
            {
                //----------------- सामान्य अर्जाचा नमुना व प्रश्नावली ------------------
                case 1:

                    ClientScript.RegisterStartupScript(this.GetType(), "newWindow", string.Format("<script>window.open('Frm_samanya_arjacha_namuna.aspx');</script>"));
                    break;
                //-----------------बोजा------------------
                case 2:

                    ClientScript.RegisterStartupScript(this.GetType(), "newWindow", string.Format("<script>window.open('frm_Boja.aspx');</script>"));
                    break;


                //-----------------इकरार------------------
                case 3:

                    ClientScript.RegisterStartupScript(this.GetType(), "newWindow", string.Format("<script>window.open('frm_Ikrar.aspx');</script>"));
                    break;


                //-----------------आदेश  / दस्तऐवज ------------------
                case 4:

                    ClientScript.RegisterStartupScript(this.GetType(), "newWindow", string.Format("<script>window.open('frm_AadeshVaDastavej.aspx');</script>"));
                    break;



                //-----------------वारस आव्हान------------------
                case 5:

                    ClientScript.RegisterStartupScript(this.GetType(), "newWindow", string.Format("<script>window.open('frm_varas.aspx');</script>"));
                    break;


                //-----------------बोजाविषयक कामी कारणे------------------
                case 7:

                    ClientScript.RegisterStartupScript(this.GetType(), "newWindow", string.Format("<script>window.open('frm_boja_kami_karne.aspx');</script>"));
                    break;


                //-----------------मृत्यूपत्र / व्यवस्थापत्र------------------
                case 18:

                    ClientScript.RegisterStartupScript(this.GetType(), "newWindow", string.Format("<script>window.open('frm_mrutupatra.aspx');</script>"));
                    break;

                //-----------------मयताचे नाव कामी कारणे------------------
                case 25:

                    ClientScript.RegisterStartupScript(this.GetType(), "newWindow", string.Format("<script>window.open('frm_maytache_nav_kmi_karne.aspx');</script>"));
                    break;


                //-----------------अकृषिक कामी कारणे------------------
                case 28:

                    ClientScript.RegisterStartupScript(this.GetType(), "newWindow", string.Format("<script>window.open('frm_akumkami.aspx');</script>"));
                    break;


                //-----------------अपक्ष शेरे कामी कारणे------------------
                case 33:

                    ClientScript.RegisterStartupScript(this.GetType(), "newWindow", string.Format("<script>window.open('frm_apk_shere_kami_karne.aspx');</script>"));
                    break;


            //-----------------विश्वस्त नावे बदलणे------------------
            case 55:

                ClientScript.RegisterStartupScript(this.GetType(), "newWindow", string.Format("<script>window.open('Frm_Viswasthachi_nave_badlne.aspx');</script>"));
                break;

            
//-----------------आ. वरासाचे नाव बदलणे------------------          
case 6:
                break;
                    default:
                    break;

            }
        }

        /// <summary>
        /// Copies the row named by the item field into Session the same way the command branches
        /// do, and also stores Session["appln_id"]. Session["muttype"] ends up holding the row's
        /// mut_type, and Session["form"] ends at 0 whichever branch runs.
        /// </summary>
        private void loadData()
        {
            dsDashboard = (DataSet)Session["dashboard"];
            // item must have been set before this runs, because its DisplayIndex selects the data
            // key.
            Session["app_id"] = lstViewDashboard.DataKeys[item.DisplayIndex]["application_id"].ToString();
            Session["appln_id"] = Session["app_id"].ToString();
            if (dsDashboard != null)
            {
                foreach (DataRow dr in dsDashboard.Tables[0].Select("application_id = '" + Convert.ToString(Session["app_id"]) + "'"))
                {
                    muttype = Convert.ToString(dr["mut_type"]);
                    d_code = Convert.ToString(dr["district_code"]);
                    t_code = Convert.ToString(dr["taluka_code"]);
                    v_code = Convert.ToString(dr["ccode"]);
                    Session["d_code"] = d_code;
                    Session["t_code"] = t_code;
                    Session["v_code"] = v_code;
                }
                Session["form"] = 1;
                lblAppid = (item.FindControl("lbl_applicationid") as Label).Text;
                Session["d_name"] = (item.FindControl("lbl_districtname") as Label).Text;
                Session["t_name"] = (item.FindControl("lbl_talukaname") as Label).Text;
                Session["v_name"] = (item.FindControl("lbl_villagename") as Label).Text;
                Session["mutname"] = (item.FindControl("lbl_mutname") as Label).Text;
                Session["muttype"] = (item.FindControl("lbl_mutname") as Label).Text;
                Session["muttype"] = muttype;
            }
            Session["form"] = 0;
        }

        protected void lstViewDashboard_Sorting(object sender, ListViewSortEventArgs e)
        {

        }

        protected void lstViewDashboard_DataBound(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs once per bound item and also toggles header controls found on the ListView itself.
        /// The layout must therefore contain thlnkChkStatus, viewColl and editColl, or FindControl
        /// returns null and setting Visible throws. The draft list hides the status and view
        /// controls and shows edit; any other state hides edit and shows status and view.
        /// </summary>
        protected void lstViewDashboard_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            if (Convert.ToString(this.ViewState["dashboard"]) == "D")
            {
                lstViewDashboard.FindControl("thlnkChkStatus").Visible = false;
                lstViewDashboard.FindControl("viewColl").Visible = false;
                lstViewDashboard.FindControl("editColl").Visible = true;
                
                // Only items backed by a data row have their cells changed; other items skip these
                // lookups.
                if (e.Item.DataItem != null)
                {
                    // Each control is checked for null, so templates that lack one of these IDs
                    // still bind.
                    if (e.Item.FindControl("tdlnkChkStatus") != null)
                        e.Item.FindControl("tdlnkChkStatus").Visible = false;

                    if (e.Item.FindControl("viewCell") != null)
                        e.Item.FindControl("viewCell").Visible = false;

                    if (e.Item.FindControl("thlnkChkStatus") != null)
                        e.Item.FindControl("thlnkChkStatus").Visible = false;


                    LinkButton statusButton = (LinkButton)e.Item.FindControl("lnkChkStatus");
                    LinkButton viewButton = (LinkButton)e.Item.FindControl("lnkView");

                    if (statusButton != null)
                        statusButton.Visible = false;

                    if (viewButton != null)
                    {
                        viewButton.Visible = false;

                    }

                }
            }
            else
            {
                // The else branch also covers an empty ViewState, so before any button is clicked,
                // rows are laid out as the submitted list.
                lstViewDashboard.FindControl("editColl").Visible = false;
                if (e.Item.DataItem != null)
                {
                    LinkButton editButton = (LinkButton)e.Item.FindControl("lnkEdit");

                    if (e.Item.FindControl("editCell") != null)
                        e.Item.FindControl("editCell").Visible = false;
                   

                    if (editButton != null)
                    {
                        editButton.Visible = false;

                    }

                }
                lstViewDashboard.FindControl("thlnkChkStatus").Visible = true;
                lstViewDashboard.FindControl("viewColl").Visible = true;
            }
        }
    }
}
