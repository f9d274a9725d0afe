/*
 * Loads a saved pin-mux design into the pads of the current device model and tracks which pads and
 * mux-mode cells the user has selected in the main grid. Two loaders handle two line formats. The
 * v1.1 format finds each pad by its ball locations in every package, and the v1.0 format finds it
 * by its mode 0 signal name. For each matched pad, the imported mux states go through
 * ImportFilterMuxItemStates and then ImportApplyMuxItemStates, and its pad params are set. Pads
 * that no line configures are reset to their reset mux mode. A single StreamWriter for the error
 * report is opened on the first problem, shared by ref with the helpers, and closed at the end,
 * when a message box gives a summary. InitSelectionTracker must run before OnSelectionChanged and
 * the two context menu handlers, because they use the selection arrays and menu strips it builds.
 */
namespace PinSetup2
{
    using System;
    using System.IO;
    using System.Drawing;
    using System.Collections;
    using System.Windows.Forms;

    using PadParam;
    using PinSetup;
    using PinmuxConfig;

    public partial class Form1 : System.Windows.Forms.Form
    {
	    /// <summary>
	    /// Reads v1.1 lines of the form "Pad N pkg bottom top ... mode0Name numModes state...
	    /// numParams param...". Lines that do not start with "Pad" are ignored. Each pad that a
	    /// line matches is marked in bPadProcessed, and the later pass resets and reports every pad
	    /// left unmarked.
	    /// </summary>
	    private void ReadDesignStateFile_v1_1(ArrayList LineColl, String ErrorFile)
	    {
	        StreamWriter writer = null;
	        CPadParamState State = null;
	        CMuxItem Mux = null;
	        CPad oPad = null;
	        String sBallLoc = "";
	        String sSig = "";
	        int PadIndex = 0;
	        int iCount = 0;
	        int iCount2 = 0;
	        int i = 0;
	        bool bErrorOccurred = false;
	        bool bFoundMissingPinmuxData = false;
	        bool bFoundUnNecessaryPinmuxData = false;
	        bool bReportedLocationStringError = false;
	        // One flag per pad, indexed like m_Pads. A pad is marked only after it has been fully
	        // configured from a line; the pass after the line loop relies on that.
	        bool[] bPadProcessed = new bool[m_Pads.Count];
	        int iPad = 0;
	        int iMode = 0;
	        int iParam = 0;

	        for (iPad = 0; iPad < m_Pads.Count; iPad++)
	        {
	            bPadProcessed[iPad] = false;
	        }

	        String[] Subdiv;
	        CMuxItem[] Imported;

	        //for each line in the file
	        foreach (String Line in LineColl)
	        {
	            //only work with lines that are confirmed to start with Pad
	            if (Line.StartsWith("Pad"))
	            {
	                // Fields must be separated by exactly one space. A doubled space would produce
	                // an empty token and shift every index that follows.
	                Subdiv = Line.Split(' ');
	                iCount = 1;

	                //N = # of balls for pad
	                iCount2 = Convert.ToInt32(Subdiv[iCount]);
	                // sBallLoc is rebuilt in the same "N pkg bottom top ..." layout that
	                // ImportLoadPkgStruct parses. It keeps a trailing space, which gives an empty
	                // last token that the length check there tolerates.
	                sBallLoc = Subdiv[iCount]+" "; //N

	                //for each ball
	                for (i = 0; i < iCount2; i++)
	                {
	                    // Ball i's triplet starts at token 2+3i. For N=2, the triplets are tokens
	                    // 2..4 and 5..7, and after the loop iCount is 8, the mode 0 name.
	                    iCount = (3 * i) + 2;
	                    sBallLoc += Subdiv[iCount++] + " ";
                        sBallLoc += Subdiv[iCount++] + " ";
                        sBallLoc += Subdiv[iCount++] + " ";
	                }

	                //load mode 0
	                sSig = Subdiv[iCount++];

	                //find the pad object based on its ball locations
	                PadIndex = FindPadByPackage(m_Pads, sBallLoc, ref bReportedLocationStringError);

	                // -1 means no pad matched in every package. The line is reported and skipped,
	                // and nothing is marked processed for it.
	                if (PadIndex == -1)
	                {
	                    if (!bErrorOccurred)
	                    {
	                        // The report is created on the first error only, and every later
	                        // message goes to this same writer. StreamWriter(path) replaces any
	                        // existing file.
	                        writer = new StreamWriter(ErrorFile);
	                        bErrorOccurred = true;
	                    }
	                    bFoundUnNecessaryPinmuxData = true;
	                    String S3 = String.Format("Error: Ball with location string \"{0}\" with Mode 0 Name \"{1}\" in design file was not found in the current device model.", sBallLoc, sSig);
	                    writer.Write(S3 + "\r\n");
	                }
	                else if (PadIndex == -2)
	                {
	                    // This branch opens the report but writes no line for it and leaves the
	                    // pad unmarked.
	                    if (!bErrorOccurred)
	                    {
	                        writer = new StreamWriter(ErrorFile);
	                        bErrorOccurred = true;
	                    }
	                }
	                else
	                {
	                    // After mode 0's name, the line gives a mode count and then that many
	                    // state words. Imported is sized to the device's mode count: states past it
	                    // are skipped, and modes the file leaves out are NotSelected.
	                    int iNumModes = Convert.ToInt32(Subdiv[iCount++]);

	                    //load in the mode info.  These are states for the different modes.
	                    Imported = new CMuxItem[m_oPinmuxConfig.PinmuxNumberOfModes];
	                    // Only the first iNumModes entries are read from the line, at tokens
	                    // iCount..iCount+iNumModes-1. If the file lists fewer modes than the
	                    // device has, the rest keep NotSelected.
	                    for (i = 0; i < Imported.Length; i++)
	                    {
	                        Imported[i] = new CMuxItem();
	                        Imported[i].State = e_MuxItemState.NotSelected;
	                        if (i < iNumModes)
	                        {
	                            Imported[i].State = Imported[i].StringToState(Subdiv[iCount + i]);
	                        }
	                    }
	                    // The index advances by the file's mode count, not the device's, so the
	                    // param count is read from the right token. For example, with 8 states in
	                    // the file and 6 device modes, 6 are read and iCount still skips all 8.
	                    iCount += iNumModes;
	                    // The mode 0 name rides along in Imported[0] only so that the filter's
	                    // INFO messages can name the pad.
	                    Imported[0].PadFcn = sSig;
	                    //now run through them and equate import then with the design
	                    oPad = (CPad) m_Pads[PadIndex];
	                    // Order matters. The filter writes the reconciled state into each of the
	                    // pad's mux items, and the apply step then reads those states to call
	                    // ChangePadState, so swapping the calls would apply stale states.
	                    ImportFilterMuxItemStates(Imported, ErrorFile, ref oPad, ref bErrorOccurred, ref writer);
	                    ImportApplyMuxItemStates(ErrorFile, ref oPad, ref bErrorOccurred, ref writer);

	                    //number of pad params on this line
	                    iCount2 = Convert.ToInt32(Subdiv[iCount++]);
	                    // Values past the device's param count are never read. Nothing follows the
	                    // params on the line, so they are simply dropped.
	                    if (iCount2 > m_oPinmuxConfig.NumberOfPadParams)
	                    {
	                        iCount2 = m_oPinmuxConfig.NumberOfPadParams;
	                    }

	                    //load the pad params
	                    for (i = 0; i < iCount2; i++)
	                    {
	                        // File position i is taken as device param index i, so the params must
	                        // appear in device order.
	                        State = oPad.GetParamState(i);
	                        State.Value = Convert.ToInt32(Subdiv[iCount++]);
	                    }

	                    //Reset the rest of these
	                    if (iCount2 < m_oPinmuxConfig.NumberOfPadParams)
	                    {
	                        // Params that the line does not supply are reset, so no value from an
	                        // earlier design survives the import.
	                        for (i = iCount2; i < m_oPinmuxConfig.NumberOfPadParams; i++)
	                        {
	                            State = oPad.GetParamState(i);
	                            State.Reset();
	                        }
	                    }

	                    // The pad state and current mux select are recomputed only after both the
	                    // mux items and the params are final.
	                    oPad.State = oPad.CalculateState();
	                    oPad.CurrMuxSelect = oPad.CalculateCurrMuxSelectFromMuxItems();
	                    bPadProcessed[PadIndex] = true;

	                }
	            }
	        }

	        // Despite its name, iMode walks pad indexes here. Every pad that no line matched is
	        // forced to its reset mux mode, has all params reset, and is reported.
	        for (iMode = 0; iMode < m_Pads.Count; iMode++)
	        {
	            if (!bPadProcessed[iMode])
	            {
	                oPad = (CPad) m_Pads[iMode];
	                // Mux (mode 0) is fetched only to put the pad's mode 0 name in the report
	                // line.
	                Mux = oPad.GetMuxItem(0);

	                oPad.ForcePadStateFromMuxMode(oPad.ResetMuxMode);

	                for (iParam = 0; iParam < m_oPinmuxConfig.NumberOfPadParams; iParam++)
	                {
	                    State = oPad.GetParamState(iParam);
	                    State.Reset();
	                }

	                if (!bErrorOccurred)
	                {
	                    writer = new StreamWriter(ErrorFile);
	                    bErrorOccurred = true;
	                }
	                bFoundMissingPinmuxData = true;
	                String S2 = String.Format("Error: Ball at location \"{0}\" with Mode 0 Name \"{1}\" in device model was not configured by design file.  " + 
	                    "Ball will be set to POR state.", GetBallLocString(oPad), Mux.PadFcn);
	                writer.Write(S2 + "\r\n");
	            }

	        }

	        // Interface states are recomputed once, after every pad has been updated.
	        foreach (CInterface oInterface in m_Interfaces)
	        {
	            oInterface.State = oInterface.CalculateState(false);
	        }

	        // The writer is non-null here. Every path that sets the error flag, including the
	        // helpers that receive it by ref, creates the writer in the same step.
	        if (bErrorOccurred)
	        {
	            writer.Flush();
	            writer.Close();

	            String S = "Errors occurred loading design file.  ";
	            if (bFoundMissingPinmuxData)
	            {
	                S += "Input file did not have information to configure all ball settings.  ";
	            }
	            if (bFoundUnNecessaryPinmuxData)
	            {
	                S += "Input file had settings for balls that do not exist in the current device model.  ";
	            }
	            S += "See error report file: \"" + ErrorFile + "\".";

	            MessageBox.Show(S);
	        }

	    }

	    /// <summary>
	    /// Reads v1.0 lines of the form "mode0Name state0 ... state(M-1) param...", where M is the
	    /// device's PinmuxNumberOfModes. Every line is processed; none are filtered by prefix. The
	    /// pad is found by its mode 0 signal name, and the remainder follows the same mark, reset
	    /// and report scheme as the v1.1 loader.
	    /// </summary>
	    private void ReadDesignStateFile_v1_0(ArrayList LineColl, String ErrorFile)
	    {
	        StreamWriter writer = null;
	        CPadParamState State = null;
	        CMuxItem Mux = null;
	        CPad oPad = null;
	        String sSig = "";
	        int PadIndex = 0;
	        int i = 0;
	        int j = 0;
	        bool bErrorOccurred = false;
	        bool bFoundMissingPinmuxData = false;
	        bool bFoundUnNecessaryPinmuxData = false;
	        bool[] bPadProcessed = new bool[m_Pads.Count];
	        int k = 0;

	        int iPad = 0;
	        int iMode = 0;
	        int iParam = 0;

	        for (iPad = 0; iPad < m_Pads.Count; iPad++)
	        {
	            bPadProcessed[iPad] = false;
	        }
	        String[] Subdiv;
	        CMuxItem[] Imported;

	        //for each line in the file
	        foreach (String Line in LineColl)
	        {
	            Subdiv = Line.Split(' ');
	            sSig = Subdiv[0];
	            //find the pad object based on its name
	            PadIndex = FindPadByName(m_Pads, sSig);

	            if (PadIndex == -1)
	            {
	                if (!bErrorOccurred)
	                {
	                    writer = new StreamWriter(ErrorFile);
	                    bErrorOccurred = true;
	                }
	                bFoundUnNecessaryPinmuxData = true;
	                String S3 = String.Format("Error: Mode 0 signal name \"{0}\" in design file not found in device model.", sSig);
	                writer.Write(S3 + "\r\n");
	            }
	            else if (PadIndex == -2)
	            {
	                if (!bErrorOccurred)
	                {
	                    writer = new StreamWriter(ErrorFile);
	                    bErrorOccurred = true;
	                }
	            }
	            else
	            {
	                // Unlike v1.1, there is no mode count in the line. It must carry at least M
	                // state tokens right after the name, and tokens 1..M map directly to modes
	                // 0..M-1.
	                Imported = new CMuxItem[m_oPinmuxConfig.PinmuxNumberOfModes];
	                for (i = 0; i < m_oPinmuxConfig.PinmuxNumberOfModes; i++)
	                {
	                    Imported[i] = new CMuxItem();
	                    Imported[i].State = Imported[i].StringToState(Subdiv[i+1]);
	                }

	                Imported[0].PadFcn = sSig;
	                oPad = (CPad) m_Pads[PadIndex];
	                ImportFilterMuxItemStates(Imported, ErrorFile, ref oPad, ref bErrorOccurred, ref writer);
	                ImportApplyMuxItemStates(ErrorFile, ref oPad, ref bErrorOccurred, ref writer);
	                // j is the number of trailing param tokens. For example, with M=8 and a line
	                // of 13 tokens (1 name, 8 states, 4 params), j = 13 - 8 - 1 = 4.
	                j = Subdiv.Length - m_oPinmuxConfig.PinmuxNumberOfModes - 1;
	                k = 0;

	                // A line with exactly four params fills params 1..4, and param 0 is derived
	                // afterwards. For k=1 the index M+(k-1)+1 is M+1, the first token after the
	                // states.
	                if (j == 4)
	                {
                        k = 1;
                        State = oPad.GetParamState(k);
                        State.Value = Convert.ToInt32(Subdiv[m_oPinmuxConfig.PinmuxNumberOfModes + (k - 1) + 1]);
                        k = 2;
                        State = oPad.GetParamState(k);
                        State.Value = Convert.ToInt32(Subdiv[m_oPinmuxConfig.PinmuxNumberOfModes + (k - 1) + 1]);
                        k = 3;
                        State = oPad.GetParamState(k);
                        State.Value = Convert.ToInt32(Subdiv[m_oPinmuxConfig.PinmuxNumberOfModes + (k - 1) + 1]);
                        k = 4;
                        State = oPad.GetParamState(k);
                        State.Value = Convert.ToInt32(Subdiv[m_oPinmuxConfig.PinmuxNumberOfModes + (k - 1) + 1]);

                        // The pad state and mux select must be computed before param 0, because
                        // param 0 depends on CurrMuxSelect.
                        oPad.State = oPad.CalculateState();
                        oPad.CurrMuxSelect = oPad.CalculateCurrMuxSelectFromMuxItems();
                        k = 0;
                        State = oPad.GetParamState(k);
                        // Param 0 becomes 1 when no mux mode is selected (-1) or the selected
                        // item's direction is anything but Output, and 0 when it is Output.
                        if (oPad.CurrMuxSelect == -1)
                        {
                            State.Value = 1;
                        }
                        else
                        {
                            Mux = oPad.GetMuxItem(oPad.CurrMuxSelect);
                            if (Mux.Direction == e_SignalDirection.Output)
                            {
                                State.Value = 0;
                            }
                            else
                            {
                                State.Value = 1;
                            }
                        }
	                }
	                else
	                {
	                    // Any other count reads NumberOfPadParams values from token M+1+k, so the
	                    // line must hold at least that many params.
	                    k = 0;
	                    for (; k < m_oPinmuxConfig.NumberOfPadParams; k++)
	                    {
	                        State = oPad.GetParamState(k);
	                        State.Value = Convert.ToInt32(Subdiv[m_oPinmuxConfig.PinmuxNumberOfModes + k + 1]);
	                    }
	                    oPad.State = oPad.CalculateState();
	                    oPad.CurrMuxSelect = oPad.CalculateCurrMuxSelectFromMuxItems();
	                }

	                bPadProcessed[PadIndex] = true;
	            }
	        }

	        // This is the same fallback as in the v1.1 loader, but the report names a pad only by
	        // its mode 0 signal, not by its ball locations.
	        for (iMode = 0; iMode < m_Pads.Count; iMode++)
	        {
	            if (!bPadProcessed[iMode])
	            {
	                oPad = (CPad) m_Pads[iMode];
	                Mux = oPad.GetMuxItem(0);

	                oPad.ForcePadStateFromMuxMode(oPad.ResetMuxMode);

	                for (iParam = 0; iParam < m_oPinmuxConfig.NumberOfPadParams; iParam++)
	                {
	                    State = oPad.GetParamState(iParam);
	                    State.Reset();
	                }

	                if (!bErrorOccurred)
	                {
	                    writer = new StreamWriter(ErrorFile);
	                    bErrorOccurred = true;
	                }
	                bFoundMissingPinmuxData = true;
                    String S2 = String.Format("Error: Ball with mode 0 signal name \"{0}\" in device model was not configured by design file.  Ball will be set to POR state.", Mux.PadFcn);
	                writer.Write(S2 + "\r\n");
	            }
	        }

	        foreach (CInterface oInterface in m_Interfaces)
	        {
	            oInterface.State = oInterface.CalculateState(false);
	        }

	        if (bErrorOccurred)
	        {
	            writer.Flush();
	            writer.Close();

	            String S = "Errors occurred loading design file.  ";
	            if (bFoundMissingPinmuxData)
	            {
	                S += "Input file did not have information to configure all ball settings.  ";
	            }
	            if (bFoundUnNecessaryPinmuxData)
	            {
	                S += "Input file had settings for balls that do not exist in the current device model.  ";
	            }
	            S += "See error report file: \"" + ErrorFile + "\".";

	            MessageBox.Show(S);
	        }

	    }
	    /// <summary>
	    /// Builds a per-package description for the error report. For two packages P1 and P2 it
	    /// yields "P1 Pkg = A1 / B2  P2 Pkg = C3 / D4  ", with bottom and top ball for each.
	    /// </summary>
	    String GetBallLocString(CPad oPad)
	    {
	        String S = "";
	        for (int iPkg = 0; iPkg < m_oPinmuxConfig.NumberOfPkgs; iPkg++)
	        {
	            S += m_oPinmuxConfig.PkgNames[iPkg] + " Pkg = " + oPad.GetBottomBallLoc(iPkg) + " / " + oPad.GetTopBallLoc(iPkg) + "  ";
	        }
	        return S;
	    }

	    /// <summary>
	    /// Reconciles the imported state of each mode with the device model and sets the result on
	    /// the pad's mux items. A mode the device marks Reserved stays Reserved. At the safe-mode
	    /// index, a safe-mode keyword item keeps only SafeModeSelected and turns Conflict,
	    /// PadFcnSelected, IosetViolation and Reserved into NotSelected; an Unselected import is
	    /// not among the switch cases, so that item's state is left as it was. Elsewhere, an
	    /// imported Reserved becomes NotSelected, and any other state is copied. Each change the
	    /// device forces is written as an INFO line.
	    /// </summary>
	    void ImportFilterMuxItemStates(CMuxItem[] Imported, String ErrorFile, ref CPad oPad,
	        ref bool bFirstErrorOccurred, ref StreamWriter writer)
	    {
	        CMuxItem Mux;
	        CMuxItem SafeMux = null;
	        int i;

	        String S;
	        bool useSafeMode;

	        // Imported has PinmuxNumberOfModes entries.
	        for (i = 0; i < Imported.Length; i++)
	        {
	            // Imported has PinmuxNumberOfModes entries, so i covers every device mode and
	            // GetMuxItem(i) must accept each of them.
	            Mux = oPad.GetMuxItem(i);
	            //if this mode is reserved, set Pininfo to reserved, regardless of design file
	            if (Mux.State == e_MuxItemState.Reserved)
	            {
	                if (Imported[i].State != e_MuxItemState.Reserved)
	                {
	                    if (!bFirstErrorOccurred)
	                    {
	                        writer = new StreamWriter(ErrorFile);
	                        bFirstErrorOccurred = true;
	                    }
	                    S = String.Format(
	                        "INFO: At row {0} in GUI, Importing Mode 0 Name \"{1}\"  for Mux Mode {2}.  \"{3}\" in design file was changed to \"Reserved\" to match current device model.", oPad.PadIndex + 1, Imported[0].PadFcn, i, Imported[i].State);
                        writer.Write(S + "\r\n");
	                }
	                // Reserved is assigned whether or not the file agreed; only the mismatch case
	                // is logged.
	                Mux.State = e_MuxItemState.Reserved;
	            }
	            else
	            {
	                // This case applies only to the one mode at PinmuxSafeModeIndex whose item is
	                // a safe-mode keyword. A non-keyword item at that index falls to the general
	                // rules below.
	                if (i == m_oPinmuxConfig.PinmuxSafeModeIndex && Mux.IsSafeModeKeyword)
	                {
	                    switch (Imported[i].State)
	                    {
	                        case e_MuxItemState.Conflict:
	                        case e_MuxItemState.PadFcnSelected:
	                        case e_MuxItemState.IosetViolation:
	                        case e_MuxItemState.NotSelected:
	                        case e_MuxItemState.Reserved:
	                            Mux.State = e_MuxItemState.NotSelected;
	                            if (Imported[i].State != e_MuxItemState.NotSelected)
	                            {
	                                if (!bFirstErrorOccurred)
	                                {
	                                    writer = new StreamWriter(ErrorFile);
	                                    bFirstErrorOccurred = true;
	                                }
	                                S = String.Format(
	                                    "INFO: At row {0} in GUI, Importing Mode 0 Name \"{1}\" for Mux Mode {2}. \"{3}\" in design file was changed to \"{4}\" to match current device model.", oPad.PadIndex + 1, Imported[0].PadFcn, i,
	                                    Imported[i].State, Mux.State);
                                    writer.Write(S + "\r\n");

	                            }
	                            break;
	                        case e_MuxItemState.SafeModeSelected:
	                            Mux.State = e_MuxItemState.SafeModeSelected;
	                            break;
	                    }
	                }
	                else
	                {
	                    if (Imported[i].State == e_MuxItemState.Reserved)
	                    {
	                        Mux.State = e_MuxItemState.NotSelected;
	                        if (!bFirstErrorOccurred)
	                        {
	                            writer = new StreamWriter(ErrorFile);
	                            bFirstErrorOccurred = true;
	                        }
	                        S = String.Format("INFO: At row {0} in GUI, Importing Mode 0 Name \"{1}\" for Mux Mode {2}. \"Reserved\" in design file was changed to \"Not Selected\" to match current device model.", oPad.PadIndex + 1, Imported[0].PadFcn, i);
                            writer.Write(S + "\r\n");
	                    }
	                    else
	                    {
	                        Mux.State = Imported[i].State;
	                    }
	                }
	            }
	        }
	        // Without a configured safe-mode index, the second pass is skipped and the states from
	        // the first pass stand.
	        if (m_oPinmuxConfig.PinmuxSafeModeIndex == -1)
	        {
	            return;
	        }
	        //filter SafeModeSelected
	        if (oPad.SafeModeSelect != -1)
	        {
	            // SafeMux stays null when the pad has no safe-mode selection (-1), and then the
	            // second pass changes nothing.
	            SafeMux = oPad.GetMuxItem(oPad.SafeModeSelect);
	        }
	        //if everything else is ok, set SafeModeSelected to the according value
	        for (i = 0, useSafeMode = true; i < Imported.Length && useSafeMode; i++)
	        {
	            // The loop stops at the first other mode that is Unselected, IosetViolation or
	            // PadFcnSelected, so useSafeMode stays true only if no mode besides SafeModeSelect
	            // is in one of those states.
	            Mux = oPad.GetMuxItem(i);
	            if (i != oPad.SafeModeSelect)
	            {
	                if (Mux.State == e_MuxItemState.Unselected ||
	                    Mux.State == e_MuxItemState.IosetViolation ||
	                    Mux.State == e_MuxItemState.PadFcnSelected)
	                {
	                    useSafeMode = false;
	                }
	            }
	        }
	        // If no other mode blocks it, the safe-mode item is selected: as SafeModeSelected when
	        // it is a keyword, and as PadFcnSelected when it is a real function.
	        if (SafeMux != null)
	        {
	            if (useSafeMode)
	            {
	                if (SafeMux.IsSafeModeKeyword)
	                {
	                    SafeMux.State = e_MuxItemState.SafeModeSelected;
	                }
	                else
	                {
	                    SafeMux.State = e_MuxItemState.PadFcnSelected;
	                }
	            }
	        }
	        // If another mode blocks the safe mode, the safe-mode item is turned off.
	        if (SafeMux != null && !useSafeMode)
	        {
	            SafeMux.State = e_MuxItemState.NotSelected;
	        }
	    }
	    /// <summary>
	    /// Pushes the filtered mux item states into the pad. Reserved modes are skipped.
	    /// NotSelected turns the mode off with ChangePadState(i, false), and every other state
	    /// turns it on. It must run after ImportFilterMuxItemStates, whose results it reads.
	    /// </summary>
	    void ImportApplyMuxItemStates(String ErrorFile, ref CPad oPad, ref bool bFirstErrorOccurred, ref StreamWriter writer)
	    {
	        int i;
	        CMuxItem oMux;
	        //apply MuxItemStates before proceeding
	        for (i = 0; i < m_oPinmuxConfig.PinmuxNumberOfModes; i++)
	        {
	            oMux = oPad.GetMuxItem(i);
	            if (oMux.State != e_MuxItemState.Reserved)
	            {
	                if (oMux.State == e_MuxItemState.NotSelected)
	                {
	                    oPad.ChangePadState(i, false);
	                }
	                else
	                {
	                    oPad.ChangePadState(i, true);
	                }
	            }
	        }
	    }

        /// <summary>
        /// Returns the index of the first pad whose mode 0 PadFcn equals Name, or -1. The
        /// comparison is ordinal and case-sensitive; the local named sBallLoc holds the function
        /// name.
        /// </summary>
        int FindPadByName(ArrayList List, String Name)
        {
            int i = 0;
            String sBallLoc = "";

            CPad oPad = null;
            CMuxItem Mux = null;
            for (i = 0; i < List.Count; i++)
            {
                oPad = (CPad) List[i];
                Mux = oPad.GetMuxItem(0);
                sBallLoc = Mux.PadFcn;
                if (sBallLoc == Name)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Parses BallLoc, aligns it with the device's package list, and returns the first pad
        /// whose bottom and top ball match in every package, or -1. A package the file omits
        /// becomes "*" and matches any ball. For example, with device packages [P1,P2] and a file
        /// giving only "P1 A1 B2", the first pad whose P1 balls are A1/B2 is returned.
        /// </summary>
        int FindPadByPackage(ArrayList List, String BallLoc, ref bool bErrorReported)
        {
            CPad oPad = null;

            int NumPkgs = 0;
            String[] PkgNames;
            String[] BottomBalls;
            String[] TopBalls;

            int NumSearchPkgs = 0;
            String[] SearchPkgNames;
            String[] SearchBottomBalls;
            String[] SearchTopBalls;

            String sBottomBall = "";
            String sTopBall = "";
            bool bFoundBottomLoc = false;
            bool bFoundTopLoc = false;
            bool bFoundPkgMatch = false;
            bool bAllPkgMatch = true;

            int i;
            int j;

            //load the information into a structure
            ImportLoadPkgStruct(BallLoc, out NumPkgs, out PkgNames, out BottomBalls, out TopBalls);

            //convert the structure to correspond to the current pkg settings and wildcards
            ImportMakeSearchPkgStruct(NumPkgs, PkgNames, BottomBalls, TopBalls, out NumSearchPkgs, out SearchPkgNames, out SearchBottomBalls, out SearchTopBalls, ref bErrorReported);

            //for every pad in the list of pads
            for (i = 0; i < List.Count; i++)
            {
                //Check for a match
                oPad = (CPad) List[i];
                // The flags reset for each pad. A mismatch in any package rejects the pad, though
                // the remaining packages are still checked.
                bAllPkgMatch = true;
                for (j = 0; j < NumSearchPkgs; j++)
                {
                    bFoundBottomLoc = false;
                    bFoundTopLoc = false;
                    bFoundPkgMatch = false;
                    // Index j works here because the search arrays follow the device's package
                    // order, the same order GetBottomBallLoc and GetTopBallLoc take.
                    sBottomBall = oPad.GetBottomBallLoc(j);
                    sTopBall = oPad.GetTopBallLoc(j);
                    if (SearchBottomBalls[j] == "*" || sBottomBall == SearchBottomBalls[j])
                    {
                        bFoundBottomLoc = true;
                    }
                    if (SearchTopBalls[j] == "*" || sTopBall == SearchTopBalls[j])
                    {
                        bFoundTopLoc = true;
                    }
                    if (bFoundBottomLoc)
                    {
                        if (bFoundTopLoc)
                        {
                            bFoundPkgMatch = true;
                        }
                    }
                    if (!bFoundPkgMatch)
                    {
                        bAllPkgMatch = false;
                    }
                }

                // Only the first full match is returned, so if two pads share locations in every
                // package, the later one is never found.
                if (bAllPkgMatch)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Parses "N name bottom top ..." into three arrays of length N. For "1 P1 A1 B2 ", the
        /// split gives 5 tokens, which is at least 3*1+1, so PkgNames[0]="P1", BottomBalls[0]="A1"
        /// and TopBalls[0]="B2".
        /// </summary>
        void ImportLoadPkgStruct(
            String BallLoc,
            out int NumPkgs,
            out String[] PkgNames,
            out String[] BottomBalls,
            out String[] TopBalls)
        {
            NumPkgs = 0;
            PkgNames = null;
            BottomBalls = null;
            TopBalls = null;

            int sum;

            //ignore empty strings
            if (BallLoc.Length == 0)
            {
                // An empty string returns NumPkgs 0 and null arrays.
                return;
            }

            //first break it up into words based on ' ' delimiter
            String[] Subdiv = BallLoc.Split(' ');

            //number of pkg types pkgs in first word
            NumPkgs = Convert.ToInt32(Subdiv[0]);

            //if there are not 3n+1 words in the line, abort
            if (Subdiv.Length < (3 * NumPkgs) + 1)
            {
                // With too few words, NumPkgs keeps the parsed count while the arrays stay null.
                return;
            }

            //otherwise allocate the arrays
            PkgNames = new String[NumPkgs];
            BottomBalls = new String[NumPkgs];
            TopBalls = new String[NumPkgs];

            //load the data structure
            for (int j = 0; j < NumPkgs; j++)
            {
                // Package j's triplet starts at token 3j+1, just after the leading count.
                sum = (3 * j) + 1;
                PkgNames[j] = Subdiv[sum++];
                BottomBalls[j] = Subdiv[sum++];
                TopBalls[j] = Subdiv[sum++];
            }

        }
        /// <summary>
        /// Builds search arrays in the device's package order. Each entry defaults to "*" for both
        /// balls and is overwritten by the import entry with the same name; if a name appears
        /// twice, the later one wins. On a call where bReportedError is still false, it shows
        /// message boxes for imported packages unknown to the device and for device packages absent
        /// from the import. It sets the flag only when a box is shown, so a given load reports at
        /// most once.
        /// </summary>
        void ImportMakeSearchPkgStruct(
            int ImportNumPkgs,
            String[] ImportPkgNames,
            String[] ImportBottomBalls,
            String[] ImportTopBalls,
            out int SearchNumPkgs,
            out String[] SearchPkgNames,
            out String[] SearchBottomBalls,
            out String[] SearchTopBalls,
            ref bool bReportedError)
        {
            int i = 0;
            int j = 0;
            bool bFoundMatch;

            ArrayList ImportPkgsNotInCurrPkgs = new ArrayList();
            ArrayList CurrPkgsNotInImport = new ArrayList();

            // The output size is the device's package count, not the import's, so FindPadByPackage
            // can index by device package.
            SearchNumPkgs = m_oPinmuxConfig.NumberOfPkgs;
            SearchPkgNames = new String[SearchNumPkgs];
            SearchBottomBalls = new String[SearchNumPkgs];
            SearchTopBalls = new String[SearchNumPkgs];
            bool[] PkgMatch = new bool[SearchNumPkgs];

            for (i = 0; i < SearchNumPkgs; i++)
            {
                PkgMatch[i] = false;
            }

            for (i = 0; i < SearchNumPkgs; i++)
            {
                SearchPkgNames[i] = m_oPinmuxConfig.PkgNames[i];
                // The wildcard makes a package the file does not mention match every pad.
                SearchBottomBalls[i] = "*";
                SearchTopBalls[i] = "*";
            }

            for (i = 0; i < ImportNumPkgs; i++)
            {
                bFoundMatch = false;
                for (j = 0; j < SearchNumPkgs; j++)
                {
                    // The inner loop does not break, so every device package with this name takes
                    // the imported locations.
                    if (SearchPkgNames[j] == ImportPkgNames[i])
                    {
                        SearchBottomBalls[j] = ImportBottomBalls[i];
                        SearchTopBalls[j] = ImportTopBalls[i];
                        PkgMatch[j] = true;
                        bFoundMatch = true;
                    }
                }
                // Import packages with no device counterpart are collected for the message, and
                // their locations are dropped.
                if (!bFoundMatch)
                {
                    ImportPkgsNotInCurrPkgs.Add(ImportPkgNames[i]);
                }
            }

            // Once either message has been shown, later lines of the same load skip both checks.
            if (!bReportedError)
            {
                if (ImportPkgsNotInCurrPkgs.Count > 0)
                {
                    bReportedError = true;
                    String S = "INFO: Pkg type(s): "; 
                    for (i = 0; i < ImportPkgsNotInCurrPkgs.Count; i++)
                    {
                        S += String.Format("{0} ", (String) ImportPkgsNotInCurrPkgs[i]);
                    }
                    S += "from imported design file do not exist in the current device model.  Ball location info for those pkg type(s) will be ignored.";
                    MessageBox.Show(S);
                }

                for (i = 0; i < SearchNumPkgs; i++)
                {
                    if (!PkgMatch[i])
                    {
                        CurrPkgsNotInImport.Add(SearchPkgNames[i]);
                    }
                }
                if (CurrPkgsNotInImport.Count > 0)
                {
                    bReportedError = true;
                    String S = "INFO: Ball locations for pkg type(s): ";
                    for (i = 0; i < CurrPkgsNotInImport.Count; i++)
                    {
                        S += String.Format("{0} ", (String) CurrPkgsNotInImport[i]);
                    }
                    S += "are not specified in the imported design file.";
                    MessageBox.Show(S);
                }
            }
        }
        /// <summary>
        /// Returns the position of sPkgName in the device's package list, or -1 if it is absent.
        /// </summary>
        int FindPkgIndex(String sPkgName)
        {
            for (int i = 0; i < m_oPinmuxConfig.NumberOfPkgs; i++)
            {
                if (m_oPinmuxConfig.PkgNames[i] == sPkgName)
                {
                    return i;
                }
            }

            return -1;
        }

	    /// <summary>
	    /// Returns the index of the first IO power supply description whose DomainName equals
	    /// sDomain, or -1 if none does.
	    /// </summary>
	    int IoPwrFindDomainIndex(String sDomain)
	    {
	        int i = 0;
	        CIoPwrSupplyDesc oIoPwrSupplyDesc = null;
	        for (; i < m_oPinmuxConfig.IoPwrNumSupplyDesc; i++)
	        {
	            oIoPwrSupplyDesc = m_oPinmuxConfig.IoPwrSupplyDesc[i];
	            if (oIoPwrSupplyDesc.DomainName == sDomain)
	            {
	                return i;
	            }
	        }

	        return -1;
	    }

	    /// <summary>
	    /// Maps a voltage string to an index in supply iSupply's voltage list. It returns -1 for
	    /// the literal "?V", -2 for a string the supply does not list, and the index otherwise, so
	    /// callers can tell the two failures apart. iSupply must be a valid supply index.
	    /// </summary>
	    int IoPwrConvertStringToVoltageIndex(int iSupply, String sVoltage)
	    {
	        int i = 0;
	        if (sVoltage == "?V")
	        {
	            return -1;
	        }

	        CIoPwrSupplyDesc oIoPwrSupplyDesc = null;
	        oIoPwrSupplyDesc = m_oPinmuxConfig.IoPwrSupplyDesc[iSupply];
	        i = oIoPwrSupplyDesc.GetVoltageIndex(sVoltage);

	        // The supply's -1 is remapped to -2 so that it cannot be mistaken for the "?V" result.
	        if (i == -1)
	        {
	            return -2;
	        }

	        return i;
	    }
		
        /// <summary>
        /// Allocates Size-by-mode selection arrays, marks every cell selectable, builds the row and
        /// cell context menus, and then locks reserved and safe-mode keyword cells. Size must be at
        /// least m_Pads.Count, and grid row order must match m_Pads, because the arrays are indexed
        /// by pad position.
        /// </summary>
        public void InitSelectionTracker(int Size)
        {
            CMuxItem Mux;
            int SafeKeyRow = 0;
            m_Selections.bSelectedRows = new bool[Size];
            m_Selections.bSelectedCells = new bool[Size, m_oPinmuxConfig.PinmuxNumberOfModes];
            m_Selections.bSelectableCells = new bool[Size, m_oPinmuxConfig.PinmuxNumberOfModes];
            for (int i = 0; i < Size; i++)
            {
                m_Selections.bSelectedRows[i] = false;
                for (int j = 0; j < m_oPinmuxConfig.PinmuxNumberOfModes; j++)
                {
                    m_Selections.bSelectedCells[i, j] = false;
                    // Every cell starts selectable; the pad loop below clears only the locked
                    // ones.
                    m_Selections.bSelectableCells[i, j] = true;
                }
            }
            m_Selections.bAnyRowsSelected = false;
            m_Selections.bAnyCellsSelected = false;

            m_Selections.RowItem = new ToolStripMenuItem();
            m_Selections.RowItem.Size = new System.Drawing.Size(179, 22);
            m_Selections.RowItem.Checked = false;
            m_Selections.RowItem.Text = "Edit Selected Pad Configs";
            m_Selections.RowItem.Click += new System.EventHandler(this.OnMainViewContextMenuEditPadConfigs);

            m_Selections.RowStrip = new ContextMenuStrip();
            m_Selections.RowStrip.Size = new System.Drawing.Size(180, 90);
            m_Selections.RowStrip.Name = "Row menu strip";
            m_Selections.RowStrip.Items.AddRange(new ToolStripItem[] { m_Selections.RowItem });

            m_Selections.CellItem = new ToolStripMenuItem();
            m_Selections.CellItem.Size = new System.Drawing.Size(179, 22);
            m_Selections.CellItem.Checked = false;
            m_Selections.CellItem.Text = "Change Selected Mux Mode Cells";
            m_Selections.CellItem.Click += new System.EventHandler(this.OnMainViewContextMenuChangeState);

            m_Selections.CellStrip = new ContextMenuStrip();
            m_Selections.CellStrip.Size = new System.Drawing.Size(180, 90);
            m_Selections.CellStrip.Name = "Cell menu strip";
            m_Selections.CellStrip.Items.AddRange(new ToolStripItem[] { m_Selections.CellItem });

            // No context menu is shown until OnSelectionChanged finds a row or cell selection.
            dataGridView1.ContextMenuStrip = null;

            foreach (CPad oPad in m_Pads)
            {
                for (int i = 0; i < m_oPinmuxConfig.PinmuxNumberOfModes; i++)
                {
                    Mux = oPad.GetMuxItem(i);

                    // These cells match the modes the import filter pins: Reserved items, and the
                    // safe-mode keyword at PinmuxSafeModeIndex.
                    if (Mux.State == e_MuxItemState.Reserved ||
                        (i == m_oPinmuxConfig.PinmuxSafeModeIndex && Mux.IsSafeModeKeyword))
                    {
                        SetNonSelectableCell(SafeKeyRow, i);
                    }
                }
                // SafeKeyRow is the pad's position in m_Pads and so its grid row.
                ++SafeKeyRow;
            }

        }
		
		
		
	    /// <summary>
	    /// Keeps row and mux-cell selections exclusive and picks the matching context menu. Rows
	    /// count as selected through their Status cell. BallLoc, IoPower and locked mode cells are
	    /// forced unselected first, so they never join a selection.
	    /// </summary>
	    private void OnSelectionChanged(object sender, EventArgs e)
	    {
	        DataGridViewCell Cell = null;
	        DataGridView Grid = dataGridView1;
	        int i = 0;
	        bool bSubRowsWereSelected = m_Selections.bAnyRowsSelected;
	        bool bSubCellsWereSelected = m_Selections.bAnyCellsSelected;
	        int NumRows = m_Pads.Count;

	        // With at most one grid row, it returns before any selection array is touched.
	        if (Grid.Rows.Count <= 1)
	        {
	            return;
	        }

	        //deselect cells 1 and 2 and the non-selectable mode cells in each row
	        for (i = 0; i < NumRows; i++)
	        {
	            // Only the first m_Pads.Count rows are scanned, so the grid must hold at least
	            // that many rows.
	            Cell = Grid.Rows[i].Cells[(int)e_ColumnIndex.BallLoc];
	            Cell.Selected = false;
	            Cell = Grid.Rows[i].Cells[(int)e_ColumnIndex.IoPower];
	            Cell.Selected = false;
	            for (int j = 0; j < m_oPinmuxConfig.PinmuxNumberOfModes; j++)
	            {
	                Cell = Grid.Rows[i].Cells[j + (int)e_ColumnIndex.FirstMuxMode];
	                if (!IsSelectableCell(i, j))
	                {
	                    Cell.Selected = false;
	                }
	            }
	        }

	        //decide if any rows were selected
	        m_Selections.bAnyRowsSelected = false;
	        for (i = 0; i < NumRows; i++)
	        {
	            // A row counts as selected when its Status cell is selected.
	            Cell = Grid.Rows[i].Cells[(int)e_ColumnIndex.Status];
	            if (Cell.Selected)
	            {
	                m_Selections.bAnyRowsSelected = true;
	                m_Selections.bSelectedRows[i] = true;
	            }
	            else
	            {
	                m_Selections.bSelectedRows[i] = false;
	            }
	        }
	        //decide if any cells were selected
	        m_Selections.bAnyCellsSelected = false;
	        for (i = 0; i < NumRows; i++)
	        {
	            for (int j = 0; j < m_oPinmuxConfig.PinmuxNumberOfModes; j++)
	            {
	                Cell = Grid.Rows[i].Cells[j + (int)e_ColumnIndex.FirstMuxMode];
	                if (Cell.Selected)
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

	        //set the context menu strip
	        if (!m_Selections.bAnyRowsSelected && !m_Selections.bAnyCellsSelected)
	        {
	            // Nothing is selected, so there is no context menu.
	            Grid.ContextMenuStrip = null;
	            return;
	        }
	        if (m_Selections.bAnyRowsSelected && !m_Selections.bAnyCellsSelected)
	        {
	            Grid.ContextMenuStrip = m_Selections.RowStrip;
	            return;
	        }
	        if (!m_Selections.bAnyRowsSelected && m_Selections.bAnyCellsSelected)
	        {
	            Grid.ContextMenuStrip = m_Selections.CellStrip;
	            return;
	        }
	        // Both kinds are now selected. If rows were selected before this change, the newly
	        // added cells win, so the rows are cleared and the cell menu shown. For example,
	        // selecting rows and then ctrl-clicking a mode cell keeps only the cell.
	        if (bSubRowsWereSelected)
	        {
	            DeselectDataGridViewRows(Grid);
	            Grid.ContextMenuStrip = m_Selections.CellStrip;
	            m_Selections.bAnyRowsSelected = false;
	            return;
	        }
	        // If cells were selected before, the newly added rows win instead.
	        if (bSubCellsWereSelected)
	        {
	            DeselectDataGridViewCells(Grid);
	            Grid.ContextMenuStrip = m_Selections.RowStrip;
	            m_Selections.bAnyCellsSelected = false;
	            return;
	        }
	        // If neither was selected before and both appeared at once, cells are kept and rows
	        // dropped.
	        DeselectDataGridViewRows(Grid);
	        Grid.ContextMenuStrip = m_Selections.CellStrip;
	        m_Selections.bAnyRowsSelected = false;
	    }
	    /// <summary>
	    /// Edits the pad params of every row marked in the row selection, passing IsRowSelected as
	    /// the row filter.
	    /// </summary>
	    private void OnMainViewContextMenuEditPadConfigs(System.Object sender, System.EventArgs e)
	    {
	        MainViewEditPadConfig(IsRowSelected);
	    }
	    // context menu click event
	    private void OnMainViewContextMenuChangeState(System.Object sender, System.EventArgs e)
	    {
	        // Replays the double-click handler once for each selected mux cell. Column
	        // FirstMuxMode+i maps to mode i and row j to pad j, and the windows and status bar
	        // refresh once at the end instead of after every cell.
	        int NumPins = m_Pads.Count;
	        DataGridViewCellEventArgs args;

	        for (int i = 0; i < m_oPinmuxConfig.PinmuxNumberOfModes; i++)
	        {
	            for (int j = 0; j < NumPins; j++)
	            {
	                if (IsCellSelected(j, i))
	                {
	                    args = new DataGridViewCellEventArgs(i + (int)e_ColumnIndex.FirstMuxMode, j);
	                    OnMainDataGridViewDoubleClick_Work(dataGridView1, args);
	                }
	            }
	        }

	        UpdateAllWindows();
	        UpdateStatusBar();
	    }
	    // IsPadRowSelected tells which main grid rows to edit.
	    void MainViewEditPadConfig(Func<int, bool> IsPadRowSelected)
	    {
	        int Size;
	        int i = 0;
	        int[] Values = new int[m_oPinmuxConfig.NumberOfPadParams];
	        int[] SaveValues = new int[m_oPinmuxConfig.NumberOfPadParams];

	        int Init = 0;
	        bool bFirst = true;
	        bool bSame = true;
	        bool bAtLeastOneSelected = false;
	        CPadParamState State = null;
	        CPadParamDesc ParamDesc = null;
	        Size = m_Pads.Count;
	        // The dialog opens only if at least one row passes the filter.
	        for (i = 0; i < Size; i++)
	        {
	            if (IsPadRowSelected(i))
	            {
	                bAtLeastOneSelected = true;
	            }
	        }
	        if (!bAtLeastOneSelected)
	        {
	            return;
	        }

	        //for each pad param state, load in initial value for the form control
	        for (int j = 0; j < m_oPinmuxConfig.NumberOfPadParams; j++)
	        {
	            // -1 marks a param whose value differs among the selected pads. For example,
	            // values 2 and 2 give 2, while 2 and 3 give -1.
	            Values[j] = -1;
	            i = 0;
	            bSame = true;
	            bFirst = true;
	            // i counts positions in m_Pads so that IsPadRowSelected can index by pad row.
	            foreach (CPad curr_pad in m_Pads)
	            {
	                if (IsPadRowSelected(i))
	                {
	                    State = curr_pad.GetParamState(j);
	                    if (bFirst)
	                    {
	                        Init = State.Value;
	                        bFirst = false;
	                    }

	                    if (State.Value != Init)
	                    {
	                        bSame = false;
	                    }
	                }
	                i = i + 1;
	            }
	            if (bSame)
	            {
	                Values[j] = Init;
	            }
	        }

	        // The dialog is disposed when the using block ends, including the early return on
	        // Cancel.
	        using (FormPadConfig oForm = new FormPadConfig())
	        {
	            for (int k = 0; k < m_oPinmuxConfig.NumberOfPadParams; k++)
	            {
	                ParamDesc = m_oPinmuxConfig.GetParamDesc(k);
	                oForm.SetGuiControlText(ParamDesc.GuiControlIndex, ParamDesc.ValueNamesGui);
	                oForm.SetGuiControlLabel(ParamDesc.GuiControlIndex, ParamDesc.Name);
	                oForm.SetVisible(ParamDesc.GuiControlIndex, ParamDesc.IsVisible);
	                // Values[k] is set on the control named by the param's GuiControlIndex, so the
	                // dialog shows a common value or -1 for mixed values.
	                oForm.SetState(ParamDesc.GuiControlIndex, Values[k]);
	            }
	            DialogResult ClickResult = oForm.ShowDialog();

	            // Cancel returns without touching any pad, and the windows are not refreshed.
	            if (ClickResult == DialogResult.Cancel)
	            {
	                return;
	            }

	            for (int p = 0; p < m_oPinmuxConfig.NumberOfPadParams; p++)
	            {
	                ParamDesc = m_oPinmuxConfig.GetParamDesc(p);
	                SaveValues[p] = oForm.GetState(ParamDesc.GuiControlIndex);
	                // A control that returns -1 leaves that param unchanged on every selected pad.
	                // Any other value is written to all of them.
	                if (SaveValues[p] != -1)
	                {
	                    i = 0;
	                    foreach (CPad curr_pad in m_Pads)
	                    {
	                        if (IsPadRowSelected(i))
	                        {
	                            State = curr_pad.GetParamState(p);
	                            State.Value = SaveValues[p];
	                        }
	                        i = i + 1;
	                    }
	                }
	            }

	            UpdateAllWindows();
	        }
	    }
        /// <summary>
        /// Clears the Status cell selection and the bSelectedRows flag for each pad row. It leaves
        /// bAnyRowsSelected alone; OnSelectionChanged clears that flag itself after calling this.
        /// </summary>
        public void DeselectDataGridViewRows(DataGridView Grid)
        {
            DataGridViewCell Cell = null;
            int i = 0;
            int NumRows = m_Pads.Count;
            for (i = 0; i < NumRows; i++)
            {
                Cell = Grid.Rows[i].Cells[(int)e_ColumnIndex.Status];
                Cell.Selected = false;
                m_Selections.bSelectedRows[i] = false;
            }
        }

	}
}
