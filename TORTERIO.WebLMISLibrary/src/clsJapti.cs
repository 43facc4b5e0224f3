using System;
using System.Web;
using System.Data;

namespace TORTERIO.WebLMISLibrary
{
    /// <summary>
    /// Every method here overwrites the shared ds, ds1, flag, history and userid fields, so one
    /// instance must not serve two calls at once, and no value in them should be read across calls.
    /// </summary>
    public class clsJapti
    {
        clscommonfunedit objclscommonfunedit = new clscommonfunedit();
        clsHistory objHistory = new clsHistory();
        objCertify history = new objCertify();
        DataSet ds = new DataSet();
        DataSet dsMutKharedi = new DataSet();
        DataSet dsMutKharediBuyer = new DataSet();
        DataSet dsMutOtherRights = new DataSet();
        DataSet ds1 = new DataSet();
        DataSet ds8a = new DataSet();
        DataSet flag = new DataSet();
        string userid = "";
        /// <summary>
        /// All writes go through dbCmd4, so whether they commit or roll back together is decided by
        /// whoever owns that command. Always returns "true"; a failure shows up only as an
        /// exception.
        /// </summary>
        public string certifyJapti(objCertify japti, System.Data.Common.DbCommand dbCmd4)
        { 
            japti.Flag = "true";
            DataBaseHandler objDataBaseHandler = new DataBaseHandler(japti.Database, "LRSRO Connection StringMutation");
            // mut_no is compared unquoted, so japti.Val must be numeric text for this filter to
            // parse. The pin filters narrow the rows to the one parcel given in japti.
            ds = objclscommonfunedit.funReturnDataSet(japti.Database, japti.Schema + ".mut_kharedi", "*", "mut_no=" + japti.Val + " and ccode = '" + japti.Ccode + "' and pin='" + japti.Pin + "' and pin1='" + japti.Pin1 + "' and pin2='" + japti.Pin2 + "' and pin3='" + japti.Pin3 + "' and pin4='" + japti.Pin4 + "' and pin5='" + japti.Pin5 + "' and pin6='" + japti.Pin6 + "' and pin7='" + japti.Pin7 + "' and pin8='" + japti.Pin8 + "' and  or_code3 =66", "");
            // The user recorded on every insert and update below is looked up once per call from
            // m_officermast for this ccode, not taken from japti.User.
            userid = objclscommonfunedit.funReturnSingleValue(japti.Database, japti.Schema + ".m_officermast", "username", "ccode='" + japti.Ccode + "' and user_type='2'", "");
            // With no matching rows the loop is skipped, but the final updates below still run.
            if (ds.Tables[0].Rows.Count > 0)
            {
                for (int statement = 0; statement <= ds.Tables[0].Rows.Count - 1; statement++)
                {
                    // The same history object is reused on every pass, so each field must be set
                    // again before insertdata_history is called.
                    history.Ccode = japti.Ccode;
                    history.Pin = ds.Tables[0].Rows[statement]["pin"].ToString();
                    history.Pin1 = ds.Tables[0].Rows[statement]["pin1"].ToString();
                    history.Pin2 = ds.Tables[0].Rows[statement]["pin2"].ToString();
                    history.Pin3 = ds.Tables[0].Rows[statement]["pin3"].ToString();
                    history.Pin4 = ds.Tables[0].Rows[statement]["pin4"].ToString();
                    history.Pin5 = ds.Tables[0].Rows[statement]["pin5"].ToString();
                    history.Pin6 = ds.Tables[0].Rows[statement]["pin6"].ToString();
                    history.Pin7 = ds.Tables[0].Rows[statement]["pin7"].ToString();
                    history.Pin8 = ds.Tables[0].Rows[statement]["pin8"].ToString();
                    history.Schema = japti.Schema;
                    history.Database = japti.Database;
                    history.Val = japti.Val;
                    history.User = japti.User;
                    // A history row is written for each matched row before any of its buyer rows
                    // are copied.
                    objHistory.insertdata_history(history, dbCmd4);
                    // Only buyer rows with buyer_doc_type1=57 become other-rights entries.
                    ds1 = objclscommonfunedit.funReturnDataSet(japti.Database, japti.Schema + ".mut_kharedi_buyer", "*", "mut_no='" + japti.Val + "' and ccode = '" + japti.Ccode + "'and pin='" + ds.Tables[0].Rows[statement]["pin"].ToString() + "' and pin1='" + ds.Tables[0].Rows[statement]["pin1"].ToString() + "' and  pin2='" + ds.Tables[0].Rows[statement]["pin2"].ToString() + "' and pin3='" + ds.Tables[0].Rows[statement]["pin3"].ToString() + "' and pin4='" + ds.Tables[0].Rows[statement]["pin4"].ToString() + "' and pin5='" + ds.Tables[0].Rows[statement]["pin5"].ToString() + "' and pin6='" + ds.Tables[0].Rows[statement]["pin6"].ToString() + "'  and pin7='" + ds.Tables[0].Rows[statement]["pin7"].ToString() + "' and pin8 ='" + ds.Tables[0].Rows[statement]["pin8"].ToString() + "' and buyer_doc_type1=57", "");
                    if (ds1.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i <= ds1.Tables[0].Rows.Count - 1; i++)
                        {
                            // numeric_pin is written unquoted, so pin must hold numeric text here;
                            // an empty pin leaves the value list malformed. tenure_code,
                            // tenure_sub_code and buyer_name map to other_rights_code,
                            // other_rights_sub_code and tenant_name.
                            objclscommonfunedit.funInserSingleValueSevarthID(japti.Database, japti.Schema + ".form7_orights", "ccode,numeric_pin,pin, pin1, pin2, pin3, pin4, pin5, pin6,pin7, pin8,other_rights_code,other_rights_sub_code,tenant_name,mut_no,usrno", "'" + japti.Ccode + "'," + ds1.Tables[0].Rows[i]["pin"].ToString() + ",'" + ds1.Tables[0].Rows[i]["pin"].ToString() + "','" + ds1.Tables[0].Rows[i]["pin1"].ToString() + "', '" + ds1.Tables[0].Rows[i]["pin2"].ToString() + "','" + ds1.Tables[0].Rows[i]["pin3"].ToString() + "' ,'" + ds1.Tables[0].Rows[i]["pin4"].ToString() + "' ,'" + ds1.Tables[0].Rows[i]["pin5"].ToString() + "' ,'" + ds1.Tables[0].Rows[i]["pin6"].ToString() + "' ,'" + ds1.Tables[0].Rows[i]["pin7"].ToString() + "' ,'" + ds1.Tables[0].Rows[i]["pin8"].ToString() + "','" + ds1.Tables[0].Rows[i]["tenure_code"].ToString() + "','" + ds1.Tables[0].Rows[i]["tenure_sub_code"] + "','" + ds1.Tables[0].Rows[i]["buyer_name"] + "','" + ds1.Tables[0].Rows[i]["mut_no"] + "','" + ds1.Tables[0].Rows[i]["usrno"] + "'", userid.Trim(), ref dbCmd4);
                        }
                    }



                    // This lookup does not depend on the current row, so every pass sets the same
                    // tblrordetails rows to 'F'.
                    flag = objclscommonfunedit.funReturnDataSet(japti.Database, japti.Schema + ".tblrordetails", "*", "mutationno='" + japti.Val + "' and ccode = '" + japti.Ccode + "' ", "");
                    foreach (DataRow currentRow2 in flag.Tables[0].Rows)
                        objclscommonfunedit.funUpdateValueSevarthID(japti.Database, japti.Schema + ".tblrordetails", "pending_mut_flag='F'", " ccode = '" + japti.Ccode + "' and  pin='" + currentRow2["pin"].ToString() + "' and pin1='" + currentRow2["pin1"].ToString() + "' and  pin2='" + currentRow2["pin2"].ToString() + "' and pin3='" + currentRow2["pin3"].ToString() + "' and pin4='" + currentRow2["pin4"].ToString() + "' and pin5='" + currentRow2["pin5"].ToString() + "' and pin6='" + currentRow2["pin6"].ToString() + "'  and pin7='" + currentRow2["pin7"].ToString() + "' and pin8 ='" + currentRow2["pin8"].ToString() + "'", userid.Trim(), ref dbCmd4);
                }
            }

            // Flag is set to "true" at entry and not changed in this method, so these updates run
            // whenever no earlier step throws.
            if (japti.Flag == "true")
            {
                // Convert.ToInt32 throws a FormatException if Val is not an integer, and by then
                // the history and form7_orights writes have already been issued on dbCmd4.
                objclscommonfunedit.funUpdateValueSevarthID(japti.Database, japti.Schema + ".mut_kharedi", "or_code4=2", "ccode = '" + japti.Ccode + "'and  mut_no=" + Convert.ToInt32(japti.Val) + " and pin='" + japti.Pin + "' and pin1='" + japti.Pin1 + "' and pin2='" + japti.Pin2 + "' and pin3='" + japti.Pin3 + "' and pin4='" + japti.Pin4 + "' and pin5='" + japti.Pin5 + "' and pin6='" + japti.Pin6 + "' and pin7='" + japti.Pin7 + "' and pin8='" + japti.Pin8 + "'", userid, ref dbCmd4);
                objclscommonfunedit.funUpdateValueSevarthID(japti.Database, japti.Schema + ".tblrordetails", "pending_mut_flag='F'", "ccode='" + japti.Ccode + "' AND mutationno=" + japti.Val + "", userid.Trim(), ref dbCmd4);
            }

            return "true";
        }




        /// <summary>
        /// Copies buyer rows into pre_form7_orights for every parcel of the mutation. It does not
        /// mark mut_kharedi or tblrordetails, and no rows found means nothing is written.
        /// </summary>
        public string precertifyJapti(objCertify japti, System.Data.Common.DbCommand dbCmd4)
        {
            japti.Flag = "true";
            DataBaseHandler objDataBaseHandler = new DataBaseHandler(japti.Database, "LRSRO Connection StringMutation");

            // Unlike certifyJapti there is no pin filter, so every row of this mutation and ccode
            // with or_code3=66 is processed.
            ds = objclscommonfunedit.funReturnDataSet(japti.Database, japti.Schema + ".mut_kharedi", "*", "mut_no=" + japti.Val + " and ccode = '" + japti.Ccode + "'and  or_code3 =66", "");
            if (ds.Tables[0].Rows.Count > 0)
            {
                for (int statement = 0; statement <= ds.Tables[0].Rows.Count - 1; statement++)
                {
                    ds1 = objclscommonfunedit.funReturnDataSet(japti.Database, japti.Schema + ".mut_kharedi_buyer", "*", "mut_no='" + japti.Val + "' and ccode = '" + japti.Ccode + "'and pin='" + ds.Tables[0].Rows[statement]["pin"].ToString() + "' and pin1='" + ds.Tables[0].Rows[statement]["pin1"].ToString() + "' and  pin2='" + ds.Tables[0].Rows[statement]["pin2"].ToString() + "' and pin3='" + ds.Tables[0].Rows[statement]["pin3"].ToString() + "' and pin4='" + ds.Tables[0].Rows[statement]["pin4"].ToString() + "' and pin5='" + ds.Tables[0].Rows[statement]["pin5"].ToString() + "' and pin6='" + ds.Tables[0].Rows[statement]["pin6"].ToString() + "'  and pin7='" + ds.Tables[0].Rows[statement]["pin7"].ToString() + "' and pin8 ='" + ds.Tables[0].Rows[statement]["pin8"].ToString() + "' and buyer_doc_type1=57", "");

                    if (ds1.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i <= ds1.Tables[0].Rows.Count - 1; i++)
                        {
                            // Here numeric_pin is quoted and no user id is passed, unlike the
                            // insert in certifyJapti.
                            objclscommonfunedit.funInserSingleValue(japti.Database, japti.Schema + ".pre_form7_orights", "ccode,numeric_pin,pin, pin1, pin2, pin3, pin4, pin5, pin6,pin7, pin8,other_rights_code,other_rights_sub_code,tenant_name,mut_no,usrno", "'" + japti.Ccode + "','" + ds1.Tables[0].Rows[i]["pin"].ToString() + "','" + ds1.Tables[0].Rows[i]["pin"].ToString() + "','" + ds1.Tables[0].Rows[i]["pin1"].ToString() + "', '" + ds1.Tables[0].Rows[i]["pin2"].ToString() + "','" + ds1.Tables[0].Rows[i]["pin3"].ToString() + "' ,'" + ds1.Tables[0].Rows[i]["pin4"].ToString() + "' ,'" + ds1.Tables[0].Rows[i]["pin5"].ToString() + "' ,'" + ds1.Tables[0].Rows[i]["pin6"].ToString() + "' ,'" + ds1.Tables[0].Rows[i]["pin7"].ToString() + "' ,'" + ds1.Tables[0].Rows[i]["pin8"].ToString() + "','" + ds1.Tables[0].Rows[i]["tenure_code"].ToString() + "','" + ds1.Tables[0].Rows[i]["tenure_sub_code"] + "','" + ds1.Tables[0].Rows[i]["buyer_name"] + "','" + ds1.Tables[0].Rows[i]["mut_no"] + "','" + ds1.Tables[0].Rows[i]["usrno"] + "'", ref dbCmd4);

                        }
                    }

                        history.Ccode = japti.Ccode;
                        history.Pin = ds.Tables[0].Rows[statement]["pin"].ToString();
                        history.Pin1 = ds.Tables[0].Rows[statement]["pin1"].ToString();
                        history.Pin2 = ds.Tables[0].Rows[statement]["pin2"].ToString();
                        history.Pin3 = ds.Tables[0].Rows[statement]["pin3"].ToString();
                        history.Pin4 = ds.Tables[0].Rows[statement]["pin4"].ToString();
                        history.Pin5 = ds.Tables[0].Rows[statement]["pin5"].ToString();
                        history.Pin6 = ds.Tables[0].Rows[statement]["pin6"].ToString();
                        history.Pin7 = ds.Tables[0].Rows[statement]["pin7"].ToString();
                        history.Pin8 = ds.Tables[0].Rows[statement]["pin8"].ToString();
                        history.Schema = japti.Schema;
                        history.Database = japti.Database;
                }
            }



            return "true";


        }

        /// <summary>
        /// Same copy as precertifyJapti, but it reads the verify_ tables and writes into the same
        /// pre_form7_orights table, so running both for one mutation adds both sets of rows.
        /// </summary>
        public string talathi_certifyJapti(objCertify japti, System.Data.Common.DbCommand dbCmd4)
        {
            japti.Flag = "true";
            DataBaseHandler objDataBaseHandler = new DataBaseHandler(japti.Database, "LRSRO Connection StringMutation");

            // mut_no is unquoted here as well, so Val must be numeric text.
            ds = objclscommonfunedit.funReturnDataSet(japti.Database, japti.Schema + ".verify_mut_kharedi", "*", "mut_no=" + japti.Val + " and ccode = '" + japti.Ccode + "'and  or_code3 =66", "");
            if (ds.Tables[0].Rows.Count > 0)
            {
                for (int statement = 0; statement <= ds.Tables[0].Rows.Count - 1; statement++)
                {
                    ds1 = objclscommonfunedit.funReturnDataSet(japti.Database, japti.Schema + ".verify_mut_kharedi_buyer", "*", "mut_no='" + japti.Val + "' and ccode = '" + japti.Ccode + "'and pin='" + ds.Tables[0].Rows[statement]["pin"].ToString() + "' and pin1='" + ds.Tables[0].Rows[statement]["pin1"].ToString() + "' and  pin2='" + ds.Tables[0].Rows[statement]["pin2"].ToString() + "' and pin3='" + ds.Tables[0].Rows[statement]["pin3"].ToString() + "' and pin4='" + ds.Tables[0].Rows[statement]["pin4"].ToString() + "' and pin5='" + ds.Tables[0].Rows[statement]["pin5"].ToString() + "' and pin6='" + ds.Tables[0].Rows[statement]["pin6"].ToString() + "'  and pin7='" + ds.Tables[0].Rows[statement]["pin7"].ToString() + "' and pin8 ='" + ds.Tables[0].Rows[statement]["pin8"].ToString() + "' and buyer_doc_type1=57", "");

                    if (ds1.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i <= ds1.Tables[0].Rows.Count - 1; i++)
                        {
                            objclscommonfunedit.funInserSingleValue(japti.Database, japti.Schema + ".pre_form7_orights", "ccode,numeric_pin,pin, pin1, pin2, pin3, pin4, pin5, pin6,pin7, pin8,other_rights_code,other_rights_sub_code,tenant_name,mut_no,usrno", "'" + japti.Ccode + "','" + ds1.Tables[0].Rows[i]["pin"].ToString() + "','" + ds1.Tables[0].Rows[i]["pin"].ToString() + "','" + ds1.Tables[0].Rows[i]["pin1"].ToString() + "', '" + ds1.Tables[0].Rows[i]["pin2"].ToString() + "','" + ds1.Tables[0].Rows[i]["pin3"].ToString() + "' ,'" + ds1.Tables[0].Rows[i]["pin4"].ToString() + "' ,'" + ds1.Tables[0].Rows[i]["pin5"].ToString() + "' ,'" + ds1.Tables[0].Rows[i]["pin6"].ToString() + "' ,'" + ds1.Tables[0].Rows[i]["pin7"].ToString() + "' ,'" + ds1.Tables[0].Rows[i]["pin8"].ToString() + "','" + ds1.Tables[0].Rows[i]["tenure_code"].ToString() + "','" + ds1.Tables[0].Rows[i]["tenure_sub_code"] + "','" + ds1.Tables[0].Rows[i]["buyer_name"] + "','" + ds1.Tables[0].Rows[i]["mut_no"] + "','" + ds1.Tables[0].Rows[i]["usrno"] + "'", ref dbCmd4);
                        }
                    }

                   


                }
            }
            return "true";


        }
    }


}
