/*
 * Event handlers for the settings form. One keeps the tool voltage at least voltageDifferential
 * below the sync voltage. Another filters keystrokes in grid text cells to digits, a single
 * decimal separator and a few control keys. Others mirror paired slave checkboxes, and Dispose
 * releases the designer's components container. The grid handler stores the active editing TextBox
 * in txtEdit, which the key filter then reads.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace Talrafen
{
    public partial class settingsFormD3X : Form
    {
        private void syncPulseStepVoltageEdit_ValueChanged(object sender, EventArgs e)
        {
            // When the tool voltage sits above sync minus the differential, it is pulled down: for
            // sync 10, differential 2 and tool 9, tool becomes 8.
            if (syncVoltageEdit.Value - voltageDifferential < toolVoltageEdit.Value)
            {
                if (syncVoltageEdit.Value - voltageDifferential < toolVoltageEdit.Minimum)
                {
                    // There is no room for the gap above the tool minimum, so tool is clamped to
                    // its minimum and sync is raised to minimum plus differential.
                    toolVoltageEdit.Value = toolVoltageEdit.Minimum;
                    syncVoltageEdit.Value = toolVoltageEdit.Minimum + voltageDifferential;
                }
                else
                    toolVoltageEdit.Value = syncVoltageEdit.Value - voltageDifferential;
            }
            else
            {
                if (Math.Abs(toolVoltageEdit.Value - syncVoltageEdit.Value) < voltageDifferential)
                {
                    if (syncVoltageEdit.Value - voltageDifferential > toolVoltageEdit.Minimum)
                    {
                        toolVoltageEdit.Value = syncVoltageEdit.Value - voltageDifferential;
                    }
                    else
                    {
                        toolVoltageEdit.Value = toolVoltageEdit.Minimum;
                    }
                }
            }
        }



        #region UTILIDAD SOLO NUMEROS
        
        private void txtEdit_KeyPress(object sender, KeyPressEventArgs e)
        {            
            
            // The separator comes from the current thread's culture, and a second one is refused
            // by counting those already in txtEdit.
            if (e.KeyChar == Convert.ToChar(Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator))
            {
                if (myCommonUtils.countChar(txtEdit.Text,Convert.ToChar(Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator)) >= 1)
                    e.Handled = true;
            }
            else
            {
                // Other non-digits are swallowed except backspace (8) and the control characters
                // 3, 24 and 26 (Ctrl+C, Ctrl+X, Ctrl+Z). char.IsNumber also admits non-ASCII
                // numeric characters.
                if (!(char.IsNumber(e.KeyChar)) && e.KeyChar != (char)8 && Convert.ToInt32(e.KeyChar) != (int)3 
                    && Convert.ToInt32(e.KeyChar) != (int)24 && Convert.ToInt32(e.KeyChar) != (int)26)
                    e.Handled = true;

            }
        }

        

        #region SOLO NUMEROS para grid
        private void voltageGainGrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // For a non-TextBox editing control, txtEdit becomes null, so the subscription
                // throws and the empty catch absorbs it.
                txtEdit = e.Control as TextBox;
                txtEdit.KeyPress += new KeyPressEventHandler(txtEdit_KeyPress);

            }
            catch
            {
            }
        }
        #endregion

        private void slave1CheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            // The pair settles because setting Checked to its current value raises no further
            // CheckedChanged.
            slave1CheckBox2.Checked = slave1CheckBox1.Checked;
        }

        private void slave2CheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            slave2CheckBox2.Checked = slave2CheckBox1.Checked;
        }

        private void slave1CheckBox2_CheckedChanged(object sender, EventArgs e)
        {
            slave1CheckBox1.Checked = slave1CheckBox2.Checked;
        }

        private void slave2CheckBox2_CheckedChanged(object sender, EventArgs e)
        {
            slave2CheckBox1.Checked = slave2CheckBox2.Checked;
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
