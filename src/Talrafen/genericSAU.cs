/*
 * Carries out the unit's device operations over a serial Modbus link and forms the base that
 * device-specific classes extend. Each public method opens the port and confirms that the device
 * ID and model read back match this instance. It then calls a protected virtual worker with
 * channelOpen set to true, so the worker reuses the open port, and closes the port afterwards. The
 * base workers return false or an empty result until a derived class overrides them. Write
 * operations are refused while deviceSettings.USBWriteLock is set, and calibration coefficients
 * must pass serial-number, type and size checks before they are written. The two begin-logging
 * methods leave the port open and start a timer that samples repeatedly; endDataLogging stops the
 * timer and closes the port.
 */
using System;

using System.Threading;
using System.IO.Ports;
using System.Xml.Serialization;
using System.Windows.Forms.DataVisualization.Charting;
using System.Diagnostics;  //For Stopwatch
using System.Management;
using System.Security.Cryptography;

using Talrafen.Device_Classes;

namespace Talrafen
{


        public partial class genericSAU
        {
            #region General Device Function Set

            /// <summary>
            /// This function writes just one symbolic gauge name.  Only applicable for device supporting symbolic in-gauge name.
            /// </summary>
            /// <param name="comPortNumber">comPort #</param>
            /// <param name="node">deviceNode</param>
            /// <param name="name">name string</param>
            /// <returns></returns>
            protected virtual bool _writeSingleSymbolicGaugeName(int comPortNumber, deviceNode node, string name, bool channelOpen)
            {
                // The base class cannot write a gauge name, so it reports failure. A device class
                // that supports symbolic names must override this, or writeSymbolicGaugeName
                // returns false after a successful validation.
                return false;
            }
            /// <summary>
            /// Returns true when the name was written, when the device did not match this instance
            /// (already reported to the user), or when the write lock is on (warning shown).
            /// Returns false when the port could not be opened, the device could not be read, or
            /// the worker failed.
            /// </summary>
            public bool writeSymbolicGaugeName(int comPortNumber, deviceNode node, string name)
            {
                bool retval = false;
                bool validated = false;
                // The write lock blocks every write-type operation in this class. The check runs
                // before the port is opened, so a locked unit is never contacted.
                if (!deviceSettings.USBWriteLock)
                {
                    if (openComPort(comPortNumber, false))
                    {
                        // _validateDevice returns true whenever the version registers could be
                        // read, even on a mismatch, and uses validated to say whether the ID and
                        // model matched. A false return here means the device did not answer, and
                        // retval stays false.
                        if (_validateDevice(comPortNumber, ref validated, this.deviceID, this.modelNumber_int, true))
                        {
                            if (validated)
                            {
                                retval = _writeSingleSymbolicGaugeName(comPortNumber, node, name, true);
                            }
                            else
                            {
                                // A mismatched device was already reported by _validateDevice with
                                // its own message box. Returning true here keeps the caller from
                                // showing a second, generic error.
                                retval = true;
                            }
                        }


                        // Reached on every path once the port was opened, so the port is never
                        // left open by this method.
                        closeComPort();
                    }
                }
                else
                {
                    // A locked unit counts as handled rather than failed, because the warning
                    // below already tells the user why nothing was written.
                    retval = true;
                    setMessageBoxMessageText(Talrafen.Device_Classes.deviceLanguageResource.str_D3XTWriteLockWarning, 1);
                }

                return retval;
            }




            //Calibration Coefficients Transfer
            protected virtual bool _readCalibrationFiles_PT(int comPortNumber, deviceNode node, ref uint calibrationType, ref calibrationObject calibrationInfo, bool channelOpen)
            {
                // The base reports failure for both calibration reads. Derived classes fill
                // calibrationType and calibrationInfo through the ref parameters.
                return false;
            }
            protected virtual bool _readCalibrationFiles_V(int comPortNumber, deviceNode node, ref calibrationObject calibrationInfo, bool channelOpen)
            {
                return false;
            }
            /// <summary>
            /// Same open, validate, work, close sequence as the other wrappers. calibrationType and
            /// calibrationInfo are changed only by the worker, so on a mismatch or a failed open
            /// they keep whatever the caller passed in. Reads are not blocked by the write lock.
            /// </summary>
            public bool readCalibrationFiles_PT(int comPortNumber, deviceNode node, ref uint calibrationType, ref calibrationObject calibrationInfo)
            {
                bool retval = false;
                bool validated = false;

                if (openComPort(comPortNumber, false))
                {
                    if (_validateDevice(comPortNumber, ref validated, this.deviceID, this.modelNumber_int, true))
                    {
                        if (validated)
                        {
                            // channelOpen is true because the port was opened above. The worker
                            // must not open or close it itself.
                            retval = _readCalibrationFiles_PT(comPortNumber, node, ref calibrationType, ref calibrationInfo, true);
                        }
                        else
                        {
                            // Device mismatch: nothing is read, but the result is true because the
                            // mismatch has already been reported.
                            retval = true;
                        }
                    }
                    
                    closeComPort();

                }


                return retval;
            }
            /// <summary>
            /// Vibration counterpart of readCalibrationFiles_PT. It fills only calibrationInfo,
            /// since no calibration type is returned for vibration data.
            /// </summary>
            public bool readCalibrationFiles_V(int comPortNumber, deviceNode node, ref calibrationObject calibrationInfo)
            {
                bool retval = false;
                bool validated = false;

                if (openComPort(comPortNumber, false))
                {
                    if (_validateDevice(comPortNumber, ref validated, this.deviceID, this.modelNumber_int, true))
                    {
                        if (validated)
                        {
                            retval = _readCalibrationFiles_V(comPortNumber, node, ref calibrationInfo, true);
                        }
                        else
                        {
                            retval = true;
                        }
                    }
                    
                    closeComPort();

                }


                return retval;
            }

            /// <summary>
            /// Base workers for the two calibration writes. They return false, so a derived class
            /// must override them before either write can succeed.
            /// </summary>
            protected virtual bool _writeCalibrationFiles_PT(int comPortNumber, deviceNode deviceNode, coefficientObject_PT pressureCoefficients, coefficientObject_PT temperatureCoefficients, bool channelOpen)
            {
                return false;
            }
            protected virtual bool _writeCalibrationFiles_V(int comPortNumber, deviceNode deviceNode, coefficientObject_V vibrationCoefficientsX, coefficientObject_V vibrationCoefficientsY, coefficientObject_V vibrationCoefficientsZ, bool channelOpen)
            {
                return false;
            }
            /// <summary>
            /// Unlike the other write operations, this method does not check
            /// deviceSettings.USBWriteLock. The coefficient pair is checked by
            /// _validateCoefficients_PT before anything is sent, and if that check fails retval
            /// stays false.
            /// </summary>
            public bool writeCalibrationFiles_PT(int comPortNumber, deviceNode node, coefficientObject_PT pressureCoefficients, coefficientObject_PT temperatureCoefficients)
            {
                bool retval = false;
                bool validated = false;

                if (openComPort(comPortNumber, false))
                {
                    if (_validateDevice(comPortNumber, ref validated, this.deviceID, this.modelNumber_int, true))
                    {
                        if (validated)
                        {
                            // This check can prompt the user and show error boxes, so it runs only
                            // after the device has been confirmed. It runs while the port is
                            // already open.
                            if (_validateCoefficients_PT(node.serialNumber, pressureCoefficients, temperatureCoefficients))
                            {
                                retval = _writeCalibrationFiles_PT(comPortNumber, node, pressureCoefficients, temperatureCoefficients, true);
                            }
                        }
                        else
                        {
                            // The device did not match, so no coefficients are sent, and true is
                            // returned because the mismatch has already been reported.
                            retval = true;
                        }
                    }

                    closeComPort();

                }


                return retval;
            }
            /// <summary>
            /// Vibration version of writeCalibrationFiles_PT. It takes three coefficient sets, one
            /// for each axis, and they must all pass _validateCoefficients_V before the worker
            /// writes them.
            /// </summary>
            public bool writeCalibrationFiles_V(int comPortNumber, deviceNode node, coefficientObject_V vibrationCoefficientsX, coefficientObject_V vibrationCoefficientsY, coefficientObject_V vibrationCoefficientsZ)
            {
                bool retval = false;
                bool validated = false;

                if (openComPort(comPortNumber, false))
                {
                    if (_validateDevice(comPortNumber, ref validated, this.deviceID, this.modelNumber_int, true))
                    {
                        if (validated)
                        {
                            // On failure the validator has already shown its message, so the
                            // method simply returns false and closes the port.
                            if (_validateCoefficients_V(node.serialNumber, vibrationCoefficientsX, vibrationCoefficientsY, vibrationCoefficientsZ))
                            {
                                retval = _writeCalibrationFiles_V(comPortNumber, node, vibrationCoefficientsX, vibrationCoefficientsY, vibrationCoefficientsZ, true);
                            }
                        }
                        else
                        {
                            retval = true;
                        }
                    }
                    
                    closeComPort();

                }

                return retval;
            }
            /// <summary>
            /// Accepts a pressure and temperature coefficient pair only when three things hold.
            /// Their serial numbers match the gauge, or the user chooses to go on anyway. Their CT
            /// labels read pressure and temperature, ignoring case. Each set has at most 36
            /// coefficients. The checks run in that order, and only the first failure is shown to
            /// the user.
            /// </summary>
            protected bool _validateCoefficients_PT(UInt32 gaugeSerialNumber, coefficientObject_PT pressureCoefficients, coefficientObject_PT temperatureCoefficients)
            {
                bool retval = false;
                bool serialNumberValidated = false;

                // The coefficient count is the product of the two polynomial orders, each plus
                // one. For example, NP = 5 and NT = 5 gives 6 × 6 = 36, the largest count allowed,
                // while NP = 6 and NT = 5 gives 7 × 6 = 42 and is rejected.
                int pCoeffCount = (pressureCoefficients.NP + 1) * (pressureCoefficients.NT + 1);
                int tCoeffCount = (temperatureCoefficients.NP + 1) * (temperatureCoefficients.NT + 1); ;

                //check if the serial number in the calibration matches with the gauge serial number
                if (gaugeSerialNumber != myCommonUtils.parseFormatedSerialNumber(pressureCoefficients.serialNumber) ||
                    gaugeSerialNumber != myCommonUtils.parseFormatedSerialNumber(temperatureCoefficients.serialNumber))
                {
                    // A serial mismatch on either file is not fatal. The user is asked whether to
                    // proceed, and a yes from the prompt lets the remaining checks run as if the
                    // serial numbers matched. A no leaves retval false with no further message.
                    if (setMessageBoxMessage_PromptResponseText(Talrafen.Device_Classes.deviceLanguageResource.str_CalibrationSerialNumberDoNotMatch + System.Convert.ToChar(13) +
                        System.Convert.ToChar(13) + Talrafen.Device_Classes.deviceLanguageResource.str_DoYouWishToProceed, 1))
                    {
                        //skip the check if user chose to move forward
                        serialNumberValidated = true;
                    }
                }
                else
                {
                    serialNumberValidated = true;
                }

                // If the serial check failed and the user declined, none of the checks below run
                // and the method returns false.
                if (serialNumberValidated)  //only do the rest if serial number check is passed
                {
                    //here we check if the CT values are OK
                    if (pressureCoefficients.CT.ToLower() == "pressure")
                    {
                        // The labels are lower-cased before comparing, so "Pressure" and
                        // "PRESSURE" are both accepted. A null CT would throw here instead of
                        // returning false.
                        if (temperatureCoefficients.CT.ToLower() == "temperature")
                        {
                            //here we check if the poly order makes sense
                            if (pCoeffCount <= 36)
                            {
                                // Pressure is checked against the limit before temperature, so
                                // when both sets are too large only the pressure count is
                                // reported.
                                if (tCoeffCount <= 36)
                                {
                                    retval = true;
                                }
                                else
                                {
                                    // The message names the failing kind and gives the detected
                                    // count next to the supported maximum of 36. Carriage returns
                                    // built with Convert.ToChar(13) separate the lines.
                                    setMessageBoxMessageText(Talrafen.Device_Classes.deviceLanguageResource.str_InvalidCalibrationFile + System.Convert.ToChar(13) + Talrafen.Device_Classes.deviceLanguageResource.str_TemperaturePolyOrdersExceedMax +
                                        System.Convert.ToChar(13) + Talrafen.Device_Classes.deviceLanguageResource.str_DetectedCoefficients + ":" + System.Convert.ToString(tCoeffCount) + System.Convert.ToChar(13) +
                                        Talrafen.Device_Classes.deviceLanguageResource.str_SupportedNumberCoefficients + ": 36", 0);
                                }
                            }
                            else
                            {
                                setMessageBoxMessageText(Talrafen.Device_Classes.deviceLanguageResource.str_InvalidCalibrationFile + System.Convert.ToChar(13) + Talrafen.Device_Classes.deviceLanguageResource.str_PressurePolyOrdersExceedMax +
                                     System.Convert.ToChar(13) + Talrafen.Device_Classes.deviceLanguageResource.str_DetectedCoefficients + ":" + System.Convert.ToString(pCoeffCount) + System.Convert.ToChar(13) +
                                     Talrafen.Device_Classes.deviceLanguageResource.str_SupportedNumberCoefficients + ": 36", 0);
                            }
                        }
                        else
                        {
                            setMessageBoxMessageText(Talrafen.Device_Classes.deviceLanguageResource.str_InvalidCalibrationFile + System.Convert.ToChar(13) + Talrafen.Device_Classes.deviceLanguageResource.str_CalibrationTypeErrorMessage + System.Convert.ToChar(13) + "Temperature", 0);
                        }
                    }
                    else
                    {
                        setMessageBoxMessageText(Talrafen.Device_Classes.deviceLanguageResource.str_InvalidCalibrationFile + System.Convert.ToChar(13) + Talrafen.Device_Classes.deviceLanguageResource.str_CalibrationTypeErrorMessage + System.Convert.ToChar(13) + "Pressure", 0);
                    }
                }


                return retval;
            }
            /// <summary>
            /// Vibration version of the coefficient check, over three axis files. The order is:
            /// serial numbers of all axes, then the CT label of X, Y and Z, then the coefficient
            /// counts of X, Y and Z against a limit of 15. The first axis that fails is named in
            /// the message, and retval is true only if every check passes.
            /// </summary>
            protected bool _validateCoefficients_V(UInt32 gaugeSerialNumber, coefficientObject_V vibrationCoefficientsX, coefficientObject_V vibrationCoefficientsY, coefficientObject_V vibrationCoefficientsZ)
            {
                bool retval = false;
                bool serialNumberValidated = false;

                // Each count is (NV + 1) × (NT + 1). For example, NV = 4 and NT = 2 gives 5 × 3 =
                // 15, which is still allowed, while NV = 4 and NT = 3 gives 20 and is rejected.
                int vCoeffXCount = (vibrationCoefficientsX.NV + 1) * (vibrationCoefficientsX.NT + 1);
                int vCoeffYCount = (vibrationCoefficientsY.NV + 1) * (vibrationCoefficientsY.NT + 1);
                int vCoeffZCount = (vibrationCoefficientsZ.NV + 1) * (vibrationCoefficientsZ.NT + 1);

                //check if the serial number in the calibration matches with the gauge serial number
                if (gaugeSerialNumber != myCommonUtils.parseFormatedSerialNumber(vibrationCoefficientsX.serialNumber) ||
                    gaugeSerialNumber != myCommonUtils.parseFormatedSerialNumber(vibrationCoefficientsY.serialNumber) ||
                    gaugeSerialNumber != myCommonUtils.parseFormatedSerialNumber(vibrationCoefficientsZ.serialNumber))
                {
                    // One prompt covers all three axes. It appears if any axis serial number
                    // differs from the gauge, and it does not say which axis differs.
                    if (setMessageBoxMessage_PromptResponseText(Talrafen.Device_Classes.deviceLanguageResource.str_CalibrationSerialNumberDoNotMatch + System.Convert.ToChar(13) +
                        System.Convert.ToChar(13) + Talrafen.Device_Classes.deviceLanguageResource.str_DoYouWishToProceed, 1))
                    {
                        //skip the check if user chose to move forward
                        serialNumberValidated = true;
                    }
                }
                else
                {
                    serialNumberValidated = true;
                }

                if (serialNumberValidated)  //only do the rest if serial number check is passed
                {
                    //here we check if the CT values are OK
                    if (vibrationCoefficientsX.CT.ToLower() == "vibration")
                    {
                        // All three axes must carry the label "vibration", ignoring case. A wrong
                        // label on X stops the checks before Y and Z are looked at.
                        if (vibrationCoefficientsY.CT.ToLower() == "vibration")
                        {
                            if (vibrationCoefficientsZ.CT.ToLower() == "vibration")
                            {
                                //here we check if the poly order makes sense
                                if (vCoeffXCount <= 15)
                                {
                                    // Axis counts are tested in X, Y, Z order, and only the first
                                    // oversized axis is reported.
                                    if (vCoeffYCount <= 15)
                                    {
                                        if (vCoeffZCount <= 15)
                                        {
                                            retval = true;
                                        }
                                        else
                                        {
                                            setMessageBoxMessageText(Talrafen.Device_Classes.deviceLanguageResource.str_InvalidCalibrationFile + System.Convert.ToChar(13) + Talrafen.Device_Classes.deviceLanguageResource.str_VibrationPolyOrdersExceedMax + System.Convert.ToChar(13) + Talrafen.Device_Classes.deviceLanguageResource.str_DetectedCoefficients + " Z-Axis:" + System.Convert.ToString(vCoeffZCount) + System.Convert.ToChar(13) +
                                                Talrafen.Device_Classes.deviceLanguageResource.str_SupportedNumberCoefficients + ": 15", 0);
                                        }
                                    }
                                    else
                                    {
                                        setMessageBoxMessageText(Talrafen.Device_Classes.deviceLanguageResource.str_InvalidCalibrationFile + System.Convert.ToChar(13) + Talrafen.Device_Classes.deviceLanguageResource.str_VibrationPolyOrdersExceedMax + System.Convert.ToChar(13) + Talrafen.Device_Classes.deviceLanguageResource.str_DetectedCoefficients + " Y-Axis:" + System.Convert.ToString(vCoeffYCount) + System.Convert.ToChar(13) +
                                            Talrafen.Device_Classes.deviceLanguageResource.str_SupportedNumberCoefficients + ": 15", 0);
                                    }
                                }
                                else
                                {
                                    setMessageBoxMessageText(Talrafen.Device_Classes.deviceLanguageResource.str_InvalidCalibrationFile + System.Convert.ToChar(13) + Talrafen.Device_Classes.deviceLanguageResource.str_VibrationPolyOrdersExceedMax + System.Convert.ToChar(13) + Talrafen.Device_Classes.deviceLanguageResource.str_DetectedCoefficients + " X-Axis:" + System.Convert.ToString(vCoeffXCount) + System.Convert.ToChar(13) +
                                        Talrafen.Device_Classes.deviceLanguageResource.str_SupportedNumberCoefficients + ": 15", 0);
                                }
                            }
                            else
                            {
                                // For label errors the axis name is put at the front of the
                                // message, while count errors name the axis after the
                                // detected-coefficients text.
                                setMessageBoxMessageText("Z-Axis: " + Talrafen.Device_Classes.deviceLanguageResource.str_InvalidCalibrationFile + System.Convert.ToChar(13) + Talrafen.Device_Classes.deviceLanguageResource.str_CalibrationTypeErrorMessage + System.Convert.ToChar(13) + "Vibration", 0);
                            }
                        }
                        else
                        {
                            setMessageBoxMessageText("Y-Axis: " + Talrafen.Device_Classes.deviceLanguageResource.str_InvalidCalibrationFile + System.Convert.ToChar(13) + Talrafen.Device_Classes.deviceLanguageResource.str_CalibrationTypeErrorMessage + System.Convert.ToChar(13) + "Vibration", 0);
                        }
                    }
                    else
                    {
                        setMessageBoxMessageText("X-Axis: " + Talrafen.Device_Classes.deviceLanguageResource.str_InvalidCalibrationFile + System.Convert.ToChar(13) + Talrafen.Device_Classes.deviceLanguageResource.str_CalibrationTypeErrorMessage + System.Convert.ToChar(13) + "Vibration", 0);
                    }
                }


                return retval;
            }
            /// <summary>
            /// Base hook for turning raw calibration bytes into a pressure/temperature coefficient
            /// object. Here it leaves coefficientObject unchanged.
            /// </summary>
            protected virtual void _parseCalibration_PT(byte[] calibrationData, ref coefficientObject_PT coefficientObject)
            {

            }
            /// <summary>
            /// Base hook for serialising a coefficient object into the bytes sent to the device.
            /// Here it returns an empty array, so a caller gets zero bytes unless a derived class
            /// overrides it.
            /// </summary>
            protected virtual byte[] _prepareCalibrationByteArray_PT(coefficientObject_PT coefficientObject)
            {
                byte[] retVal = new byte[0];
                return retVal;
            }

            /// <summary>
            /// Base check of the calibration registers on a gauge reports failure.
            /// validateCalibrationRegisters below wraps it with the usual open, validate and close
            /// sequence.
            /// </summary>
            protected virtual bool _validateCalibrationRegisters(int comPortNumber, deviceNode node, bool channelOpen)
            {
                return false;
            }
            public bool validateCalibrationRegisters(int comPortNumber, deviceNode node)
            {
                bool retval = false;
                bool validated = false;

                if (openComPort(comPortNumber, false))
                {
                    if (_validateDevice(comPortNumber, ref validated, this.deviceID, this.modelNumber_int, true))
                    {
                        if (validated)
                        {
                            retval = _validateCalibrationRegisters(comPortNumber, node, true);
                        }
                        else
                        {
                            retval = true;
                        }
                    }
                        
                    closeComPort();

                }


                return retval;
            }


            /// <summary>
            /// Potentially a device has a mix of V,DT,PDT and SPLIT gauges.
            /// The getAllDataCommand will have 1 or more commands.
            /// Have the device go thru all the commands if any of them fails, delay certain amount of time and then
            /// see if its still failing
            /// </summary>
            /// <param name="comPortNumber"></param>
            /// <returns></returns>
            protected virtual bool _sampleIndividualGauge(int comPortNumber, deviceNode node, bool channelOpen)
            {
                // Base sampling of one gauge fails. Because _sampleAllgauges stops at the first
                // failing gauge, a class that does not override this makes the all-gauges pass
                // fail on its first node. With an empty device list, no gauge is sampled.
                return false;
            }
            /// <summary>
            /// Samples the single gauge node inside its own port session. It returns true for a
            /// mismatched device without sampling anything.
            /// </summary>
            public bool sampleIndividualGauge(int comPortNumber, deviceNode  node)
            {
                bool retval = false;
                bool validated = false;


                if (openComPort(comPortNumber, false))
                {
                    if (_validateDevice(comPortNumber, ref validated, this.deviceID, this.modelNumber_int, true))
                    {
                        if (validated)
                        {
                            retval = _sampleIndividualGauge(comPortNumber, node, true);
                        }
                        else
                        {
                            retval = true;
                        }
                    }
                        
                    closeComPort();

                }


                return retval;
            }
        
        
            //these functions are for helping developer build pressure transducer interface    
           public bool testModbusCommand(int comPortNumber)
            {
                // Sends one bootloader-building command to the device to exercise the Modbus send
                // path. It succeeds when _sendData reports success, and the reply is not parsed
                // here.
                bool retval = false;
                bool validated = false;

                if (openComPort(comPortNumber, false))
                {
                    if (_validateDevice(comPortNumber, ref validated, this.deviceID, this.modelNumber_int, true))
                    {
                        if (validated)
                        {

                             // The command builder also sets this.packetLength through ref, so the
                             // packet length stored on the instance matches the message just
                             // built. That shared field is then used by the send path.
                             byte[] messageBuffer = myModbusCommand.bootloader(this.modbusAddress, ref this.packetLength); 

                            // The retry argument is 0 here, unlike _getVersionInformation, which
                            // passes maxMessageRetries. So a single failed exchange makes the test
                            // fail.
                            if (_sendData(comPortNumber, messageBuffer, "Test Command", this.responseWaitTime, 0, 0, true)) 
                            {
                                retval = true;
                            }
                        }
                        else
                        {
                            retval = true;
                        }
                    }
                    
                    closeComPort();

                }


                return retval;
            }

           //
           // This is where the consolidation between PDT,PT,HPA,V occurs.
           //

            /// <summary>
            /// This function will go thru all gauges and sample them.
            /// </summary>
            /// <param name="comPortNumber"></param>
            /// <returns></returns>
            protected virtual bool _sampleAllgauges(int comPortNumber, bool channelOpen)
            {
                // Samples every node in mainDeviceList in list order. It can be called with the
                // port already open (channelOpen true), as the logging methods do, or it can open
                // and close the port itself.
                bool retval = false;
                bool allSuccess = true;

                //note: this can be called from within other function such as beginLogging()
                //in such case, the comm. channel is already open
                if (channelOpen)
                {
                    // The caller owns the open port, so the port is neither opened nor closed
                    // here.
                    retval = true;
                }
                else
                {
                    //we need to try to open it here...
                    retval = openComPort(comPortNumber, false);
                }

                if (retval)
                {
                    //Do sampling here
                    for (int counter = 0; counter < mainDeviceList.ListSize; counter++)
                    {
                        // Each gauge is sampled with channelOpen true, because this method has the
                        // port open by now, either from its caller or from the open call above.
                        if (_sampleIndividualGauge(comPortNumber, mainDeviceList.getDeviceNode(counter), true) == false)
                        {
                            allSuccess = false;
                            break;
                        }
                    }

                    //if this routine opened the comm. channel here...close it
                    if (channelOpen == false)
                    {
                        // The port is closed only when this method opened it. Closing a
                        // caller-owned port would break a logging session that has just started.
                        closeComPort();
                    }

                }


                // With an empty device list the loop does nothing and allSuccess remains true.
                return allSuccess;
            }
            /// <summary>
            /// Runs a full sampling pass inside its own port session. The device is validated
            /// before any gauge is contacted.
            /// </summary>
            public bool sampleAllgauges(int comPortNumber)
            {
                bool retval = false;
                bool validated = false;


                if (openComPort(comPortNumber, false))
                {
                    if (_validateDevice(comPortNumber, ref validated, this.deviceID, this.modelNumber_int, true))
                    {
                        if (validated)
                        {
                            retval = _sampleAllgauges(comPortNumber, true);
                        }
                        else
                        {
                            retval = true;
                        }
                    }
                    closeComPort();                        
                }


                return retval;
            }
        
            public bool beginDataLogging_separateFiles(int comPortNumber, double samplingInterval, string rootLogDirectory, bool separatedRealRawFiles, dataFileSettings logFileSettings)
            {
                bool retval = false;
                bool validated = false;

                // The file-layout flag is set before the port is opened, so it changes even when
                // starting the session fails.
                this.separatedGaugeFiles = true;

                // Both begin-logging methods open the port with true as the second argument,
                // unlike the one-shot operations, which pass false.
                if (openComPort(comPortNumber, true))
                {
                    if (_validateDevice(comPortNumber, ref validated, this.deviceID, this.modelNumber_int, true))
                    {
                        if (validated)
                        {
                            this.rootLogDirectory = rootLogDirectory;
                            this.separatedRealRawFiles = separatedRealRawFiles;

                            // The settings are deep-copied, so changes the caller makes to
                            // logFileSettings after logging starts do not affect the running
                            // session.
                            myDataFileSettings = logFileSettings.deepCopy();

                            //initiate internal variables
                            for (int counter = 0; counter < mainDeviceList.ListSize; counter++)
                            {
                                // Before the first sample, the repeated raw sample count is set to
                                // zero for every raw measurement of every node, so counts from an
                                // earlier session do not carry over.
                                for (int counter2 = 0; counter2 < mainDeviceList.getDeviceNode(counter).NumberOfRawMeasurements; counter2++)
                                {
                                    mainDeviceList.getDeviceNode(counter).setRepeatedRawSampleCount(counter2, 0);
                                }
                            }

                            //create folders, derived classes must supply the filename and filepets...
                            if (createDataFileFolders(rootLogDirectory))
                            {
                                //okay commit to sampling and loggings

                                //first, go thru all the gauges, 
                                //check the datatypes of all the 
                                //gauges and append to the header
                                //write the headers to the data file
                                if (_sampleAllgauges(mainComPortNumber, true))
                                {
                                    // The stopwatch is restarted just before the first sample is
                                    // logged, so elapsed time in the files is measured from that
                                    // first record.
                                    this.elapsedTimeStopWatch.Reset();
                                    this.elapsedTimeStopWatch.Start();

                                    // Writes the samples from the initial pass. If that fails,
                                    // logging is torn down at once and the folder name is shown as
                                    // invalid.
                                    if (logSamplesToFile_SeparateFiles(rootLogDirectory, this.separatedRealRawFiles, this.myDataFileSettings) == false)
                                    {
                                        if (EndDataLoggingCallBack != null) { EndDataLoggingCallBack(); }

                                        // endDataLogging also closes the port. That is why the
                                        // cleanup below checks IsOpen before closing.
                                        endDataLogging();

                                        setMessageBoxMessageText(Talrafen.Device_Classes.deviceLanguageResource.str_InvalidFolderName + System.Convert.ToChar(13) + "\"" + rootLogDirectory + "\"", 0);
                                    }
                                    else
                                    {
                                        this.samplingOn = true;
                                        // System.Timers.Timer takes its interval in milliseconds,
                                        // so samplingInterval is a millisecond value. OnTimedEvent
                                        // then runs on each elapsed tick on a thread-pool thread
                                        // until endDataLogging disables the timer.
                                        this.samplingTimer = new System.Timers.Timer(samplingInterval);
                                        this.samplingTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimedEvent);
                                        this.samplingTimer.Enabled = true;
                                        retval = true;
                                    }

                                }

                            }

                        }
                        else
                        {
                            retval = true;
                        }
                    }

                    // The port stays open only when logging really started, that is when retval
                    // and validated are both true. For a mismatched device (retval true but
                    // validated false) or any failure, the port is closed if it is still open.
                    if (!(retval && validated) && this.mainSerialPort.IsOpen)
                    {
                        closeComPort();
                    }
                   
                }



                return retval;
            }
            /// <summary>
            /// Single-file variant of beginDataLogging_separateFiles. All gauges share one
            /// real-value file and one raw file, and both headers are written from mainDeviceList
            /// before the first sample is taken.
            /// </summary>
            public bool beginDataLogging_singleFile(int comPortNumber, double samplingInterval, string fileName_Real, string fileName_Raw, dataFileSettings logFileSettings)
            {
                bool retval = false;
                bool validated = false;

                // This flag tells the rest of the class that the session writes to the shared
                // single files rather than to separate files for each gauge.
                this.separatedGaugeFiles = false;

                if (openComPort(comPortNumber, true))
                {
                    if (_validateDevice(comPortNumber, ref validated, this.deviceID, this.modelNumber_int, true))
                    {
                        if (validated)
                        {
                            this.fileName_Real = fileName_Real;
                            this.fileName_Raw = fileName_Raw;

                            myDataFileSettings = logFileSettings.deepCopy();

                            //initiate internal variables
                            for (int counter = 0; counter < mainDeviceList.ListSize; counter++)
                            {
                                for (int counter2 = 0; counter2 < mainDeviceList.getDeviceNode(counter).NumberOfRawMeasurements; counter2++)
                                {
                                    mainDeviceList.getDeviceNode(counter).setRepeatedRawSampleCount(counter2, 0);
                                }
                            }

                            //here, go thru all the channels, 
                            //check the datatypes of all the channels and write the header
                            writeDataFileHeaderInformationReal_AllGauges(this.fileName_Real, this.mainDeviceList, myDataFileSettings);
                            //append the header for RAW file will be done
                            writeDataFileHeaderInformationRaw_AllGauges(this.fileName_Raw, this.mainDeviceList, myDataFileSettings);



                            //okay commit to sampling and loggings
                            //first, go thru all the gauges, 
                            //check the datatypes of all the 
                            //gauges and append to the header
                            //write the headers to the data file

                            if (_sampleAllgauges(mainComPortNumber, true))
                            {
                                // The elapsed timer is reset and started just before the first
                                // rows are written, as in the separate-files path.
                                this.elapsedTimeStopWatch.Reset();
                                this.elapsedTimeStopWatch.Start();

                                // The headers were already written above, so on this failure the
                                // two files can be left holding headers without sample rows.
                                if (logSamplesToFile_SingleFile(this.fileName_Real, this.fileName_Raw, this.myDataFileSettings) == false)
                                {
                                    if (EndDataLoggingCallBack != null) { EndDataLoggingCallBack(); }

                                    endDataLogging();

                                    // The message shows this.rootLogDirectory, which this method
                                    // does not set, rather than the file names passed in.
                                    setMessageBoxMessageText(Talrafen.Device_Classes.deviceLanguageResource.str_InvalidFolderName + System.Convert.ToChar(13) + "\"" + rootLogDirectory + "\"", 0);

                                }
                                else
                                {
                                    this.samplingOn = true;
                                    this.samplingTimer = new System.Timers.Timer(samplingInterval);
                                    this.samplingTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimedEvent);
                                    this.samplingTimer.Enabled = true;
                                    retval = true;
                                }
                            }

                        }
                        else
                        {
                            retval = true;
                        }
                    }

                    // Same ownership rule as the separate-files path: the port stays open only
                    // while a started session needs it.
                    if (!(retval && validated) && this.mainSerialPort.IsOpen)
                    {
                        closeComPort();
                    }
                }



                return retval;
            }


            

            
            //This function ends data logging
            public void endDataLogging()
            {
                // The timer is disabled first, so no new OnTimedEvent tick begins while the
                // session shuts down. The null check covers a call made before any session created
                // a timer.
                if (this.samplingTimer != null)
                {
                    this.samplingTimer.Enabled = false;
                }

                this.samplingOn = false;

                // The stopwatch is stopped but not reset, so the elapsed time can still be read
                // until the next begin call resets it.
                this.elapsedTimeStopWatch.Stop();

                // Busy-waits until an in-flight receive finishes, calling Application.DoEvents so
                // the UI keeps processing messages. Closing the port before this flag clears would
                // cut off a reply that is still arriving. The loop has no timeout, so it waits as
                // long as comPortReceiveBusy stays true.
                while (this.comPortReceiveBusy)
                {
                    System.Windows.Forms.Application.DoEvents();
                }


                // The port may already be closed when a begin method failed part way, so it is
                // closed only if still open.
                if (this.mainSerialPort.IsOpen)
                {
                    closeComPort();
                }

                // A status-bar update is made on every call, even when no session was running.
                updateToolStrip(Talrafen.Device_Classes.deviceLanguageResource.str_DataLoggingStopped, 0, 0);
            }


            /// <summary>
            /// Base hook for switching recording on the device on or off. Here it returns false.
            /// </summary>
            protected virtual bool _writeRecordOn(int comPortNumber, bool enableRecordOn, bool channelOpen)
            {
                return false;
            }


            /// <summary>
            /// Base hook that gives the device a new Modbus slave address. Here it returns false.
            /// </summary>
            protected virtual bool _writeModbusAddress(int comPortNumber, uint newModbusAddress, bool channelOpen)
            {
                return false;
            }

            public bool writeModbusAddress(int comPortNumber, uint newModbusAddress)
            {
                bool retval = false;
                bool validated = false;

                // Opened with true as the second argument, as in the logging methods, and closed
                // again before returning on every path after a successful open.
                if (openComPort(comPortNumber, true))
                {
                    if (_validateDevice(comPortNumber, ref validated, this.deviceID, this.modelNumber_int, true))
                    {
                        if (validated)
                        {
                            retval = _writeModbusAddress(comPortNumber, newModbusAddress, true);
                        }
                        else
                        {
                            retval = true;
                        }
                    }

                    closeComPort();

                }

                return retval;
            }

           /// <summary>
           /// Estimates latency by timing one full _sampleAllgauges pass and rounding up to whole
           /// seconds. The result of the sampling pass is not checked, so latency is measured
           /// whether or not every gauge answered.
           /// </summary>
           protected virtual bool _calculateCommunicationLatency(int comPortNumber, ref int latency, bool channelOpen)
           {
               Stopwatch timeSpan = new Stopwatch();
               bool retval = true;

               //change this to sample all gauges
               
                   setDebugText("Calculating Communication Latency");

                   timeSpan.Reset();

                   timeSpan.Start();
                   // channelOpen is passed through, so the pass opens and closes the port itself
                   // when the caller has not opened it.
                   _sampleAllgauges(comPortNumber, channelOpen);
                   timeSpan.Stop();


                   if (retval)
                   {
                       // Elapsed.Seconds is the seconds part of the TimeSpan, and one is added.
                       // For example, a pass taking 2.7 s gives Seconds = 2 and latency = 3.
                       latency = timeSpan.Elapsed.Seconds + 1;
                   }
                   else
                   {
                       latency = 1;
                   }

                   setDebugText("Communication Latency: " + System.Convert.ToString(latency) + " Second(s)");
               

               return retval;
           }
        
            protected virtual bool _getVersionInformation(int comPortNumber, ref uint deviceID, ref uint model, bool channelOpen)
            {
                // Reads one input register starting at address 4 and takes the device ID and model
                // from its reply.
                UInt16 readRegisterStartAddress;
                bool retValue = false;
                byte[] messageBuffer = null;

                //get device ID and model
                readRegisterStartAddress = 4;
                // The builder sets this.modbusCommandCode and this.packetLength through ref, and
                // the send path uses those shared fields to check the reply.
                messageBuffer = myModbusCommand.readInputRegister(this.modbusAddress, readRegisterStartAddress, 1, ref this.modbusCommandCode, ref this.packetLength);

                if (_sendData(comPortNumber, messageBuffer, "Read Device ID & Model - COMMAND: Read Input Register", this.responseWaitTime, 0, this.maxMessageRetries, channelOpen))
                {
                    // In a Modbus read-input-register reply, byte 0 is the slave address, byte 1
                    // the function code and byte 2 the byte count. Bytes 3 and 4 are therefore the
                    // high and low bytes of the one register read: the high byte is the device ID
                    // and the low byte the model.
                    deviceID = System.Convert.ToUInt32(this.globalReceiveBuffer[3]);
                    model = System.Convert.ToUInt32(this.globalReceiveBuffer[4]);

                    setDebugText("Device ID: " + System.Convert.ToString(deviceID));

                    setDebugText("Model Number: " + System.Convert.ToString(model));

                    // On success the method returns at once. If the send fails after its retries,
                    // deviceID and model are left as they were and false is returned.
                    return true;
                }

               
                return retValue;
            }
            /// <summary>
            /// Reports two separate things. The return value says whether the version registers
            /// could be read. validated says whether the ID and model read back equal the expected
            /// values. A mismatch shows a message box and still returns true. Every public wrapper
            /// depends on that split to tell "device not answering" apart from "wrong device".
            /// </summary>
            protected virtual bool _validateDevice(int comPortNumber, ref bool validated, uint deviceID, uint model, bool channelOpen)
            {
                bool retValue = false;

                uint tmpDeviceID = 0;
                uint tmpModel = 0;

                // Cleared first, so a caller never sees a validated value left from an earlier
                // call when the read fails.
                validated = false;

                setDebugText("Verifying Device");


                if (_getVersionInformation(comPortNumber, ref tmpDeviceID, ref tmpModel, channelOpen))
                {
                    // Both the device ID and the model must match. A unit of the right family but
                    // with another model is rejected.
                    if (deviceID == tmpDeviceID && model == tmpModel)
                    {
                        setDebugText("Device Verification Success");
                        validated = true;
                    }
                    else
                    {
                        setDebugText("Device Verification Failed");
                        setDebugText("Expected Device ID: " + System.Convert.ToString(deviceID));
                        setDebugText("Actual Device ID: " + System.Convert.ToString(tmpDeviceID));

                        setDebugText("Expected Model: " + System.Convert.ToString(model));
                        setDebugText("Actual Model: " + System.Convert.ToString(tmpModel));

                        setMessageBoxMessageText(Talrafen.Device_Classes.deviceLanguageResource.str_deviceInfoDoesNotMatch + System.Convert.ToChar(13) + System.Convert.ToChar(13) + Talrafen.Device_Classes.deviceLanguageResource.str_OperationCannotComplete, 0);
                    }

                    // Set on both the match and the mismatch path, because the device did answer.
                    retValue = true;
                }

                // Clears the debug text line after the verification messages.
                setDebugText("");

                return retValue;
            }
            /// <summary>
            /// Base hooks for finding the Modbus address, reading device information and applying
            /// setup. Each returns false.
            /// </summary>
            protected virtual bool _detectModbusAddress(int comPortNumber, ref uint modbusAddress, bool channelOpen)
            {
                return false;
            }
            protected virtual bool _getDeviceInformation(int comPortNumber, bool channelOpen)
            {
                return false;
            }
            protected virtual bool _setupDevice(int comPortNumber, SAUSetup deviceSetup, bool channelOpen)
            {
                return false;
            }
            /// <summary>
            /// Write operation guarded by the USB write lock. Unlike the plain wrappers, it shows a
            /// setup-failure message when the device cannot be read or when the worker fails, and a
            /// completion message when the worker succeeds.
            /// </summary>
            public bool setupDevice(int comPortNumber, SAUSetup deviceSetup)
            {
                bool retval = false;
                bool validated = false;

                if (!deviceSettings.USBWriteLock)
                {
                    if (openComPort(comPortNumber, false))
                    {
                        if (_validateDevice(comPortNumber, ref validated, this.deviceID, this.modelNumber_int, true))
                        {
                            if (validated)
                            {
                                // The deviceSetup object is passed to the worker unchanged.
                                // Validating its contents is left to the override.
                                if (_setupDevice(comPortNumber, deviceSetup, true))
                                {
                                    retval = true;

                                    setMessageBoxMessageText(Talrafen.Device_Classes.deviceLanguageResource.str_DeviceSetupComplete, 2);
                                }
                                else
                                {
                                    setMessageBoxMessageText(Talrafen.Device_Classes.deviceLanguageResource.str_DeviceSetupFailure, 0);
                                }
                            }
                            else
                            {
                                retval = true;
                            }
                        }
                        else
                        {
                            // Here a device that does not answer gets a user-visible failure
                            // message, while a mismatched device gets only the mismatch message
                            // from _validateDevice.
                            setMessageBoxMessageText(Talrafen.Device_Classes.deviceLanguageResource.str_DeviceSetupFailure, 0);
                        }

                        closeComPort();
                    }
                }
                else
                {
                    retval = true;
                    setMessageBoxMessageText(Talrafen.Device_Classes.deviceLanguageResource.str_D3XTWriteLockWarning, 1);
                }

                return retval;
            }

            protected virtual bool _factoryReset(int comPortNumber, bool channelOpen)
            {
                return false;
            }
            /// <summary>
            /// Same guarded pattern as setupDevice: the write lock is checked, the device is
            /// validated, and the port is closed on every path after a successful open, with
            /// success and failure reported through message boxes.
            /// </summary>
            public bool factoryReset(int comPortNumber)
            {
                bool retval = false;
                bool validated = false;

                if (!deviceSettings.USBWriteLock)
                {
                    if (openComPort(comPortNumber, false))
                    {
                        if (_validateDevice(comPortNumber, ref validated, this.deviceID, this.modelNumber_int, true))
                        {

                            if (validated)
                            {
                                // The worker runs with the port already open. The complete and
                                // error messages are shown only after it returns.
                                if (_factoryReset(comPortNumber, true))
                                {
                                    retval = true;

                                    setMessageBoxMessageText(Talrafen.Device_Classes.deviceLanguageResource.str_FactoryDefaultsComplete, 2);
                                }
                                else
                                {
                                    setMessageBoxMessageText(Talrafen.Device_Classes.deviceLanguageResource.str_FactoryDefaultsError, 0);
                                }
                            }
                            else
                            {
                                retval = true;
                            }


                        }
                        else
                        {
                            setMessageBoxMessageText(Talrafen.Device_Classes.deviceLanguageResource.str_FactoryDefaultsError, 0);
                        }

                        closeComPort();

                    }
                }
                else
                {
                    retval = true;
                    setMessageBoxMessageText(Talrafen.Device_Classes.deviceLanguageResource.str_D3XTWriteLockWarning, 1);
                }

                return retval;
            }
            
            protected virtual bool _detectModules(int comPortNumber, bool channelOpen)
            {
                return false;
            }
            /// <summary>
            /// Runs module detection inside its own validated port session. It returns true for a
            /// mismatched device without detecting anything.
            /// </summary>
            public bool detectModules(int comPortNumber)
            {
                bool retval = false;
                bool validated = false;


                if (openComPort(comPortNumber, false))
                {
                    if (_validateDevice(comPortNumber, ref validated, this.deviceID, this.modelNumber_int, true))
                    {
                        if (validated)
                        {
                            retval = _detectModules(comPortNumber, true);
                        }
                        else
                        {
                            retval = true;
                        }
                    }
                        
                    closeComPort();

                }

                return retval;
            }

        #region Programming and Testing Functions
            /// <summary>
            /// Base hooks for the hardware reset and for programming the two gauge kinds. Each
            /// returns false until a derived class overrides it.
            /// </summary>
            protected virtual bool _sendHardwareResetCommand(int comPortNumber, bool channelOpen)
            {
                return false;
            }

            protected virtual bool _programVDMAGauge(int comPortNumber, UInt32 serialNumber, DateTime calibrationDate, uint voltageRangeHigh, uint voltageRangeLow, bool channelOpen)
            {
                return false;
            }

            protected virtual bool _programTDMAGauge(int comPortNumber, UInt32 serialNumber, byte timeSlot, uint pulseHeight, uint timeSlotWidth, bool enableLowPowerMode, bool channelOpen)
            {
                return false;
            }

            /// <summary>
            /// Programs one gauge through the unit under the write lock and device validation. The
            /// channelOpen parameter is not passed on: the method always opens and closes the port
            /// itself and calls the worker with true.
            /// </summary>
            public bool programVDMAGauge(int comPortNumber, UInt32 serialNumber, DateTime calibrationDate, uint voltageRangeHigh, uint voltageRangeLow, bool channelOpen)
            {
                bool retval = false;
                bool validated = false;

                if (!deviceSettings.USBWriteLock)
                {
                    if (openComPort(comPortNumber, false))
                    {
                        if (_validateDevice(comPortNumber, ref validated, this.deviceID, this.modelNumber_int, true))
                        {
                            if (validated)
                            {
                                if (_programVDMAGauge(comPortNumber, serialNumber, calibrationDate, voltageRangeHigh, voltageRangeLow, true))
                                {
                                    retval = true;

                                    // When the gauge serial-number filter is on, a successful
                                    // programming shows the warning text instead of the success
                                    // text.
                                    if (deviceSettings.enableGaugeSerialNumberFilter)
                                    {
                                        setMessageBoxMessageText(Talrafen.Device_Classes.deviceLanguageResource.str_GaugeProgrammingWarningMessage, 1);
                                    }
                                    else
                                    {
                                        setMessageBoxMessageText(Talrafen.Device_Classes.deviceLanguageResource.str_GaugeProgrammingSuccessMessage, 2);
                                    }
                                }
                                else
                                {
                                    setMessageBoxMessageText(Talrafen.Device_Classes.deviceLanguageResource.str_GaugeProgrammingFailureMessage, 0);
                                }
                            }
                            else
                            {
                                retval = true;
                            }
                        }
                        else
                        {
                            // Failure to read the device at all is reported with the same
                            // programming-failure message as a failed worker.
                            setMessageBoxMessageText(Talrafen.Device_Classes.deviceLanguageResource.str_GaugeProgrammingFailureMessage, 0);
                        }

                        closeComPort();

                    }
                }
                else
                {
                    retval = true;
                    setMessageBoxMessageText(Talrafen.Device_Classes.deviceLanguageResource.str_D3XTWriteLockWarning, 1);
                }

                return retval;

            }

            /// <summary>
            /// Time-slot counterpart of programVDMAGauge, with the same lock, validation, messages
            /// and port handling. The timing and power settings are passed unchanged to
            /// _programTDMAGauge.
            /// </summary>
            public bool programTDMAGauge(int comPortNumber, UInt32 serialNumber, byte timeSlot, uint pulseHeight, uint timeSlotWidth, bool enableLowPowerMode, bool channelOpen)
            {
                bool retval = false;
                bool validated = false;

                if (!deviceSettings.USBWriteLock)
                {
                    if (openComPort(comPortNumber, false))
                    {
                        if (_validateDevice(comPortNumber, ref validated, this.deviceID, this.modelNumber_int, true))
                        {
                            if (validated)
                            {
                                if (_programTDMAGauge(comPortNumber, serialNumber, timeSlot, pulseHeight, timeSlotWidth, enableLowPowerMode, true))
                                {
                                    retval = true;

                                    if (deviceSettings.enableGaugeSerialNumberFilter)
                                    {
                                        setMessageBoxMessageText(Talrafen.Device_Classes.deviceLanguageResource.str_GaugeProgrammingWarningMessage, 1);
                                    }
                                    else
                                    {
                                        setMessageBoxMessageText(Talrafen.Device_Classes.deviceLanguageResource.str_GaugeProgrammingSuccessMessage, 2);
                                    }
                                }
                                else
                                {
                                    setMessageBoxMessageText(Talrafen.Device_Classes.deviceLanguageResource.str_GaugeProgrammingFailureMessage, 0);
                                }
                            }
                            else
                            {
                                retval = true;
                            }
                        }
                        else
                        {
                            setMessageBoxMessageText(Talrafen.Device_Classes.deviceLanguageResource.str_GaugeProgrammingFailureMessage, 0);
                        }

                        closeComPort();

                    }
                }
                else
                {
                    retval = true;
                    setMessageBoxMessageText(Talrafen.Device_Classes.deviceLanguageResource.str_D3XTWriteLockWarning, 1);
                }

                return retval;
            }
        #endregion Programming and Testing Functions


            #region USB Lock Commands
            /// <summary>
            /// Base hook that sets or clears the write lock on the device. Here it returns false.
            /// It is not gated by deviceSettings.USBWriteLock in this class.
            /// </summary>
            protected virtual bool _writeUSBWriteLock(int comPortNumber, bool USBWriteLock, bool channelOpen)
            {
                return false;
            }

        #endregion USB Lock Commands
            #endregion General Device Function Set
        }



}
