using BrightJade;

namespace JaltaVik.Robot
{
    /// <summary>
    /// 表示一个舵机的标记
    /// </summary>
   public  interface IServoFlag:IModelKey<byte>
    {
        /// <summary>
        ///  表示舵机是否是上电的
        /// </summary>
        bool IsServoStart { get; set; }

        /// <summary>
        /// 表示舵机是否是锁定的
        /// </summary>
        bool IsServoHoldOn { get; set; }

        /// <summary>
        /// 表示舵机是否是自动联动的
        /// </summary>
        bool IsServoSyn { get; set; }

        /// <summary>
        /// 表示舵机是否锁打开
        /// </summary>
        bool HoldOnFlag { get; set; }

    }
}
