namespace JaltaVik.ServoPanel
{
    /// <summary>
    /// Data IDs of the basic data read one by one with ReadData (UartAddressMap 1..8).
    /// </summary>
    public enum ServoParameter : byte
    {
        VOLTAGE = 1,
        CURRENT,
        POWER,
        TEMPERATURE,
        STATUS_CODE,
        MODEL_NUMBER,
        FIRMWARE_VERSION,
        SERIAL_NUMBER
    }
}
