namespace JaltaVik.FirmwareOTA.Protocol
{
    /// <summary>
    /// Command numbers of the packets the firmware update sends (the 3rd byte of a packet), and
    /// the data IDs the bootloader's ReadData reply can carry.
    /// Ping and ReadData are the servo's own commands (JaltaVik.Servo.Protocol.PacketFlagTx); the
    /// bootloader commands take numbers the servo library does not use (it uses 1 to 25, and 26
    /// and 27 for the protected parameters, whose replies share the response header). The
    /// data IDs stay clear of the model (0x06) and version (0x07) IDs that the update flow reads.
    /// </summary>
    public enum AddressOTA : byte
    {
        Ping = 1,
        ReadData = 3,
        GetFirmwareInfo = 28,
        ResetSoftware = 29,
        SendBinaryImage = 30,

        TransferState = 0x40,
        PageSize = 0x41,
        BlockSize = 0x42,
        Reserved = 0x43,
        BlockNum = 0x44,
        Status = 0x45,
        ProgramTime = 0x46,
        FlashCapacity = 0x47,
    }
}
