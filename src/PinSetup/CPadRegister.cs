/*
 * Holds a pad register's name, offset and least-significant bit position, with no logic of its
 * own.
 */
using System;

namespace PinSetup
{
    class CPadRegister
    {
        public String Name
        {
            get;
            set;
        }

        public UInt32 Offset
        {
            get;
            set;
        }

        public Int32 LSBitPos
        {
            get;
            set;
        }
    }
}
