/*
 * Drives clsFrom1A, the library behind the village register pages, against schema t_forms1a. A
 * one-time seed fills village F1: three surveys on the 7/12, holders, mutations 11 to 13, masters,
 * one or two rows per register, and login and district rows in rcis_uni. A table-driven theory
 * calls each reading method through the reads map and compares a flattened string with its
 * expected value from Reads. Tests that write use village codes of their own, J1 and U1, or master
 * codes 60 and 61, and clear those first. This keeps the seeded rows exactly as the reads expect
 * them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;
using TORTERIO.WebLMISLibrary;
using Xunit;

namespace Tests
{
    /// <summary>clsFrom1A as the village forms pages call it: database Db.Name, schema t_forms1a, village F1 of year 2023-24.</summary>
    public class Forms1ATests
    {
        /// <summary>
        /// S, C and Y are the schema, village code and register year the seed uses, and E fills the
        /// empty pin parts in the pin-keyed calls.
        /// </summary>
        private const string S = "t_forms1a", C = "F1", Y = "2023-24", E = "";
        /// <summary>
        /// Lazy runs Seed at most once per process. The village rows are inserted with no prior
        /// delete, so the seed relies on Db.Schema having laid t_forms1a fresh in the same run.
        /// </summary>
        private static readonly Lazy<bool> seeded = new Lazy<bool>(Seed);
        private readonly clsFrom1A f = new clsFrom1A();

        public Forms1ATests()
        {
            // The schema must be laid before the seed runs, because the seed's inserts need the
            // tables the load creates. The assert only forces the Lazy value.
            Db.Schema(S);
            Assert.True(seeded.Value);
        }

        /// <summary>One village's 7/12 and registers, read (never changed) by the tests below; tests that write use rows of their own.</summary>
        private static bool Seed()
        {
            // search_path lets the village tables go unqualified, while the rcis_uni rows are
            // named in full. Those rcis_uni rows are first deleted by their test keys, so the
            // inserts never meet a key already present. The shapes the reads depend on: survey 1/A
            // has tenure 1,2,3, survey 2 lies in gavthan with tenure 1,2,4 and internal number 5,
            // and survey 3 has tenure 5. Mutations 11 and 13 are type 1 and mutation 12 is type 2.
            // In form2, survey 3 has both land types 1 and 2.
            Db.Exec(@"SET search_path TO t_forms1a;
INSERT INTO m_village_census (ccode, village_name) VALUES ('F1', 'Gaon One');
INSERT INTO m_officermast (ccode, username) VALUES ('F1', 'talathi1');
INSERT INTO form7 (ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, tenure_code, tenure_sub_code, tenure_sub_code1, mut_no, is_gavthanatil) VALUES
 ('F1',1,'1','A','','','','','','','',1,2,3,11,false), ('F1',2,'2','','','','','','','','',1,2,4,12,true), ('F1',3,'3','','','','','','','','',5,0,0,13,false);
INSERT INTO form7_area (ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, jirayat_area_h, bagayat_area_h, tari_area_h, total_area_h, assessment, na_area_h, na_assessment)
 VALUES ('F1',1,'1','A','','','','','','','',1.5,0.75,0,2.25,10.5,0.25,4.5);
INSERT INTO form7_khata (ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, khata_no, fname, mname, lname, mut_no) VALUES
 ('F1',1,'1','A','','','','','','','','K1','Ram','Hari','Patil',11), ('F1',2,'2','','','','','','','','','K2','Sita','Ram','Patil',12);
INSERT INTO holder_detail (ccode, khata_no, new_khata_no, old_mut_no) VALUES ('F1','K1','K9',11);
INSERT INTO mutregister (ccode, mut_no, mut_type) VALUES ('F1',11,1), ('F1',12,2), ('F1',13,1);
INSERT INTO m_tenure VALUES (1,2,3,'Class one');
INSERT INTO m_landtype VALUES (1,'Residential'), (2,'Commercial');
INSERT INTO m_trespassing_land_usage VALUES (1,'Cultivation');
INSERT INTO m_irrsource (water_supply_code, water_supply_name) VALUES (1,'Well');
INSERT INTO m_waterusage VALUES (1,'Drinking');
INSERT INTO m_remark VALUES ('1A','No forest');
INSERT INTO m_grampanchayat VALUES ('F1',7,'GP One');
INSERT INTO m_gavthan (ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, internal_no) VALUES ('F1',2,'2','','','','','','','','',5);
INSERT INTO form1a (ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, area, remark, year) VALUES ('F1',1,'1','A','','','','','','','',0.5,'forest','2023-24');
INSERT INTO form1b (ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, tenure_code, tenure_sub_code, tenure_sub_code1, year)
 VALUES ('F1',1,'1','A','','','','','','','',1,2,3,'2023-24');
INSERT INTO form1e (ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, trespasser_name, land_usage_code, year)
 VALUES ('F1',1,'1','A','','','','','','','','Encroacher',1,'2023-24');
INSERT INTO form2 (ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, is_gavthan, internal_no, land_type_code, area, year) VALUES
 ('F1',1,'1','A','','','','','','','',false,0,1,0.25,'2023-24'), ('F1',2,'2','','','','','','','','',true,5,2,0.125,'2023-24'),
 ('F1',3,'3','','','','','','','','',false,0,1,1,'2023-24'), ('F1',3,'3','','','','','','','','',false,0,2,1,'2023-24');
INSERT INTO form6a (ccode, alteration_details, details, year) VALUES ('F1',11,'disputed','2023-24');
INSERT INTO form6b (ccode, reference_from_namuna6, details, year) VALUES ('F1',12,'late','2023-24');
INSERT INTO form6c (ccode, mut_no, death_person_name, heirs, year) VALUES ('F1',11,'Ram Hari Patil','Sons','2023-24');
INSERT INTO form6d (ccode, alteration_no_from_namuna6, details, year) VALUES ('F1',13,'divided','2023-24');
INSERT INTO form7a (id, ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, tenant_name, rent, year)
 VALUES (1,'F1',1,'1','A','','','','','','','','Tenant T',100,'2023-24');
INSERT INTO form9b (id, ccode, details, year) VALUES (4,'F1','nine b','2023-24');
INSERT INTO form13 (ccode, home_no, head_name, members, year) VALUES ('F1','H-7','Head H',4,'2023-24');
INSERT INTO form14 (id, ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, w_year, water_supply_code, water_usage_code, year)
 VALUES (3,'F1',1,'1','A','','','','','','','',2023,1,1,'2023-24');
INSERT INTO form15 (ccode, document_no, details, year) VALUES ('F1','D-15','deed','2023-24');
INSERT INTO form17 (ccode, num, details, year) VALUES ('F1',17,'seventeen','2023-24');
INSERT INTO form18 (ccode, document_no, details, year) VALUES ('F1','18','letter','2023-24');
INSERT INTO form19 (ccode, item_no, item_name, year) VALUES ('F1',19,'Table','2023-24');
INSERT INTO form20 (ccode, entry_date, details, year) VALUES ('F1','2024-01-20','ticket','2023-24');
INSERT INTO form21 (ccode, entry_date, mandal_no, details, year) VALUES ('F1','2024-01-21','M1','visit','2023-24');
DELETE FROM rcis_uni.m_district_census WHERE district_code = 'f1a_d'; DELETE FROM rcis_uni.m_taluka_census WHERE sch_name = 't_forms1a';
DELETE FROM rcis_uni.login_echawadi WHERE user_id = 'f1a_user'; DELETE FROM rcis_uni.m_talathi WHERE user_id = 'f1a_user';
INSERT INTO rcis_uni.m_district_census (district_code, district_name, db_name) VALUES ('f1a_d', 'Forms1A district', 'f1a_db');
INSERT INTO rcis_uni.m_taluka_census (district_code, taluka_code, taluka_name, sch_name) VALUES ('f1a_d', 'f1a_t', 'Forms1A taluka', 't_forms1a');
INSERT INTO rcis_uni.login_echawadi (session_id, user_id, db_name, sch_name) VALUES ('f1a_session', 'f1a_user', 'lmis_test', 't_forms1a');
INSERT INTO rcis_uni.m_talathi (user_id, full_name) VALUES ('f1a_user', 'Talathi Full Name');");
            // The value exists only to give Lazy<bool> a result; a failing statement throws from
            // Db.Exec instead.
            return true;
        }

        /// <summary>
        /// Joins the texts of a list control's items, leaving out the placeholder item the fillers
        /// add, so an empty list gives an empty string.
        /// </summary>
        private static string Items(ListControl l) => string.Join(",", l.Items.Cast<ListItem>().Select(i => i.Text).Where(t => t != "--निवडा--"));
        /// <summary>
        /// Flattens one column of every row; Convert.ToString turns DBNull into an empty string.
        /// </summary>
        private static string Col(DataTable t, string col) => string.Join(",", t.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[col])));
        private static string Col(DataSet ds, string col) => Col(ds.Tables[0], col);
        /// <summary>
        /// List builds a fresh drop-down for one filler call and returns its texts.
        /// </summary>
        private static string List(Action<DropDownList> fill) { DropDownList d = new DropDownList(); fill(d); return Items(d); }
        /// <summary>
        /// Radio also puts the filler's returned string in front of the item texts. This is how a
        /// message such as the one for a fully entered survey reaches the assertion.
        /// </summary>
        private static string Radio(Func<RadioButtonList, string> fill) { RadioButtonList r = new RadioButtonList(); string m = fill(r); return m + Items(r); }

        /// <summary>Every public method of the class but the writers, on the village filled above: what it gives back.</summary>
        private static readonly Dictionary<string, Func<clsFrom1A, string>> reads = new Dictionary<string, Func<clsFrom1A, string>>
        {
            { "getCurrentDateTime", f => DateTime.ParseExact(f.getCurrentDateTime(), "dd/MM/yyyy HH:mm:ss", null).Year.ToString() },
            { "getNewSessionID", f => (f.getNewSessionID("u1") != f.getNewSessionID("u1")).ToString() },
            { "createTable", f => string.Join(",", f.createTable(new DataTable(), "a,b,c", 2).Columns.Cast<DataColumn>().Select(c => c.ColumnName)) },
            { "getRowCount", f => f.getRowCount(Db.Name, S, "form1a", C, Y).ToString() },
            { "getDBname", f => f.getDBname("f1a_d") },
            { "getSchemaName", f => f.getSchemaName(Db.Name, "rcis_uni", "f1a_d", "f1a_t") },
            { "getCount", f => f.getCount(Db.Name, S, "f1a_user").ToString() },
            { "getLoginDetails", f => Col(f.getLoginDetails("f1a_session"), "user_id") },
            { "getFullName", f => Col(f.getFullName(Db.Name, S, "f1a_user"), "full_name") },
            { "getTaluka", f => Col(f.getTaluka(Db.Name, S), "taluka_name") },
            { "getDatabaseName", f => Col(f.getDatabaseName(Db.Name, "Tahsil Connection String"), "db_name").Contains("f1a_db").ToString() },
            { "getVillages", f => Col(f.getVillages(Db.Name, S, "talathi1"), "village_name") },
            { "funReturnSingleValueInt", f => f.funReturnSingleValueInt(Db.Name, S + ".form17", "num", "ccode='F1'", "").ToString() },
            { "funReturnDataSet", f => Col(f.funReturnDataSet(Db.Name, S + ".form19", "item_name", "ccode='F1'", ""), "item_name") },
            { "funSetDropDownList", f => List(d => f.funSetDropDownList(Db.Name, ref d, S + ".m_landtype", "land_type_code, land_type_name", "", "land_type_code")) },
            { "getMaxID_7A", f => f.getMaxID_7A(Db.Name, S).ToString() },
            { "getMaxID_14", f => f.getMaxID_14(Db.Name, S).ToString() },
            { "getMax", f => f.getMax(Db.Name, S).ToString() },
            { "GetMaxForGavthan", f => f.GetMaxForGavthan(Db.Name, S, C).ToString() },
            { "getMaxIrrSource", f => f.getMaxIrrSource(Db.Name, S).ToString() },
            { "getMaxWaterUse", f => f.getMaxWaterUse(Db.Name, S).ToString() },
            { "FillPinDropDown", f => List(d => f.FillPinDropDown(Db.Name, S, ref d, "numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8", "form7", "ccode='F1' and is_gavthanatil")) },
            { "FillPinDropDown_14", f => List(d => f.FillPinDropDown_14(Db.Name, S, ref d, C)) },
            { "FillPinDropDownList_7_12", f => List(d => f.FillPinDropDownList_7_12(Db.Name, S, ref d, C)) },
            { "FillPinDropDownGavthanabaheril", f => List(d => f.FillPinDropDownGavthanabaheril(Db.Name, S, ref d, C)) },
            { "FillPinDropDownAllTenures", f => List(d => f.FillPinDropDownAllTenures(Db.Name, S, ref d, "form1c", C, 1, 2, 3)) },
            { "FillPinDropDown2Tenures", f => List(d => f.FillPinDropDown2Tenures(Db.Name, S, ref d, "form1c", C, 1, 2)) },
            { "FillPinDropDownTenure", f => List(d => f.FillPinDropDownTenure(Db.Name, S, ref d, "form1b", C, 1)) },
            { "FillPinDropDownLandType", f => List(d => f.FillPinDropDownLandType(Db.Name, S, ref d, "form2", C, 1, Y)) },
            { "FillPinDropDownLandTypeNew", f => List(d => f.FillPinDropDownLandTypeNew(Db.Name, S, ref d, "form2", C, 1, Y)) },
            { "FillPinDropDownForm2", f => List(d => f.FillPinDropDownForm2(Db.Name, S, ref d, "form2", C, false, Y)) },
            { "FillPinDropDown_gavthan", f => List(d => f.FillPinDropDown_gavthan(Db.Name, S, ref d, C)) },
            { "FillPinDropDown_gavthan_update", f => List(d => f.FillPinDropDown_gavthan_update(Db.Name, S, ref d, "form2", C, true, Y)) },
            { "FillPinDropDown_AndReturnTenureCodes", f => { DropDownList d = new DropDownList(); DataTable t = f.FillPinDropDown_AndReturnTenureCodes(Db.Name, S, ref d, "form1c", C, 1); return Items(d) + ";" + Col(t, "tenure_sub_code1"); } },
            { "FillPinDropDown_AndReturnTenureCodes_ForUpdate", f => { DropDownList d = new DropDownList(); DataTable t = f.FillPinDropDown_AndReturnTenureCodes_ForUpdate(Db.Name, S, ref d, "form1b", C, Y); return Items(d) + ";" + Col(t, "tenure_sub_code1"); } },
            { "FillPinsOfMutationNumber", f => { TextBox tb = new TextBox(); return Col(f.FillPinsOfMutationNumber(Db.Name, S, ref tb, C, 11), "pins"); } },
            { "FillPinsOfMutationNumber_6C", f => { TextBox tb = new TextBox(); return Col(f.FillPinsOfMutationNumber_6C(Db.Name, S, ref tb, C, 12, "Sita Ram Patil"), "pins"); } },
            { "FillKhataNo", f => Col(f.FillKhataNo(Db.Name, S, C, 11), "khata_no") },
            { "FillMutationDropDown_6", f => List(d => f.FillMutationDropDown_6(Db.Name, S, ref d, C)) },
            { "FillDeathPersonsDropDown", f => List(d => f.FillDeathPersonsDropDown(Db.Name, S, ref d, "form6c", C, 11, "update")) },
            { "FillDocumentNumbers", f => List(d => f.FillDocumentNumbers(Db.Name, S, ref d, "form15", C, Y)) },
            { "FillHomeNumbers", f => List(d => f.FillHomeNumbers(Db.Name, S, ref d, C, Y)) },
            { "FillYear", f => List(d => f.FillYear(Db.Name, S, ref d, C, Y)) },
            { "FillForm14IDs", f => List(d => f.FillForm14IDs(Db.Name, S, ref d, C, 2023, Y)) },
            { "FillForm17Numbers", f => List(d => f.FillForm17Numbers(Db.Name, S, ref d, C, Y)) },
            { "FillItemNumbers", f => List(d => f.FillItemNumbers(Db.Name, S, ref d, C, Y)) },
            { "FillStoreTicketDates", f => DateTime.Parse(List(d => f.FillStoreTicketDates(Db.Name, S, ref d, C, Y))).ToString("yyyy-MM-dd") },
            { "FillDates", f => DateTime.Parse(List(d => f.FillDates(Db.Name, S, ref d, C, Y, "M1"))).ToString("yyyy-MM-dd") },
            { "FillRemarks", f => List(d => f.FillRemarks(Db.Name, S, ref d, "1A")) },
            { "FillTrespassingLandUsage", f => List(d => f.FillTrespassingLandUsage(Db.Name, S, ref d)) },
            { "FillWaterSupplySource", f => List(d => f.FillWaterSupplySource(Db.Name, S, ref d)) },
            { "FillWaterUsePurpose", f => List(d => f.FillWaterUsePurpose(Db.Name, S, ref d)) },
            { "FillGrampanchayat", f => List(d => f.FillGrampanchayat(Db.Name, S, ref d, C)) },
            { "fillRadioButtonList", f => Radio(r => f.fillRadioButtonList(Db.Name, S, ref r)) },
            { "FillLandTypeRadioButtonList", f => Radio(r => f.FillLandTypeRadioButtonList(Db.Name, S, ref r, C, 1, "1", "A", E, E, E, E, E, E, E, 0, Y)) },
            { "FillLandUseWhileUpdate", f => List(d => f.FillLandUseWhileUpdate(Db.Name, S, ref d, C, 1, "1", "A", E, E, E, E, E, E, E)) },
            { "FillLandUseWhileUpdate_2", f => List(d => f.FillLandUseWhileUpdate_2(Db.Name, S, ref d, C, 5)) },
            { "getData7A", f => Col(f.getData7A(Db.Name, S, C, 1, "1", "A", E, E, E, E, E, E, E), "tenant_name") },
            { "getLandOwner", f => Col(f.getLandOwner(Db.Name, S, C, 1, "1", "A", E, E, E, E, E, E, E), "owner_name") },
            { "getHoderName", f => Col(f.getHoderName(Db.Name, S, C, 1, "1", "A", E, E, E, E, E, E, E), "fname") },
            { "getBhogvtdarName", f => Col(f.getBhogvtdarName(Db.Name, S, C, 2, "2", E, E, E, E, E, E, E, E), "bhogvatdar_name") },
            { "getNames", f => Col(f.getNames(Db.Name, S, C), "name") },
            { "getKhataNo", f => Col(f.getKhataNo(Db.Name, S, C, "Sita Ram Patil"), "khata_no") },
            { "getTenureType", f => Col(f.getTenureType(Db.Name, S, C, 1, "1", "A", E, E, E, E, E, E, E), "tenure_name") },
            { "getTenureCode", f => Col(f.getTenureCode(Db.Name, S, C, 2, "2", E, E, E, E, E, E, E, E), "tenure_sub_code1") },
            { "getTenureName", f => Col(f.getTenureName(Db.Name, S, 3), "tenure_name") },
            { "getArea", f => Col(f.getArea(Db.Name, S, C, 1, "1", "A", E, E, E, E, E, E, E), "total_area_h") },
            { "getTotalArea", f => f.getTotalArea(Db.Name, S, C, 1, "1", "A", E, E, E, E, E, E, E).ToString(System.Globalization.CultureInfo.InvariantCulture) },
            { "getAreaForm1D", f => Col(f.getAreaForm1D(Db.Name, S, C, 1, "1", "A", E, E, E, E, E, E, E), "bagayat_area_h") },
            { "getAreaForm2", f => Col(f.getAreaForm2(Db.Name, S, C, 1, "1", "A", E, E, E, E, E, E, E), "na_assessment") },
            { "getDataSet", f => Col(f.getDataSet(Db.Name, S, "form1a", C, 1, "1", "A", E, E, E, E, E, E, E, Y), "remark") },
            { "getDataSet1E", f => Col(f.getDataSet1E(Db.Name, S, "form1e", C, 1, "1", "A", E, E, E, E, E, E, E, Y), "land_usage_name") },
            { "getDataSet_Gavthanabaheril", f => Col(f.getDataSet_Gavthanabaheril(Db.Name, S, C, 1, "1", "A", E, E, E, E, E, E, E, 1, Y), "area") },
            { "getDataSet_Gavthanatil", f => Col(f.getDataSet_Gavthanatil(Db.Name, S, C, 2, "2", E, E, E, E, E, E, E, E, 2, 5, Y), "area") },
            { "getDataSet_6A", f => Col(f.getDataSet_6A(Db.Name, S, C, 11, Y), "details") },
            { "getDataSet_6B", f => Col(f.getDataSet_6B(Db.Name, S, C, 12, Y), "details") },
            { "getDataSet_6C", f => Col(f.getDataSet_6C(Db.Name, S, C, 11, Y), "heirs") },
            { "getDataSet_6D", f => Col(f.getDataSet_6D(Db.Name, S, C, 13, Y), "details") },
            { "getDataSet_13", f => Col(f.getDataSet_13(Db.Name, S, C, "H-7", Y), "head_name") },
            { "getDataSet_14", f => Col(f.getDataSet_14(Db.Name, S, C, 3, Y), "w_year") },
            { "getDataSet_15", f => Col(f.getDataSet_15(Db.Name, S, C, "D-15", Y), "details") },
            { "getDataSet_18", f => Col(f.getDataSet_18(Db.Name, S, C, 18, Y), "details") },
            { "getDataSet_19", f => Col(f.getDataSet_19(Db.Name, S, C, 19, Y), "item_name") },
            { "getReportData", f => Col(f.getReportData(Db.Name, S, "form13", C, Y), "head_name") },
            { "getReportData2", f => Col(f.getReportData2(Db.Name, S, "form13", C, Y), "village_name") },
        };

        /// <summary>
        /// Each pair gives a key of reads and the value the seed should produce. For example,
        /// FillPinDropDownList_7_12 shows pin and pin1 joined by a slash when pin1 is set, giving
        /// 1/A,2,3. FillKhataNo pairs khata K1 of mutation 11 with its new number K9 from
        /// holder_detail. getMax gives 4, equal to the form9b id seeded. FillPinDropDown_gavthan
        /// lists survey 2 with its gavthan internal number as 2/5, after a fixed first text.
        /// getCurrentDateTime is compared by year only, and getNewSessionID only by two calls for
        /// the same user giving different values.
        /// </summary>
        public static IEnumerable<object[]> Reads() => new[]
        {
            new object[] { "getCurrentDateTime", DateTime.Now.Year.ToString() }, new object[] { "getNewSessionID", "True" },
            new object[] { "createTable", "a,b" }, new object[] { "getRowCount", "1" }, new object[] { "getDBname", "f1a_db" }, new object[] { "getSchemaName", S },
            new object[] { "getCount", "1" }, new object[] { "getLoginDetails", "f1a_user" }, new object[] { "getFullName", "Talathi Full Name" },
            new object[] { "getTaluka", "Forms1A taluka" }, new object[] { "getDatabaseName", "True" }, new object[] { "getVillages", "Gaon One" },
            new object[] { "funReturnSingleValueInt", "17" }, new object[] { "funReturnDataSet", "Table" },
            new object[] { "funSetDropDownList", "Residential,Commercial" },
            new object[] { "getMaxID_7A", "1" }, new object[] { "getMaxID_14", "3" }, new object[] { "getMax", "4" },
            new object[] { "GetMaxForGavthan", "5" }, new object[] { "getMaxIrrSource", "1" }, new object[] { "getMaxWaterUse", "1" },
            new object[] { "FillPinDropDown", "2" }, new object[] { "FillPinDropDown_14", "1/A" },
            new object[] { "FillPinDropDownList_7_12", "1/A,2,3" }, new object[] { "FillPinDropDownGavthanabaheril", "1/A,3" },
            new object[] { "FillPinDropDownAllTenures", "1/A" }, new object[] { "FillPinDropDown2Tenures", "1/A,2" },
            new object[] { "FillPinDropDownTenure", "2" }, new object[] { "FillPinDropDownLandType", "1/A,3" },
            new object[] { "FillPinDropDownLandTypeNew", "2" }, new object[] { "FillPinDropDownForm2", "1/A,3" },
            new object[] { "FillPinDropDown_gavthan", "गावठाणापैकी,2/5" }, new object[] { "FillPinDropDown_gavthan_update", "2/5" },
            new object[] { "FillPinDropDown_AndReturnTenureCodes", "1/A,2;3,4" }, new object[] { "FillPinDropDown_AndReturnTenureCodes_ForUpdate", "1/A;3" },
            new object[] { "FillPinsOfMutationNumber", "1/A" }, new object[] { "FillPinsOfMutationNumber_6C", "2" },
            new object[] { "FillKhataNo", "K1/K9" }, new object[] { "FillMutationDropDown_6", "11,12,13" },
            new object[] { "FillDeathPersonsDropDown", "Ram Hari Patil" }, new object[] { "FillDocumentNumbers", "D-15" },
            new object[] { "FillHomeNumbers", "H-7" }, new object[] { "FillYear", "2023" }, new object[] { "FillForm14IDs", "3" },
            new object[] { "FillForm17Numbers", "17" }, new object[] { "FillItemNumbers", "19" },
            new object[] { "FillStoreTicketDates", "2024-01-20" }, new object[] { "FillDates", "2024-01-21" },
            new object[] { "FillRemarks", "No forest" }, new object[] { "FillTrespassingLandUsage", "Cultivation" },
            new object[] { "FillWaterSupplySource", "Well" }, new object[] { "FillWaterUsePurpose", "Drinking" },
            new object[] { "FillGrampanchayat", "GP One" }, new object[] { "fillRadioButtonList", "Residential,Commercial" },
            new object[] { "FillLandTypeRadioButtonList", "Commercial" }, new object[] { "FillLandUseWhileUpdate", "Residential" },
            new object[] { "FillLandUseWhileUpdate_2", "Commercial" }, new object[] { "getData7A", "Tenant T" },
            new object[] { "getLandOwner", "Ram Hari Patil" }, new object[] { "getHoderName", "Ram" },
            new object[] { "getBhogvtdarName", "Sita Ram Patil" }, new object[] { "getNames", "Ram Hari Patil,Sita Ram Patil" },
            new object[] { "getKhataNo", "K2" }, new object[] { "getTenureType", "Class one" }, new object[] { "getTenureCode", "4" },
            new object[] { "getTenureName", "Class one" }, new object[] { "getArea", "2.25" }, new object[] { "getTotalArea", "2.25" },
            new object[] { "getAreaForm1D", "0.75" }, new object[] { "getAreaForm2", "4.5" }, new object[] { "getDataSet", "forest" },
            new object[] { "getDataSet1E", "Cultivation" }, new object[] { "getDataSet_Gavthanabaheril", "0.25" },
            new object[] { "getDataSet_Gavthanatil", "0.125" }, new object[] { "getDataSet_6A", "disputed" }, new object[] { "getDataSet_6B", "late" },
            new object[] { "getDataSet_6C", "Sons" }, new object[] { "getDataSet_6D", "divided" }, new object[] { "getDataSet_13", "Head H" },
            new object[] { "getDataSet_14", "2023" }, new object[] { "getDataSet_15", "deed" }, new object[] { "getDataSet_18", "letter" },
            new object[] { "getDataSet_19", "Table" }, new object[] { "getReportData", "Head H" }, new object[] { "getReportData2", "Gaon One" },
        };

        /// <summary>
        /// Runs one case per Reads pair. A key missing from reads fails with KeyNotFoundException
        /// rather than a wrong value.
        /// </summary>
        [Theory]
        [MemberData(nameof(Reads))]
        public void EachFormMethodReadsTheVillageTheTestFilled(string method, string expected)
        {
            // Every case only reads the seed, so the cases give the same result in any order and
            // on any instance.
            Assert.Equal(expected, reads[method](f));
        }

        /// <summary>
        /// Follows the page's flow on a village of its own: pick a survey from the list, split the
        /// item value back into its numeric pin and pin parts, then read the tenancy, owner and
        /// area for that survey.
        /// </summary>
        [Fact]
        public void The7APageListsASurveyAndReadsItsTenancyOwnerAndArea()
        {
            // J1's rows are deleted before insert, so rerunning the test against the same schema
            // starts from the same four rows.
            Db.Exec(@"SET search_path TO t_forms1a; DELETE FROM form7 WHERE ccode = 'J1'; DELETE FROM form7_area WHERE ccode = 'J1';
DELETE FROM form7_khata WHERE ccode = 'J1'; DELETE FROM form7a WHERE ccode = 'J1';
INSERT INTO form7 (ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8) VALUES ('J1',7,'7','B','','','','','','','');
INSERT INTO form7_area (ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, total_area_h) VALUES ('J1',7,'7','B','','','','','','','',3.5);
INSERT INTO form7_khata (ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, khata_no, fname, mname, lname)
 VALUES ('J1',7,'7','B','','','','','','','','K7','Asha','Vijay','More');
INSERT INTO form7a (id, ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, tenant_name, year)
 VALUES (2,'J1',7,'7','B','','','','','','','','Tenant J','2023-24');");
            DropDownList ddl = new DropDownList();
            f.FillPinDropDownList_7_12(Db.Name, S, ref ddl, "J1");
            // Item 0 is the placeholder, so J1's only survey is item 1.
            Assert.Equal("7/B", ddl.Items[1].Text);
            // The value is split on '/' with the numeric pin, pin and pin1 expected at indices 0,
            // 1 and 2, as the calls below pass them.
            string[] p = ddl.Items[1].Value.Split('/');
            int n = int.Parse(p[0]);

            // getRowCount counts the form7a rows of J1 for the year: the single tenancy row.
            Assert.Equal(1, f.getRowCount(Db.Name, S, "form7a", "J1", Y));
            Assert.Equal("Tenant J", Col(f.getData7A(Db.Name, S, "J1", n, p[1], p[2], E, E, E, E, E, E, E), "tenant_name"));
            // owner_name is expected as first, middle and last name joined by spaces.
            Assert.Equal("Asha Vijay More", Col(f.getLandOwner(Db.Name, S, "J1", n, p[1], p[2], E, E, E, E, E, E, E), "owner_name"));
            // getTotalArea returns a number, here the 3.5 seeded in form7_area for survey 7/B.
            Assert.Equal(3.5, f.getTotalArea(Db.Name, S, "J1", n, p[1], p[2], E, E, E, E, E, E, E));
        }

        /// <summary>The list fillers give the surveys or mutations not yet entered in the register for the year (notIn), or those entered.</summary>
        [Theory]
        [InlineData("FillPinDropDownList", true, Y, "2,3")]
        [InlineData("FillPinDropDownList", false, Y, "1/A")]
        [InlineData("FillPinDropDownList", true, "2022-23", "1/A,2,3")]
        [InlineData("FillPinDropDownList", false, "2022-23", "")]
        [InlineData("FillMutationDropDown", true, Y, "12,13")]
        [InlineData("FillMutationDropDown", false, Y, "11")]
        [InlineData("FillMutationDropDown", true, "2022-23", "11,12,13")]
        [InlineData("FillMutationDropDown6B", true, Y, "11,13")]
        [InlineData("FillMutationDropDown6B", false, Y, "12")]
        [InlineData("FillMutationDropDownType", true, Y, "13")]
        [InlineData("FillMutationDropDownType", false, Y, "11")]
        [InlineData("FillMutationDropDown6D", true, Y, "11,12")]
        [InlineData("FillMutationDropDown6D", false, Y, "13")]
        public void ListFillersFollowNotInAndYear(string method, bool notIn, string year, string expected)
        {
            // Form1a holds survey 1/A for Y, so notIn lists 2,3 and the opposite lists 1/A. For
            // 2022-23 nothing is entered, so notIn lists all three and the other list is empty.
            // Mutation 11 is in form6c, 12 in form6b and 13 in form6d, which sets what each
            // mutation filler leaves out. FillMutationDropDownType with type 1 offers only 13, the
            // other type-1 mutation, 11, being entered.
            DropDownList d = new DropDownList();
            switch (method)
            {
                case "FillPinDropDownList": f.FillPinDropDownList(Db.Name, S, ref d, "form1a", C, notIn, year); break;
                case "FillMutationDropDown": f.FillMutationDropDown(Db.Name, S, ref d, "form6c", C, notIn, year); break;
                case "FillMutationDropDown6B": f.FillMutationDropDown6B(Db.Name, S, ref d, C, notIn, year); break;
                case "FillMutationDropDownType": f.FillMutationDropDownType(Db.Name, S, ref d, "form6c", C, notIn, 1, year); break;
                case "FillMutationDropDown6D": f.FillMutationDropDown6D(Db.Name, S, ref d, "form6d", C, notIn, year); break;
            }
            Assert.Equal(expected, Items(d));
        }

        /// <summary>On insert the deceased offered are the mutation's holders not yet entered in 6C; a survey with every land type entered has none left.</summary>
        [Theory]
        [InlineData(11, "insert", "")]
        [InlineData(12, "insert", "Sita Ram Patil")]
        public void DeathPersonsOnInsertAreTheMutationsHoldersNotYetEntered(int mutNo, string operation, string expected)
        {
            // Mutation 11's only holder already has a 6C death entry under the same full name, so
            // nothing is offered. Mutation 12's holder has no such entry and is listed.
            Assert.Equal(expected, List(d => f.FillDeathPersonsDropDown(Db.Name, S, ref d, "form6c", C, mutNo, operation)));
        }

        [Fact]
        public void LandTypeListSaysWhenEveryTypeIsEntered()
        {
            // Survey 3 has form2 rows for both seeded land types, 1 and 2, so no item is left and
            // the returned message is the whole string.
            Assert.Equal("All Types are already inserted for this Pin", Radio(r => f.FillLandTypeRadioButtonList(Db.Name, S, ref r, C, 3, "3", E, E, E, E, E, E, E, E, 0, Y)));
        }

        [Fact]
        public void UpdateKhataRenumbersTheHolderThe712And8AAndKeepsTheHistory()
        {
            // Village U1 has one holder and one 7/12 khata K5, plus two 8A rows, K5 and K8, so the
            // checks can show that only rows with the old number change.
            Db.Exec(@"SET search_path TO t_forms1a; DELETE FROM holder_detail WHERE ccode = 'U1'; DELETE FROM form7_khata WHERE ccode = 'U1';
DELETE FROM form8a WHERE ccode = 'U1'; DELETE FROM khata_history WHERE ccode = 'U1';
INSERT INTO holder_detail (ccode, khata_no) VALUES ('U1','K5'); INSERT INTO form7_khata (ccode, khata_no) VALUES ('U1','K5');
INSERT INTO form8a (ccode, khata_no) VALUES ('U1','K5'), ('U1','K8');");

            // The call is expected to return 1. The checks that follow read the tables straight
            // rather than through the library.
            Assert.Equal(1, f.UpdateKhata(Db.Name, S, "U1", "K5", "K6"));

            Assert.Equal("K6", Db.Scalar("SELECT new_khata_no FROM t_forms1a.holder_detail WHERE ccode = 'U1'"));
            Assert.Equal("K6", Db.Scalar("SELECT khata_no FROM t_forms1a.form7_khata WHERE ccode = 'U1'"));
            // Only the 8A row with K5 is renumbered, and K8 stays as it was.
            Assert.Equal("K6,K8", Db.Scalar("SELECT string_agg(khata_no, ',' ORDER BY khata_no) FROM t_forms1a.form8a WHERE ccode = 'U1'"));
            // khata_history records the change as old and new number, K5>K6.
            Assert.Equal("K5>K6", Db.Scalar("SELECT old_khata_no || '>' || new_khata_no FROM t_forms1a.khata_history WHERE ccode = 'U1'"));
        }

        /// <summary>The masters' inserts add the row; one that fails (a schema without the table) gives 0.</summary>
        [Fact]
        public void InsertIrrSourceAndWaterUsageAddTheRowOrGiveZero()
        {
            // finally removes code 60 from both masters even when an assertion fails, so the rest
            // of the run sees the masters as seeded.
            try
            {
                // Any non-zero result counts as success. The apostrophe in the name must come back
                // unchanged from m_irrsource.
                Assert.NotEqual(0, f.InsertIrrSource(Db.Name, S, 60, "Canal's", "2024-02-01"));
                Assert.NotEqual(0, f.InsertWaterUsage(Db.Name, S, 60, "Cattle"));
                Assert.Equal("Canal's", Db.Scalar("SELECT water_supply_name FROM t_forms1a.m_irrsource WHERE water_supply_code = 60"));
                Assert.Equal("Cattle", Db.Scalar("SELECT water_usage FROM t_forms1a.m_waterusage WHERE water_usage_code = 60"));
                // t_forms1a_none is a schema without these tables, and the test expects 0 from
                // each insert instead of an exception.
                Assert.Equal(0, f.InsertIrrSource(Db.Name, "t_forms1a_none", 61, "Tank", "2024-02-01"));
                Assert.Equal(0, f.InsertWaterUsage(Db.Name, "t_forms1a_none", 61, "Garden"));
            }
            finally
            {
                Db.Exec("DELETE FROM t_forms1a.m_irrsource WHERE water_supply_code = 60; DELETE FROM t_forms1a.m_waterusage WHERE water_usage_code = 60");
            }
        }
    }
}
