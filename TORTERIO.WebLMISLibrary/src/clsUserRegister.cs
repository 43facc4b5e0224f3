/*
 * Loads talukas, villages and users from a database into ASP.NET drop-downs, check-box lists and
 * grids, and reads and writes user rows, officer-to-village assignments and village mutation
 * numbers. Most methods take a database name and a schema name, prefix the schema to the tables
 * they touch, and run the SQL through a DataBaseHandler built on the "Tahsil Connection String"
 * name. Most string values are placed inside quoted SQL literals after SqlText doubles their
 * single quotes. The binding methods fill a DataSet and bind its first table, and the drop-down
 * fills add a placeholder item on top. Village assignments live in m_officermast: the fill methods
 * list villages not yet taken for a user type, and the insert and delete methods add or remove
 * assignment rows.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using System.Web;
using System.Data.Common;
using TORTERIO.WebLMISLibrary;

namespace TORTERIO.WebLMISLibrary
{
    public class clsUserRegister
    {
        /// <summary>
        /// Shared SQL text. The methods that assign qry without declaring a local one leave their
        /// last statement here. The methods that declare a local qry hide this field and leave it
        /// untouched.
        /// </summary>
        String qry;
        /// <summary>
        /// Used only to convert the order date before it goes into fpusers1.
        /// </summary>
        clsCommonFunc func = new clsCommonFunc();
        DataSet ds = new DataSet();

        public clsUserRegister()
        {
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside one quoted SQL literal. For example,
        /// O'Neil becomes O''Neil. Null passes through as null, and string concatenation then turns
        /// it into an empty literal ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Runs the stored procedure rcis_uni.spgetallmasterrecord on the linkage connection,
        /// passing the column list, table and where-clause as parameters. It then binds the first
        /// result table to the drop-down.
        /// </summary>
        public void FillDropDownList(DropDownList ddl, string columnname, string tablename, string condition)
        {


            DataBaseHandler db = new DataBaseHandler("Linkage Connection String1");
            DbCommand dbcmd = db.SetCommandText("rcis_uni.spgetallmasterrecord", CommandType.StoredProcedure);
            db.SetInParameter(dbcmd, "@para_column", DbType.String, columnname);
            db.SetInParameter(dbcmd, "@para_table", DbType.String, tablename);
            db.SetInParameter(dbcmd, "@para_where", DbType.String, condition);

            DataSet ds = db.FillDataset(dbcmd);

            ddl.DataSource = ds.Tables[0].DefaultView;
            // The column list decides the binding. For "code" the split gives 1 part, so only
            // DataValueField is set to column 0. For "code,name" it gives 2 parts, so column 0
            // becomes the value and column 1 the text. Any columns past the second are ignored.
            if (columnname.Split(',').Length == 1)
            {
                ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            }
            else
            {
                ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
                ddl.DataTextField = ds.Tables[0].Columns[1].ColumnName;
            }
            // The placeholder is inserted after DataBind. DataBind rebuilds the item list, so an
            // item added earlier would be lost unless AppendDataBoundItems is set.
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }

        public void FillDropDownList(string DataBaseName,string SchemaName, DropDownList ddl, string columnname, string tablename, string condition)
        {

            DataBaseHandler db = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DbCommand dbcmd = db.SetCommandText(SchemaName + ".spgetallmasterrecord", CommandType.StoredProcedure);
            db.SetInParameter(dbcmd, "@para_column", DbType.String, columnname);
            db.SetInParameter(dbcmd, "@para_table", DbType.String, SchemaName + "." + tablename);
            db.SetInParameter(dbcmd, "@para_where", DbType.String, condition);

            DataSet ds = db.FillDataset(dbcmd);

            ddl.DataSource = ds.Tables[0].DefaultView;
            if (columnname.Split(',').Length == 1)
            {
                ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            }
            else
            {
                ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
                ddl.DataTextField = ds.Tables[0].Columns[1].ColumnName;
            }
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }

        /// <summary>
        /// Each item's value joins taluka_code and sch_name with '#'. Code "12" and sch_name "abc"
        /// give the value "12#abc", so a caller can split on '#' to recover both. The text is
        /// taluka_name. The table is always rcis_uni.m_taluka_census, whatever schema the caller
        /// uses elsewhere.
        /// </summary>
        public void FillTalukaFromDataBase(string DataBaseName, DropDownList ddl, string condition)
        {

            string qry = "SELECT  (taluka_code || '#' || sch_name) AS taluka_code,taluka_name  FROM rcis_uni.m_taluka_census";
            // An empty condition means no filter. Any other text is appended verbatim after WHERE,
            // so it must be valid SQL on its own.
            if (condition != "")
            { qry += " Where " + condition; }

            DataBaseHandler db = new DataBaseHandler(DataBaseName,"Tahsil Connection String");
            DbCommand dbcmd = db.SetCommandText(qry, CommandType.Text);

            DataSet ds = db.FillDataset(dbcmd);

            ds = db.FillDataset(dbcmd);
            ddl.DataSource = ds.Tables[0].DefaultView;
            ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = ds.Tables[0].Columns[1].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");

        }
        /// <summary>
        /// Binds the villages of one district and taluka, sorted by name. The value is ccode and
        /// the text is village_name.
        /// </summary>
        public void FillVillageFromSchema(string DataBaseName, string SchemaName, DropDownList ddl, string dist_code, string taluka_code)
        {

            String qry = " SELECT ccode,village_name FROM " + SchemaName + ".m_village_census " +
              " Where district_code='" + SqlText(dist_code) + "' and taluka_code='" + SqlText(taluka_code) + "' order by village_name ";

            DataBaseHandler db = new DataBaseHandler(DataBaseName,"Tahsil Connection String");
            DbCommand dbcmd = db.SetCommandText(qry, CommandType.Text);

            DataSet ds = db.FillDataset(dbcmd);

            ds = db.FillDataset(dbcmd);
            ddl.DataSource = ds.Tables[0].DefaultView;
            ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = ds.Tables[0].Columns[1].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");

        }
        /// <summary>
        /// Lists the villages of the district and taluka whose ccode has no m_officermast row for
        /// the given user type, so villages already assigned to any user of that type are left out.
        /// mut_no is included for the grid. The grid binds the table as is, with no value or text
        /// fields.
        /// </summary>
        public void FillVillageFromSchemaForGrid(string DataBaseName, string SchemaName, GridView grv,String UserType, string dist_code, string taluka_code)
        {
            string qry = "";
            qry += " SELECT ccode,village_name,mut_no FROM " + SchemaName + ".m_village_census " +
               " Where district_code='" + SqlText(dist_code) + "' and taluka_code='" + SqlText(taluka_code) + "' ";
            qry += " and  ccode NOT IN (SELECT ccode FROM " + SchemaName + ".m_officermast where user_type='" + SqlText(UserType) + "' ) order by village_name";

            DataBaseHandler db = new DataBaseHandler(DataBaseName,"Tahsil Connection String");
            DbCommand dbcmd = db.SetCommandText(qry, CommandType.Text);

            DataSet ds = db.FillDataset(dbcmd);

            ds = db.FillDataset(dbcmd);
            grv.DataSource = ds.Tables[0].DefaultView;
            grv.DataBind();           
        }

        /// <summary>
        /// The check-box list form of the unassigned-village query above, binding ccode as the
        /// value and village_name as the text. No placeholder item is added.
        /// </summary>
        public void FillVillageFromSchema(string DataBaseName, string SchemaName, CheckBoxList list,String UserType, string dist_code, string taluka_code)
        {
            string qry = "";
            qry +=" SELECT ccode,village_name FROM " + SchemaName + ".m_village_census " +
               " Where district_code='" + SqlText(dist_code) + "' and taluka_code='" + SqlText(taluka_code) + "' ";
            qry += " and  ccode NOT IN (SELECT ccode FROM " + SchemaName + ".m_officermast where user_type='" + SqlText(UserType) + "' ) order by village_name";

            DataBaseHandler db = new DataBaseHandler(DataBaseName,"Tahsil Connection String");
            DbCommand dbcmd = db.SetCommandText(qry, CommandType.Text);

            DataSet ds = db.FillDataset(dbcmd);

            ds = db.FillDataset(dbcmd);
            list.DataSource = ds.Tables[0].DefaultView;
            list.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            list.DataTextField = ds.Tables[0].Columns[1].ColumnName;
            list.DataBind();           
        }
        /// <summary>
        /// Builds the list used when editing a user: that user's own villages for the type, plus
        /// every village not assigned to anyone of that type. Villages held by other users of the
        /// same type are excluded. UNION drops duplicate rows, and the ORDER BY sorts the combined
        /// result.
        /// </summary>
        public void FillVillageFromSchemaForUpdation(string DataBaseName, string SchemaName, CheckBoxList list, string username,String UserType,string dist_code,string taluka_code)
        {
            string qry = "";
            qry += " SELECT ccode,village_name FROM " + SchemaName + ".m_village_census " +
               " Where district_code='" + SqlText(dist_code) + "' and taluka_code='" + SqlText(taluka_code) + "' ";
            qry += " and ccode in (select ccode from " + SchemaName + ".m_officermast where user_type='" + SqlText(UserType) + "' and username='" + SqlText(username) + "' )";
            qry += " union ";
            qry += " SELECT ccode,village_name FROM " + SchemaName + ".m_village_census " +
               " Where district_code='" + SqlText(dist_code) + "' and taluka_code='" + SqlText(taluka_code) + "' ";
            qry +=" and ccode not in (select ccode from "+SchemaName+".m_officermast where user_type='"+SqlText(UserType)+"')";
            qry +=" order by village_name ";

            DataBaseHandler db = new DataBaseHandler(DataBaseName,"Tahsil Connection String");
            DbCommand dbcmd = db.SetCommandText(qry, CommandType.Text);

            DataSet ds = db.FillDataset(dbcmd);

            ds = db.FillDataset(dbcmd);
            list.DataSource = ds.Tables[0].DefaultView;
            list.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            list.DataTextField = ds.Tables[0].Columns[1].ColumnName;
            list.DataBind();
        }
        /// <summary>
        /// The grid form of the editing query above, also returning mut_no in both halves of the
        /// UNION so the column lists match.
        /// </summary>
        public void FillVillageFromSchemaForUpdation(string DataBaseName, string SchemaName, GridView list, string username, String UserType, string dist_code, string taluka_code)
        {
            string qry = "";
            qry += " SELECT ccode,village_name,mut_no FROM " + SchemaName + ".m_village_census " +
               " Where district_code='" + SqlText(dist_code) + "' and taluka_code='" + SqlText(taluka_code) + "' ";
            qry += " and ccode in (select ccode from " + SchemaName + ".m_officermast where user_type='" + SqlText(UserType) + "' and username='" + SqlText(username) + "' )";
            qry += " union ";
            qry += " SELECT ccode,village_name,mut_no FROM " + SchemaName + ".m_village_census " +
               " Where district_code='" + SqlText(dist_code) + "' and taluka_code='" + SqlText(taluka_code) + "' ";
            qry += " and ccode not in (select ccode from " + SchemaName + ".m_officermast where user_type='" + SqlText(UserType) + "')";
            qry += " order by village_name ";

            DataBaseHandler db = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DbCommand dbcmd = db.SetCommandText(qry, CommandType.Text);

            DataSet ds = db.FillDataset(dbcmd);

            ds = db.FillDataset(dbcmd);
            list.DataSource = ds.Tables[0].DefaultView;
            list.DataBind();
        }

        /// <summary>
        /// Lists usernames from fpusers1, using the same column for both the value and the text. An
        /// empty condition means no WHERE clause.
        /// </summary>
        public void FillUserMaster(string DataBaseName,string SchemaName,DropDownList ddl, string condition)
        {
            string qry = "SELECT username FROM "+SchemaName+".fpusers1";
            if (condition != "")
            {
                qry += " Where " + condition;
            }

            DataBaseHandler db = new DataBaseHandler(DataBaseName,"Tahsil Connection String");
            DbCommand dbcmd = db.SetCommandText(qry, CommandType.Text);

            DataSet ds = db.FillDataset(dbcmd);

            ds = db.FillDataset(dbcmd);
            ddl.DataSource = ds.Tables[0].DefaultView;
            ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = ds.Tables[0].Columns[0].ColumnName;

            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }
       
        /// <summary>
        /// Removes every assignment row for this user in the given district, taluka and user type.
        /// The usual pattern is to call this before re-inserting the user's current villages.
        /// </summary>
        public void funDeleteOfficeMastDetails(string DataBaseName, string SchemaName,string username,string distCode,string talukaCode,string Usertype)
        {
            this.qry = "DELETE FROM " + SchemaName + ".m_officermast " + " WHERE username = '" + SqlText(username) + "' AND district_code='" + SqlText(distCode) +"' AND taluka_code='"+SqlText(talukaCode)+"' AND user_type = '" + SqlText(Usertype) + "'";
            DataBaseHandler db = new DataBaseHandler(DataBaseName,"Tahsil Connection String");
            DbCommand dbcmd = db.SetCommandText(qry, CommandType.Text);
            db.ExecuteNonQuery(dbcmd);
        }
        /// <summary>
        /// Adds one assignment row and then stores the mutation number on that village. The INSERT
        /// names no columns, so the values must follow m_officermast's column order: username,
        /// ccode, district, taluka, user type.
        /// </summary>
        public void funInsertOfficeMastDetails(string DataBaseName, string SchemaName, string username, string ccode, string MutationNo, string distCode, string talukaCode, string Usertype)
        {
            this.qry = "insert into " + SchemaName + ".m_officermast " + " values(" + "'" + SqlText(username) + "'" + "," + "'" + SqlText(ccode) + "'" + "," + "'" + SqlText(distCode) + "','" + SqlText(talukaCode) + "'" + ",'" + SqlText(Usertype) + "')";
            DataBaseHandler db = new DataBaseHandler(DataBaseName,"Tahsil Connection String");
            DbCommand dbcmd = db.SetCommandText(qry, CommandType.Text);
            db.ExecuteNonQuery(dbcmd);

            // Reuses the same handler for a second command, so the village's mut_no is written
            // after the assignment row is inserted.
            this.qry = "update " + SchemaName + ".m_village_census set mut_no='" + SqlText(MutationNo) + "' where ccode='" + SqlText(ccode) + "'";
            dbcmd = db.SetCommandText(qry, CommandType.Text);
            db.ExecuteNonQuery(dbcmd);
        }
       

        /// <summary>
        /// Rewrites every stored field of the user row matched by username alone. District and
        /// taluka are among the values set, not used in the match.
        /// </summary>
        public void funUpdateUserDetails(string DataBaseName, string SchemaName,  string Username, string Fullname, string userType, string userStatus, string DistCode,string TalukaCode,
           string OrderNo, string date, string remark, string mobileno,Byte[] pic  )
        {

            qry = " UPDATE   " + SchemaName + ".fpusers1 ";
            qry += " SET fullname = '" + SqlText(Fullname) + "',";
            qry += " user_type = '" + SqlText(userType) + "',";
            qry += " user_status = '" + SqlText(userStatus) + "',";
            qry += " district_code = '" + SqlText(DistCode) + "',";
            qry += " taluka_code = '" + SqlText(TalukaCode) + "',";
            qry += " order_no = '" + SqlText(OrderNo) + "',";
            // The date goes through ConvertDateToMMddyyyyFormat before quoting, so the stored text
            // follows that method's output format.
            qry += " order_date = '" + SqlText(this.func.ConvertDateToMMddyyyyFormat(date)) + "',";
            qry += " remarks = '" + SqlText(remark) + "',";
            qry += " mobileno = '" + SqlText(mobileno) + "',";
            // The signature bytes cannot be written into SQL text, so they are bound as the binary
            // parameter @para_sign below.
            qry += " signimage =  @para_sign ";
            qry +=" WHERE username = '" + SqlText(Username) + "'";

            DataBaseHandler db = new DataBaseHandler(DataBaseName,"Tahsil Connection String");
            DbCommand dbcmd = db.SetCommandText(qry, CommandType.Text);
            db.SetInParameter(dbcmd, "@para_sign", DbType.Binary, pic);
            db.ExecuteNonQuery(dbcmd);
        }

        /// <summary>
        /// Inserts a user row into fpusers1 with the signature bound as a binary parameter and the
        /// order date converted as in the update.
        /// </summary>
        public void funInsertUserDetails(string DataBaseName, string SchemaName, string Username, string Fullname, string userType, string userStatus, string DistCode, string TalukaCode,
           string OrderNo, string date, string remark, string mobileno, Byte[] pic)
        {
            // Only for user type "1": the mobile number is first recorded in rcis_uni.tblmobileno
            // on the linkage connection, before the user row is inserted on the Tahsil connection.
            if (userType == "1")
            {
                qry = "insert into rcis_uni.tblmobileno  (district_code,taluka_code,mobile_no) values ('" + SqlText(DistCode) + "','" + SqlText(TalukaCode) + "','" + SqlText(mobileno) + "')";
                DataBaseHandler linkageDb = new DataBaseHandler("Linkage Connection String1");
                DbCommand linkageCmd = linkageDb.SetCommandText(qry, CommandType.Text);
                linkageDb.ExecuteNonQuery(linkageCmd);
            }
            qry = "insert into " + SchemaName + ".fpusers1 ";

            qry += " ( username,fullname,user_type,user_status,district_code,taluka_code,order_no,order_date,remarks,mobileno,signimage ) values ";
            qry += " ('"+SqlText(Username)+"','" + SqlText(Fullname) + "','" + SqlText(userType) + "','" + SqlText(userStatus) + "','" + SqlText(DistCode) + "','" + SqlText(TalukaCode) + "'," + "'" + SqlText(OrderNo) + "','" + SqlText(this.func.ConvertDateToMMddyyyyFormat(date)) + "','" + SqlText(remark) + "','" + SqlText(mobileno) + "'" + ",@para_sign)";
            DataBaseHandler db = new DataBaseHandler(DataBaseName,"Tahsil Connection String");
            DbCommand dbcmd = db.SetCommandText(qry, CommandType.Text);
            db.SetInParameter(dbcmd, "@para_sign", DbType.Binary, pic);
            db.ExecuteNonQuery(dbcmd);
            
        }

        /// <summary>
        /// Sets mut_no to 1 on every village row with this name. If names repeat within the schema,
        /// several rows change.
        /// </summary>
        public void funUpdatVillage(string DataBaseName, string SchemaName, string vname)
        {
            this.qry = "update " + SchemaName + ".m_village_census set mut_no=1 where village_name='" + SqlText(vname) + "'";
            DataBaseHandler db = new DataBaseHandler(DataBaseName,"Tahsil Connection String");
            DbCommand dbcmd = db.SetCommandText(qry, CommandType.Text);
            db.ExecuteNonQuery(dbcmd);
        }
        /// <summary>
        /// Returns how many fpusers1 rows match the username, district and taluka. A caller can
        /// treat 0 as "not registered here". The scalar goes through Convert.ToInt32, so a wider
        /// integer count becomes an int.
        /// </summary>
        public int funGetUserDetailsCount(string DataBaseName, string SchemaName, string Username, string DistCode,string TalukaCode)
        {
            qry = "Select count(*) from " + SchemaName + ".fpusers1 ";

            qry += " where  username ='" + SqlText(Username) + "' and district_code='" + SqlText(DistCode) + "' and taluka_code ='" + SqlText(TalukaCode) + "'";

            DataBaseHandler db = new DataBaseHandler(DataBaseName,"Tahsil Connection String");
            DbCommand dbcmd = db.SetCommandText(qry, CommandType.Text);            
            int count = Convert.ToInt32(db.ExecuteScalar(dbcmd));
            return count;
        }
       
        /// <summary>
        /// Returns the editable user fields for one user in one district and taluka. The signature
        /// image is not selected. If nothing matches, the first table has no rows.
        /// </summary>
        public DataSet funGetUserDetails(string DataBaseName, string SchemaName, string DistCode, string TalukaCode, string Username)
         {

            qry = " Select fullname,user_type,user_status,order_no,order_date,remarks,mobileno from " + SchemaName + ".fpusers1 ";
            qry += " WHERE district_code='" + SqlText(DistCode) + "' AND taluka_code ='" + SqlText(TalukaCode) + "' AND  username ='" + SqlText(Username) + "'";
            
            DataBaseHandler db = new DataBaseHandler(DataBaseName,"Tahsil Connection String");
            DbCommand dbcmd = db.SetCommandText(qry, CommandType.Text);
            
            DataSet ds = db.FillDataset(dbcmd);
            return ds;
        }
        /// <summary>
        /// Returns a single ccode column holding the villages of the district and taluka that are
        /// assigned to this username for the given user type.
        /// </summary>
        public DataSet FunGetCcodeNameVillage(string DataBaseName, string SchemaName, string dist_code,string taluka_code, string username, String UserType)
        {
            String qry = "";
            qry += "SELECT ccode FROM " + SchemaName + ".m_village_census " +
               " Where district_code='" + SqlText(dist_code) + "' and taluka_code='" + SqlText(taluka_code) + "' ";
            qry += " and ccode in (select ccode from " + SchemaName + ".m_officermast where user_type='" + SqlText(UserType) + "'and username='" + SqlText(username) + "' )";

            DataBaseHandler db = new DataBaseHandler(DataBaseName,"Tahsil Connection String");
            DbCommand dbcmd = db.SetCommandText(qry, CommandType.Text);
            
            DataSet ds = db.FillDataset(dbcmd);
            return ds;
            
        }
        /// <summary>
        /// Joins users, villages and assignments through ccode and username, keeping only users of
        /// type '1'. The result is one row per such user assigned to the village, with the
        /// username, full name, mobile number and the village's mut_no. Only username is qualified
        /// because it appears in two of the joined tables.
        /// </summary>
        public DataSet FunGetVillageTalathiMutNoInfo(string DataBaseName, string SchemaName, string DistCode, string TalukaCode, string CCode)
        {
            String qry = "";
            qry += " select  " + SchemaName + ".fpusers1.username,fullname,mobileno,mut_no  ";

            qry +=" from "+SchemaName+".fpusers1, "+SchemaName+".m_village_census,"+SchemaName+".m_officermast";
            qry +=" where   "+SchemaName+".m_village_census.ccode= "+SchemaName+".m_officermast.ccode and ";
            qry +=" "+SchemaName+".fpusers1.username = "+SchemaName+".m_officermast.username and ";
            qry += "" + SchemaName + ".fpusers1.user_type='1' and ";
            qry += "" + SchemaName + ".m_village_census.ccode='" + SqlText(CCode) + "'";

            DataBaseHandler db = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DbCommand dbcmd = db.SetCommandText(qry, CommandType.Text);

            DataSet ds = db.FillDataset(dbcmd);
            return ds;
        }
        /// <summary>
        /// Overwrites mut_no on the village with this ccode. This is the same update that
        /// funInsertOfficeMastDetails runs after adding an assignment.
        /// </summary>
        public void FunNewMutatuinNo(string DataBaseName, string SchemaName,string Mut_no, string ccode)
        {
            String qry = "";            
            qry += " update " + SchemaName + ".m_village_census";           
            qry += " set   mut_no='" + SqlText(Mut_no) + "'";
            qry += " Where ccode='" + SqlText(ccode) + "'";

            DataBaseHandler db = new DataBaseHandler(DataBaseName,"Tahsil Connection String");
            DbCommand dbcmd = db.SetCommandText(qry, CommandType.Text);

            db.ExecuteNonQuery(dbcmd);

        }
        /// <summary>
        /// Counts sms_incoming rows whose mobile number and message text both match exactly. A
        /// result of 0 means no such message was received.
        /// </summary>
        public int FunVerifyUserMobile(string DataBaseName, string SchemaName, string MobileNo, string Message)
        {
            qry = "  Select count(*) from " + SchemaName + ".sms_incoming ";

            qry += " where  mobile_no ='" + SqlText(MobileNo) + "' and message='" + SqlText(Message) + "'";

            DataBaseHandler db = new DataBaseHandler(DataBaseName,"Tahsil Connection String");
            DbCommand dbcmd = db.SetCommandText(qry, CommandType.Text);
            int count = Convert.ToInt32(db.ExecuteScalar(dbcmd));
            return count;
        }



    }
}
