/*
 * Holds two public static strings, where the second extends the first.
 */
namespace JaltaVik.SerialManager
{
    internal static class PermissionConst
    {
        public static string Prefix = "JaltaVik.SerialManager";
        public static string AdvanceMode = "JaltaVik.SerialManager.AdvanceMode";
    }
}
