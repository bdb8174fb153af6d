/*
 * Turns database values into strings and writes one sent message as a row of Sms_MsgLog. A caller
 * fills a MsgLog and passes it to WriteMsgLog with an IDataAccess. WriteMsgLog builds a
 * parameterised INSERT, creates each text parameter through NewParameter and the success flag as
 * an integer parameter, and runs the insert at once. Nothing is kept between calls.
 */
using System;
using System.Data;
using Dorvitec.TIDataAccess;

namespace Dorvitec.Sms.Utils
{
    public static class SmsUtils
    {
        /// <summary>
        /// One row of the message log: who sent what to whom, through which account, and how it went.
        /// </summary>
        public class MsgLog
        {
            public string user;
            public string tel;
            public string vip;
            public string vipName;
            public string msg;
            /// <summary>
            /// Stored in the Succeed column as 1 or 0, not as a boolean.
            /// </summary>
            public bool succeed;
            public string smsType;
            public string account;
            public string status;
        }

        public static string ParseString(object obj)
        {
            // Null and DBNull both give the empty string, so callers can use the result without
            // checking it. Any other value gives its ToString.
            if (obj == null || obj == DBNull.Value) return "";
            return obj.ToString();
        }

        public static void WriteMsgLog(IDataAccess dataAccess, MsgLog msgLog)
        {
            DataAccessStruct.CommandStruct cs = new DataAccessStruct.CommandStruct();
            cs.CommandText = "INSERT INTO Sms_MsgLog (UserNo,Tel,Vip,VipName,Msg,Succeed,SmsType,Account,Status) " +
                             "VALUES (@UserNo,@Tel,@Vip,@VipName,@Msg,@Succeed,@SmsType,@Account,@Status)";
            cs.CommandType = CommandType.Text;
            cs.Parameters = new IDataParameter[]
            {
                NewParameter(dataAccess, "@UserNo", msgLog.user),
                NewParameter(dataAccess, "@Tel", msgLog.tel),
                NewParameter(dataAccess, "@Vip", msgLog.vip),
                NewParameter(dataAccess, "@VipName", msgLog.vipName),
                NewParameter(dataAccess, "@Msg", msgLog.msg),
                dataAccess.AddParameter("@Succeed", DataAccessStruct.DataType.adInt),
                NewParameter(dataAccess, "@SmsType", msgLog.smsType),
                NewParameter(dataAccess, "@Account", msgLog.account),
                NewParameter(dataAccess, "@Status", msgLog.status)
            };
            // Index 5 is @Succeed in the array above. If the array is reordered and this index is
            // not updated, the flag lands in another column's parameter.
            cs.Parameters[5].Value = msgLog.succeed ? 1 : 0;
            dataAccess.ExecuteNonQuery(cs);
        }

        private static IDataParameter NewParameter(IDataAccess dataAccess, string name, string value)
        {
            IDataParameter parameter = dataAccess.AddParameter(name, DataAccessStruct.DataType.adVarChar);
            // A null field is stored as DBNull, so the column gets SQL NULL and the parameter is
            // never left without a value.
            parameter.Value = (object)value ?? DBNull.Value;
            return parameter;
        }
    }
}
