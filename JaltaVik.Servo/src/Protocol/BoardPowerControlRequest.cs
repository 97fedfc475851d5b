/*
 * Request carrying one Power byte, which defaults to PowerSwitch.On unless the caller sets another
 * value.
 */
using BrightJade;

namespace JaltaVik.Servo.Protocol
{
    [PacketSerializable(false)]
    public class BoardPowerControlRequest : RequestHeader
    {
        [PacketField]
        public byte Power = (byte)PowerSwitch.On;

        public BoardPowerControlRequest() : 
            base((byte)PacketFlagTx.BoardPowerControl) { }
    }
}
