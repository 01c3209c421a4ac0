/*
 * Holds the settings for one data file. The constructor turns a file-format index into an
 * extension string taken from the language resources, keeps the time-format index, and sets
 * defaults for start time, decimal places and software version. deepCopy gives a separate instance
 * that can be changed on its own.
 */
using System;
namespace Talrafen;

public class dataFileSettings
{
    private int fileFormatSelectionIndex;
    private string dataFileExtension;

    public DateTime startTime;
    public uint decimalPlaces;
    public int timeFormatSelectIndex;

    public string softwareVersion;

    public dataFileSettings(int fileFormatSelectionIndex, int timeFormatSelectIndex)
    {
        this.fileFormatSelectionIndex = fileFormatSelectionIndex;

        // Index 0, and any index other than 1 or 2, gives str_DotRec, so an out-of-range index
        // still yields an extension.
        switch (fileFormatSelectionIndex)
        {
            case 0:
                dataFileExtension = Talrafen.languageResource.str_DotRec;
                break;
            case 1:
                dataFileExtension = Talrafen.languageResource.str_DotTxt;
                break;
            case 2:
                dataFileExtension = Talrafen.languageResource.str_DotCsv;
                break;
            default:
                dataFileExtension = Talrafen.languageResource.str_DotRec;
                break;
        }

        this.timeFormatSelectIndex = timeFormatSelectIndex;
        // OLE Automation date 0 is the epoch value, used as the unset start time.
        startTime = DateTime.FromOADate(0);
        decimalPlaces = 3;

        softwareVersion = "";
    }

    public dataFileSettings deepCopy()
    {
        // MemberwiseClone copies the fields shallowly, but every field is a value type or an
        // immutable string, so the copy shares nothing that can be changed through the original.
        dataFileSettings other = (dataFileSettings)this.MemberwiseClone();
        return other;
    }

    /// <summary>
    /// Reads no instance state. Indices come in pairs with the same factor, so 4 and 5 both return
    /// 0.0689476. Any index outside 0 to 9 returns 1.0.
    /// </summary>
    public double getPressureUnitsMultiplier(int selectionIndex)
    {
        double multiplier = 1.0;
        switch (selectionIndex)
        {
            case 0:
                multiplier = 1.0;
                break;
            case 1:
                multiplier = 1.0;
                break;
            case 2:
                multiplier = 6.89476;
                break;
            case 3:
                multiplier = 6.89476;
                break;
            case 4:
                multiplier = 0.0689476;
                break;
            case 5:
                multiplier = 0.0689476;
                break;
            case 6:
                multiplier = 0.00689476;
                break;
            case 7:
                multiplier = 0.00689476;
                break;
            case 8:
                multiplier = 0.070309;
                break;
            case 9:
                multiplier = 0.070309;
                break;
            default:
                multiplier = 1.0;
                break;
        }
        return multiplier;
    }

    public int FileFormatSelectionIndex
    {
        get { return fileFormatSelectionIndex; }
    }

    public string DataFileExtension
    {
        get { return dataFileExtension; }
    }
}
