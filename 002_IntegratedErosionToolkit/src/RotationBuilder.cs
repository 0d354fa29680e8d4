using System.Collections.Generic;
using System.Windows.Forms;

namespace IntegratedErosionToolkit
{
    // Crop management: rotation builder, management segments, Strip Builder
    public partial class RotationBuilder : UserControl
    {
        public IETWizardData ietData { get; set; }
        public Settings settings { get; set; }
        public URLs urls { get; set; }
        public IETManagement management { get; private set; }
        public void setCancelDelegate(simpleGUIDelegate cancel) { }
        public void setSaveDelegate(simpleGUIDelegate save) { }
        public string getManNameDraft() { return ""; }
        public List<LMODData.LMODManagement> getRotationFromBuilder() { return new List<LMODData.LMODManagement>(); }
        public void saveRotation() { }
    }
}
