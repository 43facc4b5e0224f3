// Replacement for the ApleSarkarPde web service (another department's server, not reachable from here). It serves the
// service's contract name and namespace over BasicHttpBinding, as the pages' client (EfPdeWService.ApleSarkarPdeClient)
// expects, with the one operation the pages call: GetUserVillageData, answered from its own table
// aplesarkar.user_village in the local PostgreSQL (db/pdedb_lr).
using System;
using System.Configuration;
using System.Data;
using System.ServiceModel;
using System.Threading;
using Npgsql;

namespace ApleSarkarPde
{
    [ServiceContract(Name = "IApleSarkarPde", Namespace = "http://tempuri.org/")]
    public interface IApleSarkarPde
    {
        [OperationContract]
        DataSet GetUserVillageData(string userName);
    }

    public class ApleSarkarPdeService : IApleSarkarPde
    {
        /// <summary>
        /// The user's district, taluka, village and designation. Callers name the user as "name#app" (the pages send
        /// "name#pdemis"); the part before '#' is the user name.
        /// </summary>
        public DataSet GetUserVillageData(string userName)
        {
            DataSet ds = new DataSet();
            using (NpgsqlConnection cn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["ApleSarkarPde"].ConnectionString))
            using (NpgsqlDataAdapter da = new NpgsqlDataAdapter("SELECT username, district_code, taluka_code, ccode, desg FROM aplesarkar.user_village WHERE username = split_part(@userName, '#', 1)", cn))
            {
                da.SelectCommand.Parameters.AddWithValue("userName", userName ?? "");
                da.Fill(ds);
            }
            return ds;
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["address"];
            using (ServiceHost host = new ServiceHost(typeof(ApleSarkarPdeService), new Uri(address)))
            {
                BasicHttpBinding binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, HostNameComparisonMode = HostNameComparisonMode.Exact };
                host.AddServiceEndpoint(typeof(IApleSarkarPde), binding, "");
                host.Open();
                Console.WriteLine("ApleSarkarPde replacement listening on " + address);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
