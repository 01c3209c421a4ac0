namespace Talrafen
{
    // The names the device classes and forms use for the values deviceNode keeps in its uint fields:
    // measurement output 3 = pressure and temperature, 4 = acceleration (vibration); calibration type
    // 2 = polynomial, 0 = none; sensor types 0-4 as deviceNode.initializeDevice lays them out.

    public enum measurementOutputEnum : uint
    {
        NONE = 0,
        PRESSURE_TEMPERATURE = 3,
        ACCELERATION = 4
    }

    public enum measurementOutputEnumeration
    {
        pressureTemperature = 3,
        vibration = 4
    }

    public static class measurementOutputType
    {
        public const uint POLY_EXP_PASCAL_THERMAL_CELSIUS = 3;
        public const uint POLY_CALIBRATION_TYPE_ACTIVE_VIB_G = 4;
    }

    public static class calibrationType
    {
        public const uint NO_CALIBRATION = 0;
        public const uint POLY_CALIBRATION_TYPE = 2;
    }

    public static class sensorType
    {
        public const uint GEN_1 = 0;
        public const uint GEN_2 = 1;
        public const uint TALRAFEN_2 = 2;
        public const uint GEN_3 = 3;
        public const uint TALRAFEN_2_2 = 4;
        public const uint TALRAFEN_3_1 = 5;
    }

    public static class DeviceNode
    {
        public static class DeviceMeasurementOutput
        {
            public const uint Pressure_Temperature = 3;
            public const uint Acceleration = 4;
        }
    }

    public static class standardDeviceMeasurements
    {
        public enum measurementEnumeration : uint
        {
            STANDARD_PRESSURE_AND_TEMPERATURE = 3,
            STANDARD_ACCELERATION = 4
        }
    }

    public static class Global
    {
        public enum messageBoxType
        {
            Normal = 0
        }

        public enum deviceMeasurementOutput : uint
        {
            Pressure = 3,
            Vibration = 4
        }

        public enum calibrationType : uint
        {
            setTemperatureDataByFile = 2
        }
    }

    /// <summary>
    /// Gauge board types a D3X Gen3 reports in byte 8 of a gauge block; the values are the device IDs
    /// of the deviceResource names (deviceIDName_64 ... deviceIDName_213). 0 is a generic board.
    /// </summary>
    public enum deviceToolTypes : uint
    {
        PressureGauge_Kulite = 64,
        PressureGauge_PressureSensors = 65,
        AcceleratorGauge = 66,
        TachometerGauge = 67,
        FlowMeter = 70,
        Tension = 71,
        MultiDynamic = 162,
        Sprite = 163,
        ExperimentalDevice = 164,
        AG_Series = 165,
        Velocity = 166,
        Flowsonix = 170,
        MultiVibration = 213
    }

    /// <summary>
    /// The D3X-T (0xC5) is the unit whose gauges keep resettable error counters.
    /// </summary>
    public enum toolTypeEnumeration : uint
    {
        VG902_IEPE_TMC = 0xC5
    }

    public static class SproDeviceConstants
    {
        public const uint SPRO_D3X_TOOL = 0xC5;
    }

    /// <summary>
    /// Index of the graph page in mainForm.mainTabControl.
    /// </summary>
    public enum DisplayPage
    {
        DataPage = 0,
        GraphPage = 1
    }

    /// <summary>
    /// Colour indexes of mainForm.setToolStripColor and the toolStripLabelColorIndex of updateToolStrip.
    /// </summary>
    public static class SAUR3_ToolStripStatusLabelEx
    {
        public static class ColorState
        {
            public const int normal = 0;
            public const int red = 1;
        }
    }

    public static class genericSAUClass
    {
        public static class genericSmartProbeBar
        {
            public enum textColorEnumeration
            {
                Black = 0,
                Red = 1
            }
        }
    }

    /// <summary>
    /// Message types of mainForm.showMessageBox: 0 shows a stop sign.
    /// </summary>
    public enum messageBoxSymbol
    {
        stopSign = 0
    }
}
