/*
 * Copies one parcel's current rows of four form7 tables into their matching _history tables, in
 * the schema named by objCertify, and stamps each copy with the mutation value and the user. It
 * reuses the caller's command, and with it the connection and any transaction on it. For each
 * table in turn it rewrites the command's text and parameters and runs it directly, without going
 * through DataBaseHandler's Run.
 */
using System.Data;
using System.Data.Common;

namespace TORTERIO.WebLMISLibrary
{
    /// <summary>
    /// Keeps the 7/12 as it stood before a certification: copies one survey's rows of form7, form7_area,
    /// form7_khata and form7_orights into their _history tables, with the mutation number and the user, on the caller's command.
    /// </summary>
    public class clsHistory
    {
        private static readonly string[] Tables = { "form7", "form7_area", "form7_khata", "form7_orights" };

        public void insertdata_history(objCertify history, DbCommand dbCommand)
        {
            // A handler without a connection, used only to add parameters.
            DataBaseHandler oDb = new DataBaseHandler();
            foreach (string table in Tables)
            {
                // Each table's INSERT needs a fresh parameter set, because the same names repeat
                // for every table.
                dbCommand.Parameters.Clear();
                dbCommand.CommandType = CommandType.Text;
                // t.* followed by the two extra values needs each _history table to have the
                // source's columns in the same order plus two trailing ones; rows matching ccode
                // and all nine pin parts are copied.
                dbCommand.CommandText = "INSERT INTO " + history.Schema + "." + table + "_history SELECT t.*, @para_mut_no, @para_user FROM "
                    + history.Schema + "." + table + " t WHERE ccode=@para_ccode AND pin=@para_pin AND pin1=@para_pin1 AND pin2=@para_pin2"
                    + " AND pin3=@para_pin3 AND pin4=@para_pin4 AND pin5=@para_pin5 AND pin6=@para_pin6 AND pin7=@para_pin7 AND pin8=@para_pin8";
                oDb.SetInParameter(dbCommand, "@para_mut_no", DbType.String, history.Val);
                oDb.SetInParameter(dbCommand, "@para_user", DbType.String, history.User);
                oDb.SetInParameter(dbCommand, "@para_ccode", DbType.String, history.Ccode);
                oDb.SetInParameter(dbCommand, "@para_pin", DbType.String, history.Pin);
                oDb.SetInParameter(dbCommand, "@para_pin1", DbType.String, history.Pin1);
                oDb.SetInParameter(dbCommand, "@para_pin2", DbType.String, history.Pin2);
                oDb.SetInParameter(dbCommand, "@para_pin3", DbType.String, history.Pin3);
                oDb.SetInParameter(dbCommand, "@para_pin4", DbType.String, history.Pin4);
                oDb.SetInParameter(dbCommand, "@para_pin5", DbType.String, history.Pin5);
                oDb.SetInParameter(dbCommand, "@para_pin6", DbType.String, history.Pin6);
                oDb.SetInParameter(dbCommand, "@para_pin7", DbType.String, history.Pin7);
                oDb.SetInParameter(dbCommand, "@para_pin8", DbType.String, history.Pin8);
                dbCommand.ExecuteNonQuery();
            }
            // Leaves the command without parameters so the caller's next use starts empty.
            dbCommand.Parameters.Clear();
        }
    }
}
