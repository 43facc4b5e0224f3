/*
 * Drives the getters and list fillers of clsForms and clsReport against one seeded village and
 * checks what they return, then checks the methods that write receipts, audit rows, sessions,
 * rates and records. Every test instance first selects the schema and then forces a one-time seed
 * shared by the whole test run. Get and Fill turn a job name into one call with the village's
 * fixed arguments, so each theory row only names the job and the values it expects. Read results
 * are compared as one column's values joined by '|' in the order returned, so row order is checked
 * as well. Tests that write use village codes of their own and delete those codes first, so a
 * rerun starts from the same state.
 */
using System;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;
using Npgsql;
using TORTERIO.WebLMISLibrary;
using Xunit;

namespace Tests
{
    /// <summary>clsForms and clsReport as a forms page calls them: database Db.Name, schema t_forms, village 501 of year 2023-24.</summary>
    public class FormsTests
    {
        /// <summary>
        /// S is the schema, V the village code and Y the year used by almost every call; Linkage
        /// names the second database, which holds the state-wide district list.
        /// </summary>
        private const string S = "t_forms", V = "501", Y = "2023-24", Linkage = "LinkageDB_cj_new";
        /// <summary>
        /// Lazy in its default thread-safe mode runs Seed at most once per process, although xUnit
        /// builds a new FormsTests for every test; if Seed throws, that exception is cached and
        /// rethrown for every later test instead of inserting again.
        /// </summary>
        private static readonly Lazy<bool> seeded = new Lazy<bool>(Seed);
        private readonly clsForms forms = new clsForms();

        public FormsTests()
        {
            Db.Schema(S);
            // Reading Value is what triggers the seed. Seed only ever returns true, so this assert
            // can fail only through an exception thrown by the seed.
            Assert.True(seeded.Value);
        }

        /// <summary>One village's forms, read (never changed) by the tests below; tests that write use villages of their own.</summary>
        private static bool Seed()
        {
            // Khata 12 has two holders and khata 3 has one, while the pin 99 row is marked 'Y' and
            // the expected lists leave it out. Form9 book 1 holds receipts 1 and 2 (100 and 50,
            // challan 1) and book 2 holds receipt 3 (25, no challan); form9a holds 30 and 70. The
            // rcis_uni rows are deleted before they are inserted, so a second run does not add
            // duplicates.
            Db.Exec(@"SET search_path TO t_forms;
INSERT INTO m_village_census (ccode, village_name, zp_rate, vp_rate) VALUES ('501', 'Gaon', 50, 20);
INSERT INTO m_officermast (username, ccode, user_type) VALUES ('talathi1', '501', '1');
INSERT INTO fpusers1 (username, fullname, user_type, mobileno) VALUES ('talathi1', 'Talathi One', '1', '9800000000');
INSERT INTO fpusers (username, password) VALUES ('talathi1', 'secret');
INSERT INTO form7_khata (ccode, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, khata_no, fname, mname, lname, topan_name, total_area_h, potkharaba, marked) VALUES
 ('501','10','1','','','','','','','','12','Ram','Hari','Patil','',1.0,0.05,'N'), ('501','10','1','','','','','','','','12','Sita','Ram','Patil','',0.5,0.05,'N'),
 ('501','11','','','','','','','','','3','Ganesh','Vasant','Joshi','',2,0,'N'), ('501','99','','','','','','','','','4','Old','Man','Gone','',1,0,'Y');
INSERT INTO form7_area (ccode, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, total_area_h, net_culti_area_h, na_area_h, potkharaba_a_h, potkharaba_b_h)
 VALUES ('501','10','1','','','','','','','',1.6,1.5,0,0.1,0);
INSERT INTO form8a (ccode, khata_no, pin, pin1, total_area_h, total_assessment, dumala) VALUES
 ('501','12','10','1',1.5,20,'N'), ('501','12','15','',0.5,5,'Y'), ('501','3','11','',2,30,'N');
INSERT INTO form4 (ccode, year, khata_no, fname, mname, lname, amount, details) VALUES
 ('501','2023-24','12','Ram','Hari','Patil',40,'fee'), ('501','2023-24','12','Sita','Ram','Patil',10,'fine');
INSERT INTO form8b (ccode, year, khata_no, index_no, area_type, jamin_mahsul, na_amount, zp_amount, gp_amount, thakbaki, jada_vasuli, nuksan) VALUES
 ('501','2023-24','12',1,'J',20,5,10,4,7,2,1), ('501','2023-24','3',2,'B',30,0,15,6,0,0,0);
INSERT INTO form9 (ccode, year, book_no, receipt_no, receipt_date, khata_no, name, amount, challan_no) VALUES
 ('501','2023-24',1,1,'2023-05-01','12','Ram Hari Patil',100,1), ('501','2023-24',1,2,'2023-05-01','12','Ram Hari Patil',50,1),
 ('501','2023-24',2,3,'2023-05-02','3','Ganesh Vasant Joshi',25,NULL);
INSERT INTO form9a (ccode, year, book_no, receipt_no, receipt_date, khata_no, name, amount, content) VALUES
 ('501','2023-24',2,1,'2023-05-01','12','Ram Hari Patil',30,'fine'), ('501','2023-24',2,2,'2023-05-01','3','Ganesh Vasant Joshi',70,'fee');
INSERT INTO m_content (content) VALUES ('fine'), ('fee');
INSERT INTO form10 (ccode, year, challan_no, form_name, challan_date, receipt_from, receipt_to, amount) VALUES
 ('501','2023-24',1,'form9','2023-05-03',1,2,150), ('501','2023-24',2,'form9a','2023-05-03',1,2,100);
INSERT INTO form17 (ccode, year, num, details) VALUES ('501','2023-24',1,'first'), ('501','2023-24',2,'second');
INSERT INTO form18 (ccode, year, document_no, details) VALUES ('501','2023-24','D-1','letter');
INSERT INTO form20 (ccode, year, prakaran_no, entry_date, details) VALUES ('501','2023-24','P-1','2023-06-01','case');
INSERT INTO form21 (ccode, year, mandal, mandal_no, entry_date, details) VALUES ('501','2023-24','Mandal A','M1','2023-07-01','visit');
DELETE FROM rcis_uni.marquee_text; INSERT INTO rcis_uni.marquee_text (content) VALUES ('Forms open');
DELETE FROM rcis_uni.m_district_census WHERE district_code = 'f501'; DELETE FROM rcis_uni.m_taluka_census WHERE sch_name = 't_forms';
INSERT INTO rcis_uni.m_district_census (district_code, district_name, db_name) VALUES ('f501', 'Forms district', 'forms_db');
INSERT INTO rcis_uni.m_taluka_census (district_code, taluka_code, taluka_name, sch_name) VALUES ('f501', 't501', 'Forms taluka', 't_forms');");
            // the district list lives in the linkage database the class names, which scripts/db lays
            using (NpgsqlConnection cn = new NpgsqlConnection(Db.Connection.Replace(Db.Name, Linkage)))
            {
                // The connection string is the same except that its database name is swapped for
                // the linkage database.
                cn.Open();
                // The whole district table is replaced by one row, which is the value
                // district_data expects to read back.
                new NpgsqlCommand("DELETE FROM rcis_uni.m_district_census; INSERT INTO rcis_uni.m_district_census VALUES ('27', 'Pune', 'pune_db')", cn).ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>The values of one column of a data set's first table, joined by '|'.</summary>
        private static string Column(DataSet ds, string column)
        {
            // DBNull converts to an empty string, and a table with no rows also gives an empty
            // string; report_8a_not_holder relies on that.
            return string.Join("|", ds.Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToString(r[column])));
        }

        /// <summary>
        /// Every case returns directly from inside the switch, so control falls out of it only for
        /// a job name that no case lists.
        /// </summary>
        private DataSet Get(string job)
        {
            // Only the spSet case uses this list; that method takes it by ref and also returns a
            // data set.
            DropDownList ddl = new DropDownList();
            switch (job)
            {
                case "marquee": return forms.sp_get_marquee_text();
                case "district_data": return forms.sp_get_district_data();
                case "taluka_data": return forms.sp_taluka_data(Db.Name, S);
                case "village_data": return forms.sp_village_data(Db.Name, S);
                case "fpuser_data": return forms.sp_fpuser_data(Db.Name, S, "1", "talathi1");
                case "office_data": return forms.sp_office_data(Db.Name, S, "1", V);
                case "pass": return forms.getPass(Db.Name, S, "talathi1");
                case "receipt_from_to": return forms.spget_receipt_no_from_to(Db.Name, S, V, "1", Y);
                case "challans_of_form": return forms.spSet(Db.Name, ref ddl, S, V, "form9", Y, "spset_challan_no");
                case "8c_one_receipt": return forms.spset_form8c_dataset(Db.Name, S, V, Y, "R", "2");
                case "8c_all_receipts": return forms.spset_form8c_dataset(Db.Name, S, V, Y, "A", "");
                case "form9_area_type": return forms.sp_get_form9_area_type(Db.Name, S, V, "12");
                case "8d_day": return forms.spGet_8d(Db.Name, S, V, "2023-05-01", Y, "D");
                case "8d_to_date": return forms.spGet_8d(Db.Name, S, V, "2023-05-02", Y, "T");
                case "challan_of_receipt": return forms.spReturn_challan_no(Db.Name, S, V, 1, "form9", Y);
                // Book 1's highest receipt is 2, so 3 is expected as the next number; receipt 3
                // belongs to book 2 and does not count here.
                case "next_receipt_of_book": return forms.spReturn_receipt_no(Db.Name, S, V, 1, "form9");
                case "8a_khatas": return forms.spReturn_8a_khata_no(Db.Name, S, V, "form8a");
                case "form9_receipt": return forms.spReturnForm9DataSet(Db.Name, S, V, 2, "form9", Y);
                case "form10_challan": return forms.spReturnForm10DataSet(Db.Name, S, V, "1", Y, "form9");
                // The expected 30|25 matches khata 3's assessment of 30 and the sum of khata 12's
                // two form8a rows, 20 + 5.
                case "zp_gp_dataset": return forms.spReturnDataSet(Db.Name, S, V);
                case "zp_gp_rates": return forms.spReturnZpGpRates(Db.Name, S, V);
                case "jada_vasuli": return forms.sp_get_jada_vasuli_details(Db.Name, S, V, 12, Y);
                case "thakbaki": return forms.sp_get_thakbaki_details(Db.Name, S, V, 12, Y);
                case "na_details": return forms.sp_get_na_details(Db.Name, S, V, 12, Y);
                case "nuksan": return forms.sp_get_form8b_nuksan_details(Db.Name, S, V, 12, Y);
                case "form9_details": return forms.sp_get_form9_details(Db.Name, S, V, 12, Y);
                case "form4_details": return forms.sp_get_form4_details(Db.Name, S, V, 12, Y);
                case "bindumala": return forms.spReturnBinDumalaDetails(Db.Name, S, V);
                case "dumala": return forms.spReturnDumalaDetails(Db.Name, S, V);
                case "dumala_assessment": return forms.sp_get_dumala_assesment(Db.Name, S, V, 12);
                case "area_types": return forms.sp_get_area_type(Db.Name, S, V, Y);
                case "form10_of_receipt": return forms.sp_get_form10_details(Db.Name, S, V, 2, Y);
                case "form8b_data": return forms.sp_get_form8b_data(Db.Name, S, V, Y);
                // Form8b holds index numbers 1 and 2, so 3 is expected next.
                case "8b_next_index": return forms.sp_get_form8b_IndexNo(Db.Name, S, V, Y);
                case "challan_in_use": return forms.sp_get_form10_chalan_no(Db.Name, S, V, "1", Y);
                case "form9a_receipt": return forms.spget_form9a_receipt_no(Db.Name, S, V, "2", "2", Y);
                case "form9_receipt_of_book": return forms.spget_receipt_no_form9(Db.Name, S, V, "3", "2", Y);
                // Both totals cover receipts 1 to 2: 100 + 50 = 150 in form9 and 30 + 70 = 100 in
                // form9a.
                case "form9_total": return forms.spget_receipt_total(Db.Name, S, V, "1", "2", Y);
                case "form9a_total": return forms.spget_total_amount(Db.Name, S, V, "1", "2", Y);
                case "form20": return forms.spget_Form20_data(Db.Name, S, V, "2023-06-01", Y);
                case "form17": return forms.spget_form17_data(Db.Name, S, V, 2, Y);
                case "form4": return forms.spget_form4_data(Db.Name, S, V, "12", Y);
                case "form21": return forms.spget_form21_data(Db.Name, S, V, "M1", "2023-07-01", Y);
                case "select_state": return forms.funReturnDataSet(Db.Name, S + ".form17", "num", "ccode='501'", "num");
                case "select_tahsil": return forms.funReturnDataSetTahsil(Db.Name, S + ".form17", "num", "ccode='501'", "num");
                // The arguments are the village, pin 10, pin1 1, seven empty sub-pins and khata
                // 12; the two holders on that pin have areas 1.0 and 0.5.
                case "khata_area": return forms.funReturnDataSet(Db.Name, S, V, "10", "1", "", "", "", "", "", "", "", "12");
                // The holder-name overload is checked both ways below: a holder of khata 12 gets
                // the areas of both its pins, and a name that sits only on another khata gets no
                // rows.
                case "report_8a": return new clsReport().spreport8AKhata(Db.Name, S, V, "12");
                case "report_8a_holder": return new clsReport().spreport8AKhata(Db.Name, S, V, "12", "Sita Ram Patil");
                case "report_8a_not_holder": return new clsReport().spreport8AKhata(Db.Name, S, V, "12", "Ganesh Vasant Joshi");
                case "report_names": return new clsReport().spreport8A_names(Db.Name, S, V);
            }
            throw new ArgumentException(job);
        }

        /// <summary>
        /// Each row gives a job, the column to read and the expected values in the getter's own
        /// order. For example, form8b_data comes back by index, 12 then 3, while 8a_khatas comes
        /// back as 3 then 12. 8d_day with mode D expects the four receipts of the first day across
        /// form9 and form9a; 8d_to_date with mode T and the next day also includes receipt 3's 25.
        /// </summary>
        [Theory]
        [InlineData("marquee", "content", "Forms open")]
        [InlineData("district_data", "district_name", "Pune")]
        [InlineData("taluka_data", "taluka_name", "Forms taluka")]
        [InlineData("village_data", "village_name", "Gaon")]
        [InlineData("fpuser_data", "fullname", "Talathi One")]
        [InlineData("office_data", "mobileno", "9800000000")]
        [InlineData("pass", "password", "secret")]
        [InlineData("receipt_from_to", "receipt_to", "2")]
        [InlineData("challans_of_form", "challan_no", "1")]
        [InlineData("8c_one_receipt", "amount", "50")]
        [InlineData("8c_all_receipts", "receipt_no", "1|2|3")]
        [InlineData("form9_area_type", "area_type", "J")]
        [InlineData("8d_day", "amount", "100|50|30|70")]
        [InlineData("8d_to_date", "amount", "100|50|30|70|25")]
        [InlineData("challan_of_receipt", "challan_no", "1")]
        [InlineData("next_receipt_of_book", "receipt_no", "3")]
        [InlineData("8a_khatas", "khata_no", "3|12")]
        [InlineData("form9_receipt", "amount", "50")]
        [InlineData("form10_challan", "amount", "150")]
        [InlineData("zp_gp_dataset", "assessment", "30|25")]
        [InlineData("zp_gp_rates", "vp_rate", "20")]
        [InlineData("jada_vasuli", "jada_vasuli", "2")]
        [InlineData("thakbaki", "thakbaki", "7")]
        [InlineData("na_details", "na_amount", "5")]
        [InlineData("nuksan", "nuksan", "1")]
        [InlineData("form9_details", "jamin_mahsul", "20")]
        [InlineData("form4_details", "form4_amount", "50")]
        [InlineData("bindumala", "khata_no", "3|12")]
        [InlineData("dumala", "khata_no", "12")]
        [InlineData("dumala_assessment", "dumala_assessment", "5")]
        [InlineData("area_types", "area_type", "B|J")]
        [InlineData("form10_of_receipt", "challan_no", "1|2")]
        [InlineData("form8b_data", "khata_no", "12|3")]
        [InlineData("8b_next_index", "index_no", "3")]
        [InlineData("challan_in_use", "challan_no", "1")]
        [InlineData("form9a_receipt", "amount", "70")]
        [InlineData("form9_receipt_of_book", "amount", "25")]
        [InlineData("form9_total", "total", "150")]
        [InlineData("form9a_total", "total", "100")]
        [InlineData("form20", "prakaran_no", "P-1")]
        [InlineData("form17", "details", "second")]
        [InlineData("form4", "amount", "40|10")]
        [InlineData("form21", "details", "visit")]
        [InlineData("select_state", "num", "1|2")]
        [InlineData("select_tahsil", "num", "1|2")]
        [InlineData("khata_area", "nave_area", "1.0|0.5")]
        [InlineData("report_8a", "pin", "10|15")]
        [InlineData("report_8a_holder", "total_area_h", "1.5|0.5")]
        [InlineData("report_8a_not_holder", "pin", "")]
        [InlineData("report_names", "fname", "Ganesh|Ram|Sita")]
        public void GetterReturnsTheVillagesRows(string job, string column, string expected)
        {
            // Get throws for an unknown job, so a misspelt row fails instead of passing on an
            // empty result.
            Assert.Equal(expected, Column(Get(job), column));
        }

        /// <summary>
        /// Each method called here fills the list it receives by ref, and the test reads only that
        /// list.
        /// </summary>
        private DropDownList Fill(string job)
        {
            DropDownList ddl = new DropDownList();
            switch (job)
            {
                case "villages_of_user": forms.spSetDropDownList(Db.Name, ref ddl, S, "talathi1", "spsetvillages"); break;
                case "khatas": forms.spSetDropDownList(Db.Name, ref ddl, S, V, "spset_khata_no"); break;
                case "khatas_9": forms.spset_9_9a_khata_no(Db.Name, ref ddl, S, V, Y, "form9"); break;
                case "khatas_8b": forms.spSetDropDownList_8b_khata_no(Db.Name, ref ddl, S, V, Y); break;
                case "khatas2": forms.spSetDropDownList2(Db.Name, ref ddl, S, V, "", "spset_khata_no", Y); break;
                case "khatas2_land_type": forms.spSetDropDownList2(Db.Name, ref ddl, S, V, "J", "spset_khata_no_with_land_type", Y); break;
                case "contents": forms.spSetDropDownList2(Db.Name, ref ddl, S, V, "", "spset_content", Y); break;
                case "challans_9a": forms.spSetDropDownList2(Db.Name, ref ddl, S, V, "", "form9a", Y); break;
                case "khatas_form4": forms.spset_khata_no_form4(Db.Name, ref ddl, S, V, Y); break;
                case "khatas_ddl": forms.spSetKhataNoDdl(Db.Name, ref ddl, S, V, "", ""); break;
                case "receipts_of_payer": forms.spget_form9_receipt_no(Db.Name, ref ddl, S, V, "12", "Ram Hari Patil", Y); break;
                case "khatas_8a": forms.spSet_8a_khata_no(Db.Name, ref ddl, S, V, "form8a"); break;
                case "holders_7": forms.spSetDropDownList3(Db.Name, ref ddl, S, "form7_khata", V, "12", Y); break;
                case "payers_9": forms.spSetDropDownList3(Db.Name, ref ddl, S, "form9", V, "3", Y); break;
                case "names_form4": forms.spset_khata_form4_names(Db.Name, ref ddl, S, V, "12", Y); break;
                case "books_new": forms.spSetDropDownList5(Db.Name, ref ddl, S, V, "form9", "3", "N", Y); break;
                case "books_of_khata": forms.spSetDropDownList5(Db.Name, ref ddl, S, V, "form9", "3", "U", Y); break;
                case "pins": forms.spSetDropDownList6(Db.Name, ref ddl, S); break;
                case "pins7": forms.spSetDropDownList7(Db.Name, ref ddl, S); break;
                case "receipts_of_book": forms.spSetDropDownList6(Db.Name, ref ddl, S, V, "12", 1, "form9", Y); break;
                case "names": forms.spSetDropDownListnames(Db.Name, ref ddl, S, V); break;
                case "khatas_of_name": forms.spreport8AKhata(Db.Name, ref ddl, S, V, "Sita", "Ram", "Patil"); break;
                case "form17_nums": forms.spget_form17_num(Db.Name, ref ddl, S, V, Y); break;
                case "form18_docs": forms.spget_form18_document_no(Db.Name, ref ddl, S, V, Y); break;
                case "prakarans": forms.spget_prakaran_no(Db.Name, ref ddl, S, V, Y); break;
                case "receipts_9a": forms.spset_form9a_receipt_no(Db.Name, ref ddl, S, V, Y); break;
                case "mandal_nos": forms.spget_mandal_no(Db.Name, ref ddl, S, V, "Mandal A", Y); break;
                case "mandals": forms.spget_mandal_data(Db.Name, ref ddl, S, V, Y); break;
                default: throw new ArgumentException(job);
            }
            return ddl;
        }

        /// <summary>
        /// The expected items leave out the prompt at index 0, which is checked separately.
        /// books_new gives both form9 books, while books_of_khata gives only book 2, the one khata
        /// 3 used. pins leaves out the marked pin 99.
        /// </summary>
        [Theory]
        [InlineData("villages_of_user", "Gaon")]
        [InlineData("khatas", "3|12")]
        [InlineData("khatas_9", "3|12")]
        [InlineData("khatas_8b", "12|3")]
        [InlineData("khatas2", "3|12")]
        [InlineData("khatas2_land_type", "12")]
        [InlineData("contents", "fee|fine")]
        [InlineData("challans_9a", "2")]
        [InlineData("khatas_form4", "12")]
        [InlineData("khatas_ddl", "3|12")]
        [InlineData("receipts_of_payer", "1|2")]
        [InlineData("khatas_8a", "3|12")]
        [InlineData("holders_7", "Ram Hari Patil|Sita Ram Patil")]
        [InlineData("payers_9", "Ganesh Vasant Joshi")]
        [InlineData("names_form4", "Ram Hari Patil|Sita Ram Patil")]
        [InlineData("books_new", "1|2")]
        [InlineData("books_of_khata", "2")]
        [InlineData("pins", "10|11")]
        [InlineData("pins7", "10|11")]
        [InlineData("receipts_of_book", "1|2")]
        [InlineData("names", "Ganesh Vasant Joshi|Ram Hari Patil|Sita Ram Patil")]
        [InlineData("khatas_of_name", "12")]
        [InlineData("form17_nums", "1|2")]
        [InlineData("form18_docs", "D-1")]
        [InlineData("prakarans", "P-1")]
        [InlineData("receipts_9a", "1|2")]
        [InlineData("mandal_nos", "M1")]
        [InlineData("mandals", "Mandal A")]
        public void DropDownListsTheVillagesChoicesAfterThePrompt(string job, string expected)
        {
            DropDownList ddl = Fill(job);
            // Every filler must put the same prompt text first, before any data item.
            Assert.Equal("--निवडा--", ddl.Items[0].Text);
            // Skip(1) drops the prompt; a list holding only the prompt would give an empty string
            // and fail every row.
            Assert.Equal(expected, string.Join("|", ddl.Items.Cast<ListItem>().Skip(1).Select(i => i.Text)));
        }

        [Fact]
        public void StateListsHoldTheDistrictDatabaseAndTodaysDate()
        {
            // Contains rather than Equal, because the district list may hold more rows than the
            // seeded one.
            Assert.Contains("forms_db", Column(forms.sp_get_dbname(), "db_name").Split('|'));
            // Only the date is compared, so the database's current date has to equal the test
            // machine's date.
            Assert.Equal(DateTime.Today, Convert.ToDateTime(forms.sp_get_current_date(Db.Name).Tables[0].Rows[0][0]));
        }

        [Theory]
        [InlineData("601", 5, "6")]
        [InlineData("602", 0, "1")]
        public void ReceiptNumberFollowsTheLastOneOfTheYear(string ccode, int last, string next)
        {
            // generate_series(1, last) writes receipts 1 up to last in book 1; with last 0 the
            // series is empty and nothing is inserted.
            Db.Exec("DELETE FROM t_forms.form9 WHERE ccode = @p0; INSERT INTO t_forms.form9 (ccode, year, book_no, receipt_no, amount) "
                + "SELECT @p0, @p1, 1, n, 10 FROM generate_series(1, @p2) n", ccode, Y, last);
            // Five existing receipts lead to 6, and a village with none leads to 1.
            Assert.Equal(next, Column(forms.getReceiptNo(Db.Name, S, "form9", ccode, Y), "receipt_no"));
        }

        /// <summary>
        /// Only form4 has rows for the village in Y, so only that case gives a message. The same
        /// table in a year with no rows, and forms with no seeded rows, give an empty string.
        /// </summary>
        [Theory]
        [InlineData("form4", Y, "४")]
        [InlineData("form4", "1999-00", "")]
        [InlineData("form3", Y, "")]
        [InlineData("form7b", Y, "")]
        [InlineData("form10a", Y, "")]
        public void UserDataNamesTheFormsHoldingEntries(string table, string year, string message)
        {
            Assert.Equal(message, forms.sp_get_user_data(Db.Name, S, table, year, V));
        }

        [Fact]
        public void CarryForwardCopiesLastYearsRowsIntoTheYear()
        {
            // The row from two years back must stay where it is; only the two rows from the year
            // before Y should appear under Y.
            Db.Exec("DELETE FROM t_forms.form4 WHERE ccode = '603'; INSERT INTO t_forms.form4 (ccode, year, khata_no, amount) VALUES "
                + "('603', '2021-22', '1', 5), ('603', '2022-23', '7', 40), ('603', '2022-23', '8', 60)");
            forms.sp_carry_forward(Db.Name, S, "form4", "ccode,khata_no,amount", "603", Y);
            // 7:40|8:60 shows that both of the previous year's rows were copied with their
            // amounts, and that nothing else is in Y for this village.
            Assert.Equal("7:40|8:60", string.Join("|", Db.Query("SELECT khata_no || ':' || amount AS r FROM t_forms.form4 WHERE ccode = '603' "
                + "AND year = @p0 ORDER BY khata_no", Y).Rows.Cast<DataRow>().Select(r => r[0])));
        }

        [Theory]
        [InlineData(true, "Y", "N")]
        [InlineData(false, "N", "N")]
        [InlineData(null, "N", "U")]
        public void LoginIsAuditedAsTheLastEntry(bool? flag, string status, string operation)
        {
            // A null flag adds nothing to the string, so the three cases use different user ids
            // and never read each other's audit rows.
            string user = "audit_" + flag;
            // Null takes the plain-text overload, which is expected to record status N and
            // operation U. The other cases pass the user name encrypted, but the row is then
            // looked up by the plain name, so it has to be stored decrypted.
            if (flag == null) forms.sp_login_audit(Db.Name, S, user, "pw", "10.0.0.9");
            else forms.sp_login_audit1(Db.Name, S, forms.EncryptData(user), "10.0.0.9", flag.Value);
            DataRow row = Db.Query("SELECT id, ip_address, login_status, operation FROM t_forms.login_audit WHERE user_id = @p0 ORDER BY id DESC LIMIT 1", user).Rows[0];
            Assert.Equal(new object[] { "10.0.0.9", status, operation }, new[] { row[1], row[2], row[3] });
            // The row just written has the highest id, so the max-id getter has to return that
            // same value.
            Assert.Equal(row[0].ToString(), Column(forms.sp_get_maxId(Db.Name, S), "max_id"));
        }

        [Theory]
        [InlineData("talathi1")]
        [InlineData("")]
        public void EncryptedTextDecryptsToItself(string text)
        {
            string secret = forms.EncryptData(text);
            // Empty input may encrypt to empty text, so a changed value is required only for
            // non-empty text.
            Assert.True(text == "" || secret != text);
            Assert.Equal(text, forms.DecryptString(secret));
        }

        [Fact]
        public void LoginSessionIsKeptStateWideAndMovedToTheNewSession()
        {
            // Deleting first lets Single below prove that LoginUpdate changed the inserted row
            // instead of adding a second one.
            Db.Exec("DELETE FROM rcis_uni.login_echawadi WHERE user_id = 'forms_user'");
            forms.LoginInsert(Db.Name, S, "s-1", "10.0.0.1", "2024-01-02 10:00:00", "forms_user", Y, "Pune", "Haveli");
            forms.LoginUpdate(Db.Name, S, "s-2", "10.0.0.2", "2024-01-03 11:00:00", "forms_user", "2024-25");
            DataTable t = Db.Query("SELECT session_id, ip_address, year, db_name, sch_name, district_name, login_time FROM rcis_uni.login_echawadi WHERE user_id = 'forms_user'");
            // Session, address, year and login time come from the update, while the database,
            // schema and district come from the insert and have to survive it.
            Assert.Equal(new object[] { "s-2", "10.0.0.2", "2024-25", Db.Name, S, "Pune", new DateTime(2024, 1, 3, 11, 0, 0) }, t.Rows.Cast<DataRow>().Single().ItemArray);
        }

        [Theory]
        [InlineData("N", "611", "1.5|2.5")]
        [InlineData("U", "612", "1.5|2.5")]
        [InlineData("D", "613", "0|0")]
        public void ZpRatesAreSetOrCleared(string operation, string ccode, string rates)
        {
            // Both rates start at 9, so a change shows whichever operation runs.
            Db.Exec("DELETE FROM t_forms.m_village_census WHERE ccode = @p0; INSERT INTO t_forms.m_village_census (ccode, zp_rate, vp_rate) VALUES (@p0, 9, 9)", ccode);
            // N and U both store the given 1.5 and 2.5, while D is expected to zero both rates.
            forms.InsertFormzp(Db.Name, S, ccode, 1.5m, 2.5m, operation, new Label());
            DataRow r = Db.Query("SELECT zp_rate, vp_rate FROM t_forms.m_village_census WHERE ccode = @p0", ccode).Rows[0];
            // The format "0.##" drops trailing zeros, so 1.50 prints as 1.5 and zero prints as 0.
            Assert.Equal(rates, Convert.ToDecimal(r[0]).ToString("0.##") + "|" + Convert.ToDecimal(r[1]).ToString("0.##"));
        }

        [Fact]
        public void RecordIsInsertedUpdatedAndReadBackBothWays()
        {
            Db.Exec("DELETE FROM t_forms.form18 WHERE ccode = '621'");
            // The values are passed as SQL text that is already quoted, in the same order as the
            // column list.
            forms.funInserSingleRecord(Db.Name, S + ".form18", "ccode,year,document_no", "'621','2023-24','D-9'");
            // This call takes no database name, but its change has to show through the Db.Name
            // readers below.
            forms.funUpdateValue(S + ".form18", "details='filed'", "ccode='621'");
            Assert.Equal("D-9", forms.funReturnSingleValue(Db.Name, S + ".form18", "document_no", "ccode='621'", ""));
            // Both single-value readers are checked on the same row, one on the inserted column
            // and one on the updated column.
            Assert.Equal("filed", forms.funReturnSingleValue1(Db.Name, S + ".form18", "details", "ccode='621'", ""));
        }

        [Fact]
        public void LastYearAndTableColumnsAreMadeFromText()
        {
            // The padded input still has to give the previous year with no spaces around it.
            Assert.Equal("2022-23", forms.covertCurrentYearToLastYear(" 2023-24 "));
            // With a count of 2, only the first two of the three names become columns.
            Assert.Equal(new[] { "a", "b" }, forms.createTable(new DataTable(), "a,b,c", 2).Columns.Cast<DataColumn>().Select(c => c.ColumnName));
        }
    }
}
