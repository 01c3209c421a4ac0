using System;

namespace Talrafen;

/// <summary>
/// Builds Modbus RTU request frames (address, function code, data, CRC-16 low byte first). Each builder
/// returns the whole frame, sets the function code of the request (used to recognise an exception reply,
/// 0x80 + code) and the exact length of the reply the caller waits for.
/// </summary>
public class modbusCommunicationCommands
{
    public const byte FC_READ_COILS = 0x01;
    public const byte FC_READ_HOLDING_REGISTERS = 0x03;
    public const byte FC_READ_INPUT_REGISTERS = 0x04;
    public const byte FC_WRITE_SINGLE_COIL = 0x05;
    public const byte FC_WRITE_SINGLE_HOLDING_REGISTER = 0x06;
    public const byte FC_WRITE_MULTIPLE_HOLDING_REGISTERS = 0x10;

    // Vendor function codes, from the Modbus user-defined range 0x41-0x48.
    public const byte FC_WRITE_SINGLE_INPUT_REGISTER = 0x41;
    public const byte FC_WRITE_MULTIPLE_INPUT_REGISTERS = 0x42;
    public const byte FC_FACTORY_RESET = 0x43;
    public const byte FC_DEVICE_RESET = 0x44;
    public const byte FC_BOOTLOADER = 0x45;

    private checksum myChecksum = new checksum();

    public byte[] readCoil(uint modbusAddress, uint startAddress, uint numberOfCoils, ref byte modbusCommandCode, ref uint packetLength)
    {
        modbusCommandCode = FC_READ_COILS;
        packetLength = 5 + (numberOfCoils + 7) / 8;
        return _addressAndCount(modbusAddress, FC_READ_COILS, startAddress, numberOfCoils);
    }

    public byte[] readHoldingRegister(uint modbusAddress, uint startAddress, uint numberOfRegisters, ref byte modbusCommandCode, ref uint packetLength)
    {
        modbusCommandCode = FC_READ_HOLDING_REGISTERS;
        packetLength = 5 + 2 * numberOfRegisters;
        return _addressAndCount(modbusAddress, FC_READ_HOLDING_REGISTERS, startAddress, numberOfRegisters);
    }

    public byte[] readInputRegister(uint modbusAddress, uint startAddress, uint numberOfRegisters, ref byte modbusCommandCode, ref uint packetLength)
    {
        modbusCommandCode = FC_READ_INPUT_REGISTERS;
        packetLength = 5 + 2 * numberOfRegisters;
        return _addressAndCount(modbusAddress, FC_READ_INPUT_REGISTERS, startAddress, numberOfRegisters);
    }

    public byte[] writeSingleCoil(uint modbusAddress, uint coilAddress, bool coilState, ref byte modbusCommandCode, ref uint packetLength)
    {
        modbusCommandCode = FC_WRITE_SINGLE_COIL;
        packetLength = 8;
        return _addressAndCount(modbusAddress, FC_WRITE_SINGLE_COIL, coilAddress, coilState ? 0xFF00u : 0x0000u);
    }

    public byte[] writeSingleHoldingRegister(uint modbusAddress, uint registerAddress, uint registerValue, ref byte modbusCommandCode, ref uint packetLength)
    {
        modbusCommandCode = FC_WRITE_SINGLE_HOLDING_REGISTER;
        packetLength = 8;
        return _addressAndCount(modbusAddress, FC_WRITE_SINGLE_HOLDING_REGISTER, registerAddress, registerValue);
    }

    public byte[] writeMultipleHoldingRegisters(uint modbusAddress, uint startAddress, byte[] registerData, ref byte modbusCommandCode, ref uint packetLength)
    {
        modbusCommandCode = FC_WRITE_MULTIPLE_HOLDING_REGISTERS;
        packetLength = 8;
        return _addressCountAndData(modbusAddress, FC_WRITE_MULTIPLE_HOLDING_REGISTERS, startAddress, registerData);
    }

    /// <summary>
    /// Vendor command: writes one input register; the reply echoes the request.
    /// </summary>
    public byte[] writeInputRegister(uint modbusAddress, uint registerAddress, uint registerValue, ref byte modbusCommandCode, ref uint packetLength)
    {
        modbusCommandCode = FC_WRITE_SINGLE_INPUT_REGISTER;
        packetLength = 8;
        return _addressAndCount(modbusAddress, FC_WRITE_SINGLE_INPUT_REGISTER, registerAddress, registerValue);
    }

    /// <summary>
    /// Vendor command: writes a block of input registers; the reply is the address, code, start and count.
    /// </summary>
    public byte[] writeMultipleInputRegisters(uint modbusAddress, uint startAddress, byte[] registerData, ref byte modbusCommandCode, ref uint packetLength)
    {
        modbusCommandCode = FC_WRITE_MULTIPLE_INPUT_REGISTERS;
        packetLength = 8;
        return _addressCountAndData(modbusAddress, FC_WRITE_MULTIPLE_INPUT_REGISTERS, startAddress, registerData);
    }

    /// <summary>
    /// Vendor command: restores the device's factory settings; the reply echoes the request.
    /// </summary>
    public byte[] factoryReset(uint modbusAddress, ref uint packetLength)
    {
        packetLength = 4;
        return _commandOnly(modbusAddress, FC_FACTORY_RESET);
    }

    /// <summary>
    /// Vendor command: restarts the device; no reply is awaited.
    /// </summary>
    public byte[] triggerDeviceReset(uint modbusAddress, ref byte modbusCommandCode, ref uint packetLength)
    {
        modbusCommandCode = FC_DEVICE_RESET;
        packetLength = 4;
        return _commandOnly(modbusAddress, FC_DEVICE_RESET);
    }

    /// <summary>
    /// Vendor command: starts the device's bootloader; the reply echoes the request.
    /// </summary>
    public byte[] bootloader(uint modbusAddress, ref uint packetLength)
    {
        packetLength = 4;
        return _commandOnly(modbusAddress, FC_BOOTLOADER);
    }

    private byte[] _commandOnly(uint modbusAddress, byte functionCode)
    {
        return myChecksum.appendCRC16(new byte[] { (byte)modbusAddress, functionCode });
    }

    private byte[] _addressAndCount(uint modbusAddress, byte functionCode, uint first, uint second)
    {
        byte[] frame = new byte[6];
        frame[0] = (byte)modbusAddress;
        frame[1] = functionCode;
        frame[2] = (byte)(first >> 8);
        frame[3] = (byte)first;
        frame[4] = (byte)(second >> 8);
        frame[5] = (byte)second;
        return myChecksum.appendCRC16(frame);
    }

    private byte[] _addressCountAndData(uint modbusAddress, byte functionCode, uint startAddress, byte[] registerData)
    {
        byte[] frame = new byte[7 + registerData.Length];
        uint numberOfRegisters = (uint)registerData.Length / 2;
        frame[0] = (byte)modbusAddress;
        frame[1] = functionCode;
        frame[2] = (byte)(startAddress >> 8);
        frame[3] = (byte)startAddress;
        frame[4] = (byte)(numberOfRegisters >> 8);
        frame[5] = (byte)numberOfRegisters;
        frame[6] = (byte)registerData.Length;
        Array.Copy(registerData, 0, frame, 7, registerData.Length);
        return myChecksum.appendCRC16(frame);
    }
}
