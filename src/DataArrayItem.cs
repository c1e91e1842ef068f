/*
 * Holds one buffer byte with its address and the time it was stored; the parameterless constructor
 * keeps the 1970 default time.
 */
using System;

namespace Конфигуратор_FB
{
    public class DataArrayItem
    {
        public byte Value;
        public System.DateTime LastRefresh = new System.DateTime(1970, 1, 1);
        public UInt32 Address;

        public DataArrayItem(UInt32 Addr, byte Value)
        {
            this.LastRefresh = System.DateTime.Now;
            this.Value = Value;
            this.Address = Addr;
        }
        public DataArrayItem()
        {
        }
    }
}
