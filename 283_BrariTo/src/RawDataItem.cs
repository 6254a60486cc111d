/*
 * Holds raw bytes as CTI extra data. The constructor copies the input, so later changes by the
 * caller do not reach it, and the reported length is the length of that copy.
 */
using System;

namespace BrariTo
{
    public class RawDataItem : BrariTo.CTI.ICtiExtraDataItem
    {
        private byte[] rawData;

        public RawDataItem(Byte[] data)
        {
            rawData = new Byte[data.Length];
            data.CopyTo(rawData, 0);
        }
        #region ICtiExtraDataItem Members

        public int LengthForCti
        {
            get
            {
                return rawData.Length;
            }
        }

        public byte[] GetBytesForCti()
        {
            return rawData;
        }

        #endregion
    }
}
