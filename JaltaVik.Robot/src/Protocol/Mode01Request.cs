/*
 * Describes a mode 1 request whose single Flag byte is edited through three boolean properties,
 * each reading and writing one fixed position of Flag through ByteExtension.Get and Set. The
 * constructor sets the starting state, and turning IsForceHoldOn on also turns IsServoStart off.
 */
using System;
using BrightJade;

namespace JaltaVik.Robot.Protocol
{
    [PacketSerializable(false)]
    public class Mode01Request
    {
        [PacketField(0)]
        public byte Flag; //第0位:是否启动舵机 第1位:是否开启返回数据 第2位:是否开启强制掉电模式
       
        [PacketField(0)]
        public byte CheckSum;
        [PacketField(0)]
        public byte IDCheck1 = 0x3B;

        [PacketField(0)]
        public byte IDCheck2 = 0x2C;

        [PacketField(0)]
        public byte Mode = 0x01;

        [PacketField(0)]
        public byte ServoCount = 0x01;//数量 

        //数量X

        [PacketField(0)]
        public byte ServoID = 0xFF; //广播ID为0x00

        /// <summary>
        /// After construction, positions 0 and 1 of Flag are set and position 2 is clear.
        /// IsForceHoldOn is assigned false last, so its setter does not touch IsServoStart.
        /// </summary>
        public Mode01Request()
        {
            this.IsServoStart = true;
            this.IsResponseOn = true;
            this.IsForceHoldOn = false;//默认不开启，当开启时会强制关闭
        }

       //启动舵机
        public Boolean IsServoStart
        {
            get
            {
            return ByteExtension.Get(Flag, 0);
            }
            set
            {
                Flag =ByteExtension.Set(Flag, 0, value);
            }
        }
        //开启返回数据
        public Boolean IsResponseOn
        {
            get
            {
                return ByteExtension.Get(Flag, 1);
            }
            set
            {
                Flag = ByteExtension.Set(Flag, 1, value);
            }
        }

        //开启或者关闭保持力矩
        public Boolean IsForceHoldOn
        {
            get
            {
                return ByteExtension.Get(Flag, 2);
            }
            set
            {
                // Turning this on clears IsServoStart before position 2 is written. Turning it off
                // never sets IsServoStart back, and a later IsServoStart = true can leave
                // positions 0 and 2 both set.
                if (value == true)
                {
                    //停止保持力矩功能
                    this.IsServoStart = false;
                }
                //开启保持力矩
                Flag = ByteExtension.Set(Flag, 2, value);
            }
        }
    }

}
