/*
 * Shows a dialog with four radio buttons, one per supported device family, and waits for the user
 * to pick one. Pressing Next stores the matching device code and default level through MDIParent
 * and closes the dialog with an OK result. The user cannot close the dialog any other way, because
 * the close button is hidden and user close requests are cancelled. Captions come from the
 * Language resources after the designer controls have been built.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;


namespace Timer
{
    public class FormDeviceSelection : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private Label lbl_DeviceSelect;
        private RadioButton rd_ips002;
        private Panel panelDevices;
        private Button btnNext;
        private RadioButton rd_ipd001;
        private RadioButton rd_ipd002;
        private RadioButton rd_ipc003;

        #region Generic

        public FormDeviceSelection()
        {
            this.InitializeComponent();

            this.setLanguageString();
        }

        /// <summary>
        /// Button-to-setting mapping: rd_ips002 gives DEVICE1 with level 24, rd_ipd001 gives
        /// DEVICE3 with 100, rd_ipd002 gives DEVICE5 with 56, and rd_ipc003 gives DEVICE15 with 56.
        /// rd_ips002 starts checked, so it applies if the user changes nothing.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (rd_ips002.Checked)
            {
                MDIParent.SetDeviceCode(eDeviceCode.DEVICE1);
                MDIParent.SetDefaultLevel(24);
            }
            else if (rd_ipd001.Checked)
            {
                MDIParent.SetDeviceCode(eDeviceCode.DEVICE3);
                MDIParent.SetDefaultLevel(100);
            }
            else if (rd_ipd002.Checked)
            {
                MDIParent.SetDeviceCode(eDeviceCode.DEVICE5);
                MDIParent.SetDefaultLevel(56);
            }
            else if (rd_ipc003.Checked)
            {
                MDIParent.SetDeviceCode(eDeviceCode.DEVICE15);
                MDIParent.SetDefaultLevel(56);
            }

            // Closing by the dialog result re-enables the owner; Mono leaves it disabled when a
            // modal form is only disposed.
            this.FormClosing -= new FormClosingEventHandler(this.frmDeviceSelect_FormClosing);
            this.DialogResult = DialogResult.OK;
            this.Dispose();
        }

        /// <summary>
        /// Must run after InitializeComponent, because the controls it labels are created there.
        /// The strings are looked up in the culture the Language singleton reports.
        /// </summary>
        private void setLanguageString()
        {
            Language l = Language.GetInstance();

            Text = l.GetResourceManager().GetString("FormDeviceSelection_Title", l.GetCulture());
            lbl_DeviceSelect.Text = l.GetResourceManager().GetString("FormDeviceSelection_DeviceSelect", l.GetCulture());
            btnNext.Text = l.GetResourceManager().GetString("FormDeviceSelection_btnNext", l.GetCulture());
        }

        private void frmDeviceSelect_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the user's close requests leaves Next as the only way out of the dialog;
            // a shutdown or an application exit still closes it.
            e.Cancel = (e.CloseReason == CloseReason.UserClosing);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// ControlBox is false, so the title bar has no close button. The FormClosing handler is
        /// attached here and detached again by btnNext_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_DeviceSelect = new System.Windows.Forms.Label();
            this.rd_ips002 = new System.Windows.Forms.RadioButton();
            this.panelDevices = new System.Windows.Forms.Panel();
            this.rd_ipc003 = new System.Windows.Forms.RadioButton();
            this.rd_ipd002 = new System.Windows.Forms.RadioButton();
            this.rd_ipd001 = new System.Windows.Forms.RadioButton();
            this.btnNext = new System.Windows.Forms.Button();
            this.panelDevices.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbl_DeviceSelect
            // 
            this.lbl_DeviceSelect.AutoSize = true;
            this.lbl_DeviceSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.lbl_DeviceSelect.Location = new System.Drawing.Point(4, 5);
            this.lbl_DeviceSelect.Name = "lbl_DeviceSelect";
            this.lbl_DeviceSelect.Size = new System.Drawing.Size(52, 20);
            this.lbl_DeviceSelect.TabIndex = 3;
            this.lbl_DeviceSelect.Text = "label1";
            // 
            // rd_ips002
            // 
            this.rd_ips002.AutoSize = true;
            this.rd_ips002.Checked = true;
            this.rd_ips002.Location = new System.Drawing.Point(25, 35);
            this.rd_ips002.Name = "rd_ips002";
            this.rd_ips002.Size = new System.Drawing.Size(196, 17);
            this.rd_ips002.TabIndex = 4;
            this.rd_ips002.TabStop = true;
            this.rd_ips002.Text = "DKY-3D12 / CLM-1000 / IPS002";
            this.rd_ips002.UseVisualStyleBackColor = true;
            // 
            // panelDevices
            // 
            this.panelDevices.Controls.Add(this.rd_ipc003);
            this.panelDevices.Controls.Add(this.rd_ipd002);
            this.panelDevices.Controls.Add(this.rd_ipd001);
            this.panelDevices.Controls.Add(this.lbl_DeviceSelect);
            this.panelDevices.Controls.Add(this.rd_ips002);
            this.panelDevices.Location = new System.Drawing.Point(12, 12);
            this.panelDevices.Name = "panelDevices";
            this.panelDevices.Size = new System.Drawing.Size(237, 137);
            this.panelDevices.TabIndex = 5;
            // 
            // rd_ipc003
            // 
            this.rd_ipc003.AutoSize = true;
            this.rd_ipc003.Location = new System.Drawing.Point(25, 106);
            this.rd_ipc003.Name = "rd_ipc003";
            this.rd_ipc003.Size = new System.Drawing.Size(176, 17);
            this.rd_ipc003.TabIndex = 10;
            this.rd_ipc003.TabStop = true;
            this.rd_ipc003.Text = "IPC003";
            this.rd_ipc003.UseVisualStyleBackColor = true;
            // 
            // rd_ipd002
            // 
            this.rd_ipd002.AutoSize = true;
            this.rd_ipd002.Location = new System.Drawing.Point(25, 82);
            this.rd_ipd002.Name = "rd_ipd002";
            this.rd_ipd002.Size = new System.Drawing.Size(176, 17);
            this.rd_ipd002.TabIndex = 6;
            this.rd_ipd002.TabStop = true;
            this.rd_ipd002.Text = "IPD002";
            this.rd_ipd002.UseVisualStyleBackColor = true;
            // 
            // rd_ipd001
            // 
            this.rd_ipd001.AutoSize = true;
            this.rd_ipd001.Location = new System.Drawing.Point(25, 58);
            this.rd_ipd001.Name = "rd_ipd001";
            this.rd_ipd001.Size = new System.Drawing.Size(202, 17);
            this.rd_ipd001.TabIndex = 5;
            this.rd_ipd001.TabStop = true;
            this.rd_ipd001.Text = "DKY-3D22S / CDM-100 / IPD001";
            this.rd_ipd001.UseVisualStyleBackColor = true;
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(174, 155);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "button1";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // FormDeviceSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(263, 185);
            this.ControlBox = false;
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.panelDevices);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDeviceSelection";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cihaz Secimi";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDeviceSelect_FormClosing);
            this.panelDevices.ResumeLayout(false);
            this.panelDevices.PerformLayout();
            this.ResumeLayout(false);
        }


        #endregion
    }
}
