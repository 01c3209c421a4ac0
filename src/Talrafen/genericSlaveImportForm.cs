/*
 * Lists the generic slave devices known to the connected unit and lets the user write one of their
 * configurations to it. On load the list box is filled, and setting its index to 0 raises the
 * selection handler. That handler fills the name, manufacturer, configurations grid and outputs
 * grid from the list passed to the constructor. Clicking a row remembers its index so a rebuilt
 * grid can reselect it. Clicking a row's Write button sends that row's configuration through the
 * main form's connected unit while the grid is disabled. Closing saves settings and tells the main
 * form.
 */
using System;
using System.Windows.Forms;

namespace Talrafen {
    public partial class genericSlaveImportForm : Form {
        // parent form
        private mainForm mainFormInstance;
        /// <summary>
        /// Read by the selection handler and the Write handler, both indexing it by the list box's
        /// selected index.
        /// </summary>
        private genericSlaveList genericSlaveDeviceList;

        // class variables
        private int slaveSelectedIndex = 0;

        #region Constructor/OnLoad
        public genericSlaveImportForm(mainForm mainFormInstance, genericSlaveList genericSlaveDeviceList) {
            this.InitializeComponent();

            this.mainFormInstance = mainFormInstance;
            // As owner, the main form keeps this tool window above it and minimizes it along with
            // itself.
            this.Owner = mainFormInstance;
            this.genericSlaveDeviceList = genericSlaveDeviceList;
            applyLanguageText();
        }
        private void genericSlaveImportForm_Load(object sender, EventArgs e) {
            this.Text = languageResource.str_ConfigureSlaves;
            getSettings();
            applyFont();
            applyTheme();
            // Runs after the theme is applied; its SelectedIndex assignment raises the selection
            // handler, which fills the fields and grids.
            initialize();
        }
        private void initialize() {
            // Clearing also removes the designer's placeholder item, so when GenericSlave_UI is
            // false the list stays empty and no grid is filled.
            slaveDeviceListBox.Items.Clear();
            if (mainFormInstance.connectedSAU.GenericSlave_UI) {
                for (int i = 0; i < mainFormInstance.connectedSAU.GenericSlaveDeviceList.slaveList.Count; i++) {
                    slaveDeviceListBox.Items.Add(mainFormInstance.connectedSAU.GenericSlaveDeviceList.slaveList[i].deviceName);
                }
                // With no devices nothing is selected, so the selection handler does not run and
                // the text boxes and grids keep their designer state.
                if (mainFormInstance.connectedSAU.GenericSlaveDeviceList.slaveList.Count > 0) {
                    slaveDeviceListBox.SelectedIndex = 0;
                }
            }
        }
        #endregion
        #region applyLanguageText
        public void applyLanguageText() {
            slaveDeviceLbl.Text = languageResource.str_Device + ":";
            slaveShortNameLbl.Text = languageResource.str_Name + ":";
            slaveManufactureLbl.Text = languageResource.str_Manufacturer + ":";
            slaveConfigurationsLbl.Text = languageResource.str_Configurations + ":";
            slaveOutputLbl.Text = languageResource.str_Outputs + ":";
        }
        #endregion
        #region applyFont
        public void applyFont() {
        }
        #endregion
        #region applyTheme
        public void applyTheme() {
            BackgroundImage = mainFormInstance.DebugFormBackground;

            slaveDeviceListBox.ForeColor = mainFormInstance.DebugEditLabelTextColor;

            slaveDeviceLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            slaveShortNameLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            slaveManufactureLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            slaveConfigurationsLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
            slaveOutputLbl.ForeColor = mainFormInstance.DebugLabelTextColor;
        }
        #endregion

        #region SettingsMethods
        private void getSettings() {
        }
        /// <summary>
        /// Save errors are swallowed so a failing save does not stop the form from closing.
        /// </summary>
        private void saveSettings() {
            // form
            try {
                // Save the settings
                Properties.Settings.Default.Save();
            } catch { }
        }
        #endregion

        #region disableControls/enableControls
        // disables all the top controls and the slave controls
        private void disableControls() {
            slavesDataGrid.Enabled = false;
        }
        private void enableControls() {
            slavesDataGrid.Enabled = true;
        }
        #endregion

        #region events
        #region formClosing
        private void genericSlaveImportForm_FormClosing(object sender, FormClosingEventArgs e) {
            saveSettings();
            // Settings are saved before the main form is told this window is closing.
            mainFormInstance.closeGenericSlaveImport();
        }
        #endregion
        private void slaveDeviceListBox_SelectedIndexChanged(object sender, EventArgs e) {
            // The index comes from the list box but is checked against the constructor's list;
            // when the check fails, every field is left unchanged.
            if ((genericSlaveDeviceList.slaveList.Count > 0) && (slaveDeviceListBox.SelectedIndex < genericSlaveDeviceList.slaveList.Count)) {
                slaveShortNameTextBox.Text = genericSlaveDeviceList.slaveList[slaveDeviceListBox.SelectedIndex].longName;
                slaveManufactureTextBox.Text = genericSlaveDeviceList.slaveList[slaveDeviceListBox.SelectedIndex].manufacturer;

                // configure the configurations datagrid
                slavesDataGrid.RowCount = 0;
                // Both grids are emptied before refilling, so switching devices leaves no rows
                // from the previous one.
                slaveOutputsDataGrid.RowCount = 0;
                if (genericSlaveDeviceList.slaveList[slaveDeviceListBox.SelectedIndex].configurationList.Count > 0) {
                    for (int i = 0; i < genericSlaveDeviceList.slaveList[slaveDeviceListBox.SelectedIndex].configurationList.Count; i++) {
                        // A configuration gets a row only when both its deviceID and its model
                        // match the connected unit.
                        if ((genericSlaveDeviceList.slaveList[slaveDeviceListBox.SelectedIndex].configurationList[i].deviceID ==
                              mainFormInstance.connectedSAU.DeviceID)
                        && (genericSlaveDeviceList.slaveList[slaveDeviceListBox.SelectedIndex].configurationList[i].model ==
                              mainFormInstance.connectedSAU.ModelNumber)) {
                            slavesDataGrid.RowCount++;
                            int row = slavesDataGrid.RowCount - 1;
                            // The Tag keeps the configuration's index in configurationList for the
                            // Write handler. The Slave column shows that index plus one, so if
                            // only configurations 0 and 2 match, the rows read 1 and 3.
                            slavesDataGrid.Rows[row].Tag = i;
                            slavesDataGrid[0, row].Value = i + 1;
                            slavesDataGrid[1, row].Value = genericSlaveDeviceList.slaveList[slaveDeviceListBox.SelectedIndex].configurationList[i].toolslot;
                            DataGridViewButtonCell cell0 = (DataGridViewButtonCell)slavesDataGrid.Rows[row].Cells[2];
                            cell0.Value = languageResource.str_Write;
                            cell0.FlatStyle = FlatStyle.Standard;
                            cell0.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            // configure the outputs datagrid
                            if ((slaveOutputsDataGrid.RowCount == 0) && (genericSlaveDeviceList.slaveList[slaveDeviceListBox.SelectedIndex].channelList.Count > 0)) {
                                // Outputs are filled once, on the first matching configuration,
                                // while the outputs grid is still empty. If nothing matches, that
                                // grid stays empty. RowCount after the increment numbers the
                                // channels j+1, e.g. 1, 2, 3 for three channels.
                                for (int j = 0; j < genericSlaveDeviceList.slaveList[slaveDeviceListBox.SelectedIndex].channelList.Count; j++) {
                                    slaveOutputsDataGrid.RowCount++;
                                    slaveOutputsDataGrid[0, j].Value = slaveOutputsDataGrid.RowCount;
                                    slaveOutputsDataGrid[1, j].Value = genericSlaveDeviceList.slaveList[slaveDeviceListBox.SelectedIndex].channelList[j].output_DisplayLabel;
                                }
                            }
                        }
                    }
                    // Reselects the remembered row. When the new device has fewer matching rows,
                    // the grid's own selection is kept.
                    if (slaveSelectedIndex < slavesDataGrid.RowCount) {
                        slavesDataGrid.Rows[slaveSelectedIndex].Selected = true;
                    }
                }
            }
        }
        private void slavesDataGrid_MouseClick(object sender, MouseEventArgs e) {
            if (slavesDataGrid.SelectedRows.Count > 0) {
                // FullRowSelect with MultiSelect off leaves at most one selected row, and its
                // index is stored for the next rebuild.
                slaveSelectedIndex = slavesDataGrid.SelectedRows[0].Index;
            }
        }
        private void slavesDataGrid_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            DataGridView dataGridSender = (DataGridView)sender;
            // Only clicks on the Write button column act; header clicks carry RowIndex -1 and are
            // skipped.
            if (dataGridSender.Columns[e.ColumnIndex] is DataGridViewButtonColumn) {
                if (e.RowIndex >= 0) {
                    if (mainFormInstance.connectedSAU.GenericSlave_UI) {
                        disableControls();
                        // The configuration is taken from the selected row's Tag, not from
                        // e.RowIndex. The call's boolean result chooses the success or failure
                        // message.
                        if (mainFormInstance.connectedSAU.loadFourToTwentySlaveConfiguration(mainFormInstance.GlobalComPortNumber, genericSlaveDeviceList.slaveList[slaveDeviceListBox.SelectedIndex].configurationList[(int)slavesDataGrid.SelectedRows[0].Tag], false)) {
                            mainFormInstance.showMessageBox(languageResource.str_ConfigureSlaveSuccessMessage, 2);
                        } else {
                            mainFormInstance.showMessageBox(languageResource.str_ConfigureSlaveFailMessage, 0);
                        }
                        enableControls();
                    }
                }
            }
        }
        #endregion
    }
}
