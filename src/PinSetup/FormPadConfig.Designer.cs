namespace PinSetup
{
    partial class FormPadConfig
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            this.groupBoxActivePull = new System.Windows.Forms.GroupBox();
            this.radioButtonActiveDown = new System.Windows.Forms.RadioButton();
            this.radioButtonActiveUp = new System.Windows.Forms.RadioButton();
            this.radioButtonActiveNone = new System.Windows.Forms.RadioButton();
            this.radioButtonStandbyNone = new System.Windows.Forms.RadioButton();
            this.groupBoxStandbyPull = new System.Windows.Forms.GroupBox();
            this.radioButtonStandbyUp = new System.Windows.Forms.RadioButton();
            this.radioButtonStandbyDown = new System.Windows.Forms.RadioButton();
            this.comboBoxStandby = new System.Windows.Forms.ComboBox();
            this.labelStandby = new System.Windows.Forms.Label();
            this.checkBoxWake = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelActivePull = new System.Windows.Forms.Label();
            this.checkBoxInputEnable = new System.Windows.Forms.CheckBox();
            this.labelStandbyPull = new System.Windows.Forms.Label();
            this.groupBoxActivePull.SuspendLayout();
            this.groupBoxStandbyPull.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxActivePull
            // 
            this.groupBoxActivePull.Controls.Add(this.radioButtonActiveDown);
            this.groupBoxActivePull.Controls.Add(this.radioButtonActiveUp);
            this.groupBoxActivePull.Controls.Add(this.radioButtonActiveNone);
            this.groupBoxActivePull.Location = new System.Drawing.Point(25, 66);
            this.groupBoxActivePull.Name = "groupBoxActivePull";
            this.groupBoxActivePull.Size = new System.Drawing.Size(177, 38);
            this.groupBoxActivePull.TabIndex = 0;
            this.groupBoxActivePull.TabStop = false;
            this.groupBoxActivePull.Text = "Active Mode Internal Pull";
            this.groupBoxActivePull.Visible = false;
            // 
            // radioButtonActiveDown
            // 
            this.radioButtonActiveDown.AutoSize = true;
            this.radioButtonActiveDown.Location = new System.Drawing.Point(14, 16);
            this.radioButtonActiveDown.Name = "radioButtonActiveDown";
            this.radioButtonActiveDown.Size = new System.Drawing.Size(40, 17);
            this.radioButtonActiveDown.TabIndex = 1;
            this.radioButtonActiveDown.TabStop = true;
            this.radioButtonActiveDown.Text = "PD";
            this.radioButtonActiveDown.UseVisualStyleBackColor = true;
            // 
            // radioButtonActiveUp
            // 
            this.radioButtonActiveUp.AutoSize = true;
            this.radioButtonActiveUp.Location = new System.Drawing.Point(64, 16);
            this.radioButtonActiveUp.Name = "radioButtonActiveUp";
            this.radioButtonActiveUp.Size = new System.Drawing.Size(40, 17);
            this.radioButtonActiveUp.TabIndex = 2;
            this.radioButtonActiveUp.TabStop = true;
            this.radioButtonActiveUp.Text = "PU";
            this.radioButtonActiveUp.UseVisualStyleBackColor = true;
            // 
            // radioButtonActiveNone
            // 
            this.radioButtonActiveNone.AutoSize = true;
            this.radioButtonActiveNone.Location = new System.Drawing.Point(118, 16);
            this.radioButtonActiveNone.Name = "radioButtonActiveNone";
            this.radioButtonActiveNone.Size = new System.Drawing.Size(35, 17);
            this.radioButtonActiveNone.TabIndex = 3;
            this.radioButtonActiveNone.TabStop = true;
            this.radioButtonActiveNone.Text = "PI";
            this.radioButtonActiveNone.UseVisualStyleBackColor = true;
            // 
            // radioButtonStandbyNone
            // 
            this.radioButtonStandbyNone.AutoSize = true;
            this.radioButtonStandbyNone.Location = new System.Drawing.Point(118, 16);
            this.radioButtonStandbyNone.Name = "radioButtonStandbyNone";
            this.radioButtonStandbyNone.Size = new System.Drawing.Size(35, 17);
            this.radioButtonStandbyNone.TabIndex = 3;
            this.radioButtonStandbyNone.TabStop = true;
            this.radioButtonStandbyNone.Text = "PI";
            this.radioButtonStandbyNone.UseVisualStyleBackColor = true;
            // 
            // groupBoxStandbyPull
            // 
            this.groupBoxStandbyPull.Controls.Add(this.radioButtonStandbyNone);
            this.groupBoxStandbyPull.Controls.Add(this.radioButtonStandbyUp);
            this.groupBoxStandbyPull.Controls.Add(this.radioButtonStandbyDown);
            this.groupBoxStandbyPull.Location = new System.Drawing.Point(25, 180);
            this.groupBoxStandbyPull.Name = "groupBoxStandbyPull";
            this.groupBoxStandbyPull.Size = new System.Drawing.Size(177, 36);
            this.groupBoxStandbyPull.TabIndex = 0;
            this.groupBoxStandbyPull.TabStop = false;
            this.groupBoxStandbyPull.Text = "Standby Mode Internal Pull";
            this.groupBoxStandbyPull.Visible = false;
            // 
            // radioButtonStandbyUp
            // 
            this.radioButtonStandbyUp.AutoSize = true;
            this.radioButtonStandbyUp.Location = new System.Drawing.Point(64, 16);
            this.radioButtonStandbyUp.Name = "radioButtonStandbyUp";
            this.radioButtonStandbyUp.Size = new System.Drawing.Size(40, 17);
            this.radioButtonStandbyUp.TabIndex = 2;
            this.radioButtonStandbyUp.TabStop = true;
            this.radioButtonStandbyUp.Text = "PU";
            this.radioButtonStandbyUp.UseVisualStyleBackColor = true;
            // 
            // radioButtonStandbyDown
            // 
            this.radioButtonStandbyDown.AutoSize = true;
            this.radioButtonStandbyDown.Location = new System.Drawing.Point(14, 16);
            this.radioButtonStandbyDown.Name = "radioButtonStandbyDown";
            this.radioButtonStandbyDown.Size = new System.Drawing.Size(40, 17);
            this.radioButtonStandbyDown.TabIndex = 1;
            this.radioButtonStandbyDown.TabStop = true;
            this.radioButtonStandbyDown.Text = "PD";
            this.radioButtonStandbyDown.UseVisualStyleBackColor = true;
            // 
            // comboBoxStandby
            // 
            this.comboBoxStandby.FormattingEnabled = true;
            this.comboBoxStandby.Items.AddRange(new object[] {
            "Output Latched Signal",
            "Output Low",
            "Output High",
            "Input"});
            this.comboBoxStandby.Location = new System.Drawing.Point(25, 133);
            this.comboBoxStandby.Name = "comboBoxStandby";
            this.comboBoxStandby.Size = new System.Drawing.Size(177, 21);
            this.comboBoxStandby.TabIndex = 5;
            this.comboBoxStandby.Visible = false;
            // 
            // labelStandby
            // 
            this.labelStandby.AutoSize = true;
            this.labelStandby.Location = new System.Drawing.Point(61, 117);
            this.labelStandby.Name = "labelStandby";
            this.labelStandby.Size = new System.Drawing.Size(111, 13);
            this.labelStandby.TabIndex = 4;
            this.labelStandby.Text = "Standby Configuration";
            this.labelStandby.Visible = false;
            // 
            // checkBoxWake
            // 
            this.checkBoxWake.AutoSize = true;
            this.checkBoxWake.Location = new System.Drawing.Point(25, 236);
            this.checkBoxWake.Name = "checkBoxWake";
            this.checkBoxWake.Size = new System.Drawing.Size(135, 17);
            this.checkBoxWake.TabIndex = 6;
            this.checkBoxWake.Text = "Wake Up Input Enable";
            this.checkBoxWake.UseVisualStyleBackColor = true;
            this.checkBoxWake.Visible = false;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(54, 270);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(65, 24);
            this.buttonOK.TabIndex = 7;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(128, 270);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(65, 24);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // labelActivePull
            // 
            this.labelActivePull.AutoSize = true;
            this.labelActivePull.Location = new System.Drawing.Point(22, 50);
            this.labelActivePull.Name = "labelActivePull";
            this.labelActivePull.Size = new System.Drawing.Size(207, 13);
            this.labelActivePull.TabIndex = 9;
            this.labelActivePull.Text = "PD=Pull-Down, PU=Pull-Up, PI=Pull-Inhibit";
            this.labelActivePull.Visible = false;
            // 
            // checkBoxInputEnable
            // 
            this.checkBoxInputEnable.AutoSize = true;
            this.checkBoxInputEnable.Location = new System.Drawing.Point(25, 16);
            this.checkBoxInputEnable.Name = "checkBoxInputEnable";
            this.checkBoxInputEnable.Size = new System.Drawing.Size(86, 17);
            this.checkBoxInputEnable.TabIndex = 10;
            this.checkBoxInputEnable.Text = "Input Enable";
            this.checkBoxInputEnable.UseVisualStyleBackColor = true;
            this.checkBoxInputEnable.Visible = false;
            // 
            // labelStandbyPull
            // 
            this.labelStandbyPull.AutoSize = true;
            this.labelStandbyPull.Location = new System.Drawing.Point(22, 164);
            this.labelStandbyPull.Name = "labelStandbyPull";
            this.labelStandbyPull.Size = new System.Drawing.Size(207, 13);
            this.labelStandbyPull.TabIndex = 11;
            this.labelStandbyPull.Text = "PD=Pull-Down, PU=Pull-Up, PI=Pull-Inhibit";
            this.labelStandbyPull.Visible = false;
            // 
            // FormPadConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(246, 308);
            this.Controls.Add(this.labelStandbyPull);
            this.Controls.Add(this.checkBoxInputEnable);
            this.Controls.Add(this.labelActivePull);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.checkBoxWake);
            this.Controls.Add(this.comboBoxStandby);
            this.Controls.Add(this.labelStandby);
            this.Controls.Add(this.groupBoxStandbyPull);
            this.Controls.Add(this.groupBoxActivePull);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPadConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pad Config Editor";
            this.groupBoxActivePull.ResumeLayout(false);
            this.groupBoxActivePull.PerformLayout();
            this.groupBoxStandbyPull.ResumeLayout(false);
            this.groupBoxStandbyPull.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxActivePull;
        private System.Windows.Forms.RadioButton radioButtonActiveNone;
        private System.Windows.Forms.RadioButton radioButtonActiveUp;
        private System.Windows.Forms.RadioButton radioButtonActiveDown;
        private System.Windows.Forms.RadioButton radioButtonStandbyNone;
        private System.Windows.Forms.GroupBox groupBoxStandbyPull;
        private System.Windows.Forms.RadioButton radioButtonStandbyUp;
        private System.Windows.Forms.RadioButton radioButtonStandbyDown;
        private System.Windows.Forms.ComboBox comboBoxStandby;
        private System.Windows.Forms.Label labelStandby;
        private System.Windows.Forms.CheckBox checkBoxWake;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelActivePull;
        private System.Windows.Forms.CheckBox checkBoxInputEnable;
        private System.Windows.Forms.Label labelStandbyPull;
    }
}
