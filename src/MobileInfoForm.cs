/*
 * Lists the cid and cname rows of Mobile_MobileInfo in a grid and lets the user edit, cancel, save
 * or refresh them. On load it binds an empty two-column table, locks the grid, then queries the
 * database through the host application's data access. Saving writes the bound table back with an
 * adapter and command builder, then locks the grid and reloads. If MyApplication is unset, refresh
 * and save fail and show the exception message.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Dorvitec.TInterface;

namespace Dorvitec.Sms.Generic
{
	public partial class MobileInfoForm : UserControl, IMyModule
	{
		public const string GUID = "F13C7218E3514719A603F149E3F3462F";
		private IMyApplication application;
		public IMyApplication MyApplication
		{
			get
			{
				return application;
			}
			set
			{
				application = value;
			}
		}
		public MobileInfoForm()
		{
			InitializeComponent();
		}
		private void MobileInfo_Load(object sender, EventArgs e)
		{
			InitGridView();
			SetEditable(false);
			// Replaces the empty table bound by InitGridView with the queried rows.
			this.btnRefresh_Click(btnRefresh, EventArgs.Empty);
		}
		private void btnEdit_Click(object sender, EventArgs e)
		{
			SetEditable(true);
		}
		private void btnRefresh_Click(object sender, EventArgs e)
		{
			try
			{
				TIDataAccess.IDataAccess idao = MyApplication.DataAccess;
				dataGridView1.DataSource = idao.ExecuteQueryDataTable("SELECT cid,cname FROM Mobile_MobileInfo");
				// A new DataSource rebuilds the columns, so the Chinese headers are set again
				// after each load.
				localeGridView();
			}
			catch (Exception ex)
			{
				// On failure the grid keeps whatever it was bound to before.
				MessageBox.Show(ex.Message, "提示信息", MessageBoxButtons.OK);
			}
		}
		private void btnCancel_Click(object sender, EventArgs e)
		{
			SetEditable(false);
			this.btnRefresh_Click(btnRefresh, EventArgs.Empty);
		}
		private void btnSave_Click(object sender, EventArgs e)
		{
			try
			{
				// Commits the cell still being edited into the bound table; without it the last
				// typed value is lost. Mono doesn't implement Validate, so the cell's and the row's
				// edits are also ended.
				this.Validate();
				dataGridView1.EndEdit();
				this.BindingContext[dataGridView1.DataSource].EndCurrentEdit();
				DataTable dt = (DataTable)dataGridView1.DataSource;
				TIDataAccess.IDataAccess idao = MyApplication.DataAccess;
				IDataAdapter adp = idao.NewDataAdapater("SELECT cid,cname FROM Mobile_MobileInfo");
				// The builder derives insert, update and delete commands from the same SELECT, so
				// the adapter can write back added, changed and deleted rows.
				idao.NewCommandBuilder(adp);
				adp.Update(dt.DataSet);
				SetEditable(false);
				this.btnRefresh_Click(btnRefresh, EventArgs.Empty);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "提示信息", MessageBoxButtons.OK);
			}
		}
		#region
		private void InitGridView()
		{
			// Held in a DataSet under the name a loaded table has, so 保存 can update through it.
			DataTable dt = new DataSet().Tables.Add("Table");
			dt.Columns.Add("cid", typeof(string));
			dt.Columns.Add("cname", typeof(string));
			dataGridView1.DataSource = dt;
			localeGridView();
		}
		private void localeGridView()
		{
			// Guard for a grid with no columns yet.
			if (dataGridView1.Columns.Count >= 1)
			{
				if (dataGridView1.Columns.Contains("cid"))
				{
					dataGridView1.Columns["cid"].HeaderText = "手机号码";
					dataGridView1.Columns["cid"].Name = "cid";
				}
				if (dataGridView1.Columns.Contains("cname"))
				{
					dataGridView1.Columns["cname"].HeaderText = "姓名";
					dataGridView1.Columns["cname"].Name = "cname";
				}
			}
		}
		#endregion
		#region
		/// <summary>
		/// Switches between two exclusive button sets: Save and Cancel while editing, Edit and
		/// Refresh otherwise.
		/// </summary>
		private void SetEditable(bool editable)
		{
			btnCancel.Visible = editable;
			btnSave.Visible = editable;
			btnEdit.Visible = (!editable);
			btnRefresh.Visible = (!editable);
			dataGridView1.ReadOnly = (!editable);
			dataGridView1.AllowUserToAddRows = editable;
			dataGridView1.AllowUserToDeleteRows = editable;
		}
		#endregion
	}
}
