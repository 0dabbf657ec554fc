using System;
using System.Linq;

namespace MyMavCaliTool
{
    /// <summary>
    /// DUML packet layout: 0x55, length (low 10 bits) and version (top 6 bits) as a little-endian
    /// ushort, CRC8 of those first three bytes, sender, receiver, sequence number (little-endian),
    /// packet type / ACK / encryption, command set, command ID, payload, CRC16 of all bytes before it.
    /// </summary>
    public static class DUML
    {
        public static readonly string[] devTypes =
        {
            "Any", "Camera", "App", "Flight Controller", "Gimbal", "Center Board", "Remote Control",
            "Wi-Fi air side", "DM36x transcoder air side", "HD transmission MCU air side", "PC", "Battery",
            "ESC", "DM36x transcoder ground side", "HD transmission MCU ground side", "USB controller air side",
            "USB controller ground side", "Monocular", "Binocular", "HD transmission FPGA air side",
            "HD transmission FPGA ground side", "Simulator", "Base station", "Onboard computer", "RC battery",
            "IMU", "GPS/RTK", "Wi-Fi ground side", "Signal converter", "PMU", "Unknown", "Last"
        };

        public static readonly string[] packetTypes = { "Request", "Response" };

        public static readonly string[] ackTypes = { "No ACK needed", "ACK before exec", "ACK after exec", "Reserved" };

        public static readonly string[] encryptionTypes = { "None", "AES 128", "Self-defined", "XOR", "DES 56", "DES 112", "AES 192", "AES 256" };

        /// <summary>
        /// One row a command set: element 0 is "0xNN|set name", the rest "0xNN|command name".
        /// </summary>
        public static readonly string[][] cmdSets =
        {
            new[] { "0x00|General", "0x0B|Reboot / shutdown", "0x44|Factory mode", "0x4F|Read firmware data", "0x51|Drone serial number" },
            new[] { "0x03|Flight controller", "0xE3|LED / flight mode" },
            new[] { "0x04|Gimbal", "0x08|Gimbal calibration", "0x1D|Gimbal serial number", "0x30|Calibration progress", "0x36|Gimbal IMU data push", "0x68|Gimbal IMU data save" },
            new[] { "0x24|Vision", "0x26|Vision camera serial number" }
        };

        public static byte calc_pkt55_crc8_checksum(byte[] bytes)
        {
            return (byte)crc(bytes, 0x77, 0x8C);
        }

        public static ushort calc_pkt55_CRC16_checksum(byte[] bytes)
        {
            return (ushort)crc(bytes, 0x3692, 0x8408);
        }

        /// <summary>
        /// Reflected CRC, bit by bit, with no final XOR.
        /// </summary>
        private static int crc(byte[] bytes, int initial, int polynomial)
        {
            int crc = initial;
            foreach (byte b in bytes)
            {
                crc ^= b;
                for (int i = 0; i < 8; i++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ polynomial : crc >> 1;
                }
            }
            return crc;
        }

        public static byte getSenderTypeAndIndex(byte[] packet)
        {
            return packet[4];
        }

        public static byte getReceiverTypeAndIndex(byte[] packet)
        {
            return packet[5];
        }

        public static byte getSenderType(byte[] packet)
        {
            return (byte)(packet[4] & 31);
        }

        public static byte getReceiverType(byte[] packet)
        {
            return (byte)(packet[5] & 31);
        }

        public static byte getSenderIndex(byte[] packet)
        {
            return (byte)(packet[4] >> 5);
        }

        public static byte getReceiverIndex(byte[] packet)
        {
            return (byte)(packet[5] >> 5);
        }

        public static ushort getSequenceNumber(byte[] packet)
        {
            return BitConverter.ToUInt16(packet, 6);
        }

        public static byte getPacketType(byte[] packet)
        {
            return (byte)(packet[8] >> 7);
        }

        public static byte getPacketACK(byte[] packet)
        {
            return (byte)((packet[8] >> 5) & 3);
        }

        public static byte getPacketEncryption(byte[] packet)
        {
            return (byte)(packet[8] & 7);
        }

        public static byte getCmdSet(byte[] packet)
        {
            return packet[9];
        }

        public static byte getCmdId(byte[] packet)
        {
            return packet[10];
        }

        /// <summary>
        /// The bytes from 11 up to the two CRC16 bytes; empty for a buffer too short to hold any.
        /// </summary>
        public static byte[] getPayload(byte[] packet)
        {
            return packet.Skip(11).Take(packet.Length - 13).ToArray();
        }

        /// <summary>
        /// True when the buffer starts with one whole packet whose length and both CRCs are right.
        /// </summary>
        public static bool isValidPacket(byte[] buffer)
        {
            if (buffer.Length < 13 || buffer[0] != 0x55)
                return false;
            int length = getLength(buffer);
            if (length < 13 || length > buffer.Length)
                return false;
            if (calc_pkt55_crc8_checksum(buffer.Take(3).ToArray()) != buffer[3])
                return false;
            ushort crc16 = calc_pkt55_CRC16_checksum(buffer.Take(length - 2).ToArray());
            return buffer[length - 2] == (byte)crc16 && buffer[length - 1] == (byte)(crc16 >> 8);
        }

        public static byte[] getValidPacket(byte[] buffer)
        {
            return buffer.Take(getLength(buffer)).ToArray();
        }

        public static byte[] cutValidPacket(byte[] buffer)
        {
            return buffer.Skip(getLength(buffer)).ToArray();
        }

        /// <summary>
        /// The buffer from the next start byte after byte 0, or empty when there is none.
        /// </summary>
        public static byte[] cutToNextSof(byte[] buffer)
        {
            int next = Array.IndexOf(buffer, (byte)0x55, 1);
            return next < 0 ? new byte[0] : buffer.Skip(next).ToArray();
        }

        private static int getLength(byte[] buffer)
        {
            return BitConverter.ToUInt16(buffer, 1) & 1023;
        }
    }
}
