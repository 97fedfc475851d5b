/*
 * Record for one servo that combines BasicData readings and UserData settings, keyed by the ID in
 * its UserData. The constructor creates both parts, and every read-only property forwards to one
 * of them, so replacing a part changes what the properties return at once.
 */
using BrightJade;
using JaltaVik.Servo.Protocol;

namespace JaltaVik.Servo
{
    /// <summary>
    /// 舵机数据
    /// </summary>
    public class ServoData : IModelKey<byte>
    {
        public BasicData BasicData;
        public UserData UserData;
        
        /// <summary>
        /// This key is read from UserData.ID on each access, so changing UserData.ID changes the
        /// key without updating any dictionary that already holds the object;
        /// ServoDataModel.ChangeID removes and re-adds the entry for that reason.
        /// </summary>
        public byte ID
        {
            get
            {
                return UserData.ID;
            }
        }

        /// <summary>
        /// 舵机编号
        /// </summary>
        public uint SerialNumber
        {
            get                     
            {
                return BasicData.SerialNumber;
            }
        }

        /// <summary>
        /// 舵机型号
        /// </summary>
        public ushort Model
        {
            get 
            {
                return BasicData.Model;
            }
        }

        /// <summary>
        /// 舵机版本
        /// </summary>
        public ushort Version
        {
            get
            {
                return BasicData.Version;
            }
        }

        /// <summary>
        /// 供电电压
        /// </summary>
        public ushort Voltage
        {
            get
            {
                return BasicData.Voltage;
            }

        }

        /// <summary>
        /// 输出电流
        /// </summary>
        public ushort Current
        {
            get
            {
                return BasicData.Current;
            }
        }

        /// <summary>
        /// 功率
        /// </summary>
        public ushort Power
        {
            get 
            {
                return BasicData.Power;
            }
        }

        /// <summary>
        /// 温度
        /// </summary>
        public ushort Temperature
        {
            get
            {
                // Goes through BasicData's conversion from TemperatureAdc rather than returning a
                // stored value.
                return BasicData.Temperature;
            }
        }   

        /// <summary>
        /// 构造
        /// </summary>
        public ServoData()
        {
            // Both parts start as fresh default objects, so the forwarding properties do not meet
            // null. Assigning null to either public field later makes those properties throw
            // NullReferenceException.
            BasicData = new global::JaltaVik.Servo.Protocol.BasicData();
            UserData = new global::JaltaVik.Servo.Protocol.UserData();
        }
    }
}
