using static IntegratedErosionToolkit.LMODData;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IntegratedErosionToolkit
{
    /// <summary>
    /// Edits one management: its name and its rotation, one row per management datum, with the
    /// operations, crops and residues of ietData's LMOD lists. Save hands the management to the
    /// save delegate and Cancel calls the cancel delegate; the host decides what follows.
    /// </summary>
    public partial class RotationBuilder : UserControl
    {
        private const string NONE = "(none)";

        private IETWizardData _ietData;
        private simpleGUIDelegate cancelDelegate;
        private simpleGUIDelegate saveDelegate;
        /// <summary>
        /// The AoAs whose draft the open work is (the selection when it was opened). Empty when it
        /// is no draft: a segment's management, or nothing after a Save.
        /// </summary>
        private List<AoA> draftAoAs = new List<AoA>();
        /// <summary>
        /// The last search's managements, in the order cb_searchResults lists them.
        /// </summary>
        private List<LMODManagement> searchResults = new List<LMODManagement>();

        public RotationBuilder()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting it starts a new management, so a host that only shows the builder (the Strip
        /// Builder) offers one to fill in.
        /// </summary>
        public IETWizardData ietData
        {
            get { return _ietData; }
            set { _ietData = value; newManagement(); }
        }
        public Settings settings { get; set; }
        public URLs urls { get; set; }
        /// <summary>
        /// The management the last Save made.
        /// </summary>
        public IETManagement management { get; private set; }

        public void setCancelDelegate(simpleGUIDelegate cancel)
        {
            cancelDelegate = cancel;
        }

        public void setSaveDelegate(simpleGUIDelegate save)
        {
            saveDelegate = save;
        }

        /// <summary>
        /// Opens a management for the selected AoAs: as their draft (a new management) or not (a
        /// segment's). With search, the management search is shown above it and a management found
        /// replaces it.
        /// </summary>
        public void loadManagement(string name, List<LMODManagement> rotation, bool draft, bool search = false)
        {
            pnl_search.Visible = search;
            tb_search.Text = "";
            cb_searchResults.Items.Clear();
            setRows(name, rotation);
            draftAoAs = draft ? new List<AoA>(ietData.selectedAoAs) : new List<AoA>();
        }

        /// <summary>
        /// The draft of the selected AoAs: the builder's name when the open work is theirs, else
        /// the one they keep.
        /// </summary>
        public string getManNameDraft()
        {
            if (!isDraftOfSelection())
                return ietData.selectedAoAs[0].management_name_draft;
            return tb_manName.Text;
        }

        /// <summary>
        /// As getManNameDraft, for the rotation: a new list on every call.
        /// </summary>
        public List<LMODManagement> getRotationFromBuilder()
        {
            if (!isDraftOfSelection())
                return Utils.jsonClone(ietData.selectedAoAs[0].rot_mans_draft);
            return readRotation();
        }

        /// <summary>
        /// Keeps the open work as the draft of the AoAs it was opened for.
        /// </summary>
        public void saveRotation()
        {
            foreach (AoA aoa in draftAoAs)
            {
                aoa.management_name_draft = tb_manName.Text;
                aoa.rot_mans_draft = readRotation();
            }
        }

        private bool isDraftOfSelection()
        {
            return draftAoAs.Count > 0 && draftAoAs.SequenceEqual(ietData.selectedAoAs);
        }

        private void newManagement()
        {
            pnl_search.Visible = false;
            setRows("", new List<LMODManagement> { Utils.getDefaultManagement() });
        }

        private void setRows(string name, List<LMODManagement> rotation)
        {
            hideCalendars();
            tb_manName.Text = name;
            dblp_rotation.SuspendLayout();
            // Every row but the header goes.
            for (int i = dblp_rotation.Controls.Count - 1; i >= 0; i--)
            {
                if (dblp_rotation.GetRow(dblp_rotation.Controls[i]) > 0)
                    dblp_rotation.Controls[i].Dispose();
            }
            dblp_rotation.RowCount = 1;
            while (dblp_rotation.RowStyles.Count > 1)
                dblp_rotation.RowStyles.RemoveAt(1);

            foreach (LMODManagement man in rotation)
            {
                foreach (ManagementDatum datum in man.man_data)
                    addRow(datum);
            }
            dblp_rotation.Height = dblp_rotation.GetRowHeightSum();
            dblp_rotation.ResumeLayout(true);
            refreshStir();
        }

        private void addRow(ManagementDatum datum)
        {
            dblp_rotation.RowCount += 1;
            dblp_rotation.RowStyles.Add(new RowStyle(SizeType.Absolute, 27));
            int row = dblp_rotation.RowCount - 1;

            LinkLabel date = new LinkLabel();
            date.Tag = datum.date;
            date.Text = datum.date.ToShortDateString();
            date.Dock = DockStyle.Fill;
            date.TextAlign = ContentAlignment.MiddleLeft;
            date.LinkClicked += new LinkLabelLinkClickedEventHandler(lnk_date_LinkClicked);

            MouseTransparentComboBox operation = createComboBox(ietData.allOps, datum.op, false);
            operation.SelectedIndexChanged += new EventHandler(cb_operation_SelectedIndexChanged);
            operation.MouseDown += new MouseEventHandler(cb_operation_MouseDown);
            tt_rows.SetToolTip(operation, "Right-click for the operation's STIR and processes");

            MouseTransparentComboBox crop = createComboBox(ietData.allCrops, datum.crop, true);
            crop.SelectedIndexChanged += new EventHandler(cb_crop_SelectedIndexChanged);
            crop.MouseDown += new MouseEventHandler(cb_crop_MouseDown);
            tt_rows.SetToolTip(crop, "Right-click for the crop's notes");

            MouseTransparentComboBox residue = createComboBox(ietData.allResidues, datum.residue, true);

            Label yieldUnit = new Label();
            yieldUnit.Text = datum.yield_unit;
            yieldUnit.Dock = DockStyle.Fill;
            yieldUnit.TextAlign = ContentAlignment.MiddleLeft;

            Label trashCanButton = new Label();
            trashCanButton.Image = Utils.ResizeImage(Properties.Resources.trashcan, 15, 15);
            trashCanButton.Size = new Size(15, 15);
            trashCanButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            trashCanButton.ImageAlign = ContentAlignment.MiddleCenter;
            trashCanButton.Margin = new Padding(1);
            trashCanButton.Click += new EventHandler(lbl_trashCanIcon_Click);

            dblp_rotation.Controls.Add(date, 0, row);
            dblp_rotation.Controls.Add(operation, 1, row);
            dblp_rotation.Controls.Add(crop, 2, row);
            dblp_rotation.Controls.Add(residue, 3, row);
            dblp_rotation.Controls.Add(createTextBox(datum.res_added), 4, row);
            dblp_rotation.Controls.Add(createTextBox(datum.yield), 5, row);
            dblp_rotation.Controls.Add(yieldUnit, 6, row);
            dblp_rotation.Controls.Add(createTextBox(datum.row_direction), 7, row);
            dblp_rotation.Controls.Add(trashCanButton, 8, row);
        }

        /// <summary>
        /// Only what the LMOD lists offer can be chosen: a crop or residue missing from them shows
        /// as (none), an operation as not chosen.
        /// </summary>
        private MouseTransparentComboBox createComboBox<T>(List<T> choices, T selected, bool none)
        {
            MouseTransparentComboBox combo = new MouseTransparentComboBox();
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.Dock = DockStyle.Fill;
            combo.Margin = new Padding(1);
            if (none)
                combo.Items.Add(NONE);
            combo.Items.AddRange(choices.Cast<object>().ToArray());
            int index = choices.IndexOf(selected);
            if (index >= 0)
                combo.SelectedIndex = none ? index + 1 : index;
            else if (none)
                combo.SelectedIndex = 0;
            Utils.setDropDownWidth(combo);
            return combo;
        }

        private TextBox createTextBox(string text)
        {
            TextBox box = new TextBox();
            box.Text = text;
            box.Dock = DockStyle.Fill;
            box.Margin = new Padding(1);
            box.KeyPress += new KeyPressEventHandler(tb_KeyPress_Numeric_Only);
            return box;
        }

        /// <summary>
        /// The rows in date order (a stable sort, so one date keeps its row order). A row with no
        /// operation chosen is not part of the rotation.
        /// </summary>
        private List<LMODManagement> readRotation()
        {
            LMODManagement man = new LMODManagement(tb_manName.Text, "managements");
            List<ManagementDatum> data = new List<ManagementDatum>();
            for (int row = 1; row < dblp_rotation.RowCount; row++)
            {
                LMODOperation op = ((ComboBox)dblp_rotation.GetAnyControlAt(1, row)).SelectedItem as LMODOperation;
                if (op == null)
                    continue;
                LMODCrop crop = ((ComboBox)dblp_rotation.GetAnyControlAt(2, row)).SelectedItem as LMODCrop ?? new LMODCrop();
                LMODResidue residue = ((ComboBox)dblp_rotation.GetAnyControlAt(3, row)).SelectedItem as LMODResidue ?? new LMODResidue();
                data.Add(new ManagementDatum((DateTime)dblp_rotation.GetAnyControlAt(0, row).Tag, op.killsCrop(), op, crop, residue,
                    dblp_rotation.GetAnyControlAt(4, row).Text, dblp_rotation.GetAnyControlAt(5, row).Text,
                    dblp_rotation.GetAnyControlAt(6, row).Text, dblp_rotation.GetAnyControlAt(7, row).Text));
            }
            foreach (ManagementDatum datum in data.OrderBy(d => d.date))
                man.addManDatum(datum);
            return new List<LMODManagement> { man };
        }

        private IETManagement readManagement()
        {
            IETManagement man = new IETManagement();
            // The name first: setting the rotation compiles the management under it.
            man.name = tb_manName.Text.Trim();
            man.rot_mans = readRotation();
            return man;
        }

        private void refreshStir()
        {
            IETManagement man = readManagement();
            // The duration, and so the annual STIR, needs at least one operation.
            if (man.man.man_data.Count == 0)
                lnk_stir.Text = "STIR: 0";
            else
                lnk_stir.Text = "STIR: " + Math.Round(Calculation.calculateAnnualSTIR(man), 1);
        }

        private void hideCalendars()
        {
            foreach (Control calendar in this.Controls.Find("pop-calendar", false))
                calendar.Dispose();
        }

        /// <summary>
        /// Shows a calendar under the date; the date picked on it becomes the row's.
        /// </summary>
        private void lnk_date_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            hideCalendars();
            LinkLabel date = sender as LinkLabel;
            MonthCalendar calendar = new MonthCalendar();
            calendar.Name = "pop-calendar";
            calendar.MaxSelectionCount = 1;
            calendar.SetDate((DateTime)date.Tag);
            calendar.Tag = date;
            calendar.Location = Utils.LocationOnControl(this, date) + new Size(0, date.Height);
            calendar.DateSelected += new DateRangeEventHandler(calendar_DateSelected);
            this.Controls.Add(calendar);
            calendar.BringToFront();
        }

        private void calendar_DateSelected(object sender, DateRangeEventArgs e)
        {
            MonthCalendar calendar = sender as MonthCalendar;
            LinkLabel date = calendar.Tag as LinkLabel;
            date.Tag = e.Start.Date;
            date.Text = e.Start.ToShortDateString();
            // Disposed once its own event is over.
            calendar.Visible = false;
            BeginInvoke(new MethodInvoker(calendar.Dispose));
            refreshStir();
        }

        private void cb_operation_SelectedIndexChanged(object sender, EventArgs e)
        {
            refreshStir();
        }

        private void cb_crop_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox crop = sender as ComboBox;
            LMODCrop chosen = crop.SelectedItem as LMODCrop;
            dblp_rotation.GetAnyControlAt(6, dblp_rotation.GetRow(crop)).Text = chosen == null ? "" : chosen.harvest_units;
        }

        private void cb_operation_MouseDown(object sender, MouseEventArgs e)
        {
            LMODOperation op = ((ComboBox)sender).SelectedItem as LMODOperation;
            if (e.Button == MouseButtons.Right && op != null)
                FormOperationDrillDown.show(this, op);
        }

        private void cb_crop_MouseDown(object sender, MouseEventArgs e)
        {
            LMODCrop crop = ((ComboBox)sender).SelectedItem as LMODCrop;
            if (e.Button == MouseButtons.Right && crop != null)
                FormCropDrillDown.show(this, crop);
        }

        private void lnk_stir_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            IETManagement man = readManagement();
            if (man.man.man_data.Count == 0)
                return;
            CropYearSTIRForm form = new CropYearSTIRForm(man.getCropYearStirValues());
            form.StartPosition = FormStartPosition.CenterParent;
            form.ShowDialog(this);
        }

        /// <summary>
        /// The new row takes the last row's date, or today's.
        /// </summary>
        private void lnk_addOperation_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DateTime date = DateTime.Now.Date;
            if (dblp_rotation.RowCount > 1)
                date = (DateTime)dblp_rotation.GetAnyControlAt(0, dblp_rotation.RowCount - 1).Tag;
            addRow(new ManagementDatum(date, false, null, new LMODCrop(), new LMODResidue(), "", "", "", ""));
            dblp_rotation.Height = dblp_rotation.GetRowHeightSum();
        }

        private void lbl_trashCanIcon_Click(object sender, EventArgs e)
        {
            hideCalendars();
            dblp_rotation.removeRow(dblp_rotation.GetRow((Control)sender));
            dblp_rotation.Height = dblp_rotation.GetRowHeightSum();
            refreshStir();
        }

        private void tb_KeyPress_Numeric_Only(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar)
                && !char.IsDigit(e.KeyChar)
                && e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }

        private void btn_search_Click(object sender, EventArgs e)
        {
            List<LMODManagement> found;
            this.Cursor = Cursors.WaitCursor;
            IETResult result = Service.LoadManagements(tb_search.Text, out found);
            this.Cursor = Cursors.Default;
            cb_searchResults.Items.Clear();
            searchResults = found;
            if (result.error)
                ErrorForm.show(this, result.e_message);
            else if (found.Count == 0)
                LocationMessageBox.show(this, "No management name contains \"" + tb_search.Text + "\".");
            foreach (LMODManagement man in found)
                cb_searchResults.Items.Add(man.path + @"\" + man.name);
        }

        private void cb_searchResults_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cb_searchResults.SelectedIndex >= 0)
            {
                LMODManagement found = searchResults[cb_searchResults.SelectedIndex];
                setRows(found.name, new List<LMODManagement> { found });
            }
        }

        private void btn_saveManagement_Click(object sender, EventArgs e)
        {
            hideCalendars();
            if (tb_manName.Text.Trim() == "")
            {
                LocationMessageBox.show(this, "You must name your management.");
                return;
            }
            for (int row = 1; row < dblp_rotation.RowCount; row++)
            {
                if (((ComboBox)dblp_rotation.GetAnyControlAt(1, row)).SelectedItem == null)
                {
                    LocationMessageBox.show(this, "You must choose an operation in row " + row + ".");
                    return;
                }
            }
            management = readManagement();
            draftAoAs.Clear();
            saveDelegate();
            newManagement();
        }

        private void btn_cancelManagement_Click(object sender, EventArgs e)
        {
            hideCalendars();
            cancelDelegate();
        }
    }
}
