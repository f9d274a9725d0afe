using System;
using System.Windows.Forms;

namespace PinSetup
{
    public partial class FormDeviceType : Form
    {
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.ListBox listBox1;
        public System.Windows.Forms.Button buttonOK;
        public System.Windows.Forms.Label labelDeviceTypesFound;

        public FormDeviceType()
        {
            InitializeComponent();
        }

        //
        // GetListBox():
        //  Returns a handle to the list box...
        //
        public ListBox GetListBox()
        {
            return (this.listBox1);
        }

        private void OnButtonClickOK(object sender, EventArgs e)
        {
            this.Dispose();
        }

        private void OnButtonClickExit(object sender, EventArgs e)
        {
            this.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.labelDeviceTypesFound = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(30, 60);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(230, 147);
            this.listBox1.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(102, 228);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(81, 26);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.OnButtonClickOK);
            // 
            // labelDeviceTypesFound
            // 
            this.labelDeviceTypesFound.AutoSize = true;
            this.labelDeviceTypesFound.Location = new System.Drawing.Point(51, 26);
            this.labelDeviceTypesFound.Name = "labelDeviceTypesFound";
            this.labelDeviceTypesFound.Size = new System.Drawing.Size(198, 13);
            this.labelDeviceTypesFound.TabIndex = 3;
            this.labelDeviceTypesFound.Text = "Select one of the following device types:";
            // 
            // FormDeviceType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.labelDeviceTypesFound);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.listBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDeviceType";
            this.Text = "Device Type Selection";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
