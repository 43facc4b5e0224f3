// Replacement for the LRAS web service (BRARIRELService, the land records application's server, not reachable from here).
// It serves the service's SOAP contract over BasicHttpBinding, as the pages' client (BRARIRELService.LRASServiceSoapClient)
// expects, with the one operation the pages call: GetUserVillageData, answered from its own table lras.user_village in
// the local PostgreSQL (db/pdedb_lr) and the state-wide village, taluka and district masters beside it.
using System;
using System.Configuration;
using System.Data;
using System.ServiceModel;
using System.Threading;
using Npgsql;

namespace LRASService
{
    [ServiceContract(Name = "LRASServiceSoap", Namespace = "http://tempuri.org/")]
    public interface ILRASServiceSoap
    {
        [OperationContract(Action = "http://tempuri.org/GetUserVillageData")]
        [XmlSerializerFormat(SupportFaults = true)]
        DataSet GetUserVillageData(string userName);
    }

    public class LRASService : ILRASServiceSoap
    {
        /// <summary>The villages given to the user, with their taluka and district and the user's name in Marathi; none when the user has no village.</summary>
        public DataSet GetUserVillageData(string userName)
        {
            DataSet ds = new DataSet();
            using (NpgsqlConnection cn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["LRASService"].ConnectionString))
            using (NpgsqlDataAdapter da = new NpgsqlDataAdapter("SELECT v.ccode, v.village_name, v.taluka_code, t.taluka_name, v.district_code, d.district_name, u.marathi_name"
                + " FROM lras.user_village u JOIN rcis_uni.m_village_census v ON v.ccode = u.ccode"
                + " JOIN rcis_uni.m_taluka_census t ON t.district_code = v.district_code AND t.taluka_code = v.taluka_code"
                + " JOIN rcis_uni.m_district_census d ON d.district_code = v.district_code WHERE u.username = @userName ORDER BY v.village_name", cn))
            {
                da.SelectCommand.Parameters.AddWithValue("userName", userName ?? "");
                da.Fill(ds);
            }
            return ds.Tables[0].Rows.Count > 0 ? ds : null;
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["address"];
            using (ServiceHost host = new ServiceHost(typeof(LRASService), new Uri(address)))
            {
                BasicHttpBinding binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, HostNameComparisonMode = HostNameComparisonMode.Exact };
                host.AddServiceEndpoint(typeof(ILRASServiceSoap), binding, "");
                host.Open();
                Console.WriteLine("LRAS replacement listening on " + address);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
