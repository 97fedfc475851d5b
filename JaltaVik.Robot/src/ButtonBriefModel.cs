/*
 * Collection of ButtonBrief items keyed by their uint ID.
 */
using BrightJade;

namespace JaltaVik.Robot
{
    public class ButtonBriefModel : Model<uint, ButtonBrief> { }
}
