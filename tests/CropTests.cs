/*
 * Exercises clsform12 and ClassCropInfo against schema t_crop, for one survey: village C1, numeric
 * pin 12 and the nine pin parts in Pins. Each test writes crop, fallow-land or water-source rows
 * through the library. It reads them back through the library's own grid and list methods, or
 * straight from the tables through Db. Every call passes the same survey key, so the reads find
 * what the writes stored. The constructor's deletes run before each test, and the schema is laid
 * only once per run.
 */
using System;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;
using TORTERIO.WebLMISLibrary;
using Xunit;

namespace Tests
{
    /// <summary>clsform12 and ClassCropInfo: the crop inspection (form 12) of a survey number, its copy to a new year, and its lists.</summary>
    public class CropTests
    {
        /// <summary>
        /// Db.Schema lays t_crop once per run and returns its name. That name is passed as the
        /// schema argument to each library call, while the raw SQL in these tests names t_crop
        /// directly.
        /// </summary>
        private readonly string schema = Db.Schema("t_crop");
        private readonly clsform12 form12 = new clsform12();
        private readonly ClassCropInfo crop = new ClassCropInfo();
        /// <summary>
        /// These are the nine pin parts of survey 12/A: pin '12', pin1 'A', and pin2 to pin8 empty.
        /// The numeric pin 12 is passed to the library separately.
        /// </summary>
        private static readonly string[] Pins = { "12", "A", "", "", "", "", "", "", "" };

        /// <summary>Village C1 with survey 12/A (2.5 ha on the 7/12), and the season, crop, water source and fallow masters.</summary>
        public CropTests()
        {
            // Empties every table the tests touch before seeding again, because the schema is laid
            // once per run and rows left by another test would change the counts and single-row
            // reads. The form7_area row gives survey 12/A a total area of 2.5.
            Db.Exec("DELETE FROM t_crop.form12; DELETE FROM t_crop.form12_main; DELETE FROM t_crop.form12_temp; DELETE FROM t_crop.form12_uncultiland;"
                + " DELETE FROM t_crop.form12_irrsource; DELETE FROM t_crop.m_village_census; DELETE FROM t_crop.m_season; DELETE FROM t_crop.m_crop_name;"
                + " DELETE FROM t_crop.m_irrsource; DELETE FROM t_crop.m_nature_uncultiland; DELETE FROM t_crop.form7_area;"
                + " INSERT INTO t_crop.m_village_census (ccode, village_name) VALUES ('C1', 'Khed');"
                + " INSERT INTO t_crop.m_season VALUES (1, 'Kharif'), (2, 'Rabi');"
                + " INSERT INTO t_crop.m_crop_name VALUES (11, 'Jowar'), (12, 'Bajra');"
                + " INSERT INTO t_crop.m_irrsource (water_supply_code, water_supply_name) VALUES (3, 'Well');"
                + " INSERT INTO t_crop.m_nature_uncultiland VALUES (4, 'Fallow');"
                + " INSERT INTO t_crop.form7_area (ccode, numeric_pin, pin, pin1, pin2, pin3, pin4, pin5, pin6, pin7, pin8, total_area_h)"
                + " VALUES ('C1', 12, '12', 'A', '', '', '', '', '', '', '', 2.5)");
        }

        /// <summary>The page's grid of crop rows, with the columns FillGridform12 gives and funInsertDataInputEntry reads.</summary>
        private static DataTable CropGrid(int year, int season, params int[] crops)
        {
            // The column names must be spelled as the library reads them, and their order matters
            // because the rows below are added by position.
            DataTable dt = new DataTable();
            foreach (string c in "गाव,भुमाक्र,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,वर्ष,seasoncode,मिश्रजलसिन्चित,मिश्रअजलसिन्चित,constcropcode,जलसिन्चित,अजलसिन्चित,purecropcode,निर्भळजलसिन्चित,निर्भळअजलसिन्चित,शेरा".Split(','))
                dt.Columns.Add(c);
            // Each crop code gives one row: village, survey number, the nine pins, year and
            // season, then the mixed-crop code pair as zeros. Next comes the code as constcropcode
            // with areas 1.5 and 0.25, the same code as purecropcode with 0.5 and 0, and the
            // remark 'crop <code>'. With no codes the table has its columns but no rows.
            foreach (int code in crops)
                dt.Rows.Add(new object[] { "C1", "12" }.Concat(Pins).Concat(new object[] { year, season, "0", "0", code, "1.5", "0.25", code, "0.5", "0", "crop " + code }).ToArray());
            return dt;
        }

        /// <summary>
        /// Year and season go in as strings, the form FillGridform12 takes them in.
        /// </summary>
        private DataTable Grid(string year, string season)
        {
            return form12.FillGridform12(Db.Name, schema, "C1", 12, Pins[0], Pins[1], Pins[2], Pins[3], Pins[4], Pins[5], Pins[6], Pins[7], Pins[8], year, season);
        }

        [Fact]
        public void ACropEntryForASurveyIsSavedCopiedReadBackAndDeleted()
        {
            // funInsertDataInputEntry reports its outcome by setting the Text of the Label passed
            // by ref, so each save needs a label to read it from.
            Label lbl = new Label();
            form12.funInsertDataInputEntry(Db.Name, schema, CropGrid(2020, 1, 11), ref lbl);
            Assert.Equal("Record save successfully", lbl.Text);
            // Single fails on zero or several rows, so this also checks that one grid row produced
            // exactly one stored entry.
            DataRow row = Grid("2020", "1").Rows.Cast<DataRow>().Single();
            // The read joins the master names back in: season 1 comes back as Kharif and crop 11
            // as Jowar in both crop columns. The areas 1.5, 0.25 and 0.5 and the remark come back
            // as the grid gave them.
            Assert.Equal("Kharif|Jowar|1.5|0.25|Jowar|0.5|crop 11", string.Join("|", new[] { "season", "पिकाचेनाव", "जलसिन्चित", "अजलसिन्चित", "निर्भळपिकाचेनाव", "निर्भळजलसिन्चित", "शेरा" }.Select(c => row[c])));

            // Argument order is new year, season, source year: this copies the 2020 season-1 entry
            // into 2021 season 1.
            crop.Delete_Copy_CropEntry(Db.Name, schema, 2021, 1, 2020);
            Assert.Equal("Jowar", Grid("2021", "1").Rows.Cast<DataRow>().Single()["पिकाचेनाव"]);

            // funDeleteData removes one survey's entry by key, year and season.
            // funDeleteDataInputEntry instead deletes the rows of whatever grid FillGridform12
            // returned.
            form12.funDeleteData(Db.Name, schema, "C1", 12, Pins[0], Pins[1], Pins[2], Pins[3], Pins[4], Pins[5], Pins[6], Pins[7], Pins[8], 2021, 1);
            Assert.Empty(Grid("2021", "1").Rows);
            form12.funDeleteDataInputEntry(Db.Name, schema, Grid("2020", "1"));
            Assert.Empty(Grid("2020", "1").Rows);
            // Deleting the crop rows leaves the survey's form12_main row for 2020 in place, so
            // exactly one is still counted.
            Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM t_crop.form12_main WHERE ccode='C1' AND year_culti=2020"));
        }

        [Fact]
        public void SavingNoCropRowsSaysNothingWasStored()
        {
            Label lbl = new Label();
            // A grid with no rows stores nothing, and the label then carries the not-stored
            // message instead of the success one.
            form12.funInsertDataInputEntry(Db.Name, schema, CropGrid(2020, 1), ref lbl);
            Assert.Equal("Record Not Store", lbl.Text);
        }

        [Theory]
        [InlineData(1, "1:11,2:11")]
        [InlineData(2, "1:12,2:12")]
        [InlineData(5, "1:11,2:12")]
        public void ACopyReplacesTheNewYearsEntriesOfTheSeasonOnly(int season, string newYear)
        {
            // Seeds 2020 with crop 11 in season 1 and crop 12 in season 2, and 2021 with the
            // reverse, so that the effect of a copy on each season can be told apart.
            Label lbl = new Label();
            form12.funInsertDataInputEntry(Db.Name, schema, CropGrid(2020, 1, 11), ref lbl);
            form12.funInsertDataInputEntry(Db.Name, schema, CropGrid(2020, 2, 12), ref lbl);
            form12.funInsertDataInputEntry(Db.Name, schema, CropGrid(2021, 1, 12), ref lbl);
            form12.funInsertDataInputEntry(Db.Name, schema, CropGrid(2021, 2, 11), ref lbl);
            // For season 1 the copy replaces only 2021's season-1 crop with 2020's 11, keeping
            // 2021's season-2 crop 11, which gives '1:11,2:11'. Season 2 likewise gives
            // '1:12,2:12'. The case with season 5 expects both seasons copied, '1:11,2:12'.
            crop.Delete_Copy_CropEntry(Db.Name, schema, 2021, season, 2020);
            DataTable rows = Db.Query("SELECT season_code || ':' || const_crop_code FROM t_crop.form12 WHERE year_culti=2021 ORDER BY season_code");
            Assert.Equal(newYear, string.Join(",", rows.Rows.Cast<DataRow>().Select(r => r[0])));
            // Whatever season is copied, the source year keeps both of its rows.
            Assert.Equal(2L, Db.Scalar("SELECT count(*) FROM t_crop.form12 WHERE year_culti=2020"));
        }

        [Fact]
        public void FallowLandAndWaterSourcesAreSavedReadAndDeleted()
        {
            DataTable land = new DataTable();
            // These are the column names funInsertDatauncultiland reads. The row is village C1,
            // survey 12/A, year 2020, season 2, land code 4 and area 0.75.
            foreach (string c in "गाव,भुमाक्र,pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8,वर्ष,Season,landcode,क्षेत्र".Split(','))
                land.Columns.Add(c);
            land.Rows.Add(new object[] { "C1", "12" }.Concat(Pins).Concat(new object[] { "2020", "2", "4", "0.75" }).ToArray());
            Label lbl = new Label();
            form12.funInsertDatauncultiland(Db.Name, schema, land, ref lbl);
            Assert.Equal("Record save successfully", lbl.Text);
            DataTable read = form12.FillGridland(Db.Name, schema, "C1", 12, Pins[0], Pins[1], Pins[2], Pins[3], Pins[4], Pins[5], Pins[6], Pins[7], Pins[8], "2020", "2");
            // Skipping the first 13 columns of the read row leaves season, land nature and area,
            // with the codes 2 and 4 returned as the master names Rabi and Fallow.
            Assert.Equal("Rabi|Fallow|0.75", string.Join("|", read.Rows.Cast<DataRow>().Single().ItemArray.Skip(13).Take(3)));
            // funDeleteDataland deletes by the rows of the table FillGridland returned, not by a
            // key passed separately.
            form12.funDeleteDataland(Db.Name, schema, read);
            Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM t_crop.form12_uncultiland"));

            // Stores water-source code 3 for the survey in 2020 season 2. Fillchkirrsource then
            // lists it with its master name in column watersupplyname.
            form12.funInsertDatairrsource(Db.Name, schema, "C1", 12, Pins[0], Pins[1], Pins[2], Pins[3], Pins[4], Pins[5], Pins[6], Pins[7], Pins[8], 2020, 2, 3);
            DataSet sources = form12.Fillchkirrsource(Db.Name, schema, "C1", 12, Pins[0], Pins[1], Pins[2], Pins[3], Pins[4], Pins[5], Pins[6], Pins[7], Pins[8], "2020", "2");
            Assert.Equal("Well", sources.Tables[0].Rows.Cast<DataRow>().Single()["watersupplyname"]);
            form12.funDeleteirrsource(Db.Name, schema, "C1", 12, Pins[0], Pins[1], Pins[2], Pins[3], Pins[4], Pins[5], Pins[6], Pins[7], Pins[8], 2020, 2);
            Assert.Equal(0L, Db.Scalar("SELECT count(*) FROM t_crop.form12_irrsource"));
        }

        [Fact]
        public void TheAreaOfTheSurveyIsReadFromForm7()
        {
            Assert.Equal(2.5, form12.GetareaForm7(Db.Name, schema, "C1", 12, Pins[0], Pins[1], Pins[2], Pins[3], Pins[4], Pins[5], Pins[6], Pins[7], Pins[8]));
            // Survey 13 has no form7_area row, and the expected result is 0 rather than an
            // exception.
            Assert.Equal(0, form12.GetareaForm7(Db.Name, schema, "C1", 13, "13", "", "", "", "", "", "", "", ""));
        }

        /// <summary>
        /// checkform12 gives 1 for a free year and season and 0 otherwise. With a 2020 season-1
        /// crop saved and form12_main emptied, season 1 of 2020 is taken. Season 2 of 2020 is free
        /// until a form12_main row exists for 2020. Season 5 is taken for 2020 but free for 2019.
        /// </summary>
        [Theory]
        [InlineData("1", 2020, false, 0)]
        [InlineData("2", 2020, false, 1)]
        [InlineData("2", 2020, true, 0)]
        [InlineData("5", 2020, false, 0)]
        [InlineData("5", 2019, false, 1)]
        public void AYearAndSeasonIsFreeOnlyWithoutCropsOrSurveysEntered(string season, int year, bool main, int free)
        {
            Label lbl = new Label();
            form12.funInsertDataInputEntry(Db.Name, schema, CropGrid(2020, 1, 11), ref lbl);
            // The crop save also writes a form12_main row, as the count in the first test shows,
            // so it is emptied here to leave that row's presence to the main flag.
            Db.Exec("DELETE FROM t_crop.form12_main");
            if (main)
                form12.InsertForm12_main(Db.Name, schema, "C1 ", 12, Pins[0], Pins[1], Pins[2], Pins[3], Pins[4], Pins[5], Pins[6], Pins[7], Pins[8], 2020);
            Assert.Equal(free, crop.checkform12(Db.Name, schema, season, year));
        }

        [Fact]
        public void SurveysPickedForACopyAreListedMarkedAndCleared()
        {
            Label lbl = new Label();
            form12.funInsertDataInputEntry(Db.Name, schema, CropGrid(2020, 1, 11), ref lbl);
            // Getsurvey lists the survey with an entry for that season and year, joined to its
            // village and season names, with chk false.
            DataRow survey = crop.Getsurvey(Db.Name, schema, "1", 2020, "C1").Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal("Khed|12|A|Kharif|False", survey["village_name"] + "|" + survey["pin"] + "|" + survey["pin1"] + "|" + survey["season_name"] + "|" + survey["chk"]);
            // Season 5 lists the same survey, still shown with the name of the season it was
            // entered for.
            Assert.Equal("Kharif", crop.Getsurvey(Db.Name, schema, "5", 2020, "C1").Tables[0].Rows.Cast<DataRow>().Single()["season_name"]);

            // checkform12temp gives 1 while the survey has no form12_temp row for the year, and 0
            // once Inserttemp has added one.
            Assert.Equal(1, crop.checkform12temp(Db.Name, schema, 2020, "C1", 12, Pins[0], Pins[1], Pins[2], Pins[3], Pins[4], Pins[5], Pins[6], Pins[7], Pins[8]));
            crop.Inserttemp(Db.Name, schema, "C1", 12, Pins[0], Pins[1], Pins[2], Pins[3], Pins[4], Pins[5], Pins[6], Pins[7], Pins[8], 2020, 1);
            Assert.Equal(0, crop.checkform12temp(Db.Name, schema, 2020, "C1", 12, Pins[0], Pins[1], Pins[2], Pins[3], Pins[4], Pins[5], Pins[6], Pins[7], Pins[8]));
            // After updatetemp, the flag read straight from form12_temp is true, and
            // GetChangesurvey lists the survey's village.
            crop.updatetemp(Db.Name, schema, "C1", 12, Pins[0], Pins[1], Pins[2], Pins[3], Pins[4], Pins[5], Pins[6], Pins[7], Pins[8], 2020, 1);
            Assert.Equal(true, Db.Scalar("SELECT flag FROM t_crop.form12_temp"));
            Assert.Equal("Khed", crop.GetChangesurvey(Db.Name, schema, "1", 2020, "C1").Tables[0].Rows.Cast<DataRow>().Single()["village_name"]);

            // After the temp rows of C1, 2020, season 1 are deleted, GetChangesurvey with season 5
            // finds nothing.
            crop.Deleteform12temp(Db.Name, schema, "C1", 2020, 1);
            Assert.Empty(crop.GetChangesurvey(Db.Name, schema, "5", 2020, "C1").Tables[0].Rows);
        }

        [Fact]
        public void DropDownsAndCheckBoxesListTheMasters()
        {
            DropDownList ddl = new DropDownList();
            // The filled list starts with a placeholder item whose value equals its text. It is
            // followed by one item per row passing crop_code>11, valued by code and shown by name,
            // so only 12=Bajra.
            form12.funSetDropDownList(Db.Name, ref ddl, schema + ".m_crop_name", "crop_code,crop_name", "crop_code>11", "crop_name");
            Assert.Equal("--निवडा--,12=Bajra", string.Join(",", ddl.Items.Cast<ListItem>().Select(i => i.Value == i.Text ? i.Text : i.Value + "=" + i.Text)));
            CheckBoxList list = new CheckBoxList();
            // The check box list gets no placeholder. Items are sorted by value here so the check
            // does not rest on the query's row order.
            form12.funSetCheckBoxList(Db.Name, ref list, schema + ".m_season", "season_code,season_name");
            Assert.Equal("1=Kharif,2=Rabi", string.Join(",", list.Items.Cast<ListItem>().OrderBy(i => i.Value).Select(i => i.Value + "=" + i.Text)));

            DataSet ds = null;
            // This overload also hands back the DataSet it filled. With season_name as its only
            // column, each item's value is the name, and the filter leaves Rabi alone.
            crop.funSetDropDownList(Db.Name, ref ddl, schema + ".m_season", "season_name", "season_code=2", "", ref ds);
            Assert.Equal("--निवडा--,Rabi", string.Join(",", ddl.Items.Cast<ListItem>().Select(i => i.Value)));
            Assert.Single(ds.Tables[0].Rows);
        }
    }
}
