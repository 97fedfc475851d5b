using BrightJade;

namespace JaltaVik.Robot
{
  /// <summary>
  /// A servo combines header, key and flag contracts; all share IModelKey of byte as the key.
  /// Current and Temperature are read-only port readings, while the ADC values and protection
  /// thresholds are settable shorts.
  /// </summary>
  public  interface  IServo:IServoHeader,IModelKey<byte>,IServoFlag
    {
        /// <summary>
        /// 舵机执行的度数，这里是一个逻辑的地。
        /// </summary>
        short Degree { get; set; }
        /// <summary>
        /// 舵机端口中获取的 电流
        /// </summary>
        short Current { get; }
        /// <summary>
        /// 舵机端口中读取的 温度
        /// </summary>
        short Temperature { get; }
        /// <summary>
        /// 舵机自身的电流值
        /// </summary>
        short CurrentADC { get; set; }

        /// <summary>
        /// 舵机自身的温度值
        /// </summary>
        short TemperatureADC { get; set; }

        /// <summary>
        /// 舵机限流阈值
        /// </summary>
        short CurrentLimitThreshold { get; set; }

        /// <summary>
        /// 过流阈值
        /// </summary>
        short CurrentProtectionThreshold { get; set; }

        /// <summary>
        /// 过热阈值
        /// </summary>
        short TemperatureProtectionThreshold { get; set; }

        /// <summary>
        /// 舵机的动作时间
        /// </summary>
        short Timer { get; set; }

        /// <summary>
        /// 舵机是否在线
        /// </summary>
         bool IsOnline { get; set; }

         /// <summary>
         /// BUG 修正，遇到在下位机无法回滚状态的问题
         /// </summary>
         /// <returns></returns>
        bool RollbackToogleStatus();
    }
}
