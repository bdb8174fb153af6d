// Stand-in for the COM sender DorvitecSmsCom, which can't be had here. With ProviderID -2 it routes
// each number: it opens the database by its connection string, takes the account of the longest
// Sms_AllocateMobile prefix that starts the number ("*" for any other number) and sends through the
// gateway stand-in under that account.
using System;
using System.Data;
using Dorvitec.Sms;
using Dorvitec.TIDataAccess;

namespace DorvitecSmsCom
{
    public interface ISms
    {
        int ProviderID { get; set; }
        string ConnectionString { get; set; }
        void SendSms(string tel, string text, ref string account);
    }

    public class Sms : ISms
    {
        public int ProviderID { get; set; }
        public string ConnectionString { get; set; }

        public void SendSms(string tel, string text, ref string account)
        {
            IDataAccess dataAccess = new SqliteDataAccess(ConnectionString);
            DataTable dataTable = dataAccess.ExecuteQueryDataTable("SELECT a.PreMobileNo,b.ProviderID,b.UserNo,b.Password FROM Sms_AllocateMobile a " +
                                                                   "INNER JOIN Sms_Account b ON a.ProviderID=b.ProviderID");
            DataRow best = null;
            int bestLength = -1;
            foreach (DataRow dr in dataTable.Rows)
            {
                string prefix = dr["PreMobileNo"].ToString();
                // "*" matches every number but loses to any real prefix.
                int length = prefix == "*" ? 0 : (tel.StartsWith(prefix) ? prefix.Length : -1);
                if (length > bestLength)
                {
                    best = dr;
                    bestLength = length;
                }
            }
            if (best == null) throw new InvalidOperationException("没有与号码" + tel + "匹配的短信账号");

            Dorvitec.Sms.ISms sms = Common.NewSms(dataAccess, Convert.ToInt32(best["ProviderID"]), best["UserNo"].ToString(), best["Password"].ToString(), true);
            account = sms.Account;
            sms.Login();
            sms.SendMessage(tel, text, "");
            sms.Logout();
            sms.Uninitialize();
        }
    }
}
