/*
 * Presents a dialog for choosing a serial port and its line settings, saves the choices through
 * MyRegistry and hands them to other code. The constructor fills the lists with fixed choices and
 * defaults, then reapplies the values saved under the name fields. Pressing Ok, or closing the
 * form, writes the current selections back and hides the dialog. Speed, data bits, parity and stop
 * bits are saved as list positions, not values, so the list order set in the constructor must stay
 * in step with saved data. The getter methods turn the current selections into numbers or a
 * settings string.
 */
using System;
using System.IO.Ports;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace CsharpApplication
{
	public class CommOptions : Form
	{
		/// <summary>
		/// Numeric codes saved for the echo and flow-control radio buttons; the constructor and
		/// butok_Click map them to and from the buttons.
		/// </summary>
		public const int ECHO_OFF = 0;
		public const int ECHO_ON  = 1;
		public const int FLOW_NONE = 0;
		public const int FLOW_XON_XOFF = 1;
		public const int FLOW_RTS_CTS = 2;
		public const int FLOW_XON_RTS = 3;

		private System.IO.Ports.SerialPort comm;
		private System.Windows.Forms.GroupBox gbCommOpts;
		private System.Windows.Forms.Button butok;
		private System.Windows.Forms.Label lcp;
		private System.Windows.Forms.ComboBox cbPort;
		private System.Windows.Forms.GroupBox gbspeed;
		private System.Windows.Forms.ComboBox cbSpeed;
		private System.Windows.Forms.GroupBox gbEcho;
		private System.Windows.Forms.GroupBox gbCnnPrefs;
        private System.Windows.Forms.GroupBox gbFlow;
		private System.Windows.Forms.Label ldatabits;
		private System.Windows.Forms.Label lparity;
		private System.Windows.Forms.Label lstopbits;
		private System.Windows.Forms.ComboBox cbDataBits;
        private System.Windows.Forms.ComboBox cbParity;
        private System.Windows.Forms.ComboBox cbStopBits;
        private System.Windows.Forms.RadioButton rbFlowNone;
        private System.Windows.Forms.RadioButton rbXonXoff;
        private System.Windows.Forms.RadioButton rbRtsCts;
        private System.Windows.Forms.RadioButton rbXonRts;
		private System.Windows.Forms.RadioButton rbEchoOff;
        private System.Windows.Forms.RadioButton rbEchoOn;

		private System.ComponentModel.IContainer components; // Required designer variable.

		/// <summary>
		/// Value names under which each setting is read and written through MyRegistry.
		/// </summary>
		public string CommPortStr = "CommPort";
		public string BaudRateStr = "BaudRate";
		public string ParityStr = "Parity";
		public string StopBitsStr = "StopBits";
		public string DataBitsStr = "DataBits";
        public string EchoStr = "Echo";
        public string FlowCtrlStr = "FlowCtrl";


		private MyRegistry myreg;

		public CommOptions()
		{
			InitializeComponent();

			myreg = new MyRegistry();

			// Ports are listed once, at construction; the first one is selected if any exist.
			foreach (string s  in SerialPort.GetPortNames())
			{
			    cbPort.Items.Add(s);
            }
            if (cbPort.Items.Count > 0)
                cbPort.SelectedIndex = 0;

            cbSpeed.Items.Add("110");
            cbSpeed.Items.Add("300");
            cbSpeed.Items.Add("600");
            cbSpeed.Items.Add("1200");
            cbSpeed.Items.Add("2400");
            cbSpeed.Items.Add("4800");
            cbSpeed.Items.Add("9600");
            cbSpeed.Items.Add("14400");
            cbSpeed.Items.Add("19200");
            cbSpeed.Items.Add("28800");
            cbSpeed.Items.Add("38400");
            cbSpeed.Items.Add("56000");
            cbSpeed.Items.Add("57600");
            cbSpeed.Items.Add("115200");
            cbSpeed.Items.Add("128000");
            cbSpeed.Items.Add("256000");
			// Index 6 is "9600". Saved settings hold such indices, so inserting or reordering
			// entries changes what saved values restore to.
			cbSpeed.SelectedIndex = 6;

            cbDataBits.Items.Add("4");
            cbDataBits.Items.Add("5");
            cbDataBits.Items.Add("6");
            cbDataBits.Items.Add("7");
            cbDataBits.Items.Add("8");
            // Index 4 is "8".
            cbDataBits.SelectedIndex = 4;

            // These texts match the member names of System.IO.Ports.Parity, which getParity relies
            // on; getSettings uses their first letter.
            cbParity.Items.Add("Even");
            cbParity.Items.Add("Odd");
            cbParity.Items.Add("None");
            cbParity.Items.Add("Mark");
            cbParity.Items.Add("Space");
            // Index 2 is "None".
            cbParity.SelectedIndex = 2;

            cbStopBits.Items.Add("1");
            cbStopBits.Items.Add("1.5");
            cbStopBits.Items.Add("2");
            cbStopBits.SelectedIndex = 0;

			// Restore previous COM port setup

			string cp = myreg.getString(CommPortStr);
			string speed = myreg.getString(BaudRateStr);
			string parity = myreg.getString(ParityStr);
			string stopbits = myreg.getString(StopBitsStr);
			string databits = myreg.getString(DataBitsStr);
            string echoval = myreg.getString(EchoStr);
            string ctrlflow = myreg.getString(FlowCtrlStr);

			// A parse failure or an out-of-range index throws here, shows a message and leaves
			// every later setting at its default. For example, a bad speed stops data bits,
			// parity, stop bits, echo and flow from being restored.
			try{
				if(cp.Length > 0){
				    // Selects each port in turn and stops at the match; if the saved port no
				    // longer exists, the last port stays selected.
				    int i = 0;
				    System.Array arr = SerialPort.GetPortNames();
				    foreach (string s in arr)
                    {
					    cbPort.SelectedIndex = i;
					    if (s.Equals(cp)) break;
					    i++;
				    }
				}

				// Stored values are list indices as written by butok_Click, so "6" restores 9600.
				if(speed.Length > 0)
					cbSpeed.SelectedIndex = Int32.Parse(speed);
				if(databits.Length > 0)
					cbDataBits.SelectedIndex = Int32.Parse(databits);
				if(parity.Length > 0)
					cbParity.SelectedIndex = Int32.Parse(parity);
				if(stopbits.Length > 0)
					cbStopBits.SelectedIndex = Int32.Parse(stopbits);
	
				if(echoval.Length > 0){
					// Unknown codes match no case and leave the designer default checked.
					switch(Int32.Parse(echoval)){
						case CommOptions.ECHO_OFF: rbEchoOff.Checked = true; break;
						case CommOptions.ECHO_ON : rbEchoOn.Checked = true; break;
					}
				}
	
				if(ctrlflow.Length > 0){
					switch(Int32.Parse(ctrlflow)){
	                    case CommOptions.FLOW_NONE: rbFlowNone.Checked = true; break;
						case CommOptions.FLOW_XON_XOFF: rbXonXoff.Checked = true; break;
						case CommOptions.FLOW_RTS_CTS: rbRtsCts.Checked = true; break;
						case CommOptions.FLOW_XON_RTS: rbXonRts.Checked = true; break;
					}
				}

			}
			catch (Exception e)
			{
				MessageBox.Show("COM Port Options: "+e.Message);
			}
		}


		/**
		 * Clean up any resources being used.
		 */
		protected override void Dispose( bool disposing )
		{
			// components also owns the SerialPort created in InitializeComponent, so that port is
			// disposed here too.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/**
		 * Required method for Designer support - do not modify
		 * the contents of this method with the code editor.
		 */
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.comm = new System.IO.Ports.SerialPort(this.components);
            this.gbCommOpts = new System.Windows.Forms.GroupBox();
            this.gbFlow = new System.Windows.Forms.GroupBox();
            this.rbXonRts = new System.Windows.Forms.RadioButton();
            this.rbRtsCts = new System.Windows.Forms.RadioButton();
            this.rbXonXoff = new System.Windows.Forms.RadioButton();
            this.rbFlowNone = new System.Windows.Forms.RadioButton();
            this.gbCnnPrefs = new System.Windows.Forms.GroupBox();
            this.cbStopBits = new System.Windows.Forms.ComboBox();
            this.cbParity = new System.Windows.Forms.ComboBox();
            this.cbDataBits = new System.Windows.Forms.ComboBox();
            this.lstopbits = new System.Windows.Forms.Label();
            this.lparity = new System.Windows.Forms.Label();
            this.ldatabits = new System.Windows.Forms.Label();
            this.gbEcho = new System.Windows.Forms.GroupBox();
            this.rbEchoOn = new System.Windows.Forms.RadioButton();
            this.rbEchoOff = new System.Windows.Forms.RadioButton();
            this.gbspeed = new System.Windows.Forms.GroupBox();
            this.cbSpeed = new System.Windows.Forms.ComboBox();
            this.cbPort = new System.Windows.Forms.ComboBox();
            this.lcp = new System.Windows.Forms.Label();
            this.butok = new System.Windows.Forms.Button();
            this.gbCommOpts.SuspendLayout();
            this.gbFlow.SuspendLayout();
            this.gbCnnPrefs.SuspendLayout();
            this.gbEcho.SuspendLayout();
            this.gbspeed.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbCommOpts
            // 
            this.gbCommOpts.Controls.Add(this.gbFlow);
            this.gbCommOpts.Controls.Add(this.gbCnnPrefs);
            this.gbCommOpts.Controls.Add(this.gbEcho);
            this.gbCommOpts.Controls.Add(this.gbspeed);
            this.gbCommOpts.Controls.Add(this.cbPort);
            this.gbCommOpts.Controls.Add(this.lcp);
            this.gbCommOpts.Location = new System.Drawing.Point(8, 8);
            this.gbCommOpts.Name = "gbCommOpts";
            this.gbCommOpts.Size = new System.Drawing.Size(312, 280);
            this.gbCommOpts.TabIndex = 0;
            this.gbCommOpts.TabStop = false;
            // 
            // gbFlow
            // 
            this.gbFlow.Controls.Add(this.rbXonRts);
            this.gbFlow.Controls.Add(this.rbRtsCts);
            this.gbFlow.Controls.Add(this.rbXonXoff);
            this.gbFlow.Controls.Add(this.rbFlowNone);
            this.gbFlow.Location = new System.Drawing.Point(184, 136);
            this.gbFlow.Name = "gbFlow";
            this.gbFlow.Size = new System.Drawing.Size(112, 120);
            this.gbFlow.TabIndex = 7;
            this.gbFlow.TabStop = false;
            this.gbFlow.Text = "Flow Control";
            // 
            // rbXonRts
            // 
            this.rbXonRts.Location = new System.Drawing.Point(16, 96);
            this.rbXonRts.Name = "rbXonRts";
            this.rbXonRts.Size = new System.Drawing.Size(72, 16);
            this.rbXonRts.TabIndex = 3;
            this.rbXonRts.Text = "Xon/RTS";
            // 
            // rbRtsCts
            // 
            this.rbRtsCts.Location = new System.Drawing.Point(16, 72);
            this.rbRtsCts.Name = "rbRtsCts";
            this.rbRtsCts.Size = new System.Drawing.Size(72, 16);
            this.rbRtsCts.TabIndex = 2;
            this.rbRtsCts.Text = "RTS/CTS";
            // 
            // rbXonXoff
            // 
            this.rbXonXoff.Location = new System.Drawing.Point(16, 48);
            this.rbXonXoff.Name = "rbXonXoff";
            this.rbXonXoff.Size = new System.Drawing.Size(72, 16);
            this.rbXonXoff.TabIndex = 1;
            this.rbXonXoff.Text = "Xon/Xoff";
            // 
            // rbFlowNone
            // 
            this.rbFlowNone.Checked = true;
            this.rbFlowNone.Location = new System.Drawing.Point(16, 24);
            this.rbFlowNone.Name = "rbFlowNone";
            this.rbFlowNone.Size = new System.Drawing.Size(72, 16);
            this.rbFlowNone.TabIndex = 0;
            this.rbFlowNone.TabStop = true;
            this.rbFlowNone.Text = "None";
            // 
            // gbCnnPrefs
            // 
            this.gbCnnPrefs.Controls.Add(this.cbStopBits);
            this.gbCnnPrefs.Controls.Add(this.cbParity);
            this.gbCnnPrefs.Controls.Add(this.cbDataBits);
            this.gbCnnPrefs.Controls.Add(this.lstopbits);
            this.gbCnnPrefs.Controls.Add(this.lparity);
            this.gbCnnPrefs.Controls.Add(this.ldatabits);
            this.gbCnnPrefs.Location = new System.Drawing.Point(16, 136);
            this.gbCnnPrefs.Name = "gbCnnPrefs";
            this.gbCnnPrefs.Size = new System.Drawing.Size(160, 120);
            this.gbCnnPrefs.TabIndex = 6;
            this.gbCnnPrefs.TabStop = false;
            this.gbCnnPrefs.Text = "Connection Preferences";
            // 
            // cbStopBits
            // 
            this.cbStopBits.Location = new System.Drawing.Point(80, 88);
            this.cbStopBits.Name = "cbStopBits";
            this.cbStopBits.Size = new System.Drawing.Size(56, 21);
            this.cbStopBits.TabIndex = 5;
            // 
            // cbParity
            // 
            this.cbParity.Location = new System.Drawing.Point(80, 56);
            this.cbParity.Name = "cbParity";
            this.cbParity.Size = new System.Drawing.Size(56, 21);
            this.cbParity.TabIndex = 4;
            // 
            // cbDataBits
            // 
            this.cbDataBits.Location = new System.Drawing.Point(80, 24);
            this.cbDataBits.Name = "cbDataBits";
            this.cbDataBits.Size = new System.Drawing.Size(56, 21);
            this.cbDataBits.TabIndex = 3;
            // 
            // lstopbits
            // 
            this.lstopbits.Location = new System.Drawing.Point(16, 93);
            this.lstopbits.Name = "lstopbits";
            this.lstopbits.Size = new System.Drawing.Size(56, 16);
            this.lstopbits.TabIndex = 2;
            this.lstopbits.Text = "Stop Bits:";
            // 
            // lparity
            // 
            this.lparity.Location = new System.Drawing.Point(16, 61);
            this.lparity.Name = "lparity";
            this.lparity.Size = new System.Drawing.Size(56, 16);
            this.lparity.TabIndex = 1;
            this.lparity.Text = "Parity:";
            // 
            // ldatabits
            // 
            this.ldatabits.Location = new System.Drawing.Point(16, 29);
            this.ldatabits.Name = "ldatabits";
            this.ldatabits.Size = new System.Drawing.Size(56, 16);
            this.ldatabits.TabIndex = 0;
            this.ldatabits.Text = "Data Bits:";
            // 
            // gbEcho
            // 
            this.gbEcho.Controls.Add(this.rbEchoOn);
            this.gbEcho.Controls.Add(this.rbEchoOff);
            this.gbEcho.Location = new System.Drawing.Point(184, 64);
            this.gbEcho.Name = "gbEcho";
            this.gbEcho.Size = new System.Drawing.Size(112, 56);
            this.gbEcho.TabIndex = 5;
            this.gbEcho.TabStop = false;
            this.gbEcho.Text = "Echo";
            // 
            // rbEchoOn
            // 
            this.rbEchoOn.Location = new System.Drawing.Point(64, 24);
            this.rbEchoOn.Name = "rbEchoOn";
            this.rbEchoOn.Size = new System.Drawing.Size(40, 24);
            this.rbEchoOn.TabIndex = 1;
            this.rbEchoOn.Text = "On";
            // 
            // rbEchoOff
            // 
            this.rbEchoOff.Checked = true;
            this.rbEchoOff.Location = new System.Drawing.Point(16, 24);
            this.rbEchoOff.Name = "rbEchoOff";
            this.rbEchoOff.Size = new System.Drawing.Size(40, 24);
            this.rbEchoOff.TabIndex = 0;
            this.rbEchoOff.TabStop = true;
            this.rbEchoOff.Text = "Off";
            this.rbEchoOff.CheckedChanged += new System.EventHandler(this.rbEchoOff_CheckedChanged);
            // 
            // gbspeed
            // 
            this.gbspeed.Controls.Add(this.cbSpeed);
            this.gbspeed.Location = new System.Drawing.Point(16, 64);
            this.gbspeed.Name = "gbspeed";
            this.gbspeed.Size = new System.Drawing.Size(160, 56);
            this.gbspeed.TabIndex = 4;
            this.gbspeed.TabStop = false;
            this.gbspeed.Text = "Port Speed";
            // 
            // cbSpeed
            // 
            this.cbSpeed.Location = new System.Drawing.Point(56, 24);
            this.cbSpeed.Name = "cbSpeed";
            this.cbSpeed.Size = new System.Drawing.Size(80, 21);
            this.cbSpeed.TabIndex = 0;
            // 
            // cbPort
            // 
            this.cbPort.Location = new System.Drawing.Point(72, 24);
            this.cbPort.Name = "cbPort";
            this.cbPort.Size = new System.Drawing.Size(80, 21);
            this.cbPort.TabIndex = 3;
            // 
            // lcp
            // 
            this.lcp.Location = new System.Drawing.Point(24, 29);
            this.lcp.Name = "lcp";
            this.lcp.Size = new System.Drawing.Size(32, 16);
            this.lcp.TabIndex = 0;
            this.lcp.Text = "Port";
            // 
            // butok
            // 
            this.butok.Location = new System.Drawing.Point(240, 296);
            this.butok.Name = "butok";
            this.butok.Size = new System.Drawing.Size(64, 24);
            this.butok.TabIndex = 1;
            this.butok.Text = "Ok";
            this.butok.Click += new System.EventHandler(this.butok_Click);
            // 
            // CommOptions
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(328, 326);
            this.Controls.Add(this.butok);
            this.Controls.Add(this.gbCommOpts);
            this.MaximizeBox = false;
            this.Name = "CommOptions";
            this.Text = "COM Port Options";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Closing);
            this.gbCommOpts.ResumeLayout(false);
            this.gbFlow.ResumeLayout(false);
            this.gbCnnPrefs.ResumeLayout(false);
            this.gbEcho.ResumeLayout(false);
            this.gbspeed.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private void rbEchoOff_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void butok_Click(object sender, System.EventArgs e)
		{
			// A separate instance from the myreg field, used only for writing.
			MyRegistry myreg = new MyRegistry();

			try {
				// The port is saved by its text, while the lists below are saved as indices.
				string cp = cbPort.Text;
				string speed = cbSpeed.SelectedIndex.ToString();
				string databits = cbDataBits.SelectedIndex.ToString();
				string parity = cbParity.SelectedIndex.ToString();
				string stopbits = cbStopBits.SelectedIndex.ToString();
				
				string echoval; 
				// Stays ECHO_OFF if neither button is checked; flow control likewise stays
				// FLOW_NONE.
				int val = CommOptions.ECHO_OFF;
				if(rbEchoOff.Checked) val = CommOptions.ECHO_OFF;
                else if (rbEchoOn.Checked) val = CommOptions.ECHO_ON;
				echoval = val.ToString();
	
				string ctrlflow;
				val = CommOptions.FLOW_NONE;
                if (rbFlowNone.Checked) val = CommOptions.FLOW_NONE;
				else if(rbXonXoff.Checked) val = CommOptions.FLOW_XON_XOFF;
				else if(rbRtsCts.Checked) val = CommOptions.FLOW_RTS_CTS;
				else if(rbXonRts.Checked) val = CommOptions.FLOW_XON_RTS;
				ctrlflow = val.ToString();

				// Update registry

				myreg.setString(CommPortStr,cp);
				myreg.setString(BaudRateStr,speed);
				myreg.setString(ParityStr,parity);
				myreg.setString(StopBitsStr,stopbits);
				myreg.setString(DataBitsStr,databits);
				myreg.setString(EchoStr,echoval);
				myreg.setString(FlowCtrlStr,ctrlflow);
			}
			catch (Exception ex)
			{
				MessageBox.Show("COM Port Options: "+ex.Message);
			}
			// Hides rather than closes, so the form and its selections remain available to the
			// getters.
			this.Hide();
		}

		/// <summary>
		/// Returns the saved value, not the current list selection; the two can differ until Ok is
		/// pressed.
		/// </summary>
		public string getCommPort() {
			return myreg.getString(CommPortStr);
		}

		/// <summary>
		/// With the defaults this builds "9600,n,8,1"; a stop-bits choice of 1.5 appears as "1.5".
		/// Every list must have a selection, or SelectedItem is null.
		/// </summary>
		public string getSettings() {
			string comsetting = "";
		    comsetting = comsetting + cbSpeed.SelectedItem.ToString() + ",";
		    comsetting = comsetting + cbParity.SelectedItem.ToString().Substring(0, 1).ToLower() + ",";
		    comsetting = comsetting + cbDataBits.SelectedItem.ToString() + ",";
		    comsetting = comsetting + cbStopBits.SelectedItem.ToString();
		    return comsetting;
		}

		// Get methods for use outside of this object.

		public int getSpeed() {
			return Int32.Parse(cbSpeed.SelectedItem.ToString());
		}

		public short getDataBits() {
			return Int16.Parse(cbDataBits.SelectedItem.ToString());
		}

		public short getParity() {
            // The list text is parsed as a Parity member name and returned as that member's
            // numeric value.
            return (short)(Parity)Enum.Parse(typeof(Parity), cbParity.SelectedItem.ToString());
		}

		public short getStopBits() {
			// "1.5" cannot be parsed as an integer, so it maps to the enum value; "1" and "2"
			// parse to numbers equal to StopBits.One and StopBits.Two.
			if (cbStopBits.SelectedItem.ToString() == "1.5") return (short)StopBits.OnePointFive;
			return Int16.Parse(cbStopBits.SelectedItem.ToString());
		}

		private void Form_Closing(object sender, FormClosingEventArgs e)
		{
			// Saves on every close, including the window's close button, and runs the same hide
			// step.
			butok_Click(sender,e);
		}
    }
}
