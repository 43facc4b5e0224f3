/*
 * Reads and writes document entries, with their parties and properties, in PostgreSQL schemas for
 * ASP.NET WebForms pages. Lookup methods bind two-column query results to a DropDownList and add a
 * placeholder first item. Read methods return DataSets of header, party and property rows. Write
 * methods save a header and its child rows on one Npgsql connection inside one transaction. A
 * document is keyed by document number and year, with login id added on some statements, and its
 * statusflag goes from '-' (sent by the writers) to 'A' (set by funUploadInputEntry), the value
 * the FORLR readers select. The writers report their result through the Text of the Label passed
 * in.
 */
using TORTERIO.WebLMISLibrary;
using System;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.Common;  
using System.Configuration;
using Npgsql;

namespace TORTERIO.WebLMISLibrary
{
    /// <summary>
    /// Each public method creates its own DataBaseHandler or NpgsqlConnection for the call. The two
    /// fields are the only members shared between calls. Document data lives in
    /// SchemaName.tblinputentry, SchemaName.tblpartydetails and SchemaName.tblpropertydetails,
    /// where SchemaName is spliced into the SQL text and rows are matched by documentnumber and
    /// docyear.
    /// </summary>
    public class clsInputEntry
    {
      private clsCommonFunc func = new clsCommonFunc();
      /// <summary>
      /// Only funInsertMut_Others uses this helper, for a single-value lookup on the schema's
      /// m_officermast table.
      /// </summary>
      private clscommonfunedit objclscommonfunedit = new clscommonfunedit();
        private const string SP_MASTER = "spgetmasterall";

        /// <summary>
        /// Returns one district name for a code from the shared rcis_uni schema, and only rows
        /// flagged selected='Y' qualify. A null code is sent as "", so the parameter always carries
        /// a value. The scalar result is passed through Convert.ToString before it is returned.
        /// </summary>
        public string getDistrictName(string DataBaseName, string DistCode)
        {
            string strQry = "SELECT district_name ";
            strQry += " FROM rcis_uni.m_district_census ";
            strQry = strQry + " WHERE selected='Y' and district_code = @para_distcode ";

            // The lookup connects with DataBaseName and the "Tahsil Connection String" entry. The
            // first two FillDropDownList overloads connect through "Linkage Connection String1"
            // instead.
            DataBaseHandler dbo = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DbCommand cmd = dbo.SetCommandText(strQry, CommandType.Text);
            dbo.SetInParameter(cmd, "@para_distcode", DbType.String, DistCode ?? "");
            string rtnStr = Convert.ToString(dbo.ExecuteScalarString(cmd));
            return rtnStr;
        }

        /// <summary>
        /// Fills ddl from the spgetallmasterrecord procedure, which receives the column list, the
        /// table name and the where-text as three string parameters. Here the procedure name has no
        /// schema, so PostgreSQL resolves it through the connection's search_path. The other two
        /// overloads call rcis_uni.spgetallmasterrecord explicitly.
        /// </summary>
        public void FillDropDownList(string DataBaseName, DropDownList ddl, string columnname, string tablename, string condition)
        {
        
            // This overload takes its connection from the "Linkage Connection String1" entry
            // alone, the same as the overload below.
            DataBaseHandler dbo = new DataBaseHandler("Linkage Connection String1");
            DbCommand cmd = dbo.SetCommandText("spgetallmasterrecord", CommandType.StoredProcedure);
            dbo.SetInParameter(cmd, "@para_column", DbType.String, columnname);
            dbo.SetInParameter(cmd, "@para_table", DbType.String, tablename);
            // condition travels as a parameter value. This method adds no WHERE keyword and does
            // not inspect the text.
            dbo.SetInParameter(cmd, "@para_where", DbType.String, condition);
            DataSet ds = dbo.FillDataset(cmd);
          
            // Binding uses the DefaultView of the first table, so the procedure must return at
            // least one result set. If the DataSet has no tables, Tables[0] throws before anything
            // is bound.
            ddl.DataSource = ds.Tables[0].DefaultView;
            // The branch counts the names in the columnname argument, not the columns in the
            // result. For "code,name" the split gives 2, so column 0 becomes the value and column
            // 1 the text. For a single name only DataValueField is set, and DataTextField keeps
            // whatever the control already had, which is empty on a fresh control. A ListItem with
            // no text displays its value.
            if (columnname.Split(',').Length == 1)
                ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            else
            {
                ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
                ddl.DataTextField = ds.Tables[0].Columns[1].ColumnName;
            }
            ddl.DataBind();
            // The placeholder goes in after DataBind because binding replaces the item list when
            // AppendDataBoundItems is false. Inserting at index 0 puts it ahead of the bound rows.
            // A ListItem built from one string reads back that string as both its text and its
            // value.
            ddl.Items.Insert(0, "--निवडा--");
        }
        /// <summary>
        /// This overload binds the same way as the one above, but has no database name and calls
        /// rcis_uni.spgetallmasterrecord with the schema qualified. The procedure that runs
        /// therefore does not depend on the connection's search_path.
        /// </summary>
        public void FillDropDownList(DropDownList ddl, string columnname, string tablename, string condition)
        {
             
                DataBaseHandler dbo = new DataBaseHandler("Linkage Connection String1");
                DbCommand cmd = dbo.SetCommandText("rcis_uni.spgetallmasterrecord", CommandType.StoredProcedure);
                
                dbo.SetInParameter(cmd, "@para_column", DbType.String, columnname);
                dbo.SetInParameter(cmd, "@para_table", DbType.String, tablename);
                dbo.SetInParameter(cmd, "@para_where", DbType.String, condition);
                DataSet ds = dbo.FillDataset(cmd);

                ddl.DataSource = ds.Tables[0].DefaultView;
                // As in the first overload, a comma anywhere in columnname selects the two-column
                // path, even a trailing one. "code," splits into two parts, so the result must
                // then have a second column or Columns[1] throws.
                if (columnname.Split(',').Length == 1)
                    ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
                else
                {
                    ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
                    ddl.DataTextField = ds.Tables[0].Columns[1].ColumnName;
                }
                ddl.DataBind();
                // DataBind clears the old items, including an earlier placeholder, when
                // AppendDataBoundItems is false. Calling this method again on the same control
                // therefore leaves exactly one placeholder.
                ddl.Items.Insert(0, "--निवडा--");
            
        }

        /// <summary>
        /// This overload connects with DataBaseName and the "Tahsil Connection String" entry, so
        /// the master lookup reads from the database the caller names. Procedure, parameters and
        /// binding steps match the two overloads above.
        /// </summary>
        public void FillDropDownList(string DataBaseName, string SchemaName, DropDownList ddl, string columnname, string tablename, string condition)
        {

            DataBaseHandler dbo = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DbCommand cmd = dbo.SetCommandText("rcis_uni.spgetallmasterrecord", CommandType.StoredProcedure);
                dbo.SetInParameter(cmd, "@para_column", DbType.String, columnname);
                dbo.SetInParameter(cmd, "@para_table", DbType.String, tablename);
                dbo.SetInParameter(cmd, "@para_where", DbType.String, condition);
                DataSet ds = dbo.FillDataset(cmd);

                ddl.DataSource = ds.Tables[0].DefaultView;
                // Only the first two result columns are bound. Any further columns the procedure
                // returns stay in the DataView but do not reach the list items.
                if (columnname.Split(',').Length == 1)
                    ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
                else
                {
                    ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
                    ddl.DataTextField = ds.Tables[0].Columns[1].ColumnName;
                }
                ddl.DataBind();
                ddl.Items.Insert(0, "--निवडा--");
            
        }

        /// <summary>
        /// Selects one fixed query by the type letter, optionally appends a caller-written filter,
        /// and binds the two result columns as value and text. A letter other than 'T', 'V', 'C' or
        /// 'D' returns at once and leaves ddl untouched. Only 'D' uses the sch_name argument, as
        /// the schema of basic_info. The sch_name inside the 'T' and 'C' SQL is a column of the
        /// queried table, not this parameter.
        /// </summary>
        public void FillDistrictTalukaVillage(string DataBaseName, string sch_name,char type, DropDownList ddl,string condition)
        {
           
            string strQry="";
            // 'T' and 'C' return a composite value: the code, a '#', then the row's sch_name
            // column. For taluka_code "05" and sch_name "abc" the value is "05#abc". Code that
            // reads SelectedValue has to split on '#' to get the plain code back.
            if(type=='T')
                strQry="SELECT  (taluka_code || '#' || sch_name) AS taluka_code,taluka_name  FROM rcis_uni.m_taluka_census";
            else if (type == 'V')
                strQry = "SELECT ccode,village_name FROM rcis_uni.m_village_census";
            else if (type == 'C')
                strQry = "SELECT distinct (ctso_cd || '#' || sch_name) AS ctso_cd,ctso_name  FROM rcis_uni.basic_info ";
            else if (type == 'D')
                strQry = "SELECT census_code,division_name FROM " + sch_name +".basic_info,rcis_uni.m_sro";
            else
                return;
            // The filter is appended verbatim after " Where ", so it must be complete SQL for the
            // tables in the FROM list, and "" means no filter. A null condition does not equal "",
            // so it still adds " Where " with nothing after it. For 'D' the FROM lists basic_info
            // and rcis_uni.m_sro with no join, so any link between them must come from condition.
            // Without one, every pairing of rows is returned.
            if(condition!="")
                strQry = strQry + " Where " + condition;
            DataBaseHandler dbo = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DbCommand dbCmd = dbo.SetCommandText(strQry, CommandType.Text);
            DataSet ds = dbo.FillDataset(dbCmd);
            ds = dbo.FillDataset(dbCmd);
            // Each query above selects exactly two columns. That is why value and text can be
            // taken from Columns[0] and Columns[1] without the count check FillDropDownList makes.
            ddl.DataSource = ds.Tables[0].DefaultView;
            ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = ds.Tables[0].Columns[1].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }

        /// <summary>
        /// Uses the same letter-to-query mapping without a schema argument. Here 'D' reads
        /// rcis_uni.basic_info and adds DISTINCT, so identical census_code/division_name pairs
        /// produced by the unjoined FROM collapse into one item.
        /// </summary>
        public void FillDistrictTalukaVillage(string DataBaseName, char type, DropDownList ddl, string condition)
        {

            string strQry = "";
            if (type == 'T')
                strQry = "SELECT  (taluka_code || '#' || sch_name) AS taluka_code,taluka_name  FROM rcis_uni.m_taluka_census";
            else if (type == 'V')
                strQry = "SELECT ccode,village_name FROM rcis_uni.m_village_census";
            else if (type == 'C')
                strQry = "SELECT distinct (ctso_cd || '#' || sch_name) AS ctso_cd,ctso_name  FROM rcis_uni.basic_info ";
            else if (type == 'D')
                strQry = "SELECT distinct census_code,division_name FROM rcis_uni.basic_info,rcis_uni.m_sro";
            else
                return;
            // A non-empty condition is appended raw after " Where ", as in the other overload.
            // PostgreSQL applies WHERE before DISTINCT, so a filter on m_sro columns narrows the
            // 'D' pairs before duplicates are removed.
            if (condition != "")
                strQry = strQry + " Where " + condition;
            DataBaseHandler dbo = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DbCommand dbCmd = dbo.SetCommandText(strQry, CommandType.Text);
            DataSet ds = dbo.FillDataset(dbCmd);
            ds = dbo.FillDataset(dbCmd);
            // Items become value = first column and text = second column. For 'V' that is ccode
            // shown as village_name.
            ddl.DataSource = ds.Tables[0].DefaultView;
            ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = ds.Tables[0].Columns[1].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
        }


        /// <summary>
        /// Binds villages for one schema. One specific schema name gets a fixed basic_info query
        /// that ignores condition. Every other schema gets its m_village_census crossed with
        /// rcis_uni.m_sro, plus the optional filter.
        /// </summary>
        public void FillVillageFromSchema(string DataBaseName, string SchemaName, DropDownList ddl, string condition)
        {
           
            String strQry;
            // The == comparison is ordinal and case-sensitive. Any other spelling of this schema
            // name takes the else branch.
            if (SchemaName == "mhpcpun_mul")
            {
                // The filter values are fixed in the query text, and the caller's condition is not
                // applied on this branch. The value/text pair here is census_code/division_name,
                // the same pair FillDocumentInfoFORCTS reads from basic_info, rather than
                // ccode/village_name.
                strQry = " select census_code,division_name from " + SchemaName + ".basic_info  Where dist_cd='25' and ctso_cd='06'";
                DataBaseHandler dbo = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
                DbCommand dbCmd = dbo.SetCommandText(strQry, CommandType.Text);
                DataSet ds = dbo.FillDataset(dbCmd);
                ds = dbo.FillDataset(dbCmd);
                ddl.DataSource = ds.Tables[0].DefaultView;
                ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
                ddl.DataTextField = ds.Tables[0].Columns[1].ColumnName;
                ddl.DataBind();
                ddl.Items.Insert(0, "--निवडा--");
            }

            else
            {
                // m_village_census comes from the caller's schema while m_sro always comes from
                // rcis_uni. With no condition the two tables are crossed without a join, so each
                // village appears once per m_sro row.
                strQry = "SELECT m_village_census.ccode,village_name FROM " + SchemaName + ".m_village_census,rcis_uni.m_sro ";
                // An empty condition means no WHERE clause. A null condition is not treated as
                // empty.
                if (condition != "")
                    strQry = strQry + " Where " + condition;



                DataBaseHandler dbo = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
                DbCommand dbCmd = dbo.SetCommandText(strQry, CommandType.Text);
                DataSet ds = dbo.FillDataset(dbCmd);
                ds = dbo.FillDataset(dbCmd);
                // Both branches end with the same binding steps. Whichever query ran, the
                // control's items are replaced and the placeholder is added at index 0.
                ddl.DataSource = ds.Tables[0].DefaultView;
                ddl.DataValueField = ds.Tables[0].Columns[0].ColumnName;
                ddl.DataTextField = ds.Tables[0].Columns[1].ColumnName;
                ddl.DataBind();
                ddl.Items.Insert(0, "--निवडा--");
            }
        }

        /// <summary>
        /// Returns true when no tblinputentry row in the schema has this document number and year,
        /// and false when one or more rows do. The match uses documentnumber and docyear only, so a
        /// number already used under any login counts as taken.
        /// </summary>
        public bool checkDocumentNumber(string DataBaseName,string SchemaName, string loginid, int year, int documentno)
        {
            DataBaseHandler dbo = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            // SchemaName is spliced into the table name and must be a bare schema identifier. The
            // document number and year travel as parameters.
            string strQry = "select count(*) from " + SchemaName + ".tblinputentry where documentnumber=@para_documentnumber and docyear=@para_docyear";
            DbCommand dbCmd = dbo.SetCommandText(strQry, CommandType.Text);
            dbo.SetInParameter(dbCmd, "@para_loginid", DbType.String, loginid);
            dbo.SetInParameter(dbCmd, "@para_docyear", DbType.Int32, year);
            dbo.SetInParameter(dbCmd, "@para_documentnumber", DbType.Int32, documentno);
            int Count = 0;
            // count(*) always returns exactly one row, so ExecuteScalar yields a number even when
            // nothing matches. A count of 0 gives true; a count of 2 gives false.
            Count = Convert.ToInt32(dbo.ExecuteScalar(dbCmd));
            if (Count == 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns the header row of a document that is still in entry: statusflag must be '-', the
        /// status the write methods pass. Once funUploadInputEntry sets the flag to 'A', this query
        /// no longer finds the row. Unlike checkDocumentNumber, the login id must match as well.
        /// </summary>
        public DataSet FillDocumentInfo(string DataBaseName, string SchemaName, string loginid, int year, int documentno)
        {
            DataBaseHandler dbo = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            // transdate is formatted in SQL, so the DataSet column is text: two-digit day,
            // two-digit month, then the four-digit year, separated by '/'. The other columns keep
            // their database types. Those include the three property_type codes and surveynoother
            // that the single-property writers send.
            string strQry = "select articlecode,urbanrural,district_code,taluka_code,censuscode,surveyno,surveynoror,area,recentseven,to_char(transdate ,'DD/MM/YYYY') as transdate,property_type_sro,property_type_lr,property_type_other,surveynoother,amount,power,unit_type,other_rights,documentinfo";
            strQry = strQry + " from " + SchemaName + ".tblinputentry where statusflag='-' and loginid=@para_loginid and documentnumber=@para_documentnumber and docyear=@para_docyear";

            DbCommand dbCmd = dbo.SetCommandText(strQry, CommandType.Text);
            dbo.SetInParameter(dbCmd, "@para_loginid", DbType.String, loginid);
            dbo.SetInParameter(dbCmd, "@para_docyear", DbType.Int32, year);
            dbo.SetInParameter(dbCmd, "@para_documentnumber", DbType.Int32, documentno);
            DataSet ds = dbo.FillDataset(dbCmd);
            return ds;
        }

        /// <summary>
        /// Reads the same '-' header as FillDocumentInfo for a multiple-property document. The
        /// property_type codes, surveynoother and other_rights are not selected here. The
        /// per-property values come from FillPropertyDocumentInfo.
        /// </summary>
        public DataSet FillDocumentInfoMultipleProperty(string DataBaseName,string SchemaName, string loginid, int year, int documentno)
        {
            DataBaseHandler dbo = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            
            string strQry = "select articlecode,urbanrural,district_code,taluka_code,censuscode,surveyno,surveynoror,area,recentseven,to_char(transdate ,'DD/MM/YYYY') as transdate,"
                + "amount,power,unit_type,area,documentinfo";
            strQry = strQry + " from " + SchemaName + ".tblinputentry where statusflag='-' and loginid=@para_loginid and documentnumber=@para_documentnumber and docyear=@para_docyear";

            DbCommand dbCmd = dbo.SetCommandText(strQry, CommandType.Text);
            dbo.SetInParameter(dbCmd, "@para_loginid", DbType.String, loginid);
            dbo.SetInParameter(dbCmd, "@para_docyear", DbType.Int32, year);
            dbo.SetInParameter(dbCmd, "@para_documentnumber", DbType.Int32, documentno);
            DataSet ds = dbo.FillDataset(dbCmd);
            return ds;
        }

        public DataSet FillPartiesDocumentInfo(string DataBaseName,string SchemaName, string loginid, int year, int documentno, char partytype)
        {
            DataBaseHandler dbo = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            // The aliases PartyFName, PartyMName and PartyLName, together with address, are the
            // names funInsertMut_Others reads. DataTable column lookup ignores case when the name
            // is unique, so "Address" finds address. That method also needs a "flag" column, which
            // this query does not return.
            string strQry = " select partysrno as PartyNo,firstname as PartyFName,middlename as PartyMName,surname as PartyLName,address,pincode,nave_area,vikri_area,khata_no,area,ispresent,pins,mobilenumber from ";
            strQry = strQry + SchemaName + ".tblpartydetails where partytype=@para_partytype and documentnumber=@para_documentnumber and docyear=@para_docyear; ";
            DbCommand dbCmd = dbo.SetCommandText(strQry, CommandType.Text);
            dbo.SetInParameter(dbCmd, "@para_partytype", DbType.String, partytype);
            dbo.SetInParameter(dbCmd, "@para_docyear", DbType.Int32, year);
            dbo.SetInParameter(dbCmd, "@para_documentnumber", DbType.Int32, documentno);
            DataSet ds = dbo.FillDataset(dbCmd);
            return ds;
        }
        /// <summary>
        /// Returns every property row of a document for one login. Each row has attribute names
        /// resolved by rcis_uni.spgetattributenamebycode next to the raw values. The codes are also
        /// returned under the aliases sroattributecode1, sroattributecode2 and lrattributecode1,
        /// the names the multiple-property writers read from dtProperty. A table returned here
        /// therefore has the shape those methods expect.
        /// </summary>
        public DataSet FillPropertyDocumentInfo(string DataBaseName, string SchemaName, string loginid, int year, int documentno)
        {
            DataBaseHandler dbo = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            string strQry = "";
            
            
            // The name columns reuse the raw column names as aliases, such as sro_attributetype1.
            // After this query those names hold text from the function, and the numeric codes are
            // available only under the *attributecode* aliases.
            strQry += "SELECT  rcis_uni.spgetattributenamebycode(sro_attributetype1) AS sro_attributetype1 , sro_attributevalue1,";
            strQry += " rcis_uni.spgetattributenamebycode(sro_attributetype2) AS sro_attributetype2 , sro_attributevalue2,";
            strQry += " rcis_uni.spgetattributenamebycode(lr_attributetype1) AS lr_attributetype1 , lr_attributetype1,\t";
            strQry += " lr_attributevalue1,hector,aar,sqm,other_rights,sro_attributetype1 AS sroattributecode1,sro_attributetype2 AS  sroattributecode2,lr_attributetype1 AS lrattributecode1 ";
            
            strQry = strQry + " FROM   " + SchemaName + ".tblpropertydetails ";
            // documentno and year are ints written straight into the text. Only loginid travels as
            // a parameter, and a null login id is sent as "".
            strQry = strQry + " WHERE  documentnumber=" + documentno + " AND docyear=" + year + " AND  loginid =@para_loginid";
            DbCommand dbCmd = dbo.SetCommandText(strQry, CommandType.Text);
            dbo.SetInParameter(dbCmd, "@para_loginid", DbType.String, loginid ?? "");
            DataSet ds = dbo.FillDataset(dbCmd);
            return ds;
        }
        /// <summary>
        /// Saves a single-property document in one transaction. The header goes through
        /// SchemaName.sptblsingleinputentry with operation "I" and kind "S". Each purchaser,
        /// seller, agreement and other party then goes through SchemaName.spinsertpartydetails, and
        /// the work is committed. Each party type is numbered from 1 on its own, so the first
        /// purchaser and the first seller both get partysrno 1. The outcome is reported only
        /// through lblMessage.
        /// </summary>
        public void funInsertDataInputEntry(string DataBaseName, string SchemaName, string loginid, int documentno, int year, int articlecode, char urbanrural,
            string distcode, string taluka_vibhagcode, string ccode, string surveyno, string surveynoror, int surveynoOther, string surveynororOther, decimal effectarea, bool recentseven,
            int mutationno, int propertytypesro, int propertytypelr, DateTime dttran, DataTable dtPurchaser, DataTable dtSeller, DataTable dtAgree, DataTable dtOther,
            ref Label lblMessage, bool powerAut, decimal Prices, string Areatype, string userrights, string docinfo)
        {
            // The handler is created with no connection details. Until the general catch replaces
            // it, it only attaches parameters to commands built from cn and never runs them.
            DataBaseHandler dbo = new DataBaseHandler();
            // The database is chosen by putting "database = name;" in front of the configured
            // connection string. This line is outside the try, so a missing "Tahsil Connection
            // String" entry throws to the caller instead of setting lblMessage.
            String conn = "database = " + DataBaseName + ";" + ConfigurationManager.ConnectionStrings["Tahsil Connection String"].ConnectionString.ToString();
            // rW holds the header call's result. The four counters number party rows per type and
            // are never shared between types.
            int rW = 0, rwPartyP = 0, rwPartyS = 0, rwPartyA = 0, rwPartyE= 0;
           
            try
            {
                // The header and all party calls run on this one Npgsql connection and the
                // transaction begun on it.
                using (DbConnection cn = new NpgsqlConnection(conn))
                {
                    cn.Open();
                    // Every command below is enlisted in tn, so the header and all party rows
                    // commit together. Leaving this using block without Commit disposes tn, and an
                    // uncommitted transaction is rolled back on dispose.
                    using (DbTransaction tn = cn.BeginTransaction())
                    {
                        try
                        {
                            // One command object is reused for every call. Each execution is
                            // therefore followed by Parameters.Clear, because the next procedure
                            // adds its own @para_ names and leftover ones would be sent along with
                            // them.
                            using (DbCommand cmd = cn.CreateCommand())
                            {
                                cmd.Transaction = tn;
                                cmd.CommandType = CommandType.StoredProcedure;
                                // The single-property inserts send the header to
                                // sptblsingleinputentry. The multiple-property methods and
                                // funUpdateDataInputEntry use sptblinputentry.
                                cmd.CommandText = SchemaName + ".sptblsingleinputentry";
                                dbo.SetInParameter(cmd, "@para_loginid", DbType.String, loginid);
                                dbo.SetInParameter(cmd, "@para_documentnumber", DbType.Int32, documentno);
                                dbo.SetInParameter(cmd, "@para_year", DbType.Int32, year);
                                dbo.SetInParameter(cmd, "@para_articlecode", DbType.Int32, articlecode);
                                // @para_mut_type and @para_mutationno are sent as DBNull, and
                                // @para_village_code as 0, whatever the arguments hold.
                                dbo.SetInParameter(cmd, "@para_mut_type", DbType.Int32, DBNull.Value);
                                dbo.SetInParameter(cmd, "@para_censuscode", DbType.String, ccode);
                                dbo.SetInParameter(cmd, "@para_urbanrural", DbType.String, urbanrural);
                                dbo.SetInParameter(cmd, "@para_district_code", DbType.String, distcode);
                                dbo.SetInParameter(cmd, "@para_taluka_code", DbType.String, taluka_vibhagcode);
                                dbo.SetInParameter(cmd, "@para_village_code", DbType.Int32, 0);
                                dbo.SetInParameter(cmd, "@para_mutationno", DbType.Int32, DBNull.Value);
                                dbo.SetInParameter(cmd, "@para_surveyno", DbType.String, surveyno);
                                dbo.SetInParameter(cmd, "@para_surveynoror", DbType.String, surveynoror);
                                dbo.SetInParameter(cmd, "@para_area", DbType.Decimal, effectarea);
                                dbo.SetInParameter(cmd, "@para_recentseven", DbType.Boolean, recentseven);
                                // The status sent here is '-'. FillDocumentInfo filters statusflag
                                // on that value, and funUploadInputEntry later overwrites it with
                                // 'A'.
                                dbo.SetInParameter(cmd, "@para_status", DbType.String, '-');
                                dbo.SetInParameter(cmd, "@para_entrydate", DbType.DateTime, Convert.ToDateTime(func.ConvertDateToMMddyyyyFormat(DateTime.Now.ToShortTimeString())));
                                dbo.SetInParameter(cmd, "@para_ipaddress", DbType.String, "127.1.1.1");
                                // The transaction date becomes a short date string, is reformatted
                                // by func.ConvertDateToMMddyyyyFormat, and is parsed back with
                                // Convert.ToDateTime. Both the string formatting and the parsing
                                // use the current thread culture, so that culture takes part in
                                // the value stored.
                                dbo.SetInParameter(cmd, "@para_transdate", DbType.DateTime, Convert.ToDateTime(func.ConvertDateToMMddyyyyFormat(dttran.ToShortDateString())));
                                dbo.SetInParameter(cmd, "@para_propertytypesro", DbType.Int32, propertytypesro);
                                dbo.SetInParameter(cmd, "@para_propertytypelr", DbType.Int32, propertytypelr);
                                dbo.SetInParameter(cmd, "@para_propertytypeother", DbType.Int32, surveynoOther);
                                dbo.SetInParameter(cmd, "@para_surveynoother", DbType.String, surveynororOther);
                                // The kind sent here is "S"; the multiple-property methods send
                                // "M". GettypeSingleormultiple reads property_single_multiple, and
                                // funupdateFlagStatus filters on it.
                                dbo.SetInParameter(cmd, "@para_propertysinglemultiple", DbType.String, "S");
                                dbo.SetInParameter(cmd, "@para_amount", DbType.Decimal, Prices);
                                // powerAut goes in as a boolean. FillDocumentInfoFORLR later
                                // returns power cast to text.
                                dbo.SetInParameter(cmd, "@para_power", DbType.Boolean, powerAut);
                                dbo.SetInParameter(cmd, "@para_unit_type", DbType.String, Areatype);
                                dbo.SetInParameter(cmd, "@para_other_rights", DbType.String, userrights);
                                dbo.SetInParameter(cmd, "@para_oprtype", DbType.String, "I");
                                 dbo.SetInParameter(cmd, "@para_docinfo", DbType.String, docinfo);
                                dbo.SetOutParameter(cmd, "@para_id", DbType.Int32, 16);
                                // ExecuteNonQuery returns the affected-row count the provider
                                // reports for the procedure call, and a result of 0 ends the
                                // method below.
                                rW = cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();
                                // On 0 the method returns from inside the using blocks. tn is
                                // disposed without Commit, so nothing is kept, and lblMessage
                                // keeps the text set on this branch.
                                if (rW == 0)
                                {
                                    lblMessage.Text = "माहिती साठवली नाही";
                                    return;
                                }
                                else
                                {
                                    // This message is set before any party row is written and
                                    // again after Commit. If a party row fails later, a catch
                                    // block overwrites it with error text.
                                    lblMessage.Text = "माहिती साठवली";
                                }
                                
                                //writing data in Party Table For Purchaser
                                foreach (DataRow r in dtPurchaser.Rows)
                                {
                                    // Serial numbers start at 1 for each type and follow the
                                    // DataTable's row order. The same party at a different row
                                    // position gets a different partysrno.
                                    rwPartyP++;
                                    cmd.CommandText = SchemaName + ".spinsertpartydetails";

                                    dbo.SetInParameter(cmd, "@para_partysrno", DbType.Int32, rwPartyP);
                                    dbo.SetInParameter(cmd, "@para_documentnumber", DbType.Int32, documentno);
                                    dbo.SetInParameter(cmd, "@para_year", DbType.Int32, year);
                                    // Party fields are read by position: 1 to 5 are first name,
                                    // middle name, surname, address and pincode; 9 is area; 10 is
                                    // ispresent. Index 0 is not read. The caller's table must keep
                                    // this column order, which FillPartiesDocumentInfo produces.
                                    dbo.SetInParameter(cmd, "@para_firstname", DbType.String, Convert.ToString(r[1]));
                                    dbo.SetInParameter(cmd, "@para_middlename", DbType.String, Convert.ToString(r[2]));
                                    dbo.SetInParameter(cmd, "@para_surname", DbType.String, Convert.ToString(r[3]));
                                    dbo.SetInParameter(cmd, "@para_address", DbType.String, Convert.ToString(r[4]));
                                    dbo.SetInParameter(cmd, "@para_pincode", DbType.String, Convert.ToString(r[5]));
                                    // A blank nave_area is replaced with 0 in the caller's own
                                    // DataRow before conversion. Blank means "" or DBNull, since
                                    // DBNull.ToString() is "". Without this step Convert.ToDecimal
                                    // would throw and end the save in the general catch. After the
                                    // call, the caller's table holds 0 in those cells.
                                    if (r["nave_area"].ToString() == "")
                                        r["nave_area"] = 0;
                                    dbo.SetInParameter(cmd, "@para_navearea", DbType.Decimal, Convert.ToDecimal(r["nave_area"]));
                                    if (r["vikri_area"].ToString() == "")
                                        r["vikri_area"] = 0;
                                    dbo.SetInParameter(cmd, "@para_vikri", DbType.Decimal, Convert.ToDecimal(r["vikri_area"]));
                                    dbo.SetInParameter(cmd, "@para_khatano", DbType.String, Convert.ToString(r["khata_no"]));
                                    dbo.SetInParameter(cmd, "@para_area", DbType.String, Convert.ToString(r[9]));
                                    // Convert.ToBoolean accepts a bool, or the strings "True" and
                                    // "False" in any case. Other text throws a FormatException,
                                    // and DBNull throws an InvalidCastException.
                                    dbo.SetInParameter(cmd, "@para_ispresent", DbType.Boolean, Convert.ToBoolean(r[10]));
                                    dbo.SetInParameter(cmd, "@para_partytype", DbType.String, "P");

                                    dbo.SetInParameter(cmd, "@para_mobno", DbType.String, Convert.ToString(r["mobilenumber"]));
                                   
                                    cmd.ExecuteNonQuery();
                                    // Clearing after each row keeps the parameter list to exactly
                                    // one row's names. CommandText and CommandType are left as set
                                    // for the next row.
                                    cmd.Parameters.Clear();
                                }

                                //writing data for Seller
                                foreach (DataRow r in dtSeller.Rows)
                                {
                                    // Sellers restart at 1, independent of purchasers. dtSeller,
                                    // like dtPurchaser, is iterated without a null check, so both
                                    // tables must be passed even when they have no rows. A null
                                    // table throws a NullReferenceException that the general catch
                                    // handles.
                                    rwPartyS++;
                                    cmd.CommandText = SchemaName + ".spinsertpartydetails";
                                    dbo.SetInParameter(cmd, "@para_partysrno", DbType.Int32, rwPartyS);
                                    dbo.SetInParameter(cmd, "@para_documentnumber", DbType.Int32, documentno);
                                    dbo.SetInParameter(cmd, "@para_year", DbType.Int32, year);
                                    dbo.SetInParameter(cmd, "@para_firstname", DbType.String, Convert.ToString(r[1]));
                                    dbo.SetInParameter(cmd, "@para_middlename", DbType.String, Convert.ToString(r[2]));
                                    dbo.SetInParameter(cmd, "@para_surname", DbType.String, Convert.ToString(r[3]));
                                    dbo.SetInParameter(cmd, "@para_address", DbType.String, Convert.ToString(r[4]));
                                    dbo.SetInParameter(cmd, "@para_pincode", DbType.String, Convert.ToString(r[5]));
                                    if (r["nave_area"].ToString() == "")
                                        r["nave_area"] = 0;
                                    dbo.SetInParameter(cmd, "@para_navearea", DbType.Decimal, Convert.ToDecimal(r["nave_area"]));
                                    if (r["vikri_area"].ToString() == "")
                                        r["vikri_area"] = 0;
                                    dbo.SetInParameter(cmd, "@para_vikri", DbType.Decimal, Convert.ToDecimal(r["vikri_area"]));
                                    dbo.SetInParameter(cmd, "@para_khatano", DbType.String, Convert.ToString(r["khata_no"]));
                                    dbo.SetInParameter(cmd, "@para_area", DbType.String, Convert.ToString(r[9]));
                                    dbo.SetInParameter(cmd, "@para_ispresent", DbType.Boolean, Convert.ToBoolean(r[10]));
                                    // Type "S" here, "P" above, and "A" and "E" below are the
                                    // letters FillPartiesDocumentInfo filters on.
                                    dbo.SetInParameter(cmd, "@para_partytype", DbType.String, "S");

                                    dbo.SetInParameter(cmd, "@para_mobno", DbType.String, Convert.ToString(r["mobilenumber"]));
                                    
                                    cmd.ExecuteNonQuery();
                                    cmd.Parameters.Clear();
                                }

                                //writing data for Agreement parties
                                if (dtAgree != null)
                                {
                                    // dtAgree may be null and is then skipped. Unlike the
                                    // purchaser and seller loops, blank nave_area or vikri_area is
                                    // not replaced with 0 here. An empty cell makes
                                    // Convert.ToDecimal throw and sends control to the general
                                    // catch.
                                    foreach (DataRow r in dtAgree.Rows)
                                    {
                                        rwPartyA++;
                                        cmd.CommandText = SchemaName + ".spinsertpartydetails";
                                        dbo.SetInParameter(cmd, "@para_partysrno", DbType.Int32, rwPartyA);
                                        dbo.SetInParameter(cmd, "@para_documentnumber", DbType.Int32, documentno);
                                        dbo.SetInParameter(cmd, "@para_year", DbType.Int32, year);
                                        dbo.SetInParameter(cmd, "@para_firstname", DbType.String, Convert.ToString(r[1]));
                                        dbo.SetInParameter(cmd, "@para_middlename", DbType.String, Convert.ToString(r[2]));
                                        dbo.SetInParameter(cmd, "@para_surname", DbType.String, Convert.ToString(r[3]));
                                        dbo.SetInParameter(cmd, "@para_address", DbType.String, Convert.ToString(r[4]));
                                        dbo.SetInParameter(cmd, "@para_pincode", DbType.String, Convert.ToString(r[5]));
                                        dbo.SetInParameter(cmd, "@para_navearea", DbType.Decimal, Convert.ToDecimal(r["nave_area"]));
                                        dbo.SetInParameter(cmd, "@para_vikri", DbType.Decimal, Convert.ToDecimal(r["vikri_area"]));
                                        dbo.SetInParameter(cmd, "@para_khatano", DbType.String, Convert.ToString(r["khata_no"]));
                                        dbo.SetInParameter(cmd, "@para_area", DbType.String, Convert.ToString(r[9]));
                                        dbo.SetInParameter(cmd, "@para_ispresent", DbType.Boolean, Convert.ToBoolean(r[10]));
                                        dbo.SetInParameter(cmd, "@para_partytype", DbType.String, "A");

                                        dbo.SetInParameter(cmd, "@para_mobno", DbType.String, Convert.ToString(r["mobilenumber"]));
                                              
                                        cmd.ExecuteNonQuery();
                                        cmd.Parameters.Clear();
                                    }

                                }

                                //writing data for Other
                                if (dtOther != null)
                                {
                                    // dtOther is optional in the same way as dtAgree. Its rows are
                                    // stored with party type "E" and numbered from 1 separately
                                    // from the agreement parties.
                                    foreach (DataRow r in dtOther.Rows)
                                    {
                                        rwPartyE++;
                                        cmd.CommandText = SchemaName + ".spinsertpartydetails";
                                        dbo.SetInParameter(cmd, "@para_partysrno", DbType.Int32, rwPartyE);
                                        dbo.SetInParameter(cmd, "@para_documentnumber", DbType.Int32, documentno);
                                        dbo.SetInParameter(cmd, "@para_year", DbType.Int32, year);
                                        dbo.SetInParameter(cmd, "@para_firstname", DbType.String, Convert.ToString(r[1]));
                                        dbo.SetInParameter(cmd, "@para_middlename", DbType.String, Convert.ToString(r[2]));
                                        dbo.SetInParameter(cmd, "@para_surname", DbType.String, Convert.ToString(r[3]));
                                        dbo.SetInParameter(cmd, "@para_address", DbType.String, Convert.ToString(r[4]));
                                        dbo.SetInParameter(cmd, "@para_pincode", DbType.String, Convert.ToString(r[5]));
                                        dbo.SetInParameter(cmd, "@para_navearea", DbType.Decimal, Convert.ToDecimal(r["nave_area"]));
                                        dbo.SetInParameter(cmd, "@para_vikri", DbType.Decimal, Convert.ToDecimal(r["vikri_area"]));
                                        dbo.SetInParameter(cmd, "@para_khatano", DbType.String, Convert.ToString(r["khata_no"]));
                                        dbo.SetInParameter(cmd, "@para_area", DbType.String, Convert.ToString(r[9]));
                                        dbo.SetInParameter(cmd, "@para_ispresent", DbType.Boolean, Convert.ToBoolean(r[10]));
                                        dbo.SetInParameter(cmd, "@para_partytype", DbType.String, "E");
                                        dbo.SetInParameter(cmd, "@para_mobno", DbType.String, Convert.ToString(r["mobilenumber"]));
                                 
                                        cmd.ExecuteNonQuery();
                                        cmd.Parameters.Clear();
                                    }

                                }
                                // Commit is reached only when the header and every party row have
                                // run without an exception.
                                tn.Commit();
                                lblMessage.Text = "माहिती साठवली";                              
                            }
                        }
                        catch (NpgsqlException NpEx)
                        {
                            // Errors raised by Npgsql, including server errors, land here. The
                            // message carries the provider text and tn is rolled back, with no
                            // cleanup deletes.
                            lblMessage.Text = "Error : DataBase Related " + NpEx.Message;
                            tn.Rollback();
                        }
                        catch (Exception Exp)
                        {
                            // Any other exception takes this path, such as a conversion failure on
                            // a party cell. A fresh handler on DataBaseName deletes the
                            // tblinputentry row for this number, year and login. It then deletes
                            // every tblpartydetails row for this number and year, and tn is rolled
                            // back. The party delete has no login filter, so it removes all
                            // parties stored under that number and year.
                            dbo = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
                            string strQuery = "";
                            strQuery = strQuery + "delete FROM   " + SchemaName + ".tblinputentry ";
                            strQuery = strQuery + " WHERE  documentnumber=" + documentno + " AND docyear=" + year + " AND  loginid =@para_loginid";
                            DbCommand cmd = dbo.SetCommandText(strQuery, CommandType.Text);
                            dbo.SetInParameter(cmd, "@para_loginid", DbType.String, loginid ?? "");
                            dbo.ExecuteNonQuery(cmd);

                            strQuery = "";
                            strQuery = strQuery + "delete FROM   " + SchemaName + ".tblpartydetails ";
                            strQuery = strQuery + " WHERE  documentnumber=" + documentno + " AND docyear=" + year;
                            cmd = dbo.SetCommandText(strQuery, CommandType.Text);
                            dbo.ExecuteNonQuery(cmd);

                            // The exception text is written only after both deletes. If a delete
                            // throws, control moves to the outer catch, whose message replaces
                            // this one, and tn is still rolled back when its using block disposes
                            // it.
                            lblMessage.Text = "Error : " + Exp.Message; 
                            tn.Rollback();
                        }
                    }
                    // Close is skipped on the return and exception paths, but the using block
                    // disposes cn on every path.
                    cn.Close();
                }
            }
            catch (Exception Exp)
            {
                // Reached when something fails outside the inner catches, such as cn.Open or
                // BeginTransaction, or when an exception is thrown inside an inner catch block.
                lblMessage.Text = "Error : DataBase Related " + Exp.Message;          
            }
        }

        /// <summary>
        /// Inserts one row per DataRow of dt_others into Tablename through the schema's generic
        /// sp_insert procedure, all in one transaction. DataBaseName holds two parts split on '#':
        /// text placed before "database = " in the connection string, then the database name.
        /// Tablename must be schema-qualified, because its part before the first '.' selects the
        /// schema for both the procedure and m_officermast. A null dt_others makes the method do
        /// nothing and leaves lblMessage unchanged.
        /// </summary>
        public void funInsertMut_Others(string DataBaseName, string Tablename, string ccode,
            int mut_no, DataTable dt_others, ref Label lblMessage)
        {
            if (dt_others != null)
            {
                DataBaseHandler dbo = new DataBaseHandler();
                // This lookup runs before the try block. A DataBaseName without '#' makes Split
                // return one element, so [1] throws to the caller, and a failing lookup throws the
                // same way.
                string strdb = objclscommonfunedit.funReturnSingleValue(DataBaseName.Split('#')[1], Tablename.Split('.')[0] + ".m_officermast", "username", "ccode=" + QuoteLiteral(ccode) + " and user_type='1'", "");

                // The first part is placed with no separator, so a non-empty one must end with
                // ';'. For DataBaseName "#db1" and Tablename "sch.tbl", the connection string
                // starts with "database = db1;" and the procedure called is sch.sp_insert.
                string conn = DataBaseName.Split('#')[0] + "database = " + DataBaseName.Split('#')[1] + ";" + ConfigurationManager.ConnectionStrings["Tahsil Connection String"].ConnectionString.ToString();
                int rW = 0;

                try
                {
                    using (DbConnection cn = new NpgsqlConnection(conn))
                    {
                        cn.Open();
                        using (DbTransaction tn = cn.BeginTransaction())
                        {
                            try
                            {
                                using (DbCommand cmd = cn.CreateCommand())
                                {
                                    // Each row is sent as two strings: a fixed column list and a
                                    // list of SQL literals in the same order. The procedure
                                    // receives both as plain text parameters.
                                    foreach (DataRow dr in dt_others.Rows)
                                    {
                                        string strcol = "ccode,mut_no,firstname,middlename,surname,address,partytype,khata_no";

                                        // String values go through QuoteLiteral, and mut_no is
                                        // written as a bare integer. For ccode "12", mut_no 7 and
                                        // first name a'b, the value list starts E'12',7,E'a''b'.
                                        // The flag cell must hold exactly one character:
                                        // Convert.ToChar throws on an empty or longer string and
                                        // on DBNull.
                                        string strval = QuoteLiteral(ccode) + "," + mut_no + "," + QuoteLiteral(Convert.ToString(dr["PartyFName"])) +
                                            "," + QuoteLiteral(Convert.ToString(dr["PartyMName"])) + "," + QuoteLiteral(Convert.ToString(dr["PartyLName"])) +
                                            "," + QuoteLiteral(Convert.ToString(dr["Address"])) + "," + QuoteLiteral(Convert.ToString(Convert.ToChar(dr["flag"]))) +
                                             "," + QuoteLiteral(Convert.ToString(dr["khata_no"]));



                                        cmd.Transaction = tn;
                                        cmd.CommandType = CommandType.StoredProcedure;
                                        cmd.CommandText = Tablename.Split('.')[0] + ".sp_insert";
                                        dbo.SetInParameter(cmd, "@para_table_name", DbType.String, Tablename);
                                        dbo.SetInParameter(cmd, "@para_column_name", DbType.String, strcol);
                                        dbo.SetInParameter(cmd, "@para_column_value", DbType.String, strval);
                                        // rW is overwritten on every row, so the check after the
                                        // loop sees only the last row's count.
                                        rW = cmd.ExecuteNonQuery();
                                        cmd.Parameters.Clear();
                                    }

                                    // An empty dt_others leaves rW at 0. It therefore ends on the
                                    // zero-count branch without Commit, the same as a last row
                                    // that affected nothing.
                                    if (rW == 0)
                                    {
                                        lblMessage.Text = "माहिती साठवली नाही";
                                        return;
                                    }
                                    else
                                    {
                                        lblMessage.Text = "माहिती साठवली";
                                    }
                                    tn.Commit();
                                    lblMessage.Text = "माहिती साठवली";

                                }
                            }
                            catch (NpgsqlException NpEx)
                            {
                                lblMessage.Text = "Error : DataBase Related " + NpEx.Message;
                                tn.Rollback();
                            }
                            catch (Exception Exp)
                            {
                                // Unlike the document writers, this catch runs no delete cleanup.
                                // The rollback alone discards the rows inserted so far.
                                lblMessage.Text = "Error : " + Exp.Message;
                                tn.Rollback();
                            }
                        }
                        cn.Close();
                    }
                }
                catch (Exception Exp)
                {
                    lblMessage.Text = "Error : DataBase Related " + Exp.Message;
                }
            }
        }

        /// <summary>
        /// Saves only the header of a single-property document: the same header call as
        /// funInsertDataInputEntry (sptblsingleinputentry, operation "I", kind "S"), followed by
        /// Commit. No party rows are written here. funInsertSellerBuyerEntry writes a header with
        /// operation "U" plus all parties for a number and year.
        /// </summary>
        public void funInsertBasicEntry(string DataBaseName, string SchemaName, string loginid, int documentno, int year, int articlecode, char urbanrural,
            string distcode, string taluka_vibhagcode, string ccode, string surveyno, string surveynoror, int surveynoOther, string surveynororOther, decimal effectarea, bool recentseven,
            int mutationno, int propertytypesro, int propertytypelr, DateTime dttran, DataTable dtPurchaser, DataTable dtSeller, DataTable dtAgree, DataTable dtOther,
            ref Label lblMessage, bool powerAut, decimal Prices, string Areatype, string userrights, string docinfo)
        {
            DataBaseHandler dbo = new DataBaseHandler();
            String conn = "database = " + DataBaseName + ";" + ConfigurationManager.ConnectionStrings["Tahsil Connection String"].ConnectionString.ToString();
            int rW = 0;

            try
            {
                using (DbConnection cn = new NpgsqlConnection(conn))
                {
                    cn.Open();
                    using (DbTransaction tn = cn.BeginTransaction())
                    {
                        try
                        {
                            using (DbCommand cmd = cn.CreateCommand())
                            {
                                cmd.Transaction = tn;
                                cmd.CommandType = CommandType.StoredProcedure;
                                cmd.CommandText = SchemaName + ".sptblsingleinputentry";
                                dbo.SetInParameter(cmd, "@para_loginid", DbType.String, loginid);
                                dbo.SetInParameter(cmd, "@para_documentnumber", DbType.Int32, documentno);
                                dbo.SetInParameter(cmd, "@para_year", DbType.Int32, year);
                                dbo.SetInParameter(cmd, "@para_articlecode", DbType.Int32, articlecode);
                                dbo.SetInParameter(cmd, "@para_mut_type", DbType.Int32, DBNull.Value);
                                dbo.SetInParameter(cmd, "@para_censuscode", DbType.String, ccode);
                                dbo.SetInParameter(cmd, "@para_urbanrural", DbType.String, urbanrural);
                                dbo.SetInParameter(cmd, "@para_district_code", DbType.String, distcode);
                                dbo.SetInParameter(cmd, "@para_taluka_code", DbType.String, taluka_vibhagcode);
                                dbo.SetInParameter(cmd, "@para_village_code", DbType.Int32, 0);
                                dbo.SetInParameter(cmd, "@para_mutationno", DbType.Int32, DBNull.Value);
                                dbo.SetInParameter(cmd, "@para_surveyno", DbType.String, surveyno);
                                dbo.SetInParameter(cmd, "@para_surveynoror", DbType.String, surveynoror);
                                dbo.SetInParameter(cmd, "@para_area", DbType.Decimal, effectarea);
                                dbo.SetInParameter(cmd, "@para_recentseven", DbType.Boolean, recentseven);
                                dbo.SetInParameter(cmd, "@para_status", DbType.String, '-');
                                dbo.SetInParameter(cmd, "@para_entrydate", DbType.DateTime, Convert.ToDateTime(func.ConvertDateToMMddyyyyFormat(DateTime.Now.ToShortTimeString())));
                                dbo.SetInParameter(cmd, "@para_ipaddress", DbType.String, "127.1.1.1");
                                dbo.SetInParameter(cmd, "@para_transdate", DbType.DateTime, Convert.ToDateTime(func.ConvertDateToMMddyyyyFormat(dttran.ToShortDateString())));
                                dbo.SetInParameter(cmd, "@para_propertytypesro", DbType.Int32, propertytypesro);
                                dbo.SetInParameter(cmd, "@para_propertytypelr", DbType.Int32, propertytypelr);
                                dbo.SetInParameter(cmd, "@para_propertytypeother", DbType.Int32, surveynoOther);
                                dbo.SetInParameter(cmd, "@para_surveynoother", DbType.String, surveynororOther);

                                dbo.SetInParameter(cmd, "@para_propertysinglemultiple", DbType.String, "S");
                                dbo.SetInParameter(cmd, "@para_amount", DbType.Decimal, Prices);
                                dbo.SetInParameter(cmd, "@para_power", DbType.Boolean, powerAut);
                                dbo.SetInParameter(cmd, "@para_unit_type", DbType.String, Areatype);
                                dbo.SetInParameter(cmd, "@para_other_rights", DbType.String, userrights);
                                dbo.SetInParameter(cmd, "@para_oprtype", DbType.String, "I");
                                 dbo.SetInParameter(cmd, "@para_docinfo", DbType.String, docinfo);
                                dbo.SetOutParameter(cmd, "@para_id", DbType.Int32, 16);
                                rW = cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();
                                // A zero count returns before Commit, so the disposed transaction
                                // discards the header.
                                if (rW == 0)
                                {
                                    lblMessage.Text = "माहिती साठवली नाही";
                                    return;
                                }
                                else
                                {
                                    lblMessage.Text = "माहिती साठवली";
                                }
                                // Commit runs directly after the header. On success the document
                                // has a header row and no party rows from this call.
                                tn.Commit();
                                lblMessage.Text = "माहिती साठवली";
                            }
                        }
                        catch (NpgsqlException NpEx)
                        {
                            lblMessage.Text = "Error : DataBase Related " + NpEx.Message;
                            tn.Rollback();
                        }
                        catch (Exception Exp)
                        {
                            // This catch deletes the header and all party rows for this number and
                            // year, although this method writes no party rows. Parties saved
                            // earlier under the same number and year are therefore removed when a
                            // non-Npgsql exception occurs here.
                            dbo = new DataBaseHandler(DataBaseName,"Tahsil Connection String");
                            string strQuery = "";
                            strQuery = strQuery + "delete FROM   " + SchemaName + ".tblinputentry ";
                            strQuery = strQuery + " WHERE  documentnumber=" + documentno + " AND docyear=" + year + " AND  loginid =@para_loginid";
                            DbCommand cmd = dbo.SetCommandText(strQuery, CommandType.Text);
                            dbo.SetInParameter(cmd, "@para_loginid", DbType.String, loginid ?? "");
                            dbo.ExecuteNonQuery(cmd);

                            strQuery = "";
                            strQuery = strQuery + "delete FROM   " + SchemaName + ".tblpartydetails ";
                            strQuery = strQuery + " WHERE  documentnumber=" + documentno + " AND docyear=" + year;
                            cmd = dbo.SetCommandText(strQuery, CommandType.Text);
                            dbo.ExecuteNonQuery(cmd);

                            lblMessage.Text = "Error : " + Exp.Message;
                            tn.Rollback();
                        }
                    }
                    cn.Close();
                }
            }
            catch (Exception Exp)
            {
                lblMessage.Text = "Error : DataBase Related " + Exp.Message;
            }
        }

        /// <summary>
        /// Sends the single-property header with operation "U" through sptblsingleinputentry, then
        /// inserts every party, and commits once at the end. Party rows are written straight after
        /// the header call, with no branch on its result. No party rows are deleted first, unlike
        /// in funUpdateDataInputEntry.
        /// </summary>
        public void funInsertSellerBuyerEntry(string DataBaseName, string SchemaName, string loginid, int documentno, int year, int articlecode, char urbanrural,
            string distcode, string taluka_vibhagcode, string ccode, string surveyno, string surveynoror, int surveynoOther, string surveynororOther, decimal effectarea, bool recentseven,
            int mutationno, int propertytypesro, int propertytypelr, DateTime dttran, DataTable dtPurchaser, DataTable dtSeller, DataTable dtAgree, DataTable dtOther,
            ref Label lblMessage, bool powerAut, decimal Prices, string Areatype, string userrights, string docinfo)
        {
            DataBaseHandler dbo = new DataBaseHandler();
            String conn = "database = " + DataBaseName + ";" + ConfigurationManager.ConnectionStrings["Tahsil Connection String"].ConnectionString.ToString();
            int rW = 0;
            int rwPartyP = 0, rwPartyS = 0, rwPartyA = 0, rwPartyE = 0;

            try
            {
                using (DbConnection cn = new NpgsqlConnection(conn))
                {
                    cn.Open();
                    using (DbTransaction tn = cn.BeginTransaction())
                    {
                        try
                        {
                            using (DbCommand cmd = cn.CreateCommand())
                            {
                                cmd.Transaction = tn;
                                cmd.CommandType = CommandType.StoredProcedure;
                                cmd.CommandText = SchemaName + ".sptblsingleinputentry";
                                dbo.SetInParameter(cmd, "@para_loginid", DbType.String, loginid);
                                dbo.SetInParameter(cmd, "@para_documentnumber", DbType.Int32, documentno);
                                dbo.SetInParameter(cmd, "@para_year", DbType.Int32, year);
                                dbo.SetInParameter(cmd, "@para_articlecode", DbType.Int32, articlecode);
                                dbo.SetInParameter(cmd, "@para_mut_type", DbType.Int32, DBNull.Value);
                                dbo.SetInParameter(cmd, "@para_censuscode", DbType.String, ccode);
                                dbo.SetInParameter(cmd, "@para_urbanrural", DbType.String, urbanrural);
                                dbo.SetInParameter(cmd, "@para_district_code", DbType.String, distcode);
                                dbo.SetInParameter(cmd, "@para_taluka_code", DbType.String, taluka_vibhagcode);
                                dbo.SetInParameter(cmd, "@para_village_code", DbType.Int32, 0);
                                dbo.SetInParameter(cmd, "@para_mutationno", DbType.Int32, DBNull.Value);
                                dbo.SetInParameter(cmd, "@para_surveyno", DbType.String, surveyno);
                                dbo.SetInParameter(cmd, "@para_surveynoror", DbType.String, surveynoror);
                                dbo.SetInParameter(cmd, "@para_area", DbType.Decimal, effectarea);
                                dbo.SetInParameter(cmd, "@para_recentseven", DbType.Boolean, recentseven);
                                dbo.SetInParameter(cmd, "@para_status", DbType.String, '-');
                                dbo.SetInParameter(cmd, "@para_entrydate", DbType.DateTime, Convert.ToDateTime(func.ConvertDateToMMddyyyyFormat(DateTime.Now.ToShortTimeString())));
                                dbo.SetInParameter(cmd, "@para_ipaddress", DbType.String, "127.1.1.1");
                                dbo.SetInParameter(cmd, "@para_transdate", DbType.DateTime, Convert.ToDateTime(func.ConvertDateToMMddyyyyFormat(dttran.ToShortDateString())));
                                dbo.SetInParameter(cmd, "@para_propertytypesro", DbType.Int32, propertytypesro);
                                dbo.SetInParameter(cmd, "@para_propertytypelr", DbType.Int32, propertytypelr);
                                dbo.SetInParameter(cmd, "@para_propertytypeother", DbType.Int32, surveynoOther);
                                dbo.SetInParameter(cmd, "@para_surveynoother", DbType.String, surveynororOther);
                                dbo.SetInParameter(cmd, "@para_propertysinglemultiple", DbType.String, "S");
                                dbo.SetInParameter(cmd, "@para_amount", DbType.Decimal, Prices);
                                dbo.SetInParameter(cmd, "@para_power", DbType.Boolean, powerAut);
                                dbo.SetInParameter(cmd, "@para_unit_type", DbType.String, Areatype);
                                dbo.SetInParameter(cmd, "@para_other_rights", DbType.String, userrights);
                                // Operation "U" is the only difference from the header that
                                // funInsertDataInputEntry sends, which uses "I" with the same
                                // procedure and parameter list.
                                dbo.SetInParameter(cmd, "@para_oprtype", DbType.String, "U");
                                 dbo.SetInParameter(cmd, "@para_docinfo", DbType.String, docinfo);
                                dbo.SetOutParameter(cmd, "@para_id", DbType.Int32, 16);
                                rW = cmd.ExecuteNonQuery();
                                // No zero-count branch follows, so lblMessage keeps its previous
                                // text until Commit or a catch sets it.
                                cmd.Parameters.Clear();
                                //writing data in Party Table for Purchaser
                                foreach (DataRow r in dtPurchaser.Rows)
                                {
                                    // Purchaser rows are read by position as in
                                    // funInsertDataInputEntry. The pincode comes from index 5, not
                                    // from the "pins" column the multiple-property methods use.
                                    rwPartyP++;
                                    cmd.CommandText = SchemaName + ".spinsertpartydetails";

                                    dbo.SetInParameter(cmd, "@para_partysrno", DbType.Int32, rwPartyP);
                                    dbo.SetInParameter(cmd, "@para_documentnumber", DbType.Int32, documentno);
                                    dbo.SetInParameter(cmd, "@para_year", DbType.Int32, year);
                                    dbo.SetInParameter(cmd, "@para_firstname", DbType.String, Convert.ToString(r[1]));
                                    dbo.SetInParameter(cmd, "@para_middlename", DbType.String, Convert.ToString(r[2]));
                                    dbo.SetInParameter(cmd, "@para_surname", DbType.String, Convert.ToString(r[3]));
                                    dbo.SetInParameter(cmd, "@para_address", DbType.String, Convert.ToString(r[4]));
                                    dbo.SetInParameter(cmd, "@para_pincode", DbType.String, Convert.ToString(r[5]));
                                    if (r["nave_area"].ToString() == "")
                                        r["nave_area"] = 0;
                                    dbo.SetInParameter(cmd, "@para_navearea", DbType.Decimal, Convert.ToDecimal(r["nave_area"]));
                                    if (r["vikri_area"].ToString() == "")
                                        r["vikri_area"] = 0;
                                    dbo.SetInParameter(cmd, "@para_vikri", DbType.Decimal, Convert.ToDecimal(r["vikri_area"]));
                                    dbo.SetInParameter(cmd, "@para_khatano", DbType.String, Convert.ToString(r["khata_no"]));
                                    dbo.SetInParameter(cmd, "@para_area", DbType.String, Convert.ToString(r[9]));
                                    dbo.SetInParameter(cmd, "@para_ispresent", DbType.Boolean, Convert.ToBoolean(r[10]));
                                    dbo.SetInParameter(cmd, "@para_partytype", DbType.String, "P");
                                    dbo.SetInParameter(cmd, "@para_mobno", DbType.String, Convert.ToString(r["mobilenumber"]));
                                                                  
                                    cmd.ExecuteNonQuery();
                                    cmd.Parameters.Clear();
                                }

                                //writing data for Seller
                                foreach (DataRow r in dtSeller.Rows)
                                {
                                    // Sellers restart at 1 and get the same blank-to-0 step for
                                    // nave_area and vikri_area as purchasers, applied to the
                                    // caller's rows.
                                    rwPartyS++;
                                    cmd.CommandText = SchemaName + ".spinsertpartydetails";
                                    dbo.SetInParameter(cmd, "@para_partysrno", DbType.Int32, rwPartyS);
                                    dbo.SetInParameter(cmd, "@para_documentnumber", DbType.Int32, documentno);
                                    dbo.SetInParameter(cmd, "@para_year", DbType.Int32, year);
                                    dbo.SetInParameter(cmd, "@para_firstname", DbType.String, Convert.ToString(r[1]));
                                    dbo.SetInParameter(cmd, "@para_middlename", DbType.String, Convert.ToString(r[2]));
                                    dbo.SetInParameter(cmd, "@para_surname", DbType.String, Convert.ToString(r[3]));
                                    dbo.SetInParameter(cmd, "@para_address", DbType.String, Convert.ToString(r[4]));
                                    dbo.SetInParameter(cmd, "@para_pincode", DbType.String, Convert.ToString(r[5]));
                                    if (r["nave_area"].ToString() == "")
                                        r["nave_area"] = 0;
                                    dbo.SetInParameter(cmd, "@para_navearea", DbType.Decimal, Convert.ToDecimal(r["nave_area"]));
                                    if (r["vikri_area"].ToString() == "")
                                        r["vikri_area"] = 0;
                                    dbo.SetInParameter(cmd, "@para_vikri", DbType.Decimal, Convert.ToDecimal(r["vikri_area"]));
                                    dbo.SetInParameter(cmd, "@para_khatano", DbType.String, Convert.ToString(r["khata_no"]));
                                    dbo.SetInParameter(cmd, "@para_area", DbType.String, Convert.ToString(r[9]));
                                    dbo.SetInParameter(cmd, "@para_ispresent", DbType.Boolean, Convert.ToBoolean(r[10]));
                                    dbo.SetInParameter(cmd, "@para_partytype", DbType.String, "S");
                                    dbo.SetInParameter(cmd, "@para_mobno", DbType.String, Convert.ToString(r["mobilenumber"]));
                                        
                                    cmd.ExecuteNonQuery();
                                    cmd.Parameters.Clear();
                                }

                                //writing data for Agreement parties
                                if (dtAgree != null)
                                {
                                    // Agreement rows get no blank-to-0 step, so their nave_area
                                    // and vikri_area must already hold numbers.
                                    foreach (DataRow r in dtAgree.Rows)
                                    {
                                        rwPartyA++;
                                        cmd.CommandText = SchemaName + ".spinsertpartydetails";
                                        dbo.SetInParameter(cmd, "@para_partysrno", DbType.Int32, rwPartyA);
                                        dbo.SetInParameter(cmd, "@para_documentnumber", DbType.Int32, documentno);
                                        dbo.SetInParameter(cmd, "@para_year", DbType.Int32, year);
                                        dbo.SetInParameter(cmd, "@para_firstname", DbType.String, Convert.ToString(r[1]));
                                        dbo.SetInParameter(cmd, "@para_middlename", DbType.String, Convert.ToString(r[2]));
                                        dbo.SetInParameter(cmd, "@para_surname", DbType.String, Convert.ToString(r[3]));
                                        dbo.SetInParameter(cmd, "@para_address", DbType.String, Convert.ToString(r[4]));
                                        dbo.SetInParameter(cmd, "@para_pincode", DbType.String, Convert.ToString(r[5]));
                                        dbo.SetInParameter(cmd, "@para_navearea", DbType.Decimal, Convert.ToDecimal(r["nave_area"]));
                                        dbo.SetInParameter(cmd, "@para_vikri", DbType.Decimal, Convert.ToDecimal(r["vikri_area"]));
                                        dbo.SetInParameter(cmd, "@para_khatano", DbType.String, Convert.ToString(r["khata_no"]));
                                        dbo.SetInParameter(cmd, "@para_area", DbType.String, Convert.ToString(r[9]));
                                        dbo.SetInParameter(cmd, "@para_ispresent", DbType.Boolean, Convert.ToBoolean(r[10]));
                                        dbo.SetInParameter(cmd, "@para_partytype", DbType.String, "A");
                                        dbo.SetInParameter(cmd, "@para_mobno", DbType.String, Convert.ToString(r["mobilenumber"]));
                                       
                                        cmd.ExecuteNonQuery();
                                        cmd.Parameters.Clear();
                                    }

                                }

                                //writing data for Other
                                if (dtOther != null)
                                {
                                    // Other-party rows are stored with type "E" and, like
                                    // agreement rows, need numeric area cells.
                                    foreach (DataRow r in dtOther.Rows)
                                    {
                                        rwPartyE++;
                                        cmd.CommandText = SchemaName + ".spinsertpartydetails";
                                        dbo.SetInParameter(cmd, "@para_partysrno", DbType.Int32, rwPartyE);
                                        dbo.SetInParameter(cmd, "@para_documentnumber", DbType.Int32, documentno);
                                        dbo.SetInParameter(cmd, "@para_year", DbType.Int32, year);
                                        dbo.SetInParameter(cmd, "@para_firstname", DbType.String, Convert.ToString(r[1]));
                                        dbo.SetInParameter(cmd, "@para_middlename", DbType.String, Convert.ToString(r[2]));
                                        dbo.SetInParameter(cmd, "@para_surname", DbType.String, Convert.ToString(r[3]));
                                        dbo.SetInParameter(cmd, "@para_address", DbType.String, Convert.ToString(r[4]));
                                        dbo.SetInParameter(cmd, "@para_pincode", DbType.String, Convert.ToString(r[5]));
                                        dbo.SetInParameter(cmd, "@para_navearea", DbType.Decimal, Convert.ToDecimal(r["nave_area"]));
                                        dbo.SetInParameter(cmd, "@para_vikri", DbType.Decimal, Convert.ToDecimal(r["vikri_area"]));
                                        dbo.SetInParameter(cmd, "@para_khatano", DbType.String, Convert.ToString(r["khata_no"]));
                                        dbo.SetInParameter(cmd, "@para_area", DbType.String, Convert.ToString(r[9]));
                                        dbo.SetInParameter(cmd, "@para_ispresent", DbType.Boolean, Convert.ToBoolean(r[10]));
                                        dbo.SetInParameter(cmd, "@para_partytype", DbType.String, "E");
                                        dbo.SetInParameter(cmd, "@para_mobno", DbType.String, Convert.ToString(r["mobilenumber"]));
                                        cmd.ExecuteNonQuery();
                                        cmd.Parameters.Clear();
                                    }

                                }
                                // One Commit covers the header call and every party insert.
                                tn.Commit();
                                lblMessage.Text = "माहिती साठवली";
                            }
                        }
                        catch (NpgsqlException NpEx)
                        {
                            lblMessage.Text = "Error : DataBase Related " + NpEx.Message;
                            tn.Rollback();
                        }
                        catch (Exception Exp)
                        {
                            // Here Rollback runs before the cleanup deletes, and the deletes go
                            // through a new handler on DataBaseName. The header delete matches
                            // number, year and login regardless of operation "U", so a failure
                            // here can remove a header row that existed before the call. It also
                            // removes every party row of that number and year.
                            tn.Rollback();
                            dbo = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
                            string strQuery = "";
                            strQuery = strQuery + "delete FROM   " + SchemaName + ".tblinputentry ";
                            strQuery = strQuery + " WHERE  documentnumber=" + documentno + " AND docyear=" + year + " AND  loginid =@para_loginid";
                            DbCommand cmd = dbo.SetCommandText(strQuery, CommandType.Text);
                            dbo.SetInParameter(cmd, "@para_loginid", DbType.String, loginid ?? "");
                            dbo.ExecuteNonQuery(cmd);

                            strQuery = "";
                            strQuery = strQuery + "delete FROM   " + SchemaName + ".tblpartydetails ";
                            strQuery = strQuery + " WHERE  documentnumber=" + documentno + " AND docyear=" + year;
                            cmd = dbo.SetCommandText(strQuery, CommandType.Text);
                            dbo.ExecuteNonQuery(cmd);

                            lblMessage.Text = "Error : " + Exp.Message;
                        }
                    }
                    cn.Close();
                }
            }
            catch (Exception Exp)
            {
                lblMessage.Text = "Error : DataBase Related " + Exp.Message;
            }
        }



        /// <summary>
        /// Saves a multiple-property document in one transaction. The header goes through
        /// sptblinputentry with kind "M" and operation "U", then the parties, then one
        /// SchemaName.spinsertpropertydetails call per dtProperty row. Parties take their pincode
        /// from the "pins" column instead of index 5. Property rows are numbered from 1 in table
        /// order, and each carries loginid and the document-level AreaType.
        /// </summary>
        public void funInsertDataInputEntryMultipleProperty(string DataBaseName, string SchemaName, string loginid, int documentno, int year, int articlecode, char urbanrural,
          string distcode, string taluka_vibhagcode, string ccode, string surveyno, string surveynoror, int surveynoOther, string surveynororOther, decimal effectarea, bool recentseven,
          int mutationno, int propertytypesro, int propertytypelr, bool powerAut, decimal Prices, DateTime dttran, DataTable dtPurchaser, DataTable dtSeller, DataTable dtAgree, DataTable dtOther, DataTable dtProperty,
          ref Label lblMessage, string AreaType, string docinfo)
        {
            DataBaseHandler dbo = new DataBaseHandler();
            String conn = "database = " + DataBaseName + ";" + ConfigurationManager.ConnectionStrings["Tahsil Connection String"].ConnectionString.ToString();
            int rW = 0, rwPartyP = 0, rwPartyS = 0, rwPartyA = 0, rwPartyE = 0, rwProperty = 0;

            try
            {
                using (DbConnection cn = new NpgsqlConnection(conn))
                {
                    cn.Open();
                    using (DbTransaction tn = cn.BeginTransaction())
                    {
                        try
                        {
                            using (DbCommand cmd = cn.CreateCommand())
                            {
                                cmd.Transaction = tn;
                                cmd.CommandType = CommandType.StoredProcedure;
                                // The multiple-property headers use sptblinputentry. This call
                                // sends no @para_other_rights parameter, unlike the
                                // single-property headers.
                                cmd.CommandText = SchemaName + ".sptblinputentry";
                                dbo.SetInParameter(cmd, "@para_loginid", DbType.String, loginid);
                                dbo.SetInParameter(cmd, "@para_documentnumber", DbType.Int32, documentno);
                                dbo.SetInParameter(cmd, "@para_year", DbType.Int32, year);
                                dbo.SetInParameter(cmd, "@para_articlecode", DbType.Int32, articlecode);
                                dbo.SetInParameter(cmd, "@para_mut_type", DbType.Int32, DBNull.Value);
                                dbo.SetInParameter(cmd, "@para_censuscode", DbType.String, ccode);
                                dbo.SetInParameter(cmd, "@para_urbanrural", DbType.String, urbanrural);
                                dbo.SetInParameter(cmd, "@para_district_code", DbType.String, distcode);
                                dbo.SetInParameter(cmd, "@para_taluka_code", DbType.String, taluka_vibhagcode);
                                dbo.SetInParameter(cmd, "@para_village_code", DbType.Int32, 0);
                                dbo.SetInParameter(cmd, "@para_mutationno", DbType.Int32, DBNull.Value);
                                dbo.SetInParameter(cmd, "@para_surveyno", DbType.String, surveyno);
                                dbo.SetInParameter(cmd, "@para_surveynoror", DbType.String, surveynoror);
                                dbo.SetInParameter(cmd, "@para_area", DbType.Decimal, effectarea);
                                dbo.SetInParameter(cmd, "@para_recentseven", DbType.Boolean, recentseven);
                                dbo.SetInParameter(cmd, "@para_status", DbType.String, '-');
                                dbo.SetInParameter(cmd, "@para_entrydate", DbType.DateTime, Convert.ToDateTime(func.ConvertDateToMMddyyyyFormat(DateTime.Now.ToShortTimeString())));
                                dbo.SetInParameter(cmd, "@para_ipaddress", DbType.String, "127.1.1.1");
                                dbo.SetInParameter(cmd, "@para_transdate", DbType.DateTime, Convert.ToDateTime(func.ConvertDateToMMddyyyyFormat(dttran.ToShortDateString())));
                                dbo.SetInParameter(cmd, "@para_propertytypesro", DbType.Int32, propertytypesro);
                                dbo.SetInParameter(cmd, "@para_propertytypelr", DbType.Int32, propertytypelr);
                                dbo.SetInParameter(cmd, "@para_propertytypeother", DbType.Int32, surveynoOther);
                                dbo.SetInParameter(cmd, "@para_surveynoother", DbType.String, surveynororOther);
                                // Kind "M" goes into property_single_multiple. The unit type
                                // passed as AreaType here is also sent with every property row
                                // below.
                                dbo.SetInParameter(cmd, "@para_propertysinglemultiple", DbType.String, "M");
                                dbo.SetInParameter(cmd, "@para_amount", DbType.Decimal, Prices);
                                dbo.SetInParameter(cmd, "@para_power", DbType.Boolean, powerAut);
                                dbo.SetInParameter(cmd, "@para_unit_type", DbType.String, AreaType);
                                dbo.SetInParameter(cmd, "@para_oprtype", DbType.String, "U");
                                 dbo.SetInParameter(cmd, "@para_docinfo", DbType.String, docinfo);
                                dbo.SetOutParameter(cmd, "@para_id", DbType.Int32, 16);
                                rW = cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();
                                // A zero count returns before any party or property row is
                                // written, and the uncommitted header is discarded with the
                                // disposed transaction.
                                if (rW == 0)
                                {
                                    lblMessage.Text = "माहिती साठवली नाही";
                                    return;
                                }
                                else
                                {
                                    lblMessage.Text = "माहिती साठवली";
                                }

                                //writing data in Party Table for Purchaser
                                foreach (DataRow r in dtPurchaser.Rows)
                                {
                                    // Purchasers here take their pincode from r["pins"]. The other
                                    // fields keep the positions the single-property methods use.
                                    rwPartyP++;
                                    cmd.CommandText = SchemaName + ".spinsertpartydetails";

                                    dbo.SetInParameter(cmd, "@para_partysrno", DbType.Int32, rwPartyP);
                                    dbo.SetInParameter(cmd, "@para_documentnumber", DbType.Int32, documentno);
                                    dbo.SetInParameter(cmd, "@para_year", DbType.Int32, year);
                                    dbo.SetInParameter(cmd, "@para_firstname", DbType.String, Convert.ToString(r[1]));
                                    dbo.SetInParameter(cmd, "@para_middlename", DbType.String, Convert.ToString(r[2]));
                                    dbo.SetInParameter(cmd, "@para_surname", DbType.String, Convert.ToString(r[3]));
                                    dbo.SetInParameter(cmd, "@para_address", DbType.String, Convert.ToString(r[4]));
                                    dbo.SetInParameter(cmd, "@para_pincode", DbType.String, Convert.ToString(r["pins"]));
                                    if (r["nave_area"].ToString() == "")
                                        r["nave_area"] = 0;
                                    dbo.SetInParameter(cmd, "@para_navearea", DbType.Decimal, Convert.ToDecimal(r["nave_area"]));
                                    if (r["vikri_area"].ToString() == "")
                                        r["vikri_area"] = 0;
                                    dbo.SetInParameter(cmd, "@para_vikri", DbType.Decimal, Convert.ToDecimal(r["vikri_area"]));
                                    dbo.SetInParameter(cmd, "@para_khatano", DbType.String, Convert.ToString(r["khata_no"]));
                                    dbo.SetInParameter(cmd, "@para_area", DbType.String, Convert.ToString(r[9]));
                                    dbo.SetInParameter(cmd, "@para_ispresent", DbType.Boolean, Convert.ToBoolean(r[10]));
                                    dbo.SetInParameter(cmd, "@para_partytype", DbType.String, "P");

                                    dbo.SetInParameter(cmd, "@para_mobno", DbType.String, Convert.ToString(r["mobilenumber"]));
                                    cmd.ExecuteNonQuery();
                                    cmd.Parameters.Clear();
                                }

                                //writing data for Seller
                                foreach (DataRow r in dtSeller.Rows)
                                {
                                    // Sellers get the same blank-to-0 step for nave_area and
                                    // vikri_area as purchasers, and it changes the caller's rows.
                                    rwPartyS++;
                                    cmd.CommandText = SchemaName + ".spinsertpartydetails";

                                    dbo.SetInParameter(cmd, "@para_partysrno", DbType.Int32, rwPartyS);
                                    dbo.SetInParameter(cmd, "@para_documentnumber", DbType.Int32, documentno);
                                    dbo.SetInParameter(cmd, "@para_year", DbType.Int32, year);
                                    dbo.SetInParameter(cmd, "@para_firstname", DbType.String, Convert.ToString(r[1]));
                                    dbo.SetInParameter(cmd, "@para_middlename", DbType.String, Convert.ToString(r[2]));
                                    dbo.SetInParameter(cmd, "@para_surname", DbType.String, Convert.ToString(r[3]));
                                    dbo.SetInParameter(cmd, "@para_address", DbType.String, Convert.ToString(r[4]));
                                    dbo.SetInParameter(cmd, "@para_pincode", DbType.String, Convert.ToString(r["pins"]));
                                    if (r["nave_area"].ToString() == "")
                                        r["nave_area"] = 0;
                                    dbo.SetInParameter(cmd, "@para_navearea", DbType.Decimal, Convert.ToDecimal(r["nave_area"]));
                                    if (r["vikri_area"].ToString() == "")
                                        r["vikri_area"] = 0;
                                    dbo.SetInParameter(cmd, "@para_vikri", DbType.Decimal, Convert.ToDecimal(r["vikri_area"]));
                                    dbo.SetInParameter(cmd, "@para_khatano", DbType.String, Convert.ToString(r["khata_no"]));
                                    dbo.SetInParameter(cmd, "@para_area", DbType.String, Convert.ToString(r[9]));
                                    dbo.SetInParameter(cmd, "@para_ispresent", DbType.Boolean, Convert.ToBoolean(r[10]));
                                    dbo.SetInParameter(cmd, "@para_partytype", DbType.String, "S");

                                    dbo.SetInParameter(cmd, "@para_mobno", DbType.String, Convert.ToString(r["mobilenumber"]));
                                    
                                    cmd.ExecuteNonQuery();
                                    cmd.Parameters.Clear();
                                }

                                //writing data for Agreement parties
                                if (dtAgree != null)
                                {
                                    // Agreement rows and other-party rows come from optional
                                    // tables and get no blank-to-0 step, so their area cells must
                                    // convert as they are.
                                    foreach (DataRow r in dtAgree.Rows)
                                    {
                                        rwPartyA++;
                                        cmd.CommandText = SchemaName + ".spinsertpartydetails";
                                        dbo.SetInParameter(cmd, "@para_partysrno", DbType.Int32, rwPartyA);
                                        dbo.SetInParameter(cmd, "@para_documentnumber", DbType.Int32, documentno);
                                        dbo.SetInParameter(cmd, "@para_year", DbType.Int32, year);
                                        dbo.SetInParameter(cmd, "@para_firstname", DbType.String, Convert.ToString(r[1]));
                                        dbo.SetInParameter(cmd, "@para_middlename", DbType.String, Convert.ToString(r[2]));
                                        dbo.SetInParameter(cmd, "@para_surname", DbType.String, Convert.ToString(r[3]));
                                        dbo.SetInParameter(cmd, "@para_address", DbType.String, Convert.ToString(r[4]));
                                        dbo.SetInParameter(cmd, "@para_pincode", DbType.String, Convert.ToString(r["pins"]));
                                        dbo.SetInParameter(cmd, "@para_navearea", DbType.Decimal, Convert.ToDecimal(r["nave_area"]));
                                        dbo.SetInParameter(cmd, "@para_vikri", DbType.Decimal, Convert.ToDecimal(r["vikri_area"]));
                                        dbo.SetInParameter(cmd, "@para_khatano", DbType.String, Convert.ToString(r["khata_no"]));
                                        dbo.SetInParameter(cmd, "@para_area", DbType.String, Convert.ToString(r[9]));
                                        dbo.SetInParameter(cmd, "@para_ispresent", DbType.Boolean, Convert.ToBoolean(r[10]));
                                        dbo.SetInParameter(cmd, "@para_partytype", DbType.String, "A");

                                        dbo.SetInParameter(cmd, "@para_mobno", DbType.String, Convert.ToString(r["mobilenumber"]));
                                       
                                        cmd.ExecuteNonQuery();
                                        cmd.Parameters.Clear();
                                    }

                                }

                                //writing data for Other
                                if (dtOther != null)
                                {
                                    // Other parties are numbered separately from agreement
                                    // parties. Both loops read "pins" for the pincode.
                                    foreach (DataRow r in dtOther.Rows)
                                    {
                                        rwPartyE++;
                                        cmd.CommandText = SchemaName + ".spinsertpartydetails";
                                        dbo.SetInParameter(cmd, "@para_partysrno", DbType.Int32, rwPartyE);
                                        dbo.SetInParameter(cmd, "@para_documentnumber", DbType.Int32, documentno);
                                        dbo.SetInParameter(cmd, "@para_year", DbType.Int32, year);
                                        dbo.SetInParameter(cmd, "@para_firstname", DbType.String, Convert.ToString(r[1]));
                                        dbo.SetInParameter(cmd, "@para_middlename", DbType.String, Convert.ToString(r[2]));
                                        dbo.SetInParameter(cmd, "@para_surname", DbType.String, Convert.ToString(r[3]));
                                        dbo.SetInParameter(cmd, "@para_address", DbType.String, Convert.ToString(r[4]));
                                        dbo.SetInParameter(cmd, "@para_pincode", DbType.String, Convert.ToString(r["pins"]));
                                        dbo.SetInParameter(cmd, "@para_navearea", DbType.Decimal, Convert.ToDecimal(r["nave_area"]));
                                        dbo.SetInParameter(cmd, "@para_vikri", DbType.Decimal, Convert.ToDecimal(r["vikri_area"]));
                                        dbo.SetInParameter(cmd, "@para_khatano", DbType.String, Convert.ToString(r["khata_no"]));
                                        dbo.SetInParameter(cmd, "@para_area", DbType.String, Convert.ToString(r[9]));
                                        dbo.SetInParameter(cmd, "@para_ispresent", DbType.Boolean, Convert.ToBoolean(r[10]));
                                        dbo.SetInParameter(cmd, "@para_partytype", DbType.String, "E");
                                        dbo.SetInParameter(cmd, "@para_mobno", DbType.String, Convert.ToString(r["mobilenumber"]));
                                          
                                        cmd.ExecuteNonQuery();
                                        cmd.Parameters.Clear();
                                    }

                                }

                                // writing data in Property table
                                if (dtProperty != null)
                                {
                                    foreach (DataRow r in dtProperty.Rows)
                                    {
                                        // Property serials start at 1 for each call. This method
                                        // issues no delete before inserting property rows;
                                        // funUpdateDataInputEntryMultipleProperty deletes the
                                        // login's rows first.
                                        rwProperty++;
                                        cmd.CommandText = SchemaName + ".spinsertpropertydetails";
                                        dbo.SetInParameter(cmd, "@para_propertysrno", DbType.Int32, rwProperty);
                                        dbo.SetInParameter(cmd, "@para_loginid", DbType.String, loginid);
                                        dbo.SetInParameter(cmd, "@para_documentnumber", DbType.Int32, documentno);
                                        dbo.SetInParameter(cmd, "@para_docyear", DbType.Int32, year);
                                        // sroattributecode1 and lrattributecode1 go through
                                        // Convert.ToInt16 without a blank check. Each must hold a
                                        // whole number from -32768 to 32767; a blank or larger
                                        // value throws and leads to the cleanup catch.
                                        dbo.SetInParameter(cmd, "@para_sro_attributetype1", DbType.Int16, Convert.ToInt16(r["sroattributecode1"]));
                                        dbo.SetInParameter(cmd, "@para_sro_attributevalue1", DbType.String, Convert.ToString(r["sro_attributevalue1"]));
                                        // Only the second SRO code may be blank here. "" or
                                        // DBNull, which Convert.ToString turns into "", is sent as
                                        // SQL NULL.
                                        if (Convert.ToString(r["sroattributecode2"]) == "")
                                            dbo.SetInParameter(cmd, "@para_sro_attributetype2", DbType.Int16, DBNull.Value);
                                        else
                                            dbo.SetInParameter(cmd, "@para_sro_attributetype2", DbType.Int16, Convert.ToInt16(r["sroattributecode2"]));
                                        dbo.SetInParameter(cmd, "@para_sro_attributevalue2", DbType.String, Convert.ToString(r["sro_attributevalue2"]));
                                        dbo.SetInParameter(cmd, "@para_lr_attributetype1", DbType.Int16, Convert.ToInt16(r["lrattributecode1"]));
                                        dbo.SetInParameter(cmd, "@para_lr_attributevalue1", DbType.String, Convert.ToString(r["lr_attributevalue1"]));
                                        // hector, aar and sqm must be numeric: blank text makes
                                        // Convert.ToDecimal throw a FormatException, and DBNull
                                        // makes it throw an InvalidCastException.
                                        dbo.SetInParameter(cmd, "@para_hector", DbType.Decimal, Convert.ToDecimal(r["hector"]));
                                        dbo.SetInParameter(cmd, "@para_aar", DbType.Decimal, Convert.ToDecimal(r["aar"]));
                                        dbo.SetInParameter(cmd, "@para_sqm", DbType.Decimal, Convert.ToDecimal(r["sqm"]));
                                        dbo.SetInParameter(cmd, "@para_other_rights", DbType.String, Convert.ToString(r["other_rights"]));
                                        dbo.SetInParameter(cmd, "@para_unit_type", DbType.String, AreaType);
                                        cmd.ExecuteNonQuery();
                                        cmd.Parameters.Clear();
                                    }
                                }
                                // One Commit covers the header, the parties and the properties
                                // together.
                                tn.Commit();
                                lblMessage.Text = "माहिती साठवली";
                            }
                        }
                        catch (NpgsqlException NpEx)
                        {
                            lblMessage.Text = "Error : DataBase Related " + NpEx.Message;
                            tn.Rollback();
                        }
                        catch (Exception Exp)
                        {
                            // The general catch rolls back first. It then deletes the header row,
                            // filtered by login, and the party and property rows for this number
                            // and year, which are not filtered by login.
                            tn.Rollback();
                            dbo = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
                            string strQuery = "";
                            strQuery = strQuery + "delete FROM   " + SchemaName + ".tblinputentry ";
                            strQuery = strQuery + " WHERE  documentnumber=" + documentno + " AND docyear=" + year + " AND  loginid =@para_loginid";
                            DbCommand cmd = dbo.SetCommandText(strQuery, CommandType.Text);
                            dbo.SetInParameter(cmd, "@para_loginid", DbType.String, loginid ?? "");
                            dbo.ExecuteNonQuery(cmd);

                            strQuery = "";
                            strQuery = strQuery + "delete FROM   " + SchemaName + ".tblpartydetails ";
                            strQuery = strQuery + " WHERE  documentnumber=" + documentno + " AND docyear=" + year;
                            cmd = dbo.SetCommandText(strQuery, CommandType.Text);
                            dbo.ExecuteNonQuery(cmd);

                            strQuery = "";
                            strQuery = strQuery + "delete FROM   " + SchemaName + ".tblpropertydetails ";
                            strQuery = strQuery + " WHERE  documentnumber=" + documentno + " AND docyear=" + year;
                            cmd = dbo.SetCommandText(strQuery, CommandType.Text);
                            dbo.ExecuteNonQuery(cmd);

                            lblMessage.Text = "Error : " + Exp.Message;
                        }
                    }
                    cn.Close();
                }
            }
            catch (Exception Exp)
            {
                lblMessage.Text = "Error : DataBase Related " + Exp.Message;
            }
        }

        /// <summary>
        /// Writes only the multiple-property header (sptblinputentry, operation "I", kind "M") and
        /// commits. No party or property row is written, and the message is set before Commit but
        /// not again after it.
        /// </summary>
        public void funInsertBasicMultipleProperty(string DataBaseName, string SchemaName, string loginid, int documentno, int year, int articlecode, char urbanrural,
           string distcode, string taluka_vibhagcode, string ccode, string surveyno, string surveynoror, int surveynoOther, string surveynororOther, decimal effectarea, bool recentseven,
           int mutationno, int propertytypesro, int propertytypelr, bool powerAut, decimal Prices, DateTime dttran, DataTable dtPurchaser, DataTable dtSeller, DataTable dtAgree, DataTable dtOther, DataTable dtProperty,
           ref Label lblMessage, string AreaType, string docinfo)
        {
            DataBaseHandler dbo = new DataBaseHandler();
            String conn = "database = " + DataBaseName + ";" + ConfigurationManager.ConnectionStrings["Tahsil Connection String"].ConnectionString.ToString();
            int rW = 0;

            try
            {
                using (DbConnection cn = new NpgsqlConnection(conn))
                {
                    cn.Open();
                    using (DbTransaction tn = cn.BeginTransaction())
                    {
                        try
                        {
                            using (DbCommand cmd = cn.CreateCommand())
                            {
                                cmd.Transaction = tn;
                                cmd.CommandType = CommandType.StoredProcedure;
                                cmd.CommandText = SchemaName + ".sptblinputentry";
                                dbo.SetInParameter(cmd, "@para_loginid", DbType.String, loginid);
                                dbo.SetInParameter(cmd, "@para_documentnumber", DbType.Int32, documentno);
                                dbo.SetInParameter(cmd, "@para_year", DbType.Int32, year);
                                dbo.SetInParameter(cmd, "@para_articlecode", DbType.Int32, articlecode);
                                dbo.SetInParameter(cmd, "@para_mut_type", DbType.Int32, DBNull.Value);
                                dbo.SetInParameter(cmd, "@para_censuscode", DbType.String, ccode);
                                dbo.SetInParameter(cmd, "@para_urbanrural", DbType.String, urbanrural);
                                dbo.SetInParameter(cmd, "@para_district_code", DbType.String, distcode);
                                dbo.SetInParameter(cmd, "@para_taluka_code", DbType.String, taluka_vibhagcode);
                                dbo.SetInParameter(cmd, "@para_village_code", DbType.Int32, 0);
                                dbo.SetInParameter(cmd, "@para_mutationno", DbType.Int32, DBNull.Value);
                                dbo.SetInParameter(cmd, "@para_surveyno", DbType.String, surveyno);
                                dbo.SetInParameter(cmd, "@para_surveynoror", DbType.String, surveynoror);
                                dbo.SetInParameter(cmd, "@para_area", DbType.Decimal, effectarea);
                                dbo.SetInParameter(cmd, "@para_recentseven", DbType.Boolean, recentseven);
                                dbo.SetInParameter(cmd, "@para_status", DbType.String, '-');
                                dbo.SetInParameter(cmd, "@para_entrydate", DbType.DateTime, Convert.ToDateTime(func.ConvertDateToMMddyyyyFormat(DateTime.Now.ToShortTimeString())));
                                dbo.SetInParameter(cmd, "@para_ipaddress", DbType.String, "127.1.1.1");
                                dbo.SetInParameter(cmd, "@para_transdate", DbType.DateTime, Convert.ToDateTime(func.ConvertDateToMMddyyyyFormat(dttran.ToShortDateString())));
                                dbo.SetInParameter(cmd, "@para_propertytypesro", DbType.Int32, propertytypesro);
                                dbo.SetInParameter(cmd, "@para_propertytypelr", DbType.Int32, propertytypelr);
                                dbo.SetInParameter(cmd, "@para_propertytypeother", DbType.Int32, surveynoOther);
                                dbo.SetInParameter(cmd, "@para_surveynoother", DbType.String, surveynororOther);
                                dbo.SetInParameter(cmd, "@para_propertysinglemultiple", DbType.String, "M");
                                dbo.SetInParameter(cmd, "@para_amount", DbType.Decimal, Prices);
                                dbo.SetInParameter(cmd, "@para_power", DbType.Boolean, powerAut);
                                dbo.SetInParameter(cmd, "@para_unit_type", DbType.String, AreaType);
                                dbo.SetInParameter(cmd, "@para_oprtype", DbType.String, "I");
                                 dbo.SetInParameter(cmd, "@para_docinfo", DbType.String, docinfo);
                                dbo.SetOutParameter(cmd, "@para_id", DbType.Int32, 16);
                                rW = cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();
                                if (rW == 0)
                                {
                                    lblMessage.Text = "माहिती साठवली नाही";
                                    return;
                                }
                                else
                                {
                                    lblMessage.Text = "माहिती साठवली";
                                }
                                

                                tn.Commit();
                            }
                        }
                        catch (NpgsqlException NpEx)
                        {
                            lblMessage.Text = "Error : DataBase Related " + NpEx.Message;
                            tn.Rollback();
                        }
                        catch (Exception Exp)
                        {
                            // As in funInsertBasicEntry, this catch removes party and property
                            // rows for the number and year, although this call wrote none.
                            dbo = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
                            string strQuery = "";
                            strQuery = strQuery + "delete FROM   " + SchemaName + ".tblinputentry ";
                            strQuery = strQuery + " WHERE  documentnumber=" + documentno + " AND docyear=" + year + " AND  loginid =@para_loginid";
                            DbCommand cmd = dbo.SetCommandText(strQuery, CommandType.Text);
                            dbo.SetInParameter(cmd, "@para_loginid", DbType.String, loginid ?? "");
                            dbo.ExecuteNonQuery(cmd);

                            strQuery = "";
                            strQuery = strQuery + "delete FROM   " + SchemaName + ".tblpartydetails ";
                            strQuery = strQuery + " WHERE  documentnumber=" + documentno + " AND docyear=" + year;
                            cmd = dbo.SetCommandText(strQuery, CommandType.Text);
                            dbo.ExecuteNonQuery(cmd);

                            strQuery = "";
                            strQuery = strQuery + "delete FROM   " + SchemaName + ".tblpropertydetails ";
                            strQuery = strQuery + " WHERE  documentnumber=" + documentno + " AND docyear=" + year;
                            cmd = dbo.SetCommandText(strQuery, CommandType.Text);
                            dbo.ExecuteNonQuery(cmd);

                            lblMessage.Text = "Error : " + Exp.Message;
                            tn.Rollback();
                        }
                    }
                    cn.Close();
                }
            }
            catch (Exception Exp)
            {
                lblMessage.Text = "Error : DataBase Related " + Exp.Message;
            }
        }
        /// <summary>
        /// Replaces a single-property document in one transaction. It deletes all tblpartydetails
        /// rows for the number and year, sends the header with operation "U" through
        /// sptblinputentry, then reinserts every party. The delete runs inside tn, so a failure or
        /// a zero-count header rolls the old parties back in. The error catches here only roll
        /// back; no cleanup deletes run.
        /// </summary>
        public void funUpdateDataInputEntry(string DataBaseName, string SchemaName, string loginid, int documentno, int year, int articlecode, char urbanrural,
            string distcode, string taluka_vibhagcode, string ccode, string surveyno, string surveynoror, int surveynoOther, string surveynororOther, decimal effectarea, bool recentseven,
            int mutationno, int propertytypesro, int propertytypelr, DateTime dttran, DataTable dtPurchaser, DataTable dtSeller, DataTable dtAgree, DataTable dtOther,
             ref Label lblMessage, bool powerAut, decimal Prices, string Areatype, string docinfo)
        {
            DataBaseHandler dbo = new DataBaseHandler();
            String conn = "database = " + DataBaseName + ";" + ConfigurationManager.ConnectionStrings["Tahsil Connection String"].ConnectionString.ToString();
            int rW = 0, rwPartyP = 0, rwPartyS = 0, rwPartyA = 0, rwPartyE = 0;
            try
            {
                using (DbConnection cn = new NpgsqlConnection(conn))
                {
                    cn.Open();
                    using (DbTransaction tn = cn.BeginTransaction())
                    {
                        try
                        {
                            using (DbCommand cmd = cn.CreateCommand())
                            {
                                cmd.Transaction = tn;
                                // The party delete matches number and year only, so it clears that
                                // document's parties under every login.
                                string strdel = " delete from " + SchemaName + ".tblpartydetails where documentnumber=@para_documentnumber and docyear=@para_docyear; ";
                                // CommandType is switched to Text for the delete and back to
                                // StoredProcedure below. Left as Text, the procedure name would be
                                // sent as a SQL statement.
                                cmd.CommandType = CommandType.Text;
                                cmd.CommandText = strdel;
                                dbo.SetInParameter(cmd, "@para_docyear", DbType.Int32, year);
                                dbo.SetInParameter(cmd, "@para_documentnumber", DbType.Int32, documentno);
                                cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();
                                cmd.CommandType = CommandType.StoredProcedure;
                                // This single-property update goes through sptblinputentry with
                                // kind "S", whereas the single-property inserts use
                                // sptblsingleinputentry.
                                cmd.CommandText = SchemaName + ".sptblinputentry";
                                dbo.SetInParameter(cmd, "@para_loginid", DbType.String, loginid);
                                dbo.SetInParameter(cmd, "@para_documentnumber", DbType.Int32, documentno);
                                dbo.SetInParameter(cmd, "@para_year", DbType.Int32, year);
                                dbo.SetInParameter(cmd, "@para_articlecode", DbType.Int32, articlecode);
                                dbo.SetInParameter(cmd, "@para_mut_type", DbType.Int32, DBNull.Value);
                                dbo.SetInParameter(cmd, "@para_censuscode", DbType.String, ccode);
                                dbo.SetInParameter(cmd, "@para_urbanrural", DbType.String, urbanrural);
                                dbo.SetInParameter(cmd, "@para_district_code", DbType.String, distcode);
                                dbo.SetInParameter(cmd, "@para_taluka_code", DbType.String, taluka_vibhagcode);
                                dbo.SetInParameter(cmd, "@para_village_code", DbType.Int32, 0);
                                dbo.SetInParameter(cmd, "@para_mutationno", DbType.Int32, DBNull.Value);
                                dbo.SetInParameter(cmd, "@para_surveyno", DbType.String, surveyno);
                                dbo.SetInParameter(cmd, "@para_surveynoror", DbType.String, surveynoror);
                                dbo.SetInParameter(cmd, "@para_area", DbType.Decimal, effectarea);
                                dbo.SetInParameter(cmd, "@para_recentseven", DbType.Boolean, recentseven);
                                dbo.SetInParameter(cmd, "@para_status", DbType.String, '-');
                                dbo.SetInParameter(cmd, "@para_entrydate", DbType.DateTime, Convert.ToDateTime(func.ConvertDateToMMddyyyyFormat(DateTime.Now.ToShortTimeString())));
                                dbo.SetInParameter(cmd, "@para_ipaddress", DbType.String, "127.1.1.1");
                                dbo.SetInParameter(cmd, "@para_transdate", DbType.DateTime, Convert.ToDateTime(func.ConvertDateToMMddyyyyFormat(dttran.ToShortDateString())));
                                dbo.SetInParameter(cmd, "@para_propertytypesro", DbType.Int32, propertytypesro);
                                dbo.SetInParameter(cmd, "@para_propertytypelr", DbType.Int32, propertytypelr);
                                dbo.SetInParameter(cmd, "@para_propertytypeother", DbType.Int32, surveynoOther);
                                dbo.SetInParameter(cmd, "@para_surveynoother", DbType.String, surveynororOther);
                                dbo.SetInParameter(cmd, "@para_propertysinglemultiple", DbType.String, "S");
                                dbo.SetInParameter(cmd, "@para_amount", DbType.Decimal, Prices);
                                dbo.SetInParameter(cmd, "@para_power", DbType.Boolean, powerAut);
                                dbo.SetInParameter(cmd, "@para_unit_type", DbType.String, Areatype);
                                dbo.SetInParameter(cmd, "@para_oprtype", DbType.String, "U");
                                 dbo.SetInParameter(cmd, "@para_docinfo", DbType.String, docinfo);
                                dbo.SetOutParameter(cmd, "@para_id", DbType.Int32, 16);
                                rW = cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();
                                // A zero count returns before Commit, so the party delete above is
                                // rolled back too and the old parties remain.
                                if (rW == 0)
                                {
                                    lblMessage.Text = "माहिती साठवली नाही";
                                    return;
                                }
                                else
                                {
                                    lblMessage.Text = "माहिती साठवली";
                                }

                                //writing data in Party Table for Purchaser
                                foreach (DataRow r in dtPurchaser.Rows)
                                {
                                    // Parties are renumbered from 1 on every update, since all old
                                    // party rows for the number and year were deleted at the
                                    // start.
                                    rwPartyP++;
                                    cmd.CommandText = SchemaName + ".spinsertpartydetails";

                                    dbo.SetInParameter(cmd, "@para_partysrno", DbType.Int32, rwPartyP);
                                    dbo.SetInParameter(cmd, "@para_documentnumber", DbType.Int32, documentno);
                                    dbo.SetInParameter(cmd, "@para_year", DbType.Int32, year);
                                    dbo.SetInParameter(cmd, "@para_firstname", DbType.String, Convert.ToString(r[1]));
                                    dbo.SetInParameter(cmd, "@para_middlename", DbType.String, Convert.ToString(r[2]));
                                    dbo.SetInParameter(cmd, "@para_surname", DbType.String, Convert.ToString(r[3]));
                                    dbo.SetInParameter(cmd, "@para_address", DbType.String, Convert.ToString(r[4]));
                                    dbo.SetInParameter(cmd, "@para_pincode", DbType.String, Convert.ToString(r[5]));
                                    if (r["nave_area"].ToString() == "")
                                        r["nave_area"] = 0;
                                    dbo.SetInParameter(cmd, "@para_navearea", DbType.Decimal, Convert.ToDecimal(r["nave_area"]));
                                    if (r["vikri_area"].ToString() == "")
                                        r["vikri_area"] = 0;
                                    dbo.SetInParameter(cmd, "@para_vikri", DbType.Decimal, Convert.ToDecimal(r["vikri_area"]));
                                    dbo.SetInParameter(cmd, "@para_khatano", DbType.String, Convert.ToString(r["khata_no"]));
                                    dbo.SetInParameter(cmd, "@para_area", DbType.String, Convert.ToString(r[9]));
                                    dbo.SetInParameter(cmd, "@para_ispresent", DbType.Boolean, Convert.ToBoolean(r[10]));
                                    dbo.SetInParameter(cmd, "@para_partytype", DbType.String, "P");
                                    dbo.SetInParameter(cmd, "@para_mobno", DbType.String, Convert.ToString(r["mobilenumber"]));
                                    
                                    cmd.ExecuteNonQuery();
                                    cmd.Parameters.Clear();
                                }

                                //writing data for Seller
                                foreach (DataRow r in dtSeller.Rows)
                                {
                                    // Sellers restart at 1, and their pincode comes from index 5,
                                    // as in the other single-property methods.
                                    rwPartyS++;
                                    cmd.CommandText = SchemaName + ".spinsertpartydetails";
                                    dbo.SetInParameter(cmd, "@para_partysrno", DbType.Int32, rwPartyS);
                                    dbo.SetInParameter(cmd, "@para_documentnumber", DbType.Int32, documentno);
                                    dbo.SetInParameter(cmd, "@para_year", DbType.Int32, year);
                                    dbo.SetInParameter(cmd, "@para_firstname", DbType.String, Convert.ToString(r[1]));
                                    dbo.SetInParameter(cmd, "@para_middlename", DbType.String, Convert.ToString(r[2]));
                                    dbo.SetInParameter(cmd, "@para_surname", DbType.String, Convert.ToString(r[3]));
                                    dbo.SetInParameter(cmd, "@para_address", DbType.String, Convert.ToString(r[4]));
                                    dbo.SetInParameter(cmd, "@para_pincode", DbType.String, Convert.ToString(r[5]));
                                    if (r["nave_area"].ToString() == "")
                                        r["nave_area"] = 0;
                                    dbo.SetInParameter(cmd, "@para_navearea", DbType.Decimal, Convert.ToDecimal(r["nave_area"]));
                                    if (r["vikri_area"].ToString() == "")
                                        r["vikri_area"] = 0;
                                    dbo.SetInParameter(cmd, "@para_vikri", DbType.Decimal, Convert.ToDecimal(r["vikri_area"]));
                                    dbo.SetInParameter(cmd, "@para_khatano", DbType.String, Convert.ToString(r["khata_no"]));
                                    dbo.SetInParameter(cmd, "@para_area", DbType.String, Convert.ToString(r[9]));
                                    dbo.SetInParameter(cmd, "@para_ispresent", DbType.Boolean, Convert.ToBoolean(r[10]));
                                    dbo.SetInParameter(cmd, "@para_partytype", DbType.String, "S");
                                    dbo.SetInParameter(cmd, "@para_mobno", DbType.String, Convert.ToString(r["mobilenumber"]));
                                       
                                    cmd.ExecuteNonQuery();
                                    cmd.Parameters.Clear();
                                }

                                //writing data for Agreement parties
                                if (dtAgree != null)
                                {
                                    // Agreement rows, when given, are written with type "A". After
                                    // the full party delete, a null dtAgree leaves the document
                                    // with no agreement parties.
                                    foreach (DataRow r in dtAgree.Rows)
                                    {
                                        rwPartyA++;
                                        cmd.CommandText = SchemaName + ".spinsertpartydetails";
                                        dbo.SetInParameter(cmd, "@para_partysrno", DbType.Int32, rwPartyA);
                                        dbo.SetInParameter(cmd, "@para_documentnumber", DbType.Int32, documentno);
                                        dbo.SetInParameter(cmd, "@para_year", DbType.Int32, year);
                                        dbo.SetInParameter(cmd, "@para_firstname", DbType.String, Convert.ToString(r[1]));
                                        dbo.SetInParameter(cmd, "@para_middlename", DbType.String, Convert.ToString(r[2]));
                                        dbo.SetInParameter(cmd, "@para_surname", DbType.String, Convert.ToString(r[3]));
                                        dbo.SetInParameter(cmd, "@para_address", DbType.String, Convert.ToString(r[4]));
                                        dbo.SetInParameter(cmd, "@para_pincode", DbType.String, Convert.ToString(r[5]));
                                        dbo.SetInParameter(cmd, "@para_navearea", DbType.Decimal, Convert.ToDecimal(r["nave_area"]));
                                        dbo.SetInParameter(cmd, "@para_vikri", DbType.Decimal, Convert.ToDecimal(r["vikri_area"]));
                                        dbo.SetInParameter(cmd, "@para_khatano", DbType.String, Convert.ToString(r["khata_no"]));
                                        dbo.SetInParameter(cmd, "@para_area", DbType.String, Convert.ToString(r[9]));
                                        dbo.SetInParameter(cmd, "@para_ispresent", DbType.Boolean, Convert.ToBoolean(r[10]));
                                        dbo.SetInParameter(cmd, "@para_partytype", DbType.String, "A");

                                        dbo.SetInParameter(cmd, "@para_mobno", DbType.String, Convert.ToString(r["mobilenumber"]));
                                    
                                        cmd.ExecuteNonQuery();
                                        cmd.Parameters.Clear();
                                    }

                                }

                                //writing data for Other
                                if (dtOther != null)
                                {
                                    // The same holds for dtOther: passing null drops any "E"
                                    // parties the document had.
                                    foreach (DataRow r in dtOther.Rows)
                                    {
                                        rwPartyE++;
                                        cmd.CommandText = SchemaName + ".spinsertpartydetails";
                                        dbo.SetInParameter(cmd, "@para_partysrno", DbType.Int32, rwPartyE);
                                        dbo.SetInParameter(cmd, "@para_documentnumber", DbType.Int32, documentno);
                                        dbo.SetInParameter(cmd, "@para_year", DbType.Int32, year);
                                        dbo.SetInParameter(cmd, "@para_firstname", DbType.String, Convert.ToString(r[1]));
                                        dbo.SetInParameter(cmd, "@para_middlename", DbType.String, Convert.ToString(r[2]));
                                        dbo.SetInParameter(cmd, "@para_surname", DbType.String, Convert.ToString(r[3]));
                                        dbo.SetInParameter(cmd, "@para_address", DbType.String, Convert.ToString(r[4]));
                                        dbo.SetInParameter(cmd, "@para_pincode", DbType.String, Convert.ToString(r[5]));
                                        dbo.SetInParameter(cmd, "@para_navearea", DbType.Decimal, Convert.ToDecimal(r["nave_area"]));
                                        dbo.SetInParameter(cmd, "@para_vikri", DbType.Decimal, Convert.ToDecimal(r["vikri_area"]));
                                        dbo.SetInParameter(cmd, "@para_khatano", DbType.String, Convert.ToString(r["khata_no"]));
                                        dbo.SetInParameter(cmd, "@para_area", DbType.String, Convert.ToString(r[9]));
                                        dbo.SetInParameter(cmd, "@para_ispresent", DbType.Boolean, Convert.ToBoolean(r[10]));
                                        dbo.SetInParameter(cmd, "@para_partytype", DbType.String, "E");

                                        dbo.SetInParameter(cmd, "@para_mobno", DbType.String, Convert.ToString(r["mobilenumber"]));
 
                                        cmd.ExecuteNonQuery();
                                        cmd.Parameters.Clear();
                                    }

                                }
                                tn.Commit();
                                lblMessage.Text = "माहिती साठवली";
                            }
                        }
                        catch (NpgsqlException NpEx)
                        {
                            lblMessage.Text = "Error : DataBase Related " + NpEx.Message;
                            tn.Rollback();
                        }
                        catch (Exception Exp)
                        {
                            // Unlike funInsertDataInputEntry, no cleanup deletes run here. Rolling
                            // back restores the parties deleted at the start and the header as it
                            // was.
                            lblMessage.Text = "Error : " + Exp.Message;
                            tn.Rollback();
                        }
                    }
                    cn.Close();
                }
            }
            catch (Exception Exp)
            {
                lblMessage.Text = "Error : DataBase Related " + Exp.Message;
            }
        }

        /// <summary>
        /// Replaces a multiple-property document in one transaction. It deletes the login's
        /// property rows and all party rows for the number and year, then sends the "M" header with
        /// operation "U". It then reinserts the parties, with pincode from "pins", and the
        /// properties. Blank property codes and values are handled per field, more widely than in
        /// funInsertDataInputEntryMultipleProperty. Errors only roll back.
        /// </summary>
        public void funUpdateDataInputEntryMultipleProperty(string DataBaseName, string SchemaName, string loginid, int documentno, int year, int articlecode, char urbanrural,
           string distcode, string taluka_vibhagcode, string ccode, string surveyno, string surveynoror, int surveynoOther, string surveynororOther, decimal effectarea, bool recentseven,
           int mutationno, int propertytypesro, int propertytypelr, bool powerAut, decimal Prices, DateTime dttran, DataTable dtPurchaser, DataTable dtSeller, DataTable dtAgree, DataTable dtOther, DataTable dtProperty,
           ref Label lblMessage, string AreaType, string docinfo)
        {
            DataBaseHandler dbo = new DataBaseHandler();
            String conn = "database = " + DataBaseName + ";" + ConfigurationManager.ConnectionStrings["Tahsil Connection String"].ConnectionString.ToString();
            int rW = 0, rwPartyP = 0, rwPartyS = 0, rwPartyA = 0, rwPartyE = 0, rwProperty = 0;

            try
            {
                using (DbConnection cn = new NpgsqlConnection(conn))
                {
                    cn.Open();
                    using (DbTransaction tn = cn.BeginTransaction())
                    {
                        try
                        {
                            using (DbCommand cmd = cn.CreateCommand())
                            {
                                cmd.Transaction = tn;
                                    
                                // Property rows are deleted only for this login, while the party
                                // delete below matches number and year alone.
                                string strdel = " delete from " + SchemaName + ".tblpropertydetails where documentnumber=@para_documentnumber and docyear=@para_docyear and loginid=@para_loginid; ";
                                cmd.CommandType = CommandType.Text;
                                cmd.CommandText = strdel;
                                dbo.SetInParameter(cmd, "@para_docyear", DbType.Int32, year);
                                dbo.SetInParameter(cmd, "@para_documentnumber", DbType.Int32, documentno);
                                dbo.SetInParameter(cmd, "@para_loginid", DbType.String, loginid);
                                cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();
                                        
                                        
                                // CommandType is still Text from the previous delete, so only the
                                // text and the parameters change here.
                                strdel = " delete from " + SchemaName + ".tblpartydetails where documentnumber=@para_documentnumber and docyear=@para_docyear; ";
                                cmd.CommandText = strdel;
                                dbo.SetInParameter(cmd, "@para_docyear", DbType.Int32, year);
                                dbo.SetInParameter(cmd, "@para_documentnumber", DbType.Int32, documentno);
                                cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();
                                cmd.CommandType = CommandType.StoredProcedure;
                                cmd.CommandText = SchemaName + ".sptblinputentry";
                                dbo.SetInParameter(cmd, "@para_loginid", DbType.String, loginid);
                                dbo.SetInParameter(cmd, "@para_documentnumber", DbType.Int32, documentno);
                                dbo.SetInParameter(cmd, "@para_year", DbType.Int32, year);
                                dbo.SetInParameter(cmd, "@para_articlecode", DbType.Int32, articlecode);
                                dbo.SetInParameter(cmd, "@para_mut_type", DbType.Int32, DBNull.Value);
                                dbo.SetInParameter(cmd, "@para_censuscode", DbType.String, ccode);
                                dbo.SetInParameter(cmd, "@para_urbanrural", DbType.String, urbanrural);
                                dbo.SetInParameter(cmd, "@para_district_code", DbType.String, distcode);
                                dbo.SetInParameter(cmd, "@para_taluka_code", DbType.String, taluka_vibhagcode);
                                dbo.SetInParameter(cmd, "@para_village_code", DbType.Int32, 0);
                                dbo.SetInParameter(cmd, "@para_mutationno", DbType.Int32, DBNull.Value);
                                dbo.SetInParameter(cmd, "@para_surveyno", DbType.String, surveyno);
                                dbo.SetInParameter(cmd, "@para_surveynoror", DbType.String, surveynoror);
                                dbo.SetInParameter(cmd, "@para_area", DbType.Decimal, effectarea);
                                dbo.SetInParameter(cmd, "@para_recentseven", DbType.Boolean, recentseven);
                                dbo.SetInParameter(cmd, "@para_status", DbType.String, '-');
                                dbo.SetInParameter(cmd, "@para_entrydate", DbType.DateTime, Convert.ToDateTime(func.ConvertDateToMMddyyyyFormat(DateTime.Now.ToShortTimeString())));
                                dbo.SetInParameter(cmd, "@para_ipaddress", DbType.String, "127.1.1.1");
                                dbo.SetInParameter(cmd, "@para_transdate", DbType.DateTime, Convert.ToDateTime(func.ConvertDateToMMddyyyyFormat(dttran.ToShortDateString())));
                                dbo.SetInParameter(cmd, "@para_propertytypesro", DbType.Int32, propertytypesro);
                                dbo.SetInParameter(cmd, "@para_propertytypelr", DbType.Int32, propertytypelr);
                                dbo.SetInParameter(cmd, "@para_propertytypeother", DbType.Int32, surveynoOther);
                                dbo.SetInParameter(cmd, "@para_surveynoother", DbType.String, surveynororOther);
                                dbo.SetInParameter(cmd, "@para_propertysinglemultiple", DbType.String, "M");
                                dbo.SetInParameter(cmd, "@para_amount", DbType.Decimal, Prices);
                                dbo.SetInParameter(cmd, "@para_power", DbType.Boolean, powerAut);
                                dbo.SetInParameter(cmd, "@para_unit_type", DbType.String, AreaType);

                                dbo.SetInParameter(cmd, "@para_oprtype", DbType.String, "U");
                                 dbo.SetInParameter(cmd, "@para_docinfo", DbType.String, docinfo);
                                dbo.SetOutParameter(cmd, "@para_id", DbType.Int32, 16);
                                rW = cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();
                                // A zero count returns without Commit, which undoes both deletes
                                // along with the header call.
                                if (rW == 0)
                                {
                                    lblMessage.Text = "माहिती साठवली नाही";
                                    return;
                                }
                                else
                                {
                                    lblMessage.Text = "माहिती साठवली";
                                }

                                //writing data in Party Table for Purchaser
                                foreach (DataRow r in dtPurchaser.Rows)
                                {
                                    rwPartyP++;
                                    cmd.CommandText = SchemaName + ".spinsertpartydetails";

                                    dbo.SetInParameter(cmd, "@para_partysrno", DbType.Int32, rwPartyP);
                                    dbo.SetInParameter(cmd, "@para_documentnumber", DbType.Int32, documentno);
                                    dbo.SetInParameter(cmd, "@para_year", DbType.Int32, year);
                                    dbo.SetInParameter(cmd, "@para_firstname", DbType.String, Convert.ToString(r[1]));
                                    dbo.SetInParameter(cmd, "@para_middlename", DbType.String, Convert.ToString(r[2]));
                                    dbo.SetInParameter(cmd, "@para_surname", DbType.String, Convert.ToString(r[3]));
                                    dbo.SetInParameter(cmd, "@para_address", DbType.String, Convert.ToString(r[4]));
                                    dbo.SetInParameter(cmd, "@para_pincode", DbType.String, Convert.ToString(r["pins"]));
                                    if (r["nave_area"].ToString() == "")
                                        r["nave_area"] = 0;
                                    dbo.SetInParameter(cmd, "@para_navearea", DbType.Decimal, Convert.ToDecimal(r["nave_area"]));
                                    if (r["vikri_area"].ToString() == "")
                                        r["vikri_area"] = 0;
                                    dbo.SetInParameter(cmd, "@para_vikri", DbType.Decimal, Convert.ToDecimal(r["vikri_area"]));
                                    dbo.SetInParameter(cmd, "@para_khatano", DbType.String, Convert.ToString(r["khata_no"]));
                                    dbo.SetInParameter(cmd, "@para_area", DbType.String, Convert.ToString(r[9]));
                                    dbo.SetInParameter(cmd, "@para_ispresent", DbType.Boolean, Convert.ToBoolean(r[10]));
                                    dbo.SetInParameter(cmd, "@para_partytype", DbType.String, "P");
                                    dbo.SetInParameter(cmd, "@para_mobno", DbType.String, Convert.ToString(r["mobilenumber"]));
                                       
                                    cmd.ExecuteNonQuery();
                                    cmd.Parameters.Clear();
                                }

                                //writing data for Seller
                                foreach (DataRow r in dtSeller.Rows)
                                {
                                    rwPartyS++;
                                    cmd.CommandText = SchemaName + ".spinsertpartydetails";

                                    dbo.SetInParameter(cmd, "@para_partysrno", DbType.Int32, rwPartyS);
                                    dbo.SetInParameter(cmd, "@para_documentnumber", DbType.Int32, documentno);
                                    dbo.SetInParameter(cmd, "@para_year", DbType.Int32, year);
                                    dbo.SetInParameter(cmd, "@para_firstname", DbType.String, Convert.ToString(r[1]));
                                    dbo.SetInParameter(cmd, "@para_middlename", DbType.String, Convert.ToString(r[2]));
                                    dbo.SetInParameter(cmd, "@para_surname", DbType.String, Convert.ToString(r[3]));
                                    dbo.SetInParameter(cmd, "@para_address", DbType.String, Convert.ToString(r[4]));
                                    dbo.SetInParameter(cmd, "@para_pincode", DbType.String, Convert.ToString(r["pins"]));
                                    if (r["nave_area"].ToString() == "")
                                        r["nave_area"] = 0;
                                    dbo.SetInParameter(cmd, "@para_navearea", DbType.Decimal, Convert.ToDecimal(r["nave_area"]));
                                    if (r["vikri_area"].ToString() == "")
                                        r["vikri_area"] = 0;
                                    dbo.SetInParameter(cmd, "@para_vikri", DbType.Decimal, Convert.ToDecimal(r["vikri_area"]));
                                    dbo.SetInParameter(cmd, "@para_khatano", DbType.String, Convert.ToString(r["khata_no"]));
                                    dbo.SetInParameter(cmd, "@para_area", DbType.String, Convert.ToString(r[9]));
                                    dbo.SetInParameter(cmd, "@para_ispresent", DbType.Boolean, Convert.ToBoolean(r[10]));
                                    dbo.SetInParameter(cmd, "@para_partytype", DbType.String, "S");

                                    dbo.SetInParameter(cmd, "@para_mobno", DbType.String, Convert.ToString(r["mobilenumber"]));
                                      
                                    cmd.ExecuteNonQuery();
                                    cmd.Parameters.Clear();
                                }

                                //writing data for Agreement parties
                                if (dtAgree != null)
                                {
                                    // Because every party row of the number and year was deleted
                                    // above, a null dtAgree or dtOther leaves the document without
                                    // parties of that type.
                                    foreach (DataRow r in dtAgree.Rows)
                                    {
                                        rwPartyA++;
                                        cmd.CommandText = SchemaName + ".spinsertpartydetails";
                                        dbo.SetInParameter(cmd, "@para_partysrno", DbType.Int32, rwPartyA);
                                        dbo.SetInParameter(cmd, "@para_documentnumber", DbType.Int32, documentno);
                                        dbo.SetInParameter(cmd, "@para_year", DbType.Int32, year);
                                        dbo.SetInParameter(cmd, "@para_firstname", DbType.String, Convert.ToString(r[1]));
                                        dbo.SetInParameter(cmd, "@para_middlename", DbType.String, Convert.ToString(r[2]));
                                        dbo.SetInParameter(cmd, "@para_surname", DbType.String, Convert.ToString(r[3]));
                                        dbo.SetInParameter(cmd, "@para_address", DbType.String, Convert.ToString(r[4]));
                                        dbo.SetInParameter(cmd, "@para_pincode", DbType.String, Convert.ToString(r["pins"]));
                                        dbo.SetInParameter(cmd, "@para_navearea", DbType.Decimal, Convert.ToDecimal(r["nave_area"]));
                                        dbo.SetInParameter(cmd, "@para_vikri", DbType.Decimal, Convert.ToDecimal(r["vikri_area"]));
                                        dbo.SetInParameter(cmd, "@para_khatano", DbType.String, Convert.ToString(r["khata_no"]));
                                        dbo.SetInParameter(cmd, "@para_area", DbType.String, Convert.ToString(r[9]));
                                        dbo.SetInParameter(cmd, "@para_ispresent", DbType.Boolean, Convert.ToBoolean(r[10]));
                                        dbo.SetInParameter(cmd, "@para_partytype", DbType.String, "A");

                                        dbo.SetInParameter(cmd, "@para_mobno", DbType.String, Convert.ToString(r["mobilenumber"]));
                                   
                                        cmd.ExecuteNonQuery();
                                        cmd.Parameters.Clear();
                                    }

                                }

                                //writing data for Other
                                if (dtOther != null)
                                {
                                    foreach (DataRow r in dtOther.Rows)
                                    {
                                        rwPartyE++;
                                        cmd.CommandText = SchemaName + ".spinsertpartydetails";
                                        dbo.SetInParameter(cmd, "@para_partysrno", DbType.Int32, rwPartyE);
                                        dbo.SetInParameter(cmd, "@para_documentnumber", DbType.Int32, documentno);
                                        dbo.SetInParameter(cmd, "@para_year", DbType.Int32, year);
                                        dbo.SetInParameter(cmd, "@para_firstname", DbType.String, Convert.ToString(r[1]));
                                        dbo.SetInParameter(cmd, "@para_middlename", DbType.String, Convert.ToString(r[2]));
                                        dbo.SetInParameter(cmd, "@para_surname", DbType.String, Convert.ToString(r[3]));
                                        dbo.SetInParameter(cmd, "@para_address", DbType.String, Convert.ToString(r[4]));
                                        dbo.SetInParameter(cmd, "@para_pincode", DbType.String, Convert.ToString(r["pins"]));
                                        dbo.SetInParameter(cmd, "@para_navearea", DbType.Decimal, Convert.ToDecimal(r["nave_area"]));
                                        dbo.SetInParameter(cmd, "@para_vikri", DbType.Decimal, Convert.ToDecimal(r["vikri_area"]));
                                        dbo.SetInParameter(cmd, "@para_khatano", DbType.String, Convert.ToString(r["khata_no"]));
                                        dbo.SetInParameter(cmd, "@para_area", DbType.String, Convert.ToString(r[9]));
                                        dbo.SetInParameter(cmd, "@para_ispresent", DbType.Boolean, Convert.ToBoolean(r[10]));
                                        dbo.SetInParameter(cmd, "@para_partytype", DbType.String, "E");
                                        dbo.SetInParameter(cmd, "@para_mobno", DbType.String, Convert.ToString(r["mobilenumber"]));
 
                                        cmd.ExecuteNonQuery();
                                        cmd.Parameters.Clear();
                                    }

                                }

                                // writing data in Property table
                                if (dtProperty != null)
                                {
                                    foreach (DataRow r in dtProperty.Rows)
                                    {
                                        // Property serials restart at 1 because the login's old
                                        // property rows were deleted above.
                                        rwProperty++;
                                        cmd.CommandText = SchemaName + ".spinsertpropertydetails";
                                        dbo.SetInParameter(cmd, "@para_propertysrno", DbType.Int32, rwProperty);
                                        dbo.SetInParameter(cmd, "@para_loginid", DbType.String, loginid);
                                        dbo.SetInParameter(cmd, "@para_documentnumber", DbType.Int32, documentno);
                                        dbo.SetInParameter(cmd, "@para_docyear", DbType.Int32, year);
                                        dbo.SetInParameter(cmd, "@para_sro_attributetype1", DbType.Int16, Convert.ToInt16(r["sroattributecode1"]));
                                        dbo.SetInParameter(cmd, "@para_sro_attributevalue1", DbType.String, Convert.ToString(r["sro_attributevalue1"]));
                                        // Blank handling differs by field. A blank
                                        // sroattributecode2 is sent as NULL, while a blank
                                        // sro_attributevalue2 is sent as "", the same value the
                                        // plain conversion gives. sroattributecode1 has no check
                                        // and must hold an Int16.
                                        if (Convert.ToString(r["sroattributecode2"]) == "")
                                            dbo.SetInParameter(cmd, "@para_sro_attributetype2", DbType.Int16, DBNull.Value);
                                        else
                                            dbo.SetInParameter(cmd, "@para_sro_attributetype2", DbType.Int16, Convert.ToInt16(r["sroattributecode2"]));
                                        if (Convert.ToString(r["sro_attributevalue2"]) == "")
                                            dbo.SetInParameter(cmd, "@para_sro_attributevalue2", DbType.String, "");
                                        else
                                            dbo.SetInParameter(cmd, "@para_sro_attributevalue2", DbType.String, Convert.ToString(r["sro_attributevalue2"]));
                                        // A blank LR code or LR value is sent as NULL. When
                                        // FillPropertyDocumentInfo reads such a row back,
                                        // Convert.ToString turns the NULL into "", so the same row
                                        // passes this check again on the next update.
                                        if (Convert.ToString(r["lrattributecode1"]) == "")
                                            dbo.SetInParameter(cmd, "@para_lr_attributetype1", DbType.Int16, DBNull.Value);
                                        else
                                            dbo.SetInParameter(cmd, "@para_lr_attributetype1", DbType.Int16, Convert.ToInt16(r["lrattributecode1"]));
                                        if (Convert.ToString(r["lr_attributevalue1"]) == "")
                                            dbo.SetInParameter(cmd, "@para_lr_attributevalue1", DbType.String, DBNull.Value);                                           
                                        else
                                            dbo.SetInParameter(cmd, "@para_lr_attributevalue1", DbType.String, Convert.ToString(r["lr_attributevalue1"]));


  
                                        // The three area values have no blank check, unlike the
                                        // codes above, and must convert to decimal.
                                        dbo.SetInParameter(cmd, "@para_hector", DbType.Decimal, Convert.ToDecimal(r["hector"]));
                                        dbo.SetInParameter(cmd, "@para_aar", DbType.Decimal, Convert.ToDecimal(r["aar"]));
                                        dbo.SetInParameter(cmd, "@para_sqm", DbType.Decimal, Convert.ToDecimal(r["sqm"]));
                                        dbo.SetInParameter(cmd, "@para_other_rights", DbType.String, Convert.ToString(r["other_rights"]));
                                        dbo.SetInParameter(cmd, "@para_unit_type", DbType.String, AreaType);
                                        cmd.ExecuteNonQuery();
                                        cmd.Parameters.Clear();
                                    }
                                }
                                tn.Commit();
                                lblMessage.Text = "माहिती साठवली";
                            }
                        }
                        catch (NpgsqlException NpEx)
                        {
                            lblMessage.Text = "Error : DataBase Related " + NpEx.Message;
                            tn.Rollback();
                        }
                        catch (Exception Exp)
                        {
                            // No cleanup deletes run here. Rolling back restores the property and
                            // party rows deleted at the start.
                            lblMessage.Text = "Error : " + Exp.Message;
                            tn.Rollback();
                        }
                    }
                    cn.Close();
                }
            }
            catch (Exception Exp)
            {
                lblMessage.Text = "Error : DataBase Related " + Exp.Message;
            }
        }

        /// <summary>
        /// Deletes a document's header row for this login, then every party row of that number and
        /// year, using one handler and two commands, and sets a fixed message. There is no try
        /// block, so any failure throws to the caller, and the message is set only after both
        /// deletes return. tblpropertydetails is not touched here; funtDeleteRecord deletes from
        /// tables named in a list.
        /// </summary>
        public void funDeleteDataInputEntry(string DataBaseName,string  SchemaName, string loginid, int documentno, int year, ref Label lblMessage)
        {
            DataBaseHandler dbo = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
             string strQry;
            DbCommand dbCmd;

            strQry = "delete from " + SchemaName + ".tblinputentry where loginid=@para_loginid and documentnumber=@para_documentnumber and docyear=@para_docyear";
            dbCmd = dbo.SetCommandText(strQry, CommandType.Text);
            dbo.SetInParameter(dbCmd, "@para_loginid", DbType.String, loginid);
            dbo.SetInParameter(dbCmd, "@para_docyear", DbType.Int32, year);
            dbo.SetInParameter(dbCmd, "@para_documentnumber", DbType.Int32, documentno);
            dbo.ExecuteNonQuery(dbCmd);

            // The party delete has no login filter, matching the party deletes in the update
            // methods.
            strQry = " delete from " + SchemaName + ".tblpartydetails where documentnumber=@para_documentnumber and docyear=@para_docyear; ";
            dbCmd = dbo.SetCommandText(strQry, CommandType.Text);
            dbo.SetInParameter(dbCmd, "@para_docyear", DbType.Int32, year);
            dbo.SetInParameter(dbCmd, "@para_documentnumber", DbType.Int32, documentno);
            dbo.ExecuteNonQuery(dbCmd);
            lblMessage.Text = " माहिती मिटवली ";
        }

        /// <summary>
        /// Sets statusflag to 'A' on the header for this login, number and year, whatever value it
        /// held before. 'A' headers are the rows the FORLR readers select.
        /// </summary>
        public void funUploadInputEntry(string DataBaseName,string SchemaName, string loginid, int documentno, int year, ref Label lblMessage)
        {
            DataBaseHandler dbo = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            try
            {
                string strQry;
                DbCommand dbCmd;

                strQry = "update " + SchemaName + ".tblinputentry set statusflag='A' where loginid=@para_loginid and documentnumber=@para_documentnumber and docyear=@para_docyear";
                dbCmd = dbo.SetCommandText(strQry, CommandType.Text);
                dbo.SetInParameter(dbCmd, "@para_loginid", DbType.String, loginid);
                dbo.SetInParameter(dbCmd, "@para_docyear", DbType.Int32, year);
                dbo.SetInParameter(dbCmd, "@para_documentnumber", DbType.Int32, documentno);
                
                // The affected-row count is not read, so a key that matches no row still gets the
                // message on the next line. The other message appears only when an exception is
                // thrown.
                dbo.ExecuteNonQuery(dbCmd);
                
                lblMessage.Text = " दस्त अपलोड केला.";
              
            }
            catch
            {
                lblMessage.Text = " दस्त अपलोड झाला नाही ";
            }
            
        }

        /// <summary>
        /// Counts m_officermast rows with this ccode that have a fpusers1 row with the same
        /// username, both tables in the given schema. One officer with two matching fpusers1 rows
        /// counts as 2. The count comes back as a string such as "0", so a check for no match
        /// compares against "0". A null ccode is sent as "".
        /// </summary>
        public string funCCodeChekinOffimastfpuser(string DataBaseName, string SchemaName, string ccode)
        {
            string strQry = "select count(*)";
            strQry = strQry + " from " + SchemaName + ".m_officermast i," + SchemaName + ".fpusers1 j  ";
            strQry = strQry + " where i.ccode=@para_ccode and  j.username=i.username";
            DataBaseHandler dbo = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DbCommand dbCmd = dbo.SetCommandText(strQry, CommandType.Text);
            dbo.SetInParameter(dbCmd, "@para_ccode", DbType.String, ccode ?? "");
            string rtnStr = Convert.ToString(dbo.ExecuteScalar(dbCmd));
            return rtnStr;
        }

        /// <summary>
        /// Deletes one document's rows from each table named in a comma-separated list, all in
        /// SchemaName; for "tblpartydetails,tblpropertydetails" it issues two deletes. Each table
        /// gets a new handler and command, with no transaction object here. An exception on one
        /// table stops the loop after the earlier deletes have already been issued.
        /// </summary>
        public void  funtDeleteRecord(string DataBaseName,string SchemaName,string tablename, int documentno, int docyear)
        {
            string[] tables = tablename.Split(',');
           
            for (int i = 0; i < tables.Length; i++)
            {
                string query = "delete from ";
                query = query + SchemaName + "." + tables[i];
                // docyear and documentnumber are ints written into the text. List entries are used
                // exactly as split, so a space after a comma becomes part of the table name.
                query = query + " where docyear=" + docyear + " and documentnumber=" + documentno;
                DataBaseHandler dbo = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
                DbCommand dbCmd = dbo.SetCommandText(query, CommandType.Text);
                dbo.ExecuteNonQuery(dbCmd);
            }
        }


        /// <summary>
        /// Returns statusflag and property_single_multiple for every header with this number and
        /// year, under any login, as one row per matching header.
        /// </summary>
        public DataSet funCurrentflag(string DataBaseName, string SchemaName, int documentno, int docyear)
        {
            string query = "select statusflag,property_single_multiple from ";
            query = query + SchemaName + ".tblinputentry";
            query = query + " where docyear=" + docyear + " and documentnumber=" + documentno;
            DataBaseHandler dbo = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DbCommand dbCmd = dbo.SetCommandText(query, CommandType.Text);
            DataSet ds = dbo.FillDataset(dbCmd);
            return ds;
        }

        /// <summary>
        /// Sets statusflag to flag on headers with this number and year whose
        /// property_single_multiple equals doctype. With doctype "S", a header stored with "M" is
        /// left unchanged. A null flag or doctype is sent as "".
        /// </summary>
        public void funupdateFlagStatus(string DataBaseName, string SchemaName, int documentno, int docyear, string doctype, string flag)
        {
            string query = "update ";
            query = query + SchemaName + ".tblinputentry set statusflag=@para_flag";
            query = query + " where docyear=" + docyear + " and documentnumber=" + documentno + " and property_single_multiple=@para_doctype";
            DataBaseHandler dbo = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DbCommand dbCmd = dbo.SetCommandText(query, CommandType.Text);
            dbo.SetInParameter(dbCmd, "@para_flag", DbType.String, flag ?? "");
            dbo.SetInParameter(dbCmd, "@para_doctype", DbType.String, doctype ?? "");
            dbo.ExecuteNonQuery(dbCmd);

        }

        /// <summary>
        /// Returns one display row per 'A' header with this number and year, turning codes into
        /// names with scalar subqueries against rcis_uni masters and the schema's m_village_census.
        /// Each subquery must return at most one row, because PostgreSQL raises an error when a
        /// scalar subquery returns more. A subquery with no match gives NULL in that column.
        /// </summary>
        public DataSet FillDocumentInfoFORLR(string DataBaseName, string SchemaName, int year, int documentno)
        {
            DataBaseHandler dbo = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            string strQry = "select (select taluka_name  from rcis_uni.m_taluka_census where tblinputentry.taluka_code=m_taluka_census.taluka_code)as Taluka,";
          strQry=strQry +"(select village_name  from "+SchemaName+".m_village_census where tblinputentry.censuscode=m_village_census.ccode)as Villge,docyear,documentnumber,";
          strQry += "to_char(transdate ,'DD/MM/YYYY') as transdate,";
          strQry += "(select mri_attribute_name from rcis_uni.tblattributemaster where tblattributemaster.ri_attribute_code=tblinputentry.property_type_sro) as Attributetype1,surveyno as SurveyNo1,";
          // EffectArea joins the area as text, a '.', and unit_type: area 2.5 with unit type X
          // gives "2.5.X". textcat returns NULL when an argument is NULL, so a NULL unit_type
          // makes the whole value NULL.
          strQry += "TEXTCAT(textcat(cast(area as text),text '.'),unit_type) as EffectArea,"; 
          strQry += "(select mri_attribute_name from rcis_uni.tblattributemaster where tblattributemaster.ri_attribute_code=tblinputentry.property_type_other)as Attributetype3,surveynoror as SurveyNo2,"; 
          strQry += "(select m_article_name from rcis_uni.tblarticlemaster where tblarticlemaster.article_code=tblinputentry.articlecode) as ArticleNo ,"; 
          strQry += "(select mri_attribute_name from rcis_uni.tblattributemaster where tblattributemaster.ri_attribute_code=tblinputentry.property_type_lr) as Attributetype2 ,surveynoother as RORSurveyNo,";
          // recentseven and power are cast to text, so the DataSet holds the strings "true" or
          // "false" rather than booleans.
          strQry += "amount,cast(recentseven as text),cast(power as text)";
          // The keys are compared with quoted literals built from the ints, for example
          // documentnumber='12'. PostgreSQL resolves an untyped quoted literal to the column's
          // type.
          strQry = strQry + " from " + SchemaName + ".tblinputentry where statusflag='A' and documentnumber='"+ documentno +"'and docyear='" + year + "'";
            DbCommand dbCmd = dbo.SetCommandText(strQry, CommandType.Text);
            DataSet ds = dbo.FillDataset(dbCmd);
            return ds;
        }

        /// <summary>
        /// Returns property_single_multiple for the header with this number and year, which the
        /// write methods send as "S" or "M". Neither login nor status is part of the match.
        /// </summary>
        public String GettypeSingleormultiple(string DataBaseName, string SchemaName, int year, int documentno)
        {
            DataBaseHandler dbo = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            string strQry = "select property_single_multiple from " + SchemaName + ".tblinputentry where documentnumber='" + documentno + "'and docyear='" + year + "'";
            DbCommand dbCmd = dbo.SetCommandText(strQry, CommandType.Text);
            string rtnty = dbo.ExecuteScalarString(dbCmd);
            return rtnty;
        }

        /// <summary>
        /// Same 'A'-only header read as FillDocumentInfoFORLR, for multiple-property documents. It
        /// omits the property_type names and survey numbers and adds unit_type and documentinfo as
        /// columns of their own.
        /// </summary>
        public DataSet FillDocumentInfoMultiplePropertyFORLR(string DataBaseName, string SchemaName, int year, int documentno)
        {
            DataBaseHandler dbo = new DataBaseHandler(DataBaseName, "Tahsil Connection String");

            string strQry = "select (select taluka_name  from rcis_uni.m_taluka_census where tblinputentry.taluka_code=m_taluka_census.taluka_code)as Taluka,";
            strQry = strQry + "(select village_name  from " + SchemaName + ".m_village_census where tblinputentry.censuscode=m_village_census.ccode)as Villge,docyear,";
            strQry += "to_char(transdate ,'DD/MM/YYYY') as transdate,";
            strQry += "(select m_article_name from rcis_uni.tblarticlemaster where tblarticlemaster.article_code=tblinputentry.articlecode),amount,cast(recentseven as text),cast(power as text),";
            // EffectArea here is the area text followed by a '.', so area 2.5 gives "2.5.".
            // unit_type is returned in its own column.
            strQry += "TEXTCAT(cast(area as text),text '.')as EffectArea,unit_type,documentinfo";
            strQry = strQry + " from " + SchemaName + ".tblinputentry where statusflag='A' and documentnumber='"+ documentno +"'and docyear='" + year + "'";
            DbCommand dbCmd = dbo.SetCommandText(strQry, CommandType.Text);
            DataSet ds = dbo.FillDataset(dbCmd);
            return ds;
        }

        /// <summary>
        /// Same property columns and aliases as FillPropertyDocumentInfo, but matched on number and
        /// year only. There is no login or status condition, so rows saved under any login are
        /// returned.
        /// </summary>
        public DataSet FillPropertyDocumentInfoFORLR(string DataBaseName, string SchemaName, int year, int documentno)
        {
            DataBaseHandler dbo = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            string strQry = "";
            
            
            strQry += "SELECT  rcis_uni.spgetattributenamebycode(sro_attributetype1) AS sro_attributetype1 , sro_attributevalue1,";
            strQry += " rcis_uni.spgetattributenamebycode(sro_attributetype2) AS sro_attributetype2 , sro_attributevalue2,";
            strQry += " rcis_uni.spgetattributenamebycode(lr_attributetype1) AS lr_attributetype1 , lr_attributetype1,\t";
            strQry += " lr_attributevalue1,hector,aar,sqm,other_rights,sro_attributetype1 AS sroattributecode1,sro_attributetype2 AS  sroattributecode2,lr_attributetype1 AS lrattributecode1 ";
            
            strQry = strQry + " FROM   " + SchemaName + ".tblpropertydetails ";
            strQry = strQry + " WHERE  documentnumber='" + documentno + "' AND docyear='" + year + "'";
            DbCommand dbCmd = dbo.SetCommandText(strQry, CommandType.Text);
            DataSet ds = dbo.FillDataset(dbCmd);
            return ds;
        }



        /// <summary>
        /// Same layout as FillDocumentInfoFORLR, but it selects headers with statusflag 'M' instead
        /// of 'A'. It takes the village name from the schema's basic_info division_name by
        /// census_code, the pair FillVillageFromSchema binds in its fixed-query branch.
        /// </summary>
        public DataSet FillDocumentInfoFORCTS(string DataBaseName, string SchemaName, int year, int documentno)
        {
            DataBaseHandler dbo = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            string strQry = "select (select taluka_name  from rcis_uni.m_taluka_census where tblinputentry.taluka_code=m_taluka_census.taluka_code)as Taluka,";
            strQry = strQry + "(select division_name  from " + SchemaName + ".basic_info where tblinputentry.censuscode=basic_info.census_code)as Villge,docyear,documentnumber,";
            strQry += "to_char(transdate ,'DD/MM/YYYY') as transdate,";
            strQry += "(select mri_attribute_name from rcis_uni.tblattributemaster where tblattributemaster.ri_attribute_code=tblinputentry.property_type_sro) as Attributetype1,surveyno as SurveyNo1,";
            strQry += "TEXTCAT(textcat(cast(area as text),text '.'),unit_type) as EffectArea,";
            strQry += "(select mri_attribute_name from rcis_uni.tblattributemaster where tblattributemaster.ri_attribute_code=tblinputentry.property_type_other)as Attributetype3,surveynoror as SurveyNo2,";
            strQry += "(select m_article_name from rcis_uni.tblarticlemaster where tblarticlemaster.article_code=tblinputentry.articlecode) as ArticleNo ,";
            strQry += "(select mri_attribute_name from rcis_uni.tblattributemaster where tblattributemaster.ri_attribute_code=tblinputentry.property_type_lr) as Attributetype2 ,surveynoother as RORSurveyNo,";
            strQry += "amount,cast(recentseven as text),cast(power as text)";
            strQry = strQry + " from " + SchemaName + ".tblinputentry where statusflag='M' and documentnumber='"+ documentno +"'and docyear='" + year + "'";
            DbCommand dbCmd = dbo.SetCommandText(strQry, CommandType.Text);
            DataSet ds = dbo.FillDataset(dbCmd);
            return ds;
        }

        /// <summary>
        /// The 'M'-status counterpart of FillDocumentInfoMultiplePropertyFORLR, with the village
        /// name from basic_info. It adds documentnumber and does not return documentinfo.
        /// </summary>
        public DataSet FillDocumentInfoMultiplePropertyFORCTS(string DataBaseName, string SchemaName, int year, int documentno)
        {
            DataBaseHandler dbo = new DataBaseHandler(DataBaseName, "Tahsil Connection String");

            string strQry = "select (select taluka_name  from rcis_uni.m_taluka_census where tblinputentry.taluka_code=m_taluka_census.taluka_code)as Taluka,";
            strQry = strQry + "(select division_name  from " + SchemaName + ".basic_info where tblinputentry.censuscode=basic_info.census_code)as Villge,docyear,documentnumber,";
            strQry += "to_char(transdate ,'DD/MM/YYYY') as transdate,";
            strQry += "(select m_article_name from rcis_uni.tblarticlemaster where tblarticlemaster.article_code=tblinputentry.articlecode),amount,cast(recentseven as text),cast(power as text),";
            strQry += "TEXTCAT(cast(area as text),text '.')as EffectArea,unit_type";
            strQry = strQry + " from " + SchemaName + ".tblinputentry where statusflag='M' and documentnumber='"+ documentno +"'and docyear='" + year + "'";
            DbCommand dbCmd = dbo.SetCommandText(strQry, CommandType.Text);
            DataSet ds = dbo.FillDataset(dbCmd);
            return ds;
        }

        /// <summary>
        /// Reads taluka_name from rcis_uni.m_taluka_census for an exact code. Values bound by
        /// FillDistrictTalukaVillage for 'T' carry '#' and the row's sch_name after the code, and
        /// this exact match would not find them as they are.
        /// </summary>
        public string GetTalukaNameByCode(string DataBaseName,string tehsilcode)
        {
            string strQry = "select taluka_name from rcis_uni.m_taluka_census where taluka_code=@para_tehsilcode";
            DataBaseHandler dbo = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DbCommand dbCmd = dbo.SetCommandText(strQry, CommandType.Text);
            dbo.SetInParameter(dbCmd, "@para_tehsilcode", DbType.String, tehsilcode ?? "");
            string rtnStr = Convert.ToString(dbo.ExecuteScalarString(dbCmd));
            return rtnStr;
        }

        /// <summary>
        /// Builds a PostgreSQL escape-string literal for splicing into SQL text. Null becomes E''.
        /// Each backslash is doubled because E'' strings treat a backslash as an escape, and each
        /// single quote is doubled. For a'b\c the result is E'a''b\\c'.
        /// </summary>
        private static string QuoteLiteral(string value)
        {
            string text = value ?? "";
            return "E'" + text.Replace("\\", "\\\\").Replace("'", "''") + "'";
        }

        /// <summary>
        /// Runs the given SQL text unchanged against DataBaseName and returns the filled DataSet.
        /// No parameters are attached, so every value must already be written into the text.
        /// </summary>
        public DataSet funReturnDataSet(string DataBaseName, string querystr)
        {
            DataBaseHandler dbo = new DataBaseHandler(DataBaseName, "Tahsil Connection String");
            DataSet ds = new DataSet();
            DbCommand cmd = dbo.SetCommandText(querystr, CommandType.Text);
            

            return dbo.FillDataset(cmd);
        }


    }//class
}//namespace
