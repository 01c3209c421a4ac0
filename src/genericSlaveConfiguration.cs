using System;
using System.Collections.Generic;

namespace Talrafen;

/// <summary>
/// One configuration block of a generic slave file: the unit it is for (device ID and model), the tool
/// slot, and the Modbus write (function code, start register, payload bytes) that configures the slave.
/// </summary>
public class genericSlaveConfiguration
{
    public uint deviceID;
    public string model;
    public int toolslot;
    public int functionCode;
    public uint startAddress;
    public byte[] payload;

    public genericSlaveConfiguration(int deviceID, string model)
    {
        this.deviceID = (uint)deviceID;
        this.model = model;
        this.payload = new byte[0];
    }

    /// <summary>
    /// The payload text is a list of hexadecimal bytes separated by spaces, commas or line breaks,
    /// each with or without a leading 0x.
    /// </summary>
    public void setPayload(string payloadText)
    {
        List<byte> bytes = new List<byte>();
        foreach (string token in payloadText.Split(new char[] { ' ', ',', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string hex = token.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? token.Substring(2) : token;
            bytes.Add(Convert.ToByte(hex, 16));
        }
        this.payload = bytes.ToArray();
    }
}
