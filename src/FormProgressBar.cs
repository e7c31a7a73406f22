/*
 * Shows a small busy window whose bar animates until another part of the program asks it to stop.
 * RunProgressLoop runs on the calling thread: it shows the form, steps the bar every 100 ms, pumps
 * window messages, and disposes the form when the loop ends. SetStopRequested(true), callable from
 * another thread, ends the loop through a shared volatile flag.
 */
namespace Timer
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Drawing;
    using global::System.Threading;
    using global::System.Windows.Forms;
    
    public class FormProgressBar : global::System.Windows.Forms.Form
    {
        /// <summary>
        /// Volatile so that a write from another thread is seen by the loop's next check.
        /// </summary>
        private volatile bool end;
        
        private global::System.ComponentModel.IContainer components;

        private global::System.Windows.Forms.ProgressBar progressBreak;
        
        public void SetStopRequested(bool value)
        {
            end = value;
        }
        
        public FormProgressBar()
        {
            InitializeComponent();
            ChangeLanguage();
        }
        
        public void RunProgressLoop()
        {
            try
            {
                try
                {
                    base.Show();
                    this.progressBreak.Value = 0;
                    // Loops until SetStopRequested(true) is called, from any thread; the window's
                    // messages are handled on each pass so that it paints and animates.
                    while (!end)
                    {
                        this.progressBreak.Value++;
                        Thread.Sleep(100);
                        Application.DoEvents();
                        // Wrapping keeps Value in range; with the control's default 0 to 100 range
                        // it resets every 100 passes, about ten seconds.
                        if (this.progressBreak.Value == this.progressBreak.Maximum)
                        {
                            this.progressBreak.Value = this.progressBreak.Minimum;
                        }
                    }
                }
                catch (global::System.Threading.ThreadAbortException)
                {
                }
            }
            finally
            {
                // Runs on normal exit and on thread abort; a disposed form can't be shown again,
                // so each instance runs the loop once.
                base.Dispose();
            }
        }

        private void ChangeLanguage()
        {
            Language language = Language.GetInstance();
            this.Text = language.GetResourceManager().GetString(StringResources.ResourceLookup.GetString(28544), language.GetCulture());
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            this.progressBreak = new global::System.Windows.Forms.ProgressBar();
            base.SuspendLayout();
            this.progressBreak.Location = new global::System.Drawing.Point(12, 15);
            this.progressBreak.Name = StringResources.ResourceLookup.GetString(28580);
            this.progressBreak.Size = new global::System.Drawing.Size(268, 23);
            this.progressBreak.Style = global::System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBreak.TabIndex = 0;
            base.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new global::System.Drawing.Size(292, 58);
            base.ControlBox = false;
            base.Controls.Add(progressBreak);
            base.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = StringResources.ResourceLookup.GetString(28608);
            base.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = StringResources.ResourceLookup.GetString(28642);
            base.ResumeLayout(false);
        }

    }
}
