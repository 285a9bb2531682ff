namespace ConnectionTool
{
    partial class MasterForm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt dieser Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MasterForm));
            this.textBox_Debug = new System.Windows.Forms.TextBox();
            this.groupBox_Device = new System.Windows.Forms.GroupBox();
            this.button_scanNetwork = new System.Windows.Forms.Button();
            this.button_SetTime = new System.Windows.Forms.Button();
            this.button_888 = new System.Windows.Forms.Button();
            this.button_update = new System.Windows.Forms.Button();
            this.label_DeviceNameError = new System.Windows.Forms.Label();
            this.textBox_DeviceName = new System.Windows.Forms.TextBox();
            this.listBox_Devices = new System.Windows.Forms.ListBox();
            this.groupBox_Actions = new System.Windows.Forms.GroupBox();
            this.groupBox_oneString = new System.Windows.Forms.GroupBox();
            this.checkBox_oneString = new System.Windows.Forms.CheckBox();
            this.groupBox_FloatThrough = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label_OutputTemp = new System.Windows.Forms.Label();
            this.numericUpDown_1647 = new System.Windows.Forms.NumericUpDown();
            this.checkBox_1646 = new System.Windows.Forms.CheckBox();
            this.groupBox_enableSwitch = new System.Windows.Forms.GroupBox();
            this.checkBox_enableSwitch = new System.Windows.Forms.CheckBox();
            this.button_sendValues = new System.Windows.Forms.Button();
            this.groupBox_Relais = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.numericUpDown_1042_1 = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.numericUpDown_1042_0 = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label_Temp_Threshold = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDown_1041_1 = new System.Windows.Forms.NumericUpDown();
            this.label_1041_0_unit = new System.Windows.Forms.Label();
            this.numericUpDown_1041_0 = new System.Windows.Forms.NumericUpDown();
            this.label_1041_1 = new System.Windows.Forms.Label();
            this.label_1041_0 = new System.Windows.Forms.Label();
            this.label_PowerThreshold = new System.Windows.Forms.Label();
            this.radioButton_1040_5 = new System.Windows.Forms.RadioButton();
            this.radioButton_1040_4 = new System.Windows.Forms.RadioButton();
            this.radioButton_1040_3 = new System.Windows.Forms.RadioButton();
            this.radioButton_1040_2 = new System.Windows.Forms.RadioButton();
            this.radioButton_1040_1 = new System.Windows.Forms.RadioButton();
            this.label_1040 = new System.Windows.Forms.Label();
            this.radioButton_1040_0 = new System.Windows.Forms.RadioButton();
            this.groupBox_1000 = new System.Windows.Forms.GroupBox();
            this.label_1000_hint = new System.Windows.Forms.Label();
            this.label_1000_unit = new System.Windows.Forms.Label();
            this.numericUpDown_1000 = new System.Windows.Forms.NumericUpDown();
            this.groupBox_APP_IP = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_414 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_411 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_410 = new System.Windows.Forms.TextBox();
            this.checkBox_417 = new System.Windows.Forms.CheckBox();
            this.groupBox_TelNetParameters = new System.Windows.Forms.GroupBox();
            this.button_sendTelnetParameters = new System.Windows.Forms.Button();
            this.label_Gateway = new System.Windows.Forms.Label();
            this.textBox_Gateway = new System.Windows.Forms.TextBox();
            this.label_subnetmask = new System.Windows.Forms.Label();
            this.textBox_Subnetmask = new System.Windows.Forms.TextBox();
            this.label_static_IP = new System.Windows.Forms.Label();
            this.textBox_staticIP = new System.Windows.Forms.TextBox();
            this.checkBox_DHCP = new System.Windows.Forms.CheckBox();
            this.timer_autoDiscover = new System.Windows.Forms.Timer(this.components);
            this.groupBox_Device.SuspendLayout();
            this.groupBox_Actions.SuspendLayout();
            this.groupBox_oneString.SuspendLayout();
            this.groupBox_FloatThrough.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_1647)).BeginInit();
            this.groupBox_enableSwitch.SuspendLayout();
            this.groupBox_Relais.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_1042_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_1042_0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_1041_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_1041_0)).BeginInit();
            this.groupBox_1000.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_1000)).BeginInit();
            this.groupBox_APP_IP.SuspendLayout();
            this.groupBox_TelNetParameters.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox_Debug
            // 
            this.textBox_Debug.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBox_Debug.Location = new System.Drawing.Point(0, 526);
            this.textBox_Debug.Multiline = true;
            this.textBox_Debug.Name = "textBox_Debug";
            this.textBox_Debug.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_Debug.Size = new System.Drawing.Size(608, 39);
            this.textBox_Debug.TabIndex = 0;
            this.textBox_Debug.Visible = false;
            // 
            // groupBox_Device
            // 
            this.groupBox_Device.Controls.Add(this.button_scanNetwork);
            this.groupBox_Device.Controls.Add(this.button_SetTime);
            this.groupBox_Device.Controls.Add(this.button_888);
            this.groupBox_Device.Controls.Add(this.button_update);
            this.groupBox_Device.Controls.Add(this.label_DeviceNameError);
            this.groupBox_Device.Controls.Add(this.textBox_DeviceName);
            this.groupBox_Device.Controls.Add(this.listBox_Devices);
            this.groupBox_Device.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox_Device.Location = new System.Drawing.Point(0, 0);
            this.groupBox_Device.Name = "groupBox_Device";
            this.groupBox_Device.Size = new System.Drawing.Size(608, 139);
            this.groupBox_Device.TabIndex = 2;
            this.groupBox_Device.TabStop = false;
            this.groupBox_Device.Text = "Choose Device";
            // 
            // button_scanNetwork
            // 
            this.button_scanNetwork.Location = new System.Drawing.Point(12, 105);
            this.button_scanNetwork.Name = "button_scanNetwork";
            this.button_scanNetwork.Size = new System.Drawing.Size(166, 22);
            this.button_scanNetwork.TabIndex = 8;
            this.button_scanNetwork.Text = "Scan Network";
            this.button_scanNetwork.UseVisualStyleBackColor = true;
            this.button_scanNetwork.Click += new System.EventHandler(this.button_scanNetwork_Click);
            // 
            // button_SetTime
            // 
            this.button_SetTime.Enabled = false;
            this.button_SetTime.Location = new System.Drawing.Point(12, 77);
            this.button_SetTime.Name = "button_SetTime";
            this.button_SetTime.Size = new System.Drawing.Size(71, 26);
            this.button_SetTime.TabIndex = 7;
            this.button_SetTime.Text = "Set Time";
            this.button_SetTime.UseVisualStyleBackColor = true;
            this.button_SetTime.Click += new System.EventHandler(this.button_SetTime_Click);
            // 
            // button_888
            // 
            this.button_888.Enabled = false;
            this.button_888.Location = new System.Drawing.Point(13, 45);
            this.button_888.Name = "button_888";
            this.button_888.Size = new System.Drawing.Size(166, 26);
            this.button_888.TabIndex = 6;
            this.button_888.Text = "Remove Permanent Error";
            this.button_888.UseVisualStyleBackColor = true;
            this.button_888.Click += new System.EventHandler(this.button_888_Click);
            // 
            // button_update
            // 
            this.button_update.Enabled = false;
            this.button_update.Location = new System.Drawing.Point(104, 77);
            this.button_update.Name = "button_update";
            this.button_update.Size = new System.Drawing.Size(74, 26);
            this.button_update.TabIndex = 5;
            this.button_update.Text = "Update";
            this.button_update.UseVisualStyleBackColor = true;
            this.button_update.Click += new System.EventHandler(this.button_update_Click);
            this.button_update.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_update_MouseDown);
            this.button_update.MouseLeave += new System.EventHandler(this.button_update_MouseLeave);
            this.button_update.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_update_MouseUp);
            // 
            // label_DeviceNameError
            // 
            this.label_DeviceNameError.AutoEllipsis = true;
            this.label_DeviceNameError.AutoSize = true;
            this.label_DeviceNameError.ForeColor = System.Drawing.Color.Red;
            this.label_DeviceNameError.Location = new System.Drawing.Point(11, 45);
            this.label_DeviceNameError.Name = "label_DeviceNameError";
            this.label_DeviceNameError.Size = new System.Drawing.Size(0, 13);
            this.label_DeviceNameError.TabIndex = 4;
            // 
            // textBox_DeviceName
            // 
            this.textBox_DeviceName.Location = new System.Drawing.Point(12, 19);
            this.textBox_DeviceName.Name = "textBox_DeviceName";
            this.textBox_DeviceName.Size = new System.Drawing.Size(166, 20);
            this.textBox_DeviceName.TabIndex = 3;
            this.textBox_DeviceName.TextChanged += new System.EventHandler(this.textBox_DeviceName_TextChanged);
            // 
            // listBox_Devices
            // 
            this.listBox_Devices.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBox_Devices.FormattingEnabled = true;
            this.listBox_Devices.Location = new System.Drawing.Point(184, 19);
            this.listBox_Devices.Name = "listBox_Devices";
            this.listBox_Devices.Size = new System.Drawing.Size(412, 108);
            this.listBox_Devices.Sorted = true;
            this.listBox_Devices.TabIndex = 2;
            this.listBox_Devices.SelectedValueChanged += new System.EventHandler(this.listBox_Devices_SelectedValueChanged);
            // 
            // groupBox_Actions
            // 
            this.groupBox_Actions.Controls.Add(this.groupBox_oneString);
            this.groupBox_Actions.Controls.Add(this.groupBox_FloatThrough);
            this.groupBox_Actions.Controls.Add(this.groupBox_enableSwitch);
            this.groupBox_Actions.Controls.Add(this.button_sendValues);
            this.groupBox_Actions.Controls.Add(this.groupBox_Relais);
            this.groupBox_Actions.Controls.Add(this.groupBox_1000);
            this.groupBox_Actions.Controls.Add(this.groupBox_APP_IP);
            this.groupBox_Actions.Controls.Add(this.groupBox_TelNetParameters);
            this.groupBox_Actions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox_Actions.Enabled = false;
            this.groupBox_Actions.Location = new System.Drawing.Point(0, 139);
            this.groupBox_Actions.Name = "groupBox_Actions";
            this.groupBox_Actions.Size = new System.Drawing.Size(608, 387);
            this.groupBox_Actions.TabIndex = 3;
            this.groupBox_Actions.TabStop = false;
            this.groupBox_Actions.Text = "Configurations";
            // 
            // groupBox_oneString
            // 
            this.groupBox_oneString.Controls.Add(this.checkBox_oneString);
            this.groupBox_oneString.Location = new System.Drawing.Point(202, 333);
            this.groupBox_oneString.Name = "groupBox_oneString";
            this.groupBox_oneString.Size = new System.Drawing.Size(382, 49);
            this.groupBox_oneString.TabIndex = 7;
            this.groupBox_oneString.TabStop = false;
            this.groupBox_oneString.Text = "One String Heating";
            // 
            // checkBox_oneString
            // 
            this.checkBox_oneString.AutoSize = true;
            this.checkBox_oneString.Location = new System.Drawing.Point(14, 19);
            this.checkBox_oneString.Name = "checkBox_oneString";
            this.checkBox_oneString.Size = new System.Drawing.Size(229, 17);
            this.checkBox_oneString.TabIndex = 0;
            this.checkBox_oneString.Text = "Check here, if you are using only one string";
            this.checkBox_oneString.UseVisualStyleBackColor = true;
            // 
            // groupBox_FloatThrough
            // 
            this.groupBox_FloatThrough.Controls.Add(this.label9);
            this.groupBox_FloatThrough.Controls.Add(this.label_OutputTemp);
            this.groupBox_FloatThrough.Controls.Add(this.numericUpDown_1647);
            this.groupBox_FloatThrough.Controls.Add(this.checkBox_1646);
            this.groupBox_FloatThrough.Location = new System.Drawing.Point(3, 231);
            this.groupBox_FloatThrough.Name = "groupBox_FloatThrough";
            this.groupBox_FloatThrough.Size = new System.Drawing.Size(183, 96);
            this.groupBox_FloatThrough.TabIndex = 6;
            this.groupBox_FloatThrough.TabStop = false;
            this.groupBox_FloatThrough.Text = "FloatThrough";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(82, 63);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(18, 13);
            this.label9.TabIndex = 3;
            this.label9.Text = "°C";
            // 
            // label_OutputTemp
            // 
            this.label_OutputTemp.AutoSize = true;
            this.label_OutputTemp.Location = new System.Drawing.Point(7, 45);
            this.label_OutputTemp.Name = "label_OutputTemp";
            this.label_OutputTemp.Size = new System.Drawing.Size(105, 13);
            this.label_OutputTemp.TabIndex = 2;
            this.label_OutputTemp.Text = "Output Temperature:";
            // 
            // numericUpDown_1647
            // 
            this.numericUpDown_1647.Location = new System.Drawing.Point(29, 61);
            this.numericUpDown_1647.Maximum = new decimal(new int[] {
            93,
            0,
            0,
            0});
            this.numericUpDown_1647.Name = "numericUpDown_1647";
            this.numericUpDown_1647.Size = new System.Drawing.Size(47, 20);
            this.numericUpDown_1647.TabIndex = 1;
            this.numericUpDown_1647.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericUpDown_1647.ValueChanged += new System.EventHandler(this.numericUpDown_1647_ValueChanged);
            // 
            // checkBox_1646
            // 
            this.checkBox_1646.AutoSize = true;
            this.checkBox_1646.Checked = true;
            this.checkBox_1646.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_1646.Location = new System.Drawing.Point(10, 20);
            this.checkBox_1646.Name = "checkBox_1646";
            this.checkBox_1646.Size = new System.Drawing.Size(87, 17);
            this.checkBox_1646.TabIndex = 0;
            this.checkBox_1646.Text = "Switched On";
            this.checkBox_1646.UseVisualStyleBackColor = true;
            // 
            // groupBox_enableSwitch
            // 
            this.groupBox_enableSwitch.Controls.Add(this.checkBox_enableSwitch);
            this.groupBox_enableSwitch.Location = new System.Drawing.Point(203, 285);
            this.groupBox_enableSwitch.Name = "groupBox_enableSwitch";
            this.groupBox_enableSwitch.Size = new System.Drawing.Size(382, 42);
            this.groupBox_enableSwitch.TabIndex = 5;
            this.groupBox_enableSwitch.TabStop = false;
            this.groupBox_enableSwitch.Text = "Enable Switch";
            // 
            // checkBox_enableSwitch
            // 
            this.checkBox_enableSwitch.AutoSize = true;
            this.checkBox_enableSwitch.Location = new System.Drawing.Point(14, 19);
            this.checkBox_enableSwitch.Name = "checkBox_enableSwitch";
            this.checkBox_enableSwitch.Size = new System.Drawing.Size(116, 17);
            this.checkBox_enableSwitch.TabIndex = 0;
            this.checkBox_enableSwitch.Text = "Use Enable Switch";
            this.checkBox_enableSwitch.UseVisualStyleBackColor = true;
            // 
            // button_sendValues
            // 
            this.button_sendValues.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.button_sendValues.Location = new System.Drawing.Point(3, 388);
            this.button_sendValues.Name = "button_sendValues";
            this.button_sendValues.Size = new System.Drawing.Size(587, 23);
            this.button_sendValues.TabIndex = 4;
            this.button_sendValues.Text = "Send Configuration";
            this.button_sendValues.UseVisualStyleBackColor = true;
            this.button_sendValues.Click += new System.EventHandler(this.button_sendValues_Click);
            // 
            // groupBox_Relais
            // 
            this.groupBox_Relais.Controls.Add(this.label5);
            this.groupBox_Relais.Controls.Add(this.numericUpDown_1042_1);
            this.groupBox_Relais.Controls.Add(this.label6);
            this.groupBox_Relais.Controls.Add(this.numericUpDown_1042_0);
            this.groupBox_Relais.Controls.Add(this.label7);
            this.groupBox_Relais.Controls.Add(this.label8);
            this.groupBox_Relais.Controls.Add(this.label_Temp_Threshold);
            this.groupBox_Relais.Controls.Add(this.label4);
            this.groupBox_Relais.Controls.Add(this.numericUpDown_1041_1);
            this.groupBox_Relais.Controls.Add(this.label_1041_0_unit);
            this.groupBox_Relais.Controls.Add(this.numericUpDown_1041_0);
            this.groupBox_Relais.Controls.Add(this.label_1041_1);
            this.groupBox_Relais.Controls.Add(this.label_1041_0);
            this.groupBox_Relais.Controls.Add(this.label_PowerThreshold);
            this.groupBox_Relais.Controls.Add(this.radioButton_1040_5);
            this.groupBox_Relais.Controls.Add(this.radioButton_1040_4);
            this.groupBox_Relais.Controls.Add(this.radioButton_1040_3);
            this.groupBox_Relais.Controls.Add(this.radioButton_1040_2);
            this.groupBox_Relais.Controls.Add(this.radioButton_1040_1);
            this.groupBox_Relais.Controls.Add(this.label_1040);
            this.groupBox_Relais.Controls.Add(this.radioButton_1040_0);
            this.groupBox_Relais.Location = new System.Drawing.Point(203, 88);
            this.groupBox_Relais.Name = "groupBox_Relais";
            this.groupBox_Relais.Size = new System.Drawing.Size(383, 189);
            this.groupBox_Relais.TabIndex = 3;
            this.groupBox_Relais.TabStop = false;
            this.groupBox_Relais.Text = "Relais";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(253, 159);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(18, 13);
            this.label5.TabIndex = 20;
            this.label5.Text = "°C";
            // 
            // numericUpDown_1042_1
            // 
            this.numericUpDown_1042_1.Location = new System.Drawing.Point(209, 157);
            this.numericUpDown_1042_1.Maximum = new decimal(new int[] {
            80,
            0,
            0,
            0});
            this.numericUpDown_1042_1.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericUpDown_1042_1.Name = "numericUpDown_1042_1";
            this.numericUpDown_1042_1.Size = new System.Drawing.Size(44, 20);
            this.numericUpDown_1042_1.TabIndex = 19;
            this.numericUpDown_1042_1.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(109, 159);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(18, 13);
            this.label6.TabIndex = 18;
            this.label6.Text = "°C";
            // 
            // numericUpDown_1042_0
            // 
            this.numericUpDown_1042_0.Location = new System.Drawing.Point(65, 157);
            this.numericUpDown_1042_0.Maximum = new decimal(new int[] {
            70,
            0,
            0,
            0});
            this.numericUpDown_1042_0.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericUpDown_1042_0.Name = "numericUpDown_1042_0";
            this.numericUpDown_1042_0.Size = new System.Drawing.Size(44, 20);
            this.numericUpDown_1042_0.TabIndex = 17;
            this.numericUpDown_1042_0.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(167, 159);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(36, 13);
            this.label7.TabIndex = 16;
            this.label7.Text = "Upper";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(21, 159);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(36, 13);
            this.label8.TabIndex = 15;
            this.label8.Text = "Lower";
            // 
            // label_Temp_Threshold
            // 
            this.label_Temp_Threshold.AutoSize = true;
            this.label_Temp_Threshold.Location = new System.Drawing.Point(6, 136);
            this.label_Temp_Threshold.Name = "label_Temp_Threshold";
            this.label_Temp_Threshold.Size = new System.Drawing.Size(111, 13);
            this.label_Temp_Threshold.TabIndex = 14;
            this.label_Temp_Threshold.Text = "Temprature Threshold";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(253, 104);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(18, 13);
            this.label4.TabIndex = 13;
            this.label4.Text = "W";
            // 
            // numericUpDown_1041_1
            // 
            this.numericUpDown_1041_1.Location = new System.Drawing.Point(209, 102);
            this.numericUpDown_1041_1.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDown_1041_1.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown_1041_1.Name = "numericUpDown_1041_1";
            this.numericUpDown_1041_1.Size = new System.Drawing.Size(44, 20);
            this.numericUpDown_1041_1.TabIndex = 12;
            this.numericUpDown_1041_1.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.numericUpDown_1041_1.ValueChanged += new System.EventHandler(this.numericUpDown_1041_1_ValueChanged);
            // 
            // label_1041_0_unit
            // 
            this.label_1041_0_unit.AutoSize = true;
            this.label_1041_0_unit.Location = new System.Drawing.Point(109, 104);
            this.label_1041_0_unit.Name = "label_1041_0_unit";
            this.label_1041_0_unit.Size = new System.Drawing.Size(18, 13);
            this.label_1041_0_unit.TabIndex = 11;
            this.label_1041_0_unit.Text = "W";
            // 
            // numericUpDown_1041_0
            // 
            this.numericUpDown_1041_0.Location = new System.Drawing.Point(65, 102);
            this.numericUpDown_1041_0.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDown_1041_0.Name = "numericUpDown_1041_0";
            this.numericUpDown_1041_0.Size = new System.Drawing.Size(44, 20);
            this.numericUpDown_1041_0.TabIndex = 10;
            this.numericUpDown_1041_0.ValueChanged += new System.EventHandler(this.numericUpDown_1041_0_ValueChanged);
            // 
            // label_1041_1
            // 
            this.label_1041_1.AutoSize = true;
            this.label_1041_1.Location = new System.Drawing.Point(167, 104);
            this.label_1041_1.Name = "label_1041_1";
            this.label_1041_1.Size = new System.Drawing.Size(36, 13);
            this.label_1041_1.TabIndex = 9;
            this.label_1041_1.Text = "Upper";
            // 
            // label_1041_0
            // 
            this.label_1041_0.AutoSize = true;
            this.label_1041_0.Location = new System.Drawing.Point(21, 104);
            this.label_1041_0.Name = "label_1041_0";
            this.label_1041_0.Size = new System.Drawing.Size(36, 13);
            this.label_1041_0.TabIndex = 8;
            this.label_1041_0.Text = "Lower";
            // 
            // label_PowerThreshold
            // 
            this.label_PowerThreshold.AutoSize = true;
            this.label_PowerThreshold.Location = new System.Drawing.Point(6, 81);
            this.label_PowerThreshold.Name = "label_PowerThreshold";
            this.label_PowerThreshold.Size = new System.Drawing.Size(87, 13);
            this.label_PowerThreshold.TabIndex = 7;
            this.label_PowerThreshold.Text = "Power Threshold";
            // 
            // radioButton_1040_5
            // 
            this.radioButton_1040_5.AutoSize = true;
            this.radioButton_1040_5.Location = new System.Drawing.Point(221, 59);
            this.radioButton_1040_5.Name = "radioButton_1040_5";
            this.radioButton_1040_5.Size = new System.Drawing.Size(85, 17);
            this.radioButton_1040_5.TabIndex = 6;
            this.radioButton_1040_5.TabStop = true;
            this.radioButton_1040_5.Text = "Temperature";
            this.radioButton_1040_5.UseVisualStyleBackColor = true;
            // 
            // radioButton_1040_4
            // 
            this.radioButton_1040_4.AutoSize = true;
            this.radioButton_1040_4.Location = new System.Drawing.Point(221, 36);
            this.radioButton_1040_4.Name = "radioButton_1040_4";
            this.radioButton_1040_4.Size = new System.Drawing.Size(97, 17);
            this.radioButton_1040_4.TabIndex = 5;
            this.radioButton_1040_4.TabStop = true;
            this.radioButton_1040_4.Text = "Solar Radiation";
            this.radioButton_1040_4.UseVisualStyleBackColor = true;
            // 
            // radioButton_1040_3
            // 
            this.radioButton_1040_3.AutoSize = true;
            this.radioButton_1040_3.Location = new System.Drawing.Point(120, 57);
            this.radioButton_1040_3.Name = "radioButton_1040_3";
            this.radioButton_1040_3.Size = new System.Drawing.Size(83, 17);
            this.radioButton_1040_3.TabIndex = 4;
            this.radioButton_1040_3.TabStop = true;
            this.radioButton_1040_3.Text = "Main Heater";
            this.radioButton_1040_3.UseVisualStyleBackColor = true;
            // 
            // radioButton_1040_2
            // 
            this.radioButton_1040_2.AutoSize = true;
            this.radioButton_1040_2.Location = new System.Drawing.Point(120, 34);
            this.radioButton_1040_2.Name = "radioButton_1040_2";
            this.radioButton_1040_2.Size = new System.Drawing.Size(71, 17);
            this.radioButton_1040_2.TabIndex = 3;
            this.radioButton_1040_2.TabStop = true;
            this.radioButton_1040_2.Text = "Operation";
            this.radioButton_1040_2.UseVisualStyleBackColor = true;
            // 
            // radioButton_1040_1
            // 
            this.radioButton_1040_1.AutoSize = true;
            this.radioButton_1040_1.Location = new System.Drawing.Point(14, 55);
            this.radioButton_1040_1.Name = "radioButton_1040_1";
            this.radioButton_1040_1.Size = new System.Drawing.Size(75, 17);
            this.radioButton_1040_1.TabIndex = 2;
            this.radioButton_1040_1.TabStop = true;
            this.radioButton_1040_1.Text = "Always On";
            this.radioButton_1040_1.UseVisualStyleBackColor = true;
            // 
            // label_1040
            // 
            this.label_1040.AutoSize = true;
            this.label_1040.Location = new System.Drawing.Point(6, 16);
            this.label_1040.Name = "label_1040";
            this.label_1040.Size = new System.Drawing.Size(48, 13);
            this.label_1040.TabIndex = 1;
            this.label_1040.Text = "Function";
            // 
            // radioButton_1040_0
            // 
            this.radioButton_1040_0.AutoSize = true;
            this.radioButton_1040_0.Location = new System.Drawing.Point(13, 32);
            this.radioButton_1040_0.Name = "radioButton_1040_0";
            this.radioButton_1040_0.Size = new System.Drawing.Size(39, 17);
            this.radioButton_1040_0.TabIndex = 0;
            this.radioButton_1040_0.TabStop = true;
            this.radioButton_1040_0.Text = "Off";
            this.radioButton_1040_0.UseVisualStyleBackColor = true;
            // 
            // groupBox_1000
            // 
            this.groupBox_1000.Controls.Add(this.label_1000_hint);
            this.groupBox_1000.Controls.Add(this.label_1000_unit);
            this.groupBox_1000.Controls.Add(this.numericUpDown_1000);
            this.groupBox_1000.Location = new System.Drawing.Point(202, 16);
            this.groupBox_1000.Name = "groupBox_1000";
            this.groupBox_1000.Size = new System.Drawing.Size(385, 67);
            this.groupBox_1000.TabIndex = 2;
            this.groupBox_1000.TabStop = false;
            this.groupBox_1000.Text = "Water Temperature Switch Off";
            // 
            // label_1000_hint
            // 
            this.label_1000_hint.AutoSize = true;
            this.label_1000_hint.ForeColor = System.Drawing.Color.Red;
            this.label_1000_hint.Location = new System.Drawing.Point(11, 47);
            this.label_1000_hint.Name = "label_1000_hint";
            this.label_1000_hint.Size = new System.Drawing.Size(353, 13);
            this.label_1000_hint.TabIndex = 2;
            this.label_1000_hint.Text = "Temperatures over 60°C not recommended for drinking water applications";
            this.label_1000_hint.Visible = false;
            // 
            // label_1000_unit
            // 
            this.label_1000_unit.AutoSize = true;
            this.label_1000_unit.Location = new System.Drawing.Point(63, 21);
            this.label_1000_unit.Name = "label_1000_unit";
            this.label_1000_unit.Size = new System.Drawing.Size(18, 13);
            this.label_1000_unit.TabIndex = 1;
            this.label_1000_unit.Text = "°C";
            // 
            // numericUpDown_1000
            // 
            this.numericUpDown_1000.Location = new System.Drawing.Point(15, 19);
            this.numericUpDown_1000.Maximum = new decimal(new int[] {
            80,
            0,
            0,
            0});
            this.numericUpDown_1000.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericUpDown_1000.Name = "numericUpDown_1000";
            this.numericUpDown_1000.Size = new System.Drawing.Size(42, 20);
            this.numericUpDown_1000.TabIndex = 0;
            this.numericUpDown_1000.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericUpDown_1000.ValueChanged += new System.EventHandler(this.numericUpDown_1000_ValueChanged);
            // 
            // groupBox_APP_IP
            // 
            this.groupBox_APP_IP.Controls.Add(this.label1);
            this.groupBox_APP_IP.Controls.Add(this.textBox_414);
            this.groupBox_APP_IP.Controls.Add(this.label2);
            this.groupBox_APP_IP.Controls.Add(this.textBox_411);
            this.groupBox_APP_IP.Controls.Add(this.label3);
            this.groupBox_APP_IP.Controls.Add(this.textBox_410);
            this.groupBox_APP_IP.Controls.Add(this.checkBox_417);
            this.groupBox_APP_IP.Location = new System.Drawing.Point(3, 16);
            this.groupBox_APP_IP.Name = "groupBox_APP_IP";
            this.groupBox_APP_IP.Size = new System.Drawing.Size(184, 209);
            this.groupBox_APP_IP.TabIndex = 1;
            this.groupBox_APP_IP.TabStop = false;
            this.groupBox_APP_IP.Text = "Network";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 137);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Gateway";
            // 
            // textBox_414
            // 
            this.textBox_414.Location = new System.Drawing.Point(17, 153);
            this.textBox_414.Name = "textBox_414";
            this.textBox_414.Size = new System.Drawing.Size(147, 20);
            this.textBox_414.TabIndex = 12;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 89);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Subnetmask";
            // 
            // textBox_411
            // 
            this.textBox_411.Location = new System.Drawing.Point(17, 105);
            this.textBox_411.Name = "textBox_411";
            this.textBox_411.Size = new System.Drawing.Size(147, 20);
            this.textBox_411.TabIndex = 10;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Static IP";
            // 
            // textBox_410
            // 
            this.textBox_410.Location = new System.Drawing.Point(17, 60);
            this.textBox_410.Name = "textBox_410";
            this.textBox_410.Size = new System.Drawing.Size(147, 20);
            this.textBox_410.TabIndex = 8;
            // 
            // checkBox_417
            // 
            this.checkBox_417.AutoSize = true;
            this.checkBox_417.Location = new System.Drawing.Point(17, 19);
            this.checkBox_417.Name = "checkBox_417";
            this.checkBox_417.Size = new System.Drawing.Size(56, 17);
            this.checkBox_417.TabIndex = 7;
            this.checkBox_417.Text = "DHCP";
            this.checkBox_417.UseVisualStyleBackColor = true;
            // 
            // groupBox_TelNetParameters
            // 
            this.groupBox_TelNetParameters.Controls.Add(this.button_sendTelnetParameters);
            this.groupBox_TelNetParameters.Controls.Add(this.label_Gateway);
            this.groupBox_TelNetParameters.Controls.Add(this.textBox_Gateway);
            this.groupBox_TelNetParameters.Controls.Add(this.label_subnetmask);
            this.groupBox_TelNetParameters.Controls.Add(this.textBox_Subnetmask);
            this.groupBox_TelNetParameters.Controls.Add(this.label_static_IP);
            this.groupBox_TelNetParameters.Controls.Add(this.textBox_staticIP);
            this.groupBox_TelNetParameters.Controls.Add(this.checkBox_DHCP);
            this.groupBox_TelNetParameters.Location = new System.Drawing.Point(315, 398);
            this.groupBox_TelNetParameters.Name = "groupBox_TelNetParameters";
            this.groupBox_TelNetParameters.Size = new System.Drawing.Size(188, 226);
            this.groupBox_TelNetParameters.TabIndex = 0;
            this.groupBox_TelNetParameters.TabStop = false;
            this.groupBox_TelNetParameters.Text = "Bootloader Communications";
            this.groupBox_TelNetParameters.Visible = false;
            // 
            // button_sendTelnetParameters
            // 
            this.button_sendTelnetParameters.Location = new System.Drawing.Point(16, 189);
            this.button_sendTelnetParameters.Name = "button_sendTelnetParameters";
            this.button_sendTelnetParameters.Size = new System.Drawing.Size(117, 20);
            this.button_sendTelnetParameters.TabIndex = 7;
            this.button_sendTelnetParameters.Text = "Send Values";
            this.button_sendTelnetParameters.UseVisualStyleBackColor = true;
            this.button_sendTelnetParameters.Click += new System.EventHandler(this.button_sendTelnetParameters_Click);
            // 
            // label_Gateway
            // 
            this.label_Gateway.AutoSize = true;
            this.label_Gateway.Location = new System.Drawing.Point(13, 137);
            this.label_Gateway.Name = "label_Gateway";
            this.label_Gateway.Size = new System.Drawing.Size(52, 13);
            this.label_Gateway.TabIndex = 6;
            this.label_Gateway.Text = "GateWay";
            // 
            // textBox_Gateway
            // 
            this.textBox_Gateway.Location = new System.Drawing.Point(16, 153);
            this.textBox_Gateway.Name = "textBox_Gateway";
            this.textBox_Gateway.Size = new System.Drawing.Size(147, 20);
            this.textBox_Gateway.TabIndex = 5;
            // 
            // label_subnetmask
            // 
            this.label_subnetmask.AutoSize = true;
            this.label_subnetmask.Location = new System.Drawing.Point(13, 89);
            this.label_subnetmask.Name = "label_subnetmask";
            this.label_subnetmask.Size = new System.Drawing.Size(66, 13);
            this.label_subnetmask.TabIndex = 4;
            this.label_subnetmask.Text = "Subnetmask";
            // 
            // textBox_Subnetmask
            // 
            this.textBox_Subnetmask.Location = new System.Drawing.Point(16, 105);
            this.textBox_Subnetmask.Name = "textBox_Subnetmask";
            this.textBox_Subnetmask.Size = new System.Drawing.Size(147, 20);
            this.textBox_Subnetmask.TabIndex = 3;
            // 
            // label_static_IP
            // 
            this.label_static_IP.AutoSize = true;
            this.label_static_IP.Location = new System.Drawing.Point(13, 44);
            this.label_static_IP.Name = "label_static_IP";
            this.label_static_IP.Size = new System.Drawing.Size(47, 13);
            this.label_static_IP.TabIndex = 2;
            this.label_static_IP.Text = "Static IP";
            // 
            // textBox_staticIP
            // 
            this.textBox_staticIP.Location = new System.Drawing.Point(16, 60);
            this.textBox_staticIP.Name = "textBox_staticIP";
            this.textBox_staticIP.Size = new System.Drawing.Size(147, 20);
            this.textBox_staticIP.TabIndex = 1;
            // 
            // checkBox_DHCP
            // 
            this.checkBox_DHCP.AutoSize = true;
            this.checkBox_DHCP.Location = new System.Drawing.Point(16, 19);
            this.checkBox_DHCP.Name = "checkBox_DHCP";
            this.checkBox_DHCP.Size = new System.Drawing.Size(56, 17);
            this.checkBox_DHCP.TabIndex = 0;
            this.checkBox_DHCP.Text = "DHCP";
            this.checkBox_DHCP.UseVisualStyleBackColor = true;
            // 
            // timer_autoDiscover
            // 
            this.timer_autoDiscover.Enabled = true;
            this.timer_autoDiscover.Interval = 10000;
            this.timer_autoDiscover.Tick += new System.EventHandler(this.timer_autoDiscover_Tick);
            // 
            // MasterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(608, 565);
            this.Controls.Add(this.groupBox_Actions);
            this.Controls.Add(this.groupBox_Device);
            this.Controls.Add(this.textBox_Debug);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MasterForm";
            this.Text = "PV Heater Connection Tool v1.12";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MasterForm_FormClosed);
            this.Load += new System.EventHandler(this.MasterForm_Load);
            this.groupBox_Device.ResumeLayout(false);
            this.groupBox_Device.PerformLayout();
            this.groupBox_Actions.ResumeLayout(false);
            this.groupBox_oneString.ResumeLayout(false);
            this.groupBox_oneString.PerformLayout();
            this.groupBox_FloatThrough.ResumeLayout(false);
            this.groupBox_FloatThrough.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_1647)).EndInit();
            this.groupBox_enableSwitch.ResumeLayout(false);
            this.groupBox_enableSwitch.PerformLayout();
            this.groupBox_Relais.ResumeLayout(false);
            this.groupBox_Relais.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_1042_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_1042_0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_1041_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_1041_0)).EndInit();
            this.groupBox_1000.ResumeLayout(false);
            this.groupBox_1000.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_1000)).EndInit();
            this.groupBox_APP_IP.ResumeLayout(false);
            this.groupBox_APP_IP.PerformLayout();
            this.groupBox_TelNetParameters.ResumeLayout(false);
            this.groupBox_TelNetParameters.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.TextBox textBox_Debug;
        private System.Windows.Forms.GroupBox groupBox_Device;
        private System.Windows.Forms.GroupBox groupBox_Actions;
        private System.Windows.Forms.Timer timer_autoDiscover;
        private System.Windows.Forms.TextBox textBox_DeviceName;
        private System.Windows.Forms.Label label_DeviceNameError;
        private System.Windows.Forms.GroupBox groupBox_TelNetParameters;
        private System.Windows.Forms.CheckBox checkBox_DHCP;
        private System.Windows.Forms.Label label_static_IP;
        private System.Windows.Forms.TextBox textBox_staticIP;
        private System.Windows.Forms.Label label_subnetmask;
        private System.Windows.Forms.TextBox textBox_Subnetmask;
        private System.Windows.Forms.Label label_Gateway;
        private System.Windows.Forms.TextBox textBox_Gateway;
        private System.Windows.Forms.Button button_sendTelnetParameters;
        private System.Windows.Forms.GroupBox groupBox_APP_IP;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_414;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_411;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox_410;
        private System.Windows.Forms.CheckBox checkBox_417;
        private System.Windows.Forms.GroupBox groupBox_1000;
        private System.Windows.Forms.Label label_1000_hint;
        private System.Windows.Forms.Label label_1000_unit;
        private System.Windows.Forms.NumericUpDown numericUpDown_1000;
        private System.Windows.Forms.GroupBox groupBox_Relais;
        private System.Windows.Forms.RadioButton radioButton_1040_5;
        private System.Windows.Forms.RadioButton radioButton_1040_4;
        private System.Windows.Forms.RadioButton radioButton_1040_3;
        private System.Windows.Forms.RadioButton radioButton_1040_2;
        private System.Windows.Forms.RadioButton radioButton_1040_1;
        private System.Windows.Forms.Label label_1040;
        private System.Windows.Forms.RadioButton radioButton_1040_0;
        private System.Windows.Forms.Label label_PowerThreshold;
        private System.Windows.Forms.Label label_1041_0_unit;
        private System.Windows.Forms.NumericUpDown numericUpDown_1041_0;
        private System.Windows.Forms.Label label_1041_1;
        private System.Windows.Forms.Label label_1041_0;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericUpDown_1041_1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numericUpDown_1042_1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numericUpDown_1042_0;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label_Temp_Threshold;
        private System.Windows.Forms.Button button_sendValues;
        private System.Windows.Forms.GroupBox groupBox_enableSwitch;
        private System.Windows.Forms.CheckBox checkBox_enableSwitch;
        private System.Windows.Forms.Button button_update;
        private System.Windows.Forms.Button button_888;
        private System.Windows.Forms.GroupBox groupBox_FloatThrough;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label_OutputTemp;
		private System.Windows.Forms.NumericUpDown numericUpDown_1647;
		private System.Windows.Forms.CheckBox checkBox_1646;
        private System.Windows.Forms.Button button_SetTime;
        private System.Windows.Forms.ListBox listBox_Devices;
        private System.Windows.Forms.GroupBox groupBox_oneString;
        private System.Windows.Forms.CheckBox checkBox_oneString;
        private System.Windows.Forms.Button button_scanNetwork;
        private System.Windows.Forms.ToolTip errorToolTip;
    }
}
