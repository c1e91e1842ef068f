/*
 * Defines Modbus function codes and works out how many bytes a reply to a given request packet
 * should contain. Determination pairs a status text with a value and mask, which MODBUSParameter
 * uses to decode register contents. Every error message follows the language chosen in
 * Connection.Selectlanguage: Russian, Spanish, or English otherwise.
 */
using System;

namespace Конфигуратор_FB
{
    /// <summary>
    /// A status applies when the register value ANDed with Mask equals Value.
    /// </summary>
    public class Determination
    {
        public int Value;
        public string Status;
        /// <summary>
        /// The default full mask compares the whole register.
        /// </summary>
        public UInt32 Mask = 0xffffffff;

        public Determination(int Value, string Status, UInt32 Mask = 0xffffffff)
        {
            this.Value = Value;
            this.Status = Status;
            this.Mask = Mask;
        }
        /// <summary>
        /// In the single-bit form, Mask and Value both become 1 shifted left by Bit, so the status
        /// shows whenever that bit is set. For example, Bit 3 gives 8.
        /// </summary>
        public Determination(string Status, UInt32 Bit)
        {
            Mask = 1;
            Value = 1;

            for (int i = 0; i < Bit; i++)
            {
                Mask <<= 1;
                Value <<= 1;
            }

            this.Status = Status;
        }
    }
    static class MODBUSFunctions
    {
        public const Byte ReadHoldingRegisters = 0x03;
        public const Byte ReadInputRegisters = 0x04;
        public const Byte ForceSingleRegister = 0x06;
        public const Byte ForceMultipleRegisters = 0x10;
        public const Byte LoopbackDiagnosticTest = 0x08;
        public const Byte ReportSlaveID = 0x11;
        public const Byte Null = 0x00;

        /// <summary>
        /// Returns the expected reply size in bytes for a request whose function code sits at index
        /// 1.
        /// </summary>
        public static int ResponseLength(Byte[] RequestPacket)
        {
            if (RequestPacket.Length < 2)
            {
                if (Connection.Selectlanguage == languages.RU)
                    throw new Exception("Неверный запрос Modbus");
                else if (Connection.Selectlanguage == languages.SPA)
                    throw new Exception("Solicitud Modbus no válida");
                else throw new Exception("Invalid Modbus request");
            }
            switch (RequestPacket[1])
            {


                case ReadHoldingRegisters:
                    if (RequestPacket.Length < 6)
                    {
                        if (Connection.Selectlanguage == languages.RU)
                        throw new Exception("Неверный запрос Modbus");
                        else if (Connection.Selectlanguage == languages.SPA)
                            throw new Exception("Solicitud Modbus no válida");

                        else throw new Exception("Invalid Modbus request");
                    }
                    // The register count is big-endian in bytes 4 and 5. The reply holds address,
                    // function, byte count, two bytes per register and a two-byte CRC, so 10
                    // registers give 5 + 20 = 25.
                    return 5 + System.Convert.ToInt32((Int16)(System.Convert.ToInt16(RequestPacket[4]) << 8) + System.Convert.ToUInt16(RequestPacket[5])) * 2;
                case ReadInputRegisters:
                    if (RequestPacket.Length < 6)
                    {
                        if (Connection.Selectlanguage == languages.RU)
                            throw new Exception("Неверный запрос Modbus");
                        else if (Connection.Selectlanguage == languages.SPA)
                            throw new Exception("Solicitud Modbus no válida");
                        else throw new Exception("Invalid Modbus request");
                    }
                    return 5 + System.Convert.ToInt32((Int16)(System.Convert.ToInt16(RequestPacket[4]) << 8) + System.Convert.ToUInt16(RequestPacket[5])) * 2;
                // A single-register write reply has address, function, register address, value and
                // CRC, which is 8 bytes.
                case ForceSingleRegister:
                    return 8;
                // The expected length is the packet length plus two, so a 6-byte packet expects 8.
                case LoopbackDiagnosticTest:
                    return RequestPacket.Length + 2;
                // A multiple-register write reply has address, function, start address, quantity
                // and CRC, which is 8 bytes.
                case ForceMultipleRegisters:
                    return 8;
                case ReportSlaveID:
                    return 6;
                // Any other code throws, including Null.
                default:
                    if (Connection.Selectlanguage == languages.RU)
                        throw new Exception("Неизвестный запрос Modbus: " + RequestPacket[1].ToString());
                    else if (Connection.Selectlanguage == languages.SPA)
                        throw new Exception("Solicitud Modbus desconocida: " + RequestPacket[1].ToString());
                    else throw new Exception("Unknown Modbus request: " + RequestPacket[1].ToString());

            }
        }

        /// <summary>
        /// Returns true for every function except ForceSingleRegister, so read codes and Null also
        /// count as multiple.
        /// </summary>
        public static Boolean MultipleOperation(byte RFunction)
        {
            if (RFunction == ForceSingleRegister)
                return false;
            else return true;
        }
    }
}
