using System;

namespace JaltaVik.Robot
{
    /// <summary>
    /// PS2的按键码
    /// 这个按键码刚好对这PS2的按键码
    /// </summary>
    [Flags]
    public enum PS2Buttons:uint
    {
        /// <summary>
        /// 没有任何按键
        /// </summary>
        None=0x00,
        /// <summary>
        /// 上方左侧方块上面的按键
        /// </summary>
        Triangle=0x01,
        /// <summary>
        /// 上方左侧方块右边的按键
        /// </summary>
        Circle=0x02,
        /// <summary>
        /// 上方左侧方块下面的按键
        /// </summary>
        Cross=0x04,
        /// <summary>
        /// 上方左侧方块左边的按键
        /// </summary>
        Square=0x08,
        /// <summary>
        /// 手柄左侧扳机按键
        /// </summary>
        L1=0x10,
        /// <summary>
        /// 手柄右侧扳机按键
        /// </summary>
        R1=0x20,
        /// <summary>
        /// 手柄左侧扳机2按键
        /// </summary>
        L2=0x40,
        /// <summary>
        /// 手柄右侧扳机2按键
        /// </summary>
        R2=0x80,
        /// <summary>
        /// 上方中间的 Select 按键 
        /// </summary>
        Select=0x100,
        /// <summary>
        /// 上方中间的 Start 按键
        /// </summary>
        Start=0x200,
        /// <summary>
        /// 手柄左侧的触发按键
        /// </summary>
        L3=0x400,
        /// <summary>
        /// 手柄右侧的出发按键
        /// </summary>
        R3=0x800,
        /// <summary>
        /// 下方方块的上方按键
        /// </summary>
        Up=0x1000,
        /// <summary>
        /// 下方方块的右方按键
        /// </summary>
        Right=0x2000,
        /// <summary>
        /// 下方方块的下方按键
        /// </summary>
        Down=0x4000,
        /// <summary>
        /// 下方方块的左方按键
        /// </summary>
        Left=0x8000,

        /// <summary>
        /// 表示按键回合的掩码
        /// </summary>
        All=0xFFFF
    }


}
