using System;

namespace Talrafen;

/// <summary>
/// One measured quantity: as a channel descriptor of a deviceNode (title, grid column, decimal places,
/// units, latest value) or as one graph point (value and the time it was taken).
/// </summary>
public class measurementObject
{
    public string outputTitle;
    public string outputUnits;
    public int ColumnIndex;
    public uint decimalPlaces;
    public double output;
    public DateTime time;

    public measurementObject(string outputTitle, int columnIndex, int decimalPlaces)
    {
        this.outputTitle = outputTitle;
        this.outputUnits = "";
        this.ColumnIndex = columnIndex;
        this.decimalPlaces = (uint)decimalPlaces;
        this.output = 0.0;
    }

    public measurementObject(double output, DateTime time)
    {
        this.outputTitle = "";
        this.outputUnits = "";
        this.output = output;
        this.time = time;
    }
}
