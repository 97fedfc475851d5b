/*
 * Request frame under packet number 40060 with no payload beyond the Checksum.
 * QueryActiveJoystickTableResponse answers under 40061.
 */
using BrightJade;

//请求当前激活的摇操作表
namespace JaltaVik.Robot.Protocol.New
{
    [PacketSerializable(false)]
    public class QueryActiveJoystickTableRequest : Header
    {
        public QueryActiveJoystickTableRequest() : base()
        {
            this.PacketNumber = 40060;
        }
      
        //数据体
        /// <summary>
        /// 异或求和
        /// </summary>
        [PacketField(4)]
        public byte Checksum;

    }
}
