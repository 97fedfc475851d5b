using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    /// <summary>
    /// Sets the angle unit for one servo.
    /// </summary>
    [PacketSerializable(false)]
    public class SetAngleUnitRequest : Header
    {
        public SetAngleUnitRequest() : base()
        {
            // Request number; its reply uses 20041.
            this.PacketNumber = 20040;
        }
      
        //数据体
        /// <summary>
        /// 舵机编号
        /// </summary>
        [PacketField(4)]
        public byte ServoID;
        /// <summary>
        /// 单位类型
        /// UnitDegree UnitAD
        /// </summary>
        [PacketField(5)]
        public byte UnitType;

        /// <summary>
        /// 异或求和
        /// </summary>
        [PacketField(6)]
        public byte Checksum;

    }
}
