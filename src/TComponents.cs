/*
 * Two pickers built on SelectItem fill their DataSource when they load: one from the VIP table,
 * the other from the phone book. Each reads through DataAccessContext.Current and passes the table
 * through WithCheckColumn before it is bound.
 */
using System;
using System.Data;
using Dorvitec.TControls;
using Dorvitec.TIDataAccess;

namespace Dorvitec.TComponents
{
    /// <summary>
    /// Picks VIPs (vip, name, sex, mobiletel). With UseRight only the VIPs of UserNo are listed.
    /// </summary>
    public class SelectVIP : SelectItem
    {
        public bool UseRight;
        public string UserNo;

        protected override void OnLoad(EventArgs e)
        {
            IDataAccess dataAccess = DataAccessContext.Current;
            DataAccessStruct.CommandStruct cs = new DataAccessStruct.CommandStruct();
            cs.CommandText = "SELECT vip,name,sex,mobiletel FROM VIP";
            cs.CommandType = CommandType.Text;
            // Without UseRight every VIP is listed and UserNo is never read.
            if (UseRight)
            {
                cs.CommandText += " WHERE UserNo=@UserNo";
                cs.Parameters = new IDataParameter[1] { dataAccess.AddParameter("@UserNo", DataAccessStruct.DataType.adVarChar) };
                cs.Parameters[0].Value = UserNo;
            }
            // The query runs before base.OnLoad, so the base class already has a filled DataSource
            // when its own load runs.
            DataSource = WithCheckColumn(dataAccess.ExecuteQueryDataTable(cs));
            base.OnLoad(e);
        }
    }

    /// <summary>
    /// Picks entries of the phone book (cid, cname).
    /// </summary>
    public class SelectMobile : SelectItem
    {
        protected override void OnLoad(EventArgs e)
        {
            DataTable dataTable = DataAccessContext.Current.ExecuteQueryDataTable("SELECT cid,cname FROM Mobile_MobileInfo");
            DataSource = WithCheckColumn(dataTable);
            base.OnLoad(e);
        }
    }
}
