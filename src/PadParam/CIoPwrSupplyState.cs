/*
 * Records which IO power supplies each package uses, as a package-by-supply grid of flags, plus
 * one integer setting per supply. The constructor sizes both arrays from its two counts and fills
 * them. The accessors then read or write single cells by index. Indices must lie between zero and
 * the count minus one, or the array access throws.
 */
using System;

namespace PadParam
{
    class CIoPwrSupplyState
    {
        /// <summary>
        /// Sized NumPkgs by NumSupplies in the constructor; it is public, so callers can also
        /// change it without going through SetUsedFlag.
        /// </summary>
        public Boolean[,] m_UsedByPkg;   // [pkg][supply]

        public Int32 NumberOfSupplies
        {
            get;
            set;
        }

        public Int32 NumberOfPkgs
        {
            get;
            set;
        }

        /// <summary>
        /// One entry per supply, shared by all packages rather than kept per package.
        /// </summary>
        public Int32[] Settings
        {
            get;
            set;
        }

        /// <summary>
        /// Negative counts make the allocations throw; zero counts give empty arrays, on which
        /// every accessor call then throws.
        /// </summary>
        public CIoPwrSupplyState(Int32 NumPkgs, Int32 NumSupplies)
        {
            this.NumberOfPkgs = NumPkgs;
            this.NumberOfSupplies = NumSupplies;
            m_UsedByPkg = new Boolean[NumPkgs, NumSupplies];

            this.Settings = new Int32[NumSupplies];

            // A new Boolean array already holds false, so this loop only restates that value.
            for (Int32 iPkg = 0; iPkg < NumPkgs; iPkg++)
            {
                for (Int32 iSupply = 0; iSupply < NumSupplies; iSupply++)
                {
                    m_UsedByPkg[iPkg, iSupply] = false;
                }
            }

            for (Int32 iSupply = 0; iSupply < NumSupplies; iSupply++)
            {
                // Every supply setting starts at -1 = undefined, whatever the package usage.
                this.Settings[iSupply] = -1;
            }

        } // ctor()

        public Boolean GetUsedFlag(Int32 iPkg, Int32 iSupply)
        {
            return (this.m_UsedByPkg[iPkg, iSupply]);
        }

        public void SetUsedFlag(Int32 iPkg, Int32 iSupply, Boolean bUsed)
        {
            this.m_UsedByPkg[iPkg, iSupply] = bUsed;
        } // SetUsedFlag()

        public Int32 GetSetting(Int32 iSupply)
        {
            return (this.Settings[iSupply]);
        }

        public void SetSetting(Int32 iSupply, Int32 Setting)
        {
            this.Settings[iSupply] = Setting;

        } // SetSetting()

    } // CIoPwrSupplyState class
} // end namespace
