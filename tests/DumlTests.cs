using System.Linq;
using MyMavCaliTool;
using Xunit;

namespace DumlUsbTool.Tests
{
    public class DumlTests
    {
        private static byte[] Hex(string hex)
        {
            // Splits on single spaces only, so each byte must be two hex digits with exactly one
            // space between them.
            return hex.Split(' ').Select(b => System.Convert.ToByte(b, 16)).ToArray();
        }

        [Fact]
        public void ChecksumsMatchTheCodesOwnPackets()
        {
            // The CRC8 covers only the three bytes before it, so the fourth byte of each packet
            // here is 0x66.
            Assert.Equal(0x66, DUML.calc_pkt55_crc8_checksum(Hex("55 0E 04")));
            // The CRC16 covers the first 12 bytes and is stored low byte first: 0xB5FA is written
            // as FA B5.
            Assert.Equal(0xB5FA, DUML.calc_pkt55_CRC16_checksum(Hex("55 0E 04 66 0B 2A 00 00 80 00 0B 00")));
        }

        [Fact]
        public void OnlyAWholePacketWithRightLengthAndCrcsIsValid()
        {
            byte[] packet = Hex("55 0E 04 66 0B 2A 00 00 80 00 0B 00 FA B5");
            // Bytes past the declared length of 0x0E (14) are ignored.
            Assert.True(DUML.isValidPacket(packet.Concat(Hex("AA BB")).ToArray()));
            // 13 bytes are fewer than the declared 14.
            Assert.False(DUML.isValidPacket(packet.Take(13).ToArray()));
            Assert.False(DUML.isValidPacket(Hex("55 0E 04 67 0B 2A 00 00 80 00 0B 00 FA B5")));
            Assert.False(DUML.isValidPacket(Hex("55 0E 04 66 0B 2A 00 00 80 00 0B 00 FA B4")));
            // A declared length of 12 puts the CRC16 at bytes 10–11, which do not hold it.
            Assert.False(DUML.isValidPacket(Hex("55 0C 04 0F 0B 2A 00 00 80 00 0B 00 FA B5")));
            // Only 0x55 starts a packet.
            Assert.False(DUML.isValidPacket(Hex("54 0E 04 66 0B 2A 00 00 80 00 0B 00 FA B5")));
        }

        [Fact]
        public void PacketsAreCutAtTheirLengthAndAtTheNextStartByte()
        {
            byte[] buffer = Hex("55 0E 04 66 0B 2A 00 00 80 00 0B 00 FA B5 01 55 02");
            Assert.Equal(buffer.Take(14), DUML.getValidPacket(buffer));
            Assert.Equal(Hex("01 55 02"), DUML.cutValidPacket(buffer));
            Assert.Equal(Hex("55 02"), DUML.cutToNextSof(Hex("01 55 02")));
            // The leading 0x55 is skipped over, and with no later one nothing is left.
            Assert.Empty(DUML.cutToNextSof(Hex("55 01 02")));
        }

        [Fact]
        public void FieldGettersReadTheirBits()
        {
            // 0x2A is sender type 0x0A (low 5 bits) and index 1 (top 3 bits), and 0x64 is 0x04 and
            // 3. Bytes 05 01 are low byte first, giving 0x105. 0xC3 gives type 1 (top bit), ACK 2
            // (next two bits) and encryption 3 (low three bits).
            byte[] packet = Hex("55 0E 04 66 2A 64 05 01 C3 04 1D 43 71 8E");
            Assert.Equal(new object[] { 0x0A, 1, 0x04, 3, 0x105, 1, 2, 3, 0x04, 0x1D },
                new object[] { (int)DUML.getSenderType(packet), (int)DUML.getSenderIndex(packet), (int)DUML.getReceiverType(packet), (int)DUML.getReceiverIndex(packet),
                    (int)DUML.getSequenceNumber(packet), (int)DUML.getPacketType(packet), (int)DUML.getPacketACK(packet), (int)DUML.getPacketEncryption(packet),
                    (int)DUML.getCmdSet(packet), (int)DUML.getCmdId(packet) });
            Assert.Equal(Hex("43"), DUML.getPayload(packet));
            // A packet cut short of its declared length gives an empty payload.
            Assert.Empty(DUML.getPayload(packet.Take(12).ToArray()));
        }
    }
}
