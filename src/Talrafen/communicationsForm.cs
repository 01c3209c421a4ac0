/*
 * Shows a scrolling text log in a resizable owned tool window that has no close box. Other threads
 * write to it through setOutputText and clearLog, which hop onto the UI thread with Invoke. The
 * constructor restores the size and position from application settings through getSettings, and
 * closing the form writes them back through saveSettings. Both directions use the same clamping
 * rules, falling back to the minimum size or the screen origin.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talrafen
{
	public class communicationsForm : Form
	{
		private RichTextBox logWin;

        /// <summary>
        /// Set to false when the form closes; nothing in this class sets it to true.
        /// </summary>
        public bool isShown;

		private const int CP_NOCLOSE_BUTTON = 0x200;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(communicationsForm));
            this.logWin = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // logWin
            // 
            this.logWin.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.logWin.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.logWin.Location = new System.Drawing.Point(12, 12);
            this.logWin.Name = "logWin";
            this.logWin.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.logWin.Size = new System.Drawing.Size(460, 338);
            this.logWin.TabIndex = 0;
            this.logWin.Text = "";
            // 
            // communicationsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.BackgroundImage = global::Talrafen.myResource.mainBackground_darkest;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(484, 362);
            this.Controls.Add(this.logWin);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(300, 300);
            this.Name = "communicationsForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Debug Window";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.communicationsForm_FormClosing);
            this.ResumeLayout(false);

        }
        public communicationsForm(mainForm mainFormInstance)
        {
            InitializeComponent();

            // Replaces the designer title with the owner's version string plus the localized
            // window name.
            this.Text = mainFormInstance.SoftwareVersion + " " + languageResource.str_CommunicationWindow;
            Owner = mainFormInstance;
            // Runs after InitializeComponent so that MinimumSize (300x300) is already set, and
            // Manual start position lets the restored Left and Top take effect.
            getSettings();
        }
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				// Sets the Win32 CS_NOCLOSE class style, which disables the window's close button.
				cp.ClassStyle |= CP_NOCLOSE_BUTTON;
				return cp;
			}
		}

		public void getSettings()
		{
            // A stored size is used only if it is at least the minimum and smaller than the
            // virtual screen; for example, a stored width of 0 falls back to 300x300.
            if (Properties.Settings.Default.settings_communicationsWindowFormWidth >= this.MinimumSize.Width && Properties.Settings.Default.settings_communicationsWindowFormHeight >= this.MinimumSize.Height &&
				Properties.Settings.Default.settings_communicationsWindowFormWidth < SystemInformation.VirtualScreen.Width && Properties.Settings.Default.settings_communicationsWindowFormHeight < SystemInformation.VirtualScreen.Height)
			{
                this.Width = Properties.Settings.Default.settings_communicationsWindowFormWidth;
                this.Height = Properties.Settings.Default.settings_communicationsWindowFormHeight;
			}
			else
			{
				this.Width = this.MinimumSize.Width;
				this.Height = this.MinimumSize.Height;
			}

			// Uses the width just applied, so Left -400 with width 300 gives -100, which is off
			// the left edge and resets the window to 0,0.
			if (Properties.Settings.Default.settings_communicationWindowFormLeft + this.Width < 0 || Properties.Settings.Default.settings_communicationWindowFormTop < 0 ||
				Properties.Settings.Default.settings_communicationWindowFormLeft >= SystemInformation.VirtualScreen.Width || Properties.Settings.Default.settings_communicationWindowFormTop >= SystemInformation.VirtualScreen.Height)
			{
				this.Left = 0;
				this.Top = 0;
			}
			else
			{
                this.Left = Properties.Settings.Default.settings_communicationWindowFormLeft;
                this.Top = Properties.Settings.Default.settings_communicationWindowFormTop;
			}
		}

		private void saveSettings()
		{
			try
			{
				// Uses the same bounds as getSettings, so values saved here load back unchanged.
				if (this.Width >= this.MinimumSize.Width && this.Height >= this.MinimumSize.Height &&
					this.Width < SystemInformation.VirtualScreen.Width && this.Height < SystemInformation.VirtualScreen.Height)
				{
					Properties.Settings.Default.settings_communicationsWindowFormWidth = this.Width;
					Properties.Settings.Default.settings_communicationsWindowFormHeight = this.Height;
				}
				else
				{
					Properties.Settings.Default.settings_communicationsWindowFormWidth = this.MinimumSize.Width;
					Properties.Settings.Default.settings_communicationsWindowFormHeight = this.MinimumSize.Height;
				}

				if (this.Left + this.Width < 0 || this.Top < 0 || this.Left >= SystemInformation.VirtualScreen.Width || this.Top >= SystemInformation.VirtualScreen.Height)
				{
					Properties.Settings.Default.settings_communicationWindowFormLeft = 0;
					Properties.Settings.Default.settings_communicationWindowFormTop = 0;
				}
				else
				{
					Properties.Settings.Default.settings_communicationWindowFormLeft = this.Left;
					Properties.Settings.Default.settings_communicationWindowFormTop = this.Top;
				}
                // Any failure while saving is swallowed so that closing still proceeds.
                Properties.Settings.Default.Save();
            }
			catch
			{
			}
		}

		public void clearLog()
		{
			if (logWin.InvokeRequired)
			{
				// Re-enters clearLog on the UI thread, where InvokeRequired is false.
				MethodInvoker clearCallback = new MethodInvoker(clearLog);
                this.Invoke(clearCallback);
			}
			else
			{
				logWin.Clear();
			}
		}

		// thread safe text-setter
		public void setOutputText(String text)
		{
            if (logWin != null)
			{
				if (logWin.InvokeRequired)
				{
					try // need to catch requests from other devices to write to the log window
					{
						SetTextCallback setCallback = new SetTextCallback(setOutputText);
                        // A disposed form throws here when other threads still write during
                        // shutdown.
                        this.Invoke(setCallback, text);
					}
					catch (ObjectDisposedException) {}
				}
				else
				{
					// Past 2000 lines the whole log is wiped, and the new text starts an empty
					// box.
					if (logWin.Lines.Length > 2000)
					{
						clearLog(); // prevent JIT errors; also appending to the textbox gets sluggish as the file approaches 32k (31744 chars minimum)
					}
                    try // object disposed exception can otherwise occur on status and RSSI requests when closing the main form
                    {
                        logWin.AppendText(text + '\n');
                        // Moving the caret to the end before scrolling keeps the newest line
                        // visible.
                        logWin.SelectionStart = logWin.TextLength;
                        logWin.ScrollToCaret();
                    }
                    catch (ObjectDisposedException) { }
				}
			}
		}

		private void communicationsForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			saveSettings();
            isShown = false;
		}

		/// <summary>
		/// Matches setOutputText's signature so it can be passed to Invoke.
		/// </summary>
		private delegate void SetTextCallback(String text);

	}
}
