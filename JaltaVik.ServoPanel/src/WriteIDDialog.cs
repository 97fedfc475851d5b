using BrightJade.Develop.UI.Controls;

namespace JaltaVik.ServoPanel
{
    /// <summary>
    /// Asks for a new servo ID: one numerical parameter row with OK and Cancel.
    /// </summary>
    public class WriteIDDialog : ParameterDialog<NumericalParameterInputer>
    {
        public int Minimum
        {
            get { return _inputer.Minimum; }
            set { _inputer.Minimum = value; }
        }

        public int Maximum
        {
            get { return _inputer.Maximum; }
            set { _inputer.Maximum = value; }
        }
    }
}
