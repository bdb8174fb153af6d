using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Dorvitec.TControls
{
    /// <summary>
    /// A list to pick rows from: the rows whose bool column is ticked are the chosen ones. Its own
    /// 确定 and 取消 set the result of the dialog that holds it.
    /// </summary>
    public class SelectItem : UserControl
    {
        private readonly DataGridView dataGridView1 = new DataGridView();
        private DataTable dataSource;
        private DataColumn checkColumn;
        public bool IsSingleSelect;

        public SelectItem()
        {
            Button btnOK = new Button();
            btnOK.Text = "确定";
            btnOK.DialogResult = DialogResult.OK;
            Button btnCancel = new Button();
            btnCancel.Text = "取消";
            btnCancel.DialogResult = DialogResult.Cancel;
            FlowLayoutPanel panelButtons = new FlowLayoutPanel();
            panelButtons.FlowDirection = FlowDirection.RightToLeft;
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Height = 32;
            panelButtons.Controls.Add(btnCancel);
            panelButtons.Controls.Add(btnOK);

            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.RowHeadersVisible = false;
            // A ticked box reaches the table at once, not only when the cell is left.
            dataGridView1.CurrentCellDirtyStateChanged += delegate
            {
                if (dataGridView1.IsCurrentCellDirty) dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            dataGridView1.DataBindingComplete += delegate
            {
                foreach (DataGridViewColumn column in dataGridView1.Columns)
                {
                    column.ReadOnly = column.ValueType != typeof(bool);
                    // The tick column is headed 选择, whatever its name in the table.
                    if (checkColumn != null && column.DataPropertyName == checkColumn.ColumnName) column.HeaderText = "选择";
                }
            };
            Controls.Add(dataGridView1);
            Controls.Add(panelButtons);
            Size = new Size(480, 320);
        }

        public DataTable DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                checkColumn = null;
                foreach (DataColumn column in value.Columns)
                {
                    if (column.DataType == typeof(bool))
                    {
                        checkColumn = column;
                        break;
                    }
                }
                value.ColumnChanged += dataSource_ColumnChanged;
                dataGridView1.DataSource = value;
            }
        }

        /// <summary>
        /// The ticked rows.
        /// </summary>
        public DataRow[] SelectedRows
        {
            get
            {
                List<DataRow> rows = new List<DataRow>();
                foreach (DataRow dr in dataSource.Rows)
                {
                    if (true.Equals(dr[checkColumn])) rows.Add(dr);
                }
                return rows.ToArray();
            }
        }

        /// <summary>
        /// Puts a tick column in front of the table's columns, for a picker that lists its own data.
        /// </summary>
        protected static DataTable WithCheckColumn(DataTable dataTable)
        {
            dataTable.Columns.Add("选择", typeof(bool)).SetOrdinal(0);
            return dataTable;
        }

        private void dataSource_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // With single selection a new tick clears the others.
            if (!IsSingleSelect || e.Column != checkColumn || !true.Equals(e.ProposedValue)) return;
            foreach (DataRow dr in dataSource.Rows)
            {
                if (dr != e.Row && true.Equals(dr[checkColumn])) dr[checkColumn] = false;
            }
        }
    }

    public static class CommonForm
    {
        /// <summary>
        /// A dialog centred on the screen, sized to the control, with the control filling it.
        /// </summary>
        public static Form NewForm(Control control, string title)
        {
            Form form = new Form();
            form.Text = title;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.SetBounds(0, 0, control.Width, control.Height);
            form.Controls.Add(control);
            control.Dock = DockStyle.Fill;
            return form;
        }
    }
}
