using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.CartoUI;
using NLog;
using System.Threading;

namespace IntegratedErosionToolkit
{
    public partial class AoAForm : Form
    {
        /// <summary>
        /// Kept so the click handler can map a label's text back to its AoA.
        /// </summary>
        List<AoA> AoAs;
        static Logger LOGGER = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Constructor, fills the flp_AoAs panel with link labels of each aoa
        /// </summary>
        /// <param name="aoas">list of aoas to fill into the form</param>
        public AoAForm(List<AoA> aoas)
        {
            InitializeComponent();
            AoAs = aoas;
            for (int i = 0; i < aoas.Count; i++)
            {
                LinkLabel link = new LinkLabel();
                // This "layer:name" text is the only link to the AoA. The click handler rebuilds
                // it the same way, so both formats must match.
                link.Text = aoas[i].getLayer().Name + ":" + aoas[i].getName();
                link.Click += lnk_aoa_Clicked;
                flp_AoAs.Controls.Add(link);
            }
        }

        /// <summary>
        /// Handles the click of a link label. flashes the selected aoa
        /// </summary>
        /// <param name="sender">the linklabel</param>
        /// <param name="e"></param>
        private void lnk_aoa_Clicked(object sender, EventArgs e)
        {
            LOGGER.Debug("Clicked find aoa in aoa list");
            if (sender is LinkLabel)
            {
                IActiveView view = ArcMap.Document.ActiveView;
                IFeatureIdentifyObj feaIden = new FeatureIdentifyObjectClass();
                LinkLabel link = (LinkLabel)sender;
                for (int i = 0; i < AoAs.Count; i++)
                {
                    // Matching is by text, so every AoA sharing this layer and name is flashed.
                    if (link.Text == AoAs[i].getLayer().Name + ":" + AoAs[i].getName())
                    {
                        feaIden.Feature = AoAs[i].getFeature();
                        IIdentifyObj idenobj = feaIden as IIdentifyObj;
                        idenobj.Flash(view.ScreenDisplay);
                        // Sleeping blocks the UI thread. Three flashes with two 300 ms gaps freeze
                        // the form for at least 600 ms.
                        Thread.Sleep(300);
                        idenobj.Flash(view.ScreenDisplay);
                        Thread.Sleep(300);
                        idenobj.Flash(view.ScreenDisplay);
                    }
                }
            }
        }

        /// <summary>
        /// closes the form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
