using System;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;
using TORTERIO.WebLMISLibrary;
using Xunit;

namespace Tests
{
    /// <summary>Registration document intake (clsInputEntry), called as the intake pages call it.</summary>
    public class IntakeTests
    {
        private readonly string schema = Db.Schema("t_intake");
        private readonly clsInputEntry entry = new clsInputEntry();

        /// <summary>Party rows in the shape the pages keep them (the columns FillPartiesDocumentInfo gives back).</summary>
        internal static DataTable Parties(params string[] rows)
        {
            DataTable dt = new DataTable();
            foreach (string c in "PartyNo,PartyFName,PartyMName,PartyLName,address,pincode,nave_area,vikri_area,khata_no,area,ispresent,pins,mobilenumber".Split(','))
                dt.Columns.Add(c);
            foreach (string row in rows)
                dt.Rows.Add(row.Split('|'));
            return dt;
        }

        private static DataTable Properties(params string[] rows)
        {
            DataTable dt = new DataTable();
            foreach (string c in "sroattributecode1,sro_attributevalue1,sroattributecode2,sro_attributevalue2,lrattributecode1,lr_attributevalue1,hector,aar,sqm,other_rights".Split(','))
                dt.Columns.Add(c);
            foreach (string row in rows)
                dt.Rows.Add(row.Split('|'));
            return dt;
        }

        private static readonly DataTable Purchasers = Parties("1|Ram|Hari|Patil|Pune|411001|0.5|0|12|0.5|true|45/1|9000000001", "2|Sita|Ram|Patil|Pune|411001|0.5|0|12|0.5|false|45/1|9000000002");
        private static readonly DataTable Sellers = Parties("1|Shyam|Vitthal|Jadhav|Baramati|413102|0|1|7|1|true|45/1|9000000003");

        private void Single(int doc, DataTable sellers, Label lbl, string rights = "well")
        {
            entry.funInsertDataInputEntry(Db.Name, schema, "sro1", doc, 2023, 5, 'R', "25", "06", "270001", "45/1", "45/1", 2, "45/1", 1.5m, true,
                0, 1, 2, new DateTime(2023, 4, 3), Purchasers.Copy(), sellers, null, null, ref lbl, false, 250000m, "H", rights, "sale deed");
        }

        private int Rows(string table, int doc) => Convert.ToInt32(Db.Scalar("SELECT count(*) FROM " + schema + "." + table + " WHERE documentnumber=@p0", doc));

        [Fact]
        public void ADocumentWithPurchasersAndSellersIsTakenInAndReadBack()
        {
            Label lbl = new Label();
            Single(101, Sellers.Copy(), lbl);
            Assert.True(lbl.Text == "माहिती साठवली", lbl.Text);

            DataRow doc = entry.FillDocumentInfo(Db.Name, schema, "sro1", 2023, 101).Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal("270001", doc["censuscode"]);
            Assert.Equal("03/04/2023", doc["transdate"]);
            Assert.Equal(1.5m, doc["area"]);
            Assert.Equal("well", doc["other_rights"]);
            Assert.Equal("sale deed", doc["documentinfo"]);
            DataTable buyers = entry.FillPartiesDocumentInfo(Db.Name, schema, "sro1", 2023, 101, 'P').Tables[0];
            Assert.Equal(new[] { "Ram", "Sita" }, buyers.Rows.Cast<DataRow>().Select(r => (string)r["PartyFName"]).OrderBy(s => s));
            DataRow seller = entry.FillPartiesDocumentInfo(Db.Name, schema, "sro1", 2023, 101, 'S').Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal("Jadhav", seller["PartyLName"]);
            Assert.Equal(1m, seller["vikri_area"]);
            Assert.Equal("7", seller["khata_no"]);
            Assert.False(entry.checkDocumentNumber(Db.Name, schema, "sro1", 2023, 101));
        }

        [Fact]
        public void AMultiplePropertyDocumentIsTakenInWithItsPropertiesAndReadBack()
        {
            Db.Exec("DELETE FROM rcis_uni.tblattributemaster WHERE ri_attribute_code IN (701,702); INSERT INTO rcis_uni.tblattributemaster (ri_attribute_code, mri_attribute_name) VALUES (701,'सर्वे नं'),(702,'गट नं')");
            Label lbl = new Label();
            entry.funInsertDataInputEntryMultipleProperty(Db.Name, schema, "sro1", 201, 2023, 5, 'R', "25", "06", "270001", "45/1", "45/1", 2, "45/1", 2.5m, false,
                0, 1, 2, true, 90000m, new DateTime(2023, 5, 6), Purchasers.Copy(), Sellers.Copy(), null, null,
                Properties("701|45/1|702|12|702|45/1|1|20|0|-", "701|46|702|3|702|46|1|50|0|road"), ref lbl, "H", "two fields");
            Assert.True(lbl.Text == "माहिती साठवली", lbl.Text);

            DataRow doc = entry.FillDocumentInfoMultipleProperty(Db.Name, schema, "sro1", 2023, 201).Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal("two fields", doc["documentinfo"]);
            Assert.Equal("M", entry.GettypeSingleormultiple(Db.Name, schema, 2023, 201));
            DataTable props = entry.FillPropertyDocumentInfo(Db.Name, schema, "sro1", 2023, 201).Tables[0];
            Assert.Equal(2, props.Rows.Count);
            DataRow first = props.Select("sro_attributevalue1='45/1'").Single();
            Assert.Equal("सर्वे नं", first["sro_attributetype1"]);
            Assert.Equal("गट नं", first["sro_attributetype2"]);
            Assert.Equal(20m, first["aar"]);
            Assert.Equal(3, Rows("tblpartydetails", 201));
        }
    }
}
