/*
 * Tracks selection of the pinmux grid's mux-mode cells and pad rows, keeping a grid's highlighted
 * cells and the flag arrays in m_Selections in step, and lets cells be marked non-selectable.
 * Deselecting only touches cells still flagged selectable, so cells passed to SetNonSelectableCell
 * keep their state.
 */
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Serialization;
using Microsoft.Win32;
using PinmuxConfig;

namespace PinSetup2
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        public void DeselectDataGridViewCells(DataGridView Grid)
        {
            DataGridViewCell oCell = null;
            // The grid must have at least one row per pad.
            int NumberOfRows = m_Pads.Count;

            for (int i = 0; i < NumberOfRows; i++)
            {
                for (int j = 0; j < m_oPinmuxConfig.PinmuxNumberOfModes; j++)
                {
                    // Mode j maps to column j plus FirstMuxMode, so mode 0 sits in the
                    // FirstMuxMode column itself.
                    oCell = Grid.Rows[i].Cells[j + (int)e_ColumnIndex.FirstMuxMode];
                    if (this.IsSelectableCell(i, j))
                    {
                        oCell.Selected = false;
                        // Clearing the flag too keeps IsCellSelected in agreement with the grid.
                        m_Selections.bSelectedCells[i, j] = false;
                    }
                }
            }
        }

        public bool IsRowSelected(int iRow)
        {
            return m_Selections.bSelectedRows[iRow];
        }

        public bool IsCellSelected(int iRow, int Mode)
        {
            return m_Selections.bSelectedCells[iRow, Mode];
        }

        public bool IsSelectableCell(int Row, int Mode)
        {
            return m_Selections.bSelectableCells[Row, Mode];
        }

        public void SetNonSelectableCell(int Row, int Mode)
        {
            m_Selections.bSelectableCells[Row, Mode] = false;
        }

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
