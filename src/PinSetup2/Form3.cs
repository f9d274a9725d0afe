/*
 * Shows one interface's signals in a grid with one row per pad. Three fixed columns (pad config,
 * ball, IO power) come first, followed by one column for each mux mode in the pinmux
 * configuration. The constructor builds the columns, and the caller must then call
 * SetBoldCellArraySize with the row count before marking bold or unselectable cells or tracking
 * selection, because that call creates the arrays, m_Count and both context menu strips.
 * OnSelectionChanged copies the grid's selection into m_Selections, allowing either pad-config
 * rows or mux-mode cells to be selected but not both, and attaches the matching menu strip. Other
 * code reaches the buttons, combo box, menu items and selection state through getters, and fills
 * the status labels, which hide themselves when given an empty string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PinSetup2
{
    public class Form3 : Form
    {
        /// <summary>
        /// Holds selection state that OnSelectionChanged copies from the grid. The two-dimensional
        /// arrays are indexed [row, mode], where mode is the zero-based mux-mode index (grid column
        /// minus FirstMuxMode), not the grid column. Every array is allocated and reset by
        /// SetBoldCellArraySize.
        /// </summary>
        public struct s_SelectionTracker
        {
            public bool[] bSelectedRows;       // Row selection state for each row
            public bool[,] bSelectedCells;     // Cell selection state for each row and mode
            /// <summary>
            /// Starts all true after SetBoldCellArraySize and is cleared only through
            /// SetNonSelectableCell.
            /// </summary>
            public bool[,] bSelectableCells;   // Cells that may be selected for each row and mode
            public bool bAnyRowsSelected;      // True if a Row is selected	
            public bool bAnyCellsSelected;     // True if a Cell is selected
            public ToolStripMenuItem RowItem;  // Select rows		
            public ToolStripMenuItem CellItem; // Select cells
            public ContextMenuStrip RowStrip;  // Menu strip for rows
            public ContextMenuStrip CellStrip; // Menu strip for cells
        } ;

        /// <summary>
        /// Disposes of the form's components
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The menu strips are made in SetBoldCellArraySize, outside components.
            if (disposing && (m_Selections.RowStrip != null))
            {
                // Only RowStrip is tested because both strips are assigned in the same call, so
                // they are null or non-null together.
                m_Selections.RowStrip.Dispose();
                m_Selections.CellStrip.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up and confiures the DataGridView control
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form3));
            this.dataGridView3 = new DataGridView();
            this.buttonApplyIOSet = new System.Windows.Forms.Button();
            this.buttonDeselectAll = new System.Windows.Forms.Button();
            this.labelHelpText1 = new System.Windows.Forms.Label();
            this.comboSelectIOSet = new System.Windows.Forms.ComboBox();
            this.labelIOSetCombo = new System.Windows.Forms.Label();
            this.buttonPrevIOSet = new System.Windows.Forms.Button();
            this.buttonNextIOSet = new System.Windows.Forms.Button();
            this.labelStatusMsg = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelIosetStatus = new System.Windows.Forms.Label();
            this.labelIoPwrViolationStatusMsg = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView3)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView3
            // 
            this.dataGridView3.AllowUserToAddRows = false;
            this.dataGridView3.AllowUserToDeleteRows = false;
            this.dataGridView3.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView3.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridView3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView3.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.dataGridView3.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView3.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView3.DefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridView3.GridColor = System.Drawing.SystemColors.Control;
            this.dataGridView3.Location = new System.Drawing.Point(11, 61);
            this.dataGridView3.Margin = new System.Windows.Forms.Padding(2);
            this.dataGridView3.Name = "dataGridView3";
            this.dataGridView3.ReadOnly = true;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView3.RowHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.dataGridView3.RowHeadersWidth = 10;
            this.dataGridView3.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridView3.ShowCellToolTips = false;
            this.dataGridView3.Size = new System.Drawing.Size(927, 681);
            this.dataGridView3.TabIndex = 136;
            this.dataGridView3.SelectionChanged += new System.EventHandler(this.OnSelectionChanged);
            // 
            // buttonApplyIOSet
            // 
            this.buttonApplyIOSet.Location = new System.Drawing.Point(598, 17);
            this.buttonApplyIOSet.Name = "buttonApplyIOSet";
            this.buttonApplyIOSet.Size = new System.Drawing.Size(75, 21);
            this.buttonApplyIOSet.TabIndex = 137;
            this.buttonApplyIOSet.Text = "Apply IO Set";
            this.buttonApplyIOSet.UseVisualStyleBackColor = true;
            this.buttonApplyIOSet.Visible = false;
            // 
            // buttonDeselectAll
            // 
            this.buttonDeselectAll.Location = new System.Drawing.Point(833, 17);
            this.buttonDeselectAll.Name = "buttonDeselectAll";
            this.buttonDeselectAll.Size = new System.Drawing.Size(105, 21);
            this.buttonDeselectAll.TabIndex = 138;
            this.buttonDeselectAll.Text = "Deselect Interface";
            this.buttonDeselectAll.UseVisualStyleBackColor = true;
            // 
            // labelHelpText1
            // 
            this.labelHelpText1.AutoSize = true;
            this.labelHelpText1.Location = new System.Drawing.Point(12, 46);
            this.labelHelpText1.Name = "labelHelpText1";
            this.labelHelpText1.Size = new System.Drawing.Size(623, 13);
            this.labelHelpText1.TabIndex = 143;
            this.labelHelpText1.Text = "Note: Pad Config is <Signal IO Type> <Input Enable> <Active Pull> <Standby Config" +
    "uration> <Standby Pull> | <Wake Up Enable> |";
            // 
            // comboSelectIOSet
            // 
            this.comboSelectIOSet.FormattingEnabled = true;
            this.comboSelectIOSet.Location = new System.Drawing.Point(476, 17);
            this.comboSelectIOSet.Name = "comboSelectIOSet";
            this.comboSelectIOSet.Size = new System.Drawing.Size(116, 21);
            this.comboSelectIOSet.TabIndex = 145;
            this.comboSelectIOSet.Visible = false;
            // 
            // labelIOSetCombo
            // 
            this.labelIOSetCombo.AutoSize = true;
            this.labelIOSetCombo.Location = new System.Drawing.Point(478, 3);
            this.labelIOSetCombo.Name = "labelIOSetCombo";
            this.labelIOSetCombo.Size = new System.Drawing.Size(111, 13);
            this.labelIOSetCombo.TabIndex = 146;
            this.labelIOSetCombo.Text = "Select IO Set to Apply";
            this.labelIOSetCombo.Visible = false;
            // 
            // buttonPrevIOSet
            // 
            this.buttonPrevIOSet.Location = new System.Drawing.Point(679, 17);
            this.buttonPrevIOSet.Name = "buttonPrevIOSet";
            this.buttonPrevIOSet.Size = new System.Drawing.Size(70, 21);
            this.buttonPrevIOSet.TabIndex = 147;
            this.buttonPrevIOSet.Text = "Prev IO Set";
            this.buttonPrevIOSet.UseVisualStyleBackColor = true;
            this.buttonPrevIOSet.Visible = false;
            // 
            // buttonNextIOSet
            // 
            this.buttonNextIOSet.Location = new System.Drawing.Point(755, 17);
            this.buttonNextIOSet.Name = "buttonNextIOSet";
            this.buttonNextIOSet.Size = new System.Drawing.Size(72, 21);
            this.buttonNextIOSet.TabIndex = 148;
            this.buttonNextIOSet.Text = "Next IO Set";
            this.buttonNextIOSet.UseVisualStyleBackColor = true;
            this.buttonNextIOSet.Visible = false;
            // 
            // labelStatusMsg
            // 
            this.labelStatusMsg.AutoSize = true;
            this.labelStatusMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStatusMsg.Location = new System.Drawing.Point(13, 6);
            this.labelStatusMsg.Name = "labelStatusMsg";
            this.labelStatusMsg.Size = new System.Drawing.Size(228, 13);
            this.labelStatusMsg.TabIndex = 149;
            this.labelStatusMsg.Text = "Multi-Muxed Violation: Signal1, Signal2";
            this.labelStatusMsg.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(752, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(174, 13);
            this.label1.TabIndex = 150;
            this.label1.Text = "Bold Signals are Interface Members";
            // 
            // labelIosetStatus
            // 
            this.labelIosetStatus.AutoSize = true;
            this.labelIosetStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelIosetStatus.Location = new System.Drawing.Point(598, 3);
            this.labelIosetStatus.Name = "labelIosetStatus";
            this.labelIosetStatus.Size = new System.Drawing.Size(206, 13);
            this.labelIosetStatus.TabIndex = 151;
            this.labelIosetStatus.Text = "Current selections match IO Set#1.";
            this.labelIosetStatus.Visible = false;
            // 
            // labelIoPwrViolationStatusMsg
            // 
            this.labelIoPwrViolationStatusMsg.AutoSize = true;
            this.labelIoPwrViolationStatusMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelIoPwrViolationStatusMsg.Location = new System.Drawing.Point(13, 25);
            this.labelIoPwrViolationStatusMsg.Name = "labelIoPwrViolationStatusMsg";
            this.labelIoPwrViolationStatusMsg.Size = new System.Drawing.Size(116, 13);
            this.labelIoPwrViolationStatusMsg.TabIndex = 152;
            this.labelIoPwrViolationStatusMsg.Text = "IO Power Violation!";
            this.labelIoPwrViolationStatusMsg.Visible = false;
            // 
            // Form3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(949, 753);
            this.Controls.Add(this.labelIoPwrViolationStatusMsg);
            this.Controls.Add(this.labelIosetStatus);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelStatusMsg);
            this.Controls.Add(this.buttonNextIOSet);
            this.Controls.Add(this.buttonPrevIOSet);
            this.Controls.Add(this.labelIOSetCombo);
            this.Controls.Add(this.comboSelectIOSet);
            this.Controls.Add(this.labelHelpText1);
            this.Controls.Add(this.buttonDeselectAll);
            this.Controls.Add(this.buttonApplyIOSet);
            this.Controls.Add(this.dataGridView3);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form3";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Peripheral specific pin view";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        /// <summary>
        /// Constructor for Form3
        /// </summary>

        public Form3(PinmuxConfig.CPinmuxConfig oConfig, int Index)
        {
            // The config must be stored before SetupColumnsInterfaceView runs, since column count,
            // widths and headers all come from it, and InitializeComponent must run first so that
            // dataGridView3 exists.
            m_oPinmuxConfig = oConfig;
            InterfaceIndex = Index;
            InitializeComponent();

            // The form's outer width stands in for the grid width here, before any resize has
            // fitted the grid to the form.
            m_GridWidth = Size.Width;
            SetupColumnsInterfaceView(m_GridWidth);
            RowValue = new DataGridViewCell[9];

            RowCount = -1;

            // Activates double buffering for grid to reduce flicker when scrolling DataGridView content
            Type dgvType = dataGridView3.GetType();
            // DoubleBuffered is not public on DataGridView, so it is found with NonPublic instance
            // binding flags and set through reflection.
            System.Reflection.PropertyInfo pi = dgvType.GetProperty("DoubleBuffered",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            pi.SetValue(dataGridView3, true, null);

            // Set pad config pinmux register description in help string
            labelHelpText1.Text = m_oPinmuxConfig.PadParamsHelpString;
        }

        public void SetupColumnsInterfaceView(int GridWidth)
        {
            // One slot per mux mode plus every slot below FirstMuxMode. Slots 0 to 2 are the fixed
            // columns built next, and mux mode i lives at i + FirstMuxMode.
            m_Cols = new DataGridViewColumn[m_oPinmuxConfig.PinmuxNumberOfModes + (int)e_ColumnIndex.FirstMuxMode];
            m_Cols[0] = new DataGridViewTextBoxColumn();
            m_Cols[1] = new DataGridViewTextBoxColumn();
            m_Cols[2] = new DataGridViewTextBoxColumn();

            for (int i = 0; i < m_oPinmuxConfig.PinmuxNumberOfModes; i++)
            {
                m_Cols[i + (int)e_ColumnIndex.FirstMuxMode] = new DataGridViewTextBoxColumn();
            }

            // The same column objects are configured after being added, so the settings below
            // still reach the grid.
            dataGridView3.Columns.AddRange(m_Cols);

            m_Cols[0].HeaderText = "Pad Config.";
            m_Cols[0].Name = "PadConfig";
            m_Cols[0].ReadOnly = true;
            m_Cols[0].Resizable = DataGridViewTriState.True;
            m_Cols[0].SortMode = DataGridViewColumnSortMode.NotSortable;  // Disables column sorting			
            m_Cols[0].Width = 120;

            m_Cols[1].HeaderText = "Bot/Top Ball";
            m_Cols[1].Name = "BotTop";
            m_Cols[1].ReadOnly = true;
            m_Cols[1].Resizable = DataGridViewTriState.True;
            m_Cols[1].SortMode = DataGridViewColumnSortMode.NotSortable; // Disables column sorting
            m_Cols[1].Width = 90;
            
            m_Cols[2].HeaderText = "IO Power";
            m_Cols[2].Name = "IoPwr";
            m_Cols[2].ReadOnly = true;
            m_Cols[2].Resizable = DataGridViewTriState.True;
            m_Cols[2].SortMode = DataGridViewColumnSortMode.NotSortable; // Disables column sorting
            if (m_oPinmuxConfig.IoPwrHasIoPwr)
            {
                m_Cols[2].Width = 100;
            }
            else
            {
                // A zero width keeps the IO power column in place, so cell indices 1, 2 and the
                // mux-mode offsets stay the same whether or not the config has IO power.
                m_Cols[2].Width = 0;
            }


            // The fixed columns plus a 30-pixel margin are taken off the width, and the rest is
            // split evenly by integer division, so PinmuxNumberOfModes must be nonzero. For
            // example, GridWidth 965 minus (120 + 90 + 100 + 30) leaves 625, which gives 78 pixels
            // for each of 8 modes; the leftover 1 pixel is dropped.
            int ColumnWidth = (GridWidth - m_Cols[0].Width - m_Cols[1].Width - m_Cols[2].Width - 30) / m_oPinmuxConfig.PinmuxNumberOfModes;

            for (int i = 0; i < m_oPinmuxConfig.PinmuxNumberOfModes; i++)
            {
                int j = i + (int)e_ColumnIndex.FirstMuxMode;
                // Headers come from ValueNamesGui in mode order, and column names get a "Col"
                // suffix.
                m_Cols[j].HeaderText = m_oPinmuxConfig.MuxModeDesc.ValueNamesGui[i];
                m_Cols[j].Name = m_oPinmuxConfig.MuxModeDesc.ValueNamesGui[i] + "Col";
                m_Cols[j].ReadOnly = true;
                m_Cols[j].SortMode = DataGridViewColumnSortMode.NotSortable;				
                m_Cols[j].Resizable = DataGridViewTriState.True;
                m_Cols[j].Width = ColumnWidth;
            }
        }

        /// <summary>
        /// Only the mux-mode columns change. The fixed columns keep their current widths, including
        /// any the user has dragged, because those widths are read back here.
        /// </summary>
        public void ResizeDataGridViewColumns(int GridWidth)
        {
            if (m_Cols == null)
            {
                return; // Columns not set up yet
            }

            int ColumnWidth = (GridWidth - m_Cols[0].Width - m_Cols[1].Width - m_Cols[2].Width - 30) / m_oPinmuxConfig.PinmuxNumberOfModes;

            for (int i = 0; i < m_oPinmuxConfig.PinmuxNumberOfModes; i++)
            {
                int j = i + (int)e_ColumnIndex.FirstMuxMode;
                m_Cols[j].Width = ColumnWidth;
            }
        }

        /// <summary>
        /// Fits the grid to the form with fixed margins, then shrinks the form's height when it has
        /// room for more rows than m_Count. The grid must hold at least one row, because row 0's
        /// height is the unit used. It returns the form width read before any change, and this
        /// method changes only the height.
        /// </summary>
        public int ResizeDataGridView()
        {
            int FormWidth; // Pixel count adjustment for window width

            if (m_Cols == null)
            {
                return (this.Size.Width);
            }

            FormWidth = Size.Width;

            // Changes DataGridView Height and Width
            dataGridView3.Height = this.Height - 108;
            dataGridView3.Width = this.Width - 30;

            // Resizes window for empty space to prevent excess space
            int RowsNeeded = dataGridView3.Height / dataGridView3.Rows[0].Height - 1;

            if (m_Count < RowsNeeded)
            {
                int N = RowsNeeded - m_Count;
                Size = new Size(Size.Width, Size.Height - N * dataGridView3.Rows[0].Height);
            }

            return FormWidth;
        }

        /// <summary>
        /// Needs SetBoldCellColumn to have set a column for every one of the first m_Count rows,
        /// and needs the grid to have at least that many rows.
        /// </summary>
        public void SetInterfaceSignalsToBoldFont()
        {
            for (int i = 0; i < m_Count; i++)
            {
                // m_BoldCells holds a grid column index, not a mux-mode index, so it is used
                // directly as the cell index.
                DataGridViewCell oCell = dataGridView3.Rows[i].Cells[m_BoldCells[i]];
                DataGridViewCellStyle oStyle = oCell.Style;
                oStyle.Font = new Font(dataGridView3.Font, FontStyle.Bold);
                oCell.Style.Font = oStyle.Font;
            }
        }

        // Sets up bold cell and selection arrays for the given row count
        public void SetBoldCellArraySize(int Size)
        {
            // Calling this again discards every earlier selection, every non-selectable mark and
            // every bold column, and replaces the menu items and strips with new ones.
            m_BoldCells = new int[Size];
            m_Selections.bSelectedRows = new bool[Size];
            m_Selections.bSelectedCells = new bool[Size, m_oPinmuxConfig.PinmuxNumberOfModes];
            m_Selections.bSelectableCells = new bool[Size, m_oPinmuxConfig.PinmuxNumberOfModes];
            for (int i = 0; i < Size; i++)
            {
                m_Selections.bSelectedRows[i] = false;
                for (int j = 0; j < m_oPinmuxConfig.PinmuxNumberOfModes; j++)
                {
                    m_Selections.bSelectedCells[i, j] = false;
                    m_Selections.bSelectableCells[i, j] = true;
                }
            }

            m_Selections.bAnyRowsSelected = false;
            m_Selections.bAnyCellsSelected = false;

            // m_Count bounds every row loop in this form, and OnSelectionChanged does nothing
            // until the grid has at least this many rows.
            m_Count = Size;

            // Menu item for selecting Rows
            m_Selections.RowItem = new ToolStripMenuItem();
            m_Selections.RowItem.Size = new System.Drawing.Size(179, 22);
            m_Selections.RowItem.Checked = false;
            m_Selections.RowItem.Text = "Edit Selected Pad Configs";

            // Menu strip for row selection
            m_Selections.RowStrip = new ContextMenuStrip();
            m_Selections.RowStrip.Size = new System.Drawing.Size(180, 90);
            m_Selections.RowStrip.Name = "Row menu strip";
            m_Selections.RowStrip.Items.AddRange(new ToolStripItem[] { m_Selections.RowItem });

            // Menu item for selecting Cells
            m_Selections.CellItem = new ToolStripMenuItem();
            m_Selections.CellItem.Size = new System.Drawing.Size(179, 22);
            m_Selections.CellItem.Checked = false;
            m_Selections.CellItem.Text = "Change Selected Mux Mode Cells";

            // Menu strip for cell selection
            m_Selections.CellStrip = new ContextMenuStrip();
            m_Selections.CellStrip.Size = new System.Drawing.Size(180, 90);
            m_Selections.CellStrip.Name = "Cell menu strip";
            m_Selections.CellStrip.Items.AddRange(new ToolStripItem[] { m_Selections.CellItem });

            // No context menu is shown until OnSelectionChanged finds something selected.
            dataGridView3.ContextMenuStrip = null;

        }

        // Marks a cell in the interface view as not selectable
        public void SetNonSelectableCell(int Row, int Mode)
        {
            // Mode is the zero-based mux-mode index. Out-of-range values throw
            // IndexOutOfRangeException because there is no bounds check.
            m_Selections.bSelectableCells[Row, Mode] = false;
        }

        // Returns if a cell is selectable
        public bool IsSelectableCell(int Row, int Mode)
        {
            return m_Selections.bSelectableCells[Row, Mode];
        }

        // Sets the column of the bold signal for a row
        public void SetBoldCellColumn(int Index, int Value)
        {
            // Value is the grid column of the bold cell for row Index, as read by
            // SetInterfaceSignalsToBoldFont.
            m_BoldCells[Index] = Value;
        }

        // Returns interface index
        public int GetInterfaceIndex()
        {
            return InterfaceIndex;
        }

        /// <summary>
        /// Runs on every selection change. It first clears selections the form does not allow, then
        /// records which pad-config rows and mux cells remain selected, and finally resolves a mix
        /// of both into a single kind and picks the context menu strip. The previous Any flags are
        /// saved first so the last steps can tell which kind was just added.
        /// </summary>
        void OnSelectionChanged(Object sender, EventArgs e)
        {
            DataGridViewCell oCell = null;
            int i = 0;

            bool bRowPreviousState = m_Selections.bAnyRowsSelected;
            bool bCellPreviousState = m_Selections.bAnyCellsSelected;

            // Skips tracking while the grid is still being filled, because the loops below index
            // rows up to m_Count.
            if (dataGridView3.Rows.Count < m_Count)
            {
                return;
            }

            // Deselects cells that can't be selected
            for (i = 0; i < m_Count; i++)
            {
                // The ball and IO power cells can never stay selected, and column 0 is what counts
                // as a row selection.
                oCell = dataGridView3.Rows[i].Cells[1];
                oCell.Selected = false;
                oCell = dataGridView3.Rows[i].Cells[2];
                oCell.Selected = false;
                for (int j = 0; j < m_oPinmuxConfig.PinmuxNumberOfModes; j++)
                {
                    oCell = dataGridView3.Rows[i].Cells[j + (int)e_ColumnIndex.FirstMuxMode];
                    // Cells marked through SetNonSelectableCell are cleared before the scan below,
                    // so their bSelectedCells entries always end up false.
                    if (!IsSelectableCell(i, j))
                    {
                        oCell.Selected = false;
                    }
                }
            }

            // Check if a row is selected
            m_Selections.bAnyRowsSelected = false;
            for (i = 0; i < m_Count; i++)
            {
                // A row counts as selected when its pad-config cell in column 0 is selected.
                oCell = dataGridView3.Rows[i].Cells[0];
                if (oCell.Selected)
                {
                    m_Selections.bAnyRowsSelected = true;
                    m_Selections.bSelectedRows[i] = true;
                }
                else
                {
                    m_Selections.bSelectedRows[i] = false;
                }

            }

            m_Selections.bAnyCellsSelected = false;
            for (i = 0; i < m_Count; i++)
            {
                for (int j = 0; j < m_oPinmuxConfig.PinmuxNumberOfModes; j++)
                {
                    oCell = dataGridView3.Rows[i].Cells[j + (int)e_ColumnIndex.FirstMuxMode];
                    if (oCell.Selected)
                    {
                        m_Selections.bAnyCellsSelected = true;
                        m_Selections.bSelectedCells[i, j] = true;
                    }
                    else
                    {
                        m_Selections.bSelectedCells[i, j] = false;
                    }
                }
            }

            // If neither rows or cells are selected, disable context menu
            if (!m_Selections.bAnyRowsSelected && !m_Selections.bAnyCellsSelected)
            {
                dataGridView3.ContextMenuStrip = null;
                return;
            }

            // If rows are selected and cells aren't active row editor
            if (m_Selections.bAnyRowsSelected && !m_Selections.bAnyCellsSelected)
            {
                dataGridView3.ContextMenuStrip = m_Selections.RowStrip;
                return;
            }

            // If cells are selected and rows aren't selected activate cell editor
            if (!m_Selections.bAnyRowsSelected && m_Selections.bAnyCellsSelected)
            {
                dataGridView3.ContextMenuStrip = m_Selections.CellStrip;
                return;
            }

            // If rows were selected before, deselect them and switch to cell editor
            if (bRowPreviousState)
            {
                // Both kinds are now selected, and rows were already selected before this change,
                // so the new pick was a mux cell. The rows are dropped and cell editing wins.
                // bSelectedCells keeps what the scan above recorded.
                DeselectDataGridViewRows(dataGridView3);
                dataGridView3.ContextMenuStrip = m_Selections.CellStrip;
                m_Selections.bAnyRowsSelected = false;
                return;
            }

            // If Cell Selections are currently highlighted, switch to Pin Selection
            if (bCellPreviousState)
            {
                // Otherwise, if cells were selected before, the new pick was a pad-config cell, so
                // the selectable mux cells are cleared and row editing wins. bSelectedRows keeps
                // what the scan above recorded.
                DeselectDataGridViewCells(dataGridView3);
                dataGridView3.ContextMenuStrip = m_Selections.RowStrip;
                m_Selections.bAnyCellsSelected = false;
                return;
            }

            // Deselects rows and switches to cell selection
            DeselectDataGridViewRows(dataGridView3);
            // Reached when both kinds appeared in one change with neither selected before, in
            // which case cells take precedence.
            dataGridView3.ContextMenuStrip = m_Selections.CellStrip;
            m_Selections.bAnyRowsSelected = false;
        }

        // Deselects pins selected
        public void DeselectDataGridViewRows(DataGridView Grid)
        {
            DataGridViewCell oCell = null;

            // Also clears bSelectedRows so the tracker matches the grid. bAnyRowsSelected is left
            // for the caller to reset.
            for (int i = 0; i < m_Count; i++)
            {
                oCell = Grid.Rows[i].Cells[0];
                oCell.Selected = false;
                m_Selections.bSelectedRows[i] = false;
            }
        }
        // Deselects cells for Cell Selection Editor
        public void DeselectDataGridViewCells(DataGridView Grid)
        {
            DataGridViewCell oCell = null;
            for (int i = 0; i < m_Count; i++)
            {
                for (int j = 0; j < m_oPinmuxConfig.PinmuxNumberOfModes; j++)
                {
                    oCell = Grid.Rows[i].Cells[j + (int)e_ColumnIndex.FirstMuxMode];
                    // Only selectable cells are touched. The others were already deselected in
                    // OnSelectionChanged, and their flags are already false.
                    if (IsSelectableCell(i, j))
                    {
                        oCell.Selected = false;
                        m_Selections.bSelectedCells[i, j] = false;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the tracker, not the grid, so the answer reflects the state after the last
        /// OnSelectionChanged.
        /// </summary>
        public bool IsRowSelected(int iRow)
        {
            return m_Selections.bSelectedRows[iRow];
        }

        /// <summary>
        /// Mode is the zero-based mux-mode index, not the grid column.
        /// </summary>
        public bool IsCellSelected(int iRow, int Mode)
        {
            return m_Selections.bSelectedCells[iRow, Mode];
        }

        /// <summary>
        /// These getters hand controls out so other code can attach handlers, since this form wires
        /// no handlers for the buttons, the combo box or the menu items.
        /// </summary>
        public Button GetApplyIOSetButton()
        {
            return buttonApplyIOSet;
        }

        public Button GetPrevIOSetButton()
        {
            return buttonPrevIOSet;
        }

        public Button GetNextIOSetButton()
        {
            return buttonNextIOSet;
        }

        public Button GetDeselectAllPinsButton()
        {
            return buttonDeselectAll;
        }

        public ComboBox GetIosetSelectionCombo()
        {
            return comboSelectIOSet;
        }

        /// <summary>
        /// Returns null until SetBoldCellArraySize has created the item. GetCellMenuItem behaves
        /// the same way.
        /// </summary>
        public ToolStripMenuItem GetRowMenuItem()
        {
            return m_Selections.RowItem;
        }

        public ToolStripMenuItem GetCellMenuItem()
        {
            return m_Selections.CellItem;
        }

        public int GetCount()
        {
            return m_Count;
        }

        /// <summary>
        /// Shows or hides all IO set controls together. labelIosetStatus is handled separately by
        /// UpdateIosetStatusMsg.
        /// </summary>
        public void IosetsShowDropDownBox(bool bEnable)
        {
            buttonApplyIOSet.Visible = bEnable;
            comboSelectIOSet.Visible = bEnable;
            labelIOSetCombo.Visible = bEnable;
            buttonPrevIOSet.Visible = bEnable;
            buttonNextIOSet.Visible = bEnable;
        }

        public void IosetsClearDropDownBox()
        {
            comboSelectIOSet.Items.Clear();
        }

        public void IosetsAddEntryToDropDownBox(string sEntry)
        {
            comboSelectIOSet.Items.Add(sEntry);
        }

        /// <summary>
        /// Returns -1 when no entry is selected, which is standard ComboBox behaviour.
        /// </summary>
        public int IosetsGetComboBoxValue()
        {
            return comboSelectIOSet.SelectedIndex;
        }

        /// <summary>
        /// ComboBox throws ArgumentOutOfRangeException for values below -1 or at or above the item
        /// count.
        /// </summary>
        public void IosetsSetComboBoxValue(int Value)
        {
            comboSelectIOSet.SelectedIndex = Value;
        }

        public void IosetsIncrementComboBox()
        {
            // Steps forward and wraps. With 3 items TopItem is 2: index 2 goes to 0, and -1 also
            // goes to 0. The combo needs at least one item, because an empty one would be given
            // index 0.
            int TopItem = comboSelectIOSet.Items.Count - 1;

            if (comboSelectIOSet.SelectedIndex < TopItem)
            {
                comboSelectIOSet.SelectedIndex = comboSelectIOSet.SelectedIndex + 1;
            }
            else
            {
                comboSelectIOSet.SelectedIndex = 0;
            }
        }

        public void IosetsDecrementComboBox()
        {
            int TopItem = comboSelectIOSet.Items.Count - 1;

            // Steps back and wraps. With 3 items, both -1 and 0 go to 2. An empty combo is set to
            // -1, which ComboBox accepts.
            if ((comboSelectIOSet.SelectedIndex == -1) || (comboSelectIOSet.SelectedIndex == 0))
            {
                comboSelectIOSet.SelectedIndex = TopItem;
            }
            else
            {
                comboSelectIOSet.SelectedIndex = comboSelectIOSet.SelectedIndex - 1;
            }
        }


        /// <summary>
        /// An empty message clears and hides the label, and any other text shows it. sMsg must not
        /// be null because its Length is read.
        /// </summary>
        public void UpdateMultiMuxedViolationStatusMsg(string sMsg)
        {
            if (sMsg.Length == 0)
            {
                labelStatusMsg.Text = "";
                labelStatusMsg.Visible = false;
            }
            else
            {
                labelStatusMsg.Text = sMsg;
                labelStatusMsg.Visible = true;
            }
        }

        /// <summary>
        /// Uses the same empty-hides rule as UpdateMultiMuxedViolationStatusMsg, applied to the IO
        /// power label.
        /// </summary>
        public void UpdateIoPwrViolationStatusMsg(string sMsg)
        {
            if (sMsg.Length == 0)
            {
                labelIoPwrViolationStatusMsg.Text = "";
                labelIoPwrViolationStatusMsg.Visible = false;
            }
            else
            {
                labelIoPwrViolationStatusMsg.Text = sMsg;
                labelIoPwrViolationStatusMsg.Visible = true;
            }
        }


        /// <summary>
        /// Uses the same empty-hides rule, applied to the IO set status label.
        /// </summary>
        public void UpdateIosetStatusMsg(string sMsg)
        {
            if (sMsg.Length == 0)
            {
                labelIosetStatus.Text = "";
                labelIosetStatus.Visible = false;
            }
            else
            {
                labelIosetStatus.Text = sMsg;
                labelIosetStatus.Visible = true;
            }
        }

        public DataGridView dataGridView3;        // Interface signal view
        public System.Windows.Forms.DataGridViewCell[] RowValue;
        public int[] RowNums;
        public int RowCount;
        public Button buttonApplyIOSet;           // Applies entries in dropdown box to selected interface signals
        public Button buttonPrevIOSet;            // Shows previous IO set
        public Button buttonNextIOSet;            // Shows next IO set
        public Button buttonDeselectAll;          // Deselects all selected cells in grid
        private Label labelHelpText1;             // Provides info about pad configuration settings

        public ComboBox comboSelectIOSet;
        private Label labelIOSetCombo;
        private Label labelStatusMsg;
        private Label label1;
        private Label labelIosetStatus;
        private Label labelIoPwrViolationStatusMsg; // Displays IO Power violation

        /// <summary>
        /// Stays null until SetupColumnsInterfaceView runs, which is why both resize methods check
        /// it first.
        /// </summary>
        private DataGridViewColumn[] m_Cols;      // Grid columns

        private PinmuxConfig.CPinmuxConfig m_oPinmuxConfig; // Pinmux Configuration Database
        private int InterfaceIndex;               // Interface view selected
        /// <summary>
        /// One grid column index per row, set through SetBoldCellColumn.
        /// </summary>
        private int[] m_BoldCells;                // Special signals in Bold
        /// <summary>
        /// Public, so other code can read the tracker directly as well as through IsRowSelected and
        /// IsCellSelected.
        /// </summary>
        public s_SelectionTracker m_Selections;   // Signal selection tracker used in pin mux  
        private int m_Count;                      // Number of rows in data grid
        private int m_GridWidth;                  // Grid width

        private IContainer components;
    }
}
