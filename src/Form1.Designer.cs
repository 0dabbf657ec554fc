namespace MyMavCaliTool
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.groupBoxConnection = new System.Windows.Forms.GroupBox();
            this.buttonReadList = new System.Windows.Forms.Button();
            this.comboBoxDevice = new System.Windows.Forms.ComboBox();
            this.labelInterface = new System.Windows.Forms.Label();
            this.numericInterface = new System.Windows.Forms.NumericUpDown();
            this.labelEpRead = new System.Windows.Forms.Label();
            this.comboBoxEpRead = new System.Windows.Forms.ComboBox();
            this.labelEpWrite = new System.Windows.Forms.Label();
            this.comboBoxEpWrite = new System.Windows.Forms.ComboBox();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.buttonDisconnect = new System.Windows.Forms.Button();
            this.labelConnected = new System.Windows.Forms.Label();
            this.groupBoxPrograms = new System.Windows.Forms.GroupBox();
            this.buttonProgramStartGimbalJointCoarseCalibration = new System.Windows.Forms.Button();
            this.buttonProgramStartGimbalLinearHallCalibration = new System.Windows.Forms.Button();
            this.buttonProgramReadVisionSensorsSNs = new System.Windows.Forms.Button();
            this.buttonStopProgram = new System.Windows.Forms.Button();
            this.groupBoxCommands = new System.Windows.Forms.GroupBox();
            this.buttonSendReboot = new System.Windows.Forms.Button();
            this.buttonSendShutdownDrone = new System.Windows.Forms.Button();
            this.buttonSendEnterFactory = new System.Windows.Forms.Button();
            this.buttonSendExitFactory = new System.Windows.Forms.Button();
            this.buttonSendGimbalCali = new System.Windows.Forms.Button();
            this.buttonSendLinearHallCalibration = new System.Windows.Forms.Button();
            this.buttonSendAutoCalibration = new System.Windows.Forms.Button();
            this.buttonSendGimbalImuData = new System.Windows.Forms.Button();
            this.buttonGetGimbalSn = new System.Windows.Forms.Button();
            this.buttonGetDroneSN = new System.Windows.Forms.Button();
            this.buttonVisionSN = new System.Windows.Forms.Button();
            this.buttonReadFirmwareData = new System.Windows.Forms.Button();
            this.buttonLedOn = new System.Windows.Forms.Button();
            this.buttonLedOff = new System.Windows.Forms.Button();
            this.buttonSetAtti = new System.Windows.Forms.Button();
            this.buttonSetCine = new System.Windows.Forms.Button();
            this.groupBoxDataTransfer = new System.Windows.Forms.GroupBox();
            this.labelDataToSend = new System.Windows.Forms.Label();
            this.textBoxDataToSend = new System.Windows.Forms.TextBox();
            this.labelTxFormat = new System.Windows.Forms.Label();
            this.comboBoxTxDataFormat = new System.Windows.Forms.ComboBox();
            this.buttonFormatHelp = new System.Windows.Forms.Button();
            this.buttonSendData = new System.Windows.Forms.Button();
            this.buttonClearDataToSend = new System.Windows.Forms.Button();
            this.buttonTransmitAddCrc16 = new System.Windows.Forms.Button();
            this.buttonTransmitAddCrc8 = new System.Windows.Forms.Button();
            this.logAllData = new System.Windows.Forms.CheckBox();
            this.checkBoxReceiveShowAsASCII = new System.Windows.Forms.CheckBox();
            this.labelRxFormat = new System.Windows.Forms.Label();
            this.comboBoxRxDataFormat = new System.Windows.Forms.ComboBox();
            this.labelFilter = new System.Windows.Forms.Label();
            this.textBoxRxFilter = new System.Windows.Forms.TextBox();
            this.buttonFormatHelp2 = new System.Windows.Forms.Button();
            this.buttonClearFilter = new System.Windows.Forms.Button();
            this.labelConverterHex = new System.Windows.Forms.Label();
            this.textBoxConverterHex = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.labelConverterASCII = new System.Windows.Forms.Label();
            this.textBoxConverterASCII = new System.Windows.Forms.TextBox();
            this.groupBoxPacketGenerator = new System.Windows.Forms.GroupBox();
            this.labelSender = new System.Windows.Forms.Label();
            this.comboBoxPacketGeneratorSenderType = new System.Windows.Forms.ComboBox();
            this.labelSenderId = new System.Windows.Forms.Label();
            this.numericUpDownPacketGeneratorSenderId = new System.Windows.Forms.NumericUpDown();
            this.labelReceiver = new System.Windows.Forms.Label();
            this.comboBoxPacketGeneratorReceiverType = new System.Windows.Forms.ComboBox();
            this.labelReceiverId = new System.Windows.Forms.Label();
            this.numericUpDownPacketGeneratorReceiverId = new System.Windows.Forms.NumericUpDown();
            this.labelSequenceNumber = new System.Windows.Forms.Label();
            this.numericUpDownPacketGeneratorSequenceNumber = new System.Windows.Forms.NumericUpDown();
            this.labelPacketType = new System.Windows.Forms.Label();
            this.comboBoxPacketGeneratorPacketType = new System.Windows.Forms.ComboBox();
            this.labelACK = new System.Windows.Forms.Label();
            this.comboBoxPacketGeneratorACK = new System.Windows.Forms.ComboBox();
            this.labelEncryption = new System.Windows.Forms.Label();
            this.comboBoxPacketGeneratorEncryption = new System.Windows.Forms.ComboBox();
            this.labelCmdSet = new System.Windows.Forms.Label();
            this.comboBoxPacketGeneratorCmdSet = new System.Windows.Forms.ComboBox();
            this.button5 = new System.Windows.Forms.Button();
            this.labelCmdId = new System.Windows.Forms.Label();
            this.comboBoxPacketGeneratorCmdId = new System.Windows.Forms.ComboBox();
            this.labelPayload = new System.Windows.Forms.Label();
            this.textBoxPacketGeneratorPayload = new System.Windows.Forms.TextBox();
            this.buttonPacketGeneratorFormatHelp = new System.Windows.Forms.Button();
            this.buttonPacketGeneratorGenerate = new System.Windows.Forms.Button();
            this.buttonPacketGeneratorGenerateAndSend = new System.Windows.Forms.Button();
            this.checkBoxPacketGeneratorSetFilter = new System.Windows.Forms.CheckBox();
            this.labelDuml = new System.Windows.Forms.Label();
            this.textBoxPacketGeneratorDuml = new System.Windows.Forms.TextBox();
            this.button4 = new System.Windows.Forms.Button();
            this.buttonPacketGeneratorAnalyze = new System.Windows.Forms.Button();
            this.buttonPacketGeneratorParse = new System.Windows.Forms.Button();
            this.buttonFindAllDumls = new System.Windows.Forms.Button();
            this.buttonPacketGeneratorSendDuml = new System.Windows.Forms.Button();
            this.buttonDumlClear = new System.Windows.Forms.Button();
            this.groupBoxLog = new System.Windows.Forms.GroupBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.labelTotalReceived = new System.Windows.Forms.Label();
            this.labelSent = new System.Windows.Forms.Label();
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonAbout = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // groupBoxConnection
            this.groupBoxConnection.Controls.Add(this.buttonReadList);
            this.groupBoxConnection.Controls.Add(this.comboBoxDevice);
            this.groupBoxConnection.Controls.Add(this.labelInterface);
            this.groupBoxConnection.Controls.Add(this.numericInterface);
            this.groupBoxConnection.Controls.Add(this.labelEpRead);
            this.groupBoxConnection.Controls.Add(this.comboBoxEpRead);
            this.groupBoxConnection.Controls.Add(this.labelEpWrite);
            this.groupBoxConnection.Controls.Add(this.comboBoxEpWrite);
            this.groupBoxConnection.Controls.Add(this.buttonConnect);
            this.groupBoxConnection.Controls.Add(this.buttonDisconnect);
            this.groupBoxConnection.Controls.Add(this.labelConnected);
            this.groupBoxConnection.Location = new System.Drawing.Point(8, 8);
            this.groupBoxConnection.Name = "groupBoxConnection";
            this.groupBoxConnection.Size = new System.Drawing.Size(420, 112);
            this.groupBoxConnection.Text = "Connection";
            // buttonReadList
            this.buttonReadList.Location = new System.Drawing.Point(8, 20);
            this.buttonReadList.Name = "buttonReadList";
            this.buttonReadList.Size = new System.Drawing.Size(80, 25);
            this.buttonReadList.Text = "Read list";
            this.buttonReadList.UseVisualStyleBackColor = true;
            this.buttonReadList.Click += new System.EventHandler(this.buttonReadList_Click);
            // comboBoxDevice
            this.comboBoxDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDevice.Location = new System.Drawing.Point(94, 21);
            this.comboBoxDevice.Name = "comboBoxDevice";
            this.comboBoxDevice.Size = new System.Drawing.Size(318, 21);
            // labelInterface
            this.labelInterface.Location = new System.Drawing.Point(8, 54);
            this.labelInterface.Name = "labelInterface";
            this.labelInterface.Size = new System.Drawing.Size(56, 20);
            this.labelInterface.Text = "Interface";
            // numericInterface
            this.numericInterface.Value = 4;
            this.numericInterface.Maximum = 255;
            this.numericInterface.Location = new System.Drawing.Point(64, 52);
            this.numericInterface.Name = "numericInterface";
            this.numericInterface.Size = new System.Drawing.Size(46, 20);
            // labelEpRead
            this.labelEpRead.Location = new System.Drawing.Point(116, 54);
            this.labelEpRead.Name = "labelEpRead";
            this.labelEpRead.Size = new System.Drawing.Size(54, 20);
            this.labelEpRead.Text = "Read EP";
            // comboBoxEpRead
            this.comboBoxEpRead.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEpRead.Location = new System.Drawing.Point(170, 52);
            this.comboBoxEpRead.Name = "comboBoxEpRead";
            this.comboBoxEpRead.Size = new System.Drawing.Size(70, 21);
            // labelEpWrite
            this.labelEpWrite.Location = new System.Drawing.Point(248, 54);
            this.labelEpWrite.Name = "labelEpWrite";
            this.labelEpWrite.Size = new System.Drawing.Size(58, 20);
            this.labelEpWrite.Text = "Write EP";
            // comboBoxEpWrite
            this.comboBoxEpWrite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEpWrite.Location = new System.Drawing.Point(306, 52);
            this.comboBoxEpWrite.Name = "comboBoxEpWrite";
            this.comboBoxEpWrite.Size = new System.Drawing.Size(70, 21);
            // buttonConnect
            this.buttonConnect.Location = new System.Drawing.Point(8, 80);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(90, 25);
            this.buttonConnect.Text = "Connect";
            this.buttonConnect.UseVisualStyleBackColor = true;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // buttonDisconnect
            this.buttonDisconnect.Enabled = false;
            this.buttonDisconnect.Location = new System.Drawing.Point(104, 80);
            this.buttonDisconnect.Name = "buttonDisconnect";
            this.buttonDisconnect.Size = new System.Drawing.Size(90, 25);
            this.buttonDisconnect.Text = "Disconnect";
            this.buttonDisconnect.UseVisualStyleBackColor = true;
            this.buttonDisconnect.Click += new System.EventHandler(this.buttonDisconnect_Click);
            // labelConnected
            this.labelConnected.ForeColor = System.Drawing.Color.DarkRed;
            this.labelConnected.Location = new System.Drawing.Point(204, 85);
            this.labelConnected.Name = "labelConnected";
            this.labelConnected.Size = new System.Drawing.Size(150, 20);
            this.labelConnected.Text = "Disconnected";
            // groupBoxPrograms
            this.groupBoxPrograms.Controls.Add(this.buttonProgramStartGimbalJointCoarseCalibration);
            this.groupBoxPrograms.Controls.Add(this.buttonProgramStartGimbalLinearHallCalibration);
            this.groupBoxPrograms.Controls.Add(this.buttonProgramReadVisionSensorsSNs);
            this.groupBoxPrograms.Controls.Add(this.buttonStopProgram);
            this.groupBoxPrograms.Location = new System.Drawing.Point(8, 124);
            this.groupBoxPrograms.Name = "groupBoxPrograms";
            this.groupBoxPrograms.Size = new System.Drawing.Size(420, 84);
            this.groupBoxPrograms.Text = "Programs";
            // buttonProgramStartGimbalJointCoarseCalibration
            this.buttonProgramStartGimbalJointCoarseCalibration.Location = new System.Drawing.Point(8, 20);
            this.buttonProgramStartGimbalJointCoarseCalibration.Name = "buttonProgramStartGimbalJointCoarseCalibration";
            this.buttonProgramStartGimbalJointCoarseCalibration.Size = new System.Drawing.Size(200, 25);
            this.buttonProgramStartGimbalJointCoarseCalibration.Text = "Gimbal Joint Coarse calibration";
            this.buttonProgramStartGimbalJointCoarseCalibration.UseVisualStyleBackColor = true;
            this.buttonProgramStartGimbalJointCoarseCalibration.Click += new System.EventHandler(this.buttonProgramStartGimbalJointCoarseCalibration_Click);
            // buttonProgramStartGimbalLinearHallCalibration
            this.buttonProgramStartGimbalLinearHallCalibration.Location = new System.Drawing.Point(212, 20);
            this.buttonProgramStartGimbalLinearHallCalibration.Name = "buttonProgramStartGimbalLinearHallCalibration";
            this.buttonProgramStartGimbalLinearHallCalibration.Size = new System.Drawing.Size(200, 25);
            this.buttonProgramStartGimbalLinearHallCalibration.Text = "Gimbal Linear Hall calibration";
            this.buttonProgramStartGimbalLinearHallCalibration.UseVisualStyleBackColor = true;
            this.buttonProgramStartGimbalLinearHallCalibration.Click += new System.EventHandler(this.buttonProgramStartGimbalLinearHallCalibration_Click);
            // buttonProgramReadVisionSensorsSNs
            this.buttonProgramReadVisionSensorsSNs.Location = new System.Drawing.Point(8, 50);
            this.buttonProgramReadVisionSensorsSNs.Name = "buttonProgramReadVisionSensorsSNs";
            this.buttonProgramReadVisionSensorsSNs.Size = new System.Drawing.Size(200, 25);
            this.buttonProgramReadVisionSensorsSNs.Text = "Read vision sensors SNs";
            this.buttonProgramReadVisionSensorsSNs.UseVisualStyleBackColor = true;
            this.buttonProgramReadVisionSensorsSNs.Click += new System.EventHandler(this.buttonProgramReadVisionSensorsSNs_Click);
            // buttonStopProgram
            this.buttonStopProgram.Location = new System.Drawing.Point(212, 50);
            this.buttonStopProgram.Name = "buttonStopProgram";
            this.buttonStopProgram.Size = new System.Drawing.Size(200, 25);
            this.buttonStopProgram.Text = "Stop";
            this.buttonStopProgram.UseVisualStyleBackColor = true;
            this.buttonStopProgram.Click += new System.EventHandler(this.buttonStopProgram_Click);
            // groupBoxCommands
            this.groupBoxCommands.Controls.Add(this.buttonSendReboot);
            this.groupBoxCommands.Controls.Add(this.buttonSendShutdownDrone);
            this.groupBoxCommands.Controls.Add(this.buttonSendEnterFactory);
            this.groupBoxCommands.Controls.Add(this.buttonSendExitFactory);
            this.groupBoxCommands.Controls.Add(this.buttonSendGimbalCali);
            this.groupBoxCommands.Controls.Add(this.buttonSendLinearHallCalibration);
            this.groupBoxCommands.Controls.Add(this.buttonSendAutoCalibration);
            this.groupBoxCommands.Controls.Add(this.buttonSendGimbalImuData);
            this.groupBoxCommands.Controls.Add(this.buttonGetGimbalSn);
            this.groupBoxCommands.Controls.Add(this.buttonGetDroneSN);
            this.groupBoxCommands.Controls.Add(this.buttonVisionSN);
            this.groupBoxCommands.Controls.Add(this.buttonReadFirmwareData);
            this.groupBoxCommands.Controls.Add(this.buttonLedOn);
            this.groupBoxCommands.Controls.Add(this.buttonLedOff);
            this.groupBoxCommands.Controls.Add(this.buttonSetAtti);
            this.groupBoxCommands.Controls.Add(this.buttonSetCine);
            this.groupBoxCommands.Location = new System.Drawing.Point(8, 212);
            this.groupBoxCommands.Name = "groupBoxCommands";
            this.groupBoxCommands.Size = new System.Drawing.Size(420, 146);
            this.groupBoxCommands.Text = "Commands";
            // buttonSendReboot
            this.buttonSendReboot.Location = new System.Drawing.Point(8, 20);
            this.buttonSendReboot.Name = "buttonSendReboot";
            this.buttonSendReboot.Size = new System.Drawing.Size(99, 25);
            this.buttonSendReboot.Text = "Reboot";
            this.buttonSendReboot.UseVisualStyleBackColor = true;
            this.buttonSendReboot.Click += new System.EventHandler(this.buttonSendReboot_Click);
            // buttonSendShutdownDrone
            this.buttonSendShutdownDrone.Location = new System.Drawing.Point(109, 20);
            this.buttonSendShutdownDrone.Name = "buttonSendShutdownDrone";
            this.buttonSendShutdownDrone.Size = new System.Drawing.Size(99, 25);
            this.buttonSendShutdownDrone.Text = "Shutdown";
            this.buttonSendShutdownDrone.UseVisualStyleBackColor = true;
            this.buttonSendShutdownDrone.Click += new System.EventHandler(this.buttonSendShutdownDrone_Click);
            // buttonSendEnterFactory
            this.buttonSendEnterFactory.Location = new System.Drawing.Point(210, 20);
            this.buttonSendEnterFactory.Name = "buttonSendEnterFactory";
            this.buttonSendEnterFactory.Size = new System.Drawing.Size(99, 25);
            this.buttonSendEnterFactory.Text = "Enter factory";
            this.buttonSendEnterFactory.UseVisualStyleBackColor = true;
            this.buttonSendEnterFactory.Click += new System.EventHandler(this.buttonSendEnterFactory_Click);
            // buttonSendExitFactory
            this.buttonSendExitFactory.Location = new System.Drawing.Point(311, 20);
            this.buttonSendExitFactory.Name = "buttonSendExitFactory";
            this.buttonSendExitFactory.Size = new System.Drawing.Size(99, 25);
            this.buttonSendExitFactory.Text = "Exit factory";
            this.buttonSendExitFactory.UseVisualStyleBackColor = true;
            this.buttonSendExitFactory.Click += new System.EventHandler(this.buttonSendExitFactory_Click);
            // buttonSendGimbalCali
            this.buttonSendGimbalCali.Location = new System.Drawing.Point(8, 50);
            this.buttonSendGimbalCali.Name = "buttonSendGimbalCali";
            this.buttonSendGimbalCali.Size = new System.Drawing.Size(99, 25);
            this.buttonSendGimbalCali.Text = "Joint Coarse";
            this.buttonSendGimbalCali.UseVisualStyleBackColor = true;
            this.buttonSendGimbalCali.Click += new System.EventHandler(this.buttonSendGimbalCali_Click);
            // buttonSendLinearHallCalibration
            this.buttonSendLinearHallCalibration.Location = new System.Drawing.Point(109, 50);
            this.buttonSendLinearHallCalibration.Name = "buttonSendLinearHallCalibration";
            this.buttonSendLinearHallCalibration.Size = new System.Drawing.Size(99, 25);
            this.buttonSendLinearHallCalibration.Text = "Linear Hall";
            this.buttonSendLinearHallCalibration.UseVisualStyleBackColor = true;
            this.buttonSendLinearHallCalibration.Click += new System.EventHandler(this.buttonSendLinearHallCalibration_Click);
            // buttonSendAutoCalibration
            this.buttonSendAutoCalibration.Location = new System.Drawing.Point(210, 50);
            this.buttonSendAutoCalibration.Name = "buttonSendAutoCalibration";
            this.buttonSendAutoCalibration.Size = new System.Drawing.Size(99, 25);
            this.buttonSendAutoCalibration.Text = "Auto calibration";
            this.buttonSendAutoCalibration.UseVisualStyleBackColor = true;
            this.buttonSendAutoCalibration.Click += new System.EventHandler(this.buttonSendAutoCalibration_Click);
            // buttonSendGimbalImuData
            this.buttonSendGimbalImuData.Location = new System.Drawing.Point(311, 50);
            this.buttonSendGimbalImuData.Name = "buttonSendGimbalImuData";
            this.buttonSendGimbalImuData.Size = new System.Drawing.Size(99, 25);
            this.buttonSendGimbalImuData.Text = "IMU data";
            this.buttonSendGimbalImuData.UseVisualStyleBackColor = true;
            this.buttonSendGimbalImuData.Click += new System.EventHandler(this.buttonSendGimbalImuData_Click);
            // buttonGetGimbalSn
            this.buttonGetGimbalSn.Location = new System.Drawing.Point(8, 80);
            this.buttonGetGimbalSn.Name = "buttonGetGimbalSn";
            this.buttonGetGimbalSn.Size = new System.Drawing.Size(99, 25);
            this.buttonGetGimbalSn.Text = "Gimbal SN";
            this.buttonGetGimbalSn.UseVisualStyleBackColor = true;
            this.buttonGetGimbalSn.Click += new System.EventHandler(this.buttonGetGimbalSn_Click);
            // buttonGetDroneSN
            this.buttonGetDroneSN.Location = new System.Drawing.Point(109, 80);
            this.buttonGetDroneSN.Name = "buttonGetDroneSN";
            this.buttonGetDroneSN.Size = new System.Drawing.Size(99, 25);
            this.buttonGetDroneSN.Text = "Drone SN";
            this.buttonGetDroneSN.UseVisualStyleBackColor = true;
            this.buttonGetDroneSN.Click += new System.EventHandler(this.buttonGetDroneSN_Click);
            // buttonVisionSN
            this.buttonVisionSN.Location = new System.Drawing.Point(210, 80);
            this.buttonVisionSN.Name = "buttonVisionSN";
            this.buttonVisionSN.Size = new System.Drawing.Size(99, 25);
            this.buttonVisionSN.Text = "Vision SNs";
            this.buttonVisionSN.UseVisualStyleBackColor = true;
            this.buttonVisionSN.Click += new System.EventHandler(this.buttonVisionSN_Click);
            // buttonReadFirmwareData
            this.buttonReadFirmwareData.Location = new System.Drawing.Point(311, 80);
            this.buttonReadFirmwareData.Name = "buttonReadFirmwareData";
            this.buttonReadFirmwareData.Size = new System.Drawing.Size(99, 25);
            this.buttonReadFirmwareData.Text = "Firmware data";
            this.buttonReadFirmwareData.UseVisualStyleBackColor = true;
            this.buttonReadFirmwareData.Click += new System.EventHandler(this.buttonReadFirmwareData_Click);
            // buttonLedOn
            this.buttonLedOn.Location = new System.Drawing.Point(8, 110);
            this.buttonLedOn.Name = "buttonLedOn";
            this.buttonLedOn.Size = new System.Drawing.Size(99, 25);
            this.buttonLedOn.Text = "LED on";
            this.buttonLedOn.UseVisualStyleBackColor = true;
            this.buttonLedOn.Click += new System.EventHandler(this.buttonLedOn_Click);
            // buttonLedOff
            this.buttonLedOff.Location = new System.Drawing.Point(109, 110);
            this.buttonLedOff.Name = "buttonLedOff";
            this.buttonLedOff.Size = new System.Drawing.Size(99, 25);
            this.buttonLedOff.Text = "LED off";
            this.buttonLedOff.UseVisualStyleBackColor = true;
            this.buttonLedOff.Click += new System.EventHandler(this.buttonLedOff_Click);
            // buttonSetAtti
            this.buttonSetAtti.Location = new System.Drawing.Point(210, 110);
            this.buttonSetAtti.Name = "buttonSetAtti";
            this.buttonSetAtti.Size = new System.Drawing.Size(99, 25);
            this.buttonSetAtti.Text = "ATTI";
            this.buttonSetAtti.UseVisualStyleBackColor = true;
            this.buttonSetAtti.Click += new System.EventHandler(this.buttonSetAtti_Click);
            // buttonSetCine
            this.buttonSetCine.Location = new System.Drawing.Point(311, 110);
            this.buttonSetCine.Name = "buttonSetCine";
            this.buttonSetCine.Size = new System.Drawing.Size(99, 25);
            this.buttonSetCine.Text = "Cine";
            this.buttonSetCine.UseVisualStyleBackColor = true;
            this.buttonSetCine.Click += new System.EventHandler(this.buttonSetCine_Click);
            // groupBoxDataTransfer
            this.groupBoxDataTransfer.Controls.Add(this.labelDataToSend);
            this.groupBoxDataTransfer.Controls.Add(this.textBoxDataToSend);
            this.groupBoxDataTransfer.Controls.Add(this.labelTxFormat);
            this.groupBoxDataTransfer.Controls.Add(this.comboBoxTxDataFormat);
            this.groupBoxDataTransfer.Controls.Add(this.buttonFormatHelp);
            this.groupBoxDataTransfer.Controls.Add(this.buttonSendData);
            this.groupBoxDataTransfer.Controls.Add(this.buttonClearDataToSend);
            this.groupBoxDataTransfer.Controls.Add(this.buttonTransmitAddCrc16);
            this.groupBoxDataTransfer.Controls.Add(this.buttonTransmitAddCrc8);
            this.groupBoxDataTransfer.Controls.Add(this.logAllData);
            this.groupBoxDataTransfer.Controls.Add(this.checkBoxReceiveShowAsASCII);
            this.groupBoxDataTransfer.Controls.Add(this.labelRxFormat);
            this.groupBoxDataTransfer.Controls.Add(this.comboBoxRxDataFormat);
            this.groupBoxDataTransfer.Controls.Add(this.labelFilter);
            this.groupBoxDataTransfer.Controls.Add(this.textBoxRxFilter);
            this.groupBoxDataTransfer.Controls.Add(this.buttonFormatHelp2);
            this.groupBoxDataTransfer.Controls.Add(this.buttonClearFilter);
            this.groupBoxDataTransfer.Controls.Add(this.labelConverterHex);
            this.groupBoxDataTransfer.Controls.Add(this.textBoxConverterHex);
            this.groupBoxDataTransfer.Controls.Add(this.button2);
            this.groupBoxDataTransfer.Controls.Add(this.labelConverterASCII);
            this.groupBoxDataTransfer.Controls.Add(this.textBoxConverterASCII);
            this.groupBoxDataTransfer.Location = new System.Drawing.Point(8, 362);
            this.groupBoxDataTransfer.Name = "groupBoxDataTransfer";
            this.groupBoxDataTransfer.Size = new System.Drawing.Size(420, 230);
            this.groupBoxDataTransfer.Text = "Data transfer";
            // labelDataToSend
            this.labelDataToSend.Location = new System.Drawing.Point(8, 20);
            this.labelDataToSend.Name = "labelDataToSend";
            this.labelDataToSend.Size = new System.Drawing.Size(120, 20);
            this.labelDataToSend.Text = "Data to send";
            // textBoxDataToSend
            this.textBoxDataToSend.Location = new System.Drawing.Point(8, 38);
            this.textBoxDataToSend.Name = "textBoxDataToSend";
            this.textBoxDataToSend.Size = new System.Drawing.Size(404, 20);
            this.textBoxDataToSend.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxDataToSend_KeyPress);
            // labelTxFormat
            this.labelTxFormat.Location = new System.Drawing.Point(8, 66);
            this.labelTxFormat.Name = "labelTxFormat";
            this.labelTxFormat.Size = new System.Drawing.Size(46, 20);
            this.labelTxFormat.Text = "Format";
            // comboBoxTxDataFormat
            this.comboBoxTxDataFormat.Items.AddRange(new object[] { "HEX", "ASCII", "UTF8", "BIN", "NUMBERS" });
            this.comboBoxTxDataFormat.SelectedIndex = 0;
            this.comboBoxTxDataFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTxDataFormat.Location = new System.Drawing.Point(56, 63);
            this.comboBoxTxDataFormat.Name = "comboBoxTxDataFormat";
            this.comboBoxTxDataFormat.Size = new System.Drawing.Size(80, 21);
            // buttonFormatHelp
            this.buttonFormatHelp.Location = new System.Drawing.Point(140, 62);
            this.buttonFormatHelp.Name = "buttonFormatHelp";
            this.buttonFormatHelp.Size = new System.Drawing.Size(24, 25);
            this.buttonFormatHelp.Text = "?";
            this.buttonFormatHelp.UseVisualStyleBackColor = true;
            this.buttonFormatHelp.Click += new System.EventHandler(this.buttonFormatHelp_Click);
            // buttonSendData
            this.buttonSendData.Location = new System.Drawing.Point(168, 62);
            this.buttonSendData.Name = "buttonSendData";
            this.buttonSendData.Size = new System.Drawing.Size(50, 25);
            this.buttonSendData.Text = "Send";
            this.buttonSendData.UseVisualStyleBackColor = true;
            this.buttonSendData.Click += new System.EventHandler(this.buttonSendData_Click);
            // buttonClearDataToSend
            this.buttonClearDataToSend.Location = new System.Drawing.Point(221, 62);
            this.buttonClearDataToSend.Name = "buttonClearDataToSend";
            this.buttonClearDataToSend.Size = new System.Drawing.Size(46, 25);
            this.buttonClearDataToSend.Text = "Clear";
            this.buttonClearDataToSend.UseVisualStyleBackColor = true;
            this.buttonClearDataToSend.Click += new System.EventHandler(this.buttonClearDataToSend_Click);
            // buttonTransmitAddCrc16
            this.buttonTransmitAddCrc16.Location = new System.Drawing.Point(270, 62);
            this.buttonTransmitAddCrc16.Name = "buttonTransmitAddCrc16";
            this.buttonTransmitAddCrc16.Size = new System.Drawing.Size(72, 25);
            this.buttonTransmitAddCrc16.Text = "Add CRC16";
            this.buttonTransmitAddCrc16.UseVisualStyleBackColor = true;
            this.buttonTransmitAddCrc16.Click += new System.EventHandler(this.buttonTransmitAddCrc16_Click);
            // buttonTransmitAddCrc8
            this.buttonTransmitAddCrc8.Location = new System.Drawing.Point(345, 62);
            this.buttonTransmitAddCrc8.Name = "buttonTransmitAddCrc8";
            this.buttonTransmitAddCrc8.Size = new System.Drawing.Size(67, 25);
            this.buttonTransmitAddCrc8.Text = "Add CRC8";
            this.buttonTransmitAddCrc8.UseVisualStyleBackColor = true;
            this.buttonTransmitAddCrc8.Click += new System.EventHandler(this.buttonTransmitAddCrc8_Click);
            // logAllData
            this.logAllData.Location = new System.Drawing.Point(8, 100);
            this.logAllData.Name = "logAllData";
            this.logAllData.Size = new System.Drawing.Size(100, 20);
            this.logAllData.Text = "Log all data";
            // checkBoxReceiveShowAsASCII
            this.checkBoxReceiveShowAsASCII.Location = new System.Drawing.Point(112, 100);
            this.checkBoxReceiveShowAsASCII.Name = "checkBoxReceiveShowAsASCII";
            this.checkBoxReceiveShowAsASCII.Size = new System.Drawing.Size(136, 20);
            this.checkBoxReceiveShowAsASCII.Text = "Duplicate as ASCII";
            // labelRxFormat
            this.labelRxFormat.Location = new System.Drawing.Point(250, 102);
            this.labelRxFormat.Name = "labelRxFormat";
            this.labelRxFormat.Size = new System.Drawing.Size(46, 20);
            this.labelRxFormat.Text = "Format";
            // comboBoxRxDataFormat
            this.comboBoxRxDataFormat.Items.AddRange(new object[] { "HEX", "ASCII", "UTF8", "BIN", "NUMBERS" });
            this.comboBoxRxDataFormat.SelectedIndex = 0;
            this.comboBoxRxDataFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRxDataFormat.Location = new System.Drawing.Point(298, 99);
            this.comboBoxRxDataFormat.Name = "comboBoxRxDataFormat";
            this.comboBoxRxDataFormat.Size = new System.Drawing.Size(80, 21);
            // labelFilter
            this.labelFilter.Location = new System.Drawing.Point(8, 134);
            this.labelFilter.Name = "labelFilter";
            this.labelFilter.Size = new System.Drawing.Size(40, 20);
            this.labelFilter.Text = "Filter";
            // textBoxRxFilter
            this.textBoxRxFilter.Location = new System.Drawing.Point(50, 131);
            this.textBoxRxFilter.Name = "textBoxRxFilter";
            this.textBoxRxFilter.Size = new System.Drawing.Size(200, 20);
            // buttonFormatHelp2
            this.buttonFormatHelp2.Location = new System.Drawing.Point(254, 130);
            this.buttonFormatHelp2.Name = "buttonFormatHelp2";
            this.buttonFormatHelp2.Size = new System.Drawing.Size(24, 25);
            this.buttonFormatHelp2.Text = "?";
            this.buttonFormatHelp2.UseVisualStyleBackColor = true;
            this.buttonFormatHelp2.Click += new System.EventHandler(this.buttonFormatHelp2_Click);
            // buttonClearFilter
            this.buttonClearFilter.Location = new System.Drawing.Point(282, 130);
            this.buttonClearFilter.Name = "buttonClearFilter";
            this.buttonClearFilter.Size = new System.Drawing.Size(50, 25);
            this.buttonClearFilter.Text = "Clear";
            this.buttonClearFilter.UseVisualStyleBackColor = true;
            this.buttonClearFilter.Click += new System.EventHandler(this.buttonClearFilter_Click);
            // labelConverterHex
            this.labelConverterHex.Location = new System.Drawing.Point(8, 170);
            this.labelConverterHex.Name = "labelConverterHex";
            this.labelConverterHex.Size = new System.Drawing.Size(40, 20);
            this.labelConverterHex.Text = "Hex";
            // textBoxConverterHex
            this.textBoxConverterHex.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 8.25F);
            this.textBoxConverterHex.Location = new System.Drawing.Point(50, 167);
            this.textBoxConverterHex.Name = "textBoxConverterHex";
            this.textBoxConverterHex.Size = new System.Drawing.Size(332, 20);
            this.textBoxConverterHex.TextChanged += new System.EventHandler(this.textBoxConverterHex_TextChanged);
            // button2
            this.button2.Location = new System.Drawing.Point(388, 166);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(24, 25);
            this.button2.Text = "?";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // labelConverterASCII
            this.labelConverterASCII.Location = new System.Drawing.Point(8, 198);
            this.labelConverterASCII.Name = "labelConverterASCII";
            this.labelConverterASCII.Size = new System.Drawing.Size(40, 20);
            this.labelConverterASCII.Text = "ASCII";
            // textBoxConverterASCII
            this.textBoxConverterASCII.ReadOnly = true;
            this.textBoxConverterASCII.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 8.25F);
            this.textBoxConverterASCII.Location = new System.Drawing.Point(50, 195);
            this.textBoxConverterASCII.Name = "textBoxConverterASCII";
            this.textBoxConverterASCII.Size = new System.Drawing.Size(332, 20);
            // groupBoxPacketGenerator
            this.groupBoxPacketGenerator.Controls.Add(this.labelSender);
            this.groupBoxPacketGenerator.Controls.Add(this.comboBoxPacketGeneratorSenderType);
            this.groupBoxPacketGenerator.Controls.Add(this.labelSenderId);
            this.groupBoxPacketGenerator.Controls.Add(this.numericUpDownPacketGeneratorSenderId);
            this.groupBoxPacketGenerator.Controls.Add(this.labelReceiver);
            this.groupBoxPacketGenerator.Controls.Add(this.comboBoxPacketGeneratorReceiverType);
            this.groupBoxPacketGenerator.Controls.Add(this.labelReceiverId);
            this.groupBoxPacketGenerator.Controls.Add(this.numericUpDownPacketGeneratorReceiverId);
            this.groupBoxPacketGenerator.Controls.Add(this.labelSequenceNumber);
            this.groupBoxPacketGenerator.Controls.Add(this.numericUpDownPacketGeneratorSequenceNumber);
            this.groupBoxPacketGenerator.Controls.Add(this.labelPacketType);
            this.groupBoxPacketGenerator.Controls.Add(this.comboBoxPacketGeneratorPacketType);
            this.groupBoxPacketGenerator.Controls.Add(this.labelACK);
            this.groupBoxPacketGenerator.Controls.Add(this.comboBoxPacketGeneratorACK);
            this.groupBoxPacketGenerator.Controls.Add(this.labelEncryption);
            this.groupBoxPacketGenerator.Controls.Add(this.comboBoxPacketGeneratorEncryption);
            this.groupBoxPacketGenerator.Controls.Add(this.labelCmdSet);
            this.groupBoxPacketGenerator.Controls.Add(this.comboBoxPacketGeneratorCmdSet);
            this.groupBoxPacketGenerator.Controls.Add(this.button5);
            this.groupBoxPacketGenerator.Controls.Add(this.labelCmdId);
            this.groupBoxPacketGenerator.Controls.Add(this.comboBoxPacketGeneratorCmdId);
            this.groupBoxPacketGenerator.Controls.Add(this.labelPayload);
            this.groupBoxPacketGenerator.Controls.Add(this.textBoxPacketGeneratorPayload);
            this.groupBoxPacketGenerator.Controls.Add(this.buttonPacketGeneratorFormatHelp);
            this.groupBoxPacketGenerator.Controls.Add(this.buttonPacketGeneratorGenerate);
            this.groupBoxPacketGenerator.Controls.Add(this.buttonPacketGeneratorGenerateAndSend);
            this.groupBoxPacketGenerator.Controls.Add(this.checkBoxPacketGeneratorSetFilter);
            this.groupBoxPacketGenerator.Controls.Add(this.labelDuml);
            this.groupBoxPacketGenerator.Controls.Add(this.textBoxPacketGeneratorDuml);
            this.groupBoxPacketGenerator.Controls.Add(this.button4);
            this.groupBoxPacketGenerator.Controls.Add(this.buttonPacketGeneratorAnalyze);
            this.groupBoxPacketGenerator.Controls.Add(this.buttonPacketGeneratorParse);
            this.groupBoxPacketGenerator.Controls.Add(this.buttonFindAllDumls);
            this.groupBoxPacketGenerator.Controls.Add(this.buttonPacketGeneratorSendDuml);
            this.groupBoxPacketGenerator.Controls.Add(this.buttonDumlClear);
            this.groupBoxPacketGenerator.Location = new System.Drawing.Point(436, 8);
            this.groupBoxPacketGenerator.Name = "groupBoxPacketGenerator";
            this.groupBoxPacketGenerator.Size = new System.Drawing.Size(400, 584);
            this.groupBoxPacketGenerator.Text = "Packet generator";
            // labelSender
            this.labelSender.Location = new System.Drawing.Point(8, 23);
            this.labelSender.Name = "labelSender";
            this.labelSender.Size = new System.Drawing.Size(90, 20);
            this.labelSender.Text = "Sender";
            // comboBoxPacketGeneratorSenderType
            this.comboBoxPacketGeneratorSenderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBoxPacketGeneratorSenderType.Location = new System.Drawing.Point(100, 20);
            this.comboBoxPacketGeneratorSenderType.Name = "comboBoxPacketGeneratorSenderType";
            this.comboBoxPacketGeneratorSenderType.Size = new System.Drawing.Size(200, 21);
            // labelSenderId
            this.labelSenderId.Location = new System.Drawing.Point(306, 23);
            this.labelSenderId.Name = "labelSenderId";
            this.labelSenderId.Size = new System.Drawing.Size(40, 20);
            this.labelSenderId.Text = "Index";
            // numericUpDownPacketGeneratorSenderId
            this.numericUpDownPacketGeneratorSenderId.Maximum = 7;
            this.numericUpDownPacketGeneratorSenderId.Location = new System.Drawing.Point(346, 20);
            this.numericUpDownPacketGeneratorSenderId.Name = "numericUpDownPacketGeneratorSenderId";
            this.numericUpDownPacketGeneratorSenderId.Size = new System.Drawing.Size(44, 20);
            // labelReceiver
            this.labelReceiver.Location = new System.Drawing.Point(8, 53);
            this.labelReceiver.Name = "labelReceiver";
            this.labelReceiver.Size = new System.Drawing.Size(90, 20);
            this.labelReceiver.Text = "Receiver";
            // comboBoxPacketGeneratorReceiverType
            this.comboBoxPacketGeneratorReceiverType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBoxPacketGeneratorReceiverType.Location = new System.Drawing.Point(100, 50);
            this.comboBoxPacketGeneratorReceiverType.Name = "comboBoxPacketGeneratorReceiverType";
            this.comboBoxPacketGeneratorReceiverType.Size = new System.Drawing.Size(200, 21);
            // labelReceiverId
            this.labelReceiverId.Location = new System.Drawing.Point(306, 53);
            this.labelReceiverId.Name = "labelReceiverId";
            this.labelReceiverId.Size = new System.Drawing.Size(40, 20);
            this.labelReceiverId.Text = "Index";
            // numericUpDownPacketGeneratorReceiverId
            this.numericUpDownPacketGeneratorReceiverId.Maximum = 7;
            this.numericUpDownPacketGeneratorReceiverId.Location = new System.Drawing.Point(346, 50);
            this.numericUpDownPacketGeneratorReceiverId.Name = "numericUpDownPacketGeneratorReceiverId";
            this.numericUpDownPacketGeneratorReceiverId.Size = new System.Drawing.Size(44, 20);
            // labelSequenceNumber
            this.labelSequenceNumber.Location = new System.Drawing.Point(8, 83);
            this.labelSequenceNumber.Name = "labelSequenceNumber";
            this.labelSequenceNumber.Size = new System.Drawing.Size(90, 20);
            this.labelSequenceNumber.Text = "Sequence";
            // numericUpDownPacketGeneratorSequenceNumber
            this.numericUpDownPacketGeneratorSequenceNumber.Maximum = 65535;
            this.numericUpDownPacketGeneratorSequenceNumber.Location = new System.Drawing.Point(100, 80);
            this.numericUpDownPacketGeneratorSequenceNumber.Name = "numericUpDownPacketGeneratorSequenceNumber";
            this.numericUpDownPacketGeneratorSequenceNumber.Size = new System.Drawing.Size(80, 20);
            // labelPacketType
            this.labelPacketType.Location = new System.Drawing.Point(8, 113);
            this.labelPacketType.Name = "labelPacketType";
            this.labelPacketType.Size = new System.Drawing.Size(90, 20);
            this.labelPacketType.Text = "Packet type";
            // comboBoxPacketGeneratorPacketType
            this.comboBoxPacketGeneratorPacketType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPacketGeneratorPacketType.Location = new System.Drawing.Point(100, 110);
            this.comboBoxPacketGeneratorPacketType.Name = "comboBoxPacketGeneratorPacketType";
            this.comboBoxPacketGeneratorPacketType.Size = new System.Drawing.Size(200, 21);
            // labelACK
            this.labelACK.Location = new System.Drawing.Point(8, 143);
            this.labelACK.Name = "labelACK";
            this.labelACK.Size = new System.Drawing.Size(90, 20);
            this.labelACK.Text = "ACK";
            // comboBoxPacketGeneratorACK
            this.comboBoxPacketGeneratorACK.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPacketGeneratorACK.Location = new System.Drawing.Point(100, 140);
            this.comboBoxPacketGeneratorACK.Name = "comboBoxPacketGeneratorACK";
            this.comboBoxPacketGeneratorACK.Size = new System.Drawing.Size(200, 21);
            // labelEncryption
            this.labelEncryption.Location = new System.Drawing.Point(8, 173);
            this.labelEncryption.Name = "labelEncryption";
            this.labelEncryption.Size = new System.Drawing.Size(90, 20);
            this.labelEncryption.Text = "Encryption";
            // comboBoxPacketGeneratorEncryption
            this.comboBoxPacketGeneratorEncryption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPacketGeneratorEncryption.Location = new System.Drawing.Point(100, 170);
            this.comboBoxPacketGeneratorEncryption.Name = "comboBoxPacketGeneratorEncryption";
            this.comboBoxPacketGeneratorEncryption.Size = new System.Drawing.Size(200, 21);
            // labelCmdSet
            this.labelCmdSet.Location = new System.Drawing.Point(8, 203);
            this.labelCmdSet.Name = "labelCmdSet";
            this.labelCmdSet.Size = new System.Drawing.Size(90, 20);
            this.labelCmdSet.Text = "CMD Set";
            // comboBoxPacketGeneratorCmdSet
            this.comboBoxPacketGeneratorCmdSet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBoxPacketGeneratorCmdSet.Location = new System.Drawing.Point(100, 200);
            this.comboBoxPacketGeneratorCmdSet.Name = "comboBoxPacketGeneratorCmdSet";
            this.comboBoxPacketGeneratorCmdSet.Size = new System.Drawing.Size(260, 21);
            this.comboBoxPacketGeneratorCmdSet.TextChanged += (sender, e) => this.refreshCmdIdList();
            // button5
            this.button5.Location = new System.Drawing.Point(366, 199);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(24, 25);
            this.button5.Text = "?";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // labelCmdId
            this.labelCmdId.Location = new System.Drawing.Point(8, 233);
            this.labelCmdId.Name = "labelCmdId";
            this.labelCmdId.Size = new System.Drawing.Size(90, 20);
            this.labelCmdId.Text = "CMD ID";
            // comboBoxPacketGeneratorCmdId
            this.comboBoxPacketGeneratorCmdId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.comboBoxPacketGeneratorCmdId.Location = new System.Drawing.Point(100, 230);
            this.comboBoxPacketGeneratorCmdId.Name = "comboBoxPacketGeneratorCmdId";
            this.comboBoxPacketGeneratorCmdId.Size = new System.Drawing.Size(260, 21);
            // labelPayload
            this.labelPayload.Location = new System.Drawing.Point(8, 263);
            this.labelPayload.Name = "labelPayload";
            this.labelPayload.Size = new System.Drawing.Size(90, 20);
            this.labelPayload.Text = "Payload (HEX)";
            // textBoxPacketGeneratorPayload
            this.textBoxPacketGeneratorPayload.Location = new System.Drawing.Point(100, 260);
            this.textBoxPacketGeneratorPayload.Name = "textBoxPacketGeneratorPayload";
            this.textBoxPacketGeneratorPayload.Size = new System.Drawing.Size(260, 20);
            // buttonPacketGeneratorFormatHelp
            this.buttonPacketGeneratorFormatHelp.Location = new System.Drawing.Point(366, 259);
            this.buttonPacketGeneratorFormatHelp.Name = "buttonPacketGeneratorFormatHelp";
            this.buttonPacketGeneratorFormatHelp.Size = new System.Drawing.Size(24, 25);
            this.buttonPacketGeneratorFormatHelp.Text = "?";
            this.buttonPacketGeneratorFormatHelp.UseVisualStyleBackColor = true;
            this.buttonPacketGeneratorFormatHelp.Click += new System.EventHandler(this.buttonPacketGeneratorFormatHelp_Click);
            // buttonPacketGeneratorGenerate
            this.buttonPacketGeneratorGenerate.Location = new System.Drawing.Point(8, 292);
            this.buttonPacketGeneratorGenerate.Name = "buttonPacketGeneratorGenerate";
            this.buttonPacketGeneratorGenerate.Size = new System.Drawing.Size(90, 25);
            this.buttonPacketGeneratorGenerate.Text = "Generate";
            this.buttonPacketGeneratorGenerate.UseVisualStyleBackColor = true;
            this.buttonPacketGeneratorGenerate.Click += new System.EventHandler(this.buttonPacketGeneratorGenerate_Click);
            // buttonPacketGeneratorGenerateAndSend
            this.buttonPacketGeneratorGenerateAndSend.Location = new System.Drawing.Point(102, 292);
            this.buttonPacketGeneratorGenerateAndSend.Name = "buttonPacketGeneratorGenerateAndSend";
            this.buttonPacketGeneratorGenerateAndSend.Size = new System.Drawing.Size(130, 25);
            this.buttonPacketGeneratorGenerateAndSend.Text = "Generate and send";
            this.buttonPacketGeneratorGenerateAndSend.UseVisualStyleBackColor = true;
            this.buttonPacketGeneratorGenerateAndSend.Click += new System.EventHandler(this.buttonPacketGeneratorGenerateAndSend_Click);
            // checkBoxPacketGeneratorSetFilter
            this.checkBoxPacketGeneratorSetFilter.Location = new System.Drawing.Point(240, 294);
            this.checkBoxPacketGeneratorSetFilter.Name = "checkBoxPacketGeneratorSetFilter";
            this.checkBoxPacketGeneratorSetFilter.Size = new System.Drawing.Size(100, 20);
            this.checkBoxPacketGeneratorSetFilter.Text = "Set filter";
            // labelDuml
            this.labelDuml.Location = new System.Drawing.Point(8, 326);
            this.labelDuml.Name = "labelDuml";
            this.labelDuml.Size = new System.Drawing.Size(90, 20);
            this.labelDuml.Text = "DUML (HEX)";
            // textBoxPacketGeneratorDuml
            this.textBoxPacketGeneratorDuml.Multiline = true;
            this.textBoxPacketGeneratorDuml.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxPacketGeneratorDuml.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 8.25F);
            this.textBoxPacketGeneratorDuml.Location = new System.Drawing.Point(8, 346);
            this.textBoxPacketGeneratorDuml.Name = "textBoxPacketGeneratorDuml";
            this.textBoxPacketGeneratorDuml.Size = new System.Drawing.Size(352, 160);
            // button4
            this.button4.Location = new System.Drawing.Point(366, 345);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(24, 25);
            this.button4.Text = "?";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // buttonPacketGeneratorAnalyze
            this.buttonPacketGeneratorAnalyze.Location = new System.Drawing.Point(8, 514);
            this.buttonPacketGeneratorAnalyze.Name = "buttonPacketGeneratorAnalyze";
            this.buttonPacketGeneratorAnalyze.Size = new System.Drawing.Size(90, 25);
            this.buttonPacketGeneratorAnalyze.Text = "Analyze";
            this.buttonPacketGeneratorAnalyze.UseVisualStyleBackColor = true;
            this.buttonPacketGeneratorAnalyze.Click += new System.EventHandler(this.buttonPacketGeneratorAnalyze_Click);
            // buttonPacketGeneratorParse
            this.buttonPacketGeneratorParse.Location = new System.Drawing.Point(102, 514);
            this.buttonPacketGeneratorParse.Name = "buttonPacketGeneratorParse";
            this.buttonPacketGeneratorParse.Size = new System.Drawing.Size(90, 25);
            this.buttonPacketGeneratorParse.Text = "Parse";
            this.buttonPacketGeneratorParse.UseVisualStyleBackColor = true;
            this.buttonPacketGeneratorParse.Click += new System.EventHandler(this.buttonPacketGeneratorParse_Click);
            // buttonFindAllDumls
            this.buttonFindAllDumls.Location = new System.Drawing.Point(196, 514);
            this.buttonFindAllDumls.Name = "buttonFindAllDumls";
            this.buttonFindAllDumls.Size = new System.Drawing.Size(110, 25);
            this.buttonFindAllDumls.Text = "Find all DUMLs";
            this.buttonFindAllDumls.UseVisualStyleBackColor = true;
            this.buttonFindAllDumls.Click += new System.EventHandler(this.buttonFindAllDumls_Click);
            // buttonPacketGeneratorSendDuml
            this.buttonPacketGeneratorSendDuml.Location = new System.Drawing.Point(8, 546);
            this.buttonPacketGeneratorSendDuml.Name = "buttonPacketGeneratorSendDuml";
            this.buttonPacketGeneratorSendDuml.Size = new System.Drawing.Size(90, 25);
            this.buttonPacketGeneratorSendDuml.Text = "Send DUML";
            this.buttonPacketGeneratorSendDuml.UseVisualStyleBackColor = true;
            this.buttonPacketGeneratorSendDuml.Click += new System.EventHandler(this.buttonPacketGeneratorSendDuml_Click);
            // buttonDumlClear
            this.buttonDumlClear.Location = new System.Drawing.Point(102, 546);
            this.buttonDumlClear.Name = "buttonDumlClear";
            this.buttonDumlClear.Size = new System.Drawing.Size(90, 25);
            this.buttonDumlClear.Text = "Clear";
            this.buttonDumlClear.UseVisualStyleBackColor = true;
            this.buttonDumlClear.Click += new System.EventHandler(this.buttonDumlClear_Click);
            // groupBoxLog
            this.groupBoxLog.Controls.Add(this.richTextBox1);
            this.groupBoxLog.Controls.Add(this.labelTotalReceived);
            this.groupBoxLog.Controls.Add(this.labelSent);
            this.groupBoxLog.Controls.Add(this.buttonClear);
            this.groupBoxLog.Controls.Add(this.buttonHelp);
            this.groupBoxLog.Controls.Add(this.buttonAbout);
            this.groupBoxLog.Controls.Add(this.buttonExit);
            this.groupBoxLog.Location = new System.Drawing.Point(844, 8);
            this.groupBoxLog.Name = "groupBoxLog";
            this.groupBoxLog.Size = new System.Drawing.Size(438, 584);
            this.groupBoxLog.Text = "Log";
            // richTextBox1
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 8.25F);
            this.richTextBox1.Location = new System.Drawing.Point(8, 20);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(422, 490);
            // labelTotalReceived
            this.labelTotalReceived.Location = new System.Drawing.Point(8, 518);
            this.labelTotalReceived.Name = "labelTotalReceived";
            this.labelTotalReceived.Size = new System.Drawing.Size(200, 20);
            this.labelTotalReceived.Text = "Total received: 0 bytes";
            // labelSent
            this.labelSent.Location = new System.Drawing.Point(8, 540);
            this.labelSent.Name = "labelSent";
            this.labelSent.Size = new System.Drawing.Size(200, 20);
            this.labelSent.Text = "Total Sent: 0 bytes";
            // buttonClear
            this.buttonClear.Location = new System.Drawing.Point(220, 516);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(80, 25);
            this.buttonClear.Text = "Clear log";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // buttonHelp
            this.buttonHelp.Location = new System.Drawing.Point(306, 516);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(60, 25);
            this.buttonHelp.Text = "Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // buttonAbout
            this.buttonAbout.Location = new System.Drawing.Point(370, 516);
            this.buttonAbout.Name = "buttonAbout";
            this.buttonAbout.Size = new System.Drawing.Size(60, 25);
            this.buttonAbout.Text = "About";
            this.buttonAbout.UseVisualStyleBackColor = true;
            this.buttonAbout.Click += new System.EventHandler(this.buttonAbout_Click);
            // buttonExit
            this.buttonExit.Location = new System.Drawing.Point(370, 548);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(60, 25);
            this.buttonExit.Text = "Exit";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // Form1
            this.ClientSize = new System.Drawing.Size(1290, 600);
            this.Controls.Add(this.groupBoxConnection);
            this.Controls.Add(this.groupBoxPrograms);
            this.Controls.Add(this.groupBoxCommands);
            this.Controls.Add(this.groupBoxDataTransfer);
            this.Controls.Add(this.groupBoxPacketGenerator);
            this.Controls.Add(this.groupBoxLog);
            this.Name = "Form1";
            this.Text = "DUML USB Tool";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBoxConnection;
        private System.Windows.Forms.Button buttonReadList;
        private System.Windows.Forms.ComboBox comboBoxDevice;
        private System.Windows.Forms.Label labelInterface;
        private System.Windows.Forms.NumericUpDown numericInterface;
        private System.Windows.Forms.Label labelEpRead;
        private System.Windows.Forms.ComboBox comboBoxEpRead;
        private System.Windows.Forms.Label labelEpWrite;
        private System.Windows.Forms.ComboBox comboBoxEpWrite;
        private System.Windows.Forms.Button buttonConnect;
        private System.Windows.Forms.Button buttonDisconnect;
        private System.Windows.Forms.Label labelConnected;
        private System.Windows.Forms.GroupBox groupBoxPrograms;
        private System.Windows.Forms.Button buttonProgramStartGimbalJointCoarseCalibration;
        private System.Windows.Forms.Button buttonProgramStartGimbalLinearHallCalibration;
        private System.Windows.Forms.Button buttonProgramReadVisionSensorsSNs;
        private System.Windows.Forms.Button buttonStopProgram;
        private System.Windows.Forms.GroupBox groupBoxCommands;
        private System.Windows.Forms.Button buttonSendReboot;
        private System.Windows.Forms.Button buttonSendShutdownDrone;
        private System.Windows.Forms.Button buttonSendEnterFactory;
        private System.Windows.Forms.Button buttonSendExitFactory;
        private System.Windows.Forms.Button buttonSendGimbalCali;
        private System.Windows.Forms.Button buttonSendLinearHallCalibration;
        private System.Windows.Forms.Button buttonSendAutoCalibration;
        private System.Windows.Forms.Button buttonSendGimbalImuData;
        private System.Windows.Forms.Button buttonGetGimbalSn;
        private System.Windows.Forms.Button buttonGetDroneSN;
        private System.Windows.Forms.Button buttonVisionSN;
        private System.Windows.Forms.Button buttonReadFirmwareData;
        private System.Windows.Forms.Button buttonLedOn;
        private System.Windows.Forms.Button buttonLedOff;
        private System.Windows.Forms.Button buttonSetAtti;
        private System.Windows.Forms.Button buttonSetCine;
        private System.Windows.Forms.GroupBox groupBoxDataTransfer;
        private System.Windows.Forms.Label labelDataToSend;
        private System.Windows.Forms.TextBox textBoxDataToSend;
        private System.Windows.Forms.Label labelTxFormat;
        private System.Windows.Forms.ComboBox comboBoxTxDataFormat;
        private System.Windows.Forms.Button buttonFormatHelp;
        private System.Windows.Forms.Button buttonSendData;
        private System.Windows.Forms.Button buttonClearDataToSend;
        private System.Windows.Forms.Button buttonTransmitAddCrc16;
        private System.Windows.Forms.Button buttonTransmitAddCrc8;
        private System.Windows.Forms.CheckBox logAllData;
        private System.Windows.Forms.CheckBox checkBoxReceiveShowAsASCII;
        private System.Windows.Forms.Label labelRxFormat;
        private System.Windows.Forms.ComboBox comboBoxRxDataFormat;
        private System.Windows.Forms.Label labelFilter;
        private System.Windows.Forms.TextBox textBoxRxFilter;
        private System.Windows.Forms.Button buttonFormatHelp2;
        private System.Windows.Forms.Button buttonClearFilter;
        private System.Windows.Forms.Label labelConverterHex;
        private System.Windows.Forms.TextBox textBoxConverterHex;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label labelConverterASCII;
        private System.Windows.Forms.TextBox textBoxConverterASCII;
        private System.Windows.Forms.GroupBox groupBoxPacketGenerator;
        private System.Windows.Forms.Label labelSender;
        private System.Windows.Forms.ComboBox comboBoxPacketGeneratorSenderType;
        private System.Windows.Forms.Label labelSenderId;
        private System.Windows.Forms.NumericUpDown numericUpDownPacketGeneratorSenderId;
        private System.Windows.Forms.Label labelReceiver;
        private System.Windows.Forms.ComboBox comboBoxPacketGeneratorReceiverType;
        private System.Windows.Forms.Label labelReceiverId;
        private System.Windows.Forms.NumericUpDown numericUpDownPacketGeneratorReceiverId;
        private System.Windows.Forms.Label labelSequenceNumber;
        private System.Windows.Forms.NumericUpDown numericUpDownPacketGeneratorSequenceNumber;
        private System.Windows.Forms.Label labelPacketType;
        private System.Windows.Forms.ComboBox comboBoxPacketGeneratorPacketType;
        private System.Windows.Forms.Label labelACK;
        private System.Windows.Forms.ComboBox comboBoxPacketGeneratorACK;
        private System.Windows.Forms.Label labelEncryption;
        private System.Windows.Forms.ComboBox comboBoxPacketGeneratorEncryption;
        private System.Windows.Forms.Label labelCmdSet;
        private System.Windows.Forms.ComboBox comboBoxPacketGeneratorCmdSet;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Label labelCmdId;
        private System.Windows.Forms.ComboBox comboBoxPacketGeneratorCmdId;
        private System.Windows.Forms.Label labelPayload;
        private System.Windows.Forms.TextBox textBoxPacketGeneratorPayload;
        private System.Windows.Forms.Button buttonPacketGeneratorFormatHelp;
        private System.Windows.Forms.Button buttonPacketGeneratorGenerate;
        private System.Windows.Forms.Button buttonPacketGeneratorGenerateAndSend;
        private System.Windows.Forms.CheckBox checkBoxPacketGeneratorSetFilter;
        private System.Windows.Forms.Label labelDuml;
        private System.Windows.Forms.TextBox textBoxPacketGeneratorDuml;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button buttonPacketGeneratorAnalyze;
        private System.Windows.Forms.Button buttonPacketGeneratorParse;
        private System.Windows.Forms.Button buttonFindAllDumls;
        private System.Windows.Forms.Button buttonPacketGeneratorSendDuml;
        private System.Windows.Forms.Button buttonDumlClear;
        private System.Windows.Forms.GroupBox groupBoxLog;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Label labelTotalReceived;
        private System.Windows.Forms.Label labelSent;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Button buttonAbout;
        private System.Windows.Forms.Button buttonExit;
    }
}
