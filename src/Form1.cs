/*
 * Provides a Windows Forms tool that talks to a USB device through LibUsbDotNet, by raw bytes or
 * by fixed request packets. refreshDeviceList fills the device list, and buttonConnect_Click then
 * opens the chosen entry, claims an interface and attaches a reader and a writer endpoint. Button
 * handlers start worker threads that call sendAndReceive. It writes a packet and spins until
 * OnRxEndPointData, running on the reader's thread, sees a transfer that starts with the expected
 * prefix and clears dataWeWaitingFor. USB errors or the Disconnect button lead to
 * doDisconnectAsync on its own thread, and an Interlocked exchange on connectionState keeps it
 * from running twice at once. Every log and label update is marshalled to the UI thread.
 */
using LibUsbDotNet;
using LibUsbDotNet.Info;
using LibUsbDotNet.Main;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;

namespace MyMavCaliTool
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// False when the program was started with -full, for the detailed log.
        /// </summary>
        public static bool MINIMIZE;

        /// <summary>
        /// Set in the constructor from !MINIMIZE; it gates most of the progress lines written by
        /// log.
        /// </summary>
        private bool detailedLog;
        /// <summary>
        /// The wait loop in sendAndReceive checks this flag and returns null when it is true. Most
        /// command buttons reset it to false before starting their thread.
        /// </summary>
        private bool stopPrograms;
        // 0 disconnected, 1 connecting, 2 connected, 3 disconnecting.
        private int connectionState;
        /// <summary>
        /// Written by the reader thread, while bytesSent is written by worker threads.
        /// updateDataCounters shows both, and buttonClear_Click resets both.
        /// </summary>
        private long bytesReceived;
        private long bytesSent;
        /// <summary>
        /// refreshDeviceList also uses this field as the out target while it enumerates, and sets
        /// it to null at the end. sendAndReceive treats null or closed as not connected.
        /// </summary>
        private UsbDevice MyUsbDevice;
        /// <summary>
        /// Assigned in buttonConnect_Click. The reader's DataReceived event drives
        /// OnRxEndPointData.
        /// </summary>
        private UsbEndpointReader reader;
        private UsbEndpointWriter writer;
        // Both are read in busy loops on other threads.
        private volatile byte[] dataWeWaitingFor;
        /// <summary>
        /// Holds the most recent transfer of any content, not only one that matched. sendAndReceive
        /// returns whatever this holds when its wait ends.
        /// </summary>
        private volatile byte[] dataWeReceived;
        // Held by sendAndReceive from the write until the reply, so one command waits at a time.
        private readonly object sendLock = new object();
        /// <summary>
        /// Refreshed on each received transfer and after each write. doDisconnectAsync spins until
        /// 10 ms have passed since this time.
        /// </summary>
        private DateTime LastDataEventDate = DateTime.Now;
        /// <summary>
        /// Set to true by refreshDeviceList when any entry names MI04 or Interface 4.
        /// </summary>
        private bool deviceListContainsMI04;
        private string lastGeneratedPacketFileName = "lastGeneratedPacket.txt";

        /// <summary>
        /// Returns the combo text as a format name for getBytesFromString and getStringFromBytes.
        /// Text other than HEX, ASCII, UTF8, BIN or NUMBERS makes those throw.
        /// </summary>
        private string TxDataFormat
        {
            get { return comboBoxTxDataFormat.Text; }
        }

        /// <summary>
        /// Fills the endpoint, device-type and packet-generator combos and then selects defaults.
        /// MINIMIZE must be set before the form is built, because it is read once here.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            detailedLog = !MINIMIZE;

            // The combos hold boxed enum values, which buttonConnect_Click casts back to
            // ReadEndpointID and WriteEndpointID.
            foreach (ReadEndpointID id in Enum.GetValues(typeof(ReadEndpointID)))
                comboBoxEpRead.Items.Add(id);
            foreach (WriteEndpointID id in Enum.GetValues(typeof(WriteEndpointID)))
                comboBoxEpWrite.Items.Add(id);
            comboBoxEpRead.SelectedItem = ReadEndpointID.Ep05;
            comboBoxEpWrite.SelectedItem = WriteEndpointID.Ep05;

            // Each entry's position equals its type number, so SelectedIndex picks a type
            // directly. For example, i = 10 gives "0x0A|" followed by DUML.devTypes[10].
            for (int i = 0; i < DUML.devTypes.Length; i++)
            {
                string devType = "0x" + getStringFromBytes((byte)i, "HEX") + "|" + DUML.devTypes[i];
                comboBoxPacketGeneratorSenderType.Items.Add(devType);
                comboBoxPacketGeneratorReceiverType.Items.Add(devType);
            }
            comboBoxPacketGeneratorPacketType.Items.AddRange(DUML.packetTypes);
            comboBoxPacketGeneratorACK.Items.AddRange(DUML.ackTypes);
            comboBoxPacketGeneratorEncryption.Items.AddRange(DUML.encryptionTypes);
            // Only the first string of each command-set array is shown.
            foreach (string[] cmdSet in DUML.cmdSets)
                comboBoxPacketGeneratorCmdSet.Items.Add(cmdSet[0]);

            // PC to gimbal, request, ACK after exec, no encryption, gimbal command set.
            comboBoxPacketGeneratorSenderType.SelectedIndex = 0x0A;
            // Setting an index beyond an array's length throws ArgumentOutOfRangeException, so
            // these defaults need at least 11 device types, 3 ACK types and 3 command sets.
            comboBoxPacketGeneratorReceiverType.SelectedIndex = 0x04;
            comboBoxPacketGeneratorPacketType.SelectedIndex = 0;
            comboBoxPacketGeneratorACK.SelectedIndex = 2;
            comboBoxPacketGeneratorEncryption.SelectedIndex = 0;
            comboBoxPacketGeneratorCmdSet.SelectedIndex = 2;
        }

        /// <summary>
        /// Appends the text and a line break to the log from any thread and returns the text.
        /// </summary>
        private string log(string text)
        {
            // From a worker thread, Invoke blocks the caller until the UI thread has appended the
            // text. Returning the text lets callers such as getVisionSensorsSN log a line and
            // build a string in one step.
            if (richTextBox1.InvokeRequired)
            {
                richTextBox1.Invoke((MethodInvoker)delegate () {
                    log(text);
                });
                return text;
            }
            richTextBox1.AppendText(text + "\n");
            // Moves the caret to the end so that ScrollToCaret brings the newest line into view.
            richTextBox1.SelectionStart = richTextBox1.TextLength;
            richTextBox1.ScrollToCaret();
            return text;
        }

        /// <summary>
        /// Wraps one byte for the single-byte overload. The constructor uses it to label device
        /// types, where 10 becomes "0A".
        /// </summary>
        private string getStringFromBytes(byte data, string format)
        {
            return getStringFromBytes(new byte[] { data }, format);
        }

        /// <summary>
        /// HEX: two upper-case digits a byte, single spaces; ASCII: the printable bytes only; UTF8;
        /// BIN: eight digits a byte, single spaces; NUMBERS: decimal values, comma and space.
        /// </summary>
        private string getStringFromBytes(byte[] data, string format)
        {
            // BitConverter gives "48-45" for {0x48, 0x45}, and the replace turns it into "48 45".
            // ASCII drops bytes outside 0x20 to 0x7E, so its output can be shorter than the input.
            switch (format)
            {
                case "HEX":
                    return BitConverter.ToString(data).Replace("-", " ");
                case "ASCII":
                    return new string(data.Where(b => b >= 0x20 && b < 0x7F).Select(b => (char)b).ToArray());
                case "UTF8":
                    return Encoding.UTF8.GetString(data);
                case "BIN":
                    return bytesToBinaryString(data);
                case "NUMBERS":
                    return string.Join(", ", data);
                default:
                    throw new Exception("Unknown data format: " + format);
            }
        }

        /// <summary>
        /// Performs the reverse of getStringFromBytes for the same format names. Empty text gives
        /// an empty array in the HEX, BIN and NUMBERS formats.
        /// </summary>
        private byte[] getBytesFromString(string text, string format)
        {
            switch (format)
            {
                case "HEX":
                    return StringToByteArrayFastest(text);
                case "ASCII":
                    return Encoding.ASCII.GetBytes(text);
                case "UTF8":
                    return Encoding.UTF8.GetBytes(text);
                case "BIN":
                    // Separators between the groups of eight digits are dropped first.
                    string digits = new string(text.Where(c => !char.IsWhiteSpace(c) && c != ',').ToArray());
                    if (digits.Length % 8 != 0)
                        throw new Exception("BIN needs eight digits a byte");
                    return Enumerable.Range(0, digits.Length / 8).Select(i => Convert.ToByte(digits.Substring(i * 8, 8), 2)).ToArray();
                case "NUMBERS":
                    // Because '-' is a separator, a minus sign never reaches byte.Parse. For
                    // example, "72; 69" gives {72, 69}, and a value above 255 throws
                    // OverflowException.
                    return text.Split(new[] { ',', '.', '-', ';', ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(byte.Parse).ToArray();
                default:
                    throw new Exception("Unknown data format: " + format);
            }
        }

        private string asciiFromBytes(byte[] data)
        {
            // Replaces each unprintable byte with '.', so the output keeps one character per byte,
            // unlike the ASCII format of getStringFromBytes.
            return new string(data.Select(b => b >= 0x20 && b < 0x7F ? (char)b : '.').ToArray());
        }

        private string bytesToBinaryString(byte[] data)
        {
            // Pads each byte to eight digits, so 5 becomes "00000101".
            return string.Join(" ", data.Select(b => Convert.ToString(b, 2).PadLeft(8, '0')));
        }

        /// <summary>
        /// True when data starts with the expected bytes.
        /// </summary>
        private bool compare(byte[] data, byte[] expected)
        {
            // Null data gives false. An empty expected array matches any non-null data, and
            // expected itself must not be null.
            return data != null && data.Length >= expected.Length && data.Take(expected.Length).SequenceEqual(expected);
        }

        /// <summary>
        /// The reader's handler: each call is one received transfer.
        /// </summary>
        private void OnRxEndPointData(object sender, EndpointDataEventArgs e)
        {
            // e.Buffer can hold more than the transfer, so only the first e.Count bytes are
            // copied.
            byte[] data = e.Buffer.Take(e.Count).ToArray();
            bytesReceived += e.Count;
            updateDataCounters();
            LastDataEventDate = DateTime.Now;
            // Stored before the wait is ended, so sendAndReceive returns this packet.
            dataWeReceived = data;
            // Reads the volatile field once, so the test and the clear below use the same value.
            byte[] expected = dataWeWaitingFor;
            if (expected != null && compare(data, expected))
            {
                // Clearing the field ends the spin loop in sendAndReceive. A transfer that does
                // not match leaves the wait running but has already replaced dataWeReceived.
                dataWeWaitingFor = null;
            }
            try
            {
                if (logAllData.Checked)
                {
                    // The filter is HEX text, and each position in the data is tried as a start.
                    // For example, data 55 0E 04 with filter "0E 04" matches at position 1. An
                    // empty filter matches every transfer, while a filter longer than the data
                    // leaves no positions to try. An odd digit count throws, which the catch below
                    // logs.
                    byte[] filter = getBytesFromString(textBoxRxFilter.Text, "HEX");
                    if (Enumerable.Range(0, Math.Max(0, data.Length - filter.Length + 1)).Any(i => compare(data.Skip(i).ToArray(), filter)))
                    {
                        log("Received: " + getStringFromBytes(data, comboBoxRxDataFormat.Text));
                        if (checkBoxReceiveShowAsASCII.Checked)
                        {
                            log("Received as ASCII: " + getStringFromBytes(data, "ASCII"));
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                log("Error receiving: " + exc.Message);
            }
            // Any non-null text from decodeRxMessages is logged whether or not logAllData is
            // checked.
            string decoded = decodeRxMessages(data);
            if (decoded != null)
            {
                log(decoded);
            }
        }

        private void updateDataCounters()
        {
            // Calls from the reader or worker threads are re-run on the UI thread.
            if (labelTotalReceived.InvokeRequired)
            {
                labelTotalReceived.Invoke((MethodInvoker)delegate () {
                    updateDataCounters();
                });
                return;
            }
            labelTotalReceived.Text = "Total received: " + bytesReceived + " bytes";
            labelSent.Text = "Total Sent: " + bytesSent + " bytes";
        }

        /// <summary>
        /// Stores the state on the calling thread, then waits on Invoke while the UI thread
        /// restyles the controls. State 1 locks the device, endpoint and interface selectors and
        /// state 0 unlocks them. Only state 2 enables Disconnect and only state 3 disables it.
        /// </summary>
        private void updateConnectionStateUi(int connectionStateVal)
        {
            connectionState = connectionStateVal;
            Invoke((MethodInvoker)delegate () {

                if (connectionState == 2)
                {
                    labelConnected.Text = "Connected";
                    labelConnected.ForeColor = System.Drawing.Color.DarkGreen;
                    buttonDisconnect.Enabled = true;
                }
                if (connectionState == 1)
                {
                    labelConnected.Text = "Connecting...";
                    labelConnected.ForeColor = System.Drawing.Color.DarkOrange;
                    buttonReadList.Enabled = false;
                    buttonConnect.Enabled = false;
                    comboBoxDevice.Enabled = false;
                    comboBoxEpRead.Enabled = false;
                    comboBoxEpWrite.Enabled = false;
                    numericInterface.Enabled = false;
                }
                if (connectionState == 0)
                {
                    labelConnected.Text = "Disconnected";
                    labelConnected.ForeColor = System.Drawing.Color.DarkRed;
                    buttonReadList.Enabled = true;
                    buttonConnect.Enabled = true;
                    comboBoxDevice.Enabled = true;
                    comboBoxEpRead.Enabled = true;
                    comboBoxEpWrite.Enabled = true;
                    numericInterface.Enabled = true;
                }
                if (connectionState == 3)
                {
                    labelConnected.Text = "Disconnecting...";
                    labelConnected.ForeColor = System.Drawing.Color.DarkOrange;
                    buttonDisconnect.Enabled = false;
                }
            });
        }

        /// <summary>
        /// Strips the "0x" prefixes, spaces, dashes, underscores and line breaks, then turns each
        /// pair of digits into one byte, high digit first. An odd digit count throws.
        /// </summary>
        public byte[] StringToByteArrayFastest(string hex)
        {
            hex = hex.Replace("0x", "");
            hex = hex.Replace(" ", "");
            hex = hex.Replace("-", "");
            hex = hex.Replace("_", "");
            hex = hex.Replace("\r", "");
            hex = hex.Replace("\n", "");

            if (hex.Length % 2 == 1)
                throw new Exception("The binary key cannot have an odd number of digits");

            // Shifting right by one halves the length, so 10 digits give a 5-byte array.
            byte[] arr = new byte[hex.Length >> 1];

            for (int i = 0; i < hex.Length >> 1; ++i)
            {
                arr[i] = (byte)((GetHexVal(hex[i << 1]) << 4) + (GetHexVal(hex[(i << 1) + 1])));
            }

            return arr;
        }

        public static int GetHexVal(char hex)
        {
            // Digits '0' to '9' (48 to 57) lose 48, 'A' to 'F' (65 to 70) lose 55 and 'a' to 'f'
            // lose 87. For example, "4c" gives 4 << 4 plus 12, which is 0x4C.
            int val = hex;
            return val - (val < 58 ? 48 : val < 97 ? 55 : 87);
        }

        private byte[] addCrc16(byte[] bytes)
        {
            // BitConverter writes the checksum in the host's byte order, low byte first on
            // little-endian machines. The new array has room for exactly two checksum bytes after
            // the data.
            var crc = DUML.calc_pkt55_CRC16_checksum(bytes);
            byte[] bytesWithCrc = new byte[bytes.Length + 2];
            bytes.CopyTo(bytesWithCrc, 0);
            BitConverter.GetBytes(crc).CopyTo(bytesWithCrc, bytes.Length);
            if (detailedLog)
            {
                log("crc16=" + crc.ToString("X"));
            }
            return bytesWithCrc;
        }
        private byte[] addCrc8(byte[] bytes)
        {
            // Unlike addCrc16, the checksum is logged even without detailed logging, and the cast
            // keeps only its low byte.
            var crc = DUML.calc_pkt55_crc8_checksum(bytes);
            log("crc8=" + crc.ToString("X"));
            byte[] bytesWithCrc = new byte[bytes.Length + 1];
            bytes.CopyTo(bytesWithCrc, 0);
            bytesWithCrc[bytes.Length] = (byte)crc;
            return bytesWithCrc;
        }

        private void showFormatHelp()
        {
            // Shows one sample of each input format that getBytesFromString accepts. Each sample
            // spells the same five bytes.
            MessageBox.Show("Acceptable formats example\n \n" +
                " ============ HEX: ============\n" +
                "  48 45 4C 4C 4F \n  48 45 4c 4c 4f \n  48 - 45 - 4C - 4C - 4F \n  48-45-4C-4C-4F \n  48_45_4C_4C_4F \n  48454C4C4F \n  0x48 0x45 0x4C 0x4C 0x4F \n  48 - 45 - \n        - 4C - 4C - 4F \n \n" +
                " ============ ASCII, UTF8: ============\n HELLO\n \n" +
                " ============ BIN ============\n 01001000 01000101 01001100 01001100 01001111\n 01001000,01000101,01001100,01001100,01001111\n 0100100001000101010011000100110001001111\n \n" +
                " ============ NUMBERS ============\n 72, 69, 76, 76, 79\n 72.69.76.76.79\n 72-69-76-76-79\n 72;    69     ;76    ;76   ; 79   ");
        }

        /// <summary>
        /// Serves as the predicate for UsbDevice.OpenUsbDevice. It matches on FullName, the same
        /// text refreshDeviceList put in the combo.
        /// </summary>
        private bool FindDevice(UsbRegistry obj)
        {
            if (obj == null)
                return false;

            if (comboBoxDevice.SelectedItem == null)
                return false;

            return obj.FullName.Equals(comboBoxDevice.SelectedItem.ToString());
           
        }

        /// <summary>
        /// send and receive. Waits for answer, or not, depending on dataToReceive parameter
        /// </summary>
        /// <param name="dataToSend"></param>
        /// <param name="dataToReceive">if null then not waiting for any data</param>
        /// <returns></returns>
        private byte[] sendAndReceive(byte[] dataToSend, byte[] dataToReceive = null)
        {
            byte[] result = null;
            // Returns null without taking the lock when no open device exists.
            if (MyUsbDevice == null || !MyUsbDevice.IsOpen)
            {
                log("Device not connected.");
                return result;
            }
            int transferLength;
            ErrorCode ec = ErrorCode.None;
            // The lock is held through the whole wait, so a second command from another thread
            // queues until the first finishes.
            System.Threading.Monitor.Enter(sendLock);
            try
            {
                if (detailedLog)
                {
                    log("Send: " + getStringFromBytes(dataToSend, "HEX"));
                    if (dataToReceive != null)
                    {
                        log("Wait: " + getStringFromBytes(dataToReceive, "HEX"));
                    }
                
                }

                // The expected prefix is set before the write, so a reply that arrives during
                // Write is still matched.
                dataWeWaitingFor = dataToReceive;
                // The write times out after 2000 ms. The bytes written are counted even when an
                // error code follows.
                ec = writer.Write(dataToSend, 2000, out transferLength);

                bytesSent += transferLength;
                updateDataCounters();

                if (detailedLog)
                {
                    log("Sent " + transferLength + "bytes");
                }

                if (ec != ErrorCode.None)
                {
                    // A failed write is reported by the catch as the error code followed by the
                    // library's last error text, and the method returns null.
                    throw new Exception((UsbDevice.LastErrorString));
                }

                LastDataEventDate = DateTime.Now;
                if (dataToReceive == null)
                {
                    //do not wait for answer.
                    return result;
                }
                if (detailedLog)
                {
                    log("Wait for answer...");
                }
                DateTime startTime = DateTime.Now;
                // Spins without sleeping and returns null after 20000 ms or when stopPrograms is
                // set. After a timeout the prefix stays set until a matching transfer clears it or
                // the next call replaces it.
                while (dataWeWaitingFor != null)
                {
                    var diff = (DateTime.Now - startTime).TotalMilliseconds;
                    if (diff > 20000)
                    {
                        log("Timeout!");
                        return result;
                    }

                    if (stopPrograms)
                    {
                        log("Cancelled by user!");
                        return result;
                    }
                }
                if (detailedLog)
                {
                    log("Command success!");
                }
                // Returns the transfer stored most recently, which is normally the matching reply.
                return dataWeReceived;
            }
            catch (Exception ex)
            {
                log(((ec != ErrorCode.None) ? ec + ":" : String.Empty) + ex.Message);
            }
            finally
            {
                // Exits in finally, so the lock is released on every path, including the early
                // returns.
                System.Threading.Monitor.Exit(sendLock);
            }
            return result;
        }


        private void buttonClear_Click(object sender, EventArgs e)
        {
            // Clears the log text and zeroes both byte counters.
            richTextBox1.Clear();
            bytesReceived = 0;
            bytesSent = 0;
            updateDataCounters();
        }

        private void buttonReadList_Click(object sender, EventArgs e)
        {
            refreshDeviceList();
        }

        /// <summary>
        /// Opens each registered USB device only long enough to read its name and descriptors.
        /// Entries that fail to open are left out of the list.
        /// </summary>
        private void refreshDeviceList()
        {
            try
            {
                // A call from another thread is re-run on the UI thread, because the combo is
                // changed below.
                if (comboBoxDevice.InvokeRequired)
                {
                    comboBoxDevice.Invoke((MethodInvoker)delegate () {
                        this.refreshDeviceList();
                    });
                    return;
                }

                deviceListContainsMI04 = false;
                comboBoxDevice.Items.Clear();

                // Get an array of all the devices presently plugged in
                UsbRegDeviceList allDevices = UsbDevice.AllDevices;
                if (allDevices.Count == 0 && detailedLog) { log("No devices"); }

                foreach (UsbRegistry usbRegistry in allDevices)
                {
                    if (detailedLog) { log("------------"); }

                    if (usbRegistry.Open(out MyUsbDevice))
                    {
                        comboBoxDevice.Items.Add(MyUsbDevice.UsbRegistryInfo.FullName);
                        if (detailedLog) { log("MyUsbDevice.UsbRegistryInfo.SymbolicName:" + MyUsbDevice.UsbRegistryInfo.SymbolicName); }
                        if (detailedLog) { log("MyUsbDevice.UsbRegistryInfo.DeviceInterfaceGuids:" + MyUsbDevice.UsbRegistryInfo.DeviceInterfaceGuids.Length); }
                        foreach (Guid x in MyUsbDevice.UsbRegistryInfo.DeviceInterfaceGuids)
                        {
                            if (detailedLog) { log("MyUsbDevice.UsbRegistryInfo.DeviceInterfaceGuids:" + x.ToString()); }
                        }
                        if (detailedLog) { log("MyUsbDevice.UsbRegistryInfo.DevicePath:" + MyUsbDevice.UsbRegistryInfo.DevicePath); }
                        if (detailedLog) { log("MyUsbDevice.UsbRegistryInfo.FullName:" + MyUsbDevice.UsbRegistryInfo.FullName); }
                        if (detailedLog) { log("MyUsbDevice.Info:" + MyUsbDevice.Info.ToString()); }


                        // Let's look at the Config(s) this device has.  
                        // These objects can have multiple interfaces which can have multiple endpoints.
                        for (int configNum = 0; configNum < MyUsbDevice.Configs.Count; configNum++)
                        {
                            UsbConfigInfo config = MyUsbDevice.Configs[configNum];
                            if (detailedLog) { log(config.ToString()); }

                            var interfaceInfoList = config.InterfaceInfoList;
                            for (int interfaceNum = 0; interfaceNum < interfaceInfoList.Count; interfaceNum++)
                            {
                                var interfaceInfo = interfaceInfoList[interfaceNum];
                                if (detailedLog) { log(interfaceInfo.ToString()); }

                                var endpointInfoList = interfaceInfo.EndpointInfoList;
                                for (int endPointNum = 0; endPointNum < endpointInfoList.Count; endPointNum++)
                                {
                                    if (detailedLog) { log(endpointInfoList[endPointNum].ToString()); }
                                }
                            }
                        }

                       

                    }
                }
                // Releases the library's resources after enumeration, and MyUsbDevice is cleared
                // so that no device counts as connected.
                UsbDevice.Exit();
                MyUsbDevice = null;

                if (comboBoxDevice.Items.Count > 0)
                {
                    comboBoxDevice.SelectedIndex = 0;
                    // Selection starts at index 0 and moves to each matching entry in turn, so the
                    // last match wins. For example, with [A, B MI04, C Interface 4] index 2 ends
                    // up selected.
                    for (int i = 0; i < comboBoxDevice.Items.Count; i++)
                    {
                        if (comboBoxDevice.Items[i].ToString().Contains("MI04") ||
                            comboBoxDevice.Items[i].ToString().Contains("Interface 4"))
                        {
                            comboBoxDevice.SelectedIndex = i;
                            deviceListContainsMI04 = true;
                        }
                    }
                }             

            }
            catch (Exception exc)
            {
                // Logs the full exception text, including the stack trace.
                log("Error read device list:" + exc.ToString());
            }
        }

        /// <summary>
        /// Runs on the UI thread. It opens the selected device, sets configuration 1 and claims the
        /// chosen interface when the device supports IUsbDevice, then opens the endpoints. A
        /// failure at any step puts the UI back in state 0.
        /// </summary>
        private void buttonConnect_Click(object sender, EventArgs e)
        {
            if (comboBoxDevice.SelectedItem == null)
            {
                log("No device selected");
                return;
            }

            if (detailedLog) { log("Connecting..."); }
            updateConnectionStateUi(1);

            ErrorCode ec = ErrorCode.None;
            try
            {
                // Find and sets the device.
                if (detailedLog) { log("Open device: " + comboBoxDevice.SelectedItem.ToString() + "..."); }
                // Returns null when no registered device has a FullName equal to the selected
                // entry.
                MyUsbDevice = UsbDevice.OpenUsbDevice(this.FindDevice);

                // If the device is open and ready
                if (MyUsbDevice == null) throw new Exception("Device Not Found.");

                // Register an error callback, once however often the user connects.
                UsbDevice.UsbErrorEvent -= UsbDevice_UsbErrorEvent;
                // Removing the handler first keeps one subscription, so one error does not raise
                // several disconnects.
                UsbDevice.UsbErrorEvent += UsbDevice_UsbErrorEvent;

                IUsbDevice myUsbDevice = MyUsbDevice as IUsbDevice;

                // Only devices that expose IUsbDevice get the configuration set and the interface
                // claimed. The rest go straight to opening the endpoints.
                if (myUsbDevice != null)
                {
                    myUsbDevice.SetConfiguration(1);

                    // Claim the selected interface.
                    int iface = (int)numericInterface.Value;
                    if (detailedLog) { log("interface: " + iface); }

                    myUsbDevice.ClaimInterface(iface);
                }

                // open read endpoint.
                if (detailedLog) { log("open read endpoint: " + comboBoxEpRead.SelectedItem?.ToString()); }
                // A missing endpoint selection makes the cast fail. The catch below then closes the
                // device and returns the UI to the disconnected state.
                reader = MyUsbDevice.OpenEndpointReader((ReadEndpointID)comboBoxEpRead.SelectedItem);
                // From here on, each transfer on the read endpoint arrives in OnRxEndPointData on
                // the reader's thread.
                reader.DataReceived += OnRxEndPointData;
                reader.DataReceivedEnabled = true;

                // open write endpoint.
                if (detailedLog) { log("open write endpoint: " + comboBoxEpWrite.SelectedItem?.ToString()); }
                writer = MyUsbDevice.OpenEndpointWriter((WriteEndpointID)comboBoxEpWrite.SelectedItem);
               
                updateConnectionStateUi(2);

                if (detailedLog) { log("Connected"); }
            }
            catch (Exception ex)
            {
                log(((ec != ErrorCode.None) ? ec + ":" : String.Empty) + ex.Message);
                if (MyUsbDevice != null)
                {
                    (MyUsbDevice as IUsbDevice)?.ReleaseInterface((int)numericInterface.Value);
                    MyUsbDevice.Close();
                    MyUsbDevice = null;
                }
                updateConnectionStateUi(0);
            }

        }



        /// <summary>
        /// The library can raise this event off the UI thread, so handling runs through Invoke. A
        /// null error, or an exception thrown while handling one, leads to a disconnect.
        /// </summary>
        private void UsbDevice_UsbErrorEvent(object sender, UsbError e)
        {
            this.Invoke((MethodInvoker)delegate () {
                try
                {
                    if (e != null)
                    {
                        handleUsbError(e.Description, e.Win32ErrorString, e.Win32ErrorNumber);
                    }
                    else
                    {
                        doDisconnect();
                    }
                }
                catch (Exception)
                {
                    doDisconnect();
                }
            });
        }

        private void handleUsbError(string description, string Win32ErrorString, int Win32ErrorNumber)
        {
            // With detailed logging on, a null Win32ErrorString throws at Trim, and the caller's
            // catch turns that into a disconnect.
            if (detailedLog) { log(Win32ErrorString.Trim() + " : " + Win32ErrorNumber + " : " + description); }

            // Several of these tests can hold for one error. Extra doDisconnect calls then return
            // early because of the state check in doDisconnectAsync.
            if (Win32ErrorNumber == 31) //Device not connected
            {
                doDisconnect();
            }
            if (Win32ErrorNumber == 433) //Device not connected
            {
                doDisconnect();
            }
            if (description != null && description.Contains("PipeTransferSubmit Ep 0x85"))
            {
                doDisconnect();
            }
        }

        /// <summary>
        /// Starts a new background thread, so the spin wait and the blocking Invoke calls of
        /// doDisconnectAsync stay off the UI thread.
        /// </summary>
        private void doDisconnect()
        {

            System.Threading.Thread disconnectThread = new System.Threading.Thread(delegate ()
            {
                System.Threading.Thread.CurrentThread.IsBackground = true;
                doDisconnectAsync();
            });
            disconnectThread.Start();

        }
        private void doDisconnectAsync()
        {

            //prevent this method to be ran multiople times in the paralel
            if (System.Threading.Interlocked.Exchange(ref connectionState, 3) == 3)
                return;
            
            // State 3, set in one step with the check, makes later calls return early while this
            // disconnect is in progress.
            updateConnectionStateUi(3); //Disconnecting

            //wait for data transmision to stop.
            if (detailedLog) { log("Disconnecting..."); }
            // Spins until no data event or write has happened for 10 ms. For example, a transfer 4
            // ms ago keeps it looping for about 6 ms.
            TimeSpan delaySinceLastEvent;
            do
            {
                delaySinceLastEvent = DateTime.Now - LastDataEventDate;
            } while (delaySinceLastEvent.TotalMilliseconds < 10);

          
            try
            {
                if (MyUsbDevice != null)
                {
                    if (MyUsbDevice.IsOpen)
                    {
                        if (detailedLog) {log("Disable reader...");}
                        // The reader is stopped before the interface is released and the device is
                        // closed.
                        reader.DataReceivedEnabled = false;

                        IUsbDevice myUsbDevice = MyUsbDevice as IUsbDevice;
                        if (myUsbDevice != null)
                        {
                            int iface = (int)numericInterface.Value;
                            if (detailedLog) { log("Release interface: " + iface); }
                            myUsbDevice.ReleaseInterface(iface);
                        }

                        if (detailedLog) { log("Close device..."); }

                        MyUsbDevice.Close();
                    }
                }
                // Runs even when no device was open, releasing the library's resources.
                UsbDevice.Exit();

                if (detailedLog) { log("Disconnected."); }
            }
            catch (Exception exc)
            {
                if (detailedLog) { log("Error disconnecting: " + exc.Message); }
            }

            // These run whether or not closing threw, so the UI always ends in state 0 and no
            // device counts as connected.
            updateConnectionStateUi(0); //Disconnected
            MyUsbDevice = null;
        }

        private void buttonDisconnect_Click(object sender, EventArgs e)
        {
            doDisconnect();
        }



        /// <summary>
        /// Sends a fixed request on a background thread and waits for a reply that starts with the
        /// second packet's bytes. The result is not used.
        /// </summary>
        private void buttonSendReboot_Click(object sender, EventArgs e)
        {
            stopPrograms = false;
            System.Threading.Thread th = new System.Threading.Thread(delegate ()
            {
                System.Threading.Thread.CurrentThread.IsBackground = true;
                try
                {
                    sendAndReceive(
                       StringToByteArrayFastest(
                           "55 1B 04 75 2A 0B 00 00 40 00 0B 00 01 00 00 00 00 00 00 00 " +
                           "00 00 00 00 00 70 8F"),
     
                      StringToByteArrayFastest(
                          "55 0E 04 66 0B 2A 00 00 80 00 0B 00 FA B5"));

                }
                catch (Exception exc)
                {
                    log("Error: " + exc.Message);
                }
            });
            th.Start();
        }



        /// <summary>
        /// Sends the same request twice with different header and checksum bytes, pausing 500 ms
        /// between them and waiting for each acknowledgement.
        /// </summary>
        private void buttonSendEnterFactory_Click(object sender, EventArgs e)
        {
            stopPrograms = false;
            System.Threading.Thread th = new System.Threading.Thread(delegate ()
            {
                try
                {

                    System.Threading.Thread.CurrentThread.IsBackground = true;
                    log("Enter factory mode step 1...");
                    sendAndReceive(
                       StringToByteArrayFastest(
                           "55 1D 04 DF 2A 8F 00 00 40 00 44 80 0A 73 74 61 " +
                           "72 74 5F 66 61 63 74 6F 72 79 00 FC 25"), //(factory mode req)

                       StringToByteArrayFastest(
                           "55 0E 04 66 8F 2A 00 00 C0 00 44 00 DF BB")); //(factory mode ack)
                    System.Threading.Thread.Sleep(500);
                    log("Enter factory mode step 2...");
                    // This step and the closing message run whether or not step one got its reply,
                    // since sendAndReceive's result is not checked.
                    sendAndReceive(
                       StringToByteArrayFastest(
                           "55 1D 04 DF 2A 68 00 00 40 00 44 80 0A 73 74 61 " +
                           "72 74 5F 66 61 63 74 6F 72 79 00 D4 F7"), //(factory mode req)

                       StringToByteArrayFastest(
                           "55 0E 04 66 68 2A 00 00 C0 00 44 00 32 3F")); //(factory mode ack)

                    log("Command sent. Reboot drone to run factory mode.");

                }
                catch (Exception exc)
                {
                    log("Error: " + exc.Message);
                }
            });
            th.Start();
        }

        /// <summary>
        /// Follows the enter sequence with the stop request, but here the second step is logged
        /// before the 500 ms pause.
        /// </summary>
        private void buttonSendExitFactory_Click(object sender, EventArgs e)
        {
            stopPrograms = false;
            System.Threading.Thread th = new System.Threading.Thread(delegate ()
            {
                try
                {
                    System.Threading.Thread.CurrentThread.IsBackground = true;
                    log("Stop factory mode step 1...");
                    sendAndReceive(
                       StringToByteArrayFastest(
                           "55 1C 04 1B 2A 8F 00 00 40 00 44 80 0A 73 74 6F " +
                           "70 5F 66 61 63 74 6F 72 79 00 62 63"), //(factory mode req)

                       StringToByteArrayFastest(
                           "55 0E 04 66 8F 2A 00 00 C0 00 44 00 DF BB")); //(factory mode ack)

                    log("Stop factory mode step 2...");
                    System.Threading.Thread.Sleep(500);
                    sendAndReceive(
                       StringToByteArrayFastest(
                           "55 1C 04 1B 2A 68 00 00 40 00 44 80 0A 73 74 6F " +
                           "70 5F 66 61 63 74 6F 72 79 00 F6 E6"), //(factory mode req)

                       StringToByteArrayFastest(
                           "55 0E 04 66 68 2A 00 00 C0 00 44 00 32 3F")); //(factory mode ack)

                    log("Command sent. Reboot drone to exit factory mode.");

                }
                catch (Exception exc)
                {
                    log("Error: " + exc.Message);
                }
            });
            th.Start();
        }

        /// <summary>
        /// Waits only for the six leading bytes of the reply, so any longer transfer with that
        /// start ends the wait.
        /// </summary>
        private void buttonSendGimbalCali_Click(object sender, EventArgs e)
        {
            stopPrograms = false;
            System.Threading.Thread th = new System.Threading.Thread(delegate ()
            {
                System.Threading.Thread.CurrentThread.IsBackground = true;
                try
                {
                    sendAndReceive(
                       StringToByteArrayFastest(
                           "55 0E 04 66 0A 04 00 00 40 04 08 01 BE B2"),

                       StringToByteArrayFastest(
                          "55 0F 04 A2 04 0A"));

                }
                catch (Exception exc)
                {
                    log("Error: " + exc.Message);
                }
            });
            th.Start();
        }

        /// <summary>
        /// Follows the same pattern as the gimbal calibration, with a different request and reply
        /// prefix.
        /// </summary>
        private void buttonSendLinearHallCalibration_Click(object sender, EventArgs e)
        {
            stopPrograms = false;
            System.Threading.Thread th = new System.Threading.Thread(delegate ()
            {
                System.Threading.Thread.CurrentThread.IsBackground = true;
                try
                {
                    sendAndReceive(
                       StringToByteArrayFastest(
                           "55 0E 04 66 0A 04 00 00 40 04 08 02 25 80"), //from dump 0x0402
                       StringToByteArrayFastest(
                          "55 0E 04 66 04 0A"));
                }
                catch (Exception exc)
                {
                    log("Error: " + exc.Message);
                }
            });
            th.Start();
        }

        private void buttonGetGimbalSn_Click(object sender, EventArgs e)
        {
            stopPrograms = false;
            System.Threading.Thread th = new System.Threading.Thread(delegate ()
            {
                System.Threading.Thread.CurrentThread.IsBackground = true;
                try
                {
                    // The wait prefix matches on the first six bytes, and any later bytes in the
                    // reply are accepted as they come.
                    var result = sendAndReceive(
                       StringToByteArrayFastest(
                           "55 0E 04 66 2A 04 00 00 40 04 1D 43 71 8E"), //from dump
                       StringToByteArrayFastest(
                           "55 1C 04 1B 04 2A"));

                    // Needs at least 28 bytes, then takes the 14 bytes at offsets 12 to 25 and
                    // logs them in both HEX and printable ASCII.
                    if (result != null && result.Length >= 28)
                    {
                        byte[] snBytes = new byte[14];
                        Array.Copy(result, 12, snBytes, 0, 14);
                        log("Got SN: " + getStringFromBytes(snBytes, "HEX"));
                        log("Got SN: " + getStringFromBytes(snBytes, "ASCII"));
                    }

                }
                catch (Exception exc)
                {
                    log("Error: " + exc.Message);
                }
            });
            th.Start();
        }

      
        /// <summary>
        /// Runs on the calling worker thread and queries each camera in turn through
        /// sendAndReceive. It returns a report with one line per camera in list order.
        /// </summary>
        private String getVisionSensorsSN()
        {
            stopPrograms = false;
            System.Threading.Thread.CurrentThread.IsBackground = true;
            List<Pair<string, string>> cameras = new List<Pair<string, string>>();
            // Item1 starts as the two selector bytes appended to the request. It is later
            // overwritten with the SN text or "No answer", while Item2 keeps the label.
            cameras.Add(new Pair<string, string>("04 00", "UPPER LEFT "));
            cameras.Add(new Pair<string, string>("08 00", "UPPER RIGHT"));
            cameras.Add(new Pair<string, string>("00 04", "FRONT LEFT ")); 
            cameras.Add(new Pair<string, string>("00 08", "FRONT RIGHT")); 
            cameras.Add(new Pair<string, string>("00 40", "BACK  LEFT "));
            cameras.Add(new Pair<string, string>("00 80", "BACK  RIGHT"));
            cameras.Add(new Pair<string, string>("00 01", "DOWN  LEFT"));
            cameras.Add(new Pair<string, string>("00 02", "DOWN  RIGHT"));

            log("Start reading vision camera SNs...");

            foreach (Pair<String, string> camera in cameras)
            {
                // The 24 header bytes and 2 selector bytes are joined, addCrc16 appends two
                // checksum bytes, and the result is a 28-byte request.
                var result = sendAndReceive(
                   addCrc16(StringToByteArrayFastest(
                       "55 1C 04 1B 2A 12 00 00 40 24 26 0F 00 00 00 00 00 00 00 00 00 00 00 A1 " +
                        camera.Item1)), 
                   StringToByteArrayFastest(
                       "55 31 04 53 12"
                    ));
              
                // Needs at least 29 bytes, then takes the 14 bytes at offsets 15 to 28.
                if (result != null && result.Length >= 29)
                {
                    byte[] snBytes = new byte[14];
                    Array.Copy(result, 15, snBytes, 0, snBytes.Length);
                    if (detailedLog)
                    {
                        log("Got SN: " + getStringFromBytes(snBytes, "HEX"));
                    }
                    log("Got SN: " + camera.Item2 + " = " + getStringFromBytes(snBytes, "ASCII"));
                    camera.Item1 = getStringFromBytes(snBytes, "ASCII");
                }
                else
                {
                    camera.Item1 = "No answer";
                }

                // Waits 100 ms between cameras, including after the last one.
                System.Threading.Thread.Sleep(100);
            }
            log("End reading vision camera SNs.");
            if (detailedLog)
            {
                // With detailed logging on, each report line is also logged, and log's return
                // value supplies the line text.
                var result = log("=========== Results: ==========")+"\n";
                foreach (Pair<String, string> camera in cameras)
                {
                    result = result + log(camera.Item2 + ": " + camera.Item1) + "\n";
                }
                return result;
            }
            else
            {
                var result = "=========== Results: ==========" + "\n";
                foreach (Pair<String, string> camera in cameras)
                {
                    result = result + camera.Item2 + ": " + camera.Item1 + "\n";
                }
                return result;
            }

        }
        /// <summary>
        /// Starts a worker thread for getVisionSensorsSN and logs any exception that escapes it.
        /// This handler does not reset stopPrograms itself, since getVisionSensorsSN does.
        /// </summary>
        private void buttonVisionSN_Click(object sender, EventArgs e)
        {
            System.Threading.Thread th = new System.Threading.Thread(delegate ()
            {
                try
                {
                    getVisionSensorsSN();
                      
                }
                catch (Exception exc)
                {
                    log("Error: " + exc.Message);
                }
            });
            th.Start();
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {
            // With Shift held, a new instance starts with -full, which per MINIMIZE's comment
            // gives the detailed log, and this instance then exits.
            if ((ModifierKeys & Keys.Shift) != 0)
            {
                Process.Start(Application.ExecutablePath, "-full");
            }
            Application.Exit();
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // The help form opens without blocking, while the About form below is modal.
            new FormHelp().Show();
        }

        private void buttonAbout_Click(object sender, EventArgs e)
        {
            new FormAbout().ShowDialog();
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {
        }
        private void label7_Click(object sender, EventArgs e)
        {
        }

        private void panel5_Paint(object sender, PaintEventArgs e)
        {
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {
        }

        private void buttonClearFilter_Click(object sender, EventArgs e)
        {
            // With the filter empty, every received transfer is logged when logAllData is checked.
            textBoxRxFilter.Text = "";
        }

        private void buttonClearDataToSend_Click(object sender, EventArgs e)
        {
            textBoxDataToSend.Text = "";
            textBoxDataToSend.Focus();
        }

        /// <summary>
        /// Sends the text box contents once, in the chosen format, without waiting for a reply.
        /// </summary>
        private void buttonSendData_Click(object sender, EventArgs e)
        {
            doSendData();
        }

        private void doSendData()
        {
            // The controls are read here, on the UI thread, before the worker starts.
            String ioFormat = TxDataFormat;
            string text = textBoxDataToSend.Text;
            System.Threading.Thread th = new System.Threading.Thread(delegate ()
            {
                try
                {
                    System.Threading.Thread.CurrentThread.IsBackground = true;
                    // Parsing happens on the worker, so a format error is logged as "Error
                    // sending" and nothing is written.
                    byte[] dataToSend = getBytesFromString(text, ioFormat);

                    sendAndReceive(
                       dataToSend,
                              null);

                }
                catch (Exception exc)
                {
                    log("Error sending: " + exc.Message);

                }
            });
            th.Start();
        }

        private void textBoxDataToSend_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Pressing Enter in the box sends the contents, just like the Send button.
            if (e.KeyChar == '\r' && sender is Control)
            {
                doSendData();
            }

        }

        /// <summary>
        /// Rebuilds the ASCII view on every edit. Each byte takes three characters, a space, its
        /// printable character or a space, and a separator, so the characters line up under hex
        /// written as pairs with single spaces. For example, "48 01 4C" gives " H    L". While the
        /// digit count is odd, each edit logs a conversion error.
        /// </summary>
        private void textBoxConverterHex_TextChanged(object sender, EventArgs e)
        {
            try
            {
                byte[] dataToSend = getBytesFromString(textBoxConverterHex.Text, "HEX");
                String bytesAsAsciiText = "";
                for (var i = 0; i < dataToSend.Length; i++)
                {
                    var bytesAsAscii = getStringFromBytes(new byte[] { dataToSend[i] }, "ASCII");
                    if(bytesAsAscii.Length == 0)
                    {
                        bytesAsAscii = " ";
                    }
                    bytesAsAscii = " " + bytesAsAscii;
                    if(i<(dataToSend.Length - 1))
                    {
                        bytesAsAscii = bytesAsAscii + " ";
                    }
                    bytesAsAsciiText = bytesAsAsciiText + bytesAsAscii;
                }
                textBoxConverterASCII.Text = bytesAsAsciiText;
            }
            catch (Exception exc)
            {
                log("Error converting: " + exc.Message);
            }
        }

        /// <summary>
        /// Parses the text in the chosen format, appends the CRC16 and writes the result back in
        /// the same format. The bytes before and after are logged in HEX.
        /// </summary>
        private void buttonTransmitAddCrc16_Click(object sender, EventArgs e)
        {
            try
            {
                String dataFormat = TxDataFormat;
                string txDataStr = textBoxDataToSend.Text;
                byte[] txDataBytes = getBytesFromString(txDataStr, dataFormat);
                byte[] dataBytesWithCrc16 = addCrc16(txDataBytes);
                textBoxDataToSend.Text = getStringFromBytes(dataBytesWithCrc16, dataFormat);
                log("data=" + getStringFromBytes(txDataBytes, "HEX"));
                log("bytesWithCrc16=" + getStringFromBytes(dataBytesWithCrc16, "HEX"));
            }
            catch (Exception exc)
            {
                log("Error converting: " + exc.Message);
            }
        }

        /// <summary>
        /// Sends a fixed request and waits for the reply prefix. This handler does not reset
        /// stopPrograms.
        /// </summary>
        private void buttonGetDroneSN_Click(object sender, EventArgs e)
        {
            System.Threading.Thread th = new System.Threading.Thread(delegate ()
            {
                System.Threading.Thread.CurrentThread.IsBackground = true;

                try
                {
                    var result = sendAndReceive(
                       StringToByteArrayFastest("55-0E-04-66-2A-68-03-00-40-00-51-04-0F-2D"),
                       StringToByteArrayFastest("55-28-04-0D-68"));

                    if (result!=null && result.Length >= 28)
                    { 
                        byte[] snBytes = new byte[21];
                        // Copies 20 bytes starting at offset 18 into a 21-byte buffer, whose last
                        // byte stays 0. That byte shows as 00 in the HEX line and is dropped from
                        // the ASCII line.
                        Array.Copy(result, 18, snBytes, 0, 20);
                        log("Got SN: " + getStringFromBytes(snBytes, "HEX"));
                        log("Got SN: " + getStringFromBytes(snBytes, "ASCII"));
                    }

                }
                catch (Exception exc)
                {
                    log("Error: " + exc.Message);
                }
            });
            th.Start();
        }

        /// <summary>
        /// Follows the CRC16 handler, but appends the single-byte checksum from addCrc8. Its error
        /// log also includes the stack trace.
        /// </summary>
        private void buttonTransmitAddCrc8_Click(object sender, EventArgs e)
        {
            try
            {
                String dataFormat = TxDataFormat; 
                string txDataStr = textBoxDataToSend.Text;
                byte[] txDataBytes = getBytesFromString(txDataStr, dataFormat);
                byte[] dataBytesWithCrc8 = addCrc8(txDataBytes);
                textBoxDataToSend.Text = getStringFromBytes(dataBytesWithCrc8, dataFormat);
                log("data=" + getStringFromBytes(txDataBytes, "HEX"));
                log("bytesWithCrc8=" + getStringFromBytes(dataBytesWithCrc8, "HEX"));
            }
            catch (Exception exc)
            {
                log("Error converting: " + exc.Message + "\n" + exc.StackTrace);
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {

        }
    }
}
