using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 角度模式下-按照时间的转动请求包
    /// </summary>
    [PacketSerializable(false)]
    public class MoveOnAngleModeExByTimeRequest : RequestHeader
    {
        #region 构造函数

        //显示构造函数
        /// <summary>
        /// 显示构造函数
        /// </summary>
        public MoveOnAngleModeExByTimeRequest():base((byte)11)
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
        /// 目标角度
        /// 发送的时候 以0.1°为单位
        /// 真实角度 =Angle/10 
        /// 回读角度 =回读角度/10 
        /// -1800:1800
        /// </summary>
        [PacketField]
        public short Angle;

        //间隔时间
        /// <summary>
        /// 间隔时间
        /// 表示该指令的执行时间
        /// 不包括 加速时间和减速时间
        /// ms
        /// 0~ 65535 
        /// </summary>
        [PacketField]
        public ushort Interval;


        //加速的时间 实际时间是X ms
        /// <summary>
        /// 加速的时间
        /// 加速到最大速度需要的时间
        /// 最大速度为舵机本身限制的最大速度
        /// ms
        /// 0~65535
        /// </summary>
        [PacketField]
        public ushort AccInterval;

        //减速的时间 实际时间是X ms
        /// <summary>
        /// 减速的时间
        /// 从最大速度减速到收敛速度需要的时间
        /// 最大速度为舵机本身限制的最大速度
        /// 收敛速度 为 200°/s
        /// ms
        /// 0~65535
        /// </summary>
        [PacketField]
        public ushort DecInterval;


        //功率
        /// <summary>
        /// 舵机的功率
        /// 0~1000 对应 0~100%
        /// 表示功率的百分比
        /// </summary>
        [PacketField]
        public ushort Power;


        
    }
}
