using System;
using System.Windows.Forms;
using System.Threading;
using LibUsbDotNet;
using LibUsbDotNet.Main;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;

namespace MyMavCaliTool
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Explains a packet field by field in the log, and each block runs only when the buffer is
        /// long enough for its field, so a short buffer prints just the fields it holds. With verbose
        /// false, only the summary lines still print: length, sender, receiver, packet type,
        /// encryption, command names, payload length and both CRC results.
        /// </summary>
        private void analyzePacket(byte[] bytes, bool verbose = true)
        {
            try
            {
                if (verbose)
                {
                    log("ASCII: " + asciiFromBytes(bytes));
                }
                if (bytes.Length > 0)
                {
                    byte b0 = bytes[0];
                    if (verbose)
                    {
                        log(getStringFromBytes(new byte[] { bytes[0] }, "HEX") + " - Start Of Field identificator");
                    }
                    if (verbose)
                    {
                        log(b0 == 85 ? "    This is StartOfField sign" : "   This is not a DUML command");
                    }
                }
                if (bytes.Length > 2)
                {
                    // Bytes 1 and 2 read as one little-endian ushort. The low 10 bits are the
                    // packet length and the top 6 bits are the version, so 0x0410 gives length 16
                    // and version 1.
                    ushort u16PacketLenAndVersion = BitConverter.ToUInt16(bytes, 1);

                    if (verbose)
                    {
                        log(getStringFromBytes(new byte[] { bytes[1], bytes[2] }, "HEX") + " - Packet Length And protocol version");
                    }
                    if (verbose)
                    {
                        log("    Bin value: " + bytesToBinaryString(new byte[] { bytes[1], bytes[2] }));
                    }
                    if (verbose)
                    {
                        log("    Decimal value: " + u16PacketLenAndVersion.ToString());
                    }
                    log("    Packet Length: " + (u16PacketLenAndVersion & 1023).ToString());
                    if (verbose)
                    {
                        log("    Protocol version: " + ((u16PacketLenAndVersion & 64512) >> 10).ToString());
                    }
                }
                if (bytes.Length > 3)
                {
                    byte providedCrc8 = bytes[3];
                    // The CRC8 in byte 3 covers only the start byte and the two length/version
                    // bytes.
                    byte[] firstThreeBytes = new byte[] { bytes[0], bytes[1], bytes[2] };
                    byte crc8 = DUML.calc_pkt55_crc8_checksum(firstThreeBytes);
                    if (verbose)
                    {
                        log(getStringFromBytes(new byte[] { bytes[3] }, "HEX") + " - CRC8 of first 3 bytes");
                    }
                    if (verbose)
                    {
                        log("    Data to build CRC8: " + getStringFromBytes(firstThreeBytes, "HEX"));
                    }
                    if (verbose)
                    {
                        log("    Calculated CRC8: 0x" + getStringFromBytes(new byte[] { crc8 }, "HEX"));
                    }
                    if (verbose)
                    {
                        log("    Provided   CRC8: 0x" + getStringFromBytes(new byte[] { providedCrc8 }, "HEX") + (providedCrc8 == crc8 ? "  (CORRECT)" : "  (INCORRECT!!!)"));
                    }
                }
                if (bytes.Length > 4)
                {
                    byte senderInfo = bytes[4];
                    // Bits 5-7 hold the index and bits 0-4 the type looked up in devTypes, the
                    // layout that generatePacketFromForm writes.
                    byte senderIndex = (byte)((senderInfo & 224) >> 5);
                    byte senderType = (byte)(senderInfo & 31);
                    if (verbose)
                    {
                        log(getStringFromBytes(new byte[] { senderInfo }, "HEX") + " - SENDER TYPE AND INDEX");
                    }
                    if (verbose)
                    {
                        log("    Bin value: " + bytesToBinaryString(new byte[] { senderInfo }));
                    }
                    log("    Sender: 0x" + getStringFromBytes(new byte[] { senderType }, "HEX") + " = " + (senderType >= DUML.devTypes.Length ? "Unknown" : DUML.devTypes[senderType]) + ", index[" + senderIndex + "]");
                }
                if (bytes.Length > 5)
                {
                    byte receiverInfo = bytes[5];
                    byte receiverIndex = (byte)((receiverInfo & 224) >> 5);
                    byte receiverType = (byte)(receiverInfo & 31);
                    if (verbose)
                    {
                        log(getStringFromBytes(new byte[] { receiverInfo }, "HEX") + " - RECEIVER TYPE AND INDEX");
                    }
                    if (verbose)
                    {
                        log("    Bin value: " + bytesToBinaryString(new byte[] { receiverInfo }));
                    }
                    log("    Receiver: 0x" + getStringFromBytes(new byte[] { receiverType }, "HEX") + " = " + (receiverType >= DUML.devTypes.Length ? "Unknown" : DUML.devTypes[receiverType]) + ", index[" + receiverIndex + "]");
                }
                if (bytes.Length > 7)
                {
                    ushort u16packetNumber = BitConverter.ToUInt16(bytes, 6);
                    if (verbose)
                    {
                        log(getStringFromBytes(new byte[] { bytes[6], bytes[7] }, "HEX") + " - SEQUENCE NUMBER");
                    }
                    if (verbose)
                    {
                        log("    Sequence number: " + u16packetNumber.ToString());
                    }
                }
                if (bytes.Length > 8)
                {
                    byte packetOptions = bytes[8];
                    // Bit 7 is the packet type, bits 5-6 the ACK type and bits 0-2 the encryption.
                    // Bits 3-4 are not shown.
                    byte packetType = (byte)(packetOptions >> 7);
                    byte ackType = (byte)((packetOptions >> 5) & 3);
                    byte encryptionType = (byte)(packetOptions & 7);
                    if (verbose)
                    {
                        log(getStringFromBytes(new byte[] { packetOptions }, "HEX") + " - Packet type, required acknowledgement, encryption");
                    }
                    if (verbose)
                    {
                        log("    Bin value: " + bytesToBinaryString(new byte[] { packetOptions }));
                    }
                    log("    Packet type: " + packetType + " = " + (packetType >= DUML.packetTypes.Length ? "Unknown" : DUML.packetTypes[packetType]));
                    if (verbose)
                    {
                        log("    ACK type: " + ackType + " = " + (ackType >= DUML.ackTypes.Length ? "Unknown" : DUML.ackTypes[ackType]));
                    }
                    log("    Encryption: " + encryptionType + " = " + (encryptionType >= DUML.encryptionTypes.Length ? "Unknown" : DUML.encryptionTypes[encryptionType]));
                }
                if (bytes.Length > 10)
                {
                    byte cmdSet = bytes[9];
                    byte cmdId = bytes[10];
                    bool cmdSetFound = false;
                    if (verbose)
                    {
                        log(getStringFromBytes(new byte[] { cmdSet }, "HEX") + " - CMD Set");
                    }

                    // Each cmdSets row holds "hex|name" entries. Element 0 is the command set and
                    // the rest are its command IDs. A row whose element 0 has no "|" counts as a
                    // match only for the ID search below, not for the set name.
                    for (int m = 0; m < DUML.cmdSets.GetLength(0); m++)
                    {
                        if ((getBytesFromString(DUML.cmdSets[m][0].Split("|")[0], "HEX"))[0] == cmdSet && DUML.cmdSets[m][0].Contains("|"))
                        {
                            log("    CMD Set: 0x" + getStringFromBytes(new byte[] { cmdSet }, "HEX") + " = " + DUML.cmdSets[m][0].Split("|")[1]);
                            cmdSetFound = true;
                        }
                    }
                    if (!cmdSetFound)
                    {
                        log("    CMD Set: 0x" + getStringFromBytes(new byte[] { cmdSet }, "HEX"));
                    }

                    bool cmdIdFound = false;
                    if (verbose)
                    {
                        log(getStringFromBytes(new byte[] { cmdId }, "HEX") + " - CMD ID");
                    }

                    // The ID search runs only inside rows whose set byte matches, because the same
                    // ID byte means different commands in different sets.
                    for (int m = 0; m < DUML.cmdSets.GetLength(0); m++)
                    {
                        if ((getBytesFromString(DUML.cmdSets[m][0].Split("|")[0], "HEX"))[0] == cmdSet)
                        {
                            for (int n = 1; n < DUML.cmdSets[m].GetLength(0); n++)
                            {
                                if ((getBytesFromString(DUML.cmdSets[m][n].Split("|")[0], "HEX"))[0] == cmdId)
                                {
                                    log("    CMD ID: 0x" + getStringFromBytes(new byte[] { cmdId }, "HEX") + " = " + DUML.cmdSets[m][n].Split("|")[1]);
                                    cmdIdFound = true;
                                }
                            }
                        }
                    }
                    if (!cmdIdFound)
                    {
                        log("    CMD ID: 0x" + getStringFromBytes(new byte[] { cmdId }, "HEX"));
                    }
                }
                // More than 13 bytes means there is at least one payload byte between the 11-byte
                // header and the 2-byte CRC16.
                if (bytes.Length > 13)
                {
                    // Payload length is the total minus the 11 header bytes minus the 2 CRC bytes.
                    // A 16-byte packet has a 3-byte payload.
                    int m = (bytes.Length - 2) - 11;
                    byte[] payload = new byte[m];
                    Array.Copy(bytes, 11, payload, 0, m); //index in "src", index in "dst"
                    if (verbose)
                        log(getStringFromBytes(payload, "HEX") + " - Payload");
                    if (verbose)
                        log("    Payload as ASCII: " + getStringFromBytes(payload, "ASCII"));
                    // The hex shown here is the length cast to one byte, so payloads of 256 bytes
                    // or more wrap in this display.
                    log("    Payload length bytes: " + m + " (0x" + getStringFromBytes(new byte[] { (byte)m }, "HEX") + ")");
                }
                if (bytes.Length > 13)
                {
                    byte[] crcFromPacket = new byte[2];
                    Array.Copy(bytes, bytes.Length - 2, crcFromPacket, 0, crcFromPacket.Length);

                    // CRC16 covers every byte except the last two, the header and CRC8 included.
                    byte[] dataForCrc = new byte[bytes.Length - 2];
                    Array.Copy(bytes, 0, dataForCrc, 0, dataForCrc.Length);

                    // GetBytes gives the CRC in machine byte order. It is compared byte by byte
                    // with the last two packet bytes, so on a little-endian machine the low byte
                    // comes first.
                    byte[] calculatedCrc = BitConverter.GetBytes(DUML.calc_pkt55_CRC16_checksum(dataForCrc));
                    if (verbose)
                        log(getStringFromBytes(crcFromPacket, "HEX") + " - CRC16 of all packet");

                    log("    CRC16 from packet: " + getStringFromBytes(crcFromPacket, "HEX"));
                    log("    CRC16 calculated: " + getStringFromBytes(calculatedCrc, "HEX") + (crcFromPacket[0] == calculatedCrc[0] && crcFromPacket[1] == calculatedCrc[1] ? " (CORRECT)" : " (INCORRECT!!!)"));
                }

                log("    Is valid packet: " + DUML.isValidPacket(bytes));
            }
            catch (Exception e)
            {
                // Any exception while decoding is logged, so a malformed hex string never leaves
                // the handler.
                log("Error analyzing: " + e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Rebuilds the command ID list for the command set typed or selected. The set text may be
        /// plain hex or "hex|name", and only the part before "|" is used.
        /// </summary>
        private void refreshCmdIdList()
        {
            try
            {
                comboBoxPacketGeneratorCmdId.Items.Clear();
                // Resets the ID text first, so a set with no known IDs leaves 0x00 in the box.
                comboBoxPacketGeneratorCmdId.Text = "0x00";
                string cmdSetString = comboBoxPacketGeneratorCmdSet.Text;
                if (cmdSetString.Contains("|"))
                {
                    cmdSetString = cmdSetString.Split("|")[0];
                }
                byte byteFromComboBox = getBytesFromString(cmdSetString, "HEX")[0];
                for (int m = 0; m < DUML.cmdSets.GetLength(0); m++)
                {
                    // Rows holding only the set entry are skipped, because they have no IDs to
                    // list.
                    if (DUML.cmdSets[m].GetLength(0) > 1)
                        if ((getBytesFromString(DUML.cmdSets[m][0].Split("|")[0], "HEX"))[0] == byteFromComboBox)
                        {
                            for (int n = 1; n < DUML.cmdSets[m].GetLength(0); n++)
                            {
                                comboBoxPacketGeneratorCmdId.Items.Add(DUML.cmdSets[m][n]);
                            }
                            comboBoxPacketGeneratorCmdId.SelectedIndex = 0;
                        }
                }
            }
            catch (Exception e)
            {
                log("Error refreshing CMD ID List: " + e.Message);
            }
        }

        private void buttonFormatHelp_Click(object sender, EventArgs e)
        {
            showFormatHelp();
        }

        private void buttonFormatHelp2_Click(object sender, EventArgs e)
        {
            showFormatHelp();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            showFormatHelp();
        }

        private void button4_Click(object sender, EventArgs e)
        {
            showFormatHelp();
        }

        private void buttonPacketGeneratorFormatHelp_Click(object sender, EventArgs e)
        {
            showFormatHelp();
        }

        private void button5_Click(object sender, EventArgs e)
        {
            showFormatHelp();
        }

        private void buttonPacketGeneratorGenerate_Click(object sender, EventArgs e)
        {
            try
            {
                byte[] dataForSending = generatePacketFromForm(true);
                textBoxPacketGeneratorDuml.Text = getStringFromBytes(dataForSending, "HEX");
            }
            catch (Exception ex)
            {
                log("Error generating packet:  " + ex.Message);
            }
        }

        /// <summary>
        /// Builds a full packet from the form fields, writes it as hex to
        /// lastGeneratedPacketFileName, and returns it. Each step rethrows with a label naming the
        /// field, so the caller logs which input failed.
        /// </summary>
        private byte[] generatePacketFromForm(bool verbose)
        {
            ushort u16PacketLength = 0;
            byte[] packet;
            byte b0 = 0x55;
            byte[] u16PacketLenAndVersionBytes;
            byte headCrc8;

            //SenderInfo:
            byte b2SenderInfo = 0;
            byte b3ReceiverInfo = 0;
            byte[] u16SequenceNumber;
            byte b8 = 0;
            byte cmdSet = 0;
            byte cmdId = 0;
            byte[] byteArrayPayload;
            try
            {
                if (comboBoxPacketGeneratorSenderType.Text.Trim().Length == 0)
                    throw new Exception("SenderType can't be empty.");
                byte senderType = (getBytesFromString(comboBoxPacketGeneratorSenderType.Text.Split("|")[0], "HEX"))[0];
                byte senderIndex = (byte)numericUpDownPacketGeneratorSenderId.Value;
                // Bits 5-7 take the index from the numeric box and bits 0-4 take the type byte.
                // Type 0x0A with index 1 gives 0x2A. Values past 3 or 5 bits are cut off.
                b2SenderInfo = (byte)((b2SenderInfo & 31) | ((senderIndex & 7) << 5));
                b2SenderInfo = (byte)((b2SenderInfo & 224) | (senderType & 31));
                if (verbose)
                    log("packetSender:    Type=0x" + getStringFromBytes(new byte[] { senderType }, "HEX") + "    Index=0x" + getStringFromBytes(new byte[] { senderIndex }, "HEX") + "    info=0x" + getStringFromBytes(new byte[] { b2SenderInfo }, "HEX"));
            }
            catch (Exception e)
            {
                throw new Exception("Error reading SenderType and SenderIndex:  " + e.Message);
            }

            //ReceiverInfo:
            try
            {
                if (comboBoxPacketGeneratorReceiverType.Text.Trim().Length == 0)
                    throw new Exception("ReceiverType can't be empty.");
                byte receiverType = (getBytesFromString(comboBoxPacketGeneratorReceiverType.Text.Split("|")[0], "HEX"))[0];
                byte receiverIndex = (byte)numericUpDownPacketGeneratorReceiverId.Value;
                // Same layout as the sender byte: index in bits 5-7, type in bits 0-4.
                b3ReceiverInfo = (byte)((b3ReceiverInfo & 31) | ((receiverIndex & 7) << 5));
                b3ReceiverInfo = (byte)((b3ReceiverInfo & 224) | (receiverType & 31));
                if (verbose)
                    log("packetReceiver:    Type=0x" + getStringFromBytes(new byte[] { receiverType }, "HEX") + "    Index=0x" + getStringFromBytes(new byte[] { receiverIndex }, "HEX") + "    info=0x" + getStringFromBytes(new byte[] { b3ReceiverInfo }, "HEX"));
            }
            catch (Exception e)
            {
                throw new Exception("Error reading ReceiverType and ReceiverIndex:  " + e.Message);
            }

            //Sequence number:
            try
            {
                // The sequence number is written little-endian into bytes 6-7 on the usual
                // little-endian hosts.
                u16SequenceNumber = BitConverter.GetBytes((ushort)numericUpDownPacketGeneratorSequenceNumber.Value);
                if (verbose)
                    log("sequenceNumber:    " + getStringFromBytes(u16SequenceNumber, "HEX"));

            }
            catch (Exception e)
            {
                throw new Exception("Error reading Sequence number:  " + e.Message);
            }

            //Options:
            try
            {
                // The combo box positions are used directly as the field values, so the list order
                // must match DUML.packetTypes, ackTypes and encryptionTypes. With no selection, -1
                // cast to byte is 255, and the array lookup in the log throws when verbose is true.
                byte packetType = (byte)comboBoxPacketGeneratorPacketType.SelectedIndex;
                byte packetACK = (byte)comboBoxPacketGeneratorACK.SelectedIndex;
                byte packetEncryption = (byte)comboBoxPacketGeneratorEncryption.SelectedIndex;
                // Bit 7 is the packet type, bits 5-6 the ACK and bits 0-2 the encryption. Type 0
                // with ACK 2 and encryption 0 gives 0x40.
                b8 = (byte)((b8 & 127) | ((packetType & 1) << 7));
                b8 = (byte)((b8 & 159) | ((packetACK & 3) << 5));
                b8 = (byte)((b8 & 248) | (packetEncryption & 7));
                if (verbose)
                    log("type: " + packetType + " (" + DUML.packetTypes[packetType] + "), ACK: " + packetACK + " (" + DUML.ackTypes[packetACK] + "), encryption: " + packetEncryption + " (" + DUML.encryptionTypes[packetEncryption] + "), byte: " + getStringFromBytes(new byte[] { b8 }, "HEX"));
            }
            catch (Exception e)
            {
                throw new Exception("Error reading PacketType, PacketACK and PacketEncryption:  " + e.Message);
            }

            //CmdSet and CmdId
            try
            {
                cmdSet = (getBytesFromString(comboBoxPacketGeneratorCmdSet.Text.Split("|")[0], "HEX"))[0];
                cmdId = (getBytesFromString(comboBoxPacketGeneratorCmdId.Text.Split("|")[0], "HEX"))[0];
                if (verbose)
                    log("commandSet: 0x" + getStringFromBytes(new byte[] { cmdSet }, "HEX"));
                if (verbose)
                    log("commandId: 0x" + getStringFromBytes(new byte[] { cmdId }, "HEX"));
            }
            catch (Exception e)
            {
                throw new Exception("Error reading CommandSet and CommandIndex:  " + e.Message);
            }

            //Payload:
            try
            {
                // An empty payload box still gives a one-byte zero payload, so the shortest packet
                // built here is 14 bytes.
                byteArrayPayload = new byte[1];
                if (textBoxPacketGeneratorPayload.Text.Length != 0)
                    byteArrayPayload = getBytesFromString(textBoxPacketGeneratorPayload.Text, "HEX");
                if (verbose)
                    log("Payload HEX: " + getStringFromBytes(byteArrayPayload, "HEX"));
            }
            catch (Exception e)
            {
                throw new Exception("Error reading Payload:  " + e.Message);
            }

            //PacketLengthAndVersion:
            try
            {
                // Total length is 11 header bytes plus the payload plus 2 CRC bytes. A 3-byte
                // payload gives 16.
                u16PacketLength = (ushort)(11 + byteArrayPayload.Length + 2);
                ushort u16Version = 1;
                ushort u16PacketLenAndVersionUshort = 0;
                // Version 1 goes into the top 6 bits and the length into the low 10. Length 16
                // gives 0x0410, written as bytes 10 04. Lengths over 1023 lose their high bits
                // here, though the array below still uses the full length.
                u16PacketLenAndVersionUshort = (ushort)((u16PacketLenAndVersionUshort & 1023) | ((u16Version & 63) << 10));
                u16PacketLenAndVersionUshort = (ushort)((u16PacketLenAndVersionUshort & 64512) | ((u16PacketLength) & 1023));
                u16PacketLenAndVersionBytes = BitConverter.GetBytes(u16PacketLenAndVersionUshort);
                if (verbose)
                    log("Length: " + u16PacketLength + ",    " +
                    "Version: " + u16Version + ",    " +
                    "packetLengthAndVersionUshort: " + u16PacketLenAndVersionUshort + ",    " +
                    "packetLengthAndVersion HEX: " + getStringFromBytes(u16PacketLenAndVersionBytes, "HEX")
                    );
            }
            catch (Exception e)
            {
                throw new Exception("Error calculating packetLengthAndVersion:  " + e.Message);
            }

            //Packet head:
            try
            {
                // The CRC8 must be computed over the finished first three bytes, so it has to come
                // after the length and version.
                byte[] head = new byte[] { b0, u16PacketLenAndVersionBytes[0], u16PacketLenAndVersionBytes[1] };
                headCrc8 = DUML.calc_pkt55_crc8_checksum(head);
                if (verbose)
                    log("head: " + getStringFromBytes(head, "HEX") + ",    CRC8: 0x" + getStringFromBytes(new byte[] { headCrc8 }, "HEX"));
            }
            catch (Exception e)
            {
                throw new Exception("Error calculating head CRC8:  " + e.Message);
            }

            //Packet:
            try
            {

                packet = new byte[u16PacketLength]; // create packet with correct length
                packet[0] = b0;
                packet[1] = u16PacketLenAndVersionBytes[0];
                packet[2] = u16PacketLenAndVersionBytes[1];
                packet[3] = headCrc8;
                packet[4] = b2SenderInfo;
                packet[5] = b3ReceiverInfo;
                packet[6] = u16SequenceNumber[0];
                packet[7] = u16SequenceNumber[1];
                packet[8] = b8;
                packet[9] = cmdSet;
                packet[10] = cmdId;
                Array.Copy(byteArrayPayload, 0, packet, 11, byteArrayPayload.Length); //index in "src", index in "dst"

                //CRC16
                var dataForCRC16 = new byte[u16PacketLength - 2];
                Array.Copy(packet, 0, dataForCRC16, 0, dataForCRC16.Length);
                byte[] u16crc16Bytes = BitConverter.GetBytes(DUML.calc_pkt55_CRC16_checksum(dataForCRC16));
                Array.Copy(u16crc16Bytes, 0, packet, 11 + byteArrayPayload.Length, 2);

                if (verbose)
                    log("packet CRC16 HEX: " + getStringFromBytes(u16crc16Bytes, "HEX"));
                if (verbose)
                    log("packet HEX: " + getStringFromBytes(packet, "HEX"));
            }
            catch (Exception e)
            {
                throw new Exception("Error calculating CRC16:  " + e.Message);
            }

            // Saving generated packet to the file
            try
            {
                string packetInHexString = getStringFromBytes(packet, "HEX");
                // Overwrites the file each time, so it only ever holds the most recent packet.
                File.WriteAllText(lastGeneratedPacketFileName, packetInHexString);
            }
            catch (Exception e)
            {
                throw new Exception("Error reading SenderType and SenderIndex:  " + e.Message);
            }

            return packet;
        }

        private void buttonDumlClear_Click(object sender, EventArgs e)
        {
            textBoxPacketGeneratorDuml.Clear();
            textBoxPacketGeneratorDuml.Focus();
        }


        private void buttonPacketGeneratorGenerateAndSend_Click(object sender, EventArgs e)
        {
            try
            {
                byte[] dataForSending = generatePacketFromForm(false);
                textBoxPacketGeneratorDuml.Text = getStringFromBytes(dataForSending, "HEX");
                // The filter is set before the send thread starts, so the receive settings are in
                // place before a reply can arrive.
                if (checkBoxPacketGeneratorSetFilter.Checked == true)
                {
                    setFilterToReceiveAnswerToGeneratedPacket();
                }
                // Sending runs off the UI thread so the form stays responsive while sendAndReceive
                // waits.
                new Thread(() =>
                {
                    try
                    {
                        sendAndReceive(dataForSending);
                    }
                    catch (Exception exc)
                    {
                        log("Error generating and sending: " + exc.Message);
                    }
                }).Start();
            }
            catch (Exception exc)
            {
                log("Error doing GenerateAndSend: " + exc.Message);
            }
        }

        private void buttonPacketGeneratorAnalyze_Click(object sender, EventArgs e)
        {
            try
            {
                string dataString = textBoxPacketGeneratorDuml.Text;
                byte[] dataToSend = getBytesFromString(dataString, "HEX");
                log("Data to analyze=" + getStringFromBytes(dataToSend, "HEX"));
                analyzePacket(dataToSend);
            }
            catch (Exception ex)
            {
                log("Error analyzing: " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        private void buttonPacketGeneratorSendDuml_Click(object sender, EventArgs e)
        {
            string dataString = textBoxPacketGeneratorDuml.Text;
            new Thread(() =>
            {
                try
                {
                    // Background thread, so an unfinished send does not keep the process alive
                    // after the form closes.
                    Thread.CurrentThread.IsBackground = true;
                    byte[] dataToSend = getBytesFromString(dataString, "HEX");
                    sendAndReceive(dataToSend);
                }
                catch (Exception ex)
                {
                    log("Error sending: " + ex.Message);
                }
            }).Start();
        }

        /// <summary>
        /// Fills the generator form from a packet. The getters work on fixed byte positions, and
        /// the ACK, encryption, packet type and device type values are used directly as combo box
        /// positions.
        /// </summary>
        private void parsePacketToForm(byte[] bytes)
        {
            comboBoxPacketGeneratorACK.SelectedIndex = DUML.getPacketACK(bytes);
            comboBoxPacketGeneratorEncryption.SelectedIndex = DUML.getPacketEncryption(bytes);
            comboBoxPacketGeneratorPacketType.SelectedIndex = DUML.getPacketType(bytes);
            comboBoxPacketGeneratorSenderType.SelectedIndex = DUML.getSenderType(bytes);
            numericUpDownPacketGeneratorSenderId.Value = DUML.getSenderIndex(bytes);
            comboBoxPacketGeneratorReceiverType.SelectedIndex = DUML.getReceiverType(bytes);
            numericUpDownPacketGeneratorReceiverId.Value = DUML.getReceiverIndex(bytes);
            numericUpDownPacketGeneratorSequenceNumber.Value = DUML.getSequenceNumber(bytes);
            textBoxPacketGeneratorPayload.Text = getStringFromBytes(DUML.getPayload(bytes), "HEX");
            
            byte cmdSet = DUML.getCmdSet(bytes);
            byte cmdId = DUML.getCmdId(bytes);

            bool cmdSetFound = false;
            bool cmdIdFound = false;
            for (int m = 0; m < DUML.cmdSets.GetLength(0); m++)
            {
                if ((getBytesFromString(DUML.cmdSets[m][0].Split("|")[0], "HEX"))[0] == cmdSet )
                {
                    // The set is selected before the ID is looked up, because the ID position
                    // refers to the ID list of that set.
                    comboBoxPacketGeneratorCmdSet.SelectedIndex = m;
                    cmdSetFound = true;
                    for (int n = 1; n < DUML.cmdSets[m].GetLength(0); n++)
                    {
                        if ((getBytesFromString(DUML.cmdSets[m][n].Split("|")[0], "HEX"))[0] == cmdId)
                        {
                            // The ID list holds the entries from element 1 onward, so element n
                            // sits at position n - 1.
                            comboBoxPacketGeneratorCmdId.SelectedIndex = n - 1;
                            cmdIdFound = true;
                        }
                    }
                }
            }
            // A set or ID that is not in the tables is shown as raw hex text instead of a
            // selection.
            if (!cmdSetFound)
            {
                comboBoxPacketGeneratorCmdSet.Text = "0x" + getStringFromBytes(cmdSet, "HEX");
            }
            if (!cmdIdFound)
            {
                comboBoxPacketGeneratorCmdId.Text = "0x" + getStringFromBytes(cmdId, "HEX");
            }

        }

        private void buttonPacketGeneratorParse_Click(object sender, EventArgs e)
        {
            try
            {
                string dataString = textBoxPacketGeneratorDuml.Text;
                byte[] bytes = getBytesFromString(dataString, "HEX");
                log("Data to parse=" + getStringFromBytes(bytes, "HEX"));
                parsePacketToForm(bytes);
            }
            catch (Exception ex)
            {
                log("Error parsing: " + ex.Message);
            }
        }

        private void buttonSendAutoCalibration_Click(object sender, EventArgs e)
        {
            new Thread(() =>
            {
                Thread.CurrentThread.IsBackground = true;
                try
                {
                    // The second argument is passed to sendAndReceive together with the fixed
                    // calibration packet. It repeats the first four bytes of the packet, followed
                    // by two bytes in the order 04 0A where the packet has 0A 04.
                    sendAndReceive(StringToByteArrayFastest("55 0E 04 66 0A 04 00 00 40 04 08 03 AC 91"), StringToByteArrayFastest("55 0E 04 66 04 0A"));
                }
                catch (Exception ex)
                {
                    log("Error: " + ex.Message);
                }
            }).Start();
        }

        /// <summary>
        /// Switches the receive view to logging all data, ASCII copy and HEX format, and sets the
        /// filter to the two address bytes.
        /// </summary>
        private void setFilterToReceiveAnswerToGeneratedPacket()
        {
            try
            {
                byte senderInfo = 0;
                byte receiverInfo = 0;
                // Try to parse sender:
                try
                {
                    if (comboBoxPacketGeneratorSenderType.Text.Trim().Length == 0)
                        throw new Exception("SenderType can't be empty.");
                    byte senderType = (getBytesFromString(comboBoxPacketGeneratorSenderType.Text.Split("|")[0], "HEX"))[0];
                    byte senderIndex = (byte)numericUpDownPacketGeneratorSenderId.Value;
                    // Builds the address bytes with the same bit layout as generatePacketFromForm:
                    // index in bits 5-7, type in bits 0-4.
                    senderInfo = (byte)((senderInfo & 31) | ((senderIndex & 7) << 5));
                    senderInfo = (byte)((senderInfo & 224) | (senderType & 31));
                }
                catch (Exception e)
                {
                    throw new Exception("Error reading SenderType and SenderIndex:  " + e.Message);
                }
                // Try to parse receiver:
                try
                {
                    if (comboBoxPacketGeneratorReceiverType.Text.Trim().Length == 0)
                        throw new Exception("ReceiverType can't be empty.");
                    byte receiverType = (getBytesFromString(comboBoxPacketGeneratorReceiverType.Text.Split("|")[0], "HEX"))[0];
                    byte receiverIndex = (byte)numericUpDownPacketGeneratorReceiverId.Value;
                    receiverInfo = (byte)((receiverInfo & 31) | ((receiverIndex & 7) << 5));
                    receiverInfo = (byte)((receiverInfo & 224) | (receiverType & 31));
                }
                catch (Exception e)
                {
                    throw new Exception("Error reading ReceiverType and ReceiverIndex:  " + e.Message);
                }
                if (logAllData.Checked == false)
                {
                    log("Set: \"Data transfer\" -> \"Log all data\" = TRUE");
                    logAllData.Checked = true;
                }
                if (checkBoxReceiveShowAsASCII.Checked == false)
                {
                    log("Set: \"Data transfer\" -> \"Duplicate as ASCII\" = TRUE");
                    checkBoxReceiveShowAsASCII.Checked = true;
                }
                if (comboBoxRxDataFormat.Text.Equals("HEX") == false)
                {
                    log("Set: \"Data transfer\" -> \"Format\" = HEX");
                    comboBoxRxDataFormat.Text = "HEX";
                }
                // The receiver byte comes first and the sender byte second. That is the order in
                // bytes 4-5 of a reply, where the roles are swapped.
                string s = getStringFromBytes(new byte[] { receiverInfo, senderInfo }, "HEX");
                // Each setting is changed and logged only if it differs, so repeated sends do not
                // flood the log.
                if (textBoxRxFilter.Text.Equals(s) == false)
                {
                    log("Set: \"Data transfer\" -> \"Filter\" = " + s);
                    textBoxRxFilter.Text = s;
                }

            }
            catch (Exception e)
            {
                log("Error setting filter:  " + e.Message);
            }
        }

        private void buttonSendShutdownDrone_Click(object sender, EventArgs e)
        {
            new Thread(() =>
            {
                Thread.CurrentThread.IsBackground = true;
                try
                {
                    // Fixed shutdown packet sent as is, with no filter change and no second
                    // argument to sendAndReceive.
                    sendAndReceive(StringToByteArrayFastest("55 1B 04 75 2A 0B 00 00 40 00 0B 00 02 00 00 00 00 00 00 00 00 00 00 00 00 87 81"));
                }
                catch (Exception ex)
                {
                    log("Error: " + ex.Message);
                }
            }).Start();
        }
    }
}
