/*
 * Copies the buyers of a land mutation into holder and khata tables, matching the mutation by
 * number, ccode and all nine pin fields. Each public method follows the same path. It reads the
 * mutation row into ds and its buyer rows into ds1. For each buyer it counts matching holder and
 * form7 rows and inserts only where a count is zero. It then sets khata_type from the first buyer.
 * certifyOldKhataNames also writes history and resets pending flags. The instance fields carry
 * results between steps and are overwritten by every call, and the caller's dbCmd4 is passed into
 * the inserts and flag updates.
 */
namespace TORTERIO.WebLMISLibrary
{
    using System;
    using System.Data;
    using System.Data.Common;
    using static clscommonfunedit;

    public class ClsAddNames
    {
        /// <summary>
        /// Helper that runs the lookups, counts, inserts and updates below; each filter and value
        /// list is built as a string with every value wrapped in SqlText.
        /// </summary>
        private clscommonfunedit objclscommonfunedit = new clscommonfunedit();
        /// <summary>
        /// Used by certifyOldKhataNames to write the history record before any holder or khata row
        /// is inserted.
        /// </summary>
        private clsHistory objHistory = new clsHistory();
        /// <summary>
        /// Mutation row found by mutation number, ccode and nine pins. Only row 0 is read, and its
        /// pins go into the form7 lookup and insert for every buyer.
        /// </summary>
        private DataSet ds = new DataSet();
        /// <summary>
        /// Buyer rows matched by mutation number and ccode only, without pins, so every buyer of
        /// the mutation is processed.
        /// </summary>
        private DataSet ds1 = new DataSet();
        /// <summary>
        /// Reused across certify calls; its ccode, pins, schema, database, mutation value and user
        /// are overwritten before each insertdata_history call.
        /// </summary>
        private objCertify history = new objCertify();
        /// <summary>
        /// Overwritten at the start of every call with an officer username from m_officermast;
        /// certifyOldKhataNames passes it as the acting user to funUpdateValueSevarthID.
        /// </summary>
        private string userid = "";
        /// <summary>
        /// Rows of tblrordetails for the mutation, walked in certifyOldKhataNames to reset the
        /// pending flag on each row's plot.
        /// </summary>
        private DataSet flag = new DataSet();
        private DataSet dsexist = new DataSet();

        /// <summary>
        /// Writes history, then adds each buyer to holder_detail and form7_khata unless already
        /// present, then sets khata_type and marks pending flags 'F' and mut_kharedi or_code4 as 2.
        /// When no mutation row matches, only the final two updates run.
        /// </summary>
        public string certifyOldKhataNames(objCertify addNames, DbCommand dbCmd4)
        {
            // Nothing later in this method changes Flag, so the closing status block runs even
            // when the mutation lookup finds no row.
            addNames.Flag = "true";
            DataBaseHandler handler = new DataBaseHandler(addNames.Database, "LRSRO Connection StringMutation");
            // The officer with user_type '2' for this ccode is used as the acting user in the flag
            // updates. addNames.User goes only into the history record.
            this.userid = this.objclscommonfunedit.funReturnSingleValue(addNames.Database, addNames.Schema + ".m_officermast", "username", "ccode='" + SqlText(addNames.Ccode) + "' and user_type='2'", "");
            // Every pin from addNames is part of the filter. If the ccode matches but any pin
            // differs, no row is returned and the history, buyer and tblrordetails steps are all
            // skipped.
            this.ds = this.objclscommonfunedit.funReturnDataSet(addNames.Database, addNames.Schema + ".mut_kharedi", "pin, pin1, pin2, pin3, pin4, pin5, pin6,pin7, pin8", "mut_no='" + SqlText(addNames.Val) + "' and ccode = '" + SqlText(addNames.Ccode) + "' and pin='" + SqlText(addNames.Pin) + "' and pin1='" + SqlText(addNames.Pin1) + "' and pin2='" + SqlText(addNames.Pin2) + "' and pin3='" + SqlText(addNames.Pin3) + "' and pin4='" + SqlText(addNames.Pin4) + "' and pin5='" + SqlText(addNames.Pin5) + "' and pin6='" + SqlText(addNames.Pin6) + "' and pin7='" + SqlText(addNames.Pin7) + "' and pin8='" + SqlText(addNames.Pin8) + "'", "");
            if (this.ds.Tables[0].Rows.Count > 0)
            {
                this.history.Ccode = addNames.Ccode;
                // The history pins are taken from the stored row returned by the query rather than
                // from addNames.
                this.history.Pin = this.ds.Tables[0].Rows[0]["pin"].ToString();
                this.history.Pin1 = this.ds.Tables[0].Rows[0]["pin1"].ToString();
                this.history.Pin2 = this.ds.Tables[0].Rows[0]["pin2"].ToString();
                this.history.Pin3 = this.ds.Tables[0].Rows[0]["pin3"].ToString();
                this.history.Pin4 = this.ds.Tables[0].Rows[0]["pin4"].ToString();
                this.history.Pin5 = this.ds.Tables[0].Rows[0]["pin5"].ToString();
                this.history.Pin6 = this.ds.Tables[0].Rows[0]["pin6"].ToString();
                this.history.Pin7 = this.ds.Tables[0].Rows[0]["pin7"].ToString();
                this.history.Pin8 = this.ds.Tables[0].Rows[0]["pin8"].ToString();
                this.history.Schema = addNames.Schema;
                this.history.Database = addNames.Database;
                this.history.Val = addNames.Val;
                this.history.User = addNames.User;
                // History is written first, through the caller's command, so it is recorded even
                // when the mutation has no buyer rows.
                this.objHistory.insertdata_history(this.history, dbCmd4);
                this.ds1 = this.objclscommonfunedit.funReturnDataSet(addNames.Database, addNames.Schema + ".mut_kharedi_buyer", "fname,mname,lname,topan_name,khata_no,buyer_khata_type", "mut_no='" + SqlText(addNames.Val) + "' and ccode = '" + SqlText(addNames.Ccode) + "'", "");
                if (this.ds1.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i <= (this.ds1.Tables[0].Rows.Count - 1); i++)
                    {
                        // num2 checks holder_detail only by ccode, khata number and the four name
                        // parts. A buyer already on the khata is not added again, whichever
                        // mutation added them. Example: fname A, lname B on khata 12 already
                        // present gives num2 = 1, so no insert.
                        int num2 = this.objclscommonfunedit.funReturnSingleValueInt(addNames.Database, addNames.Schema + ".holder_detail", "count(*)", string.Concat(new object[] { "ccode='", SqlText(addNames.Ccode), "' and khata_no='", SqlText(this.ds1.Tables[0].Rows[i]["khata_no"]), "' and fname = '", SqlText(this.ds1.Tables[0].Rows[i]["fname"]), "' and mname= '", SqlText(this.ds1.Tables[0].Rows[i]["mname"]), "' and lname ='", SqlText(this.ds1.Tables[0].Rows[i]["lname"]), "' and topan_name = '", SqlText(this.ds1.Tables[0].Rows[i]["topan_name"]), "'" }), "");
                        // num3 matches the same khata and names, and also the nine pins of the
                        // mutation row. A buyer can therefore get one form7_khata row per plot but
                        // only one holder_detail row per khata.
                        int num3 = this.objclscommonfunedit.funReturnSingleValueInt(addNames.Database, addNames.Schema + ".form7_khata", "count(*)", string.Concat(new object[] { 
                            "ccode='", SqlText(addNames.Ccode), "' and khata_no='", SqlText(this.ds1.Tables[0].Rows[i]["khata_no"]), "' and pin='", SqlText(this.ds.Tables[0].Rows[0]["pin"].ToString()), "' and pin1 ='", SqlText(this.ds.Tables[0].Rows[0]["pin1"].ToString()), "' and pin2='", SqlText(this.ds.Tables[0].Rows[0]["pin2"].ToString()), 
                            "' and pin3= '", SqlText(this.ds.Tables[0].Rows[0]["pin3"].ToString()), "' and pin4='", SqlText(this.ds.Tables[0].Rows[0]["pin4"].ToString()), "' and pin5='", SqlText(this.ds.Tables[0].Rows[0]["pin5"].ToString()), "' and pin6='", SqlText(this.ds.Tables[0].Rows[0]["pin6"].ToString()), "' and pin7='", SqlText(this.ds.Tables[0].Rows[0]["pin7"].ToString()), 
                            "' and pin8='", SqlText(this.ds.Tables[0].Rows[0]["pin8"].ToString()), "'  and fname = '", SqlText(this.ds1.Tables[0].Rows[i]["fname"]), "' and mname= '", SqlText(this.ds1.Tables[0].Rows[i]["mname"]), "' and lname ='", SqlText(this.ds1.Tables[0].Rows[i]["lname"]), "' and topan_name = '", SqlText(this.ds1.Tables[0].Rows[i]["topan_name"]), "'"
                         }), "");
                        if (num2 == 0)
                        {
                            // khata_type is taken from buyer_khata_type, and old_mut_no records
                            // the mutation number that added this holder.
                            this.objclscommonfunedit.funInserSingleValue(addNames.Database, addNames.Schema + ".holder_detail", "ccode,khata_no,khata_type,fname,mname,lname,topan_name,old_mut_no", string.Concat(new object[] { "'", SqlText(addNames.Ccode), "','", SqlText(this.ds1.Tables[0].Rows[i]["khata_no"]), "','", SqlText(this.ds1.Tables[0].Rows[i]["buyer_khata_type"]), "','", SqlText(this.ds1.Tables[0].Rows[i]["fname"]), "','", SqlText(this.ds1.Tables[0].Rows[i]["mname"]), "','", SqlText(this.ds1.Tables[0].Rows[i]["lname"]), "','", SqlText(this.ds1.Tables[0].Rows[i]["topan_name"]), "','", SqlText(addNames.Val), "'" }), ref dbCmd4);
                        }
                        // This check is independent of num2, so a buyer may be skipped for
                        // holder_detail and still be inserted into form7_khata, or the reverse.
                        if (num3 == 0)
                        {
                            this.objclscommonfunedit.funInserSingleValue(addNames.Database, addNames.Schema + ".form7_khata", "ccode,pin, pin1, pin2, pin3, pin4, pin5, pin6,pin7, pin8,mut_no,khata_no,khata_type,fname,mname,lname,topan_name", string.Concat(new object[] { 
                                "'", SqlText(addNames.Ccode), "','", SqlText(this.ds.Tables[0].Rows[0]["pin"].ToString()), "','", SqlText(this.ds.Tables[0].Rows[0]["pin1"].ToString()), "','", SqlText(this.ds.Tables[0].Rows[0]["pin2"].ToString()), "', '", SqlText(this.ds.Tables[0].Rows[0]["pin3"].ToString()), "','", SqlText(this.ds.Tables[0].Rows[0]["pin4"].ToString()), "' ,'", SqlText(this.ds.Tables[0].Rows[0]["pin5"].ToString()), "' ,'", 
                                SqlText(this.ds.Tables[0].Rows[0]["pin6"].ToString()), "' ,'", SqlText(this.ds.Tables[0].Rows[0]["pin7"].ToString()), "' ,'", SqlText(this.ds.Tables[0].Rows[0]["pin8"].ToString()), "','", SqlText(addNames.Val), "','", SqlText(this.ds1.Tables[0].Rows[i]["khata_no"]), "','", SqlText(this.ds1.Tables[0].Rows[i]["buyer_khata_type"]), "','", SqlText(this.ds1.Tables[0].Rows[i]["fname"]), "','", SqlText(this.ds1.Tables[0].Rows[i]["mname"]), "','", SqlText(this.ds1.Tables[0].Rows[i]["lname"]), 
                                "','", SqlText(this.ds1.Tables[0].Rows[i]["topan_name"]), "'"
                             }), ref dbCmd4);
                        }
                    }
                    // Runs once after the loop and uses only buyer row 0. Every holder_detail row
                    // on that buyer's khata gets that buyer's type. Example: buyers on khata 12
                    // (type X) and khata 15 (type Y) change only khata 12 rows, to X. Unlike the
                    // inserts, this update is not passed dbCmd4.
                    this.objclscommonfunedit.funUpdateValue(addNames.Database, addNames.Schema, addNames.Schema + ".holder_detail", "khata_type='" + SqlText(this.ds1.Tables[0].Rows[0]["buyer_khata_type"]) + "'", "ccode='" + SqlText(addNames.Ccode) + "' and khata_no='" + SqlText(this.ds1.Tables[0].Rows[0]["khata_no"]) + "'");
                }
                // Fetched only when the mutation row matched; with zero rows the loop below does
                // nothing.
                this.flag = this.objclscommonfunedit.funReturnDataSet(addNames.Database, addNames.Schema + ".tblrordetails", "*", "mutationno='" + SqlText(addNames.Val) + "' and ccode = '" + SqlText(addNames.Ccode) + "' ", "");
                for (int j = 0; j <= (this.flag.Tables[0].Rows.Count - 1); j++)
                {
                    // The filter uses the ccode and the row's nine pins but no mutation number.
                    // Every tblrordetails row on that plot in the ccode is set to 'F', including
                    // rows of other mutations. It issues one update per fetched row, so two rows
                    // on one plot update it twice.
                    this.objclscommonfunedit.funUpdateValueSevarthID(addNames.Database, addNames.Schema + ".tblrordetails", "pending_mut_flag='F'", string.Concat(new object[] { " ccode = '", SqlText(addNames.Ccode), "' and  pin='", SqlText(this.flag.Tables[0].Rows[j]["pin"].ToString()), "' and pin1='", SqlText(this.flag.Tables[0].Rows[j]["pin1"].ToString()), "' and  pin2='", SqlText(this.flag.Tables[0].Rows[j]["pin2"].ToString()), "' and pin3='", SqlText(this.flag.Tables[0].Rows[j]["pin3"].ToString()), "' and pin4='", SqlText(this.flag.Tables[0].Rows[j]["pin4"].ToString()), "' and pin5='", SqlText(this.flag.Tables[0].Rows[j]["pin5"].ToString()), "' and pin6='", SqlText(this.flag.Tables[0].Rows[j]["pin6"].ToString()), "'  and pin7='", SqlText(this.flag.Tables[0].Rows[j]["pin7"].ToString()), "' and pin8 ='", SqlText(this.flag.Tables[0].Rows[j]["pin8"].ToString()), "'" }), this.userid, ref dbCmd4);
                }
            }
            if (addNames.Flag == "true")
            {
                // Here mut_no is compared as a number, unlike the quoted text in the lookups.
                // Convert.ToInt32 throws on a Val such as "12a" while the filter is being built,
                // which happens after the history and buyer inserts have already run.
                this.objclscommonfunedit.funUpdateValueSevarthID(addNames.Database, addNames.Schema + ".mut_kharedi", "or_code4=2", "ccode = '" + SqlText(addNames.Ccode) + "'and  mut_no=" + Convert.ToInt32(addNames.Val) + " and pin='" + SqlText(addNames.Pin) + "' and pin1='" + SqlText(addNames.Pin1) + "' and pin2='" + SqlText(addNames.Pin2) + "' and pin3='" + SqlText(addNames.Pin3) + "' and pin4='" + SqlText(addNames.Pin4) + "' and pin5='" + SqlText(addNames.Pin5) + "' and pin6='" + SqlText(addNames.Pin6) + "' and pin7='" + SqlText(addNames.Pin7) + "' and pin8='" + SqlText(addNames.Pin8) + "'", this.userid, ref dbCmd4);
                // Uses ccode and mutation number without pins, so it also reaches this mutation's
                // tblrordetails rows when the pin-matched lookup above found nothing.
                this.objclscommonfunedit.funUpdateValueSevarthID(addNames.Database, addNames.Schema + ".tblrordetails", "pending_mut_flag='F'", "ccode='" + SqlText(addNames.Ccode) + "' AND mutationno=" + Convert.ToInt32(addNames.Val), this.userid, ref dbCmd4);
            }
            // This is the only return. The string does not report whether any row was found or
            // inserted.
            return "true";
        }

        /// <summary>
        /// Same buyer copy as certifyOldKhataNames, but into pre_holder_detail and pre_form7_khata.
        /// It writes no history and changes no flags in mut_kharedi or tblrordetails.
        /// </summary>
        public string precertifyOldKhataNames(objCertify addNames, DbCommand dbCmd4)
        {
            addNames.Flag = "true";
            DataBaseHandler handler = new DataBaseHandler(addNames.Database, "LRSRO Connection StringMutation");
            // Looks up the officer with user_type '1' rather than '2'.
            this.userid = this.objclscommonfunedit.funReturnSingleValue(addNames.Database, addNames.Schema + ".m_officermast", "username", "ccode='" + SqlText(addNames.Ccode) + "' and user_type='1'", "");
            this.ds = this.objclscommonfunedit.funReturnDataSet(addNames.Database, addNames.Schema + ".mut_kharedi", "pin, pin1, pin2, pin3, pin4, pin5, pin6,pin7, pin8", "mut_no='" + SqlText(addNames.Val) + "' and ccode = '" + SqlText(addNames.Ccode) + "' and pin='" + SqlText(addNames.Pin) + "' and pin1='" + SqlText(addNames.Pin1) + "' and pin2='" + SqlText(addNames.Pin2) + "' and pin3='" + SqlText(addNames.Pin3) + "' and pin4='" + SqlText(addNames.Pin4) + "' and pin5='" + SqlText(addNames.Pin5) + "' and pin6='" + SqlText(addNames.Pin6) + "' and pin7='" + SqlText(addNames.Pin7) + "' and pin8='" + SqlText(addNames.Pin8) + "'", "");
            // With no matching mutation row the method writes nothing and returns "true".
            if (this.ds.Tables[0].Rows.Count > 0)
            {
                this.ds1 = this.objclscommonfunedit.funReturnDataSet(addNames.Database, addNames.Schema + ".mut_kharedi_buyer", "fname,mname,lname,topan_name,khata_no,buyer_khata_type", "mut_no='" + SqlText(addNames.Val) + "' and ccode = '" + SqlText(addNames.Ccode) + "'", "");
                if (this.ds1.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i <= (this.ds1.Tables[0].Rows.Count - 1); i++)
                    {
                        // Same duplicate rule as certify: holder rows are matched by khata and
                        // names, form7 rows also by the nine pins. The checks run against the pre
                        // tables, so holder_detail and form7_khata do not affect them.
                        int num2 = this.objclscommonfunedit.funReturnSingleValueInt(addNames.Database, addNames.Schema + ".pre_holder_detail", "count(*)", string.Concat(new object[] { "ccode='", SqlText(addNames.Ccode), "' and khata_no='", SqlText(this.ds1.Tables[0].Rows[i]["khata_no"]), "' and fname = '", SqlText(this.ds1.Tables[0].Rows[i]["fname"]), "' and mname= '", SqlText(this.ds1.Tables[0].Rows[i]["mname"]), "' and lname ='", SqlText(this.ds1.Tables[0].Rows[i]["lname"]), "' and topan_name = '", SqlText(this.ds1.Tables[0].Rows[i]["topan_name"]), "'" }), "");
                        int num3 = this.objclscommonfunedit.funReturnSingleValueInt(addNames.Database, addNames.Schema + ".pre_form7_khata", "count(*)", string.Concat(new object[] { 
                            "ccode='", SqlText(addNames.Ccode), "' and khata_no='", SqlText(this.ds1.Tables[0].Rows[i]["khata_no"]), "' and pin='", SqlText(this.ds.Tables[0].Rows[0]["pin"].ToString()), "' and pin1 ='", SqlText(this.ds.Tables[0].Rows[0]["pin1"].ToString()), "' and pin2='", SqlText(this.ds.Tables[0].Rows[0]["pin2"].ToString()), 
                            "' and pin3= '", SqlText(this.ds.Tables[0].Rows[0]["pin3"].ToString()), "' and pin4='", SqlText(this.ds.Tables[0].Rows[0]["pin4"].ToString()), "' and pin5='", SqlText(this.ds.Tables[0].Rows[0]["pin5"].ToString()), "' and pin6='", SqlText(this.ds.Tables[0].Rows[0]["pin6"].ToString()), "' and pin7='", SqlText(this.ds.Tables[0].Rows[0]["pin7"].ToString()), 
                            "' and pin8='", SqlText(this.ds.Tables[0].Rows[0]["pin8"].ToString()), "'  and fname = '", SqlText(this.ds1.Tables[0].Rows[i]["fname"]), "' and mname= '", SqlText(this.ds1.Tables[0].Rows[i]["mname"]), "' and lname ='", SqlText(this.ds1.Tables[0].Rows[i]["lname"]), "' and topan_name = '", SqlText(this.ds1.Tables[0].Rows[i]["topan_name"]), "'"
                         }), "");
                        if (num2 == 0)
                        {
                            // old_mut_no in pre_holder_detail records the mutation number that
                            // added the holder.
                            this.objclscommonfunedit.funInserSingleValue(addNames.Database, addNames.Schema + ".pre_holder_detail", "ccode,khata_no,khata_type,fname,mname,lname,topan_name,old_mut_no", string.Concat(new object[] { "'", SqlText(addNames.Ccode), "','", SqlText(this.ds1.Tables[0].Rows[i]["khata_no"]), "','", SqlText(this.ds1.Tables[0].Rows[i]["buyer_khata_type"]), "','", SqlText(this.ds1.Tables[0].Rows[i]["fname"]), "','", SqlText(this.ds1.Tables[0].Rows[i]["mname"]), "','", SqlText(this.ds1.Tables[0].Rows[i]["lname"]), "','", SqlText(this.ds1.Tables[0].Rows[i]["topan_name"]), "','", SqlText(addNames.Val), "'" }), ref dbCmd4);
                        }
                        // As in certify, the pre_form7_khata insert is decided independently of
                        // the pre_holder_detail one.
                        if (num3 == 0)
                        {
                            this.objclscommonfunedit.funInserSingleValue(addNames.Database, addNames.Schema + ".pre_form7_khata", "ccode,pin, pin1, pin2, pin3, pin4, pin5, pin6,pin7, pin8,mut_no,khata_no,khata_type,fname,mname,lname,topan_name", string.Concat(new object[] { 
                                "'", SqlText(addNames.Ccode), "','", SqlText(this.ds.Tables[0].Rows[0]["pin"].ToString()), "','", SqlText(this.ds.Tables[0].Rows[0]["pin1"].ToString()), "','", SqlText(this.ds.Tables[0].Rows[0]["pin2"].ToString()), "', '", SqlText(this.ds.Tables[0].Rows[0]["pin3"].ToString()), "','", SqlText(this.ds.Tables[0].Rows[0]["pin4"].ToString()), "' ,'", SqlText(this.ds.Tables[0].Rows[0]["pin5"].ToString()), "' ,'", 
                                SqlText(this.ds.Tables[0].Rows[0]["pin6"].ToString()), "' ,'", SqlText(this.ds.Tables[0].Rows[0]["pin7"].ToString()), "' ,'", SqlText(this.ds.Tables[0].Rows[0]["pin8"].ToString()), "','", SqlText(addNames.Val), "','", SqlText(this.ds1.Tables[0].Rows[i]["khata_no"]), "','", SqlText(this.ds1.Tables[0].Rows[i]["buyer_khata_type"]), "','", SqlText(this.ds1.Tables[0].Rows[i]["fname"]), "','", SqlText(this.ds1.Tables[0].Rows[i]["mname"]), "','", SqlText(this.ds1.Tables[0].Rows[i]["lname"]), 
                                "','", SqlText(this.ds1.Tables[0].Rows[i]["topan_name"]), "'"
                             }), ref dbCmd4);
                        }
                    }
                    // Same first-buyer rule as certify, applied to pre_holder_detail: only khata
                    // rows of buyer row 0 get that buyer's type, and dbCmd4 is not passed.
                    this.objclscommonfunedit.funUpdateValue(addNames.Database, addNames.Schema, addNames.Schema + ".pre_holder_detail", "khata_type='" + SqlText(this.ds1.Tables[0].Rows[0]["buyer_khata_type"]) + "'", "ccode='" + SqlText(addNames.Ccode) + "' and khata_no='" + SqlText(this.ds1.Tables[0].Rows[0]["khata_no"]) + "'");
                }
            }
            // Returned whether or not anything was inserted.
            return "true";
        }

        /// <summary>
        /// Reads the mutation and its buyers from verify_mut_kharedi and verify_mut_kharedi_buyer,
        /// then writes them into the same pre_holder_detail and pre_form7_khata tables as
        /// precertifyOldKhataNames. It also sets khata_type from the first buyer and writes no
        /// history or flags.
        /// </summary>
        public string talathi_certifyOldKhataNames(objCertify addNames, DbCommand dbCmd4)
        {
            addNames.Flag = "true";
            DataBaseHandler handler = new DataBaseHandler(addNames.Database, "LRSRO Connection StringMutation");
            // Looks up the officer with user_type '1', as in precertifyOldKhataNames.
            this.userid = this.objclscommonfunedit.funReturnSingleValue(addNames.Database, addNames.Schema + ".m_officermast", "username", "ccode='" + SqlText(addNames.Ccode) + "' and user_type='1'", "");
            // Same mutation, ccode and nine-pin filter as the other methods, applied to
            // verify_mut_kharedi.
            this.ds = this.objclscommonfunedit.funReturnDataSet(addNames.Database, addNames.Schema + ".verify_mut_kharedi", "pin, pin1, pin2, pin3, pin4, pin5, pin6,pin7, pin8", "mut_no='" + SqlText(addNames.Val) + "' and ccode = '" + SqlText(addNames.Ccode) + "' and pin='" + SqlText(addNames.Pin) + "' and pin1='" + SqlText(addNames.Pin1) + "' and pin2='" + SqlText(addNames.Pin2) + "' and pin3='" + SqlText(addNames.Pin3) + "' and pin4='" + SqlText(addNames.Pin4) + "' and pin5='" + SqlText(addNames.Pin5) + "' and pin6='" + SqlText(addNames.Pin6) + "' and pin7='" + SqlText(addNames.Pin7) + "' and pin8='" + SqlText(addNames.Pin8) + "'", "");
            // With no matching row the method writes nothing and returns "true".
            if (this.ds.Tables[0].Rows.Count > 0)
            {
                // Buyers come from verify_mut_kharedi_buyer, matched by mutation number and ccode
                // only.
                this.ds1 = this.objclscommonfunedit.funReturnDataSet(addNames.Database, addNames.Schema + ".verify_mut_kharedi_buyer", "fname,mname,lname,topan_name,khata_no,buyer_khata_type", "mut_no='" + SqlText(addNames.Val) + "' and ccode = '" + SqlText(addNames.Ccode) + "'", "");
                if (this.ds1.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i <= (this.ds1.Tables[0].Rows.Count - 1); i++)
                    {
                        // These counts read the same pre tables that precertifyOldKhataNames
                        // fills. A buyer that either method has already added for the same khata,
                        // or the same khata and plot, is not inserted again.
                        int num2 = this.objclscommonfunedit.funReturnSingleValueInt(addNames.Database, addNames.Schema + ".pre_holder_detail", "count(*)", string.Concat(new object[] { "ccode='", SqlText(addNames.Ccode), "' and khata_no='", SqlText(this.ds1.Tables[0].Rows[i]["khata_no"]), "' and fname = '", SqlText(this.ds1.Tables[0].Rows[i]["fname"]), "' and mname= '", SqlText(this.ds1.Tables[0].Rows[i]["mname"]), "' and lname ='", SqlText(this.ds1.Tables[0].Rows[i]["lname"]), "' and topan_name = '", SqlText(this.ds1.Tables[0].Rows[i]["topan_name"]), "'" }), "");
                        int num3 = this.objclscommonfunedit.funReturnSingleValueInt(addNames.Database, addNames.Schema + ".pre_form7_khata", "count(*)", string.Concat(new object[] { 
                            "ccode='", SqlText(addNames.Ccode), "' and khata_no='", SqlText(this.ds1.Tables[0].Rows[i]["khata_no"]), "' and pin='", SqlText(this.ds.Tables[0].Rows[0]["pin"].ToString()), "' and pin1 ='", SqlText(this.ds.Tables[0].Rows[0]["pin1"].ToString()), "' and pin2='", SqlText(this.ds.Tables[0].Rows[0]["pin2"].ToString()), 
                            "' and pin3= '", SqlText(this.ds.Tables[0].Rows[0]["pin3"].ToString()), "' and pin4='", SqlText(this.ds.Tables[0].Rows[0]["pin4"].ToString()), "' and pin5='", SqlText(this.ds.Tables[0].Rows[0]["pin5"].ToString()), "' and pin6='", SqlText(this.ds.Tables[0].Rows[0]["pin6"].ToString()), "' and pin7='", SqlText(this.ds.Tables[0].Rows[0]["pin7"].ToString()), 
                            "' and pin8='", SqlText(this.ds.Tables[0].Rows[0]["pin8"].ToString()), "'  and fname = '", SqlText(this.ds1.Tables[0].Rows[i]["fname"]), "' and mname= '", SqlText(this.ds1.Tables[0].Rows[i]["mname"]), "' and lname ='", SqlText(this.ds1.Tables[0].Rows[i]["lname"]), "' and topan_name = '", SqlText(this.ds1.Tables[0].Rows[i]["topan_name"]), "'"
                         }), "");
                        if (num2 == 0)
                        {
                            this.objclscommonfunedit.funInserSingleValue(addNames.Database, addNames.Schema + ".pre_holder_detail", "ccode,khata_no,khata_type,fname,mname,lname,topan_name,old_mut_no", string.Concat(new object[] { "'", SqlText(addNames.Ccode), "','", SqlText(this.ds1.Tables[0].Rows[i]["khata_no"]), "','", SqlText(this.ds1.Tables[0].Rows[i]["buyer_khata_type"]), "','", SqlText(this.ds1.Tables[0].Rows[i]["fname"]), "','", SqlText(this.ds1.Tables[0].Rows[i]["mname"]), "','", SqlText(this.ds1.Tables[0].Rows[i]["lname"]), "','", SqlText(this.ds1.Tables[0].Rows[i]["topan_name"]), "','", SqlText(addNames.Val), "'" }), ref dbCmd4);
                        }
                        if (num3 == 0)
                        {
                            // Pins come from row 0 of the verify_mut_kharedi result, so each
                            // buyer's pre_form7_khata row carries that plot.
                            this.objclscommonfunedit.funInserSingleValue(addNames.Database, addNames.Schema + ".pre_form7_khata", "ccode,pin, pin1, pin2, pin3, pin4, pin5, pin6,pin7, pin8,mut_no,khata_no,khata_type,fname,mname,lname,topan_name", string.Concat(new object[] { 
                                "'", SqlText(addNames.Ccode), "','", SqlText(this.ds.Tables[0].Rows[0]["pin"].ToString()), "','", SqlText(this.ds.Tables[0].Rows[0]["pin1"].ToString()), "','", SqlText(this.ds.Tables[0].Rows[0]["pin2"].ToString()), "', '", SqlText(this.ds.Tables[0].Rows[0]["pin3"].ToString()), "','", SqlText(this.ds.Tables[0].Rows[0]["pin4"].ToString()), "' ,'", SqlText(this.ds.Tables[0].Rows[0]["pin5"].ToString()), "' ,'", 
                                SqlText(this.ds.Tables[0].Rows[0]["pin6"].ToString()), "' ,'", SqlText(this.ds.Tables[0].Rows[0]["pin7"].ToString()), "' ,'", SqlText(this.ds.Tables[0].Rows[0]["pin8"].ToString()), "','", SqlText(addNames.Val), "','", SqlText(this.ds1.Tables[0].Rows[i]["khata_no"]), "','", SqlText(this.ds1.Tables[0].Rows[i]["buyer_khata_type"]), "','", SqlText(this.ds1.Tables[0].Rows[i]["fname"]), "','", SqlText(this.ds1.Tables[0].Rows[i]["mname"]), "','", SqlText(this.ds1.Tables[0].Rows[i]["lname"]), 
                                "','", SqlText(this.ds1.Tables[0].Rows[i]["topan_name"]), "'"
                             }), ref dbCmd4);
                        }
                    }
                    // Same first-buyer khata_type rule, applied to pre_holder_detail without
                    // dbCmd4.
                    this.objclscommonfunedit.funUpdateValue(addNames.Database, addNames.Schema, addNames.Schema + ".pre_holder_detail", "khata_type='" + SqlText(this.ds1.Tables[0].Rows[0]["buyer_khata_type"]) + "'", "ccode='" + SqlText(addNames.Ccode) + "' and khata_no='" + SqlText(this.ds1.Tables[0].Rows[0]["khata_no"]) + "'");
                }
            }
            // This is the method's only return.
            return "true";
        }
    }
}
