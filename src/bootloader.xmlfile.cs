/*
 * Runs a serial bootload of a device and the request-reply exchanges around it. bootloadSequence
 * picks the COM port from WMI device names, opens it, reads the hex file into lines, calls
 * _initiateBootload, then _transmitHexFile sends the lines one by one through _sendDataSerial.
 * Replies reach two parsers either from the DataReceived event or from the send loops polling the
 * port. transmittingHexFile picks which parser runs, and each parser reports by setting recState,
 * which the send loops wait on. Sends share one lock, and all user feedback goes through the four
 * constructor callbacks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;
using Talrafen.Device_Classes;
namespace Talrafen;

/// <summary>
/// The receive handler, _sendDataModbus, bootloadSequence, _transmitHexFile and _initiateBootload
/// are virtual, so a subclass can supply the device-specific steps; _sendDataSerial is not virtual.
/// </summary>
public class genericBootloader
{
	/// <summary>
	/// These private delegate types back the events that hold the constructor's callbacks. Message
	/// type and color index are plain ints whose meaning belongs to the callback owner.
	/// </summary>
	private delegate void MessageBoxShowCallBackEventHandler(string text, int messageType);

	private delegate bool MessageBoxShow_PromptResponseCallBackEventHandler(string text, int messageType);

	private delegate void SerialPortMessageCallBackEventHandler(string text);

	private delegate void UpdateToolStripCallBackEventHandler(string toolStripLabelText, int toolStripLabelColorIndex, int progressBarValue);

	/// <summary>
	/// Taken by both send routines so only one request waits on recState at a time. Monitor is
	/// re-entrant, so their recursive retries enter it again on the same thread without blocking.
	/// </summary>
	private object lockThis = new object();

	protected commonUtils myCommonUtils;

	protected typeConversion myTypeConversion;

	protected checksum myChecksum;

	protected System.IO.Ports.SerialPort mainSerialPort;

	/// <summary>
	/// Chooses which parser the receive handler uses. It is true only while _transmitHexFile runs.
	/// </summary>
	protected bool transmittingHexFile = false;

	/// <summary>
	/// True while the last hex line is being sent, which changes the reply byte that
	/// _responseHandlerBootloader accepts as success.
	/// </summary>
	protected bool endOfFile = false;

	/// <summary>
	/// Set by the bootloader parser when a reply asks for a restart. _transmitHexFile clears it and
	/// begins again from the first line.
	/// </summary>
	protected bool restartBootload = false;

	/// <summary>
	/// Counts transfer passes. It starts at 1 for each transfer, is incremented on every restart,
	/// and once it exceeds 5 the transfer fails.
	/// </summary>
	protected int bootloadAttempts = 0;

	protected uint modbusAddress = 250u;

	protected int[] communicationBaudRates;

	/// <summary>
	/// A value of 1 means no rate has answered yet, which makes _sendDataModbus try each entry of
	/// communicationBaudRates. Once a rate answers, it is stored here and used directly.
	/// </summary>
	protected int communicationBaudRate;

	/// <summary>
	/// The function code of the request in flight. A reply whose second byte equals this plus 128
	/// is read as a Modbus exception response.
	/// </summary>
	protected byte modbusCommandCode;

	private int mainComPortNumber = 1;

	/// <summary>
	/// Reply length the Modbus parser waits for before checking the CRC.
	/// </summary>
	protected uint packetLength;

	protected byte[] globalRecBuffer;

	/// <summary>
	/// Set for the duration of each receive-handler call. closeComPort waits on it so the port
	/// isn't closed in the middle of a read.
	/// </summary>
	protected bool comPortReceiveBusy = false;

	protected int maxMessageRetries;

	/// <summary>
	/// Wait time in seconds; the send loops compare it against elapsed whole seconds.
	/// </summary>
	protected double responseWaitTime;

	/// <summary>
	/// Shared success flag. Each send clears it, a parser sets it, and the send loops stop waiting
	/// as soon as it is true.
	/// </summary>
	protected bool recState = false;

	/// <summary>
	/// Set on a Modbus exception reply so that _sendDataModbus skips its retry.
	/// </summary>
	private bool modbusExeptionOccured = false;

	/// <summary>
	/// Collects partial Modbus replies across reads. It is emptied when a port opens, before each
	/// Modbus send, and before each baud rate is tried.
	/// </summary>
	private MemoryStream globalTempBuffer = new MemoryStream();

	/// <summary>
	/// Rate that bootloadSequence passes to _transmitHexFile for the hex transfer.
	/// </summary>
	protected int serialCommunicationBaudRate = 9600;

	private event SerialPortMessageCallBackEventHandler SerialPortMessageCallBack;

	private event MessageBoxShowCallBackEventHandler MessageBoxShowCallBack;

	private event MessageBoxShow_PromptResponseCallBackEventHandler MessageBoxShow_PromptResponseCallBack;

	private event UpdateToolStripCallBackEventHandler UpdateToolStripCallBack;

	public genericBootloader(Action<string> serialPortMessageCallBack, Action<string, int> messageBoxShowCallBack, Func<string, int, bool> messageBoxShow_PromptResponseCallBack, Action<string, int, int> updateToolStripCallBack, int maxMessageRetries, double responseWaitTime)
	{
		myCommonUtils = new commonUtils();
		myTypeConversion = new typeConversion();
		myChecksum = new checksum();
		this.SerialPortMessageCallBack += serialPortMessageCallBack.Invoke;
		this.MessageBoxShowCallBack += messageBoxShowCallBack.Invoke;
		this.UpdateToolStripCallBack += updateToolStripCallBack.Invoke;
		this.MessageBoxShow_PromptResponseCallBack += messageBoxShow_PromptResponseCallBack.Invoke;
		// Candidate rates, tried in this order while communicationBaudRate is 1.
		communicationBaudRates = new int[3] { 9600, 115200, 230400 };
		communicationBaudRate = 1;
		this.maxMessageRetries = maxMessageRetries;
		this.responseWaitTime = responseWaitTime;
		mainSerialPort = new System.IO.Ports.SerialPort();
		// The port rate starts at 1. _sendDataModbus and _transmitHexFile set a real rate before
		// they write.
		mainSerialPort.BaudRate = 1;
		mainSerialPort.DataBits = 8;
		// DiscardNull, ParityReplace and ReceivedBytesThreshold are set inside try blocks that
		// ignore NotImplementedException, so construction still succeeds on a serial
		// implementation that lacks them.
		try { mainSerialPort.DiscardNull = false; } catch (NotImplementedException) { }
		mainSerialPort.Handshake = System.IO.Ports.Handshake.None;
		mainSerialPort.Parity = System.IO.Ports.Parity.None;
		try { mainSerialPort.ParityReplace = 63; } catch (NotImplementedException) { }
		mainSerialPort.ReadBufferSize = 4096;
		// Infinite timeouts are used. The parsers request only BytesToRead bytes, so a read
		// normally finds its data already waiting.
		mainSerialPort.ReadTimeout = -1;
		try { mainSerialPort.ReceivedBytesThreshold = 1; } catch (NotImplementedException) { }
		mainSerialPort.RtsEnable = false;
		mainSerialPort.StopBits = System.IO.Ports.StopBits.One;
		mainSerialPort.WriteBufferSize = 2048;
		mainSerialPort.WriteTimeout = -1;
		// The event fires on a worker thread. The send loops also call the handler directly
		// whenever bytes are waiting, so both paths feed the same parsers and the same recState.
		mainSerialPort.DataReceived += _mainSerialPort_DataReceived;
	}

	protected virtual void _mainSerialPort_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
	{
		// Raised for closeComPort and cleared when either parser returns, or after a caught
		// failure.
		comPortReceiveBusy = true;
		if (transmittingHexFile)
		{
			_responseHandlerBootloader();
		}
		else
		{
			try
			{
				_responseHandlerModbus();
			}
			catch (ArgumentException)
			{
				// An ArgumentException, such as Read being given a count larger than the array
				// after more bytes arrived, gets one more attempt. If that attempt fails too,
				// recState is forced to false.
				myCommonUtils.timeOutTicks(100);
				try
				{
					_responseHandlerModbus();
				}
				catch
				{
					recState = false;
				}
			}
			catch
			{
				// Any other failure, such as a read on a port being closed, also leaves recState
				// false and lets the busy flag clear.
				recState = false;
			}
		}
		comPortReceiveBusy = false;
	}

	protected void _responseHandlerModbus()
	{
		byte[] array = new byte[mainSerialPort.BytesToRead];
		mainSerialPort.Read(array, 0, mainSerialPort.BytesToRead);
		setDebugText(myTypeConversion.ByteArrayToHexString(array, " "));
		globalTempBuffer.Write(array, 0, array.Length);
		// Once packetLength bytes have gathered, the whole buffer, extra bytes included, is
		// CRC-checked and recState takes the result. A bad CRC leaves it false, so the sender
		// keeps waiting until its timeout.
		if (globalTempBuffer.Length >= packetLength)
		{
			globalRecBuffer = globalTempBuffer.ToArray();
			recState = myChecksum.checkCRC16(globalRecBuffer);
		}
		else if (globalTempBuffer.Length >= 5)
		{
			// With fewer bytes, five are enough to spot an exception reply: address, function code
			// with the high bit set, exception code and two CRC bytes. For function 3, a second
			// byte of 131 marks an exception.
			globalRecBuffer = globalTempBuffer.ToArray();
			if (globalRecBuffer[1] == 128 + modbusCommandCode)
			{
				modbusExeptionOccured = true;
				switch (globalRecBuffer[2])
				{
				case 1:
					setDebugText("Modbus Exception 01: Illegal Function");
					break;
				case 2:
					setDebugText("Modbus Exception 02: Illegal Data Address");
					break;
				case 3:
					setDebugText("Modbus Exception 03: Illegal Data Value");
					break;
				case 4:
					setDebugText("Modbus Exception 04: Slave Device Failure");
					break;
				case 5:
					setDebugText("Modbus Exception 05: Acknowledge");
					break;
				case 6:
					setDebugText("Modbus Exception 06: Slave Device Busy");
					break;
				case 7:
					setDebugText("Modbus Exception 07: Negative Acknowledge");
					break;
				case 8:
					setDebugText("Modbus Exception 08: Memory Parity Error");
					break;
				// Codes 16 and 17 are 0x10 and 0x11, which is why their texts say 10 and 11.
				case 16:
					setDebugText("Modbus Exception 10: Gateway Path Unavailable");
					break;
				case 17:
					setDebugText("Modbus Exception 11: Gateway Target Device Failed to Respond");
					break;
				default:
					setDebugText("Modbus Exception: Unknown Exception");
					break;
				}
				// recState stays false, so the wait loop still runs until its timeout.
				// modbusExeptionOccured then stops _sendDataModbus from retrying.
				recState = false;
			}
		}
	}

	protected void _responseHandlerBootloader()
	{
		myCommonUtils.timeOutTicks(1);
		byte[] array = new byte[mainSerialPort.BytesToRead];
		mainSerialPort.Read(array, 0, array.Length);
		setDebugText(myTypeConversion.ByteArrayToHexString(array, " "));
		// Only the first byte of a read counts. On a middle line, 46 accepts the line; on the last
		// line, 68 does. A 70 at any point sets restartBootload and also recState, so the send
		// counts as answered and _transmitHexFile starts over. Any other byte leaves recState
		// false, so the sender times out or retries.
		if (array.Length > 0)
		{
			if (endOfFile)
			{
				if (array[0] == 68)
				{
					recState = true;
				}
				else if (array[0] == 70)
				{
					restartBootload = true;
					recState = true;
				}
			}
			else if (array[0] == 46)
			{
				recState = true;
			}
			else if (array[0] == 70)
			{
				restartBootload = true;
				recState = true;
			}
		}
		try
		{
			// Drops the rest of the input and any pending output so leftovers can't be taken as
			// the reply to the next line. Failures, such as on a closed port, are ignored.
			mainSerialPort.DiscardInBuffer();
			mainSerialPort.DiscardOutBuffer();
		}
		catch
		{
		}
	}

	protected void setDebugText(string text)
	{
		if (this.SerialPortMessageCallBack != null)
		{
			this.SerialPortMessageCallBack(text);
		}
	}

	protected void setMessageBoxMessageText(string text, int messageType)
	{
		if (this.MessageBoxShowCallBack != null)
		{
			this.MessageBoxShowCallBack(text, messageType);
		}
	}

	protected bool setMessageBoxMessage_PromptResponseText(string text, int messageType)
	{
		if (this.MessageBoxShow_PromptResponseCallBack != null)
		{
			return this.MessageBoxShow_PromptResponseCallBack(text, messageType);
		}
		// With no handler attached, the prompt counts as declined.
		return false;
	}

	protected void updateToolStrip(string toolStripLabelText, int toolStripLabelColorIndex, int progressBarValue)
	{
		if (this.UpdateToolStripCallBack != null)
		{
			this.UpdateToolStripCallBack(toolStripLabelText, toolStripLabelColorIndex, progressBarValue);
		}
	}

	/// <summary>
	/// Returns, sorted, the names of present Plug and Play devices with no configuration error
	/// whose name contains "(COM". A device with no Name reads as an empty name and is skipped.
	/// </summary>
	public List<string> getFriendlyNameList()
	{
		List<string> list = new List<string>();
		// Only devices reporting ConfigManagerErrorCode 0 are returned by the query.
		System.Management.ManagementObjectSearcher managementObjectSearcher = new System.Management.ManagementObjectSearcher("SELECT * FROM Win32_PnpEntity WHERE ConfigManagerErrorCode = 0");
		try
		{
			foreach (System.Management.ManagementObject item in managementObjectSearcher.Get())
			{
				string text = Convert.ToString(item.GetPropertyValue("Name"));
				if (text.Contains("(COM"))
				{
					list.Add(text);
				}
			}
			// Dispose and Sort run only if the loop finishes. On a NullReferenceException, the
			// names gathered so far are returned unsorted.
			managementObjectSearcher.Dispose();
			list.Sort();
		}
		catch (NullReferenceException)
		{
			return list;
		}
		return list;
	}

	/// <summary>
	/// Returns true only if the port opened, and then clears both port buffers and the reply
	/// accumulator. IOException is reported as unavailable; InvalidOperationException, which
	/// includes setting the name of a port that is still open, and UnauthorizedAccessException are
	/// reported as in use. Each is logged, and shown unless suppressErrorMessages is true. Other
	/// exception types propagate to the caller.
	/// </summary>
	public bool openComPort(int comPortNumber, bool suppressErrorMessages)
	{
		bool result = false;
		try
		{
			mainSerialPort.PortName = "COM" + Convert.ToString(comPortNumber);
			setDebugText("Opening Port: " + mainSerialPort.PortName);
			mainSerialPort.Open();
			if (mainSerialPort.IsOpen)
			{
				mainSerialPort.DiscardInBuffer();
				mainSerialPort.DiscardOutBuffer();
				globalTempBuffer.SetLength(0L);
				globalTempBuffer.Position = 0L;
				mainComPortNumber = comPortNumber;
				result = true;
				try
				{
					// Stops the finalizer of the port's underlying stream from running when it is
					// collected. Any exception from reaching BaseStream is ignored.
					GC.SuppressFinalize(mainSerialPort.BaseStream);
				}
				catch
				{
				}
			}
		}
		catch (IOException)
		{
			result = false;
			setDebugText(mainSerialPort.PortName + " " + deviceLanguageResource.str_isUnavailable);
			if (!suppressErrorMessages)
			{
				setMessageBoxMessageText(mainSerialPort.PortName + " " + deviceLanguageResource.str_isUnavailable, 0);
			}
		}
		catch (InvalidOperationException)
		{
			result = false;
			setDebugText(mainSerialPort.PortName + " " + deviceLanguageResource.str_isInUse);
			if (!suppressErrorMessages)
			{
				setMessageBoxMessageText(mainSerialPort.PortName + " " + deviceLanguageResource.str_isInUse, 0);
			}
		}
		catch (UnauthorizedAccessException)
		{
			result = false;
			setDebugText(mainSerialPort.PortName + " " + deviceLanguageResource.str_isInUse);
			if (!suppressErrorMessages)
			{
				setMessageBoxMessageText(mainSerialPort.PortName + " " + deviceLanguageResource.str_isInUse, 0);
			}
		}
		return result;
	}

	public void closeComPort()
	{
		if (mainSerialPort.IsOpen)
		{
			// Pumps window messages while a receive is in progress so the handler can finish
			// before the buffers are discarded.
			while (comPortReceiveBusy)
			{
				System.Windows.Forms.Application.DoEvents();
			}
			mainSerialPort.DiscardInBuffer();
			mainSerialPort.DiscardOutBuffer();
			mainSerialPort.Close();
			myCommonUtils.timeOutTicks(100);
		}
	}

	/// <summary>
	/// Writes one Modbus request and waits up to waitTime seconds for the parser to set recState.
	/// While communicationBaudRate is 1, it tries each rate in turn and keeps the first that
	/// answers. When nothing answers and no exception reply came, it reopens the port and calls
	/// itself with retry plus 1, up to retryMax. Any exception inside the locked section is
	/// swallowed, and the result then stays false.
	/// </summary>
	protected virtual bool _sendDataModbus(int comPortNumber, byte[] sendPacket, string cmd, double waitTime, int retry, int retryMax, bool channelOpen)
	{
		long ticks = 0L;
		bool result = false;
		recState = false;
		modbusExeptionOccured = false;
		globalTempBuffer.SetLength(0L);
		globalTempBuffer.Position = 0L;
		bool lockTaken = false;
		try
		{
			Monitor.Enter(lockThis, ref lockTaken);
			try
			{
				// When the caller doesn't hold the channel open, the port is reopened for this
				// call and closed again after the exchange.
				if (!channelOpen)
				{
					try
					{
						mainSerialPort.Close();
						openComPort(comPortNumber, suppressErrorMessages: true);
					}
					catch (UnauthorizedAccessException)
					{
					}
				}
				if (!mainSerialPort.IsOpen)
				{
					setDebugText("COM" + Convert.ToString(comPortNumber) + " is closed.");
				}
				else
				{
					mainSerialPort.DiscardOutBuffer();
					mainSerialPort.DiscardInBuffer();
					int num = 0;
					while (num < communicationBaudRates.Length)
					{
						// A known rate is applied, and num is moved to the end so this loop body
						// runs only once.
						if (communicationBaudRate != 1)
						{
							mainSerialPort.BaudRate = communicationBaudRate;
							num = communicationBaudRates.Length;
						}
						else
						{
							setDebugText("Trying Baud Rate: " + Convert.ToString(communicationBaudRates[num]));
							mainSerialPort.BaudRate = communicationBaudRates[num];
						}
						// Bytes heard at an earlier rate are dropped, so only this rate's reply
						// is judged.
						globalTempBuffer.SetLength(0L);
						mainSerialPort.Write(sendPacket, 0, sendPacket.Length);
						setDebugText(cmd);
						setDebugText("MESSAGE OUT:");
						setDebugText(myTypeConversion.ByteArrayToHexString(sendPacket, " "));
						setDebugText("RESPONSE:");
						long ticks2 = DateTime.Now.Ticks;
						do
						{
							System.Windows.Forms.Application.DoEvents();
							// Bytes are polled here as well as through the event, so a reply is
							// parsed even while this thread is busy waiting.
							if (mainSerialPort.BytesToRead > 0) { _mainSerialPort_DataReceived(mainSerialPort, null); }
							// Elapsed time in whole seconds, truncated. With waitTime 2, the loop
							// exits only when ticks reaches 3, that is after at least 3 seconds.
							ticks = (DateTime.Now.Ticks - ticks2) / 10000000;
						}
						while (!recState && !((double)ticks > waitTime));
						if (recState)
						{
							retry = 0;
							result = recState;
							// Example: if 9600 gets no answer and 115200 does,
							// communicationBaudRate becomes 115200, and later calls skip the
							// search.
							if (communicationBaudRate == 1)
							{
								communicationBaudRate = communicationBaudRates[num];
								setDebugText("Baud Rate Set: " + Convert.ToString(communicationBaudRate));
							}
							setDebugText("[Good Response]");
							setDebugText("");
							myCommonUtils.timeOutTicks(1000);
							break;
						}
						setDebugText("[No Response]");
						setDebugText("");
						num++;
					}
					if (!recState && !modbusExeptionOccured)
					{
						if (retry < retryMax)
						{
							myCommonUtils.timeOutSeconds(0.5);
							retry++;
							mainSerialPort.Close();
							// Each retry is a nested call with retry plus 1, so retry 0 with
							// retryMax 3 allows up to four sends. If the port doesn't reopen or
							// the nested call fails, this level goes on and returns its own false
							// result.
							if (openComPort(comPortNumber, suppressErrorMessages: true) && _sendDataModbus(comPortNumber, sendPacket, "Retry: " + retry + " ", waitTime, retry, retryMax, channelOpen))
							{
								return true;
							}
						}
					}
					if (!channelOpen)
					{
						mainSerialPort.Close();
					}
				}
			}
			catch
			{
			}
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(lockThis);
			}
		}
		// Runs after the lock is released. A successful retry returns early without it, but the
		// nested call that succeeded has already run it.
		myCommonUtils.timeOutTicks(500000);
		return result;
	}

	/// <summary>
	/// Follows the same wait and retry shape as _sendDataModbus, for bootloader lines. There is no
	/// baud search and no reset of the reply accumulator, and when channelOpen is true a retry
	/// resends without reopening the port. The outcome is the recState set by
	/// _responseHandlerBootloader; any exception returns false.
	/// </summary>
	protected bool _sendDataSerial(int comPortNumber, byte[] sendPacket, string cmd, double waitTime, int retry, int retryMax, bool channelOpen)
	{
		long ticks = 0L;
		bool result = false;
		recState = false;
		bool lockTaken = false;
		try
		{
			Monitor.Enter(lockThis, ref lockTaken);
			if (!channelOpen)
			{
				try
				{
					mainSerialPort.Close();
					myCommonUtils.timeOutTicks(1);
					mainSerialPort.Open();
				}
				catch (UnauthorizedAccessException)
				{
				}
			}
			if (mainSerialPort.IsOpen)
			{
				mainSerialPort.DiscardOutBuffer();
				mainSerialPort.DiscardInBuffer();
				mainSerialPort.Write(sendPacket, 0, sendPacket.Length);
				setDebugText(cmd);
				setDebugText("MESSAGE OUT:");
				setDebugText(myTypeConversion.ByteArrayToHexString(sendPacket, " "));
				setDebugText("RESPONSE:");
				long ticks2 = DateTime.Now.Ticks;
				do
				{
					System.Windows.Forms.Application.DoEvents();
					if (mainSerialPort.BytesToRead > 0) { _mainSerialPort_DataReceived(mainSerialPort, null); }
					ticks = (DateTime.Now.Ticks - ticks2) / 10000000;
				}
				while (!recState && !((double)ticks > waitTime));
				if (!recState)
				{
					setDebugText("[No Response]");
					setDebugText("");
					if (retry < retryMax)
					{
						retry++;
						if (!channelOpen)
						{
							myCommonUtils.timeOutTicks(1);
							mainSerialPort.Close();
							myCommonUtils.timeOutTicks(1);
						}
						// A nested send with retry plus 1. Its result becomes this call's result,
						// so success at any depth reaches the first caller.
						if (_sendDataSerial(comPortNumber, sendPacket, "Retry: " + retry + " ", waitTime, retry, retryMax, channelOpen))
						{
							result = true;
						}
					}
				}
				else
				{
					retry = 0;
					result = recState;
					setDebugText("[Good Response]");
					setDebugText("");
					// Logs the character with code 13, a carriage return, after a good reply.
					setDebugText(Convert.ToString(Convert.ToChar(13)));
				}
				if (!channelOpen)
				{
					mainSerialPort.Close();
				}
			}
		}
		catch
		{
			result = false;
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(lockThis);
			}
		}
		return result;
	}

	/// <summary>
	/// Reads the file as text lines and keeps each line that isn't blank after trimming; kept lines
	/// stay untrimmed. success ends false, with an invalid-file message, if reading throws or no
	/// line is kept. File.Open sits outside the try, and with only a mode it opens for reading and
	/// writing without sharing, so a missing, read-only or locked file throws to the caller.
	/// </summary>
	public List<string> loadHexFile(string fileName, ref bool success)
	{
		List<string> list = new List<string>();
		FileStream fileStream = File.Open(fileName, FileMode.Open);
		string text = "";
		success = true;
		if (fileStream != null)
		{
			try
			{
				using StreamReader streamReader = new StreamReader(fileStream);
				while (!streamReader.EndOfStream)
				{
					text = streamReader.ReadLine();
					if (text.Trim() != "")
					{
						list.Add(text);
					}
				}
			}
			catch
			{
				success = false;
				setMessageBoxMessageText(deviceLanguageResource.str_InvalidHexFile, 0);
				return list;
			}
			if (list.Count < 1)
			{
				success = false;
				setMessageBoxMessageText(deviceLanguageResource.str_InvalidHexFile, 0);
			}
		}
		else
		{
			success = false;
			setMessageBoxMessageText(deviceLanguageResource.str_InvalidHexFile, 0);
		}
		return list;
	}

	/// <summary>
	/// Parses a firmware document. The root must be named firmware, in any case, and have children;
	/// otherwise an empty firmware is returned. Under each application element, info children fill
	/// name, devid and fingerprint, and each flash element under image adds one payload. A missing
	/// file or malformed XML returns whatever was filled so far, while other exceptions propagate.
	/// </summary>
	public firmware loadXMLFile(string filename)
	{
		firmware firmware = new firmware();
		XmlDocument xmlDocument = new XmlDocument();
		// Without a resolver, external entities and DTDs referenced by the file are not fetched.
		xmlDocument.XmlResolver = null;
		XmlNodeList xmlNodeList;
		ushort num = 0;
		byte[] buffer = new byte[0];
		try
		{
			xmlDocument.Load(filename);
			if (!xmlDocument.DocumentElement.HasChildNodes || xmlDocument.DocumentElement.Name.ToLower() != "firmware")
			{
				return firmware;
			}
			xmlNodeList = xmlDocument.DocumentElement.ChildNodes;
			foreach (XmlNode item in xmlNodeList)
			{
				if (item.NodeType != XmlNodeType.Element)
				{
					continue;
				}
				string text = item.Name.ToLower();
				if (!(text == "application"))
				{
					continue;
				}
				foreach (XmlNode childNode in item.ChildNodes)
				{
					if (childNode.NodeType != XmlNodeType.Element)
					{
						continue;
					}
					string text2 = childNode.Name.ToLower();
					switch (text2)
					{
					case "info":
						foreach (XmlNode childNode2 in childNode.ChildNodes)
						{
							if (childNode2.NodeType != XmlNodeType.Element)
							{
								continue;
							}
							string text3 = childNode2.Name.ToLower();
							switch (text3)
							{
							case "name":
								// An empty element has no FirstChild, so reading it throws
								// NullReferenceException. That exception is not caught in this
								// method.
								firmware.deviceName = childNode2.FirstChild.Value.Trim();
								break;
							case "devid":
								try
								{
									// Non-numeric text gives 0. A value above 65535 throws
									// OverflowException, which is not caught here.
									firmware.deviceID = Convert.ToUInt16(childNode2.FirstChild.Value.Trim());
								}
								catch (FormatException)
								{
									firmware.deviceID = 0;
								}
								break;
							case "fingerprint":
								firmware.fingerPrint = childNode2.FirstChild.Value.Trim();
								break;
							}
						}
						break;
					case "image":
						foreach (XmlNode childNode3 in childNode.ChildNodes)
						{
							if (childNode3.NodeType != XmlNodeType.Element || !(childNode3.Name.ToLower() == "flash"))
							{
								continue;
							}
							if (childNode3.Attributes.Count > 0)
							{
								// The first two bytes converted from the first attribute make the
								// address. If the attribute yields fewer than two bytes, the index
								// throws, and that exception is not caught.
								byte[] array = myTypeConversion.HexStringToByteArray(childNode3.Attributes[0].Value.Trim());
								try
								{
									num = myTypeConversion.assembleTwoByteUInt(array[0], array[1]);
								}
								catch (FormatException)
								{
									num = 0;
								}
							}
							if (childNode3.ChildNodes.Count > 0)
							{
								// num and buffer live outside the loop, so a flash element without
								// attributes or children reuses the previous element's address or
								// bytes; the starting values are 0 and an empty array.
								buffer = myTypeConversion.HexStringToByteArray(childNode3.ChildNodes[0].Value.Trim());
							}
							firmware.image.Add(new firmware.payload(num, buffer));
						}
						break;
					}
				}
			}
		}
		catch (FileNotFoundException)
		{
		}
		catch (XmlException)
		{
		}
		return firmware;
	}

	/// <summary>
	/// Returns false without doing anything when hexFileName is empty. With autoDetectComPort, it
	/// takes the port number of the last device name containing any of three deviceResource name
	/// fragments whose number falls in 1 to 256. comPortNumber is ref, so the caller sees the
	/// chosen port. It then opens the port, loads the file, warns the user, runs _initiateBootload
	/// and transmits with the channel held open.
	/// </summary>
	public virtual bool bootloadSequence(bool autoDetectComPort, ref int comPortNumber, string hexFileName)
	{
		bool success = false;
		List<string> list = new List<string>();
		int num = 1;
		// The WMI query runs even when the name is empty or auto-detection is off.
		List<string> friendlyNameList = getFriendlyNameList();
		string text = "";
		if (hexFileName != "")
		{
			if (autoDetectComPort)
			{
				for (int i = 0; i < friendlyNameList.Count; i++)
				{
					text = friendlyNameList[i];
					if (!text.ToLower().Contains(Talrafen.Device_Classes.deviceResource.USBDeviceName) && !text.ToLower().Contains(Talrafen.Device_Classes.deviceResource.USBDeviceNameAlternate) && !text.ToLower().Contains(Talrafen.Device_Classes.deviceResource.USBDeviceNameGeneric))
					{
						continue;
					}
					num = myCommonUtils.parseComPortNumber(text);
					if (num > 0 && num < 257)
					{
						setDebugText("Located Device: " + text);
						setDebugText("Com Port: " + Convert.ToString(comPortNumber));
						comPortNumber = num;
					}
				}
			}
			if (openComPort(comPortNumber, suppressErrorMessages: false))
			{
				list = loadHexFile(hexFileName, ref success);
				if (success && list != null && list.Count > 0)
				{
					setMessageBoxMessageText(deviceLanguageResource.str_BootloaderWarning2, 1);
					// The base _initiateBootload returns false, so without an override this path
					// always reports failure.
					if (_initiateBootload(comPortNumber, channelOpen: true))
					{
						if (_transmitHexFile(comPortNumber, serialCommunicationBaudRate, list, channelOpen: true))
						{
							success = true;
							updateToolStrip(deviceLanguageResource.str_BootloadComplete, 2, 0);
							setMessageBoxMessageText(deviceLanguageResource.str_BootloadComplete, 2);
						}
						else
						{
							success = false;
							updateToolStrip(deviceLanguageResource.str_BootloadFailed, 1, 0);
							setMessageBoxMessageText(deviceLanguageResource.str_BootloadFailed, 0);
						}
					}
					else
					{
						success = false;
						updateToolStrip(deviceLanguageResource.str_BootloadFailed, 1, 0);
						setMessageBoxMessageText(deviceLanguageResource.str_BootloadFailed, 0);
					}
				}
				// Closes the port whether loading succeeded or not; it is reached only if the port
				// opened.
				closeComPort();
			}
		}
		return success;
	}

	protected virtual bool _transmitHexFile(int comPortNumber, int baudrate, List<string> hexLines, bool channelOpen)
	{
		bool result = false;
		bool result2 = true;
		byte[] array = null;
		double num = 0.0;
		int baudRate = mainSerialPort.BaudRate;
		transmittingHexFile = true;
		if (channelOpen)
		{
			result = true;
		}
		else
		{
			result = openComPort(comPortNumber, suppressErrorMessages: false);
		}
		if (result)
		{
			mainSerialPort.BaudRate = baudrate;
			endOfFile = false;
			bootloadAttempts = 1;
			updateToolStrip(deviceLanguageResource.str_BootloadInProgress, 0, 0);
			int num2 = 0;
			while (num2 < hexLines.Count)
			{
				array = myTypeConversion.StringToByteArray(hexLines[num2]);
				if (num2 == hexLines.Count - 1)
				{
					endOfFile = true;
					setDebugText("At Final Line");
				}
				if (_sendDataSerial(comPortNumber, array, "Sending Hex Line: " + Convert.ToInt32(num2 + 1), responseWaitTime, 0, maxMessageRetries, channelOpen: true))
				{
					// Progress is the index over the line count times 100; index 3 of 10 gives 30.
					// The last line shows 90, and 100 is set only after the loop.
					num = (float)num2 / (float)hexLines.Count * 100.0;
					updateToolStrip(deviceLanguageResource.str_BootloadInProgress + ": " + Convert.ToString(num2) + " / " + Convert.ToString(hexLines.Count), 0, Convert.ToInt16(num));
					if (bootloadAttempts > 5)
					{
						result2 = false;
						break;
					}
					if (restartBootload)
					{
						myCommonUtils.timeOutTicks(1500);
						bootloadAttempts++;
						updateToolStrip(deviceLanguageResource.str_BootloadRestart, 0, 0);
						num2 = 0;
						endOfFile = false;
						restartBootload = false;
						myCommonUtils.timeOutTicks(100);
						continue;
					}
					myCommonUtils.timeOutTicks(100);
					num2++;
					continue;
				}
				result2 = false;
				break;
			}
			// Shown even when the transfer failed; bootloadSequence then replaces the label with
			// the failure text.
			updateToolStrip(deviceLanguageResource.str_BootloadComplete, 0, 100);
			mainSerialPort.BaudRate = baudRate;
			if (!channelOpen)
			{
				closeComPort();
			}
		}
		// Cleared so later replies go to the Modbus parser again.
		transmittingHexFile = false;
		return result && result2;
	}

	/// <summary>
	/// The base version reports failure, and bootloadSequence continues to the transfer only when
	/// an override returns true.
	/// </summary>
	protected virtual bool _initiateBootload(int comPortNumber, bool channelOpen)
	{
		return false;
	}
}
