using BrightJade;

namespace JaltaVik.Robot.Protocol
{
    /// <summary>
    /// 指令模式1 返回的数据
    /// </summary>
    [PacketSerializable(false)]
    public class Mode01Response
    {
        /// <summary>
        /// Mode 1 reply; its marker differs from the other replies.
        /// </summary>
        [PacketField(0)]
        public byte ServoID;
        [PacketField(0)]
        public short Degree;
        [PacketField(0)]
        public short CurrentADC;
        [PacketField(0)]
        public short TemperatureADC;
        [PacketField(0)]
        public short Timer;
        [PacketField(0)]
        public byte CheckSum;

        /// <summary>
        /// Mode 1 replies use 0xFA 0xAF instead of 0xC4 0xD3. They lead the frame (the parser
        /// reads the reply from them), so they are ordered before the fields above.
        /// </summary>
        [PacketField(-1)]
        public byte IDCheck1 = 0xFA;

        [PacketField(-1)]
        public byte IDCheck2 = 0xAF;

        public Mode01Response()
        {

        }

    }
}
