using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using QUAVOVO.LaserTest4.Controls;
using QUAVOVO.LaserTest4.Controls.DataScope;
using QUAVOVO.LaserTest4.Data;
using Xunit;

namespace QUAVOVO.RemoteLaserControl.Tests
{
    // QUAVOVO.LaserTest4.Data: samples kept in a SampleSet, values classified against limits.
    public class DataLibraryTests
    {
        [Fact]
        public void SampleSetReturnsSamplesByPositionWithTheirValuesAndNullPastTheEnds()
        {
            var power = new PropertyInfo<float>(new PropertyId("Power", "laser1"), "P", "Power", "", "0.00", "mW");
            var set = new SampleSet();
            foreach (var v in new[] { 10.5f, 20.25f, 30f })
                set.AddSample(new Sample(new Property<float>(power, v)));

            Assert.Equal(3, set.SampleCount());
            for (int id = 1; id <= 3; id++)
            {
                var sample = set.GetSampleById(id);
                Assert.Equal(id, sample.Properties["sampleid"].Value);
                Assert.Equal(new[] { 10.5f, 20.25f, 30f }[id - 1], sample.Properties["laser1.power"].Value);
            }
            Assert.Equal(10.5f, set.GetFirstSample().Properties["laser1.power"].Value);
            Assert.Equal(30f, set.GetLastSample().Properties["laser1.power"].Value);
            Assert.Null(set.GetSampleById(0));
            Assert.Null(set.GetSampleById(4));
            Assert.Null(new SampleSet().GetLastSample());

            // A sample taken from the set goes back in under a new id.
            set.AddSample(set.GetFirstSample());
            Assert.Equal(4, set.GetLastSample().Properties["sampleid"].Value);
            Assert.Equal(10.5f, set.GetLastSample().Properties["laser1.power"].Value);
        }

        [Fact]
        public void PropertyLimitsClassifiesValuesFromBelowMinimumToAboveMaximum()
        {
            var limits = new PropertyLimits(0f, 10f, 9f, 1f) { Low = 2f, High = 8f };
            var expected = new[]
            {
                PropertyLimits.LimitCheck.BelowMinimum, PropertyLimits.LimitCheck.Low, PropertyLimits.LimitCheck.Low,
                PropertyLimits.LimitCheck.Ok, PropertyLimits.LimitCheck.High, PropertyLimits.LimitCheck.High,
                PropertyLimits.LimitCheck.AboveMaximum,
            };
            var actual = new[] { -1f, 0f, 2f, 5f, 8f, 10f, 11f }.Select(limits.CheckValueAgainstLimits).ToArray();
            Assert.Equal(expected, actual);

            // Without Low and High the warnings bound the Ok band.
            Assert.Equal(PropertyLimits.LimitCheck.Ok, new PropertyLimits(0f, 10f, 9f, 1f).CheckValueAgainstLimits(5f));

            // Definition files write a point as the decimal separator, whatever the machine's culture.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                var xml = new System.Xml.XmlDocument();
                xml.LoadXml("<limits><min>0.5</min><max>10</max><lowWarning>1</lowWarning><highWarning>9</highWarning><high>8</high><low>2</low></limits>");
                Assert.Equal(0.5f, new PropertyLimits(xml.DocumentElement).Min);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }

    // QUAVOVO.LaserTest4.Controls: drawing and layout of the controls (run under Xvfb on Mono).
    public class ControlsLibraryTests
    {
        private static readonly Color Background = Color.Magenta;

        private static bool AnyPixel(Bitmap bmp, Rectangle area, Func<Color, bool> match)
        {
            area.Intersect(new Rectangle(0, 0, bmp.Width, bmp.Height));
            for (int x = area.Left; x < area.Right; x++)
                for (int y = area.Top; y < area.Bottom; y++)
                    if (match(bmp.GetPixel(x, y))) return true;
            return false;
        }

        private static bool Dark(Color c) => c.R < 100 && c.G < 100 && c.B < 100;

        [Fact]
        public void DataScopeLaysOutAndDrawsTitleAxesAndGrid()
        {
            var scope = new LQDataScope { Size = new Size(500, 400) };
            scope.Title.Text = "Power";
            scope.Title.IsVisible = true;
            using (var bmp = new Bitmap(500, 400))
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Background);
                scope.Draw(g);

                // Title band on top, then the X2 axis, the plot, and the X axis at the bottom.
                Assert.True(scope.Title.Top + scope.Title.Height <= scope.X2Axis.Top);
                Assert.True(scope.X2Axis.Bottom < scope.XAxis.Top && scope.XAxis.Bottom < 400);
                Assert.True(scope.Y1Axis.Right <= scope.XAxis.Left + 1 && scope.XAxis.Right <= scope.Y2Axis.Left + 1);
                var t = scope.Title;
                Assert.True(AnyPixel(bmp, Rectangle.Round(new RectangleF(t.Left, t.Top, t.Width, t.Height)), Dark), "title text");

                // Probe between ticks (X 55, Y1 27500) so tick marks cannot stand in for lines.
                int x55 = (int)Math.Round(scope.XAxis.AxisToScreenCoord(55f));
                int y27500 = (int)Math.Round(scope.Y1Axis.AxisToScreenCoord(27500f));
                Assert.True(AnyPixel(bmp, new Rectangle(x55, (int)scope.XAxis.Top - 1, 1, 3), Dark), "x axis line");
                Assert.True(AnyPixel(bmp, new Rectangle((int)scope.Y1Axis.Right - 1, y27500, 3, 1), Dark), "y1 axis line");
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(x55, y27500).ToArgb());

                // Grid lines run through the plot at the X tick 50 and the Y1 tick 25000.
                int gridX = (int)Math.Round(scope.XAxis.AxisToScreenCoord(50f));
                int gridY = (int)Math.Round(scope.Y1Axis.AxisToScreenCoord(25000f));
                Func<Color, bool> grey = c => c.ToArgb() == Color.LightGray.ToArgb();
                Assert.True(AnyPixel(bmp, new Rectangle(gridX - 1, y27500, 3, 1), grey), "vertical grid line");
                Assert.True(AnyPixel(bmp, new Rectangle(x55, gridY - 1, 1, 3), grey), "horizontal grid line");
            }

            // Print lays the scope out for the bounds it is given, here smaller than the control.
            using (var bmp = new Bitmap(250, 200))
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Background);
                scope.Print(g, new Rectangle(0, 0, 250, 200));
                int x = (int)Math.Round(scope.XAxis.AxisToScreenCoord(55f));
                Assert.True(AnyPixel(bmp, new Rectangle(x, (int)scope.XAxis.Top - 1, 1, 3), Dark), "printed x axis line");
            }

            // A screen coordinate converts back to the axis value, here on a range from 20.
            var axis = new XAxis(20f, 120f, 10f, "X", AxisAlignment.Bottom) { Right = 200f };
            Assert.Equal(70f, axis.ScreenToAxisCoord(axis.AxisToScreenCoord(70f)));

            // An axis wholly below zero gets ticks only inside its range.
            var below = new YAxis(-100f, -50f, 10f, "Y", AxisAlignment.Left);
            below.Update();
            Assert.All(below.Ticks.Cast<Tick>(), t => Assert.InRange(t.Value, -100f, -50f));

            // A label turned by 135 degrees needs as much room as one turned by 45.
            var label45 = new AngledLabel("Power (mW)", 0.25f * (float)Math.PI);
            var label135 = new AngledLabel("Power (mW)", 0.75f * (float)Math.PI);
            Assert.Equal(label45.Width, label135.Width, 1);
            Assert.Equal(label45.Height, label135.Height, 1);
        }

        [Fact]
        public void SliderFillsItsBarUpToTheValueInTheProfileColourOnFirstDraw()
        {
            // Default stops include 40 yellow and 50 red: 45 lies halfway (green 255 - 127).
            var profile = new ColourProfile();
            Assert.Equal(Color.FromArgb(255, 128, 0).ToArgb(), profile.GetColourBasedOnValue(45f).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), profile.GetColourBasedOnValue(-3f).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), profile.GetColourBasedOnValue(80f).ToArgb());

            // Bar spans y 10..310 for 0..100 (3 px per unit), so 45 fills from y 175 down.
            var slider = new LQSlider { Size = new Size(200, 320), ColourProfile = profile, UseColourProfile = true };
            slider.Value = 45f;
            using (var bmp = new Bitmap(200, 320))
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Background);
                slider.Draw(g);
                Func<Color, bool> orange = c => c.R > 200 && c.G > 90 && c.G < 140 && c.B < 40;
                Assert.True(AnyPixel(bmp, new Rectangle(95, 250, 10, 10), orange), "filled part");
                Assert.False(AnyPixel(bmp, new Rectangle(95, 60, 10, 10), orange), "empty part");
            }
        }

        private static void Mouse(Control c, string handler, int y, int delta = 0) =>
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 100, y, delta) });

        [Fact]
        public void SliderSetsItsSetpointByDragOnceOnReleaseAndStepsItByWheel()
        {
            var slider = new LQSlider { Size = new Size(200, 320), AllowChangesToSetpoint = true, Value = 0f };
            using (var bmp = new Bitmap(200, 320))
            using (var g = Graphics.FromImage(bmp))
                slider.Draw(g);
            var sent = new List<float>();
            slider.NewValueSet += (s, e) => sent.Add(e.NewValue);

            // 3 px per unit from y 10 (100) down: press at 20, drag through 30 to 40, release there.
            Mouse(slider, "OnMouseDown", 250);
            Mouse(slider, "OnMouseMove", 220);
            Mouse(slider, "OnMouseMove", 190);
            Mouse(slider, "OnMouseUp", 190);
            Assert.Equal(new[] { 40f }, sent);

            // Each wheel notch steps the setpoint by one, not the actual value (0).
            Mouse(slider, "OnMouseWheel", 190, 120);
            Mouse(slider, "OnMouseWheel", 190, 120);
            Assert.Equal(42f, slider.SetValue);
        }

        [Fact]
        public void PropertyValueTextboxFitsBoxAndButtonToItsWidth()
        {
            var control = new PropertyValueTextbox();  // throws if its .resources is missing
            var box = control.Controls.OfType<TextBox>().Single();
            var button = control.Controls.OfType<Button>().Single();

            // 19-px button: 234 gives box 215 and button at 215. Mono's larger default font
            // auto-scales the button to 22 px, so the split is checked against its actual width.
            control.Size = new Size(234, 50);
            Assert.Equal(234 - button.Width, box.Width);
            Assert.Equal(box.Width, button.Left);
            Assert.Equal(box.Height, control.Height);

            control.Width = 300;
            Assert.Equal(300 - button.Width, box.Width);
            Assert.Equal(box.Width, button.Left);
        }
    }
}
