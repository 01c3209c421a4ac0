using System;
using System.Windows.Forms;
using System.Management;
namespace Talrafen
{
	public partial class genericRecorder
    {
        #region /*********DELEGATES TO ALLOW THREAD SAFE CALLBACKS TO UPDATE THE GUI*********/
        //Delegates.
        private delegate void SerialPortMessageCallBackEventHandler(string text);
        private delegate void MessageBoxShowCallBackEventHandler(string text, int messageType);
        private delegate bool MessageBoxShow_PromptResponseCallBackEventHandler(string text, int messageType);
        private delegate void UpdateToolStripCallBackEventHandler(string toolStripLabelText, int toolStripLabelColorIndex, int progressBarValue);
        private delegate void UpdateJobDataGridEventHandler(jobTreeNode jobNode, bool selectRow);
        //Timestamped debug messages to the main window.
        private event SerialPortMessageCallBackEventHandler SerialPortMessageCallBack;
        //MessageBox messages to the main window.
        private event MessageBoxShowCallBackEventHandler MessageBoxShowCallBack;
        //MessageBox messages with a Yes/No/Cancel response to the main window.
        private event MessageBoxShow_PromptResponseCallBackEventHandler MessageBoxShow_PromptResponseCallBack;
        //ToolStrip messages to the main window.
        private event UpdateToolStripCallBackEventHandler UpdateToolStripCallBack;
        //Update JobDataGridView in MemoryModuleControl.cs.
        private event UpdateJobDataGridEventHandler UpdateJobDataGridCallBack;
        #endregion
        #region /********************PROPERTIES*********************/
        public uint DeviceID
        {
            get { return deviceID; }
            set { deviceID = value; }
        }
		public uint ModelNumber_Int
		{
			get { return modelNumber_int; }
			set { modelNumber_int = value; }
		}
        public string ModelNumber
        {
            get { return modelNumber; }
        }
        public int FirmwareDateEncoding
        {
            get { return firmwareDateEncoding; }
        }
        public DateTime FirmwareDate
        {
            get { return firmwareDate; }
        }
        public uint DeviceSerialNumber_int
        {
            get { return deviceSerialNumber_int; }
            set { deviceSerialNumber_int = value; }
        }
        public string DeviceSerialNumber_string
        {
            get { return deviceSerialNumber_string; }
        }
        public string Prefix
        {
            get { return prefix; }
        }
		public string DeviceName
		{
			get { return deviceName; }
		}
        public bool DownloadReady 
        {
            get { return downloadReady; }
            set { downloadReady = value; }
        }
        public recorderSettings DeviceSettings
        {
            get { return deviceSettings; }
            set { deviceSettings = value; }
        }
        public int MaxMessageRetries
        {
            get { return maxMessageRetries; }
            set { maxMessageRetries = value; }
        }
        public double ResponseWaitTime
        {
            get { return responseWaitTime; }
            set { responseWaitTime = value; }
        }
        #endregion
        #region /*****HELPERS TO UPDATE THE GUI THROUGH CALLBACKS******/
        /// <summary>
        /// Update the Main Form Debug Box with a Timestamped message.
        /// </summary>
        /// <param name="text"></param>
        protected void setDebugText(string text)
        {
            if (SerialPortMessageCallBack != null)
            {
                SerialPortMessageCallBack(text);
            }
        }
        /// <summary>
        /// Update the Main Form with a MessageBox message.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="messageType"></param>
        protected void setMessageBoxMessageText(string text, int messageType)
        {
            if (MessageBoxShowCallBack != null)
            {
                MessageBoxShowCallBack(text, messageType);
            }
        }
        /// <summary>
        /// Update the Main Form with a MessageBox message with a reponse Yes/No/Cancel and return a bool TRUE/FALSE.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="messageType"></param>
        /// <returns></returns>
        protected bool setMessageBoxMessage_PromptResponseText(string text, int messageType)
        {
            if (MessageBoxShow_PromptResponseCallBack != null)
            {
                return (MessageBoxShow_PromptResponseCallBack(text, messageType));
            }
            return (false);
        }
        /// <summary>
        /// Update the Main Form ToolStrip.
        /// </summary>
        /// <param name="toolStripLabelText"></param>
        /// <param name="toolStripLabelColorIndex"></param>
        /// <param name="progressBarValue"></param>
        protected void updateToolStrip(string toolStripLabelText, int toolStripLabelColorIndex, int progressBarValue)
        {
            if (UpdateToolStripCallBack != null)
            {
                UpdateToolStripCallBack(toolStripLabelText, toolStripLabelColorIndex, progressBarValue);
            }
        }
        /// <summary>
        /// Update the JobDataGridView in MemoryModuleControl.cs with a jobTreeNode.
        /// </summary>
        /// <param name="jobNode"></param>
        /// <param name="selectRow"></param>
        protected void updateJobDataGrid(jobTreeNode jobNode, bool selectRow)
        {
            if (UpdateJobDataGridCallBack != null)
            {
                UpdateJobDataGridCallBack(jobNode, selectRow);
            }
        }
        #endregion
    }
}
