namespace IntegratedErosionToolkit
{
    partial class ReportGraph
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportGraph));
            this.tblp_graphs = new System.Windows.Forms.TableLayoutPanel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveGraphsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnl_full = new System.Windows.Forms.Panel();
            this.menuStrip1.SuspendLayout();
            this.pnl_full.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblp_graphs
            // 
            this.tblp_graphs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tblp_graphs.ColumnCount = 1;
            this.tblp_graphs.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblp_graphs.Location = new System.Drawing.Point(0, 0);
            this.tblp_graphs.Name = "tblp_graphs";
            this.tblp_graphs.RowCount = 1;
            this.tblp_graphs.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 345F));
            this.tblp_graphs.Size = new System.Drawing.Size(778, 336);
            this.tblp_graphs.TabIndex = 3;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(803, 24);
            this.menuStrip1.TabIndex = 4;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveGraphsToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // saveGraphsToolStripMenuItem
            // 
            this.saveGraphsToolStripMenuItem.Name = "saveGraphsToolStripMenuItem";
            this.saveGraphsToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.saveGraphsToolStripMenuItem.Text = "Save Graphs";
            this.saveGraphsToolStripMenuItem.Click += new System.EventHandler(this.saveGraphsToolStripMenuItem_Click);
            // 
            // pnl_full
            // 
            this.pnl_full.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnl_full.AutoScroll = true;
            this.pnl_full.Controls.Add(this.tblp_graphs);
            this.pnl_full.Location = new System.Drawing.Point(12, 27);
            this.pnl_full.Name = "pnl_full";
            this.pnl_full.Size = new System.Drawing.Size(779, 339);
            this.pnl_full.TabIndex = 5;
            // 
            // ReportGraph
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(803, 378);
            this.Controls.Add(this.pnl_full);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "ReportGraph";
            this.Text = "Report Graph";
            this.Shown += new System.EventHandler(this.ReportGraph_Shown);
            this.Resize += new System.EventHandler(this.ReportGraph_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.pnl_full.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TableLayoutPanel tblp_graphs;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveGraphsToolStripMenuItem;
        private System.Windows.Forms.Panel pnl_full;
    }
}
