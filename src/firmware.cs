/*
 * Holds a firmware image: a device name, a numeric ID, a fingerprint string and an ordered list of
 * payloads, each pairing a flash address with one line of bytes.
 */
using System.Collections.Generic;
namespace Talrafen;

public class firmware
{
    public struct payload
    {
        public uint flashAddress;
        public byte[] hexLine;

        public payload(uint flashAddress, byte[] hexLine)
        {
            this.flashAddress = flashAddress;
            this.hexLine = hexLine;
        }
    }

    public string deviceName;
    public uint deviceID;
    public string fingerPrint;
    public List<payload> image;

    public firmware()
    {
        deviceName = "";
        deviceID = 0;
        fingerPrint = "";
        // The list starts empty rather than null, so payloads can be added right away.
        image = new List<payload>();
    }
}
