/*
 * Lets the user build a strip cropping system: a table where each row pairs a management with a
 * strip length in feet and an offset in years, then repeats those strips down the slope. The table
 * always ends in one trailing row that is not counted; picking a management in it adds a new
 * trailing row. Picking "Create new management..." brings the rotation builder control up over the
 * strips panel, and its save callback adds the new management to every row's list. Every edit
 * reruns checkErrors, which checks the table, works out the repeat count from the chosen repeat
 * option, fills the warning tooltip and turns the create button on or off. Creating replaces each
 * selected area's managements with sized, offset clones of the rows, repeated.
 */
using ESRI.ArcGIS.Geodatabase;
using IntegratedErosionToolkit.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace IntegratedErosionToolkit
{
    public partial class FormStripCropping : Form
    {
        /// <summary>
        /// Wizard data shared with the rotation builder; its selectedAoAs supply the managements
        /// listed in each row and receive the finished system.
        /// </summary>
        private IETWizardData ietData;
        /// <summary>
        /// Managements saved from the rotation builder while this form is open; every row created
        /// later lists clones of them after the areas' own managements.
        /// </summary>
        private List<IETManagement> stripManagements = new List<IETManagement>();
        /// <summary>
        /// Slope length in feet from the caller; the summed strip lengths may not exceed it, and it
        /// is divided by that sum to get the repeat count.
        /// </summary>
        private double totalLength;

        public FormStripCropping(IETWizardData ietData, Settings settings, URLs urls, double totalLength)
        {
            InitializeComponent();

            this.totalLength = totalLength;
            this.ietData = ietData;
            // The box is checked before its handler is attached, so no handler runs for this first
            // choice. The designer wires only "Times" and "Feet", so the handler is attached here
            // for the third button.
            this.rb_lengthOfSlope.Checked = true;
            this.rb_lengthOfSlope.CheckedChanged += rb_repeatOptions_CheckedChanged;
            this.tb_amount.Enabled = false;
            this.tb_amount.KeyPress += tb_KeyPress_Integer_Only;

            this.btn_createSystem.Enabled = false;
            // The first row gets the whole slope length, but as the trailing row it is not counted
            // until a management is picked in it, which adds a new trailing row below.
            this.addRow(true);
            this.lbl_totalSlopeLengthValue.Text = this.totalLength.ToString();

            init_rotBuilder(settings, urls);
        }

        /// <summary>
        /// Both the button being cleared and the one being checked raise this event; only the
        /// checked one acts, so each switch runs checkErrors once.
        /// </summary>
        private void rb_repeatOptions_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton current = sender as RadioButton;

            if (current.Checked)
            {
                // With "Length of slope" the repeat count comes from the totals alone, so the
                // amount box is not read and is disabled.
                if (current == this.rb_lengthOfSlope)
                    this.tb_amount.Enabled = false;
                else
                    this.tb_amount.Enabled = true;

                // An empty amount would send checkErrors down its "please enter" path, so each
                // option gets a starting value. "Times" starts at 0 and "Feet" starts at the slope
                // length in whole feet, as the box holds a whole number.
                if (current == this.rb_times)
                    if (this.tb_amount.Text == "")
                        this.tb_amount.Text = "0";

                if (current == this.rb_ft)
                    if (this.tb_amount.Text == "")
                        this.tb_amount.Text = ((int)this.totalLength).ToString();

                this.checkErrors();
            }
        }

        /// <summary>
        /// The builder works on the same wizard data, and it reports back only through the two
        /// callbacks registered here.
        /// </summary>
        private void init_rotBuilder(Settings settings, URLs urls)
        {
            this.uc_rotationBuilder.ietData = this.ietData;
            this.uc_rotationBuilder.settings = settings;
            this.uc_rotationBuilder.urls = urls;
            this.uc_rotationBuilder.setCancelDelegate(rot_cancel);
            this.uc_rotationBuilder.setSaveDelegate(rot_save);
        }

        /// <summary>
        /// The panel and the builder both fill the form, so visibility and z-order are swapped
        /// together to decide which one shows. The row that chose "Create new management..." keeps
        /// that choice, and checkErrors reports it until another item is picked.
        /// </summary>
        private void rot_cancel()
        {
            this.pnl_strips.Visible = true;
            this.pnl_strips.BringToFront();
            this.uc_rotationBuilder.Visible = false;
            this.uc_rotationBuilder.SendToBack();
        }

        private void rot_save()
        {
            this.uc_rotationBuilder.Visible = false;
            this.uc_rotationBuilder.SendToBack();
            this.pnl_strips.Visible = true;
            this.pnl_strips.BringToFront();

            IETManagement mod_management = this.uc_rotationBuilder.management;
            // Rows added later get this management from createManComboBox; the loop below adds it
            // to the rows that already exist.
            this.stripManagements.Add(mod_management);

            // Walks the data rows from the bottom up, skipping header row 0, and inserts a clone
            // just ahead of the final "Create new management..." item. Example: [A, B, Create]
            // with index 2 selected becomes [A, B, New, Create]. If the selection followed
            // "Create" to index 3, it is moved to 2, and that change raises the events that add a
            // trailing row.
            for (int row = this.dbl_strips.RowCount - 1; row > 0; row--)
            {
                MouseTransparentComboBox control = this.dbl_strips.GetAnyControlAt(0, row) as MouseTransparentComboBox;
                bool creating = control.SelectedIndex == control.Items.Count - 1;
                control.Items.Insert(control.Items.Count - 1, Utils.jsonClone<IETManagement>(mod_management));
                if (control.SelectedIndex == control.Items.Count - 1)
                    control.SelectedIndex = control.Items.Count - 2;
                // A list that keeps the selected index (Mono's) already shows the new management,
                // with no change event to act on it.
                else if (creating)
                    dblp_strips_valueChanged(control, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Handlers run in the order they were attached, so dblp_strips_valueChanged has already
        /// run for this change when this one runs.
        /// </summary>
        private void mcb_management_SelectedIndexChanged(object sender, EventArgs e)
        {
            MouseTransparentComboBox current = sender as MouseTransparentComboBox;

            // The last item is always the "Create new management..." text, so choosing it opens
            // the builder instead of selecting a management.
            if (current.SelectedIndex == current.Items.Count - 1)
            {
                //Create mod_management
                this.uc_rotationBuilder.Visible = true;
                this.uc_rotationBuilder.BringToFront();
            }

            checkErrors();
        }

        /// <summary>
        /// Only digits and control keys such as Backspace get through, so typed values are
        /// non-negative whole numbers; text set by code is not filtered here.
        /// </summary>
        public void tb_KeyPress_Integer_Only(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar)
                && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void validateControl(object sender, CancelEventArgs e)
        {
            checkErrors();
        }

        /// <summary>
        /// Combo boxes add a row here, while text boxes only reach checkErrors.
        /// </summary>
        private void dblp_strips_valueChanged(object sender, EventArgs e)
        {
            MouseTransparentComboBox current = null;
            if (sender is MouseTransparentComboBox)
            {
                current = sender as MouseTransparentComboBox;
                // A real management was picked (not -1 and not the "Create" item), so the table
                // gets a new trailing row and this row becomes counted.
                if (current.SelectedIndex >= 0 && current.SelectedIndex < current.Items.Count - 1)
                    this.addRow();

                var pos = this.dbl_strips.GetCellPosition((Control)sender);

                // After the change this handler is detached from the row's combo box, so choosing
                // again in the same row adds no further rows. It stays attached while "Create new
                // management..." is selected, so the row still adds a row once the builder saves.
                for (int col = 0; col < this.dbl_strips.ColumnCount; col++)
                {
                    Control control = this.dbl_strips.GetAnyControlAt(col, pos.Row);

                    if (control is MouseTransparentComboBox)
                    {
                        if (current.SelectedIndex < current.Items.Count - 1)
                            ((MouseTransparentComboBox)control).SelectedIndexChanged -= dblp_strips_valueChanged;
                    }
                    if (control is TextBox) ((TextBox)control).TextChanged -= dblp_strips_valueChanged;
                }
            }

            checkErrors();
        }

        /// <summary>
        /// Each row gets its own clones, so offsets and lengths set when the system is created
        /// never change the managements of the areas or of other rows.
        /// </summary>
        private MouseTransparentComboBox createManComboBox()
        {
            MouseTransparentComboBox mMcbManagement = new MouseTransparentComboBox();

            mMcbManagement.Dock = DockStyle.Fill;
            mMcbManagement.DropDownStyle = ComboBoxStyle.DropDownList;
            mMcbManagement.SelectedIndexChanged += dblp_strips_valueChanged;
            mMcbManagement.SelectedIndexChanged += mcb_management_SelectedIndexChanged;
            mMcbManagement.MouseDown += openContextMenu;
            mMcbManagement.Validating += validateTable;

            // Managements are listed area by area in selectedAoAs order, and one that appears in
            // several areas is listed once for each area.
            foreach (AoA aoa in this.ietData.selectedAoAs)
            {
                foreach (IETManagement management in aoa.managements)
                {
                    mMcbManagement.Items.Add(Utils.jsonClone<IETManagement>(management));
                }
            }

            foreach (IETManagement management in this.stripManagements)
            {
                mMcbManagement.Items.Add(Utils.jsonClone<IETManagement>(management));
            }

            // Must stay the final item: every "Count - 1" test in this class treats the last index
            // as "create a new management".
            mMcbManagement.Items.Add("Create new management...");

            Utils.setDropDownWidth(mMcbManagement);

            return mMcbManagement;
        }

        /// <summary>
        /// Used for the length and offset cells. Its Validating, TextChanged and KeyUp handlers all
        /// lead to checkErrors, so any edit or loss of focus rechecks the table.
        /// </summary>
        private RichTextBox createTextBox()
        {
            RichTextBox tb_length = new RichTextBox();
            tb_length.Multiline = false;
            tb_length.Dock = DockStyle.Fill;
            tb_length.Validating += validateTable;
            tb_length.KeyPress += tb_KeyPress_Integer_Only;
            tb_length.TextChanged += dblp_strips_valueChanged;
            tb_length.MouseDown += openContextMenu;
            tb_length.Validating += validateControl;
            tb_length.ContextMenu = new ContextMenu();

            return tb_length;
        }

        private void validateTable(object sender, EventArgs e)
        {
            this.checkErrors();
        }

        /// <summary>
        /// Sums the length column over the counted rows. Text that fails to parse adds 0. Example:
        /// lengths "100" and "50" over a trailing row give 150.
        /// </summary>
        private int getLengthSum()
        {
            int lengthSum = 0;
            int length = 0;

            // Starts at 1 to skip the header row and stops before RowCount - 1 to leave out the
            // trailing row.
            for (int i = 1; i < this.dbl_strips.RowCount - 1; i++)
            {
                int.TryParse(this.dbl_strips.GetAnyControlAt(1, i).Text, out length);
                lengthSum += length;
            }

            return lengthSum;
        }

        /// <summary>
        /// tb_length is placed in column 1, under the "Length (ft)" header, so it is the cell read
        /// as the strip length and the one given the slope length in whole feet on the first row.
        /// tb_offset is placed in column 2, the offset column, and starts at "0".
        /// </summary>
        private void addRow(bool defaultSlopeLength = false)
        {
            // The new row becomes the last one, so the previous trailing row now counts in
            // getLengthSum and the loops in btn_createSystem_Click.
            this.dbl_strips.RowCount += 1;
            this.dbl_strips.RowStyles.Add(new RowStyle(SizeType.Absolute, 25));

            this.dbl_strips.Controls.Add(this.createManComboBox(), 0, this.dbl_strips.RowCount - 1);

            RichTextBox tb_offset = this.createTextBox();
            RichTextBox tb_length = this.createTextBox();
            tb_offset.Text = "0";

            if (defaultSlopeLength)
                tb_length.Text = (int)this.totalLength + "";

            tb_offset.KeyUp += rtb_offset_KeyUp;
            tb_length.KeyUp += rtb_length_KeyUp;

            this.dbl_strips.Controls.Add(tb_length, 1, this.dbl_strips.RowCount - 1);
            this.dbl_strips.Controls.Add(tb_offset, 2, this.dbl_strips.RowCount - 1);
        }

        void rtb_length_KeyUp(object sender, KeyEventArgs e)
        {
            this.checkErrors();
        }

        void rtb_offset_KeyUp(object sender, KeyEventArgs e)
        {
            this.checkErrors();
        }

        /// <summary>
        /// The menu opens at the click point, which removeToolStripMenuItem_Click later uses to
        /// find the row.
        /// </summary>
        private void openContextMenu(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.cms_edit.Show((Control)sender, e.Location);
            }
        }

        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Control control = null;
            // The menu strip's position is the right-click point in screen coordinates; converted
            // to table coordinates it lands on the control that was clicked, which gives the row.
            var controlPos = ((ToolStripMenuItem)sender).GetCurrentParent().Location;
            control = this.dbl_strips.GetChildAtPoint(this.dbl_strips.PointToClient(controlPos));
            int curRow = this.dbl_strips.GetRow(control);

            // More than two rows means a header, at least one counted row and the trailing row;
            // with two, only the trailing row exists.
            if (this.dbl_strips.RowCount > 2)
            {
                if (curRow == this.dbl_strips.RowCount - 1)
                {
                    // The trailing row is reset, not removed, because the table depends on always
                    // ending in one uncounted row.
                    MessageBox.Show("You cannot remove the last row, but don't worry, it won't be counted as part of your rotation.");

                    for (int i = 0; i < this.dbl_strips.ColumnCount; i++)
                    {
                        control = this.dbl_strips.GetControlFromPosition(i, curRow);

                        // Detaching before attaching keeps the handler from being attached twice,
                        // so picking a management later adds exactly one new row.
                        if (control is MouseTransparentComboBox)
                        {
                            ((MouseTransparentComboBox)control).SelectedIndex = -1;
                            ((MouseTransparentComboBox)control).SelectedIndexChanged -= dblp_strips_valueChanged;
                            ((MouseTransparentComboBox)control).SelectedIndexChanged += dblp_strips_valueChanged;
                        }

                        if (control is RichTextBox)
                        {
                            ((RichTextBox)control).Text = "";
                            ((RichTextBox)control).TextChanged += dblp_strips_valueChanged;
                        }
                    }
                }
                else
                {
                    // The row's controls are detached from the Validating handlers before removal,
                    // so they no longer call checkErrors.
                    for (int i = 0; i < this.dbl_strips.ColumnCount; i++)
                    {
                        control = this.dbl_strips.GetControlFromPosition(i, curRow);
                        control.Validating -= validateControl;
                        control.Validating -= validateTable;
                    }
                    this.dbl_strips.removeRow(curRow);
                }
            }
            else
            {
                MessageBox.Show("You cannot remove the only row in the table.  Please either choose a management, choose to create a new management, or cancel the strip builder.");
            }
        }

        /// <summary>
        /// Rebuilds the whole error state on every call: the ErrorCells marks, the strip system
        /// length label, the warning tooltip and whether the create button is enabled. The returned
        /// list is empty when the table can be used.
        /// </summary>
        private List<string> checkErrors()
        {
            List<string> errors = new List<string>();

            string errorTip = "";

            double thisLength;
            double stripLengths = 0;

            lbl_stripSystemLengthValue.ForeColor = System.Drawing.Color.Black;
            lbl_stripSystemLengthValue.Text = "0";

            this.dbl_strips.ErrorCells.Clear();

            // Six controls are the three header labels plus the trailing row's three cells, which
            // means no counted row exists yet.
            if (this.dbl_strips.Controls.Count == 6)
            {
                this.dbl_strips.ErrorCells.Add(new System.Drawing.Point(1, 0));
                errors.Add("You must have at least one management to create a strip cropping system.");
            }

            double offsetThisLength;

            // Controls are read in the order they were added: the first three are the headers and
            // the last three belong to the trailing row, so only counted rows are checked.
            // Example: two rows give nine controls, so indices 3 to 5 are checked.
            for (int i = 3; i < this.dbl_strips.Controls.Count - 3; i++)
            {
                Control control = this.dbl_strips.Controls[i];

                if (control is MouseTransparentComboBox)
                {
                    MouseTransparentComboBox current = control as MouseTransparentComboBox;
                    // -1 means nothing is chosen, and the last index is the "Create" text, so
                    // neither one is a management.
                    if (current.SelectedIndex == -1 || current.SelectedIndex == current.Items.Count - 1)
                    {
                        errors.Add("You must select a management for row " + this.dbl_strips.GetRow(control));
                        System.Drawing.Point pos = new System.Drawing.Point(this.dbl_strips.GetRow(control), this.dbl_strips.GetColumn(control));
                        this.dbl_strips.ErrorCells.Add(pos);
                    }
                }

                if (control is RichTextBox)
                {
                    if (this.dbl_strips.GetColumn(control) == 1)
                    {
                        double.TryParse(((RichTextBox)control).Text, out thisLength);
                        stripLengths += thisLength;
                        // The parsed value is tested, so a zero written as "00" is refused too.
                        if (string.IsNullOrEmpty(((RichTextBox)control).Text) || thisLength == 0)
                        {
                            errors.Add("Length in row " + this.dbl_strips.GetRow(control) + " must have a value greater than 0");
                            System.Drawing.Point pos = new System.Drawing.Point(this.dbl_strips.GetRow(control), this.dbl_strips.GetColumn(control));
                            this.dbl_strips.ErrorCells.Add(pos);
                        }
                    }

                    if (this.dbl_strips.GetColumn(control) == 2)
                    {
                        int rowIndex = this.dbl_strips.GetRow(control);

                        if (string.IsNullOrEmpty(control.Text))
                        {
                            errors.Add("Offset in row " + this.dbl_strips.GetRow(control) + " must not be empty");
                            System.Drawing.Point pos = new System.Drawing.Point(rowIndex, 2);
                            this.dbl_strips.ErrorCells.Add(pos);
                        }

                        // A combo box showing the "Create" text gives null here, because that item
                        // is a string.
                        bool isNumeric = double.TryParse(((RichTextBox)control).Text, out offsetThisLength);
                        MouseTransparentComboBox management = this.dbl_strips.GetAnyControlAt(0, rowIndex) as MouseTransparentComboBox;
                        IETManagement man = management.SelectedItem as IETManagement;
                        // An offset equal to the value from getDurationInMan is allowed; only a
                        // larger one is refused.
                        if (man != null && isNumeric != false && offsetThisLength > man.getDurationInMan())
                        {
                            errors.Add("Offset in row " + this.dbl_strips.GetRow(control) + " must have a be less than the years in the management");
                            System.Drawing.Point pos = new System.Drawing.Point(rowIndex, 2);
                            this.dbl_strips.ErrorCells.Add(pos);
                        }
                        else if (man == null)
                        {
                            errors.Add("All rows except the last must have valid managements selected.  Please right click to remove any rows, except the last, which say 'Create new management'");
                        }
                    }
                }
            }

            // Every counted row's length cell is marked, because no single row causes the
            // overflow.
            if (this.totalLength < stripLengths)
            {
                errors.Add("Lengths can not add up to greater than the total length of the slope " + this.totalLength + "ft.");
                for (int i = 1; i < this.dbl_strips.RowCount - 1; i++)
                {
                    System.Drawing.Point pos = new System.Drawing.Point(i, 1);
                    this.dbl_strips.ErrorCells.Add(pos);
                }
            }

            // Skipped while no length counts, so the divisions below never divide by zero.
            if (this.getLengthSum() != 0)
            {
                int repeatAmt = 0;
                if (this.rb_times.Checked)
                {
                    if (!string.IsNullOrEmpty(this.tb_amount.Text))
                        int.TryParse(this.tb_amount.Text, out repeatAmt);
                    else
                        errors.Add("Please enter the number of times for which you'd like to repeat this strip cropping system.");
                }
                else if (this.rb_lengthOfSlope.Checked)
                {
                    int lengthSum = this.getLengthSum();
                    // Integer division gives whole repeats. Example: a 330 ft slope with strips
                    // summing to 150 gives 2 repeats, or 300 ft.
                    repeatAmt = (int)(this.totalLength / lengthSum);
                }
                else if (this.rb_ft.Checked)
                {
                    if (!string.IsNullOrEmpty(this.tb_amount.Text))
                    {
                        // Text that is not a whole number counts as 0, as when the system is created.
                        int.TryParse(this.tb_amount.Text, out repeatAmt);
                        // The feet amount becomes whole repeats. Example: 400 ft with strips
                        // summing to 150 gives 2.
                        repeatAmt /= this.getLengthSum();
                    }
                    else
                        errors.Add("Please enter the number of feet for which you'd like to repeat this strip cropping system.");
                }

                // Example: "Times" set to 3 with strips summing to 150 gives 450, which on a 330
                // ft slope is shown in red and reported.
                int stripSegLength = this.getLengthSum() * repeatAmt;
                this.lbl_stripSystemLengthValue.Text = stripSegLength.ToString();

                if (stripSegLength > this.totalLength)
                {
                    errors.Add("The total slope length of " + this.totalLength + "ft. is not long enough to repeat this strip cropping system that many times");
                    lbl_stripSystemLengthValue.ForeColor = System.Drawing.Color.Red;
                }
            }

            // The messages go into the tooltip of the warning icon, and any error disables the
            // create button.
            if (errors.Count > 0)
            {
                errorTip += "Error(s): \n";
                this.lbl_crop_warning.Visible = true;
                foreach (string error in errors)
                    errorTip += error + "\n";

                this.tt_error.SetToolTip(this.lbl_crop_warning, errorTip);

                this.btn_createSystem.Enabled = false;
            }
            else
            {
                this.lbl_crop_warning.Visible = false;

                this.btn_createSystem.Enabled = true;
            }

            // Repaints the table right away, so the cells marked in ErrorCells show the current
            // state.
            dbl_strips.Invalidate();
            dbl_strips.Update();
            dbl_strips.Refresh();

            // DoEvents handles messages waiting in the queue, so other event handlers on this form
            // can run before this method returns.
            Application.DoEvents();

            return errors;
        }

        private void btn_createSystem_Click(object sender, EventArgs e)
        {
            // Checked again here because the button could stay enabled from an earlier state.
            if (this.checkErrors().Count == 0)
            {
                // offsetAmt carries a row's offset in years, and amt carries a row's length, or the
                // feet amount in the "Feet" option.
                int offsetAmt = 0;
                int amt = 0;
                int repeatAmt;

                // The repeat count does not depend on the area, so the checks and prompts are
                // repeated for each selected area. Areas handled earlier in the loop keep their
                // new managements if a later prompt is cancelled.
                foreach (AoA aoa in this.ietData.selectedAoAs)
                {
                    repeatAmt = 0;

                    if (this.rb_times.Checked)
                    {
                        int.TryParse(this.tb_amount.Text, out repeatAmt);
                        // The message gives the largest count that fits. Example: strips summing
                        // to 150 on a 330 ft slope allow 2 times.
                        if (this.getLengthSum() * repeatAmt > totalLength)
                        {
                            ErrorForm.show("Your slope is not long enough to repeat these strips " + repeatAmt + " times." +
                                "  With the selected strips, you can repeat " + (int)(this.totalLength / this.getLengthSum()) + " times or fewer." +
                                "  Or you can change the strip widths and try again.");
                            return;
                        }
                    }
                    else if (this.rb_lengthOfSlope.Checked)
                    {
                        int lengthSum = this.getLengthSum();
                        repeatAmt = (int)(this.totalLength / lengthSum);
                    }
                    else if (this.rb_ft.Checked)
                    {
                        int lengthSum = this.getLengthSum();
                        int.TryParse(this.tb_amount.Text, out amt);
                        repeatAmt = amt / lengthSum;
                    }

                    // With OK and 0 repeats, the area's managements are cleared and the loop below
                    // adds none.
                    if (repeatAmt == 0)
                    {
                        DialogResult result = LocationMessageBox.show(this, "You've selected not to repeat your management.  Click 'OK' to continue and remove all management segments, or click 'Cancel' to edit and try again.", MessageBoxButtons.OKCancel);
                        if (result == DialogResult.Cancel)
                            return;
                    }

                    // With 0 repeats this prompt also appears, since 0 is below any positive slope
                    // length.
                    if (this.getLengthSum() * repeatAmt < this.totalLength)
                    {
                        DialogResult result = LocationMessageBox.show(this, "Your strip lengths and repeat options leave some of the slope length unmanaged.  Click 'OK' to use this strip cropping system as is, or click 'Cancel' to edit your management lengths and try again.", MessageBoxButtons.OKCancel);
                        if (result == DialogResult.Cancel)
                            return;
                    }

                    // The area's managements are replaced, not appended, once the prompts above are
                    // passed, so Cancel on a prompt leaves this area as it was.
                    aoa.managements.Clear();

                    bool isFirst = true;

                    // Segments are added repeat by repeat, each in row order. Example: rows A (100
                    // ft, offset 0) and B (50 ft, offset 1) with 2 repeats give A, B - Offset 1
                    // years, A, B - Offset 1 years.
                    for (int i = 0; i < repeatAmt; i++)
                    {
                        for (int j = 1; j < this.dbl_strips.RowCount - 1; j++)
                        {
                            MouseTransparentComboBox mcb_management = this.dbl_strips.GetAnyControlAt(0, j) as MouseTransparentComboBox;
                            
                            IETManagement management = mcb_management.SelectedItem as IETManagement;
                            IETManagement new_management = Utils.jsonClone<IETManagement>(management);
                            // weps is true only on the first segment added to each area, because
                            // isFirst is reset for every area.
                            new_management.weps = false;
                            if (isFirst)
                            {
                                new_management.weps = true;
                                isFirst = false;
                            }

                            RichTextBox length_RTB = this.dbl_strips.GetAnyControlAt(1, j) as RichTextBox;
                            RichTextBox offset_RTB = this.dbl_strips.GetAnyControlAt(2, j) as RichTextBox;
                            int.TryParse(offset_RTB.Text, out offsetAmt);
                            int.TryParse(length_RTB.Text, out amt);

                            new_management.length = amt;
                            new_management.offsetManByYears(offsetAmt);
                            
                            // The offset is put in the name so the shifted copies can be told
                            // apart from the unshifted ones.
                            if (offsetAmt != 0) new_management.name += " - Offset " + offsetAmt + " years";
                         
                            aoa.managements.Add(new_management);
                        }
                    }
                }

                this.Close();
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("Please correct errors before applying changes.");
            }
        }

        /// <summary>
        /// Closes without touching any area; managements saved in the builder stay only in this
        /// form's lists.
        /// </summary>
        private void lnk_Cancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Also runs when rb_repeatOptions_CheckedChanged fills in a starting amount.
        /// </summary>
        private void tb_amount_TextChanged(object sender, EventArgs e)
        {
            checkErrors();
        }
    }
}
