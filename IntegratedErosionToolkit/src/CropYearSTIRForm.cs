/*
 * Builds a read-only grid of crop years. InitializeComponent lays out a five-column panel whose
 * only row is a header, and the constructor then appends one row of labels for each crop year in
 * list order. Each new row grows the panel's row count, row styles and height together. Because
 * the panel is anchored to the top and the form has AutoScroll on, rows that reach past the
 * 256-pixel client height can be scrolled into view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace IntegratedErosionToolkit
{
    /// <summary>
    /// Read-only table listing each crop year's number, crop, rounded STIR and start/end dates.
    /// </summary>
    public class CropYearSTIRForm:Form
    {
        /// <summary>
        /// Its five percentage columns add up to 100, so the header labels and the data labels
        /// added later share the same column edges.
        /// </summary>
        private DBTableLayoutPanel dblp_cropYears;
        private Label lbl_Number;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// A null list throws at the foreach; an empty list leaves only the header row.
        /// </summary>
        public CropYearSTIRForm(List<CropYear> cropYears)
        {
            InitializeComponent();
            // Row numbers shown to the user start at 1, in list order.
            int i = 1;
            foreach(CropYear cy in cropYears)
            {
                // Each label has zero margin and fills its cell, with a white background that sets
                // data rows apart from the ControlLight header. The other four labels in the row
                // repeat these settings.
                Label num = new Label();
                num.Margin = new Padding(0);
                num.BackColor = Color.White;
                num.AutoSize = false;
                num.Dock = DockStyle.Fill;
                num.Text = i.ToString();
                num.TextAlign = ContentAlignment.MiddleCenter;

                Label crop = new Label();
                crop.Margin = new Padding(0);
                crop.BackColor = Color.White;
                crop.AutoSize = false;
                crop.Dock = DockStyle.Fill;
                crop.Text = cy.crop;
                crop.TextAlign = ContentAlignment.MiddleCenter;

                Label avgStir = new Label();
                avgStir.Margin = new Padding(0);
                avgStir.BackColor = Color.White;
                avgStir.AutoSize = false;
                avgStir.Dock = DockStyle.Fill;
                // Math.Round uses banker's rounding, so a STIR of 2.5 shows as 2 and 3.5 as 4.
                avgStir.Text = Math.Round(cy.stir).ToString();
                avgStir.TextAlign = ContentAlignment.MiddleCenter;

                Label startDate = new Label();
                startDate.Margin = new Padding(0);
                startDate.BackColor = Color.White;
                startDate.AutoSize = false;
                startDate.Dock = DockStyle.Fill;
                // The date text follows the current culture's short date pattern, so it can differ
                // from one machine to another.
                startDate.Text = cy.startDate.ToShortDateString();
                startDate.TextAlign = ContentAlignment.MiddleCenter;

                Label endDate = new Label();
                endDate.Margin = new Padding(0);
                endDate.BackColor = Color.White;
                endDate.AutoSize = false;
                endDate.Dock = DockStyle.Fill;
                endDate.Text = cy.endDate.ToShortDateString();
                endDate.TextAlign = ContentAlignment.MiddleCenter;
                
                // Each crop year adds a 25-pixel row under the 43-pixel header row.
                dblp_cropYears.RowCount++;
                dblp_cropYears.RowStyles.Add(new RowStyle(SizeType.Absolute, 25f));
                // Panel height follows its rows; the extra 2 pixels leave room for the inset cell
                // borders.
                dblp_cropYears.Height = dblp_cropYears.GetRowHeightSum() + 2;
                // Controls fill cells in order, so the five labels must be added in column order:
                // number, crop, STIR, start, end.
                dblp_cropYears.Controls.Add(num);
                dblp_cropYears.Controls.Add(crop);
                dblp_cropYears.Controls.Add(avgStir);
                dblp_cropYears.Controls.Add(startDate);
                dblp_cropYears.Controls.Add(endDate);
                i++;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// RowCount starts at 1 with the header in row 0, so the constructor's first increment puts
        /// the first crop year in row 1.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CropYearSTIRForm));
            this.dblp_cropYears = new IntegratedErosionToolkit.DBTableLayoutPanel();
            this.lbl_Number = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.dblp_cropYears.SuspendLayout();
            this.SuspendLayout();
            // 
            // dblp_cropYears
            // 
            this.dblp_cropYears.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dblp_cropYears.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dblp_cropYears.minWidth = 10;
            this.dblp_cropYears.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
            this.dblp_cropYears.ColumnCount = 5;
            this.dblp_cropYears.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.dblp_cropYears.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.dblp_cropYears.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.dblp_cropYears.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.5F));
            this.dblp_cropYears.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.5F));
            this.dblp_cropYears.Controls.Add(this.lbl_Number, 0, 0);
            this.dblp_cropYears.Controls.Add(this.label1, 1, 0);
            this.dblp_cropYears.Controls.Add(this.label2, 2, 0);
            this.dblp_cropYears.Controls.Add(this.label3, 3, 0);
            this.dblp_cropYears.Controls.Add(this.label4, 4, 0);
            this.dblp_cropYears.Location = new System.Drawing.Point(12, 12);
            this.dblp_cropYears.Name = "dblp_cropYears";
            this.dblp_cropYears.RowCount = 1;
            this.dblp_cropYears.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 43F));
            this.dblp_cropYears.Size = new System.Drawing.Size(554, 41);
            this.dblp_cropYears.SplitterSize = 6;
            this.dblp_cropYears.TabIndex = 0;
            // 
            // lbl_Number
            // 
            this.lbl_Number.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_Number.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_Number.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Number.Location = new System.Drawing.Point(3, 3);
            this.lbl_Number.Margin = new System.Windows.Forms.Padding(1);
            this.lbl_Number.Name = "lbl_Number";
            this.lbl_Number.Size = new System.Drawing.Size(79, 41);
            this.lbl_Number.TabIndex = 0;
            this.lbl_Number.Text = "Number";
            this.lbl_Number.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label1.Location = new System.Drawing.Point(86, 3);
            this.label1.Margin = new System.Windows.Forms.Padding(1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 41);
            this.label1.TabIndex = 1;
            this.label1.Text = "Crop Name";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label2.Location = new System.Drawing.Point(196, 3);
            this.label2.Margin = new System.Windows.Forms.Padding(1);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(106, 41);
            this.label2.TabIndex = 2;
            this.label2.Text = "STIR";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label3.Location = new System.Drawing.Point(306, 3);
            this.label3.Margin = new System.Windows.Forms.Padding(1);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(119, 41);
            this.label3.TabIndex = 3;
            this.label3.Text = "Start Date";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.SystemColors.ControlLight;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label4.Location = new System.Drawing.Point(429, 3);
            this.label4.Margin = new System.Windows.Forms.Padding(1);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(122, 41);
            this.label4.TabIndex = 4;
            this.label4.Text = "End Date";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CropYearSTIRForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(578, 256);
            this.Controls.Add(this.dblp_cropYears);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CropYearSTIRForm";
            this.Text = "Crop Year STIR Information";
            this.dblp_cropYears.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
