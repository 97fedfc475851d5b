/*
 * Holds one unsigned 16-bit power value for a damping mode command.
 */
namespace JaltaVik.ServoPanel
{
    class DampingModeCommand
    {
        #region Public Fields (1) 

        public ushort Power;

        #endregion Public Fields 
    }
}
