using System.Reflection;
using System.Windows.Forms;

namespace QUAVOVO.RemoteLaserControl.Windows.UI
{
	/// <summary>
	/// Help > About: the program's name and version, read from its assembly.
	/// </summary>
	public partial class FormAbout : Form
	{
		public FormAbout()
		{
			InitializeComponent();

			AssemblyName name = Assembly.GetExecutingAssembly().GetName();
			lblProgramName.Text = name.Name;
			lblVersion.Text = "Version " + name.Version.ToString();
		}

		private void btnOK_Click( object sender, System.EventArgs e )
		{
			// The main window opens this with Show, where a DialogResult alone doesn't close it.
			Close();
		}
	}
}
