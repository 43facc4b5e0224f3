/*
 * Runs the web forms' database work: most methods build a DataBaseHandler, name an rcis_uni
 * procedure (two use inline SQL instead), bind parameters, and then return the DataSet or row
 * count, or load the first result table into a DropDownList headed by --निवडा--. Calls passing
 * only LRSRO Connection String cover marquee text, database lists, session rows and the generic
 * select/insert/update procedures. The others pair a database name with Tahsil Connection String.
 * EncryptData and DecryptString share one passphrase-derived TripleDES key, and sp_login_audit1
 * expects an EncryptData value as its user name. Fields carry shared state: command, the name
 * builder sb, and the last shifted year.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Data.SqlClient;
using System.Text;
using System.Data.Common;
using System.Web.Configuration;
using System.Security.Cryptography;
using Npgsql;

namespace TORTERIO.WebLMISLibrary
{
    /// <summary>
    /// Every database method creates its own DataBaseHandler, so the only state kept between calls
    /// is in the fields below. Methods that fill a DropDownList index Tables[0] and its Columns[0]
    /// or Columns[1]. The procedure must therefore return at least one result table with that many
    /// columns, or the indexing throws.
    /// </summary>
    public class clsForms
    {
        #region-------------------variables-------------
        /// <summary>
        /// Receives the ExecuteNonQuery result of the login audit methods. The loops further down
        /// declare their own local i, which hides this field inside those loops.
        /// </summary>
        int i = 0;
        /// <summary>
        /// EncryptData and DecryptString both hash the UTF-8 bytes of this constant with MD5 to get
        /// the TripleDES key. Changing it means strings encrypted under the old value no longer
        /// decrypt: DecryptString then throws or returns different text.
        /// </summary>
        const string passphrase = "<passphrase>";//Just a secret key you choice.
        /// <summary>
        /// Reused by spSetDropDownList3 and spSetDropDownListnames to assemble one display name per
        /// row. Both methods empty it with Remove after each row, so every row starts from an empty
        /// builder.
        /// </summary>
        StringBuilder sb = new StringBuilder();
        /// <summary>
        /// year1, year2 and Last_year are written only by covertCurrentYearToLastYear and keep the
        /// last pair it produced; no other method reads them.
        /// </summary>
        int year1;
        int year2;
        string Last_year;
        #endregion-------------------variables-------------

        /// <summary>
        /// Most methods assign their command here rather than to a local, so after any call it
        /// refers to the last command built. spSetDropDownList and spSet assign it only for the
        /// procedure names they recognise.
        /// </summary>
        DbCommand command;

        #region-------------Marquee Text Content------------

        /// <summary>
        /// Takes no parameters and returns the procedure's result unchanged from the database
        /// behind LRSRO Connection String.
        /// </summary>
        public DataSet sp_get_marquee_text()
        {
            DataBaseHandler dhn = new DataBaseHandler("LRSRO Connection String");
            DbCommand dCmd = dhn.SetCommandText(@"rcis_uni.sp_get_marquee_text", CommandType.StoredProcedure);
            return dhn.FillDataset(dCmd);
        }

        #endregion------------Marquee Text Content----------

        #region---------------login-------------

        /// <summary>
        /// Sends the schema and login id to sp_get_pass in the named database. The DataSet comes
        /// back unchecked, so deciding whether a row was found is left to the caller.
        /// </summary>
        public DataSet getPass(string DataBasename, string SchemaName, string UserId)
        {
            DataBaseHandler dhn = new DataBaseHandler(DataBasename, "Tahsil Connection String");
            DbCommand dCmd = dhn.SetCommandText(@"rcis_uni.sp_get_pass", CommandType.StoredProcedure);
            dhn.SetInParameter(dCmd, "@SchemaName", DbType.String, SchemaName);
            dhn.SetInParameter(dCmd, "@LoginId", DbType.String, UserId);
            DataSet ds = dhn.FillDataset(dCmd);
            return ds;
        }

        /// <summary>
        /// Returns Base64 text of the TripleDES encryption of Message's UTF-8 bytes. Example: "abc"
        /// is 3 bytes, PKCS7 pads it to one 8-byte block, and Base64 of 8 bytes is 12 characters.
        /// An 8-byte message gains a whole padding block, giving 16 bytes and 24 characters.
        /// </summary>
        public string EncryptData(string Message)
        {
            // An empty string is returned as empty without encrypting, and DecryptString mirrors
            // this, so empty values round-trip as "". A null Message is not equal to "", so it
            // reaches UTF8.GetBytes, which throws ArgumentNullException.
            if (Message != "")
            {
                byte[] Results;
                UTF8Encoding UTF8 = new UTF8Encoding();
                MD5CryptoServiceProvider HashProvider = new MD5CryptoServiceProvider();
                // MD5 yields 16 bytes, which TripleDES accepts as a two-part key (the first 8
                // bytes are reused as the third part). The key is recomputed on every call from
                // the constant, so nothing is cached between calls.
                byte[] TDESKey = HashProvider.ComputeHash(UTF8.GetBytes(passphrase));
                TripleDESCryptoServiceProvider TDESAlgorithm = new TripleDESCryptoServiceProvider();
                TDESAlgorithm.Key = TDESKey;
                // ECB uses no IV, so with the fixed key the same message always produces the same
                // Base64 string. DecryptString must set the same mode and padding for the bytes to
                // come back.
                TDESAlgorithm.Mode = CipherMode.ECB;
                // PKCS7 always adds 1 to 8 bytes so the length becomes a multiple of the 8-byte
                // block. A 10-byte message therefore becomes 16 bytes.
                TDESAlgorithm.Padding = PaddingMode.PKCS7;
                byte[] DataToEncrypt = UTF8.GetBytes(Message);
                ICryptoTransform Encryptor = TDESAlgorithm.CreateEncryptor();
                // TransformFinalBlock processes the whole message in one call, including the
                // padding, so no streaming or chunking is needed for any message length.
                Results = Encryptor.TransformFinalBlock(DataToEncrypt, 0, DataToEncrypt.Length);
                // Clear disposes both provider objects once the ciphertext is in Results; Results
                // itself is unaffected.
                TDESAlgorithm.Clear();
                HashProvider.Clear();
                return Convert.ToBase64String(Results);
            }
            else
            {
                return "";
            }

        }

        /// <summary>
        /// Reverses EncryptData: Base64 text back to bytes, TripleDES decryption with the same
        /// MD5-derived key, ECB mode and PKCS7 padding, then UTF-8 decoding. Example: the
        /// 12-character output of EncryptData("abc") decodes to 8 bytes, and removing the padding
        /// leaves the 3 bytes "abc".
        /// </summary>
        public string DecryptString(string Message)
        {
            // "" maps straight to "", matching EncryptData's empty case. A null Message fails the
            // comparison and reaches Convert.FromBase64String, which throws ArgumentNullException.
            if (Message != "")
            {
                string Results;
                UTF8Encoding encoding = new UTF8Encoding();
                MD5CryptoServiceProvider HashProvider = new MD5CryptoServiceProvider();
                byte[] TDESKey = HashProvider.ComputeHash(encoding.GetBytes(passphrase));
                TripleDESCryptoServiceProvider TDESAlgorithm = new TripleDESCryptoServiceProvider();
                TDESAlgorithm.Key = TDESKey;
                TDESAlgorithm.Mode = CipherMode.ECB;
                TDESAlgorithm.Padding = PaddingMode.PKCS7;
                // Convert.FromBase64String throws FormatException on text that is not valid
                // Base64, such as a plain user name passed by mistake.
                byte[] encryptedDataBuffer = Convert.FromBase64String(Message);
                ICryptoTransform Decryptor = TDESAlgorithm.CreateDecryptor();
                // The decoded length must be a whole number of 8-byte blocks. Data encrypted under
                // another key normally fails the PKCS7 padding check here with a
                // CryptographicException rather than returning garbage.
                byte[] DecryptedBytes = Decryptor.TransformFinalBlock(encryptedDataBuffer, 0, encryptedDataBuffer.Length);
                TDESAlgorithm.Clear();
                HashProvider.Clear();
                // The bytes are decoded as UTF-8, the same encoding EncryptData used, so non-ASCII
                // text such as Devanagari survives the round trip.
                return encoding.GetString(DecryptedBytes);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Writes one login audit row through sp_login_audit. userName must be EncryptData output,
        /// since it is decrypted before being sent. flag picks the login status: true sends 'Y' and
        /// false sends 'N'. Both branches send operation 'N' and are otherwise identical. The
        /// affected-row count goes to the field i and is not returned.
        /// </summary>
        public void sp_login_audit1(string DataBasename, string schemaname, string userName, string IPaddress, bool flag)
        {
            DataBaseHandler dhn = new DataBaseHandler(DataBasename, "Tahsil Connection String");
            if (flag == true)
            {
                DbCommand dCmd = dhn.SetCommandText(@"rcis_uni.sp_login_audit", CommandType.StoredProcedure);
                dhn.SetInParameter(dCmd, "@para_schema_name", DbType.String, schemaname);
                // DecryptString throws FormatException if userName is not Base64. An empty
                // userName is stored as "".
                dhn.SetInParameter(dCmd, "@para_UserId", DbType.String, DecryptString(userName));
                dhn.SetInParameter(dCmd, "@para_ip_address", DbType.String, IPaddress);
                // A char literal is passed with DbType.String, so the parameter is declared as a
                // string of length one.
                dhn.SetInParameter(dCmd, "@para_login_status", DbType.String, 'Y');
                dhn.SetInParameter(dCmd, "@para_operation", DbType.String, 'N');
                i = dhn.ExecuteNonQuery(dCmd);
            }
            else
            {
                DbCommand dCmd = dhn.SetCommandText(@"rcis_uni.sp_login_audit", CommandType.StoredProcedure);
                dhn.SetInParameter(dCmd, "@para_schema_name", DbType.String, schemaname);
                dhn.SetInParameter(dCmd, "@para_UserId", DbType.String, DecryptString(userName));
                dhn.SetInParameter(dCmd, "@para_ip_address", DbType.String, IPaddress);
                dhn.SetInParameter(dCmd, "@para_login_status", DbType.String, 'N');
                dhn.SetInParameter(dCmd, "@para_operation", DbType.String, 'N');
                i = dhn.ExecuteNonQuery(dCmd);
            }
        }

        /// <summary>
        /// Uses the same audit procedure as sp_login_audit1 but with operation 'U' and status 'N'.
        /// userName is stored exactly as given, not decrypted, so callers pass the plain id here
        /// and the encrypted one to sp_login_audit1.
        /// </summary>
        public void sp_login_audit(string DataBasename, string schemaname, string userName, string password, string IPaddress)
        {
            DataBaseHandler dhn = new DataBaseHandler(DataBasename, "Tahsil Connection String");
            DbCommand dCmd = dhn.SetCommandText(@"rcis_uni.sp_login_audit", CommandType.StoredProcedure);
            dhn.SetInParameter(dCmd, "@para_schema_name", DbType.String, schemaname);
            dhn.SetInParameter(dCmd, "@para_UserId", DbType.String, userName);
            dhn.SetInParameter(dCmd, "@para_ip_address", DbType.String, IPaddress);
            dhn.SetInParameter(dCmd, "@para_login_status", DbType.String, 'N');
            dhn.SetInParameter(dCmd, "@para_operation", DbType.String, 'U');
            i = dhn.ExecuteNonQuery(dCmd);
        }

        #endregion------------login-------------

        /// <summary>
        /// Returns the sp_get_dbname result from the LRSRO connection. No database name is
        /// supplied, so nothing about the caller's tahsil is involved.
        /// </summary>
        public DataSet sp_get_dbname()
        {
            DataBaseHandler dhn = new DataBaseHandler("LRSRO Connection String");
            DbCommand dCmd = dhn.SetCommandText(@"rcis_uni.sp_get_dbname", CommandType.StoredProcedure);
            return dhn.FillDataset(dCmd);
        }

        /// <summary>
        /// Asks sp_get_user_data for a count of rows in TableName for the village code and year.
        /// When the count is positive, it returns that form's Devanagari label; otherwise it
        /// returns "". Example: TableName "form2" with a count of 3 returns "२,", and count 0
        /// returns "" whatever the table.
        /// </summary>
        public string sp_get_user_data(string DataBasename, string schemaname, string TableName, string year, string ccode)
        {
            string message = "";
            DataBaseHandler dhn = new DataBaseHandler(DataBasename, "Tahsil Connection String");
            DbCommand dCmd = dhn.SetCommandText("rcis_uni.sp_get_user_data", CommandType.StoredProcedure);
            dhn.SetInParameter(dCmd, "@para_schema_name", DbType.String, schemaname);
            dhn.SetInParameter(dCmd, "@para_table_name", DbType.String, TableName);
            dhn.SetInParameter(dCmd, "@para_ccode", DbType.String, ccode);
            dhn.SetInParameter(dCmd, "@para_year", DbType.String, year);
            DataSet ds = dhn.FillDataset(dCmd);
            // Reads only the first cell of the first row. An empty result table throws at Rows[0],
            // and a DBNull cell throws InvalidCastException. A count above 32767 overflows Int16
            // and throws OverflowException before the comparison.
            int count = Convert.ToInt16(ds.Tables[0].Rows[0][0]);
            if (count > 0)
            {
                // A table name not listed here leaves message as "", even when the count is
                // positive. Most labels end with a comma; the ones for form4, form7b, form10a,
                // form15 and form21 do not.
                switch (TableName)
                {
                    case "form1a":
                        message = "१अ,";
                        break;
                    case "form1b":
                        message = "१ब,";
                        break;
                    case "form1c":
                        message = "१क,";
                        break;
                    case "form1d":
                        message = "१ड,";
                        break;
                    case "form1e":
                        message = "१इ,";
                        break;
                    case "form2":
                        message = "२,";
                        break;
                    case "form3":
                        message = "३,";
                        break;
                    case "form4":
                        message = "४";
                        break;
                    case "form6a":
                        message = "६अ,";
                        break;
                    case "form6b":
                        message = "६ब,";
                        break;
                    case "form6c":
                        message = "६क,";
                        break;
                    case "form6d":
                        message = "६ड,";
                        break;
                    case "form7a":
                        message = "७अ,";
                        break;
                    case "form7b":
                        message = "७ब";
                        break;
                    case "form9":
                        message = "९,";
                        break;
                    case "form9a":
                        message = "९अ,";
                        break;
                    case "form9b":
                        message = "९ब,";
                        break;
                    case "form10":
                        message = "१०,";
                        break;
                    case "form10a":
                        message = "१०अ";
                        break;

                    case "form13":
                        message = "१३,";
                        break;
                    case "form14":
                        message = "१४,";
                        break;
                    case "form15":
                        message = "१५";
                        break;
                    case "form17":
                        message = "१७,";
                        break;
                    case "form18":
                        message = "१८,";
                        break;
                    case "form19":
                        message = "१९,";
                        break;
                    case "form20":
                        message = "२०,";
                        break;
                    case "form21":
                        message = "२१";
                        break;
                }
            }
            // Only the count is needed, so the DataSet is cleared and disposed before the label is
            // returned.
            ds.Clear();
            ds.Dispose();
            return message;
        }

        /// <summary>
        /// Always targets the database named LinkageDB_cj_new, whatever database the caller is
        /// working in. The empty DataSet created first is replaced by the FillDataset result.
        /// </summary>
        public DataSet sp_get_district_data()
        {
            DataSet dtsDb = new DataSet();
            DataBaseHandler dhn = new DataBaseHandler("LinkageDB_cj_new", "Tahsil Connection String");
            DbCommand dCmd = dhn.SetCommandText(@"rcis_uni.sp_get_database", CommandType.StoredProcedure);
            dtsDb = dhn.FillDataset(dCmd);
            return dtsDb;
        }

        /// <summary>
        /// Passes the column list as a single string alongside table, village code and year, and
        /// returns the ExecuteNonQuery count from sp_carry_forward. How that count is interpreted
        /// is left to the caller.
        /// </summary>
        public int sp_carry_forward(string DataBasename, string schemaname, string tableName, string columns, string ccode, string year)
        {
            DataBaseHandler dhn = new DataBaseHandler(DataBasename, "Tahsil Connection String");
            DbCommand dCmd = dhn.SetCommandText(@"rcis_uni.sp_carry_forward", CommandType.StoredProcedure);
            dhn.SetInParameter(dCmd, "@para_schema_name", DbType.String, schemaname);
            dhn.SetInParameter(dCmd, "@para_table_name", DbType.String, tableName);
            dhn.SetInParameter(dCmd, "@para_columns", DbType.String, columns);
            dhn.SetInParameter(dCmd, "@para_ccode", DbType.String, ccode);
            dhn.SetInParameter(dCmd, "@para_year", DbType.String, year);
            return dhn.ExecuteNonQuery(dCmd);
        }

        /// <summary>
        /// Returns the sp_receipt_no rows for one table, village code and year. The pre-created
        /// DataSet is overwritten by the fill.
        /// </summary>
        public DataSet getReceiptNo(string DataBasename, string schemaname, string tableName, string ccode, string year)
        {
            DataSet dtsDb = new DataSet();
            DataBaseHandler dhn = new DataBaseHandler(DataBasename, "Tahsil Connection String");
            DbCommand dCmd = dhn.SetCommandText(@"rcis_uni.sp_receipt_no", CommandType.StoredProcedure);
            dhn.SetInParameter(dCmd, "@para_schema_name", DbType.String, schemaname);
            dhn.SetInParameter(dCmd, "@para_table_name", DbType.String, tableName);
            dhn.SetInParameter(dCmd, "@para_ccode", DbType.String, ccode);
            dhn.SetInParameter(dCmd, "@para_year", DbType.String, year);
            dtsDb = dhn.FillDataset(dCmd);
            return dtsDb;
        }

        /// <summary>
        /// Fills ddl from one of two procedures chosen by sp_name. With "spsetvillages", Condition
        /// is sent as the user name. With "spset_khata_no", Condition is sent as the village code.
        /// The first result column becomes each item's value and the second its visible text.
        /// </summary>
        public void spSetDropDownList(string DBName, ref DropDownList ddl, string schemaname, string Condition, string sp_name)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            DataSet dtsDb = new DataSet();
            if (sp_name == "spsetvillages")
            {
                command = dhn.SetCommandText(@"rcis_uni.spsetvillages", CommandType.StoredProcedure);
                dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
                dhn.SetInParameter(command, "@user_name", DbType.String, Condition);
            }
            else if (sp_name == "spset_khata_no")
            {
                command = dhn.SetCommandText(@"rcis_uni.spset_khata_no", CommandType.StoredProcedure);
                dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
                dhn.SetInParameter(command, "@ccode", DbType.String, Condition);
            }
            // FillDataset runs whatever the command field holds at this point, which the branches
            // above set only for the two recognised names.
            dtsDb = dhn.FillDataset(command);
            ddl.DataSource = dtsDb.Tables[0].DefaultView;
            ddl.DataValueField = dtsDb.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = dtsDb.Tables[0].Columns[1].ColumnName;
            // DataBind replaces the list's items with one ListItem per row. That is why the
            // placeholder is inserted afterwards: inserting it first would lose it.
            ddl.DataBind();
            // Items.Insert with a string creates an item whose text and value are both --निवडा--,
            // and it goes ahead of the bound rows at index 0.
            ddl.Items.Insert(0, "--निवडा--");
            // Binding has already copied each row into a ListItem, so clearing and disposing the
            // DataSet leaves the list populated.
            dtsDb.Clear();
            dtsDb.Dispose();
        }

        /// <summary>
        /// Lists khata numbers for form 9/9A by village code, year and table name. Only
        /// DataValueField is set, so each item's text falls back to its value and the list shows
        /// column 0.
        /// </summary>
        public void spset_9_9a_khata_no(string DBName, ref DropDownList ddl, string schemaname, string ccode, string year, string tablename)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            DataSet dtsDb = new DataSet();
            command = dhn.SetCommandText(@"rcis_uni.spset_9_9a_khata_no", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@c_code", DbType.String, ccode);
            dhn.SetInParameter(command, "@year", DbType.String, year);
            dhn.SetInParameter(command, "@tableName", DbType.String, tablename);
            dtsDb = dhn.FillDataset(command);
            ddl.DataSource = dtsDb.Tables[0].DefaultView;
            ddl.DataValueField = dtsDb.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
            dtsDb.Clear();
            dtsDb.Dispose();
        }

        /// <summary>
        /// Lists form 8B khata numbers for a village code and year. As in spset_9_9a_khata_no, only
        /// the value field is bound and the text shows the same column.
        /// </summary>
        public void spSetDropDownList_8b_khata_no(string DBName, ref DropDownList ddl, string schemaname, string ccode,string year)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            DataSet dtsDb = new DataSet();
            command = dhn.SetCommandText(@"rcis_uni.spSetDropDownList_8b_khata_no", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@c_code", DbType.String, ccode);
            dhn.SetInParameter(command, "@para_year", DbType.String, year);
            dtsDb = dhn.FillDataset(command);
            ddl.DataSource = dtsDb.Tables[0].DefaultView;
            ddl.DataValueField = dtsDb.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
            dtsDb.Clear();
            dtsDb.Dispose();
        }

        /// <summary>
        /// Chooses one of four procedures. spset_khata_no takes Condition as the village code.
        /// spset_khata_no_with_land_type adds type and year. spset_content takes only the schema.
        /// Any other sp_name is treated as a form name for challan numbers. Whichever runs, column
        /// 0 supplies both value and text.
        /// </summary>
        public void spSetDropDownList2(string DBName, ref DropDownList ddl, string schemaname, string Condition, string type, string sp_name,string year)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            DataSet dtsDb = new DataSet();
            if (sp_name == "spset_khata_no")
            {
                command = dhn.SetCommandText(@"rcis_uni.spset_khata_no", CommandType.StoredProcedure);
                dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
                dhn.SetInParameter(command, "@ccode", DbType.String, Condition);
            }
            else if (sp_name == "spset_khata_no_with_land_type")
            {
                command = dhn.SetCommandText(@"rcis_uni.spset_khata_no_with_land_type", CommandType.StoredProcedure);
                dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
                dhn.SetInParameter(command, "@ccode", DbType.String, Condition);
                dhn.SetInParameter(command, "@typ", DbType.String, type);
                dhn.SetInParameter(command, "@para_year", DbType.String, year);
            }
            else if (sp_name == "spset_content")
            {
                command = dhn.SetCommandText(@"rcis_uni.spset_content", CommandType.StoredProcedure);
                dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            }
            else
            {
                // In this fallback, sp_name itself is sent as @form_name. For example, passing
                // "form10" asks spset_challan_no for form10 challan numbers for Condition's
                // village and the year.
                command = dhn.SetCommandText(@"rcis_uni.spset_challan_no", CommandType.StoredProcedure);
                dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
                dhn.SetInParameter(command, "@ccode", DbType.String, Condition);
                dhn.SetInParameter(command, "@para_year", DbType.String, year);
                dhn.SetInParameter(command, "@form_name", DbType.String, sp_name);
            }
            dtsDb = dhn.FillDataset(command);
            ddl.DataSource = dtsDb.Tables[0].DefaultView;
            ddl.DataValueField = dtsDb.Tables[0].Columns[0].ColumnName;
            // Text and value use the same column, so SelectedValue and SelectedItem.Text agree for
            // every bound item.
            ddl.DataTextField = dtsDb.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
            dtsDb.Clear();
            dtsDb.Dispose();
        }

        /// <summary>
        /// Lists the form 4 khata numbers for a village code and year, showing column 0 as both
        /// text and value.
        /// </summary>
        public void spset_khata_no_form4(string DBName, ref DropDownList ddl, string schemaname, string Condition, string year)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            DataSet dtsDb = new DataSet();
            command = dhn.SetCommandText(@"rcis_uni.spset_khata_no_form4", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@ccode", DbType.String, Condition);
            dhn.SetInParameter(command, "@para_year", DbType.String, year);
            dtsDb = dhn.FillDataset(command);
            ddl.DataSource = dtsDb.Tables[0].DefaultView;
            ddl.DataValueField = dtsDb.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = dtsDb.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
            dtsDb.Clear();
            dtsDb.Dispose();
        }

        /// <summary>
        /// Always calls spset_khata_no with the schema and the village code in Condition, and binds
        /// column 0 as both value and text.
        /// </summary>
        public void spSetKhataNoDdl(string DBName, ref DropDownList ddl, string schemaname, string Condition, string type, string sp_name)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            DataSet dtsDb = new DataSet();
            command = dhn.SetCommandText(@"rcis_uni.spset_khata_no", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@ccode", DbType.String, Condition);
            dtsDb = dhn.FillDataset(command);
            ddl.DataSource = dtsDb.Tables[0].DefaultView;
            ddl.DataValueField = dtsDb.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = dtsDb.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
            dtsDb.Clear();
            dtsDb.Dispose();
        }

        /// <summary>
        /// Returns the procedure's current-date result from the given database. The caller picks
        /// the row and column to read.
        /// </summary>
        public DataSet sp_get_current_date(string DBName)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.sp_get_current_date", CommandType.StoredProcedure);
            return dhn.FillDataset(command);
        }

        /// <summary>
        /// Returns the receipt range rows of sp spget_receipt_no_from_to for one receipt book,
        /// identified by village code, book number and year.
        /// </summary>
        public DataSet spget_receipt_no_from_to(string DBName, string schemaname, string ccode,string book_no,string year)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.spget_receipt_no_from_to", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@ccode", DbType.String, ccode);
            dhn.SetInParameter(command, "@para_book_no", DbType.String, book_no);
            dhn.SetInParameter(command, "@para_year", DbType.String, year);
            return dhn.FillDataset(command);
        }

        /// <summary>
        /// Returns challan-number rows as a DataSet instead of binding them. Here the form name
        /// travels in type, whereas spSetDropDownList2 takes it from sp_name. Only sp_name
        /// "spset_challan_no" builds a command here.
        /// </summary>
        public DataSet spSet(string DBName, ref DropDownList ddl, string schemaname, string Condition, string type,string year,string sp_name)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            if (sp_name == "spset_challan_no")
            {
                command = dhn.SetCommandText(@"rcis_uni.spset_challan_no", CommandType.StoredProcedure);
                dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
                dhn.SetInParameter(command, "@ccode", DbType.String, Condition);
                dhn.SetInParameter(command, "@para_year", DbType.String, year);
                dhn.SetInParameter(command, "@form_name", DbType.String, type);

            }
            return dhn.FillDataset(command);
        }

                     
        /// <summary>
        /// Fetches form 8C data for one receipt number. opr is passed through unchanged to let the
        /// procedure choose its operation.
        /// </summary>
        public DataSet spset_form8c_dataset(string DBName, string schemaname, string ccode,string year,string opr,string receipt_no)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.spset_form8c_dataset", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@ccode", DbType.String, ccode);
            dhn.SetInParameter(command, "@opr", DbType.String, opr);
            dhn.SetInParameter(command, "@para_year", DbType.String, year);
            dhn.SetInParameter(command, "@para_receipt_no", DbType.String, receipt_no);
            return dhn.FillDataset(command);
        }

        /// <summary>
        /// Returns the area types recorded for one khata under form 9. The khata number is sent as
        /// text, whereas several later methods send it as Int32.
        /// </summary>
        public DataSet sp_get_form9_area_type(string DBName, string schemaname, string ccode, string khata_no)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.sp_get_form9_area_type", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@ccode", DbType.String, ccode);
            dhn.SetInParameter(command, "@khata_no", DbType.String, khata_no);
            return dhn.FillDataset(command);
        }

        /// <summary>
        /// Returns form 8D rows for a date and year. The date is sent as a string, so its format
        /// must match what the procedure parses.
        /// </summary>
        public DataSet spGet_8d(string DBName, string schemaname, string ccode, string para_date,string year, string opr)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.spget_8d", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@ccode", DbType.String, ccode);
            dhn.SetInParameter(command, "@para_date", DbType.String, para_date);
            dhn.SetInParameter(command, "@para_year", DbType.String, year);
            dhn.SetInParameter(command, "@opr", DbType.String, opr);
            return dhn.FillDataset(command);
        }

        /// <summary>
        /// Looks up challan numbers for a receipt number in the named table and year. The receipt
        /// number is sent as Int32.
        /// </summary>
        public DataSet spReturn_challan_no(string DBName, string schemaname, string ccode, int receiptno, string table_name,string year)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.spget_challan_no", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@ccode", DbType.String, ccode);
            dhn.SetInParameter(command, "@receiptno", DbType.Int32, receiptno);
            dhn.SetInParameter(command, "@tablename", DbType.String, table_name);
            dhn.SetInParameter(command, "@para_year", DbType.String, year);
            return dhn.FillDataset(command);
        }

        /// <summary>
        /// Looks up receipt numbers for an integer book number in the named table. Unlike
        /// spReturn_challan_no, no year is sent.
        /// </summary>
        public DataSet spReturn_receipt_no(string DBName, string schemaname, string ccode, int book_no, string table_name)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.spget_receipt_no", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@ccode", DbType.String, ccode);
            dhn.SetInParameter(command, "@bookno", DbType.Int32, book_no);
            dhn.SetInParameter(command, "@tablename", DbType.String, table_name);
            return dhn.FillDataset(command);
        }

        public DataSet spReturn_8a_khata_no(string DBName, string schemaname, string ccode, string table)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.spset_khata_no", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@ccode", DbType.String, ccode);
            dhn.SetInParameter(command, "@table_name", DbType.String, table);
            return dhn.FillDataset(command);
        }

        /// <summary>
        /// Binds the form 9 receipt numbers matching a khata number, holder name and year, using
        /// column 0 for both value and text.
        /// </summary>
        public void spget_form9_receipt_no(string DBName, ref DropDownList ddl, string schemaname, string ccode, string khataNo,string name,string year)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            DataSet dtsDb = new DataSet();
            command = dhn.SetCommandText(@"rcis_uni.spget_form9_receipt_no", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@ccode", DbType.String, ccode);
            dhn.SetInParameter(command, "@khata_no", DbType.String, khataNo);
            dhn.SetInParameter(command, "@name", DbType.String, name);
            dhn.SetInParameter(command, "@year", DbType.String, year);
            dtsDb = dhn.FillDataset(command);
            ddl.DataSource = dtsDb.Tables[0].DefaultView;
            ddl.DataValueField = dtsDb.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = dtsDb.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
            dtsDb.Clear();
            dtsDb.Dispose();
        }   

        /// <summary>
        /// Runs the same three-parameter spset_khata_no call as spReturn_8a_khata_no, but binds the
        /// rows to ddl with column 0 as both value and text.
        /// </summary>
        public void spSet_8a_khata_no(string DBName, ref DropDownList ddl, string schemaname, string ccode, string table)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            DataSet dtsDb = new DataSet();
            command = dhn.SetCommandText(@"rcis_uni.spset_khata_no", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@ccode", DbType.String, ccode);
            dhn.SetInParameter(command, "@table_name", DbType.String, table);
            dtsDb = dhn.FillDataset(command);
            ddl.DataSource = dtsDb.Tables[0].DefaultView;
            ddl.DataValueField = dtsDb.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = dtsDb.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
            dtsDb.Clear();
            dtsDb.Dispose();
        }

        /// <summary>
        /// Builds the list of khata holder names by hand instead of with DataBind. Each row becomes
        /// one item, inserted in row order, followed by a --निवडा-- entry at the top. Items already
        /// in ddl are not removed; the new names go in ahead of them.
        /// </summary>
        public void spSetDropDownList3(string DBName, ref DropDownList ddl, string schemaname, string TableName, string Condition, string k_no,string year)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            DataSet dtsDb = new DataSet();
            command = dhn.SetCommandText(@"rcis_uni.spset_khata_holder_names", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@condition", DbType.String, Condition);
            dhn.SetInParameter(command, "@kh_no", DbType.String, k_no);
            dhn.SetInParameter(command, "@table_name", DbType.String, TableName);
            dhn.SetInParameter(command, "@para_year", DbType.String, year);
            dtsDb = dhn.FillDataset(command);
            ddl.DataSource = dtsDb.Tables[0].DefaultView;
            int records = dtsDb.Tables[0].Rows.Count;
            int cols = dtsDb.Tables[0].Columns.Count;
            // A one-column result is read from its "name" column. Two or more columns are read as
            // fname, mname and lname. A missing column name throws ArgumentException at the
            // Rows[i][...] lookup.
            if (cols < 2)
            {
                for (int i = 0; i < records; i++)
                {
                    // The name passes through DataTextField as a carrier before being inserted. No
                    // DataBind call follows, so DataSource and DataTextField do not themselves
                    // produce items here.
                    sb = sb.Append(dtsDb.Tables[0].Rows[i]["name"].ToString());
                    ddl.DataTextField = sb.ToString();
                    int len = sb.Length;
                    // Emptying sb after every row keeps the next row, and the next call that
                    // shares sb, from starting with this name.
                    sb.Remove(0, len);
                    // Inserting at i puts row i at position i, so the names keep the procedure's
                    // row order.
                    ddl.Items.Insert(i, ddl.DataTextField);
                }
            }
            else
            {
                for (int i = 0; i < records; i++)
                {
                    // Example: fname "A", mname "", lname "B" builds "A  B" with two spaces. All
                    // three empty builds "  ", which is not empty and so survives the Remove("")
                    // below.
                    sb = sb.Append(dtsDb.Tables[0].Rows[i]["fname"].ToString());
                    sb = sb.Append(" ");
                    sb = sb.Append(dtsDb.Tables[0].Rows[i]["mname"].ToString());
                    sb = sb.Append(" ");
                    sb = sb.Append(dtsDb.Tables[0].Rows[i]["lname"].ToString());
                    ddl.DataTextField = sb.ToString();
                    int len = sb.Length;
                    sb.Remove(0, len);
                    ddl.Items.Insert(i, ddl.DataTextField);
                }
            }
            
            // The placeholder goes in after the loop, so it lands at index 0 and shifts every name
            // down by one.
            ddl.Items.Insert(0, "--निवडा--");
            // Remove matches an item whose text and value are both "", which only a one-column row
            // with an empty name produces. Only the first such item is removed.
            ddl.Items.Remove("");
            dtsDb.Clear();
            dtsDb.Dispose();
        }

        /// <summary>
        /// Lists the form 4 names for a khata and year. Only the value field is bound, so each item
        /// shows its column-0 value as text.
        /// </summary>
        public void spset_khata_form4_names(string DBName, ref DropDownList ddl, string schemaname,string ccode, string khata_no,string year)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            DataSet dtsDb = new DataSet();
            command = dhn.SetCommandText(@"rcis_uni.spset_khata_form4_names", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@ccode", DbType.String, ccode);
            dhn.SetInParameter(command, "@khata_no", DbType.String, khata_no);
            dhn.SetInParameter(command, "@varsh", DbType.String, year);
            dtsDb = dhn.FillDataset(command);
            ddl.DataSource = dtsDb.Tables[0].DefaultView;
            ddl.DataValueField = dtsDb.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
            dtsDb.Clear();
            dtsDb.Dispose();
        }

        /// <summary>
        /// Lists book numbers from spset_book_no. state, condition and opr are sent unchanged
        /// alongside village code and year, and the procedure applies them.
        /// </summary>
        public void spSetDropDownList5(string DBName, ref DropDownList ddl, string schemaname, string ccode, string state, string condition, string opr,string year)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            DataSet dtsDb = new DataSet();
            command = dhn.SetCommandText(@"rcis_uni.spset_book_no", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@ccode", DbType.String, ccode);
            dhn.SetInParameter(command, "@state", DbType.String, state);
            dhn.SetInParameter(command, "@condition", DbType.String, condition);
            dhn.SetInParameter(command, "@opr", DbType.String, opr);
            dhn.SetInParameter(command, "@varsh", DbType.String, year);
            dtsDb = dhn.FillDataset(command);
            ddl.DataSource = dtsDb.Tables[0].DefaultView;
            ddl.DataValueField = dtsDb.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
            dtsDb.Clear();
            dtsDb.Dispose();
        }

        /// <summary>
        /// Binds the sp_fillpindropdown_restriction rows with column 0 as value and column 1 as
        /// text. spSetDropDownList7 calls the same procedure but shows column 0.
        /// </summary>
        public void spSetDropDownList6(string DBName, ref DropDownList ddl, string schemaname)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            DataSet dtsDb = new DataSet();
            command = dhn.SetCommandText(@"rcis_uni.sp_fillpindropdown_restriction", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dtsDb = dhn.FillDataset(command);
            ddl.DataSource = dtsDb.Tables[0].DefaultView;
            ddl.DataValueField = dtsDb.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = dtsDb.Tables[0].Columns[1].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
            dtsDb.Clear();
            dtsDb.Dispose();
        }

        /// <summary>
        /// Same call as the three-argument spSetDropDownList6, except column 0 supplies both value
        /// and text, so the second column is never shown.
        /// </summary>
        public void spSetDropDownList7(string DBName, ref DropDownList ddl, string schemaname)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            DataSet dtsDb = new DataSet();
            command = dhn.SetCommandText(@"rcis_uni.sp_fillpindropdown_restriction", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dtsDb = dhn.FillDataset(command);
            ddl.DataSource = dtsDb.Tables[0].DefaultView;
            ddl.DataValueField = dtsDb.Tables[0].Columns[0].ColumnName;
            ddl.DataTextField = dtsDb.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
            dtsDb.Clear();
            dtsDb.Dispose();
        }

        /// <summary>
        /// This overload of spSetDropDownList6 uses a different procedure, spset_receipt_no. It
        /// lists receipt numbers for a khata, integer book number, table and year, with text
        /// falling back to the column-0 value.
        /// </summary>
        public void spSetDropDownList6(string DBName, ref DropDownList ddl, string schemaname, string ccode, string khata_no, int book_no, string table_name,string year)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            DataSet dtsDb = new DataSet();
            command = dhn.SetCommandText(@"rcis_uni.spset_receipt_no", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@ccode", DbType.String, ccode);
            dhn.SetInParameter(command, "@kh_no", DbType.String, khata_no);
            dhn.SetInParameter(command, "@book", DbType.Int32, book_no);
            dhn.SetInParameter(command, "@tablename", DbType.String, table_name);
            dhn.SetInParameter(command, "@varsh", DbType.String, year);
            dtsDb = dhn.FillDataset(command);
            ddl.DataSource = dtsDb.Tables[0].DefaultView;
            ddl.DataValueField = dtsDb.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
            dtsDb.Clear();
            dtsDb.Dispose();
        }

        /// <summary>
        /// Returns form 9 rows for an integer receipt number in the named table and year.
        /// </summary>
        public DataSet spReturnForm9DataSet(string DBName, string schemaname, string ccode, int receipt_no, string table_name,string year)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            DataSet dtsDb = new DataSet();
            command = dhn.SetCommandText(@"rcis_uni.spset_Form9_DataSet", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@ccode", DbType.String, ccode);
            dhn.SetInParameter(command, "@receipt", DbType.Int32, receipt_no);
            dhn.SetInParameter(command, "@tablename", DbType.String, table_name);
            dhn.SetInParameter(command, "@para_year", DbType.String, year);
            return  dhn.FillDataset(command);
        }

        public DataSet spReturnForm10DataSet(string DBName, string schemaname, string ccode, string chalan_no,string varsh,string form_name)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            DataSet dtsDb = new DataSet();
            command = dhn.SetCommandText(@"rcis_uni.spset_Form10_DataSet", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@ccode", DbType.String, ccode);
            dhn.SetInParameter(command, "@chalan_no", DbType.String, chalan_no);
            dhn.SetInParameter(command, "@varsh", DbType.String, varsh);
            dhn.SetInParameter(command, "@form_name", DbType.String, form_name);
            return dhn.FillDataset(command);
        }

        public DataSet spReturnDataSet(string DBName, string schemaname, string ccode)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            DataSet dtsDb = new DataSet();
            command = dhn.SetCommandText(@"rcis_uni.spset_zp_gp_DataSet", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@c1", DbType.String, ccode);
            dhn.SetInParameter(command, "@c4", DbType.String, "1");
            return dhn.FillDataset(command);
        }

        /// <summary>
        /// Fills ddl with holder names from spset_names. Unlike spSetDropDownList3, the placeholder
        /// goes in first, and each name is inserted at i+1 just below it.
        /// </summary>
        public void spSetDropDownListnames(string DBName, ref DropDownList ddl, string schemaname, string ccode)
        {
            DataSet dtsDb = new DataSet();
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.spset_names", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@ccode", DbType.String, ccode);
            dtsDb = dhn.FillDataset(command);
            ddl.DataSource = dtsDb.Tables[0].DefaultView;
            int records = dtsDb.Tables[0].Rows.Count;
            ddl.Items.Insert(0, "--निवडा--");
            // The rows must carry fname, mname and lname columns. Otherwise the indexer throws
            // ArgumentException, possibly after part of the name has been appended to sb.
            for (int i = 0; i < records; i++)
            {
                sb = sb.Append(dtsDb.Tables[0].Rows[i]["fname"].ToString());
                sb = sb.Append(" ");
                sb = sb.Append(dtsDb.Tables[0].Rows[i]["mname"].ToString());
                sb = sb.Append(" ");
                sb = sb.Append(dtsDb.Tables[0].Rows[i]["lname"].ToString());
                ddl.DataTextField = sb.ToString();
                int len = sb.Length;
                sb.Remove(0, len);
                // The offset of one keeps row order beneath the placeholder. For example, three
                // rows end up at indexes 1, 2 and 3 with --निवडा-- at 0.
                ddl.Items.Insert(i+1, ddl.DataTextField);
               
            }
            // Removes the first item whose text and value are both empty. A row with all three
            // name parts empty builds two spaces and is kept.
            ddl.Items.Remove("");

            dtsDb.Clear();
            dtsDb.Dispose();
        }
       
        /// <summary>
        /// Finds khata numbers by an owner's first, middle and last name within a village and binds
        /// column 0 as the value.
        /// </summary>
        public void spreport8AKhata(string dbname, ref DropDownList ddl, string schemaname, string ccode, string para_fname, string para_mname, string para_lname)
        {
            DataSet dtsDb = new DataSet();
            DataBaseHandler dhn = new DataBaseHandler(dbname, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.spset_khata_no_by_name", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@ccode", DbType.String, ccode);
            dhn.SetInParameter(command, "@para_fname", DbType.String, para_fname);
            dhn.SetInParameter(command, "@para_mname", DbType.String, para_mname);
            dhn.SetInParameter(command, "@para_lname", DbType.String, para_lname);
            dtsDb = dhn.FillDataset(command);
            ddl.DataSource = dtsDb.Tables[0].DefaultView;
            ddl.DataValueField = dtsDb.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
            dtsDb.Clear();
            dtsDb.Dispose();
        }

        /// <summary>
        /// Returns the ZP/GP rates for one village code from sp_get_ZpGp_rates.
        /// </summary>
        public DataSet spReturnZpGpRates(string DBName, string schemaname, string ccode)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.sp_get_ZpGp_rates", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@c1", DbType.String, ccode);
            return dhn.FillDataset(command);
        }

        /// <summary>
        /// Returns jada vasuli rows for a khata and year. The parameters are named positionally: c1
        /// is the village code, c2 the Int32 khata number, c3 the year.
        /// </summary>
        public DataSet sp_get_jada_vasuli_details(string DBName, string schemaname, string ccode, int khata_no,string year)
        {
            DataSet dtsFetchedValues;
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.sp_get_jada_vasuli", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@c1", DbType.String, ccode);
            dhn.SetInParameter(command, "@c2", DbType.Int32, khata_no);
            dhn.SetInParameter(command, "@c3", DbType.String, year);
            dtsFetchedValues = dhn.FillDataset(command);
            return dtsFetchedValues;
        }

        /// <summary>
        /// Same positional parameters as sp_get_jada_vasuli_details, but calls sp_get_thakbaki.
        /// </summary>
        public DataSet sp_get_thakbaki_details(string DBName, string schemaname, string ccode, int khata_no, string year)
        {
            DataSet dtsFetchedValues;
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.sp_get_thakbaki", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@c1", DbType.String, ccode);
            dhn.SetInParameter(command, "@c2", DbType.Int32, khata_no);
            dhn.SetInParameter(command, "@c3", DbType.String, year);
            dtsFetchedValues = dhn.FillDataset(command);
            return dtsFetchedValues;
        }

        /// <summary>
        /// Moves a hyphenated year pair back by one on both sides. "2019-2020" gives "2018-2019"
        /// and "2019-20" gives "2018-19". Leading zeros are lost: "2000-01" gives "1999-0". The
        /// result is also kept in year1, year2 and Last_year.
        /// </summary>
        public string covertCurrentYearToLastYear(string year)
        {
            year =year.Trim();
            // A year with no hyphen leaves arr with one element, so arr[1] throws
            // IndexOutOfRangeException. Parts after the second are ignored, so "2019-2020-x" still
            // gives "2018-2019".
            string[] arr = year.Split('-');
            // Convert.ToInt32 tolerates spaces around each part, so "2019 - 2020" works.
            // Non-numeric text throws FormatException.
            this.year1 = Convert.ToInt32(arr[0]);
            this.year2 = Convert.ToInt32(arr[1]);
            this.year1 = this.year1 - 1;
            this.year2 = this.year2 - 1;
            // Adding the char '-' to a string concatenates it, so the result is plain text with no
            // separators beyond the hyphen.
            Last_year = year1.ToString() + '-' + year2.ToString();
            return Last_year;
        }

        /// <summary>
        /// Returns bin-dumala rows for one village code.
        /// </summary>
        public DataSet spReturnBinDumalaDetails(string DBName, string schemaname, string ccode)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.sp_get_bindumala_DataSet", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@c1", DbType.String, ccode);
            return dhn.FillDataset(command);
        }

        /// <summary>
        /// Returns the area types for a village code and year. The year goes in the positional
        /// parameter c2.
        /// </summary>
        public DataSet sp_get_area_type(string DBName, string schemaname, string ccode,string year)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.sp_get_area_type", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@c1", DbType.String, ccode);
            dhn.SetInParameter(command, "@c2", DbType.String, year);
            return dhn.FillDataset(command);
        }

        /// <summary>
        /// Returns whatever sp_get_maxId reports for the schema. No table name is passed, so the
        /// procedure decides what the maximum is taken over.
        /// </summary>
        public DataSet sp_get_maxId(string DBName, string schemaname)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText("rcis_uni.sp_get_maxId", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            return dhn.FillDataset(command);
        }

        /// <summary>
        /// Returns NA details for an Int32 khata number and year through the positional parameters
        /// c1, c2 and c3.
        /// </summary>
        public DataSet sp_get_na_details(string DBName, string schemaname, string ccode, int khata_no,string year)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.sp_get_na_details", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@c1", DbType.String, ccode);
            dhn.SetInParameter(command, "@c2", DbType.Int32, khata_no);
            dhn.SetInParameter(command, "@c3", DbType.String, year);
            return dhn.FillDataset(command);
        }

        /// <summary>
        /// Returns form 4 details for a khata and year using the same c1/c2/c3 layout as
        /// sp_get_na_details.
        /// </summary>
        public DataSet sp_get_form4_details(string DBName, string schemaname, string ccode, int khata_no,string year)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.sp_get_form4_details", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@c1", DbType.String, ccode);
            dhn.SetInParameter(command, "@c2", DbType.Int32, khata_no);
            dhn.SetInParameter(command, "@c3", DbType.String, year);
            return dhn.FillDataset(command);
        }

        /// <summary>
        /// Returns the dumala assessment for a khata. Only c1 and c2 are sent; there is no year.
        /// </summary>
        public DataSet sp_get_dumala_assesment(string DBName, string schemaname, string ccode, int khata_no)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.sp_get_dumala_assesment", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@c1", DbType.String, ccode);
            dhn.SetInParameter(command, "@c2", DbType.Int32, khata_no);
            return dhn.FillDataset(command);
        }

        /// <summary>
        /// Returns form 9 details for a khata and year through c1, c2 and c3.
        /// </summary>
        public DataSet sp_get_form9_details(string DBName, string schemaname, string ccode, int khata_no,string year)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.sp_get_form9_details", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@c1", DbType.String, ccode);
            dhn.SetInParameter(command, "@c2", DbType.Int32, khata_no);
            dhn.SetInParameter(command, "@c3", DbType.String, year);
            return dhn.FillDataset(command);
        }

        /// <summary>
        /// Sends the receipt number as c3 and the year as c4, and no c2.
        /// </summary>
        public DataSet sp_get_form10_details(string DBName, string schemaname, string ccode, int receipt_no, string year)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.sp_get_form10_details", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@c1", DbType.String, ccode);
            dhn.SetInParameter(command, "@c3", DbType.Int32, receipt_no);
            dhn.SetInParameter(command, "@c4", DbType.String, year);
            return dhn.FillDataset(command);
        }

        /// <summary>
        /// Returns dumala rows for one village code; the bin-dumala counterpart is
        /// spReturnBinDumalaDetails.
        /// </summary>
        public DataSet spReturnDumalaDetails(string DBName, string schemaname, string ccode)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.sp_get_dumala_DataSet", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@c1", DbType.String, ccode);
            return dhn.FillDataset(command);
        }

        /// <summary>
        /// Returns form 8B loss details for an Int32 khata number and year.
        /// </summary>
        public DataSet sp_get_form8b_nuksan_details(string DBName, string schemaname, string ccode, int khata_no,string year)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.sp_get_form8b_nuksan_details", CommandType.StoredProcedure);

            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@c1", DbType.String, ccode);
            dhn.SetInParameter(command, "@c2", DbType.Int32, khata_no);
            dhn.SetInParameter(command, "@c3", DbType.String, year);
            return dhn.FillDataset(command);
           
        }

        /// <summary>
        /// Returns form 8B data for a whole village and year, not for a single khata.
        /// </summary>
        public DataSet sp_get_form8b_data(string DBName, string schemaname, string ccode, string year)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.sp_get_form8b_data", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@c1", DbType.String, ccode);
            dhn.SetInParameter(command, "@c2", DbType.String, year);
            return dhn.FillDataset(command);
           
        }

        public DataSet sp_get_form10_chalan_no(string DBName, string schemaname, string ccode, string chalan_no,string year)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.sp_get_form10_chalan_no", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@ccode", DbType.String, ccode);
            dhn.SetInParameter(command, "@challan_no", DbType.String, chalan_no);
            dhn.SetInParameter(command, "@year", DbType.String, year);
            return dhn.FillDataset(command);
        }

        /// <summary>
        /// book_no arrives as text and is converted to Int32. A null string becomes 0, while "" or
        /// non-digits throw FormatException before the procedure is called.
        /// </summary>
        public DataSet spget_form9a_receipt_no(string DBName, string schemaname, string ccode, string receipt_no, string book_no, string year)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.spget_form9a_receipt_no", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@ccode", DbType.String, ccode);
            dhn.SetInParameter(command, "@para_receipt_no", DbType.String, receipt_no);
            dhn.SetInParameter(command, "@para_book_no", DbType.Int32, Convert.ToInt32(book_no));
            dhn.SetInParameter(command, "@year", DbType.String, year);
            return dhn.FillDataset(command);
        }

        /// <summary>
        /// Same parameters and book-number conversion as spget_form9a_receipt_no, but calls
        /// spget_receipt_no_form9.
        /// </summary>
        public DataSet spget_receipt_no_form9(string DBName, string schemaname, string ccode, string receipt_no, string book_no, string year)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.spget_receipt_no_form9", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@ccode", DbType.String, ccode);
            dhn.SetInParameter(command, "@para_receipt_no", DbType.String, receipt_no);
            dhn.SetInParameter(command, "@para_book_no", DbType.Int32, Convert.ToInt32(book_no));
            dhn.SetInParameter(command, "@year", DbType.String, year);
            return dhn.FillDataset(command);
        }

        /// <summary>
        /// Sums receipts in a range. Both bounds are converted to Int32 first, so a non-numeric
        /// bound throws FormatException and a null bound becomes 0.
        /// </summary>
        public DataSet spget_receipt_total(string DBName, string schemaname, string ccode, string receipt_from, string receipt_to,string year)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.spget_receipt_total", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@ccode", DbType.String, ccode);
            dhn.SetInParameter(command, "@receipt_from", DbType.Int32, Convert.ToInt32(receipt_from));
            dhn.SetInParameter(command, "@receipt_to", DbType.Int32, Convert.ToInt32(receipt_to));
            dhn.SetInParameter(command, "@year", DbType.String, year);
            return dhn.FillDataset(command);
        }

        /// <summary>
        /// Returns form 8B index numbers for a village code and year.
        /// </summary>
        public DataSet sp_get_form8b_IndexNo(string DBName, string schemaname, string ccode, string year)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.sp_get_form8b_IndexNo", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@c1", DbType.String, ccode);
            dhn.SetInParameter(command, "@c2", DbType.String, year);
            return dhn.FillDataset(command);
        }

        /// <summary>
        /// Binds form 17 numbers for a village code and year, showing column 0 as both value and
        /// text.
        /// </summary>
        public void spget_form17_num(string dbname, ref DropDownList ddl, string schemaname, string ccode, string year)
        {
            DataSet dtsDb = new DataSet();
            DataBaseHandler dhn = new DataBaseHandler(dbname, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.spget_form17_num", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@ccode", DbType.String, ccode);
            dhn.SetInParameter(command, "@para_year", DbType.String, year);
            dtsDb = dhn.FillDataset(command);
            ddl.DataSource = dtsDb.Tables[0].DefaultView;
            ddl.DataValueField = dtsDb.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
            dtsDb.Clear();
            dtsDb.Dispose();
        }

        /// <summary>
        /// Binds form 18 document numbers for a village code and year in the same way as
        /// spget_form17_num.
        /// </summary>
        public void spget_form18_document_no(string DBName, ref DropDownList ddl, string schemaname, string ccode, string year)
        {
            DataSet dtsDb = new DataSet();
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.spget_form18_document_no", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@ccode", DbType.String, ccode);
            dhn.SetInParameter(command, "@para_year", DbType.String, year);
            dtsDb = dhn.FillDataset(command);
            ddl.DataSource = dtsDb.Tables[0].DefaultView;
            ddl.DataValueField = dtsDb.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
            dtsDb.Clear();
            dtsDb.Dispose();
        }

        /// <summary>
        /// Binds case (prakaran) numbers for a village code and year, with text falling back to the
        /// column-0 value.
        /// </summary>
        public void spget_prakaran_no(string DBName, ref DropDownList ddl, string schemaname, string ccode, string year)
        {
            DataSet dtsDb = new DataSet();
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.spget_prakaran_no", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@ccode", DbType.String, ccode);
            dhn.SetInParameter(command, "@para_year", DbType.String, year);
            dtsDb = dhn.FillDataset(command);
            ddl.DataSource = dtsDb.Tables[0].DefaultView;
            ddl.DataValueField = dtsDb.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
            dtsDb.Clear();
            dtsDb.Dispose();
        }

        /// <summary>
        /// Returns form 20 rows for a date and year. The date is sent as text.
        /// </summary>
        public DataSet spget_Form20_data(string DBName, string schemaname, string ccode, string date, string year)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.spget_Form20_data", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@ccode", DbType.String, ccode);
            dhn.SetInParameter(command, "@para_date", DbType.String, date);
            dhn.SetInParameter(command, "@para_year", DbType.String, year);
            return dhn.FillDataset(command);
        }

        /// <summary>
        /// Returns village rows for the schema from sp_village_data.
        /// </summary>
        public DataSet sp_village_data(string DBName, string schemaname)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.sp_village_data", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            return dhn.FillDataset(command);
        }

        /// <summary>
        /// Returns taluka rows for the schema from sp_taluka_data.
        /// </summary>
        public DataSet sp_taluka_data(string DBName, string schemaname)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.sp_taluka_data", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            return dhn.FillDataset(command);
        }

        /// <summary>
        /// Returns sp_fpuser_data rows filtered by user type and user name.
        /// </summary>
        public DataSet sp_fpuser_data(string DBName, string schemaname,string userType,string userName)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.sp_fpuser_data", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@para_userType", DbType.String, userType);
            dhn.SetInParameter(command, "@userName", DbType.String, userName);
            return dhn.FillDataset(command);
        }

        public void spset_form9a_receipt_no(string DBName, ref DropDownList ddl, string schemaname, string ccode,string year)
        {
            DataSet dtsDb = new DataSet();
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.spset_form9a_receipt_no", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@para_ccode", DbType.String, ccode);
            dhn.SetInParameter(command, "@para_year", DbType.String, year);
            dtsDb = dhn.FillDataset(command);
            ddl.DataSource = dtsDb.Tables[0].DefaultView;
            ddl.DataValueField = dtsDb.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
            dtsDb.Clear();
            dtsDb.Dispose();
        }

        /// <summary>
        /// Returns office rows for a user type and village code.
        /// </summary>
        public DataSet sp_office_data(string DBName, string schemaname,string userType,string ccode)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.sp_office_data", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@para_userType", DbType.String, userType);
            dhn.SetInParameter(command, "@ccode", DbType.String, ccode);
            return dhn.FillDataset(command);
        }

        /// <summary>
        /// Returns form 17 data for one Int32 number and year.
        /// </summary>
        public DataSet spget_form17_data(string DBName, string schemaname, string ccode,int num,string year)
        {
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.spget_form17_data", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@ccode", DbType.String, ccode);
            dhn.SetInParameter(command, "@para_num", DbType.Int32, num);
            dhn.SetInParameter(command, "@para_year", DbType.String, year);
            return dhn.FillDataset(command);
        }

        /// <summary>
        /// Binds mandal numbers for a mandal, village code and year.
        /// </summary>
        public void spget_mandal_no(string DBName, ref DropDownList ddl, string schemaname, string ccode, string mandal,string year)
        {
            DataSet dtsDb = new DataSet();
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.spget_mandal_no", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@ccode", DbType.String, ccode);
            dhn.SetInParameter(command, "@mandal", DbType.String, mandal);
            dhn.SetInParameter(command, "@para_year", DbType.String, year);
            dtsDb = dhn.FillDataset(command);
            ddl.DataSource = dtsDb.Tables[0].DefaultView;
            ddl.DataValueField = dtsDb.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
            dtsDb.Clear();
            dtsDb.Dispose();
        }

        /// <summary>
        /// Binds mandal data for a village code and year, showing column 0.
        /// </summary>
        public void spget_mandal_data(string DBName, ref DropDownList ddl, string schemaname, string ccode,string year)
        {
            DataSet dtsDb = new DataSet();
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.spget_mandal_data", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@ccode", DbType.String, ccode);
            dhn.SetInParameter(command, "@para_year", DbType.String, year);
            dtsDb = dhn.FillDataset(command);
            ddl.DataSource = dtsDb.Tables[0].DefaultView;
            ddl.DataValueField = dtsDb.Tables[0].Columns[0].ColumnName;
            ddl.DataBind();
            ddl.Items.Insert(0, "--निवडा--");
            dtsDb.Clear();
            dtsDb.Dispose();
        }

        /// <summary>
        /// Returns form 4 rows for a khata number sent as text, with the year.
        /// </summary>
        public DataSet spget_form4_data(string DBName, string schemaname, string ccode, string khata_no,string year)
        {
            DataSet dtsDb = new DataSet();
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.spget_form4_data", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@ccode", DbType.String, ccode);
            dhn.SetInParameter(command, "@khata_no", DbType.String, khata_no);
            dhn.SetInParameter(command, "@para_year", DbType.String, year);
            return dhn.FillDataset(command);
        }

        public DataSet spget_form21_data(string DBName, string schemaname, string ccode, string mandal_no, string date,string year)
        {
            DataSet dtsDb = new DataSet();
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.spget_form21_data", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@ccode", DbType.String, ccode);
            dhn.SetInParameter(command, "@schema_mandal_no", DbType.String, mandal_no);
            dhn.SetInParameter(command, "@date", DbType.String, date);
            dhn.SetInParameter(command, "@para_year", DbType.String, year);
            return dhn.FillDataset(command);
        }

        /// <summary>
        /// Both receipt numbers are converted to Int32 before sending, so non-numeric text throws
        /// FormatException and null becomes 0.
        /// </summary>
        public DataSet spget_total_amount(string DBName, string schemaname, string ccode, string receipt_no1, string receipt_no2,string year)
        {
            DataSet dtsDb = new DataSet();
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.spget_total_amount", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dhn.SetInParameter(command, "@ccode", DbType.String, ccode);
            dhn.SetInParameter(command, "@receipt_no1", DbType.Int32, Convert.ToInt32(receipt_no1));
            dhn.SetInParameter(command, "@receipt_no2", DbType.Int32, Convert.ToInt32(receipt_no2));
            dhn.SetInParameter(command, "@para_year", DbType.String, year);
            return dhn.FillDataset(command);
        }
        
        /// <summary>
        /// Clears TableName's columns and adds the first Number_cols names from the comma-separated
        /// colName as string columns. Example: "khata_no,name,area" with 2 adds khata_no and name.
        /// Asking for more names than colName has throws IndexOutOfRangeException. Spaces are kept,
        /// so "a, b" names the second column " b". A repeated name throws DuplicateNameException.
        /// </summary>
        public DataTable createTable(DataTable TableName, string colName, int Number_cols)
        {
            string[] cols = colName.Split(',');
            TableName.Columns.Clear();
            for (int i = 0; i < Number_cols; i++)
            {
                TableName.Columns.Add(cols[i]);
            }
            // AcceptChanges marks any rows as unchanged after the schema change. The same table
            // instance is returned, not a copy.
            TableName.AcceptChanges();
            return TableName;
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal: "ab'c"
        /// becomes "ab''c". null stays null, and string concatenation then turns it into an empty
        /// literal ''.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Inserts one session row into rcis_uni.login_echawadi through sptblchawadi, on the LRSRO
        /// connection. The database and schema names are stored as values, not used to choose the
        /// connection. The nine columns and nine quoted values must stay in the same order and
        /// count.
        /// </summary>
        public void LoginInsert(string DataBasename, string schemaname, string NewID, string ipAddress, string loginTime, string userId, string year,string district,string taluka)
        {
            int flag = 0;
            DataBaseHandler dataBaseH = new DataBaseHandler("LRSRO Connection String");
            string columnName = "session_id,user_id,db_name,sch_name,login_time,ip_address,year,district_name,taluka_name";
            // Each value is escaped and wrapped in single quotes, then joined with commas into one
            // text parameter. Example: userId "u1" contributes 'u1' in the second position,
            // matching user_id in columnName.
            string Values = "'" + EscapeSqlLiteral(NewID) + "','" + EscapeSqlLiteral(userId) + "','" + EscapeSqlLiteral(DataBasename) + "','" + EscapeSqlLiteral(schemaname) + "','" + EscapeSqlLiteral(loginTime) + "','" + EscapeSqlLiteral(ipAddress) + "','" + EscapeSqlLiteral(year) + "','" + EscapeSqlLiteral(district) + "','" + EscapeSqlLiteral(taluka) + "'";
            string loginTable = "login_echawadi";
            DbCommand dCmd = dataBaseH.SetCommandText(@"rcis_uni.sptblchawadi", CommandType.StoredProcedure);
            dataBaseH.SetInParameter(dCmd, "@para_schema_name", DbType.String, "rcis_uni");
            dataBaseH.SetInParameter(dCmd, "@para_table_name", DbType.String, loginTable);
            dataBaseH.SetInParameter(dCmd, "@para_column_name", DbType.String, columnName);
            dataBaseH.SetInParameter(dCmd, "@para_column_value", DbType.String, Values);
            flag = dataBaseH.ExecuteNonQuery(dCmd);
           
        }

        /// <summary>
        /// Updates the login_echawadi row for the user, database and schema through spchawdiupdate.
        /// The session id, IP address, login time and year are replaced; district and taluka keep
        /// their earlier values.
        /// </summary>
        public void LoginUpdate(string DataBasename, string schemaname, string NewID, string ipAddress, string loginTime, string userId, string year)
        {
            int flag = 0;
            // The SET clause is sent as text. Values are escaped and quoted, so a quote inside any
            // of them cannot end its literal early.
            string setUpdate = "session_id='" + EscapeSqlLiteral(NewID) + "',ip_address='" + EscapeSqlLiteral(ipAddress) + "', login_time='" + EscapeSqlLiteral(loginTime) + "', year='" + EscapeSqlLiteral(year) + "'";
            // The row is matched on user_id, db_name and sch_name together. A user who signs in to
            // another schema therefore touches a different row.
            string condition = "user_id='" + EscapeSqlLiteral(userId) + "' and db_name='" + EscapeSqlLiteral(DataBasename) + "' and sch_name='" + EscapeSqlLiteral(schemaname) + "'";
            string loginTable = "login_echawadi";
            
            DataBaseHandler dataBaseH = new DataBaseHandler("LRSRO Connection String");
            DbCommand dCmd = dataBaseH.SetCommandText(@"rcis_uni.spchawdiupdate", CommandType.StoredProcedure);
            dataBaseH.SetInParameter(dCmd, "@para_schema_name", DbType.String, "rcis_uni");
            dataBaseH.SetInParameter(dCmd, "@para_table_name", DbType.String, loginTable);
            dataBaseH.SetInParameter(dCmd, "@para_set", DbType.String, setUpdate);
            dataBaseH.SetInParameter(dCmd, "@para_condition", DbType.String, condition);
            flag = dataBaseH.ExecuteNonQuery(dCmd);
        }

        /// <summary>
        /// Writes ZP and VP rates onto the village's m_village_census row. Operations "N" and "U"
        /// run the same UPDATE with both rates. "D" sets both to 0. Any other operation touches
        /// nothing and returns 0. The return value is the affected-row count, so a village code
        /// with no row gives 0 even for "N".
        /// </summary>
        public int InsertFormzp(string DataBasename, string schemaname, string ccode, decimal zp_rate, decimal vp_rate, string oprtation, Label msg)
        {
            int flag = 0;
            string query = "";
            DataBaseHandler dataBaseH;
            DbCommand dCmd;
            switch (oprtation)
            {
                case "N":
                    // The schema name becomes part of the statement text, while the rates and
                    // village code travel as typed parameters.
                    query = "update " + schemaname + ".m_village_census set zp_rate=@zp_rate, vp_rate=@vp_rate where ccode=@ccode";
                    dataBaseH = new DataBaseHandler(DataBasename, "Tahsil Connection String");
                    dCmd = dataBaseH.SetCommandText(query, CommandType.Text);
                    dataBaseH.SetInParameter(dCmd, "@zp_rate", DbType.Decimal, zp_rate);
                    dataBaseH.SetInParameter(dCmd, "@vp_rate", DbType.Decimal, vp_rate);
                    dataBaseH.SetInParameter(dCmd, "@ccode", DbType.String, ccode);
                    flag = dataBaseH.ExecuteNonQuery(dCmd);
                    break;
                case "U":
                    query = "update " + schemaname + ".m_village_census set zp_rate=@zp_rate, vp_rate=@vp_rate where ccode=@ccode";
                    dataBaseH = new DataBaseHandler(DataBasename, "Tahsil Connection String");
                    dCmd = dataBaseH.SetCommandText(query, CommandType.Text);
                    dataBaseH.SetInParameter(dCmd, "@zp_rate", DbType.Decimal, zp_rate);
                    dataBaseH.SetInParameter(dCmd, "@vp_rate", DbType.Decimal, vp_rate);
                    dataBaseH.SetInParameter(dCmd, "@ccode", DbType.String, ccode);
                    flag = dataBaseH.ExecuteNonQuery(dCmd);
                    break;
                case "D":
                    // Deleting zeroes the rates rather than removing the row, so the village row
                    // remains for later "N" or "U" calls.
                    query = "update " + schemaname + ".m_village_census set zp_rate=0, vp_rate=0 where ccode=@ccode";
                    dataBaseH = new DataBaseHandler(DataBasename, "Tahsil Connection String");
                    dCmd = dataBaseH.SetCommandText(query, CommandType.Text);
                    dataBaseH.SetInParameter(dCmd, "@ccode", DbType.String, ccode);
                    flag = dataBaseH.ExecuteNonQuery(dCmd);
                    break;
            }
            return flag;
        }

        /// <summary>
        /// Passes a table name, a column list and a value list to sp_insert on the LRSRO connection
        /// and returns the ExecuteNonQuery result.
        /// </summary>
        public int funInserSingleRecord(string databaseName, string TableName, string ColName, string ColValue)
        {
            DataBaseHandler dhn = new DataBaseHandler("LRSRO Connection String");
            command = dhn.SetCommandText(@"rcis_uni.sp_insert", CommandType.StoredProcedure);          
            dhn.SetInParameter(command, "@para_table_name", DbType.String, TableName);
            dhn.SetInParameter(command, "@para_set_column", DbType.String, ColName);
            dhn.SetInParameter(command, "@para_condition_column", DbType.String, ColValue);
            // @para_id is registered as an Int32 output parameter starting at 0. This method
            // returns only the row count and does not read @para_id.
            dhn.SetOutParameter(command, "@para_id", DbType.Int32, 0);
            return dhn.ExecuteNonQuery(command);
           
        }

        /// <summary>
        /// Generic select on the LRSRO connection: the column list, condition and ordering go to
        /// sp_select as text. funReturnDataSetTahsil is the same call against a named database.
        /// </summary>
        public DataSet funReturnDataSet(string databaseName, string TableName, string ColValue, string Condition, string Orderby)
        {
            DataBaseHandler dhn = new DataBaseHandler("LRSRO Connection String");
            command = dhn.SetCommandText(@"rcis_uni.sp_select", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@para_table_name", DbType.String, TableName);
            dhn.SetInParameter(command, "@para_column_name", DbType.String, ColValue);
            dhn.SetInParameter(command, "@para_condition_value", DbType.String, Condition);
            dhn.SetInParameter(command, "@para_order", DbType.String, Orderby);
            return dhn.FillDataset(command);
           
        }

        /// <summary>
        /// Identical to funReturnDataSet, except it connects to databaseName under Tahsil
        /// Connection String.
        /// </summary>
        public DataSet funReturnDataSetTahsil(string databaseName, string TableName, string ColValue, string Condition, string Orderby)
        {
            DataBaseHandler dhn = new DataBaseHandler(databaseName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.sp_select", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@para_table_name", DbType.String, TableName);
            dhn.SetInParameter(command, "@para_column_name", DbType.String, ColValue);
            dhn.SetInParameter(command, "@para_condition_value", DbType.String, Condition);
            dhn.SetInParameter(command, "@para_order", DbType.String, Orderby);
            return dhn.FillDataset(command);
           
        }

        /// <summary>
        /// Same sp_select call as funReturnDataSet but read through ExecuteScalarstring, so only a
        /// single value comes back, from the LRSRO connection.
        /// </summary>
        public string funReturnSingleValue(string databaseName, string TableName, string ColValue, string Condition, string Orderby)
        {
            DataBaseHandler dhn = new DataBaseHandler("LRSRO Connection String");
            command = dhn.SetCommandText(@"rcis_uni.sp_select", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@para_table_name", DbType.String, TableName);
            dhn.SetInParameter(command, "@para_column_name", DbType.String, ColValue);
            dhn.SetInParameter(command, "@para_condition_value", DbType.String, Condition);
            dhn.SetInParameter(command, "@para_order", DbType.String, Orderby);
            return  dhn.ExecuteScalarstring(command);
           
        }

        /// <summary>
        /// The per-database form of funReturnSingleValue, using databaseName with Tahsil Connection
        /// String.
        /// </summary>
        public string funReturnSingleValue1(string databaseName, string TableName, string ColValue, string Condition, string Orderby)
        {
            DataBaseHandler dhn = new DataBaseHandler(databaseName, "Tahsil Connection String");
            command = dhn.SetCommandText(@"rcis_uni.sp_select", CommandType.StoredProcedure);
            dhn.SetInParameter(command, "@para_table_name", DbType.String, TableName);
            dhn.SetInParameter(command, "@para_column_name", DbType.String, ColValue);
            dhn.SetInParameter(command, "@para_condition_value", DbType.String, Condition);
            dhn.SetInParameter(command, "@para_order", DbType.String, Orderby);
            return dhn.ExecuteScalarstring(command);
            
        }

        public void funUpdateValue(string TableName, string SetCol, string Condition)
        {
            DataBaseHandler dhn = new DataBaseHandler("LRSRO Connection String");
            command = dhn.SetCommandText(@"rcis_uni.sp_update", CommandType.StoredProcedure);         
            dhn.SetInParameter(command, "@para_table_name", DbType.String, TableName);
            dhn.SetInParameter(command, "@para_set_column", DbType.String, SetCol);
            dhn.SetInParameter(command, "@para_condition_column", DbType.String, Condition);
            dhn.SetOutParameter(command, "@para_id", DbType.Int32, 0);
            int flag1 = dhn.ExecuteNonQuery(command);
           
        }

        /// <summary>
        /// Joins form7_khata (a) to form7_area (b) on the village code and all nine pin columns,
        /// keeps rows of one khata and pin set whose marked is not 'Y', and groups by holder and
        /// area fields. A NULL marked is also excluded, since NULL &lt;&gt; 'Y' is not true in SQL.
        /// Results are sorted by nave_area, largest first.
        /// </summary>
        public DataSet funReturnDataSet(string DBName, string schname, string ccode, string pin,string pin1,string pin2,string pin3,string pin4,string pin5,string pin6,string pin7,string pin8, string khata_no)
        {
  
            DataBaseHandler dhn = new DataBaseHandler(DBName, "Tahsil Connection String");
            DataSet dtsFetchedValues = new DataSet();
            // Let S be sum(a.total_area_h), N be b.net_culti_area_h + b.na_area_h, P be the two
            // b.potkharaba columns added, and K be sum(a.potkharaba). If S > N and P - (K + S - N)
            // = 0, available_potkharaba is S - N; if S > N otherwise, it is P - (K + S - N); else
            // it is P - K. Example: S=5, N=4, P=2, K=1 gives 1, and S=3, N=4, P=2, K=0.5 gives
            // 1.5.
            string query = @" select distinct a.ccode,a.pin,a.pin1, a.khata_no,a.fname,a.mname,a.lname,a.topan_name,a.total_area_h as nave_area,a.potkharaba as nave_pot,  case  when (sum(a.total_area_h)> (b.net_culti_area_h+b.na_area_h) and ((b.potkharaba_a_h+b.potkharaba_b_h)-(sum(a.potkharaba)+ (sum(a.total_area_h)- (b.net_culti_area_h+b.na_area_h))))=0) then (sum(a.total_area_h)- (b.net_culti_area_h+b.na_area_h))  when (sum(a.total_area_h)> (b.net_culti_area_h+b.na_area_h) and ((b.potkharaba_a_h+b.potkharaba_b_h)-(sum(a.potkharaba)+ (sum(a.total_area_h)- (b.net_culti_area_h+b.na_area_h))))<>0) then (b.potkharaba_a_h+b.potkharaba_b_h)-(sum(a.potkharaba)+ (sum(a.total_area_h)- (b.net_culti_area_h+b.na_area_h)))  else (b.potkharaba_a_h+b.potkharaba_b_h)-sum(a.potkharaba)  END as available_potkharaba,  CASE WHEN (sum(a.total_area_h)=(b.net_culti_area_h+b.na_area_h) and sum(a.potkharaba)=(b.potkharaba_a_h+b.potkharaba_b_h)) and (b.potkharaba_a_h+b.potkharaba_b_h)<>0 THEN 'B'  WHEN (sum(a.total_area_h)=b.total_area_h and (b.potkharaba_a_h+b.potkharaba_b_h)<>0)  THEN 'C'  WHEN (sum(a.total_area_h)=(b.net_culti_area_h+b.na_area_h) and (b.potkharaba_a_h+b.potkharaba_b_h)<>0)  THEN 'A'  else 'D'  END  from "
                + schname
                + @".form7_khata as a join "+schname+".form7_area as b on  a.ccode=b.ccode and a.pin=b.pin and a.pin1=b.pin1 and a.pin2=b.pin2 and a.pin3=b.pin3 and a.pin4=b.pin4 and a.pin5=b.pin5 and a.pin6=b.pin6 and a.pin7=b.pin7 and a.pin8=b.pin8  where a.ccode=@ccode"
                + @" and a.marked<>'Y'  and a.pin=@pin and a.pin1=@pin1 and a.pin2=@pin2 and a.pin3=@pin3 and a.pin4=@pin4 and a.pin5=@pin5 and a.pin6=@pin6 and a.pin7=@pin7 and a.pin8=@pin8 and a.khata_no= @khata_no  group by a.ccode,a.pin,a.pin1,a.khata_no,a.fname,a.mname,a.lname ,a.total_area_h,a.topan_name,a.potkharaba,b.potkharaba_a_h,b.net_culti_area_h,b.total_area_h,b.na_area_h,b.potkharaba_a_h,b.potkharaba_b_h  order by nave_area desc;";

            // The last, unnamed column is 'B' when S = N, K = P and P is not 0. Otherwise it is
            // 'C' when S equals b.total_area_h and P is not 0, then 'A' when S = N and P is not 0,
            // else 'D'. The order matters: with S = N = 4, P = 2, K = 1 and b.total_area_h 6, 'B'
            // and 'C' fail and 'A' results. Since a.total_area_h is also a grouping column, S is
            // that value times the group's row count.
            command = dhn.SetCommandText(query, CommandType.Text);
            // Every filter value is sent as a string parameter. Only the schema name is placed
            // directly into the query text.
            dhn.SetInParameter(command, "@ccode", DbType.String, ccode);
            dhn.SetInParameter(command, "@pin", DbType.String, pin);
            dhn.SetInParameter(command, "@pin1", DbType.String, pin1);
            dhn.SetInParameter(command, "@pin2", DbType.String, pin2);
            dhn.SetInParameter(command, "@pin3", DbType.String, pin3);
            dhn.SetInParameter(command, "@pin4", DbType.String, pin4);
            dhn.SetInParameter(command, "@pin5", DbType.String, pin5);
            dhn.SetInParameter(command, "@pin6", DbType.String, pin6);
            dhn.SetInParameter(command, "@pin7", DbType.String, pin7);
            dhn.SetInParameter(command, "@pin8", DbType.String, pin8);
            dhn.SetInParameter(command, "@khata_no", DbType.String, khata_no);
            // The DataSet returned has one table with the grouped rows. It is empty when no khata
            // row matches the pins or every match is marked 'Y'.
            dtsFetchedValues = dhn.FillDataset(command);
            return dtsFetchedValues;
            
        }
    }
}
