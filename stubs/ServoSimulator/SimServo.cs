// Stands in for the servos on the wire: the state of one simulated UART servo (its user and
// protected parameters, basic data and a simple motion model). ServoBus answers requests from it.
using System;
using JaltaVik.Servo;
using JaltaVik.Servo.Internal.Protocol;
using JaltaVik.Servo.Protocol;

namespace ServoSimulator
{
    /// <summary>
    /// One servo. Angles are in 0.1° (as on the wire), times in ms. The shaft moves from
    /// _from at _speed (0.1°/ms) from _start until _end, then stays.
    /// </summary>
    public class SimServo
    {
        /// <summary>Fastest the shaft turns, in 0.1°/ms (600°/s).</summary>
        public const double MaxSpeed = 6.0;
        private const double SupplyVoltage = 12000;     // mV
        private const double AmbientTemperature = 28;   // °C
        private const double HeatTimeConstant = 20000;  // ms

        private double _from, _speed, _start, _end;
        private double _origin;                         // the current zero from the factory zero, 0.1°
        private double _temperature = AmbientTemperature;
        private double _temperatureTime;

        public UserData User;
        public ProtectedData Protected = new ProtectedData();
        public ushort Model = 0x0513;
        public ushort Version = 0x0310;                 // origin point and multi-turn supported
        public uint SerialNumber;

        public SimServo(byte id, byte baudIndex)
        {
            User = new UserData { ID = id, BaudIndex = baudIndex };
            SerialNumber = 0x20240000u + id;
        }

        /// <summary>Multi-turn angle relative to the current origin.</summary>
        public double Position(double now)
        {
            return _from + _speed * (Math.Min(now, _end) - _start);
        }

        public bool IsMoving(double now)
        {
            return _speed != 0 && now < _end;
        }

        /// <summary>The angle folded into -180.0° .. 180.0°.</summary>
        public static double Fold(double angle)
        {
            double a = angle % 3600;
            return a > 1800 ? a - 3600 : a < -1800 ? a + 3600 : a;
        }

        /// <summary>Moves to target within duration ms, no faster than MaxSpeed.</summary>
        public void MoveTo(double now, double target, double duration, bool isSingleTurn)
        {
            double from = isSingleTurn ? Fold(Position(now)) : Position(now);
            if (isSingleTurn && User.AngleLimitSwitch != 0)
            {
                target = Math.Max(User.AngleLowerLimit, Math.Min(User.AngleUpperLimit, target));
            }
            duration = Math.Max(duration, Math.Abs(target - from) / MaxSpeed);
            Rotate(now, from, duration > 0 ? (target - from) / duration : 0, duration);
        }

        /// <summary>Moves to target at velocity (0.1°/s); 0 leaves the shaft where it is.</summary>
        public void MoveAt(double now, double target, ushort velocity, bool isSingleTurn)
        {
            double from = isSingleTurn ? Fold(Position(now)) : Position(now);
            if (velocity == 0)
            {
                Stop(now);
                return;
            }
            MoveTo(now, target, Math.Abs(target - from) * 1000.0 / velocity, isSingleTurn);
        }

        /// <summary>Turns at speed (0.1°/ms, signed) for duration ms (infinity: until stopped).</summary>
        public void Rotate(double now, double from, double speed, double duration)
        {
            UpdateTemperature(now);
            _from = from;
            _start = now;
            _speed = Math.Max(-MaxSpeed, Math.Min(MaxSpeed, speed));
            _end = now + duration;
        }

        /// <summary>
        /// Wheel mode: bit 7 of method is clockwise (taken as falling angle), the low bits
        /// 1 = keep turning, 2 = value turns, 3 = value ms, 0 = stop; speed in °/s.
        /// </summary>
        public void Wheel(double now, byte method, ushort speed, ushort value)
        {
            double v = speed / 100.0 * ((method & 0x80) != 0 ? -1 : 1);
            switch (method & 0x7F)
            {
                case 1: Rotate(now, Position(now), v, double.PositiveInfinity); break;
                case 2: Rotate(now, Position(now), v, v == 0 ? 0 : value * 3600 / Math.Abs(v)); break;
                case 3: Rotate(now, Position(now), v, value); break;
                default: Stop(now); break;
            }
        }

        public void Stop(double now)
        {
            Rotate(now, Position(now), 0, 0);
        }

        /// <summary>Makes the present angle the origin, or goes back to the factory origin.</summary>
        public void SetOrigin(double now, bool isReset)
        {
            double physical = Position(now) + _origin;
            _origin = isReset ? 0 : physical;
            Rotate(now, physical - _origin, 0, 0);
        }

        /// <summary>Drops the whole turns, keeping the angle within one turn.</summary>
        public void ResetMultiTurn(double now)
        {
            Rotate(now, Fold(Position(now)), 0, 0);
        }

        #region basic data
        public double Current(double now)
        {
            return 30 + (IsMoving(now) ? 150 + Math.Abs(_speed) * 100 * 0.5 : 0);
        }

        public double Voltage(double now)
        {
            return SupplyVoltage - Current(now) * 0.4;
        }

        public double Power(double now)
        {
            return Voltage(now) * Current(now) / 1000;
        }

        public double Temperature(double now)
        {
            UpdateTemperature(now);
            return _temperature;
        }

        /// <summary>The temperature heads for ambient plus 1 °C per 400 mW, with a 20 s lag.</summary>
        private void UpdateTemperature(double now)
        {
            double target = AmbientTemperature + Power(now) / 400;
            _temperature += (target - _temperature) * (1 - Math.Exp(-(now - _temperatureTime) / HeatTimeConstant));
            _temperatureTime = now;
        }

        /// <summary>The value of a register (DataConst 1-8, user registers 0x21-0x35), low byte first.</summary>
        public byte[] ReadData(byte dataID, double now)
        {
            switch (dataID)
            {
                case DataConst.Voltage: return BitConverter.GetBytes((ushort)Voltage(now));
                case DataConst.Current: return BitConverter.GetBytes((ushort)Current(now));
                case DataConst.Power: return BitConverter.GetBytes((ushort)Power(now));
                case DataConst.Temperature: return BitConverter.GetBytes((ushort)TemperatureConverter.DegreeToAdc((int)Math.Round(Temperature(now))));
                case DataConst.Status: return new byte[] { 0 };
                case DataConst.Model: return BitConverter.GetBytes(Model);
                case DataConst.Version: return BitConverter.GetBytes(Version);
                case DataConst.SerialNumber: return BitConverter.GetBytes(SerialNumber);
            }
            int offset, size;
            if (!UserRegister(dataID, out offset, out size))
            {
                return null;
            }
            byte[] block = BrightJade.PacketConverterEx.GetBytes(User, false);
            byte[] value = new byte[size];
            Buffer.BlockCopy(block, offset, value, 0, size);
            return value;
        }

        /// <summary>
        /// Where a user register sits in the UserData block: the registers follow each other from
        /// 0x21, sized as AddressTable gives them (0x23, which it leaves out, is one byte).
        /// </summary>
        private static bool UserRegister(byte address, out int offset, out int size)
        {
            offset = 0;
            size = 0;
            if (address < UartAddressMap.ControlResponse || address > UartAddressMap.CenterOffset)
            {
                return false;
            }
            for (byte a = UartAddressMap.ControlResponse; a <= address; a++)
            {
                offset += size;
                AddressEntry entry;
                AddressDataType type = AddressTable.Map.TryGetValue(a, out entry) ? entry.DataType : AddressDataType.Byte;
                size = type == AddressDataType.Byte ? 1 : type == AddressDataType.UInt || type == AddressDataType.Int ? 4 : 2;
            }
            return true;
        }
        #endregion
    }
}
