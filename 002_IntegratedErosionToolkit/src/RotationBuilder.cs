using System.Windows.Forms;

namespace IntegratedErosionToolkit
{
    // Crop management: rotation builder, management segments, Strip Builder
    public partial class RotationBuilder : UserControl
    {
    }
}
