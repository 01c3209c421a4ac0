/*
 * Shows a small tool window that lists serial (COM) devices and reports the chosen port number to
 * whoever opened it. The constructor wraps the caller's Action<int> in a private event.
 * getFriendlyNameList queries WMI for working Plug and Play devices whose names contain "(COM",
 * and setFriendlyName or refreshPortList fill the list box with such names. A double-click or the
 * Enter key parses the number out of the selected name, passes it to the callback and closes the
 * form, while Escape closes it with no selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO.Ports;
using System.Management;
using System.Drawing;

namespace Talrafen
{
    public partial class portListForm : Form
    {
        public event EventHandler usbPortChanged;
        private delegate void SetComPortNumberCallBackEventHandler(int comPortNumber);
        private event SetComPortNumberCallBackEventHandler SetComPortNumberCallBack;

        public portListForm(Action<int> setComPortNumberCallBack)
        {
            InitializeComponent();
            // The caller's action becomes the only subscriber, so selecting a port later runs
            // exactly that action with the parsed number.
            this.SetComPortNumberCallBack += setComPortNumberCallBack.Invoke;
        }

        private void portListForm_Load(object sender, EventArgs e)
        {
            // Replaces the designer's fixed English title with the localized string each time the
            // form loads.
            this.Text = languageResource.str_availableComPorts;
        }

        public void setFormLocation(int formLeft, int formTop)
        {
            Left = formLeft;
            Top = formTop;
        }

        public void applyTheme(Color EditLabelTextColor)
        {
            portListBox.ForeColor = EditLabelTextColor;
        }

        public void usbChanged()
        {
            // Raises the event only when someone has subscribed, with this form as sender.
            if (usbPortChanged != null) usbPortChanged(this, new EventArgs());
        }

        public void usb_PortChangedEvent(object sender, EventArgs e)
        {
            // The message box is owned by this form, so it stays in front of it while open.
            MessageBox.Show(this, "USB Port Change Event");
        }
        #region setPortNameMethods

        /// <summary>
        /// This method queries the available ports and adds them to the port list box
        /// </summary>
        public void setFriendlyName()
        {
            portListBox.Items.Clear();
            List<string> friendlyNameList = getFriendlyNameList();

            try
            {
                for (int index = 0; index < friendlyNameList.Count; index++)
                {
                    portListBox.Items.Add(friendlyNameList[index]);
                }               
            }
            catch (NullReferenceException)
            {
                return;
            }
        }

        /// <summary>
        /// Works like the overload above but also reports the count, for example three matching
        /// devices give three items and numberOfPorts = 3, or 0 if a null reference is hit while
        /// filling.
        /// </summary>
        public void setFriendlyName(ref int numberOfPorts)
        {
            portListBox.Items.Clear();
            List<string> friendlyNameList = getFriendlyNameList();
            try
            {
                for (int index = 0; index < friendlyNameList.Count; index++)
                {
                    portListBox.Items.Add(friendlyNameList[index]);
                }
                numberOfPorts = friendlyNameList.Count;
            }
            catch (NullReferenceException)
            {
                numberOfPorts = 0;
            }
        }

        public void refreshPortList(List<string> portlist)
        {
            // Sorts the caller's own list in place, before any thread switch.
            portlist.Sort();
            // From a non-UI thread the method calls itself through Invoke on the list box's thread
            // and waits, so the items are changed only on the UI thread.
            if (portListBox.InvokeRequired)
            {
                portListBox.Invoke(new Action<List<string>>(refreshPortList), new object[] { portlist });
                return;
            }
            else
            {
                portListBox.Items.Clear();

                for (int i = 0; i < portlist.Count; i++)
                {
                    portListBox.Items.Add(portlist[i]);
                }
            }
        }

        /// <summary>
        /// This method uses System.Management Classes and the WMI provider to find the available COM ports
        /// </summary>
        public List<string> getFriendlyNameList()
        {
            List<string> friendlyNameList = new List<string>();
            // ConfigManagerErrorCode = 0 limits the query to devices Windows reports as working
            // normally.
            ManagementObjectSearcher searcherWMI = new ManagementObjectSearcher("SELECT * FROM Win32_PnpEntity WHERE ConfigManagerErrorCode = 0");
            // Calling this method also empties the visible list, even when the caller only wants
            // the names.
            portListBox.Items.Clear();
            try
            {
                foreach (ManagementObject queryObj in searcherWMI.Get())
                {
                    // A device with no Name reads as an empty name and is skipped.
                    var str = Convert.ToString(queryObj.GetPropertyValue("Name"));

                    // Keeps names such as "USB Serial Port (COM4)" and drops devices without a COM
                    // port in their name.
                    if (str.Contains("(COM") == true)
                    {
                        friendlyNameList.Add(str);
                    }
                }
                searcherWMI.Dispose();
                friendlyNameList.Sort();
            }
            catch (NullReferenceException)
            {
                // Returns whatever names were collected before the exception, unsorted.
                return friendlyNameList;
            }

            return friendlyNameList;
        }
        #endregion


        /// <summary>
        /// Passes the com port number to the callback
        /// </summary>
        /// <param name="comPortNumber"></param>
        protected void setDebugText(int comPortNumber)
        {
            // With no subscriber the call does nothing instead of throwing.
            if (SetComPortNumberCallBack != null)
            {
                SetComPortNumberCallBack(comPortNumber);
            }
        }

        private void portListBoxClick()
        {
            if (portListBox.SelectedItem == null)
            {
                return;
            }
            string selectedComPort = portListBox.SelectedItem.ToString();
            // the com port number follows "(COM" in the friendly name
            // and ends where ")" is encountered therefore:

            string selectedComPort2 = selectedComPort.Substring(selectedComPort.IndexOf("(") + 1);
            // Worked example: "USB Serial Port (COM12)" becomes "COM12)" after the first "(", then
            // "COM12" up to ")", then "12" once the three letters are dropped, and the callback
            // gets 12.
            selectedComPort2 = selectedComPort2.Substring(0, selectedComPort2.IndexOf(")"));
            selectedComPort2 = selectedComPort2.Substring(3);

            SetComPortNumberCallBack(Convert.ToInt16(selectedComPort2));
            // The callback runs before the form closes, so it sees the form still open.
            this.Close();
        }

        private void portListBox_DoubleClick(object sender, EventArgs e)
        {
            portListBoxClick();
        }

        private void portListForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // escape key
            if (e.KeyChar == (char)27)
            {
                this.Close();
            }
            // return key
            else if (e.KeyChar == (char)13)
            {
                // Enter selects the highlighted port exactly as a double-click does.
                portListBoxClick();       
            }
        }
    }
}
