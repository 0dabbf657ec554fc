/*
 * Two button handlers run the same three-stage routine on a worker thread: put the drone into
 * factory mode, do one task (read the vision sensor serials, or run the gimbal linear hall
 * calibration), then leave factory mode and power off. Each handler disables the three program
 * buttons on the UI thread before starting. The finally block re-enables them through Invoke, so
 * they come back whether the routine finishes or throws. Each run clears the shared stopPrograms
 * flag and turns detailedLog off. Any exception from a step ends the run and its message is
 * logged.
 */
using LibUsbDotNet;
using System.Linq;
using System;
using System.Windows.Forms;
using System.Threading;

namespace MyMavCaliTool
{
	public partial class Form1 : Form
	{
		#region UI	
		private void buttonProgramReadVisionSensorsSNs_Click(object sender, EventArgs e)
		{
			// Disabling all three buttons stops a second routine from starting while this one is
			// still running.
			buttonProgramStartGimbalJointCoarseCalibration.Enabled = false;
			buttonProgramStartGimbalLinearHallCalibration.Enabled = false;
			buttonProgramReadVisionSensorsSNs.Enabled = false;

			this.stopPrograms = false;
			this.detailedLog = false;

			// The waits and one-second sleeps run here rather than on the UI thread, so the form
			// stays responsive.
			Thread thr = new Thread(() =>
			{
				// As a background thread, it does not keep the process alive if the form closes
				// mid-run.
				Thread.CurrentThread.IsBackground = true;

				try
				{
					log("================= STARTED.");

					log("! Drone has to be connected to PC and turned on.");

					log("================= Stage 1 of 3: Put drone to factory mode...");
					program_WaitForMavicDetected();
					Thread.Sleep(1000);
					program_ConnectToMavic();
					Thread.Sleep(1000);
					program_SetMavicToFactoryMode();
					Thread.Sleep(1000);
					program_RebootMavic();
					Thread.Sleep(1000);
					// The detect-and-connect pair runs again after the reboot step, so stage 2
					// starts from a new connection.
					program_WaitForMavicDetected();
					Thread.Sleep(1000);
					program_ConnectToMavic();
					Thread.Sleep(1000);

					log("================= Stage 2 of 3: Read vision sensors SNs...");
					string visionSensorsSNs = getVisionSensorsSN();
					Thread.Sleep(1000);

					log("================= Stage 3 of 3: Exit drone from factory mode...");
					program_ExitMavicFromFactoryMode();
					Thread.Sleep(1000);
					program_TurnoffMavic();
					Thread.Sleep(1000);

					log("================= FINISHED.");
					log("Now you can disconnect cable Here's SNs:");
					log(visionSensorsSNs);
				}
				catch(Exception exc)
				{
					log("Error: " + exc.Message);
				}
				finally
				{
					// detailedLog is set to the opposite of MINIMIZE, not restored to whatever it
					// was before the run.
					this.detailedLog = !Form1.MINIMIZE;
					// Invoke runs the re-enable on the UI thread and blocks this worker until it
					// has run.
					this.buttonProgramStartGimbalJointCoarseCalibration.Invoke
					(
						new MethodInvoker(()=>
						{
							this.buttonProgramStartGimbalJointCoarseCalibration.Enabled = true;
							this.buttonProgramStartGimbalLinearHallCalibration.Enabled = true;
							this.buttonProgramReadVisionSensorsSNs.Enabled = true;
						})
					);
				}
			});
			thr.Start();
		}

		private void buttonProgramStartGimbalLinearHallCalibration_Click(object sender, EventArgs e)
		{
			buttonProgramStartGimbalJointCoarseCalibration.Enabled = false;
			buttonProgramStartGimbalLinearHallCalibration.Enabled = false;
			buttonProgramReadVisionSensorsSNs.Enabled = false;

			this.stopPrograms = false;
			this.detailedLog = false;

			Thread thr = new Thread(() =>
			{
				Thread.CurrentThread.IsBackground = true;
				try
				{
					log("================= STARTED.");
					log("! Drone has to be connected to PC and turned on.");

					log("================= Stage 1 of 3: Put drone to factory mode...");
					program_WaitForMavicDetected();
					Thread.Sleep(1000);
					program_ConnectToMavic();
					Thread.Sleep(1000);
					program_SetMavicToFactoryMode();
					Thread.Sleep(1000);
					program_RebootMavic();
					Thread.Sleep(1000);
					program_WaitForMavicDetected();
					Thread.Sleep(1000);
					program_ConnectToMavic();
					Thread.Sleep(1000); 

					log("================= Stage 2 of 3: Do gimbal Linear Hall calibration...");
					// A false result still goes on to exit factory mode and power off; it only
					// suppresses the success dialog below.
					bool calibrated = program_CalibrateGimbalLinearHall();
					Thread.Sleep(1000);

					log("================= Stage 3 of 3: Exit drone from factory mode...");
					program_ExitMavicFromFactoryMode();
					Thread.Sleep(1000);
					program_TurnoffMavic();
					Thread.Sleep(1000);

					log("================= FINISHED.");
					if(calibrated)
					{
					    log("Now you can disconnect cable and check everything.");

						// The dialog gets its own thread so the worker reaches finally and
						// re-enables the buttons without waiting for the user to close it.
						Thread thread_msgShow = new Thread(() =>
						{
							MessageBox.Show("Mavic reported, that calibration were successful!"+
							"Now drone powered off for safety. You can now disconnect cable and check the gimbal.",
							"Calibration complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
						});
						thread_msgShow.Start();			    
				    }
				}
				catch(Exception exc)
				{
					log("Error: " + exc.Message);
				}
				finally
				{
					this.detailedLog = !Form1.MINIMIZE;
					this.buttonProgramStartGimbalJointCoarseCalibration.Invoke
					(
						new MethodInvoker(()=>
						{
							this.buttonProgramStartGimbalJointCoarseCalibration.Enabled = true;
							this.buttonProgramStartGimbalLinearHallCalibration.Enabled = true;
							this.buttonProgramReadVisionSensorsSNs.Enabled = true;
						})
					);
				}
			});
			thr.Start();
		}
		#endregion

		#region UI
		protected override void Dispose(bool disposing)
		{
			// components stays null when the designer created no components, hence the check.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
        #endregion
	}
}
