/*
 * Lets a user choose a district, taluka and village in cascading drop-downs, then enter two dates
 * and load a grid, four count labels and two charts built from mhror_pde.pde_application. Each
 * drop-down handler stores its choice in Session, because page fields start empty on every
 * request; the later queries read those Session keys. The button handler validates the dates, then
 * calls GetRecords, passes the result to showData, binds the grid and finally calls GetChartData.
 * Filters are built as SQL text, with selected values passed through SqlValue.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Globalization;
using System.Web.UI.DataVisualization.Charting;
namespace CalroMex
{
    public partial class SCREEN1 : System.Web.UI.Page
    {
        /// <summary>
        /// Every query on this page goes through this helper's funReturnData or funReturnDataSet.
        /// </summary>
        PdeClassLibrary.clsCommonFunction cls = new PdeClassLibrary.clsCommonFunction();

        DataSet dspde = new DataSet();
        DataSet dseferfar = new DataSet();
        DataTable dtShowChart = new DataTable();
        /// <summary>
        /// The handlers set these fields, but a new page instance serves each postback, so they
        /// never carry a choice into a later request.
        /// </summary>
        string dist = string.Empty;
        string dist_code = string.Empty;
        string tal = string.Empty;
        string tal_code = string.Empty;
        string vilg = string.Empty;
        string vilg_code = string.Empty;
        DataTable dt_data = new DataTable();
        DataTable dt_show = new DataTable();

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, and turns
        /// null into an empty string; for example a'b becomes a''b.
        /// </summary>
        private static string SqlValue(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first request, so the district list is loaded once and the handlers
            // below refill the taluka and village lists.
            if (!this.Page.IsPostBack)
            {
                //Disable cache
                Response.Cache.SetCacheability(HttpCacheability.NoCache);
                Response.Cache.SetExpires(DateTime.UtcNow.AddHours(-1));
                Response.Cache.SetNoStore();
                ddlDistrict.Items.Clear();
                DataTable dtT = new DataTable();
                dtT = cls.funReturnData("pdedb_lr", "rcis_uni.m_district_census", "district_code,district_name", "", "");
                Session["districtall"] = dtT;
                ddlDistrict.DataSource = dtT; ddlDistrict.DataBind();
                ddlDistrict.DataTextField = "district_name";
                ddlDistrict.DataValueField = "district_code";
                ddlDistrict.DataBind();
                // Placeholders are inserted after binding so they sit at index 0 above the bound
                // rows; choosing one sends 0 as the code.
                ddlDistrict.Items.Insert(0, new ListItem("------जिल्हा निवडा------", "0"));
                ddlTaluka.Items.Insert(0, new ListItem("--- तालुका निवडा---", "0"));
                ddlVillage.Items.Insert(0, new ListItem("---निवडा---", "0"));

                string flag = Request.QueryString["LRPde"];
            }
        }

        
        /// <summary>
        /// Saves the district code and name to Session, then refills the taluka list with only that
        /// district's talukas, placeholder on top.
        /// </summary>
        protected void ddldist_SelectedIndexChanged(object sender, EventArgs e)
        {
            dist = ddlDistrict.SelectedItem.ToString();
            dist_code = ddlDistrict.SelectedValue.ToString();
            Session["d_code"] = dist_code;
            Session["d_name"] = dist;
            ddlTaluka.Items.Clear();
            DataTable tt = new DataTable();
            ddlTaluka.DataBind();
            tt = cls.funReturnData("pdedb_lr", "rcis_uni.m_taluka_census", "taluka_code,taluka_name", "district_code='" + SqlValue(ddlDistrict.SelectedValue) + "'", "");
            ddlTaluka.DataSource = tt;
            ddlTaluka.DataTextField = "taluka_name";
            ddlTaluka.DataValueField = "taluka_code";
            ddlTaluka.DataBind();
            ddlTaluka.Items.Insert(0, new ListItem("--- तालुका निवडा---", "0"));
            ddlTaluka.Enabled = true;

        }
        protected void ddldist_TextChanged(object sender, EventArgs e)
        {
            string dist = ddlDistrict.SelectedItem.ToString();
            string dist_code = ddlDistrict.SelectedValue.ToString();
        }
        /// <summary>
        /// Saves the taluka to Session and loads the villages matching both the taluka and the
        /// district.
        /// </summary>
        protected void ddltal_SelectedIndexChanged(object sender, EventArgs e)
        {
            tal = ddlTaluka.SelectedItem.ToString();
            tal_code = ddlTaluka.SelectedValue.ToString();
            Session["t_code"] = tal_code;
            Session["t_name"] = tal;
            ddlVillage.Items.Clear();
            DataTable ttt = new DataTable();
            ddlVillage.DataBind();
            ttt = cls.funReturnData("pdedb_lr", "rcis_uni.m_village_census", "ccode,village_name", "taluka_code='" + SqlValue(ddlTaluka.SelectedValue) + "' and district_code = '" + SqlValue(ddlDistrict.SelectedValue) + "'", "");
            ddlVillage.DataSource = ttt;
            ddlVillage.DataTextField = "village_name";
            ddlVillage.DataValueField = "ccode";
            ddlVillage.DataBind();
            ddlVillage.Items.Insert(0, new ListItem("---Select---", "0"));
            ddlVillage.Enabled = true;
        }
        protected void ddltal_TextChanged(object sender, EventArgs e)
        {
            string tal = ddlTaluka.SelectedItem.ToString();
            string tal_code = ddlTaluka.SelectedValue.ToString();
        }
        /// <summary>
        /// The village code goes to Session under both cocde and v_code; GetRecords and
        /// GetChartData filter on v_code.
        /// </summary>
        protected void ddlvilg_SelectedIndexChanged(object sender, EventArgs e)
        {
            vilg = ddlVillage.SelectedItem.ToString();
            vilg_code = ddlVillage.SelectedValue.ToString();
            string cocde = ddlVillage.SelectedValue.ToString();
            Session["cocde"] = cocde;
            Session["v_code"] = vilg_code;
            Session["v_name"] = vilg;
        }
        protected void ddlvilg_TextChanged(object sender, EventArgs e)
        {
            string vilg = ddlVillage.SelectedItem.ToString();
            string vilg_code = ddlVillage.SelectedValue.ToString();
        }

        protected void btnLoadChart_Click(object sender, EventArgs e)
        {
            DateTime fromDate, toDate;
            // Both dates must match dd/MM/yyyy exactly, so a day or month without a leading zero
            // fails. This check must come first: GetRecords and GetChartData call ParseExact on
            // the same text boxes and would throw on bad input.
            if (!DateTime.TryParseExact(txtFrom.Text, "dd/MM/yyyy", null, DateTimeStyles.None, out fromDate) || !DateTime.TryParseExact(txtTo.Text, "dd/MM/yyyy", null, DateTimeStyles.None, out toDate))
            {
                ClientScript.RegisterStartupScript(GetType(), "dateFormat", "alert('Please enter both dates as dd/MM/yyyy.');", true);
                return;
            }
            dt_data = null;
            dt_show = null;
            dt_data = GetRecords(Convert.ToString(Session["d_code"]), Convert.ToString(Session["t_code"]));
            
            dt_show = showData(dt_data);

            DataView dv = dt_show.DefaultView;
            // Keeps the village_name column and the three count columns as distinct rows; the
            // names must match showData's headers exactly, trailing spaces included. Since only
            // the first row carries counts, five applications from one village collapse to two
            // rows: one with counts, one with blank counts.
            DataTable dt = dv.ToTable(true, "गाव ", "एकूण अर्ज", "मंजूर अर्ज", "नामंजूर अर्ज ");
            gdvscr1.DataSource = dt;
            gdvscr1.DataBind();   
            // The count labels and the charts are filled for the same dates and village.
            GetChartData();
        }

        /// <summary>
        /// Gives each application a row of nine text columns, then adds three count columns that
        /// only the first row fills. When dt_token has rows, its first row must hold the three
        /// totals, as GetRecords provides; an empty dt_token yields an empty table that still has
        /// all twelve columns.
        /// </summary>
        public DataTable showData(DataTable dt_token)
        {
            DataTable dt_Show = new DataTable();
            DataColumnCollection columns = dt_Show.Columns;
            string application_id;
            string applicant_fullname;
            string application_date;
            string mut_type;
            string district_name;
            string taluka_name;
            string village_name;
            string remarks;
            string mut_name;
            string mut_no;
            string rej_level;
            string rej_reason;
            columns.AddRange(new DataColumn[]{
                                    new DataColumn("अर्ज क्र."),
                                    new DataColumn("अर्जदाराचे संपूर्ण नाव "), 
                                    new DataColumn("अर्ज दिनांक"),      
                                    new DataColumn("फेरफारांचे नाव  "),
                                    new DataColumn("जिल्हा  "),
                                    new DataColumn("तालुका"),
                                    new DataColumn("गाव "),
                                    new DataColumn("फेरफार क्र "),
                                    new DataColumn("अर्जातील त्रुटी  "),
                                });


            foreach (DataRow dr in dt_token.Rows)
            {
                application_id = Convert.ToString(dr["application_id"]);
                applicant_fullname = Convert.ToString(dr["applicant_fullname"]);
                application_date = Convert.ToString(dr["application_date"]);
                mut_name = Convert.ToString(dr["mut_name"]);
                district_name = Convert.ToString(dr["district_name"]);
                taluka_name = Convert.ToString(dr["taluka_name"]);
                village_name = Convert.ToString(dr["village_name"]);
                mut_no = Convert.ToString(dr["mut_no"]);
                // Joins reason and remarks with a comma, so a reason X with empty remarks shows as
                // X, and two empty values show as a lone comma.
                rej_reason = Convert.ToString(dr["rej_reason"]) + ',' + Convert.ToString(dr["remarks"]);
                dt_Show.Rows.Add(application_id, applicant_fullname, application_date, mut_name, district_name, taluka_name, village_name, mut_no, rej_reason);
            }

            // Columns added after the rows exist hold DBNull in every row until set below.
            dt_Show.Columns.Add("एकूण अर्ज");
            dt_Show.Columns.Add("मंजूर अर्ज");
            dt_Show.Columns.Add("नामंजूर अर्ज ");
            if (dt_Show.Rows.Count > 0)
            {
                dt_Show.Rows[0]["एकूण अर्ज"] = Convert.ToInt32(dt_token.Rows[0]["total_records"]);
                dt_Show.Rows[0]["मंजूर अर्ज"] = Convert.ToInt32(dt_token.Rows[0]["accepted_records"]);
                dt_Show.Rows[0]["नामंजूर अर्ज "] = Convert.ToInt32(dt_token.Rows[0]["rejected_records"]);
            }

            return dt_Show;
        }
        /// <summary>
        /// Loads the applications for the Session district, taluka and village between the two
        /// dates, counts accepted and rejected ones and stores the totals on the first row. Returns
        /// an empty table with no columns when nothing matches.
        /// </summary>
        public DataTable GetRecords(string d_code, string t_code)
        {
            int LengthRec;
            int accepted_record = 0, rejected_record = 0;
            DataTable ckhdlt = new DataTable();
            DataSet Circle = new DataSet();
           

            // Dates are re-parsed from dd/MM/yyyy and written as yyyy/MM/dd inside the literal;
            // rows with an empty mut_name are excluded, and results are ordered by application_id.
            Circle = cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_application", "distinct application_id,TRIM(CONCAT(applicant_fname,' ',applicant_mname,' ',applicant_lname,' ')) as applicant_fullname,to_char(application_date,'dd/MM/yyyy') as application_date, mut_type, mut_name, district_name, taluka_code, village_name,district_code, taluka_name, ccode,mut_no,rej_level, rej_reason,remarks ", "application_date >='" + DateTime.ParseExact(txtFrom.Text, "dd/MM/yyyy", null).ToString("yyyy/MM/dd") + "' and application_date <= '" + DateTime.ParseExact(txtTo.Text, "dd/MM/yyyy", null).ToString("yyyy/MM/dd") + "' and mut_name<>'' and district_code='" + SqlValue(Convert.ToString(Session["d_code"])) + "' and taluka_code='" + SqlValue(Convert.ToString(Session["t_code"])) + "' and ccode='" + SqlValue(Convert.ToString(Session["v_code"])) + "'", "application_id asc");

            if (Circle.Tables[0].Rows.Count > 0)
            {
                ckhdlt = Circle.Tables[0];
                ckhdlt.Columns.Add("total_records");
                ckhdlt.Columns.Add("Accepted_records");
                ckhdlt.Columns.Add("Rejected_records");
                LengthRec = Circle.Tables[0].Rows.Count;
                for (int i = 0; i < LengthRec; i++)
                {

                    // Accepted needs a nonzero mut_no and an empty rej_reason; anything else is
                    // rejected, so total always equals accepted plus rejected. Rows with mut_no 12
                    // and no reason, mut_no 0, and mut_no 7 with a reason give 1 accepted and 2
                    // rejected.
                    if (Convert.ToInt32(Circle.Tables[0].Rows[i]["mut_no"]) != 0 && Convert.ToString(Circle.Tables[0].Rows[i]["rej_reason"]) == "")
                    {
                        accepted_record++;
                    }
                    else
                    {
                        rejected_record++;
                    }
                }
                // Totals go on row 0 only, where showData reads them.
                ckhdlt.Rows[0]["total_records"] = LengthRec;
                ckhdlt.Rows[0]["accepted_records"] = accepted_record;
                ckhdlt.Rows[0]["rejected_records"] = rejected_record;

            }
            return ckhdlt;
        }
        /// <summary>
        /// Two grouped queries count applications per mut_type in the date range for the Session
        /// location, one for mut_no 0 and one for other values. Four more count rows for today and
        /// up to today with the same split, with no location or range filter. The grouped results
        /// are merged by mut_type into dtShowChart for both charts.
        /// </summary>
        private void GetChartData()
        {

            DataSet dspdetod= new DataSet();
            DataSet dseferfartod = new DataSet();

            dspde = cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_application", "distinct mut_type,count(mut_type) as pde_record,mut_name", "application_date >='" + DateTime.ParseExact(txtFrom.Text, "dd/MM/yyyy", null).ToString("yyyy/MM/dd") + "' and application_date <= '" + DateTime.ParseExact(txtTo.Text, "dd/MM/yyyy", null).ToString("yyyy/MM/dd") + "' and mut_no='0' group by district_code,taluka_code,ccode,mut_type,mut_name,mut_no having district_code='" + SqlValue(Convert.ToString(Session["d_code"])) + "' and taluka_code='" + SqlValue(Convert.ToString(Session["t_code"])) + "' and ccode='" + SqlValue(Convert.ToString(Session["v_code"])) + "'","mut_type asc");
            
            dseferfar = cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_application", "distinct mut_type,count(mut_type) as eferfar_record,mut_name", "application_date >='" + DateTime.ParseExact(txtFrom.Text, "dd/MM/yyyy", null).ToString("yyyy/MM/dd") + "' and application_date <= '" + DateTime.ParseExact(txtTo.Text, "dd/MM/yyyy", null).ToString("yyyy/MM/dd") + "' and mut_no<>'0' group by mut_type,district_name,taluka_name,village_name,mut_type,application_id,application_date,mut_no having district_code='" + SqlValue(Convert.ToString(Session["d_code"])) + "' and taluka_code='" + SqlValue(Convert.ToString(Session["t_code"])) + "' and ccode='" + SqlValue(Convert.ToString(Session["v_code"])) + "'", "mut_type asc");


            // Today is the server's local date; an aggregate without grouping returns one row, so
            // Rows[0] is read directly.
            dspdetod = cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_application", "distinct count(mut_type) as pde_today", "application_date ='"+DateTime.Now.ToString("yyyy/MM/dd")+"' and mut_no='0'", "");
            string pdetoday1 = Convert.ToString(dspdetod.Tables[0].Rows[0]["pde_today"]);
            pdetoday.Text = "PDE ENTRIES tODAY =" + pdetoday1;
            dspdetod= cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_application", "distinct count(mut_type) as pde_total", "application_date <= '" + DateTime.Now.ToString("yyyy/MM/dd") + "' and mut_no='0' ", "");
            string pdetoatl = Convert.ToString(dspdetod.Tables[0].Rows[0]["pde_total"]);
            pde_Total.Text = "TOTAL PDE ENTRIES =" + pdetoatl;

            dseferfartod = cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_application", "distinct count(mut_type) as eferfar_today", "application_date ='" + DateTime.Now.ToString("yyyy/MM/dd") + "' and mut_no<>'0'", "");
            string eferfar_Today1 = Convert.ToString(dseferfartod.Tables[0].Rows[0]["eferfar_today"]);
            eferfa_Today.Text = "EFERFAR ENTRIES tODAY =" + eferfar_Today1;
            dseferfartod= cls.funReturnDataSet("pdedb_lr", "mhror_pde.pde_application", "distinct count(mut_type) as eferfar_total", "application_date <= '" + DateTime.Now.ToString("yyyy/MM/dd") + "' and mut_no<>'0' ", "");
            string eferfartotl = Convert.ToString(dseferfartod.Tables[0].Rows[0]["eferfar_total"]);
            eferfar_Total.Text = "TOTAL EFERFAR ENTRIES =" + eferfartotl;

            // Built only when both grouped queries return rows; otherwise the charts bind
            // dtShowChart with no columns or rows.
            if (dspde.Tables[0].Rows.Count > 0 && dseferfar.Tables[0].Rows.Count > 0)
            {
                dtShowChart.Columns.Add("mut_type");
                dtShowChart.Columns.Add("mut_name");
                dtShowChart.Columns.Add("pde_record");
                for (int i = 0; i < dspde.Tables[0].Rows.Count; i++)
                {

                    DataRow dr = dtShowChart.NewRow();
                    dr["mut_type"] = Convert.ToString(dspde.Tables[0].Rows[i]["mut_type"]);
                    dr["mut_name"] = Convert.ToString(dspde.Tables[0].Rows[i]["mut_name"]);
                    dr["pde_record"] = Convert.ToString(dspde.Tables[0].Rows[i]["pde_record"]);

                    dtShowChart.Rows.Add(dr);

                }
                dtShowChart.Columns.Add("eferfar_record");
                for (int i = 0; i < dseferfar.Tables[0].Rows.Count; i++)
                {
                    // Every mut_type match overwrites, so the last dseferfar row for a type wins,
                    // and types found only in dseferfar get no row. Rows A and B with dseferfar B
                    // 3 and C 2 leave A without a second count and give B 3.
                    for (int j = 0; j < dtShowChart.Rows.Count; j++)
                    {
                        if ((Convert.ToString(dtShowChart.Rows[j]["mut_type"])) == (Convert.ToString(dseferfar.Tables[0].Rows[i]["mut_type"])))
                        {
                            dtShowChart.Rows[j]["eferfar_record"] = Convert.ToString(dseferfar.Tables[0].Rows[i]["eferfar_record"]);
                        }
                    }
                }
            }
            // Series are looked up by name, so PDE and EFERFAR must exist on the chart; Chart3
            // plots only the PDE count.
            Chart2.Series["PDE"].XValueMember = "mut_name";
            Chart2.Series["EFERFAR"].XValueMember = "mut_name";
            Chart2.Series["PDE"].YValueMembers = "pde_record";
            Chart2.Series["EFERFAR"].YValueMembers = "eferfar_record";
            Chart2.DataSource = dtShowChart;
            Chart2.DataBind();

            Chart3.Series["PDE"].XValueMember = "mut_name";
            Chart3.Series["PDE"].YValueMembers = "pde_record";
            Chart3.DataSource = dtShowChart;
            Chart3.DataBind();
        }
    }
}
