using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web.UI.WebControls;
using TORTERIO.WebLMISLibrary;

/// <summary>The library as a page calls it: a mortgage deed is taken in at the registration office (clsInputEntry), then the
/// village's talathi enters the encumbrance (boja) mutation for it (clsCommonFunctionBoja). The connection strings come from
/// App.config; database and village schema are laid by scripts/example (db/load lmis_example example_village).</summary>
static class Program
{
    const string Db = "lmis_example", Schema = "example_village", Village = "270001", Talathi = "talathi270001";

    static void Main()
    {
        System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");   // as the pages set it
        Console.OutputEncoding = new System.Text.UTF8Encoding(false);   // the library's messages are in Marathi
        Query("INSERT INTO " + Schema + ".m_village_census (ccode, mut_no) VALUES (@para_ccode, 40); INSERT INTO " + Schema
            + ".m_officermast (ccode, username, user_type) VALUES (@para_ccode, '" + Talathi + "', '1')");   // the village's masters

        // 1. The document: holder Ram Patil (seller side) mortgages survey 45/1 to the bank (purchaser side) for 250000.
        var entry = new clsInputEntry();
        Label lbl = new Label();
        entry.funInsertDataInputEntry(Db, Schema, "sro1", 101, 2024, 5, 'R', "25", "06", Village, "45/1", "45/1", 2, "45/1", 1.5m, true,
            0, 1, 2, new DateTime(2024, 1, 10), Parties("1|State Bank|-|Branch|Pune|411001|0|0|0|0|true|45/1|9000000001"),
            Parties("1|Ram|Hari|Patil|Kedgaon|413102|0|0|12|1.5|true|45/1|9000000002"), null, null, ref lbl, false, 250000m, "H", "-", "mortgage deed");
        Console.WriteLine("clsInputEntry.funInsertDataInputEntry: " + lbl.Text);
        DataRow doc = Print("tblinputentry (FillDocumentInfo)", entry.FillDocumentInfo(Db, Schema, "sro1", 2024, 101).Tables[0]).Rows[0];
        DataRow bank = Print("tblpartydetails P (FillPartiesDocumentInfo)", entry.FillPartiesDocumentInfo(Db, Schema, "sro1", 2024, 101, 'P').Tables[0]).Rows[0];
        DataRow holder = Print("tblpartydetails S (FillPartiesDocumentInfo)", entry.FillPartiesDocumentInfo(Db, Schema, "sro1", 2024, 101, 'S').Tables[0]).Rows[0];

        // 2. The boja entry page's row (columns by position as the entry reads them) and its survey, filled from the document.
        DataTable e = new DataTable(), pins = new DataTable();
        foreach (string c in ("sr,ccode,mut_no,mut_type,mut_name,amount,doc_date,entry_date,ref_date1,ref_date2,mut_date,mut_info_date,bank_name,"
            + "address,usrno,khata_no,fname,mname,lname,topan_name,tenure_code,tenure_sub_code,user_name,fnameB,buyer_name,information,"
            + "information_old,information_new,information_original").Split(',')) e.Columns.Add(c);
        string date = DateTime.ParseExact((string)doc["transdate"], "dd/MM/yyyy", null).ToString("yyyy-MM-dd"), deal = "mortgage deed 101/2024: loan of " + doc["amount"];
        e.Rows.Add("1", doc["censuscode"], 0, 57, "boja", doc["amount"], date, date, date, date, date, date, bank["PartyFName"], bank["address"], "1",
            holder["khata_no"], holder["PartyFName"], holder["PartyMName"], holder["PartyLName"], "", 1, 0, Talathi, bank["PartyFName"],
            holder["PartyFName"] + " " + holder["PartyLName"], deal, "", "", deal);
        foreach (string c in "pin,pin1,pin2,pin3,pin4,pin5,pin6,pin7,pin8".Split(',')) pins.Columns.Add(c);
        pins.Rows.Add(doc["surveyno"], "", "", "", "", "", "", "", "");
        var boja = new clsCommonFunctionBoja();
        boja.funInsertUpdateDataInputEntry_boja(Db, Schema, pins, ref e, ref lbl);
        Console.WriteLine("clsCommonFunctionBoja.funInsertUpdateDataInputEntry_boja: " + lbl.Text);

        int mutNo = int.Parse(lbl.Text.Split(' ').Last());
        DataSet seller = null, register = null;
        DataSet buyer = boja.FillDocumentInfo(Db, Schema, Village, mutNo, "", ref seller, ref register);
        Print("mutregister (FillDocumentInfo)", register.Tables[0]);
        Print("mut_kharedi_seller (FillDocumentInfo)", seller.Tables[0]);
        Print("mut_kharedi_buyer (FillDocumentInfo)", buyer.Tables[0]);
        foreach (string t in new[] { "mut_kharedi", "mut_deal", "tblrordetails" })
            Print(t, Query("SELECT * FROM " + Schema + "." + t + " WHERE ccode=@para_ccode AND "
                + (t == "tblrordetails" ? "mutationno" : "mut_no") + "=" + mutNo));
    }

    /// <summary>Party rows in the shape the intake pages keep them.</summary>
    static DataTable Parties(params string[] rows)
    {
        DataTable t = new DataTable();
        foreach (string c in "PartyNo,PartyFName,PartyMName,PartyLName,address,pincode,nave_area,vikri_area,khata_no,area,ispresent,pins,mobilenumber".Split(','))
            t.Columns.Add(c);
        foreach (string row in rows) t.Rows.Add(row.Split('|'));
        return t;
    }

    /// <summary>A plain query on the library's handler, through the host configuration's "LRSRO Connection StringMutation".</summary>
    static DataTable Query(string sql)
    {
        var h = new DataBaseHandler(Db, "LRSRO Connection StringMutation");
        var cmd = h.SetCommandText(sql, CommandType.Text);
        h.SetInParameter(cmd, "@para_ccode", DbType.String, Village);
        return h.FillDataTable(cmd);
    }

    /// <summary>Each row as column=value, leaving out the empty columns.</summary>
    static DataTable Print(string title, DataTable t)
    {
        Console.WriteLine(title + ":");
        foreach (DataRow r in t.Rows)
            Console.WriteLine("  " + string.Join(", ", t.Columns.Cast<DataColumn>().Where(c => Convert.ToString(r[c]) != "")
                .Select(c => c.ColumnName + "=" + r[c])));
        return t;
    }
}
