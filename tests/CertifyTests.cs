/*
 * Runs the library's certification, pre-certification and entry methods against a PostgreSQL
 * schema and checks the rows they leave. Each certification test seeds a pending mutation with
 * Pending, adds 7/12 rows with Put712 and party rows with Put, then runs one method through
 * InTransaction on a command bound to a fresh transaction. Results are read back with One or
 * Db.Query. All helpers share the schema name S, and One rewrites "S." in its SQL to that schema.
 * Exchange, Attachment and OldKhataNames build setups used by several tests; a "verify_" prefix
 * sends their party rows to the verified-copy tables instead.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Web.UI.WebControls;
using Npgsql;
using TORTERIO.WebLMISLibrary;
using Xunit;

namespace Tests
{
    /// <summary>Certifying pending mutations into the 7/12, each on the caller's transaction, as the certifying page calls it.</summary>
    public class CertifyTests
    {
        /// <summary>
        /// Every table name the helpers build is this schema name, a dot, then the table.
        /// </summary>
        private readonly string S = Db.Schema("t_certify");
        /// <summary>
        /// The nine pin columns, in the order Pins and Mutation fill them; callers append this list
        /// last, so their value lists must end with Pins output.
        /// </summary>
        private const string PinCols = "pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8";

        /// <summary>The nine pins of a survey "10" or "10/2" as SQL values.</summary>
        private static string Pins(string survey)
        {
            // Padding with eight "/0" parts before splitting gives unspecified parts the value 0,
            // and Take(9) drops the extra padding: "10/2" becomes '10','2' followed by seven '0'.
            // Each part is emitted as a quoted text literal.
            return string.Join(",", (survey + "/0/0/0/0/0/0/0/0").Split('/').Take(9).Select(p => "'" + p + "'"));
        }

        /// <summary>
        /// Builds the INSERT by concatenation, so vals is raw SQL: text values need their own
        /// quotes and doubled apostrophes, as in 'D''Souza'.
        /// </summary>
        private void Put(string table, string cols, string vals)
        {
            Db.Exec("INSERT INTO " + S + "." + table + " (" + cols + ") VALUES (" + vals + ")");
        }

        /// <summary>A full 7/12 row: the survey's pins, its numeric pin, every number 0 unless given, khand_date set.</summary>
        private void Put712(string table, string ccode, string survey, string cols = "", string vals = "")
        {
            // numeric_pin is the survey's first part, inserted unquoted, so "10/2" gives
            // numeric_pin 10. Any extra cols and vals must start with a comma, because they are
            // appended directly after the pin list.
            Put(table, "ccode,numeric_pin," + PinCols + cols, "'" + ccode + "'," + survey.Split('/')[0] + "," + Pins(survey) + vals);
            // Lists every integer or numeric column of this table in schema S and turns each into
            // "col=coalesce(col,0)", so numeric columns the caller did not set become 0 rather
            // than NULL.
            string zeros = string.Join(",", Db.Query("SELECT column_name FROM information_schema.columns WHERE table_schema=@p0 AND table_name=@p1 AND data_type IN ('integer','numeric')", S, table)
                .Rows.Cast<DataRow>().Select(r => r[0] + "=coalesce(" + r[0] + ",0)"));
            // The update matches only on ccode, so it covers every row of that ccode in the table;
            // coalesce leaves values already set unchanged. Only for form7 does it also give an
            // empty khand_date a fixed value.
            Db.Exec("UPDATE " + S + "." + table + " SET " + zeros + (table == "form7" ? ",khand_date=coalesce(khand_date,'2020-01-01')" : "") + " WHERE ccode=@p0", ccode);
        }

        private object One(string sql, params object[] args)
        {
            return Db.Scalar(sql.Replace("S.", S + "."), args);
        }

        /// <summary>
        /// Builds the objCertify a certifying page would pass, splitting the survey into nine pins
        /// the same way Pins does. The mutation number goes into Val as text. User "tal1" matches
        /// the officer that Pending inserts and the hist_user the history assertions expect.
        /// </summary>
        private objCertify Mutation(string ccode, int mut, string survey)
        {
            string[] p = (survey + "/0/0/0/0/0/0/0/0").Split('/');
            return new objCertify { Database = Db.Name, Schema = S, Ccode = ccode, Val = mut.ToString(), Mut_type = "3", Vname = "Gaon", User = "tal1",
                Pin = p[0], Pin1 = p[1], Pin2 = p[2], Pin3 = p[3], Pin4 = p[4], Pin5 = p[5], Pin6 = p[6], Pin7 = p[7], Pin8 = p[8] };
        }

        /// <summary>Runs a certification on a command of the caller's transaction, then commits it or rolls it back.</summary>
        private static string InTransaction(Func<DbCommand, string> certify, bool commit = true)
        {
            // Opens a new connection for each call. The certification only receives the command,
            // so all its writes run in tx and are committed or rolled back here as one unit.
            using (NpgsqlConnection cn = new NpgsqlConnection(Db.Connection))
            {
                cn.Open();
                using (NpgsqlTransaction tx = cn.BeginTransaction())
                {
                    DbCommand cmd = cn.CreateCommand();
                    cmd.Transaction = tx;
                    string result = certify(cmd);
                    // The rollback test passes commit false. If certify throws, disposing the
                    // uncommitted transaction rolls it back.
                    if (commit) tx.Commit(); else tx.Rollback();
                    return result;
                }
            }
        }

        /// <summary>A pending mutation: register entry, its survey row in mut_kharedi, the pending flag on the ROR, the officers.</summary>
        private void Pending(string ccode, int mut, string survey, int orCode3 = 0)
        {
            // Two officers for the ccode: cir1 with user_type 1 and tal1 with user_type 2.
            Put("m_officermast", "ccode,username,user_type", "'" + ccode + "','cir1','1'");
            Put("m_officermast", "ccode,username,user_type", "'" + ccode + "','tal1','2'");
            // Register entry with mut_type 3 and mut_status_code 1; the certification tests expect
            // status 2 afterwards.
            Put("mutregister", "ccode,mut_no,mut_type,muktiar,mut_status_code", "'" + ccode + "'," + mut + ",3,'0',1");
            // or_code3 defaults to 0, and the closing and attachment setups pass 63 and 66.
            // or_code4 starts at 0, and AssertCertified expects 2 after certification.
            Put("mut_kharedi", "ccode,mut_no,or_code3,or_code4,remark," + PinCols, "'" + ccode + "'," + mut + "," + orCode3 + ",0,'Itar-M'," + Pins(survey));
            // The ROR row starts with pending flag 'T'; certification is expected to change it to
            // 'F'.
            Put("tblrordetails", "ccode,mutationno,pending_mut_flag," + PinCols, "'" + ccode + "'," + mut + ",'T'," + Pins(survey));
        }

        private void AssertCertified(string ccode, int mut)
        {
            // Neither query filters on pin, so when a mutation has several mut_kharedi rows, as in
            // Exchange, the check reads whichever row the scalar returns.
            Assert.Equal(2, One("SELECT or_code4 FROM S.mut_kharedi WHERE ccode=@p0 AND mut_no=@p1", ccode, mut));
            Assert.Equal("F", One("SELECT pending_mut_flag FROM S.tblrordetails WHERE ccode=@p0 AND mutationno=@p1", ccode, mut));
        }

        [Fact]
        public void SubdivisionMovesTheSellersRestAndTheNewSurveyIntoTheSevenTwelve()
        {
            Pending("SUB1", 101, "10");
            // The register row gets a NULL muktiar here instead of the '0' that Pending writes.
            Db.Exec("UPDATE " + S + ".mutregister SET muktiar = NULL WHERE ccode='SUB1'");   // as the entry forms write the register
            // The seller's khata 7 on survey 10 holds 1.0 under mutation 50.
            Put712("form7_khata", "SUB1", "10", ",khata_no,usrno,fname,total_area_h,mut_no", ",'7',1,'Ram',1.0,50");
            Put712("form8a", "SUB1", "10", ",khata_no,usrno,total_area_h", ",'7',1,1.0");
            // The seller row keeps seller_area_tot 0.6 of khata 7 under tenure 2; after
            // certifying, the rest row on pin1 '0' must hold 0.6.
            Put("mut_kharedi_seller", "ccode,mut_no,seller_khata_no,usrno,seller_usrno,tenure_code,seller_area_tot,anne,pai,na_assessment,seller_area_pot," + PinCols,
                "'SUB1',101,'7',1,53,2,0.6,1,0,2,0," + Pins("10"));
            Put("mut_kharedi_buyer", "ccode,mut_no,buyer_doc_type1,tenure_code," + PinCols, "'SUB1',101,61,2," + Pins("10/1"));
            // Buyer Shyam with document type 53 takes khata 8 with 0.4 on 10/1, khata type '1'.
            Put("mut_kharedi_buyer", "ccode,mut_no,buyer_doc_type1,fname,mname,lname,topan_name,buyer_khata_no,usrno,buyer_area_tot,na_assessment,buyer_anne,buyer_pai,buyer_area_pot,buyer_khata_type," + PinCols,
                "'SUB1',101,53,'Shyam','K','P','','8',1,0.4,1,0,0,0,'1'," + Pins("10/1"));

            Assert.Equal("true", InTransaction(cmd => new clsSubdivision().certifySub(Mutation("SUB1", 101, "10"), cmd)));

            DataRow rest = Db.Query("SELECT * FROM " + S + ".form7_khata WHERE ccode='SUB1' AND pin1='0' AND khata_no='7'").Rows[0];
            // The seller's row keeps its khata but has area 0.6 instead of 1.0 and mut_no 101,
            // while the previous mutation 50 is moved into old_mut_no.
            Assert.Equal(new object[] { 0.6m, 101, 50 }, new[] { rest["total_area_h"], rest["mut_no"], rest["old_mut_no"] });
            Assert.Equal(0.6m, One("SELECT total_area_h FROM S.form8a WHERE ccode='SUB1' AND pin1='0' AND khata_no='7'"));
            Assert.Equal(101, One("SELECT mut_no FROM S.form7 WHERE ccode='SUB1' AND pin='10' AND pin1='1'"));
            Assert.Equal("Shyam", One("SELECT fname FROM S.form7_khata WHERE ccode='SUB1' AND pin1='1' AND khata_no='8'"));
            // The buyer's area is expected in area_8a of the new khata's form8a row, not in
            // total_area_h.
            Assert.Equal(0.4m, One("SELECT area_8a FROM S.form8a WHERE ccode='SUB1' AND pin1='1' AND khata_no='8'"));
            Assert.Equal("8", One("SELECT khata_no FROM S.holder_detail WHERE ccode='SUB1' AND fname='Shyam'"));
            Assert.Equal(2, One("SELECT mut_status_code FROM S.mutregister WHERE ccode='SUB1' AND mut_no=101"));
            AssertCertified("SUB1", 101);
        }

        /// <summary>An owner who keeps no share (tenure 1, share 0): the khata is marked; a further owner's holding under a name with an apostrophe goes.</summary>
        [Fact]
        public void SubdivisionMarksTheKhataOfAnOwnerWhoKeepsNoShare()
        {
            Pending("SUB2", 102, "11");
            Put712("form7_khata", "SUB2", "11", ",khata_no,usrno,fname,mut_no", ",'7',1,'Ram',50");
            Put712("form7_khata", "SUB2", "12", ",khata_no,usrno,fname,mname,lname,topan_name", ",'8',1,'D''Souza','K','P',''");
            // Tenure 1 with seller_anne 0 is the owner who keeps no share.
            Put("mut_kharedi_seller", "ccode,mut_no,seller_khata_no,usrno,seller_usrno,tenure_code,seller_anne," + PinCols, "'SUB2',102,'7',1,53,1,0," + Pins("11"));
            Put("mut_kharedi_seller", "ccode,mut_no,seller_usrno,fname,mname,lname,topan_name," + PinCols, "'SUB2',102,91,'D''Souza','K','P',''," + Pins("12"));

            Assert.Equal("true", InTransaction(cmd => new clsSubdivision().certifySub(Mutation("SUB2", 102, "11"), cmd)));

            // The || concatenation is NULL if any part is NULL, so this also checks that marked,
            // mut_no and old_mut_no are all set: 'Y', 102 and the previous 50.
            Assert.Equal("Y 102 50", One("SELECT marked||' '||mut_no||' '||old_mut_no FROM S.form7_khata WHERE ccode='SUB2' AND pin='11' AND khata_no='7'"));
            Assert.Equal(0L, One("SELECT count(*) FROM S.form7_khata WHERE ccode='SUB2' AND pin='12'"));
            AssertCertified("SUB2", 102);
        }

        [Fact]
        public void AmalgamationDropsTheMergedSurveysHolderAndSetsTheJoinedArea()
        {
            Pending("AML1", 201, "20");
            Put712("form7_area", "AML1", "20", ",jirayat_area_h,mut_no", ",1.0,60");
            Put712("form7_khata", "AML1", "21", ",khata_no,usrno,fname,mname,lname,topan_name,mut_no", ",'4',1,'D''Souza','K','P','',60");
            Put712("form7_khata", "AML1", "20", ",khata_no,usrno,fname,mname,lname,topan_name,mut_no", ",'6',1,'Ram','K','P','',60");
            // The seller of khata 6 on survey 20 gives seller_area_tot 2.0, which becomes the
            // khata's total_area_h under mutation 201.
            Put("mut_kharedi_seller", "ccode,mut_no,seller_khata_no,usrno,seller_usrno,tenure_code,seller_area_tot,anne,pai,na_assessment,seller_area_pot," + PinCols,
                "'AML1',201,'6',1,53,2,2.0,1,0,2,0," + Pins("20"));
            Put("mut_kharedi_seller", "ccode,mut_no,seller_usrno,fname,mname,lname,topan_name," + PinCols, "'AML1',201,91,'D''Souza','K','P',''," + Pins("21"));
            // The row with document type 51 carries the joined area, 1.5 in jirayat and in total.
            // form7_area on survey 20 must then read 1.5, with mut_no 201 and the previous 60 in
            // old_mut_no.
            Put("mut_kharedi_buyer", "ccode,mut_no,buyer_doc_type1,jirayat_area_h,bagayat_area_h,tari_area_h,varkas_area_h,itar_area_h,buyer_area_culti,na_area_h,na_assessment,buyer_area_pot,buyer_area_pot2,judi,buyer_area_tot," + PinCols,
                "'AML1',201,51,1.5,0,0,0,0,1.5,0,0,0,0,0,1.5," + Pins("20"));
            Put("mut_kharedi_buyer", "ccode,mut_no,buyer_doc_type1,tenure_code," + PinCols, "'AML1',201,61,2," + Pins("20/1"));

            Assert.Equal("true", InTransaction(cmd => new clsAmalgamation().certifyAmal(Mutation("AML1", 201, "20"), cmd)));

            Assert.Equal(0L, One("SELECT count(*) FROM S.form7_khata WHERE ccode='AML1' AND pin='21'"));
            Assert.Equal(2.0m, One("SELECT total_area_h FROM S.form7_khata WHERE ccode='AML1' AND pin='20' AND khata_no='6' AND mut_no=201"));
            DataRow area = Db.Query("SELECT * FROM " + S + ".form7_area WHERE ccode='AML1' AND pin='20' AND pin1='0'").Rows[0];
            Assert.Equal(new object[] { 1.5m, 201, 60 }, new[] { area["jirayat_area_h"], area["mut_no"], area["old_mut_no"] });
            // The JOIN USING (ccode, pin, pin1) returns a value only if both tables have the pin1
            // '1' row.
            Assert.Equal("201 201", One("SELECT f.mut_no||' '||a.mut_no FROM S.form7 f JOIN S.form7_area a USING (ccode, pin, pin1) WHERE ccode='AML1' AND pin1='1'"));
            Assert.Equal(2, One("SELECT mut_status_code FROM S.mutregister WHERE ccode='AML1' AND mut_no=201"));
            AssertCertified("AML1", 201);
        }

        /// <summary>Closing a survey (or_code3 63): its holders are marked and the closed-khata row is added, by both certifications that do it.</summary>
        [Theory]
        [InlineData("CLS1", "sub")]
        [InlineData("CLS2", "amal")]
        public void ClosingASurveyMarksItsHoldersAndAddsTheClosedKhata(string ccode, string by)
        {
            // or_code3 63 on the mut_kharedi row marks the survey as being closed.
            Pending(ccode, 211, "22", 63);
            Put712("form7_khata", ccode, "22", ",khata_no,usrno,fname,mut_no", ",'5',1,'Ram',60");
            objCertify o = Mutation(ccode, 211, "22");
            // The return value is not checked; only the rows written afterwards are asserted.
            InTransaction(cmd => by == "sub" ? new clsSubdivision().certifySub(o, cmd) : new clsAmalgamation().certifyAmal(o, cmd));

            Assert.Equal("Y", One("SELECT marked FROM S.form7_khata WHERE ccode=@p0 AND khata_no='5'", ccode));
            // A khata '500001' row on survey 22 with mut_no 211, and a matching holder_detail row
            // with old_mut_no 211, are the closed-khata entries.
            Assert.Equal(211, One("SELECT mut_no FROM S.form7_khata WHERE ccode=@p0 AND khata_no='500001' AND pin='22'", ccode));
            Assert.Equal(211, One("SELECT old_mut_no FROM S.holder_detail WHERE ccode=@p0 AND khata_no='500001'", ccode));
        }

        /// <summary>Buyers taking new khatas (khata type 1) on one survey: each khata gets its own form 8A row with its own area.</summary>
        [Theory]
        [InlineData("NKH1", "sub")]
        [InlineData("NKH2", "amal")]
        public void EachNewKhataOfTheBuyersGetsItsOwnEightA(string ccode, string by)
        {
            Pending(ccode, 221, "23");
            string cols = "ccode,mut_no,buyer_doc_type1,fname,mname,lname,topan_name,buyer_khata_no,usrno,buyer_area_tot,na_assessment,buyer_anne,buyer_pai,buyer_area_pot,buyer_khata_type," + PinCols;
            // Both buyers are on 23/1 with khata type '1', Asha on khata 11 with 0.3 and Usha on
            // khata 12 with 0.2. The ordered string_agg must read "11 0.3,12 0.2", one form8a row
            // per khata.
            Put("mut_kharedi_buyer", cols, "'" + ccode + "',221,53,'Asha','K','P','','11',1,0.3,1,0,0,0,'1'," + Pins("23/1"));
            Put("mut_kharedi_buyer", cols, "'" + ccode + "',221,53,'Usha','K','P','','12',1,0.2,1,0,0,0,'1'," + Pins("23/1"));
            objCertify o = Mutation(ccode, 221, "23");
            InTransaction(cmd => by == "sub" ? new clsSubdivision().certifySub(o, cmd) : new clsAmalgamation().certifyAmal(o, cmd));

            Assert.Equal("11 0.3,12 0.2", One("SELECT string_agg(khata_no||' '||area_8a, ',' ORDER BY khata_no) FROM S.form8a WHERE ccode=@p0 AND pin1='1'", ccode));
        }

        /// <summary>Buyers joining khatas already held (khata type 0): the first khata of each survey gets the survey's form 8A row.</summary>
        [Fact]
        public void EachSurveyOfTheBuyersJoiningHeldKhatasGetsItsEightA()
        {
            Pending("HKH1", 222, "23");
            string cols = "ccode,mut_no,buyer_doc_type1,fname,mname,lname,topan_name,buyer_khata_no,usrno,buyer_area_tot,na_assessment,buyer_anne,buyer_pai,buyer_area_pot,buyer_khata_type," + PinCols;
            // Khata type '0' for all three buyers: Asha (11) and Usha (12) on 23/1, Nisha (13) on
            // 24/1. Only certifyAmal is run.
            Put("mut_kharedi_buyer", cols, "'HKH1',222,53,'Asha','K','P','','11',1,0.3,1,0,0,0,'0'," + Pins("23/1"));
            Put("mut_kharedi_buyer", cols, "'HKH1',222,53,'Usha','K','P','','12',1,0.2,1,0,0,0,'0'," + Pins("23/1"));
            Put("mut_kharedi_buyer", cols, "'HKH1',222,53,'Nisha','K','P','','13',1,0.4,1,0,0,0,'0'," + Pins("24/1"));
            InTransaction(cmd => new clsAmalgamation().certifyAmal(Mutation("HKH1", 222, "23"), cmd));

            // "23 11,24 13" means a single form8a row per survey, carrying survey 23's first khata
            // 11; Usha's khata 12 gets none.
            Assert.Equal("23 11,24 13", One("SELECT string_agg(pin||' '||khata_no, ',' ORDER BY pin) FROM S.form8a WHERE ccode='HKH1'"));
        }

        /// <summary>Two surveys of a pending exchange, each with its own 7/12 (survey A with every table).</summary>
        private void Exchange(string ccode, int mut)
        {
            Pending(ccode, mut, "30");
            // Pending gave survey 30 its mut_kharedi row; this adds the second survey 31 to the
            // same mutation, also with or_code4 0.
            Put("mut_kharedi", "ccode,mut_no,or_code4," + PinCols, "'" + ccode + "'," + mut + ",0," + Pins("31"));
            // Survey 30 gets rows in all five tables, while survey 31 has only form7 and
            // form7_khata. This lets the test see where rows that exist on only one side end up.
            Put712("form7", ccode, "30", ",local_name,mut_no", ",'A',70");
            Put712("form7_area", ccode, "30", ",jirayat_area_h", ",1.25");
            Put712("form7_khata", ccode, "30", ",khata_no,fname", ",'3','Ram'");
            Put712("form7_mut_no", ccode, "30", ",mutation_no", ",70");
            Put712("form7_orights", ccode, "30", ",tenant_name", ",'D''Souza Bank'");
            Put712("form7", ccode, "31", ",local_name,mut_no", ",'B',71");
            Put712("form7_khata", ccode, "31", ",khata_no,fname", ",'4','Shyam'");
        }

        [Fact]
        public void SurveyExchangeSwapsTheTwoSurveysSevenTwelveAndKeepsTheirHistory()
        {
            Exchange("EXC1", 301);
            Assert.Equal("true", InTransaction(cmd => new clsSurveyExchange().certifySurveyExchange(Mutation("EXC1", 301, "30"), cmd)));

            Assert.Equal("B", One("SELECT local_name FROM S.form7 WHERE ccode='EXC1' AND pin='30'"));
            Assert.Equal("A", One("SELECT local_name FROM S.form7 WHERE ccode='EXC1' AND pin='31'"));
            Assert.Equal("Shyam", One("SELECT fname FROM S.form7_khata WHERE ccode='EXC1' AND pin='30'"));
            Assert.Equal("Ram", One("SELECT fname FROM S.form7_khata WHERE ccode='EXC1' AND pin='31'"));
            Assert.Equal(1.25m, One("SELECT jirayat_area_h FROM S.form7_area WHERE ccode='EXC1' AND pin='31'"));
            Assert.Equal("D'Souza Bank", One("SELECT tenant_name FROM S.form7_orights WHERE ccode='EXC1' AND pin='31'"));
            // Only survey 30 had a form7_mut_no row; after the swap it sits on 31 with mutation_no
            // 70, and no row is left on 30.
            Assert.Equal("31 70", One("SELECT string_agg(pin||' '||mutation_no, ',') FROM S.form7_mut_no WHERE ccode='EXC1'"));
            // Both surveys' old form7 rows, local names A and B, are expected in form7_history
            // under mutation 301 and user tal1.
            Assert.Equal("301 tal1 A,B", One("SELECT min(hist_mut_no)||' '||min(hist_user)||' '||string_agg(local_name, ',' ORDER BY local_name) FROM S.form7_history WHERE ccode='EXC1'"));
            AssertCertified("EXC1", 301);
        }

        [Fact]
        public void ARolledBackCertificationLeavesTheSevenTwelveAndItsHistoryAsTheyWere()
        {
            Exchange("EXC2", 302);
            // Same setup as the exchange test, but the transaction is rolled back, so form7,
            // form7_khata, form7_history and or_code4 must be as they were seeded.
            InTransaction(cmd => new clsSurveyExchange().certifySurveyExchange(Mutation("EXC2", 302, "30"), cmd), commit: false);

            Assert.Equal("A", One("SELECT local_name FROM S.form7 WHERE ccode='EXC2' AND pin='30'"));
            Assert.Equal("Ram", One("SELECT fname FROM S.form7_khata WHERE ccode='EXC2' AND pin='30'"));
            Assert.Equal(0L, One("SELECT count(*) FROM S.form7_history WHERE ccode='EXC2'"));
            Assert.Equal(0, One("SELECT or_code4 FROM S.mut_kharedi WHERE ccode='EXC2' AND pin='30'"));
        }

        [Fact]
        public void SurveyExchangePrecertifyWritesTheExchangeIntoThePreTablesOnly()
        {
            Exchange("EXC3", 303);
            Assert.Equal("true", InTransaction(cmd => new clsSurveyExchange().precertifySurveyExchange(Mutation("EXC3", 303, "30"), cmd)));

            Assert.Equal("A", One("SELECT local_name FROM S.pre_form7 WHERE ccode='EXC3' AND pin='31'"));
            Assert.Equal("Ram", One("SELECT fname FROM S.pre_form7_khata WHERE ccode='EXC3' AND pin='31'"));
            Assert.Equal("31 70", One("SELECT string_agg(pin||' '||mutation_no, ',') FROM S.pre_form7_mut_no WHERE ccode='EXC3'"));
            Assert.Equal("A", One("SELECT local_name FROM S.form7 WHERE ccode='EXC3' AND pin='30'"));
            Assert.Equal(0L, One("SELECT count(*) FROM S.form7_history WHERE ccode='EXC3'"));
            Assert.Equal(0, One("SELECT or_code4 FROM S.mut_kharedi WHERE ccode='EXC3' AND pin='30'"));
        }

        /// <summary>
        /// Columns are added without a type, so they are string columns and the values added to
        /// rows are stored as text.
        /// </summary>
        private static DataTable Table(params string[] cols)
        {
            DataTable dt = new DataTable();
            foreach (string c in cols) dt.Columns.Add(c);
            return dt;
        }

        /// <summary>A survey exchange entry as the entry page hands it over: the mutation row and the two surveys' pins.</summary>
        private bool EnterExchange(string ccode, int mutNo, string information, Label label, params string[] surveys)
        {
            // Seeds the village's mut_no 40; the entry test expects the new mutation to get 41.
            Put("m_village_census", "ccode,mut_no", "'" + ccode + "',40");
            DataTable entry = Table("ccode", "mut_no", "mut_type", "mut_name", "c4", "c5", "c6", "c7", "ref_date1", "ref_date2", "user_name", "information", "information_original");
            // Mutation type 12, with the information text passed both as information and as
            // information_original.
            entry.Rows.Add(ccode, mutNo, 12, "adla badal", "", "", "", "", "2024-03-15", "2024-03-16", "tal1", information, information);
            DataTable pins = Table(PinCols.Split(','));
            // One pin row per survey, with the eight sub-pins '0'. When no survey is given the
            // table stays empty, which the failure test relies on.
            foreach (string survey in surveys)
                pins.Rows.Add(survey, "0", "0", "0", "0", "0", "0", "0", "0");
            // The label is passed by ref, and the method writes its outcome message into it.
            return new clsSurveyExchange().funInsertSurveyExchange(Db.Name, S, pins, entry, "tal1", ref label);
        }

        [Fact]
        public void SurveyExchangeEntryRegistersAPendingMutationUnderTheVillagesNextNumber()
        {
            Label label = new Label();
            Assert.True(EnterExchange("ENT1", 0, "exchange of 30 and 31, at the owners' wish", label, "30", "31"));

            // The label text ends with the number given to the new mutation, here 41.
            Assert.EndsWith(" 41", label.Text);
            Assert.Equal("12 03/15/2024 1", One("SELECT mut_type||' '||to_char(ref_date1,'MM/DD/YYYY')||' '||mut_status_code FROM S.mutregister WHERE ccode='ENT1' AND mut_no=41"));
            Assert.Equal("30,31", One("SELECT string_agg(pin, ',' ORDER BY pin) FROM S.mut_kharedi WHERE ccode='ENT1' AND mut_no=41"));
            Assert.Equal(2L, One("SELECT count(*) FROM S.mut_kharedi_buyer WHERE ccode='ENT1' AND mut_no=41"));
            // The information text, apostrophe included, is expected in mut_deal.
            Assert.Equal("exchange of 30 and 31, at the owners' wish", One("SELECT min(deal_text) FROM S.mut_deal WHERE ccode='ENT1' AND mut_no=41"));
            Assert.Equal("T", One("SELECT min(pending_mut_flag) FROM S.tblrordetails WHERE ccode='ENT1' AND mutationno=41"));
        }

        [Fact]
        public void AFailedSurveyExchangeEntryIsTakenBackAndReported()
        {
            Label label = new Label();
            // With no survey the entry must return false and show its failure message. No
            // mutregister or mut_kharedi rows may remain, so any partial writes have to be undone.
            Assert.False(EnterExchange("ENT2", 0, "no survey picked", label));

            Assert.Equal("माहिती साठवली नाही", label.Text);
            Assert.Equal(0L, One("SELECT count(*) FROM S.mutregister WHERE ccode='ENT2'"));
            Assert.Equal(0L, One("SELECT count(*) FROM S.mut_kharedi WHERE ccode='ENT2'"));
        }

        /// <summary>An attachment (japti, or_code3 66) whose attaching party is a buyer row of document type 57.</summary>
        private void Attachment(string ccode, int mut, string prefix = "")
        {
            Pending(ccode, mut, "40", 66);
            Put712("form7", ccode, "40", ",local_name", ",'A'");
            // The attaching party is a buyer row of document type 57 with tenure 5 and sub-code 1.
            // After certifying, these become other_rights_code 5 and other_rights_sub_code 1 under
            // the name D'Souza Bank.
            Put(prefix + "mut_kharedi_buyer", "ccode,mut_no,buyer_doc_type1,tenure_code,tenure_sub_code,buyer_name,usrno," + PinCols, "'" + ccode + "'," + mut + ",57,5,1,'D''Souza Bank',1," + Pins("40"));
            // With a prefix, the buyer row goes to verify_mut_kharedi_buyer and a matching
            // verify_mut_kharedi row is added. Without a prefix, the mut_kharedi row comes from
            // Pending.
            if (prefix != "") Put(prefix + "mut_kharedi", "ccode,mut_no,or_code3," + PinCols, "'" + ccode + "'," + mut + ",66," + Pins("40"));
        }

        [Fact]
        public void JaptiAddsTheAttachmentAsAnOtherRightAndKeepsTheHistory()
        {
            Attachment("JAP1", 401);
            Assert.Equal("true", InTransaction(cmd => new clsJapti().certifyJapti(Mutation("JAP1", 401, "40"), cmd)));

            DataRow right = Db.Query("SELECT * FROM " + S + ".form7_orights WHERE ccode='JAP1' AND pin='40'").Rows[0];
            Assert.Equal(new object[] { "D'Souza Bank", 5, 1, 401 }, new[] { right["tenant_name"], right["other_rights_code"], right["other_rights_sub_code"], right["mut_no"] });
            // The form7 row with local_name A must also appear in form7_history under mutation 401
            // and user tal1.
            Assert.Equal("401 tal1", One("SELECT hist_mut_no||' '||hist_user FROM S.form7_history WHERE ccode='JAP1' AND local_name='A'"));
            AssertCertified("JAP1", 401);
        }

        /// <summary>The pre-certification (from the mutation) and the talathi's (from its verified copy) fill pre_form7_orights, not the 7/12.</summary>
        [Theory]
        [InlineData("JAP2", false)]
        [InlineData("JAP3", true)]
        public void JaptiPrecertifyWritesThePreTableOnly(string ccode, bool verified)
        {
            Attachment(ccode, 402, verified ? "verify_" : "");
            objCertify o = Mutation(ccode, 402, "40");
            Assert.Equal("true", InTransaction(cmd => verified ? new clsJapti().talathi_certifyJapti(o, cmd) : new clsJapti().precertifyJapti(o, cmd)));

            DataRow right = Db.Query("SELECT * FROM " + S + ".pre_form7_orights WHERE ccode=@p0", ccode).Rows[0];
            // pin is expected as text "40" and numeric_pin as the integer 40, along with the
            // party's name, codes, mutation and usrno.
            Assert.Equal(new object[] { "40", 40, "D'Souza Bank", 5, 1, 402, 1 }, new[] { right["pin"], right["numeric_pin"], right["tenant_name"], right["other_rights_code"], right["other_rights_sub_code"], right["mut_no"], right["usrno"] });
            Assert.Equal(0L, One("SELECT count(*) FROM S.form7_orights WHERE ccode=@p0", ccode));
            // This reads the mut_kharedi row written by Pending, which must keep or_code4 0 on
            // both paths.
            Assert.Equal(0, One("SELECT or_code4 FROM S.mut_kharedi WHERE ccode=@p0", ccode));
        }

        /// <summary>Names added to an old khata: buyer rows with the khata they join.</summary>
        private void OldKhataNames(string ccode, int mut, string prefix = "")
        {
            Pending(ccode, mut, "50");
            Put712("form7", ccode, "50", ",local_name", ",'A'");
            Put712("form7_khata", ccode, "50", ",khata_no,fname,mname,lname,topan_name", ",'9','Ram','K','P',''");
            // The existing holder Ram starts in holder_detail with khata_type 0.
            Put("holder_detail", "ccode,khata_no,khata_type,fname,mname,lname,topan_name", "'" + ccode + "','9',0,'Ram','K','P',''");
            // Sita joins khata 9 as a buyer row with buyer_khata_type 1.
            Put(prefix + "mut_kharedi_buyer", "ccode,mut_no,fname,mname,lname,topan_name,khata_no,buyer_khata_type," + PinCols, "'" + ccode + "'," + mut + ",'Sita','R','P','','9',1," + Pins("50"));
            if (prefix != "") Put(prefix + "mut_kharedi", "ccode,mut_no," + PinCols, "'" + ccode + "'," + mut + "," + Pins("50"));
        }

        [Fact]
        public void AddNamesPutsTheNewNamesOnTheOldKhata()
        {
            OldKhataNames("ADN1", 501);
            Assert.Equal("true", InTransaction(cmd => new ClsAddNames().certifyOldKhataNames(Mutation("ADN1", 501, "50"), cmd)));

            Assert.Equal(501, One("SELECT mut_no FROM S.form7_khata WHERE ccode='ADN1' AND pin='50' AND khata_no='9' AND fname='Sita'"));
            Assert.Equal(501, One("SELECT old_mut_no FROM S.holder_detail WHERE ccode='ADN1' AND khata_no='9' AND fname='Sita'"));
            // After certifying, both holder_detail rows of khata 9, Ram's and Sita's, must have
            // khata_type 1.
            Assert.Equal("1,1", One("SELECT string_agg(khata_type::text, ',') FROM S.holder_detail WHERE ccode='ADN1' AND khata_no='9'"));
            // Ram's existing khata row must be copied to form7_khata_history under mutation 501
            // and user tal1.
            Assert.Equal("501 tal1", One("SELECT hist_mut_no||' '||hist_user FROM S.form7_khata_history WHERE ccode='ADN1' AND fname='Ram'"));
            AssertCertified("ADN1", 501);
        }

        [Theory]
        [InlineData("ADN2", false)]
        [InlineData("ADN3", true)]
        public void AddNamesPrecertifyWritesThePreTablesOnly(string ccode, bool verified)
        {
            OldKhataNames(ccode, 502, verified ? "verify_" : "");
            objCertify o = Mutation(ccode, 502, "50");
            Assert.Equal("true", InTransaction(cmd => verified ? new ClsAddNames().talathi_certifyOldKhataNames(o, cmd) : new ClsAddNames().precertifyOldKhataNames(o, cmd)));

            // Sita appears only in pre_form7_khata and pre_holder_detail. form7_khata has no row
            // for her, and the ROR stays pending with 'T'.
            Assert.Equal(502, One("SELECT mut_no FROM S.pre_form7_khata WHERE ccode=@p0 AND pin='50' AND khata_no='9' AND fname='Sita'", ccode));
            Assert.Equal(1, One("SELECT khata_type FROM S.pre_holder_detail WHERE ccode=@p0 AND fname='Sita'", ccode));
            Assert.Equal(0L, One("SELECT count(*) FROM S.form7_khata WHERE ccode=@p0 AND fname='Sita'", ccode));
            Assert.Equal("T", One("SELECT pending_mut_flag FROM S.tblrordetails WHERE ccode=@p0", ccode));
        }
    }
}
