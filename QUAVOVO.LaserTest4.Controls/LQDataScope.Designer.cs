using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using QUAVOVO.LaserTest4.Controls.DataScope;

namespace QUAVOVO.LaserTest4.Controls
{
    public class LQDataScope : System.Windows.Forms.Control
    {
        private PlotArea graphPanel;
        private Graphics graphicsObject;

        private List<GraphComponent> components = new List<GraphComponent>();
        private Axis xAxis = new XAxis(0f, 100f, 10f, "X Axis", AxisAlignment.Bottom);
        private Axis x2Axis = new XAxis(0f, 1000f, 100f, "X2 Axis", AxisAlignment.Top);
        private Axis y1Axis = new YAxis(0f, 50000f, 5000f, "Y1 Axis", AxisAlignment.Left);
        private Axis y2Axis = new YAxis(-5f, 5f, 1f, "Y2 axis", AxisAlignment.Right);
        private GraphTitle title = new GraphTitle(100f, 100f, new PointF(0f, 0f), "Graph Title", true);
        private PaddingF padding = new PaddingF(10f);

        public GraphTitle Title
        {
            get { return title; }
            set { title = value; }
        }

        public Axis X2Axis
        {
            get { return x2Axis; }
        }

        public Axis Y2Axis
        {
            get { return y2Axis; }
        }

        public Axis Y1Axis
        {
            get
            {
                return y1Axis;
            }
        }

        public Axis XAxis
        {
            get
            {
                return xAxis;
            }
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="LQDataScope"/> class.
        /// </summary>
        public LQDataScope()
        {
            graphPanel = new PlotArea(xAxis, y1Axis, x2Axis, y2Axis, 0f, 0f, 100f, 100f);

            components.Add(graphPanel);
            components.Add(xAxis);
            components.Add(x2Axis);
            components.Add(y1Axis);
            components.Add(y2Axis);
            components.Add(title);

            title.IsVisible = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            
            Draw(e.Graphics);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // LQDataScope
            // 
            this.Name = "DataScope";
            this.Size = new System.Drawing.Size(655, 506);
            this.ResumeLayout(false);
            this.Update();

		}

        // Position the individual elements in the graph based onthe dimensions passed in.
        // This should be the size of the owner control.
        private void positionGraphElements(RectangleF target)
        {
            float top = padding.Top;
            float bottom = (target.Height - padding.Bottom) - 1;
            float left = padding.Left;
            float right = (target.Width - padding.Right) -1;

            if (title.IsVisible == true)
            {
                title.Width = right - left;
                title.Left = padding.Left;
                title.Top = padding.Top;
                top += title.Height + 1f;
            }

            if (y1Axis.IsVisible == true)
            {
                left += y1Axis.Width;
            }

            if (y2Axis.IsVisible == true)
            {
                right -= y2Axis.Width;
            }

            if (xAxis.IsVisible == true)
            {
                xAxis.Top = bottom - xAxis.Height;
                xAxis.Left = left;
                xAxis.Right = right;

                bottom -= xAxis.Height;
            }

            if (x2Axis.IsVisible == true)
            {
                x2Axis.Top = top;
                x2Axis.Left = xAxis.Left;
                x2Axis.Right = right;

                top += x2Axis.Height;
            }
            
            if (y1Axis.IsVisible == true)
            {
                y1Axis.Top = top;
                y1Axis.Left = padding.Left;
                y1Axis.Bottom = bottom;
            }

            if (y2Axis.IsVisible == true)
            {
                y2Axis.Left = right;
                y2Axis.Top = top;
                y2Axis.Bottom = bottom;
            }            

            graphPanel.Left = left;
            graphPanel.Right = right;
            graphPanel.Top = top;
            graphPanel.Bottom = bottom;
        }

        public void Draw(Graphics g)
        {
            Update();

            graphicsObject = g;

            foreach (GraphComponent c in components)
            {
                c.Draw(graphicsObject);
            }
        }

        public new void Update()
        {
            base.Update();

            foreach (GraphComponent c in components)
            {
                c.Update();
            }

            positionGraphElements(new RectangleF(0f, 0f, Width, Height));
        }

        public void Refresh()
        {
            Invalidate();
        }

        public void Print(Graphics g, Rectangle bounds)
        {
            Bitmap img = new Bitmap(bounds.Width, bounds.Height);
            Graphics ig = Graphics.FromImage(img);

            // Update lays the elements out for the control's own size, so it runs first and the
            // components are drawn here with the layout for the bounds.
            Update();
            positionGraphElements(new RectangleF(0f, 0f, bounds.Width, bounds.Height));

            foreach (GraphComponent c in components)
            {
                c.Draw(ig);
            }

            g.DrawImage(img, new Rectangle(0, 0, bounds.Width, bounds.Height));
            ig.Dispose();
            img.Dispose();
        }
    }
}
