using BrightJade.Develop.UI.Controls;

namespace JaltaVik.ServoPanel
{
    /// <summary>
    /// Asks for a new baud index: one enumerated parameter row with OK and Cancel.
    /// </summary>
    public class WriteBaudDialog : ParameterDialog<EnumeratedParameterInputer>
    {
        /// <summary>
        /// Adds the choices; texts[i] is shown for values[i].
        /// </summary>
        public void AddEnums(string[] texts, int[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                _inputer.AddEnum(texts[i], values[i]);
            }
        }
    }
}
