using System.Windows.Forms;
using QUAVOVO.LaserTest4.Controls.PowerSlider;

namespace QUAVOVO.LaserTest4.Controls
{
}
