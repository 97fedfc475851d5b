namespace JaltaVik.ServoPanel
{
    /// <summary>
    /// What a ReadBatchData reply is read for: the parameter pad, the ID dialog or the baud dialog.
    /// </summary>
    public enum WorkType
    {
        Nomal,
        WriteID,
        WriteBaudIndex
    }
}
