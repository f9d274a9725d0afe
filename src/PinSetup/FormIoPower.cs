/*
 * Shows a fixed dialog of ten rows, numbered 0 to 9, each with a domain label, a group label and a
 * voltage drop-down, all hidden until a caller reveals them. Callers address rows only by number:
 * they set the label texts, fill a drop-down with voltage strings, pick an entry, show the row,
 * and later read the chosen entry index back. Three lookups translate a row number to its control,
 * and the other row methods go through them. Both the OK button and closing the form dispose it.
 */
namespace PinSetup
{
    using System.ComponentModel;
    using System.Drawing;
    using System;
    using System.Windows.Forms;

    public class FormIoPower : Form
    {
        private IContainer components = null;
        private Button buttonOK;
        private ComboBox comboBox0;
        private ComboBox comboBox1 = null;
        private ComboBox comboBox2 = null;
        private ComboBox comboBox3 = null;
        private ComboBox comboBox4 = null;
        private ComboBox comboBox5 = null;
        private ComboBox comboBox6 = null;
        private ComboBox comboBox7 = null;
        private ComboBox comboBox8 = null;
        private ComboBox comboBox9 = null;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label labelDomain0;
        private Label labelDomain1;
        private Label labelDomain2;
        private Label labelDomain3;
        private Label labelDomain4;
        private Label labelDomain5;
        private Label labelDomain6 = null;
        private Label labelDomain7 = null;
        private Label labelDomain8 = null;
        private Label labelDomain9 = null;
        private Label labelGroup0;
        private Label labelGroup1;
        private Label labelGroup2;
        private Label labelGroup3;
        private Label labelGroup4;
        private Label labelGroup5;
        private Label labelGroup6 = null;
        private Label labelGroup7 = null;
        private Label labelGroup8 = null;
        private Label labelGroup9 = null;
        private Label labelVoltage0;

        public FormIoPower()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Disposes the form directly; the button also carries DialogResult.OK, set in
        /// InitializeComponent.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            base.Dispose();
        }

        /// <summary>
        /// Releases the component container, when present, before the base form's own disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Closing the form by any route, such as the title bar, also disposes it.
        /// </summary>
        private void FormIoPower_FormClosed(object sender, FormClosedEventArgs e)
        {
            base.Dispose();
        }

        /// <summary>
        /// Maps a row number to its drop-down. Any number outside 0 to 9 yields null, so the
        /// methods built on it throw NullReferenceException for such rows.
        /// </summary>
        public ComboBox GetVoltageCombo(int Index)
        {
            switch (Index)
            {
                case 0:
                    return this.comboBox0;

                case 1:
                    return this.comboBox1;

                case 2:
                    return this.comboBox2;

                case 3:
                    return this.comboBox3;

                case 4:
                    return this.comboBox4;

                case 5:
                    return this.comboBox5;

                case 6:
                    return this.comboBox6;

                case 7:
                    return this.comboBox7;

                case 8:
                    return this.comboBox8;

                case 9:
                    return this.comboBox9;
            }
            return null;
        }
        
        /// <summary>
        /// Lays out the rows top to bottom under bold Domain, Group and Voltage headers. Within a
        /// row, both labels sit 8 pixels below the drop-down's top; in row 0 the drop-down is at y
        /// 0x4f and the labels at 0x57. Every row control starts invisible.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelDomain0 = new Label();
            this.labelGroup0 = new Label();
            this.comboBox0 = new ComboBox();
            this.labelVoltage0 = new Label();
            this.comboBox1 = new ComboBox();
            this.labelGroup1 = new Label();
            this.labelDomain1 = new Label();
            this.comboBox2 = new ComboBox();
            this.labelGroup2 = new Label();
            this.labelDomain2 = new Label();
            this.comboBox3 = new ComboBox();
            this.labelGroup3 = new Label();
            this.labelDomain3 = new Label();
            this.comboBox4 = new ComboBox();
            this.labelGroup4 = new Label();
            this.labelDomain4 = new Label();
            this.comboBox5 = new ComboBox();
            this.labelGroup5 = new Label();
            this.labelDomain5 = new Label();
            this.buttonOK = new Button();
            this.label1 = new Label();
            this.label2 = new Label();
            this.comboBox6 = new ComboBox();
            this.labelGroup6 = new Label();
            this.labelDomain6 = new Label();
            this.comboBox7 = new ComboBox();
            this.labelGroup7 = new Label();
            this.labelDomain7 = new Label();
            this.comboBox8 = new ComboBox();
            this.labelGroup8 = new Label();
            this.labelDomain8 = new Label();
            this.comboBox9 = new ComboBox();
            this.labelGroup9 = new Label();
            this.labelDomain9 = new Label();
            this.label3 = new Label();
            base.SuspendLayout();
            this.labelDomain0.AutoSize = true;
            this.labelDomain0.Location = new Point(0x1c, 0x57);
            this.labelDomain0.Name = "labelDomain0";
            this.labelDomain0.Size = new Size(0x2b, 13);
            this.labelDomain0.TabIndex = 0;
            this.labelDomain0.Text = "Domain";
            this.labelDomain0.Visible = false;
            this.labelGroup0.AutoSize = true;
            this.labelGroup0.Location = new Point(0x6f, 0x57);
            this.labelGroup0.Name = "labelGroup0";
            this.labelGroup0.Size = new Size(0x24, 13);
            this.labelGroup0.TabIndex = 1;
            this.labelGroup0.Text = "Group";
            this.labelGroup0.Visible = false;
            this.comboBox0.FormattingEnabled = true;
            this.comboBox0.Location = new Point(0xbb, 0x4f);
            this.comboBox0.Name = "comboBox0";
            this.comboBox0.Size = new Size(0x4d, 0x15);
            this.comboBox0.TabIndex = 2;
            this.comboBox0.Visible = false;
            this.labelVoltage0.AutoSize = true;
            this.labelVoltage0.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.labelVoltage0.Location = new Point(0xcb, 0x35);
            this.labelVoltage0.Name = "labelVoltage0";
            this.labelVoltage0.Size = new Size(0x32, 13);
            this.labelVoltage0.TabIndex = 3;
            this.labelVoltage0.Text = "Voltage";
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new Point(0xbb, 0x7c);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new Size(0x4d, 0x15);
            this.comboBox1.TabIndex = 6;
            this.comboBox1.Visible = false;
            this.labelGroup1.AutoSize = true;
            this.labelGroup1.Location = new Point(0x6f, 0x84);
            this.labelGroup1.Name = "labelGroup1";
            this.labelGroup1.Size = new Size(0x24, 13);
            this.labelGroup1.TabIndex = 5;
            this.labelGroup1.Text = "Group";
            this.labelGroup1.Visible = false;
            this.labelDomain1.AutoSize = true;
            this.labelDomain1.Location = new Point(0x1c, 0x84);
            this.labelDomain1.Name = "labelDomain1";
            this.labelDomain1.Size = new Size(0x2b, 13);
            this.labelDomain1.TabIndex = 4;
            this.labelDomain1.Text = "Domain";
            this.labelDomain1.Visible = false;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new Point(0xbb, 0xa9);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new Size(0x4d, 0x15);
            this.comboBox2.TabIndex = 10;
            this.comboBox2.Visible = false;
            this.labelGroup2.AutoSize = true;
            this.labelGroup2.Location = new Point(0x6f, 0xb1);
            this.labelGroup2.Name = "labelGroup2";
            this.labelGroup2.Size = new Size(0x24, 13);
            this.labelGroup2.TabIndex = 9;
            this.labelGroup2.Text = "Group";
            this.labelGroup2.Visible = false;
            this.labelDomain2.AutoSize = true;
            this.labelDomain2.Location = new Point(0x1c, 0xb1);
            this.labelDomain2.Name = "labelDomain2";
            this.labelDomain2.Size = new Size(0x2b, 13);
            this.labelDomain2.TabIndex = 8;
            this.labelDomain2.Text = "Domain";
            this.labelDomain2.Visible = false;
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Location = new Point(0xbb, 0xd6);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new Size(0x4d, 0x15);
            this.comboBox3.TabIndex = 14;
            this.comboBox3.Visible = false;
            this.labelGroup3.AutoSize = true;
            this.labelGroup3.Location = new Point(0x6f, 0xde);
            this.labelGroup3.Name = "labelGroup3";
            this.labelGroup3.Size = new Size(0x24, 13);
            this.labelGroup3.TabIndex = 13;
            this.labelGroup3.Text = "Group";
            this.labelGroup3.Visible = false;
            this.labelDomain3.AutoSize = true;
            this.labelDomain3.Location = new Point(0x1c, 0xde);
            this.labelDomain3.Name = "labelDomain3";
            this.labelDomain3.Size = new Size(0x2b, 13);
            this.labelDomain3.TabIndex = 12;
            this.labelDomain3.Text = "Domain";
            this.labelDomain3.Visible = false;
            this.comboBox4.FormattingEnabled = true;
            this.comboBox4.Location = new Point(0xbb, 0x103);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new Size(0x4d, 0x15);
            this.comboBox4.TabIndex = 0x12;
            this.comboBox4.Visible = false;
            this.labelGroup4.AutoSize = true;
            this.labelGroup4.Location = new Point(0x6f, 0x10b);
            this.labelGroup4.Name = "labelGroup4";
            this.labelGroup4.Size = new Size(0x24, 13);
            this.labelGroup4.TabIndex = 0x11;
            this.labelGroup4.Text = "Group";
            this.labelGroup4.Visible = false;
            this.labelDomain4.AutoSize = true;
            this.labelDomain4.Location = new Point(0x1c, 0x10b);
            this.labelDomain4.Name = "labelDomain4";
            this.labelDomain4.Size = new Size(0x2b, 13);
            this.labelDomain4.TabIndex = 0x10;
            this.labelDomain4.Text = "Domain";
            this.labelDomain4.Visible = false;
            this.comboBox5.FormattingEnabled = true;
            this.comboBox5.Location = new Point(0xbb, 0x130);
            this.comboBox5.Name = "comboBox5";
            this.comboBox5.Size = new Size(0x4d, 0x15);
            this.comboBox5.TabIndex = 0x16;
            this.comboBox5.Visible = false;
            this.labelGroup5.AutoSize = true;
            this.labelGroup5.Location = new Point(0x6f, 0x138);
            this.labelGroup5.Name = "labelGroup5";
            this.labelGroup5.Size = new Size(0x24, 13);
            this.labelGroup5.TabIndex = 0x15;
            this.labelGroup5.Text = "Group";
            this.labelGroup5.Visible = false;
            this.labelDomain5.AutoSize = true;
            this.labelDomain5.Location = new Point(0x1c, 0x138);
            this.labelDomain5.Name = "labelDomain5";
            this.labelDomain5.Size = new Size(0x2b, 13);
            this.labelDomain5.TabIndex = 20;
            this.labelDomain5.Text = "Domain";
            this.labelDomain5.Visible = false;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(0x72, 0x205);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(0x45, 0x15);
            this.buttonOK.TabIndex = 40;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(0x6f, 0x35);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x29, 13);
            this.label1.TabIndex = 0x29;
            this.label1.Text = "Group";
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label2.Location = new Point(0x1c, 0x35);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x31, 13);
            this.label2.TabIndex = 0x2a;
            this.label2.Text = "Domain";
            this.comboBox6.FormattingEnabled = true;
            this.comboBox6.Location = new Point(0xbb, 0x15c);
            this.comboBox6.Name = "comboBox6";
            this.comboBox6.Size = new Size(0x4d, 0x15);
            this.comboBox6.TabIndex = 0x2d;
            this.comboBox6.Visible = false;
            this.labelGroup6.AutoSize = true;
            this.labelGroup6.Location = new Point(0x6f, 0x164);
            this.labelGroup6.Name = "labelGroup6";
            this.labelGroup6.Size = new Size(0x24, 13);
            this.labelGroup6.TabIndex = 0x2c;
            this.labelGroup6.Text = "Group";
            this.labelGroup6.Visible = false;
            this.labelDomain6.AutoSize = true;
            this.labelDomain6.Location = new Point(0x1c, 0x164);
            this.labelDomain6.Name = "labelDomain6";
            this.labelDomain6.Size = new Size(0x2b, 13);
            this.labelDomain6.TabIndex = 0x2b;
            this.labelDomain6.Text = "Domain";
            this.labelDomain6.Visible = false;
            this.comboBox7.FormattingEnabled = true;
            this.comboBox7.Location = new Point(0xbb, 0x189);
            this.comboBox7.Name = "comboBox7";
            this.comboBox7.Size = new Size(0x4d, 0x15);
            this.comboBox7.TabIndex = 0x30;
            this.comboBox7.Visible = false;
            this.labelGroup7.AutoSize = true;
            this.labelGroup7.Location = new Point(0x6f, 0x191);
            this.labelGroup7.Name = "labelGroup7";
            this.labelGroup7.Size = new Size(0x24, 13);
            this.labelGroup7.TabIndex = 0x2f;
            this.labelGroup7.Text = "Group";
            this.labelGroup7.Visible = false;
            this.labelDomain7.AutoSize = true;
            this.labelDomain7.Location = new Point(0x1c, 0x191);
            this.labelDomain7.Name = "labelDomain7";
            this.labelDomain7.Size = new Size(0x2b, 13);
            this.labelDomain7.TabIndex = 0x2e;
            this.labelDomain7.Text = "Domain";
            this.labelDomain7.Visible = false;
            this.comboBox8.FormattingEnabled = true;
            this.comboBox8.Location = new Point(0xbb, 0x1b2);
            this.comboBox8.Name = "comboBox8";
            this.comboBox8.Size = new Size(0x4d, 0x15);
            this.comboBox8.TabIndex = 0x33;
            this.comboBox8.Visible = false;
            this.labelGroup8.AutoSize = true;
            this.labelGroup8.Location = new Point(0x6f, 0x1ba);
            this.labelGroup8.Name = "labelGroup8";
            this.labelGroup8.Size = new Size(0x24, 13);
            this.labelGroup8.TabIndex = 50;
            this.labelGroup8.Text = "Group";
            this.labelGroup8.Visible = false;
            this.labelDomain8.AutoSize = true;
            this.labelDomain8.Location = new Point(0x1c, 0x1ba);
            this.labelDomain8.Name = "labelDomain8";
            this.labelDomain8.Size = new Size(0x2b, 13);
            this.labelDomain8.TabIndex = 0x31;
            this.labelDomain8.Text = "Domain";
            this.labelDomain8.Visible = false;
            this.comboBox9.FormattingEnabled = true;
            this.comboBox9.Location = new Point(0xbb, 0x1dc);
            this.comboBox9.Name = "comboBox9";
            this.comboBox9.Size = new Size(0x4d, 0x15);
            this.comboBox9.TabIndex = 0x36;
            this.comboBox9.Visible = false;
            this.labelGroup9.AutoSize = true;
            this.labelGroup9.Location = new Point(0x6f, 0x1e4);
            this.labelGroup9.Name = "labelGroup9";
            this.labelGroup9.Size = new Size(0x24, 13);
            this.labelGroup9.TabIndex = 0x35;
            this.labelGroup9.Text = "Group";
            this.labelGroup9.Visible = false;
            this.labelDomain9.AutoSize = true;
            this.labelDomain9.Location = new Point(0x1c, 0x1e4);
            this.labelDomain9.Name = "labelDomain9";
            this.labelDomain9.Size = new Size(0x2b, 13);
            this.labelDomain9.TabIndex = 0x34;
            this.labelDomain9.Text = "Domain";
            this.labelDomain9.Visible = false;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 9);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x12b, 0x1a);
            this.label3.TabIndex = 0x37;
            this.label3.Text = "NOTE: To re-open this dialog box, click on your package type\r\n            in the Device Package drop-down box.";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x144, 0x225);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.comboBox9);
            base.Controls.Add(this.labelGroup9);
            base.Controls.Add(this.labelDomain9);
            base.Controls.Add(this.comboBox8);
            base.Controls.Add(this.labelGroup8);
            base.Controls.Add(this.labelDomain8);
            base.Controls.Add(this.comboBox7);
            base.Controls.Add(this.labelGroup7);
            base.Controls.Add(this.labelDomain7);
            base.Controls.Add(this.comboBox6);
            base.Controls.Add(this.labelGroup6);
            base.Controls.Add(this.labelDomain6);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.buttonOK);
            base.Controls.Add(this.comboBox5);
            base.Controls.Add(this.labelGroup5);
            base.Controls.Add(this.labelDomain5);
            base.Controls.Add(this.comboBox4);
            base.Controls.Add(this.labelGroup4);
            base.Controls.Add(this.labelDomain4);
            base.Controls.Add(this.comboBox3);
            base.Controls.Add(this.labelGroup3);
            base.Controls.Add(this.labelDomain3);
            base.Controls.Add(this.comboBox2);
            base.Controls.Add(this.labelGroup2);
            base.Controls.Add(this.labelDomain2);
            base.Controls.Add(this.comboBox1);
            base.Controls.Add(this.labelGroup1);
            base.Controls.Add(this.labelDomain1);
            base.Controls.Add(this.labelVoltage0);
            base.Controls.Add(this.comboBox0);
            base.Controls.Add(this.labelGroup0);
            base.Controls.Add(this.labelDomain0);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FormIoPower";
            this.Text = "IO Power Connections";
            base.FormClosed += new FormClosedEventHandler(this.FormIoPower_FormClosed);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Toggles all three controls of one row together.
        /// </summary>
        public void IoPwrShowSupply(int iSupply, bool bShow)
        {
            Label domainNameLabel = this.GetDomainNameLabel(iSupply);
            domainNameLabel.Visible = bShow;
            Label groupNameLabel = this.GetGroupNameLabel(iSupply);
            groupNameLabel.Visible = bShow;
            ComboBox voltageCombo = this.GetVoltageCombo(iSupply);
            voltageCombo.Visible = bShow;
        }
        
        /// <summary>
        /// Uses the same 0 to 9 mapping as GetVoltageCombo, here for the domain label.
        /// </summary>
        public Label GetDomainNameLabel(int Index)
        {
            switch (Index)
            {
                case 0:
                    return this.labelDomain0;

                case 1:
                    return this.labelDomain1;

                case 2:
                    return this.labelDomain2;

                case 3:
                    return this.labelDomain3;

                case 4:
                    return this.labelDomain4;

                case 5:
                    return this.labelDomain5;

                case 6:
                    return this.labelDomain6;

                case 7:
                    return this.labelDomain7;

                case 8:
                    return this.labelDomain8;

                case 9:
                    return this.labelDomain9;
            }
            return null;
        }

        public Label GetGroupNameLabel(int Index)
        {
            switch (Index)
            {
                case 0:
                    return this.labelGroup0;

                case 1:
                    return this.labelGroup1;

                case 2:
                    return this.labelGroup2;

                case 3:
                    return this.labelGroup3;

                case 4:
                    return this.labelGroup4;

                case 5:
                    return this.labelGroup5;

                case 6:
                    return this.labelGroup6;

                case 7:
                    return this.labelGroup7;

                case 8:
                    return this.labelGroup8;

                case 9:
                    return this.labelGroup9;
            }
            return null;
        }

        /// <summary>
        /// Returns the drop-down's SelectedIndex, which is -1 when nothing is chosen. The result is
        /// a position in the strings given to SetVoltageStrings, not a voltage value.
        /// </summary>
        public int GetVoltageSetting(int Index)
        {
            ComboBox voltageCombo = this.GetVoltageCombo(Index);
            return voltageCombo.SelectedIndex;
        }

        public void SetDomainNameText(int Index, string Name)
        {
            Label domainNameLabel = this.GetDomainNameLabel(Index);
            domainNameLabel.Text = Name;
        }

        public void SetGroupNameText(int Index, string Name)
        {
            Label groupNameLabel = this.GetGroupNameLabel(Index);
            groupNameLabel.Text = Name;
        }

        /// <summary>
        /// Call after SetVoltageStrings. Setting must be -1 to clear the choice or below the item
        /// count; otherwise ComboBox throws ArgumentOutOfRangeException.
        /// </summary>
        public void SetVoltageSetting(int Index, int Setting)
        {
            ComboBox voltageCombo = this.GetVoltageCombo(Index);
            voltageCombo.SelectedIndex = Setting;
        }

        public void SetVoltageStrings(int Index, string[] Names, int Count)
        {
            ComboBox voltageCombo = this.GetVoltageCombo(Index);
            // Clearing also drops any previous selection, so the index must be set again after
            // refilling.
            voltageCombo.Items.Clear();

            // Copies only the first Count names. A Count larger than Names.Length throws
            // IndexOutOfRangeException, and zero leaves the list empty.
            for (int i = 0; i < Count; ++i)
            {
                voltageCombo.Items.Add(Names[i]);
            }
        }

    }
}
