using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 角度模式下-按照时间的转动响应包
    /// </summary>
    [PacketSerializable(false)]
    public class MoveOnAngleModeExByTimeResponse : ResponseHeader
    {

        #region 构造函数

        //显示构造函数
        /// <summary>
        /// 显示构造函数
        /// </summary>
        public MoveOnAngleModeExByTimeResponse():base((byte)11)
        {

        }

        #endregion


        //舵机ID
        /// <summary>
        /// 要控制的舵机的ID
        /// 为:0~253
        /// </summary>
        [PacketField]
        public byte ID;

        /// <summary>
        /// 本次操作的执行结果
        /// </summary>
        [PacketField]
        public byte Result;
        
    }
}
