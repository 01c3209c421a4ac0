using System;
using System.Collections.Generic;

namespace Talrafen
{
	/// <summary>
	/// Holds one tool's settings as public fields with no checks on them. The constructor only sets
	/// defaults. Nothing else here keeps paired or related fields consistent.
	/// </summary>
	public class SAUSettings
	{
		public deviceList toolSetupDeviceList;        // string representation of the tool type
		// Display Information (2 Byte uint)
		public uint deviceSerialNumber_int;              // device's serial number read from the EEPROM
		// Group 1 Slot 6 ("Comms" tab) (1 Byte uint)
		public uint newModbusAddress;                 // Address that you will type in and it will be the new Modbus Address
		// Group 1 Slot 7 ("Preferences" tab) (1 Byte)
		public bool unitsPressure_PSI;           // Is the unit displaying pressure in PSI?  (1 Byte)
		public bool unitsPressure_kPa;           // Is the unit displaying pressure in kPa?  (1 Byte)
		public bool unitsPressure_Bar;           // Is the unit displaying pressure in Bar?  (1 Byte)
		public bool unitsTemperature_Celsius;    // Is the unit displaying temperature in C?
		public bool unitsTemperature_Fahrenheit; // Is the unit displaying temperature in F?
		public bool unitsTemperature_Kelvin;     // Is the unit displaying temperature in K?
		public bool unitsAcceleration_metersPerSecondSquared;     // Is the unit displaying acceleration in meters per second squared? (1 Byte)
		public bool unitsAcceleration_g;     // Is the unit displaying acceleration in g?
		public bool unitsFlow_galonsPerMinute;          // Is the unit displaying flow in gallons per minute?
		public bool unitsFlow_litresPerMinute;          // Is the unit displaying flow in litres per minute?
		public bool unitsTension_Pounds;          // Is the unit displaying tension in pounds? (1 Byte)
		public bool unitsTension_Newtons;          // Is the unit displaying tension in Newtons?
		public bool displayToggle;              // Should the unit display today, daily max, and daily min, or just today?
		public bool logRawCounts;           // should the tool start logging all the pressure and temperature raw readings?
		public bool fourToTwentyModule1;    // is module 1 of telemetry expansion in 4-20 mode?
		public bool fourToTwentyModule2;    // is module 2 of telemetry expansion in 4-20 mode?
		public bool impliedDecimal;		// is the tool in 4 decimal place mode? 
		public bool impliedDecimalOneZeroPlace; // is the tool in 1 decimal place mode
		// Group 2 Slot 1 ("Comms") (1 Byte uint)
		public bool recordOn;                   // 0x03 true: tool recording, false: tool stopped recording
		public bool RS485CommunicationMode;     // 0x04 true: external Telemetry or sprite or scada; false: USB
		public bool syncClockWithPC;            // 0x05 true: clock syncing with PC
		// Group 2 Slot 2 (Sample Rate) (& "Communications" tab)
		public DateTime internalClock;                // stores the internal clock read from the Memory Array Block
		/// <summary>
		/// Zero by default. A zero interval is not rejected here.
		/// </summary>
		public uint sampleRate;               // the number of clicks between every sample
		// Group 2 Slot 3 ("Comms") (1 Byte uint)
		public bool externalTelemetry1;                  // true: telemetry attached on serial and it is in mode one.  Goes back to mode 0 once it reads slave or slave2.
		public bool slave1;                  // true: serial attached device is sprite. Stops serial and continuous sampling
		public bool slave2;                  // true: serial attached device is power line device.  Stops continuous sampling
		// Group 2 Slot 4 ("Gauges" tab) (1 Byte uint)
		public uint totalNumberOfInternalGauges;       // the number of the internal gauges the programmer is required to have inside
		public bool piezoGauge;
		// Group 2 Slot 5 ("Gauges" tab) 
		public List<int> gaugeGainList;     // list of gauge gains for each gauge on board
		public List<double> gaugeVoltageList; // list of gauge negative voltages for each gauge on board
		// Group 2 Slot 6 ("Telemetry" tab) (3 Byte uint)
		public byte module1Output1ToggleValue;   // module 1 output 1 toggle value
		public string module1_Output1_DisplayLabel;    // displayed label under output 1 in Module 1
		public double module1_Output1_LowSpan;           // low value 0 or 4 mA
		public double module1_Output1_HighSpan;            // high value 5 or 20 mA
		public byte module1Output2ToggleValue;                // module 1 output 2 toggle value
		public string module1_Output2_DisplayLabel;                // displayed label under output 2 in Module 1
		public double module1_Output2_LowSpan;
		public double module1_Output2_HighSpan;
		public byte module2Output1ToggleValue;                // module 2 output 1 toggle value
		public string module2_Output1_DisplayLabel;
		public double module2_Output1_LowSpan; // low value 0 or 4 mA
		public double module2_Output1_HighSpan;  // high value 5 or 20 mA

		public byte module2Output2ToggleValue;     // module 2 output 2 toggle value
		public string module2_Output2_DisplayLabel;
		public double module2_Output2_LowSpan;
		public double module2_Output2_HighSpan;
		// Group 5 Slot 1 ("Preferences" tab) (1 byte)
		public bool logSystemVolts;         // 0x01 true: log the system volts to file, false: don't log system volts
		public bool enableScadaLock;        // 0x02 true: lock the tool in SCADA mode, false: the tool can be in USB or SCADA mode
		public bool displayRaw;             // 0x03 true: show the display in raw data mode, false: proper mode
		public bool enablePassword;         // 0x04 true: enable locking Group 1 with a password, false: disable locking Group 1 with a 4 bit password
		// Group 5 Slot 2 ("Preferences" tab) (1 byte)
		public byte password;               // 4 bit password to lock group 1
		// Group 5 Slot 3 ("Preferences" tab) (1 byte)
		public int externalTelemetrySpeed_Int;
		public int spriteSpeed_Int;
		public int scadaSpeed_Int;
		public int USBSpeed_Int;

		public byte externalTelemetrySpeed_Byte; // contains the speed in numerator
		public byte spriteSpeed_Byte;            // contains the speed in numerator
		public byte scadaSpeed_Byte;             // contains the speed in numerator
		public byte USBSpeed_Byte;              // contains the speed in numerator
		public bool enableRawFilter;               // enables raw data filtering
		public bool enableGaugeSerialNumberFilter; // enables gauge serial number filtering
		public bool enableDataSubstitute;          // enables data substitution
		public double pressureSubstitute;            // pressure value to use during substitute
		public double temperatureSubstitute;         // temperature value to use during substitute
		/// <summary>
		/// A ushort caps the count at 65535.
		/// </summary>
		public ushort numberOfSubstituedSamples;       // number of substitutions
		public uint rawPressureFilterLow;          // Low range to filter against for Raw Pressure Sample
		public uint rawTemperatureFilterLow;       // Low range to filter against for Raw Temperature Sample
		public uint rawPressureFilterHigh;         // High range to filter against for Raw Pressure Sample
		public uint rawTemperatureFilterHigh;      // High range to filter against for Raw Temperature Sample
		public double gaugeSupplyVoltage;          // Power supply voltage to gauge
		public double syncPulseStepVoltage;          // Sync pulse step voltage
		public int syncPulseStepTime;              // Sync pulse step time
		public int timeSlotDuration;               // Time slot duration
		public bool disableAutomaticGainControl; // enable/disable automatic gain control
		public bool USBWriteLock;                    // port has write lock
		public bool RS232WriteLock;                  // port has write lock
		public uint silenceTimeout;                  // exception timeout value to ensure tool doesn't fully lock q850s
		public uint compatabilityMode;              // legacy ports / addresses
		public byte serialModeSelect;               // 0110 for rs232, 0101 for rs422/485; not interfacable per current build
		public int serialBaudRate;              // q850s serial baud rate; not interfacable per current build
		// constructor
		public SAUSettings(uint maximumInternalGauges) {
		
			toolSetupDeviceList = new deviceList();
			
			// Set Defaults
			deviceSerialNumber_int = 0;

			// Every pressure, temperature, acceleration, flow and tension unit flag starts false.
			// A fresh instance therefore has no unit selected in any group until one is set.
			unitsPressure_PSI = false;
			unitsPressure_kPa = false;
			unitsPressure_Bar = false;
			
			unitsTemperature_Celsius = false;
			unitsTemperature_Fahrenheit = false;
			unitsTemperature_Kelvin = false;
			
			unitsAcceleration_metersPerSecondSquared = false;
			unitsAcceleration_g = false;
			
			unitsFlow_galonsPerMinute = false;
			unitsFlow_litresPerMinute = false;
			
			unitsTension_Pounds = false;
			unitsTension_Newtons = false;
			
			displayToggle = false;
			logRawCounts = false;
			fourToTwentyModule1 = false;
			fourToTwentyModule2 = false;

			impliedDecimal = false;
			impliedDecimalOneZeroPlace = false;

			recordOn = false;
			RS485CommunicationMode = true;
			syncClockWithPC = true;
			// OLE Automation date counted in whole days, so the default clock has no time-of-day
			// part and falls at midnight.
			internalClock = DateTime.FromOADate(36526);

			sampleRate = 0;

			// Use a RS485/External Telemetry by default
			newModbusAddress = 1;
			// The RS485 source counts as unconfirmed until this is set, so a new instance never
			// assumes a master device.
			externalTelemetry1 = false;// true means the rs485 source has been confirmed to be a master device.
			slave1 = false;
			slave2 = false;
			
			// Gauge
			totalNumberOfInternalGauges = 0;
			piezoGauge = true;
			gaugeGainList = new List<int>();
			gaugeVoltageList = new List<double>();
			// Builds one entry per possible gauge, so both lists have maximumInternalGauges
			// entries, indexed by gauge number. When maximumInternalGauges is 0 both lists stay
			// empty. The int counter compared with the uint bound is promoted to long, so the
			// comparison cannot wrap.
			for (int gauge = 0; gauge < maximumInternalGauges; gauge++) {
				// Every gauge starts at gain 1 and 12 volts. With automatic gain control disabled
				// by default, these stored gains are what a new instance carries.
				gaugeGainList.Add(1);
				gaugeVoltageList.Add(12);
			}
			
			module1Output1ToggleValue = 0;
			module1Output2ToggleValue = 0;
			module1_Output1_DisplayLabel = "";
			module1_Output1_LowSpan = 0;
			module1_Output1_HighSpan = 0;
			module1_Output2_DisplayLabel = "";
			module1_Output2_LowSpan = 0;
			module1_Output2_HighSpan = 0;

			module2Output1ToggleValue = 0;
			module2Output2ToggleValue = 0;
			module2_Output1_DisplayLabel = "";
			module2_Output1_LowSpan = 0;
			module2_Output1_HighSpan = 0;
			module2_Output2_DisplayLabel = "";
			module2_Output2_LowSpan = 0;
			module2_Output2_HighSpan = 0;

			enableRawFilter = false;
			logSystemVolts = false;
			enablePassword = false;
			enableDataSubstitute = false;
			enableGaugeSerialNumberFilter = false;
			enableScadaLock = false;
			displayRaw = false;

			password = 0;

			externalTelemetrySpeed_Int = 0;
			// Only the sprite and SCADA speeds get a nonzero default. The external telemetry and
			// USB speeds start at 0 in both forms.
			spriteSpeed_Int = 9600;
			scadaSpeed_Int = 9600;
			USBSpeed_Int = 0;

			// Each _Byte speed is a separate field from its _Int counterpart and is assigned on
			// its own. Changing one default does not change the other.
			externalTelemetrySpeed_Byte = 0;
			spriteSpeed_Byte = 95;
			scadaSpeed_Byte = 95;
			USBSpeed_Byte = 0;

			pressureSubstitute = 0;
			temperatureSubstitute = 0;
			numberOfSubstituedSamples = 0;

			// Low and high both start at 1, so each raw filter range begins as a single value. The
			// filter is off by default anyway.
			rawPressureFilterLow = 1;
			rawTemperatureFilterLow = 1;
			rawPressureFilterHigh = 1;
			rawTemperatureFilterHigh = 1;

			gaugeSupplyVoltage = 0;
			syncPulseStepVoltage = 0;
			syncPulseStepTime = 50;
			timeSlotDuration = 1000;
			// True means automatic gain control is off.
			disableAutomaticGainControl = true;

			USBWriteLock = false;
			RS232WriteLock = false;
			silenceTimeout = 2750;
			compatabilityMode = 0;
			serialModeSelect = 0;
			// -1 is not a valid baud rate, so it stays distinguishable from any real rate that
			// might be stored later.
			serialBaudRate = -1;
		}
	} // end of SAUSettings
} // end of Talrafen namespace
