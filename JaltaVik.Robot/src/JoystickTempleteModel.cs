using BrightJade;

namespace JaltaVik.Robot
{
    /// <summary>
    /// 摇杆模板集合
    /// </summary>
    public class JoystickTempleteModel : Model<int, JoystickTemplete> { }
}
