// Stand-in for smssupport.smsclass (the SMS gateway client, which cannot be reached from here). It sends nothing: it
// records each message it is given, with the number and the gateway URL, as one line of App_Data/sms_outbox.txt under the
// application's folder, and reports it as sent.
using System;
using System.IO;

namespace smssupport
{
    public class smsclass
    {
        private static readonly object outboxLock = new object();

        public static string OutboxPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "sms_outbox.txt"); }
        }

        public bool sendersms(string url, string mobileno, string message)
        {
            lock (outboxLock)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(OutboxPath));
                File.AppendAllText(OutboxPath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + mobileno + "\t" + message + "\t" + url + Environment.NewLine);
            }
            return true;
        }
    }
}
