#region Using Directives
using System.Windows.Forms;
using System.IO.Ports;
using PinmuxConfig;
using PadParam;
#endregion

namespace PinSetup2
{
    #region Enumerations
    enum e_TextState 
    { 
        STATE_ONE, 
        STATE_TWO,
        STATE_NON_QUOTE,
        STATE_QUOTE
    };
    #endregion

    /// <summary>
    /// Contains information about which cells are selected or unselected for each row/column
    /// of the pinmux grid.  The MuxState information is update by the update MuxState function.
    /// </summary>
    public struct s_SelectionTracker
    {
        /// <summary>
        /// Kept public only so it can be read; change it through the selection update code so that
        /// the bAny flags stay consistent.
        /// </summary>
        public bool[] bSelectedRows; // made public. This should not be minipulated directly.
        public bool[,] bSelectedCells; // made public. This should not be minipulated directly.
        public bool[,] bSelectableCells;
        public bool bAnyRowsSelected;
        public bool bAnyCellsSelected;
        public ContextMenuStrip RowStrip;
        public ContextMenuStrip CellStrip;
        public ToolStripMenuItem RowItem;
        public ToolStripMenuItem CellItem;
    }

    enum e_ColumnIndex 
    { 
        Status, 
        BallLoc, 
        IoPower, 
        /// <summary>
        /// Mux mode columns start at this index, after the three fixed columns.
        /// </summary>
        FirstMuxMode 
    };

    enum e_OutputFileType
    {
        HeaderLinuxMux,
        HeaderLinuxEVM,
        HeaderWinCE,
        SourceWinCE,
        SourceGEL,
        Listing,
        ToolState,
        CustomConfigs,
        /// <summary>
        /// Must stay last; it gives the number of output file types for sizing arrays.
        /// </summary>
        NumOutputFileTypes
    };

    enum e_PinmuxOverallStatus
    {
        NoErrors,
        PossiblyInvalid,
        Invalid
    }

    enum e_PinmuxErrorTypes
    {
        PinmuxConflict,
        PkgConflict,
        IoPwrViolation,
        MultiMuxedViolation,
        IoSetViolation,
        /// <summary>
        /// Must stay last; it gives the number of error types.
        /// </summary>
        NumErrorTypes
    }

    /// <summary>
    /// Contains information found in the design state version lines.  The design state is stored in a .csv
    /// file that contains information about the configuration of the pinmux tool and the design pinmuxing
    /// registers.  These first few lines contain the design version, tool version and identify the location
    /// in which to find all of the configuration and device information.
    /// </summary>
    enum e_DesignStateVersionItems
    {
        TargetDevice,
        Program,
        DesignStateFormat,
        DeviceModel
    }
}
