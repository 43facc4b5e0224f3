/*
 * Applies one mutation, identified by Amal.Val under Amal.Ccode, to the record tables form7,
 * form7_khata, form7_area, form7_orights, form8a and holder_detail. certifyAmal reads that
 * mutation's seller rows from mut_kharedi_seller and its buyer rows from mut_kharedi_buyer,
 * rewrites the matching rows block by block, and then marks the mutation done in mut_kharedi,
 * mutregister and tblrordetails. Before any of that it calls newserveyPotVibhajan, which creates
 * missing form7 and form7_area rows for buyer rows of doc type 61. It then calls
 * DeleteserveyPotVibhajan, which closes the khata list of pins whose mut_kharedi rows have
 * or_code3 '63'. Every statement is built as concatenated SQL text and passed to the
 * clscommonfunedit helper; only the write calls get the caller's DbCommand by ref and the login id
 * that certifyAmal looks up first. Previous mutation numbers found along the way are collected,
 * without duplicates, in the in-memory dtform7_mut_no table by funForm7_MutEntry.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using TORTERIO.WebLMISLibrary;
using System.Web.UI.WebControls;
using static TORTERIO.WebLMISLibrary.clscommonfunedit;

namespace TORTERIO.WebLMISLibrary
{
   /// <summary>
   /// Keeps its working state in instance fields. loginid is overwritten on each certifyAmal call,
   /// while dtform7_mut_no keeps every row added through funForm7_MutEntry for as long as the
   /// instance lives, across any number of calls.
   /// </summary>
   public class clsAmalgamation
    {
       /// <summary>
       /// The single data helper for this class: every lookup, count, insert, update and delete
       /// below goes through it. Its write methods also take the login id and the shared command by
       /// ref.
       /// </summary>
       clscommonfunedit objclscommonfunedit = new clscommonfunedit();
       clsHistory objHistory = new clsHistory();
       objCertify history = new objCertify();

       /// <summary>
       /// ds, ds1 and ds8a are scratch results that certifyAmal reassigns block after block. ds
       /// holds the driving rows of the current block and ds1 holds the previous mut_no lookup for
       /// them, so no value read in one block carries over into the next.
       /// </summary>
       DataSet ds = new DataSet();
       DataSet dsMutKharedi = new DataSet();
       DataSet dsMutKharediBuyer = new DataSet();
       DataSet dsMutOtherRights = new DataSet();
       DataSet ds1 = new DataSet();

       /// <summary>
       /// Holds the one-row SUM results used for form8a totals. It is reassigned before each use,
       /// both in the main-seller block and in the summed form8a path.
       /// </summary>
       DataSet ds8a = new DataSet();
        DataSet flag = new DataSet();
        /// <summary>
        /// In-memory list of previous mutation numbers, each stored with its ccode and the nine pin
        /// parts. The columns are created from names only, so every value is held and compared as a
        /// string.
        /// </summary>
        DataTable dtform7_mut_no = new DataTable { Columns = { "ccode", "mut_no", "pin", "pin1", "pin2", "pin3", "pin4", "pin5", "pin6", "pin7", "pin8" } };
        /// <summary>
        /// Set by certifyAmal before any write and passed as the user on every insert, update and
        /// delete. newserveyPotVibhajan and DeleteserveyPotVibhajan also read it. On a fresh
        /// instance they would therefore write with an empty login id unless certifyAmal has set it
        /// first.
        /// </summary>
        private string loginid = string.Empty;
      
       /// <summary>
       /// Runs the whole certification for mutation Amal.Val, with Amal.Pin through Amal.Pin8
       /// naming the target pin. Amal.Val must parse as an Int32, or Convert.ToInt32 throws. The
       /// steps run in a fixed order: row creation, pin closing, main sellers, tenure-1 sellers,
       /// other sellers, occupier owners, added khatas with form8a, other rights, doc-type-55
       /// rights, land details and finally the status flags. Only the writes receive dbCmd4; the
       /// lookups take just the database and schema names.
       /// </summary>
       public string certifyAmal(objCertify Amal,DbCommand dbCmd4)
        {
            // Flag starts as "true" here. newserveyPotVibhajan, called a few lines below, changes
            // it to "Y" when the mutation has at least one buyer row of doc type 61.
            Amal.Flag = "true";
            DataSet d = new DataSet();            
            // Takes the username from the m_officermast row for this ccode with user_type '1'.
            // That value is then used as the acting user for every write in this class.
            loginid = objclscommonfunedit.funReturnSingleValue(Amal.Database, Amal.Schema + ".m_officermast", "username", "ccode='" + SqlText(Amal.Ccode) + "' and user_type='1'", "");
            // k receives COUNT(*) results that gate inserts and entries. r is the form8a exists
            // count, s the first previous mut_no read for the target pin, and t the old_mut_no
            // read back after an update.
            int k = 0;
            int j1;
            int jj = 0;
            int r, s, t;
                    // Row creation runs first. The Other Rights and Land Details blocks further
                    // down only update form7 and form7_area and never insert into them, so rows
                    // created here are ones those updates can then fill.
                    newserveyPotVibhajan(dbCmd4, Amal);
                    DeleteserveyPotVibhajan(dbCmd4, Amal);
                    // Sets or_code4=1 on the target pin's mut_kharedi rows. This filter uses ccode
                    // and the pin parts but not mut_no. The last step sets or_code4=2 only on this
                    // mutation's rows whose remark is 'Itar-M'.
                    j1 = objclscommonfunedit.funUpdateValueSevarthID(Amal.Database, Amal.Schema + ".mut_kharedi", "or_code4=1", "ccode = '" + SqlText(Amal.Ccode) + "'and pin='" + SqlText(Amal.Pin) + "' and pin1='" + SqlText(Amal.Pin1) + "' and  pin2='" + SqlText(Amal.Pin2) + "' and pin3='" + SqlText(Amal.Pin3) + "' and pin4='" + SqlText(Amal.Pin4) + "' and pin5='" + SqlText(Amal.Pin5) + "' and pin6='" + SqlText(Amal.Pin6) + "'  and pin7='" + SqlText(Amal.Pin7) + "' and pin8 ='" + SqlText(Amal.Pin8) + "'", loginid, ref dbCmd4);
                    // Reads mut_type and muktiar joined by one space, for example "4 1". The split
                    // further down uses this string to decide whether the added-khata and form8a
                    // block runs.
                    string gg = objclscommonfunedit.funReturnSingleValue(Amal.Database, Amal.Schema + ".mutregister", " mut_type||' '||muktiar", "mut_no=" + Convert.ToInt32(Amal.Val) + " and ccode = '" + SqlText(Amal.Ccode) + "'", "");
                    //amalgatation   Main Sellers
                    ds = objclscommonfunedit.funReturnDataSet(Amal.Database, Amal.Schema + ".mut_kharedi_seller", "seller_khata_no,usrno, seller_area_tot,anne,pai,na_assessment,seller_area_pot,tenure_code,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8", "mut_no=" + Convert.ToInt32(Amal.Val) + " and ccode = '" + SqlText(Amal.Ccode) + "' and seller_usrno=53 and tenure_code<>1", "");
                    // Main sellers are rows with seller_usrno 53 and a tenure_code other than 1,
                    // taken across every pin of the mutation. For each of them, the khata on that
                    // seller's own pin receives the seller's area, assessment, anne, pai and
                    // potkharaba.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                        {
                            // Finds the mut_no currently on form7_khata for this seller's pin,
                            // usrno (column 1) and khata (column 0). The first value returned
                            // becomes old_mut_no. When nothing is found, the seller row is skipped
                            // completely: no form7_khata, form8a or list entry is made for it.
                            ds1 = objclscommonfunedit.funReturnDataSet(Amal.Database, Amal.Schema + ".form7_khata", "distinct  mut_no", "ccode = '" + SqlText(Amal.Ccode) + "'and pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "' and  pin2='" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[i]["pin6"]) + "'  and pin7='" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "' and pin8 ='" + SqlText(ds.Tables[0].Rows[i]["pin8"]) + "' and usrno=" + Convert.ToString(ds.Tables[0].Rows[i][1]) + " and khata_no='" + SqlText(ds.Tables[0].Rows[i][0]) + "'", "");
                            jj = 0;
                            if (ds1.Tables[0].Rows.Count > 0)
                            {
                                // Overwrites the khata row with this seller row's own figures. It
                                // stamps mut_no with the new mutation and keeps the value found
                                // above in old_mut_no.
                                j1 = objclscommonfunedit.funUpdateValueSevarthID(Amal.Database, Amal.Schema + ".form7_khata", "total_area_h=" + Convert.ToString(ds.Tables[0].Rows[i]["seller_area_tot"]) + ",  assessment=" + Convert.ToString(ds.Tables[0].Rows[i]["na_assessment"]) + ", anne=" + Convert.ToString(ds.Tables[0].Rows[i]["anne"]) + ", pai=" + Convert.ToString(ds.Tables[0].Rows[i]["pai"]) + ",potkharaba=" + Convert.ToString(ds.Tables[0].Rows[i]["seller_area_pot"]) + ",mut_no=" + Convert.ToInt32(Amal.Val) + ",old_mut_no=" + Convert.ToString(ds1.Tables[0].Rows[0]["mut_no"]), "ccode = '" + SqlText(Amal.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "' and  pin2='" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[i]["pin6"]) + "'  and pin7='" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "' and pin8 ='" + SqlText(ds.Tables[0].Rows[i]["pin8"]) + "' and usrno=" + Convert.ToString(ds.Tables[0].Rows[i]["usrno"]) + " and khata_no='" + SqlText(ds.Tables[0].Rows[i]["seller_khata_no"]) + "'", loginid, ref dbCmd4);
                                // Recomputes the mutation-wide sums over all main-seller rows on
                                // every pass, not just for this row. For example, two rows with
                                // seller_area_tot 0.40 and 0.25 give 0.65, which goes into both
                                // total_area_h and area_8a below.
                                ds8a = objclscommonfunedit.funReturnDataSet(Amal.Database, Amal.Schema + ".mut_kharedi_seller", "SUM(seller_area_tot) as seller_area_tot,SUM(na_assessment) as na_assessment,SUM(pai) as pai,SUM(anne) as anne", "mut_no=" + Convert.ToInt32(Amal.Val) + " and ccode = '" + SqlText(Amal.Ccode) + "' and seller_usrno=53 and tenure_code<>1", "");
                                // The form8a row is selected by the target pin in Amal.Pin through
                                // Amal.Pin8 together with this seller's khata, not by the seller
                                // row's own pin. Its old_mut_no is the previous value found on
                                // form7_khata.
                                j1 = objclscommonfunedit.funUpdateValueSevarthID(Amal.Database, Amal.Schema + ".form8a", "total_area_h=" + Convert.ToString(ds8a.Tables[0].Rows[0]["seller_area_tot"]) + ", total_assessment=" + Convert.ToString(ds8a.Tables[0].Rows[0]["na_assessment"]) + ", anne=" + Convert.ToString(ds8a.Tables[0].Rows[0]["anne"]) + ", pai=" + Convert.ToString(ds8a.Tables[0].Rows[0]["pai"]) + ",area_8a=" + Convert.ToString(ds8a.Tables[0].Rows[0]["seller_area_tot"]) + ",remarks=" + Convert.ToInt32(Amal.Val) + ",old_mut_no=" + (ds1.Tables[0].Rows[0][0]), "ccode = '" + SqlText(Amal.Ccode) + "' and pin='" + SqlText(Amal.Pin) + "' and pin1='" + SqlText(Amal.Pin1) + "' and  pin2='" + SqlText(Amal.Pin2) + "' and pin3='" + SqlText(Amal.Pin3) + "' and pin4='" + SqlText(Amal.Pin4) + "' and pin5='" + SqlText(Amal.Pin5) + "' and pin6='" + SqlText(Amal.Pin6) + "'  and pin7='" + SqlText(Amal.Pin7) + "' and pin8 ='" + SqlText(Amal.Pin8) + "'  and khata_no='" + SqlText(ds.Tables[0].Rows[i][0]) + "'", loginid, ref dbCmd4);
                                if (jj == 0)
                                {
                                    // Counts form7_mut_no rows for the previous mutation on this
                                    // seller's pin. A number is added to the in-memory list only
                                    // when that count is 0.
                                    k = objclscommonfunedit.funReturnSingleValueInt(Amal.Database, Amal.Schema + ".form7_mut_no", "COUNT(*)", "ccode = '" + SqlText(Amal.Ccode) + "' and mutation_no=" + (ds1.Tables[0].Rows[0][0]) + " and pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "' and  pin2='" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[i]["pin6"]) + "'  and pin7='" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "' and pin8 ='" + SqlText(ds.Tables[0].Rows[i]["pin8"]) + "'", "");
                                    if (k == 0)
                                    {
                                        // A previous mut_no of 0 or less is never added to the
                                        // list. A blank value would make Convert.ToInt32 throw
                                        // instead.
                                        if (Convert.ToInt32(ds1.Tables[0].Rows[0][0].ToString()) > 0)
                                        {
                                            // funForm7_MutEntry only adds to dtform7_mut_no, and
                                            // it skips an entry that is already there. Nothing is
                                            // written to form7_mut_no itself.
                                            funForm7_MutEntry(Amal.Ccode, Convert.ToString(ds1.Tables[0].Rows[0]["mut_no"]), Convert.ToString(ds.Tables[0].Rows[i]["pin"]), Convert.ToString(ds.Tables[0].Rows[i]["pin1"]), Convert.ToString(ds.Tables[0].Rows[i]["pin2"]), Convert.ToString(ds.Tables[0].Rows[i]["pin3"]),Convert.ToString(ds.Tables[0].Rows[i]["pin4"]),Convert.ToString(ds.Tables[0].Rows[i]["pin5"]),Convert.ToString(ds.Tables[0].Rows[i]["pin6"]),Convert.ToString(ds.Tables[0].Rows[i]["pin7"]),Convert.ToString(ds.Tables[0].Rows[i]["pin8"]) );
                                        }
                                    }
                                }
                                jj = 1;
                            }
                        }
                    }                   
                    // Tenure-1 main sellers are read only for the target pin. In this column list,
                    // index 0 is seller_khata_no, 1 is usrno and 8 is seller_anne.
                    ds = objclscommonfunedit.funReturnDataSet(Amal.Database, Amal.Schema + ".mut_kharedi_seller", "seller_khata_no,usrno, seller_area_culti,anne,pai,na_assessment,seller_area_pot,tenure_code,seller_anne,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8", "mut_no=" + Convert.ToInt32(Amal.Val) + " and ccode = '" + SqlText(Amal.Ccode) + "'and pin='" + SqlText(Amal.Pin) + "' and pin1='" + SqlText(Amal.Pin1) + "' and  pin2='" + SqlText(Amal.Pin2) + "' and pin3='" + SqlText(Amal.Pin3) + "' and pin4='" + SqlText(Amal.Pin4) + "' and pin5='" + SqlText(Amal.Pin5) + "' and pin6='" + SqlText(Amal.Pin6) + "'  and pin7='" + SqlText(Amal.Pin7) + "' and pin8 ='" + SqlText(Amal.Pin8) + "' and seller_usrno=53 and tenure_code=1", "");
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Only the first row's seller_anne gates the whole block. If it is 0,
                        // every row is processed; otherwise none is. For example, rows with
                        // seller_anne 0 then 5 are all processed, while 5 then 0 are all skipped.
                        if (Convert.ToInt32(ds.Tables[0].Rows[0][8]) == 0)
                        {

                            // The previous mut_no is looked up once, using the first row's usrno
                            // and khata. That same value is reused as old_mut_no for every row in
                            // the loop below.
                            ds1 = objclscommonfunedit.funReturnDataSet(Amal.Database, Amal.Schema + ".form7_khata", "distinct  mut_no", "ccode = '" + SqlText(Amal.Ccode) + "' and pin='" + SqlText(Amal.Pin) + "' and pin1='" + SqlText(Amal.Pin1) + "' and  pin2='" + SqlText(Amal.Pin2) + "' and pin3='" + SqlText(Amal.Pin3) + "' and pin4='" + SqlText(Amal.Pin4) + "' and pin5='" + SqlText(Amal.Pin5) + "' and pin6='" + SqlText(Amal.Pin6) + "'  and pin7='" + SqlText(Amal.Pin7) + "' and pin8 ='" + SqlText(Amal.Pin8) + "' and usrno=" + (ds.Tables[0].Rows[0][1]) + " and khata_no='" + SqlText(ds.Tables[0].Rows[0][0]) + "'", "");
                            jj = 0;
                            if (ds1.Tables[0].Rows.Count > 0)
                            {
                                for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                                {
                                    // Tenure-1 khata rows receive no new figures. They are only
                                    // marked 'Y' and restamped with the new and previous mutation
                                    // numbers.
                                    j1 = objclscommonfunedit.funUpdateValueSevarthID(Amal.Database, Amal.Schema + ".form7_khata", "marked='Y',mut_no=" + Convert.ToInt32(Amal.Val) + " ,old_mut_no=" + ds1.Tables[0].Rows[0][0] + "", "ccode = '" + SqlText(Amal.Ccode) + "'and pin='" + SqlText(Amal.Pin) + "' and pin1='" + SqlText(Amal.Pin1) + "' and  pin2='" + SqlText(Amal.Pin2) + "' and pin3='" + SqlText(Amal.Pin3) + "' and pin4='" + SqlText(Amal.Pin4) + "' and pin5='" + SqlText(Amal.Pin5) + "' and pin6='" + SqlText(Amal.Pin6) + "'  and pin7='" + SqlText(Amal.Pin7) + "' and pin8 ='" + SqlText(Amal.Pin8) + "' and usrno=" + (ds.Tables[0].Rows[i][1]) + " and khata_no='" + SqlText(ds.Tables[0].Rows[i][0]) + "'", loginid, ref dbCmd4);

                                    if (jj == 0)
                                    {
                                        // Uses the same exists check as the main-seller block,
                                        // here against the single previous mut_no found above.
                                        k = objclscommonfunedit.funReturnSingleValueInt(Amal.Database, Amal.Schema + ".form7_mut_no", "COUNT(*)", "ccode = '" + SqlText(Amal.Ccode) + "' and mutation_no=" + (ds1.Tables[0].Rows[0]["mut_no"]).ToString().Trim() + " and pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "' and  pin2='" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[i]["pin6"]) + "'  and pin7='" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "' and pin8 ='" + SqlText(ds.Tables[0].Rows[i]["pin8"]) + "'", "");
                                        if (k == 0)
                                        {
                                            // The trimmed previous number must parse as an integer
                                            // greater than 0; otherwise it is not added to the
                                            // list.
                                            if (Convert.ToInt32((ds1.Tables[0].Rows[0]["mut_no"]).ToString().Trim()) > 0)
                                            {
                                                funForm7_MutEntry(Amal.Ccode, Convert.ToString(ds1.Tables[0].Rows[0]["mut_no"]), Convert.ToString(ds.Tables[0].Rows[i]["pin"]), Convert.ToString(ds.Tables[0].Rows[i]["pin1"]), Convert.ToString(ds.Tables[0].Rows[i]["pin2"]), Convert.ToString(ds.Tables[0].Rows[i]["pin3"]), Convert.ToString(ds.Tables[0].Rows[i]["pin4"]), Convert.ToString(ds.Tables[0].Rows[i]["pin5"]), Convert.ToString(ds.Tables[0].Rows[i]["pin6"]), Convert.ToString(ds.Tables[0].Rows[i]["pin7"]), Convert.ToString(ds.Tables[0].Rows[i]["pin8"]));
                                            }
                                        }

                                    }
                                    jj = 1;
                                }
                            }
                        }

                    }


                    //amalgatation   Other Sellers
                    ds = objclscommonfunedit.funReturnDataSet(Amal.Database, Amal.Schema + ".mut_kharedi_seller", "*", "mut_no=" + Convert.ToInt32(Amal.Val) + " and ccode = '" + SqlText(Amal.Ccode) + "' and seller_usrno=91", "");
                    // Other sellers are rows with seller_usrno 91. They are matched on form7_khata
                    // by pin and the four name fields rather than by usrno or khata.
                    if (ds.Tables[0].Rows.Count > 0)
                    {


                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {

                            // This lookup only confirms that at least one matching khata row
                            // exists before the delete runs; the mut_no it returns is not used.
                            ds1 = objclscommonfunedit.funReturnDataSet(Amal.Database, Amal.Schema + ".form7_khata", "distinct  mut_no", "ccode = '" + SqlText(Amal.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "' and  pin2='" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[i]["pin6"]) + "'  and pin7='" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "' and pin8 ='" + SqlText(ds.Tables[0].Rows[i]["pin8"]) + "' and fname='" + SqlText(ds.Tables[0].Rows[i]["fname"]) + "' and mname='" + SqlText(ds.Tables[0].Rows[i]["mname"]) + "'and lname='" + SqlText(ds.Tables[0].Rows[i]["lname"]) + "'and topan_name='" + SqlText(ds.Tables[0].Rows[i]["topan_name"]) + "'", "");
                            if (ds1.Tables[0].Rows.Count > 0)
                            {
                                // Deletes every form7_khata row on the pin that carries the same
                                // four names. A seller listed under those names on several khatas
                                // of one pin therefore loses all of them.
                                j1 = objclscommonfunedit.funDeleteRecordSevarthID(Amal.Database, Amal.Schema + ".form7_khata", "ccode = '" + SqlText(Amal.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "' and  pin2='" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[i]["pin6"]) + "'  and pin7='" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "' and pin8 ='" + SqlText(ds.Tables[0].Rows[i]["pin8"]) + "' and fname='" + SqlText(ds.Tables[0].Rows[i]["fname"]) + "' and mname='" + SqlText(ds.Tables[0].Rows[i]["mname"]) + "'and lname='" + SqlText(ds.Tables[0].Rows[i]["lname"]) + "'and topan_name='" + SqlText(ds.Tables[0].Rows[i]["topan_name"]) + "'", loginid, ref dbCmd4);
                            }
                        }

                    }

                    //amalgatation   Occupier Owner
                    ds = objclscommonfunedit.funReturnDataSet(Amal.Database, Amal.Schema + ".mut_kharedi_seller", "seller_name,usrno,anne,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8", "mut_no=" + Convert.ToInt32(Amal.Val) + " and ccode = '" + SqlText(Amal.Ccode) + "' and seller_usrno=55 and tenure_code=1", "");
                    // Occupier owners are rows with seller_usrno 55 and tenure_code 1. Column 2 is
                    // the seller row's anne column, and here it serves as the previous mutation
                    // number in three places: old_mut_no, the form7_mut_no check and the
                    // funForm7_MutEntry call.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        jj = 0;
                        for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                        {
                            // Matches form7_orights by pin and by tenant_name equal to the trimmed
                            // seller_name. Each matched row is marked 'Y' and restamped with the
                            // new mutation number.
                            j1 = objclscommonfunedit.funUpdateValueSevarthID(Amal.Database, Amal.Schema + ".form7_orights", "marked='Y',mut_no=" + Convert.ToInt32(Amal.Val) + ",old_mut_no=" + (ds.Tables[0].Rows[i][2]).ToString().Trim() + "", "ccode = '" + SqlText(Amal.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "' and  pin2='" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[i]["pin6"]) + "'  and pin7='" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "' and pin8 ='" + SqlText(ds.Tables[0].Rows[i]["pin8"]) + "' and tenant_name='" + SqlText((ds.Tables[0].Rows[i][0]).ToString().Trim()) + "'", loginid, ref dbCmd4);

                            if (jj == 0)
                            {
                                k = objclscommonfunedit.funReturnSingleValueInt(Amal.Database, Amal.Schema + ".form7_mut_no", "COUNT(*)", "ccode = '" + SqlText(Amal.Ccode) + "' and mutation_no=" + (ds.Tables[0].Rows[i][2]).ToString().Trim() + " and pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "' and  pin2='" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[i]["pin6"]) + "'  and pin7='" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "' and pin8 ='" + SqlText(ds.Tables[0].Rows[i]["pin8"]) + "'", "");
                                if (k == 0)
                                {
                                    // For example, an anne value of "0" is not added to the list,
                                    // while "12" adds 12 for this pin when form7_mut_no has no row
                                    // for it.
                                    if (Convert.ToInt32((ds.Tables[0].Rows[i][2]).ToString().Trim()) > 0)
                                    {
                                        funForm7_MutEntry(Amal.Ccode, Convert.ToString(ds.Tables[0].Rows[i]["anne"]), Convert.ToString(ds.Tables[0].Rows[i]["pin"]), Convert.ToString(ds.Tables[0].Rows[i]["pin1"]), Convert.ToString(ds.Tables[0].Rows[i]["pin2"]), Convert.ToString(ds.Tables[0].Rows[i]["pin3"]), Convert.ToString(ds.Tables[0].Rows[i]["pin4"]), Convert.ToString(ds.Tables[0].Rows[i]["pin5"]), Convert.ToString(ds.Tables[0].Rows[i]["pin6"]), Convert.ToString(ds.Tables[0].Rows[i]["pin7"]), Convert.ToString(ds.Tables[0].Rows[i]["pin8"]));
                                    }
                                }
                            }
                            jj = 1;
                        }
                    }

                    // Splits on the space written by the mutregister query. "1 0" gives a first
                    // part of "1" and "4 2" gives a second part of "2"; either of these skips the
                    // block below. "4 1", or an empty result that splits into one empty part, runs
                    // it.
                    string[] sellerData = gg.Split(' ');
                    if (sellerData[0] == "1" || (sellerData.Length > 1 && sellerData[1] == "2"))
                    {

                    }
                    else
                    {
                        //Added Khata Detail
                        ds = objclscommonfunedit.funReturnDataSet(Amal.Database, Amal.Schema + ".mut_kharedi_buyer", "ccode, pin, pin1, pin2, pin3, pin4,pin5, pin6, pin7, pin8,fname,mname,lname,topan_name,buyer_khata_no as khata_no,usrno, buyer_area_tot,na_assessment,buyer_anne,buyer_pai,buyer_area_pot,mut_no,buyer_khata_type", "mut_no=" + Convert.ToInt32(Amal.Val) + " and ccode = '" + SqlText(Amal.Ccode) + "' and buyer_doc_type1=53", "");
                        // Added khatas are buyer rows of doc type 53. The inserts below address
                        // values by index: 0 ccode, 1 to 9 pin through pin8, 10 to 13 names, 14
                        // khata_no, 15 usrno, 16 area, 17 assessment, 18 anne, 19 pai, 20 pot
                        // area, 21 mut_no and 22 khata type.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                            {
                                // Counts form7_khata rows with the same pin, numeric_pin, khata,
                                // usrno and all four names. A new row is inserted only when the
                                // count is 0, so certifying the same buyer rows again does not
                                // duplicate them.
                                k = objclscommonfunedit.funReturnSingleValueInt(Amal.Database, Amal.Schema + ".form7_khata", "COUNT(*)", "ccode='" + SqlText(ds.Tables[0].Rows[i][0]) + "' and numeric_pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "' and pin2='" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[i]["pin6"]) + "' and pin7='" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "' and pin8='" + SqlText(ds.Tables[0].Rows[i]["pin8"]) + "' and khata_no='" + SqlText(ds.Tables[0].Rows[i]["khata_no"]) + "' and fname='" + SqlText(ds.Tables[0].Rows[i]["fname"]) + "' and mname='" + SqlText(ds.Tables[0].Rows[i]["mname"]) + "' and lname='" + SqlText(ds.Tables[0].Rows[i]["lname"]) + "' and topan_name='" + SqlText(ds.Tables[0].Rows[i]["topan_name"]) + "' and usrno='" + SqlText(ds.Tables[0].Rows[i]["usrno"]) + "'", "");
                                if (k == 0)
                                {
                                    // numeric_pin receives the raw pin value unquoted, so it is
                                    // written as a number. mut_no comes from the buyer row's own
                                    // mut_no in column 21.
                                    j1 = objclscommonfunedit.funInserSingleValueSevarthID(Amal.Database, Amal.Schema + ".form7_khata", "ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8,  fname, mname, lname,topan_name,khata_no, usrno, total_area_h, assessment, anne, pai,potkharaba, mut_no", "'" + SqlText(ds.Tables[0].Rows[i][0]) + "'," + ds.Tables[0].Rows[i][1] + ",'" + SqlText(ds.Tables[0].Rows[i][1]) + "', '" + SqlText(ds.Tables[0].Rows[i][2]) + "','" + SqlText(ds.Tables[0].Rows[i][3]) + "' ,'" + SqlText(ds.Tables[0].Rows[i][4]) + "' ,'" + SqlText(ds.Tables[0].Rows[i][5]) + "' ,'" + SqlText(ds.Tables[0].Rows[i][6]) + "' ,'" + SqlText(ds.Tables[0].Rows[i][7]) + "' ,'" + SqlText(ds.Tables[0].Rows[i][8]) + "','" + SqlText(ds.Tables[0].Rows[i][9]) + "','" + SqlText(ds.Tables[0].Rows[i][10]) + "',  '" + SqlText(ds.Tables[0].Rows[i][11]) + "','" + SqlText(ds.Tables[0].Rows[i][12]) + "','" + SqlText(ds.Tables[0].Rows[i][13]) + "','" + SqlText(ds.Tables[0].Rows[i][14]) + "'," + ds.Tables[0].Rows[i][15] + "," + ds.Tables[0].Rows[i][16] + "," + ds.Tables[0].Rows[i][17] + "," + ds.Tables[0].Rows[i][18] + "," + ds.Tables[0].Rows[i][19] + "," + ds.Tables[0].Rows[i][20] + "," + ds.Tables[0].Rows[i][21] + "", loginid, ref dbCmd4);
                                }
                                    // This runs for every buyer row, whether or not a khata row
                                    // was inserted above. A seller row in the same mutation with
                                    // the same four names decides between moving the existing
                                    // holder to the new khata and adding a new holder.
                                    DataSet dsBuyerKhataNo = objclscommonfunedit.funReturnDataSet(Amal.Database, Amal.Schema + ".mut_kharedi_seller", "seller_khata_no", "ccode = '" + SqlText(Amal.Ccode) + "' and fname='" + SqlText(ds.Tables[0].Rows[i]["fname"]) + "' and mname='" + SqlText(ds.Tables[0].Rows[i]["mname"]) + "' and lname='" + SqlText(ds.Tables[0].Rows[i]["lname"]) + "' and topan_name='" + SqlText(ds.Tables[0].Rows[i]["topan_name"]) + "' and mut_no=" + Convert.ToString(ds.Tables[0].Rows[i]["mut_no"]), "");
                                    if (dsBuyerKhataNo.Tables[0].Rows.Count > 0)
                                    {
                                       string m = "";
                                       m = "khata_no='" + SqlText(ds.Tables[0].Rows[i]["khata_no"]) + "'";
                                       // A buyer_khata_type of "0" leaves khata_type unchanged.
                                       // Any other value is written as well; for example "2"
                                       // yields khata_no='…', khata_type=2.
                                       if (Convert.ToString(ds.Tables[0].Rows[i]["buyer_khata_type"]) != "0")
                                           m = m + ", khata_type=" + Convert.ToString(ds.Tables[0].Rows[i]["buyer_khata_type"]);

                                        // Holder rows found under the seller's khata, taken from
                                        // the first matching seller row, are moved to the buyer's
                                        // khata number.
                                        j1 = objclscommonfunedit.funUpdateValueSevarthID(Amal.Database, Amal.Schema + ".holder_detail", m, "ccode = '" + SqlText(Amal.Ccode) + "' and fname='" + SqlText(ds.Tables[0].Rows[i]["fname"]) + "' and mname='" + SqlText(ds.Tables[0].Rows[i]["mname"]) + "' and lname='" + SqlText(ds.Tables[0].Rows[i]["lname"]) + "' and topan_name='" + SqlText(ds.Tables[0].Rows[i]["topan_name"]) + "' and khata_no='" + SqlText(dsBuyerKhataNo.Tables[0].Rows[0]["seller_khata_no"]) + "'", loginid, ref dbCmd4);

                                    }
                                    else {
                                        // When there is no matching seller, a new holder row is
                                        // added with the khata type (column 22), the four names,
                                        // the khata, the usrno and this mutation as old_mut_no.
                                        j1 = objclscommonfunedit.funInserSingleValueSevarthID(Amal.Database, Amal.Schema + ".holder_detail", "ccode,khata_type,  fname, mname, lname,topan_name,khata_no, usrno,old_mut_no", "'" + SqlText(ds.Tables[0].Rows[i][0]) + "'," + ds.Tables[0].Rows[i][22] + ",'" + SqlText(ds.Tables[0].Rows[i][10]) + "',  '" + SqlText(ds.Tables[0].Rows[i][11]) + "','" + SqlText(ds.Tables[0].Rows[i][12]) + "','" + SqlText(ds.Tables[0].Rows[i][13]) + "','" + SqlText(ds.Tables[0].Rows[i][14]) + "'," + ds.Tables[0].Rows[i][15] + "," + Convert.ToInt32(Amal.Val) + "", loginid, ref dbCmd4);
                                    }
                            }
                            /********************************************
                             * Form 8 A Entry
                             * For Purchase of New Khata
                             *******************************************/
                            String[] Pin = new String[50];
                            // Pin and pLength record the pin paths that have already received a
                            // summed form8a row in this call. The array holds 50 keys, so a 51st
                            // insertion would throw IndexOutOfRangeException.
                            int pLength = 0;
                            // Inside this block, this local bool hides the DataSet field of the
                            // same name.
                            bool flag = true;
                            for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                            {
                                // A row with khata type "1" gets its own form8a row built from its
                                // own figures, with area_8a equal to total_area_h. Rows of any
                                // other type share one row per pin built from summed figures.
                                if (ds.Tables[0].Rows[i][22].ToString() == "1")
                                {
                                    // Skips the insert when form8a already has a row for this pin
                                    // and khata.
                                    k = objclscommonfunedit.funReturnSingleValueInt(Amal.Database, Amal.Schema + ".form8a", "COUNT(*)", "ccode='" + SqlText(ds.Tables[0].Rows[i][0]) + "' and numeric_pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "' and pin2='" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[i]["pin6"]) + "' and pin7='" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "' and pin8='" + SqlText(ds.Tables[0].Rows[i]["pin8"]) + "' and khata_no='" + SqlText(ds.Tables[0].Rows[i]["khata_no"]) + "'", "");
                                    if (k == 0)
                                    {
                                        j1 = objclscommonfunedit.funInserSingleValueSevarthID(Amal.Database, Amal.Schema + ".form8a", "ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8,  khata_no, usrno, total_area_h, total_assessment, anne, pai,area_8a", "'" + SqlText(ds.Tables[0].Rows[i][0]) + "'," + ds.Tables[0].Rows[i][1] + ",'" + SqlText(ds.Tables[0].Rows[i][1]) + "', '" + SqlText(ds.Tables[0].Rows[i][2]) + "','" + SqlText(ds.Tables[0].Rows[i][3]) + "' ,'" + SqlText(ds.Tables[0].Rows[i][4]) + "' ,'" + SqlText(ds.Tables[0].Rows[i][5]) + "' ,'" + SqlText(ds.Tables[0].Rows[i][6]) + "' ,'" + SqlText(ds.Tables[0].Rows[i][7]) + "' ,'" + SqlText(ds.Tables[0].Rows[i][8]) + "','" + SqlText(ds.Tables[0].Rows[i][9]) + "'  ,'" + SqlText(ds.Tables[0].Rows[i][14]) + "'," + ds.Tables[0].Rows[i][15] + "," + ds.Tables[0].Rows[i][16] + "," + ds.Tables[0].Rows[i][17] + "," + ds.Tables[0].Rows[i][18] + "," + ds.Tables[0].Rows[i][19] + "," + ds.Tables[0].Rows[i][16] + "", loginid, ref dbCmd4);
                                    }
                                }
                                else
                                {
                                    ds8a = new DataSet();
                                    // Sums this mutation's doc-type-53 buyer figures for the same
                                    // pin and khata. The result columns come out in the order
                                    // area, assessment, pai, anne, which is why the insert below
                                    // takes index 3 for anne and index 2 for pai.
                                    ds8a = objclscommonfunedit.funReturnDataSet(Amal.Database, Amal.Schema + ".mut_kharedi_buyer", "SUM(buyer_area_tot) as buyer_area_tot,SUM(na_assessment) as na_assessment,SUM(buyer_pai) as buyer_pai,SUM(buyer_anne) as buyer_anne", "mut_no=" + Convert.ToInt32(Amal.Val) + " and ccode = '" + SqlText(Amal.Ccode) + "'and pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "' and  pin2='" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[i]["pin6"]) + "'  and pin7='" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "' and pin8 ='" + SqlText(ds.Tables[0].Rows[i]["pin8"]) + "' and buyer_khata_no ='" + SqlText(ds.Tables[0].Rows[i][14]) + "' and buyer_doc_type1=53", "");
                                    // r counts the existing form8a rows for this pin and khata.
                                    // When one exists, nothing is written for this buyer row.
                                    r = objclscommonfunedit.funReturnSingleValueInt(Amal.Database, Amal.Schema + ".form8a", "count(*)", "ccode = '" + SqlText(Amal.Ccode) + "'and pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "' and  pin2='" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[i]["pin6"]) + "'  and pin7='" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "' and pin8 ='" + SqlText(ds.Tables[0].Rows[i]["pin8"]) + "' and khata_no='" + SqlText(ds.Tables[0].Rows[i][14]) + "'", "");
                                    if (r.Equals(0))
                                    {
                                        flag = true;
                                        // Scans the pin paths already inserted in this call, one
                                        // by one.
                                        for (int j = 0; j < pLength; j++)
                                        {
                                            string pn = Convert.ToString(Pin[j]);
                                            // The key joins the nine pin parts with "/", for
                                            // example "101/2/0/0/0/0/0/0/0". The khata is not part
                                            // of the key. Consider rows for khata 7 and khata 8 on
                                            // that pin, both of type "0" and neither yet in
                                            // form8a: the first is inserted and its key stored,
                                            // and the second then finds the key and is not
                                            // inserted.
                                            if (pn == ds.Tables[0].Rows[i]["pin"] + "/" + ds.Tables[0].Rows[i]["pin1"] + "/" + ds.Tables[0].Rows[i]["pin2"] + "/" + ds.Tables[0].Rows[i]["pin3"] + "/" + ds.Tables[0].Rows[i]["pin4"] + "/" + ds.Tables[0].Rows[i]["pin5"] + "/" + ds.Tables[0].Rows[i]["pin6"] + "/" + ds.Tables[0].Rows[i]["pin7"] + "/" + ds.Tables[0].Rows[i]["pin8"])
                                            {
                                                flag = false;
                                            }
                                        }
                                        if (flag)
                                        {
                                            // Inserts with the summed figures: total_area_h and
                                            // area_8a come from sum column 0, total_assessment
                                            // from 1, anne from 3 and pai from 2.
                                            j1 = objclscommonfunedit.funInserSingleValueSevarthID(Amal.Database, Amal.Schema + ".form8a", "ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, khata_no, usrno, total_area_h, total_assessment, anne, pai,area_8a", "'" + SqlText(ds.Tables[0].Rows[i][0]) + "'," + ds.Tables[0].Rows[i][1] + ",'" + SqlText(ds.Tables[0].Rows[i][1]) + "', '" + SqlText(ds.Tables[0].Rows[i][2]) + "','" + SqlText(ds.Tables[0].Rows[i][3]) + "' ,'" + SqlText(ds.Tables[0].Rows[i][4]) + "' ,'" + SqlText(ds.Tables[0].Rows[i][5]) + "' ,'" + SqlText(ds.Tables[0].Rows[i][6]) + "' ,'" + SqlText(ds.Tables[0].Rows[i][7]) + "' ,'" + SqlText(ds.Tables[0].Rows[i][8]) + "','" + SqlText(ds.Tables[0].Rows[i][9]) + "', '" + SqlText(ds.Tables[0].Rows[i][14]) + "'," + ds.Tables[0].Rows[i][15] + "," + ds8a.Tables[0].Rows[0][0] + "," + ds8a.Tables[0].Rows[0][1] + "," + ds8a.Tables[0].Rows[0][3] + "," + ds8a.Tables[0].Rows[0][2] + "," + ds8a.Tables[0].Rows[0][0] + "", loginid, ref dbCmd4);
                                            // The key is stored only after a successful path
                                            // through the insert, so later rows on the same pin in
                                            // this call are skipped.
                                            Pin[pLength] = ds.Tables[0].Rows[i]["pin"] + "/" + ds.Tables[0].Rows[i]["pin1"] + "/" + ds.Tables[0].Rows[i]["pin2"] + "/" + ds.Tables[0].Rows[i]["pin3"] + "/" + ds.Tables[0].Rows[i]["pin4"] + "/" + ds.Tables[0].Rows[i]["pin5"] + "/" + ds.Tables[0].Rows[i]["pin6"] + "/" + ds.Tables[0].Rows[i]["pin7"] + "/" + ds.Tables[0].Rows[i]["pin8"];
                                            pLength++;
                                        }
                                    }
                                    else
                                    {
                                    }
                                }
                            }
                        }
                    }
                    /*********************************************
                    * End Of Form 8a Entry
                    ********************************************/
                    //amalgatation   Other Rights
                    ds = objclscommonfunedit.funReturnDataSet(Amal.Database, Amal.Schema + ".mut_kharedi_buyer", "ccode, pin, pin1, pin2, pin3, pin4,pin5, pin6, pin7, pin8,buyer_khata_no as khata_no,mut_no,tenure_code,tenure_sub_code,tenure_sub_code1", "mut_no=" + Convert.ToInt32(Amal.Val) + " and ccode = '" + SqlText(Amal.Ccode) + "' and buyer_doc_type1=52", "");
                    // Other rights are buyer rows of doc type 52. Their columns 12 to 14 carry the
                    // tenure codes that are copied into form7.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // s is the first mut_no found on form7 for the target pin, or 0 when there
                        // is none. It becomes old_mut_no for every row in the loop, including rows
                        // on other pins.
                        ds1 = objclscommonfunedit.funReturnDataSet(Amal.Database, Amal.Schema + ".form7", "distinct  mut_no", "ccode = '" + SqlText(Amal.Ccode) + "'and pin='" + SqlText(Amal.Pin) + "' and pin1='" + SqlText(Amal.Pin1) + "' and  pin2='" + SqlText(Amal.Pin2) + "' and pin3='" + SqlText(Amal.Pin3) + "' and pin4='" + SqlText(Amal.Pin4) + "' and pin5='" + SqlText(Amal.Pin5) + "' and pin6='" + SqlText(Amal.Pin6) + "'  and pin7='" + SqlText(Amal.Pin7) + "' and pin8 ='" + SqlText(Amal.Pin8) + "'", "");
                        s = 0;
                        if (ds1.Tables[0].Rows.Count > 0)
                        {
                            s = Convert.ToInt32(ds1.Tables[0].Rows[0][0]);
                        }
                        for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                        {
                            // This is only an update. A pin with no form7 row is left unchanged,
                            // and the read-back below then returns no row for it.
                            j1 = objclscommonfunedit.funUpdateValueSevarthID(Amal.Database, Amal.Schema + ".form7", "tenure_code=" + ds.Tables[0].Rows[i][12].ToString() + ",tenure_sub_code=" + ds.Tables[0].Rows[i][13].ToString() + ",tenure_sub_code1 =" + ds.Tables[0].Rows[i][14].ToString() + " , mut_no=" + Convert.ToInt32(Amal.Val) + " ,old_mut_no=" + (s) + "", "ccode = '" + SqlText(Amal.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "' and  pin2='" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[i]["pin6"]) + "'  and pin7='" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "' and pin8 ='" + SqlText(ds.Tables[0].Rows[i]["pin8"]) + "'", loginid, ref dbCmd4);

                            // Reads back the row just stamped with the new mutation to get its
                            // old_mut_no. When s was 0, t is 0 and nothing is added to the list.
                            d = objclscommonfunedit.funReturnDataSet(Amal.Database, Amal.Schema + ".form7", "mut_no,old_mut_no", "mut_no=" + Convert.ToInt32(Amal.Val) + " and ccode = '" + SqlText(Amal.Ccode) + "'and pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "' and  pin2='" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[i]["pin6"]) + "'  and pin7='" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "' and pin8 ='" + SqlText(ds.Tables[0].Rows[i]["pin8"]) + "'", "");
                            if (d.Tables[0].Rows.Count > 0)
                            {
                                t = Convert.ToInt32(d.Tables[0].Rows[0]["old_mut_no"]);
                                k = objclscommonfunedit.funReturnSingleValueInt(Amal.Database, Amal.Schema + ".form7_mut_no", "count(*)", "ccode = '" + SqlText(Amal.Ccode) + "' and mutation_no=" + (t) + " and pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "' and  pin2='" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[i]["pin6"]) + "'  and pin7='" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "' and pin8 ='" + SqlText(ds.Tables[0].Rows[i]["pin8"]) + "'", "");
                                // A number is added only when form7_mut_no lacks it for this pin
                                // and it is greater than 0. For example, with t = 7 and no
                                // existing row, 7 is listed; with t = 0 it is never listed.
                                if (k == 0 && t > 0)
                                {
                                    funForm7_MutEntry(Amal.Ccode, Convert.ToString(t), Convert.ToString(ds.Tables[0].Rows[i]["pin"]), Convert.ToString(ds.Tables[0].Rows[i]["pin1"]), Convert.ToString(ds.Tables[0].Rows[i]["pin2"]), Convert.ToString(ds.Tables[0].Rows[i]["pin3"]), Convert.ToString(ds.Tables[0].Rows[i]["pin4"]), Convert.ToString(ds.Tables[0].Rows[i]["pin5"]), Convert.ToString(ds.Tables[0].Rows[i]["pin6"]), Convert.ToString(ds.Tables[0].Rows[i]["pin7"]), Convert.ToString(ds.Tables[0].Rows[i]["pin8"]));
                                }
                            }
                        }
                    }


                    // Buyer rows of doc type 55 always add new form7_orights rows, with no exists
                    // check. tenure_code and tenure_sub_code become other_rights_code and
                    // other_rights_sub_code, and buyer_name becomes tenant_name.
                    ds = objclscommonfunedit.funReturnDataSet(Amal.Database, Amal.Schema + ".mut_kharedi_buyer", "ccode, pin, pin1, pin2, pin3, pin4,pin5, pin6, pin7, pin8,buyer_name,tenure_code,tenure_sub_code,usrno,mut_no", "mut_no=" + Convert.ToInt32(Amal.Val) + " and ccode = '" + SqlText(Amal.Ccode) + "' and buyer_doc_type1=55", "");
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            // numeric_pin is written unquoted from the pin column. usrno and
                            // mut_no come from columns 13 and 14.
                            j1 = objclscommonfunedit.funInserSingleValueSevarthID(Amal.Database, Amal.Schema + ".form7_orights", "ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6,pin7, pin8, tenant_name,other_rights_code, other_rights_sub_code,usrno,mut_no", "'" + SqlText(ds.Tables[0].Rows[i][0]) + "'," + ds.Tables[0].Rows[i]["pin"] + ",'" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "', '" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "','" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' ,'" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' ,'" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' ,'" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' ,'" + SqlText(ds.Tables[0].Rows[i]["pin6"]) + "' ,'" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "','" + SqlText(ds.Tables[0].Rows[i]["pin8"]) + "','" + SqlText(ds.Tables[0].Rows[i][10]) + "'," + ds.Tables[0].Rows[i][11] + "," + ds.Tables[0].Rows[i][12] + "," + ds.Tables[0].Rows[i][13] + "," + ds.Tables[0].Rows[i][14] + "", loginid, ref dbCmd4);

                        }
                    }

                    //amalgatation   Land Details
                    ds = objclscommonfunedit.funReturnDataSet(Amal.Database, Amal.Schema + ".mut_kharedi_buyer", "ccode, pin, pin1, pin2, pin3, pin4,pin5, pin6, pin7, pin8,jirayat_area_h,  bagayat_area_h, tari_area_h ,  varkas_area_h ,  itar_area_h , buyer_area_culti, na_area_h ,  na_assessment,buyer_area_pot,buyer_area_pot2,   judi,buyer_area_tot,mut_no", "mut_no=" + Convert.ToInt32(Amal.Val) + " and ccode = '" + SqlText(Amal.Ccode) + "' and buyer_doc_type1=51", "");
                    // Land details are buyer rows of doc type 51, and they replace the area
                    // columns of the matching form7_area rows. buyer_area_culti goes to
                    // net_culti_area_h, and buyer_area_pot and buyer_area_pot2 go to
                    // potkharaba_a_h and potkharaba_b_h.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Follows the Other Rights pattern: s is the first mut_no on form7_area
                        // for the target pin, or 0, and every updated row gets it as old_mut_no.
                        ds1 = objclscommonfunedit.funReturnDataSet(Amal.Database, Amal.Schema + ".form7_area", "distinct mut_no", "ccode = '" + SqlText(Amal.Ccode) + "'and pin='" + SqlText(Amal.Pin) + "' and pin1='" + SqlText(Amal.Pin1) + "' and  pin2='" + SqlText(Amal.Pin2) + "' and pin3='" + SqlText(Amal.Pin3) + "' and pin4='" + SqlText(Amal.Pin4) + "' and pin5='" + SqlText(Amal.Pin5) + "' and pin6='" + SqlText(Amal.Pin6) + "'  and pin7='" + SqlText(Amal.Pin7) + "' and pin8 ='" + SqlText(Amal.Pin8) + "'", "");
                        s = 0;
                        if (ds1.Tables[0].Rows.Count > 0)
                        {
                            s = Convert.ToInt32(ds1.Tables[0].Rows[0][0]);
                        }
                        for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                        {
                            // jirayat_area_h is the only figure written quoted; the other figures
                            // are placed into the SQL exactly as their text appears. A pin with no
                            // form7_area row is not created here.
                            j1 = objclscommonfunedit.funUpdateValueSevarthID(Amal.Database, Amal.Schema + ".form7_area", "jirayat_area_h= '" + SqlText(ds.Tables[0].Rows[i][10]) + "', bagayat_area_h=" + ds.Tables[0].Rows[i][11].ToString() + ", tari_area_h=" + ds.Tables[0].Rows[i][12].ToString() + ",   varkas_area_h=" + ds.Tables[0].Rows[i][13].ToString() + "  , itar_area_h=" + ds.Tables[0].Rows[i][14].ToString() + ",   net_culti_area_h=" + ds.Tables[0].Rows[i][15].ToString() + ", assessment=" + ds.Tables[0].Rows[i][21].ToString() + ",na_area_h=" + ds.Tables[0].Rows[i][16].ToString() + ", na_assessment=" + ds.Tables[0].Rows[i][17].ToString() + ", judi=" + ds.Tables[0].Rows[i][20].ToString() + ", potkharaba_a_h=" + ds.Tables[0].Rows[i][18].ToString() + ",  potkharaba_b_h=" + ds.Tables[0].Rows[i][19].ToString() + ",mut_no=" + Convert.ToInt32(Amal.Val) + ",old_mut_no=" + (s) + "", "ccode = '" + SqlText(Amal.Ccode) + "'and pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "' and  pin2='" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[i]["pin6"]) + "'  and pin7='" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "' and pin8 ='" + SqlText(ds.Tables[0].Rows[i]["pin8"]) + "'", loginid, ref dbCmd4);
                            d = objclscommonfunedit.funReturnDataSet(Amal.Database, Amal.Schema + ".form7_area", "mut_no,old_mut_no", "mut_no=" + Convert.ToInt32(Amal.Val) + " and ccode = '" + SqlText(Amal.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "' and  pin2='" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[i]["pin6"]) + "'  and pin7='" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "' and pin8 ='" + SqlText(ds.Tables[0].Rows[i]["pin8"]) + "'", "");

                            if (d.Tables[0].Rows.Count > 0)
                            {
                                // Reads back the old_mut_no just written for this pin, so t equals
                                // s whenever the update found a row.
                                t = Convert.ToInt32(d.Tables[0].Rows[0]["old_mut_no"]);
                                k = objclscommonfunedit.funReturnSingleValueInt(Amal.Database, Amal.Schema + ".form7_mut_no", "count(*)", "ccode = '" + SqlText(Amal.Ccode) + "' and mutation_no=" + (t) + " and pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "' and  pin2='" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[i]["pin6"]) + "'  and pin7='" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "' and pin8 ='" + SqlText(ds.Tables[0].Rows[i]["pin8"]) + "'", "");
                                // Applies the same rule as in Other Rights: the number is added
                                // only when it is missing from form7_mut_no and greater than 0.
                                if (k == 0 && t>0)
                                {
                                    funForm7_MutEntry(Amal.Ccode, Convert.ToString(t), Convert.ToString(ds.Tables[0].Rows[i]["pin"]), Convert.ToString(ds.Tables[0].Rows[i]["pin1"]), Convert.ToString(ds.Tables[0].Rows[i]["pin2"]), Convert.ToString(ds.Tables[0].Rows[i]["pin3"]), Convert.ToString(ds.Tables[0].Rows[i]["pin4"]), Convert.ToString(ds.Tables[0].Rows[i]["pin5"]), Convert.ToString(ds.Tables[0].Rows[i]["pin6"]), Convert.ToString(ds.Tables[0].Rows[i]["pin7"]), Convert.ToString(ds.Tables[0].Rows[i]["pin8"]));
                                }
                            }
                        }
                    }
                    // The status writes come only after every block above. or_code4 becomes 2 on
                    // this mutation's rows whose remark is 'Itar-M'.
                    objclscommonfunedit.funUpdateValueSevarthID(Amal.Database, Amal.Schema + ".mut_kharedi", "or_code4=2", "ccode = '"+SqlText(Amal.Ccode)+"'and  mut_no=" + (Convert.ToInt32(Amal.Val)) + " and remark='Itar-M'", loginid, ref dbCmd4);
                    // Sets the mutation's register row to mut_status_code 2.
                    objclscommonfunedit.funUpdateValueSevarthID(Amal.Database, Amal.Schema + ".mutregister", "mut_status_code=2", "ccode = '" + SqlText(Amal.Ccode) + "'and mut_no=" + (Convert.ToInt32(Amal.Val)) + "", loginid, ref dbCmd4);
                    // Sets pending_mut_flag to 'F' on tblrordetails rows whose mutationno is this
                    // mutation.
                    objclscommonfunedit.funUpdateValueSevarthID(Amal.Database, Amal.Schema + ".tblrordetails", "pending_mut_flag='F'", "ccode='" + SqlText(Amal.Ccode) + "' AND mutationno=" + Convert.ToInt32(Amal.Val), loginid, ref dbCmd4);

                    string strRptPgUrl_MutVarg = "";
                    if (Amal.Mut_type != "9")
                    {
                        strRptPgUrl_MutVarg = "";
                        strRptPgUrl_MutVarg = strRptPgUrl_MutVarg + "'pg712.aspx?DatabaseName=" + Amal.Database;
                        strRptPgUrl_MutVarg = strRptPgUrl_MutVarg + "&pin=" + Amal.Pin;
                        strRptPgUrl_MutVarg = strRptPgUrl_MutVarg + "&pin1=" + Amal.Pin1;
                        strRptPgUrl_MutVarg = strRptPgUrl_MutVarg + "&pin2=" + Amal.Pin2;
                        strRptPgUrl_MutVarg = strRptPgUrl_MutVarg + "&pin3=" + Amal.Pin3;
                        strRptPgUrl_MutVarg = strRptPgUrl_MutVarg + "&pin4=" + Amal.Pin4;
                        strRptPgUrl_MutVarg = strRptPgUrl_MutVarg + "&pin5=" + Amal.Pin5;
                        strRptPgUrl_MutVarg = strRptPgUrl_MutVarg + "&pin6=" + Amal.Pin6;
                        strRptPgUrl_MutVarg = strRptPgUrl_MutVarg + "&pin7=" + Amal.Pin7;
                        strRptPgUrl_MutVarg = strRptPgUrl_MutVarg + "&pin8=" + Amal.Pin8;
                        strRptPgUrl_MutVarg = strRptPgUrl_MutVarg + "&vcode=" + Amal.Ccode;
                        strRptPgUrl_MutVarg = strRptPgUrl_MutVarg + "&vname=" + Amal.Vname;
                        strRptPgUrl_MutVarg = strRptPgUrl_MutVarg + "&mschema=" + Amal.Schema + "'";
                    }

                    // Returns "true" whenever execution reaches this point; the method has no
                    // other return value.
                    return "true";
        }

        /// <summary>
        /// Looks at each mut_kharedi row of this mutation that has or_code3 '63'. When form7_khata
        /// has rows for that row's pin, it adds a khata 500001 row carrying a fixed Marathi note
        /// and marked 'Y', first making sure a matching holder_detail row exists for the ccode.
        /// After that, every form7_khata row on the pin is marked 'Y'.
        /// </summary>
        public void DeleteserveyPotVibhajan(DbCommand dbCmd4, objCertify Amal)
        {
            int i = 0;
            DataBaseHandler objDBHandler = new DataBaseHandler(Amal.Database, "LRSRO Connection StringMutation");
                // Only rows of this mutation under this ccode whose or_code3 is the text '63' are
                // taken.
                DataSet dscertify = objclscommonfunedit.funReturnDataSet(Amal.Database, Amal.Schema + ".mut_kharedi", "ccode,pin, pin1, pin2, pin3, pin4,pin5, pin6, pin7, pin8, mut_no", "mut_no=" + Convert.ToInt32(Amal.Val) + " and ccode = '" + SqlText(Amal.Ccode) + "' and or_code3='63'", "");
                if (dscertify.Tables[0].Rows.Count > 0)
                {
                    for (int j = 0; j < dscertify.Tables[0].Rows.Count; j++)
                    {
                        DataSet ds = objclscommonfunedit.funReturnDataSet(Amal.Database, Amal.Schema + ".form7_khata", "*", "ccode = '" + SqlText(Amal.Ccode) + "'and pin='" + SqlText(dscertify.Tables[0].Rows[j]["pin"]) + "' and pin1='" + SqlText(dscertify.Tables[0].Rows[j]["pin1"]) + "' and  pin2='" + SqlText(dscertify.Tables[0].Rows[j]["pin2"]) + "' and pin3='" + SqlText(dscertify.Tables[0].Rows[j]["pin3"]) + "' and pin4='" + SqlText(dscertify.Tables[0].Rows[j]["pin4"]) + "' and pin5='" + SqlText(dscertify.Tables[0].Rows[j]["pin5"]) + "' and pin6='" + SqlText(dscertify.Tables[0].Rows[j]["pin6"]) + "'  and pin7='" + SqlText(dscertify.Tables[0].Rows[j]["pin7"]) + "' and pin8 ='" + SqlText(dscertify.Tables[0].Rows[j]["pin8"]) + "'", "");
                        // The khata 500001 rows are added only when the pin already has at least
                        // one khata row.
                        if (ds.Tables[0].Rows.Count != 0)
                        {
                            // Counts by ccode and khata only, so the holder row for khata 500001
                            // is created once per ccode, however many pins or mutations are
                            // closed.
                            int t = objclscommonfunedit.funReturnSingleValueInt(Amal.Database, Amal.Schema + ".holder_detail", "count(*)", "ccode='" + SqlText(Amal.Ccode) + "' and khata_no='500001'", "");
                            if (t == 0)
                            {
                                // The holder row takes the current mut_no as old_mut_no and the
                                // fixed note as fname.
                                i = objclscommonfunedit.funInserSingleValueSevarthID(Amal.Database, Amal.Schema + ".holder_detail", "ccode,khata_no,old_mut_no,fname,marked", "'" + SqlText(Amal.Ccode) + "','500001','" + SqlText(dscertify.Tables[0].Rows[j]["mut_no"]) + "','हा ७/१२ बंद झाला आहे','Y'", loginid, ref dbCmd4);
                            }
                            // The khata row for khata 500001 is inserted every time this point is
                            // reached, with no exists check, so running the certification again
                            // adds another such row.
                            i = objclscommonfunedit.funInserSingleValueSevarthID(Amal.Database, Amal.Schema + ".form7_khata", "ccode,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,khata_no,mut_no,fname,marked", "'" + SqlText(Amal.Ccode) + "','" + SqlText(dscertify.Tables[0].Rows[j]["pin"]) + "','" + SqlText(dscertify.Tables[0].Rows[j]["pin1"]) + "','" + SqlText(dscertify.Tables[0].Rows[j]["pin2"]) + "','" + SqlText(dscertify.Tables[0].Rows[j]["pin3"]) + "','" + SqlText(dscertify.Tables[0].Rows[j]["pin4"]) + "','" + SqlText(dscertify.Tables[0].Rows[j]["pin5"]) + "','" + SqlText(dscertify.Tables[0].Rows[j]["pin6"]) + "','" + SqlText(dscertify.Tables[0].Rows[j]["pin7"]) + "','" + SqlText(dscertify.Tables[0].Rows[j]["pin8"]) + "','500001','" + SqlText(dscertify.Tables[0].Rows[j]["mut_no"]) + "','हा ७/१२ बंद झाला आहे','Y'", loginid, ref dbCmd4);
                        }
                        // Runs even when the pin had no khata rows, in which case it changes
                        // nothing. It also covers the khata 500001 row just inserted.
                        i = objclscommonfunedit.funUpdateValueSevarthID(Amal.Database, Amal.Schema + ".form7_khata", "marked='Y'", "ccode = '" + SqlText(Amal.Ccode) + "' and pin='" + SqlText(dscertify.Tables[0].Rows[j]["pin"]) + "' and pin1='" + SqlText(dscertify.Tables[0].Rows[j]["pin1"]) + "' and  pin2='" + SqlText(dscertify.Tables[0].Rows[j]["pin2"]) + "' and pin3='" + SqlText(dscertify.Tables[0].Rows[j]["pin3"]) + "' and pin4='" + SqlText(dscertify.Tables[0].Rows[j]["pin4"]) + "' and pin5='" + SqlText(dscertify.Tables[0].Rows[j]["pin5"]) + "' and pin6='" + SqlText(dscertify.Tables[0].Rows[j]["pin6"]) + "'  and pin7='" + SqlText(dscertify.Tables[0].Rows[j]["pin7"]) + "' and pin8 ='" + SqlText(dscertify.Tables[0].Rows[j]["pin8"]) + "'", loginid, ref dbCmd4);

                    }
                }
        }

        /// <summary>
        /// Handles buyer rows of doc type 61: it sets Amal.Flag to "Y" and makes sure each pin has
        /// a form7 row, carrying the buyer row's mut_no and tenure_code, and a form7_area row,
        /// carrying mut_no. Rows that already exist are left as they are.
        /// </summary>
        public void newserveyPotVibhajan(DbCommand dbCmd4, objCertify Amal)
        {
            DataBaseHandler objDBHandler = new DataBaseHandler(Amal.Database, "LRSRO Connection StringMutation");

            DataSet dscertify = new DataSet();
         
            // The selected columns are read by index below: 0 ccode, 1 to 9 pin through pin8, 10
            // doc type, 11 mut_no, 12 tenure_code.
            dscertify = objclscommonfunedit.funReturnDataSet(Amal.Database, Amal.Schema + ".mut_kharedi_buyer", "ccode,pin, pin1, pin2, pin3, pin4,pin5, pin6, pin7, pin8,buyer_doc_type1, mut_no,tenure_code", "mut_no=" + Convert.ToInt32(Amal.Val) + " and ccode = '" + SqlText(Amal.Ccode) + "' and buyer_doc_type1=61", "");
            if (dscertify.Tables[0].Rows.Count > 0)
            {
                // Set only when at least one doc-type-61 row exists; otherwise the value
                // certifyAmal gave the flag stays.
                Amal.Flag = "Y";
                for (int i = 0; i < dscertify.Tables[0].Rows.Count; i++)
                {
                    int k = 0;
                    // The exists check matches numeric_pin as well as the nine pin parts. A form7
                    // row on the same pin with a different numeric_pin is not counted, so another
                    // row is inserted.
                    k = objclscommonfunedit.funReturnSingleValueInt(Amal.Database, Amal.Schema + ".form7", "count(*)", "ccode='" + SqlText(Amal.Ccode) + "' and numeric_pin='" + SqlText(dscertify.Tables[0].Rows[i]["pin"]) + "' and pin='" + SqlText(dscertify.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(dscertify.Tables[0].Rows[i]["pin1"]) + "' and pin2='" + SqlText(dscertify.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(dscertify.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(dscertify.Tables[0].Rows[i]["pin4"]) + "' and pin5='" + SqlText(dscertify.Tables[0].Rows[i]["pin5"]) + "'and pin6='" + SqlText(dscertify.Tables[0].Rows[i]["pin6"]) + "' and pin7='" + SqlText(dscertify.Tables[0].Rows[i]["pin7"]) + "' and pin8='" + SqlText(dscertify.Tables[0].Rows[i]["pin8"]) + "'", "");
                    if (k == 0)
                    {
                        // numeric_pin is the pin value unquoted; mut_no comes from column 11 and
                        // tenure_code from column 12.
                        int j1 = objclscommonfunedit.funInserSingleValueSevarthID(Amal.Database, Amal.Schema + ".form7", "ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6,pin7, pin8, mut_no,tenure_code", "'" + SqlText(dscertify.Tables[0].Rows[i][0]) + "'," + dscertify.Tables[0].Rows[i][1] + ",'" + SqlText(dscertify.Tables[0].Rows[i][1]) + "', '" + SqlText(dscertify.Tables[0].Rows[i][2]) + "','" + SqlText(dscertify.Tables[0].Rows[i][3]) + "' ,'" + SqlText(dscertify.Tables[0].Rows[i][4]) + "' ,'" + SqlText(dscertify.Tables[0].Rows[i][5]) + "' ,'" + SqlText(dscertify.Tables[0].Rows[i][6]) + "' ,'" + SqlText(dscertify.Tables[0].Rows[i][7]) + "' ,'" + SqlText(dscertify.Tables[0].Rows[i][8]) + "','" + SqlText(dscertify.Tables[0].Rows[i][9]) + "'," + dscertify.Tables[0].Rows[i][11] + ","+dscertify.Tables[0].Rows[i][12]+"", loginid, ref dbCmd4);
                    }
                    int k1 = 0;
                    // Same exists check, this time against form7_area.
                    k1 = objclscommonfunedit.funReturnSingleValueInt(Amal.Database, Amal.Schema + ".form7_area", "count(*)", "ccode='" + SqlText(Amal.Ccode) + "' and numeric_pin='" + SqlText(dscertify.Tables[0].Rows[i]["pin"]) + "' and pin='" + SqlText(dscertify.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(dscertify.Tables[0].Rows[i]["pin1"]) + "' and pin2='" + SqlText(dscertify.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(dscertify.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(dscertify.Tables[0].Rows[i]["pin4"]) + "' and pin5='" + SqlText(dscertify.Tables[0].Rows[i]["pin5"]) + "'and pin6='" + SqlText(dscertify.Tables[0].Rows[i]["pin6"]) + "' and pin7='" + SqlText(dscertify.Tables[0].Rows[i]["pin7"]) + "' and pin8='" + SqlText(dscertify.Tables[0].Rows[i]["pin8"]) + "'", "");
                    if (k1==0)
                    {
                        // The form7_area row gets only the key columns and mut_no. Its area
                        // figures are left for the Land Details block of certifyAmal to update.
                        int j2 = objclscommonfunedit.funInserSingleValueSevarthID(Amal.Database, Amal.Schema + ".form7_area", "ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6,pin7, pin8, mut_no", "'" + SqlText(dscertify.Tables[0].Rows[i][0]) + "'," + dscertify.Tables[0].Rows[i][1] + ",'" + SqlText(dscertify.Tables[0].Rows[i][1]) + "', '" + SqlText(dscertify.Tables[0].Rows[i][2]) + "','" + SqlText(dscertify.Tables[0].Rows[i][3]) + "' ,'" + SqlText(dscertify.Tables[0].Rows[i][4]) + "' ,'" + SqlText(dscertify.Tables[0].Rows[i][5]) + "' ,'" + SqlText(dscertify.Tables[0].Rows[i][6]) + "' ,'" + SqlText(dscertify.Tables[0].Rows[i][7]) + "' ,'" + SqlText(dscertify.Tables[0].Rows[i][8]) + "','" + SqlText(dscertify.Tables[0].Rows[i][9]) + "'," + dscertify.Tables[0].Rows[i][11] + "", loginid, ref dbCmd4);
                    }
                   
                }
            }
        }
        /// <summary>
        /// Adds one row of ccode, previous mutation number and nine pin parts to dtform7_mut_no,
        /// unless an identical row is already there or ccode is empty. Nothing is written to the
        /// database.
        /// </summary>
        private void funForm7_MutEntry(string ccode, string mut_no, string pin, string pin1, string pin2, string pin3, string pin4, string pin5, string pin6, string pin7, string pin8)
        {
            /*Form7 Statement Mut List*/
            Boolean flag = false;
            // Select evaluates a DataTable filter expression. Because every column is a string,
            // values compare as text: for example, mut_no "12" and "012" count as different
            // entries.
            foreach (DataRow dr in dtform7_mut_no.Select("ccode='" + SqlText(ccode) + "'" + " and mut_no='" + SqlText(mut_no) + "'" + " and pin='" + SqlText(pin) + "'" + " and pin1='" + SqlText(pin1) + "'" + " and pin2='" + SqlText(pin2) + "'" + " and pin3='" + SqlText(pin3) + "'" + " and pin4='" + SqlText(pin4) + "'" + " and pin5='" + SqlText(pin5) + "'" + " and pin6='" + SqlText(pin6) + "'" + " and pin7='" + SqlText(pin7) + "'" + " and pin8='" + SqlText(pin8) + "'"))
            {
                // Any single match is enough to block the add.
                flag = true;
            }
            if (flag == false)
            {
                // An empty ccode is never stored, even when the other values are new.
                if (ccode != "")
                {
                    DataRow dr = dtform7_mut_no.NewRow();
                    dr["ccode"] = ccode;
                    dr["mut_no"] = mut_no;
                    dr["pin"] = pin;
                    dr["pin1"] = pin1;
                    dr["pin2"] = pin2;
                    dr["pin3"] = pin3;
                    dr["pin4"] = pin4;
                    dr["pin5"] = pin5;
                    dr["pin6"] = pin6;
                    dr["pin7"] = pin7;
                    dr["pin8"] = pin8;
                    dtform7_mut_no.Rows.Add(dr);
                    // AcceptChanges marks every row of the table as Unchanged, so the table
                    // reports no pending changes afterwards.
                    dtform7_mut_no.AcceptChanges();
                }
            }
        }
    }
}
