/*
 * Dialog that lists the given feature layers by name and lets the user pick one, ask for a new
 * layer, or cancel. After an OK result the caller reads selectedLayer: a layer means use that one,
 * and null means a new layer was requested. switchToAdd retitles the form and hides the new-layer
 * choice.
 */
using ESRI.ArcGIS.Carto;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IntegratedErosionToolkit
{
    public class FormLoadAoA : Form
    {
        public IFeatureLayer selectedLayer;
        public List<IFeatureLayer> layers;
        private ListBox lb_layers;
        private Button btn_add;
        private Button btn_newLayer;
        private Button btn_cancel;
        private IContainer components = null;

        public FormLoadAoA(List<IFeatureLayer> layers)
        {
            InitializeComponent();
            this.layers = layers;
            // Names are added in list order, so a list box index is also an index into layers,
            // which btn_add_Click relies on.
            foreach (ILayer l in layers)
                lb_layers.Items.Add(l.Name);
            lb_layers.SelectionMode = SelectionMode.One;
        }

        private void btn_add_Click(object sender, EventArgs e)
        {
            int index = lb_layers.SelectedIndex;
            // SelectedIndex is -1 when nothing is chosen; the user is then told and the form stays
            // open.
            if (index >= 0)
            {
                selectedLayer = layers[index];
                Close();
                DialogResult = DialogResult.OK;
            }
            else
            {
                LocationMessageBox.show(this, "You must select a layer or create a new one");
            }

        }

        private void btn_newLayer_Click(object sender, EventArgs e)
        {
            // An OK result with a null selectedLayer is how the caller tells "new layer" apart
            // from picking an existing one.
            selectedLayer = null;
            Close();
            DialogResult = DialogResult.OK;
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        public void switchToAdd()
        {
            this.Text = "Add To";
            btn_newLayer.Visible = false;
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
            this.lb_layers = new ListBox();
            this.btn_add = new Button();
            this.btn_newLayer = new Button();
            this.btn_cancel = new Button();
            this.SuspendLayout();
            // 
            // lb_layers
            // 
            this.lb_layers.FormattingEnabled = true;
            this.lb_layers.Location = new Point(12, 12);
            this.lb_layers.Name = "lb_layers";
            this.lb_layers.Size = new Size(419, 173);
            this.lb_layers.TabIndex = 0;
            // 
            // btn_add
            // 
            this.btn_add.Location = new Point(12, 192);
            this.btn_add.Name = "btn_add";
            this.btn_add.Size = new Size(75, 23);
            this.btn_add.TabIndex = 1;
            this.btn_add.Text = "Add To";
            this.btn_add.UseVisualStyleBackColor = true;
            this.btn_add.Click += new EventHandler(this.btn_add_Click);
            // 
            // btn_newLayer
            // 
            this.btn_newLayer.Location = new Point(93, 192);
            this.btn_newLayer.Name = "btn_newLayer";
            this.btn_newLayer.Size = new Size(75, 23);
            this.btn_newLayer.TabIndex = 2;
            this.btn_newLayer.Text = "New Layer";
            this.btn_newLayer.UseVisualStyleBackColor = true;
            this.btn_newLayer.Click += new EventHandler(this.btn_newLayer_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Location = new Point(174, 192);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new Size(75, 23);
            this.btn_cancel.TabIndex = 3;
            this.btn_cancel.Text = "Cancel";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new EventHandler(this.btn_cancel_Click);
            // 
            // FormLoadAoA
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(443, 223);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_newLayer);
            this.Controls.Add(this.btn_add);
            this.Controls.Add(this.lb_layers);
            this.Name = "FormLoadAoA";
            this.Text = "Load AoAs";
            this.ResumeLayout(false);
        }
    }
}
