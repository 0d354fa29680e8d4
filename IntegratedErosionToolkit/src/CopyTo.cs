using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NLog;

namespace IntegratedErosionToolkit
{
    public partial class CopyTo : Form
    {
        /// <summary>
        /// Each flag mirrors one panel checkbox and changes only in that box's CheckedChanged
        /// handler. A box never touched stays false.
        /// </summary>
        bool op;
        bool slope;
        bool region;
        /// <summary>
        /// Filled only by the Copy click. It stays empty when the form is closed with Cancel or the
        /// title bar, so an empty list means nothing is to be copied.
        /// </summary>
        List<AoA> selected = new List<AoA>();
        static Logger LOGGER = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Constructor, fills the listview with the all of the aoas in the document
        /// </summary>
        /// <param name="allAoAs">all of the aoas in the document</param>
        public CopyTo(List<AoA> allAoAs)
        {
            InitializeComponent();
            // Item i matches allAoAs[i] only because the list view starts empty and items are
            // added in order. The Tag assignment relies on that index.
            for (int i = 0; i < allAoAs.Count; i++)
            {
                lv_aoas.Items.Add(allAoAs[i].getLayer().Name + ":" + allAoAs[i].getName());
                lv_aoas.Items[i].Tag = allAoAs[i];
            }
            lv_aoas.View = View.List;
        }

        /// <summary>
        /// Getter
        /// </summary>
        /// <returns>selected aoas</returns>
        public List<AoA> getselectedAoAs()
        {
            return selected;
        }
        /// <summary>
        /// Getter
        /// </summary>
        /// <returns>cropp checkbox value</returns>
        public bool getOp()
        {
            return op;
        }
        /// <summary>
        /// Getter
        /// </summary>
        /// <returns>slope checkbox value</returns>
        public bool getSlope()
        {
            return slope;
        }
        /// <summary>
        /// Getter
        /// </summary>
        /// <returns>region checkbox value</returns>
        public bool getRegion()
        {
            return region;
        }

        /// <summary>
        /// closes the form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Handles the click of the copy button. populates the selected data
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_copy_Click(object sender, EventArgs e)
        {
            try
            {
                // Logs the flags captured by the CheckedChanged handlers, not a fresh read of the
                // checkboxes.
                LOGGER.Debug("Copy to button pushed \nCrop checked: " + op +
                "\nSlope checked: " + slope + "\nRegion checked: " + region + "\n");
                foreach (ListViewItem item in lv_aoas.CheckedItems)
                {
                    // The Tag holds the AoA stored in the constructor. The 'as' cast yields null
                    // for any other Tag.
                    selected.Add(item.Tag as AoA);
                }
                LOGGER.Debug("Gathered checked aoas. going to close");
                this.Close();
            }
            catch (Exception ex)
            {
                LOGGER.Debug(ex.ToString);
            }
        }
        
        /// <summary>
        /// Decide if the Copy button should be enabled. if there is a chech on the list view and a checkbox 
        /// asks then the btn should be enabled
        /// </summary>
        /// <param name="sender">list view checked</param>
        /// <param name="e"></param>
        private void lv_aoas_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // ItemChecked fires after the check state changes, so CheckedItems already includes
            // this item. Copy needs at least one area and at least one panel. The same rule is
            // repeated in the three checkbox handlers and must stay identical.
            if (lv_aoas.CheckedItems.Count > 0 && (chb_op_crop.Checked || chb_region.Checked || chb_slope.Checked))
            {
                btn_copy.Enabled = true;
            }
            else
            {
                btn_copy.Enabled = false;
            }
        }

        /// <summary>
        /// if the checkbox is checked the enable the copy btn because operations are selected
        /// </summary>
        /// <param name="sender">chb_op_crop</param>
        /// <param name="e"></param>
        private void chb_op_crop_CheckedChanged(object sender, EventArgs e)
        {  
            op = chb_op_crop.Checked;
            if (lv_aoas.CheckedItems.Count > 0 && (chb_op_crop.Checked || chb_region.Checked || chb_slope.Checked))
            {
                btn_copy.Enabled = true;
            }
            else
            {
                btn_copy.Enabled = false;
            }
        }

        /// <summary>
        /// if the checkbox is checked the enable the copy btn becasue slope is selected
        /// </summary>
        /// <param name="sender">chb_slope</param>
        /// <param name="e"></param>
        private void chb_slope_CheckedChanged(object sender, EventArgs e)
        {
            slope = chb_slope.Checked;
            if (lv_aoas.CheckedItems.Count > 0 && (chb_op_crop.Checked || chb_region.Checked || chb_slope.Checked))
            {
                btn_copy.Enabled = true;
            }
            else
            {
                btn_copy.Enabled = false;
            }
        }

        /// <summary>
        /// if the checkbox is checked the enable the copy btn because a region is selcted
        /// </summary>
        /// <param name="sender">chb_region</param>
        /// <param name="e"></param>
        private void chb_region_CheckedChanged(object sender, EventArgs e)
        {
            region = chb_region.Checked;
            if (lv_aoas.CheckedItems.Count > 0 && (chb_op_crop.Checked || chb_region.Checked || chb_slope.Checked))
            {
                btn_copy.Enabled = true;
            }
            else
            {
                btn_copy.Enabled = false;
            }
        }


    }
}
