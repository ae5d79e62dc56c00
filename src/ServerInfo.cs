/*
 * A fixed-size dialog that shows server details taken from a string array. The constructor builds
 * the labels, then stores the array; ServerInfo_Load later copies fixed positions of it into the
 * labels, replacing their design-time captions. The OK button closes the form when it is shown
 * with ShowDialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WCLogView
{
	/// <summary>
	/// Shows information about the running server.
	/// </summary>
	public class ServerInfo : System.Windows.Forms.Form
	{
		/// <summary>
		/// Kept as passed in. Load reads indexes 0 and 4 through 12, so it needs at least 13
		/// elements; a null or shorter array throws when the form loads.
		/// </summary>
		private String[]				_serverinfo;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label lblVerBuild;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label lblStarted;
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.Label lblMachine;
		private System.Windows.Forms.Label lblOS;
		private System.Windows.Forms.Label lblOrg;
		private System.Windows.Forms.Label lblPID;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ServerInfo(String[] serverinfo)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			_serverinfo =	serverinfo;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ServerInfo));
			this.btnOK = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblVerBuild = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.lblStarted = new System.Windows.Forms.Label();
			this.lblUser = new System.Windows.Forms.Label();
			this.lblMachine = new System.Windows.Forms.Label();
			this.lblOS = new System.Windows.Forms.Label();
			this.lblOrg = new System.Windows.Forms.Label();
			this.lblPID = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(248, 240);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "&OK";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lblVerBuild);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(560, 40);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			// 
			// lblVerBuild
			// 
			this.lblVerBuild.Location = new System.Drawing.Point(8, 16);
			this.lblVerBuild.Name = "lblVerBuild";
			this.lblVerBuild.Size = new System.Drawing.Size(544, 16);
			this.lblVerBuild.TabIndex = 0;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.lblPID);
			this.groupBox2.Controls.Add(this.lblOrg);
			this.groupBox2.Controls.Add(this.lblOS);
			this.groupBox2.Controls.Add(this.lblMachine);
			this.groupBox2.Controls.Add(this.lblUser);
			this.groupBox2.Controls.Add(this.lblStarted);
			this.groupBox2.Location = new System.Drawing.Point(8, 56);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(560, 168);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			// 
			// lblStarted
			// 
			this.lblStarted.Location = new System.Drawing.Point(16, 16);
			this.lblStarted.Name = "lblStarted";
			this.lblStarted.Size = new System.Drawing.Size(528, 24);
			this.lblStarted.TabIndex = 0;
			this.lblStarted.Text = "Server Started At:";
			// 
			// lblUser
			// 
			this.lblUser.Location = new System.Drawing.Point(16, 40);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(528, 23);
			this.lblUser.TabIndex = 1;
			this.lblUser.Text = "Service Running as User:";
			// 
			// lblMachine
			// 
			this.lblMachine.Location = new System.Drawing.Point(16, 64);
			this.lblMachine.Name = "lblMachine";
			this.lblMachine.Size = new System.Drawing.Size(528, 23);
			this.lblMachine.TabIndex = 2;
			this.lblMachine.Text = "Service Running on Machine:";
			// 
			// lblOS
			// 
			this.lblOS.Location = new System.Drawing.Point(16, 88);
			this.lblOS.Name = "lblOS";
			this.lblOS.Size = new System.Drawing.Size(528, 23);
			this.lblOS.TabIndex = 3;
			this.lblOS.Text = "Operating System:";
			// 
			// lblOrg
			// 
			this.lblOrg.Location = new System.Drawing.Point(16, 112);
			this.lblOrg.Name = "lblOrg";
			this.lblOrg.Size = new System.Drawing.Size(528, 23);
			this.lblOrg.TabIndex = 4;
			this.lblOrg.Text = "Organization Name:";
			// 
			// lblPID
			// 
			this.lblPID.Location = new System.Drawing.Point(16, 136);
			this.lblPID.Name = "lblPID";
			this.lblPID.Size = new System.Drawing.Size(528, 23);
			this.lblPID.TabIndex = 5;
			this.lblPID.Text = "Process ID / Thread ID:";
			// 
			// ServerInfo
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(576, 273);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ServerInfo";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Server Information";
			this.Load += new System.EventHandler(this.ServerInfo_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void ServerInfo_Load(object sender, System.EventArgs e)
		{
			// Example: if [4] is "2.1" and [5] is "37", the label ends "2.1 (Build: 37)".
			lblVerBuild.Text	= "WebConnect Server Version: " + _serverinfo[4] + " (Build: " + _serverinfo[5] + ")";
			lblStarted.Text		= "Server Started At: "			+ _serverinfo[0];
			lblUser.Text		= "Service Running as User: "	+ _serverinfo[6];
			lblMachine.Text		= "Service Running on Machine: "+ _serverinfo[7] + " (IP: " + _serverinfo[8] + ")";
			lblOS.Text			= "Operating System: "			+ _serverinfo[9];
			lblOrg.Text			= "Organization Name: "			+ _serverinfo[10];
			// Joins the two values with " / ", e.g. "1200 / 8".
			lblPID.Text			= "Process ID / Thread ID: "	+ _serverinfo[11] + " / " + _serverinfo[12];

		}
	}
}
