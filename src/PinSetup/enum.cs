namespace PinSetup
{
    // For power estimation
    enum e_SignalDirection
    {
        Input,
        Output,
        Bidir
    };

    enum e_IoCellType
    {
        Input,
        InputAnalog,
        Output,
        OutputAnalog,
        OutputOpenDrain,
        Bidir,
        BidirOpenDrain,
        Power
    };

    enum e_CollisionDialogResult
    {
        Yes,
        No
    }

    enum e_Ioset_Interface_Status
    {
        NothingSelected,
        IosetSubset,
        IosetExactMatch,
        IosetViolation
    }

    enum e_Ioset_Indiv_Ioset_Status
    {
        Subset,
        ExactMatch,
        Disqualified
    }

    enum e_MuxItem_Valids
    {
        Enabled = 1
    }

    enum e_MuxItemState
    {
        Conflict,
        MultiMuxedViolation,
        IosetViolation,
        IosetSubset,
        PadFcnSelected,
        SafeModeSelected,
        NotSelected,
        Reserved,
        Unselected
    }

    // for the views: implicit ports, package/bradley, summary
    // determine what colors to indicate view items, and what
    // connection highlighting, if any, to do
    enum e_InterfaceState
    {
        AnyConflict,  // highlight
        IoPowerViolation, // highlight
        MultiMuxedViolation,  // highlight
        IosetViolation,  // highlight
        AllSelected,  // connection, green
        IosetSubset,  // connection, green
        AllSafeMode,  // connection, white
        SomeSafeMode,  // connection, white
        AllNothing  // highlight, white
    }

    enum e_PadConfigControlIndex
    {
        InputEnable,
        ActivePull,
        StandbyConfig,
        StandbyPull,
        Wakeup,
        /// <summary>
        /// Must stay last; its value is the number of controls listed before it.
        /// </summary>
        NumControls
    }

    enum e_PadState
    {
        Conflict,
        IosetViolation,
        FcnSelected,
        SafeModeSelected,
        NothingSelected
    }
}
