/*
 * Reads and writes the land-record tables for survey form 12. These are crop-area rows (form12),
 * uncultivable-land rows (form12_uncultiland), irrigation-source rows (form12_irrsource) and a key
 * row (form12_main), each keyed by village code, numeric pin, pin, pin1–pin8 and year, and most
 * also by season. The Fill methods return tables whose column aliases are the names that the
 * row-based insert methods read back, and whose column positions the row-based delete methods
 * index. A grid filled from one of them can therefore be handed back to the matching insert or
 * delete. Values placed inside quoted SQL literals go through funSqlText, while numbers are
 * appended as they are. Each method builds its own DataBaseHandler, and two helpers bind list
 * controls through the schema's sp_select procedure.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Web.UI.WebControls;

namespace TORTERIO.WebLMISLibrary
{
    /// <summary>
    /// Holds no per-call state: every method creates its own DataBaseHandler, so one instance can
    /// serve any number of calls in any order.
    /// </summary>
    public class clsform12
    {

        clsCommonFunc func = new clsCommonFunc();

        /// <summary>
        /// To double the single quotes of a value placed inside a quoted query text.
        /// </summary>
        /// <param name="value">Value to place in the query</param>
        private string funSqlText(string value)
        {
            // Doubling a quote keeps it from closing the surrounding literal, so "O'Neil" becomes
            // "O''Neil". Null is returned as null, and C# string concatenation treats null as
            // empty text, so the caller's literal ends up as ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// To set the value of drop down list.
        /// </summary>
        /// <param name="DBName">Database Name to connect</param>
        /// <param name="ddl">Drop down list name in which value is set</param>
        /// <param name="TableName">Name of table from to values are retrieved as parameter with schema name</param>
        /// <param name="ColValue">Name of value column and name column seperated by space</param>
        /// <param name="Condition">Conditional parameter</param>
        /// <param name="Orderby">Order parameter</param>
        public void funSetDropDownList(string DBName, ref DropDownList ddl, string TableName, string ColValue, string Condition, string Orderby)
        {

            // The first argument picks the database; every method in this class passes the same
            // fixed text as the second argument.
            DataBaseHandler dbh = new DataBaseHandler(DBName, "database Connection String");

            // The procedure name is built from the schema prefix of TableName, so "abc.m_season"
            // calls "abc.sp_select". A name with no dot is used whole as the prefix, because Split
            // then returns a single element.
            DbCommand cmd = dbh.SetCommandText(TableName.Split('.')[0] + ".sp_select", CommandType.StoredProcedure);
            dbh.SetInParameter(cmd, "@para_table_name", DbType.String, TableName);
            // ColValue is the value column and the name column separated by a space, passed
            // through unchanged for sp_select to place in its select list.
            dbh.SetInParameter(cmd, "@para_column_name", DbType.String, ColValue);
            dbh.SetInParameter(cmd, "@para_condition_value", DbType.String, Condition);
            dbh.SetInParameter(cmd, "@para_order", DbType.String, Orderby);
            DataSet ds = dbh.FillDataset(cmd);
            // The first result column becomes the item value and the second becomes the display
            // text. A result with fewer than two columns throws on the Columns index.
            ddl.DataSource = ds.Tables[0].DefaultView;
            ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = ds.Tables[0].Columns[1].ColumnName;
            ddl.DataBind();
            // The placeholder is inserted after DataBind because binding rebuilds the Items
            // collection and would drop it. Insert(int, string) gives the item the same text and
            // value, so callers can tell "nothing chosen" by index 0.
            ddl.Items.Insert(0, "--निवडा--");
            // Starts the list on the placeholder rather than on the first real row.
            ddl.SelectedIndex = 0;
        }
        /// <summary>
        /// To set the value of Checkbox list.
        /// </summary>
        /// <param name="DBName">Database Name to connect</param>
        /// <param name="ddl">Checkbox list name</param>
        /// <param name="TableName">Name of table from to values are retrieved as parameter with schema name</param>
        /// <param name="ColValue">Name of value column and name column seperated by space</param>
        public void funSetCheckBoxList(string DBName, ref CheckBoxList ddl, string TableName, string ColValue)
        {

            DataBaseHandler dbh = new DataBaseHandler(DBName, "database Connection String");

            // Uses the same sp_select call as funSetDropDownList, but with no condition and no
            // ordering. No placeholder is added afterwards, so every item is a database row.
            DbCommand cmd = dbh.SetCommandText(TableName.Split('.')[0] + ".sp_select", CommandType.StoredProcedure);
            dbh.SetInParameter(cmd, "@para_table_name", DbType.String, TableName);
            dbh.SetInParameter(cmd, "@para_column_name", DbType.String, ColValue);
            dbh.SetInParameter(cmd, "@para_condition_value", DbType.String, "");
            dbh.SetInParameter(cmd, "@para_order", DbType.String, "");
            DataSet ds = dbh.FillDataset(cmd);
            ddl.DataSource = ds.Tables[0].DefaultView;
            ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = ds.Tables[0].Columns[1].ColumnName;
            ddl.DataBind();
        }

        /// <summary>
        /// to insert data into survey 12 
        /// </summary>
        /// <param name="db_name">database name</param>
        /// <param name="sch_name">database schema</param>
        /// <param name="vcode">village code</param>
        /// <param name="npin">PIN as numeric</param>
        /// <param name="fpin">Pin</param>
        /// <param name="fpin1">Pin1</param>
        /// <param name="fpin2">Pin2</param>
        /// <param name="fpin3">Pin3</param>
        /// <param name="fpin4">Pin4</param>
        /// <param name="fpin5">Pin5</param>
        /// <param name="fpin6">Pin6</param>
        /// <param name="fpin7">Pin7</param>
        /// <param name="fpin8">Pin8</param>
        /// <param name="year">year of survey</param>
        public void InsertForm12_main(string db_name, string sch_name, string vcode, long npin, string fpin, string fpin1, string fpin2, string fpin3, string fpin4, string fpin5, string fpin6, string fpin7, string fpin8, int  year)
        {
            string tblname, colname, colvalue;

            // Every table name here is the caller's schema joined to a fixed table name. sch_name
            // is placed into the statement as it stands.
            tblname = sch_name + ".form12_main";

            // The column order must match the order of the value list below, because sp_insert
            // receives both as plain comma-separated strings.
            colname = "ccode,numeric_pin,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,year_culti";

            // Worked example: vcode " V1 ", npin 45, fpin "A", the other pins empty and year 2020
            // give 'V1','45','A','','','','','','','','','2020'. vcode is trimmed and must not be
            // null, or Trim throws.
            colvalue = "'" + funSqlText(vcode.Trim()) + "','" + npin + "','" + funSqlText(fpin) + "','" + funSqlText(fpin1) + "','" + funSqlText(fpin2) + "','" + funSqlText(fpin3) + "','" + funSqlText(fpin4) + "','" + funSqlText(fpin5) + "','" + funSqlText(fpin6) + "','" + funSqlText(fpin7) + "','" + funSqlText(fpin8) + "','" + year + "'";


              DataBaseHandler dbh = new DataBaseHandler(db_name, "database Connection String");
                // sp_insert is taken from the same schema and receives the table, column list and
                // value list as three strings rather than as separate column parameters.
                DbCommand cmd = dbh.SetCommandText(sch_name + ".sp_insert", CommandType.StoredProcedure);
                dbh.SetInParameter(cmd, "@para_table_name", DbType.String, tblname);
                dbh.SetInParameter(cmd, "@para_column_name", DbType.String, colname);
                dbh.SetInParameter(cmd, "@para_column_value", DbType.String, colvalue);
                // @para_id is registered as an Int32 output parameter starting at 0.
                dbh.SetOutParameter(cmd, "@para_id", DbType.Int32, 0);
                dbh.ExecuteNonQuery(cmd);
}
        /// <summary>
        /// To Insert Datatable into Survey 12  Table
        /// </summary>
        public void funInsertDataInputEntry(string db_name, string sch_name, DataTable dtform12, ref Label lblerror)
        {
            
            // p keeps only the affected-row count of the most recent form12 insert, so the final
            // message reflects the last row. An empty table leaves it at 0 and shows "Record Not
            // Store".
            int p = 0;
            int i = 0;
            // Each row must carry the column names aliased by FillGridform12 (गाव, भुमाक्र, वर्ष,
            // seasoncode, constcropcode and so on); a missing name makes the DataRow indexer
            // throw. Convert.ToString turns DBNull into "", so empty cells are written as ''.
            foreach (DataRow dr in dtform12.Rows)
            {
                i = i + 1;

           
                // A new handler is created for every row; nothing is shared between iterations
                // except p.
                DataBaseHandler dbh = new DataBaseHandler(db_name, "database Connection String");
                string iQuery;
                iQuery = "Insert ";

                // The column list below has 37 columns. The values are matched to them purely by
                // position, so the counts must stay equal.
                iQuery = iQuery + "into " + sch_name + ".form12( ccode,numeric_pin,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
                iQuery = iQuery + ",year_culti,season_code,mixture_code,mix_irr_area_h,mix_irr_area_r,mix_irr_area_sqm,mix_unirr_area_h";
                iQuery = iQuery + ",mix_unirr_area_r,mix_unirr_area_sqm ,const_crop_class,const_crop_code,const_irr_area_h,const_irr_area_r,const_irr_area_sqm";
                iQuery = iQuery + ",const_unirr_area_h,const_unirr_area_r,const_unirr_area_sqm,pure_crop_class,pure_crop_code,pure_irr_area_h";
                iQuery = iQuery + ",pure_irr_area_r,pure_irr_area_sqm,pure_unirr_area_h,pure_unirr_area_r,pure_unirr_area_sqm,remark)";

                iQuery = iQuery + "values('" + funSqlText(Convert.ToString(dr["गाव"])) + "' , '" + funSqlText(Convert.ToString(dr["भुमाक्र"])) + "' ,'" + funSqlText(Convert.ToString(dr["pin"])) + "'";
                iQuery = iQuery + " , '" + funSqlText(Convert.ToString(dr["pin1"])) + "' , '" + funSqlText(Convert.ToString(dr["pin2"])) + "' , '" + funSqlText(Convert.ToString(dr["pin3"])) + "'";
                iQuery = iQuery + " , '" + funSqlText(Convert.ToString(dr["pin4"])) + "' , '" + funSqlText(Convert.ToString(dr["pin5"])) + "' , '" + funSqlText(Convert.ToString(dr["pin6"])) + "'";
                iQuery = iQuery + " , '" + funSqlText(Convert.ToString(dr["pin7"])) + "' , '" + funSqlText(Convert.ToString(dr["pin8"])) + "' , '" + funSqlText(Convert.ToString(dr["वर्ष"])) + "'";

                // Mapping by position: after season_code, the first 0 is mixture_code,
                // मिश्रजलसिन्चित is mix_irr_area_h, and the two zeros are mix_irr_area_r and
                // mix_irr_area_sqm. Only the hectare figure of each area comes from the row.
                iQuery = iQuery + " , '" + funSqlText(Convert.ToString(dr["seasoncode"])) + "' ,0 , '" + funSqlText(Convert.ToString(dr["मिश्रजलसिन्चित"])) + "' ,0 , 0 " ;
                // The three zeros here fill mix_unirr_area_r, mix_unirr_area_sqm and
                // const_crop_class. const_crop_class is therefore always 0 from this path.
                iQuery = iQuery + " ,'" + funSqlText(Convert.ToString(dr["मिश्रअजलसिन्चित"])) + "', 0, 0 , 0  ";


                iQuery = iQuery + " , '" + funSqlText(Convert.ToString(dr["constcropcode"])) + "' , '" + funSqlText(Convert.ToString(dr["जलसिन्चित"])) + "', 0, 0 ";
                // As above, the third zero in this group lands on pure_crop_class, so
                // pure_crop_class is also always 0 here.
                iQuery = iQuery + " , '" + funSqlText(Convert.ToString(dr["अजलसिन्चित"])) + "', 0, 0 ,0 ";

                iQuery = iQuery + " , '" + funSqlText(Convert.ToString(dr["purecropcode"])) + "', '" + funSqlText(Convert.ToString(dr["निर्भळजलसिन्चित"])) + "', 0, 0 ";
                // pure_unirr_area_r and pure_unirr_area_sqm take the two zeros, and शेरा fills
                // remark, the 37th column.
                iQuery = iQuery + " , '" + funSqlText(Convert.ToString(dr["निर्भळअजलसिन्चित"])) + "', 0, 0 ";
                iQuery = iQuery + " , '" + funSqlText(Convert.ToString(dr["शेरा"])) + "' ) ";

                DbCommand cmd = dbh.SetCommandText(iQuery, CommandType.Text);
                p = dbh.ExecuteNonQuery(cmd);

                // Every row also writes a form12_main key row with the same 12 key values. Three
                // grid rows therefore make three sp_insert calls, even when the rows share one
                // key.
                string tblname, colname, colvalue;

                tblname = sch_name + ".form12_main";

                colname = "ccode,numeric_pin,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,year_culti";

                 // The key values are rebuilt from the row in the same order as colname.
                 colvalue = "'" + funSqlText(Convert.ToString(dr["गाव"])) + "' , '" + funSqlText(Convert.ToString(dr["भुमाक्र"])) + "' ,'" + funSqlText(Convert.ToString(dr["pin"])) + "'";
                 colvalue = colvalue + ", '" + funSqlText(Convert.ToString(dr["pin1"])) + "' , '" + funSqlText(Convert.ToString(dr["pin2"])) + "' , '" + funSqlText(Convert.ToString(dr["pin3"])) + "'";
                 colvalue = colvalue + ", '" + funSqlText(Convert.ToString(dr["pin4"])) + "' , '" + funSqlText(Convert.ToString(dr["pin5"])) + "' , '" + funSqlText(Convert.ToString(dr["pin6"])) + "'";
                 colvalue = colvalue + ", '" + funSqlText(Convert.ToString(dr["pin7"])) + "' , '" + funSqlText(Convert.ToString(dr["pin8"])) + "' , '" + funSqlText(Convert.ToString(dr["वर्ष"])) + "'";

                 colvalue = colvalue + "";        
                // Uses a second handler so the form12_main write runs through its own command,
                // separate from the form12 insert.
                DataBaseHandler dbh1 = new DataBaseHandler(db_name, "database Connection String");
                DbCommand cmd1 = dbh1.SetCommandText(sch_name + ".sp_insert", CommandType.StoredProcedure);
                dbh1.SetInParameter(cmd1, "@para_table_name", DbType.String, tblname);
                dbh1.SetInParameter(cmd1, "@para_column_name", DbType.String, colname);
                dbh1.SetInParameter(cmd1, "@para_column_value", DbType.String, colvalue);
                dbh1.SetOutParameter(cmd1, "@para_id", DbType.Int32, 0);
                dbh1.ExecuteNonQuery(cmd1);

               
            }
            // Only the label text reports the outcome; nothing is returned to the caller.
            if (p == 0)
            { lblerror.Text = "Record Not Store"; }
            else lblerror.Text = "Record save successfully";

            
           



        }

        /// <summary>
        /// to get area of cultivating survey 7
        /// </summary>
        public double GetareaForm7(string db_name, string sch_name, string vcode, long npin, string fpin, string fpin1, string fpin2, string fpin3, string fpin4, string fpin5, string fpin6, string fpin7, string fpin8)
        {
            
                // Reads one value, total_area_h, from form7_area for the given plot key; no year
                // or season filter applies.
                DataBaseHandler dbh = new DataBaseHandler(db_name, "database Connection String");
                string iQuery;
                iQuery = "SELECT total_area_h ";
                iQuery = iQuery + " FROM " + sch_name + ".form7_area ";
                // The numeric pin is written inside quotes, like the text key parts, so the
                // comparison is against a quoted literal.
                iQuery = iQuery + "where ccode ='" + funSqlText(vcode.Trim()) + "' and numeric_pin=' " + npin + "' and pin='" + funSqlText(fpin) + "'";
                iQuery = iQuery + " and pin1='" + funSqlText(fpin1) + "' and pin2='" + funSqlText(fpin2) + "' and pin3='" + funSqlText(fpin3) + "'";
                iQuery = iQuery + " and pin4='" + funSqlText(fpin4) + "' and pin5='" + funSqlText(fpin5) + "' and pin6='" + funSqlText(fpin6) + "'";
                iQuery = iQuery + " and pin7='" + funSqlText(fpin7) + "' and pin8='" + funSqlText(fpin8) + "'";

                DbCommand cmd = dbh.SetCommandText(iQuery, CommandType.Text);
                double p;
                // ExecuteScalardouble is defined on DataBaseHandler; its result for an empty match
                // is up to that class.
                p = dbh.ExecuteScalardouble(cmd);
               
                return p;

           
            

        }

        /// <summary>
        /// to insert uncultivating info into 12 main.
        /// </summary>
        public void funInsertDatauncultiland(string db_name, string sch_name, DataTable dtform12uncultiland, ref Label lbllandinfo)
        {
           
            // As in funInsertDataInputEntry, p holds the count of the last insert only, and an
            // empty table reports "Record Not Store".
            int p = 0;
            int i = 0;
            // Rows must use the aliases that FillGridland produces: गाव, भुमाक्र, pin…pin8, वर्ष,
            // Season, landcode and क्षेत्र. Unlike the crop insert, no form12_main row is written
            // here.
            foreach (DataRow dr in dtform12uncultiland.Rows)
            {
                i = i + 1;

                DataBaseHandler dbh = new DataBaseHandler(db_name, "database Connection String");
                string iQuery;
                iQuery = "Insert ";

                // The list has 17 columns: the 12 key columns, season_code, the nature code, and
                // the area in hectares, r and sqm.
                iQuery = iQuery + "into " + sch_name + ".form12_uncultiland( ccode,numeric_pin,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
                iQuery = iQuery + ",year_culti,season_code,uncultivable_nature_code,uncultivable_area_h,uncultivable_area_r,uncultivable_area_sqm)";
                iQuery = iQuery + "values('" + funSqlText(Convert.ToString(dr["गाव"])) + "' , '" + funSqlText(Convert.ToString(dr["भुमाक्र"])) + "'";
                iQuery = iQuery + " , '" + funSqlText(Convert.ToString(dr["pin"])) + "' , '" + funSqlText(Convert.ToString(dr["pin1"])) + "' , '" + funSqlText(Convert.ToString(dr["pin2"])) + "' , '" + funSqlText(Convert.ToString(dr["pin3"])) + "'";
                iQuery = iQuery + " , '" + funSqlText(Convert.ToString(dr["pin4"])) + "' , '" + funSqlText(Convert.ToString(dr["pin5"])) + "' , '" + funSqlText(Convert.ToString(dr["pin6"])) + "'";
                iQuery = iQuery + " , '" + funSqlText(Convert.ToString(dr["pin7"])) + "' , '" + funSqlText(Convert.ToString(dr["pin8"])) + "' , '" + funSqlText(Convert.ToString(dr["वर्ष"])) + "'";
                // क्षेत्र fills uncultivable_area_h, and the trailing zeros fill the r and sqm
                // columns. Example: Season "1", landcode "3" and क्षेत्र "0.5" give '1' , '3',
                // '0.5', 0 , 0.
                iQuery = iQuery + " , '" + funSqlText(Convert.ToString(dr["Season"])) + "' , '" + funSqlText(Convert.ToString(dr["landcode"])) + "', '" + funSqlText(Convert.ToString(dr["क्षेत्र"])) + "', 0 , 0)";

                DbCommand cmd = dbh.SetCommandText(iQuery, CommandType.Text);
                p = dbh.ExecuteNonQuery(cmd);
                
               
            }
            if (p == 0)
            { lbllandinfo.Text = "Record Not Store"; }
            else lbllandinfo.Text = "Record save successfully";
        }



        /// <summary>
        /// to Insert Data into Irrsource
        /// </summary>
        public void funInsertDatairrsource(string db_name, string sch_name, string vcode, long npin, string fpin, string fpin1, string fpin2, string fpin3, string fpin4, string fpin5, string fpin6, string fpin7, string fpin8, int year, int seaconcode, int irrsource)
        {
            int i = 0;
            // Writes exactly one irrigation-source row per call; callers add several sources by
            // calling it once for each.
            DataBaseHandler dbh = new DataBaseHandler(db_name, "database Connection String");
            string iQuery;
            iQuery = "Insert ";

            iQuery = iQuery + "into " + sch_name + ".form12_irrsource( ccode,numeric_pin,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";
            iQuery = iQuery + ",year_culti,season_code,water_supply_code)";
            iQuery = iQuery + "values('" + funSqlText(vcode.Trim()) + "','" + npin + "','" + funSqlText(fpin) + "'";
            iQuery = iQuery + ",'" + funSqlText(fpin1) + "','" + funSqlText(fpin2) + "','" + funSqlText(fpin3) + "'";
            iQuery = iQuery + ",'" + funSqlText(fpin4) + "','" + funSqlText(fpin5) + "','" + funSqlText(fpin6) + "'";
            iQuery = iQuery + ",'" + funSqlText(fpin7) + "','" + funSqlText(fpin8) + "','" + year + "'";
            // year, season code and source code are integers formatted by ToString and placed in
            // quotes like the text values.
            iQuery = iQuery + ",'" + seaconcode + "','" + irrsource + "')";

            DbCommand cmd = dbh.SetCommandText(iQuery, CommandType.Text);
            i = dbh.ExecuteNonQuery(cmd);


           


        }


        /// <summary>
        /// to fill the cultivating info of 12 
        /// </summary>
        public DataTable FillGridform12(string db_name, string sch_name, string vcode, long npin, string fpin, string fpin1, string fpin2, string fpin3, string fpin4, string fpin5, string fpin6, string fpin7, string fpin8, string year,string seasoncode)
        {
            // Returns the crop rows for one plot, year and season. The aliases chosen here are the
            // keys funInsertDataInputEntry reads, and the column positions are the ones
            // funDeleteDataInputEntry indexes.
            DataBaseHandler dbh = new DataBaseHandler(db_name, "database Connection String");
            string iQuery;
            // Column positions 0–11 are the key columns ccode through year_culti; both the
            // row-based inserts and deletes depend on this order.
            iQuery = "select distinct ccode as गाव ,numeric_pin as भुमाक्र,pin";
            // Position 12, season, holds the season name looked up from m_season, not the code.
            // The code comes later as seasoncode.
            iQuery = iQuery + ",pin1 ,pin2 ,pin3 ,pin4 ,pin5 ,pin6 ,pin7 ,pin8 ,year_culti as वर्ष,(select season_name from " + sch_name + ".m_season where m_season.season_code=form12.season_code) as season";
            iQuery = iQuery + ",mix_irr_area_h as मिश्रजलसिन्चित ,mix_unirr_area_h as मिश्रअजलसिन्चित";
            iQuery = iQuery + ",const_crop_code as constcropcode,const_irr_area_h as जलसिन्चित,const_unirr_area_h as अजलसिन्चित";
            iQuery = iQuery + ",pure_crop_code as purecropcode,pure_irr_area_h as निर्भळजलसिन्चित,pure_unirr_area_h as निर्भळअजलसिन्चित,remark as शेरा,";
            // Crop names are looked up separately for the constant crop code (position 22) and the
            // pure crop code (position 23).
            iQuery = iQuery + "(select crop_name from "+sch_name+".m_crop_name where crop_code=form12.const_crop_code) as पिकाचेनाव,";
            iQuery = iQuery + "(select crop_name from " + sch_name + ".m_crop_name where crop_code=form12.pure_crop_code) as निर्भळपिकाचेनाव,";
            // season_code is qualified with form12 because m_season, which is also in the FROM
            // list, has its own season_code column. This column is position 24.
            iQuery = iQuery + sch_name + ".form12.season_code as seasoncode,";
            // const_crop_code is returned a second time under a separate alias, at position 25.
            iQuery = iQuery + "const_crop_code as constpurecrop";
            // The FROM list includes m_crop_name and m_season with no join condition. Each form12
            // row is repeated once per pair of master rows, and DISTINCT above folds the repeats
            // back into one.
            iQuery = iQuery + " FROM " + sch_name + ".form12," + sch_name + ".m_crop_name ," + sch_name + ".m_season ";
            iQuery = iQuery + "where ccode ='" + funSqlText(vcode.Trim()) + "' and numeric_pin=' " + npin + "' and pin='" + funSqlText(fpin) + "'";
            iQuery = iQuery + " and pin1='" + funSqlText(fpin1) + "' and pin2='" + funSqlText(fpin2) + "' and pin3='" + funSqlText(fpin3) + "'";
            iQuery = iQuery + " and pin4='" + funSqlText(fpin4) + "' and pin5='" + funSqlText(fpin5) + "' and pin6='" + funSqlText(fpin6) + "'";
            iQuery = iQuery + " and pin7='" + funSqlText(fpin7) + "' and pin8='" + funSqlText(fpin8) + "' and year_culti='" + funSqlText(year) + "'";
            // The season filter is qualified for the same reason as position 24: both form12 and
            // m_season have season_code.
            iQuery = iQuery + " and " + sch_name + ".form12.season_code='" + funSqlText(seasoncode) + "' ";
            DbCommand cmd = dbh.SetCommandText(iQuery, CommandType.Text);
            DataTable dtservice;
            dtservice = dbh.FillDataTable(cmd);
            return dtservice;
        }





        /// <summary>
        /// to Delete Data from Form 12
        /// </summary>
        public void funDeleteDataInputEntry(string db_name, string sch_name, DataTable dtform12)
        {
            
            // p is overwritten on each row and is not reported anywhere.
            int p = 0;
           
            // Values are read by position, so the table must have FillGridform12's column order.
            // Positions 0–11 give the key, and position 24 gives seasoncode.
            foreach (DataRow dr in dtform12.Rows)
            {
               
                DataBaseHandler dbh = new DataBaseHandler(db_name, "database Connection String");
                string iQuery;
                iQuery = "Delete ";
          
                iQuery = iQuery + "from "+sch_name+".form12 where ccode='"+ funSqlText(Convert.ToString(dr[0])) +"' and ";
                iQuery = iQuery + "numeric_pin ='" + funSqlText(Convert.ToString(dr[1])) + "' and ";
                iQuery = iQuery + "pin='" + funSqlText(Convert.ToString(dr[2])) + "' and ";
                iQuery = iQuery + "pin1='" + funSqlText(Convert.ToString(dr[3])) + "' and ";
                iQuery = iQuery + "pin2='" + funSqlText(Convert.ToString(dr[4])) + "' and ";
                iQuery = iQuery + "pin3='" + funSqlText(Convert.ToString(dr[5])) + "' and ";
                iQuery = iQuery + "pin4='" + funSqlText(Convert.ToString(dr[6])) + "' and ";
                iQuery = iQuery + "pin5='" + funSqlText(Convert.ToString(dr[7])) + "' and ";
                iQuery = iQuery + "pin6='" + funSqlText(Convert.ToString(dr[8])) + "' and ";
                iQuery = iQuery + "pin7='" + funSqlText(Convert.ToString(dr[9])) + "' and ";
                iQuery = iQuery + "pin8='" + funSqlText(Convert.ToString(dr[10])) + "' and ";
                iQuery = iQuery + "year_culti='" + funSqlText(Convert.ToString(dr[11])) + "' and ";
                // Worked trace: in FillGridform12's output, position 12 is the season name and
                // position 24 is the season code. Using dr[24] compares season_code against the
                // code rather than the name.
                iQuery = iQuery + "season_code='" + funSqlText(Convert.ToString(dr[24])) + "'";
                DbCommand cmd = dbh.SetCommandText(iQuery, CommandType.Text);
                // Only form12 rows are removed; the form12_main key row written by
                // funInsertDataInputEntry is left in place.
                p = dbh.ExecuteNonQuery(cmd);
                  
            }
           

          
        }

        /// <summary>
        /// To Fill Datagrid Land info
        /// </summary>
        public DataTable FillGridland(string db_name, string sch_name, string vcode, long npin, string fpin, string fpin1, string fpin2, string fpin3, string fpin4, string fpin5, string fpin6, string fpin7, string fpin8, string year, string seasoncode)
        {
            // Returns the uncultivable-land rows for one plot, year and season. The aliases match
            // what funInsertDatauncultiland reads, and position 16 is what funDeleteDataland uses.
            DataBaseHandler dbh = new DataBaseHandler(db_name, "database Connection String");
            string iQuery;
            iQuery = "select distinct ccode as गाव ,numeric_pin as भुमाक्र,pin";
            // हंगाम (position 13) is the season name for display, while Season (position 16) keeps
            // the season code. Position 12, landcode, is the raw nature code.
            iQuery = iQuery + ",pin1 ,pin2 ,pin3 ,pin4 ,pin5 ,pin6 ,pin7 ,pin8 ,year_culti as वर्ष,form12_uncultiland.uncultivable_nature_code as landcode,(select season_name from " + sch_name + ".m_season where m_season.season_code=form12_uncultiland.season_code) as हंगाम,";
            // स्वरुप (position 14) is the nature name looked up from m_nature_uncultiland, and
            // क्षेत्र (position 15) is the area in hectares only.
            iQuery = iQuery + "(select uncultivable_nature_name from " + sch_name + ".m_nature_uncultiland where uncultivable_nature_code=form12_uncultiland.uncultivable_nature_code) as स्वरुप,uncultivable_area_h as क्षेत्र,form12_uncultiland.season_code as Season";
            // Both master tables are listed with no join condition, so DISTINCT is what collapses
            // the repeated rows.
            iQuery = iQuery + " FROM " + sch_name + ".form12_uncultiland," + sch_name + ".m_nature_uncultiland ," + sch_name + ".m_season ";
            iQuery = iQuery + "where ccode ='" + funSqlText(vcode.Trim()) + "' and numeric_pin=' " + npin + "' and pin='" + funSqlText(fpin) + "'";
            iQuery = iQuery + " and pin1='" + funSqlText(fpin1) + "' and pin2='" + funSqlText(fpin2) + "' and pin3='" + funSqlText(fpin3) + "'";
            iQuery = iQuery + " and pin4='" + funSqlText(fpin4) + "' and pin5='" + funSqlText(fpin5) + "' and pin6='" + funSqlText(fpin6) + "'";
            iQuery = iQuery + " and pin7='" + funSqlText(fpin7) + "' and pin8='" + funSqlText(fpin8) + "' and year_culti='" + funSqlText(year) + "'";

            // Qualified with form12_uncultiland because m_season in the FROM list also has
            // season_code.
            iQuery = iQuery + " and " + sch_name + ".form12_uncultiland.season_code='" + funSqlText(seasoncode) + "' ";
            DbCommand cmd = dbh.SetCommandText(iQuery, CommandType.Text);
            DataTable dtservice;
            dtservice = dbh.FillDataTable(cmd);
            return dtservice;
        }



        /// <summary>
        /// to Delete data from Form 12 Uncultivating table
        /// </summary>
        public void funDeleteDataland(string db_name, string sch_name, DataTable dtform12land)
        {
           
            int p = 0;
           
            // Expects FillGridland's column order: positions 0–11 are the key.
            foreach (DataRow dr in dtform12land.Rows)
            {
               
                DataBaseHandler dbh = new DataBaseHandler(db_name, "database Connection String");
                string iQuery;
                iQuery = "Delete ";
           
                iQuery = iQuery + "from " + sch_name + ".form12_uncultiland where ccode='" + funSqlText(Convert.ToString(dr[0])) + "' and ";
                iQuery = iQuery + "numeric_pin ='" + funSqlText(Convert.ToString(dr[1])) + "' and ";
                iQuery = iQuery + "pin='" + funSqlText(Convert.ToString(dr[2])) + "' and ";
                iQuery = iQuery + "pin1='" + funSqlText(Convert.ToString(dr[3])) + "' and ";
                iQuery = iQuery + "pin2='" + funSqlText(Convert.ToString(dr[4])) + "' and ";
                iQuery = iQuery + "pin3='" + funSqlText(Convert.ToString(dr[5])) + "' and ";
                iQuery = iQuery + "pin4='" + funSqlText(Convert.ToString(dr[6])) + "' and ";
                iQuery = iQuery + "pin5='" + funSqlText(Convert.ToString(dr[7])) + "' and ";
                iQuery = iQuery + "pin6='" + funSqlText(Convert.ToString(dr[8])) + "' and ";
                iQuery = iQuery + "pin7='" + funSqlText(Convert.ToString(dr[9])) + "' and ";
                iQuery = iQuery + "pin8='" + funSqlText(Convert.ToString(dr[10])) + "' and ";
                iQuery = iQuery + "year_culti='" + funSqlText(Convert.ToString(dr[11])) + "' and ";
                // dr[16] is the Season column of FillGridland, the season code. Position 13 holds
                // the season name instead.
                iQuery = iQuery + "season_code='" + funSqlText(Convert.ToString(dr[16])) + "'";
                DbCommand cmd = dbh.SetCommandText(iQuery, CommandType.Text);
                p = dbh.ExecuteNonQuery(cmd);


            }
            
        }

      
        /// <summary>
        /// to delete data from Survey 12
        /// </summary>
        public void funDeleteData(string db_name, string sch_name, string vcode, long npin, string fpin, string fpin1, string fpin2, string fpin3, string fpin4, string fpin5, string fpin6, string fpin7, string fpin8, int year,int seasoncode)
        {
            // A single handler serves all four delete statements below, each run as its own
            // command.
            DataBaseHandler dbh = new DataBaseHandler(db_name, "database Connection String");
            string iQuery;
            iQuery = "Delete ";
          
            // The form12_main delete has no season condition, so it removes the key row for the
            // whole year, whichever season is being cleared.
            iQuery = iQuery + "from " + sch_name + ".form12_main where ccode='" + funSqlText(vcode) + "' and ";
            iQuery = iQuery + "numeric_pin ='" + npin + "' and ";
            iQuery = iQuery + "pin='" + funSqlText(fpin)  + "' and ";
            iQuery = iQuery + "pin1='" + funSqlText(fpin1) + "' and ";
            iQuery = iQuery + "pin2='" + funSqlText(fpin2) + "' and ";
            iQuery = iQuery + "pin3='" + funSqlText(fpin3) + "' and ";
            iQuery = iQuery + "pin4='" + funSqlText(fpin4) + "' and ";
            iQuery = iQuery + "pin5='" + funSqlText(fpin5) + "' and ";
            iQuery = iQuery + "pin6='" + funSqlText(fpin6) + "' and ";
            iQuery = iQuery + "pin7='" + funSqlText(fpin7) + "' and ";
            iQuery = iQuery + "pin8='" + funSqlText(fpin8) + "' and ";
            iQuery = iQuery + "year_culti='" + year + "'";
            DbCommand cmd = dbh.SetCommandText(iQuery, CommandType.Text);
            dbh.ExecuteNonQuery(cmd);


            iQuery = "Delete ";
           
            // Removes the crop rows for the given year and season.
            iQuery = iQuery + "from " + sch_name + ".form12 where ccode='" + funSqlText(vcode) + "' and ";
            iQuery = iQuery + "numeric_pin ='" + npin + "' and ";
            iQuery = iQuery + "pin='" + funSqlText(fpin)  + "' and ";
            iQuery = iQuery + "pin1='" + funSqlText(fpin1) + "' and ";
            iQuery = iQuery + "pin2='" + funSqlText(fpin2) + "' and ";
            iQuery = iQuery + "pin3='" + funSqlText(fpin3) + "' and ";
            iQuery = iQuery + "pin4='" + funSqlText(fpin4) + "' and ";
            iQuery = iQuery + "pin5='" + funSqlText(fpin5) + "' and ";
            iQuery = iQuery + "pin6='" + funSqlText(fpin6) + "' and ";
            iQuery = iQuery + "pin7='" + funSqlText(fpin7) + "' and ";
            iQuery = iQuery + "pin8='" + funSqlText(fpin8) + "' and ";
            iQuery = iQuery + "year_culti='" + year + "' and ";
            iQuery = iQuery + "season_code='" + seasoncode + "'";
            DbCommand cmd1 = dbh.SetCommandText(iQuery, CommandType.Text);
            dbh.ExecuteNonQuery(cmd1);
            iQuery = "Delete ";
           
            // Removes the uncultivable-land rows for the same year and season.
            iQuery = iQuery + "from " + sch_name + ".form12_uncultiland where ccode='" + funSqlText(vcode) + "' and ";
            iQuery = iQuery + "numeric_pin ='" + npin + "' and ";
            iQuery = iQuery + "pin='" + funSqlText(fpin) + "' and ";
            iQuery = iQuery + "pin1='" + funSqlText(fpin1) + "' and ";
            iQuery = iQuery + "pin2='" + funSqlText(fpin2) + "' and ";
            iQuery = iQuery + "pin3='" + funSqlText(fpin3) + "' and ";
            iQuery = iQuery + "pin4='" + funSqlText(fpin4) + "' and ";
            iQuery = iQuery + "pin5='" + funSqlText(fpin5) + "' and ";
            iQuery = iQuery + "pin6='" + funSqlText(fpin6) + "' and ";
            iQuery = iQuery + "pin7='" + funSqlText(fpin7) + "' and ";
            iQuery = iQuery + "pin8='" + funSqlText(fpin8) + "' and ";
            iQuery = iQuery + "year_culti='" + year + "' and ";
            iQuery = iQuery + "season_code='" + seasoncode + "'";
            DbCommand cmd2 = dbh.SetCommandText(iQuery, CommandType.Text);
            dbh.ExecuteNonQuery(cmd2);
            // Removes the irrigation sources for the same key, year and season; this is the same
            // statement that funDeleteirrsource runs on its own.
            iQuery = "delete FROM " + sch_name + ".form12_irrsource ";
            iQuery = iQuery + "where ccode ='" + funSqlText(vcode.Trim()) + "' and numeric_pin='" + npin + "' and pin='" + funSqlText(fpin) + "'";
            iQuery = iQuery + " and pin1='" + funSqlText(fpin1) + "' and pin2='" + funSqlText(fpin2) + "' and pin3='" + funSqlText(fpin3) + "'";
            iQuery = iQuery + " and pin4='" + funSqlText(fpin4) + "' and pin5='" + funSqlText(fpin5) + "' and pin6='" + funSqlText(fpin6) + "'";
            iQuery = iQuery + " and pin7='" + funSqlText(fpin7) + "' and pin8='" + funSqlText(fpin8) + "' and year_culti='" + year + "'";
            iQuery = iQuery + " and season_code='" + seasoncode + "' ";
            DbCommand cmd3 = dbh.SetCommandText(iQuery, CommandType.Text);
            dbh.ExecuteNonQuery(cmd3);
        }

   
        /// <summary>
        /// To Fill DataSet of 12 to check the Irrigation source.
        /// </summary>
        public DataSet Fillchkirrsource(string db_name, string sch_name, string vcode, long npin, string fpin, string fpin1, string fpin2, string fpin3, string fpin4, string fpin5, string fpin6, string fpin7, string fpin8, string year, string seasoncode)
        {
            // Returns the stored irrigation sources for one plot, year and season, with each code
            // paired with its name from m_irrsource.
            DataBaseHandler dbh = new DataBaseHandler(db_name, "database Connection String");
            string iQuery;
            // water_supply_code is qualified because m_irrsource, also in the FROM list, has a
            // column of that name.
            iQuery = "select distinct ccode ,numeric_pin ,pin,pin1 ,pin2 ,pin3 ,pin4 ,pin5 ,pin6 ,pin7 ,pin8 ,year_culti,season_code,form12_irrsource.water_supply_code ,";
            iQuery = iQuery + "(select water_supply_name from " + sch_name + ".m_irrsource where water_supply_code=form12_irrsource.water_supply_code)as watersupplyname";
            // m_irrsource is listed without a join condition, so DISTINCT removes the repeats it
            // causes.
            iQuery = iQuery + " FROM " + sch_name + ".form12_irrsource," + sch_name + ".m_irrsource ";
            iQuery = iQuery + "where ccode ='" + funSqlText(vcode.Trim()) + "' and numeric_pin='" + npin + "' and pin='" + funSqlText(fpin) + "'";
            iQuery = iQuery + " and pin1='" + funSqlText(fpin1) + "' and pin2='" + funSqlText(fpin2) + "' and pin3='" + funSqlText(fpin3) + "'";
            iQuery = iQuery + " and pin4='" + funSqlText(fpin4) + "' and pin5='" + funSqlText(fpin5) + "' and pin6='" + funSqlText(fpin6) + "'";
            iQuery = iQuery + " and pin7='" + funSqlText(fpin7) + "' and pin8='" + funSqlText(fpin8) + "' and year_culti='" + funSqlText(year) + "'";
            iQuery = iQuery + " and season_code='" + funSqlText(seasoncode) + "' ";
            DbCommand cmd = dbh.SetCommandText(iQuery, CommandType.Text);
            DataSet dtservice;
            // The rows are returned inside a DataSet as produced by FillDataset, so callers read
            // them from its first table.
            dtservice = dbh.FillDataset(cmd);
            return dtservice;
        }

       

     


        /// <summary>
        /// To delete data from Form 12 Irrigation Source table
        /// </summary>
        public void funDeleteirrsource(string db_name, string sch_name, string vcode, long npin, string fpin, string fpin1, string fpin2, string fpin3, string fpin4, string fpin5, string fpin6, string fpin7, string fpin8, int year,int seasoncode)
        {
            // Clears every irrigation source for one plot, year and season. Calling it before
            // funInsertDatairrsource for each chosen source replaces the set as a whole.
            DataBaseHandler dbh = new DataBaseHandler(db_name, "database Connection String");
            string iQuery;
            iQuery = "delete FROM " + sch_name + ".form12_irrsource ";
            iQuery = iQuery + "where ccode ='" + funSqlText(vcode.Trim()) + "' and numeric_pin='" + npin + "' and pin='" + funSqlText(fpin) + "'";
            iQuery = iQuery + " and pin1='" + funSqlText(fpin1) + "' and pin2='" + funSqlText(fpin2) + "' and pin3='" + funSqlText(fpin3) + "'";
            iQuery = iQuery + " and pin4='" + funSqlText(fpin4) + "' and pin5='" + funSqlText(fpin5) + "' and pin6='" + funSqlText(fpin6) + "'";
            iQuery = iQuery + " and pin7='" + funSqlText(fpin7) + "' and pin8='" + funSqlText(fpin8) + "' and year_culti='" + year + "'";
            iQuery = iQuery + " and season_code='" + seasoncode + "' ";
            DbCommand cmd = dbh.SetCommandText(iQuery, CommandType.Text);
            dbh.ExecuteNonQuery(cmd);

        }






    }
}
