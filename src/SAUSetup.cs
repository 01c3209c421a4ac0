/*
 * Holds a unit's setup values, defaulting to serial 0, Modbus address 1, sample rate 1 and the OLE
 * Automation base date.
 */
namespace Talrafen;
public class SAUSetup {
    public uint serialNumber;
    public uint modbusAddress;
    public uint sampleRate;
    public System.DateTime manufactureDate;

    public SAUSetup() {
        this.serialNumber = 0;
        this.modbusAddress = 1;
        this.sampleRate = 1;
        this.manufactureDate = System.DateTime.FromOADate(0);
    }
}
