/*
 * Keeps a region's size boxes consistent as the user edits them, converting between square feet
 * and acres at 43560 square feet per acre, and handles other events of the wizard: opening report
 * graphs, numeric-only key filtering, panel switching, resizing, save notification, first-chance
 * exception logging and disposal. The two size handlers call removeRegionTextEvents before writing
 * to the other boxes and addRegionTextEvents after, so their own writes are not handled again as
 * user edits. The rectangle handler works with sides in feet and area in acres. The circle handler
 * works with radius and area, scaled for full, semi or quarter circles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using ArcMapAddin1.Events;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using NLog;

namespace IntegratedErosionToolkit
{
    public partial class IETWizard : UserControl
    {
        void Region_Rectangle_TextChanged(object sender, EventArgs e)
        {
            TextBox currentBox = (TextBox)sender;
            // Clearing a box returns at once, so the other boxes keep their values and no events
            // are unhooked.
            if (String.IsNullOrEmpty(currentBox.Text)) return;

            // Circle shapes are left to Region_Circle_TextChanged, which is wired to the same
            // boxes.
            if (cb_shape.Text.Contains("Circle")) return;

            // Each branch below falls through to addRegionTextEvents at the end, which restores
            // the events removed here.
            removeRegionTextEvents();

            double t_x_len;
            double t_y_len = 0.0;
            double t_area_sqft;

            if (Utils.IsNumeric(tb_x_len.Text) && Utils.IsNumeric(tb_y_len.Text) && Utils.IsNumeric(tb_area.Text))
            {
                t_x_len = Math.Round(Double.Parse(tb_x_len.Text), 2);
                t_y_len = Math.Round(Double.Parse(tb_y_len.Text), 2);
                // tb_area holds acres, so it is scaled to square feet before being compared with
                // the product of the sides.
                t_area_sqft = Math.Round(Double.Parse(tb_area.Text) * 43560, 2);

                // Both sides are compared after rounding to one decimal, so values that already
                // agree up to rounding are not rewritten.
                if (Math.Round(t_x_len * t_y_len, 1) != Math.Round(t_area_sqft, 1))
                {
                    if (sender == tb_x_len || sender == tb_y_len)
                    {
                        // Editing a side recomputes the acreage from the sides. For example, 200 x
                        // 100 ft gives 20000 / 43560 = 0.46 acres.
                        tb_area.Text = Math.Round((t_x_len * t_y_len) / 43560, 2).ToString();
                    }
                    else if (sender == tb_area && t_x_len > 0 && t_y_len > 0)
                    {
                        // The aspect ratio of the current sides is kept while they are rescaled to
                        // the new area. For 200 x 100 ft and an area of 1 acre (43560 sq ft):
                        // ratio 2, Y = sqrt(21780) = 147.58, X = 295.16. Sides of 0 have no ratio
                        // and stay as they are.
                        double shp_ratio = (t_x_len / t_y_len);
                        double lenY = Math.Round(Math.Sqrt(t_area_sqft / shp_ratio), 2);
                        double lenX = shp_ratio * lenY;

                        tb_x_len.Text = Math.Round(lenX, 2).ToString();
                        tb_y_len.Text = Math.Round(lenY, 2).ToString();
                    }
                }
            }
            else if (Utils.IsNumeric(tb_area.Text) && (!Utils.IsNumeric(tb_y_len.Text) || !Utils.IsNumeric(tb_x_len.Text)))
            {
                t_area_sqft = Math.Round(Double.Parse(tb_area.Text) * 43560, 2);
                t_x_len = 0.0;
                t_y_len = 0.0;

                if (Utils.IsNumeric(tb_x_len.Text) && !Utils.IsNumeric(tb_y_len.Text))
                {
                    t_x_len = double.Parse(tb_x_len.Text);
                    t_y_len = t_area_sqft / t_x_len;
                }
                else if (Utils.IsNumeric(tb_y_len.Text) && !Utils.IsNumeric(tb_x_len.Text))
                {
                    t_y_len = double.Parse(tb_y_len.Text);
                    t_x_len = t_area_sqft / t_y_len;
                }

                tb_x_len.Text = Math.Round(t_x_len, 2).ToString();
                tb_y_len.Text = Math.Round(t_y_len, 2).ToString();
            }
            else if (String.IsNullOrEmpty(tb_area.Text) && Utils.IsNumeric(tb_x_len.Text) && Utils.IsNumeric(tb_y_len.Text))
            {
                t_x_len = Double.Parse(tb_x_len.Text);
                t_y_len = Double.Parse(tb_y_len.Text);
                tb_area.Text = Math.Round((t_x_len * t_y_len) / 43560, 2).ToString();
            }
            addRegionTextEvents();
        }

        void Region_Circle_TextChanged(object sender, EventArgs e)
        {
            if (!cb_shape.Text.Contains("Circle")) return;

            TextBox currentBox = (TextBox)sender;
            if (String.IsNullOrEmpty(currentBox.Text)) return;

            // The divisor t_circlePie is 1 for a full circle, 2 for "Semi Circle" and 4 for
            // "Quarter Circle". It is applied to the full-circle area in both directions.
            if (cb_shape.SelectedItem != null && cb_shape.SelectedItem.ToString().Contains("Circle"))
            {
                int t_circlePie = 1;
                if (cb_shape.SelectedItem != null && cb_shape.SelectedItem.ToString() == "Semi Circle") t_circlePie = 2;
                if (cb_shape.SelectedItem != null && cb_shape.SelectedItem.ToString() == "Quarter Circle") t_circlePie = 4;

                double t_radius;
                double t_sqFt;

                removeRegionTextEvents();

                if (sender == tb_radius)
                {
                    if (Utils.IsNumeric(tb_radius.Text))
                    {
                        t_radius = Math.Round(Double.Parse(tb_radius.Text), 2);

                        // For example, radius 100 on a full circle gives pi * 10000 = 31415.93 sq
                        // ft, which is 0.72 acres; a semi circle gives 0.36.
                        tb_area.Text = Math.Round((Math.PI * Math.Pow(t_radius, 2))/(43560*t_circlePie), 2).ToString();
                    }
                }

                if (sender == tb_area)
                {
                    if (Utils.IsNumeric(tb_area.Text))
                    {
                        t_sqFt = Math.Round(Double.Parse(tb_area.Text) * (43560 * t_circlePie), 2);

                        // Reverse of the radius case: 0.72 acres on a full circle is 31363.2 sq
                        // ft, and sqrt(31363.2 / pi) gives a radius of 99.92. The rounded area
                        // makes the radius differ slightly from the one originally typed.
                        tb_radius.Text = Math.Round((Math.Sqrt(t_sqFt / Math.PI)), 2).ToString();
                    }
                }

                addRegionTextEvents();
            }
        }

        private void btn_r2_graph_Click(object sender, EventArgs e)
        {
            List<string> graphSelections = new List<string>();

            // Only the first selected area of analysis is graphed, so selectedAoAs must hold at
            // least one entry. The graph form opens non-modally, owned by this control.
            if (chbl_r2_graphs.CheckedItems.Count > 0)
            {
                for (int i = 0; i < chbl_r2_graphs.CheckedItems.Count; i++)
                {
                    graphSelections.Add(chbl_r2_graphs.CheckedItems[i].ToString());
                }

                ReportGraph reportGraph = new ReportGraph(this.ietData.selectedAoAs[0].r2ReportData, graphSelections, logger, this.ietData.selectedAoAs[0], this.settings, null);
                reportGraph.StartPosition = FormStartPosition.CenterParent;
                reportGraph.Show(this);
            }
            else
            {
                ErrorForm.show(this, "You must select data to graph");
            }
        }
        private void btn_weps_graph_Click(object sender, EventArgs e)
        {
            List<string> graphSelections = new List<string>();

            // Same flow as the R2 button, but it uses the WEPS report data of the first selected
            // area.
            if (chbl_weps_graphs.CheckedItems.Count > 0)
            {
                for (int i = 0; i < chbl_weps_graphs.CheckedItems.Count; i++)
                {
                    graphSelections.Add(chbl_weps_graphs.CheckedItems[i].ToString());
                }

                ReportGraph reportGraph = new ReportGraph(this.ietData.selectedAoAs[0].wepsReportData, graphSelections, logger, this.ietData.selectedAoAs[0], this.settings, null);
                reportGraph.StartPosition = FormStartPosition.CenterParent;
                reportGraph.Show(this);
            }
            else
            {
                ErrorForm.show(this, "You must select data to graph");
            }
        }

        public void tb_KeyPress_Numeric_Only(object sender, KeyPressEventArgs e)
        {
            logger.Debug("tb_KeyPress_Numeric_Only - no alphas here.");
            // Control characters such as backspace, digits and '.' get through; any other key is
            // swallowed by setting Handled.
            if (!char.IsControl(e.KeyChar)
                && !char.IsDigit(e.KeyChar)
                && e.KeyChar != '.')
            {
                e.Handled = true;
            }

            // only allow one decimal point
            if (e.KeyChar == '.'
                && (sender as TextBox).Text.IndexOf('.') > -1)
            {
                e.Handled = true;
            }
        }

        private void collapsiblePanelBar1_SelectedPanelChanged(object sender, EventArgs e)
        {
            man_check_errors();

            hideCalendars();

            CollapsiblePanelBar cprb = (CollapsiblePanelBar)sender;

            // The search is recursive through all child controls, so pop-up calendars nested
            // anywhere in the wizard are disposed when the user changes panels.
            Control[] calendars = this.Controls.Find("pop-calendar", true);

            foreach (Control cal in calendars)
            {
                cal.Dispose();
            }
        }

        private void dgv_summaries_Resize(object sender, EventArgs e)
        {
            // Each row is allowed 20 pixels plus 40 for the header and margin; the panel's scroll
            // area gets a further 40. With 10 rows the grid minimum is 240 and the scroll height
            // 280.
            dgv_summaries.MinimumSize = new Size(615, (dgv_summaries.RowCount * 20) + 40);
            cp_PlanningSummary.AutoScrollMinSize = new Size(615, (dgv_summaries.RowCount * 20) + 80);
        }
        protected virtual void OnSaved(IETSaveEventArgs e)
        {
            // Raises npadSaved only when something has subscribed to it.
            if (npadSaved != null) npadSaved(this, e);
        }

        static void firstChanceHandler(object source, System.Runtime.ExceptionServices.FirstChanceExceptionEventArgs e)
        {
            // First-chance handlers run when an exception is thrown, before any catch block. Every
            // exception is therefore logged, including ones handled later.
            LOGGER.Error(e.Exception.Message);
            LOGGER.Error(e.Exception.StackTrace);
        }

        private void dblp_managementSegments_SizeChanged(object sender, EventArgs e)
        {
            lnk_createManagement.Height = lnk_managementSearch.Height = lnk_loadLocal.Height = 20;
            // Each link is as wide as its text plus 12 pixels, capped at a third of the options
            // panel minus 12. With a 600-pixel panel the cap is 186, so text measuring 100 gives a
            // width of 112.
            lnk_createManagement.Width = TextRenderer.MeasureText(lnk_createManagement.Text, lnk_createManagement.Font).Width + 12 <= (Convert.ToInt32(flp_managementOptions.Width * .33) - 12) ? TextRenderer.MeasureText(lnk_createManagement.Text, lnk_createManagement.Font).Width + 12 : Convert.ToInt32(flp_managementOptions.Width * .33) - 12;
            lnk_managementSearch.Width = TextRenderer.MeasureText(lnk_managementSearch.Text, lnk_managementSearch.Font).Width + 12 <= (Convert.ToInt32(flp_managementOptions.Width * .33) - 12) ? TextRenderer.MeasureText(lnk_managementSearch.Text, lnk_managementSearch.Font).Width + 12 : Convert.ToInt32(flp_managementOptions.Width * .33) - 12;
            lnk_loadLocal.Width = TextRenderer.MeasureText(lnk_loadLocal.Text, lnk_loadLocal.Font).Width + 12 <= (Convert.ToInt32(flp_managementOptions.Width * .33) - 12) ? TextRenderer.MeasureText(lnk_loadLocal.Text, lnk_loadLocal.Font).Width + 12 : Convert.ToInt32(flp_managementOptions.Width * .33) - 12;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose runs whether or not disposing is true, so the base control's own
            // cleanup is never skipped.
            base.Dispose(disposing);
        }
    }
}
