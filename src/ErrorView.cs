using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WCLogView
{
	/// <summary>
	/// Shows the details of one log entry.
	/// </summary>
	public class ErrorView : System.Windows.Forms.Form
	{
		/// <summary>
		/// Held as passed by the caller and read at _labelnum in ErrorView_Load.
		/// </summary>
		private int						_logcount;
		private String[]				_eventTime;
		private String[]				_eventDate;
		private String[]				_eventUser;
		private String[]				_eventType;
		private String[]				_eventComputer;
		private String[]				_eventDesc;
		private int						_labelnum;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label lblDate;
		private System.Windows.Forms.Label lblTime;
		private System.Windows.Forms.Label lblType;
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.Label lblComputer;
		private System.Windows.Forms.TextBox txtDesc;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only keeps the values; the parsers construct this before any entry exists.
		/// </summary>
		public ErrorView(int logcount, String[] eventTime, String[] eventDate, String[] eventUser, String[] eventType, String[] eventComputer, String[] eventDesc, int labelnum)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			_logcount		= logcount;
			_eventTime		= eventTime;
			_eventDate		= eventDate;
			_eventUser		= eventUser;
			_eventType		= eventType;
			_eventComputer	= eventComputer;
			_eventDesc		= eventDesc;
			_labelnum		= labelnum;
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
			this.btnOK = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblDate = new System.Windows.Forms.Label();
			this.lblTime = new System.Windows.Forms.Label();
			this.lblType = new System.Windows.Forms.Label();
			this.lblUser = new System.Windows.Forms.Label();
			this.lblComputer = new System.Windows.Forms.Label();
			this.txtDesc = new System.Windows.Forms.TextBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(392, 320);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "&OK";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lblComputer);
			this.groupBox1.Controls.Add(this.lblUser);
			this.groupBox1.Controls.Add(this.lblType);
			this.groupBox1.Controls.Add(this.lblTime);
			this.groupBox1.Controls.Add(this.lblDate);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(464, 88);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			// 
			// lblDate
			// 
			this.lblDate.Location = new System.Drawing.Point(16, 16);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new System.Drawing.Size(208, 20);
			this.lblDate.TabIndex = 0;
			this.lblDate.Text = "Date:";
			// 
			// lblTime
			// 
			this.lblTime.Location = new System.Drawing.Point(240, 16);
			this.lblTime.Name = "lblTime";
			this.lblTime.Size = new System.Drawing.Size(208, 20);
			this.lblTime.TabIndex = 1;
			this.lblTime.Text = "Time:";
			// 
			// lblType
			// 
			this.lblType.Location = new System.Drawing.Point(16, 40);
			this.lblType.Name = "lblType";
			this.lblType.Size = new System.Drawing.Size(208, 20);
			this.lblType.TabIndex = 2;
			this.lblType.Text = "Type:";
			// 
			// lblUser
			// 
			this.lblUser.Location = new System.Drawing.Point(240, 40);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(208, 20);
			this.lblUser.TabIndex = 3;
			this.lblUser.Text = "User:";
			// 
			// lblComputer
			// 
			this.lblComputer.Location = new System.Drawing.Point(16, 64);
			this.lblComputer.Name = "lblComputer";
			this.lblComputer.Size = new System.Drawing.Size(432, 20);
			this.lblComputer.TabIndex = 4;
			this.lblComputer.Text = "Computer:";
			// 
			// txtDesc
			// 
			this.txtDesc.Location = new System.Drawing.Point(8, 104);
			this.txtDesc.Multiline = true;
			this.txtDesc.Name = "txtDesc";
			this.txtDesc.ReadOnly = true;
			this.txtDesc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtDesc.Size = new System.Drawing.Size(464, 208);
			this.txtDesc.TabIndex = 2;
			// 
			// ErrorView
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(480, 351);
			this.Controls.Add(this.txtDesc);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ErrorView";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Event Details";
			this.Load += new System.EventHandler(this.ErrorView_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Shows entry _labelnum of _logcount; the arrays are numbered from 1.
		/// </summary>
		private void ErrorView_Load(object sender, System.EventArgs e)
		{
			this.Text			= "Event Details (" + _labelnum + " of " + _logcount + ")";
			lblDate.Text		= "Date: "		+ _eventDate[_labelnum];
			lblTime.Text		= "Time: "		+ _eventTime[_labelnum];
			lblType.Text		= "Type: "		+ _eventType[_labelnum];
			lblUser.Text		= "User: "		+ _eventUser[_labelnum];
			lblComputer.Text	= "Computer: "	+ _eventComputer[_labelnum];
			txtDesc.Text		= _eventDesc[_labelnum];
		}
	}
}
