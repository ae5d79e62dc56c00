using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WCLogView
{
	/// <summary>
	/// Asks one question; the caller sets Question and reads Answer.
	/// </summary>
	public class InputBox : System.Windows.Forms.Form
	{
		public System.Windows.Forms.Label Question;
		public System.Windows.Forms.TextBox Answer;
		private System.Windows.Forms.Button btnOK;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public InputBox()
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
			this.Question = new System.Windows.Forms.Label();
			this.Answer = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// Question
			// 
			this.Question.Location = new System.Drawing.Point(16, 16);
			this.Question.Name = "Question";
			this.Question.Size = new System.Drawing.Size(352, 20);
			this.Question.TabIndex = 0;
			// 
			// Answer
			// 
			this.Answer.Location = new System.Drawing.Point(16, 40);
			this.Answer.Name = "Answer";
			this.Answer.Size = new System.Drawing.Size(352, 20);
			this.Answer.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(288, 72);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "&OK";
			// 
			// InputBox
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(384, 107);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.Answer);
			this.Controls.Add(this.Question);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InputBox";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
