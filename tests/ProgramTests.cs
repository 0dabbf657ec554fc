using System.Windows.Forms;
using LibUsbDotNet;
using StandInDevices;
using Xunit;

namespace DumlUsbTool.Tests
{
    /// <summary>
    /// The automatic programs, each from its button on the form against the stand-in drone.
    /// </summary>
    public class ProgramTests
    {
        /// <summary>
        /// All three are disabled together while any program runs.
        /// </summary>
        private static readonly string[] ProgramButtons =
        {
            "buttonProgramStartGimbalJointCoarseCalibration", "buttonProgramStartGimbalLinearHallCalibration", "buttonProgramReadVisionSensorsSNs"
        };

        private static bool AnyProgramButtonEnabled(App app)
        {
            return app.Ui(() => System.Array.Exists(ProgramButtons, b => app.Get<Button>(b).Enabled));
        }

        private static void WaitProgramButtonsEnabled(App app)
        {
            // Until takes null as "not yet". 10 seconds are allowed.
            App.Until(() => app.Ui(() => System.Array.TrueForAll(ProgramButtons, b => app.Get<Button>(b).Enabled)) ? "" : null, 10, "the program buttons");
        }

        [Fact]
        public void JointCoarseCalibrationRunsAllStagesAndTurnsTheDroneOff()
        {
            using (App app = new App())
            {
                app.Click("buttonProgramStartGimbalJointCoarseCalibration");
                // Checked right after the click: the buttons are disabled as soon as a program
                // starts.
                Assert.False(AnyProgramButtonEnabled(app));
                string log = app.WaitLog("FINISHED.", 90);
                foreach (string line in new[] { "Stage 1 of 4", "Ready to connect!", "Joint Coarse calibration: YAW...", "Joint Coarse calibration: FINISHING...",
                    "Gimbal calibration SUCCESSFUL!", "Stage 3 of 4: Push gimbal IMU Data...", "Stage 4 of 4", "TurnOff drone try 1..." })
                    Assert.Contains(line, log);
                Assert.DoesNotContain("Error: ", log);
                // The run ends with a "Calibration complete" window, which has to be closed here.
                app.CloseWindow("Calibration complete");
                // Turning the drone off leaves no USB device listed.
                Assert.Empty(UsbDevice.AllDevices);
                WaitProgramButtonsEnabled(app);
            }
        }

        [Fact]
        public void LinearHallCalibrationRunsAllStages()
        {
            using (App app = new App())
            {
                app.Click("buttonProgramStartGimbalLinearHallCalibration");
                string log = app.WaitLog("FINISHED.", 90);
                foreach (string line in new[] { "Stage 1 of 3", "Linear Hall calibration: SCANNING...", "Gimbal calibration SUCCESSFUL!", "Stage 3 of 3" })
                    Assert.Contains(line, log);
                app.CloseWindow("Calibration complete");
                WaitProgramButtonsEnabled(app);
            }
        }

        [Fact]
        public void ReadingVisionSensorsListsEachCamerasSerialAfterFinishing()
        {
            using (App app = new App())
            {
                app.Click("buttonProgramReadVisionSensorsSNs");
                Assert.False(AnyProgramButtonEnabled(app));
                string log = app.WaitLog("FINISHED.", 90);
                WaitProgramButtonsEnabled(app);
                // Only text after "FINISHED." is compared, exactly, including order and spacing.
                string results = log.Substring(log.IndexOf("FINISHED."));
                Assert.Contains("=========== Results: ==========\nUPPER LEFT : STANDINCAM0400\nUPPER RIGHT: STANDINCAM0800\nFRONT LEFT : STANDINCAM0004\n" +
                    "FRONT RIGHT: STANDINCAM0008\nBACK  LEFT : STANDINCAM0040\nBACK  RIGHT: STANDINCAM0080\nDOWN  LEFT: STANDINCAM0001\nDOWN  RIGHT: STANDINCAM0002", results);
            }
        }

        [Fact]
        public void StopEndsAProgramWaitingForTheDrone()
        {
            using (App app = new App())
            {
                // With the drone detached, the program stays waiting for a connection.
                StandInDrone.Detach();
                app.Click("buttonProgramStartGimbalLinearHallCalibration");
                app.WaitLog("Wait while drone connected...");
                // Stop must end the program even while it waits, and then re-enable the buttons.
                app.Click("buttonStopProgram");
                app.WaitLog("Program stopped by user.");
                WaitProgramButtonsEnabled(app);
            }
        }
    }
}
