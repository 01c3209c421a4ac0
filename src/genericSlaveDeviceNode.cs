/*
 * Describes one generic slave device by its names and manufacturer. The constructor creates its
 * configuration and channel lists empty, so callers can add to them directly.
 */
using System.Collections.Generic;
namespace Talrafen;

public class genericSlaveDeviceNode
{
    public string deviceName;
    public string longName;
    public string manufacturer;

    public List<genericSlaveConfiguration> configurationList;
    public List<fourToTwentyChannel> channelList;

    public genericSlaveDeviceNode()
    {
        deviceName = "";
        longName = "";
        manufacturer = "";
        configurationList = new List<genericSlaveConfiguration>();
        channelList = new List<fourToTwentyChannel>();
    }
}
