/*
 * Holds a key's generation, software number, text, expiry date, remaining and maximum days, and an
 * ok flag.
 */
using System;

namespace addleds
{
    public struct KeyStruct
    {
        public Int32 keyGeneration;
        public Int32 remainingDays;
        public Int32 softwareNumber;
        public String keyString;
        public DateTime expiryDate;
        public bool ok;
        public Int32 keyMaxDays;
    }
}
