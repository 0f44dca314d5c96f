using System.Windows.Forms;

namespace QUAVOVO.RemoteLaserControl.Windows.UI
{
	/// <summary>
	/// Shown before the main window. Accept closes it with DialogResult.OK; Cancel, Escape or
	/// closing the window give DialogResult.Cancel, which ends the program.
	/// </summary>
	public partial class FormLaserSafetyDisclaimer : Form
	{
		public FormLaserSafetyDisclaimer()
		{
			InitializeComponent();
		}
	}
}
