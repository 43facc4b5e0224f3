/*
 * Exercises clsUserCreation and clsUserRegister against a live database: tahsil users, their
 * village assignments, mobile registration, logins, master lookups and list controls. xUnit builds
 * a new class instance for each test, so each constructor wipes the schema's user and village
 * tables before every test. It then seeds three villages of one taluka, the third already assigned
 * to the user 'other'. Tests add users and assignments through the class, then read them back
 * through its own query methods, raw SQL and bound web controls. The shared rcis_uni tables are
 * only cleared by the district, mobile or login key a test uses.
 */
using System;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;
using TORTERIO.WebLMISLibrary;
using Xunit;

namespace Tests
{
    /// <summary>clsUserCreation: tahsil users (fpusers1), their villages (m_officermast), logins and the state-wide user list.</summary>
    public class UserCreationTests
    {
        private readonly string schema = Db.Schema("t_users");
        private readonly clsUserCreation users = new clsUserCreation();

        /// <summary>Three villages of taluka 8101; U3 already belongs to another talathi.</summary>
        public UserCreationTests()
        {
            // The m_officermast row is inserted without column names, so its values must follow
            // the table's column order. It ties U3 to 'other', which keeps U3 out of every list of
            // free villages below.
            Db.Exec("DELETE FROM t_users.m_village_census; DELETE FROM t_users.m_officermast; DELETE FROM t_users.fpusers1; DELETE FROM t_users.fpusers;"
                + " INSERT INTO t_users.m_village_census (ccode, village_name, district_code, taluka_code, mut_no) VALUES"
                + " ('U1', 'Aundh', '81', '8101', 1), ('U2', 'Baner', '81', '8101', 1), ('U3', 'Chakan', '81', '8101', 1);"
                + " INSERT INTO t_users.m_officermast VALUES ('other', 'U3', '81', '8101', '1')");
        }

        private void Create(string username, string userType, bool flag, string mobile)
        {
            // Only username, user type, mobile and flag vary. The order number, order date
            // "2020-03-15", remark "new" and photo bytes stay fixed, so later asserts can compare
            // them.
            users.funInsertUserDetails(Db.Name, schema, username, "Anil Pawar", userType, "A", "81", "8101", "ORD-1", "2020-03-15", "new", mobile, new byte[] { 1, 2 }, flag);
        }

        [Fact]
        public void ATalathiIsCreatedWithAVillageAndReadBack()
        {
            Db.Exec("DELETE FROM rcis_uni.tblmobileno WHERE mobile_no='9600000001'");
            Create("tal81", "1", false, "9600000001");
            // The username carries a trailing space, yet the lookup by "tal81" still finds village
            // U1.
            users.funInsertOfficeMastDetails(Db.Name, schema, "tal81 ", "U1", "17", "81", "8101", "1");

            Assert.Equal(1, users.funGetUserDetailsCount(Db.Name, schema, "tal81", "81", "8101"));
            DataRow row = users.funGetUserDetails(Db.Name, schema, "81", "8101", "tal81").Tables[0].Rows.Cast<DataRow>().Single();
            // The row holds full name, user type, status, order number, order date (read back as a
            // DateTime), remark and mobile.
            Assert.Equal("Anil Pawar|1|A|ORD-1|" + new DateTime(2020, 3, 15) + "|new|9600000001", string.Join("|", row.ItemArray));
            Assert.Equal("U1", users.FunGetCcodeNameVillage(Db.Name, schema, "81", "8101", "tal81", "1").Tables[0].Rows[0]["ccode"]);
            // mut_no takes the value "17" passed to the assignment call and is read back as an
            // int.
            Assert.Equal(17, Db.Scalar("SELECT mut_no FROM t_users.m_village_census WHERE ccode='U1'"));
            // The mobile check is given the schema "rcis_uni", where the registration table lives.
            Assert.Equal(1, users.funMobileNoCheck(Db.Name, "rcis_uni", "9600000001", "81", "8101"));
        }

        /// <summary>
        /// Only user type "1" with flag false ends with the number registered. Type "2", or flag
        /// true, leaves it unregistered.
        /// </summary>
        [Theory]
        [InlineData("1", true, 0)]
        [InlineData("2", false, 0)]
        [InlineData("1", false, 1)]
        public void OnlyANewTalathiRegistersHisMobileNumber(string userType, bool flag, int registered)
        {
            Db.Exec("DELETE FROM rcis_uni.tblmobileno WHERE mobile_no='9600000002'");
            // The username is built from the inputs, for example "u1False", so each case writes
            // its own user row.
            Create("u" + userType + flag, userType, flag, "9600000002");
            Assert.Equal(registered, users.funMobileNoCheck(Db.Name, "rcis_uni", "9600000002", "81", "8101"));
        }

        [Fact]
        public void AUserIsUpdatedAndDeleted()
        {
            Create("tal82", "1", true, "9600000003");
            users.funInsertOfficeMastDetails(Db.Name, schema, "tal82", "U2", "3", "81", "8101", "1");
            users.funUpdateUserDetails(Db.Name, schema, "tal82", "Anil S Pawar", "1", "I", "81", "8101", "ORD-2", "2020-04-01", "moved", "9600000004", null);
            // Positions 1 and 4 (user type and order date) are skipped, and the rest must show the
            // updated values.
            Assert.Equal("Anil S Pawar|I|ORD-2|moved|9600000004", string.Join("|", users.funGetUserDetails(Db.Name, schema, "81", "8101", "tal82").Tables[0].Rows[0].ItemArray.Where((v, i) => i != 1 && i != 4)));

            // Removing only the village assignment leaves the user row itself, so the count stays
            // 1.
            users.funDeleteOfficeMastDetails(Db.Name, schema, "tal82", "81", "8101", "1");
            Assert.Empty(users.FunGetCcodeNameVillage(Db.Name, schema, "81", "8101", "tal82", "1").Tables[0].Rows);
            Assert.Equal(1, users.funGetUserDetailsCount(Db.Name, schema, "tal82", "81", "8101"));

            users.funInsertOfficeMastDetails(Db.Name, schema, "tal82", "U2", "3", "81", "8101", "1");
            // A fpusers row is added directly so the assert below shows that funDeleteUserDetails
            // removes it as well.
            Db.Exec("INSERT INTO t_users.fpusers VALUES ('tal82', '8101')");
            users.funDeleteUserDetails(Db.Name, schema, "tal82", "81", "8101", "1");
            Assert.Empty(users.FunGetCcodeNameVillage(Db.Name, schema, "81", "8101", "tal82", "1").Tables[0].Rows);
            Assert.Equal(0, users.funGetUserDetailsCount(Db.Name, schema, "tal82", "81", "8101"));
            Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM t_users.fpusers WHERE username='tal82'"));
        }

        [Fact]
        public void ALoginIsInsertedAndTheMastersAreRead()
        {
            Db.Exec("DELETE FROM rcis_uni.tblloginmaster WHERE loginid='log81'; DELETE FROM rcis_uni.m_district_census WHERE district_code='81';"
                + " INSERT INTO rcis_uni.m_district_census (district_code, district_name, jdrcode, db_name) VALUES ('81', 'Pune81', 'J81', 'db81')");
            // insert takes no database name. It writes login, password, user type and district to
            // rcis_uni.tblloginmaster.
            users.insert("log81", "secret", "D", "81");
            Assert.Equal("secret|D|81", string.Join("|", Db.Query("SELECT loginpassword, usertype, distcode FROM rcis_uni.tblloginmaster WHERE loginid='log81'").Rows[0].ItemArray));

            Assert.Contains(users.select_query("loginid", "usertype", "rcis_uni.tblloginmaster").Tables[0].Rows.Cast<DataRow>(), r => "log81".Equals(r[0]));
            // With "S" the result has a jdrcode column, and with "L" a district_code column. Both
            // contain the seeded district 81.
            Assert.Contains(users.select_condition1("S", "rcis_uni.m_district_census").Tables[0].Rows.Cast<DataRow>(), r => "J81".Equals(r["jdrcode"]));
            Assert.Contains(users.select_condition1("L", "rcis_uni.m_district_census").Tables[0].Rows.Cast<DataRow>(), r => "81".Equals(r["district_code"]));
            Assert.Contains(users.select_condition2("rcis_uni", "district_code", "db_name", "m_district_census").Tables[0].Rows.Cast<DataRow>(), r => "db81".Equals(r["db_name"]));
        }

        [Fact]
        public void DropDownsListTheMastersATestPutIn()
        {
            Db.Exec("DELETE FROM rcis_uni.m_taluka_census WHERE district_code='81';"
                + " INSERT INTO rcis_uni.m_taluka_census (district_code, taluka_code, taluka_name, sch_name) VALUES ('81', '8101', 'Haveli81', 'tal_8101')");
            DropDownList ddl = new DropDownList();
            // The items only appear after DataBind, unlike clsUserRegister's version, which fills
            // them at once and adds a placeholder.
            users.FillDropDownList(ddl, "taluka_code,taluka_name", "rcis_uni.m_taluka_census", "district_code='81'");
            ddl.DataBind();
            Assert.Equal("8101=Haveli81", string.Join(",", ddl.Items.Cast<ListItem>().Select(i => i.Value + "=" + i.Text)));

            // Taluka values combine code and schema name as "8101#tal_8101".
            users.FillTalukaFromDataBase(Db.Name, ddl, "district_code='81'");
            ddl.DataBind();
            Assert.Equal("8101#tal_8101=Haveli81", string.Join(",", ddl.Items.Cast<ListItem>().Select(i => i.Value + "=" + i.Text)));

            // Creating a type "2" user with an empty mobile gives FillUserMaster exactly one
            // matching username.
            Create("tal83", "2", false, "");
            users.FillUserMaster(Db.Name, schema, ddl, "user_type='2'");
            ddl.DataBind();
            Assert.Equal("tal83", string.Join(",", ddl.Items.Cast<ListItem>().Select(i => i.Value)));
        }

        [Fact]
        public void VillageListsShowATalathisVillagesAndTheFreeOnes()
        {
            users.funInsertOfficeMastDetails(Db.Name, schema, "tal84", "U1", "1", "81", "8101", "1");
            GridView grid = new GridView();
            // Own villages get flag 1 and free ones flag 0, so the result is "1U1,0U2". U3 belongs
            // to 'other' and is left out.
            DataTable mine = users.FillVillageFromSchemaForGridUser(Db.Name, schema, ref grid, "tal84", "81", "8101", "1").Tables[0];
            Assert.Equal("1U1,0U2", string.Join(",", mine.Rows.Cast<DataRow>().Select(r => r["flag"] + "" + r["ccode"])));

            GridView gv = new GridView();
            // Only the free village U2 shows, and its code is in cell 1.
            users.FillVillageFromSchemaForGrid(Db.Name, schema, gv, "1", "81", "8101");
            Assert.Equal("U2", gv.Rows.Cast<GridViewRow>().Single().Cells[1].Text);

            users.FillVillageFromSchemaForUpdation(Db.Name, schema, gv, "tal84", "1", "81", "8101");
            gv.DataBind();
            // The update list shows the user's own village U1 and the free U2.
            Assert.Equal("U1,U2", string.Join(",", gv.Rows.Cast<GridViewRow>().Select(r => r.Cells[0].Text)));
            CheckBoxList list = new CheckBoxList();
            users.FillVillageFromSchemaForUpdation(Db.Name, schema, list, "tal84", "1", "81", "8101");
            // The CheckBoxList and DataGrid overloads set a DataView as the data source without
            // binding, so the rows are counted through it.
            Assert.Equal(2, ((DataView)list.DataSource).Count);
            DataGrid dg = new DataGrid();
            users.FillVillageFromSchemaForUpdation(Db.Name, schema, dg, "tal84", "1", "81", "8101");
            Assert.Equal(2, ((DataView)dg.DataSource).Count);

            users.funSelectvillage(Db.Name, schema, "U2", true);
            // village_select is read back as the text "True".
            Assert.Equal("True", Db.Scalar("SELECT village_select FROM t_users.m_village_census WHERE ccode='U2'"));
        }

        [Fact]
        public void AStateWideUserIsCountedAndReadBySevarthId()
        {
            // The state-wide fpusers1 table in rcis_uni is keyed by servarthid.
            Db.Exec("DELETE FROM rcis_uni.fpusers1 WHERE servarthid='SEV81';"
                + " INSERT INTO rcis_uni.fpusers1 (servarthid, fullname, user_type, district_code, taluka_code, marathiname) VALUES ('SEV81', 'Anil Pawar', '1', '81', '8101', 'अनिल')");
            Assert.Equal(1, users.funGetUserDetailsCount1("SEV81"));
            Assert.Equal("अनिल", users.funGetUserDetails("81", "8101", "SEV81").Tables[0].Rows[0]["marathiname"]);
            // The same servarthid asked with taluka 8102 returns no rows, so the district and
            // taluka must match too.
            Assert.Empty(users.funGetUserDetails("81", "8102", "SEV81").Tables[0].Rows);
        }
    }

    /// <summary>clsUserRegister: registering a talathi, his villages and mutation numbers, and the lists the register pages fill.</summary>
    public class UserRegisterTests
    {
        private readonly string schema = Db.Schema("t_register");
        private readonly clsUserRegister register = new clsUserRegister();

        public UserRegisterTests()
        {
            // Also empties sms_incoming, so FunVerifyUserMobile counts only the messages a test
            // inserts.
            Db.Exec("DELETE FROM t_register.m_village_census; DELETE FROM t_register.m_officermast; DELETE FROM t_register.fpusers1; DELETE FROM t_register.sms_incoming;"
                + " INSERT INTO t_register.m_village_census (ccode, village_name, district_code, taluka_code, mut_no) VALUES"
                + " ('R1', 'Alandi', '82', '8201', 1), ('R2', 'Bhosari', '82', '8201', 1), ('R3', 'Chikhali', '82', '8201', 1);"
                + " INSERT INTO t_register.m_officermast VALUES ('other', 'R3', '82', '8201', '1')");
        }

        private void Register(string username, string userType, string mobile)
        {
            // Unlike clsUserCreation's version, this insert takes no flag argument.
            register.funInsertUserDetails(Db.Name, schema, username, "Sunil More", userType, "A", "82", "8201", "ORD-7", "2019-07-01", "joined", mobile, new byte[] { 7 });
        }

        [Fact]
        public void ATalathiIsRegisteredWithAVillageAndReadBack()
        {
            Db.Exec("DELETE FROM rcis_uni.tblmobileno WHERE mobile_no='9500000001'");
            Register("tal91", "1", "9500000001");
            register.funInsertOfficeMastDetails(Db.Name, schema, "tal91", "R1", "25", "82", "8201", "1");

            Assert.Equal(1, register.funGetUserDetailsCount(Db.Name, schema, "tal91", "82", "8201"));
            Assert.Equal("Sunil More|1|A|ORD-7|" + new DateTime(2019, 7, 1) + "|joined|9500000001",
                string.Join("|", register.funGetUserDetails(Db.Name, schema, "82", "8201", "tal91").Tables[0].Rows[0].ItemArray));
            Assert.Equal("R1", register.FunGetCcodeNameVillage(Db.Name, schema, "82", "8201", "tal91", "1").Tables[0].Rows[0]["ccode"]);
            // For village R1 the row holds username, full name, mobile and the mut_no 25 set by
            // the assignment.
            Assert.Equal("tal91|Sunil More|9500000001|25", string.Join("|", register.FunGetVillageTalathiMutNoInfo(Db.Name, schema, "82", "8201", "R1").Tables[0].Rows[0].ItemArray));
            // Registering a type "1" user adds the number to rcis_uni.tblmobileno under taluka
            // 8201.
            Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM rcis_uni.tblmobileno WHERE mobile_no='9500000001' AND taluka_code='8201'"));
        }

        [Fact]
        public void ARegisteredUserIsUpdatedAndHisVillageReleased()
        {
            Register("tal92", "2", "9500000002");
            register.funInsertOfficeMastDetails(Db.Name, schema, "tal92", "R2", "4", "82", "8201", "2");
            // Every field is replaced, including the date, which reads back as 2019-08-01.
            register.funUpdateUserDetails(Db.Name, schema, "tal92", "Sunil K More", "2", "I", "82", "8201", "ORD-8", "2019-08-01", "left", "9500000003", null);
            Assert.Equal("Sunil K More|2|I|ORD-8|" + new DateTime(2019, 8, 1) + "|left|9500000003",
                string.Join("|", register.funGetUserDetails(Db.Name, schema, "82", "8201", "tal92").Tables[0].Rows[0].ItemArray));

            // Releasing the type "2" assignment leaves tal92 with no village under that type.
            register.funDeleteOfficeMastDetails(Db.Name, schema, "tal92", "82", "8201", "2");
            Assert.Empty(register.FunGetCcodeNameVillage(Db.Name, schema, "82", "8201", "tal92", "2").Tables[0].Rows);
        }

        [Fact]
        public void AVillagesMutationNumberIsSetAndRestarted()
        {
            // Sets R1's mut_no to 40.
            register.FunNewMutatuinNo(Db.Name, schema, "40", "R1");
            Assert.Equal(40, Db.Scalar("SELECT mut_no FROM t_register.m_village_census WHERE ccode='R1'"));
            // funUpdatVillage is given the village name "Alandi", and R1's mut_no goes back to 1.
            register.funUpdatVillage(Db.Name, schema, "Alandi");
            Assert.Equal(1, Db.Scalar("SELECT mut_no FROM t_register.m_village_census WHERE ccode='R1'"));
        }

        [Fact]
        public void AUsersMobileIsVerifiedAgainstTheMessagesReceived()
        {
            // Two identical messages give a result of 2, so the method returns a count of matches,
            // not a yes or no.
            Db.Exec("INSERT INTO t_register.sms_incoming (mobile_no, message) VALUES ('9500000004', 'REG tal93'), ('9500000004', 'REG tal93')");
            Assert.Equal(2, register.FunVerifyUserMobile(Db.Name, schema, "9500000004", "REG tal93"));
            Assert.Equal(0, register.FunVerifyUserMobile(Db.Name, schema, "9500000004", "REG tal94"));
        }

        [Fact]
        public void DropDownsListTheMastersATestPutIn()
        {
            Db.Exec("DELETE FROM rcis_uni.m_taluka_census WHERE district_code='82';"
                + " INSERT INTO rcis_uni.m_taluka_census (district_code, taluka_code, taluka_name, sch_name) VALUES ('82', '8201', 'Mulshi82', 'tal_8201')");
            // Renders a list as "value=text" pairs so each fill can be compared in one string.
            Func<DropDownList, string> items = d => string.Join(",", d.Items.Cast<ListItem>().Select(i => i.Value + "=" + i.Text));
            DropDownList ddl = new DropDownList();
            register.FillDropDownList(ddl, "taluka_code,taluka_name", "rcis_uni.m_taluka_census", "district_code='82'");
            // The fill adds "--निवडा--" as the first item, with the same value and text, and needs
            // no DataBind.
            Assert.Equal("--निवडा--=--निवडा--,8201=Mulshi82", items(ddl));
            // This overload takes database and schema, and its condition drops R3.
            register.FillDropDownList(Db.Name, schema, ddl = new DropDownList(), "ccode,village_name", "m_village_census", "ccode<>'R3'");
            Assert.Equal("--निवडा--=--निवडा--,R1=Alandi,R2=Bhosari", items(ddl));
            register.FillTalukaFromDataBase(Db.Name, ddl = new DropDownList(), "district_code='82'");
            Assert.Equal("--निवडा--=--निवडा--,8201#tal_8201=Mulshi82", items(ddl));
            register.FillVillageFromSchema(Db.Name, schema, ddl = new DropDownList(), "82", "8201");
            // FillVillageFromSchema lists all three villages, including R3, which is already
            // assigned.
            Assert.Equal("--निवडा--=--निवडा--,R1=Alandi,R2=Bhosari,R3=Chikhali", items(ddl));
            Register("tal95", "3", "");
            register.FillUserMaster(Db.Name, schema, ddl = new DropDownList(), "user_type='3'");
            // Value and text are both the username.
            Assert.Equal("--निवडा--=--निवडा--,tal95=tal95", items(ddl));
        }

        [Fact]
        public void VillageListsShowATalathisVillagesAndTheFreeOnes()
        {
            register.funInsertOfficeMastDetails(Db.Name, schema, "tal96", "R1", "1", "82", "8201", "1");
            GridView gv = new GridView();
            register.FillVillageFromSchemaForGrid(Db.Name, schema, gv, "1", "82", "8201");
            // Only the free village R2 is listed, and here its code is in cell 0, not cell 1 as in
            // clsUserCreation's grid.
            Assert.Equal("R2", gv.Rows.Cast<GridViewRow>().Single().Cells[0].Text);
            CheckBoxList list = new CheckBoxList();
            register.FillVillageFromSchema(Db.Name, schema, list, "1", "82", "8201");
            Assert.Equal("R2", string.Join(",", list.Items.Cast<ListItem>().Select(i => i.Value)));

            register.FillVillageFromSchemaForUpdation(Db.Name, schema, list = new CheckBoxList(), "tal96", "1", "82", "8201");
            // The update list shows tal96's own R1 and the free R2, but not R3.
            Assert.Equal("R1,R2", string.Join(",", list.Items.Cast<ListItem>().Select(i => i.Value)));
            register.FillVillageFromSchemaForUpdation(Db.Name, schema, gv = new GridView(), "tal96", "1", "82", "8201");
            Assert.Equal("R1,R2", string.Join(",", gv.Rows.Cast<GridViewRow>().Select(r => r.Cells[0].Text)));
        }
    }
}
