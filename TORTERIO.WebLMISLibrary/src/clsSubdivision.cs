/*
 * Applies one mutation, identified by Sub.Val and village code Sub.Ccode, to the record tables. It
 * reads the staged rows in mut_kharedi, mut_kharedi_seller and mut_kharedi_buyer and writes them
 * into form7, form7_area, form7_khata, form7_orights, form8a and holder_detail. certifySub is the
 * entry point: it runs newserveyPotVibhajan and then DeleteserveyPotVibhajan, walks the seller
 * groups and then the buyer groups, each picked by a usrno or doc-type code, and finally sets the
 * mutation's status fields. Every write goes through a clscommonfunedit helper that takes the
 * caller's DbCommand by reference and the login id looked up at the start, while reads take only
 * the database name. Rows are located by ccode plus the nine pin columns. funForm7_MutEntry
 * records the earlier mutation number of each touched parcel in an in-memory table held by the
 * instance.
 */
using System;
using System.Data;
using System.Linq;
using NpgsqlTypes;
using System.Data.Common;
using static TORTERIO.WebLMISLibrary.clscommonfunedit;

namespace TORTERIO.WebLMISLibrary
{
    /// <summary>
    /// The fields below are shared by every call on one instance: the DataSets are overwritten
    /// section by section, and dtform7_mut_no keeps collecting rows across calls because nothing
    /// shown clears it.
    /// </summary>
    public class clsSubdivision
    {

        /// <summary>
        /// Single helper used for every read, count, insert, update and delete in this class; each
        /// call builds its SQL from a table name, a column or SET list, and a WHERE text.
        /// </summary>
        private clscommonfunedit objclscommonfunedit = new clscommonfunedit();
        private clsHistory objHistory = new clsHistory();
        private objCertify history = new objCertify();
        /// <summary>
        /// Main working set, reassigned by each seller and buyer section of certifySub; a later
        /// section cannot see the rows an earlier one loaded, and code that reads columns by index
        /// depends on the select list of the most recent load.
        /// </summary>
        DataSet ds = new DataSet();
        /// <summary>
        /// Receives the form7 or form7_area row re-read after an update, so that the old_mut_no
        /// just written can be picked up.
        /// </summary>
        DataSet dsMutKharedi = new DataSet();
        /// <summary>
        /// Receives the SUM totals of buyer rows that share one parcel and khata when certifySub
        /// builds form8a rows.
        /// </summary>
        DataSet dsMutKharediBuyer = new DataSet();
        DataSet dsMutOtherRights = new DataSet();
        /// <summary>
        /// Holds the distinct mut_no values read back from the record tables; only its first row is
        /// used as the earlier mutation number.
        /// </summary>
        DataSet ds1 = new DataSet();
        /// <summary>
        /// Holds the SUM totals of the first seller group, written into form8a.
        /// </summary>
        DataSet ds8a = new DataSet();
        DataSet flag = new DataSet();
        /// <summary>
        /// Columns added by name only are string columns, so funForm7_MutEntry stores every value
        /// as text and its Select filter compares quoted strings.
        /// </summary>
        DataTable dtform7_mut_no = new DataTable { Columns = { "ccode", "mut_no", "pin", "pin1", "pin2", "pin3", "pin4", "pin5", "pin6", "pin7", "pin8" } };
        /// <summary>
        /// Filled at the start of certifySub and passed as the user to every write, including the
        /// writes inside newserveyPotVibhajan and DeleteserveyPotVibhajan; if those two run on a
        /// fresh instance before certifySub, they pass the initial empty string.
        /// </summary>
        private string loginid = string.Empty;
        /// <summary>
        /// Runs the whole certification for one mutation and returns "true" on every path that
        /// completes; failures surface only as exceptions thrown by the helper calls or the
        /// conversions. Each section reloads the working DataSet, so the order of sections decides
        /// which earlier writes a later lookup can see.
        /// </summary>
        public string certifySub(objCertify Sub,DbCommand dbCmd4)
        {
            // Set before the helper calls so that newserveyPotVibhajan can replace it with "Y"
            // when the mutation contains new-parcel buyer rows, letting the caller tell the two
            // cases apart.
            Sub.Flag = "true";

            // The username of the officer row with user_type '1' for this village becomes the
            // login id recorded by every later write.
            loginid = objclscommonfunedit.funReturnSingleValue(Sub.Database, Sub.Schema + ".m_officermast", "username", "ccode='" + SqlText(Sub.Ccode) + "' and user_type='1'", "");
            // cntsub holds COUNT(*) results; ret receives each write's return value and is not
            // checked; cnt guards the once-per-group form7_mut_no check.
            int cntsub = 0;
            int ret = 0;
			 int cnt = 0;
           
            // Runs first so that the form7 and form7_area rows for new parcels exist before the
            // buyer sections further down update those tables by parcel.
            newserveyPotVibhajan(dbCmd4,Sub);
            // Runs before the seller sections; it adds the khata 500001 holder rows and marks the
            // parcel's form7_khata rows 'Y' before those sections update the same rows.
            DeleteserveyPotVibhajan(dbCmd4,Sub);
            // Flags the staged mut_kharedi row of the subject parcel (Sub.Pin to Sub.Pin8) with
            // or_code4=1; the Itar-M rows of this mutation are moved to or_code4=2 near the end.
            ret = objclscommonfunedit.funUpdateValueSevarthID(Sub.Database, Sub.Schema + ".mut_kharedi", "or_code4=1", "ccode = '" + SqlText(Sub.Ccode) + "'and pin='" + SqlText(Sub.Pin) + "' and pin1='" + SqlText(Sub.Pin1) + "' and  pin2='" + SqlText(Sub.Pin2) + "' and pin3='" + SqlText(Sub.Pin3) + "' and pin4='" + SqlText(Sub.Pin4) + "' and pin5='" + SqlText(Sub.Pin5) + "' and pin6='" + SqlText(Sub.Pin6) + "'  and pin7='" + SqlText(Sub.Pin7) + "' and pin8 ='" + SqlText(Sub.Pin8) + "'", loginid, ref dbCmd4);
            // Returns mut_type and muktiar joined by one space, for example "3 1"; the buyer
            // section splits this text on the space to decide whether it runs.
            string str1 = objclscommonfunedit.funReturnSingleValue(Sub.Database, Sub.Schema + ".mutregister", " mut_type||' '||muktiar", "mut_no=" + Convert.ToInt32(Sub.Val) + " and ccode = '" + SqlText(Sub.Ccode) + "'", "");
            
            
            //Seller Part of First Entry

            ds = objclscommonfunedit.funReturnDataSet(Sub.Database, Sub.Schema + ".mut_kharedi_seller", "seller_khata_no,usrno, seller_area_tot,anne,pai,na_assessment,seller_area_pot,tenure_code,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8", "mut_no=" + Convert.ToInt32(Sub.Val) + " and ccode = '" + SqlText(Sub.Ccode) + "' and seller_usrno=53 and tenure_code<>1", "");
            // First seller group: seller_usrno 53 rows whose tenure_code is not 1. For each row,
            // the matching holding in form7_khata gets the seller's area figures, and the subject
            // parcel's form8a row gets the group totals.
            if (ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                {
                    // Reads the earlier mutation number of the holding, matched by this row's
                    // parcel, usrno (index 1) and seller_khata_no (index 0). Only the first
                    // distinct value is used, and a row with no match is skipped entirely.
                    ds1 = objclscommonfunedit.funReturnDataSet(Sub.Database, Sub.Schema + ".form7_khata", "distinct  mut_no",
                        "ccode = '" + SqlText(Sub.Ccode) + "'and pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "' and " +
                        " pin2='" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' and " +
                        "pin5='" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[i]["pin6"]) + "'  and pin7='" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "' and pin8 ='" + SqlText(ds.Tables[0].Rows[i]["pin8"]) + "' and usrno=" + Convert.ToString(ds.Tables[0].Rows[i][1]) + " and khata_no='" + SqlText(ds.Tables[0].Rows[i][0]) + "'",
                        "");
                    // Reset for every row, so the form7_mut_no check below runs once for each
                    // seller row that has a form7_khata match.
                    cnt = 0;
                    if (ds1.Tables[0].Rows.Count > 0)
                    {
						
                         // Overwrites the holding's area, assessment, anne, pai and potkharaba
                         // with the seller's values, stamps the current mutation number, and keeps
                         // the earlier one in old_mut_no. Numeric values are inserted unquoted, so
                         // a null column produces an empty value in the SET list.
                         ret = objclscommonfunedit.funUpdateValueSevarthID(Sub.Database, Sub.Schema + ".form7_khata",
                            "total_area_h=" + Convert.ToString(ds.Tables[0].Rows[i]["seller_area_tot"]) +
                            ",  assessment=" + Convert.ToString(ds.Tables[0].Rows[i]["na_assessment"]) +
                            ", anne=" + Convert.ToString(ds.Tables[0].Rows[i]["anne"])
                            + ", pai=" + Convert.ToString(ds.Tables[0].Rows[i]["pai"]) +
                            ",potkharaba=" + Convert.ToString(ds.Tables[0].Rows[i]["seller_area_pot"]) +

                            ",mut_no=" + Convert.ToInt32(Sub.Val) + ",old_mut_no=" +
                            Convert.ToString(ds1.Tables[0].Rows[0]["mut_no"]) +
                            "", "ccode = '" + SqlText(Sub.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "' and " +
                            " pin2='" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' and " +
                            "pin5='" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[i]["pin6"]) + "'  and pin7='" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "' and pin8 ='" + SqlText(ds.Tables[0].Rows[i]["pin8"]) + "' and usrno=" + Convert.ToString(ds.Tables[0].Rows[i]["usrno"]) + " and khata_no='" + SqlText(ds.Tables[0].Rows[i]["seller_khata_no"]) + "'", loginid, ref dbCmd4);

                        // Sums the whole group again, with the same filter as the outer query, so
                        // every iteration computes the same totals; for example, two rows with
                        // seller_area_tot 1.20 and 0.80 give 2.00.
                        ds8a = objclscommonfunedit.funReturnDataSet(Sub.Database, Sub.Schema + ".mut_kharedi_seller", "SUM(seller_area_tot) as seller_area_tot,SUM(na_assessment) as na_assessment,SUM(pai) as pai,SUM(anne) as anne", "mut_no=" + Convert.ToInt32(Sub.Val) + " and ccode = '" + SqlText(Sub.Ccode) + "' and seller_usrno=53 and tenure_code<>1", "");
                        // The form8a row is found by the subject parcel from Sub, not the seller
                        // row's parcel, plus this row's khata; area_8a and total_area_h both take
                        // the summed total area, and remarks takes the mutation number.
                        ret = objclscommonfunedit.funUpdateValueSevarthID(Sub.Database, Sub.Schema + ".form8a",
                            "total_area_h=" + Convert.ToString(ds8a.Tables[0].Rows[0]["seller_area_tot"]) +
                            ", total_assessment=" + Convert.ToString(ds8a.Tables[0].Rows[0]["na_assessment"]) +
                            ", anne=" + Convert.ToString(ds8a.Tables[0].Rows[0]["anne"])
                            + ", pai=" + Convert.ToString(ds8a.Tables[0].Rows[0]["pai"]) +
                            ",area_8a=" + Convert.ToString(ds8a.Tables[0].Rows[0]["seller_area_tot"]) +
                            ",remarks=" + Convert.ToInt32(Sub.Val) + ",old_mut_no=" +
                           ds1.Tables[0].Rows[0][0].ToString() +
                            "", "ccode = '" + SqlText(Sub.Ccode) + "' and pin='" + SqlText(Sub.Pin) + "' and pin1='" + SqlText(Sub.Pin1) + "' and " +
                            " pin2='" + SqlText(Sub.Pin2) + "' and pin3='" + SqlText(Sub.Pin3) + "' and pin4='" + SqlText(Sub.Pin4) + "' and " +
                            "pin5='" + SqlText(Sub.Pin5) + "' and pin6='" + SqlText(Sub.Pin6) + "'  and pin7='" + SqlText(Sub.Pin7) + "' and pin8 ='" + SqlText(Sub.Pin8) + "'  and khata_no='" + SqlText(ds.Tables[0].Rows[i][0]) + "'", loginid, ref dbCmd4);
                        if (cnt == 0)
                        {
                            // Counts form7_mut_no rows that already link the earlier mutation to
                            // this parcel; a parcel is queued in memory only when none exist.
                            cntsub = this.objclscommonfunedit.funReturnSingleValueInt(Sub.Database, Sub.Schema + ".form7_mut_no", "COUNT(*)", "ccode = '" + SqlText(Sub.Ccode) +
                            "' and mutation_no=" + ds1.Tables[0].Rows[0][0].ToString() +
                            " and pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "' and " +
                            " pin2='" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' and " +
                            "pin5='" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[i]["pin6"]) + "'  and pin7='" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "' and pin8 ='" + SqlText(ds.Tables[0].Rows[i]["pin8"]) + "'", "");
                            if (cntsub == 0)
                            {
                                // A zero earlier mutation number is not recorded; the value is
                                // converted from text, so a mut_no read as null becomes an empty
                                // string and Convert.ToInt32 throws FormatException.
                                if (Convert.ToInt32(ds1.Tables[0].Rows[0][0].ToString()) > 0)
                                {
                                    // Queues the earlier mutation for this parcel in
                                    // dtform7_mut_no; funForm7_MutEntry drops a repeat of the same
                                    // key.
                                    funForm7_MutEntry(Sub.Ccode, Convert.ToString(ds1.Tables[0].Rows[0]["mut_no"]), Convert.ToString(ds.Tables[0].Rows[i]["pin"]), Convert.ToString(ds.Tables[0].Rows[i]["pin1"]), Convert.ToString(ds.Tables[0].Rows[i]["pin2"]), Convert.ToString(ds.Tables[0].Rows[i]["pin3"]), Convert.ToString(ds.Tables[0].Rows[i]["pin4"]), Convert.ToString(ds.Tables[0].Rows[i]["pin5"]), Convert.ToString(ds.Tables[0].Rows[i]["pin6"]), Convert.ToString(ds.Tables[0].Rows[i]["pin7"]), Convert.ToString(ds.Tables[0].Rows[i]["pin8"]));
                                }
                            }
                        }
                        cnt = 1;

                    }


                }
            }


            //Owner Part is 0 OR NOT


            ds = objclscommonfunedit.funReturnDataSet(Sub.Database, Sub.Schema + ".mut_kharedi_seller", "seller_khata_no,usrno, seller_area_culti,anne,pai,na_assessment,seller_area_pot,tenure_code,seller_anne,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8", "mut_no=" + Convert.ToInt32(Sub.Val) + " and ccode = '" + SqlText(Sub.Ccode) + "'and pin='" + SqlText(Sub.Pin) + "' and pin1='" + SqlText(Sub.Pin1) + "' and " +
                " pin2='" + SqlText(Sub.Pin2) + "' and pin3='" + SqlText(Sub.Pin3) + "' and pin4='" + SqlText(Sub.Pin4) + "' and " +
                "pin5='" + SqlText(Sub.Pin5) + "' and pin6='" + SqlText(Sub.Pin6) + "'  and pin7='" + SqlText(Sub.Pin7) + "' and pin8 ='" + SqlText(Sub.Pin8) + "' and seller_usrno=53 and tenure_code=1", "");

            // Second seller group: seller_usrno 53 rows on the subject parcel whose tenure_code is
            // 1. The whole group is processed only when the first row's seller_anne is zero.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Index 8 is seller_anne in the select list above; only row 0 is tested, so the
                // other rows of the group follow the first row's value.
                if (Convert.ToInt32(ds.Tables[0].Rows[0][8]) == 0)
                {
                    // The earlier mutation number is read once, from the holding that matches the
                    // first row's usrno and khata, and is reused as old_mut_no for every row of
                    // the group.
                    ds1 = objclscommonfunedit.funReturnDataSet(Sub.Database, Sub.Schema + ".form7_khata", "distinct  mut_no",
                        "ccode = '" + SqlText(Sub.Ccode) + "' and pin='" + SqlText(Sub.Pin) + "' and pin1='" + SqlText(Sub.Pin1) + "' and " +
                        " pin2='" + SqlText(Sub.Pin2) + "' and pin3='" + SqlText(Sub.Pin3) + "' and pin4='" + SqlText(Sub.Pin4) + "' and " +
                        "pin5='" + SqlText(Sub.Pin5) + "' and pin6='" + SqlText(Sub.Pin6) + "'  and pin7='" + SqlText(Sub.Pin7) + "' and pin8 ='" + SqlText(Sub.Pin8) + "' and usrno=" + ds.Tables[0].Rows[0][1].ToString() + " and khata_no='" + SqlText(ds.Tables[0].Rows[0][0]) + "'", "");
                    // Set once before the loop, so the form7_mut_no check at the bottom of the
                    // loop runs only for the first row of this group.
                    cnt = 0;
                    if (ds1.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                        {
                            // Marks each seller's holding on the subject parcel as 'Y' and stamps
                            // the current and earlier mutation numbers.
                            ret = objclscommonfunedit.funUpdateValueSevarthID(Sub.Database, Sub.Schema + ".form7_khata",
                                "marked='Y',mut_no=" + Convert.ToInt32(Sub.Val) + " ,old_mut_no=" + ds1.Tables[0].Rows[0][0].ToString(),
                                "ccode = '" + SqlText(Sub.Ccode) + "'and pin='" + SqlText(Sub.Pin) + "' and pin1='" + SqlText(Sub.Pin1) + "' and " +
                                " pin2='" + SqlText(Sub.Pin2) + "' and pin3='" + SqlText(Sub.Pin3) + "' and pin4='" + SqlText(Sub.Pin4) + "' and " +
                                "pin5='" + SqlText(Sub.Pin5) + "' and pin6='" + SqlText(Sub.Pin6) + "'  and pin7='" + SqlText(Sub.Pin7) + "' and pin8 ='" + SqlText(Sub.Pin8) + "' and usrno=" + ds.Tables[0].Rows[i][1].ToString() + " and khata_no='" + SqlText(ds.Tables[0].Rows[i][0]) + "'", loginid, ref dbCmd4);
                            if (cnt == 0)
                            {
                                // Here the parcel comes from the seller row, not from Sub; in this
                                // group the query filter makes the two equal.
                                cntsub = this.objclscommonfunedit.funReturnSingleValueInt(Sub.Database, Sub.Schema + ".form7_mut_no", "COUNT(*)", "ccode = '" + SqlText(Sub.Ccode) + "' and mutation_no=" + ds1.Tables[0].Rows[0]["mut_no"].ToString().Trim() + " and pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "' and " +
                                " pin2='" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' and " +
                                "pin5='" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[i]["pin6"]) +
                                "'  and pin7='" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "' and pin8 ='" + SqlText(ds.Tables[0].Rows[i]["pin8"]) + "'", "");
                                if (cntsub == 0)
                                {
                                    // Trim removes padding before the numeric conversion; a value
                                    // of 0 skips the in-memory record.
                                    if (Convert.ToInt32(ds1.Tables[0].Rows[0]["mut_no"].ToString().Trim()) > 0)
                                    {
                                        funForm7_MutEntry(Sub.Ccode, Convert.ToString(
                                            ds1.Tables[0].Rows[0]["mut_no"]),
                                            Convert.ToString(ds.Tables[0].Rows[i]["pin"]), Convert.ToString(ds.Tables[0].Rows[i]["pin1"]),
                                            Convert.ToString(ds.Tables[0].Rows[i]["pin2"]), Convert.ToString(ds.Tables[0].Rows[i]["pin3"]),
                                            Convert.ToString(ds.Tables[0].Rows[i]["pin4"]), Convert.ToString(ds.Tables[0].Rows[i]["pin5"]),
                                            Convert.ToString(ds.Tables[0].Rows[i]["pin6"]), Convert.ToString(ds.Tables[0].Rows[i]["pin7"]), Convert.ToString(ds.Tables[0].Rows[i]["pin8"]));
                                    }
                                }



                            }
                            // Stops the form7_mut_no check for the remaining rows of this group.
                            cnt = 1;
                        }
                    }
                }
            }


            //for further owner


            ds = objclscommonfunedit.funReturnDataSet(Sub.Database, Sub.Schema + ".mut_kharedi_seller", "*", "mut_no=" + Convert.ToInt32(Sub.Val) + " and ccode = '" + SqlText(Sub.Ccode) + "' and seller_usrno=91", "");
            // Third seller group (seller_usrno 91): every form7_khata row that matches a seller's
            // parcel and all four name columns is deleted.
            if (ds.Tables[0].Rows.Count > 0)
            {

                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {

                    // Only the existence of a matching row matters here; the mut_no values
                    // returned are not read.
                    ds1 = objclscommonfunedit.funReturnDataSet(Sub.Database, Sub.Schema + ".form7_khata", "distinct  mut_no",
                        "ccode = '" + SqlText(Sub.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "' and " +
                        " pin2='" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' and " +
                        "pin5='" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[i]["pin6"]) +
                        "'  and pin7='" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "' and pin8 ='" + SqlText(ds.Tables[0].Rows[i]["pin8"]) +
                        "' and fname='" + SqlText(ds.Tables[0].Rows[i]["fname"]) + "' and mname='" + SqlText(ds.Tables[0].Rows[i]["mname"]) +
                        "'and lname='" + SqlText(ds.Tables[0].Rows[i]["lname"]) + "'and topan_name='" + SqlText(ds.Tables[0].Rows[i]["topan_name"]) + "'", "");
                    if (ds1.Tables[0].Rows.Count > 0)
                    {
                        // The delete uses the same condition as the lookup, so it removes every
                        // matching holder row on that parcel, whatever its khata.
                        ret = objclscommonfunedit.funDeleteRecordSevarthID(Sub.Database, Sub.Schema + ".form7_khata",
                            "ccode = '" + SqlText(Sub.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "' and " +
                        " pin2='" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' and " +
                        "pin5='" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[i]["pin6"]) +
                        "'  and pin7='" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "' and pin8 ='" + SqlText(ds.Tables[0].Rows[i]["pin8"]) +
                        "' and fname='" + SqlText(ds.Tables[0].Rows[i]["fname"]) + "' and mname='" + SqlText(ds.Tables[0].Rows[i]["mname"]) +
                        "'and lname='" + SqlText(ds.Tables[0].Rows[i]["lname"]) + "'and topan_name='" + SqlText(ds.Tables[0].Rows[i]["topan_name"]) + "'"
                        , loginid, ref dbCmd4);
                    }
                }
            }


            //part2 tenant

            ds = objclscommonfunedit.funReturnDataSet(Sub.Database, Sub.Schema + ".mut_kharedi_seller", "seller_name,usrno,anne,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8", "mut_no=" + Convert.ToInt32(Sub.Val) + " and ccode = '" + SqlText(Sub.Ccode) + "' and seller_usrno=55 and tenure_code=1", "");
            // Tenant group: seller_usrno 55 rows with tenure_code 1 mark the matching
            // form7_orights rows 'Y' and stamp the current mutation number.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Set once before the loop, so only the first tenant row reaches the form7_mut_no
                // check below.
                cnt = 0;
                for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                {
                    // The tenant is matched by the trimmed seller_name (index 0) against
                    // tenant_name on the seller row's parcel.
                    ret = objclscommonfunedit.funUpdateValueSevarthID(Sub.Database, Sub.Schema + ".form7_orights",
                        "marked='Y',mut_no=" + Convert.ToInt32(Sub.Val) + ",old_mut_no=" + ds.Tables[0].Rows[i][2].ToString().Trim(),
                        "ccode = '" + SqlText(Sub.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "' and " +
                        " pin2='" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' and " +
                        "pin5='" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[i]["pin6"]) + "'  and pin7='" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "' and pin8 ='" + SqlText(ds.Tables[0].Rows[i]["pin8"]) + "' and tenant_name='" + SqlText(ds.Tables[0].Rows[i][0].ToString().Trim()) + "'", loginid, ref dbCmd4);



                    if (cnt == 0)
                    {
                        // Counts form7_mut_no rows for this parcel and the number taken from index
                        // 2 of this row; the entry is queued only when the count is zero and the
                        // number is positive.
                        cntsub = this.objclscommonfunedit.funReturnSingleValueInt(Sub.Database, Sub.Schema + ".form7_mut_no", "COUNT(*)", "ccode = '" + SqlText(Sub.Ccode) + "' and mutation_no=" + ds.Tables[0].Rows[i][2].ToString().Trim() + " and pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "' and " +
                                " pin2='" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' and " +
                                "pin5='" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[i]["pin6"]) +
                                "'  and pin7='" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "' and pin8 ='" + SqlText(ds.Tables[0].Rows[i]["pin8"]) + "'", "");
                        if (cntsub == 0)
                        {
                            if (Convert.ToInt32(ds.Tables[0].Rows[i][2].ToString().Trim()) > 0)
                            {
                                funForm7_MutEntry(Sub.Ccode, Convert.ToString(
                                    ds.Tables[0].Rows[i]["anne"]),
                                    Convert.ToString(ds.Tables[0].Rows[i]["pin"]), Convert.ToString(ds.Tables[0].Rows[i]["pin1"]),
                                    Convert.ToString(ds.Tables[0].Rows[i]["pin2"]), Convert.ToString(ds.Tables[0].Rows[i]["pin3"]),
                                    Convert.ToString(ds.Tables[0].Rows[i]["pin4"]), Convert.ToString(ds.Tables[0].Rows[i]["pin5"]),
                                    Convert.ToString(ds.Tables[0].Rows[i]["pin6"]), Convert.ToString(ds.Tables[0].Rows[i]["pin7"]), Convert.ToString(ds.Tables[0].Rows[i]["pin8"]));
                            }
                        }

                    }
                    cnt = 1;
                }
            }
            //for Buyer
            string NukasanMasik = "";
            // Skips the buyer section when mut_type is "1" or muktiar is "2". Appending a space
            // guarantees a second element: for example, "4" splits to ["4",""], so index 1 is ""
            // and the section runs, while "3 2" gives "2" at index 1 and is skipped.
            if (!(str1.Split(' ')[0] == "1" || (str1 + " ").Split(' ')[1] == "2"))
            {
                // Buyer rows with buyer_doc_type1 53. The code below reads them by index: 0 ccode,
                // 1-9 pin to pin8, 10-13 names, 14 khata_no, 15 usrno, 16 area_tot, 17
                // na_assessment, 18 anne, 19 pai, 20 area_pot, 21 mut_no, 22 khata_type.
                // Reordering this list shifts every one of those reads.
                ds = objclscommonfunedit.funReturnDataSet(Sub.Database, Sub.Schema + ".mut_kharedi_buyer", "ccode, pin, pin1, pin2, pin3, pin4,pin5, pin6, pin7, pin8,fname,mname,lname,topan_name,buyer_khata_no as khata_no,usrno, buyer_area_tot,na_assessment,buyer_anne,buyer_pai,buyer_area_pot,mut_no,buyer_khata_type", "mut_no=" + Convert.ToInt32(Sub.Val) + " and ccode = '" + SqlText(Sub.Ccode) + "' and buyer_doc_type1=53", "");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                    {
                        // Checks for an existing holder row with the same parcel, khata, usrno and
                        // all four names; numeric_pin is compared with the pin text.
                        cntsub = this.objclscommonfunedit.funReturnSingleValueInt(Sub.Database, Sub.Schema + ".form7_khata", "COUNT(*)", "ccode='" + SqlText(ds.Tables[0].Rows[i][0]) + "' and numeric_pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "' and pin2='" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[i]["pin6"]) + "' and pin7='" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "' and pin8='" + SqlText(ds.Tables[0].Rows[i]["pin8"]) + "' and khata_no='" + SqlText(ds.Tables[0].Rows[i]["khata_no"]) + "' and fname='" + SqlText(ds.Tables[0].Rows[i]["fname"]) + "' and mname='" + SqlText(ds.Tables[0].Rows[i]["mname"]) + "' and lname='" + SqlText(ds.Tables[0].Rows[i]["lname"]) + "' and topan_name='" + SqlText(ds.Tables[0].Rows[i]["topan_name"]) + "' and usrno='" + SqlText(ds.Tables[0].Rows[i]["usrno"]) + "'", "");
                        if (cntsub == 0)
                        {
                            // Inserts the buyer as a holder only when no such row exists.
                            // numeric_pin takes the pin unquoted, so the pin text goes in as a
                            // bare number, and the area fields map from indexes 16-20 as listed
                            // above.
                            ret = this.objclscommonfunedit.funInserSingleValueSevarthID(Sub.Database, Sub.Schema + ".form7_khata", "ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8,  fname, mname, lname,topan_name,khata_no, usrno, total_area_h, assessment, anne, pai,potkharaba, mut_no", "'" + SqlText(ds.Tables[0].Rows[i][0]) + "'," + ds.Tables[0].Rows[i][1].ToString() + ",'" + SqlText(ds.Tables[0].Rows[i][1]) + "', '" + SqlText(ds.Tables[0].Rows[i][2]) + "','" + SqlText(ds.Tables[0].Rows[i][3]) + "' ,'" + SqlText(ds.Tables[0].Rows[i][4]) + "' ,'" + SqlText(ds.Tables[0].Rows[i][5]) + "' ,'" + SqlText(ds.Tables[0].Rows[i][6]) + "' ,'" + SqlText(ds.Tables[0].Rows[i][7]) + "' ,'" + SqlText(ds.Tables[0].Rows[i][8]) + "','" + SqlText(ds.Tables[0].Rows[i][9]) + "','" + SqlText(ds.Tables[0].Rows[i][10]) + "',  '" + SqlText(ds.Tables[0].Rows[i][11]) + "','" + SqlText(ds.Tables[0].Rows[i][12]) + "','" + SqlText(ds.Tables[0].Rows[i][13]) + "','" + SqlText(ds.Tables[0].Rows[i][14]) + "'," + ds.Tables[0].Rows[i][15].ToString() + "," + ds.Tables[0].Rows[i][16].ToString() + "," + ds.Tables[0].Rows[i][17].ToString() + "," + ds.Tables[0].Rows[i][18].ToString() + "," + ds.Tables[0].Rows[i][19].ToString() + "," + ds.Tables[0].Rows[i][20].ToString() + "," + ds.Tables[0].Rows[i][21].ToString(), loginid, ref dbCmd4);

                        }

                        // Looks for the same person, matched by all four names, among this
                        // mutation's sellers; a match means the person already has a holder_detail
                        // row under the seller's old khata.
                        ds1 = objclscommonfunedit.funReturnDataSet(Sub.Database, Sub.Schema + ".mut_kharedi_seller", "seller_khata_no", "ccode = '" + SqlText(Sub.Ccode) + "' and fname='" + SqlText(ds.Tables[0].Rows[i]["fname"]) + "' and mname='" + SqlText(ds.Tables[0].Rows[i]["mname"]) + "' and lname='" + SqlText(ds.Tables[0].Rows[i]["lname"]) + "' and topan_name='" + SqlText(ds.Tables[0].Rows[i]["topan_name"]) + "' and mut_no=" + Convert.ToString(ds.Tables[0].Rows[i]["mut_no"]) + "", "");
                        if (ds1.Tables[0].Rows.Count > 0)
                        {
                            // Builds the SET list. khata_no is always set, and khata_type is added
                            // only when buyer_khata_type is not "0": khata 12 with type 2 gives
                            // "khata_no='12', khata_type=2", while type "0" gives only the
                            // khata_no part.
                            NukasanMasik = "";
                            NukasanMasik = "khata_no='" + SqlText(ds.Tables[0].Rows[i]["khata_no"]) + "'";
                            if (Convert.ToString(ds.Tables[0].Rows[i]["buyer_khata_type"]) != "0") NukasanMasik = NukasanMasik + ", khata_type=" + Convert.ToString(ds.Tables[0].Rows[i]["buyer_khata_type"]);


                            // Moves the existing holder_detail row from the seller's old khata
                            // (first match only) to the buyer's khata.
                            ret = this.objclscommonfunedit.funUpdateValueSevarthID
                                (Sub.Database, Sub.Schema + ".holder_detail",
                                NukasanMasik,
                                "ccode = '" + SqlText(Sub.Ccode) + "' and fname='" + SqlText(ds.Tables[0].Rows[i]["fname"]) + "' and mname='" + SqlText(ds.Tables[0].Rows[i]["mname"]) + "' and lname='" + SqlText(ds.Tables[0].Rows[i]["lname"]) + "' and topan_name='" + SqlText(ds.Tables[0].Rows[i]["topan_name"]) + "' and khata_no='" + SqlText(ds1.Tables[0].Rows[0]["seller_khata_no"]) + "'", loginid, ref dbCmd4);
                        }
                        else
                        {
                            // A buyer who was not a seller gets a new holder_detail row with
                            // khata_type from index 22 and the current mutation number in
                            // old_mut_no.
                            ret = this.objclscommonfunedit.funInserSingleValueSevarthID(Sub.Database, Sub.Schema + ".holder_detail", "ccode,khata_type,  fname, mname, lname,topan_name,khata_no, usrno,old_mut_no", "'" + SqlText(ds.Tables[0].Rows[i][0]) + "'," + ds.Tables[0].Rows[i][22].ToString() + ",'" + SqlText(ds.Tables[0].Rows[i][10]) + "',  '" + SqlText(ds.Tables[0].Rows[i][11]) + "','" + SqlText(ds.Tables[0].Rows[i][12]) + "','" + SqlText(ds.Tables[0].Rows[i][13]) + "','" + SqlText(ds.Tables[0].Rows[i][14]) + "'," + ds.Tables[0].Rows[i][15].ToString() + "," + Convert.ToInt32(Sub.Val), loginid, ref dbCmd4);

                        }
                    }
                    // Records the "pin/pin1/.../pin8" keys for which this pass has already
                    // inserted a form8a row. The array has a fixed size of 50, so a 51st insert
                    // throws IndexOutOfRangeException.
                    string[] stEntryLocationForm8a;
                    int intEntryCountForm8a = 0;
                    bool bnEntryForm8a = true;
                    stEntryLocationForm8a = new string[50];
                    // Second pass over the same buyer rows builds the form8a account rows, after
                    // all holder rows have been written.
                    for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                    {
                        // Khata type "1" uses the buyer row's own figures; any other type uses
                        // totals summed over all buyers who share the parcel and khata.
                        if (ds.Tables[0].Rows[i][22].ToString() == "1")
                        {
                            // This count also filters on numeric_pin; the count in the other
                            // branch does not.
                            cnt = this.objclscommonfunedit.funReturnSingleValueInt(Sub.Database, Sub.Schema + ".form8a", "COUNT(*)", "ccode='" + SqlText(ds.Tables[0].Rows[i][0]) + "' and numeric_pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "' and pin2='" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' and pin5='" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[i]["pin6"]) + "' and pin7='" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "' and pin8='" + SqlText(ds.Tables[0].Rows[i]["pin8"]) + "' and khata_no='" + SqlText(ds.Tables[0].Rows[i]["khata_no"]) + "'", "");
                            if (cnt == 0)
                            {

                                // area_8a repeats total_area_h (index 16), and total_assessment,
                                // anne and pai come from indexes 17, 18 and 19.
                                ret = this.objclscommonfunedit.funInserSingleValueSevarthID(Sub.Database, Sub.Schema + ".form8a", "ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8,  khata_no, usrno, total_area_h, total_assessment, anne, pai,area_8a", "'" + SqlText(ds.Tables[0].Rows[i][0]) + "'," + ds.Tables[0].Rows[i][1].ToString() + ",'" + SqlText(ds.Tables[0].Rows[i][1]) + "', '" + SqlText(ds.Tables[0].Rows[i][2]) + "','" + SqlText(ds.Tables[0].Rows[i][3]) + "' ,'" + SqlText(ds.Tables[0].Rows[i][4]) + "' ,'" + SqlText(ds.Tables[0].Rows[i][5]) + "' ,'" + SqlText(ds.Tables[0].Rows[i][6]) + "' ,'" + SqlText(ds.Tables[0].Rows[i][7]) + "' ,'" + SqlText(ds.Tables[0].Rows[i][8]) + "','" + SqlText(ds.Tables[0].Rows[i][9]) + "'  ,'" + SqlText(ds.Tables[0].Rows[i][14]) + "'," + ds.Tables[0].Rows[i][15].ToString() + "," + ds.Tables[0].Rows[i][16].ToString() + "," + ds.Tables[0].Rows[i][17].ToString() + "," + ds.Tables[0].Rows[i][18].ToString() + "," + ds.Tables[0].Rows[i][19].ToString() + "," + ds.Tables[0].Rows[i][16].ToString(), loginid, ref dbCmd4);
                            }
                        }
                        else
                        {

                            // SUM result columns are 0 area_tot, 1 na_assessment, 2 pai and 3
                            // anne; the insert below reads them in the order 0, 1, 3, 2 to match
                            // total_area_h, total_assessment, anne and pai.
                            dsMutKharediBuyer = objclscommonfunedit.funReturnDataSet(Sub.Database, Sub.Schema + ".mut_kharedi_buyer", "SUM(buyer_area_tot) as buyer_area_tot,SUM(na_assessment) as na_assessment,SUM(buyer_pai) as buyer_pai,SUM(buyer_anne) as buyer_anne",
                  "mut_no=" + Convert.ToInt32(Sub.Val) + " and ccode = '" + SqlText(Sub.Ccode) + "'and pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "' and " +
                " pin2='" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' and " +
                "pin5='" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[i]["pin6"]) + "'  and pin7='" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "' and pin8 ='" + SqlText(ds.Tables[0].Rows[i]["pin8"]) + "' and buyer_khata_no ='" + SqlText(ds.Tables[0].Rows[i][14]) + "' and buyer_doc_type1=53", "");

                            // Only a parcel and khata with no form8a row at all gets a new one.
                            cnt = this.objclscommonfunedit.funReturnSingleValueInt(Sub.Database, Sub.Schema + ".form8a", "count(*)", "ccode = '" + SqlText(Sub.Ccode) + "'and pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "' and " +
                " pin2='" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' and " +
                "pin5='" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[i]["pin6"]) + "'  and pin7='" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "' and pin8 ='" + SqlText(ds.Tables[0].Rows[i]["pin8"]) + "' and khata_no='" + SqlText(ds.Tables[0].Rows[i][14]) + "'", "");

                            if (cnt.Equals(0))
                            {
                                bnEntryForm8a = true;
                                // Linear scan of the keys recorded so far; the key holds only the
                                // parcel, so once one khata of a parcel is inserted in this pass,
                                // no other khata of that parcel is inserted.
                                for (int j = 0; j < intEntryCountForm8a; j++)
                                {
                                    string stcomparevalueForm8a = Convert.ToString(stEntryLocationForm8a[j]);
                                    // The key joins the nine pin values with "/", for example
                                    // "45/0/0/0/0/0/0/0/0".
                                    if (stcomparevalueForm8a == (Convert.ToString(ds.Tables[0].Rows[i]["pin"]) + "/" + Convert.ToString(ds.Tables[0].Rows[i]["pin1"]) + "/" + Convert.ToString(ds.Tables[0].Rows[i]["pin2"]) + "/" + Convert.ToString(ds.Tables[0].Rows[i]["pin3"]) + "/" + Convert.ToString(ds.Tables[0].Rows[i]["pin4"]) + "/" + Convert.ToString(ds.Tables[0].Rows[i]["pin5"]) + "/" + Convert.ToString(ds.Tables[0].Rows[i]["pin6"]) + "/" + Convert.ToString(ds.Tables[0].Rows[i]["pin7"]) + "/" + Convert.ToString(ds.Tables[0].Rows[i]["pin8"])))
                                    {
                                        bnEntryForm8a = false;
                                    }
                                }
                                if (bnEntryForm8a)
                                {
                                    // With summed totals of 2.00 area and 10 assessment, the row
                                    // gets total_area_h 2.00, total_assessment 10 and area_8a
                                    // 2.00.
                                    ret = this.objclscommonfunedit.funInserSingleValueSevarthID(Sub.Database, Sub.Schema + ".form8a", "ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, khata_no, usrno, total_area_h, total_assessment, anne, pai,area_8a", "'" + SqlText(ds.Tables[0].Rows[i][0]) + "'," + ds.Tables[0].Rows[i][1].ToString() + ",'" + SqlText(ds.Tables[0].Rows[i][1]) + "', '" + SqlText(ds.Tables[0].Rows[i][2]) + "','" + SqlText(ds.Tables[0].Rows[i][3]) + "' ,'" + SqlText(ds.Tables[0].Rows[i][4]) + "' ,'" + SqlText(ds.Tables[0].Rows[i][5]) + "' ,'" + SqlText(ds.Tables[0].Rows[i][6]) + "' ,'" + SqlText(ds.Tables[0].Rows[i][7]) + "' ,'" + SqlText(ds.Tables[0].Rows[i][8]) + "','" + SqlText(ds.Tables[0].Rows[i][9]) + "', '" + SqlText(ds.Tables[0].Rows[i][14]) + "'," + ds.Tables[0].Rows[i][15].ToString() + "," + dsMutKharediBuyer.Tables[0].Rows[0][0].ToString() + "," + dsMutKharediBuyer.Tables[0].Rows[0][1].ToString() + "," + dsMutKharediBuyer.Tables[0].Rows[0][3].ToString() + "," + dsMutKharediBuyer.Tables[0].Rows[0][2].ToString() + "," + dsMutKharediBuyer.Tables[0].Rows[0][0].ToString(), loginid, ref dbCmd4);
                                    // stTemp refers to the same array, so writing through it
                                    // records the key in stEntryLocationForm8a before the count
                                    // moves on.
                                    string[] stTemp = stEntryLocationForm8a;
                                    int intTemp = intEntryCountForm8a;
                                    stTemp[intTemp] = (Convert.ToString(ds.Tables[0].Rows[i]["pin"]) + "/" + Convert.ToString(ds.Tables[0].Rows[i]["pin1"]) + "/" + Convert.ToString(ds.Tables[0].Rows[i]["pin2"]) + "/" + Convert.ToString(ds.Tables[0].Rows[i]["pin3"]) + "/" + Convert.ToString(ds.Tables[0].Rows[i]["pin4"]) + "/" + Convert.ToString(ds.Tables[0].Rows[i]["pin5"]) + "/" + Convert.ToString(ds.Tables[0].Rows[i]["pin6"]) + "/" + Convert.ToString(ds.Tables[0].Rows[i]["pin7"]) + "/" + Convert.ToString(ds.Tables[0].Rows[i]["pin8"]));
                                    intEntryCountForm8a = intEntryCountForm8a + 1;

                                }
                            }
                        }
                    }
                }
            }


            //Without Itar

            ds = objclscommonfunedit.funReturnDataSet(Sub.Database, Sub.Schema + ".mut_kharedi_buyer", "ccode, pin, pin1, pin2, pin3, pin4,pin5, pin6, pin7, pin8,buyer_khata_no as khata_no,mut_no,tenure_code,tenure_sub_code,tenure_sub_code1", "mut_no=" + Convert.ToInt32(Sub.Val) + " and ccode = '" + SqlText(Sub.Ccode) + "' and buyer_doc_type1=52", "");

            // Buyer rows with buyer_doc_type1 52 copy their tenure codes (indexes 12-14) onto the
            // form7 row of their parcel.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // The earlier mutation number comes from the subject parcel's form7 row, read
                // before any update; with no row it stays 0 and nothing is queued later.
                ds1 = objclscommonfunedit.funReturnDataSet(Sub.Database, Sub.Schema + ".form7", "distinct  mut_no",
                    "ccode = '" + SqlText(Sub.Ccode) + "'and pin='" + SqlText(Sub.Pin) + "' and pin1='" + SqlText(Sub.Pin1) + "' and " +
                    " pin2='" + SqlText(Sub.Pin2) + "' and pin3='" + SqlText(Sub.Pin3) + "' and pin4='" + SqlText(Sub.Pin4) + "' and " +
                    "pin5='" + SqlText(Sub.Pin5) + "' and pin6='" + SqlText(Sub.Pin6) + "'  and pin7='" + SqlText(Sub.Pin7) + "' and pin8 ='" + SqlText(Sub.Pin8) + "'", "");
                int intOldMutNo = 0;
                if (ds1.Tables[0].Rows.Count > 0)
                {
                    intOldMutNo = Convert.ToInt32(ds1.Tables[0].Rows[0][0]);
                }

                for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                {
                    // Every buyer row writes the same intOldMutNo as old_mut_no, taken from the
                    // subject parcel even when the buyer row's parcel differs.
                    ret = this.objclscommonfunedit.funUpdateValueSevarthID(Sub.Database, Sub.Schema + ".form7",
                        "tenure_code=" + ds.Tables[0].Rows[i][12].ToString() + ",tenure_sub_code=" + ds.Tables[0].Rows[i][13].ToString() + ",tenure_sub_code1 =" + ds.Tables[0].Rows[i][14].ToString() + " , mut_no=" + Convert.ToInt32(Sub.Val) + " ,old_mut_no=" + intOldMutNo, "ccode = '" + SqlText(Sub.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "' and " +
                        " pin2='" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' and " +
                        "pin5='" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[i]["pin6"]) + "'  and pin7='" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "' and pin8 ='" + SqlText(ds.Tables[0].Rows[i]["pin8"]) + "'",
                        loginid, ref dbCmd4);

                    // Re-reading the row by the new mut_no confirms that the update matched a
                    // form7 row; with no match, the parcel is not queued.
                    dsMutKharedi = objclscommonfunedit.funReturnDataSet(Sub.Database, Sub.Schema + ".form7", "mut_no,old_mut_no", "mut_no=" + Convert.ToInt32(Sub.Val) + " and ccode = '" + SqlText(Sub.Ccode) + "'and pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "' and " +
                         " pin2='" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' and " +
                         "pin5='" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[i]["pin6"]) + "'  and pin7='" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "' and pin8 ='" + SqlText(ds.Tables[0].Rows[i]["pin8"]) + "'", "");
                    if (dsMutKharedi.Tables[0].Rows.Count > 0)
                    {
                        int intMutNo = (Convert.ToInt32(dsMutKharedi.Tables[0].Rows[0]["old_mut_no"]));
                        cntsub = this.objclscommonfunedit.funReturnSingleValueInt(Sub.Database, Sub.Schema + ".form7_mut_no", "count(*)", "ccode = '" + SqlText(Sub.Ccode) + "' and mutation_no=" + intMutNo + " and pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "' and " +
                         " pin2='" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' and " +
                        "pin5='" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[i]["pin6"]) +
                        "'  and pin7='" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "' and pin8 ='" + SqlText(ds.Tables[0].Rows[i]["pin8"]) + "'", "");
                        // Zero means no earlier mutation was found, so nothing is queued.
                        if ((cntsub == 0) && (intMutNo) > 0)
                        {
                            funForm7_MutEntry(Sub.Ccode, Convert.ToString(intMutNo), Convert.ToString(ds.Tables[0].Rows[i]["pin"]),
                                Convert.ToString(ds.Tables[0].Rows[i]["pin1"]), Convert.ToString(ds.Tables[0].Rows[i]["pin2"]),
                                Convert.ToString(ds.Tables[0].Rows[i]["pin3"]), Convert.ToString(ds.Tables[0].Rows[i]["pin4"]),
                                Convert.ToString(ds.Tables[0].Rows[i]["pin5"]), Convert.ToString(ds.Tables[0].Rows[i]["pin6"]), Convert.ToString(ds.Tables[0].Rows[i]["pin7"]),
                                Convert.ToString(ds.Tables[0].Rows[i]["pin8"]));
                        }
                    }
                }


            }




            //for Buyer_usrno=55
            ds = objclscommonfunedit.funReturnDataSet(Sub.Database, Sub.Schema + ".mut_kharedi_buyer", "ccode, pin, pin1, pin2, pin3, pin4,pin5, pin6, pin7, pin8,buyer_name,tenure_code,tenure_sub_code,usrno,mut_no", "mut_no=" + Convert.ToInt32(Sub.Val) + " and ccode = '" + SqlText(Sub.Ccode) + "' and buyer_doc_type1=55", "");

            // Buyer rows with buyer_doc_type1 55 become new form7_orights rows: buyer_name goes to
            // tenant_name and the tenure codes go to other_rights_code and other_rights_sub_code.
            // No existence check is made, so certifying the same mutation again inserts the rows
            // again.
            if (ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // numeric_pin takes the pin unquoted, as in the other inserts.
                    ret = this.objclscommonfunedit.funInserSingleValueSevarthID(Sub.Database, Sub.Schema + ".form7_orights", "ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6,pin7, pin8, tenant_name,other_rights_code, other_rights_sub_code,usrno,mut_no", "'" + SqlText(ds.Tables[0].Rows[i][0]) + "'," + ds.Tables[0].Rows[i]["pin"].ToString() + ",'" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "', '" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "','" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' ,'" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' ,'" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' ,'" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' ,'" + SqlText(ds.Tables[0].Rows[i]["pin6"]) + "' ,'" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "','" + SqlText(ds.Tables[0].Rows[i]["pin8"]) + "','" + SqlText(ds.Tables[0].Rows[i][10]) + "'," + ds.Tables[0].Rows[i][11].ToString() + "," + ds.Tables[0].Rows[i][12].ToString() + "," + ds.Tables[0].Rows[i][13].ToString() + "," + ds.Tables[0].Rows[i][14].ToString(), loginid, ref dbCmd4);
                }
            }

            //With Itar
            ds = objclscommonfunedit.funReturnDataSet(Sub.Database, Sub.Schema + ".mut_kharedi_buyer", "ccode, pin, pin1, pin2, pin3, pin4,pin5, pin6, pin7, pin8,jirayat_area_h,  bagayat_area_h, tari_area_h ,  varkas_area_h ,  itar_area_h , buyer_area_culti, na_area_h ,  na_assessment,buyer_area_pot,buyer_area_pot2,   judi,buyer_area_tot,mut_no", "mut_no=" + Convert.ToInt32(Sub.Val) + " and ccode = '" + SqlText(Sub.Ccode) + "' and buyer_doc_type1=51", "");
            // Buyer rows with buyer_doc_type1 51 overwrite the area breakdown of their parcel in
            // form7_area.
            if (ds.Tables[0].Rows.Count > 0)
            {

                // As in the form7 section, the earlier mutation number comes from the subject
                // parcel and defaults to 0 when there is no form7_area row.
                ds1 = objclscommonfunedit.funReturnDataSet(Sub.Database, Sub.Schema + ".form7_area", "distinct mut_no",
                    "ccode = '" + SqlText(Sub.Ccode) + "'and pin='" + SqlText(Sub.Pin) + "' and pin1='" + SqlText(Sub.Pin1) + "' and " +
                    " pin2='" + SqlText(Sub.Pin2) + "' and pin3='" + SqlText(Sub.Pin3) + "' and pin4='" + SqlText(Sub.Pin4) + "' and " +
                    "pin5='" + SqlText(Sub.Pin5) + "' and pin6='" + SqlText(Sub.Pin6) + "'  and pin7='" + SqlText(Sub.Pin7) + "' and pin8 ='" + SqlText(Sub.Pin8) + "'", "");
                int intOldMutNo = 0;
                if (ds1.Tables[0].Rows.Count > 0)
                {
                    intOldMutNo = Convert.ToInt32(ds1.Tables[0].Rows[0][0]);
                }
                for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                {

                    // Index mapping: 10 jirayat (written quoted), 11 bagayat, 12 tari, 13 varkas,
                    // 14 itar, 15 net_culti, 16 na_area, 17 na_assessment, 18 and 19 the two
                    // potkharaba parts, and 20 judi.
                    ret = this.objclscommonfunedit.funUpdateValueSevarthID(Sub.Database, Sub.Schema + ".form7_area",
                        "jirayat_area_h= '" + SqlText(ds.Tables[0].Rows[i][10]) + "', bagayat_area_h=" + ds.Tables[0].Rows[i][11].ToString() + ", " +
                        "tari_area_h=" + ds.Tables[0].Rows[i][12].ToString() + ",   varkas_area_h=" + ds.Tables[0].Rows[i][13].ToString() + "  , " +
                        "itar_area_h=" + ds.Tables[0].Rows[i][14].ToString() + ",   net_culti_area_h=" + ds.Tables[0].Rows[i][15].ToString() + ", " +
                        "assessment=" + ds.Tables[0].Rows[i][21].ToString() + ",na_area_h=" + ds.Tables[0].Rows[i][16].ToString() + ", na_assessment=" + ds.Tables[0].Rows[i][17].ToString() + ", " +
                        "judi=" + ds.Tables[0].Rows[i][20].ToString() + ", potkharaba_a_h=" + ds.Tables[0].Rows[i][18].ToString() + ",  potkharaba_b_h=" + ds.Tables[0].Rows[i][19].ToString() + ",mut_no=" + Convert.ToInt32(Sub.Val) + ",old_mut_no=" + intOldMutNo, "ccode = '" + SqlText(Sub.Ccode) + "'and pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "' and " +
                        " pin2='" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' and " +
                        "pin5='" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[i]["pin6"]) +
                        "'  and pin7='" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "' and pin8 ='" + SqlText(ds.Tables[0].Rows[i]["pin8"]) + "'", loginid, ref dbCmd4);

                    // Reads back old_mut_no from the row just stamped with this mutation; no row
                    // means the update matched nothing.
                    dsMutKharedi = objclscommonfunedit.funReturnDataSet(Sub.Database, Sub.Schema + ".form7_area", "mut_no,old_mut_no", "mut_no=" + Convert.ToInt32(Sub.Val) + " and ccode = '" + SqlText(Sub.Ccode) + "' and pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "' and " +
                         " pin2='" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' and " +
                         "pin5='" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[i]["pin6"]) + "'  and pin7='" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "' and pin8 ='" + SqlText(ds.Tables[0].Rows[i]["pin8"]) + "'", "");
                    if (dsMutKharedi.Tables[0].Rows.Count > 0)
                    {
                        int intMutNo = (Convert.ToInt32(dsMutKharedi.Tables[0].Rows[0]["old_mut_no"]));
                        cntsub = this.objclscommonfunedit.funReturnSingleValueInt(Sub.Database, Sub.Schema + ".form7_mut_no", "count(*)", "ccode = '" + SqlText(Sub.Ccode) + "' and mutation_no=" + intMutNo + " and pin='" + SqlText(ds.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(ds.Tables[0].Rows[i]["pin1"]) + "' and " +
                         " pin2='" + SqlText(ds.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(ds.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(ds.Tables[0].Rows[i]["pin4"]) + "' and " +
                        "pin5='" + SqlText(ds.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(ds.Tables[0].Rows[i]["pin6"]) +
                        "'  and pin7='" + SqlText(ds.Tables[0].Rows[i]["pin7"]) + "' and pin8 ='" + SqlText(ds.Tables[0].Rows[i]["pin8"]) + "'", "");
                        // Queued only for a positive earlier mutation with no existing
                        // form7_mut_no link on this parcel.
                        if ((cntsub == 0) && (intMutNo>0))
                        {
                            funForm7_MutEntry(Sub.Ccode, Convert.ToString(intMutNo), Convert.ToString(ds.Tables[0].Rows[i]["pin"]),
                                Convert.ToString(ds.Tables[0].Rows[i]["pin1"]), Convert.ToString(ds.Tables[0].Rows[i]["pin2"]),
                                Convert.ToString(ds.Tables[0].Rows[i]["pin3"]), Convert.ToString(ds.Tables[0].Rows[i]["pin4"]),
                                Convert.ToString(ds.Tables[0].Rows[i]["pin5"]), Convert.ToString(ds.Tables[0].Rows[i]["pin6"]), Convert.ToString(ds.Tables[0].Rows[i]["pin7"]),
                                Convert.ToString(ds.Tables[0].Rows[i]["pin8"]));
                        }
                    }
                }


            }




            //update mut kharedi itar m to 2

            ret = objclscommonfunedit.funUpdateValueSevarthID(Sub.Database, Sub.Schema + ".mut_kharedi", "or_code4=2", "ccode = '" + SqlText(Sub.Ccode) + "'and  mut_no=" + Convert.ToInt32(Sub.Val) + " and remark='Itar-M'", loginid, ref dbCmd4);

            // Sets this mutation's status code to 2 in mutregister once all record tables are
            // written.
            ret = objclscommonfunedit.funUpdateValueSevarthID(Sub.Database, Sub.Schema + ".mutregister", "mut_status_code=2", "ccode = '" + SqlText(Sub.Ccode) + "'and mut_no=" + Convert.ToInt32(Sub.Val) + "", loginid, ref dbCmd4);
            
            // Clears the pending-mutation flag in tblrordetails for this mutation; the return
            // value is not kept.
            objclscommonfunedit.funUpdateValueSevarthID(Sub.Database, Sub.Schema + ".tblrordetails", "pending_mut_flag='F'", "ccode='" + SqlText(Sub.Ccode) + "' AND mutationno=" + Convert.ToInt32(Sub.Val), loginid, ref dbCmd4);

            // For any mutation type except "9", a query text for pg712.aspx is built from the
            // database, the subject parcel, the village and the schema.
            if (!(Sub.Mut_type == "9"))
            {
                   string stPrint712Parameter = "";

                          // The text opens with a single quote and closes with one after the
                          // schema, so it is wrapped as a quoted literal.
                          stPrint712Parameter += "'pg712.aspx?DatabaseName=" + Sub.Database;
                          stPrint712Parameter += "&pin=" + Sub.Pin;
                          stPrint712Parameter += "&pin1=" + Sub.Pin1;
                          stPrint712Parameter += "&pin2=" + Sub.Pin2;
                          stPrint712Parameter += "&pin3=" + Sub.Pin3;
                          stPrint712Parameter += "&pin4=" + Sub.Pin4;
                          stPrint712Parameter += "&pin5=" + Sub.Pin5;
                          stPrint712Parameter += "&pin6=" + Sub.Pin6;
                          stPrint712Parameter += "&pin7=" + Sub.Pin7;
                          stPrint712Parameter += "&pin8=" + Sub.Pin8;
                          stPrint712Parameter += "&vcode=" + Sub.Ccode;
                          stPrint712Parameter += "&vname=" + Sub.Vname;
                          stPrint712Parameter += "&mschema=" + Sub.Schema + "'";
               }

            // Reached after every section has run; no earlier path returns a different value.
            return "true";
        }


        /// <summary>
        /// For mut_kharedi rows of this mutation with or_code3 '63', the parcel gets a khata 500001
        /// entry with a fixed fname text, and all of its form7_khata rows are marked 'Y'. Rows are
        /// written through dbCmd4 using the class's loginid.
        /// </summary>
        public void DeleteserveyPotVibhajan(DbCommand dbCmd4,objCertify Sub)
        {
            int ret = 0;
            DataBaseHandler dbh = new DataBaseHandler(Sub.Database, "LRSRO Connection StringMutation");
            int intPottKhatZero = 0;           
            // Reads the parcel keys and mut_no of the qualifying mut_kharedi rows; with none, the
            // method does nothing.
            DataSet dsMutKharediBuyer = objclscommonfunedit.funReturnDataSet(Sub.Database, Sub.Schema + ".mut_kharedi", "ccode,pin, pin1, pin2, pin3, pin4,pin5, pin6, pin7, pin8, mut_no", "mut_no=" + Convert.ToInt32(Sub.Val) + " and ccode = '" + SqlText(Sub.Ccode) + "' and or_code3='63'", "");
            if (dsMutKharediBuyer.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < dsMutKharediBuyer.Tables[0].Rows.Count; i++)
                {
                    DataSet dscheak = objclscommonfunedit.funReturnDataSet(Sub.Database, Sub.Schema + ".form7_khata", "*", "ccode = '" + SqlText(Sub.Ccode) + "'and pin='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin1"]) + "' and  pin2='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin4"]) + "' and pin5='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin6"]) + "'  and pin7='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin7"]) + "' and pin8 ='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin8"]) + "'", "");
                    // The 500001 entries are added only when the parcel already has form7_khata
                    // rows.
                    if (dscheak.Tables[0].Rows.Count != 0)
                    {
                        // The village-wide holder_detail row for khata 500001 is inserted only
                        // when the count is zero, so one such row per village is the intended
                        // result.
                        intPottKhatZero = objclscommonfunedit.funReturnSingleValueInt(Sub.Database, Sub.Schema + ".holder_detail", "count(*)", "ccode='" + SqlText(Sub.Ccode) + "' and khata_no='500001'", "");
                        if (intPottKhatZero == 0)
                        {
                            // old_mut_no is written quoted from the staged mut_no, and marked is
                            // set to 'Y'.
                            ret = this.objclscommonfunedit.funInserSingleValueSevarthID(Sub.Database, Sub.Schema + ".holder_detail", "ccode,khata_no,old_mut_no,fname,marked", "'" + SqlText(Sub.Ccode) + "','500001','" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["mut_no"]) + "','हा ७/१२ बंद झाला आहे','Y'", loginid, ref dbCmd4); 
                        }
                        // Inserted without an existence check, so running the method twice for the
                        // same mutation adds a second 500001 row for the parcel.
                        ret = this.objclscommonfunedit.funInserSingleValueSevarthID(Sub.Database, Sub.Schema + ".form7_khata", "ccode,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,khata_no,mut_no,fname,marked", "'" + SqlText(Sub.Ccode) + "','" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin"]) + "','" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin1"]) + "','" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin2"]) + "','" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin3"]) + "','" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin4"]) + "','" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin5"]) + "','" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin6"]) + "','" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin7"]) + "','" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin8"]) + "','500001','" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["mut_no"]) + "','हा ७/१२ बंद झाला आहे','Y'", loginid, ref dbCmd4);

                    }
                    // Marks every form7_khata row of the parcel, including the one just inserted;
                    // when the parcel has no rows, the update matches nothing.
                    ret = objclscommonfunedit.funUpdateValueSevarthID(Sub.Database, Sub.Schema + ".form7_khata", "marked='Y'", "ccode = '" + SqlText(Sub.Ccode) + "' and pin='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin1"]) + "' and  pin2='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin4"]) + "' and pin5='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin5"]) + "' and pin6='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin6"]) + "'  and pin7='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin7"]) + "' and pin8 ='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin8"]) + "'", loginid, ref dbCmd4);
                }
            }
        }

        /// <summary>
        /// For buyer rows of this mutation with buyer_doc_type1 61, creates a form7 row and a
        /// form7_area row for each parcel that lacks one, and sets Sub.Flag to "Y" when such rows
        /// exist. Column indexes: 0 ccode, 1-9 pin to pin8, 11 mut_no, 12 tenure_code.
        /// </summary>
        public void newserveyPotVibhajan(DbCommand dbCmd4,objCertify Sub)
        {
			
            DataBaseHandler dbh = new DataBaseHandler(Sub.Database, "LRSRO Connection StringMutation");
            DataSet dsMutKharediBuyer = new DataSet();
            dsMutKharediBuyer = objclscommonfunedit.funReturnDataSet(Sub.Database, Sub.Schema + ".mut_kharedi_buyer", "ccode,pin, pin1, pin2, pin3, pin4,pin5, pin6, pin7, pin8,buyer_doc_type1, mut_no,tenure_code", "mut_no=" + Convert.ToInt32(Sub.Val) + " and ccode = '" + SqlText(Sub.Ccode) + "' and buyer_doc_type1=61", "");
            if (dsMutKharediBuyer.Tables[0].Rows.Count > 0)
            {
                // Set before any insert, so the caller sees "Y" whenever type 61 rows exist, even
                // when every parcel already had its rows.
                Sub.Flag = "Y";
                int cntform7, cntform7area, ret;
                for (int i = 0; i < dsMutKharediBuyer.Tables[0].Rows.Count; i++)
                {
                    // The parcel is matched on both numeric_pin and pin, each compared with the
                    // pin text.
                    cntform7 = objclscommonfunedit.funReturnSingleValueInt(Sub.Database, Sub.Schema + ".form7", "count(*)", "ccode='" + SqlText(Sub.Ccode) + "' and numeric_pin='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin"]) + "' and pin='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin1"]) + "' and pin2='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin4"]) + "' and pin5='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin5"]) + "'and pin6='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin6"]) + "' and pin7='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin7"]) + "' and pin8='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin8"]) + "'", "");
                    if (cntform7 == 0)
                    {
                        // The new form7 row carries only the parcel keys, the mutation number and
                        // the tenure_code; numeric_pin takes the pin unquoted.
                        ret = objclscommonfunedit.funInserSingleValueSevarthID(Sub.Database, Sub.Schema + ".form7", "ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6,pin7, pin8, mut_no,tenure_code",
                                "'" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i][0]) + "'," + dsMutKharediBuyer.Tables[0].Rows[i][1].ToString() + ",'" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i][1]) + "', '" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i][2]) +
                                "','" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i][3]) + "' ,'" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i][4]) + "' ,'" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i][5]) + "' ,'" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i][6]) + "' ,'" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i][7]) + "' ,'" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i][8]) +
                                "','" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i][9]) + "'," + dsMutKharediBuyer.Tables[0].Rows[i][11].ToString() + "," + dsMutKharediBuyer.Tables[0].Rows[i][12].ToString(), loginid, ref dbCmd4);
                    }

                    // Checked separately from form7, so a parcel that has a form7 row but no
                    // form7_area row still gets the area row.
                    cntform7area = objclscommonfunedit.funReturnSingleValueInt(Sub.Database, Sub.Schema + ".form7_area", "count(*)", "ccode='" + SqlText(Sub.Ccode) + "' and numeric_pin='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin"]) + "' and pin='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin"]) + "' and pin1='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin1"]) + "' and pin2='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin2"]) + "' and pin3='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin3"]) + "' and pin4='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin4"]) + "' and pin5='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin5"]) + "'and pin6='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin6"]) + "' and pin7='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin7"]) + "' and pin8='" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i]["pin8"]) + "'", "");
                    if (cntform7area == 0)
                    {
                        // The area row carries only the parcel keys and the mutation number; the
                        // area values are written later by the with-itar section of certifySub.
                        ret = objclscommonfunedit.funInserSingleValueSevarthID(Sub.Database, Sub.Schema + ".form7_area", "ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6,pin7, pin8, mut_no",
                                "'" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i][0]) + "'," + dsMutKharediBuyer.Tables[0].Rows[i][1].ToString() + ",'" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i][1]) + "', '" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i][2]) +
                                "','" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i][3]) + "' ,'" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i][4]) + "' ,'" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i][5]) + "' ,'" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i][6]) + "' ,'" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i][7]) + "' ,'" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i][8]) +
                                "','" + SqlText(dsMutKharediBuyer.Tables[0].Rows[i][9]) + "'," + dsMutKharediBuyer.Tables[0].Rows[i][11].ToString(), loginid, ref dbCmd4);
                    }

                }
            }



        }


        /// <summary>
        /// Adds one row to dtform7_mut_no for a (ccode, mut_no, parcel) key unless that exact key
        /// is already present or ccode is empty. All values are compared and stored as text, so
        /// "12" and " 12" count as different keys.
        /// </summary>
        private void funForm7_MutEntry(string ccode, string mut_no, string pin, string pin1, string pin2, string pin3, string pin4, string pin5, string pin6, string pin7, string pin8)
        {
            bool istrue = false;
            DataRow myDataRow;
            // The loop only sets a flag; a single matching row is enough to block the insert.
            foreach (DataRow dRow in dtform7_mut_no.Select
                ("ccode='" + SqlText(ccode) + "' and mut_no='" + SqlText(mut_no) + "' and pin='" + SqlText(pin) + "' and pin1='" + SqlText(pin1) + "' and pin2='"
                + SqlText(pin2) + "' and pin3='" + SqlText(pin3) + "' and pin4='" + SqlText(pin4) + "' and pin5='" + SqlText(pin5) + "' and pin6='" + SqlText(pin6)
                + "' and pin7='" + SqlText(pin7) + "' and pin8='" + SqlText(pin8) + "'"))
            {
                istrue = true;
            }

            // An empty ccode is not recorded even when the key is new.
            if (!istrue && ccode != "")
            {
                myDataRow = dtform7_mut_no.NewRow();
                myDataRow["ccode"] = ccode;
                myDataRow["mut_no"] = mut_no;
                myDataRow["pin"] = pin;
                myDataRow["pin1"] = pin1;
                myDataRow["pin2"] = pin2;
                myDataRow["pin3"] = pin3;
                myDataRow["pin4"] = pin4;
                myDataRow["pin5"] = pin5;
                myDataRow["pin6"] = pin6;
                myDataRow["pin7"] = pin7;
                myDataRow["pin8"] = pin8;
                dtform7_mut_no.Rows.Add(myDataRow);
                // Accepting the changes leaves the added row in the Unchanged state.
                dtform7_mut_no.AcceptChanges();
            }
        }

    }

}
