using System.Collections.Generic;
using System.Data;
using Dorvitec.TIDataAccess;

namespace Dorvitec.Sms
{
    /// <summary>
    /// A connection to an SMS provider's gateway under one account.
    /// </summary>
    public interface ISms
    {
        string Account { get; }
        bool IsInitialized { get; }
        bool IsLogin { get; }
        void Initialize();
        void Uninitialize();
        void Login();
        void Logout();
        /// <summary>Characters in one segment for a mobile (移动、联通) number.</summary>
        int GetMobileWordCount();
        /// <summary>Characters in one segment for a 小灵通 number.</summary>
        int GetPhoneWordCount();
        void SendMessage(string tel, string text, string extNo);
        void SendMessage(List<string> tels, string text, string extNo);
    }

    public class SmsProvider
    {
        public int ID;
        public string Name;

        public override string ToString()
        {
            return Name;
        }
    }

    public static class Common
    {
        /// <summary>
        /// An instance under no account, for what does not depend on one (the segment sizes).
        /// </summary>
        public static ISms NewSms(bool initialize)
        {
            return NewSms(null, 0, null, null, initialize);
        }

        public static ISms NewSms(IDataAccess dataAccess, int providerID, string userNo, string password, bool initialize)
        {
            ISms sms = new SmsGateway(userNo);
            if (initialize) sms.Initialize();
            return sms;
        }

        public static SmsProvider[] GetSmsProvider(IDataAccess dataAccess)
        {
            DataTable dataTable = dataAccess.ExecuteQueryDataTable("SELECT ID,Name FROM Sms_Provider ORDER BY ID");
            List<SmsProvider> providers = new List<SmsProvider>();
            foreach (DataRow dr in dataTable.Rows)
            {
                SmsProvider provider = new SmsProvider();
                provider.ID = System.Convert.ToInt32(dr["ID"]);
                provider.Name = dr["Name"].ToString();
                providers.Add(provider);
            }
            return providers.ToArray();
        }
    }
}
