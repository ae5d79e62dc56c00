using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WCLogView
{
	/// <summary>
	/// Tells the user that the utility is used under its license agreement.
	/// </summary>
	public class Acknowledge : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnAgreement;
		private System.Windows.Forms.Button btnOK;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Acknowledge()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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
			this.label1 = new System.Windows.Forms.Label();
			this.btnAgreement = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(352, 48);
			this.label1.TabIndex = 0;
			this.label1.Text = "This utility is used under the terms of its License Agreement.";
			// 
			// btnAgreement
			// 
			this.btnAgreement.Location = new System.Drawing.Point(16, 72);
			this.btnAgreement.Name = "btnAgreement";
			this.btnAgreement.Size = new System.Drawing.Size(144, 23);
			this.btnAgreement.TabIndex = 2;
			this.btnAgreement.Text = "View License &Agreement";
			this.btnAgreement.Click += new System.EventHandler(this.btnAgreement_Click);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(288, 72);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "&OK";
			// 
			// Acknowledge
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(384, 107);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnAgreement);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Acknowledge";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Acknowledge";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnAgreement_Click(object sender, System.EventArgs e)
		{
			Agreement agreement = new Agreement();
			agreement.ShowDialog();
			agreement.Dispose();
		}
	}
}
