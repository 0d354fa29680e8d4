/*
 * Drives three parts of the erosion wizard control: the management segments of the selected AoAs,
 * the region shape and wind barriers drawn in a picture box, and the run and summary grids.
 * Segment grid rows map to list indices as row minus one, since row 0 holds headers, and each edit
 * is written to the same index in every selected AoA. The rotation builder covers the segment
 * panel and reports back through rot_save and rot_cancel, both of which rebuild the view through
 * loadCropsOperations. Validation fills man_errors and region_errors, which check_status reads
 * along with the soil and slope lists to enable the run button.
 */
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.DataSourcesFile;
using System;
using System.IO.Compression;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using NLog;
using ESRI.ArcGIS.CartoUI;
using Newtonsoft.Json;
using IntegratedErosionToolkit.Properties;
using Microsoft.Win32;

namespace IntegratedErosionToolkit
{
    public partial class IETWizard : UserControl
    {

        #region Management

        /// <summary>
        /// Adds one segment row of four controls: a link that opens the segment in the builder, a
        /// length box, a WEPS radio button and a delete icon. A control's grid row is its only tie
        /// to a segment, so each handler finds its index through GetCellPosition minus one.
        /// </summary>
        private void insertManagementSegment(IETManagement man, bool stripBuilder = false)
        {
            // The grid keeps one row at the bottom below the segments. For example, with only the
            // header and that row, RowCount goes from 2 to 3, moveRow is passed 1 and 2, and the
            // new controls go in row 1, which maps to management index 0.
            this.dblp_managementSegments.RowCount += 1;
            this.dblp_managementSegments.RowStyles.Add(new RowStyle(SizeType.Absolute, 27));
            this.dblp_managementSegments.moveRow(this.dblp_managementSegments.RowCount - 2, this.dblp_managementSegments.RowCount - 1);

            LinkLabel name = new LinkLabel();

            // The link's width is taken from the first column's width at the moment of creation;
            // with only left anchoring it does not stretch later.
            name.Size = new Size(dblp_managementSegments.GetColumnWidths()[0] - 4, 27);
            name.Text = man.name;
            name.Margin = new Padding(0);
            name.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            name.Margin = new Padding(3);
            name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            name.LinkClicked += new LinkLabelLinkClickedEventHandler(lnk_managementName_Click);

            RichTextBox length = new RichTextBox();
            // Appending an empty string turns the int length into text.
            length.Text = man.length + "";
            // Keys are filtered to digits, the value is written to the data on every change, and
            // errors are recomputed only when the box loses focus through Validating.
            length.KeyPress += new KeyPressEventHandler(tb_KeyPress_Integer_Only);
            length.TextChanged += new EventHandler(length_TextChanged);
            length.Validating += new CancelEventHandler(tb_length_validating);
            length.Margin = new Padding(3);
            length.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;

            RadioButton wepsRB = new RadioButton();
            // Checked is set before the CheckedChanged handler is attached, so loading a row does
            // not rewrite the WEPS flags.
            wepsRB.Checked = man.weps;
            wepsRB.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            wepsRB.CheckAlign = ContentAlignment.MiddleCenter;
            wepsRB.Margin = new Padding(3);
            wepsRB.CheckedChanged += new EventHandler(rb_WEPSManagement_CheckedChanged);

            

            Label trashCanButton = new Label();
            Image trashcan = Properties.Resources.trashcan;
            // The icon is scaled to 15 by 15 to match the label size.
            trashcan = Utils.ResizeImage(trashcan, 15, 15);
            trashCanButton.BackColor = SystemColors.Control;
            trashCanButton.Image = trashcan;
            trashCanButton.Size = new Size(15, 15);
            trashCanButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            trashCanButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            trashCanButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            trashCanButton.Margin = new Padding(3);
            trashCanButton.Click += new EventHandler(lbl_trashCanIcon_Click);


            this.dblp_managementSegments.Controls.Add(name, 0, this.dblp_managementSegments.RowCount - 2);
            this.dblp_managementSegments.Controls.Add(length, 1, this.dblp_managementSegments.RowCount - 2);
            this.dblp_managementSegments.Controls.Add(wepsRB, 2, this.dblp_managementSegments.RowCount - 2);
            this.dblp_managementSegments.Controls.Add(trashCanButton, 3, this.dblp_managementSegments.RowCount - 2);
            // Errors are recomputed after each insert, so loadManagementList recomputes them once
            // per segment.
            man_check_errors();
        }

        /// <summary>
        /// Hands the builder the same data, settings and URL objects this control holds, plus the
        /// save and cancel callbacks; this has to run before the builder is first shown.
        /// </summary>
        private void init_mgmt()
        {
            uc_rotationBuilder.ietData = ietData;
            uc_rotationBuilder.settings = settings;
            uc_rotationBuilder.urls = urls;
            uc_rotationBuilder.setCancelDelegate(rot_cancel);
            uc_rotationBuilder.setSaveDelegate(rot_save);
        }

        /// <summary>
        /// The builder takes the place of the segments, open on a management: a new one, the
        /// selected AoAs' draft, or else a segment's.
        /// </summary>
        private void showRotationBuilder(string name, List<LMODData.LMODManagement> rotation, bool draft, bool search = false)
        {
            // The management is loaded before the swap so the builder is filled when it becomes
            // visible; SendToBack and BringToFront put it above the hidden segment panel.
            uc_rotationBuilder.loadManagement(name, rotation, draft, search);
            pnl_managementSegments.Visible = false;
            pnl_managementSegments.SendToBack();
            uc_rotationBuilder.Visible = true;
            uc_rotationBuilder.BringToFront();
        }

        /// <summary>
        /// A new management left in the builder stays the selected AoAs' draft, for Create
        /// Management.
        /// </summary>
        private void rot_cancel()
        {
            uc_rotationBuilder.saveRotation();
            // The view is rebuilt from the AoA data rather than restored, so whatever is in the
            // data is what shows.
            loadCropsOperations();
        }

        /// <summary>
        /// The builder's management replaces the segment being edited, or is added as a new one
        /// that takes the slope length the others leave (and WEPS, when it is the first), in every
        /// selected AoA; their draft is then done with.
        /// </summary>
        private void rot_save()
        {
            foreach (AoA aoa in ietData.selectedAoAs)
            {
                // jsonClone is called inside the loop, once for each selected AoA, rather than
                // once for all of them.
                IETManagement man = Utils.jsonClone(uc_rotationBuilder.management);
                // managementRowEditing is the grid row set by lnk_managementName_Click; a value
                // above 0 names segment managementRowEditing - 1, while 0 or less takes the add
                // branch.
                if (managementRowEditing > 0)
                {
                    // The replaced segment's length and WEPS flag carry over, so editing its
                    // operations leaves the length total and the WEPS mark as they were.
                    man.length = aoa.managements[managementRowEditing - 1].length;
                    man.weps = aoa.managements[managementRowEditing - 1].weps;
                    aoa.managements[managementRowEditing - 1] = man;
                }
                else
                {
                    // The new segment takes what is left of the rounded total slope length. For
                    // example, total_length 150.4 rounds to 150; with segments of 60 and 40 the
                    // new one gets 50, and if they already sum to 170 it gets 0, which
                    // man_check_errors then reports.
                    man.length = Math.Max(0, (int)Math.Round(aoa.total_length) - aoa.managements.Sum(m => m.length));
                    // Only an AoA's first segment is marked for WEPS automatically.
                    man.weps = aoa.managements.Count == 0;
                    aoa.managements.Add(man);
                    // The draft is cleared only when a management is added, not when an existing
                    // one is edited.
                    aoa.management_name_draft = "";
                    aoa.rot_mans_draft = new List<LMODData.LMODManagement>();
                }
            }
            loadCropsOperations();
        }

        /// <summary>
        /// Checks every selected AoA's segments; the error label's tooltip lists what is wrong.
        /// </summary>
        private void man_check_errors()
        {
            // Messages are gathered across all selected AoAs, so the same complaint from two AoAs
            // appears twice until Distinct below merges identical strings.
            List<string> errors = new List<string>();
            string label = "";
            foreach (AoA aoa in ietData.selectedAoAs)
            {
                int lengthSum = 0;
                bool weps = false;
                // An AoA with no segments reports only this, since the sum and WEPS checks below
                // require at least one segment.
                if (aoa.managements.Count == 0)
                    errors.Add("You must add at least one management segment.");
                foreach (IETManagement man in aoa.managements)
                {
                    // A segment counts as having no operations when its man object is null or has
                    // no man_data rows.
                    if (man.man == null || man.man.man_data.Count == 0)
                        errors.Add("Management " + man.name + " has no operations.");
                    if (man.length <= 0)
                        errors.Add("Management " + man.name + " must have a length greater than 0.");
                    lengthSum += man.length;
                    weps = weps || man.weps;
                }
                // The sum is compared with the rounded total, so 150.4 needs segments summing to
                // 150; Math.Round sends halves to the even number, so 150.5 also needs 150 while
                // 151.5 needs 152.
                if (aoa.managements.Count > 0 && lengthSum != Math.Round(aoa.total_length))
                    errors.Add("The management segment lengths add up to " + lengthSum + "ft., not to the total slope length of " + aoa.total_length + "ft.");
                // Only the presence of a WEPS mark is checked; rb_WEPSManagement_CheckedChanged
                // keeps it to one per AoA.
                if (aoa.managements.Count > 0 && !weps)
                    errors.Add("You must mark one management segment for use with WEPS.");
            }
            // man_errors is the list check_status reads, so it is refilled in place rather than
            // replaced.
            man_errors.Clear();
            man_errors.AddRange(errors.Distinct());
            if (man_errors.Count > 0)
            {
                // The tooltip starts with the count, then one message per line, with no line break
                // after the last; two errors give "2 Error(s)", the first message and the second.
                label += man_errors.Count.ToString() + " Error(s)" + Environment.NewLine;
                for (int i = 0; i < man_errors.Count - 1; i++)
                {
                    label += man_errors[i] + Environment.NewLine;
                }
                label += man_errors[man_errors.Count - 1];
                man_error.SetToolTip(lbl_man_error, label);
                lbl_man_error.Visible = true;
                logger.Debug("management errors " + label);
            }
            else
            {
                // With no errors the label is hidden; its earlier tooltip text is left as it was
                // set.
                lbl_man_error.Visible = false;
            }
        }

        /// <summary>
        /// Opens the builder on the first selected AoA's draft, or on a new default management.
        /// </summary>
        private void lnk_createManagement_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Only the first selected AoA's draft is read; selectedAoAs must hold at least one AoA
            // or this indexer throws.
            AoA aoa = ietData.selectedAoAs[0];
            if (aoa.rot_mans_draft != null && aoa.rot_mans_draft.Count > 0)
                showRotationBuilder(aoa.management_name_draft, aoa.rot_mans_draft, true);
            else
                showRotationBuilder("", new List<LMODData.LMODManagement> { Utils.getDefaultManagement() }, true);
        }

        private void lnk_managementSearch_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // An empty rotation is passed with search set to true, so the builder opens with
            // nothing loaded.
            showRotationBuilder("", new List<LMODData.LMODManagement>(), true, true);
        }

        /// <summary>
        /// Opens a management from a file as LMODManagement.toJsonString writes it.
        /// </summary>
        private void lnk_loadLocal_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Any failure while reading or parsing the file ends in the same message for the user,
            // while the full exception goes to the log.
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Management (*.json)|*.json|All files (*.*)|*.*";
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    LMODData.LMODManagement man = Utils.jsonToObject<LMODData.LMODManagement>(System.IO.File.ReadAllText(dialog.FileName));
                    // A file that parses but has no rows is rejected by throwing, so it reaches
                    // the same catch as a parse failure.
                    if (man.man_data == null || man.man_data.Count == 0)
                        throw new System.IO.InvalidDataException(dialog.FileName + " holds no management rows.");
                    showRotationBuilder(man.name, new List<LMODData.LMODManagement> { man }, true);
                }
                catch (Exception ex)
                {
                    logger.Error(ex.ToString());
                    ErrorForm.show(this, "The file " + dialog.FileName + " does not hold a management.");
                }
            }
        }

        /// <summary>
        /// Opens the segment in the builder; saving replaces it.
        /// </summary>
        private void lnk_managementName_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The clicked link's grid row is kept for rot_save; only the first selected AoA's
            // segment is shown, though saving writes that row in every selected AoA.
            managementRowEditing = dblp_managementSegments.GetCellPosition((Control)sender).Row;
            IETManagement man = ietData.selectedAoAs[0].managements[managementRowEditing - 1];
            // Passing false for draft opens this as an existing segment rather than as the AoAs'
            // draft.
            showRotationBuilder(man.name, man.rot_mans, false);
        }

        private void tb_KeyPress_Integer_Only(object sender, KeyPressEventArgs e)
        {
            // Control characters such as Backspace pass so the box can still be edited; any other
            // non-digit key is swallowed.
            if (!char.IsControl(e.KeyChar)
                && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Stores the length in the segment of every selected AoA; an empty box is 0.
        /// </summary>
        private void length_TextChanged(object sender, EventArgs e)
        {
            int length;
            int row = dblp_managementSegments.GetCellPosition((Control)sender).Row;
            // TryParse leaves length at 0 when it fails, so an empty box and a number too large
            // for int, such as 99999999999, both store 0.
            int.TryParse(((Control)sender).Text, out length);
            // Every selected AoA must have a segment at this index.
            foreach (AoA aoa in ietData.selectedAoAs)
                aoa.managements[row - 1].length = length;
        }

        private void tb_length_validating(object sender, CancelEventArgs e)
        {
            // Errors update on leaving the box, not on each keystroke.
            man_check_errors();
        }

        private void lbl_trashCanIcon_Click(object sender, EventArgs e)
        {
            // The same index is removed from every selected AoA, then the grid is rebuilt so the
            // remaining rows line up with their indices again.
            int row = dblp_managementSegments.GetCellPosition((Control)sender).Row;
            foreach (AoA aoa in ietData.selectedAoAs)
                aoa.managements.RemoveAt(row - 1);
            loadCropsOperations();
            man_check_errors();
        }

        private void rb_WEPSManagement_CheckedChanged(object sender, EventArgs e)
        {
            // rb.Checked is not read; whichever row raised the event becomes the WEPS segment.
            RadioButton rb = sender as RadioButton;

            foreach (AoA aoa in ietData.selectedAoAs)
            {
                // Clearing every flag first leaves exactly one segment per AoA marked.
                foreach (IETManagement man in aoa.managements)
                    man.weps = false;
                aoa.managements[dblp_managementSegments.GetCellPosition(rb).Row - 1].weps = true;
            }
            man_check_errors();

        }


        /// <summary>
        /// Sets up an eight-column grid with a bold header row; the panel is passed in, so any
        /// DBLayoutPanel can be prepared this way.
        /// </summary>
        private void initManagementPanelRowsAndColumns(DBLayoutPanel managementPanel)
        {
            // The fixed columns total 60 + 90 + 40 + 40 + 95 = 325 px; the three 15 percent
            // columns split the rest of the width equally because their percentages match.
            managementPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60));
            managementPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15));
            managementPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15));
            managementPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15));
            managementPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90));
            managementPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40));
            managementPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40));
            managementPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 95));
            managementPanel.ColumnCount = 8;

            logger.Debug("createManagementHeaders");
            Label colDate = new Label();
            Label colOperation = new Label();
            Label colCrop = new Label();
            Label colResidue = new Label();
            Label colResidueAmount = new Label();
            Label colYield = new Label();
            Label colYieldUnit = new Label();
            Label colRowDir = new Label();

            colDate.Text = "Date";
            colDate.Font = new Font(colDate.Font, FontStyle.Bold);
            colDate.BackColor = Color.LightGray;
            colDate.AutoSize = false;
            colDate.TextAlign = ContentAlignment.MiddleLeft;
            colOperation.Text = "Operation";
            // Later headers take their font from colDate, which is already bold by then.
            colOperation.Font = new Font(colDate.Font, FontStyle.Bold);
            colOperation.BackColor = Color.LightGray;
            colOperation.AutoSize = false;
            colOperation.TextAlign = ContentAlignment.MiddleLeft;
            colCrop.Text = "Crop";
            colCrop.Font = new Font(colDate.Font, FontStyle.Bold);
            colCrop.BackColor = Color.LightGray;
            colCrop.AutoSize = false;
            colCrop.TextAlign = ContentAlignment.MiddleLeft;
            colResidue.Text = "Residue";
            colResidue.Font = new Font(colDate.Font, FontStyle.Bold);
            colResidue.BackColor = Color.LightGray;
            colResidue.AutoSize = false;
            colResidue.TextAlign = ContentAlignment.MiddleLeft;
            colResidueAmount.Text = "Residue Amount (lb/ac)";
            colResidueAmount.Font = new Font(colDate.Font, FontStyle.Bold);
            colResidueAmount.BackColor = Color.LightGray;
            colResidueAmount.AutoSize = false;
            colResidueAmount.TextAlign = ContentAlignment.MiddleLeft;
            colYield.Text = "Yield";
            colYield.Font = new Font(colDate.Font, FontStyle.Bold);
            colYield.BackColor = Color.LightGray;
            colYield.AutoSize = false;
            colYield.TextAlign = ContentAlignment.MiddleLeft;
            colYieldUnit.Text = "Yield Unit";
            colYieldUnit.Font = new Font(colDate.Font, FontStyle.Bold);
            colYieldUnit.BackColor = Color.LightGray;
            colYieldUnit.AutoSize = false;
            colYieldUnit.TextAlign = ContentAlignment.MiddleLeft;
            colYieldUnit.Text = "Yield Unit";
            colYieldUnit.Font = new Font(colDate.Font, FontStyle.Bold);
            colYieldUnit.BackColor = Color.LightGray;
            colYieldUnit.AutoSize = false;
            colYieldUnit.TextAlign = ContentAlignment.MiddleLeft;
            colRowDir.Text = "Row Direction °";
            colRowDir.Font = new Font(colDate.Font, FontStyle.Bold);
            colRowDir.BackColor = Color.LightGray;
            colRowDir.AutoSize = false;
            colRowDir.TextAlign = ContentAlignment.MiddleLeft;

            // All headers go in row 0, in column order 0 to 7.
            managementPanel.Controls.Add(colDate, 0, 0);
            managementPanel.Controls.Add(colOperation, 1, 0);
            managementPanel.Controls.Add(colCrop, 2, 0);
            managementPanel.Controls.Add(colResidue, 3, 0);
            managementPanel.Controls.Add(colResidueAmount, 4, 0);
            managementPanel.Controls.Add(colYield, 5, 0);
            managementPanel.Controls.Add(colYieldUnit, 6, 0);
            managementPanel.Controls.Add(colRowDir, 7, 0);


            // A 25 px row is added below the headers.
            managementPanel.RowCount += 1;
            managementPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 25));
        }

        private void hideCalendars()
        {
            logger.Debug("hideCalendars");
            // Passing true makes Find search nested children too, so every control named
            // pop-calendar anywhere under this control is found; disposing each also removes it
            // from its parent.
            Control[] calendars = this.Controls.Find("pop-calendar", true);
            foreach(Control control in calendars)
            {
                control.Dispose();
            }
        }

        public void loadManagementList()            //sets up the default management in the tab.
        {
            dblp_managementSegments.removeRowRange(1, (dblp_managementSegments.RowCount - 2));            //remove all rows that are not headers or add button
            foreach (IETManagement men in ietData.selectedAoAs[0].managements)                                         //after clearing the DB panel ads managmanet according to the Data class 
            {
                insertManagementSegment(men, false);
            }
        }

        #endregion

        #region Region
        private IETResult init_region_gui()
        {
            // result is returned as it was constructed.
            IETResult result = new IETResult();
            // A blank bitmap the size of the picture box is in place before anything draws on it.
            pb_region.Image = new Bitmap(pb_region.Width, pb_region.Height);

            // Index 0, the RectangleGraphic item, is selected; the checks elsewhere compare each
            // item's ToString text with Rectangle, Circle, Semi Circle and Quarter Circle.
            cb_shape.Items.Add(new RectangleGraphic());
            cb_shape.Items.Add(new CircleGraphic());
            cb_shape.Items.Add(new Semi_Circle());
            cb_shape.Items.Add(new Quarter_Circle());
            cb_shape.SelectedIndex = 0;

            logger.Debug("region init");
            tb_x_len.KeyPress += new KeyPressEventHandler(tb_KeyPress_Numeric_Only);
            tb_y_len.KeyPress += new KeyPressEventHandler(tb_KeyPress_Numeric_Only);
            tb_radius.KeyPress += new KeyPressEventHandler(tb_KeyPress_Numeric_Only);
            tb_area.KeyPress += new KeyPressEventHandler(tb_KeyPress_Numeric_Only);
            tb_orientation.KeyPress += new KeyPressEventHandler(tb_KeyPress_Numeric_Only);
            // Every field is checked once so the error label reflects the starting text before the
            // user touches anything.
            check_ori();
            check_rad();
            check_x_len();
            check_y_len();
            check_area();
            region_check_errors();

            return result;
        }
        /// <summary>
        /// Fills the four side lists with the same barrier objects in the same order, then selects
        /// the first entry in each.
        /// </summary>
        public void populateBarriers()
        {
            for (int i = 0; i < ietData.barriers.Count; i++)
            {

                cb_north.Items.Add(ietData.barriers[i]);
                cb_south.Items.Add(ietData.barriers[i]);
                cb_east.Items.Add(ietData.barriers[i]);
                cb_west.Items.Add(ietData.barriers[i]);
            }
            // Setting index 0 needs at least one barrier, since an empty list throws on it.
            cb_north.SelectedIndex = 0;
            cb_south.SelectedIndex = 0;
            cb_east.SelectedIndex = 0;
            cb_west.SelectedIndex = 0;
            Utils.setDropDownWidth(cb_north);
            Utils.setDropDownWidth(cb_south);
            Utils.setDropDownWidth(cb_east);
            Utils.setDropDownWidth(cb_west);
            logger.Debug("barriers populated");
        }
        public void reDraw()
        {
            // The bitmap drawn last time is released before a new one takes its place.
            if (pb_region.Image != null)
                pb_region.Image.Dispose();
            pb_region.Image = new Bitmap(pb_region.Width, pb_region.Height);
            // A null selection returns below, after the blank bitmap has already replaced the old
            // one.
            Graphic shape = (Graphic)cb_shape.SelectedItem;
            float orientation;
            double max_height = 1;
            // Failed parses leave orientation, y_len and x_len at 0.
            float.TryParse(tb_orientation.Text, out orientation);
            double y_len,x_len;
            double.TryParse(tb_y_len.Text, out y_len);
            double.TryParse(tb_x_len.Text, out x_len);
            if (shape == null)
            {
                return;
            }

            // Only rectangles use the x to y ratio; other shapes keep max_height at 1 before the
            // clamp. Both lengths at 0 give 0/0, which is NaN and falls back to 1, while y at 0
            // alone gives infinity, which the clamp below cuts down.
            if (shape is RectangleGraphic)
            if (double.IsNaN(max_height = x_len / y_len))
                max_height = 1;

            // The ratio is clamped between 1/shape.max_height and shape.max_height. For example, x
            // 300 and y 100 give 3, cut to 2 for a shape limit of 2, while x 100 and y 300 give
            // 0.33, raised to 0.5.
            if (max_height > shape.max_height)
                max_height = shape.max_height;
            if (max_height < 1/Convert.ToDouble(shape.max_height))
                max_height = 1/Convert.ToDouble(shape.max_height);
            shape.draw(pb_region, orientation, max_height);

            // Barriers are drawn only when all four sides have a selection; the last argument
            // numbers the side 1 to 4 in the order north, south, east, west.
            if (cb_north.SelectedItem != null && cb_south.SelectedItem != null && cb_east.SelectedItem != null && cb_west.SelectedItem != null)
            {
                BarrierGraphic.draw(pb_region, cb_north.SelectedItem as Barrier, shape, 1);
                BarrierGraphic.draw(pb_region, cb_south.SelectedItem as Barrier, shape, 2);
                BarrierGraphic.draw(pb_region, cb_east.SelectedItem as Barrier, shape, 3);
                BarrierGraphic.draw(pb_region, cb_west.SelectedItem as Barrier, shape, 4);
            }
        }
        private void removeRegionTextEvents()
        {
            // A new delegate built from the same method on this instance equals the attached one,
            // so -= removes it; removing one that was never attached does nothing.
            tb_y_len.TextChanged -= new EventHandler(Region_Rectangle_TextChanged);
            tb_x_len.TextChanged -= new EventHandler(Region_Rectangle_TextChanged);
            tb_area.TextChanged -= new EventHandler(Region_Rectangle_TextChanged);
            tb_area.TextChanged -= new EventHandler(Region_Circle_TextChanged);
            tb_radius.TextChanged -= new EventHandler(Region_Circle_TextChanged);
        }
        private void addRegionTextEvents()
        {
            // tb_area carries both the rectangle and the circle handler. Each call adds one more
            // subscription, so calls must pair with removeRegionTextEvents or the handlers run
            // more than once per change.
            tb_y_len.TextChanged += new EventHandler(Region_Rectangle_TextChanged);
            tb_x_len.TextChanged += new EventHandler(Region_Rectangle_TextChanged);
            tb_area.TextChanged += new EventHandler(Region_Rectangle_TextChanged);
            tb_area.TextChanged += new EventHandler(Region_Circle_TextChanged);
            tb_radius.TextChanged += new EventHandler(Region_Circle_TextChanged);
        }
        private void cp_RegionBarriers_Paint(object sender, PaintEventArgs e)
        {
            // Each paint of this panel replaces the region bitmap through reDraw.
            reDraw();
        }
        private void cb_north_SelectedIndexChanged(object sender, EventArgs e)
        {
            Barrier barrier = cb_north.SelectedItem as Barrier;
            if (barrier != null)
            {

                // 3.28 scales the stored width and height before rounding to two decimals; a width
                // of 2 shows as 6.56.
                lbl_width_n.Text = Math.Round(barrier.width * 3.28, 2).ToString();
                lbl_height_n.Text = Math.Round(barrier.height * 3.28, 2).ToString();
                lbl_rows_n.Text = barrier.rows.ToString();
                lbl_porosity_n.Text = barrier.porosity.ToString();
                // Side 1 is north in the numbering reDraw also uses.
                BarrierGraphic.draw(pb_region, barrier, (Graphic)cb_shape.SelectedItem, 1);
                reDraw();
            }
        }

        private void cb_south_SelectedIndexChanged(object sender, EventArgs e)
        {
            Barrier barrier = cb_south.SelectedItem as Barrier;
            if (barrier != null)
            {

                lbl_width_s.Text = Math.Round(barrier.width * 3.28, 2).ToString();
                lbl_height_s.Text = Math.Round(barrier.height * 3.28, 2).ToString();
                lbl_rows_s.Text = barrier.rows.ToString();
                lbl_porosity_s.Text = barrier.porosity.ToString();
                // Side 2 is south.
                BarrierGraphic.draw(pb_region, barrier, (Graphic)cb_shape.SelectedItem, 2);
                reDraw();
            }
        }

        private void cb_east_SelectedIndexChanged(object sender, EventArgs e)
        {
            Barrier barrier = cb_east.SelectedItem as Barrier;
            if (barrier != null)
            {
                lbl_width_e.Text = Math.Round(barrier.width * 3.28, 2).ToString();
                lbl_height_e.Text = Math.Round(barrier.height * 3.28, 2).ToString();
                lbl_rows_e.Text = barrier.rows.ToString();
                lbl_porosity_e.Text = barrier.porosity.ToString();
                // Side 3 is east.
                BarrierGraphic.draw(pb_region, barrier, (Graphic)cb_shape.SelectedItem, 3);
                reDraw();
            }
        }

        private void cb_west_SelectedIndexChanged(object sender, EventArgs e)
        {

            Barrier barrier = cb_west.SelectedItem as Barrier;
            if (barrier != null)
            {
                lbl_width_w.Text = Math.Round(barrier.width * 3.28, 2).ToString();
                lbl_height_w.Text = Math.Round(barrier.height * 3.28, 2).ToString();
                lbl_rows_w.Text = barrier.rows.ToString();
                lbl_porosity_w.Text = barrier.porosity.ToString();
                // Side 4 is west.
                BarrierGraphic.draw(pb_region, barrier, (Graphic)cb_shape.SelectedItem, 4);
                reDraw();
            }
        }

        /// <summary>
        /// Fills an AoA's region fields from its feature polygon as a rectangle: the bounding area
        /// gives length and width, and all four values are stored as text rounded to two decimals.
        /// </summary>
        public void defaultRegion(AoA selected)
        {
            double area = Calculation.getBoundingArea(selected.getFeature().Shape as IPolygon, "Rectangle");
            Tuple<double, double> length_width = Calculation.get_length_width(area, selected.getFeature().Shape as IPolygon, "Rectangle");
            selected.x_len = Math.Round(length_width.Item1, 2).ToString();
            selected.y_len = Math.Round(length_width.Item2, 2).ToString();
            // radius takes the second item of the rectangle result, the same number as y_len.
            selected.radius = Math.Round(length_width.Item2, 2).ToString();
            selected.area = Math.Round(area, 2).ToString();
        }
        private void cb_shape_SelectedIndexChanged(object sender, EventArgs e)
        {
            MouseTransparentComboBox cb = (MouseTransparentComboBox)sender;
            double area;
            Graphic shape = cb.SelectedItem as Graphic;
            float orientation;
            float.TryParse(tb_orientation.Text, out orientation);
            // Fields are refilled from the first selected AoA only; with no AoA or no shape
            // selected the texts stay as they are and only the checks and redraw run.
            if (ietData.selectedAoAs.Count > 0)
            {
                if (shape != null)
                {
                    // Rectangles use the bounding area and enable x and y; the circle shapes,
                    // whose names all contain Circle, use getESRIArea on the polygon and enable
                    // only radius.
                    if (shape.ToString() == "Rectangle")
                    {
                        area = Calculation.getBoundingArea(ietData.selectedAoAs[0].getFeature().Shape as IPolygon, shape.ToString());
                        // The text handlers are detached while the fields are filled and
                        // reattached after, so these programmatic writes do not trigger them.
                        removeRegionTextEvents();
                        Tuple<double, double> length_width = Calculation.get_length_width(area, ietData.selectedAoAs[0].getFeature().Shape as IPolygon, shape.ToString());
                        tb_x_len.Text = Math.Round(length_width.Item1, 2).ToString();
                        tb_y_len.Text = Math.Round(length_width.Item2, 2).ToString();
                        tb_area.Text = Math.Round(area, 2).ToString();
                        tb_radius.Text = "";
                        tb_radius.Enabled = false;
                        tb_x_len.Enabled = true;
                        tb_y_len.Enabled = true;
                        addRegionTextEvents();
                    }
                    if (cb_shape.SelectedItem.ToString().Contains("Circle"))
                    {
                        area = Calculation.getESRIArea(ietData.selectedAoAs[0].getFeature().Shape as IPolygon);
                        removeRegionTextEvents();
                        Tuple<double, double> length_width = Calculation.get_length_width(area, ietData.selectedAoAs[0].getFeature().Shape as IPolygon, shape.ToString());
                        tb_radius.Text = Math.Round(length_width.Item2, 2).ToString();
                        tb_area.Text = Math.Round(area, 2).ToString();
                        tb_x_len.Text = "";
                        tb_y_len.Text = "";
                        tb_x_len.Enabled = false;
                        tb_y_len.Enabled = false;
                        tb_radius.Enabled = true;
                        addRegionTextEvents();
                    }
                }
            }
            // The checks rerun because the shape decides which fields are required: x and y only
            // for Rectangle, radius only for the circle shapes, area for every shape.
            check_ori();
            check_rad();
            check_x_len();
            check_y_len();
            check_area();
            region_check_errors();
            reDraw();
        }
        /// <summary>
        /// Reruns every region field check and then rebuilds the error label; region_state_changed
        /// routes events here.
        /// </summary>
        private void region_errorCheck()
        {
            
            check_ori();
            check_x_len();
            check_y_len();
            check_rad();
            check_area();
            
            region_check_errors();

        }
        private void region_check_errors()
        {
            // region_errors is rebuilt from the message each error provider holds for its box; an
            // empty string means no error.
            region_errors.Clear();
            string output = "";
            if (ep_region_ore.GetError(this.tb_orientation) != string.Empty)
            {
                region_errors.Add(ep_region_ore.GetError(tb_orientation));
            }
            if (ep_region_rad.GetError(this.tb_radius) != string.Empty)
            {
                region_errors.Add(ep_region_rad.GetError(tb_radius));
            }
            if (ep_region_x.GetError(this.tb_x_len) != string.Empty)
            {
                region_errors.Add(ep_region_x.GetError(tb_x_len));
            }
            if (ep_region_y.GetError(this.tb_y_len) != string.Empty)
            {
                region_errors.Add(ep_region_y.GetError(tb_y_len));
            }
            // tb_area's message is read from ep_region_rad because check_area sets it on that
            // provider.
            if (ep_region_rad.GetError(this.tb_area) != string.Empty)
            {
                region_errors.Add(ep_region_rad.GetError(tb_area));
            }
           
            if (region_errors.Count > 0)
            {
                // Same tooltip layout as the management errors: count first, then one message per
                // line.
                output += region_errors.Count.ToString() + " Error(s)" + Environment.NewLine;
                for (int i = 0; i < region_errors.Count - 1; i++)
                {
                    output += region_errors[i] + Environment.NewLine;
                }
                output += region_errors[region_errors.Count - 1];
                region_error.SetToolTip(this.lbl_region_error, output);
                lbl_region_error.Visible = true;
                logger.Debug("Region errors " + output);
            }
            else
            {
                lbl_region_error.Visible = false;
            }


        }
        private void region_state_changed(object sender, EventArgs e)
        {
            region_errorCheck();
        }
        private void tb_orientation_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            check_ori();
            region_check_errors();
        }
        private void check_ori()
        {
            double value;
            // The parse happens before the blank check, but blank text is reported as missing
            // rather than as not a number. A valid number redraws at once, and no range is
            // enforced, so 400 or -30 is accepted.
            bool parsed = double.TryParse(tb_orientation.Text, out value);
            if (string.IsNullOrWhiteSpace(tb_orientation.Text))
            {
                ep_region_ore.SetError(tb_orientation, "Must have a value");

            }
            else
            {

                if (parsed)
                {
                    ep_region_ore.SetError(tb_orientation, string.Empty);
                    reDraw();
                }
                else
                {
                    ep_region_ore.SetError(tb_orientation, "not a number");
                }
            }
        }

        private void tb_x_len_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // x, y and area are rechecked together, so leaving one box also refreshes the errors
            // on the other two.
            check_x_len();
            check_y_len();
            check_area();
            region_check_errors();
        }
        private void check_x_len()
        {
            // For shapes other than Rectangle the box is not checked and any earlier error is
            // cleared by the line at the end.
            if (cb_shape.SelectedItem != null && cb_shape.SelectedItem.ToString() == "Rectangle")
            {
                double value; // out variable for parse is required.
                bool parsed = double.TryParse(tb_x_len.Text, out value);
                // The checks run in order blank, not a number, not positive: "" gives Must have a
                // value, "abc" Not a number, and "0" or "-5" Must be positive. Each failure
                // returns before the clear at the end.
                if (!string.IsNullOrWhiteSpace(tb_x_len.Text))
                {
                    if (parsed)
                    {
                        if (value <= 0)
                        {
                            ep_region_x.SetError(tb_x_len, "Must be positive");
                            return;
                        }
                    }
                    else
                    {
                        ep_region_x.SetError(tb_x_len, "Not a number");
                        return;
                    }
                }
                else
                {
                    ep_region_x.SetError(tb_x_len, "Must have a value");
                    return;
                }
            }
            ep_region_x.SetError(tb_x_len, string.Empty);
        }


        private void tb_y_len_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            check_y_len();
            check_x_len();
            check_area();
            region_check_errors();
        }
        private void check_y_len()
        {
            // Same rules as check_x_len, applied to y.
            if (cb_shape.SelectedItem != null && cb_shape.SelectedItem.ToString() == "Rectangle")
            {
                double value; // out variable for parse is required.
                bool parsed = double.TryParse(tb_y_len.Text, out value);
                if (!string.IsNullOrWhiteSpace(tb_y_len.Text))
                {
                    if (parsed)
                    {
                        if (value <= 0)
                        {
                            ep_region_y.SetError(tb_y_len, "Must be positive");
                            return;
                        }
                    }
                    else
                    {
                        ep_region_y.SetError(tb_y_len, "not a number");
                        return;
                    }
                }
                else
                {
                    ep_region_y.SetError(tb_y_len, "Must have a value");
                    return;
                }
            }
            ep_region_y.SetError(tb_y_len, string.Empty);
        }

        private void tb_radius_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            check_rad();
            check_area();
            region_check_errors();

        }
        private void check_rad()
        {
            // The shape's text must equal one of the three circle names exactly; any other shape
            // clears the radius error.
            if (cb_shape.SelectedItem != null && (cb_shape.SelectedItem.ToString() == "Circle" || cb_shape.SelectedItem.ToString() == "Semi Circle" || cb_shape.SelectedItem.ToString() == "Quarter Circle"))
            {
                double value; // out variable for parse is required.
                bool parsed = double.TryParse(tb_radius.Text, out value);
                if (!string.IsNullOrWhiteSpace(tb_radius.Text))
                {
                    if (parsed)
                    {
                        if (value <= 0)
                        {
                            ep_region_rad.SetError(tb_radius, "Must be positive");
                            return;
                        }
                    }
                    else
                    {
                        ep_region_rad.SetError(tb_radius, "not a number");
                        return;
                    }
                }
                else
                {
                    ep_region_rad.SetError(tb_radius, "Must have a value");
                    return;
                }
            }
            ep_region_rad.SetError(tb_radius, string.Empty);
        }
        private void tb_area_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            check_area();
            // Leaving the area box rechecks the fields that go with the current shape: x and y for
            // Rectangle, radius for anything else.
            if (cb_shape.SelectedItem != null && cb_shape.SelectedItem.ToString() == "Rectangle")
            {
                check_x_len();
                check_y_len();
            }
                    
            else
                check_rad();
            region_check_errors();
        }
        private void check_area()
        {
            // Area is required for every shape, with the same blank, number and positive checks as
            // the other fields.
            double value; // out variable for parse is required
            bool parsed = double.TryParse(tb_area.Text, out value);
            if (!string.IsNullOrWhiteSpace(tb_area.Text))
            {
                if (parsed)
                {
                    if (value <= 0)
                    {

                        ep_region_rad.SetError(tb_area, "Must be positive");
                        return;

                    }
                }
                else
                {
                    ep_region_rad.SetError(tb_area, "not a number");
                    return;
                }
            }
            else
            {
                ep_region_rad.SetError(tb_area, "Must have a value");
                return;
            }
            ep_region_rad.SetError(tb_area, string.Empty);
        }

        #endregion
        #region Run

        private void init_run()
        {
            // dgv_runs starts with two rows and dgv_results with one; check_status reads dgv_runs
            // row 0, so this has to run first.
            dgv_runs.Rows.Add(2);
            dgv_results.Rows.Add();
            // These texts are the graph choices offered in the two checklists.
            chbl_r2_graphs.Items.Add("Canopy cover");
            chbl_r2_graphs.Items.Add("Live biomass");
            chbl_r2_graphs.Items.Add("Net surf. cover");
            chbl_r2_graphs.Items.Add("Slope soil loss for cons plan");
            chbl_r2_graphs.Items.Add("Standing Residue Mass");
            chbl_r2_graphs.Items.Add("Total surf res");
            chbl_weps_graphs.Items.Add("All buried root and residue mass");
            chbl_weps_graphs.Items.Add("Average wind energy");
            chbl_weps_graphs.Items.Add("Live crop leaf and stem mass");
            chbl_weps_graphs.Items.Add("Surface Cover");
            chbl_weps_graphs.Items.Add("Total Gross erosion");
        }
        private void init_run_gui()
        {


            cb_fuel_type.Items.AddRange(ietData.fuels.ToArray());
            // SelectedItem is set to a newly built Diesel fuel object; the combo box selects an
            // entry only if it finds one in the list that compares equal to it.
            cb_fuel_type.SelectedItem = new LMODData.LMODFuel("Diesel", 1);
            // CheckOnClick toggles an item with one click instead of one click to select and a
            // second to check.
            chbl_r2_graphs.CheckOnClick = true;
            chbl_weps_graphs.CheckOnClick = true;
            dgv_summaries.SortCompare += new DataGridViewSortCompareEventHandler(dgv_summaries_sortCompare);
            dgv_summaries.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(dgv_summaries_ColumnHeaderMouseClick);
        }
        private void check_status()
        {
            // The button starts disabled and is enabled only when the management, soil, slope and
            // region error lists are all empty and row 0, column 0 of dgv_runs is empty or does
            // not contain Running. A cell reading Running keeps it off even with no errors.
            btn_run_sim.Enabled = false;
            if (man_errors.Count == 0)
                if (soil_errors.Count == 0)
                    if (slope_errors.Count == 0)
                        if (region_errors.Count == 0)
                            if (dgv_runs.Rows[0].Cells[0].Value == null || !(dgv_runs.Rows[0].Cells[0].Value.ToString().Contains("Running")))
                                btn_run_sim.Enabled = true;
        }
        private void addToSummary(string name, string type)
        {
            logger.Debug("Adding to summary");
            // The summary row describes the first selected AoA and its first run row; both must
            // exist.
            AoA selectedAoA = ietData.selectedAoAs[0];
            AoAResults aoRes = new AoAResults();
            object[] row = new object[8];

            cp_PlanningSummary.Enabled = true;
            aoRes.name = name;
            aoRes.status = selectedAoA.run_rows[0].status;
            aoRes.timestamp = selectedAoA.run_rows[0].timestamp;
            aoRes.type = type;
            aoRes.stir = selectedAoA.r_stir;
            aoRes.water = selectedAoA.r_water;
            aoRes.weps = selectedAoA.r_wind;
            aoRes.sci = selectedAoA.r_sci;
            aoRes.fuel = selectedAoA.r_fuel;
            // resultParams is the jsonClone of the first selected AoA passed through
            // removeReduntantAoAData, and it is what saveRunDataToLayer receives below.
            aoRes.resultParams = Utils.removeReduntantAoAData(Utils.jsonClone(ietData.selectedAoAs[0]));

            try
            {
                // Columns are type, name and AoA name, then STIR, water, wind, SCI and fuel, the
                // numeric ones passed to ToSignificantDigitsString with 2.
                row[0] = type;
                row[1] = name;
                row[2] = selectedAoA.getName();
                row[3] = Utils.ToSignificantDigitsString(aoRes.stir, 2);
                row[4] = Utils.ToSignificantDigitsString(aoRes.water, 2);
                row[5] = Utils.ToSignificantDigitsString(aoRes.weps, 2);
                row[6] = Utils.ToSignificantDigitsString(aoRes.sci, 2);
                // The fuel value is multiplied by the selected fuel's diesel_conversion before
                // formatting; a fuel of 3.2 with a conversion of 1.1 gives 3.52.
                row[7] = Utils.ToSignificantDigitsString(aoRes.fuel * ((LMODData.LMODFuel)cb_fuel_type.SelectedItem).diesel_conversion, 2);
                dgv_summaries.Rows.Add(row);
                // The first cell's Tag holds the AoAResults object behind the row, so the row can
                // be traced back to its result.
                dgv_summaries.Rows[dgv_summaries.Rows.Count - 1].Cells[0].Tag = aoRes;//type
                // The result is added to savedresults only after the row is in the grid, so a
                // failure while building the row leaves both untouched; a failure in
                // saveRunDataToLayer leaves the row and the saved result in place.
                selectedAoA.savedresults.Add(aoRes);

                saveRunDataToLayer(ietData.selectedAoAs[0], aoRes.resultParams, name);

            }
            catch (Exception e)
            {
                ErrorForm.show(this, e.ToString());
            }

        }

        public void updateSummary()
        {
            logger.Debug("Updating summary");
            // The grid is rebuilt from every AoA's saved results, not only the selected ones.
            dgv_summaries.Rows.Clear();
            object[] row;
            foreach (AoA aoa in ietData.allAoAs)
                foreach (AoAResults aoRes in aoa.savedresults)
                {
                    // Each row has its own try, so one result that fails shows an error and the
                    // rest still load.
                    try
                    {
                        row = new object[8];
                        row[0] = aoRes.type;
                        row[1] = aoRes.name;
                        row[2] = aoa.getName();
                        row[3] = Utils.ToSignificantDigitsString(aoRes.stir, 2);
                        row[4] = Utils.ToSignificantDigitsString(aoRes.water, 2);
                        row[5] = Utils.ToSignificantDigitsString(aoRes.weps, 2);
                        row[6] = Utils.ToSignificantDigitsString(aoRes.sci, 2);
                        // With no fuel selected a factor of 1 is used, so the raw fuel value is
                        // shown.
                        LMODData.LMODFuel fuel = cb_fuel_type.SelectedItem == null ? new LMODData.LMODFuel("", 1) : cb_fuel_type.SelectedItem as LMODData.LMODFuel;
                        row[7] = Utils.ToSignificantDigitsString(aoRes.fuel * fuel.diesel_conversion, 2);
                        dgv_summaries.Rows.Add(row);
                        dgv_summaries.Rows[dgv_summaries.Rows.Count - 1].Cells[0].Tag = aoRes;
                        // The summary panel is enabled only once a row has been added; with no
                        // saved results it keeps its earlier state.
                        cp_PlanningSummary.Enabled = true;

                    }
                    catch (Exception e)
                    {
                        ErrorForm.show(this, e.ToString());
                    }
                }
        }
        #endregion

    }
}
