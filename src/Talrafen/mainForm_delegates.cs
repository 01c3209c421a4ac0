/*
 * Adds to the partial main form one private delegate type, setToolStripLabelColor, that takes no
 * arguments and returns void.
 */
using System.Collections.Generic;
using System.IO.Ports;
using System.Management;
using System.Threading;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Microsoft.Win32;
using System.Security.AccessControl;

namespace Talrafen {
    public partial class mainForm : Form {
        #region Multi-Thread Delegates
        private delegate void setToolStripLabelColor();
        #endregion
    }
}
