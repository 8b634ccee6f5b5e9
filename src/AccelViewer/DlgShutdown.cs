/*
 * Small fixed tool window, centered on screen, with no taskbar entry and no minimize or maximize
 * buttons, that shows only a "Closing ..." label; it has no behaviour beyond building and
 * disposing its controls.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AccelViewer
{
    /// <summary>
    /// シャットダウン中のダイアログ
    /// </summary>
    public class DlgShutdown : Form
    {
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.Container components = null;

        public DlgShutdown()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the designer container only on explicit disposal, then always lets the base
        /// form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                        components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(90, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "Closing ...";
            // 
            // DlgShutdown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(253, 35);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgShutdown";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Shutdown...";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
