using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using QUAVOVO.LaserTest4.Controls;

namespace ControlsExample
{
    // One form showing the controls library: a data scope, an LED, a property text box and a slider.
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            var form = new Form { Text = "QUAVOVO.LaserTest4.Controls example", ClientSize = new Size(900, 520), BackColor = Color.WhiteSmoke };

            // Scope: axis ranges and tick intervals, the axis names (shown by each axis' Label) and a title.
            var scope = new LQDataScope { Location = new Point(10, 10), Size = new Size(640, 500) };
            SetAxis(scope.XAxis, 0f, 60f, 10f, "Time (s)");
            SetAxis(scope.X2Axis, 0f, 600f, 100f, "Sample no.");
            SetAxis(scope.Y1Axis, 0f, 100f, 20f, "Power (mW)");
            SetAxis(scope.Y2Axis, 20f, 30f, 2f, "Temperature (C)");
            scope.Y1Axis.Colour = Color.DarkBlue;
            scope.Title.Text = "Laser power";
            scope.Title.IsVisible = true;   // the grid is drawn from the X and Y1 ticks

            var led = new LED { Location = new Point(680, 20), Size = new Size(32, 32), Value = true, Colour = ColourProfile.LQGreen };
            var ledLabel = new Label { Location = new Point(720, 28), AutoSize = true, Text = "Laser on" };

            var textbox = new PropertyValueTextbox { Location = new Point(680, 70), Width = 200 };
            // The control's own Text does not reach its inner box, so the value is put there directly.
            foreach (Control c in textbox.Controls)
            {
                if (c is TextBox) c.Text = "42.50 mW";
            }

            // Slider whose bar colour follows the value through a colour profile (blue -> green -> red).
            var slider = new LQSlider { Location = new Point(670, 110), Size = new Size(200, 400), ValueUnit = "mW", MaxValue = 100f };
            slider.ColourProfile = new ColourProfile(new List<ValueColour>
            {
                new ValueColour(0f, Color.Blue), new ValueColour(50f, ColourProfile.LQGreen), new ValueColour(100f, Color.Red),
            });
            slider.UseColourProfile = true;
            slider.Value = 65f;

            form.Controls.AddRange(new Control[] { scope, led, ledLabel, textbox, slider });
            Application.Run(form);
        }

        private static void SetAxis(QUAVOVO.LaserTest4.Controls.DataScope.Axis axis, float min, float max, float tickInterval, string name)
        {
            axis.Min = min;
            axis.Max = max;
            axis.Ticks.TickInterval = tickInterval;
            axis.Title = name;
            axis.Label.Text = name;   // Title alone does not change the drawn name
        }
    }
}
