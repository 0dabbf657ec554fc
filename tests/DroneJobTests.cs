using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LibUsbDotNet;
using StandInDevices;
using Xunit;

namespace DumlUsbTool.Tests
{
    /// <summary>
    /// The jobs that talk to the drone, clicked on the form against the stand-in drone.
    /// </summary>
    public class DroneJobTests
    {
        [Fact]
        public void ReadListShowsBothInterfacesSelectsInterface4AndDetailsWithFull()
        {
            using (App app = new App("-full"))
            {
                app.Click("buttonReadList");
                ComboBox devices = app.Get<ComboBox>("comboBoxDevice");
                Assert.Equal(2, app.Ui(() => devices.Items.Count));
                Assert.Contains("Interface 4", app.Ui(() => devices.SelectedItem.ToString()));
                string log = app.Log;
                Assert.Contains("Config ConfigurationValue:1", log);
                Assert.Contains("Interface InterfaceID:4", log);
                Assert.Contains("Endpoint EndpointID:0x85", log);

                StandInDrone.Detach();
                app.Click("buttonReadList");
                Assert.Equal(0, app.Ui(() => devices.Items.Count));
                app.WaitLog("No devices");
            }
        }

        [Fact]
        public void ConnectLocksDisconnectUnlocksAndTheDroneGoingAwayDisconnects()
        {
            using (App app = new App())
            {
                app.Connect();
                Assert.False(app.Ui(() => app.Get<ComboBox>("comboBoxDevice").Enabled || app.Get<Button>("buttonConnect").Enabled || app.Get<NumericUpDown>("numericInterface").Enabled));
                app.Click("buttonDisconnect");
                app.WaitText("labelConnected", "Disconnected");
                Assert.True(app.Ui(() => app.Get<ComboBox>("comboBoxDevice").Enabled && app.Get<Button>("buttonConnect").Enabled && app.Get<ComboBox>("comboBoxEpRead").Enabled));

                app.Connect();
                app.Click("buttonSendReboot");
                app.WaitText("labelConnected", "Disconnected");
                App.WaitDrone();
            }
        }

        [Fact]
        public void TypedDataIsSentAndTheAnswerLoggedAsTheReceiveOptionsSay()
        {
            using (App app = new App())
            {
                app.Connect();
                app.Ui(() =>
                {
                    app.Get<CheckBox>("logAllData").Checked = true;
                    app.Get<CheckBox>("checkBoxReceiveShowAsASCII").Checked = true;
                });
                app.Set("comboBoxRxDataFormat", "NUMBERS");
                app.Set("textBoxRxFilter", "03 0A");
                app.Set("textBoxDataToSend", "55 14 04 6D 0A 03 2F 0A 40 03 E3 00 00 01 00 73 01 EF 39 95");
                app.Click("buttonSendData");
                app.WaitLog("Received: 85, 20, 4, 109, 3, 10, 47, 10, 128, 3, 227, 0, 0, 1, 0, 115, 1, 239,");
                app.WaitLog("Received as ASCII: Um");
                app.WaitText("labelSent", "Total Sent: 20 bytes");
                app.WaitText("labelTotalReceived", "Total received: 20 bytes");

                app.Set("textBoxRxFilter", "99");
                TextBox box = app.Get<TextBox>("textBoxDataToSend");
                app.Ui(() => typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyPressEventArgs('\r') }));
                app.WaitText("labelTotalReceived", "Total received: 40 bytes");
                Assert.Equal("Total Sent: 40 bytes", app.Text("labelSent"));
                Assert.Equal(1, app.Count("Received: "));
            }
        }

        [Fact]
        public void GenerateAndSendSetsTheFilterAndSendDumlSendsTheBox()
        {
            using (App app = new App())
            {
                app.Connect();
                app.Set("comboBoxPacketGeneratorCmdSet", "0x04|Gimbal");
                app.Set("comboBoxPacketGeneratorCmdId", "0x1D");
                app.Set("textBoxPacketGeneratorPayload", "43");
                app.Ui(() => app.Get<CheckBox>("checkBoxPacketGeneratorSetFilter").Checked = true);
                app.Click("buttonPacketGeneratorGenerateAndSend");
                app.WaitLog("Set: \"Data transfer\" -> \"Filter\" = 04 0A");
                app.WaitLog("Received: 55 1C 04 1B 04 0A 00 00 80 04 1D 00 53 54 41 4E 44 49 4E 47 49 4D 42 41 4C 31");
                app.WaitLog("Received as ASCII: USTANDINGIMBAL1");
                Assert.Equal("55 0E 04 66 0A 04 00 00 40 04 1D 43 81 38", app.Text("textBoxPacketGeneratorDuml"));
                app.Click("buttonPacketGeneratorSendDuml");
                app.WaitCount("Received: 55 1C 04 1B 04 0A", 2);
            }
        }

        [Fact]
        public void CalibrationSucceedsOnlyAfterFactoryModeAndAReboot()
        {
            using (App app = new App())
            {
                app.Connect();
                app.Click("buttonSendGimbalCali");
                app.WaitLog("Joint Coarse calibration: FINISHING...");
                app.WaitLog("Gimbal calibration FAILED!");

                app.Click("buttonSendEnterFactory");
                app.WaitLog("Command sent. Reboot drone to run factory mode.");
                app.Click("buttonSendReboot");
                app.WaitText("labelConnected", "Disconnected");
                App.WaitDrone();
                app.Connect();
                app.Click("buttonSendLinearHallCalibration");
                app.WaitLog("Linear Hall calibration: FINISHING...");
                app.WaitLog("Gimbal calibration SUCCESSFUL");
                app.Click("buttonSendAutoCalibration");
                app.WaitLog("Gimbal Auto calibration calibration: stage 6 (FINISHING)...");
                app.WaitCount("Gimbal calibration SUCCESSFUL", 2);

                app.Click("buttonSendExitFactory");
                app.WaitLog("Command sent. Reboot drone to exit factory mode.");
                app.Click("buttonSendShutdownDrone");
                app.WaitText("labelConnected", "Disconnected");
                System.Threading.Thread.Sleep(3500);
                Assert.Empty(UsbDevice.AllDevices);
            }
        }

        [Fact]
        public void SerialNumbersAreLoggedInAscii()
        {
            using (App app = new App())
            {
                app.Connect();
                app.Click("buttonGetGimbalSn");
                app.WaitLog("Got SN: STANDINGIMBAL1");
                app.Click("buttonGetDroneSN");
                app.WaitLog("Got SN: STANDINDRONE00000001");
                app.Click("buttonVisionSN");
                app.WaitLog("End reading vision camera SNs.");
                Assert.Contains("Got SN: UPPER LEFT  = STANDINCAM0400", app.Log);
                Assert.Contains("Got SN: DOWN  RIGHT = STANDINCAM0002", app.Log);
                Assert.Equal(8, app.Count("= STANDINCAM"));
            }
        }

        [Fact]
        public void ImuDataFirmwareLedAndFlightModeGetTheirAnswers()
        {
            using (App app = new App("-full"))
            {
                app.Connect();
                app.Click("buttonSendGimbalImuData");
                app.WaitCount("Command success!", 2);
                foreach (string button in new[] { "buttonLedOn", "buttonLedOff", "buttonSetAtti", "buttonSetCine" })
                {
                    int before = app.Count("Command success!");
                    app.Click(button);
                    app.WaitCount("Command success!", before + 1);
                }
                app.Click("buttonReadFirmwareData");
                app.WaitLog("====== End ====== ", 30);
                Assert.Contains("====== Result: ====== \nStand-in drone firmware data\n", app.Log);
                Assert.DoesNotContain("Timeout!", app.Log);
            }
        }

        [Fact]
        public void ConnectingToADeviceThatWentAwayIsLoggedAndCanBeTriedAgain()
        {
            using (App app = new App())
            {
                app.Click("buttonReadList");
                StandInDrone.Detach();
                app.Click("buttonConnect");
                app.WaitLog("Device Not Found.");
                app.WaitText("labelConnected", "Disconnected");
                StandInDrone.Attach();
                app.Click("buttonConnect");
                app.WaitText("labelConnected", "Connected");
            }
        }
    }
}
