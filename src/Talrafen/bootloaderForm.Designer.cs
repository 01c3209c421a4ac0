namespace Talrafen
{
    partial class bootloaderForm
    {
        private System.Windows.Forms.Button bootloadBtn;
        private System.Windows.Forms.TreeView bootloadDevicesTreeView;
        private System.Windows.Forms.Label selectDeviceLbl;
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
            System.Windows.Forms.TreeNode d3xBaseNode = new System.Windows.Forms.TreeNode("Base");
            System.Windows.Forms.TreeNode fourToTwenty1Node = new System.Windows.Forms.TreeNode("4 to 20 I");
            System.Windows.Forms.TreeNode fourToTwenty2Node = new System.Windows.Forms.TreeNode("4 to 20 II");
            System.Windows.Forms.TreeNode d3xRootNode = new System.Windows.Forms.TreeNode("D3X", new System.Windows.Forms.TreeNode[] {
            d3xBaseNode,
            fourToTwenty1Node,
            fourToTwenty2Node});
            System.Windows.Forms.TreeNode d3xtBaseNode = new System.Windows.Forms.TreeNode("Base");
            System.Windows.Forms.TreeNode sroGaugeNode = new System.Windows.Forms.TreeNode("SRO Gauge");
            System.Windows.Forms.TreeNode d3xtRootNode = new System.Windows.Forms.TreeNode("D3XT", new System.Windows.Forms.TreeNode[] {
            d3xtBaseNode,
            sroGaugeNode});
            System.Windows.Forms.TreeNode recorderBaseNode = new System.Windows.Forms.TreeNode("Base");
            System.Windows.Forms.TreeNode recorderRootNode = new System.Windows.Forms.TreeNode("Recorder", new System.Windows.Forms.TreeNode[] {
            recorderBaseNode});
            this.bootloadBtn = new System.Windows.Forms.Button();
            this.bootloadDevicesTreeView = new System.Windows.Forms.TreeView();
            this.selectDeviceLbl = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // bootloadBtn
            // 
            this.bootloadBtn.BackColor = System.Drawing.Color.Transparent;
            this.bootloadBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bootloadBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.bootloadBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.bootloadBtn.ForeColor = System.Drawing.Color.Black;
            this.bootloadBtn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bootloadBtn.Location = new System.Drawing.Point(12, 176);
            this.bootloadBtn.Name = "bootloadBtn";
            this.bootloadBtn.Size = new System.Drawing.Size(100, 27);
            this.bootloadBtn.TabIndex = 1;
            this.bootloadBtn.Text = "Bootload";
            this.bootloadBtn.UseVisualStyleBackColor = false;
            this.bootloadBtn.Click += new System.EventHandler(this.bootloadBtn_Click);
            this.bootloadBtn.MouseEnter += new System.EventHandler(this.bootloadBtn_MouseEnter);
            this.bootloadBtn.MouseLeave += new System.EventHandler(this.bootloadBtn_MouseLeave);
            // 
            // bootloadDevicesTreeView
            // 
            this.bootloadDevicesTreeView.HideSelection = false;
            this.bootloadDevicesTreeView.Location = new System.Drawing.Point(12, 25);
            this.bootloadDevicesTreeView.Name = "bootloadDevicesTreeView";
            d3xBaseNode.Name = "d3xBaseNode";
            d3xBaseNode.Text = "Base";
            fourToTwenty1Node.Name = "fourToTwenty1Node";
            fourToTwenty1Node.Text = "4 to 20 I";
            fourToTwenty2Node.Name = "fourToTwenty2Node";
            fourToTwenty2Node.Text = "4 to 20 II";
            d3xRootNode.Name = "d3xRootNode";
            d3xRootNode.Text = "D3X";
            d3xtBaseNode.Name = "d3xtBaseNode";
            d3xtBaseNode.Text = "Base";
            sroGaugeNode.Name = "SROGaugeNode";
            sroGaugeNode.Text = "SRO Gauge";
            d3xtRootNode.Name = "d3xtRootNode";
            d3xtRootNode.Text = "D3XT";
            recorderBaseNode.Name = "recorderBaseNode";
            recorderBaseNode.Text = "Base";
            recorderRootNode.Name = "recorderRootNode";
            recorderRootNode.Text = "Recorder";
            this.bootloadDevicesTreeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            d3xRootNode,
            d3xtRootNode,
            recorderRootNode});
            this.bootloadDevicesTreeView.Size = new System.Drawing.Size(140, 145);
            this.bootloadDevicesTreeView.TabIndex = 32;
            // 
            // selectDeviceLbl
            // 
            this.selectDeviceLbl.AutoSize = true;
            this.selectDeviceLbl.BackColor = System.Drawing.Color.Transparent;
            this.selectDeviceLbl.Location = new System.Drawing.Point(9, 9);
            this.selectDeviceLbl.Name = "selectDeviceLbl";
            this.selectDeviceLbl.Size = new System.Drawing.Size(74, 13);
            this.selectDeviceLbl.TabIndex = 33;
            this.selectDeviceLbl.Text = "Select Device";
            // 
            // bootloaderForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(169, 216);
            this.Controls.Add(this.selectDeviceLbl);
            this.Controls.Add(this.bootloadDevicesTreeView);
            this.Controls.Add(this.bootloadBtn);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "bootloaderForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Bootloader";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.bootloaderForm_FormClosing);
            this.Load += new System.EventHandler(this.bootloaderForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
