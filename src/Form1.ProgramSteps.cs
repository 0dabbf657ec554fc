/*
 * Drives a connected drone from this form by sending fixed hex-encoded packets through
 * sendAndReceive and checking replies against expected prefixes. Simple button handlers send one
 * or two packets on a worker thread. The scripted calibration chains the program_ helpers in this
 * order: wait for the device, connect, enter factory mode, reboot, wait and reconnect, calibrate,
 * push IMU data only on success, exit factory mode and power off. The helpers share the
 * stopPrograms flag set by the Stop button, the calibration waits read the shared dataWeReceived
 * packet to learn the outcome, and decodeRxMessages turns incoming status packets into progress
 * text.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Diagnostics;
using LibUsbDotNet;
using LibUsbDotNet.Main;

namespace MyMavCaliTool
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Maps a received packet to a progress line, or returns null when the header or payload
        /// matches nothing. The header must read sender 4, receiver 10, command set 4 and command
        /// id 48 through the DUML getters; only then is the payload tested in order against
        /// two-byte patterns. For example payload 53 01 gives the ROLL line, and 64 00 or 64 03
        /// give the final success or failure text, the same two patterns the calibration wait loops
        /// watch for.
        /// </summary>
        private string decodeRxMessages(byte[] bytes)
        {
            try
            {
                // All four header checks must hold; a packet from any other sender or command
                // returns null without its payload ever being read.
                if (DUML.getSenderTypeAndIndex(bytes) == 4 && DUML.getReceiverTypeAndIndex(bytes) == 10 && DUML.getCmdSet(bytes) == 4 && DUML.getCmdId(bytes) == 48)
                {
                    // The patterns fall into groups by their first byte, and in-progress stages
                    // end in 01; only the 64 patterns use a different second byte. Whether a
                    // longer payload can match is decided by compare.
                    if (compare(DUML.getPayload(bytes), getBytesFromString("01 01", "HEX")))
                    {
                        return "Gimbal Auto calibration calibration: stage 1 (PREPARE)...";
                    }
                    else if (compare(DUML.getPayload(bytes), getBytesFromString("02 01", "HEX")))
                    {
                        return "Gimbal Auto calibration calibration: stage 2 (WAIT)...";
                    }
                    else if (compare(DUML.getPayload(bytes), getBytesFromString("03 01", "HEX")))
                    {
                        return "Gimbal Auto calibration calibration: stage 3...";
                    }
                    else if (compare(DUML.getPayload(bytes), getBytesFromString("04 01", "HEX")))
                    {
                        return "Gimbal Auto calibration calibration: stage 4...";
                    }
                    else if (compare(DUML.getPayload(bytes), getBytesFromString("05 01", "HEX")))
                    {
                        return "Gimbal Auto calibration calibration: stage 5...";
                    }
                    else if (compare(DUML.getPayload(bytes), getBytesFromString("06 01", "HEX")))
                    {
                        return "Gimbal Auto calibration calibration: stage 6 (FINISHING)...";
                    }
                    else if (compare(DUML.getPayload(bytes), getBytesFromString("11 01", "HEX")))
                    {
                        return "Linear Hall calibration: PREPARE...";
                    }
                    else if (compare(DUML.getPayload(bytes), getBytesFromString("12 01", "HEX")))
                    {
                        return "Linear Hall calibration: WAIT...";
                    }
                    else if (compare(DUML.getPayload(bytes), getBytesFromString("14 01", "HEX")))
                    {
                        return "Linear Hall calibration: READY...";
                    }
                    else if (compare(DUML.getPayload(bytes), getBytesFromString("16 01", "HEX")))
                    {
                        return "Linear Hall calibration: SCANNING...";
                    }
                    else if (compare(DUML.getPayload(bytes), getBytesFromString("17 01", "HEX")))
                    {
                        return "Linear Hall calibration: FINISHING...";
                    }
                    else if (compare(DUML.getPayload(bytes), getBytesFromString("21 01", "HEX")))
                    {
                        return "Gimbal UNKNOWN calibration: Stage 1 (PREPARE)...";
                    }
                    else if (compare(DUML.getPayload(bytes), getBytesFromString("22 01", "HEX")))
                    {
                        return "Gimbal UNKNOWN calibration: Stage 2...";
                    }
                    else if (compare(DUML.getPayload(bytes), getBytesFromString("23 01", "HEX")))
                    {
                        return "Gimbal UNKNOWN calibration: Stage 3 (WAIT for smth?)...";
                    }
                    else if (compare(DUML.getPayload(bytes), getBytesFromString("31 01", "HEX")))
                    {
                        return "Gimbal Auto Calibration (3): Stage 1...";
                    }
                    else if (compare(DUML.getPayload(bytes), getBytesFromString("32 01", "HEX")))
                    {
                        return "Gimbal Auto Calibration (3): Stage 2...";
                    }
                    else if (compare(DUML.getPayload(bytes), getBytesFromString("33 01", "HEX")))
                    {
                        return "Gimbal Auto Calibration (3): Stage 3...";
                    }
                    else if (compare(DUML.getPayload(bytes), getBytesFromString("42 01", "HEX")))
                    {
                        return "Gimbal Auto Calibration (4): Stage 1 (PREPARE)...";
                    }
                    else if (compare(DUML.getPayload(bytes), getBytesFromString("43 01", "HEX")))
                    {
                        return "Gimbal Auto Calibration (4): Stage 2 (WAIT)...";
                    }
                    else if (compare(DUML.getPayload(bytes), getBytesFromString("44 01", "HEX")))
                    {
                        return "Gimbal Auto Calibration (4): Stage 3...";
                    }
                    else if (compare(DUML.getPayload(bytes), getBytesFromString("45 01", "HEX")))
                    {
                        return "Gimbal Auto Calibration (4): Stage 4...";
                    }
                    else if (compare(DUML.getPayload(bytes), getBytesFromString("46 01", "HEX")))
                    {
                        return "Gimbal Auto Calibration (4): Stage 5...";
                    }
                    else if (compare(DUML.getPayload(bytes), getBytesFromString("48 01", "HEX")))
                    {
                        return "Gimbal Auto Calibration (4): Stage 6 (FINISHING)...";
                    }
                    else if (compare(DUML.getPayload(bytes), getBytesFromString("52 01", "HEX")))
                    {
                        return "Joint Coarse calibration: YAW...";
                    }
                    else if (compare(DUML.getPayload(bytes), getBytesFromString("53 01", "HEX")))
                    {
                        return "Joint Coarse calibration: ROLL...";
                    }
                    else if (compare(DUML.getPayload(bytes), getBytesFromString("54 01", "HEX")))
                    {
                        return "Joint Coarse calibration: PITCH...";
                    }
                    else if (compare(DUML.getPayload(bytes), getBytesFromString("55 01", "HEX")))
                    {
                        return "Joint Coarse calibration: FINISHING...";
                    }
                    else if (compare(DUML.getPayload(bytes), getBytesFromString("64 00", "HEX")))
                    {
                        return "Gimbal calibration SUCCESSFUL";
                    }
                    else if (compare(DUML.getPayload(bytes), getBytesFromString("64 03", "HEX")))
                    {
                        return "Gimbal calibration FAILED!";
                    }
                }
            }
            catch (Exception e)
            {
                // An exception from parsing is only logged, and control falls through to return
                // null, so callers see it the same as an unknown packet.
                log(e.Message);
            }
            // Null here means there is no text to show for this packet.
            return null;
        }

        private void buttonSendGimbalImuData_Click(object sender, EventArgs e)
        {
            // Runs on its own thread so the window stays responsive while sendAndReceive waits for
            // the two replies.
            new Thread(() =>
            {
                // A background thread does not keep the process alive if the window closes
                // mid-send.
                Thread.CurrentThread.IsBackground = true;
                try
                {
                    log("Gimbal IMU Data push...");
                    // Sends the data block first; the second argument is the reply prefix
                    // sendAndReceive is asked to match.
                    this.sendAndReceive(StringToByteArrayFastest("55 A9 04 E6 0A 04 02 00 40 04 36 37 FF 7F 3F 92 91 B3 3A 53 AE F0 3B 8B FB 0F BB 8B FB 7F 3F 3B 55 3E 3C 60 72 A3 BB 6E C2 3D BC F8 F9 7F 3F FC 00 80 3F E2 3C 9C 3A 77 B9 08 3C 9A 44 BD 39 B9 FC 7F 3F B3 40 3B 3C 67 62 3A BA 3F 8B 25 BC 6A FB 7F 3F 7B 69 0A 39 49 13 6F 38 82 A8 7B 38 70 24 D0 39 FF 05 02 39 2E 56 D4 39 62 BE 3C B8 B5 FE 96 B7 05 33 A6 39 69 6E 85 BB 0B 26 7E BB C5 53 0F 3B 73 64 65 BC 2E 3A D9 BC 9F 58 A7 3B B5 8D 7F 3F 20 98 7F 3F F9 4B 7F 3F F3 E3 7F 3F DA 20 7F 3F 5D 86 7F 3F 37 01"), StringToByteArrayFastest("55 0E 04 66 04 0A 02 00 80 04 36 00 26 0A"));
                    log("Gimbal IMU Data Save...");
                    // The save packet follows the push; neither return value is checked, so there
                    // is no retry here, unlike program_MavicPushGimbalIMUData, which sends the
                    // same two packets.
                    this.sendAndReceive(StringToByteArrayFastest("55 0E 04 66 0A 04 00 00 40 04 68 15 4E 81"), StringToByteArrayFastest("55 11 04 92 04 0A 00 00 80 04 68"));
                }
                catch (Exception ee)
                {
                    // Only an exception stops the sequence; if the first call throws, the save
                    // packet is never sent.
                    log("Error: " + ee.Message);
                }
            }).Start();
        }

        private void buttonReadFirmwareData_Click(object sender, EventArgs e)
        {
            new Thread(() =>
            {
                // Collects readable characters from every chunk; printed once, after the loop
                // ends.
                StringBuilder strB = new StringBuilder();

                // Requests up to 50 numbered chunks. i is a byte, which holds 1 to 50 without
                // wrapping, and its hex text is spliced into the request.
                for (byte i = 1; i <= 50; i = (byte)(i + 1))
                {
                    try
                    {
                        // Unlike the literal packets elsewhere, this request changes with i, so it
                        // is built each pass and passed through addCrc16 before sending.
                        byte[] buffer = this.sendAndReceive(addCrc16(StringToByteArrayFastest(" 55 16 04 FC 2A 4F 00 00 40 00 4F 01 00 " + getStringFromBytes(i, "HEX") + " 00 00 FF FF FF FF")), StringToByteArrayFastest("55 16 05 A2 4F 2A"));
                        // A null reply ends the loop, so the text stops at the first unanswered
                        // chunk, while an exception only skips that one chunk.
                        if (buffer == null) break;
                        byte[] payload = DUML.getPayload(buffer);
                        // Payloads of 10 bytes or fewer add nothing. Text starts at offset 9, so a
                        // 15-byte payload adds bytes 9 to 14, six characters.
                        if (payload.Length > 10)
                        {
                            for (int j = 9; j < payload.Length; j++)
                            {
                                // Control characters are dropped, which is why the next line puts
                                // back 0x0A as a newline; other control bytes such as 0x0D vanish.
                                if (!(char.IsControl((char)payload[j]))) strB.Append((char)payload[j]);
                                if (payload[j] == 0x0A) strB.Append("\n");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logs the chunk number and continues with the next one.
                        log("Error getting part " + i + ": " + ex.Message);
                    }
                }
                log("====== Result: ====== ");
                log(strB.ToString());
                log("====== End ====== ");
            }).Start();
        }

        private void buttonLedOn_Click(object sender, EventArgs e)
        {
            new Thread(() =>
            {
                Thread.CurrentThread.IsBackground = true;
                try
                {
                    log("Send LED ON Command...");
                    // The packet is a fixed literal and the return value is ignored, so the log
                    // shows an outcome only when sendAndReceive throws.
                    this.sendAndReceive(StringToByteArrayFastest("55 14 04 6D 0A 03 2F 0A 40 03 E3 00 00 01 00 73 01 EF 39 95"), StringToByteArrayFastest("55 14 04 6D 03 0A")); //LED ON
                }
                catch (Exception ee)
                {
                    log("Error: " + ee.Message);
                }
            }).Start();
        }

        private void buttonLedOff_Click(object sender, EventArgs e)
        {
            new Thread(() =>
            {
                Thread.CurrentThread.IsBackground = true;
                try
                {
                    log("Send LED OFF Command...");
                    // Identical to the LED ON packet except for its last three bytes, and it
                    // expects the same reply prefix.
                    this.sendAndReceive(StringToByteArrayFastest("55 14 04 6D 0A 03 2F 0A 40 03 E3 00 00 01 00 73 01 00 C0 8A"), StringToByteArrayFastest("55 14 04 6D 03 0A"));
                }
                catch (Exception ee)
                {
                    log("Error: " + ee.Message);
                }
            }).Start();
        }

        private void buttonSetAtti_Click(object sender, EventArgs e)
        {
            new Thread(() =>
            {
                Thread.CurrentThread.IsBackground = true;
                try
                {
                    log("Send Command to set ATTI instead of Cine...");
                    // The packet is a fixed literal, and only an exception is reported.
                    this.sendAndReceive(StringToByteArrayFastest("55 14 04 6D 0A 03 00 00 40 03 E3 00 00 01 00 09 01 03 B5 FF"), StringToByteArrayFastest("55 14 04 6D 03 0A"));
                }
                catch (Exception ee)
                {
                    log("Error: " + ee.Message);
                }
            }).Start();
        }

        private void buttonSetCine_Click(object sender, EventArgs e)
        {
            new Thread(() =>
            {
                Thread.CurrentThread.IsBackground = true;
                try
                {
                    log("Send Command to set back Cine...");
                    // Same as the ATTI packet except for its last three bytes, with the same reply
                    // prefix.
                    this.sendAndReceive(StringToByteArrayFastest("55 14 04 6D 0A 03 00 00 40 03 E3 00 00 01 00 09 01 0C 42 07"), StringToByteArrayFastest("55 14 04 6D 03 0A"));
                }
                catch (Exception ee)
                {
                    log("Error: " + ee.Message);
                }
            }).Start();
        }

        /// <summary>
        /// Runs on the UI thread and splits the hex text in the packet generator box into packets,
        /// logging each one found.
        /// </summary>
        private void buttonFindAllDumls_Click(object sender, EventArgs e)
        {
            try
            {
                string dataString = textBoxPacketGeneratorDuml.Text;
                byte[] dataBuffer = getBytesFromString(dataString, "HEX");
                log("Data to analyze=" + getStringFromBytes(dataBuffer, "HEX"));
                // The loop ends only once dataBuffer is empty, so it relies on cutValidPacket and
                // cutToNextSof each returning a shorter array.
                while (dataBuffer.Length > 0)
                {
                    // A valid packet at the head is logged and removed; otherwise bytes are
                    // skipped up to the next start byte and the search resumes there.
                    if (DUML.isValidPacket(dataBuffer))
                    {
                        byte[] pck = DUML.getValidPacket(dataBuffer);
                        log("Valid packets: " + getStringFromBytes(pck, "HEX"));
                        dataBuffer = DUML.cutValidPacket(dataBuffer);
                    }
                    else
                    {
                        dataBuffer = DUML.cutToNextSof(dataBuffer);
                    }
                }
            }
            catch (Exception ee)
            {
                // The stack trace is logged too, since the input is free text typed by the user.
                log("Error finding: " + ee.Message + "\n" + ee.StackTrace);
            }
        }

        /// <summary>
        /// Blocks the calling worker thread until the device list shows the drone. It throws on
        /// timeout or on Stop, so a caller only continues when the drone is present.
        /// </summary>
        private void program_WaitForMavicDetected()
        {
            log("Wait while drone connected...");
            // Pauses before the first refresh of the device list.
            Thread.Sleep(500);
            int n = 0;
            do
            {
                refreshDeviceList();
                Thread.Sleep(500);
                // Presence is checked before the stop flag, so a drone found on the same pass that
                // Stop was pressed still returns normally.
                if (deviceListContainsMI04)
                {
                    log("Ready to connect!");
                    return;
                }

                // The check comes before n++, so the timeout fires on the pass where n is 61,
                // after 62 passes. Passes 0 to 60 each sleep 500 plus 500 ms and the last sleeps
                // 500 ms, about 62 s with the first pause, plus refresh time.
                if (n > 60)
                {
                    throw new Exception("\n\nTimeout!\nCan't detect connected drone. Possible solutions:\n - Check if drone turned on. Try reconnect cable, reboot drone, reboot PC.\n - Check your USB cable and USB ports. Try other USB port. Try changing cable to another one.\n - Check if Driver is installed correctly. Check Device Manager for unknown devices. DJI Assistand have to be installed.\n - Check if no other drone software is running: DJI Assistant or DroheHacks.");
                }
                Thread.Sleep(500);
                n++;
            } while (!stopPrograms);
            throw new Exception("\n\nProgram stopped by user.");
        }

        /// <summary>
        /// Returns true once the drone leaves the device list. Unlike the detected wait, it returns
        /// false on timeout so program_RebootMavic and program_TurnoffMavic can retry their
        /// command.
        /// </summary>
        private bool program_WaitForMavicNotDetected()
        {
            int n = 0;
            do
            {
                refreshDeviceList();
                Thread.Sleep(200);
                if (!deviceListContainsMI04)
                {
                    log("Disconnected!");
                    return true;
                }

                // With 200 ms sleeps, passes n = 0 to 60 take about 400 ms each and the pass where
                // n is 61 takes about 200 ms, so false comes after about 24.6 s.
                if (n > 60)
                {
                    log("Mavic NOT disconnected!");
                    return false;
                }
                Thread.Sleep(200);
                n++;
            } while (!stopPrograms);
            // Reached only after Stop, and it throws rather than returning false, so the whole
            // sequence stops.
            throw new Exception("\n\nProgram stopped by user.");
        }

        /// <summary>
        /// Connects by running the form's own Connect handler and then checking connectionState.
        /// The handler is given 500 ms to finish before each check.
        /// </summary>
        private void program_ConnectToMavic()
        {
            int n = 1;
            do
            {
                log("Connecting to drone, try " + n + "...");
                // Control.Invoke runs the click handler on the UI thread and blocks this worker
                // until it returns.
                buttonConnect.Invoke((MethodInvoker)(() =>
                {
                    this.buttonConnect_Click(this, EventArgs.Empty);
                }));
                Thread.Sleep(500);
                // A connectionState of 2 is taken as connected; any other value leads to another
                // try.
                if (this.connectionState == 2)
                {
                    return;
                }
                else if (n > 5)
                {
                    throw new Exception("\n\nCan't connect to drone. Possible solutions:\n - Try reconnect cable, reboot drone, reboot PC.\n - Check your USB cable and USB ports. Try other USB port. Try changing cable to another one.\n - Check if Driver is installed correctly. Check Device Manager for unknown devices. DJI Assistand have to be installed.\n - Check if no other drone software is running: DJI Assistant or DroheHacks.");
                }
                Thread.Sleep(500);
                n++;
            } while (!stopPrograms);
            throw new Exception("\n\nProgram stopped by user.");
        }

        /// <summary>
        /// Sends two packets per attempt, each with its own reply prefix. The attempt counts only
        /// if both replies arrive, and it throws after six failed attempts or on Stop.
        /// </summary>
        private void program_SetMavicToFactoryMode()
        {
            int n = 1;
            do
            {
                log("Enter factory mode step 1 try " + n + "...");
                byte[] ret = sendAndReceive(StringToByteArrayFastest("55 1D 04 DF 2A 8F 00 00 40 00 44 80 0A 73 74 61 72 74 5F 66 61 63 74 6F 72 79 00 FC 25"), StringToByteArrayFastest("55 0E 04 66 8F 2A 00 00 C0 00 44 00 DF BB"));
                Thread.Sleep(500);
                log("Enter factory mode step 2 try " + n + "...");
                byte[] ret2 = sendAndReceive(StringToByteArrayFastest("55 1D 04 DF 2A 68 00 00 40 00 44 80 0A 73 74 61 72 74 5F 66 61 63 74 6F 72 79 00 D4 F7"), StringToByteArrayFastest("55 0E 04 66 68 2A 00 00 C0 00 44 00 32 3F"));
                // Both results must be non-null in the same attempt; if only one packet is
                // answered, both are sent again on the next try.
                if (ret != null && ret2 != null)
                {
                    return;
                }
                else if (n > 5)
                {
                    throw new Exception("\n\nCan't set drone to factory mode. Possible solutions:\n - For Mavic 3 mininal firmware version is 01.00.0500.\n - Maybe, drone is unsupported model or firmware, try run all script manually command by command.");
                }
                Thread.Sleep(500);
                n++;
            } while (!stopPrograms);
            throw new Exception("\n\nProgram stopped by user.");
        }

        /// <summary>
        /// Mirrors program_SetMavicToFactoryMode with a different packet pair and the same two
        /// reply prefixes, with both replies needed in one attempt.
        /// </summary>
        private void program_ExitMavicFromFactoryMode()
        {
            int n = 1;
            do
            {
                log("Exit factory mode step 1 try " + n + "...");
                byte[] ret = sendAndReceive(StringToByteArrayFastest("55 1C 04 1B 2A 8F 00 00 40 00 44 80 0A 73 74 6F 70 5F 66 61 63 74 6F 72 79 00 62 63"), StringToByteArrayFastest("55 0E 04 66 8F 2A 00 00 C0 00 44 00 DF BB"));
                Thread.Sleep(500);
                log("Exit factory mode step 2 try " + n + "...");
                byte[] ret2 = sendAndReceive(StringToByteArrayFastest("55 1C 04 1B 2A 68 00 00 40 00 44 80 0A 73 74 6F 70 5F 66 61 63 74 6F 72 79 00 F6 E6"), StringToByteArrayFastest("55 0E 04 66 68 2A 00 00 C0 00 44 00 32 3F"));
                // Success needs both replies in one attempt; after six failed attempts the
                // exception skips the power-off step in the caller.
                if (ret != null && ret2 != null)
                {
                    return;
                }
                else if (n > 5)
                {
                    throw new Exception("\n\nCan't exit drone from factory mode. Possible solutions:\n - Maybe, drone is unsupported model or firmware, try run all script manually command by command.");
                }
                Thread.Sleep(500);
                n++;
            } while (!stopPrograms);
            throw new Exception("\n\nProgram stopped by user.");
        }

        /// <summary>
        /// Retrying form of buttonSendGimbalImuData_Click, sending the same push and save packets.
        /// Both replies are needed in one attempt, and six failed attempts throw.
        /// </summary>
        private void program_MavicPushGimbalIMUData()
        {
            int n = 1;
            do
            {
                log("Push gimbal IMU data, part 1, try " + n + "...");
                byte[] ret = this.sendAndReceive(StringToByteArrayFastest("55 A9 04 E6 0A 04 02 00 40 04 36 37 FF 7F 3F 92 91 B3 3A 53 AE F0 3B 8B FB 0F BB 8B FB 7F 3F 3B 55 3E 3C 60 72 A3 BB 6E C2 3D BC F8 F9 7F 3F FC 00 80 3F E2 3C 9C 3A 77 B9 08 3C 9A 44 BD 39 B9 FC 7F 3F B3 40 3B 3C 67 62 3A BA 3F 8B 25 BC 6A FB 7F 3F 7B 69 0A 39 49 13 6F 38 82 A8 7B 38 70 24 D0 39 FF 05 02 39 2E 56 D4 39 62 BE 3C B8 B5 FE 96 B7 05 33 A6 39 69 6E 85 BB 0B 26 7E BB C5 53 0F 3B 73 64 65 BC 2E 3A D9 BC 9F 58 A7 3B B5 8D 7F 3F 20 98 7F 3F F9 4B 7F 3F F3 E3 7F 3F DA 20 7F 3F 5D 86 7F 3F 37 01"), StringToByteArrayFastest("55 0E 04 66 04 0A 02 00 80 04 36 00 26 0A"));
                // Waits half a second between the push and the save packet, as the other two-step
                // helpers do.
                Thread.Sleep(500);
                log("Push gimbal IMU data, part 2, try " + n + "...");
                byte[] ret2 = this.sendAndReceive(StringToByteArrayFastest("55 0E 04 66 0A 04 00 00 40 04 68 15 4E 81"), StringToByteArrayFastest("55 11 04 92 04 0A 00 00 80 04 68"));
                if (ret != null && ret2 != null)
                {
                    return;
                }
                else if (n > 5)
                {
                    throw new Exception("\n\nCan't Push gimbal IMU data. Possible solutions:\n - Maybe, drone is unsupported model or firmware, try run all script manually command by command.");
                }
                Thread.Sleep(500);
                n++;
            } while (!stopPrograms);
            throw new Exception("\n\nProgram stopped by user.");
        }

        /// <summary>
        /// Success is judged by the drone leaving the device list, not by the reply to the reboot
        /// packet.
        /// </summary>
        private void program_RebootMavic()
        {
            int n = 1;
            do
            {
                log("Reboot drone try " + n + "...");
                // The return value is discarded; a reboot may drop the link before a reply comes
                // back.
                sendAndReceive(StringToByteArrayFastest("55 1B 04 75 2A 0B 00 00 40 00 0B 00 01 00 00 00 00 00 00 00 00 00 00 00 00 70 8F"), StringToByteArrayFastest("55 0E 04 66 0B 2A 00 00 80 00 0B 00 FA B5"));
                log("Wait disconnect......");
                // Each try can take about 24.6 s in the disconnect wait, so six failed tries take
                // roughly two and a half minutes before the exception.
                if (program_WaitForMavicNotDetected()) return;
                else if (n > 5)
                {
                    throw new Exception("\n\nCan't reboot drone! Possible solutions:\n - Maybe, drone is unsupported model or firmware, try run all script manually command by command.");
                }
                Thread.Sleep(500);
                n++;
            } while (!stopPrograms);
            throw new Exception("\n\nProgram stopped by user.");
        }

        /// <summary>
        /// Same pattern as program_RebootMavic, using a packet that differs from the reboot packet
        /// in one payload byte and its last two bytes.
        /// </summary>
        private void program_TurnoffMavic()
        {
            int n = 1;
            do
            {
                log("TurnOff drone try " + n + "...");
                // No reply prefix is given and the result is ignored; only the disconnect wait
                // below decides success.
                sendAndReceive(StringToByteArrayFastest("55 1B 04 75 2A 0B 00 00 40 00 0B 00 02 00 00 00 00 00 00 00 00 00 00 00 00 87 81"), null);
                //NO Response?
                log("Wait disconnect......");
                if (program_WaitForMavicNotDetected()) return;
                else if (n > 5)
                {
                    throw new Exception("\n\nCan't TurnOff drone! Possible solutions:\n - Maybe, drone is unsupported model or firmware, try run all script manually command by command.");
                }
                Thread.Sleep(500);
                n++;
            } while (!stopPrograms);
            throw new Exception("\n\nProgram stopped by user.");
        }

        /// <summary>
        /// Starts the calibration, then watches dataWeReceived for a final status. It returns true
        /// on 64 00 and false on 64 03, on timeout or when it cannot start, and throws only when
        /// Stop ends the start loop.
        /// </summary>
        private bool program_CalibrateGimbal()
        {
            int n = 1;
            // Tells a start that worked, which leaves the loop by break, apart from a loop that
            // ended because stopPrograms was set.
            bool started = false;
            do
            {
                log("Start gimbal Joint Coarse calibration, try " + n + "...");
                // A non-null reply to the start packet counts as started; the status itself
                // arrives later through dataWeReceived.
                byte[] result = this.sendAndReceive(StringToByteArrayFastest("55 0E 04 66 0A 04 00 00 40 04 08 01 BE B2"), StringToByteArrayFastest("55 0F 04 A2 04 0A"));
                Thread.Sleep(500);
                if (result != null)
                {
                    started = true;
                    break;
                }
                // After six failed starts the dialog is shown on its own thread so this worker is
                // not held by the modal box. Returning false instead of throwing lets the caller
                // still exit factory mode.
                if (n > 5)
                {
                    new Thread(() =>
                    {
                        MessageBox.Show("Can't start gimbal Joint Coarse calibration. Possible solutions:\n - Check if firmware version is compatible. For Mavic 3 is has to be 01.00.0500 or never.\n - Check if gimbal is connected, try reconnect gimbal, replace gimbal, replace gimbal flex cable.\n - Maybe, drone is unsupported model or firmware, try run all script manually command by command.", "Calibration error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }).Start();
                    return false;
                }
                Thread.Sleep(500);
                n++;
            } while (!stopPrograms);
            // Reached with started false only when the stop flag ended the loop.
            if (!started) throw new Exception("\n\nProgram stopped by user.");
            //CalibrationStatus: 64 00 = Completed; 64 03 = Error; 
            log("Wait when calibration completed...");
            // Starts the 90 s status window. The loop polls without sleeping and does not check
            // stopPrograms, so Stop has no effect until a status arrives or time runs out.
            DateTime timeStart = DateTime.Now;
            do
            {
                // The null check guards getPayload; dataWeReceived is read on each pass and only
                // its payload is compared, not its header.
                if (dataWeReceived != null)
                    if (compare(DUML.getPayload(dataWeReceived), getBytesFromString("64 00", "HEX")))
                    {
                        log("Gimbal calibration SUCCESSFUL!");
                        return true;
                    }
                    else if (compare(DUML.getPayload(dataWeReceived), getBytesFromString("64 03", "HEX")))
                    {
                        log("Gimbal calibration FAILED!");
                        // The failure dialog gets its own thread so the method can return false at
                        // once and the sequence can exit factory mode.
                        new Thread(() =>
                        {
                            MessageBox.Show("Mavic reported, that calibration were unsuccessful!\n It means, that there's some malfunction. Possible solutions:\n - Check if gimbal is properly connected.\n - Check if all motors movement is free and all motor limiters is OK.\n - Replace motors, arms or flex cable.", "Calibration error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }).Start();
                        return false;
                    }
            } while ((DateTime.Now - timeStart).TotalMilliseconds <= 90000);
            log("Calibration timeout!");
            // Unlike the other dialogs here, this one runs on the worker thread, so the method
            // does not return until the user closes the box.
            MessageBox.Show("Mavic not reporting calibration status!\n It means, that procedure is not started. Possible solutions:\n - Check if firmware version is compatible. For Mavic 3 is has to be 01.00.0500 or never.\n - Check if gimbal is connected, try reconnect gimbal, replace gimbal, replace gimbal flex cable.\n - Maybe, drone is unsupported model or firmware, try run all script manually command by command.", "Calibration error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        /// <summary>
        /// Same flow as program_CalibrateGimbal with a different start packet and reply prefix. The
        /// same 64 00 and 64 03 payloads decide the result within 90 s.
        /// </summary>
        private bool program_CalibrateGimbalLinearHall()
        {
            int n = 1;
            bool started = false;
            do
            {
                log("Start gimbal Linear Hall calibration, try " + n + "...");
                // The expected reply prefix differs from the Joint Coarse one in its second and
                // fourth bytes.
                byte[] result = this.sendAndReceive(StringToByteArrayFastest("55 0E 04 66 0A 04 00 00 40 04 08 02 25 80"), StringToByteArrayFastest("55 0E 04 66 04 0A"));
                Thread.Sleep(500);
                if (result != null)
                {
                    started = true;
                    break;
                }
                if (n > 5)
                {
                    new Thread(() =>
                    {
                        MessageBox.Show("Can't start gimbal Linear Hall calibration. Possible solutions:\n - Check if firmware version is compatible. For Mavic 3 is has to be 01.00.0500 or never.\n - Check if gimbal is connected, try reconnect gimbal, replace gimbal, replace gimbal flex cable.\n - Maybe, drone is unsupported model or firmware, try run all script manually command by command.", "Calibration error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }).Start();
                    return false;
                }
                Thread.Sleep(500);
                n++;
            } while (!stopPrograms);
            if (!started) throw new Exception("\n\nProgram stopped by user.");
            log("Wait when calibration completed...");
            DateTime timeStart = DateTime.Now;
            do
            {
                // The same null guard and payload-only comparison as the Joint Coarse wait;
                // stopPrograms is not checked here either.
                if (dataWeReceived != null)
                    if (compare(DUML.getPayload(dataWeReceived), getBytesFromString("64 00", "HEX")))
                    {
                        log("Gimbal calibration SUCCESSFUL!");
                        return true;
                    }
                    else if (compare(DUML.getPayload(dataWeReceived), getBytesFromString("64 03", "HEX")))
                    {
                        log("Gimbal calibration FAILED!");
                        new Thread(() =>
                        {
                            MessageBox.Show("Mavic reported, that calibration were unsuccessful!\n It means, that there's some malfunction. Possible solutions:\n - Check if gimbal is properly connected.\n - Check if all motors movement is free and all motor limiters is OK.\n - Replace motors, arms or flex cable.", "Calibration error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }).Start();
                        return false;
                    }
            } while ((DateTime.Now - timeStart).TotalMilliseconds <= 90000);
            log("Calibration timeout!");
            // Shown on the worker thread, so the caller waits until the box is closed.
            MessageBox.Show("Mavic not reporting calibration status!\n It means, that procedure is not started. Possible solutions:\n - Check if firmware version is compatible. For Mavic 3 is has to be 01.00.0500 or never.\n - Check if gimbal is connected, try reconnect gimbal, replace gimbal, replace gimbal flex cable.\n - Maybe, drone is unsupported model or firmware, try run all script manually command by command.", "Calibration error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        //Do gimbal Joint Coarse calibration
        private void buttonProgramStartGimbalJointCoarseCalibration_Click(object sender, EventArgs e)
        {
            // Disables the three program buttons so a second sequence cannot start while this one
            // uses the shared stop flag and connection.
            buttonProgramStartGimbalJointCoarseCalibration.Enabled = false;
            buttonProgramStartGimbalLinearHallCalibration.Enabled = false;
            buttonProgramReadVisionSensorsSNs.Enabled = false;
            // Clears any earlier Stop so the retry loops below do not end at once.
            stopPrograms = false;
            // Detailed logging is off for the run and set again in finally.
            this.detailedLog = false;
            new Thread(() =>
            {
                Thread.CurrentThread.IsBackground = true;
                try
                {
                    log("================= " + "STARTED.");
                    log("! Drone has to be connected to PC and turned on.");
                    log("================= " + "Stage 1 of 4: Put drone to factory mode...");
                    program_WaitForMavicDetected();
                    Thread.Sleep(1000);
                    program_ConnectToMavic();
                    Thread.Sleep(1000);
                    program_SetMavicToFactoryMode();
                    Thread.Sleep(1000);
                    // A reboot is needed after entering factory mode, so the code waits for the
                    // drone to disappear, then for it to come back.
                    program_RebootMavic();
                    Thread.Sleep(1000);
                    program_WaitForMavicDetected();
                    Thread.Sleep(1000);
                    // The connection is lost during the reboot, so the code connects again before
                    // it calibrates.
                    program_ConnectToMavic();
                    Thread.Sleep(1000);
                    log("================= " + "Stage 2 of 4: Do gimbal Joint Coarse calibration...");
                    // A failed calibration returns false rather than throwing, so the run still
                    // goes on to exit factory mode.
                    bool calibrationSuccessful = program_CalibrateGimbal();
                    Thread.Sleep(1000);
                    // IMU data is pushed only after a reported success.
                    if (calibrationSuccessful)
                    {
                        log("================= " + "Stage 3 of 4: Push gimbal IMU Data...");
                        program_MavicPushGimbalIMUData();
                        Thread.Sleep(1000);
                    }
                    else
                    {
                        log("SKIP Stage 3 of 4 besause calibration failed!");
                    }
                    log("================= " + "Stage 4 of 4: Exit drone from factory mode...");
                    // Runs after success and after a reported failure, but any exception in an
                    // earlier step jumps to catch and skips this and the power-off step.
                    program_ExitMavicFromFactoryMode();
                    Thread.Sleep(1000);
                    // Powering off is the last step; its disconnect wait confirms the drone went
                    // away.
                    program_TurnoffMavic();
                    Thread.Sleep(1000);
                    log("================= " + "FINISHED.");
                    if (calibrationSuccessful)
                    {
                        log("Now you can disconnect cable and check everything.");
                        // The success dialog gets its own thread so the finally block can run and
                        // re-enable the buttons without waiting for the user.
                        new Thread(() =>
                        {
                            MessageBox.Show("Mavic reported, that calibration were successful!" +
                                "Now drone powered off for safety. You can now disconnect cable and check the gimbal."
                                , "Calibration complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }).Start();
                    }
                }
                catch (Exception ex)
                {
                    // Timeouts, Stop and failed steps all end up here as one log line.
                    log("Error: " + ex.Message);
                }
                finally
                {
                    // detailedLog is set from Form1.MINIMIZE rather than restored to the value it
                    // had before the run.
                    this.detailedLog = !Form1.MINIMIZE;
                    // The buttons belong to the UI thread, so they are re-enabled through Invoke
                    // from this worker.
                    this.buttonProgramStartGimbalJointCoarseCalibration.Invoke((MethodInvoker)(() =>
                    {
                        buttonProgramStartGimbalJointCoarseCalibration.Enabled = true;
                        buttonProgramStartGimbalLinearHallCalibration.Enabled = true;
                        buttonProgramReadVisionSensorsSNs.Enabled = true;
                    }));
                }
            }).Start();
        }

        /// <summary>
        /// Asks running sequences to stop by setting the shared flag; nothing is interrupted
        /// directly.
        /// </summary>
        private void buttonStopProgram_Click(object sender, EventArgs e)
        {
            log("Stopping programs...");
            // Each retry loop reads the flag only at the end of a pass, and the 90 s calibration
            // waits never read it, so the stop can come much later.
            stopPrograms = true;
        }
    }
}
