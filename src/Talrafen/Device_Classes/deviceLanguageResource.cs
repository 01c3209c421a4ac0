/*
 * Exposes each localized text of the device classes as a static read-only string property that
 * looks up its own key through one shared ResourceManager, in the culture held by Culture. The
 * manager is created on the first read of ResourceManager and kept in a static field, and every
 * property read goes through it. No call order is needed beyond the resource being embedded under
 * the expected name. Culture is process-wide static state: setting it changes what every later
 * property read returns, on all threads, and while it stays null lookups follow the calling
 * thread's current UI culture.
 */
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Talrafen.Device_Classes
{
	/// <summary>
	/// DebuggerNonUserCode makes the debugger step over these members when only user code is
	/// debugged. The class has only static members, so an instance carries no state.
	/// </summary>
	[DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), CompilerGenerated]
	public class deviceLanguageResource
	{
		/// <summary>
		/// Null until the ResourceManager property is first read; after that, the same manager
		/// serves every lookup in the class.
		/// </summary>
		private static System.Resources.ResourceManager resourceMan;

		/// <summary>
		/// Passed as the culture to every GetString call. While it is null, the manager uses the
		/// current thread's CurrentUICulture, so two threads with different UI cultures can read
		/// different text from the same property.
		/// </summary>
		private static System.Globalization.CultureInfo resourceCulture;

		/// <summary>
		/// Example of the fallback this value drives: set to fr-CA, a lookup tries the fr-CA set,
		/// then fr, then the neutral set, and returns the first entry found.
		/// </summary>
		public static System.Globalization.CultureInfo Culture
		{
			get
			{
				return deviceLanguageResource.resourceCulture;
			}
			set
			{
				// No validation is done and nothing is cached per property, so the new value
				// applies from the very next property read. Assigning null goes back to following
				// each thread's UI culture.
				deviceLanguageResource.resourceCulture = value;
			}
		}

		/// <summary>
		/// Every property below follows this pattern. The key passed to GetString is the property
		/// name as written, and the read returns null when no culture in the fallback chain has
		/// that key. IgnoreCase is never set here, so the lookup is case-sensitive and the key text
		/// must match the resource entry name exactly.
		/// </summary>
		public static string str_050dBm => ResourceManager.GetString("str_050dBm", resourceCulture);

		/// <summary>
		/// A separate entry from str_050dBm. The shared prefix plays no part in the lookup, which
		/// matches whole keys only.
		/// </summary>
		public static string str_050dBm_Use_Splitter => ResourceManager.GetString("str_050dBm_Use_Splitter", resourceCulture);

		/// <summary>
		/// The str_ prefix keeps the identifier legal, since a C# name can't begin with a digit.
		/// The key string carries the same prefix, so the resource entry must include it too.
		/// </summary>
		public static string str_0dBm => ResourceManager.GetString("str_0dBm", resourceCulture);

		/// <summary>
		/// If the entry under a key holds a non-string value, such as an image, GetString throws
		/// InvalidOperationException instead of returning text. Each key read by these properties
		/// therefore has to be stored as a string.
		/// </summary>
		public static string str_10dBm => ResourceManager.GetString("str_10dBm", resourceCulture);

		/// <summary>
		/// The property keeps no copy of the text. Each read performs a new lookup, so text fetched
		/// before Culture changes stays in the old language, while later reads return the new one.
		/// </summary>
		public static string str_15dBm => ResourceManager.GetString("str_15dBm", resourceCulture);

		/// <summary>
		/// Repeated reads don't reload the resource. The manager keeps each culture's loaded
		/// resource set, so only the first lookup in a culture pays the loading cost.
		/// </summary>
		public static string str_a95 => ResourceManager.GetString("str_a95", resourceCulture);

		/// <summary>
		/// Worked fallback: with Culture set to de-AT and only a German satellite present, the
		/// lookup misses de-AT, finds the key in the de set and returns that text. With no German
		/// satellite at all, it returns the neutral text.
		/// </summary>
		public static string str_AbortSimplexing => ResourceManager.GetString("str_AbortSimplexing", resourceCulture);

		/// <summary>
		/// If a localized set has this key but the neutral set doesn't, cultures without that
		/// localization get null here rather than any other culture's text.
		/// </summary>
		public static string str_AllUsersMayWriteToRegistry => ResourceManager.GetString("str_AllUsersMayWriteToRegistry", resourceCulture);

		public static string str_AnalysisMenu => ResourceManager.GetString("str_AnalysisMenu", resourceCulture);

		public static string str_antennaOffDuringTest => ResourceManager.GetString("str_antennaOffDuringTest", resourceCulture);

		public static string str_AsymmetricModulation => ResourceManager.GetString("str_AsymmetricModulation", resourceCulture);

		public static string str_atLeastOneProfileBookmarked => ResourceManager.GetString("str_atLeastOneProfileBookmarked", resourceCulture);

		public static string str_AutomatedTest => ResourceManager.GetString("str_AutomatedTest", resourceCulture);

		/// <summary>
		/// The key spelling must stay exactly as written, both in this string and in the resource
		/// entry. Changing only one side makes the lookup miss and return null.
		/// </summary>
		public static string str_autoSaveFoulder => ResourceManager.GetString("str_autoSaveFoulder", resourceCulture);

		/// <summary>
		/// Underscores and capitals are part of the key as written. A key spelled with different
		/// capitals would be a different entry and would miss here.
		/// </summary>
		public static string str_B_Digital => ResourceManager.GetString("str_B_Digital", resourceCulture);

		public static string str_backToBackTesting => ResourceManager.GetString("str_backToBackTesting", resourceCulture);

		/// <summary>
		/// Unrelated to str_ReceivedBadChecksums further down. Each is its own entry, even though
		/// their names share a word.
		/// </summary>
		public static string str_BadChecksum => ResourceManager.GetString("str_BadChecksum", resourceCulture);

		/// <summary>
		/// This and the next property are two independent entries. A caller showing both lines
		/// fetches each with its own lookup, and either one can be null on its own if only its
		/// entry is missing.
		/// </summary>
		public static string str_BandChannelMessageLine1 => ResourceManager.GetString("str_BandChannelMessageLine1", resourceCulture);

		public static string str_BandChannelMessageLine2 => ResourceManager.GetString("str_BandChannelMessageLine2", resourceCulture);

		public static string str_BandwidthSettingsDontMatch => ResourceManager.GetString("str_BandwidthSettingsDontMatch", resourceCulture);

		public static string str_BERT_Ber => ResourceManager.GetString("str_BERT_Ber", resourceCulture);

		public static string str_BERT_Calc => ResourceManager.GetString("str_BERT_Calc", resourceCulture);

		public static string str_bertStatus => ResourceManager.GetString("str_bertStatus", resourceCulture);

		public static string str_BillOfMaterialsCSV => ResourceManager.GetString("str_BillOfMaterialsCSV", resourceCulture);

		public static string str_BillOfMaterialsText => ResourceManager.GetString("str_BillOfMaterialsText", resourceCulture);

		public static string str_BillOfMaterialsUpdatedDateCreated => ResourceManager.GetString("str_BillOfMaterialsUpdatedDateCreated", resourceCulture);

		public static string str_BillOfMaterialsUpdatedDateStarted => ResourceManager.GetString("str_BillOfMaterialsUpdatedDateStarted", resourceCulture);

		public static string str_billOfMaterialsUpdater => ResourceManager.GetString("str_billOfMaterialsUpdater", resourceCulture);

		public static string str_BillOfMaterialsUpToDate => ResourceManager.GetString("str_BillOfMaterialsUpToDate", resourceCulture);

		public static string str_bitPer100Kilobits => ResourceManager.GetString("str_bitPer100Kilobits", resourceCulture);

		/// <summary>
		/// Read by genericBootloader in two places. bootloadSequence shows it on the tool strip
		/// with color index 2 and in a message box of type 2 after a successful transfer.
		/// _transmitHexFile puts it on the tool strip with progress 100 once its loop ends, whether
		/// or not every line was accepted.
		/// </summary>
		public static string str_BootloadComplete => ResourceManager.GetString("str_BootloadComplete", resourceCulture);

		/// <summary>
		/// bootloadSequence shows this on the tool strip with color index 1 and in a message box of
		/// type 0 when either _initiateBootload or the hex transfer returns false.
		/// </summary>
		public static string str_BootloadFailed => ResourceManager.GetString("str_BootloadFailed", resourceCulture);

		/// <summary>
		/// _transmitHexFile shows it alone at the start of a transfer, and after each accepted line
		/// with ": " and a count appended. At line index 3 of 10 lines, the label reads this text
		/// followed by ": 3 / 10" and the progress bar gets 30.
		/// </summary>
		public static string str_BootloadInProgress => ResourceManager.GetString("str_BootloadInProgress", resourceCulture);

		/// <summary>
		/// Shown by _transmitHexFile each time the device's reply asks for a restart and the
		/// transfer goes back to the first line.
		/// </summary>
		public static string str_BootloadRestart => ResourceManager.GetString("str_BootloadRestart", resourceCulture);

		public static string str_BootloaderWarning => ResourceManager.GetString("str_BootloaderWarning", resourceCulture);

		/// <summary>
		/// Shown by bootloadSequence with message type 1 right after the hex file loads
		/// successfully and before the bootload is initiated. It is an entry separate from
		/// str_BootloaderWarning.
		/// </summary>
		public static string str_BootloaderWarning2 => ResourceManager.GetString("str_BootloaderWarning2", resourceCulture);

		public static string str_certificate => ResourceManager.GetString("str_certificate", resourceCulture);

		public static string str_changeBandChannel => ResourceManager.GetString("str_changeBandChannel", resourceCulture);

		public static string str_ChannelCenterFrequency => ResourceManager.GetString("str_ChannelCenterFrequency", resourceCulture);

		public static string str_chooseFile => ResourceManager.GetString("str_chooseFile", resourceCulture);

		public static string str_chooseFolder => ResourceManager.GetString("str_chooseFolder", resourceCulture);

		public static string str_choosePackageFile => ResourceManager.GetString("str_choosePackageFile", resourceCulture);

		public static string str_closingApplication => ResourceManager.GetString("str_closingApplication", resourceCulture);

		public static string str_CommunicationError => ResourceManager.GetString("str_CommunicationError", resourceCulture);

		/// <summary>
		/// The str_CommunicationError1 variants are separate entries. Each full name is its own
		/// key, not a base key with a suffix chosen at run time.
		/// </summary>
		public static string str_CommunicationError1_Radio => ResourceManager.GetString("str_CommunicationError1_Radio", resourceCulture);

		public static string str_CommunicationError1_PLL => ResourceManager.GetString("str_CommunicationError1_PLL", resourceCulture);

		public static string str_CommunicationError1_PLL_IO => ResourceManager.GetString("str_CommunicationError1_PLL_IO", resourceCulture);

		public static string str_CommunicationError1_PLL_Register0 => ResourceManager.GetString("str_CommunicationError1_PLL_Register0", resourceCulture);

		public static string str_CommunicationError1_PLL_Register1 => ResourceManager.GetString("str_CommunicationError1_PLL_Register1", resourceCulture);

		public static string str_CommunicationError2 => ResourceManager.GetString("str_CommunicationError2", resourceCulture);

		public static string str_CompressionModelOutOfRange => ResourceManager.GetString("str_CompressionModelOutOfRange", resourceCulture);

		public static string str_CongratulationsDeviceHasPassed => ResourceManager.GetString("str_CongratulationsDeviceHasPassed", resourceCulture);

		public static string str_Continuous => ResourceManager.GetString("str_Continuous", resourceCulture);

		public static string str_continuousCycle => ResourceManager.GetString("str_continuousCycle", resourceCulture);

		public static string str_continuousTestingComplete => ResourceManager.GetString("str_continuousTestingComplete", resourceCulture);

		public static string str_copiedBomToClipboard => ResourceManager.GetString("str_copiedBomToClipboard", resourceCulture);

		public static string str_copyTextFile => ResourceManager.GetString("str_copyTextFile", resourceCulture);

		public static string str_correctionTableOutOfMemory => ResourceManager.GetString("str_correctionTableOutOfMemory", resourceCulture);

		public static string str_couldntWriteToRegistry => ResourceManager.GetString("str_couldntWriteToRegistry", resourceCulture);

		/// <summary>
		/// Like the other numbered pairs, the 1 and 2 entries are fetched separately, and any
		/// joining of them is up to the caller.
		/// </summary>
		public static string str_createHexFileFromRadioData1 => ResourceManager.GetString("str_createHexFileFromRadioData1", resourceCulture);

		public static string str_createHexFileFromRadioData2 => ResourceManager.GetString("str_createHexFileFromRadioData2", resourceCulture);

		public static string str_DataModulation => ResourceManager.GetString("str_DataModulation", resourceCulture);

		public static string str_deltaUp => ResourceManager.GetString("str_deltaUp", resourceCulture);

		/// <summary>
		/// Property order has no effect on lookup; str_deltaDown, str_deltaUp and str_deltaDownUp
		/// are three independent keys.
		/// </summary>
		public static string str_deltaDown => ResourceManager.GetString("str_deltaDown", resourceCulture);

		public static string str_deltaDownUp => ResourceManager.GetString("str_deltaDownUp", resourceCulture);

		public static string str_deltaRangeInvalid => ResourceManager.GetString("str_deltaRangeInvalid", resourceCulture);

		public static string str_deltaStepInvalid => ResourceManager.GetString("str_deltaStepInvalid", resourceCulture);

		public static string str_diagnostics => ResourceManager.GetString("str_diagnostics", resourceCulture);

		public static string str_DigitalDemodGain => ResourceManager.GetString("str_DigitalDemodGain", resourceCulture);

		public static string str_DigitalModulation => ResourceManager.GetString("str_DigitalModulation", resourceCulture);

		public static string str_DigitalTransmitterGain => ResourceManager.GetString("str_DigitalTransmitterGain", resourceCulture);

		/// <summary>
		/// Separate from str_DigitalTransmitterGain above, so each culture's resource file can hold
		/// different text for the two.
		/// </summary>
		public static string str_DigitalTxGain => ResourceManager.GetString("str_DigitalTxGain", resourceCulture);

		public static string str_DisableAllDCS => ResourceManager.GetString("str_DisableAllDCS", resourceCulture);

		public static string str_DoYouWantToClearTheRecentItems => ResourceManager.GetString("str_DoYouWantToClearTheRecentItems", resourceCulture);

		/// <summary>
		/// Separate from str_MessageToDownloadFirmware. Reading one never returns the other's text.
		/// </summary>
		public static string str_DownloadFirmware => ResourceManager.GetString("str_DownloadFirmware", resourceCulture);

		public static string str_DownloadingWouldRestoreYourRadio => ResourceManager.GetString("str_DownloadingWouldRestoreYourRadio", resourceCulture);

		public static string str_DT => ResourceManager.GetString("str_DT", resourceCulture);

		public static string str_emailNotSent => ResourceManager.GetString("str_emailNotSent", resourceCulture);

		public static string str_emailSent => ResourceManager.GetString("str_emailSent", resourceCulture);

		public static string str_emailTalrafenSupportQuestion => ResourceManager.GetString("str_emailTalrafenSupportQuestion", resourceCulture);

		public static string str_enableAllDCS => ResourceManager.GetString("str_enableAllDCS", resourceCulture);

		public static string str_errorAddingEntry => ResourceManager.GetString("str_errorAddingEntry", resourceCulture);

		public static string str_errorLoadingProfileNotSupported => ResourceManager.GetString("str_errorLoadingProfileNotSupported", resourceCulture);

		public static string str_EventTraceLog => ResourceManager.GetString("str_EventTraceLog", resourceCulture);

		public static string str_exportRegister => ResourceManager.GetString("str_exportRegister", resourceCulture);

		public static string str_ExportSequence => ResourceManager.GetString("str_ExportSequence", resourceCulture);

		public static string str_FactoryMenu => ResourceManager.GetString("str_FactoryMenu", resourceCulture);

		public static string str_factoryProgrammingInformation => ResourceManager.GetString("str_factoryProgrammingInformation", resourceCulture);

		/// <summary>
		/// A general entry distinct from specific failure texts such as str_BootloadFailed.
		/// genericBootloader reads the specific one, not this.
		/// </summary>
		public static string str_Failed => ResourceManager.GetString("str_Failed", resourceCulture);

		public static string str_failedToCreateContinuityFile => ResourceManager.GetString("str_failedToCreateContinuityFile", resourceCulture);

		public static string str_failedToCreateContinuityFile1 => ResourceManager.GetString("str_failedToCreateContinuityFile1", resourceCulture);

		public static string str_failedToSendEmail => ResourceManager.GetString("str_failedToSendEmail", resourceCulture);

		public static string str_FileName => ResourceManager.GetString("str_FileName", resourceCulture);

		public static string str_FileSizeCannotOpenFirmwareFileFormat => ResourceManager.GetString("str_FileSizeCannotOpenFirmwareFileFormat", resourceCulture);

		public static string str_Fine => ResourceManager.GetString("str_Fine", resourceCulture);

		public static string str_firmwareFileAlreadyOpen => ResourceManager.GetString("str_firmwareFileAlreadyOpen", resourceCulture);

		public static string str_firmwareNotChanged => ResourceManager.GetString("str_firmwareNotChanged", resourceCulture);

		public static string str_FirstInitializeConnection => ResourceManager.GetString("str_FirstInitializeConnection", resourceCulture);

		public static string str_FlashingBlocked => ResourceManager.GetString("str_FlashingBlocked", resourceCulture);

		public static string str_FlashingBlocked2 => ResourceManager.GetString("str_FlashingBlocked2", resourceCulture);

		public static string str_FlashingDownloadPackages => ResourceManager.GetString("str_FlashingDownloadPackages", resourceCulture);

		public static string str_FlashingUpdateMac => ResourceManager.GetString("str_FlashingUpdateMac", resourceCulture);

		public static string str_FlashingUpdateModem => ResourceManager.GetString("str_FlashingUpdateModem", resourceCulture);

		public static string str_FlashingUpgrade => ResourceManager.GetString("str_FlashingUpgrade", resourceCulture);

		public static string str_FlashingUpgradeComplete => ResourceManager.GetString("str_FlashingUpgradeComplete", resourceCulture);

		public static string str_FlashingUpgradeCompleteRadioReset => ResourceManager.GetString("str_FlashingUpgradeCompleteRadioReset", resourceCulture);

		public static string str_FlashingUpgradeFailed => ResourceManager.GetString("str_FlashingUpgradeFailed", resourceCulture);

		public static string str_FlashingUpgradeFailedRadioReset => ResourceManager.GetString("str_FlashingUpgradeFailedRadioReset", resourceCulture);

		public static string str_frameComparisonStatistics => ResourceManager.GetString("str_frameComparisonStatistics", resourceCulture);

		public static string str_frameComparisonStatisticsReport => ResourceManager.GetString("str_frameComparisonStatisticsReport", resourceCulture);

		public static string str_Frequency => ResourceManager.GetString("str_Frequency", resourceCulture);

		public static string str_FrequencyDeviation => ResourceManager.GetString("str_FrequencyDeviation", resourceCulture);

		public static string str_General => ResourceManager.GetString("str_General", resourceCulture);

		public static string str_generalTesting => ResourceManager.GetString("str_generalTesting", resourceCulture);

		public static string str_globalVariablesCSV => ResourceManager.GetString("str_globalVariablesCSV", resourceCulture);

		public static string str_globalVariablesText => ResourceManager.GetString("str_globalVariablesText", resourceCulture);

		public static string str_HelpFileMissing => ResourceManager.GetString("str_HelpFileMissing", resourceCulture);

		public static string str_HexFile => ResourceManager.GetString("str_HexFile", resourceCulture);

		public static string str_IAR => ResourceManager.GetString("str_IAR", resourceCulture);

		public static string str_IAR_SystemStatistics => ResourceManager.GetString("str_IAR_SystemStatistics", resourceCulture);

		public static string str_iarStatus => ResourceManager.GetString("str_iarStatus", resourceCulture);

		public static string str_Iccid => ResourceManager.GetString("str_Iccid", resourceCulture);

		public static string str_ImageHasNotChanged => ResourceManager.GetString("str_ImageHasNotChanged", resourceCulture);

		public static string str_Imei => ResourceManager.GetString("str_Imei", resourceCulture);

		public static string str_imeiSuccessfullyAssigned => ResourceManager.GetString("str_imeiSuccessfullyAssigned", resourceCulture);

		public static string str_Init => ResourceManager.GetString("str_Init", resourceCulture);

		public static string str_InitLteRadioConnection => ResourceManager.GetString("str_InitLteRadioConnection", resourceCulture);

		public static string str_initializingStorage => ResourceManager.GetString("str_initializingStorage", resourceCulture);

		public static string str_initiateVoiceCall => ResourceManager.GetString("str_initiateVoiceCall", resourceCulture);

		public static string str_InsufficientMemory => ResourceManager.GetString("str_InsufficientMemory", resourceCulture);

		public static string str_InsufficientMemoryInExcelHorizPageBreak => ResourceManager.GetString("str_InsufficientMemoryInExcelHorizPageBreak", resourceCulture);

		public static string str_InsufficientMemoryInExcelNumberCell => ResourceManager.GetString("str_InsufficientMemoryInExcelNumberCell", resourceCulture);

		public static string str_InsufficientMemoryInExcelRow => ResourceManager.GetString("str_InsufficientMemoryInExcelRow", resourceCulture);

		public static string str_InsufficientMemoryInExcelVerticalPageBreak => ResourceManager.GetString("str_InsufficientMemoryInExcelVerticalPageBreak", resourceCulture);

		public static string str_instructionTitle => ResourceManager.GetString("str_instructionTitle", resourceCulture);

		public static string str_InUse => ResourceManager.GetString("str_InUse", resourceCulture);

		/// <summary>
		/// genericBootloader.loadHexFile shows this in a message box of type 0 when reading the
		/// file throws or when the file yields no non-blank line.
		/// </summary>
		public static string str_InvalidHexFile => ResourceManager.GetString("str_InvalidHexFile", resourceCulture);

		public static string str_InvalidParameter1 => ResourceManager.GetString("str_InvalidParameter1", resourceCulture);

		public static string str_InvalidViaScriptWidthAndHeightProperties => ResourceManager.GetString("str_InvalidViaScriptWidthAndHeightProperties", resourceCulture);

		public static string str_ipAddressImages => ResourceManager.GetString("str_ipAddressImages", resourceCulture);

		public static string str_iPDataBurstIPv4 => ResourceManager.GetString("str_iPDataBurstIPv4", resourceCulture);

		public static string str_iPDataBurstIPv6 => ResourceManager.GetString("str_iPDataBurstIPv6", resourceCulture);

		public static string str_isError => ResourceManager.GetString("str_isError", resourceCulture);

		/// <summary>
		/// openComPort appends this after the port name and a space, for InvalidOperationException
		/// and UnauthorizedAccessException alike. If the key were missing, the message would read
		/// just "COM3 " with a trailing space, because concatenating null adds nothing.
		/// </summary>
		public static string str_isInUse => ResourceManager.GetString("str_isInUse", resourceCulture);

		public static string str_isNotResponding => ResourceManager.GetString("str_isNotResponding", resourceCulture);

		public static string str_isNotSet => ResourceManager.GetString("str_isNotSet", resourceCulture);

		public static string str_IsPaused => ResourceManager.GetString("str_IsPaused", resourceCulture);

		public static string str_IsRunning => ResourceManager.GetString("str_IsRunning", resourceCulture);

		/// <summary>
		/// openComPort uses this the same way when Open throws IOException: for port 3 the text is
		/// "COM3 " followed by this entry. It goes to the debug log and, unless messages are
		/// suppressed, to a message box.
		/// </summary>
		public static string str_isUnavailable => ResourceManager.GetString("str_isUnavailable", resourceCulture);

		/// <summary>
		/// Separate from str_Not_Initialized further down, despite the similar meaning of the
		/// names.
		/// </summary>
		public static string str_isUninitialized => ResourceManager.GetString("str_isUninitialized", resourceCulture);

		public static string str_kilohertz => ResourceManager.GetString("str_kilohertz", resourceCulture);

		public static string str_lastTestResult => ResourceManager.GetString("str_lastTestResult", resourceCulture);

		public static string str_Level => ResourceManager.GetString("str_Level", resourceCulture);

		public static string str_LicenseActivated => ResourceManager.GetString("str_LicenseActivated", resourceCulture);

		public static string str_licenseInvalid1 => ResourceManager.GetString("str_licenseInvalid1", resourceCulture);

		public static string str_licenseInvalid2 => ResourceManager.GetString("str_licenseInvalid2", resourceCulture);

		public static string str_LicenseIsExpired => ResourceManager.GetString("str_LicenseIsExpired", resourceCulture);

		public static string str_licenseIsNotActivated => ResourceManager.GetString("str_licenseIsNotActivated", resourceCulture);

		public static string str_LicenseIsValidUntil => ResourceManager.GetString("str_LicenseIsValidUntil", resourceCulture);

		public static string str_LicensingWebSite => ResourceManager.GetString("str_LicensingWebSite", resourceCulture);

		public static string str_listUpdated => ResourceManager.GetString("str_listUpdated", resourceCulture);

		public static string str_lte_Register_Export => ResourceManager.GetString("str_lte_Register_Export", resourceCulture);

		public static string str_lte2 => ResourceManager.GetString("str_lte2", resourceCulture);

		public static string str_Masks => ResourceManager.GetString("str_Masks", resourceCulture);

		public static string str_message => ResourceManager.GetString("str_message", resourceCulture);

		public static string str_messagePackModeEnabled => ResourceManager.GetString("str_messagePackModeEnabled", resourceCulture);

		public static string str_messagePacketResultsRemaining => ResourceManager.GetString("str_messagePacketResultsRemaining", resourceCulture);

		public static string str_messagePeriodRepetitions => ResourceManager.GetString("str_messagePeriodRepetitions", resourceCulture);

		public static string str_MessageToDownloadFirmware => ResourceManager.GetString("str_MessageToDownloadFirmware", resourceCulture);

		public static string str_Meter => ResourceManager.GetString("str_Meter", resourceCulture);

		public static string str_milliohm => ResourceManager.GetString("str_milliohm", resourceCulture);

		public static string str_MinRatedPeakPower => ResourceManager.GetString("str_MinRatedPeakPower", resourceCulture);

		public static string str_missingMinMax => ResourceManager.GetString("str_missingMinMax", resourceCulture);

		public static string str_missingXAxis => ResourceManager.GetString("str_missingXAxis", resourceCulture);

		public static string str_missingYAxis => ResourceManager.GetString("str_missingYAxis", resourceCulture);

		public static string str_missingZAxis => ResourceManager.GetString("str_missingZAxis", resourceCulture);

		public static string str_Mode => ResourceManager.GetString("str_Mode", resourceCulture);

		public static string str_Modulation => ResourceManager.GetString("str_Modulation", resourceCulture);

		public static string str_ModulationDataPolarity => ResourceManager.GetString("str_ModulationDataPolarity", resourceCulture);

		public static string str_ModulationRate => ResourceManager.GetString("str_ModulationRate", resourceCulture);

		public static string str_monochannelTuningFlatnessOutOfMemory => ResourceManager.GetString("str_monochannelTuningFlatnessOutOfMemory", resourceCulture);

		public static string str_Name_BillOfMaterials => ResourceManager.GetString("str_Name_BillOfMaterials", resourceCulture);

		public static string str_Name_FlashingControls => ResourceManager.GetString("str_Name_FlashingControls", resourceCulture);

		public static string str_Name_GNSS => ResourceManager.GetString("str_Name_GNSS", resourceCulture);

		public static string str_Name_LTE_2 => ResourceManager.GetString("str_Name_LTE_2", resourceCulture);

		public static string str_Name_PAControls => ResourceManager.GetString("str_Name_PAControls", resourceCulture);

		public static string str_Name_Radio_Debug => ResourceManager.GetString("str_Name_Radio_Debug", resourceCulture);

		public static string str_Name_RFMeterControls => ResourceManager.GetString("str_Name_RFMeterControls", resourceCulture);

		/// <summary>
		/// Differs from str_Name_RFMeterControls by one letter. Reading the other property fetches
		/// a different entry.
		/// </summary>
		public static string str_Name_RFMetersControls => ResourceManager.GetString("str_Name_RFMetersControls", resourceCulture);

		public static string str_newDateCodeFirmwareAvailable => ResourceManager.GetString("str_newDateCodeFirmwareAvailable", resourceCulture);

		public static string str_newSVNFirmwareAvailable => ResourceManager.GetString("str_newSVNFirmwareAvailable", resourceCulture);

		public static string str_noBootloaderFound => ResourceManager.GetString("str_noBootloaderFound", resourceCulture);

		public static string str_noDevicesFound => ResourceManager.GetString("str_noDevicesFound", resourceCulture);

		public static string str_noDeviceToString => ResourceManager.GetString("str_noDeviceToString", resourceCulture);

		public static string str_NonStandardBand => ResourceManager.GetString("str_NonStandardBand", resourceCulture);

		public static string str_Not_Initialized => ResourceManager.GetString("str_Not_Initialized", resourceCulture);

		public static string str_noTestFile => ResourceManager.GetString("str_noTestFile", resourceCulture);

		public static string str_number => ResourceManager.GetString("str_number", resourceCulture);

		public static string str_numberOfCommands1 => ResourceManager.GetString("str_numberOfCommands1", resourceCulture);

		public static string str_numberOfSamples => ResourceManager.GetString("str_numberOfSamples", resourceCulture);

		public static string str_NumberSymbols => ResourceManager.GetString("str_NumberSymbols", resourceCulture);

		public static string str_ohm => ResourceManager.GetString("str_ohm", resourceCulture);

		public static string str_Oops => ResourceManager.GetString("str_Oops", resourceCulture);

		public static string str_Out => ResourceManager.GetString("str_Out", resourceCulture);

		public static string str_outOfMemory => ResourceManager.GetString("str_outOfMemory", resourceCulture);

		public static string str_outOfMemoryGlobalVariablesExport => ResourceManager.GetString("str_outOfMemoryGlobalVariablesExport", resourceCulture);

		public static string str_packageFile => ResourceManager.GetString("str_packageFile", resourceCulture);

		public static string str_packModeEnabled => ResourceManager.GetString("str_packModeEnabled", resourceCulture);

		public static string str_pageNotShown => ResourceManager.GetString("str_pageNotShown", resourceCulture);

		public static string str_parallel => ResourceManager.GetString("str_parallel", resourceCulture);

		public static string str_Parameters => ResourceManager.GetString("str_Parameters", resourceCulture);

		public static string str_passwordIncorrect => ResourceManager.GetString("str_passwordIncorrect", resourceCulture);

		/// <summary>
		/// Differs from str_passwordIncorrect only in case. Because lookups are case-sensitive
		/// here, the two are distinct entries and can hold different text.
		/// </summary>
		public static string str_PASSWORDISINCORRECT => ResourceManager.GetString("str_PASSWORDISINCORRECT", resourceCulture);

		public static string str_Pause => ResourceManager.GetString("str_Pause", resourceCulture);

		public static string str_percent => ResourceManager.GetString("str_percent", resourceCulture);

		public static string str_physAntIndicator => ResourceManager.GetString("str_physAntIndicator", resourceCulture);

		public static string str_physicalAntenna => ResourceManager.GetString("str_physicalAntenna", resourceCulture);

		public static string str_physicalAntennaSwitch => ResourceManager.GetString("str_physicalAntennaSwitch", resourceCulture);

		public static string str_PowerSave => ResourceManager.GetString("str_PowerSave", resourceCulture);

		public static string str_PowerSetting => ResourceManager.GetString("str_PowerSetting", resourceCulture);

		public static string str_PressButtonToPerformOTAControl => ResourceManager.GetString("str_PressButtonToPerformOTAControl", resourceCulture);

		public static string str_Profiling => ResourceManager.GetString("str_Profiling", resourceCulture);

		public static string str_ProtocolLogDuringTransfer => ResourceManager.GetString("str_ProtocolLogDuringTransfer", resourceCulture);

		public static string str_PSE => ResourceManager.GetString("str_PSE", resourceCulture);

		public static string str_Pseudorandom => ResourceManager.GetString("str_Pseudorandom", resourceCulture);

		public static string str_radioCalibration => ResourceManager.GetString("str_radioCalibration", resourceCulture);

		public static string str_radioExportFormat => ResourceManager.GetString("str_radioExportFormat", resourceCulture);

		public static string str_radioShuttingDown => ResourceManager.GetString("str_radioShuttingDown", resourceCulture);

		public static string str_RecentFiles => ResourceManager.GetString("str_RecentFiles", resourceCulture);

		public static string str_ReceivedBadChecksums => ResourceManager.GetString("str_ReceivedBadChecksums", resourceCulture);

		public static string str_ReceivedPackets => ResourceManager.GetString("str_ReceivedPackets", resourceCulture);

		public static string str_ReceivedPackets2 => ResourceManager.GetString("str_ReceivedPackets2", resourceCulture);

		public static string str_ReceivedPacketsBERT => ResourceManager.GetString("str_ReceivedPacketsBERT", resourceCulture);

		public static string str_ReceivedTotalPackets => ResourceManager.GetString("str_ReceivedTotalPackets", resourceCulture);

		public static string str_RecurringSampleLoss => ResourceManager.GetString("str_RecurringSampleLoss", resourceCulture);

		public static string str_Ref => ResourceManager.GetString("str_Ref", resourceCulture);

		public static string str_ReleasePhysicalAntennaAndRetry => ResourceManager.GetString("str_ReleasePhysicalAntennaAndRetry", resourceCulture);

		public static string str_RemoteApi => ResourceManager.GetString("str_RemoteApi", resourceCulture);

		public static string str_RemoteApiCommand => ResourceManager.GetString("str_RemoteApiCommand", resourceCulture);

		public static string str_RemoteApiCommandCsv => ResourceManager.GetString("str_RemoteApiCommandCsv", resourceCulture);

		public static string str_RemoteApiCommandText => ResourceManager.GetString("str_RemoteApiCommandText", resourceCulture);

		public static string str_RemoteApiCsv => ResourceManager.GetString("str_RemoteApiCsv", resourceCulture);

		public static string str_RemoteApiText => ResourceManager.GetString("str_RemoteApiText", resourceCulture);

		public static string str_RemoteApiUpdateMissingCommandDetails => ResourceManager.GetString("str_RemoteApiUpdateMissingCommandDetails", resourceCulture);

		public static string str_ReportFileLocation => ResourceManager.GetString("str_ReportFileLocation", resourceCulture);

		public static string str_ReportFileLocation2 => ResourceManager.GetString("str_ReportFileLocation2", resourceCulture);

		public static string str_ReportFileLocation3 => ResourceManager.GetString("str_ReportFileLocation3", resourceCulture);

		public static string str_reportSavedTo => ResourceManager.GetString("str_reportSavedTo", resourceCulture);

		public static string str_Result1 => ResourceManager.GetString("str_Result1", resourceCulture);

		public static string str_Result1_BER => ResourceManager.GetString("str_Result1_BER", resourceCulture);

		public static string str_Result1_Mask => ResourceManager.GetString("str_Result1_Mask", resourceCulture);

		public static string str_Result2 => ResourceManager.GetString("str_Result2", resourceCulture);

		public static string str_Result3 => ResourceManager.GetString("str_Result3", resourceCulture);

		public static string str_rfControllerOffline => ResourceManager.GetString("str_rfControllerOffline", resourceCulture);

		public static string str_RfMainFirmwareVersion => ResourceManager.GetString("str_RfMainFirmwareVersion", resourceCulture);

		public static string str_RfQpaFirmwareVersion => ResourceManager.GetString("str_RfQpaFirmwareVersion", resourceCulture);

		public static string str_rfQpaOffline => ResourceManager.GetString("str_rfQpaOffline", resourceCulture);

		public static string str_rfShieldBoxMissing => ResourceManager.GetString("str_rfShieldBoxMissing", resourceCulture);

		public static string str_safetyWarning => ResourceManager.GetString("str_safetyWarning", resourceCulture);

		public static string str_saveFailed => ResourceManager.GetString("str_saveFailed", resourceCulture);

		public static string str_selectCategory => ResourceManager.GetString("str_selectCategory", resourceCulture);

		public static string str_selectPage => ResourceManager.GetString("str_selectPage", resourceCulture);

		public static string str_selectPages => ResourceManager.GetString("str_selectPages", resourceCulture);

		public static string str_SelectTestResultFile => ResourceManager.GetString("str_SelectTestResultFile", resourceCulture);

		public static string str_sentPackets => ResourceManager.GetString("str_sentPackets", resourceCulture);

		public static string str_SERIAL => ResourceManager.GetString("str_SERIAL", resourceCulture);

		public static string str_serialNumberInvalid => ResourceManager.GetString("str_serialNumberInvalid", resourceCulture);

		/// <summary>
		/// Likewise a case-only twin of str_serialNumberInvalid, kept apart by the case-sensitive
		/// lookup.
		/// </summary>
		public static string str_SERIALNUMBERINVALID => ResourceManager.GetString("str_SERIALNUMBERINVALID", resourceCulture);

		public static string str_serialPortNames => ResourceManager.GetString("str_serialPortNames", resourceCulture);

		public static string str_simplex => ResourceManager.GetString("str_simplex", resourceCulture);

		public static string str_sincTransmitTone => ResourceManager.GetString("str_sincTransmitTone", resourceCulture);

		public static string str_SingleRun => ResourceManager.GetString("str_SingleRun", resourceCulture);

		public static string str_StaticDigitalOutput => ResourceManager.GetString("str_StaticDigitalOutput", resourceCulture);

		public static string str_status => ResourceManager.GetString("str_status", resourceCulture);

		public static string str_Success => ResourceManager.GetString("str_Success", resourceCulture);

		public static string str_SVNRevision => ResourceManager.GetString("str_SVNRevision", resourceCulture);

		public static string str_switched => ResourceManager.GetString("str_switched", resourceCulture);

		public static string str_SwitchRadioModeConfirm => ResourceManager.GetString("str_SwitchRadioModeConfirm", resourceCulture);

		public static string str_Symbols => ResourceManager.GetString("str_Symbols", resourceCulture);

		public static string str_SynchronousVocoderID => ResourceManager.GetString("str_SynchronousVocoderID", resourceCulture);

		public static string str_TDMAOptOut => ResourceManager.GetString("str_TDMAOptOut", resourceCulture);

		public static string str_TemperatureModelOutOfRange => ResourceManager.GetString("str_TemperatureModelOutOfRange", resourceCulture);

		public static string str_Test => ResourceManager.GetString("str_Test", resourceCulture);

		public static string str_testAborted => ResourceManager.GetString("str_testAborted", resourceCulture);

		public static string str_testComplete => ResourceManager.GetString("str_testComplete", resourceCulture);

		public static string str_TestCount => ResourceManager.GetString("str_TestCount", resourceCulture);

		public static string str_TestDisturbedByOperatorAbort => ResourceManager.GetString("str_TestDisturbedByOperatorAbort", resourceCulture);

		public static string str_TestExecution => ResourceManager.GetString("str_TestExecution", resourceCulture);

		public static string str_theseAreJuniperInternalEvents => ResourceManager.GetString("str_theseAreJuniperInternalEvents", resourceCulture);

		public static string str_TheTestCouldNotBeStarted => ResourceManager.GetString("str_TheTestCouldNotBeStarted", resourceCulture);

		/// <summary>
		/// Sits out of alphabetical order among its neighbours. Position in the class has no
		/// effect, since each property reaches its text by its key string alone.
		/// </summary>
		public static string str_powerRampFileName => ResourceManager.GetString("str_powerRampFileName", resourceCulture);

		public static string str_TheTestWasAbortedOperator => ResourceManager.GetString("str_TheTestWasAbortedOperator", resourceCulture);

		public static string str_TheTestWasAbortedOtherAPIClient => ResourceManager.GetString("str_TheTestWasAbortedOtherAPIClient", resourceCulture);

		public static string str_totalPackets => ResourceManager.GetString("str_totalPackets", resourceCulture);

		public static string str_txCarrierFreqLTERmap => ResourceManager.GetString("str_txCarrierFreqLTERmap", resourceCulture);

		public static string str_TxPower => ResourceManager.GetString("str_TxPower", resourceCulture);

		public static string str_TxPowerRampometryState => ResourceManager.GetString("str_TxPowerRampometryState", resourceCulture);

		public static string str_TypeOfCompletion => ResourceManager.GetString("str_TypeOfCompletion", resourceCulture);

		public static string str_ugDigital => ResourceManager.GetString("str_ugDigital", resourceCulture);

		public static string str_UnableToFindMasksFile => ResourceManager.GetString("str_UnableToFindMasksFile", resourceCulture);

		public static string str_unableToFindResultsInDatabase => ResourceManager.GetString("str_unableToFindResultsInDatabase", resourceCulture);

		public static string str_UnableToOpenTestFile => ResourceManager.GetString("str_UnableToOpenTestFile", resourceCulture);

		public static string str_UNABLETOPROGRAM => ResourceManager.GetString("str_UNABLETOPROGRAM", resourceCulture);

		public static string str_updateListFile => ResourceManager.GetString("str_updateListFile", resourceCulture);

		public static string str_UPLOADERROR => ResourceManager.GetString("str_UPLOADERROR", resourceCulture);

		public static string str_urlInvalid => ResourceManager.GetString("str_urlInvalid", resourceCulture);

		public static string str_UsageMenu => ResourceManager.GetString("str_UsageMenu", resourceCulture);

		public static string str_UserMayNotWriteToRegistry => ResourceManager.GetString("str_UserMayNotWriteToRegistry", resourceCulture);

		public static string str_validScriptWidth => ResourceManager.GetString("str_validScriptWidth", resourceCulture);

		public static string str_Value => ResourceManager.GetString("str_Value", resourceCulture);

		public static string str_VeryGood => ResourceManager.GetString("str_VeryGood", resourceCulture);

		public static string str_ViaTestProgramStatus => ResourceManager.GetString("str_ViaTestProgramStatus", resourceCulture);

		/// <summary>
		/// The key spelling is kept as written. The key and the resource entry must agree letter
		/// for letter, or the read returns null.
		/// </summary>
		public static string str_TestExecutionViaTestProgramStopOnFaiLimit => ResourceManager.GetString("str_TestExecutionViaTestProgramStopOnFaiLimit", resourceCulture);

		public static string str_TheTestWasAbortedExceededTotalCycles => ResourceManager.GetString("str_TheTestWasAbortedExceededTotalCycles", resourceCulture);

		public static string str_Volt => ResourceManager.GetString("str_Volt", resourceCulture);

		public static string str_warning => ResourceManager.GetString("str_warning", resourceCulture);

		public static string str_warningMessageFrequency => ResourceManager.GetString("str_warningMessageFrequency", resourceCulture);

		public static string str_watt => ResourceManager.GetString("str_watt", resourceCulture);

		public static string str_Widths => ResourceManager.GetString("str_Widths", resourceCulture);

		public static string str_WifiProfileNumberOutOfRange => ResourceManager.GetString("str_WifiProfileNumberOutOfRange", resourceCulture);

		public static string str_WifiProtocolStandardCount => ResourceManager.GetString("str_WifiProtocolStandardCount", resourceCulture);

		public static string str_WifiRemoteControlPortWasOpen => ResourceManager.GetString("str_WifiRemoteControlPortWasOpen", resourceCulture);

		/// <summary>
		/// The digits here and in the next two names are part of the key names only. Nothing in
		/// this class compares a value against them.
		/// </summary>
		public static string str_xAxisMoreThan100 => ResourceManager.GetString("str_xAxisMoreThan100", resourceCulture);

		public static string str_xAxisMoreThan101 => ResourceManager.GetString("str_xAxisMoreThan101", resourceCulture);

		public static string str_xAxisMoreThan9 => ResourceManager.GetString("str_xAxisMoreThan9", resourceCulture);

		public static string str_xoControllerOffline => ResourceManager.GetString("str_xoControllerOffline", resourceCulture);

		public static string str_xoControllerVersion => ResourceManager.GetString("str_xoControllerVersion", resourceCulture);

		/// <summary>
		/// str_yAxisMoreThan20 and str_yAxisMoreThan21 are two unrelated entries, fetched
		/// independently like every other key.
		/// </summary>
		public static string str_yAxisMoreThan20 => ResourceManager.GetString("str_yAxisMoreThan20", resourceCulture);

		public static string str_yAxisMoreThan21 => ResourceManager.GetString("str_yAxisMoreThan21", resourceCulture);

		public static string str_yes => ResourceManager.GetString("str_yes", resourceCulture);

		/// <summary>
		/// Last text property. Adding a text takes a resource entry and a property whose key string
		/// matches that entry exactly.
		/// </summary>
		public static string str_zAxisMoreThan30 => ResourceManager.GetString("str_zAxisMoreThan30", resourceCulture);

		/// <summary>
		/// Internal and empty: all members are static, so an instance holds nothing, and code
		/// outside this assembly can't create one.
		/// </summary>
		internal deviceLanguageResource()
		{
		}

        /// <summary>
        /// Builds the manager on first use for the embedded resource
        /// "Talrafen.Device_Classes.deviceLanguageResource" in this assembly. That name must match the
        /// embedded resource. If no neutral resource set is found, the first GetString throws
        /// MissingManifestResourceException.
        /// </summary>
        public static ResourceManager ResourceManager
        {
            get
            {
                // The ?? reuses an existing manager. The base name and this type's assembly tell a
                // new manager where to find the embedded neutral resources and the satellite
                // assemblies for other cultures.
                ResourceManager obj = resourceMan ?? new ResourceManager("Talrafen.Device_Classes.deviceLanguageResource", typeof(deviceLanguageResource).Assembly);
                // On later reads this writes back the same object, so after the first read the
                // field keeps pointing at a single manager.
                resourceMan = obj;
                return obj;
            }
        }
    }
}
