/*
 * Holds a mode 10 request with two 16-bit ADC bounds and a delta limit. All defaults come from
 * field initializers, so AdcMax, AdcMin and AdcDeltaLimit stay 0 until a caller sets them.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol
{
    /// <summary>
    /// Mode 10 request. Unlike its siblings it has no constructor.
    /// </summary>
    [PacketSerializable(false)]
    public class Mode10Request
    {
        #region  只读区
        //--------------------请勿修改区--------------------

        [PacketField(0)]
        public short AdcMax;//舵机角度上限
        [PacketField(0)]
        public short AdcMin;//舵机角度下限
        [PacketField(0)]
        public short AdcDeltaLimit;
        [PacketField(0)]
        public byte CheckSum;
        [PacketField(0)]
        public byte IDCheck1=0x3B;

        [PacketField(0)]
        public byte IDCheck2= 0x2C;

        /// <summary>
        /// Mode numbers are written in hex, so mode 10 is 0x0A, just as mode 11 is 0x0B and mode 12
        /// is 0x0C.
        /// </summary>
        [PacketField(0)]
        public byte Mode = 0x0A;

        [PacketField(0)]
        public byte ServoCount = 0x01;//数量

        [PacketField(0)]
        public byte ServoID = 0xFF; //广播ID为0x00
        #endregion
    }

}
