/*
 * Collection of ButtonMacroMapping items keyed by their uint ID.
 */
using BrightJade;

namespace JaltaVik.Robot
{
    public class ButtonMacroMappingModel : Model<uint, ButtonMacroMapping> { }
}
