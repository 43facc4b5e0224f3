/*
 * Reads and writes crop-survey records for a cultivation year and season across the form12,
 * form12_main and form12_temp tables of a caller-given schema, and fills web drop-down lists from
 * arbitrary tables. Each method opens its own DataBaseHandler from the database name it is passed,
 * so calls share no connection or per-call state. Most methods build SQL text by concatenation,
 * passing string values through SqlText, while the copy step runs a stored procedure. The
 * temp-table methods (Inserttemp, updatetemp, checkform12temp, Deleteform12temp, GetChangesurvey)
 * all match rows by ccode, year and the numeric_pin plus pin..pin8 columns.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Web.UI.WebControls;

namespace TORTERIO.WebLMISLibrary
{
    public class ClassCropInfo
    {
        clsCommonFunc func = new clsCommonFunc();
        DataSet cropinfo = new DataSet();

        /// <summary>
        /// Doubles every single quote so the value stays inside its quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null is returned as null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// The query selects ColValue from TableName, adding WHERE and ORDER BY only when Condition
        /// or Orderby is not the empty string. The first result column is used as both value and
        /// text of each item, and the filled DataSet is handed back through dset.
        /// </summary>
        public void funSetDropDownList(string DBName, ref DropDownList ddl, string TableName, 
            string ColValue, string Condition, string Orderby, ref DataSet dset)
        {

            DataBaseHandler dbh = new DataBaseHandler(DBName, "database Connection String");
            string Sqlstr;
            DbCommand dcmd;


            Sqlstr = "select  " + ColValue + " from " + TableName;

            if (Condition != "")
            {

                Sqlstr = Sqlstr + " WHERE " + Condition;

            }

            if (Orderby != "")
            {

                Sqlstr = Sqlstr + " Order by " + Orderby;

            }
            dcmd = dbh.SetCommandText(Sqlstr, CommandType.Text);
            dset = dbh.FillDataset(dcmd);
            ddl.DataSource = dset.Tables[0].DefaultView;
            ddl.DataValueField = dset.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = dset.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();

            // Inserted after DataBind so the placeholder at index 0 is not replaced by the bound
            // items.
            ddl.Items.Insert(0, "--निवडा--");
        }
        /// <summary>
        /// Runs the schema's spdelete_copy_cropentry procedure with the new year, season and old
        /// year as Int32 inputs; the affected-row result is not returned to the caller.
        /// </summary>
        public void Delete_Copy_CropEntry(string DataBaseName, string SchemaName, int year_culti_new, int season_code, int year_culti_old)
        {
            int status = 0;

            DataBaseHandler dbh = new DataBaseHandler(DataBaseName, "database Connection String");
            DbCommand dcmd = dbh.SetCommandText(SchemaName + ".spdelete_copy_cropentry", CommandType.StoredProcedure);
            dbh.SetInParameter(dcmd, "@para_year_culti", DbType.Int32, year_culti_new);
            dbh.SetInParameter(dcmd, "@para_season_code", DbType.Int32, season_code);
            dbh.SetInParameter(dcmd, "@para_year_culti_old", DbType.Int32, year_culti_old);
            status = dbh.ExecuteNonQuery(dcmd);
        }

        /// <summary>
        /// Returns 1 only when both counts are zero, meaning no form12 row for the year (and
        /// season) and no form12_main row for the year; otherwise returns 0.
        /// </summary>
        public int checkform12(string db_name, string sch_name, string season, int year)
        {
            DataBaseHandler dbh = new DataBaseHandler(db_name, "database Connection String");

            string strqry;
            DbCommand dcmd;
            int cnt;
            string strqry1;
            int cnt1;


            strqry = "SELECT count(*) FROM " + sch_name + ".form12 where form12.year_culti='" + year + "'";

            // A season of "5" adds no season filter, so form12 rows from every season are counted;
            // any other value restricts the count to that season.
            if (season != "5")
            {
                strqry = strqry + " and form12.season_code='" + SqlText(season) + "'";
            }

            dcmd = dbh.SetCommandText(strqry, CommandType.Text);
            cnt = dbh.ExecuteScalar(dcmd);

            // form12_main is counted by year only, whatever season was passed.
            strqry1 = "SELECT count(*) FROM " + sch_name + ".form12_main where form12_main.year_culti='" + year + "'";

            dcmd = dbh.SetCommandText(strqry1, CommandType.Text);
            cnt1 = dbh.ExecuteScalar(dcmd);

            if ((cnt == 0) && (cnt1 == 0))
            {
                return 1;
            }
            else
            {
                return 0;
            }

        }
        /// <summary>
        /// Joins form12 to m_village_census on ccode and to m_season on season_code, so rows with
        /// no matching village or season are dropped. Rows are filtered by ccode and year, and also
        /// by season unless season is "5".
        /// </summary>
        public DataSet Getsurvey(string db_name, string sch_name, string season, int year, string ccode)
        {
            DataSet dset;
            DataBaseHandler dbh = new DataBaseHandler(db_name, "database Connection String");
            DataSet feedset = new DataSet();
            string strqry = "select distinct form12.ccode,m_village_census.village_name,form12.numeric_pin,form12.pin,form12.pin1,";
            strqry = strqry + "form12.pin2,form12.pin3,form12.pin4,form12.pin5,form12.pin6,";
            // chk is a constant false boolean column added to every row; it is not stored in any
            // table.
            strqry = strqry + "form12.pin7,form12.pin8,form12.season_code,m_season.season_name,form12.year_culti,cast('0' as bool) as chk from ";
            DbCommand dcmd;

            strqry = strqry + sch_name + ".form12," + sch_name + ".m_village_census," + sch_name + ".m_season ";
            strqry = strqry + "where form12.ccode='" + SqlText(ccode) + "' and form12.year_culti='" + year + "' and form12.ccode=m_village_census.ccode and form12.season_code=m_season.season_code ";
            if (season != "5")
            {
                strqry = strqry + " and form12.season_code='" + SqlText(season) + "' ";
            }
            dcmd = dbh.SetCommandText(strqry, CommandType.Text);
            dset = dbh.FillDataset(dcmd);
            return dset;
        }
        /// <summary>
        /// Adds one form12_temp row holding the village code, pins, year and season; every value,
        /// numeric ones included, is written as a quoted literal.
        /// </summary>
        public void Inserttemp(string db_name, string sch_name, string ccode, int nmpin, string pin, string pin1,
        string pin2, string pin3, string pin4, string pin5, string pin6, string pin7,
        string pin8, int year, int season)
        {

            DataBaseHandler dbh = new DataBaseHandler(db_name, "database Connection String");

            string strqry = "Insert ";
            strqry = strqry + "into " + sch_name + ".form12_temp(ccode,numeric_pin,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
            strqry = strqry + ",year_culti,season_code )";
            strqry = strqry + "values('" + SqlText(ccode) + "' , '" + nmpin + "'";
            strqry = strqry + " , '" + SqlText(pin) + "' , '" + SqlText(pin1) + "' , '" + SqlText(pin2) + "'";
            strqry = strqry + " , '" + SqlText(pin3) + "' , '" + SqlText(pin4) + "' , '" + SqlText(pin5) + "'";
            strqry = strqry + " , '" + SqlText(pin6) + "' , '" + SqlText(pin7) + "' , '" + SqlText(pin8) + "'";
            strqry = strqry + " , '" + year + "' , ' " + season + "')";

            DbCommand dcmd = dbh.SetCommandText(strqry, CommandType.Text);
            dbh.ExecuteNonQuery(dcmd);

        }

        /// <summary>
        /// Sets flag to true on form12_temp rows matching all pin columns, ccode, year and season;
        /// if none match, nothing changes and no error is raised.
        /// </summary>
        public void updatetemp(string db_name, string sch_name, string ccode, int nmpin, string pin, string pin1,
      string pin2, string pin3, string pin4, string pin5, string pin6, string pin7,
      string pin8, int year, int season)
        {

            DataBaseHandler dbh = new DataBaseHandler(db_name, "database Connection String");

            string strqry = "update " + sch_name + ".form12_temp set flag=true  where ccode='" + SqlText(ccode) + "'";
            strqry = strqry + " and numeric_pin='" + nmpin + "' and pin ='" + SqlText(pin) + "' and pin1='" + SqlText(pin1) + "' and pin2='" + SqlText(pin2) + "' and pin3='" + SqlText(pin3) + "'";
            strqry = strqry + " and pin4='" + SqlText(pin4) + "' and pin5='" + SqlText(pin5) + "' and pin6='" + SqlText(pin6) + "' and pin7='" + SqlText(pin7) + "' and pin8='" + SqlText(pin8) + "' and year_culti='" + year + "' and season_code='" + season + "'";

            DbCommand dcmd = dbh.SetCommandText(strqry, CommandType.Text);
            dbh.ExecuteNonQuery(dcmd);

        }
        /// <summary>
        /// Joins form12_temp to form12 on ccode and year, and to m_village_census on ccode;
        /// DISTINCT removes the repeats this join makes when a village has many form12 rows.
        /// </summary>
        public DataSet GetChangesurvey(string db_name, string sch_name, string season, int year, string ccode)
        {
            DataSet dset;
            DataBaseHandler dbh = new DataBaseHandler(db_name, "database Connection String");

            DataSet feedset = new DataSet();
            string strqry = "select distinct form12_temp.ccode,m_village_census.village_name,form12_temp.numeric_pin,form12_temp.pin,form12_temp.pin1,";
            strqry = strqry + "form12_temp.pin2,form12_temp.pin3,form12_temp.pin4,form12_temp.pin5,form12_temp.pin6,";
            // season_code here comes from form12, not form12_temp, so a temp row is listed once
            // for each distinct season found in form12 for that village and year.
            strqry = strqry + "form12_temp.pin7,form12_temp.pin8,form12.season_code,form12_temp.year_culti from ";
            DbCommand dcmd;

            strqry = strqry + sch_name + ".form12_temp," + sch_name + ".form12," +
                sch_name + ".m_village_census ";
            strqry = strqry + "where form12_temp.ccode='" + SqlText(ccode) + "' and " +
                "form12_temp.year_culti='" + year + "' and form12_temp.year_culti=form12.year_culti and " +
                "form12_temp.ccode=m_village_census.ccode and form12_temp.ccode=form12.ccode ";
            if (season != "5")
            {
                // The filter uses form12.season_code, so with season "5" the temp rows are paired
                // with every season in form12.
                strqry = strqry + " and form12.season_code='" + SqlText(season) + "'";
            }
            dcmd = dbh.SetCommandText(strqry, CommandType.Text);
            dset = dbh.FillDataset(dcmd);
            return dset;
        }
        /// <summary>
        /// Removes every form12_temp row for the village, year and season, whatever its pins or
        /// flag.
        /// </summary>
        public void Deleteform12temp(string db_name, string sch_name, string ccode, int year, int seasoncode)
        {
            DataBaseHandler dbh = new DataBaseHandler(db_name, "database Connection String");

            string strqry = "Delete from " + sch_name + ".form12_temp where ";
            strqry = strqry + "ccode='" + SqlText(ccode) + "' and year_culti='" + year + "' and season_code='" + seasoncode + "'";
            DbCommand dcmd = dbh.SetCommandText(strqry, CommandType.Text);
            dbh.ExecuteNonQuery(dcmd);

        }

        /// <summary>
        /// Returns 1 when no form12_temp row matches the ccode, year and all nine pin values, and 0
        /// otherwise; season is not checked, so a row from any season counts as a match.
        /// </summary>
        public int checkform12temp(string db_name, string sch_name, int year, string ccode, int nmpin, string pin, string pin1,
       string pin2, string pin3, string pin4, string pin5, string pin6, string pin7,
       string pin8)
        {
            DataBaseHandler dbh = new DataBaseHandler(db_name, "database Connection String");

            string strqry = "SELECT count(*) ";
            strqry = strqry + " FROM " + sch_name + ".form12_temp";
            strqry = strqry + " where form12_temp.ccode= '" + SqlText(ccode) + "' " + "and form12_temp.year_culti='" + year + "'";
            strqry = strqry + " and form12_temp.numeric_pin='" + nmpin + "' and form12_temp.pin='" + SqlText(pin) + "'";
            strqry = strqry + " and form12_temp.pin1='" + SqlText(pin1) + "' and form12_temp.pin2='" + SqlText(pin2) + "'";
            strqry = strqry + " and form12_temp.pin3='" + SqlText(pin3) + "' and form12_temp.pin4='" + SqlText(pin4) + "'";
            strqry = strqry + " and form12_temp.pin5='" + SqlText(pin5) + "' and form12_temp.pin6='" + SqlText(pin6) + "'";
            strqry = strqry + " and form12_temp.pin7='" + SqlText(pin7) + "' and form12_temp.pin8='" + SqlText(pin8) + "'";
            DbCommand dcmd = dbh.SetCommandText(strqry, CommandType.Text);
            int cnt = dbh.ExecuteScalar(dcmd);
            if (cnt == 0)
            {
                return 1;
            }
            else
            {
                return 0;

            }
        }
    }
}
