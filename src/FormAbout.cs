using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Timer
{
    /// <summary>
    /// Shows the five product texts of ProductInfo, which the constructor fills from the
    /// program assembly's attributes (Properties/AssemblyInfo.cs).
    /// </summary>
    public class FormAbout : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label TitleProductName;
        private System.Windows.Forms.Label TitleVersion;
        private System.Windows.Forms.Label TitleDescription;
        private System.Windows.Forms.Label TitleCompany;
        private System.Windows.Forms.Label TitleCopyright;
        private System.Windows.Forms.Label LabelProductName;
        private System.Windows.Forms.Label LabelVersion;
        private System.Windows.Forms.Label LabelDescription;
        private System.Windows.Forms.Label LabelCompany;
        private System.Windows.Forms.Label LabelCopyright;
        private System.Windows.Forms.Button ButtonOK;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.TitleProductName = new System.Windows.Forms.Label();
            this.TitleVersion = new System.Windows.Forms.Label();
            this.TitleDescription = new System.Windows.Forms.Label();
            this.TitleCompany = new System.Windows.Forms.Label();
            this.TitleCopyright = new System.Windows.Forms.Label();
            this.LabelProductName = new System.Windows.Forms.Label();
            this.LabelVersion = new System.Windows.Forms.Label();
            this.LabelDescription = new System.Windows.Forms.Label();
            this.LabelCompany = new System.Windows.Forms.Label();
            this.LabelCopyright = new System.Windows.Forms.Label();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // TitleProductName
            // 
            this.TitleProductName.AutoSize = true;
            this.TitleProductName.Location = new System.Drawing.Point(12, 12);
            this.TitleProductName.Name = "TitleProductName";
            this.TitleProductName.Size = new System.Drawing.Size(75, 13);
            this.TitleProductName.TabIndex = 0;
            // 
            // TitleVersion
            // 
            this.TitleVersion.AutoSize = true;
            this.TitleVersion.Location = new System.Drawing.Point(12, 34);
            this.TitleVersion.Name = "TitleVersion";
            this.TitleVersion.Size = new System.Drawing.Size(42, 13);
            this.TitleVersion.TabIndex = 1;
            // 
            // TitleDescription
            // 
            this.TitleDescription.AutoSize = true;
            this.TitleDescription.Location = new System.Drawing.Point(12, 56);
            this.TitleDescription.Name = "TitleDescription";
            this.TitleDescription.Size = new System.Drawing.Size(60, 13);
            this.TitleDescription.TabIndex = 2;
            // 
            // TitleCompany
            // 
            this.TitleCompany.AutoSize = true;
            this.TitleCompany.Location = new System.Drawing.Point(12, 78);
            this.TitleCompany.Name = "TitleCompany";
            this.TitleCompany.Size = new System.Drawing.Size(51, 13);
            this.TitleCompany.TabIndex = 3;
            // 
            // TitleCopyright
            // 
            this.TitleCopyright.AutoSize = true;
            this.TitleCopyright.Location = new System.Drawing.Point(12, 100);
            this.TitleCopyright.Name = "TitleCopyright";
            this.TitleCopyright.Size = new System.Drawing.Size(51, 13);
            this.TitleCopyright.TabIndex = 4;
            // 
            // LabelProductName
            // 
            this.LabelProductName.AutoSize = true;
            this.LabelProductName.Location = new System.Drawing.Point(100, 12);
            this.LabelProductName.Name = "LabelProductName";
            this.LabelProductName.Size = new System.Drawing.Size(0, 13);
            this.LabelProductName.TabIndex = 5;
            // 
            // LabelVersion
            // 
            this.LabelVersion.AutoSize = true;
            this.LabelVersion.Location = new System.Drawing.Point(100, 34);
            this.LabelVersion.Name = "LabelVersion";
            this.LabelVersion.Size = new System.Drawing.Size(0, 13);
            this.LabelVersion.TabIndex = 6;
            // 
            // LabelDescription
            // 
            this.LabelDescription.AutoSize = true;
            this.LabelDescription.Location = new System.Drawing.Point(100, 56);
            this.LabelDescription.Name = "LabelDescription";
            this.LabelDescription.Size = new System.Drawing.Size(0, 13);
            this.LabelDescription.TabIndex = 7;
            // 
            // LabelCompany
            // 
            this.LabelCompany.AutoSize = true;
            this.LabelCompany.Location = new System.Drawing.Point(100, 78);
            this.LabelCompany.Name = "LabelCompany";
            this.LabelCompany.Size = new System.Drawing.Size(0, 13);
            this.LabelCompany.TabIndex = 8;
            // 
            // LabelCopyright
            // 
            this.LabelCopyright.AutoSize = true;
            this.LabelCopyright.Location = new System.Drawing.Point(100, 100);
            this.LabelCopyright.Name = "LabelCopyright";
            this.LabelCopyright.Size = new System.Drawing.Size(0, 13);
            this.LabelCopyright.TabIndex = 9;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(273, 130);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(75, 23);
            this.ButtonOK.TabIndex = 10;
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // FormAbout
            // 
            this.AcceptButton = this.ButtonOK;
            this.CancelButton = this.ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 165);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.LabelCopyright);
            this.Controls.Add(this.LabelCompany);
            this.Controls.Add(this.LabelDescription);
            this.Controls.Add(this.LabelVersion);
            this.Controls.Add(this.LabelProductName);
            this.Controls.Add(this.TitleCopyright);
            this.Controls.Add(this.TitleCompany);
            this.Controls.Add(this.TitleDescription);
            this.Controls.Add(this.TitleVersion);
            this.Controls.Add(this.TitleProductName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAbout";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public FormAbout()
        {
            InitializeComponent();
            ReadProductInfo();
            LabelProductName.Text = ProductInfo.ProductName;
            LabelVersion.Text = ProductInfo.ProductVersion;
            LabelDescription.Text = ProductInfo.ProductDescription;
            LabelCompany.Text = ProductInfo.ProductCompany;
            LabelCopyright.Text = ProductInfo.ProductCopyright;
            UpdateUILanguage();
        }

        /// <summary>
        /// Fills ProductInfo from the attributes in Properties/AssemblyInfo.cs; the version is the
        /// AssemblyVersion.
        /// </summary>
        private static void ReadProductInfo()
        {
            Assembly assembly = typeof(ProductInfo).Assembly;
            ProductInfo.ProductName = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute))).Product;
            ProductInfo.ProductVersion = assembly.GetName().Version.ToString();
            ProductInfo.ProductDescription = ((AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyDescriptionAttribute))).Description;
            ProductInfo.ProductCompany = ((AssemblyCompanyAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCompanyAttribute))).Company;
            ProductInfo.ProductCopyright = ((AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute))).Copyright;
        }

        private void UpdateUILanguage()
        {
            Language language = Language.GetInstance();
            this.Text = language.GetResourceManager().GetString("TitleAbout", language.GetCulture());
            TitleProductName.Text = language.GetResourceManager().GetString("TextProductName", language.GetCulture());
            TitleVersion.Text = language.GetResourceManager().GetString("TextVersion", language.GetCulture());
            TitleDescription.Text = language.GetResourceManager().GetString("TextDescription", language.GetCulture());
            TitleCompany.Text = language.GetResourceManager().GetString("TextCompany", language.GetCulture());
            TitleCopyright.Text = language.GetResourceManager().GetString("TextCopyright", language.GetCulture());
            ButtonOK.Text = language.GetResourceManager().GetString("TextOK", language.GetCulture());
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            this.Dispose();
        }
    }
}
