/*
 * On the first request only, this page asks the database for per-district application counts and
 * writes them as an HTML table straight into the response. Page_Load calls showHtml, which fills
 * the dsRpt field through the shared clsCommonFunction helper, builds the markup in a
 * StringBuilder and writes it with Response.Write. Because this happens during Page_Load, the
 * table comes before anything the page's own markup renders later. showHtml also returns the text,
 * but Page_Load ignores it.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Npgsql;
using System.Data;
using System.Text;

namespace CalroMex
{
    public partial class frm_DistwiseAhwal : System.Web.UI.Page
    {
        /// <summary>
        /// Shared query helper; funReturnDataSet is given a connection key, a table, a select list,
        /// a condition and an ordering as separate strings, and combines them itself.
        /// </summary>
        PdeClassLibrary.clsCommonFunction objcon = new PdeClassLibrary.clsCommonFunction();
        /// <summary>
        /// Each showHtml call overwrites this with a new result, so the empty DataSet created here
        /// is never read.
        /// </summary>
        DataSet dsRpt = new DataSet();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip the report, so only the initial GET produces the table.
            if (!IsPostBack)
            {
                showHtml();
            }
        }

        public string showHtml()
        {
            StringBuilder str = new StringBuilder();
            // Each result row is one district. tot_record counts rows with a non-null mut_type,
            // mutated_record counts rows whose mut_no is non-zero, and the status columns count
            // codes '3' and '1'. For example, four rows with mut_no 5,0,7,0 and status 1,3,1,2
            // give 4, 2, 1 and 2. A null mut_no counts as not mutated, and any other status code
            // adds only to the total. The condition 1<>2 is always true, so that argument only
            // carries the GROUP BY. Grouping by code and name means two codes that share a name
            // produce two rows.
            dsRpt = objcon.funReturnDataSet("pdedb_lr", "mhror_pde.pde_application", "distinct district_name,count(mut_type) as tot_record,sum(case when mut_no <> 0 then 1 else 0 end ) as mutated_record,sum( case when status_code ='3' then 1 else 0 end ) as rejected_record,sum(case when status_code ='1' then 1 else 0 end) as pending_record", "1<>2 group by district_code,district_name", "district_name asc");

            str.Append("<!DOCTYPE html>");
            str.Append("<html>");
            str.Append("<head>");
            str.Append("<style> table { width:100%;}table, th, td {border: 1px solid black; border-collapse: collapse;}th, td {padding: 5px;text-align: left;}table#t01 tr:nth-child(even) { background-color: #eee;}table#t01 tr:nth-child(odd) { background-color:#f1f1c1;}table#t01 th {  background-color: CornflowerBlue;color: white;}</style>");
            str.Append("<title> जिल्हानिहाय अहवाल </title>");
            str.Append("<head>");
            str.Append("<body>");
            str.Append("<center><tr>");
            // The date comes from the web server's clock in day/month/year form, not from the
            // data.
            str.Append("<strong><span style='font-family: Sakal Marathi; '> ई-हक्क प्रणाली - जिल्हानिहाय अर्ज गोषवारा  &nbsp;&nbsp;&nbsp;&nbsp; अहवाल दिनांक : " + System.DateTime.Now.ToString("dd/MM/yyyy"));
            str.Append("</tr></center>");
            str.Append("<Table style='left: 4px;   border-right: black thin solid; border-top: black thin solid; border-left: black thin solid; border-bottom: black thin solid;' width='100%' id=t01>");
            str.Append("<tr>");
            str.Append("<th>");
            str.Append("<strong><span style='font-family: Sakal Marathi; '> जिल्हा ");
            str.Append("</th>");
            str.Append("<th>");
            str.Append("<strong><span style='font-family: Sakal Marathi; '> एकूण अर्ज ");
            str.Append("</th>");
            str.Append("<th>");
            str.Append("<strong><span style='font-family: Sakal Marathi; '> स्वीकृत अर्ज ");
            str.Append("</th>");
            str.Append("<th>");
            str.Append("<strong><span style='font-family: Sakal Marathi; '> नाकारलेले अर्ज ");
            str.Append("</th>");
            str.Append("<th>");
            str.Append("<strong><span style='font-family: Sakal Marathi; '> प्रलंबित अर्ज");
            str.Append("</th>");
            str.Append("</tr>");
            str.Append("<tr>");
            // If there are no rows, only the header row is emitted, and the closing tag inside
            // this block is skipped.
            if (dsRpt != null && dsRpt.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < dsRpt.Tables[0].Rows.Count; i++)
                {
                    str.Append("<tr>");
                    str.Append("<td>");
                    // These names must match the aliases in the select list; an unknown name makes
                    // the DataRow indexer throw ArgumentException.
                    str.Append(dsRpt.Tables[0].Rows[i]["district_name"].ToString());
                    str.Append("</td>");
                    str.Append("<td>");
                    str.Append(dsRpt.Tables[0].Rows[i]["tot_record"].ToString());
                    str.Append("</td>");
                    str.Append("<td>");
                    str.Append(dsRpt.Tables[0].Rows[i]["mutated_record"].ToString());
                    str.Append("</td>");
                    str.Append("<td>");
                    str.Append(dsRpt.Tables[0].Rows[i]["rejected_record"].ToString());
                    str.Append("</td>");
                    str.Append("<td>");
                    str.Append(dsRpt.Tables[0].Rows[i]["pending_record"].ToString());
                    str.Append("</td>");
                    str.Append("</tr>");
                }
                str.Append("</Table>");
            }
            str.Append("<center><tr>");
            str.Append("</table>");
            // Response.Write takes the StringBuilder as an object and writes its ToString text.
            Response.Write(str);
            return Convert.ToString(str);
        }
    }
}
