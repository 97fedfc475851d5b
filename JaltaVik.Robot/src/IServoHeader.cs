using BrightJade;

namespace JaltaVik.Robot
{
    /// <summary>
    /// 表示一个舵机的头部
    /// </summary>
   public  interface IServoHeader:IModelKey<byte>
    {
        /// <summary>
        /// 一串舵机的流ID
        /// </summary>
        int Stream { get; }

        /// <summary>
        /// 当前舵机在流的序号
        /// </summary>
        int Order { get; }

    }
}
