namespace Talrafen;

/// <summary>
/// One 4-20 mA output channel: the channel toggle value the module uses to pick the measurement, the
/// measurement values at 4 mA and 20 mA, and the label a generic slave file gives the channel.
/// </summary>
public class fourToTwentyChannel
{
    public int ChannelToggleValue;
    public double lowSpan;
    public double highSpan;
    public string output_DisplayLabel;

    public fourToTwentyChannel(byte channel)
    {
        this.ChannelToggleValue = channel;
        this.output_DisplayLabel = "";
    }

    public fourToTwentyChannel(byte channel, string type)
    {
        this.ChannelToggleValue = channel;
        this.output_DisplayLabel = type;
    }
}
