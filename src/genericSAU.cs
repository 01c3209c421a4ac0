/*
 * Holds the shared state of the genericSAU partial class and declares no methods. It defines the
 * element names used for saved settings, fields for device identity, capability limits, register
 * start addresses, communication parameters and logging, and properties that expose most of these.
 * Almost every property is read-only. Only DeviceSettings, MaxMessageRetries and ResponseWaitTime
 * can be set from outside, and mainDeviceList is a public field that callers can replace. Apart
 * from totalCoils, no field has an initializer, so each one holds its C# default (zero, false or
 * null) until it is assigned.
 */
#region Using Directives
using System;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using System.Timers;
using System.Globalization;

#endregion
namespace Talrafen;

public partial class genericSAU
{
    #region Constants
    /// <summary>
    /// A comma separator. It is private, so unlike the protected names below it cannot be seen by
    /// derived classes.
    /// </summary>
    private const string dsvDelimeter = ",";

    /// <summary>
    /// Every xml... constant is a const string, so its value is compiled into each place that uses
    /// it. Changing a value changes the element name used everywhere, and settings stored under the
    /// old name would no longer match.
    /// </summary>
    protected const string xml_version = "Version";		// tag 
    protected const string xmlSettings_deviceName = "DeviceName";
    protected const string xmlSettings_deviceID = "DeviceID";
    protected const string xmlSettings_modelNumber = "ModelNumber";
    protected const string xmlSettings_firmwareDate = "FirmwareDate";
    protected const string xmlSettings_modbusAddress = "ModbusAddress";
    protected const string xmlSettings_SerialNumber = "SerialNumber";
    protected const string xmlSettings_pressureUnits = "PressureUnits";
    protected const string xmlSettings_temperatureUnits = "TemperatureUnits";
    protected const string xmlSettings_vibrationUnits = "VibrationUnits";
    protected const string xmlSettings_displayToggle = "DisplayToggle";
    protected const string xmlSettings_logRawCounts = "LogRawCounts";
    protected const string xmlSettings_displayRaw = "DisplayRaw";
    protected const string xmlSettings_fourToTwentyModule1 = "EnableFourToTwentyModule1";
    protected const string xmlSettings_fourToTwentyModule2 = "EnableFourToTwentyModule2";
    protected const string xmlSettings_impliedDecimal = "ImpliedDecimal";
    protected const string xmlSettings_logSystemVolts = "LogSystemVolts";
    protected const string xmlSettings_scadaLock = "SCADALock";
    protected const string xmlSettings_syncClock = "SynchronizeClock";
    protected const string xmlSettings_DateTime = "DateTime";
    protected const string xmlSettings_SamplingRate = "SamplingRate";
    /// <summary>
    /// The identifier and the stored text differ: the element is named TotalOnboardPermanents, not
    /// TotalInternalGauges. Anything matching against stored settings must use the string value.
    /// </summary>
    protected const string xmlSettings_totalInternalGauges = "TotalOnboardPermanents";
    /// <summary>
    /// The stored name is SinglePiezoPermanent. The identifier spells "Permenent" differently, but
    /// only the string value matters when names are compared.
    /// </summary>
    protected const string xmlSettings_singlePermenentPiezoQuartzToggle = "SinglePiezoPermanent";
    protected const string xmlSettings_enableExternalTelemetry1 = "EnableExternalTelemetry1";
    protected const string xmlSettings_enableSprite1 = "EnableSprite1";
    protected const string xmlSettings_enableSprite2 = "EnableSprite2";
    protected const string xmlSettings_gainGauge = "Gain_Gauge";
    protected const string xmlSettings_voltageGauge = "Voltage_Gauge";
    /// <summary>
    /// This block and the next 15 names follow one pattern: 2 modules × 2 channels × 4 attributes
    /// (toggle, display label, low span, high span) = 16 names. The identifiers misspell "Display"
    /// as "Disaplay", but the string values do not.
    /// </summary>
    protected const string xmlSettings_4to20Toggle_Module1Channel1 = "FourToTwentyToggle_Module1Channel1";
    protected const string xmlSettings_4to20Toggle_Module1Channel2 = "FourToTwentyToggle_Module1Channel2";
    protected const string xmlSettings_4to20DisaplayLabel_Module1Channel1 = "FourToTwentyDisplayLabel_Module1Channel1";
    protected const string xmlSettings_4to20DisaplayLabel_Module1Channel2 = "FourToTwentyDisplayLabel_Module1Channel2";
    /// <summary>
    /// Low span and high span are separate names per channel, so a single channel's range is stored
    /// as two independent entries.
    /// </summary>
    protected const string xmlSettings_4to20LowSpan_Module1Channel1 = "FourToTwentyLowSpan_Module1Channel1";
    protected const string xmlSettings_4to20LowSpan_Module1Channel2 = "FourToTwentyLowSpan_Module1Channel2";
    protected const string xmlSettings_4to20HighSpan_Module1Channel1 = "FourToTwentyHighSpan_Module1Channel1";
    protected const string xmlSettings_4to20HighSpan_Module1Channel2 = "FourToTwentyHighSpan_Module1Channel2";
    protected const string xmlSettings_4to20Toggle_Module2Channel1 = "FourToTwentyToggle_Module2Channel1";
    protected const string xmlSettings_4to20Toggle_Module2Channel2 = "FourToTwentyToggle_Module2Channel2";
    protected const string xmlSettings_4to20DisaplayLabel_Module2Channel1 = "FourToTwentyDisplayLabel_Module2Channel1";
    protected const string xmlSettings_4to20DisaplayLabel_Module2Channel2 = "FourToTwentyDisplayLabel_Module2Channel2";
    protected const string xmlSettings_4to20LowSpan_Module2Channel1 = "FourToTwentyLowSpan_Module2Channel1";
    protected const string xmlSettings_4to20LowSpan_Module2Channel2 = "FourToTwentyLowSpan_Module2Channel2";
    protected const string xmlSettings_4to20HighSpan_Module2Channel1 = "FourToTwentyHighSpan_Module2Channel1";
    protected const string xmlSettings_4to20HighSpan_Module2Channel2 = "FourToTwentyHighSpan_Module2Channel2";
    protected const string xmlSettings_enablePassword = "EnablePassword";
    protected const string xmlSettings_password = "Password";
    protected const string xmlSettings_enableGaugeSerialNumberFilter = "EnableGaugeSerialNumberFilter";
    protected const string xmlSettings_enableRawFilter = "EnableRawValueFilter";
    protected const string xmlSettings_minimumPressureFilter = "MinimumPressureFilter";
    protected const string xmlSettings_maximumPressureFilter = "MaximumPressureFilter";
    protected const string xmlSettings_minimumTemperatureFilter = "MinimumTemperatureFilter";
    protected const string xmlSettings_maximumTemperatureFilter = "MaximumTemperatureFilter";
    protected const string xmlSettings_enableDataSubstitution = "EnableDataSubstitution";
    protected const string xmlSettings_pressureSubstitute = "PressureSubstitutionValue";
    protected const string xmlSettings_temperatureSubstitute = "TemperatureSubstitutionValue";
    protected const string xmlSettings_numberOfSubstitutionSamples = "NumberOfSubstitutionSamples";
    protected const string xmlSettings_externalTelemetrySpeed = "ExternalTelemetrySpeed";
    protected const string xmlSettings_spriteSpeed = "SpriteSpeed";
    /// <summary>
    /// Unlike its neighbours, this value starts with a lowercase letter. XML element names are
    /// case-sensitive, so "ScadaSpeed" would not match it.
    /// </summary>
    protected const string xmlSettings_scadaSpeed = "scadaSpeed";
    protected const string xmlSettings_USBSpeed = "USBSpeed";
    protected const string xmlSettings_gaugeSupplyVoltage = "GaugeSupplyVoltage";
    protected const string xmlSettings_syncPulseStepVoltage = "SyncPulseStepVoltage";
    protected const string xmlSettings_syncPulseStepTime = "SyncPulseStepTime";
    protected const string xmlSettings_timeSlotDuration = "TimeSlotDuration";
    protected const string xmlSettings_disableAutomaticGainControl = "DisableAutomaticGainControl";
    protected const string xmlSettings_USBWriteLock = "USBWriteLock";
    protected const string xmlSettings_RS232WriteLock = "RS232WriteLock";
    protected const string xmlSettings_silenceTimeout = "SilenceTimeout";
    /// <summary>
    /// The stored text keeps the spelling "CompatabilityMode". Any lookup must use that exact
    /// spelling.
    /// </summary>
    protected const string xmlSettings_compatabilityMode = "CompatabilityMode";
    protected const string xmlSettings_serialModeSelect = "SerialModeSelect";
    protected const string xmlSettings_serialBaudRate = "SerialBaudRate";
    /// <summary>
    /// These last names are short generic words (Gauge, Index, Prefix, Gain) rather than
    /// setting-specific ones. They are easy to confuse with other keys, so check where each is used
    /// before renaming it.
    /// </summary>
    protected const string xmlSettings_toolSetup = "ToolSetup";
    protected const string xmlSettings_gainAndVoltageSettings = "GainAndVoltageSettings";
    protected const string xmlSettings_gauge = "Gauge";
    protected const string xmlSettings_index = "Index";
    protected const string xmlSettings_prefix = "Prefix";
    protected const string xmlSettings_nominalVoltage = "NominalVoltage";
    protected const string xmlSettings_gain = "Gain";
    protected const string xmlSettings_maxGainAdjust = "MaxGainAdjust";
    #endregion Constants

    #region Miscellaneous private variables from nGauge
    /// <summary>
    /// Helper objects are held as protected fields so that every part of the class, and any
    /// subclass, works with the same instances rather than creating its own.
    /// </summary>
    protected commonUtils myCommonUtils;
    protected typeConversion myTypeConversion;
    protected checksum myChecksum;
    protected modbusCommunicationCommands myModbusCommand;
    /// <summary>
    /// Holds a System.IO.Ports SerialPort, so traffic goes over a serial line. The baud rate fields
    /// below are the matching serial settings.
    /// </summary>
    protected SerialPort mainSerialPort;
    /// <summary>
    /// A fixed CultureInfo, once passed to formatting or parsing calls, makes numbers and dates
    /// read and write the same way whatever the machine's current culture is. For example, it
    /// decides whether the decimal separator is "." or ",".
    /// </summary>
    protected CultureInfo englishCanadaCultureInfo;
    #endregion Miscellaneous private variables

    #region Device Identification
    protected uint deviceID;
    /// <summary>
    /// Model number and serial number are each kept twice, as a uint and as a string. The two forms
    /// are separate fields, so they must be updated together to stay consistent.
    /// </summary>
    protected uint modelNumber_int;
    protected string modelNumber_string;
    /// <summary>
    /// The firmware date is kept both as a raw integer encoding and as a DateTime. Both are
    /// exposed, so a caller can read the raw value even when it does not convert to a usable date.
    /// </summary>
    protected int firmwareDateEncoding;
    protected DateTime firmwareDate;
    protected uint deviceSerialNumber_int;
    protected string deviceSerialNumber_string;
    protected uint modbusAddress;
    protected string prefix;
    protected string deviceName;
    protected string productName;
    protected string generationName;
    #endregion

    #region Getters
    /// <summary>
    /// Each getter in this region returns its field directly and has no setter. Outside code can
    /// read device state but only the class and its subclasses can change it.
    /// </summary>
    public genericSlaveList GenericSlaveDeviceList { get { return genericSlaveDeviceList; } }
    public string MostRecentCommunicationFailureMessage { get { return mostRecentCommunicationFailureMessage; } }
    public uint DeviceID { get { return deviceID; } }
    public uint ModelNumber_Int { get { return modelNumber_int; } }
    public string ModelNumber { get { return modelNumber_string; } }
    public int FirmwareDateEncoding { get { return firmwareDateEncoding; } }
    public DateTime FirmwareDate { get { return firmwareDate; } }
    public uint DeviceSerialNumber_int { get { return deviceSerialNumber_int; } }
    public string DeviceSerialNumber_string { get { return deviceSerialNumber_string; } }
    public uint ModbusAddress { get { return modbusAddress; } }
    public string Prefix { get { return prefix; } }
    public string DeviceName { get { return deviceName; } }
    public string ProductName { get { return productName; } }
    public string GenerationName { get { return generationName; } }
    /// <summary>
    /// Current counts (Total...) sit beside limits (Maximum...). Only the internal maximum is
    /// exposed; maximumExternalGauges and maximumSpriteGauges have no property.
    /// </summary>
    public uint TotalNumberOfInternalGauges { get { return totalNumberOfInternalGauges; } }
    public uint TotalNumberOfExternalGauges { get { return totalNumberOfExternalGauges; } }
    public uint TotalNumberOfSpriteGauges { get { return totalNumberOfSpriteGauges; } }
    public uint MaximumInternalGauges { get { return maximumInternalGauges; } }
    /// <summary>
    /// Most limits come in Minimum/Maximum pairs of uint. Since uint cannot be negative, every
    /// lower bound is at least zero.
    /// </summary>
    public uint MinimumSerialNumber { get { return minimumSerialNumber; } }
    public uint MaximumSerialNumber { get { return maximumSerialNumber; } }
    public uint MinimumVoltage { get { return minimumVoltage; } }
    public uint MaximumVoltage { get { return maximumVoltage; } }
    public uint MinimumGain { get { return minimumGain; } }
    public uint MaximumGain { get { return maximumGain; } }
    public uint MinimumMaxGainAdjust { get { return minimumMaxGainAdjust; } }
    public uint MaximumMaxGainAdjust { get { return maximumMaxGainAdjust; } }
    public uint MinimumSamplingRate { get { return minimumSamplingRate; } }
    public uint MaximumSamplingRate { get { return maximumSamplingRate; } }
    public uint MinimumPassword { get { return minimumPassword; } }
    public uint MaximumPassword { get { return maximumPassword; } }
    public uint MinimumTDMA_ToolVoltage { get { return minimumTDMA_ToolVoltage; } }
    public uint MaximumTDMA_ToolVoltage { get { return maximumTDMA_ToolVoltage; } }
    public uint MinimumTDMA_TimeSlotDuration { get { return minimumTDMA_TimeSlotDuration; } }
    public uint MaximumTDMA_TimeSlotDuration { get { return maximumTDMA_TimeSlotDuration; } }
    public uint MinimumTDMA_SyncVoltage { get { return minimumTDMA_SyncVoltage; } }
    public uint MaximumTDMA_SyncVoltage { get { return maximumTDMA_SyncVoltage; } }
    public uint MinimumTDMA_SyncWidth { get { return minimumTDMA_SyncWidth; } }
    public uint MaximumTDMA_SyncWidth { get { return maximumTDMA_SyncWidth; } }
    /// <summary>
    /// This is a single value rather than a min/max pair, unlike the TDMA limits around it.
    /// </summary>
    public uint ToolSyncVoltageDifferential { get { return toolSyncVoltageDifferential; } }
    public uint MinimumTDMA_TimeSlot { get { return minimumTDMA_TimeSlot; } }
    public uint MaximumTDMA_TimeSlot { get { return maximumTDMA_TimeSlot; } }
    public uint MinimumTDMA_PulseHeight { get { return minimumTDMA_PulseHeight; } }
    public uint MaximumTDMA_PulseHeight { get { return maximumTDMA_PulseHeight; } }
    public uint MinimumTDMA_TimeSlotWidth { get { return minimumTDMA_TimeSlotWidth; } }
    public uint MaximumTDMA_TimeSlotWidth { get { return maximumTDMA_TimeSlotWidth; } }
    /// <summary>
    /// Arrays are reference types, so this getter hands out the class's own array. A caller can
    /// change its elements even though the property has no setter.
    /// </summary>
    public double[] Voltage_table { get { return voltage_table; } }
    public int ConnectedDeviceFlag1Value { get { return connectedDeviceFlag1Value; } }
    public int ConnectedDeviceFlag2Value { get { return connectedDeviceFlag2Value; } }
    public string SlaveDeviceName { get { return slaveDeviceName; } }
    public bool SlaveDeviceToggle_UI { get { return slaveDeviceToggle_UI; } }
    public bool ExternalTelemetryDeviceToggle_UI { get { return externalTelemetryDeviceToggle_UI; } }
    public bool PiezoQuartzSelection_UI { get { return piezoQuartzSelection_UI; } }
    public bool MultipleGain_UI { get { return multipleGain_UI; } }
    public bool Password_UI { get { return password_UI; } }
    public bool RawFilterValues_UI { get { return rawFilterValues_UI; } }
    public bool SubstituteValues_UI { get { return substituteValues_UI; } }
    public bool PeripheralDeviceSpeed_UI { get { return peripheralDeviceSpeed_UI; } }
    public bool LogVoltage_UI { get { return logVoltage_UI; } }
    public bool SerialNumberFiltering_UI { get { return serialNumberFiltering_UI; } }
    public bool LockScada_UI { get { return lockScada_UI; } }
    public bool TimeDivisionMultiplex_UI { get { return timeDivisionMultiplex_UI; } }
    public bool GenericSlave_UI { get { return genericSlave_UI; } }
	/// <summary>
	/// The property name NumberOfMeasurements reads from numberOfMeasurements_fourToTwenty; look
	/// for that field name when tracing where the count is set.
	/// </summary>
	public int NumberOfMeasurements { get { return numberOfMeasurements_fourToTwenty; } }
	/// <summary>
	/// These measurement flags are independent booleans, so any combination, including none or all
	/// five, can be true at once.
	/// </summary>
	public bool Measurements_Pressure { get { return measurements_Pressure; } }
	public bool Measurements_Temperature { get { return measurements_Temperature; } }
	public bool Measurements_Acceleration { get { return measurements_Acceleration; } }
	public bool Measurements_Flow { get { return measurements_Flow; } }
	public bool Measurements_Tension { get { return measurements_Tension; } }

    #endregion

    #region Getters and Setters
    /// <summary>
    /// The setter swaps the whole SAUSettings reference without checks, so null or a shared
    /// instance is accepted as given.
    /// </summary>
    public SAUSettings DeviceSettings { get { return deviceSettings; } set { deviceSettings = value; } }
    /// <summary>
    /// Both setters store the value unchanged. A zero or negative retry count, or any wait time, is
    /// accepted without checks.
    /// </summary>
    public int MaxMessageRetries { get { return maxMessageRetries; } set { maxMessageRetries = value; } }
    public double ResponseWaitTime { get { return responseWaitTime; } set { responseWaitTime = value; } }
    /// <summary>
    /// Read-only from outside, unlike the two properties above it; only code inside the class sets
    /// the latency.
    /// </summary>
    public int CommunicationLatency { get { return communicationLatency; } }
    #endregion

    #region Variables used for communication protocol

    /// <summary>
    /// A public field rather than a property, so any caller can read or reassign the device list
    /// directly.
    /// </summary>
    public deviceList mainDeviceList;
    protected genericSlaveList genericSlaveDeviceList;            // really should be part of the deviceList, but requires too much modifications

    protected uint modbusAddressHoldingRegister;
    protected uint maximumInternalGauges;       // specifies the maximum number of internal gauges supported by the device
    protected uint maximumExternalGauges;
    protected uint maximumSpriteGauges;
    /// <summary>
    /// Worked example of the rule: with an onboard units-of-measure register at 40 and an offset of
    /// 100, the external gauge's register is 140.
    /// </summary>
    protected uint gaugeRegisterAddressOffset;              // specifies the register address offset between onboard and external gauges: register address = unitsOfMeasure_onBoard + offset
    protected uint totalNumberOfInternalGauges;
    protected uint totalNumberOfExternalGauges;
    protected uint totalNumberOfSpriteGauges;
    protected uint minimumSerialNumber;
    protected uint maximumSerialNumber;
    protected uint minimumVoltage;
    protected uint maximumVoltage;
    protected uint minimumGain;
    protected uint maximumGain;
    protected uint minimumMaxGainAdjust;
    protected uint maximumMaxGainAdjust;
    protected uint minimumSamplingRate;
    protected uint maximumSamplingRate;
    protected uint minimumPassword;
    protected uint maximumPassword;
    protected uint minimumTDMA_ToolVoltage;
    protected uint maximumTDMA_ToolVoltage;
    protected uint minimumTDMA_TimeSlotDuration;
    protected uint maximumTDMA_TimeSlotDuration;
    protected uint minimumTDMA_SyncVoltage;
    protected uint maximumTDMA_SyncVoltage;
    protected uint minimumTDMA_SyncWidth;
    protected uint maximumTDMA_SyncWidth;
    protected uint toolSyncVoltageDifferential;
    protected uint minimumTDMA_TimeSlot;
    protected uint maximumTDMA_TimeSlot;
    protected uint minimumTDMA_PulseHeight;
    protected uint maximumTDMA_PulseHeight;
    protected uint minimumTDMA_TimeSlotWidth;
    protected uint maximumTDMA_TimeSlotWidth;

    protected double[] voltage_table;

    /// <summary>
    /// Two flags of one each per 8 devices give room for 16 peripheral devices: flag 1 covers the
    /// first eight, flag 2 the next eight.
    /// </summary>
    protected int connectedDeviceFlag1Value;            // just need to receive the first two flags---one for each 8 peripheral devices supported
    protected int connectedDeviceFlag2Value;

    /// <summary>
    /// This is the only field here with an initializer. The coil read is sized by this count, not
    /// by the exact coils needed.
    /// </summary>
    protected int totalCoils = 255;             // some coils are disgarded where the number between the block address covers needed coils for SLAVE_DEVICE_1_FLAGS
    #endregion

    #region Used Device Variables with default values
    /// <summary>
    /// Holds a list of baud rates next to the single selected rate in communicationBaudRate; the
    /// selected value is a separate field and is not tied to the array by this code.
    /// </summary>
    protected int[] communicationBaudRates;
    protected int communicationBaudRate;

    protected SAUSettings deviceSettings;
    protected string slaveDeviceName;
    
    /// <summary>
    /// Each ..._UI boolean is exposed read-only and says whether a feature applies to this device;
    /// all start false until set.
    /// </summary>
    protected bool slaveDeviceToggle_UI;
    protected bool externalTelemetryDeviceToggle_UI;
    protected bool piezoQuartzSelection_UI;
    protected bool multipleGain_UI;
    protected bool password_UI;
    protected bool rawFilterValues_UI;
    protected bool substituteValues_UI;
    protected bool peripheralDeviceSpeed_UI;
    protected bool logVoltage_UI;
    protected bool serialNumberFiltering_UI;
    protected bool lockScada_UI;
    protected bool timeDivisionMultiplex_UI;
    protected bool genericSlave_UI;
    protected int numberOfMeasurements_fourToTwenty;
	protected bool measurements_Pressure;
	protected bool measurements_Temperature;
	protected bool measurements_Acceleration;
	protected bool measurements_Flow;
	protected bool measurements_Tension;

    /// <summary>
    /// Each gauge group (internal, external, sprite) has its own base address for values, for 4–20
    /// spans and, further down, for names. Groups are addressed independently rather than by one
    /// shared base.
    /// </summary>
    protected uint internalGaugeStartAddress;
    protected uint externalGaugeStartAddress;
    protected uint spriteGaugeStartAddress;
    protected uint internalGauge4to20SpanStartAddress;
    protected uint externalGauge4to20SpanStartAddress;
    protected uint spriteGauge4to20SpanStartAddress;
    /// <summary>
    /// Error counters and tool setup each get their own start address, separate from the per-gauge
    /// blocks.
    /// </summary>
    protected uint errorCounterStartAddress;
    protected uint toolSetupStartAddress;

    protected uint onBoardGaugeNameStartAddress;
    protected uint externalGaugeNameStartAddress;
    protected uint spriteGaugeNameStartAddress;

    #endregion

    #region Communication Variables from nGauge
    /// <summary>
    /// Modbus function codes are one byte, which is why this field is a byte.
    /// </summary>
    protected byte modbusCommandCode;   
    protected uint packetLength;
    /// <summary>
    /// A single buffer on the instance. Its contents belong to whichever exchange filled it last,
    /// so it must be read before the next exchange starts.
    /// </summary>
    protected byte[] globalReceiveBuffer;
    /// <summary>
    /// Exposed read-only through MostRecentCommunicationFailureMessage; it holds only the latest
    /// failure, so earlier messages are overwritten.
    /// </summary>
    protected string mostRecentCommunicationFailureMessage;
    /// <summary>
    /// Settable through MaxMessageRetries. It holds a count of attempts, not a time.
    /// </summary>
    protected int maxMessageRetries;
    protected double responseWaitTime; // milliseconds
    protected int communicationLatency; // milliseconds
    #endregion


    #region SAU Utilities
    /// <summary>
    /// Fully qualified because System.Threading, System.Timers and System.Windows.Forms are all
    /// imported and each defines a Timer. A System.Timers.Timer raises Elapsed on a thread-pool
    /// thread unless a SynchronizingObject is set, so its handlers may run off the UI thread.
    /// </summary>
    private System.Timers.Timer samplingTimer;
    /// <summary>
    /// Log locations are held as plain strings for the root directory and for separate real and raw
    /// file names.
    /// </summary>
    private string rootLogDirectory;

    private string fileName_Real;
    private string fileName_Raw;

    /// <summary>
    /// No access modifier means these are private, unlike the protected fields above. They are the
    /// only switches here for splitting real/raw data and per-gauge files.
    /// </summary>
    bool separatedRealRawFiles;
    bool separatedGaugeFiles;

    /// <summary>
    /// Also private by default, so subclasses cannot reach the data file settings directly.
    /// </summary>
    dataFileSettings myDataFileSettings;


    #endregion

    #region Maitenance
    /// <summary>
    /// A protected calibrationObject grouped under maintenance. Like most fields here it is null
    /// until assigned.
    /// </summary>
    protected calibrationObject initializationCalibrations;
    #endregion
}
