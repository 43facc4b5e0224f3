/*
 * Reads and updates rows of a mutregister table, with each row picked by ccode and mut_no. The
 * schema is chosen by the caller. Each method opens its own DataBaseHandler for the named database
 * and a fixed connection key, then builds SQL with the schema name joined into the text and binds
 * the two key values as parameters. The methods share no state apart from the date helper that
 * only the save method uses, and they can be called in any order.
 */
using System;
using System.Linq;
using System.Data;
using Npgsql;


namespace TORTERIO.WebLMISLibrary
{
    public class clsNotice9
    {
        /// <summary>
        /// Used only by save_serveDatespgNoticeDates, which converts each date string with it
        /// before binding.
        /// </summary>
        clsCommonFunc func = new clsCommonFunc();
        /// <summary>
        /// Returns the matching row's two dates, or an empty table when no row has that ccode and
        /// mut_no.
        /// </summary>
        public DataSet fetch_Dates_pgNoticeDates(string DataBaseName, string SchemaName, string ccode, int Mutnumber)
        {
            DataSet result;
            // A new handler is created on every call, so no connection or command carries over
            // between calls.
            DataBaseHandler objDatagateway = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");
            // Because to_char returns text, the caller gets strings such as 05/03/2021 rather than
            // date values, and a NULL date comes back as NULL.
            string strQry = "Select to_char(mut_info_date ,'DD/MM/YYYY') as mutinfodate,to_char(mut_date ,'DD/MM/YYYY') as mutdate  from " + SchemaName + ".mutregister where ccode=@para_ccode and mut_no=@para_mut_no";

            System.Data.Common.DbCommand dbCmd = objDatagateway.SetCommandText(strQry, CommandType.Text);
            objDatagateway.SetInParameter(dbCmd, "@para_ccode", DbType.String, ccode);
            objDatagateway.SetInParameter(dbCmd, "@para_mut_no", DbType.Int32, Mutnumber);
            result = objDatagateway.FillDataset(dbCmd);
            return result;
        }

        /// <summary>
        /// Overwrites five date columns of one row, and the result is whatever the handler returns
        /// from ExecuteNonQuery.
        /// </summary>
        public int save_serveDatespgNoticeDates(string DataBaseName, string SchemaName, string ccode, int Mutnumber,
                     string notice_board, string notice_issue, string notice_last, string certi_inti, string from)
        {
            int result;
            DataBaseHandler objDatagateway = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");

            // The ::date casts turn the converted text into dates inside PostgreSQL, so each
            // string must be in a form the server's DateStyle reads as a date.
            string strQry = "Update " + SchemaName + ".mutregister set notice_board_date=@para_notice_board::date,"
                            + " notice_issue_date=@para_notice_issue::date,"
                            + " notice_last_date=@para_notice_last::date,"
                            + " certi_inti_date=@para_certi_inti::date,"
                            + " from_date=@para_from::date "
                            + " where ccode=@para_ccode and mut_no=@para_mut_no";
            System.Data.Common.DbCommand dbCmd = objDatagateway.SetCommandText(strQry, CommandType.Text);
            // All five dates go through the same conversion, so they must share one input format.
            objDatagateway.SetInParameter(dbCmd, "@para_notice_board", DbType.String, func.ConvertDateToMMddyyyyFormat(notice_board));
            objDatagateway.SetInParameter(dbCmd, "@para_notice_issue", DbType.String, func.ConvertDateToMMddyyyyFormat(notice_issue));
            objDatagateway.SetInParameter(dbCmd, "@para_notice_last", DbType.String, func.ConvertDateToMMddyyyyFormat(notice_last));
            objDatagateway.SetInParameter(dbCmd, "@para_certi_inti", DbType.String, func.ConvertDateToMMddyyyyFormat(certi_inti));
            objDatagateway.SetInParameter(dbCmd, "@para_from", DbType.String, func.ConvertDateToMMddyyyyFormat(from));
            objDatagateway.SetInParameter(dbCmd, "@para_ccode", DbType.String, ccode);
            objDatagateway.SetInParameter(dbCmd, "@para_mut_no", DbType.Int32, Mutnumber);
            result = objDatagateway.ExecuteNonQuery(dbCmd);
            return result;
        }


        /// <summary>
        /// Sets mutcheck to 'Y' and writes a fixed remark, so calling it twice leaves the row
        /// unchanged.
        /// </summary>
        public int mut_check(string DataBaseName, string SchemaName, string ccode, int Mutnumber)
        {
            int result;
            DataBaseHandler objDatagateway = new DataBaseHandler(DataBaseName, "LRSRO Connection StringMutation");

            // The remark is a literal in the SQL and replaces any sdo_remark already stored.
            string strQry = "Update " + SchemaName + ".mutregister set mutcheck='Y',sdo_remark='फ़ेरफ़ार माहीती तपासली व सर्कल ऑफ़ीसर यांच्या कडे पाठवली' "
                              + " where ccode=@para_ccode and mut_no=@para_mut_no";
            System.Data.Common.DbCommand dbCmd = objDatagateway.SetCommandText(strQry, CommandType.Text);
            objDatagateway.SetInParameter(dbCmd, "@para_ccode", DbType.String, ccode);
            objDatagateway.SetInParameter(dbCmd, "@para_mut_no", DbType.Int32, Mutnumber);
            result = objDatagateway.ExecuteNonQuery(dbCmd);
            return result;
        }


    }

}
