/*
 * Copies buyer rows from a mutation's sale tables into other-rights tables, at three stages: final
 * certification, pre-certification and a talathi-stage pass over the verify_ tables. Each public
 * method takes a request object carrying database, schema, village code (Ccode), mutation number
 * (Val) and pin fields, plus a shared DbCommand that every write is passed to by ref. Each method
 * reads the seller rows with or_code3 = 66, then for each one fetches its buyer rows with
 * buyer_doc_type1 = 57 and inserts one other-rights row per buyer. Only certifyJapti also writes
 * history, clears pending_mut_flag in tblrordetails and stamps or_code4 = 2. All query results are
 * kept in instance fields, so each call overwrites what the previous call left there.
 */
using System;
using System.Web;
using System.Data;
using static TORTERIO.WebLMISLibrary.clscommonfunedit;

namespace TORTERIO.WebLMISLibrary
{
    public class clsJapti
    {
        /// <summary>
        /// Helper object used for every read, insert and update; the static members of the same
        /// class, SqlText among them, are imported by the using static directive.
        /// </summary>
        clscommonfunedit objclscommonfunedit = new clscommonfunedit();
        /// <summary>
        /// Writes the per-pin history record before certifyJapti changes anything for that pin.
        /// </summary>
        clsHistory objHistory = new clsHistory();
        /// <summary>
        /// A single request object reused for every history write; each loop pass overwrites its
        /// pin fields, and whatever is not assigned keeps its earlier value.
        /// </summary>
        objCertify history = new objCertify();
        /// <summary>
        /// Result sets kept between calls: ds holds the seller rows, ds1 the buyer rows for the
        /// current seller row, flag the tblrordetails rows; the other DataSets are not read by the
        /// methods here.
        /// </summary>
        DataSet ds = new DataSet();
        DataSet dsMutKharedi = new DataSet();
        DataSet dsMutKharediBuyer = new DataSet();
        DataSet dsMutOtherRights = new DataSet();
        DataSet ds1 = new DataSet();
        DataSet ds8a = new DataSet();
        DataSet flag = new DataSet();
        /// <summary>
        /// Officer username looked up by certifyJapti and passed as the user id to its SevarthID
        /// inserts and updates.
        /// </summary>
        string userid = "";

        /// <summary>
        /// Certifies the mutation for the single pin given in japti and always returns "true" once
        /// it finishes; a database error or a non-numeric Val raises an exception instead. With no
        /// matching seller rows, no history, buyer or flag writes happen, but the or_code4 and
        /// tblrordetails updates still run.
        /// </summary>
        public string certifyJapti(objCertify japti, System.Data.Common.DbCommand dbCmd4)
        { 
            // Flag is set here and nothing shown below resets it, so the final update block is
            // reached on every call that gets that far.
            japti.Flag = "true";
            DataBaseHandler objDataBaseHandler = new DataBaseHandler(japti.Database, "LRSRO Connection StringMutation");
            // Val goes through Convert.ToInt32, so the mutation number must be numeric; for
            // example, "12" gives mut_no=12, while "12a" throws a FormatException before any
            // write. The pin filter means normally only this pin's seller row is found.
            ds = objclscommonfunedit.funReturnDataSet(japti.Database, japti.Schema + ".mut_kharedi", "*", "mut_no=" + Convert.ToInt32(japti.Val) + " and ccode = '" + SqlText(japti.Ccode) + "' and pin='" + SqlText(japti.Pin) + "' and pin1='" + SqlText(japti.Pin1) + "' and pin2='" + SqlText(japti.Pin2) + "' and pin3='" + SqlText(japti.Pin3) + "' and pin4='" + SqlText(japti.Pin4) + "' and pin5='" + SqlText(japti.Pin5) + "' and pin6='" + SqlText(japti.Pin6) + "' and pin7='" + SqlText(japti.Pin7) + "' and pin8='" + SqlText(japti.Pin8) + "' and  or_code3 =66", "");
            // Picks the username of the officer with user_type '2' for this village; with several
            // such officers, funReturnSingleValue decides which one is returned.
            userid = objclscommonfunedit.funReturnSingleValue(japti.Database, japti.Schema + ".m_officermast", "username", "ccode='" + SqlText(japti.Ccode) + "' and user_type='2'", "");
            if (ds.Tables[0].Rows.Count > 0)
            {
                for (int statement = 0; statement <= ds.Tables[0].Rows.Count - 1; statement++)
                {
                    // Fills the shared history object from this seller row so the history snapshot
                    // is taken before the other-rights rows and flags change.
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
                    objHistory.insertdata_history(history, dbCmd4);
                    // The buyer query compares mut_no as quoted text ('12'), while the seller
                    // query uses an integer; it must match all nine pin fields of the current
                    // seller row.
                    ds1 = objclscommonfunedit.funReturnDataSet(japti.Database, japti.Schema + ".mut_kharedi_buyer", "*", "mut_no='" + SqlText(japti.Val) + "' and ccode = '" + SqlText(japti.Ccode) + "'and pin='" + SqlText(ds.Tables[0].Rows[statement]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[statement]["pin1"]) + "' and  pin2='" + SqlText(ds.Tables[0].Rows[statement]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[statement]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[statement]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[statement]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[statement]["pin6"]) + "'  and pin7='" + SqlText(ds.Tables[0].Rows[statement]["pin7"]) + "' and pin8 ='" + SqlText(ds.Tables[0].Rows[statement]["pin8"]) + "' and buyer_doc_type1=57", "");
                    if (ds1.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i <= ds1.Tables[0].Rows.Count - 1; i++)
                        {
                            // Each buyer becomes one form7_orights row: tenure_code and
                            // tenure_sub_code become the other-rights codes, and buyer_name is
                            // stored as tenant_name. numeric_pin is written unquoted from pin, so
                            // a non-numeric pin makes this statement fail.
                            objclscommonfunedit.funInserSingleValueSevarthID(japti.Database, japti.Schema + ".form7_orights", "ccode,numeric_pin,pin, pin1, pin2, pin3, pin4, pin5, pin6,pin7, pin8,other_rights_code,other_rights_sub_code,tenant_name,mut_no,usrno", "'" + SqlText(japti.Ccode) + "'," + ds1.Tables[0].Rows[i]["pin"].ToString() + ",'" + SqlText(ds1.Tables[0].Rows[i]["pin"]) + "','" + SqlText(ds1.Tables[0].Rows[i]["pin1"]) + "', '" + SqlText(ds1.Tables[0].Rows[i]["pin2"]) + "','" + SqlText(ds1.Tables[0].Rows[i]["pin3"]) + "' ,'" + SqlText(ds1.Tables[0].Rows[i]["pin4"]) + "' ,'" + SqlText(ds1.Tables[0].Rows[i]["pin5"]) + "' ,'" + SqlText(ds1.Tables[0].Rows[i]["pin6"]) + "' ,'" + SqlText(ds1.Tables[0].Rows[i]["pin7"]) + "' ,'" + SqlText(ds1.Tables[0].Rows[i]["pin8"]) + "','" + SqlText(ds1.Tables[0].Rows[i]["tenure_code"]) + "','" + SqlText(ds1.Tables[0].Rows[i]["tenure_sub_code"]) + "','" + SqlText(ds1.Tables[0].Rows[i]["buyer_name"]) + "','" + SqlText(ds1.Tables[0].Rows[i]["mut_no"]) + "','" + SqlText(ds1.Tables[0].Rows[i]["usrno"]) + "'", userid.Trim(), ref dbCmd4);
                        }
                    }



                    // Reads every tblrordetails row for the mutation and village, not just the
                    // current pin, and this runs once per seller row.
                    flag = objclscommonfunedit.funReturnDataSet(japti.Database, japti.Schema + ".tblrordetails", "*", "mutationno='" + SqlText(japti.Val) + "' and ccode = '" + SqlText(japti.Ccode) + "' ", "");
                    // Clears the pending flag pin by pin for each row found; with three seller
                    // rows, the same updates run three times, with the same result.
                    foreach (DataRow currentRow2 in flag.Tables[0].Rows)
                        objclscommonfunedit.funUpdateValueSevarthID(japti.Database, japti.Schema + ".tblrordetails", "pending_mut_flag='F'", " ccode = '" + SqlText(japti.Ccode) + "' and  pin='" + SqlText(currentRow2["pin"]) + "' and pin1='" + SqlText(currentRow2["pin1"]) + "' and  pin2='" + SqlText(currentRow2["pin2"]) + "' and pin3='" + SqlText(currentRow2["pin3"]) + "' and pin4='" + SqlText(currentRow2["pin4"]) + "' and pin5='" + SqlText(currentRow2["pin5"]) + "' and pin6='" + SqlText(currentRow2["pin6"]) + "'  and pin7='" + SqlText(currentRow2["pin7"]) + "' and pin8 ='" + SqlText(currentRow2["pin8"]) + "'", userid.Trim(), ref dbCmd4);
                }
            }

            if (japti.Flag == "true")
            {
                // Marks the seller row for this pin with or_code4 = 2; untrimmed userid is passed
                // here, while the other calls pass userid.Trim().
                objclscommonfunedit.funUpdateValueSevarthID(japti.Database, japti.Schema + ".mut_kharedi", "or_code4=2", "ccode = '" + SqlText(japti.Ccode) + "'and  mut_no=" + Convert.ToInt32(japti.Val) + " and pin='" + SqlText(japti.Pin) + "' and pin1='" + SqlText(japti.Pin1) + "' and pin2='" + SqlText(japti.Pin2) + "' and pin3='" + SqlText(japti.Pin3) + "' and pin4='" + SqlText(japti.Pin4) + "' and pin5='" + SqlText(japti.Pin5) + "' and pin6='" + SqlText(japti.Pin6) + "' and pin7='" + SqlText(japti.Pin7) + "' and pin8='" + SqlText(japti.Pin8) + "'", userid, ref dbCmd4);
                // Clears the pending flag for every tblrordetails row carrying this mutation
                // number, which covers rows the pin-by-pin loop did not reach, including when no
                // seller rows were found.
                objclscommonfunedit.funUpdateValueSevarthID(japti.Database, japti.Schema + ".tblrordetails", "pending_mut_flag='F'", "ccode='" + SqlText(japti.Ccode) + "' AND mutationno=" + Convert.ToInt32(japti.Val) + "", userid.Trim(), ref dbCmd4);
            }

            return "true";
        }




        /// <summary>
        /// Pre-certification step: copies buyers into pre_form7_orights for every seller row of the
        /// mutation, whatever its pin, and writes no history or flags. It returns "true" after
        /// completing.
        /// </summary>
        public string precertifyJapti(objCertify japti, System.Data.Common.DbCommand dbCmd4)
        {
            japti.Flag = "true";
            DataBaseHandler objDataBaseHandler = new DataBaseHandler(japti.Database, "LRSRO Connection StringMutation");

            // Unlike certifyJapti, there is no pin filter, so a mutation covering several pins is
            // handled in one call.
            ds = objclscommonfunedit.funReturnDataSet(japti.Database, japti.Schema + ".mut_kharedi", "*", "mut_no=" + Convert.ToInt32(japti.Val) + " and ccode = '" + SqlText(japti.Ccode) + "'and  or_code3 =66", "");
            if (ds.Tables[0].Rows.Count > 0)
            {
                for (int statement = 0; statement <= ds.Tables[0].Rows.Count - 1; statement++)
                {
                    ds1 = objclscommonfunedit.funReturnDataSet(japti.Database, japti.Schema + ".mut_kharedi_buyer", "*", "mut_no='" + SqlText(japti.Val) + "' and ccode = '" + SqlText(japti.Ccode) + "'and pin='" + SqlText(ds.Tables[0].Rows[statement]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[statement]["pin1"]) + "' and  pin2='" + SqlText(ds.Tables[0].Rows[statement]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[statement]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[statement]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[statement]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[statement]["pin6"]) + "'  and pin7='" + SqlText(ds.Tables[0].Rows[statement]["pin7"]) + "' and pin8 ='" + SqlText(ds.Tables[0].Rows[statement]["pin8"]) + "' and buyer_doc_type1=57", "");

                    if (ds1.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i <= ds1.Tables[0].Rows.Count - 1; i++)
                        {
                            // Same column mapping as the form7_orights insert, but numeric_pin is
                            // quoted, the call uses funInserSingleValue with no user id, and the
                            // target is the pre_ table.
                            objclscommonfunedit.funInserSingleValue(japti.Database, japti.Schema + ".pre_form7_orights", "ccode,numeric_pin,pin, pin1, pin2, pin3, pin4, pin5, pin6,pin7, pin8,other_rights_code,other_rights_sub_code,tenant_name,mut_no,usrno", "'" + SqlText(japti.Ccode) + "','" + SqlText(ds1.Tables[0].Rows[i]["pin"]) + "','" + SqlText(ds1.Tables[0].Rows[i]["pin"]) + "','" + SqlText(ds1.Tables[0].Rows[i]["pin1"]) + "', '" + SqlText(ds1.Tables[0].Rows[i]["pin2"]) + "','" + SqlText(ds1.Tables[0].Rows[i]["pin3"]) + "' ,'" + SqlText(ds1.Tables[0].Rows[i]["pin4"]) + "' ,'" + SqlText(ds1.Tables[0].Rows[i]["pin5"]) + "' ,'" + SqlText(ds1.Tables[0].Rows[i]["pin6"]) + "' ,'" + SqlText(ds1.Tables[0].Rows[i]["pin7"]) + "' ,'" + SqlText(ds1.Tables[0].Rows[i]["pin8"]) + "','" + SqlText(ds1.Tables[0].Rows[i]["tenure_code"]) + "','" + SqlText(ds1.Tables[0].Rows[i]["tenure_sub_code"]) + "','" + SqlText(ds1.Tables[0].Rows[i]["buyer_name"]) + "','" + SqlText(ds1.Tables[0].Rows[i]["mut_no"]) + "','" + SqlText(ds1.Tables[0].Rows[i]["usrno"]) + "'", ref dbCmd4);

                        }
                    }

                        // Copies this row's pin, schema and database into the shared history
                        // object; Val and User are not set here, so they keep whatever an earlier
                        // certifyJapti call on this instance left.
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
        /// Same flow as precertifyJapti, but it reads the verify_mut_kharedi and
        /// verify_mut_kharedi_buyer tables, still writes to pre_form7_orights, and writes nothing
        /// else. With no seller or buyer rows, nothing is inserted and it still returns "true".
        /// </summary>
        public string talathi_certifyJapti(objCertify japti, System.Data.Common.DbCommand dbCmd4)
        {
            japti.Flag = "true";
            DataBaseHandler objDataBaseHandler = new DataBaseHandler(japti.Database, "LRSRO Connection StringMutation");

            // Selects all seller rows with or_code3 = 66 for the mutation and village from the
            // verify_ copy; Val must be numeric or Convert.ToInt32 throws.
            ds = objclscommonfunedit.funReturnDataSet(japti.Database, japti.Schema + ".verify_mut_kharedi", "*", "mut_no=" + Convert.ToInt32(japti.Val) + " and ccode = '" + SqlText(japti.Ccode) + "'and  or_code3 =66", "");
            if (ds.Tables[0].Rows.Count > 0)
            {
                for (int statement = 0; statement <= ds.Tables[0].Rows.Count - 1; statement++)
                {
                    // Matches buyers on all nine pin fields of the current verify_ seller row and
                    // keeps only buyer_doc_type1 = 57.
                    ds1 = objclscommonfunedit.funReturnDataSet(japti.Database, japti.Schema + ".verify_mut_kharedi_buyer", "*", "mut_no='" + SqlText(japti.Val) + "' and ccode = '" + SqlText(japti.Ccode) + "'and pin='" + SqlText(ds.Tables[0].Rows[statement]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[statement]["pin1"]) + "' and  pin2='" + SqlText(ds.Tables[0].Rows[statement]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[statement]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[statement]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[statement]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[statement]["pin6"]) + "'  and pin7='" + SqlText(ds.Tables[0].Rows[statement]["pin7"]) + "' and pin8 ='" + SqlText(ds.Tables[0].Rows[statement]["pin8"]) + "' and buyer_doc_type1=57", "");

                    if (ds1.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i <= ds1.Tables[0].Rows.Count - 1; i++)
                        {
                            // Inserts one pre_form7_orights row per matching buyer, with the same
                            // column mapping and quoting as in precertifyJapti.
                            objclscommonfunedit.funInserSingleValue(japti.Database, japti.Schema + ".pre_form7_orights", "ccode,numeric_pin,pin, pin1, pin2, pin3, pin4, pin5, pin6,pin7, pin8,other_rights_code,other_rights_sub_code,tenant_name,mut_no,usrno", "'" + SqlText(japti.Ccode) + "','" + SqlText(ds1.Tables[0].Rows[i]["pin"]) + "','" + SqlText(ds1.Tables[0].Rows[i]["pin"]) + "','" + SqlText(ds1.Tables[0].Rows[i]["pin1"]) + "', '" + SqlText(ds1.Tables[0].Rows[i]["pin2"]) + "','" + SqlText(ds1.Tables[0].Rows[i]["pin3"]) + "' ,'" + SqlText(ds1.Tables[0].Rows[i]["pin4"]) + "' ,'" + SqlText(ds1.Tables[0].Rows[i]["pin5"]) + "' ,'" + SqlText(ds1.Tables[0].Rows[i]["pin6"]) + "' ,'" + SqlText(ds1.Tables[0].Rows[i]["pin7"]) + "' ,'" + SqlText(ds1.Tables[0].Rows[i]["pin8"]) + "','" + SqlText(ds1.Tables[0].Rows[i]["tenure_code"]) + "','" + SqlText(ds1.Tables[0].Rows[i]["tenure_sub_code"]) + "','" + SqlText(ds1.Tables[0].Rows[i]["buyer_name"]) + "','" + SqlText(ds1.Tables[0].Rows[i]["mut_no"]) + "','" + SqlText(ds1.Tables[0].Rows[i]["usrno"]) + "'", ref dbCmd4);
                        }
                    }

                   


                }
            }
            return "true";


        }
    }


}
