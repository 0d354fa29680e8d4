/*
 * Shows one LMOD operation in a modal dialog. show builds the private form, writes the operation's
 * STIR value into a text box and lists its processes as a two-level tree, then waits for the user
 * to close it. The OK button only closes the form, and show creates and disposes the form on its
 * own.
 */
using static IntegratedErosionToolkit.LMODData;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IntegratedErosionToolkit
{
    public class FormOperationDrillDown : Form
    {
        private TreeView tv_processes;
        private Label lbl_stir;
        private TextBox tb_stir;
        private Label lbl_processes;
        private Button btn_ok;
        private IContainer components = null;

        /// <summary>
        /// Private so the dialog is only built and filled through show.
        /// </summary>
        private FormOperationDrillDown()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the STIR box and one tree node per process, each with its property strings as
        /// children, then shows modally over parent and disposes it once closed. The result is the
        /// dialog's own, since the OK handler only closes.
        /// </summary>
        public static DialogResult show(Control parent, LMODOperation op)
        {
            DialogResult result;
            FormOperationDrillDown form = new FormOperationDrillDown();
            form.StartPosition = FormStartPosition.CenterParent;

            // tb_stir is read-only, so this text is for display and is never read back.
            form.tb_stir.Text = op.stir.ToString();
            TreeNode process_node;
            foreach (Process p in op.processes)
            {
                process_node = form.tv_processes.Nodes.Add(p.name);
                foreach (string s in p.propertiesToString())
                {
                    process_node.Nodes.Add(s);
                }
            }

            // An operation with no processes shows an empty tree.
            result = form.ShowDialog(parent);
            // A form shown with ShowDialog is hidden, not disposed, when it closes, so show
            // disposes it after the result has been read.
            form.Dispose();
            return result;
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            // No DialogResult is set, so ShowDialog returns Cancel here, the same as closing from
            // the title bar.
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
            this.tv_processes = new TreeView();
            this.lbl_stir = new Label();
            this.tb_stir = new TextBox();
            this.lbl_processes = new Label();
            this.btn_ok = new Button();
            this.SuspendLayout();
            // 
            // tv_processes
            // 
            this.tv_processes.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.tv_processes.Location = new Point(16, 60);
            this.tv_processes.Name = "tv_processes";
            this.tv_processes.Size = new Size(287, 177);
            this.tv_processes.TabIndex = 0;
            // 
            // lbl_stir
            // 
            this.lbl_stir.AutoSize = true;
            this.lbl_stir.Location = new Point(13, 13);
            this.lbl_stir.Name = "lbl_stir";
            this.lbl_stir.Size = new Size(35, 13);
            this.lbl_stir.TabIndex = 1;
            this.lbl_stir.Text = "STIR:";
            // 
            // tb_stir
            // 
            this.tb_stir.Location = new Point(54, 10);
            this.tb_stir.Name = "tb_stir";
            this.tb_stir.ReadOnly = true;
            this.tb_stir.Size = new Size(79, 20);
            this.tb_stir.TabIndex = 2;
            // 
            // lbl_processes
            // 
            this.lbl_processes.AutoSize = true;
            this.lbl_processes.Location = new Point(13, 42);
            this.lbl_processes.Name = "lbl_processes";
            this.lbl_processes.Size = new Size(56, 13);
            this.lbl_processes.TabIndex = 3;
            this.lbl_processes.Text = "Processes";
            // 
            // btn_ok
            // 
            this.btn_ok.Location = new Point(228, 243);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new Size(75, 23);
            this.btn_ok.TabIndex = 4;
            this.btn_ok.Text = "OK";
            this.btn_ok.UseVisualStyleBackColor = true;
            this.btn_ok.Click += new EventHandler(this.btn_ok_Click);
            // 
            // FormOperationDrillDown
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(315, 271);
            this.Controls.Add(this.btn_ok);
            this.Controls.Add(this.lbl_processes);
            this.Controls.Add(this.tb_stir);
            this.Controls.Add(this.lbl_stir);
            this.Controls.Add(this.tv_processes);
            this.Name = "FormOperationDrillDown";
            this.Text = "Operation";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
