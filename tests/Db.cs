/*
 * Gives the tests one PostgreSQL database and the helpers they use on it. Schema runs the db/load
 * script once per schema name per process, from the first folder above the test binaries that
 * holds db/load. Exec, Query and Scalar each open a fresh connection and run one command with @p0,
 * @p1 parameters. Nothing is shared between those calls except the set of loaded schemas.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using Npgsql;

namespace Tests
{
    /// <summary>The tests' database lmis_test on the private PostgreSQL: each test class lays its own village schema through db/load.</summary>
    public static class Db
    {
        public const string Name = "lmis_test";
        public const string Connection = "Host=127.0.0.1;Port=55432;Username=lmis;Password=lmis;Database=" + Name;
        /// <summary>
        /// Holds the schema names already laid in this process; the lock in Schema guards it, since
        /// test classes can run in parallel.
        /// </summary>
        private static readonly HashSet<string> loaded = new HashSet<string>();

        public static string Root
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                // Climbs one folder per pass. TrimEnd drops a trailing slash, so GetDirectoryName
                // yields the parent rather than the same folder.
                while (!File.Exists(Path.Combine(dir, "db", "load")))
                    dir = Path.GetDirectoryName(dir.TrimEnd('/'));
                return dir;
            }
        }

        /// <summary>Lays the village schema anew, once per test run.</summary>
        public static string Schema(string schema)
        {
            lock (loaded)
            {
                // Add returns false for a name already seen, so each schema loads once. Because
                // the load runs inside the lock, a second caller for the same schema waits until
                // it is laid.
                if (loaded.Add(schema))
                    Run("bash", "db/load " + Name + " " + schema);
            }
            return schema;
        }

        public static void Run(string file, string args)
        {
            ProcessStartInfo start = new ProcessStartInfo(file, args) { WorkingDirectory = Root, UseShellExecute = false, RedirectStandardError = true };
            using (Process p = Process.Start(start))
            {
                // Standard error is read to the end before WaitForExit, so the child cannot stall
                // on a full pipe. On a non-zero exit the text becomes the exception message.
                string err = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new Exception(file + " " + args + ": " + err);
            }
        }

        public static int Exec(string sql, params object[] args)
        {
            using (NpgsqlConnection cn = new NpgsqlConnection(Connection))
            using (NpgsqlCommand cmd = Command(cn, sql, args))
                return cmd.ExecuteNonQuery();
        }

        public static DataTable Query(string sql, params object[] args)
        {
            DataTable dt = new DataTable();
            using (NpgsqlConnection cn = new NpgsqlConnection(Connection))
            using (NpgsqlCommand cmd = Command(cn, sql, args))
                new NpgsqlDataAdapter(cmd).Fill(dt);
            return dt;
        }

        public static object Scalar(string sql, params object[] args)
        {
            using (NpgsqlConnection cn = new NpgsqlConnection(Connection))
            using (NpgsqlCommand cmd = Command(cn, sql, args))
                return cmd.ExecuteScalar();
        }

        /// <summary>A command whose @p0, @p1, ... take the given values.</summary>
        private static NpgsqlCommand Command(NpgsqlConnection cn, string sql, object[] args)
        {
            cn.Open();
            NpgsqlCommand cmd = new NpgsqlCommand(sql, cn);
            for (int i = 0; i < args.Length; i++)
                cmd.Parameters.AddWithValue("p" + i, args[i] ?? DBNull.Value);
            return cmd;
        }
    }
}
