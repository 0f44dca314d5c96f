/*
 * A user control that pairs a text box with a small flat image button to its right. A right-click
 * on the button opens a context menu with Refresh Once, Auto-Refresh and Stop Refresh items. On
 * each resize, the control matches its height to the text box and splits its width between the
 * two.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QUAVOVO.LaserTest4.Controls
{
    public class PropertyValueTextbox : UserControl
    {
        // Declarations
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtPropValue;
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// Attached to button1, so it opens when the button is right-clicked.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStripPropRefresh;
        private System.Windows.Forms.ToolStripMenuItem tsRefreshOnce;
        private System.Windows.Forms.ToolStripMenuItem tsAutoRefresh;
        private System.Windows.Forms.ToolStripMenuItem tsStopRefresh;

        public PropertyValueTextbox()
        {
            InitializeComponent();
        }

        protected override void OnResize(EventArgs e)
        {
            // Resize the textbox & the button
            base.OnResize(e);
            this.Height = this.txtPropValue.Height;
            // For example, at width 234 with the 19-pixel button, the text box becomes 215 wide
            // and the button's Left becomes 215.
            this.txtPropValue.Width = this.Width - button1.Width;
            this.button1.Left = this.txtPropValue.Width;
        }

        protected override void Dispose(bool disposing)
        {
            // The components container owns the context menu, so disposing it also releases the
            // menu.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertyValueTextbox));
            this.txtPropValue = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.contextMenuStripPropRefresh = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsRefreshOnce = new System.Windows.Forms.ToolStripMenuItem();
            this.tsAutoRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.tsStopRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripPropRefresh.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtPropValue
            // 
            this.txtPropValue.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtPropValue.Location = new System.Drawing.Point(0, 0);
            this.txtPropValue.Name = "txtPropValue";
            this.txtPropValue.Size = new System.Drawing.Size(174, 20);
            this.txtPropValue.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.ContextMenuStrip = this.contextMenuStripPropRefresh;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(177, 0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(19, 19);
            this.button1.TabIndex = 1;
            this.button1.UseVisualStyleBackColor = true;
            // 
            // contextMenuStripPropRefresh
            // 
            this.contextMenuStripPropRefresh.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsRefreshOnce,
            this.tsAutoRefresh,
            this.tsStopRefresh});
            this.contextMenuStripPropRefresh.Name = "contextMenuStrip1";
            this.contextMenuStripPropRefresh.Size = new System.Drawing.Size(145, 70);
            // 
            // tsRefreshOnce
            // 
            this.tsRefreshOnce.Name = "tsRefreshOnce";
            this.tsRefreshOnce.Size = new System.Drawing.Size(144, 22);
            this.tsRefreshOnce.Text = "Refresh Once";
            // 
            // tsAutoRefresh
            // 
            this.tsAutoRefresh.Name = "tsAutoRefresh";
            this.tsAutoRefresh.Size = new System.Drawing.Size(144, 22);
            this.tsAutoRefresh.Text = "Auto-Refresh";
            // 
            // tsStopRefresh
            // 
            this.tsStopRefresh.Name = "tsStopRefresh";
            this.tsStopRefresh.Size = new System.Drawing.Size(144, 22);
            this.tsStopRefresh.Text = "Stop Refresh";
            // 
            // PropertyValueTextbox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.txtPropValue);
            this.Name = "PropertyValueTextbox";
            this.Size = new System.Drawing.Size(234, 30);
            this.contextMenuStripPropRefresh.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
