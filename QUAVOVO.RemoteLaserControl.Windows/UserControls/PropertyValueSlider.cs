/*
 * Builds the slider, name label and two text boxes in code, then binds them to a device property
 * through a presenter. The presenter exists only outside the designer and is disposed with the
 * control. Setters the presenter calls pass their work through UiThread.Run, so they can be called
 * from any thread. The setpoint box is shown only when the designer hasn't hidden it and the
 * presenter allows changes. Pressing Enter in it sends its text to the presenter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using QUAVOVO.LaserTest4.Controls;
using QUAVOVO.RemoteLaserControl.Presentation.UserControls;

namespace QUAVOVO.RemoteLaserControl.Windows.UI.UserControls
{
	/// <summary>
	/// A vertical slider bound to one device property: the property name above, the bar and its
	/// scale in the middle and the formatted value below. The presenter is created when the
	/// control is loaded, after the designer has set PropertyId, so until then the designer's
	/// values are shown.
	/// </summary>
	public class PropertyValueSlider : UserControl, IPropertyValueSlider
	{
		private PropertyValueSliderPresenter presenter;
		private LQSlider slider;
		private Label lblName;
		private TextBox txtValue;
		private TextBox txtSetpoint;
		/// <summary>
		/// The setpoint box's visibility depends on both of these flags, so whichever setter runs
		/// recomputes it from both.
		/// </summary>
		private bool hideSetpointTextBox;
		private bool allowChangesToSetpoint;

		public PropertyValueSlider()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.slider = new LQSlider();
			this.lblName = new Label();
			this.txtValue = new TextBox();
			this.txtSetpoint = new TextBox();
			this.SuspendLayout();
			// 
			// slider
			// 
			this.slider.Dock = DockStyle.Fill;
			this.slider.Name = "slider";
			// 
			// lblName
			// 
			this.lblName.Dock = DockStyle.Top;
			this.lblName.Name = "lblName";
			this.lblName.Size = new Size( 145, 20 );
			this.lblName.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// txtValue
			// 
			this.txtValue.Dock = DockStyle.Bottom;
			this.txtValue.Name = "txtValue";
			this.txtValue.ReadOnly = true;
			this.txtValue.TabStop = false;
			this.txtValue.TextAlign = HorizontalAlignment.Center;
			// 
			// txtSetpoint
			// 
			this.txtSetpoint.Dock = DockStyle.Bottom;
			this.txtSetpoint.Name = "txtSetpoint";
			this.txtSetpoint.TextAlign = HorizontalAlignment.Center;
			this.txtSetpoint.Visible = false;
			this.txtSetpoint.KeyUp += new KeyEventHandler( this.txtSetpoint_KeyUp );
			// 
			// PropertyValueSlider
			// 
			// The fill control is added first so that it is docked last, into the space the others
			// leave.
			this.Controls.Add( this.slider );
			this.Controls.Add( this.txtSetpoint );
			this.Controls.Add( this.txtValue );
			this.Controls.Add( this.lblName );
			this.Name = "PropertyValueSlider";
			this.Size = new Size( 145, 488 );
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );
			// The null check keeps a single presenter if OnLoad runs more than once.
			if ( !DesignMode && presenter == null )
			{
				presenter = new PropertyValueSliderPresenter( this );
			}
		}

		protected override void Dispose( bool disposing )
		{
			// Clearing the field makes a second Dispose call skip the presenter.
			if ( disposing && presenter != null )
			{
				presenter.Dispose();
				presenter = null;
			}
			base.Dispose( disposing );
		}

		private void txtSetpoint_KeyUp( object sender, KeyEventArgs e )
		{
			// Only Return submits the text. Before the control loads there is no presenter, so
			// keys are ignored.
			if ( e.KeyCode == Keys.Return && presenter != null )
			{
				presenter.SetNewPropertyValue( txtSetpoint.Text );
			}
		}

		#region Properties set by the designer

		public float BarWidth
		{
			get { return slider.BarWidth; }
			set { slider.BarWidth = value; }
		}

		public bool HideSetpointTextBox
		{
			get { return hideSetpointTextBox; }
			set
			{
				hideSetpointTextBox = value;
				// Runs directly on the caller's thread, unlike the interface setters below.
				txtSetpoint.Visible = !hideSetpointTextBox && allowChangesToSetpoint;
			}
		}

		public float MajorTickInterval
		{
			get { return slider.MajorTickInterval; }
			set { slider.MajorTickInterval = value; }
		}

		public float MinorTickInterval
		{
			get { return slider.MinorTickInterval; }
			set { slider.MinorTickInterval = value; }
		}

		public float MaxValue
		{
			get { return slider.MaxValue; }
			set { slider.MaxValue = value; }
		}

		public float MinValue
		{
			get { return slider.MinValue; }
			set { slider.MinValue = value; }
		}

		public string PropertyId { get; set; }

		public string SetpointPropertyId { get; set; }

		public string PropertyName
		{
			get { return lblName.Text; }
			set { UiThread.Run( this, () => { lblName.Text = value; } ); }
		}

		public bool UseColourProfile
		{
			get { return slider.UseColourProfile; }
			set { slider.UseColourProfile = value; }
		}

		/// <summary>
		/// The reading, as a float or anything convertible to one (the presenter sets 0 on a
		/// disconnect).
		/// </summary>
		public object Value
		{
			get { return slider.Value; }
			set
			{
				// A null reading is ignored, so the last value stays on the bar.
				if ( value == null )
				{
					return;
				}
				// Converted on the calling thread, so a value that can't become a float throws
				// there, not on the UI thread. For example, an int 0 becomes 0f, and the string
				// "1.5" reads as 1.5 whatever the user's culture.
				float reading = Convert.ToSingle( value, CultureInfo.InvariantCulture );
				UiThread.Run( this, () => { slider.Value = reading; } );
			}
		}

		public string ValueFormat
		{
			get { return slider.ValueFormat; }
			set { UiThread.Run( this, () => { slider.ValueFormat = value; } ); }
		}

		public string ValueText
		{
			get { return txtValue.Text; }
			set { UiThread.Run( this, () => { txtValue.Text = value; } ); }
		}

		public string ValueUnit
		{
			get { return slider.ValueUnit; }
			set { UiThread.Run( this, () => { slider.ValueUnit = value; } ); }
		}

		#endregion

		#region IPropertyValueControl members the presenter sets from other threads

		bool IPropertyValueControl.Enabled
		{
			get { return Enabled; }
			set
			{
				UiThread.Run( this, () =>
				{
					Enabled = value;
					// No reading from a past connection stays on screen.
					if ( !value )
					{
						txtValue.Text = string.Empty;
					}
				} );
			}
		}

		bool IPropertyValueControl.AllowChangesToSetpoint
		{
			set
			{
				UiThread.Run( this, () =>
				{
					allowChangesToSetpoint = value;
					slider.AllowChangesToSetpoint = value;
					// With HideSetpointTextBox true, the box stays hidden even when changes are
					// allowed.
					txtSetpoint.Visible = !hideSetpointTextBox && value;
				} );
			}
		}

		#endregion
	}
}
