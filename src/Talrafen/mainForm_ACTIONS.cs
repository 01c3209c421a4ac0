/*
 * Lets the main form move polynomial calibration coefficients between coefficient files and a
 * connected device, run data logging, and start a bootload. The load routines step the user
 * through a chain of open dialogs (pressure then temperature, or X then Y then Z). They parse each
 * chosen file, check its declared coefficient type and pad its serial number, and the write
 * routines then check serial match and polynomial size before handing the sets to connectedSAU.
 * The read routines work the other way round: they collect every save target first, read the
 * device, then save each coefficient set. Data logging builds a dataFileSettings object, asks for
 * a folder or a file name depending on separatedGaugeLogFiles, locks the UI, starts the timers and
 * hands off to connectedSAU, and endDataLogging undoes the locks. All dialogs share the form's
 * openFileDialog and saveFileDialog, so a property a routine does not set carries over from the
 * previous use, while Settings.Default remembers the last folder.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Talrafen.Device_Classes;
using Talrafen.Properties;
using Talrafen;

namespace Talrafen
{
    public partial class mainForm : Form
    {
        #region Polynomial Coefficient Functions

        /// <summary>
        /// Prompts user to select Pressure and Temperature Coefficient files (*.cff, *.cft), opens, reads values from files, and returns variables.
        /// </summary>
        /// <param name="pressureCoefficients">coefficientObject_PT class for pressure coefficients</param>
        /// <param name="temperatureCoefficients">coefficientObject_PT class for temperature coefficients</param>
        /// <param name="cancelRequested">bool indicating user has cancelled loading calibration file</param>
        /// <returns>bool indicating success.</returns>
        public bool loadCoefficientFile_PT(ref coefficientObject_PT pressureCoefficients, ref coefficientObject_PT temperatureCoefficients, ref bool cancelRequested)
        {
            // Parse flags are set by the polyCal constructor through ref and may be cleared again
            // below when the declared coefficient type does not match.
            bool parsePressureCoefficients = false;
            bool parseTemperatureCoefficients = false;
            // Cleared up front so a caller reusing its flag never sees a stale cancel from an
            // earlier call.
            cancelRequested = false;
            polyCal polyCal = null;

            string pressureCoefficientFile = "";
            string temperatureCoefficientFile = "";

            // Opens in the folder where a file was last picked; the value is updated after each
            // successful pick below.
            openFileDialog.InitialDirectory = Settings.Default.settings_currentDirectory;
            openFileDialog.Title = languageResource.str_OpenPressureCoefficientFile;
            openFileDialog.Filter = languageResource.str_PressureCoefficients + " (*.cff)|*.cff|" + languageResource.str_AnyFile + " (*.*)|*.*";
            // The default name shown is the localized label, not a real file, so the user must
            // still browse to one.
            openFileDialog.FileName = languageResource.str_PressureCoefficients;
            // Any result other than OK (Cancel, closing the window) counts as a user cancel and
            // goes to the else branch, which returns true with cancelRequested set.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // An OK with an empty name falls through every branch to the final return false
                // without setting cancelRequested.
                if (openFileDialog.FileName != "")
                {
                    // Remembering the folder is best effort; a failure to save settings is
                    // swallowed so loading still goes ahead.
                    try
                    {
                        Settings.Default.settings_currentDirectory = Path.GetDirectoryName(openFileDialog.FileName);
                        Settings.Default.Save();
                    }
                    catch { }
                    // The path is kept in a local because the same dialog object is reused for the
                    // temperature file and its FileName is overwritten next.
                    pressureCoefficientFile = openFileDialog.FileName;
                    // Reapplied after the settings update so the temperature dialog opens in the
                    // folder where the pressure file was just found.
                    openFileDialog.InitialDirectory = Settings.Default.settings_currentDirectory;
                    openFileDialog.Title = languageResource.str_OpenTemperatureCoefficientFile;
                    openFileDialog.Filter = languageResource.str_TemperatureCoefficients + " (*.cft)|*.cft|" + languageResource.str_AnyFile + " (*.*)|*.*";
                    openFileDialog.FileName = languageResource.str_TemperatureCoefficients;
                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        if (openFileDialog.FileName != "")
                        {
                            try
                            {
                                Settings.Default.settings_currentDirectory = Path.GetDirectoryName(openFileDialog.FileName);
                                Settings.Default.Save();
                            }
                            catch { }
                            temperatureCoefficientFile = openFileDialog.FileName;
                            // Both files are parsed in one polyCal; either flag can come back
                            // false independently, so each set is checked on its own and both can
                            // produce an error message.
                            polyCal = new polyCal(pressureCoefficientFile, temperatureCoefficientFile, ref parsePressureCoefficients, ref parseTemperatureCoefficients);
                            // The error box is shown here, inside the loader, so callers only need
                            // the boolean result.
                            if (!parsePressureCoefficients)
                            {
                                showMessageBox(languageResource.str_InvalidPressureCoefficients, commonUtils.messageBoxTypeEnum.Error);
                            }
                            else
                            {
                                // Rejects a file that parses but declares another type, such as a
                                // temperature file picked in the pressure dialog; the match
                                // ignores case, and the message adds the declared value in quotes
                                // after a carriage return (character 13).
                                if (polyCal.PressureCoefficients.CT.ToLower() != "pressure")
                                {
                                    parsePressureCoefficients = false;
                                    showMessageBox(languageResource.str_InvalidPressureCoefficients + Convert.ToChar(13) + "\"" + polyCal.PressureCoefficients.CT + "\"", commonUtils.messageBoxTypeEnum.Error);
                                }
                                else
                                {
                                    // The caller's object is replaced only when the set is valid;
                                    // on any failure the caller keeps the object it passed in.
                                    pressureCoefficients = polyCal.PressureCoefficients;
                                    // The serial number goes through padString with '0' and a
                                    // length of 5, the same for both sets, so the later
                                    // pressure/temperature serial comparison sees both in one
                                    // format.
                                    pressureCoefficients.serialNumber = myCommonUtils.padString(Convert.ToString(polyCal.PressureCoefficients.serialNumber), '0', 5);
                                }
                            }
                            // Checked even when the pressure set failed, so the user hears about
                            // every bad file in one pass.
                            if (!parseTemperatureCoefficients)
                            {
                                showMessageBox(languageResource.str_InvalidTemperatureCoefficients, commonUtils.messageBoxTypeEnum.Error);
                            }
                            else
                            {
                                if (polyCal.TemperatureCoefficients.CT.ToLower() != "temperature")
                                {
                                    parseTemperatureCoefficients = false;
                                    showMessageBox(languageResource.str_InvalidTemperatureCoefficients + Convert.ToChar(13) + "\"" + polyCal.TemperatureCoefficients.CT + "\"", commonUtils.messageBoxTypeEnum.Error);
                                }
                                else
                                {
                                    temperatureCoefficients = polyCal.TemperatureCoefficients;
                                    temperatureCoefficients.serialNumber = myCommonUtils.padString(Convert.ToString(polyCal.TemperatureCoefficients.serialNumber), '0', 5);
                                }
                            }
                            // Non-short-circuit AND of two already computed flags: true only when
                            // both sets parsed and declared the right type.
                            return (parsePressureCoefficients & parseTemperatureCoefficients);
                        }
                        else
                        {
                            // An OK with an empty temperature name is treated as a cancel, unlike
                            // the same case in the pressure dialog.
                            cancelRequested = true;
                            return true;
                        }
                    }
                }
            }
            else
            {
                // Returning true on cancel lets callers tell "stopped by the user" (true with
                // cancelRequested) from "files invalid" (false).
                cancelRequested = true;
                return true;
            }
            // Reached when the pressure dialog gives OK with an empty name, or when the
            // temperature dialog is closed without OK; cancelRequested stays false on this path.
            return false;
        }

        /// <summary>
        /// Collects three axis files through chained dialogs and only parses them once all three
        /// names are known. A cancel at any step leaves the later names empty and is reported as
        /// true with cancelRequested set. Otherwise each axis is parsed and type-checked on its
        /// own, and the result is true only if all three pass.
        /// </summary>
        public bool loadCoefficientFile_V(ref coefficientObject_V vibrationCoefficientsX, ref coefficientObject_V vibrationCoefficientsY, ref coefficientObject_V vibrationCoefficientsZ, ref bool cancelRequested)
        {
            bool parseVibrationCoefficientsX = false;
            bool parseVibrationCoefficientsY = false;
            bool parseVibrationCoefficientsZ = false;
            // Defaults to false, but both branches of the check below assign it.
            bool retVal = false;
            cancelRequested = false;
            polyCal_Vibration polyCalX = null;
            polyCal_Vibration polyCalY = null;
            polyCal_Vibration polyCalZ = null;

            string vibrationCoefficientFileX = "";
            string vibrationCoefficientFileY = "";
            string vibrationCoefficientFileZ = "";

            // Each of the three dialogs reapplies the remembered folder, so each one opens where
            // the previous axis file was found.
            openFileDialog.InitialDirectory = Settings.Default.settings_currentDirectory;
            openFileDialog.Title = languageResource.str_OpenVibrationCoefficientFileX;
            openFileDialog.Filter = languageResource.str_VibrationCoefficients + " (*.cfv)|*.cfv|" + languageResource.str_AnyFile + " (*.*)|*.*";
            // The default name is the localized axis label; the Y and Z steps use their own labels
            // so the user can see which axis is being asked for.
            openFileDialog.FileName = languageResource.str_XAxis;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (openFileDialog.FileName != "")
                {
                    try
                    {
                        Settings.Default.settings_currentDirectory = Path.GetDirectoryName(openFileDialog.FileName);
                        Settings.Default.Save();
                    }
                    catch { }
                    // Stored before the next dialog because the shared dialog's FileName is
                    // overwritten by the Y step.
                    vibrationCoefficientFileX = openFileDialog.FileName;

                    openFileDialog.InitialDirectory = Settings.Default.settings_currentDirectory;
                    openFileDialog.Title = languageResource.str_OpenVibrationCoefficientFileY;
                    openFileDialog.Filter = languageResource.str_VibrationCoefficients + " (*.cfv)|*.cfv|" + languageResource.str_AnyFile + " (*.*)|*.*";
                    openFileDialog.FileName = languageResource.str_YAxis;
                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        if (openFileDialog.FileName != "")
                        {
                            try
                            {
                                Settings.Default.settings_currentDirectory = Path.GetDirectoryName(openFileDialog.FileName);
                                Settings.Default.Save();
                            }
                            catch { }
                            vibrationCoefficientFileY = openFileDialog.FileName;

                            openFileDialog.InitialDirectory = Settings.Default.settings_currentDirectory;
                            openFileDialog.Title = languageResource.str_OpenVibrationCoefficientFileZ;
                            openFileDialog.Filter = languageResource.str_VibrationCoefficients + " (*.cfv)|*.cfv|" + languageResource.str_AnyFile + " (*.*)|*.*";
                            openFileDialog.FileName = languageResource.str_ZAxis;
                            if (openFileDialog.ShowDialog() == DialogResult.OK)
                            {
                                if (openFileDialog.FileName != "")
                                {
                                    try
                                    {
                                        Settings.Default.settings_currentDirectory = Path.GetDirectoryName(openFileDialog.FileName);
                                        Settings.Default.Save();
                                    }
                                    catch { }
                                    vibrationCoefficientFileZ = openFileDialog.FileName;
                                }
                            }
                        }
                    }
                }
            }
            // A single check covers every way of stopping early: cancel at any dialog or an OK
            // with an empty name leaves at least one path empty. Example: OK on X, Cancel on Y
            // leaves Y and Z empty, so the method returns true with cancelRequested set and parses
            // nothing.
            if ((vibrationCoefficientFileX == "") || (vibrationCoefficientFileY == "") || (vibrationCoefficientFileZ == ""))
            {
                retVal = true;
                cancelRequested = true;
            }
            else
            {
                // Each axis file is parsed by its own polyCal_Vibration, so one bad axis does not
                // stop the others from being checked and reported.
                polyCalX = new polyCal_Vibration(vibrationCoefficientFileX, ref parseVibrationCoefficientsX);
                if (!parseVibrationCoefficientsX)
                {
                    showMessageBox(languageResource.str_InvalidVibrationCoefficients, commonUtils.messageBoxTypeEnum.Error);
                }
                else
                {
                    // The declared type must read "vibration" ignoring case; otherwise the axis is
                    // marked failed and the message shows the type the file declared.
                    if (polyCalX.VibrationCoefficients.CT.ToLower() != "vibration")
                    {
                        parseVibrationCoefficientsX = false;
                        showMessageBox(languageResource.str_InvalidVibrationCoefficients + Convert.ToChar(13) + "\"" + polyCalX.VibrationCoefficients.CT + "\"", commonUtils.messageBoxTypeEnum.Error);
                    }
                    else
                    {
                        // Only a valid axis replaces the caller's object, and its serial number is
                        // padded with '0' to 5 the same way as the pressure and temperature sets.
                        vibrationCoefficientsX = polyCalX.VibrationCoefficients;
                        vibrationCoefficientsX.serialNumber = myCommonUtils.padString(Convert.ToString(polyCalX.VibrationCoefficients.serialNumber), '0', 5);
                    }
                }

                polyCalY = new polyCal_Vibration(vibrationCoefficientFileY, ref parseVibrationCoefficientsY);
                if (!parseVibrationCoefficientsY)
                {
                    showMessageBox(languageResource.str_InvalidVibrationCoefficients, commonUtils.messageBoxTypeEnum.Error);
                }
                else
                {
                    if (polyCalY.VibrationCoefficients.CT.ToLower() != "vibration")
                    {
                        parseVibrationCoefficientsY = false;
                        showMessageBox(languageResource.str_InvalidVibrationCoefficients + Convert.ToChar(13) + "\"" + polyCalY.VibrationCoefficients.CT + "\"", commonUtils.messageBoxTypeEnum.Error);
                    }
                    else
                    {
                        vibrationCoefficientsY = polyCalY.VibrationCoefficients;
                        vibrationCoefficientsY.serialNumber = myCommonUtils.padString(Convert.ToString(polyCalY.VibrationCoefficients.serialNumber), '0', 5);
                    }
                }

                polyCalZ = new polyCal_Vibration(vibrationCoefficientFileZ, ref parseVibrationCoefficientsZ);
                if (!parseVibrationCoefficientsZ)
                {
                    showMessageBox(languageResource.str_InvalidVibrationCoefficients, commonUtils.messageBoxTypeEnum.Error);
                }
                else
                {
                    if (polyCalZ.VibrationCoefficients.CT.ToLower() != "vibration")
                    {
                        parseVibrationCoefficientsZ = false;
                        showMessageBox(languageResource.str_InvalidVibrationCoefficients + Convert.ToChar(13) + "\"" + polyCalZ.VibrationCoefficients.CT + "\"", commonUtils.messageBoxTypeEnum.Error);
                    }
                    else
                    {
                        vibrationCoefficientsZ = polyCalZ.VibrationCoefficients;
                        vibrationCoefficientsZ.serialNumber = myCommonUtils.padString(Convert.ToString(polyCalZ.VibrationCoefficients.serialNumber), '0', 5);
                    }
                }
                // True only when all three axes parsed and declared the vibration type; no
                // serial-number agreement between axes is checked here.
                retVal = (parseVibrationCoefficientsX & parseVibrationCoefficientsY & parseVibrationCoefficientsZ);
            }
            return retVal;
        }

        #endregion Polynomial Coefficient Functions

        #region Calibration File Functions

        /// <summary>
        /// Dispatches a device-to-file read on the device's measurement output and calibration
        /// type. Only polynomial calibration on p27t (pressure/temperature) or a3 (three-axis
        /// vibration) does any work; any other pair leaves the result true without reading
        /// anything.
        /// </summary>
        public bool readCalibrationFiles(deviceNode deviceNode)
        {
            bool retVal = true;
            disableCommunicationControls();
            disableControls();
            // Controls are disabled before the switch because the helpers show dialogs and talk to
            // the device, and they are re-enabled only after the helper returns.
            switch (deviceNode.MeasurementOutputEnumeration)
            {
                case (uint)commonUtils.measurementOutputEnum.p27t:
                    switch (deviceNode.CalibrationTypeEnumeration)
                    {
                        case (uint)commonUtils.calibrationTypeEnum.Polynomial:
                            retVal = _readCalibrationFiles_PolyPT(deviceNode);
                            break;
                    }
                    break;
                case (uint)commonUtils.measurementOutputEnum.a3:
                    switch (deviceNode.CalibrationTypeEnumeration)
                    {
                        case (uint)commonUtils.calibrationTypeEnum.Polynomial:
                            retVal = _readCalibrationFiles_PolyV(deviceNode);
                            break;
                    }
                    break;
            }
            enableCommunicationControls();
            enableControls();
            return retVal;
        }

        /// <summary>
        /// Asks for the pressure and then the temperature save file, both defaulting to the display
        /// serial number, reads the calibration from the device into deviceNode.calibrationInfo,
        /// and writes each set to its file. The result stays true on every path, including
        /// cancelled dialogs and a failed device read.
        /// </summary>
        public bool _readCalibrationFiles_PolyPT(deviceNode deviceNode)
        {
            bool retVal = true;
            string pFile = "";
            string tFile = "";
            // Filled by the device read through ref but not looked at afterwards in this method.
            uint extraError = 0;

            // Only title, filter and file name are set here; InitialDirectory, OverwritePrompt and
            // DefaultExt keep whatever the last use of the shared dialog left.
            saveFileDialog.Title = languageResource.str_SavePressureCoefficientFile;
            saveFileDialog.Filter = languageResource.str_PressureCoefficientFile + " (*.cff)|*.cff|" + languageResource.str_AnyFile + " (*.*)|*.*";
            saveFileDialog.FileName = deviceNode.DisplaySerialNumber;
            // The short-circuit AND means that when the display serial number is empty the dialog
            // is never shown and the whole read is skipped.
            if ((saveFileDialog.FileName != "") && (saveFileDialog.ShowDialog() == DialogResult.OK))
            {
                pFile = saveFileDialog.FileName;
                saveFileDialog.Title = languageResource.str_SaveTemperatureCoefficientFile;
                saveFileDialog.Filter = languageResource.str_TemperatureCoefficientFile + " (*.cft)|*.cft|" + languageResource.str_AnyFile + " (*.*)|*.*";
                saveFileDialog.FileName = deviceNode.DisplaySerialNumber;
                if ((saveFileDialog.FileName != "") && (saveFileDialog.ShowDialog() == DialogResult.OK))
                {
                    tFile = saveFileDialog.FileName;
                    // The device is read only after both target files are chosen, so cancelling a
                    // dialog costs no device traffic.
                    if (connectedSAU.readCalibrationFiles_PT(globalComPortNumber, deviceNode, ref extraError, ref deviceNode.calibrationInfo))
                    {
                        // The device read can succeed without producing a polynomial set; in that
                        // case nothing is saved and the chosen files are not created here.
                        if (deviceNode.calibrationInfo.toolPolyCal != null)
                        {
                            connectedSAU.saveCoefficientsToFile_PT(pFile, deviceNode.calibrationInfo.toolPolyCal.PressureCoefficients, false, true);
                            connectedSAU.saveCoefficientsToFile_PT(tFile, deviceNode.calibrationInfo.toolPolyCal.TemperatureCoefficients, false, true);
                        }
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Same flow as the pressure/temperature read, with three save targets named serial_X,
        /// serial_Y and serial_Z from the localized axis labels. Unlike the pressure/temperature
        /// read, a failed device read returns false; cancelling any dialog still returns true.
        /// </summary>
        public bool _readCalibrationFiles_PolyV(deviceNode deviceNode)
        {
            bool retVal = true;
            string xFile = "";
            string yFile = "";
            string zFile = "";

            saveFileDialog.Title = languageResource.str_SaveVibrationCoefficientFileX;
            saveFileDialog.Filter = languageResource.str_VibrationCoefficientFile + " (*.cfv)|*.cfv|" + languageResource.str_AnyFile + " (*.*)|*.*";
            // Example: display serial 01234 with an X label of "X" gives the default name
            // "01234_X", and the filter adds .cfv when the user keeps it.
            saveFileDialog.FileName = deviceNode.DisplaySerialNumber + "_" + languageResource.str_XAxis;
            if ((saveFileDialog.FileName != "") && (saveFileDialog.ShowDialog() == DialogResult.OK))
            {
                xFile = saveFileDialog.FileName;
                saveFileDialog.Title = languageResource.str_SaveVibrationCoefficientFileY;
                saveFileDialog.Filter = languageResource.str_VibrationCoefficientFile + " (*.cfv)|*.cfv|" + languageResource.str_AnyFile + " (*.*)|*.*";
                saveFileDialog.FileName = deviceNode.DisplaySerialNumber + "_" + languageResource.str_YAxis;
                if ((saveFileDialog.FileName != "") && (saveFileDialog.ShowDialog() == DialogResult.OK))
                {
                    yFile = saveFileDialog.FileName;
                    saveFileDialog.Title = languageResource.str_SaveVibrationCoefficientFileZ;
                    saveFileDialog.Filter = languageResource.str_VibrationCoefficientFile + " (*.cfv)|*.cfv|" + languageResource.str_AnyFile + " (*.*)|*.*";
                    saveFileDialog.FileName = deviceNode.DisplaySerialNumber + "_" + languageResource.str_ZAxis;
                    if ((saveFileDialog.FileName != "") && (saveFileDialog.ShowDialog() == DialogResult.OK))
                    {
                        zFile = saveFileDialog.FileName;
                        // No extra-error output is requested here, unlike the pressure/temperature
                        // read.
                        if (connectedSAU.readCalibrationFiles_V(globalComPortNumber, deviceNode, ref deviceNode.calibrationInfo))
                        {
                            // Each axis is saved only if the device returned that axis, so a
                            // partial read still writes the axes it has.
                            if (deviceNode.calibrationInfo.toolPolyCal_VibrationX != null)
                                connectedSAU.saveCoefficientsToFile_V(xFile, deviceNode.calibrationInfo.toolPolyCal_VibrationX.VibrationCoefficients, false, true);
                            if (deviceNode.calibrationInfo.toolPolyCal_VibrationY != null)
                                connectedSAU.saveCoefficientsToFile_V(yFile, deviceNode.calibrationInfo.toolPolyCal_VibrationY.VibrationCoefficients, false, true);
                            if (deviceNode.calibrationInfo.toolPolyCal_VibrationZ != null)
                                connectedSAU.saveCoefficientsToFile_V(zFile, deviceNode.calibrationInfo.toolPolyCal_VibrationZ.VibrationCoefficients, false, true);
                        }
                        else
                            retVal = false;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Mirror of readCalibrationFiles for the file-to-device direction, with the same dispatch
        /// on measurement output and calibration type and the same rule that unmatched pairs return
        /// true without action.
        /// </summary>
        public bool writeCalibrationFiles(deviceNode deviceNode)
        {
            bool retVal = true;
            disableCommunicationControls();
            disableControls();
            switch (deviceNode.MeasurementOutputEnumeration)
            {
                case (uint)commonUtils.measurementOutputEnum.p27t:
                    switch (deviceNode.CalibrationTypeEnumeration)
                    {
                        case (uint)commonUtils.calibrationTypeEnum.Polynomial:
                            retVal = _writeCalibrationFiles_PressureTemperature(deviceNode);
                            break;
                    }
                    break;
                case (uint)commonUtils.measurementOutputEnum.a3:
                    switch (deviceNode.CalibrationTypeEnumeration)
                    {
                        case (uint)commonUtils.calibrationTypeEnum.Polynomial:
                            retVal = _writeCalibrationFiles_Vibration(deviceNode);
                            break;
                    }
                    break;
            }
            enableCommunicationControls();
            enableControls();
            return retVal;
        }

        /// <summary>
        /// Loads the pressure and temperature coefficient files, checks that they belong to the
        /// same serial number and fit the device's coefficient space, then writes them to the
        /// device and refreshes status and the log grid. Only a failed device write returns false;
        /// a cancel or a failed check shows a message (or nothing) and returns true.
        /// </summary>
        private bool _writeCalibrationFiles_PressureTemperature(deviceNode deviceNode)
        {
            bool retVal = true;
            bool cancelRequested = false;
            coefficientObject_PT pressureCoefficients = new coefficientObject_PT();
            coefficientObject_PT temperatureCoefficients = new coefficientObject_PT();
            // A false result from the loader has already shown its own error box, so nothing more
            // is reported here.
            if (loadCoefficientFile_PT(ref pressureCoefficients, ref temperatureCoefficients, ref cancelRequested))
            {
                if (!cancelRequested)
                {
                    // Guards against the loader having assigned a null set; the caller's fresh
                    // objects are otherwise replaced only with parsed sets.
                    if ((pressureCoefficients != null) && (temperatureCoefficients != null))
                    {
                        // Compares the padded serial numbers, so a pressure file from one unit
                        // cannot be paired with a temperature file from another.
                        if (pressureCoefficients.serialNumber == temperatureCoefficients.serialNumber)
                        {
                            // Each set needs (NP+1)*(NT+1) coefficients and that product may not
                            // exceed 36. Example: NP=5, NT=5 gives 6*6=36 and passes; NP=5, NT=6
                            // gives 6*7=42 and is rejected with the poly-order message.
                            if (((pressureCoefficients.NP + 1) * (pressureCoefficients.NT + 1) <= 36) && ((temperatureCoefficients.NP + 1) * (temperatureCoefficients.NT + 1) <= 36))
                            {
                                // Status and the log grid are refreshed only after a successful
                                // write so the display reflects the device's new calibration.
                                if (connectedSAU.writeCalibrationFiles_PT(globalComPortNumber, deviceNode, pressureCoefficients, temperatureCoefficients))
                                {
                                    connectedSAU.mainDeviceList.refreshStatus();
                                    refreshLogGrid();
                                    showMessageBox(languageResource.str_CalFileSavedToDevice, commonUtils.messageBoxTypeEnum.Information);
                                }
                                else
                                {
                                    retVal = false;
                                }
                            }
                            else
                            {
                                showMessageBox(languageResource.str_InvalidCalibrationFile + Convert.ToChar(13) + languageResource.str_PolyOrdersExceedMax, commonUtils.messageBoxTypeEnum.Error);
                            }
                        }
                        else
                        {
                            showMessageBox(languageResource.str_InvalidCalibrationFile + Convert.ToChar(13) + languageResource.str_CffCftSerialsDoNotMatch, commonUtils.messageBoxTypeEnum.Error);
                        }
                    }
                    else
                    {
                        showMessageBox(languageResource.str_InvalidCalibrationFile, commonUtils.messageBoxTypeEnum.Error);
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Vibration counterpart of the pressure/temperature write: loads all three axis files,
        /// checks each axis fits the coefficient space, and writes them to the device in one call.
        /// As with pressure/temperature, only a failed device write returns false.
        /// </summary>
        private bool _writeCalibrationFiles_Vibration(deviceNode deviceNode)
        {
            bool retVal = true;
            bool cancelRequested = false;
            coefficientObject_V vibrationCoefficientsX = new coefficientObject_V();
            coefficientObject_V vibrationCoefficientsY = new coefficientObject_V();
            coefficientObject_V vibrationCoefficientsZ = new coefficientObject_V();

            if (loadCoefficientFile_V(ref vibrationCoefficientsX, ref vibrationCoefficientsY, ref vibrationCoefficientsZ, ref cancelRequested))
            {
                if (!cancelRequested)
                {
                    // No serial-number agreement between the three axes is checked before writing.
                    if ((vibrationCoefficientsX != null) && (vibrationCoefficientsY != null) && (vibrationCoefficientsZ != null))
                    {
                        // Each axis needs (NV+1)*(NT+1) coefficients and that product may not
                        // exceed 15. Example: NV=4, NT=2 gives 5*3=15 and passes; NV=3, NT=3 gives
                        // 4*4=16 and rejects the whole write.
                        if (((vibrationCoefficientsX.NV + 1) * (vibrationCoefficientsX.NT + 1) <= 15) && ((vibrationCoefficientsY.NV + 1) * (vibrationCoefficientsY.NT + 1) <= 15) && ((vibrationCoefficientsZ.NV + 1) * (vibrationCoefficientsZ.NT + 1) <= 15))
                        {
                            if (connectedSAU.writeCalibrationFiles_V(globalComPortNumber, deviceNode, vibrationCoefficientsX, vibrationCoefficientsY, vibrationCoefficientsZ))
                            {
                                connectedSAU.mainDeviceList.refreshStatus();
                                refreshLogGrid();
                                showMessageBox(languageResource.str_CalFileSavedToDevice, commonUtils.messageBoxTypeEnum.Information);
                            }
                            else
                            {
                                retVal = false;
                            }
                        }
                        else
                        {
                            showMessageBox(languageResource.str_InvalidCalibrationFile + Convert.ToChar(13) + languageResource.str_PolyOrdersExceedMax, commonUtils.messageBoxTypeEnum.Error);
                        }
                    }
                    else
                    {
                        showMessageBox(languageResource.str_InvalidCalibrationFile, commonUtils.messageBoxTypeEnum.Error);
                    }
                }
            }
            return retVal;
        }

        #endregion Calibration File Functions

        #region Data Logging Functions

        /// <summary>
        /// Replaces the caller's object through ref with a new one built from the form's current
        /// format and time selections, stamps the start time now, and copies the decimal places and
        /// a version line.
        /// </summary>
        public void initializeDataFileSettings(ref dataFileSettings dataFileSettings)
        {
            dataFileSettings = new dataFileSettings(fileFormatSelectionIndex, timeFormatSelectionIndex);
            dataFileSettings.startTime = System.DateTime.Now;
            // The time format index is assigned again after being passed to the constructor, so it
            // holds the form's value whatever the constructor did with it.
            dataFileSettings.timeFormatSelectIndex = timeFormatSelectionIndex;
            dataFileSettings.decimalPlaces = decimalPlaces;
            // The version line is built from the form's window title text.
            dataFileSettings.softwareVersion = languageResource.str_SoftwareVersion + ": " + this.Text;
        }

        /// <summary>
        /// Uses the save dialog as a folder picker for separate per-gauge log files: the chosen
        /// name becomes logDirectory, which is created if it does not exist. Returns false on
        /// cancel, on an empty name, or when the folder cannot be created.
        /// </summary>
        public bool prepareDataLoggingDirectory()
        {
            string parentDirectory = "";
            string logDir = "";
            string logParentDir = "";
            bool retVal = true;

            // The log folder is remembered separately from the coefficient-file folder used
            // elsewhere.
            saveFileDialog.InitialDirectory = Settings.Default.settings_logDirectory;
            // The filter and default extension are cleared so the dialog does not append an
            // extension to what is meant to be a folder name.
            saveFileDialog.Filter = "";
            saveFileDialog.DefaultExt = "";
            saveFileDialog.Title = languageResource.str_SelectFolderDownload;
            // With overwrite prompting off, picking a name that already exists, such as an
            // existing log folder, is accepted without a prompt.
            saveFileDialog.OverwritePrompt = false;
            // The suggested name is device type name, serial number and a "data files" label;
            // unknown device IDs get just the label.
            switch (connectedSAU.DeviceID)
            {
                case (uint)commonUtils.deviceIDEnum.sau3B:
                    saveFileDialog.FileName = deviceResource.deviceIDName_192 + "_" + connectedSAU.DeviceSerialNumber_string + "_" + languageResource.str_DataFiles;
                    break;
                case (uint)commonUtils.deviceIDEnum.sau5:
                    saveFileDialog.FileName = deviceResource.deviceIDName_197 + "_" + connectedSAU.DeviceSerialNumber_string + "_" + languageResource.str_DataFiles;
                    break;
                case (uint)commonUtils.deviceIDEnum.vib327:
                    saveFileDialog.FileName = deviceResource.deviceIDName_198 + "_" + connectedSAU.DeviceSerialNumber_string + "_" + languageResource.str_DataFiles;
                    break;
                default:
                    saveFileDialog.FileName = languageResource.str_DataFiles;
                    break;
            }
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (saveFileDialog.FileName != "")
                {
                    // logDirectory is form state read later by beginDataLogging for the log call
                    // and the directory text box.
                    logDirectory = saveFileDialog.FileName;
                    parentDirectory = Path.GetDirectoryName(saveFileDialog.FileName);
                    logParentDir = new DirectoryInfo(logDirectory).Name;
                    logDir = new DirectoryInfo(parentDirectory).Name;
                    // When the picked entry has the same name as its parent folder, the user has
                    // stepped into that folder and accepted the default name again, so the parent
                    // is used instead of nesting. Example: C:\data\Logs\Logs gives C:\data\Logs.
                    if (logParentDir == logDir)
                    {
                        logDirectory = Path.GetDirectoryName(saveFileDialog.FileName);
                    }
                    // An existing folder is reused as is; its files are not touched here.
                    if (!Directory.Exists(logDirectory))
                    {
                        try
                        {
                            Directory.CreateDirectory(logDirectory);
                            // The setting stores the full chosen name, not the possibly shortened
                            // logDirectory, and it is saved only when a new folder was created.
                            Settings.Default.settings_logDirectory = saveFileDialog.FileName;
                            Settings.Default.Save();
                        }
                        catch
                        {
                            retVal = false;
                            showMessageBox(languageResource.str_FolderCreationFailed, commonUtils.messageBoxTypeEnum.Error);
                        }
                    }
                }
                else
                {
                    // An OK with an empty name is treated as a failure, the same as cancel.
                    retVal = false;
                }
            }
            else
            {//user decided to cancel the operation
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Asks for the single real-data file name and derives the companion raw-data file name
        /// from it. Returns false only when the dialog is not confirmed.
        /// </summary>
        public bool prepareDataLoggingFiles()
        {
            bool retVal = true;
            // fileFormatSelectionIndex 0, 1 and 2 select .rec, .txt and .csv; any other value
            // falls back to .rec.
            switch (fileFormatSelectionIndex)
            {
                case 0:
                    saveFileDialog.Filter = languageResource.str_DotRec + " (*.rec)|*.rec";
                    saveFileDialog.DefaultExt = ".rec";
                    break;
                case 1:
                    saveFileDialog.Filter = languageResource.str_DotTxt + " (*.txt)|*.txt";
                    saveFileDialog.DefaultExt = ".txt";
                    break;
                case 2:
                    saveFileDialog.Filter = languageResource.str_DotCsv + " (*.csv)|*.csv";
                    saveFileDialog.DefaultExt = ".csv";
                    break;
                default:
                    saveFileDialog.Filter = languageResource.str_DotRec + " (*.rec)|*.rec";
                    saveFileDialog.DefaultExt = ".rec";
                    break;
            }
            // Turned back on because directory mode may have turned it off on the same shared
            // dialog.
            saveFileDialog.OverwritePrompt = true;
            // Single-file mode starts in the shared current folder, not in the log folder used by
            // directory mode.
            saveFileDialog.InitialDirectory = Settings.Default.settings_currentDirectory;
            saveFileDialog.Title = languageResource.str_SaveDataFile;
            // Same device-based default name as directory mode, but without the "data files"
            // suffix.
            switch (connectedSAU.DeviceID)
            {
                case (uint)commonUtils.deviceIDEnum.sau3B:
                    saveFileDialog.FileName = deviceResource.deviceIDName_192 + "_" + connectedSAU.DeviceSerialNumber_string;
                    break;
                case (uint)commonUtils.deviceIDEnum.sau5:
                    saveFileDialog.FileName = deviceResource.deviceIDName_197 + "_" + connectedSAU.DeviceSerialNumber_string;
                    break;
                case (uint)commonUtils.deviceIDEnum.vib327:
                    saveFileDialog.FileName = deviceResource.deviceIDName_198 + "_" + connectedSAU.DeviceSerialNumber_string;
                    break;
                default:
                    saveFileDialog.FileName = languageResource.str_DataFiles;
                    break;
            }
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    Settings.Default.settings_currentDirectory = Path.GetDirectoryName(saveFileDialog.FileName);
                    Settings.Default.Save();
                }
                catch { }
                // fileName_Real and fileName_Raw are form fields that beginDataLogging passes on
                // to the device logging call.
                fileName_Real = saveFileDialog.FileName;

                string name = System.IO.Path.GetFileNameWithoutExtension(fileName_Real);
                string path = System.IO.Path.GetDirectoryName(fileName_Real);
                string ext = System.IO.Path.GetExtension(fileName_Real);

                fileName_Raw = path + "\\" + name + "_" + languageResource.str_Raw + ext;
            }
            else
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Starts a logging run: builds the file settings, asks for a folder or a file depending on
        /// separatedGaugeLogFiles, then locks the controls that must not change while logging,
        /// clears the previous run's data, starts the timers and hands off to connectedSAU. Nothing
        /// is locked or started if the user cancels the file or folder choice.
        /// </summary>
        public void beginDataLogging()
        {
            bool fileReady = false;

            // This object is replaced at once by initializeDataFileSettings through ref.
            dataFileSettings dataFileSettings = new dataFileSettings(fileFormatSelectionIndex, timeFormatSelectionIndex);
            initializeDataFileSettings(ref dataFileSettings);

            // separatedGaugeLogFiles selects per-gauge files in a folder; otherwise one real file
            // and one raw file are used.
            if (separatedGaugeLogFiles)
            {
                fileReady = prepareDataLoggingDirectory();
            }
            else
            {
                fileReady = prepareDataLoggingFiles();
            }

            if (fileReady)
            {
                // The sample rate control is in seconds and the timer wants milliseconds. Example:
                // 5 gives 5000 ms, the same value passed to the device logging call.
                chartUpdateTimer.Interval = (Convert.ToInt32(sampleRateEdit.Value) * 1000);
                logDirectoryTextBox.Text = logDirectory;
                // The memory module form shares the communication link, so its communication
                // controls are locked too.
                disableCommunicationControls();
                if (myMemoryModuleForm != null)
                {
                    myMemoryModuleForm.disableCommunicationControls();
                }
                setStopBtnEnabledState(true);
                setStartBtnEnabledState(false);
                setSampleBtnEnabledState(false);
                setSampleRateEditEnabledState(false);
                setBootloaderToolStripMenuItemEnabledState(false);
                setSettingsToolStripButtonEnabledState(false);
                setSettingsContextStripMenuItemEnabledState(false);
                PressureTemperatureNameColumn.ReadOnly = true;
                AccelerationNameColumn.ReadOnly = true;
                disableMeasurementColumns();
                setGlobalSettingsToolStripButtonEnabledState(false);
                setGlobalSettingsToolStripMenuItemEnabledState(false);
                setMemoryModuleToolStripButtonEnabledState(false);
                setMemoryModuleStartMenuItemEnabledState(false);
                setBootloaderStartMenuItemEnabledState(false);
                setSettingsStartMenuItemEnabledState(false);
                setGlobalSettingsStartMenuItemEnabledState(false);
                switch (connectedSAU.DeviceID)
                {
                    case (uint)commonUtils.deviceIDEnum.sau3B:
                        if (mySettingsFormD3X != null)
                        {
                            mySettingsFormD3X.disableControls();
                        }
                        break;
                    case (uint)commonUtils.deviceIDEnum.sau5:
                        if (mySettingsFormD3XT != null)
                        {
                            mySettingsFormD3XT.disableControls();
                        }
                        break;
                }
                // Gauge info forms are closed before the device list is cleaned, so none is left
                // showing a device from the previous run.
                closeAllGaugeInfoForms();

                // Device data, the real-time list and each log file's state are cleared before the
                // flag is set, so the new run starts with nothing from the last one.
                connectedSAU.mainDeviceList.cleanUp();
                realTimeList.Clear();
                connectedSAU.mainDeviceList.resetLogFileCondtion();
                setToolStripColor_Default();
                setToolStripStatusLabel(languageResource.str_DataLoggingInProgress);
                toolStripProgressBar.ProgressBar.Value = toolStripProgressBar.ProgressBar.Minimum;
                // Set before the device call so that a failure below, which checks this flag,
                // stops the run through endDataLogging.
                dataLoggingInProgress = true;
                startTime = System.DateTime.Now;
                setToolStripStatusLabel("0 " + languageResource.str_Days + " 0 " + languageResource.str_Hours + " 0 " + languageResource.str_Minutes + " 0 " + languageResource.str_Seconds);

                // The elapsed and progress timers run from this point even if the device call
                // below fails; endDataLogging turns them off again in that case.
                elapsedSystemTimer.Enabled = true;
                progressBarTimer.Enabled = true;
                // The chart timer is enabled only after the device reports logging started, with
                // one immediate updateGraph so the chart does not wait a full interval.
                if (separatedGaugeLogFiles)
                {
                    // The separatedRealRawFiles flag is passed only in directory mode; single-file
                    // mode always gets a real and a raw file name.
                    if (connectedSAU.beginDataLogging_separateFiles(globalComPortNumber, (Convert.ToInt32(sampleRateEdit.Value) * 1000), logDirectory, separatedRealRawFiles, dataFileSettings))
                    {
                        updateGraph();
                        chartUpdateTimer.Enabled = true;
                    }
                    else
                    {
                        // The flag is checked again because the run may already have been stopped
                        // by the time the call returns; endDataLogging is then not repeated.
                        if (dataLoggingInProgress)
                        {
                            endDataLogging();
                            setCommunicationErrorStatus();
                        }
                    }
                }
                else
                {
                    if (connectedSAU.beginDataLogging_singleFile(globalComPortNumber, (Convert.ToInt32(sampleRateEdit.Value) * 1000), fileName_Real, fileName_Raw, dataFileSettings))
                    {
                        updateGraph();
                        chartUpdateTimer.Enabled = true;
                    }
                    else
                    {
                        if (dataLoggingInProgress)
                        {
                            endDataLogging();
                            setCommunicationErrorStatus();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unlocks the UI after a logging run without telling the device to stop, without clearing
        /// dataLoggingInProgress and without the wait that endDataLogging makes.
        /// </summary>
        private void endDataLoggingCallback()
        {
            // All three timers stop first so no chart, elapsed-time or progress tick runs while
            // the controls are being re-enabled.
            chartUpdateTimer.Enabled = false;
            elapsedSystemTimer.Enabled = false;
            progressBarTimer.Enabled = false;
            {
                enableCommunicationControls();
                setStartBtnEnabledState(true);
                setStopBtnEnabledState(false);
                setSampleBtnEnabledState(true);
                setSampleRateEditEnabledState(true);
                setSettingsToolStripButtonEnabledState(true);
                setSettingsContextStripMenuItemEnabledState(true);
                setSettingsStartMenuItemEnabledState(true);
                PressureTemperatureNameColumn.ReadOnly = false;
                AccelerationNameColumn.ReadOnly = false;
                enableMeasurementColumns();
                setToolStripColor_Default();
                setToolStripStatusLabel(languageResource.str_DataLoggingStopped);
                setProgressBarValue(getProgressBarMinimum());
                switch (connectedSAU.DeviceID)
                {
                    case (uint)commonUtils.deviceIDEnum.sau3B:
                        if (mySettingsFormD3X != null)
                        {
                            mySettingsFormD3X.enableControls();
                        }
                        break;
                    case (uint)commonUtils.deviceIDEnum.sau5:
                        if (mySettingsFormD3XT != null)
                        {
                            mySettingsFormD3XT.enableControls();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Stops logging on the device, clears the in-progress flag, stops the timers and restores
        /// the controls that beginDataLogging locked. Global settings, memory module and bootloader
        /// items are not re-enabled here.
        /// </summary>
        public void endDataLogging()
        {
            // The device is told to stop before the flag is cleared, and the flag is cleared
            // before the timers stop.
            connectedSAU.endDataLogging();
            dataLoggingInProgress = false;
            chartUpdateTimer.Enabled = false;
            elapsedSystemTimer.Enabled = false;
            progressBarTimer.Enabled = false;
            {
                myCommonUtils.timeOutTicks(1000);//wait to make sure communication thread is terminated before allowing programming to resume
                enableCommunicationControls();
                setStartBtnEnabledState(true);
                setStopBtnEnabledState(false);
                setSampleBtnEnabledState(true);
                setSampleRateEditEnabledState(true);
                setSettingsToolStripButtonEnabledState(true);
                setSettingsContextStripMenuItemEnabledState(true);
                setSettingsStartMenuItemEnabledState(true);
                PressureTemperatureNameColumn.ReadOnly = false;
                AccelerationNameColumn.ReadOnly = false;
                enableMeasurementColumns();
                setToolStripColor_Default();
                setToolStripStatusLabel(languageResource.str_DataLoggingStopped);
                setProgressBarValue(getProgressBarMinimum());
                switch (connectedSAU.DeviceID)
                {
                    case (uint)commonUtils.deviceIDEnum.sau3B:
                        if (mySettingsFormD3X != null)
                        {
                            mySettingsFormD3X.enableControls();
                        }
                        break;
                    case (uint)commonUtils.deviceIDEnum.sau5:
                        if (mySettingsFormD3XT != null)
                        {
                            mySettingsFormD3XT.enableControls();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Runs a bootload for the given device ID with this form's controls and the memory module
        /// form's controls locked for its whole length.
        /// </summary>
        public void bootloadClick(int deviceID)
        {
            disableCommunicationControls();
            if (myMemoryModuleForm != null)
            {
                myMemoryModuleForm.disableCommunicationControls();
            }
            disableControls();
            if (myMemoryModuleForm != null)
            {
                myMemoryModuleForm.disableControls();
            }
            // Runs synchronously on the calling thread, so the controls stay locked until it
            // returns.
            bootloadSequence(deviceID);
            // Communication controls come back in every case so the user can reconnect after the
            // bootload.
            enableCommunicationControls();
            // The other controls come back only if a device is still connected after the bootload,
            // and the memory module form's controls only if that form also reports a connection.
            if (deviceConnected)
            {
                enableControls();
                if (myMemoryModuleForm != null)
                {
                    if (myMemoryModuleForm.deviceConnected)
                    {
                        myMemoryModuleForm.enableControls();
                    }
                }
            }
        }
        #endregion Data Logging Functions
    }
}
