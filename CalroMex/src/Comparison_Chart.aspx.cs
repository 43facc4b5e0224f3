/*
 * Shows counts of land applications grouped by mutation type and draws comparison charts for a
 * chosen district, taluka or village over a date range. On the first request it fills the district
 * list, asks the web service for the user's designation to decide which report buttons and links
 * stay visible, and fills the summary labels from three aggregate queries. The cascading dropdown
 * handlers save the chosen codes and names in Session. The chart buttons read those Session values
 * and the two date boxes, so a district, taluka and, for the village chart, a village must be
 * chosen before a chart is requested.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PdeClassLibrary;
using System.Data.SqlClient;
using System.Data;
using CalroMex.EfPdeWService;
using System.Web.UI.DataVisualization.Charting;



namespace CalroMex
{
    public partial class Comparison_Chart : System.Web.UI.Page
    {
        private clsCommonFunction cls = new clsCommonFunction();
        /// <summary>
        /// These selection fields are reset on every request because a new page object is built
        /// each time; only the Session copies written by the dropdown handlers survive to the chart
        /// buttons.
        /// </summary>
        String dist = string.Empty;
        string dist_code = string.Empty;
        string tal = string.Empty;
        string tal_code = string.Empty;
        string vilg = string.Empty;
        string vilg_code = string.Empty;
        /// <summary>
        /// Overwritten by each chart query method: dspde holds all applications per mutation type
        /// and dseferfar only those with a nonzero mut_no.
        /// </summary>
        DataSet dspde = new DataSet();
        DataSet dseferfar = new DataSet();
        DataTable dtShowChart = new DataTable();
        DataTable dt_chart = new DataTable();
        String username;
        /// <summary>
        /// Filled from the first row the web service returns for the user; desg decides which
        /// controls Page_Load hides and stays empty when no row comes back.
        /// </summary>
        string desg = "";
        string d_code = "";
        string t_code = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first GET, so later postbacks from the dropdowns and buttons do not
            // rebind the district list or rerun the summary queries.
            if (!this.Page.IsPostBack)
            {
                // Stops browsers and proxies from keeping a copy, so the page is fetched again
                // after logout instead of being shown from cache.
                Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
                Response.Cache.SetExpires(System.DateTime.UtcNow.AddHours(-1));
                Response.Cache.SetNoStore();

                ddlDistrict.Items.Clear();
                DataTable dtdist = new DataTable();
                dtdist = cls.funReturnData("pdedb_lr", "rcis_uni.m_district_census", "district_code,district_name", "", "");
                Session["districtall"] = dtdist;
                ddlDistrict.DataSource = dtdist;
                ddlDistrict.DataBind();
                // The text and value fields are set before this second DataBind, so it is the bind
                // that gives each item the district name as text and district code as value.
                ddlDistrict.DataTextField = "district_name";
                ddlDistrict.DataValueField = "district_code";
                ddlDistrict.DataBind();
                // The placeholder with value "0" is inserted after binding because DataBind
                // replaces the item list and would drop it.
                ddlDistrict.Items.Insert(0, new ListItem("---जिल्हा निवडा---", "0"));

                string qryPDE = Request.QueryString["LRPde"];
                DataSet taldatafrmwsdist = new DataSet();
                EfPdeWService.ApleSarkarPdeClient objserv = new EfPdeWService.ApleSarkarPdeClient();
                // Session["username"] must already be set; if it is missing, ToString throws a
                // NullReferenceException before any data loads.
                username = Session["username"].ToString();
                //here the username string value is appended with #pdemis so as to match the format expected by the web service.
                if (!Session["username"].ToString().EndsWith("#pdemis"))
                {
                    Session["username"] = Session["username"] + "#pdemis";
                }
                string user = Session["username"].ToString();

                taldatafrmwsdist = objserv.GetUserVillageData(Session["username"].ToString());
                if (taldatafrmwsdist != null)
                {
                    // Only the first returned row is read; with zero rows desg stays empty and no
                    // control is hidden.
                    if (taldatafrmwsdist.Tables[0].Rows.Count > 0)
                    {
                        t_code = Convert.ToString(taldatafrmwsdist.Tables[0].Rows[0]["taluka_code"]);
                        d_code = Convert.ToString(taldatafrmwsdist.Tables[0].Rows[0]["district_code"]);
                        // Leading zeros are stripped, so a code of "07" becomes "7".
                        d_code = d_code.TrimStart('0');
                        desg = Convert.ToString(taldatafrmwsdist.Tables[0].Rows[0]["desg"]);
                     }
                }
            
                // The designations hide progressively fewer links: TAH hides the taluka, district
                // and division links, DDE keeps the taluka link, and DDC keeps taluka and
                // district. Any other or empty designation leaves every control visible, and
                // atState is never hidden here.
                if (desg == "TAH")
                {
                    Button1.Visible = false;
                    Button2.Visible = false;
                    Button3.Visible = false;
                    Button4.Visible = false;
                    atTaluka.Visible = false;
                    atDistrict.Visible = false;
                    atDivision.Visible = false;
                }
                else if (desg == "DDE")
                {
                    Button1.Visible = false;
                    Button2.Visible = false;
                    Button3.Visible = false;
                    Button4.Visible = false;
                    atDistrict.Visible = false;
                    atDivision.Visible = false;
                }
                else if (desg == "DDC")
                {
                    Button1.Visible = false;
                    Button2.Visible = false;
                    Button3.Visible = false;
                    Button4.Visible = false;
                    atDivision.Visible = false;
                }
                loadData();
            }
        }

        /// <summary>
        /// Runs three copies of one aggregate query over the same division, district, taluka,
        /// village and application joins. They differ only in the mut_type filter: all types, only
        /// 700 and 701, or every type except those two. Each query has no GROUP BY, so it returns
        /// exactly one row, and Rows[0] is always present.
        /// </summary>
        private void loadData()
        {
            DataSet speutilised = new DataSet();
            DataSet speutilisedNon = new DataSet();
            DataSet spexceed = new DataSet();
            // work_mem is a PostgreSQL setting that raises the memory each sort or hash step may
            // use before spilling to disk. status_code '3' counts as rejected, anything but '1'
            // and '3' as mutated, and '1' with mut_no 0 as pending. A row with status '1' and
            // mut_no 5 counts only toward tot_records, so the three parts can add up to less than
            // the total.
            speutilised = cls.funReturnDataSet("pdedb_lr", "SET work_mem=900000;SELECT distinct COUNT( a.application_id) AS tot_records,SUM(CASE WHEN a.status_code NOT IN ('1', '3') THEN 1 ELSE 0 END) AS mutated_records,SUM(CASE WHEN a.status_code = '3' THEN 1 ELSE 0 END) AS rejected_records,SUM(CASE WHEN a.status_code = '1' AND a.mut_no = 0 THEN 1 ELSE 0 END) AS pending_records FROM rcis_uni.m_division_master dm JOIN rcis_uni.division_district_mapper ddm ON dm.div_code = ddm.div_code JOIN rcis_uni.m_district_census d ON ddm.district_code = d.district_code JOIN rcis_uni.m_taluka_census t ON d.district_code = t.district_code JOIN rcis_uni.m_village_census v ON t.taluka_code = v.taluka_code and v.district_code=t.district_code JOIN mhror_pde.pde_application a ON a.district_code = d.district_code AND a.taluka_code = t.taluka_code AND a.taluka_name = t.taluka_name AND a.ccode = v.ccode WHERE a.mut_name <> ''");
            speutilisedNon = cls.funReturnDataSet("pdedb_lr", "SET work_mem=900000;SELECT distinct COUNT( a.application_id) AS tot_records,SUM(CASE WHEN a.status_code NOT IN ('1', '3') THEN 1 ELSE 0 END) AS mutated_records,SUM(CASE WHEN a.status_code = '3' THEN 1 ELSE 0 END) AS rejected_records,SUM(CASE WHEN a.status_code = '1' AND a.mut_no = 0 THEN 1 ELSE 0 END) AS pending_records FROM rcis_uni.m_division_master dm JOIN rcis_uni.division_district_mapper ddm ON dm.div_code = ddm.div_code JOIN rcis_uni.m_district_census d ON ddm.district_code = d.district_code JOIN rcis_uni.m_taluka_census t ON d.district_code = t.district_code JOIN rcis_uni.m_village_census v ON t.taluka_code = v.taluka_code and v.district_code=t.district_code JOIN mhror_pde.pde_application a ON a.district_code = d.district_code AND a.taluka_code = t.taluka_code AND a.taluka_name = t.taluka_name AND a.ccode = v.ccode WHERE a.mut_name <> '' and a.mut_type in('700','701')");
            spexceed= cls.funReturnDataSet("pdedb_lr", "SET work_mem=900000;SELECT distinct COUNT( a.application_id) AS tot_records,SUM(CASE WHEN a.status_code NOT IN ('1', '3') THEN 1 ELSE 0 END) AS mutated_records,SUM(CASE WHEN a.status_code = '3' THEN 1 ELSE 0 END) AS rejected_records,SUM(CASE WHEN a.status_code = '1' AND a.mut_no = 0 THEN 1 ELSE 0 END) AS pending_records FROM rcis_uni.m_division_master dm JOIN rcis_uni.division_district_mapper ddm ON dm.div_code = ddm.div_code JOIN rcis_uni.m_district_census d ON ddm.district_code = d.district_code JOIN rcis_uni.m_taluka_census t ON d.district_code = t.district_code JOIN rcis_uni.m_village_census v ON t.taluka_code = v.taluka_code and v.district_code=t.district_code JOIN mhror_pde.pde_application a ON a.district_code = d.district_code AND a.taluka_code = t.taluka_code AND a.taluka_name = t.taluka_name AND a.ccode = v.ccode WHERE a.mut_name <> '' and a.mut_type not in('700','701')");

            // Labels without the NonMut or lbl prefix show the query that excludes 700 and 701.
            // When no rows match, SUM yields NULL, and Convert.ToString of DBNull gives an empty
            // label rather than 0.
            total.Text = Convert.ToString(spexceed.Tables[0].Rows[0]["tot_records"]);
            pending.Text = Convert.ToString(spexceed.Tables[0].Rows[0]["pending_records"]);
            certified.Text = Convert.ToString(spexceed.Tables[0].Rows[0]["mutated_records"]);
            rejected.Text = Convert.ToString(spexceed.Tables[0].Rows[0]["rejected_records"]);
            NonMutTot.Text = Convert.ToString(speutilisedNon.Tables[0].Rows[0]["tot_records"]);
            NonMutPend.Text = Convert.ToString(speutilisedNon.Tables[0].Rows[0]["pending_records"]);
            NonMutCert.Text = Convert.ToString(speutilisedNon.Tables[0].Rows[0]["mutated_records"]);
            NonMutRej.Text = Convert.ToString(speutilisedNon.Tables[0].Rows[0]["rejected_records"]);

            lblTotal.Text = Convert.ToString(speutilised.Tables[0].Rows[0]["tot_records"]);
            lblPend.Text = Convert.ToString(speutilised.Tables[0].Rows[0]["pending_records"]);
            lblCert.Text = Convert.ToString(speutilised.Tables[0].Rows[0]["mutated_records"]);
            lblRej.Text = Convert.ToString(speutilised.Tables[0].Rows[0]["rejected_records"]);
        }

        /// <summary>
        /// Saves the district name and code in Session for the chart queries, then rebuilds the
        /// taluka list for that district.
        /// </summary>
        protected void ddldist_SelectedIndexChanged(object sender, EventArgs e)
        {
            dist = ddlDistrict.SelectedItem.ToString();
            dist_code = ddlDistrict.SelectedValue.ToString();
            Session["d_code"] = dist_code;
            Session["d_name"] = dist;
            ddlTaluka.Items.Clear();
            DataTable dttal = new DataTable();
            ddlTaluka.DataBind();
            // Doubling single quotes lets the selected value sit inside a quoted SQL literal
            // without ending it early.
            dttal = cls.funReturnData("pdedb_lr", "rcis_uni.m_taluka_census", "taluka_code,taluka_name", "district_code='" + ddlDistrict.SelectedValue.Replace("'", "''") + "'", "");
            ddlTaluka.DataSource = dttal;
            ddlTaluka.DataTextField = "taluka_name";
            ddlTaluka.DataValueField = "taluka_code";
            ddlTaluka.DataBind();
            ddlTaluka.Items.Insert(0, new ListItem("---तालुका निवडा---", "0"));
            ddlTaluka.Enabled = true;
        }
        protected void ddldist_TextChanged(object sender, EventArgs e)
        {
            string dname = ddlDistrict.SelectedItem.ToString();
            string dcode = ddlDistrict.SelectedValue.ToString();
        }

        /// <summary>
        /// Saves the taluka in Session and rebuilds the village list. Villages are filtered on both
        /// taluka and district codes, the same pairing the village join in loadData uses.
        /// </summary>
        protected void ddltal_SelectedIndexChanged(object sender, EventArgs e)
        {
            tal = ddlTaluka.SelectedItem.ToString();
            tal_code = ddlTaluka.SelectedValue.ToString();
            Session["t_code"] = tal_code;
            Session["t_name"] = tal;
            ddlVillage.Items.Clear();
            DataTable dtvilg = new DataTable();
            ddlVillage.DataBind();
            dtvilg = cls.funReturnData("pdedb_lr", "rcis_uni.m_village_census", "ccode,village_name", "taluka_code='" + ddlTaluka.SelectedValue.Replace("'", "''") + "' and district_code = '" + ddlDistrict.SelectedValue.Replace("'", "''") + "'", "");
            ddlVillage.DataSource = dtvilg;
            ddlVillage.DataTextField = "village_name";
            ddlVillage.DataValueField = "ccode";
            ddlVillage.DataBind();
            ddlVillage.Items.Insert(0, new ListItem("---गाव निवडा---", "0"));
            ddlVillage.Enabled = true;


        }

        protected void ddltal_TextChanged(object sender, EventArgs e)
        {
            string tname = ddlTaluka.SelectedItem.ToString();
            string tcode = ddlTaluka.SelectedValue.ToString();

        }

        protected void ddlvilg_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The village code is stored under two Session keys; the chart query reads "v_code".
            vilg = ddlVillage.SelectedItem.ToString();
            vilg_code = ddlVillage.SelectedValue.ToString();
            string cocde = ddlVillage.SelectedValue.ToString();
            

            Session["cocde"] = cocde;
            Session["v_code"] = vilg_code;
            Session["v_name"] = vilg;
           
        }

        protected void ddlvilg_TextChanged(object sender, EventArgs e)
        {
            string vname = ddlVillage.SelectedItem.ToString();
            string vcode = ddlVillage.SelectedValue.ToString();

        }
        /// <summary>
        /// The heading labels come from Session and the date boxes. If a dropdown was never
        /// changed, its Session value is null, Convert.ToString turns it into an empty string, and
        /// the chart query then filters on empty codes.
        /// </summary>
        protected void btnLoadChart_Click(object sender, EventArgs e)
        {
            lblDist.Text = Convert.ToString(Session["d_name"]);
            lblTaluka.Text = Convert.ToString(Session["t_name"]);
            lblVillage.Text = Convert.ToString(Session["v_name"]);
            lblFrom.Text = txtFrom.Text;
            lblTo.Text = txtTo.Text;
            DataTable dt = new DataTable();
            dt = GetChartData();
            bindData(dt);
        }
        /// <summary>
        /// Reshapes the per-type counts onto the full list of mutation types. Types that had no
        /// applications still get a point on Chart3.
        /// </summary>
        private void bindData(DataTable dt_Data)
        {
            DataSet dsComparisonName = new DataSet();
            dt_chart = null;
            // The mutation master is read in mut_type order, and type 0 is excluded.
            dsComparisonName = cls.funReturnDataSet("pdedb_lr", "mhror_pde.m_mutname", "mut_type,mut_name", "mut_type<>0", "mut_type asc");
            dt_chart = dsComparisonName.Tables[0];
            dt_chart.Columns.Add("pde_record");
            dt_chart.Columns.Add("eferfar_record");
            // Each data row is matched by mut_type against every master row. Master rows with no
            // match keep null counts, so Chart3 shows them with no value rather than dropping
            // them.
            for (int i = 0; i < dt_Data.Rows.Count; i++)
            {
                for (int j = 0; j < dsComparisonName.Tables[0].Rows.Count; j++)
                {
                    if (Convert.ToString(dt_Data.Rows[i]["mut_type"]) == Convert.ToString(dsComparisonName.Tables[0].Rows[j]["mut_type"]))
                    {
                        dt_chart.Rows[j]["pde_record"] = Convert.ToString(dt_Data.Rows[i]["pde_record"]);
                        dt_chart.Rows[j]["eferfar_record"] = Convert.ToString(dt_Data.Rows[i]["eferfar_record"]);
                    }
                }
            }

            // Chart2 is bound to the raw per-type table, so it lists only types that had
            // applications in the chosen range.
            Chart2.DataSource = dt_Data;
            Chart2.Series["एकूण दाखल अर्ज"].Sort(PointSortOrder.Ascending, "Y");
            Chart2.DataBind();

            // Chart3 plots the name against the count of all applications for each master mutation
            // type.
            Chart3.Series["PDE"].XValueMember = "mut_name";
            Chart3.Series["PDE"].YValueMembers = "pde_record";
            Chart3.DataSource = dt_chart;
            Chart3.DataBind();
        }

        /// <summary>
        /// Returns one row per mutation type for the selected village and date range. Each row
        /// holds the count of all applications and, in eferfar_record, the count of those whose
        /// mut_no is not '0'.
        /// </summary>
        private DataTable GetChartData()
        {

            // Both date boxes must hold text in dd/MM/yyyy form, or ParseExact throws a
            // FormatException. The value is rewritten as yyyy/MM/dd for the comparison, and both
            // ends of the range are inclusive. The HAVING filter on district, taluka and village
            // codes works because those columns are part of the GROUP BY.
            dspde = cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_application", "distinct mut_type,count(mut_type) as pde_record,mut_name", "application_date >='" + DateTime.ParseExact(txtFrom.Text, "dd/MM/yyyy", null).ToString("yyyy/MM/dd") + "' and application_date <= '" + DateTime.ParseExact(txtTo.Text, "dd/MM/yyyy", null).ToString("yyyy/MM/dd") + "'  group by district_code,taluka_code,ccode,mut_type,mut_name having district_code='" + Convert.ToString(Session["d_code"]).Replace("'", "''") + "' and taluka_code='" + Convert.ToString(Session["t_code"]).Replace("'", "''") + "' and ccode='" + Convert.ToString(Session["v_code"]).Replace("'", "''") + "'", "mut_type asc");
            dseferfar = cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_application", "distinct mut_type,count(mut_type) as eferfar_record,mut_name", "application_date >='" + DateTime.ParseExact(txtFrom.Text, "dd/MM/yyyy", null).ToString("yyyy/MM/dd") + "' and application_date <= '" + DateTime.ParseExact(txtTo.Text, "dd/MM/yyyy", null).ToString("yyyy/MM/dd") + "' and mut_no<>'0' group by district_code,taluka_code,ccode,mut_type,mut_name having district_code='" + Convert.ToString(Session["d_code"]).Replace("'", "''") + "' and taluka_code='" + Convert.ToString(Session["t_code"]).Replace("'", "''") + "' and ccode='" + Convert.ToString(Session["v_code"]).Replace("'", "''") + "'", "mut_type asc");
         
            // The result table is first built only from the all-applications query, so its rows
            // match dspde row for row. That is why the inner loop below can use the dspde row
            // count as its bound.
            DataTable dtMutData = new DataTable();
            dtMutData.Columns.Add("mut_type");
            dtMutData.Columns.Add("mut_name");
            dtMutData.Columns.Add("pde_record");
            for (int i = 0; i < dspde.Tables[0].Rows.Count; i++)
            {
                DataRow dr = dtMutData.NewRow();
                dr["mut_type"] = Convert.ToString(dspde.Tables[0].Rows[i]["mut_type"]);
                dr["mut_name"] = Convert.ToString(dspde.Tables[0].Rows[i]["mut_name"]);
                dr["pde_record"] = Convert.ToString(dspde.Tables[0].Rows[i]["pde_record"]);
                dtMutData.Rows.Add(dr);
            }
            dtMutData.Columns.Add("eferfar_record");
            // The second count is merged in by mut_type. If dspde has types 1, 2 and 5 but
            // dseferfar has only 2, the rows for 1 and 5 keep a null eferfar_record.
            for (int j = 0; j < dseferfar.Tables[0].Rows.Count; j++)
            {
                for (int k = 0; k < dspde.Tables[0].Rows.Count; k++)
                {
                    if (Convert.ToString(dtMutData.Rows[k]["mut_type"]) == Convert.ToString(dseferfar.Tables[0].Rows[j]["mut_type"]))
                    {
                        dtMutData.Rows[k]["eferfar_record"] = Convert.ToString(dseferfar.Tables[0].Rows[j]["eferfar_record"]);
                    }
                }
            }
            return dtMutData;
        }

        /// <summary>
        /// Same flow as the village chart, but the query stops at taluka level, so the village
        /// selection is ignored.
        /// </summary>
        protected void btnTalChart_Click(object sender, EventArgs e)
        {
            lblDist.Text = Convert.ToString(Session["d_name"]);
            lblTaluka.Text = Convert.ToString(Session["t_name"]);
            lblVillage.Text = Convert.ToString(Session["v_name"]);
            lblFrom.Text = txtFrom.Text;
            lblTo.Text = txtTo.Text;
            DataTable dt = new DataTable();
            dt = GetTalChartData();
            bindData(dt);
        }
        /// <summary>
        /// Mirrors GetChartData, but groups and filters without ccode, so counts cover every
        /// village in the chosen taluka.
        /// </summary>
        private DataTable GetTalChartData()
        {

            dspde = cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_application", "distinct mut_type,count(mut_type) as pde_record,mut_name", "application_date >='" + DateTime.ParseExact(txtFrom.Text, "dd/MM/yyyy", null).ToString("yyyy/MM/dd") + "' and application_date <= '" + DateTime.ParseExact(txtTo.Text, "dd/MM/yyyy", null).ToString("yyyy/MM/dd") + "'  group by district_code,taluka_code,mut_type,mut_name having district_code='" + Convert.ToString(Session["d_code"]).Replace("'", "''") + "' and taluka_code='" + Convert.ToString(Session["t_code"]).Replace("'", "''") + "'", "mut_type asc");
            dseferfar = cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_application", "distinct mut_type,count(mut_type) as eferfar_record,mut_name", "application_date >='" + DateTime.ParseExact(txtFrom.Text, "dd/MM/yyyy", null).ToString("yyyy/MM/dd") + "' and application_date <= '" + DateTime.ParseExact(txtTo.Text, "dd/MM/yyyy", null).ToString("yyyy/MM/dd") + "' and mut_no<>'0' group by district_code,taluka_code,mut_type,mut_name having district_code='" + Convert.ToString(Session["d_code"]).Replace("'", "''") + "' and taluka_code='" + Convert.ToString(Session["t_code"]).Replace("'", "''") + "'", "mut_type asc");


            DataTable dtMutData = new DataTable();
            dtMutData.Columns.Add("mut_type");
            dtMutData.Columns.Add("mut_name");
            dtMutData.Columns.Add("pde_record");
            for (int i = 0; i < dspde.Tables[0].Rows.Count; i++)
            {
                DataRow dr = dtMutData.NewRow();
                dr["mut_type"] = Convert.ToString(dspde.Tables[0].Rows[i]["mut_type"]);
                dr["mut_name"] = Convert.ToString(dspde.Tables[0].Rows[i]["mut_name"]);
                dr["pde_record"] = Convert.ToString(dspde.Tables[0].Rows[i]["pde_record"]);
                dtMutData.Rows.Add(dr);
            }
            dtMutData.Columns.Add("eferfar_record");
            for (int j = 0; j < dseferfar.Tables[0].Rows.Count; j++)
            {
                for (int k = 0; k < dspde.Tables[0].Rows.Count; k++)
                {
                    if (Convert.ToString(dtMutData.Rows[k]["mut_type"]) == Convert.ToString(dseferfar.Tables[0].Rows[j]["mut_type"]))
                    {
                        dtMutData.Rows[k]["eferfar_record"] = Convert.ToString(dseferfar.Tables[0].Rows[j]["eferfar_record"]);
                    }
                }
            }
            return dtMutData;
        }

        /// <summary>
        /// The startup script opens the report in a new window once this response reaches the
        /// browser. The Session flag set on the next line is therefore in place before the report
        /// page is requested. Buttons 1 and 3 open the same report and differ only in the nonMut
        /// value, as do buttons 2 and 4.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            // All four report buttons use the script key "Report", so only one such script is
            // registered per response.
            ClientScript.RegisterStartupScript(this.GetType(), "Report", String.Format("<script>window.open('{0}');</script>", "rpt_TalukawiseCount.aspx "));
            Session["nonMut"] = 0;
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            ClientScript.RegisterStartupScript(this.GetType(), "Report", String.Format("<script>window.open('{0}');</script>", "rptTalMutWiseCount.aspx "));
            Session["nonMut"] = 0;
        }

        protected void Button3_Click(object sender, EventArgs e)
        {
            ClientScript.RegisterStartupScript(this.GetType(), "Report", String.Format("<script>window.open('{0}');</script>", "rpt_TalukawiseCount.aspx "));
            Session["nonMut"] = 1;
        }

        protected void Button4_Click(object sender, EventArgs e)
        {
            ClientScript.RegisterStartupScript(this.GetType(), "Report", String.Format("<script>window.open('{0}');</script>", "rptTalMutWiseCount.aspx "));
            Session["nonMut"] = 1;
        }

        protected void btnHome_Click(object sender, EventArgs e)
        {
            // Passing false ends the response without throwing a ThreadAbortException, but the
            // rest of the page lifecycle still runs.
            Response.Redirect("admin_graph_dashboard.aspx", false);
        }

        protected void btnLogout_Click(object sender, EventArgs e)
        {
            // Abandon ends the session on the server. Sending the session cookie back with an
            // expiry in the past makes the browser drop the old session id, so the next request
            // starts a new session.
            Session.Clear();
            Session.Abandon();
            Session.RemoveAll();
            if (Request.Cookies["ASP.NET_SessionId"] != null)
            {
                Response.Cookies["ASP.NET_SessionId"].Value = string.Empty;
                Response.Cookies["ASP.NET_SessionId"].Expires = DateTime.Now.AddMonths(-20);
            }
            // Passing true stops the response at this point, so nothing after the redirect runs.
            Response.Redirect("frm_Login.aspx", true);
        }
    }
}
