/*
 * Wraps stored-procedure calls and small web-form helpers shared by pages. Each database method
 * builds its own DataBaseHandler from a database name and a named connection string, sets a stored
 * procedure with string input parameters, and returns a scalar or a DataSet. The date helpers swap
 * the first two parts of a date string split on "/" or "-". The control helpers set bilingual
 * button captions and bind a two-column table to a drop-down list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;

namespace TORTERIO.WebLMISLibrary
{
    public class clsCommonFunctions
    {
        /// <summary>
        /// Runs rcis_uni.sp_get_count on the Tahsil connection and returns its scalar result as an
        /// int.
        /// </summary>
        public int sp_get_count(string DataBasename, string schemaname, string tableName, string ccode, string prevYear)
        {

            DataBaseHandler dbh = new DataBaseHandler(DataBasename, "Tahsil Connection String");
            System.Data.Common.DbCommand dcmd = dbh.SetCommandText("rcis_uni.sp_get_count", CommandType.StoredProcedure);
            dbh.SetInParameter(dcmd, "@para_schema_name", DbType.String, schemaname);
            dbh.SetInParameter(dcmd, "@para_table_name", DbType.String, tableName);
            dbh.SetInParameter(dcmd, "@para_ccode", DbType.String, ccode);
            dbh.SetInParameter(dcmd, "@para_prev_year", DbType.String, prevYear);
            int outval = dbh.ExecuteScalar(dcmd);
            return outval;
        }
        public DataSet get712DS(string databaseName, string schemaName, string sessionid, string surveyno)
        {
            DataBaseHandler dh = new DataBaseHandler(databaseName, "LRSRO Connection String");
            // The schema comes from the caller and is prefixed to the procedure name, while the
            // other calls use the fixed rcis_uni schema.
            System.Data.Common.DbCommand dcmd = dh.SetCommandText(schemaName + ".spget712ds1", CommandType.StoredProcedure);
            dh.SetInParameter(dcmd, "@sessionid", DbType.String, sessionid);
            dh.SetInParameter(dcmd, "@serveno", DbType.String, surveyno);
            DataSet ds = dh.FillDataset(dcmd);
            return ds;
        }
        /// <summary>
        /// All inputs are passed as strings, so the procedure does the date parsing and comparison
        /// and returns an int.
        /// </summary>
        public int sp_compare_dates(string DataBasename, string date1, string date2)
        {
            DataBaseHandler dbh = new DataBaseHandler(DataBasename, "Tahsil Connection String");
            System.Data.Common.DbCommand dcmd = dbh.SetCommandText("rcis_uni.sp_compare_dates", CommandType.StoredProcedure);
            dbh.SetInParameter(dcmd, "@date1", DbType.String, date1);
            dbh.SetInParameter(dcmd, "@date2", DbType.String, date2);
            int outval = dbh.ExecuteScalar(dcmd);
            return outval;
        }

        /// <summary>
        /// Maps codes "1" to "10" to captions; any other code leaves the button text as it was.
        /// </summary>
        public void setButtonText(string operation, ref Button btn)
        {
            if (operation == "1")
            {
                btn.Text = "मुखपृष्ट/Main Page";
            }
            if (operation == "2")
            {
                btn.Text = "नवीन/New";
            }
            if (operation == "3")
            {
                btn.Text = "दुरुस्ती/Edit";
            }
            if (operation == "4")
            {
                btn.Text = "डिलीट/Delete";
            }
            if (operation == "5")
            {
                btn.Text = "साठवा/Save";
            }
            if (operation == "6")
            {
                btn.Text = "अहवाल/Report";
            }
            if (operation == "7")
            {
                btn.Text = "रद्द करा/Cancel";
            }
            if (operation == "8")
            {
                btn.Text = "मदत/Help";
            }
            if (operation == "9")
            {
                btn.Text = "निरंक गाव नमुना/Blank Report";
            }
            if (operation == "10")
            {
                btn.Text = "गाव नमुना/Report";
            }

        }
        /// <summary>
        /// With no "/" or "-" the parts stay null and the result is "//"; fewer than three parts
        /// throws. Example: "25-12-2020" gives "12/25/2020".
        /// </summary>
        public string ConvertToMDY(string dateDMY)
        {
            string[] parts = new string[3];
            if (dateDMY.Contains("/"))
            {
                parts = dateDMY.Split('/');
            }
            if (dateDMY.Contains("-"))
            {
                // When both separators appear, this split on "-" replaces the earlier one.
                parts = dateDMY.Split('-');
            }
            string newDate = parts[1] + "/" + parts[0] + "/" + parts[2];
            return newDate;
        }
        public string ConvertToDMY(string dateMDY)
        {
            // Parsing and the short date format both follow the current culture, so the order of
            // parts here depends on it.
            string date = Convert.ToDateTime(dateMDY).ToShortDateString();
            string[] parts = new string[3];
            if (date.Contains("/"))
            {
                parts = date.Split('/');
            }
            if (date.Contains("-"))
            {
                parts = date.Split('-');
            }
            // Pads day and month to two digits. Example: short date "3/7/2021" becomes
            // "07/03/2021".
            if (parts[1].Length == 1)
            {
                parts[1] = "0" + parts[1];
            }
            if (parts[0].Length == 1)
            {
                parts[0] = "0" + parts[0];
            }

            string newDate = parts[1] + "/" + parts[0] + "/" + parts[2];
            return newDate;
        }
        /// <summary>
        /// Same swap and padding as ConvertToDMY but without parsing, so the input is not checked
        /// as a date. Example: "3-7-2021" gives "07/03/2021".
        /// </summary>
        public string DMYstring(string strMDY)
        {
            string[] parts = new string[3];
            if (strMDY.Contains("/"))
            {
                parts = strMDY.Split('/');
            }
            if (strMDY.Contains("-"))
            {
                parts = strMDY.Split('-');
            }

            if (parts[1].Length == 1)
            {
                parts[1] = "0" + parts[1];
            }
            if (parts[0].Length == 1)
            {
                parts[0] = "0" + parts[0];
            }
            string newDate = parts[1] + "/" + parts[0] + "/" + parts[2];
            return newDate;
        }

        public void setSaveButtonText(string operation, ref Button btn)
        {
            // The operation code is ignored.
            btn.Text = "Save";
        }

        public void setDropDownList(DataTable dt, ref DropDownList ddl)
        {
            ddl.DataSource = dt;
            // The table needs at least two columns: the first supplies values and the second
            // supplies the shown text.
            ddl.DataValueField = dt.Columns[0].ColumnName;
            ddl.DataTextField = dt.Columns[1].ColumnName;
            ddl.DataBind();
            // The prompt item is added after DataBind so the binding does not clear it. Its value
            // is the same as its text.
            ddl.Items.Insert(0, "--निवडा--");
        }
    }
}
