/*
 * Wraps three stored procedures in the rcis_uni schema that return report data as a DataSet. Each
 * method builds a DataBaseHandler for the given database using the tahsil connection entry, puts
 * the procedure call in the shared command field, binds its string inputs and fills a DataSet from
 * it.
 */
using System;
using System.Data;
using System.Data.Common;
using Npgsql;

namespace TORTERIO.WebLMISLibrary
{
    public class clsReport
    {
        /// <summary>
        /// Shared by all methods; each call replaces it with a new command, so it holds only the
        /// most recent one.
        /// </summary>
        DbCommand command;

        public DataSet spreport8AKhata(string dbname,string schemaname, string ccode, string khata_no)
        {
            DataBaseHandler db = new DataBaseHandler(dbname,"Tahsil Connection String");

            command = db.SetCommandText("rcis_uni.spset_with_khata_no", CommandType.StoredProcedure);

            db.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            db.SetInParameter(command, "@ccode", DbType.String, ccode);

         db.SetInParameter(command, "@para_khata_no", DbType.String, khata_no);
         return db.FillDataset(command);
        }

        public DataSet spreport8AKhata(string dbname, string schemaname, string ccode, string khata_no, string name)
        {
            DataBaseHandler db = new DataBaseHandler(dbname, "Tahsil Connection String");
            
            command = db.SetCommandText("rcis_uni.spset_8a_with_khata_no", CommandType.StoredProcedure);

            db.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            db.SetInParameter(command, "@ccode", DbType.String, ccode);
            
            db.SetInParameter(command, "@para_khata_no", DbType.String, khata_no);
            db.SetInParameter(command, "@para_name", DbType.String,name);
            return db.FillDataset(command);
        }

        /// <summary>
        /// Binds only the schema and ccode; no khata or name filter is passed to this procedure.
        /// </summary>
        public DataSet spreport8A_names(string dbname,string schemaname, string ccode)
        {

            DataBaseHandler db = new DataBaseHandler(dbname,"Tahsil Connection String");

            DataBaseHandler dataBaseHandler =
                new DataBaseHandler(dbname, "Tahsil Connection String");
            command = dataBaseHandler.SetCommandText("rcis_uni.spset_names", CommandType.StoredProcedure);

            dataBaseHandler.SetInParameter(command, "@schema_name", DbType.String, schemaname);
            dataBaseHandler.SetInParameter(command, "@ccode", DbType.String, ccode);
            
            return dataBaseHandler.FillDataset(command);

        }

        
    }
}
