namespace JaltaVik.ServoPanel
{
    /// <summary>
    /// The move a pad asks for; the view picks the request by it.
    /// </summary>
    public enum ControlMethod : byte
    {
        ServoOnAngle,
        ServoOnAngleByInterval,
        ServoOnAngleByVelocity,
        MultiTurnServoOnAngle,
        MultiTurnServoOnAngleByInterval,
        MultiTurnServoOnAngleByVelocity
    }
}
