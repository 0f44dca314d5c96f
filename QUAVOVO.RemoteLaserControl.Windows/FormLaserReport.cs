using System;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using QUAVOVO.RemoteLaserControl.Presentation;

namespace QUAVOVO.RemoteLaserControl.Windows.UI
{
	/// <summary>
	/// Tools > Diagnostic Report. On .NET the HTML is shown in a WebBrowser. Mono's WebBrowser
	/// needs a Gecko engine (libgluezilla) and, without one, stays blank and raises no events, so
	/// under Mono the report is shown as text in a read-only box instead.
	/// </summary>
	public partial class FormLaserReport : Form, IFormLaserReport
	{
		private static readonly bool isMono = Type.GetType( "Mono.Runtime" ) != null;

		private FormLaserReportPresenter presenter;
		private WebBrowser webReport;

		public FormLaserReport()
		{
			InitializeComponent();

			if ( !isMono )
			{
				webReport = new WebBrowser();
				webReport.Dock = DockStyle.Fill;
				Controls.Add( webReport );
				// Filled last, into the space the button panel leaves.
				webReport.BringToFront();
				txtReport.Visible = false;
			}
			presenter = new FormLaserReportPresenter( this );
		}

		/// <summary>
		/// Set from the device's polling thread when the device polls itself.
		/// </summary>
		public string ReportHtml
		{
			set
			{
				UiThread.Run( this, () =>
				{
					if ( webReport != null )
					{
						webReport.DocumentText = value ?? string.Empty;
					}
					else
					{
						txtReport.Text = HtmlToText( value );
					}
				} );
			}
		}

		/// <summary>
		/// Reduces the report's HTML to text: a line for each heading, paragraph and table row,
		/// with the header cells padded so the values line up in a fixed-width font.
		/// </summary>
		public static string HtmlToText( string html )
		{
			if ( string.IsNullOrEmpty( html ) )
			{
				return string.Empty;
			}
			const RegexOptions options = RegexOptions.IgnoreCase | RegexOptions.Singleline;
			string text = Regex.Replace( html, @"<(head|style|script)\b.*?</\1\s*>", "", options );
			text = Regex.Replace( text, @"\s+", " " );
			text = Regex.Replace( text, @"<th\b[^>]*>(.*?)</th\s*>",
				m => WebUtility.HtmlDecode( Regex.Replace( m.Groups[ 1 ].Value, "<[^>]*>", "" ) ).Trim().PadRight( 22 ) + " ", options );
			text = Regex.Replace( text, @"</td\s*>", "\t", options );
			text = Regex.Replace( text, @"<h\d\b[^>]*>", "\n\n", options );
			text = Regex.Replace( text, @"<br\s*/?>|</p\s*>|</tr\s*>|</h\d\s*>|</table\s*>|</div\s*>|</li\s*>", "\n", options );
			text = WebUtility.HtmlDecode( Regex.Replace( text, "<[^>]*>", "" ) );

			// One blank line at most between blocks, and none at the ends.
			StringBuilder result = new StringBuilder();
			bool blank = false;
			foreach ( string rawLine in text.Split( '\n' ) )
			{
				string line = rawLine.Trim();
				if ( line.Length == 0 )
				{
					blank = result.Length > 0;
					continue;
				}
				if ( blank )
				{
					result.Append( "\r\n" );
					blank = false;
				}
				result.Append( line ).Append( "\r\n" );
			}
			return result.ToString().TrimEnd();
		}

		private void btnRefresh_Click( object sender, EventArgs e )
		{
			presenter.RefreshReport();
		}

		private void btnClose_Click( object sender, EventArgs e )
		{
			Close();
		}

		private void FormLaserReport_FormClosed( object sender, FormClosedEventArgs e )
		{
			presenter.Dispose();
		}
	}
}
