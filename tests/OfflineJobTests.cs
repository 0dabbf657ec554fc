using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DumlUsbTool.Tests
{
    /// <summary>
    /// The jobs that need no device, each through the form as the program starts it.
    /// </summary>
    public class OfflineJobTests
    {
        /// <summary>
        /// CRC8 0x66 and CRC16 BE B2 carry sender 0x0A, receiver 0x04, set 0x04, id 0x08 and
        /// payload 01. Several tests rely on each of these.
        /// </summary>
        private const string CalibrationPacket = "55 0E 04 66 0A 04 00 00 40 04 08 01 BE B2";

        [Fact]
        public void TypedDataInEachFormatBecomesBytesAndIsRewrittenWithItsCrc()
        {
            using (App app = new App())
            {
                // Each row holds a format, the typed input and the expected rewritten text. Every
                // input means the same bytes 48 45 4C 4C 4F, so the log checks are the same in
                // each round. NUMBERS accepts ';' and stray spaces but is rewritten with ", ".
                var typed = new[]
                {
                    new[] { "HEX", "48-45-4C-4C-4F", "48 45 4C 4C 4F F7 3A" },
                    new[] { "ASCII", "HELLO", "HELLO:" },
                    new[] { "UTF8", "HELLO", "HELLO\u00f7:" },
                    new[] { "BIN", "01001000,01000101,01001100,01001100,01001111", "01001000 01000101 01001100 01001100 01001111 11110111 00111010" },
                    new[] { "NUMBERS", "72;    69     ;76    ;76   ; 79   ", "72, 69, 76, 76, 79, 247, 58" }
                };
                foreach (string[] t in typed)
                {
                    app.Set("comboBoxTxDataFormat", t[0]);
                    app.Set("textBoxDataToSend", t[1]);
                    app.Click("buttonTransmitAddCrc16");
                    Assert.Contains("data=48 45 4C 4C 4F", app.Log);
                    Assert.Contains("bytesWithCrc16=48 45 4C 4C 4F F7 3A", app.Log);
                    if (t[0] != "UTF8")
                        Assert.Equal(t[2], app.Text("textBoxDataToSend"));
                    // Clearing the log each round keeps the Contains checks from seeing an earlier
                    // round.
                    app.Click("buttonClear");
                }
                app.Set("comboBoxTxDataFormat", "HEX");
                app.Set("textBoxDataToSend", "48 45 4C 4C 4F");
                // The CRC8 adds one byte, D1, where the CRC16 adds two.
                app.Click("buttonTransmitAddCrc8");
                Assert.Contains("bytesWithCrc8=48 45 4C 4C 4F D1", app.Log);
                Assert.Equal("48 45 4C 4C 4F D1", app.Text("textBoxDataToSend"));
            }
        }

        [Fact]
        public void BadBinAndNumbersInputIsLogged()
        {
            using (App app = new App())
            {
                app.Set("comboBoxTxDataFormat", "BIN");
                app.Set("textBoxDataToSend", "0100100");
                app.Click("buttonTransmitAddCrc16");
                // Seven binary digits cannot form a byte.
                app.WaitLog("Error converting: BIN needs eight digits a byte");
                app.Set("comboBoxTxDataFormat", "NUMBERS");
                app.Set("textBoxDataToSend", "72, 300");
                app.Click("buttonTransmitAddCrc16");
                // 300 does not fit in a byte. A failed conversion leaves the typed text as it was.
                Assert.Equal(2, app.Count("Error converting"));
                Assert.Equal("72, 300", app.Text("textBoxDataToSend"));
            }
        }

        [Fact]
        public void HexConverterShowsEachByteUnderItsDigits()
        {
            using (App app = new App())
            {
                app.Set("textBoxConverterHex", "48 45 00 4C");
                // Each character sits under the second digit of its byte, and 0x00 shows as a
                // blank.
                Assert.Equal(" H  E     L", app.Text("textBoxConverterASCII"));
            }
        }

        [Fact]
        public void GenerateBuildsThePacketFromTheFieldsAndSavesIt()
        {
            using (App app = new App())
            {
                // Set on the UI thread. The selected index equals the type value, so index 0x0A is
                // type 0x0A.
                app.Ui(() =>
                {
                    app.Get<ComboBox>("comboBoxPacketGeneratorSenderType").SelectedIndex = 0x0A;
                    app.Get<NumericUpDown>("numericUpDownPacketGeneratorSenderId").Value = 0;
                    app.Get<ComboBox>("comboBoxPacketGeneratorReceiverType").SelectedIndex = 0x04;
                    app.Get<NumericUpDown>("numericUpDownPacketGeneratorReceiverId").Value = 0;
                    app.Get<NumericUpDown>("numericUpDownPacketGeneratorSequenceNumber").Value = 0;
                    app.Get<ComboBox>("comboBoxPacketGeneratorPacketType").SelectedIndex = 0;
                    app.Get<ComboBox>("comboBoxPacketGeneratorACK").SelectedIndex = 2;
                    app.Get<ComboBox>("comboBoxPacketGeneratorEncryption").SelectedIndex = 0;
                });
                app.Set("comboBoxPacketGeneratorCmdSet", "0x04");
                // Choosing set 0x04 refills the id list, and its first entry is 0x08.
                Assert.Equal("0x08|Gimbal calibration", app.Text("comboBoxPacketGeneratorCmdId"));
                app.Set("textBoxPacketGeneratorPayload", "01");
                app.Click("buttonPacketGeneratorGenerate");
                Assert.Equal(CalibrationPacket, app.Text("textBoxPacketGeneratorDuml"));
                // Generating also writes the packet to the file named in
                // lastGeneratedPacketFileName.
                Assert.Equal(CalibrationPacket, File.ReadAllText(app.Get<string>("lastGeneratedPacketFileName")));
            }
        }

        [Fact]
        public void AnalyzeChecksBothCrcsAndNamesTheFields()
        {
            using (App app = new App())
            {
                app.Set("textBoxPacketGeneratorDuml", CalibrationPacket);
                app.Click("buttonPacketGeneratorAnalyze");
                string log = app.Log;
                Assert.Contains("Provided   CRC8: 0x66  (CORRECT)", log);
                Assert.Contains("CRC16 calculated: BE B2 (CORRECT)", log);
                Assert.Contains("Sender: 0x0A = PC, index[0]", log);
                Assert.Contains("Receiver: 0x04 = Gimbal, index[0]", log);
                Assert.Contains("CMD Set: 0x04 = Gimbal", log);
                Assert.Contains("CMD ID: 0x08 = Gimbal calibration", log);
                Assert.Contains("Is valid packet: True", log);

                app.Click("buttonClear");
                // The CRC8 byte and the last CRC16 byte are each off by one.
                app.Set("textBoxPacketGeneratorDuml", "55 0E 04 67 0A 04 00 00 40 04 08 01 BE B3");
                app.Click("buttonPacketGeneratorAnalyze");
                log = app.Log;
                Assert.Contains("Provided   CRC8: 0x67  (INCORRECT!!!)", log);
                // The calculated CRC16 is matched with any two bytes, since the header byte it
                // covers changed too.
                Assert.Matches("CRC16 from packet: BE B3\n    CRC16 calculated: .. .. \\(INCORRECT!!!\\)", log);
                Assert.Contains("Is valid packet: False", log);
            }
        }

        [Fact]
        public void ParseFillsTheFieldsAndShowsAnUnknownSetAsHex()
        {
            using (App app = new App())
            {
                // 0x2A gives sender index 1. 0x40 gives ACK 2, shown as "ACK after exec". Sequence
                // bytes 05 00 give 5.
                app.Set("textBoxPacketGeneratorDuml", "55 0E 04 66 2A 04 05 00 40 04 1D 43 71 8E");
                app.Click("buttonPacketGeneratorParse");
                Assert.Equal("0x0A|PC", app.Text("comboBoxPacketGeneratorSenderType"));
                Assert.Equal("1", app.Text("numericUpDownPacketGeneratorSenderId"));
                Assert.Equal("0x04|Gimbal", app.Text("comboBoxPacketGeneratorReceiverType"));
                Assert.Equal("5", app.Text("numericUpDownPacketGeneratorSequenceNumber"));
                Assert.Equal("ACK after exec", app.Text("comboBoxPacketGeneratorACK"));
                Assert.Equal("0x04|Gimbal", app.Text("comboBoxPacketGeneratorCmdSet"));
                Assert.Equal("0x1D|Gimbal serial number", app.Text("comboBoxPacketGeneratorCmdId"));
                Assert.Equal("43", app.Text("textBoxPacketGeneratorPayload"));

                // Set 0x99 has no name, so it is shown as bare hex, and Generate rebuilds the same
                // bytes from it.
                app.Set("textBoxPacketGeneratorDuml", "55 0E 04 66 0A 04 00 00 40 99 01 00 29 02");
                app.Click("buttonPacketGeneratorParse");
                Assert.Equal("0x99", app.Text("comboBoxPacketGeneratorCmdSet"));
                Assert.Equal("0x01", app.Text("comboBoxPacketGeneratorCmdId"));
                app.Click("buttonPacketGeneratorGenerate");
                Assert.Equal("55 0E 04 66 0A 04 00 00 40 99 01 00 29 02", app.Text("textBoxPacketGeneratorDuml"));
            }
        }

        [Fact]
        public void FindAllDumlsListsEachValidPacketAndNothingElse()
        {
            using (App app = new App())
            {
                const string second = "55 0E 04 66 0B 2A 00 00 80 00 0B 00 FA B5";
                // The noise holds stray 0x55 bytes and a cut-off header "55 0E 04 66" right before
                // the second packet, so the search has to start again after a bad start byte.
                app.Set("textBoxPacketGeneratorDuml", "AA 55 01 " + CalibrationPacket + " 01 55 0E 04 66 " + second + " 55");
                app.Click("buttonFindAllDumls");
                string[] found = app.Log.Split('\n').Where(l => l.StartsWith("Valid packets: ")).ToArray();
                Assert.Equal(new[] { "Valid packets: " + CalibrationPacket, "Valid packets: " + second }, found);
            }
        }

        [Fact]
        public void ClearButtonsEmptyTheLogFilterAndDataBoxes()
        {
            using (App app = new App())
            {
                app.Set("textBoxRxFilter", "0A 04");
                app.Set("textBoxDataToSend", "48");
                app.Set("textBoxPacketGeneratorDuml", CalibrationPacket);
                // With no device, Connect puts a line in the log, which buttonClear must then
                // remove.
                app.Click("buttonConnect");
                app.Click("buttonClearFilter");
                app.Click("buttonClearDataToSend");
                app.Click("buttonDumlClear");
                app.Click("buttonClear");
                Assert.Equal("", app.Text("textBoxRxFilter") + app.Text("textBoxDataToSend") + app.Text("textBoxPacketGeneratorDuml") + app.Log);
                Assert.Equal("Total received: 0 bytes", app.Text("labelTotalReceived"));
            }
        }

        [Fact]
        public void HelpAboutAndFormatHelpOpen()
        {
            using (App app = new App())
            {
                app.Click("buttonHelp");
                app.CloseWindow("Help");
                // These are clicked without waiting for the click to return, then closed by title.
                // Format help windows have an empty title.
                app.ClickAsync("buttonAbout");
                app.CloseWindow("About");
                foreach (string button in new[] { "buttonFormatHelp", "buttonFormatHelp2", "button2", "button4", "buttonPacketGeneratorFormatHelp", "button5" })
                {
                    app.ClickAsync(button);
                    app.CloseWindow("");
                }
            }
        }

        [Fact]
        public void ConnectWithNoDeviceAndSendWithNoConnectionAreLogged()
        {
            using (App app = new App())
            {
                app.Click("buttonConnect");
                app.WaitLog("No device selected");
                Assert.Equal("Disconnected", app.Text("labelConnected"));
                app.Set("textBoxDataToSend", "48 45");
                app.Click("buttonSendData");
                app.WaitLog("Device not connected.");
            }
        }

        [Fact]
        public void HarmlessMistakesAreLoggedAndTheFormGoesOn()
        {
            using (App app = new App())
            {
                app.Set("textBoxConverterHex", "48 4");
                app.WaitLog("Error converting: The binary key cannot have an odd number of digits");
                // A blank sender type stops generation with the nested message. Once it and the
                // payload are set again, the other fields still give the calibration packet.
                app.Set("comboBoxPacketGeneratorSenderType", " ");
                app.Click("buttonPacketGeneratorGenerate");
                app.WaitLog("Error generating packet:  Error reading SenderType and SenderIndex:  SenderType can't be empty.");
                app.Set("comboBoxPacketGeneratorSenderType", "0x0A");
                app.Set("textBoxPacketGeneratorPayload", "01");
                app.Click("buttonPacketGeneratorGenerate");
                Assert.Equal(CalibrationPacket, app.Text("textBoxPacketGeneratorDuml"));
            }
        }
    }
}
