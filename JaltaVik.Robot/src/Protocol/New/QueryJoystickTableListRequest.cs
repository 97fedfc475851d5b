/*
 * Request frame under packet number 40010 with an empty body apart from the Checksum.
 * QueryJoystickTableListResponse replies under 40011.
 */
using BrightJade;

namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class QueryJoystickTableListRequest : Header
    {
        public QueryJoystickTableListRequest() : base()
        {
            this.PacketNumber = 40010;
        }
      
        //数据体
        /// <summary>
        /// 异或求和
        /// </summary>
        [PacketField(4)]
        public byte Checksum;

    }
}
