/*
 * Declares the receive side of the servo link. Raw bytes go in through AppendData, which returns
 * nothing. Each kind of decoded reply comes back as its own event, carrying a DataEventArgs of one
 * response type. Most events are named after an IDataTransmitter request method plus "Responsed",
 * so a caller sends through the transmitter and listens here for the matching answer.
 */
using BrightJade;
using JaltaVik.Servo.Internal.Protocol;
using JaltaVik.Servo.Protocol;
using System;

namespace JaltaVik.Servo
{
    /// <summary>
    /// 数据接收服务.
    /// </summary>
    public interface IDataReceiver
    {

        /// <summary>
        /// Paired with IDataTransmitter.Monitor; the transmitter's SyncCommand,
        /// SetNewConnectionMode and TurnOnBoardPower have no matching event on this interface.
        /// </summary>
        event EventHandler<DataEventArgs<MonitorResponse>> MonitorResponsed;                                	                          
        /// <summary>
        /// The event name says ByTime, but its payload is the ByInterval response, which matches
        /// the transmitter's MoveOnAngleModeExByInterval request. Search by the payload type when
        /// tracing this reply.
        /// </summary>
        event EventHandler<DataEventArgs<MoveOnAngleModeExByIntervalResponse>> MoveOnAngleModeExByTimeResponsed;                                	
        event EventHandler<DataEventArgs<MoveOnAngleModeExByVelocityResponse>> MoveOnAngleModeExByVelocityResponsed;                                	
        event EventHandler<DataEventArgs<MoveOnAngleModeResponse>> MoveOnAngleModeResponsed;                                   	
        event EventHandler<DataEventArgs<MoveOnDampingModeResponse>> MoveOnDampingModeResponsed;                                   	
        /// <summary>
        /// Same naming split as the single-turn case: the event says ByTime, while the payload and
        /// the request both say ByInterval.
        /// </summary>
        event EventHandler<DataEventArgs<MoveOnMultiTurnAngleModeExByIntervalResponse>> MoveOnMultiTurnAngleModeExByTimeResponsed;                                	
        event EventHandler<DataEventArgs<MoveOnMultiTurnAngleModeExByVelocityResponse>> MoveOnMultiTurnAngleModeExByVelocityResponsed;                                	
        event EventHandler<DataEventArgs<MoveOnMultiTurnAngleModeResponse>> MoveOnMultiTurnAngleModeResponsed;                                	
        event EventHandler<DataEventArgs<MoveOnWheelModeResponse>> MoveOnWheelModeResponsed;                                   	
        event EventHandler<DataEventArgs<PingResponse>> PingResponsed;                                           	                                                                                        
        event EventHandler<DataEventArgs<ReadAngleResponse>> ReadAngleResponsed;                                   	
        event EventHandler<DataEventArgs<ReadBatchDataResponse>> ReadBatchDataResponsed;                                	
        event EventHandler<DataEventArgs<ReadDataResponse>> ReadDataResponsed;                                   	
        event EventHandler<DataEventArgs<ReadMultiTurnAngleResponse>> ReadMultiTurnAngleResponsed;                                	
        event EventHandler<DataEventArgs<ReadProtectBatchDataResponse>> ReadProtectBatchDataResponsed;                                	
        event EventHandler<DataEventArgs<ResetMultiTurnAngleResponse>> ResetMultiTurnAngleResponsed;                                	
        event EventHandler<DataEventArgs<ResetUserDataResponse>> ResetUserDataResponsed;                                  	
        event EventHandler<DataEventArgs<SetOriginPointResponse>> SetOriginPointResponsed;                                	
        event EventHandler<DataEventArgs<StopOnControlModeResponse>> StopOnControlModeResponsed;                                	
        event EventHandler<DataEventArgs<WriteBatchDataResponse>> WriteBatchDataResponsed;                                	
        event EventHandler<DataEventArgs<WriteDataResponse>> WriteDataResponsed;                                   	
        event EventHandler<DataEventArgs<WriteProtectBatchDataResponse>> WriteProtectBatchDataResponsed;                                	

        /// <summary>
        /// Sole input member, with no offset or length parameters, so the array itself bounds each
        /// chunk. Any result reaches callers only through the events above.
        /// </summary>
        void AppendData(byte[] data);
    }
}
