/*
 * Reads and writes user, officer-to-village and mobile-number records for an ASP.NET Web Forms
 * page, and loads the results into drop-down lists and grids. Each method builds one SQL string by
 * concatenation, gets a DataBaseHandler for either a fixed linkage connection or a named database
 * on the tahsil connection, and then fills a DataSet or runs a non-query. The instance fields db,
 * ds, qry, qry1 and qry2 are shared by the methods, so each call overwrites what the one before it
 * left there. The list and grid methods set DataSource and the field names. Most of them leave
 * DataBind to the caller.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Web.UI;
using System.Web.UI.WebControls;
using TORTERIO.WebLMISLibrary;
using System.Web;

namespace TORTERIO.WebLMISLibrary
{
    public class clsUserCreation
    {
        /// <summary>
        /// Used only by select_query and select_condition1. The other methods declare a local dbh
        /// with the same name, which hides this field.
        /// </summary>
        DataBaseHandler dbh = new DataBaseHandler("Linkage Connection String");
        clsCommonFunc func = new clsCommonFunc();
        /// <summary>
        /// The last command and result built by the query methods. These are instance state, so a
        /// later call replaces what an earlier call stored.
        /// </summary>
        DbCommand db;
        DataSet ds;
        string qry, qry1, qry2;

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal, for example
        /// a'b becomes a''b. A null input comes back as null, and string concatenation turns that
        /// null into an empty string, so the literal becomes ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// The column and table names are placed into the SQL text as given, so they must already
        /// be valid identifiers. For example, ("a","b","t") builds "select a,b from t".
        /// </summary>
        public DataSet select_query(string field1, string filed2, string tablename)
        {
            string selectquery;
            selectquery = "select " + field1 + "," + filed2 + " from " + tablename + "";

            db = dbh.SetCommandText(selectquery, CommandType.Text);
            ds = dbh.FillDataset(db);
            return ds;
        }

        /// <summary>
        /// The first letter picks the second column. "S" selects jdrcode and "L" selects
        /// district_code, both next to district_name and db_name. The result is kept in the shared
        /// ds field and then returned.
        /// </summary>
        public DataSet select_condition1(string condi, string tablename)
        {
            string selectquery;
            if (condi == "S")
            {
                selectquery = "select district_name,jdrcode,db_name from " + tablename;
                db = dbh.SetCommandText(selectquery, CommandType.Text);
                ds = dbh.FillDataset(db);
            }
            if (condi == "L")
            {
                selectquery = "select district_name,district_code,db_name from " + tablename + "";
                db = dbh.SetCommandText(selectquery, CommandType.Text);
                ds = dbh.FillDataset(db);
            }
            if (condi == "P")
            {
            }
            return ds;
        }

        /// <summary>
        /// The schema and table are joined with a dot, so ("s","a","b","t") builds "select a,b from
        /// s.t". The result is also stored in the shared ds field.
        /// </summary>
        public DataSet select_condition2(string schema, string fild1, string fild2, string tablename)
        {
            DataBaseHandler dbh = new DataBaseHandler("Linkage Connection String");
            string selectquery;
            selectquery = "select " + fild1 + "," + fild2 + " from " + schema + "." + tablename + "";

            db = dbh.SetCommandText(selectquery, CommandType.Text);
            ds = dbh.FillDataset(db);
            return ds;
        }


        /// <summary>
        /// Adds one row to rcis_uni.tblloginmaster. All four values are quoted after SqlText, so a
        /// null value is stored as an empty string, not as NULL.
        /// </summary>
        public void insert(string id, string paswrd, string utype, string distcode)
        {
            DataBaseHandler dbh = new DataBaseHandler("Linkage Connection String");
            string insertquery;
            insertquery = "insert into rcis_uni.tblloginmaster(loginid,loginpassword,usertype,distcode) values('" + SqlText(id) + "','" + SqlText(paswrd) + "','" + SqlText(utype) + "','" + SqlText(distcode) + "')";

            db = dbh.SetCommandText(insertquery, CommandType.Text);
            ds = dbh.FillDataset(db);
        }

        /// <summary>
        /// Loads the rows from the stored procedure rcis_uni.spgetallmasterrecord. The column list,
        /// table and where text are passed as string parameters, not concatenated into SQL here.
        /// </summary>
        public void FillDropDownList(DropDownList ddl, string columnname, string tablename, string condition)
        {
            DataBaseHandler dbh = new DataBaseHandler("Linkage Connection String1");
            DbCommand dbCmd = dbh.SetCommandText("rcis_uni.spgetallmasterrecord", System.Data.CommandType.StoredProcedure);
            dbh.SetInParameter(dbCmd, "@para_column", DbType.String, columnname);
            dbh.SetInParameter(dbCmd, "@para_table", DbType.String, tablename);
            dbh.SetInParameter(dbCmd, "@para_where", DbType.String, condition);
            DataSet Ds = dbh.FillDataset(dbCmd);
            ddl.DataSource = Ds.Tables[0].DefaultView;
            // Splitting on commas counts the requested columns. With one column, for example
            // "name", only the value field is set. With two, for example "code,name", the first
            // column becomes the value and the second becomes the displayed text.
            if (columnname.Split(',').Length == 1)
            {
                ddl.DataValueField = Ds.Tables[0].Columns[0].ColumnName;
            }
            else
            {
                ddl.DataValueField = Ds.Tables[0].Columns[0].ColumnName;
                ddl.DataTextField = Ds.Tables[0].Columns[1].ColumnName;
            }
            // Puts the placeholder item first, at index 0, ahead of the data rows.
            ddl.Items.Insert(0, "--निवडा--");

        }
        /// <summary>
        /// Writes the officer-to-village link and then stamps the mutation number on the same
        /// village. Both statements run on one handler for the named database, one after the other.
        /// </summary>
        public void funInsertOfficeMastDetails(string DataBaseName, string SchemaName, string username, string ccode, string MutationNo, string distCode, string talukaCode, string Usertype)
        {
            // This INSERT has no column list, so the five values must match the column order of
            // m_officermast. The username is trimmed before it is quoted.
            qry = "insert into " + SchemaName + ".m_officermast" + " values('" + SqlText(username.Trim()) + "','" + SqlText(ccode) + "','" + SqlText(distCode) + "','" + SqlText(talukaCode) + "','" + SqlText(Usertype) + "')";
            DataBaseHandler dbh = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DbCommand dbCmd = dbh.SetCommandText(qry, CommandType.Text);
            dbh.ExecuteNonQuery(dbCmd);

            // Affects every m_village_census row with this ccode. If no row matches, nothing
            // changes and no error is raised here.
            qry = "update " + SchemaName + ".m_village_census set mut_no='" + SqlText(MutationNo) + "' where ccode='" + SqlText(ccode) + "'";
            dbCmd = dbh.SetCommandText(qry, CommandType.Text);
            dbh.ExecuteNonQuery(dbCmd);
        }
        /// <summary>
        /// Stores a user profile in SchemaName.fpusers1 on the tahsil database. In one case it
        /// first also records the mobile number centrally.
        /// </summary>
        public void funInsertUserDetails(string DataBaseName, string SchemaName, string Username, string Fullname, string userType, string userStatus, string DistCode, string TalukaCode, string OrderNo, string date, string remark, string mobileno, byte[] pic, bool flag)
        {
            // Only for user type "1" with flag false, the mobile number goes into
            // rcis_uni.tblmobileno on the linkage connection. This runs on a different connection,
            // so that row stays even if the fpusers1 insert after it fails.
            if (userType == "1" && flag == false)
            {
                qry = "insert into rcis_uni.tblmobileno (district_code,taluka_code,mobile_no) values ('" + SqlText(DistCode) + "','" + SqlText(TalukaCode) + "','" + SqlText(mobileno) + "')";
                DataBaseHandler dbh1 = new DataBaseHandler("Linkage Connection String1");
                DbCommand dbCmd1 = dbh1.SetCommandText(qry, CommandType.Text);
                dbh1.ExecuteNonQuery(dbCmd1);
            }

            qry = "insert into " + SchemaName + ".fpusers1 ";
            qry = qry + " ( username,fullname,user_type,user_status,district_code,taluka_code,order_no,order_date,remarks,mobileno,signimage ) values ";
            qry = qry + " ('" + SqlText(Username) + "','" + SqlText(Fullname) + "','" + SqlText(userType) + "','" + SqlText(userStatus) + "','" + SqlText(DistCode) + "','" + SqlText(TalukaCode) + "',";
            // The date is passed through ConvertDateToMMddyyyyFormat before it is quoted. The
            // signature image is not placed in the text; it goes in through the @para_sign
            // placeholder.
            qry = qry + "'" + SqlText(OrderNo) + "','" + func.ConvertDateToMMddyyyyFormat(date) + "','" + SqlText(remark) + "','" + SqlText(mobileno) + "',@para_sign)";
            DataBaseHandler dbh = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DbCommand dbCmd = dbh.SetCommandText(qry, CommandType.Text);
            // The byte array is bound as a binary parameter, so any image size or content reaches
            // signimage without changes to the SQL text.
            dbh.SetInParameter(dbCmd, "@para_sign", DbType.Binary, pic);
            dbh.ExecuteNonQuery(dbCmd);
        }

        /// <summary>
        /// Removes only the m_officermast rows where all four of username, district, taluka and
        /// user type match. Links for the same user under another type or taluka stay.
        /// </summary>
        public void funDeleteOfficeMastDetails(string DataBaseName, string SchemaName, string username, string distCode, string talukaCode, string Usertype)
        {
            qry = "DELETE FROM " + SchemaName + ".m_officermast WHERE username = '" + SqlText(username) + "' AND district_code='" + SqlText(distCode) + "' AND taluka_code='" + SqlText(talukaCode) + "' AND user_type = '" + SqlText(Usertype) + "'";
            DataBaseHandler dbh = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DbCommand dbCmd = dbh.SetCommandText(qry, CommandType.Text);
            dbh.ExecuteNonQuery(dbCmd);
        }


        /// <summary>
        /// Removes a user from three tables in a fixed order: officer links, then fpusers1, then
        /// fpusers.
        /// </summary>
        public void funDeleteUserDetails(string DataBaseName, string SchemaName, string username, string distCode, string talukaCode, string Usertype)
        {
            qry = "DELETE FROM " + SchemaName + ".m_officermast WHERE username = '" + username + "' AND district_code='" + distCode + "' AND taluka_code='" + talukaCode + "' AND user_type = '" + Usertype + "'";
            qry1 = "DELETE FROM " + SchemaName + ".fpusers1 WHERE username = '" + SqlText(username) + "' AND district_code='" + SqlText(distCode) + "' AND taluka_code='" + SqlText(talukaCode) + "' AND user_type = '" + SqlText(Usertype) + "'";
            // This delete matches only username and taluka_code. Any fpusers row for that user in
            // that taluka is removed, whatever its district.
            qry2 = "DELETE FROM " + SchemaName + ".fpusers WHERE username = '" + SqlText(username) + "'  AND taluka_code='" + SqlText(talukaCode) + "' ";
            DataBaseHandler dbh = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            // All three commands are built first and then run in order on one handler. If an
            // earlier statement fails, the ones after it do not run.
            DbCommand dbCmd = dbh.SetCommandText(qry, CommandType.Text);
            DbCommand dbCmd1 = dbh.SetCommandText(qry1, CommandType.Text);
            DbCommand dbCmd2 = dbh.SetCommandText(qry2, CommandType.Text);
            dbh.ExecuteNonQuery(dbCmd);
            dbh.ExecuteNonQuery(dbCmd1);
            dbh.ExecuteNonQuery(dbCmd2);
        }


        /// <summary>
        /// Finds the row by username only, so every fpusers1 row with that username is updated,
        /// whatever its district or taluka.
        /// </summary>
        public void funUpdateUserDetails(string DataBaseName, string SchemaName, string Username, string Fullname, string userType, string userStatus, string DistCode, string TalukaCode, string OrderNo, string date, string remark, string mobileno, byte[] pic)
        {
            qry = " UPDATE " + SchemaName + ".fpusers1 ";
            qry = qry + " SET fullname = '" + SqlText(Fullname) + "',";
            qry = qry + " user_type = '" + SqlText(userType) + "',";
            qry = qry + " user_status = '" + SqlText(userStatus) + "',";
            qry = qry + " district_code = '" + SqlText(DistCode) + "',";
            qry = qry + " taluka_code = '" + SqlText(TalukaCode) + "',";
            qry = qry + " order_no = '" + SqlText(OrderNo) + "',";
            qry = qry + " remarks = '" + SqlText(remark) + "',";
            qry = qry + " mobileno = '" + SqlText(mobileno) + "',";
            // signimage is always set from pic. A call that passes no new image therefore replaces
            // the stored one with the value passed. order_date is not part of this update.
            qry += " signimage = @para_sign ";
            qry = qry + " WHERE username = '" + SqlText(Username) + "'";
            DataBaseHandler dbh = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DbCommand dbCmd = dbh.SetCommandText(qry, CommandType.Text);
            dbh.SetInParameter(dbCmd, "@para_sign", DbType.Binary, pic);
            dbh.ExecuteNonQuery(dbCmd);

        }

        public void FillTalukaFromDataBase(string DataBaseName, DropDownList ddl, string condition)
        {
            // The value column joins the taluka code and the schema name with '#' using SQL string
            // concatenation. For example, code 03 and schema abc give the value 03#abc, so one
            // selection carries both parts.
            string qry = "SELECT (taluka_code || '#' || sch_name) AS taluka_code,taluka_name FROM rcis_uni.m_taluka_census";
            // The condition text is appended after WHERE without changes. It must therefore be a
            // complete SQL predicate written against m_taluka_census columns.
            if (!string.IsNullOrEmpty(condition))
            {
                qry += " Where " + condition;
            }
            DataBaseHandler dbh = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DbCommand dbCmd = dbh.SetCommandText(qry, CommandType.Text);
            DataSet Ds = dbh.FillDataset(dbCmd);
            Ds = dbh.FillDataset(dbCmd);
            ddl.DataSource = Ds.Tables[0].DefaultView;
            ddl.DataValueField = Ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = Ds.Tables[0].Columns[1].ColumnName;
            ddl.Items.Insert(0, "--निवडा--");
        }

        #region grid

        /// <summary>
        /// Returns one table for a village grid that shows which villages a user holds and which
        /// are still free. The flag column marks each row.
        /// </summary>
        public DataSet FillVillageFromSchemaForGridUser(string DataBaseName, string SchemaName, ref GridView grv, string UserName, string dist_code, string taluka_code, string Usertype)
        {
            string qry = "";
            // This first query gives flag '1' to every village in the district and taluka that
            // appears in m_officermast under this username, whatever the user type.
            qry = qry + " SELECT '1' as flag,ccode,village_name,mut_no,village_select FROM " + SchemaName + ".m_village_census ";
            qry = qry + " Where district_code='" + dist_code + "' and taluka_code='" + taluka_code + "'";
            qry = qry + " and ccode IN (SELECT ccode FROM " + SchemaName + ".m_officermast where username='" + UserName + "')order by village_name";
            DataBaseHandler dbh = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DbCommand dbCmd = dbh.SetCommandText(qry, CommandType.Text);
            DataSet Ds = dbh.FillDataset(dbCmd);
            Ds = dbh.FillDataset(dbCmd);
            string qry1 = "";
            // This second query gives flag '0' to villages in the same district and taluka that no
            // officer of this user type holds. A village held by this user under another type can
            // therefore show up in both parts.
            qry1 = qry1 + " SELECT '0' as flag ,ccode,village_name,mut_no,village_select FROM " + SchemaName + ".m_village_census ";
            qry1 = qry1 + " Where district_code='" + dist_code + "' and taluka_code='" + taluka_code + "'";
            qry1 = qry1 + "and ccode NOT IN (SELECT ccode FROM " + SchemaName + ".m_officermast where user_type='" + Usertype + "') order by village_name";
            DbCommand dbCmd1 = dbh.SetCommandText(qry1, CommandType.Text);
            DataSet Ds1 = dbh.FillDataset(dbCmd1);
            Ds1 = dbh.FillDataset(dbCmd1);
            DataTable dt1 = new DataTable();

            // Copy gives a new table with the schema and rows of the first result. Merge then adds
            // the '0' rows after the '1' rows, so each part keeps its own village_name order.
            dt1 = Ds.Tables[0].Clone();
            dt1 = Ds.Tables[0].Copy();
            dt1.Merge(Ds1.Tables[0]);
            // The merged table is renamed and placed in a new DataSet. Callers get the combined
            // rows under the name NewTable.
            dt1.TableName = "NewTable";
            DataSet ds = new DataSet();
            ds.Tables.Add(dt1);
            return ds;
        }

        /// <summary>
        /// Lists only the villages that no officer of this user type holds yet, each with flag '0'.
        /// It binds them to the grid right away.
        /// </summary>
        public void FillVillageFromSchemaForGrid(string DataBaseName, string SchemaName, GridView grv, string UserType, string dist_code, string taluka_code)
        {
            string qry = "";
            qry = qry + " SELECT '0' as flag,ccode,village_name,mut_no,village_select FROM " + SchemaName + ".m_village_census ";
            qry = qry + " Where district_code='" + dist_code + "' and taluka_code='" + taluka_code + "' ";
            qry = qry + " and  ccode NOT IN (SELECT ccode FROM " + SchemaName + ".m_officermast where user_type='" + UserType + "' ) order by village_name";
            DataBaseHandler dbh = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DbCommand dbCmd = dbh.SetCommandText(qry, CommandType.Text);
            DataSet Ds = dbh.FillDataset(dbCmd);
            Ds = dbh.FillDataset(dbCmd);
            grv.DataSource = Ds.Tables[0].DefaultView;
            grv.DataBind();
        }

        #endregion


        /// <summary>
        /// Fills the list with the distinct usernames in fpusers1. The same column is used for both
        /// value and text, and no placeholder item is added.
        /// </summary>
        public void FillUserMaster(string DataBaseName, string SchemaName, DropDownList ddl, string condition)
        {
            string qry = "select distinct username from " + SchemaName + ".fpusers1";
            if (!string.IsNullOrEmpty(condition))
            {
                qry += " Where " + condition;
            }
            DataBaseHandler dbh = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DbCommand dbCmd = dbh.SetCommandText(qry, CommandType.Text);
            DataSet Ds = dbh.FillDataset(dbCmd);
            Ds = dbh.FillDataset(dbCmd);
            ddl.DataSource = Ds.Tables[0].DefaultView;
            ddl.DataValueField = Ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = Ds.Tables[0].Columns[0].ColumnName;
        }

        /// <summary>
        /// Returns the number of fpusers1 rows that match username, district and taluka. Zero means
        /// none exists, and a larger count means the same key is already stored.
        /// </summary>
        public int funGetUserDetailsCount(string DataBaseName, string SchemaName, string Username, string DistCode, string TalukaCode)
        {
            qry = "Select count(*) from " + SchemaName + ".fpusers1 ";
            qry = qry + " where username ='" + SqlText(Username) + "' and district_code='" + SqlText(DistCode) + "' and taluka_code ='" + SqlText(TalukaCode) + "'";
            DataBaseHandler dbh = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DbCommand dbCmd = dbh.SetCommandText(qry, CommandType.Text);
            int i = Convert.ToInt32(dbh.ExecuteScalar(dbCmd));
            return i;
        }

        /// <summary>
        /// Counts rows in the central rcis_uni.fpusers1 by servarthid, not by username. The
        /// parameter is compared to that column.
        /// </summary>
        public int funGetUserDetailsCount1(string Username)
        {
            qry = "Select count(*) from rcis_uni.fpusers1 ";
            qry = qry + " where servarthid ='" + SqlText(Username) + "'";
            DataBaseHandler dbh = new DataBaseHandler("Linkage Connection String1");
            DbCommand dbCmd = dbh.SetCommandText(qry, CommandType.Text);
            int i = Convert.ToInt32(dbh.ExecuteScalar(dbCmd));
            return i;
        }

        /// <summary>
        /// Reads the central profile by district, taluka and servarthid on the linkage connection.
        /// order_date appears twice in the select list.
        /// </summary>
        public DataSet funGetUserDetails(string DistCode, string TalukaCode, string Username)
        {
            qry = " Select servarthid, fullname,user_type,user_status,order_no,order_date,remarks,mobileno,marathiname,order_date from rcis_uni.fpusers1 ";
            qry = qry + " WHERE district_code='" + SqlText(DistCode) + "' AND taluka_code ='" + SqlText(TalukaCode) + "' AND  servarthid ='" + SqlText(Username) + "'";
            DataBaseHandler dbh = new DataBaseHandler("Linkage Connection String1");
            DbCommand dbCmd = dbh.SetCommandText(qry, CommandType.Text);
            DataSet Ds = dbh.FillDataset(dbCmd);
            return Ds;
        }

        /// <summary>
        /// Builds the villages one user may be given: those they already hold for this type, plus
        /// those no officer of this type holds. UNION joins the two sets and drops duplicate rows,
        /// and the ORDER BY sorts the whole result by village_name.
        /// </summary>
        public void FillVillageFromSchemaForUpdation(string DataBaseName, string SchemaName, GridView list, string username, string UserType, string dist_code, string taluka_code)
        {
            string qry = "";
            qry = qry + " SELECT ccode,village_name,mut_no,village_select FROM " + SchemaName + ".m_village_census ";
            qry = qry + " Where district_code='" + dist_code + "' and taluka_code='" + taluka_code + "' ";
            qry = qry + " and ccode in (select ccode from " + SchemaName + ".m_officermast where user_type='" + UserType + "' and username='" + username + "' )";
            qry += " union ";
            qry = qry + " SELECT ccode,village_name,mut_no,village_select FROM " + SchemaName + ".m_village_census ";
            qry = qry + " Where district_code='" + dist_code + "' and taluka_code='" + taluka_code + "' ";
            qry = qry + " and ccode not in (select ccode from " + SchemaName + ".m_officermast where user_type='" + UserType + "')";
            qry += " order by village_name ";
            DataBaseHandler dbh = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DbCommand dbCmd = dbh.SetCommandText(qry, CommandType.Text);
            DataSet Ds = dbh.FillDataset(dbCmd);
            Ds = dbh.FillDataset(dbCmd);
            // Only DataSource is set here, so the grid shows nothing until the caller binds it.
            list.DataSource = Ds.Tables[0].DefaultView;

        }

        /// <summary>
        /// Reads the tahsil-database copy of a profile by username, district and taluka. It returns
        /// an empty table when no row matches.
        /// </summary>
        public DataSet funGetUserDetails(string DataBaseName, string SchemaName, string DistCode, string TalukaCode, string Username)
        {
            qry = " Select fullname,user_type,user_status,order_no,order_date,remarks,mobileno from " + SchemaName + ".fpusers1 ";
            qry = qry + " WHERE district_code='" + SqlText(DistCode) + "' AND taluka_code ='" + SqlText(TalukaCode) + "' AND  username ='" + SqlText(Username) + "'";
            DataBaseHandler dbh = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DbCommand dbCmd = dbh.SetCommandText(qry, CommandType.Text);
            DataSet Ds = dbh.FillDataset(dbCmd);
            return Ds;
        }

        /// <summary>
        /// Uses the same held-plus-free village set as the grid overload, but only ccode and
        /// village_name. The check box list then has just a value and a text per item.
        /// </summary>
        public void FillVillageFromSchemaForUpdation(string DataBaseName, string SchemaName, CheckBoxList list, string username, string UserType, string dist_code, string taluka_code)
        {
            string qry = "";
            qry = qry + " SELECT ccode,village_name FROM " + SchemaName + ".m_village_census ";
            qry = qry + " Where district_code='" + dist_code + "' and taluka_code='" + taluka_code + "' ";
            qry = qry + " and ccode in (select ccode from " + SchemaName + ".m_officermast where user_type='" + UserType + "' and username='" + username + "' )";
            qry += " union ";
            qry = qry + " SELECT ccode,village_name FROM " + SchemaName + ".m_village_census ";
            qry = qry + " Where district_code='" + dist_code + "' and taluka_code='" + taluka_code + "' ";
            qry = qry + " and ccode not in (select ccode from " + SchemaName + ".m_officermast where user_type='" + UserType + "')";
            qry += " order by village_name ";
            DataBaseHandler dbh = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DbCommand dbCmd = dbh.SetCommandText(qry, CommandType.Text);
            DataSet Ds = dbh.FillDataset(dbCmd);
            Ds = dbh.FillDataset(dbCmd);
            list.DataSource = Ds.Tables[0].DefaultView;
        }
        /// <summary>
        /// DataGrid version of the held-plus-free village set, with the mutation number included.
        /// Binding is again left to the caller.
        /// </summary>
        public void FillVillageFromSchemaForUpdation(string DataBaseName, string SchemaName, DataGrid list, string username, string UserType, string dist_code, string talukacode)
        {
            string qry = "";
            qry = qry + " SELECT ccode,village_name,mut_no FROM " + SchemaName + ".m_village_census ";
            qry = qry + " Where district_code='" + dist_code + "' and taluka_code='" + talukacode + "' ";
            qry = qry + " and ccode in (select ccode from " + SchemaName + ".m_officermast where user_type='" + UserType + "' and username='" + username + "' )";
            qry += " union ";
            qry = qry + " SELECT ccode,village_name,mut_no FROM " + SchemaName + ".m_village_census ";
            qry = qry + " Where district_code='" + dist_code + "' and taluka_code='" + talukacode + "' ";
            qry = qry + " and ccode not in (select ccode from " + SchemaName + ".m_officermast where user_type='" + UserType + "')";
            qry += " order by village_name ";
            DataBaseHandler dbh = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DbCommand dbCmd = dbh.SetCommandText(qry, CommandType.Text);
            DataSet Ds = dbh.FillDataset(dbCmd);
            Ds = dbh.FillDataset(dbCmd);
            list.DataSource = Ds.Tables[0].DefaultView;
        }

        /// <summary>
        /// Returns the ccode and village_select of each village this user holds under this user
        /// type in the given district and taluka.
        /// </summary>
        public DataSet FunGetCcodeNameVillage(string DataBaseName, string SchemaName, string dist_code, string taluka_code, string username, string UserType)
        {
            string qry = "";
            qry = qry + "SELECT ccode,village_select FROM " + SchemaName + ".m_village_census ";
            qry = qry + " Where district_code='" + dist_code + "' and taluka_code='" + taluka_code + "' ";
            qry = qry + " and ccode in (select ccode from " + SchemaName + ".m_officermast where user_type='" + UserType + "'and username='" + username + "' )";
            DataBaseHandler dbh = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DbCommand dbCmd = dbh.SetCommandText(qry, CommandType.Text);
            DataSet Ds = dbh.FillDataset(dbCmd);
            return Ds;
        }

        /// <summary>
        /// Sets the village_select flag for one village. Always returns the boxed value 1.
        /// </summary>
        public object funSelectvillage(string DataBaseName, string SchemaName, string ccode, bool flag)
        {
            DataBaseHandler dbh = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DbCommand dbCmd = dbh.SetCommandText(qry, CommandType.Text);
            // The bool is concatenated as its text form, so true is stored as 'True' and false as
            // 'False'. Every m_village_census row with this ccode gets the same value.
            qry = "update " + SchemaName + ".m_village_census set village_select='" + flag + "' where ccode='" + ccode + "'";
            dbCmd = dbh.SetCommandText(qry, CommandType.Text);
            dbh.ExecuteNonQuery(dbCmd);
            return 1;
        }

        /// <summary>
        /// Returns how many tblmobileno rows already hold this mobile number for the district and
        /// taluka. A result above zero means the number is already recorded there.
        /// </summary>
        public int funMobileNoCheck(string DataBaseName, string SchemaName, string MobileNo, string DistCode, string TalukaCode)
        {
            qry = "select count(*) from  " + SchemaName + ".tblmobileno where district_code='" + DistCode + "'and taluka_code='" + TalukaCode + "'and mobile_no='" + MobileNo + "'";
            // The query goes through the fixed linkage connection, so SchemaName must name a
            // schema that can be reached on that connection. The tahsil database is not used here.
            DataBaseHandler dbh = new DataBaseHandler("Linkage Connection String1");
            DbCommand dbCmd = dbh.SetCommandText(qry, CommandType.Text);
            int i = Convert.ToInt32(dbh.ExecuteScalar(dbCmd));
            return i;
        }
    }
}
