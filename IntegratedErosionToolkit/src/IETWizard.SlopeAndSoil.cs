/*
 * Drives the slope and soil steps of the wizard. It validates and rebalances the slope segment
 * grid and the total slope length, validates the rock fragment boxes, and fills the map unit and
 * soil combo boxes for water and wind erosion. Grid edits pass through check_steepness and
 * check_length, which write each cell's ErrorText; slope_check_errors then gathers those texts and
 * the total length check into the shared slope_errors list and the error label tooltip. Accepted
 * length edits become a list of segment lengths handed to updateSegments and saveSlopePractice,
 * after which slope_grid is redrawn. The combo fill methods detach their SelectedIndexChanged
 * handlers while repopulating, and the map unit handlers refill the soil list and call the soil
 * handlers directly.
 */
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Carto;
using static IntegratedErosionToolkit.LMODData;
using NLog.LayoutRenderers;
using RestSharp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;
using NLog;
using NLog.Targets;
using System.Runtime.Remoting;
using System.Runtime;

namespace IntegratedErosionToolkit
{
    public partial class IETWizard : UserControl
    {
        /// <summary>
        /// Runs after a slope grid cell is committed. A length edit keeps the segment lengths
        /// consistent with the total length box, asking whether the total may change or how the
        /// difference should be spread. A steepness or other column edit is passed to slope_grid as
        /// is. Validity is recomputed for the edited row first, and the error list is rebuilt at
        /// the end unless a refused redistribution returns early.
        /// </summary>
        private void dgv_slope_top_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (logger != null) logger.Debug("slope dgv value changed");
            // A negative row index belongs to the header row, which holds no segment data.
            if (e.RowIndex >= 0)
            {
                // The three check flags start true and are cleared below when the row is
                // incomplete or a cell fails validation; save records whether the rebalanced
                // lengths are written back.
                bool hasText = true;
                bool steepnessCheck = true;
                bool lengthCheck = true;
                bool save = false;
                // The row counts as complete only when its segment, steepness and length cells are
                // all non-null and non-empty.
                if (dgv_slope_top.Rows[e.RowIndex].Cells[(int)Constants.dgv3_cols.Segment].Value == null || dgv_slope_top.Rows[e.RowIndex].Cells[(int)Constants.dgv3_cols.Segment].Value.ToString() == "" ||
                    dgv_slope_top.Rows[e.RowIndex].Cells[(int)Constants.dgv3_cols.Steepness].Value == null || dgv_slope_top.Rows[e.RowIndex].Cells[(int)Constants.dgv3_cols.Steepness].Value.ToString() == "" ||
                    dgv_slope_top.Rows[e.RowIndex].Cells[(int)Constants.dgv3_cols.Length].Value == null || dgv_slope_top.Rows[e.RowIndex].Cells[(int)Constants.dgv3_cols.Length].Value.ToString() == "")
                {
                    hasText = false;
                }
                // check_steepness and check_length return true when the cell is in error and also
                // set its ErrorText, so these flags are the inverse of their results.
                if (check_steepness(dgv_slope_top.Rows[e.RowIndex].Cells[(int)Constants.dgv3_cols.Steepness]))
                {
                    steepnessCheck = false;
                }
                if (check_length(dgv_slope_top.Rows[e.RowIndex].Cells[(int)Constants.dgv3_cols.Length]))
                {
                    lengthCheck = false;
                }
                // If the grid has errors other than this row's own and this row is complete, the
                // edit is refused and reverted. This keeps one bad cell from spreading through the
                // redistribution logic.
                if (slope_check_errors() && hasText && slope_errors.Count > (steepnessCheck ? 0 : 1) + (lengthCheck ? 0 : 1))
                {
                    LocationMessageBox.show(this, "Please correct other errors before changing another cell");
                    // The handler is detached while the editor text is undone and recommitted,
                    // because the commit would raise CellValueChanged again and re-enter this
                    // method.
                    dgv_slope_top.CellValueChanged -= dgv_slope_top_CellValueChanged;
                    ((TextBox)((DataGridView)sender).EditingControl).Undo();
                    ((DataGridView)sender).CommitEdit(DataGridViewDataErrorContexts.LeaveControl);
                    dgv_slope_top.CellValueChanged += dgv_slope_top_CellValueChanged;
                }
                else
                {
                    // Only length edits run the redistribution below; any other column goes to the
                    // plain segment update further down.
                    if (e.ColumnIndex == (int)Constants.dgv3_cols.Length)
                    { //length of segment is edited
                        // With a single incomplete row, steepness is defaulted to "1" and the row
                        // is treated as complete and valid for steepness; the length flag still
                        // comes from the earlier check.
                        if (!hasText && dgv_slope_top.Rows.Count == 1)
                        {
                            dgv_slope_top.Rows[0].Cells[(int)Constants.dgv3_cols.Steepness].Value = "1";
                            steepnessCheck = true;
                            hasText = true;
                        }
                        if ((hasText != false && steepnessCheck != false) && lengthCheck != false)
                        {
                            float steepness, length;
                            // These two values are used only when the user lets the overall slope
                            // grow after a loss the other segments cannot absorb.
                            float.TryParse(dgv_slope_top.Rows[e.RowIndex].Cells[(int)Constants.dgv3_cols.Steepness].Value.ToString(), out steepness);
                            float.TryParse(dgv_slope_top.Rows[e.RowIndex].Cells[(int)Constants.dgv3_cols.Length].Value.ToString(), out length);
                            // lengths holds every row's length in grid order, including the new
                            // value of the edited row, and is the list that is adjusted and
                            // written back.
                            List<float> lengths = new List<float>();
                            foreach (DataGridViewRow row in dgv_slope_top.Rows)
                            {
                                float segmentLength;
                                float.TryParse(row.Cells[(int)Constants.dgv3_cols.Length].Value.ToString(), out segmentLength);
                                lengths.Add(segmentLength);
                            }
                            // A single segment is the whole slope, so its new length is saved
                            // directly and becomes the new total shown below.
                            if (dgv_slope_top.RowCount > 1)
                            {
                                float totalLength;
                                float.TryParse(tb_total_length.Text, out totalLength);
                                // A mismatch means the edit changed the slope length. For example,
                                // with a total of 300 and segments 100, 100, 100, editing the
                                // second to 160 gives a sum of 360 against 300.
                                if (lengths.Sum() != totalLength)
                                {
                                    DialogResult answer = LocationMessageBox.show(this, "Do you want the overall slope length to change?", MessageBoxButtons.YesNo);
                                    // Yes keeps the lengths as entered, so the total grows or
                                    // shrinks by the edit.
                                    if (answer == DialogResult.Yes)
                                    {
                                        save = true;
                                    }
                                    if (answer == DialogResult.No)
                                    {
                                        answer = LocationMessageBox.show(this, "Do you want IET to compensate the segment change equally across the other segments in the slope?", MessageBoxButtons.YesNo);
                                        // diffValue is what the other segments must absorb; in the
                                        // example above it is 300 - 360 = -60.
                                        float diffValue = totalLength - lengths.Sum();
                                        if (answer == DialogResult.Yes)
                                        {
                                            // Retry marks that the follow-up question has not been
                                            // asked yet, so it is shown at most once per pass
                                            // however many segments drop to zero or below.
                                            answer = DialogResult.Retry;
                                            for (int i = 0; i < dgv_slope_top.RowCount; i++)
                                            {
                                                if (i != e.RowIndex)
                                                {
                                                    // The difference is split evenly among the segments
                                                    // other than the edited one. In the example each of
                                                    // the two others gets -60 / 2 = -30 and becomes 70,
                                                    // keeping the sum at 300. RowCount is above one
                                                    // here, so the divisor is at least one.
                                                    lengths[i] += diffValue / (lengths.Count - 1);
                                                    // A segment pushed to zero or below cannot be kept
                                                    // as is.
                                                    if (lengths[i] <= 0)
                                                    {
                                                        if (answer == DialogResult.Retry)
                                                            answer = LocationMessageBox.show(this, "Requested change will result in a slope greater than you specified. Earlier you said you wanted the overall slope length to remain the same. Do you want us to now change the overall slope?", MessageBoxButtons.YesNo);
                                                        if (answer == DialogResult.No)
                                                        {
                                                            LocationMessageBox.show(this, "Please enter a smaller value");
                                                            ((TextBox)((DataGridView)sender).EditingControl).Undo();
                                                            ((DataGridView)sender).CommitEdit(DataGridViewDataErrorContexts.Commit);
                                                            // The refusal has undone the edit and committed the
                                                            // old value, so the handler ends here: neither the
                                                            // lengths changed so far in this pass nor the later
                                                            // "No" branch are applied.
                                                            return;
                                                        }
                                                        // When the user allows the total to change, the
                                                        // segment is set to 1, so the final sum ends above
                                                        // the previous total.
                                                        if (answer == DialogResult.Yes)
                                                        {
                                                            lengths[i] = 1;
                                                        }
                                                    }
                                                }
                                                // save is set inside the loop, so the lengths are
                                                // written back unless the loop returned early.
                                                save = true;
                                            }
                                        }
                                        // Reached when both questions were answered No: the
                                        // difference goes to particular segments instead of being
                                        // spread evenly.
                                        if (answer == DialogResult.No)
                                        {
                                            // RowCount is above one here, so the segment before
                                            // the last exists when the last one is the edited one.
                                            if (diffValue >= 0)
                                            {
                                                // A gain in length goes entirely onto the last
                                                // segment, or onto the one before it when the last
                                                // is the edited one.
                                                lengths[e.RowIndex == lengths.Count - 1 ? lengths.Count - 2 : lengths.Count - 1] += diffValue;
                                                save = true;
                                            }
                                            else
                                            {
                                                // A loss is taken from the last segment backwards,
                                                // skipping the edited one and shrinking each to no
                                                // less than 1. Example: total 300, segments 100,
                                                // 100, 100, first edited to 250 gives -150. The
                                                // third drops to 1, absorbing 99 and leaving -51.
                                                // The second then becomes 49, and the sum is back at
                                                // 300.
                                                int i = lengths.Count - 1;
                                                while (diffValue != 0 && i >= 0)
                                                {
                                                    if (i != e.RowIndex)
                                                    {
                                                        float subDiff = lengths[i] - 1;
                                                        // Segments already at 1 or less give nothing and are
                                                        // passed over.
                                                        if (subDiff > 0)
                                                            if (subDiff < Math.Abs(diffValue))
                                                            {
                                                                lengths[i] = 1;
                                                                diffValue += subDiff;
                                                            }
                                                            else
                                                            {
                                                                lengths[i] += diffValue;
                                                                diffValue = 0;
                                                            }
                                                    }
                                                    i--;
                                                }
                                                // A remaining negative difference means the other
                                                // segments, all down to 1, cannot absorb the edit.
                                                if (diffValue < 0)
                                                {
                                                    answer = LocationMessageBox.show(this, "Requested change will result in a slope greater than you specified. Earlier you said you wanted the overall slope length to remain the same. Do you want us to now change the overall slope?", MessageBoxButtons.YesNo);
                                                    if (answer == DialogResult.Yes)
                                                    {
                                                        // Yes hands the edited row's length and steepness to
                                                        // slope_grid directly; save is not set by either
                                                        // answer.
                                                        slope_grid.updateSegment(e.RowIndex, length, steepness);
                                                    }
                                                    if (answer == DialogResult.No)
                                                    {
                                                        LocationMessageBox.show(this, "Please enter a smaller value");
                                                    }
                                                }
                                                else
                                                {
                                                    save = true;
                                                }
                                            }
                                        }

                                    }
                                }
                                else
                                    save = true;
                            }
                            else
                                save = true;
                            // When saving, the adjusted lengths replace the grid's segment lengths
                            // and the practice is stored; otherwise the editor's text is undone
                            // and the old value committed.
                            if (save)
                            {
                                updateSegments(lengths);
                                saveSlopePractice();
                            }
                            else
                            {
                                ((TextBox)((DataGridView)sender).EditingControl).Undo();
                                ((DataGridView)sender).CommitEdit(DataGridViewDataErrorContexts.Commit);
                            }
                            // The total length box is refreshed from slope_grid, so it shows the
                            // grid's actual sum after any path above.
                            slope_grid.drawGrid();
                            tb_total_length.Text = slope_grid.getTotalLength().ToString();
                            saveSlopePractice();
                            man_check_errors();
                        }
                    }
                    else
                    {
                        // Non-length edits leave the other segments untouched and only need a
                        // complete, valid row.
                        if ((hasText != false && steepnessCheck != false) && lengthCheck != false)
                        {
                            float length, steepness;
                            float.TryParse(dgv_slope_top.Rows[e.RowIndex].Cells[(int)Constants.dgv3_cols.Length].Value.ToString(), out length);
                            float.TryParse(dgv_slope_top.Rows[e.RowIndex].Cells[(int)Constants.dgv3_cols.Steepness].Value.ToString(), out steepness);
                            slope_grid.updateSegment(e.RowIndex, length, steepness);
                        }
                    }
                }
                // Rebuilds slope_errors and the error label from the cells' current ErrorText.
                slope_check_errors();
            }
        }

        /// <summary>
        /// Each time a grid cell starts editing, the numeric key filter is attached to its text box
        /// editor.
        /// </summary>
        private void dgv_slope_top_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            var tb = e.Control as TextBox;
            tb.KeyPress += new KeyPressEventHandler(tb_KeyPress_Numeric_Only);
            tb.AcceptsTab = true;
        }

        /// <summary>
        /// Enter applies the new total at once. CausesValidation is then turned off so that leaving
        /// the box does not raise tb_total_length_Validating and apply the change a second time.
        /// The next key press turns it back on.
        /// </summary>
        private void tb_total_length_KeyPress(object sender, KeyPressEventArgs e)
        {
            tb_total_length.CausesValidation = true;
            if (e.KeyChar == '\r')
            {
                totalLengthChange();
                tb_total_length.CausesValidation = false;
            }
        }

        /// <summary>
        /// Applies a new total slope length to the segments, either spread evenly over all of them
        /// or taken up at the end of the slope, then writes them with updateSegments and
        /// saveSlopePractice. Nothing is changed while slope_check_errors reports an error, but the
        /// error labels are refreshed either way.
        /// </summary>
        private void totalLengthChange()
        {
            DialogResult answer;
            if (!slope_check_errors())
            {
                float diffValue, totalLength;
                answer = LocationMessageBox.show(this, " Do you want IET to change segments equally across the slope?", MessageBoxButtons.YesNo);
                // Segment lengths are read from the grid in row order; a cell that does not parse
                // contributes 0.
                List<float> lengths = new List<float>();
                float value;
                foreach (DataGridViewRow row in dgv_slope_top.Rows)
                {
                    float.TryParse(row.Cells[(int)Constants.dgv3_cols.Length].Value.ToString(), out value);
                    lengths.Add(value);
                }
                float.TryParse(tb_total_length.Text, out totalLength);
                // Example: segments 100, 100, 100 and a new total of 150 give diffValue -150.
                diffValue = totalLength - lengths.Sum();
                if (answer == DialogResult.Yes)
                {
                    int i;
                    // Every segment is checked before any is changed. A spread that would make one
                    // negative therefore leaves all lengths as they were and restores the box's
                    // previous text.
                    for (i = 0; i < dgv_slope_top.RowCount; i++)
                    {
                        if ((lengths[i] + (diffValue / lengths.Count)) < 0)
                        {
                            answer = LocationMessageBox.show(this, "Requested change will result in a slope length smaller than that allowed with the number of segments displayed. Please enter a larger value.");
                            tb_total_length.Undo();
                            break;
                        }
                    }
                    if (i == dgv_slope_top.RowCount)
                    {
                        // Unlike the cell edit, the even spread includes every segment; in the
                        // example each gets -150 / 3 = -50 and becomes 50.
                        for (i = 0; i < dgv_slope_top.RowCount; i++)
                        {
                            lengths[i] += (diffValue / lengths.Count);
                        }
                    }
                }
                else
                {
                    // A gain goes entirely onto the last segment.
                    if (diffValue >= 0)
                    {
                        lengths[lengths.Count - 1] += diffValue;
                    }
                    else
                    {
                        // A loss is taken from the last segment backwards, setting each to 1 until
                        // the rest of the difference fits. With segments 100, 100, 100 and a new
                        // total of 120, diffValue is -180. The third drops to 1, leaving -81, then
                        // the second becomes 19, giving 100, 19, 1.
                        int i = lengths.Count - 1;
                        while (diffValue != 0 && i >= 0)
                        {
                            float subDiff = lengths[i] - 1;
                            if (subDiff < Math.Abs(diffValue))
                            {
                                lengths[i] = 1;
                                diffValue += subDiff;
                            }
                            else
                            {

                                lengths[i] += diffValue;
                                diffValue = 0;
                            }
                            i--;
                        }
                        // The message is only informational here; the lengths as reduced so far
                        // still go to updateSegments below.
                        if (diffValue < 0)
                        {
                            answer = LocationMessageBox.show(this, "Requested change will result in a slope length smaller than that allowed with the number of segments displayed. Please enter a larger value.");
                        }
                    }
                }
                // When the even spread was stopped, lengths is unchanged, so the grid is rewritten
                // with its current values.
                updateSegments(lengths);
                saveSlopePractice();
            }
            slope_check_errors();
            man_check_errors();
        }

        /// <summary>
        /// Opens the strip cropping builder with the current total slope length, read as 0 when the
        /// box does not parse. Crops and operations are reloaded only if the dialog ends with OK.
        /// </summary>
        private void btn_builder_Click(object sender, EventArgs e)
        {
            List<IETManagement> userMans = new List<IETManagement>();
            double length;
            double.TryParse(tb_total_length.Text, out length);
            foreach (AoA aoa in ietData.selectedAoAs)
            {
                userMans.AddRange(aoa.managements);
            }
            FormStripCropping form = new FormStripCropping(ietData, settings, urls, length);
            form.StartPosition = FormStartPosition.CenterParent;
            if (form.ShowDialog(this) == DialogResult.OK)
                loadCropsOperations();
        }

        /// <summary>
        /// Returns true when the slope step has any error. It does not revalidate cells: it
        /// collects the ErrorText that check_steepness and check_length left on each steepness and
        /// length cell, adds the total length check, and shows the list as the error label's
        /// tooltip.
        /// </summary>
        private bool slope_check_errors()
        {
            string label = "";
            // slope_errors is rebuilt from scratch on every call, which is why the cell edit
            // handler can compare its count with the edited row's own errors right after calling
            // this.
            slope_errors.Clear();
            ep_man.SetError(lbl_topo, string.Empty);
            for (int i = 0; i < dgv_slope_top.Rows.Count; i++)
            {
                if (dgv_slope_top.Rows[i].Cells[(int)Constants.dgv3_cols.Steepness].ErrorText.Length > 0)
                {
                    slope_errors.Add(dgv_slope_top.Rows[i].Cells[(int)Constants.dgv3_cols.Steepness].ErrorText);
                }
                if (dgv_slope_top.Rows[i].Cells[(int)Constants.dgv3_cols.Length].ErrorText.Length > 0)
                {
                    slope_errors.Add(dgv_slope_top.Rows[i].Cells[(int)Constants.dgv3_cols.Length].ErrorText);
                }
            }
            // A non-numeric total adds its own error; a numeric one is range checked by
            // checkTotalLength, which appends to slope_errors itself.
            if (Utils.IsNumeric(tb_total_length.Text))
            {
                float totalLength;
                float.TryParse(tb_total_length.Text, out totalLength);
                checkTotalLength(totalLength);
            }
            else
            {
                ep_man.SetError(tb_total_length, "Total slope need a valid number");
                slope_errors.Add("Total slope need a valid number");
            }
            if (slope_errors.Count > 0)
            {
                // The tooltip is the count followed by one message per line, for example "2
                // Error(s)", then a steepness message, then a length message.
                label += slope_errors.Count.ToString() + " Error(s)" + Environment.NewLine;
                for (int i = 0; i < slope_errors.Count - 1; i++)
                {
                    label += slope_errors[i] + Environment.NewLine;
                }
                label += slope_errors[slope_errors.Count - 1];
                slope_error.SetToolTip(lbl_slope_error, label);
                lbl_slope_error.Visible = true;
                logger.Debug("Slope errors " + label);
                return true;
            }
            else
            {
                lbl_slope_error.Visible = false;
                return false;
            }
        }

        /// <summary>
        /// Re-runs both cell validators on every row so each cell's ErrorText is current. It only
        /// marks cells, so slope_check_errors must be called afterwards to collect the results.
        /// </summary>
        private void checkTopCells()
        {
            for (int x = 0; x < dgv_slope_top.Rows.Count; x++)
            {
                check_steepness(dgv_slope_top.Rows[x].Cells[(int)Constants.dgv3_cols.Steepness]);
                check_length(dgv_slope_top.Rows[x].Cells[(int)Constants.dgv3_cols.Length]);
            }
        }

        /// <summary>
        /// Returns true and records an error when the total is outside the range above 0.1 up to
        /// 1410; 0.1 itself fails and 1410 passes. The previous error on the box is cleared first.
        /// </summary>
        private bool checkTotalLength(float totalLength)
        {
            ep_man.SetError(tb_total_length, string.Empty);
            if (totalLength > 1410 || totalLength <= 0.1)
            {
                ep_man.SetError(tb_total_length, "Total length must be a valid number between 0.1 and 1410");
                slope_errors.Add("Total length must be a valid number between 0.1 and 1410");
                return true;
            }
            return false;
        }

        private void slope_state_changed(object sender, EventArgs e)
        {
            slope_check_errors();
        }

        /// <summary>
        /// Validates a steepness cell from its formatted text and returns true when in error,
        /// leaving the reason in ErrorText. Blank text counts as missing even though the parse is
        /// attempted first. Numbers must lie between 0.001 and 100 inclusive.
        /// </summary>
        private bool check_steepness(DataGridViewCell cell)
        {
            double value;
            bool isNum = double.TryParse(cell.FormattedValue.ToString(), out value);
            if (!string.IsNullOrWhiteSpace(cell.FormattedValue.ToString()))
            {
                if (isNum)
                {
                    if (value < 0.001 || value > 100)
                    {
                        cell.ErrorText = "Invalid value - This is a percent from 0.001 and 100";
                        return true;
                    }
                    cell.ErrorText = string.Empty;
                    return false;
                }
                cell.ErrorText = "not a number";
                slope_error.SetToolTip(lbl_slope_error, "not a number");
                return true;
            }
            cell.ErrorText = "Missing value - Must be a value from 0.001 and 100";
            return true;
        }

        /// <summary>
        /// Validates a length cell the same way as check_steepness: blank text is missing,
        /// non-numeric text is rejected, and any number above zero passes, with no upper bound per
        /// segment.
        /// </summary>
        private bool check_length(DataGridViewCell cell)
        {
            float value;
            bool isNum = float.TryParse(cell.FormattedValue.ToString(), out value);
            if (!string.IsNullOrWhiteSpace(cell.FormattedValue.ToString()))
            {
                if (isNum)
                {
                    if (value <= 0)
                    {
                        cell.ErrorText = "Invalid value - Must be a value greater than 0";
                        return true;
                    }
                    cell.ErrorText = string.Empty;
                    return false;
                }
                cell.ErrorText = "not a valid decimal number";
                return true;
            }
            cell.ErrorText = "Missing value - Must be a value greater than 0";
            return true;
        }

        /// <summary>
        /// Validation never cancels the edit, so an invalid value is still committed, carrying its
        /// ErrorText for slope_check_errors and the cell change handler. Columns are matched by
        /// name here rather than by the column constants used elsewhere.
        /// </summary>
        private void dgv_slope_top_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            DataGridViewColumn column = dgv_slope_top.Columns[e.ColumnIndex];
            DataGridViewCell cell = dgv_slope_top.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (column.Name == "s_steepness")
            {
                check_steepness(cell);
            }
            if (column.Name == "s_length")
            {
                check_length(cell);
            }
            slope_check_errors();
        }

        /// <summary>
        /// The change is applied only when the box differs from the first selected AoA's stored
        /// total length; text that does not parse is read as 0.
        /// </summary>
        private void tb_total_length_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            float totalLength;
            float.TryParse(tb_total_length.Text, out totalLength);
            if (totalLength != ietData.selectedAoAs[0].total_length)
            {
                totalLengthChange();
                checkTotalLength(totalLength);
            }
        }


        /// <summary>
        /// Replaces the climate list and selects the first entry; with an empty list nothing is
        /// selected and the first AoA's climate becomes null.
        /// </summary>
        private void fillClimates(List<string> climates)
        {
            cb_climate.Items.Clear();
            foreach (string climate in climates)
            {
                cb_climate.Items.Add(climate);
            }
            if (cb_climate.Items.Count > 0)
            { cb_climate.SelectedIndex = 0; }
            ietData.selectedAoAs[0].climate = cb_climate.SelectedItem as string;
        }

        /// <summary>
        /// Checks both rock fragment boxes: each must be non-blank, numeric and from 0 to 100
        /// inclusive. Each failure sets that box's error provider and adds to soil_errors. The
        /// water and wind flags record which boxes failed, so only the passing ones have their
        /// error cleared before soil_check_errors rebuilds the label.
        /// </summary>
        private void soil_errorCheck()
        {
            bool water = false;
            bool wind = false;
            double rock_water, rock_wind;
            bool water_numeric = double.TryParse(tb_rock_water.Text, out rock_water);
            bool wind_numeric = double.TryParse(tb_rock_wind.Text, out rock_wind);
            soil_errors.Clear();
            #region water rock
            if (!string.IsNullOrWhiteSpace(tb_rock_water.Text))
            {
                if (water_numeric)
                {
                    if (rock_water < 0 || rock_water > 100)
                    {
                        ep_rock_water.SetError(tb_rock_water, "value must be within 0 and 100");
                        soil_errors.Add("value must be within 0 and 100");
                        water = true;
                    }
                }
                else
                {
                    ep_rock_water.SetError(tb_rock_water, "not a number");
                    soil_errors.Add("not a number");
                    water = true;
                }
            }
            else
            {
                ep_rock_water.SetError(tb_rock_water, "value can't be blank");
                soil_errors.Add("value can't be blank");
                water = true;
            }
            #endregion
            #region wind rock
            if (!string.IsNullOrWhiteSpace(tb_rock_wind.Text))
            {
                if (wind_numeric)
                {
                    if (rock_wind < 0 || rock_wind > 100)
                    {
                        ep_rock_wind.SetError(tb_rock_wind, "value must be within 0 and 100");
                        soil_errors.Add("value must be within 0 and 100");
                        wind = true;
                    }
                }
                else
                {
                    ep_rock_wind.SetError(tb_rock_wind, "not a number");
                    soil_errors.Add("not a number");
                    wind = true;
                }
            }
            else
            {
                ep_rock_wind.SetError(tb_rock_wind, "value can't be blank");
                soil_errors.Add("value can't be blank");
                wind = true;
            }
            #endregion
            if (!water)
                ep_rock_water.SetError(tb_rock_water, string.Empty);
            if (!wind)
                ep_rock_wind.SetError(tb_rock_wind, string.Empty);

            soil_check_errors();
        }

        #region soil events

        /// <summary>
        /// Builds the soil error tooltip from the two error providers rather than from soil_errors,
        /// so it reflects whatever error each box currently shows.
        /// </summary>
        private void soil_check_errors()
        {
            List<string> errors = new List<string>();
            string label = "";
            if (ep_rock_water.GetError(tb_rock_water) != string.Empty)
            {
                errors.Add(ep_rock_water.GetError(tb_rock_water));
            }
            if (ep_rock_wind.GetError(tb_rock_wind) != string.Empty)
            {
                errors.Add(ep_rock_wind.GetError(tb_rock_wind));
            }
            if (errors.Count > 0)
            {
                label += errors.Count.ToString() + " Error(s)" + Environment.NewLine;
                for (int i = 0; i < errors.Count - 1; i++)
                {
                    label += errors[i] + Environment.NewLine;
                }
                label += errors[errors.Count - 1];
                soil_error.SetToolTip(lbl_soil_error, label);
                lbl_soil_error.Visible = true;
                logger.Debug("soil errors " + label);
            }
            else
            {
                lbl_soil_error.Visible = false;

            }
        }

        private void soil_state_changed(object sender, EventArgs e)
        {
            soil_errorCheck();
        }

        private void tb_rock_water_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            soil_errorCheck();
        }

        private void tb_rock_wind_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            soil_errorCheck();
        }

        /// <summary>
        /// Enter runs the same check as leaving the box; the validating handlers ignore their event
        /// arguments, so null is passed.
        /// </summary>
        private void tb_rock_water_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                tb_rock_water_Validating(sender, null);
            }
        }

        private void tb_rock_wind_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                tb_rock_wind_Validating(sender, null);
            }
        }


        /// <summary>
        /// Orders the soils within each map unit, and the map units themselves, for water erosion.
        /// It then fills both water combo boxes with the first map unit selected and shows its
        /// first soil's K value and the map unit's share of the AoA. These are stored as the AoA's
        /// water selection only when none has been stored yet.
        /// </summary>
        private void fillWaterComponent()
        {
            logger.Debug("filling water component");
            #region water component
            foreach (MapUnit mu in ietData.selectedAoAs[0].mapUnits)
            {
                mu.sortSoilsWater();
            }
            ietData.selectedAoAs[0].sortMapUnitsWater();
            try
            {
                cb_soil_water.Items.Clear();
                cb_water_mu.Items.Clear();
                // Handlers are detached while items are replaced and the first entries selected.
                // The soil handler is detached only when the slope has been edited, and
                // re-attached under the same condition at the end.
                cb_water_mu.SelectedIndexChanged -= cb_water_mu_SelectedIndexChanged;
                if (ietData.selectedAoAs[0].slopeEdited)
                    cb_soil_water.SelectedIndexChanged -= cb_soil_water_SelectedIndexChanged;

                for (int i = 0; i < ietData.selectedAoAs[0].mapUnits.Count; i++)
                {
                    cb_water_mu.Items.Add(ietData.selectedAoAs[0].mapUnits[i]);
                }
                for (int i = 0; i < ietData.selectedAoAs[0].mapUnits[0].soilComponents.Count; i++)
                {
                    cb_soil_water.Items.Add(ietData.selectedAoAs[0].mapUnits[0].soilComponents[i]);
                }
                cb_water_mu.SelectedIndex = 0;
                cb_soil_water.SelectedIndex = 0;
                Soil selSoil = ietData.selectedAoAs[0].mapUnits[0].soilComponents[0];
                MapUnit selMU = ietData.selectedAoAs[0].mapUnits[0];
                lbl_k_factor.Text = selSoil.getKval().ToString();
                // percent_in_aoa is a fraction; for example 0.4567 is shown as 45.67.
                lbl_per_aoi_water.Text = Math.Round((selMU.percent_in_aoa * 100), 2).ToString();
                if (ietData.selectedAoAs[0].soil_water == null)
                {
                    ietData.selectedAoAs[0].soil_water_mu = cb_water_mu.SelectedItem as MapUnit;
                    ietData.selectedAoAs[0].soil_water = cb_soil_water.SelectedItem as Soil;
                }
                Utils.setDropDownWidth(cb_soil_water);
                Utils.setDropDownWidth(cb_water_mu);
            }
            catch (Exception ex)
            {
                logger.Error(ex.ToString());
            }
            // Runs after the try block, so the handlers are attached again even when the fill
            // failed and was logged.
            if (ietData.selectedAoAs[0].slopeEdited)
                cb_soil_water.SelectedIndexChanged += new EventHandler(cb_soil_water_SelectedIndexChanged);
            cb_water_mu.SelectedIndexChanged += new EventHandler(cb_water_mu_SelectedIndexChanged);
            #endregion
        }

        /// <summary>
        /// Wind counterpart of fillWaterComponent, without the exception handling; it shows the
        /// first soil's sand percent instead of a K value.
        /// </summary>
        private void fillWindComponent()
        {
            logger.Debug("filling wind component");
            #region wind component
            foreach (MapUnit mu in ietData.selectedAoAs[0].mapUnits)
            {
                mu.sortSoilsWind();
            }
            ietData.selectedAoAs[0].sortMapUnitsWind();
            cb_soil_wind.Items.Clear();
            cb_wind_mu.Items.Clear();
            cb_wind_mu.SelectedIndexChanged -= cb_wind_mu_SelectedIndexChanged;

            for (int i = 0; i < ietData.selectedAoAs[0].mapUnits.Count; i++)
            {
                cb_wind_mu.Items.Add(ietData.selectedAoAs[0].mapUnits[i]);
            }
            for (int i = 0; i < ietData.selectedAoAs[0].mapUnits[0].soilComponents.Count; i++)
            {
                cb_soil_wind.Items.Add(ietData.selectedAoAs[0].mapUnits[0].soilComponents[i]);
            }
            cb_wind_mu.SelectedIndex = 0;
            cb_soil_wind.SelectedIndex = 0;
            Soil selSoil = ietData.selectedAoAs[0].mapUnits[0].soilComponents[0];
            MapUnit selMU = ietData.selectedAoAs[0].mapUnits[0];
            // A negative sand percent is treated as missing surface horizon data. The label is
            // blanked and an error icon placed on it, pulled back by half the label's width so it
            // sits over the label.
            if (selSoil.sand_percent >= 0)
            {
                lbl_per_sand.Text = selSoil.sand_percent.ToString();
                ep_rock_wind.SetError(lbl_per_sand, string.Empty);
            }
            else
            {
                lbl_per_sand.Text = "";
                ep_rock_wind.SetIconPadding(lbl_per_sand, -(lbl_per_sand.Width / 2));
                ep_rock_wind.SetError(lbl_per_sand, "Missing sand data for surface horizon");
            }

            lbl_per_aoi_wind.Text = Math.Round((selMU.percent_in_aoa * 100), 2).ToString();
            if (ietData.selectedAoAs[0].soil_wind == null)
            {
                ietData.selectedAoAs[0].soil_wind_mu = cb_wind_mu.SelectedItem as MapUnit;
                ietData.selectedAoAs[0].soil_wind = cb_soil_wind.SelectedItem as Soil;
            }
            Utils.setDropDownWidth(cb_soil_wind);
            Utils.setDropDownWidth(cb_wind_mu);
            cb_wind_mu.SelectedIndexChanged += new EventHandler(cb_wind_mu_SelectedIndexChanged);
            #endregion
        }

        /// <summary>
        /// Subscriptions go straight to the npadSaved delegate.
        /// </summary>
        public event IETSaveHandler NPADSaved
        {
            add { npadSaved += value; }
            remove { npadSaved -= value; }
        }

        /// <summary>
        /// Looks up the wizard's dockable window by the add-in's ID and keeps it in dockwin.
        /// </summary>
        private void setDockableWindow()
        {
            UID dwID = new UIDClass();
            dwID.Value = ThisAddIn.IDs.IETWizard;
            dockwin = ArcMap.DockableWindowManager.GetDockableWindow(dwID);
        }


        /// <summary>
        /// Applies a new water soil by showing its K value and rock fragment. For every selected
        /// AoA whose slope has a single segment, it replaces that segment and the total length with
        /// the soil's slope length and steepness before reloading the slope practice. AoAs with
        /// several segments keep their slope. It is also called directly with null arguments.
        /// </summary>
        private void cb_soil_water_SelectedIndexChanged(object sender, EventArgs e)
        {
            Soil selSoil = cb_soil_water.SelectedItem as Soil;
            lbl_k_factor.Text = selSoil.getKval().ToString();
            tb_rock_water.Text = selSoil.rock_frag.ToString();
            foreach (AoA aoa in ietData.selectedAoAs)
            {
                if (aoa.slope_segment_rows.Count == 1)
                {
                    aoa.slope_segment_rows[0].steepness = selSoil.slope_steepness;
                    aoa.slope_segment_rows[0].length = selSoil.slope_length;
                    aoa.total_length = Convert.ToSingle(selSoil.slope_length);
                    slope_grid.updateSegment(0, Convert.ToSingle(selSoil.slope_length), Convert.ToSingle(selSoil.slope_steepness));
                }
            }
            loadSlopePractice();
        }

        /// <summary>
        /// Shows the new wind soil's sand percent and rock fragment and clears any missing-sand
        /// error on the label.
        /// </summary>
        private void cb_soil_wind_SelectedIndexChanged(object sender, EventArgs e)
        {
            Soil selSoil = cb_soil_wind.SelectedItem as Soil;
            lbl_per_sand.Text = selSoil.sand_percent.ToString();
            ep_rock_wind.SetError(lbl_per_sand, string.Empty);
            tb_rock_wind.Text = selSoil.rock_frag.ToString();
        }

        /// <summary>
        /// Refills the water soil list for the chosen map unit, ordered, with its first soil
        /// selected. The soil handler is called directly only while the slope has not been edited,
        /// so an edited slope is not overwritten by the soil's defaults.
        /// </summary>
        private void cb_water_mu_SelectedIndexChanged(object sender, EventArgs e)
        {
            MapUnit mu = cb_water_mu.SelectedItem as MapUnit;
            mu.sortSoilsWater();
            cb_soil_water.Items.Clear();
            lbl_per_aoi_water.Text = Math.Round((mu.percent_in_aoa * 100), 2).ToString();
            for (int i = 0; i < mu.soilComponents.Count; i++)
            {
                cb_soil_water.Items.Add(mu.soilComponents[i]);
            }
            cb_soil_water.SelectedIndex = 0;
            if (!ietData.selectedAoAs[0].slopeEdited)
                cb_soil_water_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Same refill for wind, except the wind soil handler is always called, since it touches no
        /// slope data.
        /// </summary>
        private void cb_wind_mu_SelectedIndexChanged(object sender, EventArgs e)
        {
            MapUnit mu = cb_wind_mu.SelectedItem as MapUnit;
            mu.sortSoilsWind();
            cb_soil_wind.Items.Clear();
            lbl_per_aoi_wind.Text = Math.Round((mu.percent_in_aoa * 100), 2).ToString();
            for (int i = 0; i < mu.soilComponents.Count; i++)
            {
                cb_soil_wind.Items.Add(mu.soilComponents[i]);
            }
            cb_soil_wind.SelectedIndex = 0;
            cb_soil_wind_SelectedIndexChanged(null, null);
        }
        #endregion
    }
}
