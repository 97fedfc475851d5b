/*
 * Reply frame under packet number 20041, one above the angle unit request's 20040. It carries the
 * same ServoID and UnitType byte fields that the request sends, with the Checksum at order 6.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class SetAngleUnitResponse : Header
    {
        public SetAngleUnitResponse() : base()
        {
            this.PacketNumber = 20041;
        }
      
        //数据体

        /// <summary>
        /// 舵机编号
        /// </summary>
        [PacketField(4)]
        public byte ServoID;

        /// <summary>
        /// 单位类型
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
