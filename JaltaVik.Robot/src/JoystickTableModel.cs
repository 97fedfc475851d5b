using BrightJade;

namespace JaltaVik.Robot
{
    /// <summary>
    /// 宏命令和用户界面图层的映射关系集合
    /// </summary>
    public class JoystickTableModel : Model<int, JoystickTable> { }
}
