using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dorvitec.Sms.Generic
{
	partial class MobileInfoForm
	{
		private IContainer components;
		private ImageList imageList1;
		private ToolStrip toolStrip1;
		private DataGridView dataGridView1;
		private ToolStripButton btnEdit;
		private ToolStripButton btnCancel;
		private ToolStripButton btnSave;
		private ToolStripButton btnRefresh;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(MobileInfoForm));
			DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
			this.imageList1 = new ImageList(this.components);
			this.toolStrip1 = new ToolStrip();
			this.btnEdit = new ToolStripButton();
			this.btnCancel = new ToolStripButton();
			this.btnSave = new ToolStripButton();
			this.btnRefresh = new ToolStripButton();
			this.dataGridView1 = new DataGridView();
			this.toolStrip1.SuspendLayout();
			((ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "001.ICO");
			// 
			// toolStrip1
			// 
			this.toolStrip1.BackColor = Color.WhiteSmoke;
			this.toolStrip1.Items.AddRange(new ToolStripItem[] {
				this.btnEdit,
				this.btnCancel,
				this.btnSave,
				this.btnRefresh});
			this.toolStrip1.Location = new Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.RenderMode = ToolStripRenderMode.System;
			this.toolStrip1.Size = new Size(641, 25);
			this.toolStrip1.TabIndex = 0;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// btnEdit
			// 
			this.btnEdit.Image = ((Image)(resources.GetObject("btnEdit.Image")));
			this.btnEdit.ImageTransparentColor = Color.Magenta;
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new Size(49, 22);
			this.btnEdit.Text = "编辑";
			this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Image = ((Image)(resources.GetObject("btnCancel.Image")));
			this.btnCancel.ImageTransparentColor = Color.Magenta;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(49, 22);
			this.btnCancel.Text = "撤销";
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// btnSave
			// 
			this.btnSave.Image = ((Image)(resources.GetObject("btnSave.Image")));
			this.btnSave.ImageTransparentColor = Color.Magenta;
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new Size(49, 22);
			this.btnSave.Text = "保存";
			this.btnSave.Click += new EventHandler(this.btnSave_Click);
			// 
			// btnRefresh
			// 
			this.btnRefresh.Image = ((Image)(resources.GetObject("btnRefresh.Image")));
			this.btnRefresh.ImageTransparentColor = Color.Magenta;
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new Size(49, 22);
			this.btnRefresh.Text = "刷新";
			this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToResizeRows = false;
			this.dataGridView1.BackgroundColor = Color.WhiteSmoke;
			this.dataGridView1.BorderStyle = BorderStyle.Fixed3D;
			headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			headerStyle.BackColor = Color.WhiteSmoke;
			headerStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
			headerStyle.ForeColor = SystemColors.WindowText;
			headerStyle.SelectionBackColor = SystemColors.Highlight;
			headerStyle.SelectionForeColor = SystemColors.HighlightText;
			headerStyle.WrapMode = DataGridViewTriState.True;
			this.dataGridView1.ColumnHeadersDefaultCellStyle = headerStyle;
			this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Dock = DockStyle.Fill;
			this.dataGridView1.Location = new Point(0, 25);
			this.dataGridView1.MultiSelect = false;
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.RowTemplate.Height = 23;
			this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView1.Size = new Size(641, 416);
			this.dataGridView1.TabIndex = 4;
			// 
			// MobileInfoForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.WhiteSmoke;
			this.Controls.Add(this.dataGridView1);
			this.Controls.Add(this.toolStrip1);
			this.Name = "MobileInfo";
			this.Size = new Size(641, 441);
			this.Load += new EventHandler(this.MobileInfo_Load);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			((ISupportInitialize)(this.dataGridView1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
