/*
 * Holds recorder options as public fields that callers read and write directly, and the
 * constructor starts every label empty, every flag false and each number at zero.
 */
using System.Windows.Forms;
namespace Talrafen;

public class recorderSettings
{

    public string pressureUnitsLabel;
    public string temperatureUnitsLabel_long;
    public string temperatureUnitsLabel_short;

    public bool logRawValues;
    public bool logAmpsVolts;

    /// <summary>
    /// Unsigned, so it can never hold a negative count.
    /// </summary>
    public uint totalNumberOfGuages;

    public bool fLoggingSystemInfo;

    public int iUpdateRate;

    public recorderSettings()
	{
        pressureUnitsLabel = "";
        temperatureUnitsLabel_long = "";
        temperatureUnitsLabel_short = "";
        logRawValues = false;
        logAmpsVolts = false;
        totalNumberOfGuages = 0;
        fLoggingSystemInfo = false;
        iUpdateRate = 0;
    }
}
