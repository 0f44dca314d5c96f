using System.Drawing.Drawing2D;
using System.Windows.Forms;
using QUAVOVO.LaserTest4.Controls.DataScope;


namespace QUAVOVO.LaserTest4.Controls
{
}
