namespace Talrafen {
    partial class genericSlaveImportForm {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.slaveOutputLbl = new System.Windows.Forms.Label();
            this.slaveOutputsDataGrid = new System.Windows.Forms.DataGridView();
            this.slaveChannelColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.slaveOutputColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.slaveConfigurationsLbl = new System.Windows.Forms.Label();
            this.slavesDataGrid = new System.Windows.Forms.DataGridView();
            this.slaveNumberColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.slaveToolSlotColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.setupButtonColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.slaveManufactureLbl = new System.Windows.Forms.Label();
            this.slaveShortNameLbl = new System.Windows.Forms.Label();
            this.slaveManufactureTextBox = new System.Windows.Forms.TextBox();
            this.slaveShortNameTextBox = new System.Windows.Forms.TextBox();
            this.slaveDeviceLbl = new System.Windows.Forms.Label();
            this.slaveDeviceListBox = new System.Windows.Forms.ListBox();
            ((System.ComponentModel.ISupportInitialize)(this.slaveOutputsDataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slavesDataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // slaveOutputLbl
            // 
            this.slaveOutputLbl.AutoSize = true;
            this.slaveOutputLbl.BackColor = System.Drawing.Color.Transparent;
            this.slaveOutputLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.slaveOutputLbl.ForeColor = System.Drawing.Color.Navy;
            this.slaveOutputLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.slaveOutputLbl.Location = new System.Drawing.Point(146, 97);
            this.slaveOutputLbl.Name = "slaveOutputLbl";
            this.slaveOutputLbl.Size = new System.Drawing.Size(47, 13);
            this.slaveOutputLbl.TabIndex = 56;
            this.slaveOutputLbl.Text = "Outputs:";
            // 
            // slaveOutputsDataGrid
            // 
            this.slaveOutputsDataGrid.AllowUserToAddRows = false;
            this.slaveOutputsDataGrid.AllowUserToDeleteRows = false;
            this.slaveOutputsDataGrid.AllowUserToResizeColumns = false;
            this.slaveOutputsDataGrid.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Lime;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Lime;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.slaveOutputsDataGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.slaveOutputsDataGrid.BackgroundColor = System.Drawing.Color.Black;
            this.slaveOutputsDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Lime;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Lime;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.slaveOutputsDataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.slaveOutputsDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.slaveOutputsDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.slaveChannelColumn,
            this.slaveOutputColumn});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Navy;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Lime;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.slaveOutputsDataGrid.DefaultCellStyle = dataGridViewCellStyle3;
            this.slaveOutputsDataGrid.GridColor = System.Drawing.Color.DarkGray;
            this.slaveOutputsDataGrid.Location = new System.Drawing.Point(149, 113);
            this.slaveOutputsDataGrid.Margin = new System.Windows.Forms.Padding(0);
            this.slaveOutputsDataGrid.MultiSelect = false;
            this.slaveOutputsDataGrid.Name = "slaveOutputsDataGrid";
            this.slaveOutputsDataGrid.ReadOnly = true;
            this.slaveOutputsDataGrid.RowHeadersVisible = false;
            this.slaveOutputsDataGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Lime;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Lime;
            this.slaveOutputsDataGrid.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.slaveOutputsDataGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.slaveOutputsDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.slaveOutputsDataGrid.ShowCellErrors = false;
            this.slaveOutputsDataGrid.ShowCellToolTips = false;
            this.slaveOutputsDataGrid.ShowEditingIcon = false;
            this.slaveOutputsDataGrid.ShowRowErrors = false;
            this.slaveOutputsDataGrid.Size = new System.Drawing.Size(280, 70);
            this.slaveOutputsDataGrid.TabIndex = 55;
            // 
            // slaveChannelColumn
            // 
            this.slaveChannelColumn.HeaderText = "Channel";
            this.slaveChannelColumn.Name = "slaveChannelColumn";
            this.slaveChannelColumn.ReadOnly = true;
            this.slaveChannelColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.slaveChannelColumn.Width = 80;
            // 
            // slaveOutputColumn
            // 
            this.slaveOutputColumn.HeaderText = "Output";
            this.slaveOutputColumn.Name = "slaveOutputColumn";
            this.slaveOutputColumn.ReadOnly = true;
            this.slaveOutputColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.slaveOutputColumn.Width = 175;
            // 
            // slaveConfigurationsLbl
            // 
            this.slaveConfigurationsLbl.AutoSize = true;
            this.slaveConfigurationsLbl.BackColor = System.Drawing.Color.Transparent;
            this.slaveConfigurationsLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.slaveConfigurationsLbl.ForeColor = System.Drawing.Color.Navy;
            this.slaveConfigurationsLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.slaveConfigurationsLbl.Location = new System.Drawing.Point(146, 188);
            this.slaveConfigurationsLbl.Name = "slaveConfigurationsLbl";
            this.slaveConfigurationsLbl.Size = new System.Drawing.Size(77, 13);
            this.slaveConfigurationsLbl.TabIndex = 54;
            this.slaveConfigurationsLbl.Text = "Configurations:";
            // 
            // slavesDataGrid
            // 
            this.slavesDataGrid.AllowUserToAddRows = false;
            this.slavesDataGrid.AllowUserToDeleteRows = false;
            this.slavesDataGrid.AllowUserToResizeColumns = false;
            this.slavesDataGrid.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Lime;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.DarkGreen;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Lime;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.slavesDataGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.slavesDataGrid.BackgroundColor = System.Drawing.Color.Black;
            this.slavesDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Lime;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.DarkGreen;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Lime;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.slavesDataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.slavesDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.slavesDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.slaveNumberColumn,
            this.slaveToolSlotColumn,
            this.setupButtonColumn});
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.Navy;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.DarkGreen;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.Color.Lime;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.slavesDataGrid.DefaultCellStyle = dataGridViewCellStyle7;
            this.slavesDataGrid.GridColor = System.Drawing.Color.DarkGray;
            this.slavesDataGrid.Location = new System.Drawing.Point(149, 205);
            this.slavesDataGrid.Margin = new System.Windows.Forms.Padding(0);
            this.slavesDataGrid.MultiSelect = false;
            this.slavesDataGrid.Name = "slavesDataGrid";
            this.slavesDataGrid.ReadOnly = true;
            this.slavesDataGrid.RowHeadersVisible = false;
            this.slavesDataGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Lime;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.DarkGreen;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.Lime;
            this.slavesDataGrid.RowsDefaultCellStyle = dataGridViewCellStyle8;
            this.slavesDataGrid.RowTemplate.Height = 27;
            this.slavesDataGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.slavesDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.slavesDataGrid.ShowCellErrors = false;
            this.slavesDataGrid.ShowCellToolTips = false;
            this.slavesDataGrid.ShowEditingIcon = false;
            this.slavesDataGrid.ShowRowErrors = false;
            this.slavesDataGrid.Size = new System.Drawing.Size(280, 203);
            this.slavesDataGrid.TabIndex = 53;
            this.slavesDataGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.slavesDataGrid_CellContentClick);
            this.slavesDataGrid.MouseClick += new System.Windows.Forms.MouseEventHandler(this.slavesDataGrid_MouseClick);
            // 
            // slaveNumberColumn
            // 
            this.slaveNumberColumn.Frozen = true;
            this.slaveNumberColumn.HeaderText = "Slave";
            this.slaveNumberColumn.Name = "slaveNumberColumn";
            this.slaveNumberColumn.ReadOnly = true;
            this.slaveNumberColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.slaveNumberColumn.Width = 80;
            // 
            // slaveToolSlotColumn
            // 
            this.slaveToolSlotColumn.HeaderText = "Tool Slot";
            this.slaveToolSlotColumn.Name = "slaveToolSlotColumn";
            this.slaveToolSlotColumn.ReadOnly = true;
            this.slaveToolSlotColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.slaveToolSlotColumn.Width = 80;
            // 
            // setupButtonColumn
            // 
            this.setupButtonColumn.HeaderText = "Setup";
            this.setupButtonColumn.Name = "setupButtonColumn";
            this.setupButtonColumn.ReadOnly = true;
            this.setupButtonColumn.Text = "Write";
            this.setupButtonColumn.Width = 95;
            // 
            // slaveManufactureLbl
            // 
            this.slaveManufactureLbl.AutoSize = true;
            this.slaveManufactureLbl.BackColor = System.Drawing.Color.Transparent;
            this.slaveManufactureLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.slaveManufactureLbl.ForeColor = System.Drawing.Color.Navy;
            this.slaveManufactureLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.slaveManufactureLbl.Location = new System.Drawing.Point(146, 51);
            this.slaveManufactureLbl.Name = "slaveManufactureLbl";
            this.slaveManufactureLbl.Size = new System.Drawing.Size(70, 13);
            this.slaveManufactureLbl.TabIndex = 52;
            this.slaveManufactureLbl.Text = "Manufacture:";
            // 
            // slaveShortNameLbl
            // 
            this.slaveShortNameLbl.AutoSize = true;
            this.slaveShortNameLbl.BackColor = System.Drawing.Color.Transparent;
            this.slaveShortNameLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.slaveShortNameLbl.ForeColor = System.Drawing.Color.Navy;
            this.slaveShortNameLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.slaveShortNameLbl.Location = new System.Drawing.Point(146, 12);
            this.slaveShortNameLbl.Name = "slaveShortNameLbl";
            this.slaveShortNameLbl.Size = new System.Drawing.Size(38, 13);
            this.slaveShortNameLbl.TabIndex = 51;
            this.slaveShortNameLbl.Text = "Name:";
            // 
            // slaveManufactureTextBox
            // 
            this.slaveManufactureTextBox.BackColor = System.Drawing.Color.Black;
            this.slaveManufactureTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.slaveManufactureTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.slaveManufactureTextBox.ForeColor = System.Drawing.Color.Lime;
            this.slaveManufactureTextBox.Location = new System.Drawing.Point(149, 67);
            this.slaveManufactureTextBox.Name = "slaveManufactureTextBox";
            this.slaveManufactureTextBox.Size = new System.Drawing.Size(280, 20);
            this.slaveManufactureTextBox.TabIndex = 49;
            // 
            // slaveShortNameTextBox
            // 
            this.slaveShortNameTextBox.BackColor = System.Drawing.Color.Black;
            this.slaveShortNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.slaveShortNameTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.slaveShortNameTextBox.ForeColor = System.Drawing.Color.Lime;
            this.slaveShortNameTextBox.Location = new System.Drawing.Point(149, 28);
            this.slaveShortNameTextBox.Name = "slaveShortNameTextBox";
            this.slaveShortNameTextBox.Size = new System.Drawing.Size(280, 20);
            this.slaveShortNameTextBox.TabIndex = 48;
            // 
            // slaveDeviceLbl
            // 
            this.slaveDeviceLbl.AutoSize = true;
            this.slaveDeviceLbl.BackColor = System.Drawing.Color.Transparent;
            this.slaveDeviceLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.slaveDeviceLbl.ForeColor = System.Drawing.Color.Navy;
            this.slaveDeviceLbl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.slaveDeviceLbl.Location = new System.Drawing.Point(12, 9);
            this.slaveDeviceLbl.Name = "slaveDeviceLbl";
            this.slaveDeviceLbl.Size = new System.Drawing.Size(44, 13);
            this.slaveDeviceLbl.TabIndex = 47;
            this.slaveDeviceLbl.Text = "Device:";
            // 
            // slaveDeviceListBox
            // 
            this.slaveDeviceListBox.BackColor = System.Drawing.Color.White;
            this.slaveDeviceListBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.slaveDeviceListBox.ForeColor = System.Drawing.Color.Black;
            this.slaveDeviceListBox.FormattingEnabled = true;
            this.slaveDeviceListBox.Items.AddRange(new object[] {
            "Device"});
            this.slaveDeviceListBox.Location = new System.Drawing.Point(13, 27);
            this.slaveDeviceListBox.Name = "slaveDeviceListBox";
            this.slaveDeviceListBox.Size = new System.Drawing.Size(130, 381);
            this.slaveDeviceListBox.TabIndex = 46;
            this.slaveDeviceListBox.SelectedIndexChanged += new System.EventHandler(this.slaveDeviceListBox_SelectedIndexChanged);
            // 
            // genericSlaveImportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 426);
            this.Controls.Add(this.slaveOutputLbl);
            this.Controls.Add(this.slaveOutputsDataGrid);
            this.Controls.Add(this.slaveConfigurationsLbl);
            this.Controls.Add(this.slavesDataGrid);
            this.Controls.Add(this.slaveManufactureLbl);
            this.Controls.Add(this.slaveShortNameLbl);
            this.Controls.Add(this.slaveManufactureTextBox);
            this.Controls.Add(this.slaveShortNameTextBox);
            this.Controls.Add(this.slaveDeviceLbl);
            this.Controls.Add(this.slaveDeviceListBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "genericSlaveImportForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "genericSlaveImportForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.genericSlaveImportForm_FormClosing);
            this.Load += new System.EventHandler(this.genericSlaveImportForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.slaveOutputsDataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slavesDataGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label slaveOutputLbl;
        private System.Windows.Forms.DataGridView slaveOutputsDataGrid;
        private System.Windows.Forms.Label slaveConfigurationsLbl;
        private System.Windows.Forms.DataGridView slavesDataGrid;
        private System.Windows.Forms.Label slaveManufactureLbl;
        private System.Windows.Forms.Label slaveShortNameLbl;
        private System.Windows.Forms.TextBox slaveManufactureTextBox;
        private System.Windows.Forms.TextBox slaveShortNameTextBox;
        private System.Windows.Forms.Label slaveDeviceLbl;
        private System.Windows.Forms.ListBox slaveDeviceListBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn slaveChannelColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn slaveOutputColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn slaveNumberColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn slaveToolSlotColumn;
        private System.Windows.Forms.DataGridViewButtonColumn setupButtonColumn;
    }
}
