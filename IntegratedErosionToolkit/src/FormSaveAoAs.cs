/*
 * Fills a checked list with the AoAs passed to the constructor, each item carrying its AoA. When
 * Save Selected is clicked, its handler copies the ticked AoAs into the selected list and closes
 * the dialog with OK. A caller shows the dialog, checks its DialogResult, and then reads that
 * list. Cancel closes with Cancel without touching the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IntegratedErosionToolkit
{
    /// <summary>
    /// Lists the AoAs to tick; btn_selected closes with OK, enabled while one is ticked, and
    /// getSelectedAoAs returns the ticked AoAs.
    /// </summary>
    public class FormSaveAoAs : Form
    {
        /// <summary>
        /// Filled only by the Save Selected handler, so after Cancel getSelectedAoAs returns an
        /// empty list, not null.
        /// </summary>
        private List<AoA> selected = new List<AoA>();
        private Label lbl_aoas;
        private ListView lv_aoas;
        private Button btn_cancel;
        private Button btn_selected;
        private IContainer components = null;

        public FormSaveAoAs(List<AoA> aoas)
        {
            InitializeComponent();
            // Each item keeps its AoA in Tag, shown as layer:AoA like the Copy To list.
            foreach (AoA aoa in aoas)
            {
                lv_aoas.Items.Add(new ListViewItem(aoa.getLayer().Name + ":" + aoa.getName()) { Tag = aoa });
            }
        }

        /// <summary>
        /// Returns the field's list itself, which stays empty unless the dialog closed through Save
        /// Selected.
        /// </summary>
        public List<AoA> getSelectedAoAs()
        {
            return selected;
        }

        private void lv_aoas_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // ItemChecked fires after the check state has changed, so CheckedItems already counts
            // the new state, and unticking the last item disables the button again.
            btn_selected.Enabled = lv_aoas.CheckedItems.Count > 0;
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btn_selected_Click(object sender, EventArgs e)
        {
            // Items are read in the list's order, and each Tag holds the AoA the constructor
            // stored.
            foreach (ListViewItem item in lv_aoas.CheckedItems)
            {
                selected.Add((AoA)item.Tag);
            }
            DialogResult = DialogResult.OK;
            Close();
        }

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
            this.lbl_aoas = new Label();
            this.lv_aoas = new ListView();
            this.btn_cancel = new Button();
            this.btn_selected = new Button();
            this.SuspendLayout();
            // 
            // lbl_aoas
            // 
            this.lbl_aoas.AutoSize = true;
            this.lbl_aoas.Location = new Point(12, 12);
            this.lbl_aoas.Name = "lbl_aoas";
            this.lbl_aoas.TabIndex = 0;
            this.lbl_aoas.Text = "AoAs:";
            // 
            // lv_aoas
            // 
            this.lv_aoas.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.lv_aoas.CheckBoxes = true;
            this.lv_aoas.Location = new Point(12, 32);
            this.lv_aoas.Name = "lv_aoas";
            this.lv_aoas.Size = new Size(255, 170);
            this.lv_aoas.TabIndex = 1;
            this.lv_aoas.UseCompatibleStateImageBehavior = false;
            this.lv_aoas.View = View.List;
            this.lv_aoas.ItemChecked += new ItemCheckedEventHandler(this.lv_aoas_ItemChecked);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btn_cancel.Location = new Point(192, 215);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new Size(75, 23);
            this.btn_cancel.TabIndex = 3;
            this.btn_cancel.Text = "Cancel";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new EventHandler(this.btn_cancel_Click);
            // 
            // btn_selected
            // 
            this.btn_selected.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btn_selected.Enabled = false;
            this.btn_selected.Location = new Point(86, 215);
            this.btn_selected.Name = "btn_selected";
            this.btn_selected.Size = new Size(100, 23);
            this.btn_selected.TabIndex = 2;
            this.btn_selected.Text = "Save Selected";
            this.btn_selected.UseVisualStyleBackColor = true;
            this.btn_selected.Click += new EventHandler(this.btn_selected_Click);
            // 
            // FormSaveAoAs
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(279, 250);
            this.Controls.Add(this.btn_selected);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.lv_aoas);
            this.Controls.Add(this.lbl_aoas);
            this.Name = "FormSaveAoAs";
            this.Text = "Save AoAs";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
