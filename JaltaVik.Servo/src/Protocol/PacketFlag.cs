/*
 * Numbers the servo commands: PacketFlagTx gives each request's PacketNumber and PacketFlagRx
 * gives the number its reply carries. Each Rx member is defined from its Tx member, so the two
 * stay equal. The request numbers run from 1 to 25 with no gaps.
 */
namespace JaltaVik.Servo.Protocol
{
    /// <summary>
    /// 请求包的命令编号 (PacketNumber)。
    /// A request and its response share the number. BeginAsync, EndAsync, Monitor, DataDump and
    /// BoardPowerControl have no number given anywhere; they take the unused 18 to 22.
    /// </summary>
    public enum PacketFlagTx : byte
    {
        Ping = 1,
        ResetUserData = 2,
        ReadData = 3,
        WriteData = 4,
        ReadBatchData = 5,
        WriteBatchData = 6,
        MoveOnWheelMode = 7,
        MoveOnAngleMode = 8,
        MoveOnDampingMode = 9,
        ReadAngle = 10,
        MoveOnAngleModeExByInterval = 11,
        /// <summary>
        /// MoveOnAngleModeExByVelocityRequest passes the literal 12 to its header rather than this
        /// member, so renumbering here does not move that request.
        /// </summary>
        MoveOnAngleModeExByVelocity = 12,
        MoveOnMultiTurnAngleMode = 13,
        MoveOnMultiTurnAngleModeExByInterval = 14,
        /// <summary>
        /// Likewise, MoveOnMultiTurnAngleModeExByVelocityRequest passes the literal 15 rather than
        /// this member.
        /// </summary>
        MoveOnMultiTurnAngleModeExByVelocity = 15,
        ReadMultiTurnAngle = 16,
        ResetMultiTurnAngle = 17,
        BeginAsync = 18,
        EndAsync = 19,
        Monitor = 20,
        DataDump = 21,
        BoardPowerControl = 22,
        SetOriginPoint = 23,
        StopOnControlMode = 24,
        /// <summary>
        /// 26 and 27 are taken by the internal protected-parameter commands, whose replies share
        /// this response header, so a new command must not use those numbers.
        /// </summary>
        SyncCommand = 25,
    }

    /// <summary>
    /// 响应包的命令编号, the same numbers as the requests.
    /// </summary>
    public enum PacketFlagRx : byte
    {
        Ping = PacketFlagTx.Ping,
        ResetUserData = PacketFlagTx.ResetUserData,
        ReadData = PacketFlagTx.ReadData,
        WriteData = PacketFlagTx.WriteData,
        ReadBatchData = PacketFlagTx.ReadBatchData,
        WriteBatchData = PacketFlagTx.WriteBatchData,
        MoveOnWheelMode = PacketFlagTx.MoveOnWheelMode,
        MoveOnAngleMode = PacketFlagTx.MoveOnAngleMode,
        MoveOnDampingMode = PacketFlagTx.MoveOnDampingMode,
        ReadAngle = PacketFlagTx.ReadAngle,
        MoveOnAngleModeExByInterval = PacketFlagTx.MoveOnAngleModeExByInterval,
        MoveOnAngleModeExByVelocity = PacketFlagTx.MoveOnAngleModeExByVelocity,
        MoveOnMultiTurnAngleMode = PacketFlagTx.MoveOnMultiTurnAngleMode,
        MoveOnMultiTurnAngleModeExByInterval = PacketFlagTx.MoveOnMultiTurnAngleModeExByInterval,
        MoveOnMultiTurnAngleModeExByVelocity = PacketFlagTx.MoveOnMultiTurnAngleModeExByVelocity,
        ReadMultiTurnAngle = PacketFlagTx.ReadMultiTurnAngle,
        ResetMultiTurnAngle = PacketFlagTx.ResetMultiTurnAngle,
        /// <summary>
        /// MonitorResponse hands this number to its response header.
        /// </summary>
        Monitor = PacketFlagTx.Monitor,
        DataDump = PacketFlagTx.DataDump,
        SetOriginPoint = PacketFlagTx.SetOriginPoint,
        StopOnControlMode = PacketFlagTx.StopOnControlMode,
    }
}
