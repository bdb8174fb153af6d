// Stand-in for the SMS provider's gateway, which can't be had here. It keeps the state of a session
// (initialised, logged in) and "sends" by appending each message, as account, number and text
// separated by tabs, to outbox.txt in the program's folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Dorvitec.TCommons;

namespace Dorvitec.Sms
{
    public class SmsGateway : ISms
    {
        private static readonly object OutboxLock = new object();
        private readonly string userNo;

        public SmsGateway(string userNo)
        {
            this.userNo = userNo;
        }

        public string Account
        {
            get { return userNo; }
        }

        public bool IsInitialized { get; private set; }
        public bool IsLogin { get; private set; }

        public void Initialize()
        {
            IsInitialized = true;
        }

        public void Uninitialize()
        {
            IsInitialized = false;
        }

        public void Login()
        {
            if (string.IsNullOrEmpty(userNo)) throw new InvalidOperationException("登录失败：没有短信账号");
            IsLogin = true;
        }

        public void Logout()
        {
            IsLogin = false;
        }

        public int GetMobileWordCount()
        {
            return 60;
        }

        public int GetPhoneWordCount()
        {
            return 35;
        }

        public void SendMessage(string tel, string text, string extNo)
        {
            SendMessage(new List<string> { tel }, text, extNo);
        }

        public void SendMessage(List<string> tels, string text, string extNo)
        {
            if (!IsLogin) throw new InvalidOperationException("发送失败：未登录");
            StringBuilder lines = new StringBuilder();
            foreach (string tel in tels)
            {
                if (tel.Length == 0 || !IsDigits(tel)) throw new ArgumentException("号码错误：" + tel);
                lines.Append(userNo).Append('\t').Append(tel).Append('\t').Append(text).AppendLine();
            }
            lock (OutboxLock)
            {
                File.AppendAllText(Path.Combine(Util.GetDirectoryName(), "outbox.txt"), lines.ToString());
            }
        }

        private static bool IsDigits(string tel)
        {
            foreach (char c in tel)
            {
                if (c < '0' || c > '9') return false;
            }
            return true;
        }
    }
}
