using BrightJade.Serial;
using JaltaVik.Servo.Internal.Protocol;
using JaltaVik.Servo.Protocol;
using System;

namespace JaltaVik.Servo
{
    /// <summary>
    /// Sends commands over the serial link. Each command method only queues or writes a request.
    /// Any reply arrives through the matching event on IDataReceiver, so callers correlate requests
    /// with replies through those events.
    /// </summary>
    public interface IDataTransmitter
    {
        /// <summary>
        /// Raised with the bytes actually written to the link, which is useful for tracing what
        /// each command produced on the wire.
        /// </summary>
        event EventHandler<SerialDataEventArgs> DataSent;

        /// <summary>
        /// Starts a batch of commands. EndAsync closes it, so the two calls are expected to come in
        /// pairs.
        /// </summary>
        void BeginAsync();

        /// <summary>
        /// Closes the batch started by BeginAsync. Passing true for cancel ends the batch without
        /// the default false behaviour, so pending commands should not be assumed to have been
        /// sent.
        /// </summary>
        void EndAsync(bool cancel = false);

        /// <summary>
        /// 动态侦测指令
        /// </summary>
        /// <param name="id">指令ID</param>
        void Monitor(byte id );

     

        /// <summary>
        /// 角度模式下舵机运动
        /// </summary>
        /// <param name="id">舵机id</param>
        /// <param name="angle">角度</param>
        /// <param name="interval">时间</param>
        /// <param name="power">功率</param>
        void MoveOnAngleMode(byte id, short angle, ushort interval, ushort power = 0);

        /// <summary>
        /// 角度模式下舵机按插值模式运动。
        /// </summary>
        /// <param name="id">舵机id</param>
        /// <param name="angle">角度</param>
        /// <param name="interval">时间插值</param>
        /// <param name="accInterval">加速插值时间</param>
        /// <param name="decInterval">减速插值时间</param>
        /// <param name="power">功率</param>
        void MoveOnAngleModeExByInterval(byte id, short angle, ushort interval, ushort accInterval, ushort decInterval, ushort power = 0);

        /// <summary>
        /// 角度模式下舵机按插值模式运动。
        /// </summary>
        /// <param name="id">舵机id</param>
        /// <param name="angle">角度</param>
        /// <param name="targetVelocity">期望的转速</param>
        /// <param name="accInterval">加速插值时间</param>
        /// <param name="decInterval">减速插值时间</param>
        /// <param name="power">功率</param>
        void MoveOnAngleModeExByVelocity(byte id, short angle, ushort targetVelocity, ushort accInterval, ushort decInterval, ushort power = 0);

        /// <summary>
        /// 舵机阻尼模式下运动。
        /// </summary>
        /// <param name="id">舵机id</param>
        /// <param name="power">功率</param>
        void MoveOnDampingMode(byte id, ushort power = 0);


        /// <summary>
        /// 舵机多圈角度模式下运动。
        /// </summary>
        /// <param name="id">舵机id</param>
        /// <param name="angle">舵机角度</param>
        /// <param name="interval">插值时间</param>
        /// <param name="power">运行功率</param>
        void MoveOnMultiTurnAngleMode(byte id, int angle, uint interval, ushort power = 0);

        /// <summary>
        /// 舵机多圈角度模式下按插值模式运动。
        /// </summary>
        /// <param name="id">舵机id</param>
        /// <param name="angle">舵机角度</param>
        /// <param name="interval">插值时间</param>
        /// <param name="accInterval">加速插值时间</param>
        /// <param name="decInterval">减速插值时间</param>
        /// <param name="power">运行功率</param>
        void MoveOnMultiTurnAngleModeExByInterval(byte id, int angle, uint interval, ushort accInterval, ushort decInterval, ushort power = 0);

        /// <summary>
        /// 舵机多圈角度模式下以某一尝试下按插值模式运动。
        /// </summary>
        /// <param name="id">舵机id</param>
        /// <param name="angle">舵机角度</param>
        /// <param name="targetVelocity">期望转速</param>
        /// <param name="accInterval">加速插值时间</param>
        /// <param name="decInterval">减速插值时间</param>
        /// <param name="power">运行功率</param>
        void MoveOnMultiTurnAngleModeExByVelocity(byte id, int angle, ushort targetVelocity, ushort accInterval, ushort decInterval, ushort power = 0);

        /// <summary>
        /// 舵机滚轮模式下运动。
        /// </summary>
        /// <param name="id">舵机id</param>
        /// <param name="method">舵机动作模式</param>
        /// <param name="speed">单位时间运动涡轮旋转速度</param>
        /// <param name="value">运动参数</param>
        void MoveOnWheelMode(byte id, byte method, ushort speed, ushort value);

        /// <summary>
        /// 舵机自检测。
        /// </summary>
        /// <param name="id">舵机id</param>
        void Ping(byte id);

        /// <summary>
        /// 读取舵机角度。
        /// </summary>
        /// <param name="id">舵机id</param>
        void ReadAngle(byte id);

        /// <summary>
        /// 批量读取舵机数据。
        /// </summary>
        /// <param name="id">舵机id</param>
        void ReadBatchData(byte id);

        /// <summary>
        /// 读取舵机数据。
        /// </summary>
        /// <param name="id">舵机id</param>
        /// <param name="dataID">舵机数据id</param>
        void ReadData(byte id, byte dataID);

        /// <summary>
        /// 读取舵机多圈角度数据。
        /// </summary>
        /// <param name="id">舵机id</param>
        void ReadMultiTurnAngle(byte id);

        /// <summary>
        /// 批量读取关于舵机程序保护性设置的数据。
        /// </summary>
        /// <param name="id">舵机id</param>
        void ReadProtectBatchData(byte id);

        /// <summary>
        /// 舵机清除多圈角度记录。
        /// </summary>
        /// <param name="id">舵机id</param>
        void ResetMultiTurnAngle(byte id);

        /// <summary>
        /// 舵机清除用户数据。
        /// </summary>
        /// <param name="id">舵机id</param>
        void ResetUserData(byte id);

        /// <summary>
        /// 将通信方式切换为新模式.
        /// </summary>
        void SetNewConnectionMode();

        /// <summary>
        /// 将某一位置设为舵机零点。
        /// </summary>
        /// <param name="id">舵机id</param>
        /// <param name="isReset">是否是复位零点</param>
        void SetOriginPoint(byte id, bool isReset = false);

        /// <summary>
        /// 在控制模式下使舵机停转。
        /// </summary>
        /// <param name="id">舵机id</param>
        void StopOnControlMode(byte id, byte method = 0x10, ushort power = 0);

        /// <summary>
        /// 广播指令
        /// </summary>
        /// <param name="commandID">指令ID</param>
        /// <param name="length">指令数据的长度</param>
        /// <param name="count">指令次数</param>
        /// <param name="data">指令数据</param>
        void SyncCommand(byte commandID, int length,  int count, byte[] data);

        /// <summary>
        /// 广播指令
        /// </summary>
        void SyncCommand(ISyncCommandInfo info);

        /// <summary>
        /// 打开屏幕舵机总线的电源
        /// </summary>
        void TurnOnBoardPower();

        /// <summary>
        /// 批量写入数据
        /// </summary>
        void WriteBatchData(byte id, UserData data);

        /// <summary>
        /// 写入数据
        /// </summary>
        void WriteData(byte id, byte dataID, byte[] data);

        /// <summary>
        /// 写入受保护数据
        /// </summary>
        void WriteProtectBatchData(byte id, ProtectedData data);
    }
}
