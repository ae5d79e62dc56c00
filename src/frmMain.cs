/*
 * Shows the log files of a server service in a list, either on this machine or on another server
 * reached through its administrative share. GetLocalVer or the connect handler work out the
 * service folder from the registry ImagePath; SelectionChanged builds the six log paths from it,
 * copies the chosen file into the user profile folder, puts its text in the hidden logBox and
 * hands off to one of four parsers. Each parser refills the list view and six parallel event
 * arrays, which ErrorView receives on double-click. serverlocation has to be set before
 * SelectionChanged runs, and the header fields in serverinfo are captured only while sysinfodone
 * is false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using System.Diagnostics;
using java.util.zip;
using System.Management;
using System.Security.Principal;
using System.Threading;

namespace WCLogView
{
    /// <summary>
    /// Main window; it owns all parsed log data as public arrays and fields that the detail and
    /// server-information dialogs receive as constructor arguments.
    /// </summary>
    public class frmMain : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.ComboBox cboLog;
        /// <summary>
        /// Hidden text box used as a buffer: SelectionChanged puts the whole log text here, and
        /// every parser splits it again through its Lines property.
        /// </summary>
        public System.Windows.Forms.TextBox logBox;
		private System.Windows.Forms.Button btnRefresh;
		private System.Windows.Forms.ComboBox cboType;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ColumnHeader listTime;
		private System.Windows.Forms.ColumnHeader listDate;
		private System.Windows.Forms.ColumnHeader listType;
		private System.Windows.Forms.ColumnHeader listLog;
		private System.Windows.Forms.ListView listViewer;
		private System.Windows.Forms.ColumnHeader listNumber;
		private System.Windows.Forms.Button btnNotepad;
		private System.Windows.Forms.Button btnSInfo;
		/// <summary>
		/// Thirteen header values taken from the top of a standard log by Parse_Log, indexes 0 to
		/// 12, and passed to the ServerInfo dialog.
		/// </summary>
		public string[] serverinfo = new string[13];

		public static ErrorView ev;
		/// <summary>
		/// Holds the whole text of the most recently loaded log copy before it is placed in logBox.
		/// </summary>
		public string work = "work";
		/// <summary>
		/// Parallel arrays, one slot per parsed entry; parsers increment logcount before writing,
		/// so slot 0 stays unused and 32765 entries fit.
		/// </summary>
		public string[] eventTime = new string[32766];
		public string[] eventDate = new string[32766];
		public string[] eventUser = new string[32766];
		public string[] eventType = new string[32766];
		public string[] eventComputer = new string[32766];
		public string[] eventDesc = new string[32766];

		/// <summary>
		/// One-based position of the double-clicked list row, passed to ErrorView as the entry to
		/// show.
		/// </summary>
		public int labelnum = 0;
		/// <summary>
		/// Number of entries written by the last parser run; it is also the highest filled index in
		/// the event arrays.
		/// </summary>
		public int logcount = 0;
		/// <summary>
		/// Entry count of the previous parse, saved by each parser before logcount is reset to
		/// zero.
		/// </summary>
		public int total = 0;
        /// <summary>
        /// Once true, Parse_Log skips the header scan; the connect handler clears it so a newly
        /// chosen server's header is read again.
        /// </summary>
        private bool sysinfodone = false;
        /// <summary>
        /// Full paths of the six logs, in the same order as the cboLog entries, so
        /// cboLog.SelectedIndex indexes straight into it.
        /// </summary>
        private string[] logfile = new string[6];
        /// <summary>
        /// Folder the logs are read from: a local folder, or a UNC path for a remote server.
        /// </summary>
        private string curpath = string.Empty;
		private Button btnSend;		
		/// <summary>
		/// Service folder worked out from the ImagePath registry value, without the leading quote
		/// character and the executable name.
		/// </summary>
		private String serverlocation = String.Empty;
        /// <summary>
        /// Files packed into the ZIP; btnSend_Click points it at the logfile array itself.
        /// </summary>
        private string[] zipFiles = new string[6];

        /// <summary>
        /// Stays true after valid credentials are entered, so later remote connections skip the
        /// prompt until a connection fails.
        /// </summary>
        private bool credset = false;
        private string usercred;
        private string passcred;
        private string domaincred;
        /// <summary>
        /// Service folder on the remote server with the drive colon replaced by "$", for example
        /// "D$\Apps\Srv", so it can follow a server name in a UNC path.
        /// </summary>
        private string remoteloc = String.Empty;
        /// <summary>
        /// Server being viewed; SelectionChanged upper-cases it and compares it with "LOCALHOST" to
        /// choose between a local path and a UNC path.
        /// </summary>
        private string curserver = "LOCALHOST";

        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Label label3;
        private Label lblServer;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmMain()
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
				if ( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.cboLog = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnExit = new System.Windows.Forms.Button();
            this.logBox = new System.Windows.Forms.TextBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.listViewer = new System.Windows.Forms.ListView();
            this.listNumber = new System.Windows.Forms.ColumnHeader();
            this.listDate = new System.Windows.Forms.ColumnHeader();
            this.listTime = new System.Windows.Forms.ColumnHeader();
            this.listType = new System.Windows.Forms.ColumnHeader();
            this.listLog = new System.Windows.Forms.ColumnHeader();
            this.btnNotepad = new System.Windows.Forms.Button();
            this.btnSInfo = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnConnect = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.lblServer = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(696, 50);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // cboLog
            // 
            this.cboLog.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLog.Items.AddRange(new object[] {
            "WebConnect Server Log",
            "WebConnect Server Starter Log",
            "ComPortal Log",
            "WebConnect Server Error Log",
            "WebConnect Server System Info Log",
            "WebConnect Server Communication Log"});
            this.cboLog.Location = new System.Drawing.Point(56, 64);
            this.cboLog.Name = "cboLog";
            this.cboLog.Size = new System.Drawing.Size(224, 21);
            this.cboLog.TabIndex = 2;
            this.cboLog.SelectedIndexChanged += new System.EventHandler(this.cboLog_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(8, 88);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(672, 8);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 23);
            this.label1.TabIndex = 4;
            this.label1.Text = "Log:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(624, 123);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(56, 23);
            this.btnExit.TabIndex = 7;
            this.btnExit.Text = "E&xit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // logBox
            // 
            this.logBox.Location = new System.Drawing.Point(0, 480);
            this.logBox.Multiline = true;
            this.logBox.Name = "logBox";
            this.logBox.ReadOnly = true;
            this.logBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.logBox.Size = new System.Drawing.Size(8, 8);
            this.logBox.TabIndex = 6;
            this.logBox.Visible = false;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(130, 123);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.TabIndex = 5;
            this.btnRefresh.Text = "&Refresh Log";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // cboType
            // 
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.Items.AddRange(new object[] {
            "All Events"});
            this.cboType.Location = new System.Drawing.Point(343, 64);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(224, 21);
            this.cboType.TabIndex = 3;
            this.cboType.SelectedIndexChanged += new System.EventHandler(this.cboType_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(297, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 16);
            this.label2.TabIndex = 10;
            this.label2.Text = "Filter:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // listViewer
            // 
            this.listViewer.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listViewer.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.listNumber,
            this.listDate,
            this.listTime,
            this.listType,
            this.listLog});
            this.listViewer.FullRowSelect = true;
            this.listViewer.HoverSelection = true;
            this.listViewer.Location = new System.Drawing.Point(8, 152);
            this.listViewer.MultiSelect = false;
            this.listViewer.Name = "listViewer";
            this.listViewer.Size = new System.Drawing.Size(672, 336);
            this.listViewer.TabIndex = 1;
            this.listViewer.UseCompatibleStateImageBehavior = false;
            this.listViewer.View = System.Windows.Forms.View.Details;
            this.listViewer.DoubleClick += new System.EventHandler(this.listViewer_DoubleClick);
            // 
            // listNumber
            // 
            this.listNumber.Text = "#";
            this.listNumber.Width = 43;
            // 
            // listDate
            // 
            this.listDate.Text = "Date";
            this.listDate.Width = 68;
            // 
            // listTime
            // 
            this.listTime.Text = "Time";
            // 
            // listType
            // 
            this.listType.Text = "Type";
            this.listType.Width = 76;
            // 
            // listLog
            // 
            this.listLog.Text = "Log";
            this.listLog.Width = 401;
            // 
            // btnNotepad
            // 
            this.btnNotepad.Location = new System.Drawing.Point(592, 64);
            this.btnNotepad.Name = "btnNotepad";
            this.btnNotepad.Size = new System.Drawing.Size(88, 23);
            this.btnNotepad.TabIndex = 6;
            this.btnNotepad.Text = "&Open Log File";
            this.btnNotepad.Click += new System.EventHandler(this.btnNotepad_Click);
            // 
            // btnSInfo
            // 
            this.btnSInfo.Location = new System.Drawing.Point(12, 123);
            this.btnSInfo.Name = "btnSInfo";
            this.btnSInfo.Size = new System.Drawing.Size(112, 23);
            this.btnSInfo.TabIndex = 4;
            this.btnSInfo.Text = "Server &Information";
            this.btnSInfo.Click += new System.EventHandler(this.btnSInfo_Click);
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(211, 123);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(192, 23);
            this.btnSend.TabIndex = 11;
            this.btnSend.Text = "&Prepare Logs for Lorsalia Support";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(409, 123);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(167, 23);
            this.btnConnect.TabIndex = 12;
            this.btnConnect.Text = "Connect to Another Server";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 104);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(81, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "Viewing Server:";
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = true;
            this.lblServer.Location = new System.Drawing.Point(130, 104);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(71, 13);
            this.lblServer.TabIndex = 14;
            this.lblServer.Text = "LOCALHOST";
            // 
            // frmMain
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(690, 497);
            this.Controls.Add(this.lblServer);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnSInfo);
            this.Controls.Add(this.btnNotepad);
            this.Controls.Add(this.listViewer);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cboType);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.logBox);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cboLog);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WebConnect v5.x Log Viewer Utility";
            this.Load += new System.EventHandler(this.frmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// STAThread above is required by Windows Forms; Run keeps the message loop going until
			// the main form closes or Application.Exit is called.
			Application.Run(new frmMain());
		}//End Main


		#region Events

        /// <summary>
        /// Allows for the current user to exit the application.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void btnExit_Click(object sender, System.EventArgs e)
		{			
			Application.Exit();	
		}//End btnExit_Click


        /// <summary>
        /// Loads on start of application.
        /// </summary>
        private void frmMain_Load(object sender, System.EventArgs e)
		{
            // Must run before the first SelectionChanged, because the local log paths are built
            // from the serverlocation it sets.
            GetLocalVer();
            // A missing service key has closed the form through Application.Exit; a dialog shown
            // now would take the quit message and keep the program running.
            if (IsDisposed) return;
			// The modal acknowledgement dialog appears before any log is loaded; logs load only
			// after it closes.
			Acknowledge ack = new Acknowledge();
			ack.ShowDialog();
			// Changing the index from -1 raises cboLog_SelectedIndexChanged, which resets the
			// filter and loads the first log; the filter change can also raise
			// cboType_SelectedIndexChanged, so the log may be parsed more than once at start.
			cboLog.SelectedIndex = 0;
			cboType.SelectedIndex = 0;
		}//End frmMain_Load

        #region GetLocalVer
        //Sets some values for what is needed if the server IIS is local to the server.
        private void GetLocalVer()
        {
            try
            {
                RegistryKey rKey;
                // Looks for the 5.6 service key first and falls back to 5.5; a null result means
                // the key is absent or cannot be opened.
                rKey = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Services\\PowerTerm WebConnect Server 5.6");
                if (rKey == null)
                {
                    rKey = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Services\\PowerTerm WebConnect Server 5.5");
                    if (rKey == null)
                    {
                        MessageBox.Show("PowerTerm WebConnect 5.x is not installed on this server.", "WebConnect Not Found");
                        // Exit does not end this method; rKey is still null, so the ImagePath read
                        // below throws and the empty catch swallows it, leaving serverlocation
                        // unchanged.
                        Application.Exit();
                    }
                }
                curserver = "LOCALHOST";
                // Example: a quoted "\"C:/Apps/Srv/PtServer.exe\"" becomes
                // "\"C:\Apps\Srv\PtServer.exe\"", and Substring(1, 11) keeps "C:\Apps\Srv" by
                // dropping the first character and everything from the last backslash.
                serverlocation = rKey.GetValue("ImagePath").ToString();
                serverlocation = serverlocation.Replace("/", "\\");
                serverlocation = serverlocation.Substring(1, serverlocation.LastIndexOf("\\") - 1);
                curpath = serverlocation;
            }
            catch { }
        }//End GetLocalVer
        #endregion

        /// <summary>
        /// When a log type is selected, the files filter should be updated to reflect the type of log being viewed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void cboLog_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Resets the filter to "All Events" before the list is rebuilt, so a filter index from
			// the previous log is not applied to a log that lacks it.
			cboType.SelectedIndex = 0;
			if (cboLog.SelectedIndex == 0)
			{
				cboType.Items[0] = "All Events";
				// Only the standard server log (index 0) gets the three extra filters that
				// Parse_Log checks as cboType indexes 1 to 3.
				cboType.Items.Add("General Server Logs");
				cboType.Items.Add("Login Events");
				cboType.Items.Add("Logout Events");
			}
			else if (cboLog.SelectedIndex == 1)
			{
				cboType.Items[0] = "All Events";
				// Items are removed from the highest index down so that each RemoveAt still finds
				// its item after the earlier removals.
				if (cboType.Items.Count > 3) cboType.Items.RemoveAt(3);
				if (cboType.Items.Count > 2) cboType.Items.RemoveAt(2);
				if (cboType.Items.Count > 1) cboType.Items.RemoveAt(1);
			}
			else if (cboLog.SelectedIndex == 2)
			{
				cboType.Items[0] = "All Events";
				if (cboType.Items.Count > 3) cboType.Items.RemoveAt(3);
				if (cboType.Items.Count > 2) cboType.Items.RemoveAt(2);
				if (cboType.Items.Count > 1) cboType.Items.RemoveAt(1);
			}
			else if (cboLog.SelectedIndex == 3)
			{
				cboType.Items[0] = "All Events";
				if (cboType.Items.Count > 3) cboType.Items.RemoveAt(3);
				if (cboType.Items.Count > 2) cboType.Items.RemoveAt(2);
				if (cboType.Items.Count > 1) cboType.Items.RemoveAt(1);
			}
			else if (cboLog.SelectedIndex == 4)
			{
				cboType.Items[0] = "All Events";
				if (cboType.Items.Count > 3) cboType.Items.RemoveAt(3);
				if (cboType.Items.Count > 2) cboType.Items.RemoveAt(2);
				if (cboType.Items.Count > 1) cboType.Items.RemoveAt(1);
			}
			else if (cboLog.SelectedIndex == 5)
			{
				cboType.Items[0] = "All Events";
				if (cboType.Items.Count > 3) cboType.Items.RemoveAt(3);
				if (cboType.Items.Count > 2) cboType.Items.RemoveAt(2);
				if (cboType.Items.Count > 1) cboType.Items.RemoveAt(1);
			}
		// Reloads and reparses the newly chosen log.
		SelectionChanged();
		}//End cboLog_SelectedIndexChanged


        #region SelectionChanged
        //This method performs the tasks needed when the user changes the type of log being viewed. It will also re-populate the listviewer with new data.
		private void SelectionChanged()
		{
            // Normalizes case so the "LOCALHOST" comparison and the server label match however the
            // name was typed.
            curserver = curserver.ToUpper();
            lblServer.Text = curserver;

            if (curserver == "LOCALHOST")
            {
                // For the local server the log folder is the ImagePath folder worked out by
                // GetLocalVer.
                curpath = serverlocation;
            }
            else
            {
                // Example: server "SRV1" with remoteloc "C$\Apps\Srv" gives "\\SRV1\C$\Apps\Srv".
                curpath = @"\\" + curserver + @"\" + remoteloc;
               
            }

            // Paths are rebuilt on every call, so changing the server or folder takes effect on
            // the next selection or refresh.
            logfile[0] = curpath + @"\PtServer.LOG";
			logfile[1] = curpath + @"\PtStarter.LOG";
            logfile[2] = curpath;
            // The ComPortal log sits in a sibling folder: for "C:\Apps\Srv" the cut at the last
            // separator gives "C:\Apps", and the result is "C:\Apps\ComPortal\ComPortal.LOG".
            int n = logfile[2].LastIndexOfAny(new char[] { '\\', '/' });
            logfile[2] = logfile[2].Substring(0, n) + @"\ComPortal\ComPortal.LOG";
            logfile[3] = curpath + @"\PtServer Errors.csv";
            logfile[4] = curpath + @"\PtServer System Information.csv";
            logfile[5] = curpath + @"\PtServer CommLog.csv";
			

			// Only the currently selected log has to exist; any other missing files are noticed
			// only when they are selected or zipped.
			if(File.Exists(logfile[cboLog.SelectedIndex]))
			{
				// LastIndexOf keeps the leading backslash in filename, so appending it to
				// USERPROFILE gives a path such as "<profile>\PtServer.LOG".
				string filename = logfile[cboLog.SelectedIndex].Substring(logfile[cboLog.SelectedIndex].LastIndexOf(@"\"),logfile[cboLog.SelectedIndex].Length-logfile[cboLog.SelectedIndex].LastIndexOf(@"\"));
				string filepath= System.Environment.GetEnvironmentVariable("USERPROFILE") + filename;
				if(File.Exists(filepath))
					File.Delete(filepath);
				// The log is read from this copy in the profile folder, never directly from the
				// server path; an existing copy is deleted first because File.Copy does not
				// overwrite.
				File.Copy(logfile[cboLog.SelectedIndex],filepath);
				listViewer.Items.Clear();

				StreamReader logfileReader = File.OpenText(filepath);
				// The whole file is read into memory, so a very large log is held twice: in work
				// and in logBox.
				work = logfileReader.ReadToEnd();
				logfileReader.Close();
				logBox.Text = work;
				
				//log types 1,2,3 are formatted as WebConnect Log files
				if (cboLog.SelectedIndex <= 2) Parse_Log();	

				//log type 4 is formatted as CSV
				if (cboLog.SelectedIndex == 3) Parse_CSV3();

				//log type 5 is formatted as CSV
				if (cboLog.SelectedIndex == 4) Parse_CSV4();

				//log type 6 is formatted as CSV
				if (cboLog.SelectedIndex == 5) Parse_CSV5();


			}
			else 
				MessageBox.Show("File: \"" + logfile[cboLog.SelectedIndex].ToUpper() + "\"\r\n does not exist.","File Not Found");
		}//End SelectionChanged
        #endregion

        #region Parse_Log
        //Parsing method for the standard WebConnect log files
        private void Parse_Log()
		{
			ErrorView ev = new ErrorView(logcount,eventTime,eventDate,eventUser,eventType,eventComputer,eventDesc,labelnum);
			string[] eventArray = logBox.Lines;
			string s = String.Empty;
			bool recycled = false;
			int arraylength = eventArray.Length-2;
			total = logcount;
			logcount = 0;

			bool addcontinue = true;
			bool ismatch = true;
            string testlist=String.Empty;
            bool iserror = false;
            bool iswarning = false;
            string[] sysinfo = new string[40];
            int ncnt = 0;
            // The bound of Length minus two means the last line in logBox.Lines is never examined.
            for (int z = 0; z <= arraylength; z++)
			{
                if (eventArray[z].Length >= 11)
                {
                    if (sysinfodone == false && z < 30)
                    {
                        // Header capture stops once two lines containing "***" have been counted.
                        if (ncnt < 2) //get first two lines of log file.
                        {
                            if (eventArray[z].IndexOf("***", 0) >= 0) ncnt += 1;
                            // The values start at fixed columns, 15 for the time lines and 12 for
                            // the rest, so any keyword line shorter than that throws here.
                            if (eventArray[z].IndexOf("Started at", 0) >= 0) serverinfo[0] = eventArray[z].Substring(15, eventArray[z].Length - 15);
                            if (eventArray[z].IndexOf("Terminated at", 0) >= 0) serverinfo[1] = eventArray[z].Substring(15, eventArray[z].Length - 15);
                            if (eventArray[z].IndexOf("Elapsed time", 0) >= 0) serverinfo[2] = eventArray[z].Substring(15, eventArray[z].Length - 15);
                            if (eventArray[z].IndexOf("Execute", 0) >= 0) serverinfo[3] = eventArray[z].Substring(12, eventArray[z].Length - 12);
                            if (eventArray[z].IndexOf("Version", 0) >= 0) serverinfo[4] = eventArray[z].Substring(12, eventArray[z].Length - 12);
                            if (eventArray[z].IndexOf("Built", 0) >= 0) serverinfo[5] = eventArray[z].Substring(12, eventArray[z].Length - 12);
                            if (eventArray[z].IndexOf("Account", 0) >= 0) serverinfo[6] = eventArray[z].Substring(12, eventArray[z].Length - 12);
                            if (eventArray[z].IndexOf("Machine", 0) >= 0) serverinfo[7] = eventArray[z].Substring(12, eventArray[z].Length - 12);
                            if (eventArray[z].IndexOf("IP addr", 0) >= 0) serverinfo[8] = eventArray[z].Substring(12, eventArray[z].Length - 12);
                            if (eventArray[z].IndexOf("OS ver.", 0) >= 0) serverinfo[9] = eventArray[z].Substring(12, eventArray[z].Length - 12);
                            if (eventArray[z].IndexOf("OrgName", 0) >= 0) serverinfo[10] = eventArray[z].Substring(12, eventArray[z].Length - 12);
                            if (eventArray[z].IndexOf("PID", 0) >= 0) serverinfo[11] = eventArray[z].Substring(12, eventArray[z].Length - 12);
                            if (eventArray[z].IndexOf("Thread", 0) >= 0) serverinfo[12] = eventArray[z].Substring(12, eventArray[z].Length - 12);

                        }
                    }
                    // Entries are taken only after a line beginning "LOG Recycle"; that line and
                    // the next one are skipped, and parsing resumes two lines further down in this
                    // same pass, so a log without the marker lists nothing.
                    if (eventArray[z].Substring(0, 11) == "LOG Recycle")
                    {
                        recycled = true;
                        z += 2;
                    }
                }

				if (recycled)
				{
					// A line starting with "~" ends parsing.
					if (eventArray[z].StartsWith("~")) break;

					s = eventArray[z];
					if (s.Length >= 35)
					{
						// A line whose first 34 characters are 33 spaces and a "|" continues the
						// previous entry's text; any other line of 35 or more characters starts a
						// new entry.
						if (s.Substring(0,34)!="                                 |")
						{
							//Assures that we don't continue with parsing another error message when another log type is selected prior to refresh
							if (s.Substring(0,1)!="^")
							{
								// addcontinue is cleared before the filter checks, so only a match
								// sets it back; ismatch keeps that result so continuation lines
								// attach only to an entry the filter kept.
								addcontinue = false;
							
								// Filter indexes 1 to 3 keep only lines containing the listed
								// keywords; index 0 keeps every line.
								if (cboType.SelectedIndex == 0)
								{
									addcontinue = true;
								}
								else if (cboType.SelectedIndex == 1)
								{
									if (s.IndexOf("[Server]") > -1) addcontinue = true;
									if (s.IndexOf("Loading") > -1) addcontinue = true;
									if (s.IndexOf("Check") > -1) addcontinue = true;
								}
								else if (cboType.SelectedIndex == 2)
								{
									if (s.IndexOf("LOGGED-IN") > -1) addcontinue = true;
									if (s.IndexOf("LOGIN-LOST") > -1) addcontinue = true;
								}
								else if (cboType.SelectedIndex == 3)
								{
									if (s.IndexOf("LOGGED-OUT") > -1) addcontinue = true;
									if (s.IndexOf("Logoff message") > -1) addcontinue = true;
								}
								ismatch = addcontinue;

								if (addcontinue)
								{
									// Incremented before writing, so the first entry lands in slot
									// 1 and logcount ends as the number of entries kept.
									logcount++;
									// Fixed column layout: date in 0-7, time in 9-16, type in
									// 28-31 and text from 35; shorter lines hold no text and are
									// passed over.
									eventTime[logcount] = s.Substring(9,8);
									eventDate[logcount] = s.Substring(0,8);
									eventUser[logcount] = "N/A";
									eventType[logcount] = s.Substring(28,4);
									eventComputer[logcount] = "LOCALHOST";
									eventDesc[logcount] = s.Substring(35,s.Length-35);
									testlist = eventDate[logcount] + "\t" + eventTime[logcount] + "\t" + eventType[logcount] + "\t" + eventDesc[logcount];
								}
							}//End s.Substring(0,1)!="^"
						}
						//Any text continuing from previous row to be included.
						//This will take care of orphaned text from error messages that span more than one line.
						//Example:  The following information:  Channel 10-Choose error #5 SANITY
						//			failure/timeout.  To try again, press Enter or click this screen.
						else
						{
							// The appended text goes only into eventDesc; the list row was already
							// built from the first line, so the extra text shows only in the
							// ErrorView dialog.
							if (!addcontinue && ismatch) eventDesc[logcount] = eventDesc[logcount] + s.Substring(35,s.Length-35) + "\r\n";
						}
					}//End s.Length >= 35

					//add error to listviewer
					if (addcontinue)
					{
						// Guards against indexing slot 0 before any entry has been stored.
						if(logcount >= 1)
						{
							string[] entry = {logcount.ToString(),eventDate[logcount],eventTime[logcount],eventType[logcount],eventDesc[logcount]};
							ListViewItem lvi = new ListViewItem(entry);

							// Coloring uses the upper-cased description: "ERROR" gives a red
							// background unless "WITHOUT ERROR" also appears, "WARNING" gives
							// yellow, and anything else gets blue text.
							if(eventDesc[logcount].Length > 0)
							{
								testlist = eventDesc[logcount].ToUpper();
								// Example: "Closed WITHOUT ERROR" sets iserror and then clears it
								// again, so the row ends up blue.
								if(testlist.IndexOf("ERROR",0) >= 0) 
								{
									iserror = true;
									if(testlist.IndexOf("WITHOUT ERROR",0) >= 0) 
									{
										iserror = false;
									}
								}
								else if(testlist.IndexOf("WARNING",0) >= 0) 
								{
									iswarning = true;
								}
								if(iserror)
								{
									listViewer.Items.Add(lvi).BackColor = System.Drawing.Color.Red;	
								}
								else if(iswarning)
								{
									listViewer.Items.Add(lvi).BackColor = System.Drawing.Color.Yellow;	
								}
								else
								{
									listViewer.Items.Add(lvi).ForeColor = System.Drawing.Color.Blue;	
								}
								// Flags are cleared after each row so the next entry's colour is
								// worked out afresh; clearing addcontinue lets continuation lines
								// attach to this entry.
								iserror = false;
								iswarning = false;
								addcontinue = false;
							}
						}
					}
				}//End recycled

			}//End for (...
            // Set after every full pass, so the header is read only on the first Parse_Log run
            // until the connect handler clears the flag.
            sysinfodone = true;
		}//End Parse_Log
        #endregion

        #region btnRefresh_Click
        private void btnRefresh_Click(object sender, System.EventArgs e)
		{
			SelectionChanged();
		}
        #endregion

        #region cboType_SelectedIndexChanged
        private void cboType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SelectionChanged();
		}
        #endregion

        #region listViewer_DoubleClick
        private void listViewer_DoubleClick(object sender, System.EventArgs e)
		{
			// SelectedIndices is zero-based, and the +1 matches the one-based slots of the event
			// arrays that ErrorView reads.
			labelnum = listViewer.SelectedIndices[0]+1;
			ErrorView ev = new ErrorView(logcount,eventTime,eventDate,eventUser,eventType,eventComputer,eventDesc,labelnum);
			ev.ShowDialog();
		}
        #endregion

        #region Parse_CSV5
        //Parsing method for the WebConnect Log files that are formatted as CSV
        private void Parse_CSV5()
		{
			ErrorView ev = new ErrorView(logcount,eventTime,eventDate,eventUser,eventType,eventComputer,eventDesc,labelnum);
			string[] eventArray = logBox.Lines;
			string s = String.Empty;
			int arraylength = eventArray.Length;
			total = logcount;
			logcount = 0;
			string[] eventList = new String[100];
			bool addyellow = false;
			bool addcontinue = false;
			string work;

			int k = 0;
			int j=0;

			// j is the number of leading fields whose surrounding quote characters are stripped;
			// this method is called only for index 5, so 23 fields are processed.
			if (cboLog.SelectedIndex == 3) j=19;//Error
			if (cboLog.SelectedIndex == 4) j=16;//System Info
			if (cboLog.SelectedIndex == 5) j=23;//CommLog


			for (int z = 1; z <= arraylength-2; z++)
			{
				work = string.Empty;
				s = eventArray[z];
				// Split breaks on every comma, so the row has to contain at least j fields or the
				// loop below throws.
				eventList = s.Split(',');
				for(k=0;k<j;k++)
				{
					if(eventList[k] != String.Empty)
					{
						// Removes the first and then the last character, for example "\"abc\""
						// becomes "abc"; empty fields are left as they are.
						eventList[k] = eventList[k].Substring(1,eventList[k].Length-1);
						eventList[k] = eventList[k].Substring(0,eventList[k].Length-1);
					}
				}

				logcount++;
				// The time is characters 11 to 18 and the date characters 2 to 9 of the first
				// field after the quotes are stripped.
				eventTime[logcount] = eventList[0].Substring(11,8);
				eventDate[logcount] = eventList[0].Substring(2,8);

				if (eventList[1].IndexOf("LOGGED-IN",0) >= 0)
				{
					eventType[logcount] = "Login";
					work = "Login Successful";		
				}
				if (eventList[1].IndexOf("LOGIN-LOST",0) >= 0)
				{
					// Despite the name, a lost login is drawn with a red background further down.
					addyellow = true;
					eventType[logcount] = "Login";
					work = "Login Lost";		
				}
				if (eventList[1].IndexOf("LOGGED-OUT",0) >= 0)
				{
					eventType[logcount] = "Logout";
					work = "User Logged Out";		
				}

				// Field 4 is the user, with the two bracketed placeholder names replaced by
				// readable labels.
				eventUser[logcount] = eventList[4];
				if (eventList[4].IndexOf("< Generic Customer >",0) >= 0) eventUser[logcount] = "SupportView Request";
				if (eventList[4].IndexOf("< Portal >",0) >= 0) eventUser[logcount] = "Portal User";

				// Shown as "field6 (field5)" in the detail dialog's computer slot.
				eventComputer[logcount] = eventList[6] + " (" + eventList[5] + ")";
				//****add all vars for detail box***
				eventDesc[logcount] = "Session Number: " + eventList[3] + "\r\n";
				eventDesc[logcount] = eventDesc[logcount] + "Type: " + eventList[10] + "\r\n";
				eventDesc[logcount] = eventDesc[logcount] + "Domain: " + eventList[7] + "\r\n";
				eventDesc[logcount] = eventDesc[logcount] + "OS Account: " + eventList[8] + "\r\n";
				eventDesc[logcount] = eventDesc[logcount] + "Seat GUID: " + eventList[9] + "\r\n";
				eventDesc[logcount] = eventDesc[logcount] + "Client OS: " + eventList[11] + "\r\n";
				eventDesc[logcount] = eventDesc[logcount] + "Elapsed: " + eventList[12] + "\r\n";

				// Filter indexes 1 and 2 match the login and logout keywords anywhere in the raw
				// line.
				if (cboType.SelectedIndex == 0)
				{
					addcontinue = true;
				}
				else if (cboType.SelectedIndex == 1) //show login only
				{
					if (s.IndexOf("LOGGED-IN") > -1) addcontinue = true;
					if (s.IndexOf("LOGIN-LOST") > -1) addcontinue = true;
				}
				else if (cboType.SelectedIndex == 2) //show logout only
				{
					if (s.IndexOf("LOGGED-OUT") > -1) addcontinue = true;
				}

				if (addcontinue)
				{
					if (logcount != arraylength-1)   //Protect from unwanted line
					{
						string[] entry = {logcount.ToString(),eventDate[logcount],eventTime[logcount],eventType[logcount],eventUser[logcount] + " - " + work};
						ListViewItem lvi = new ListViewItem(entry);
						if(addyellow)
						{
							listViewer.Items.Add(lvi).BackColor = System.Drawing.Color.Red;
							addyellow = false;
						}
						else 
						{
							listViewer.Items.Add(lvi).ForeColor = System.Drawing.Color.Blue;
						}
					}
				}
			}//End for (...
		}//End Parse_CSV5
        #endregion

        #region btnNotepad_Click
        private void btnNotepad_Click(object sender, System.EventArgs e)
		{
			Process RunProcess = new Process(); 
			// Opens the original log path, not the profile copy, with whatever program the shell
			// associates with the file type.
			RunProcess.StartInfo.FileName = logfile[cboLog.SelectedIndex];
			RunProcess.StartInfo.UseShellExecute = true; 
			RunProcess.StartInfo.RedirectStandardOutput = false;
			// WaitForExit blocks this form until the program that opened the log file exits; when
			// the shell hands the file to a program already running, no process is started to wait for.
			if (RunProcess.Start()) RunProcess.WaitForExit();
		}//End btnNotepad_Click
        #endregion

        #region Parse_CSV4
        //Parsing method for the WebConnect Log files that are formatted as CSV
        private void Parse_CSV4()
		{
			ErrorView ev = new ErrorView(logcount,eventTime,eventDate,eventUser,eventType,eventComputer,eventDesc,labelnum);
			string[] eventArray = logBox.Lines;
			string s = String.Empty;
			int arraylength = eventArray.Length;
			total = logcount;
			logcount = 0;
			string[] eventList = new String[100];
			bool addyellow = false;
			bool addcontinue = false;
			string work;

			int k = 0;
			int j=0;

			if (cboLog.SelectedIndex == 3) j=19;//Error
			if (cboLog.SelectedIndex == 4) j=16;//System Info
			if (cboLog.SelectedIndex == 5) j=23;//CommLog


			for (int z = 1; z <= arraylength-2; z++)
			{
				work = string.Empty;
				s = eventArray[z];
				eventList = s.Split(',');
				// Here empty fields become "N/A" so the detail text shows a placeholder instead of
				// a blank.
				for(k=0;k<j;k++)
				{
					if(eventList[k] != String.Empty)
					{
						eventList[k] = eventList[k].Substring(1,eventList[k].Length-1);
						eventList[k] = eventList[k].Substring(0,eventList[k].Length-1);
					}
					else
					{
						eventList[k] = "N/A";
					}
				}

				logcount++;
				// Same fixed date and time positions as the other CSV parsers, taken from field 0.
				eventTime[logcount] = eventList[0].Substring(11,8);
				eventDate[logcount] = eventList[0].Substring(2,8);
				
				// Every system-information row gets the same type, user and computer values; only
				// the timing and resource fields differ.
				eventType[logcount] = "Information";
				eventUser[logcount] = "N/A";
				eventComputer[logcount] = "LOCALHOST";
				eventDesc[logcount] = "System Uptime: " + eventList[1] + "\r\n";
				eventDesc[logcount] = eventDesc[logcount] + "Kernel CPU/Percent: " + eventList[2] + " / " + eventList[3] + "\r\n";
				eventDesc[logcount] = eventDesc[logcount] + "User CPU/Percent: " + eventList[4] + " / " + eventList[5] + "\r\n";
				eventDesc[logcount] = eventDesc[logcount] + "CPU/Percent: " + eventList[6] + " / " + eventList[7] + "\r\n";
				eventDesc[logcount] = eventDesc[logcount] + "Page Fault Count: " + eventList[8] + "\r\n";
				eventDesc[logcount] = eventDesc[logcount] + "Working Set Size: " + eventList[9] + "\r\n";
				eventDesc[logcount] = eventDesc[logcount] + "Quota Paged/Non-Paged Pool Usage: " + eventList[10] + " / " + eventList[11] + "\r\n";
				eventDesc[logcount] = eventDesc[logcount] + "Page File Usage: " + eventList[12] + "\r\n";
				eventDesc[logcount] = eventDesc[logcount] + "Threads: " + eventList[13] + "\r\n";
				eventDesc[logcount] = eventDesc[logcount] + "Suspended/Cancelled Threads: " + eventList[14] + "\r\n";
				eventDesc[logcount] = eventDesc[logcount] + "Memory/Threads: " + eventList[15] + "\r\n";
				eventDesc[logcount] = eventDesc[logcount] + "Error: " + eventList[16] + "\r\n";
				
				if (cboType.SelectedIndex == 0)
				{
					addcontinue = true;
				}
				else if (cboType.SelectedIndex == 1) //show login only
				{
					if (s.IndexOf("LOGGED-IN") > -1) addcontinue = true;
					if (s.IndexOf("LOGIN-LOST") > -1) addcontinue = true;
				}
				else if (cboType.SelectedIndex == 2) //show logout only
				{
					if (s.IndexOf("LOGGED-OUT") > -1) addcontinue = true;
				}

				if (addcontinue)
				{
					if (logcount != arraylength-1)   //Protect from unwanted line
					{
						string[] entry = {logcount.ToString(),eventDate[logcount],eventTime[logcount],"Info","System Runtime Information"};
						ListViewItem lvi = new ListViewItem(entry);
						if(addyellow)
						{
							listViewer.Items.Add(lvi).BackColor = System.Drawing.Color.Red;
							addyellow = false;
						}
						else 
						{
							listViewer.Items.Add(lvi).ForeColor = System.Drawing.Color.Blue;
						}
					}
				}
			}//End for (...
		}//End Parse_CSV4
        #endregion

        #region Parse_CSV3
        //Parsing method for the WebConnect Log files that are formatted as CSV
        private void Parse_CSV3()
		{
			// The error log is parsed without a type filter; cboLog_SelectedIndexChanged leaves
			// only "All Events" for this log.
			ErrorView ev = new ErrorView(logcount,eventTime,eventDate,eventUser,eventType,eventComputer,eventDesc,labelnum);
			string[] eventArray = logBox.Lines;
			string s = String.Empty;
			int arraylength = eventArray.Length;
			total = logcount;
			logcount = 0;
			string[] eventList = new String[100];

			int k = 0;
			int j=0;

			// Called only for index 3, so 17 fields are stripped; field 16, the occurrence number,
			// is the last one used.
			if (cboLog.SelectedIndex == 3) j=17;//Error
			if (cboLog.SelectedIndex == 4) j=16;//System Info
			if (cboLog.SelectedIndex == 5) j=23;//CommLog


			for (int z = 1; z <= arraylength-2; z++)
			{
				string work = string.Empty;
				s = eventArray[z];
				eventList = s.Split(',');
				for(k=0;k<j;k++)
				{
					if(eventList[k] != String.Empty)
					{
						eventList[k] = eventList[k].Substring(1,eventList[k].Length-1);
						eventList[k] = eventList[k].Substring(0,eventList[k].Length-1);
					}
					else
					{
						eventList[k] = "N/A";
					}
				}
				logcount++;
				eventTime[logcount] = eventList[0].Substring(11,8);
				eventDate[logcount] = eventList[0].Substring(2,8);
				// The type column combines field 2 with the trimmed field 1 in parentheses, for
				// example "Name (Code)".
				eventType[logcount] = eventList[2] + " (" + eventList[1].Trim() + ")";
				eventUser[logcount] = "N/A";
				eventComputer[logcount] = "LOCALHOST";
				eventDesc[logcount] = "Occurrence Number: " + eventList[16] + "\r\n";
				eventDesc[logcount] = eventDesc[logcount] + "Sub-Error: " + eventList[3] + "\r\n\r\n";
				eventDesc[logcount] = eventDesc[logcount] + "Description: " + eventList[4] + "\r\n";
				eventDesc[logcount] = eventDesc[logcount] + "Location: " + eventList[5] + "\r\n";
				eventDesc[logcount] = eventDesc[logcount] + "Elapsed from Start: " + eventList[6] + "\r\n";
				eventDesc[logcount] = eventDesc[logcount] + "Working Set: " + eventList[7] + "\r\n";
				eventDesc[logcount] = eventDesc[logcount] + "Kernel CPU/Percent: " + eventList[8] + " / " + eventList[9] + "\r\n";
				eventDesc[logcount] = eventDesc[logcount] + "User CPU/Percent: " + eventList[10] + " / " + eventList[11] + "\r\n";
				eventDesc[logcount] = eventDesc[logcount] + "CPU/Percent: " + eventList[12] + " / " + eventList[13] + "\r\n";
				eventDesc[logcount] = eventDesc[logcount] + "Threads: " + eventList[14] + "\r\n";
				eventDesc[logcount] = eventDesc[logcount] + "Suspended/Cancelled Threads: " + eventList[15] + "\r\n";
						
				//***protect from unwanted line
				if (logcount != arraylength-1)
				{
					string[] entry = {logcount.ToString(),eventDate[logcount],eventTime[logcount],eventType[logcount],eventList[4]};
					ListViewItem lvi = new ListViewItem(entry);
					// Every error row is shown with red text.
					listViewer.Items.Add(lvi).ForeColor = System.Drawing.Color.Red;
				}
			}//End for (...
		}//End Parse_CSV3
        #endregion

        #region btnSInfo_Click
        private void btnSInfo_Click(object sender, System.EventArgs e)
		{
			// Shows the header values captured by Parse_Log; before any standard log has been
			// parsed the array slots are still null.
			ServerInfo SInfo = new ServerInfo(serverinfo);
			SInfo.ShowDialog();
		}//End btnSInfo_Click
        #endregion

        #region ZIP and Email Code

		#region Zip
		private void Zip(string zipFileName, string[] sourceFile)
		{
			// Uses the Java-style zip streams from java.util.zip, so byte buffers are signed and
			// end of input is signalled by read returning -1.
			java.io.FileOutputStream fileOut = new java.io.FileOutputStream(zipFileName);
			ZipOutputStream zipOut = new ZipOutputStream(fileOut);

			//iterate over array containing various files to be zipped.
			java.io.FileInputStream fileIn = null;
			foreach(String fileName in sourceFile)
				{
					// Paths that do not exist are skipped, so the archive holds only the logs
					// present at the moment.
					if(File.Exists(fileName))
					{
						fileIn = new java.io.FileInputStream(fileName);
						// Entries are named by file name only, so two sources with the same name
						// would produce duplicate entry names.
						ZipEntry entry = new ZipEntry(System.IO.Path.GetFileName(fileName));

						zipOut.putNextEntry(entry);
                        sbyte[] bytes = new sbyte[1024];
                        int length;
						// Copies in 1024-byte blocks until read returns -1 at end of file;
						// starting the next entry closes the current one.
						while((length = fileIn.read(bytes)) >= 0)
							zipOut.write(bytes,0,length);
						fileIn.close();
					}
				}
			// Closes the last open entry before the archive and the underlying file stream are
			// closed.
			zipOut.closeEntry();
			zipOut.close();
			fileOut.close();
		}
		#endregion

		#region btnSend_Click
		private void btnSend_Click(object sender, System.EventArgs e)
		{
			//***Create logfile zip and save to desktop
            
			string desktop = Environment.GetEnvironmentVariable("USERPROFILE") + "\\Desktop\\";
			// The archive always goes to the same desktop path; an older archive there is deleted
			// first.
			string zipFile = desktop + "WCLogFiles.zip";
            if (File.Exists(zipFile))
            {
                File.Delete(zipFile);
            }
            // This assigns the reference, so zipFiles and logfile are the same array and the
            // archive holds the paths of the server last loaded by SelectionChanged.
            zipFiles = logfile;
			Zip(zipFile,zipFiles);
			MessageBox.Show("A ZIP file called \"WCLogFiles.zip\" containing your\r\nLOG files has been created on your desktop." + "\r\n\r\n"
									+ "We will now email them to:" + "\r\n"
									+ "support@logviewer.example", "Logfile ZIP Creation");
			//***

			//***Use MAPI to email zip file direct
			MAPI mail = new MAPI();
			// A MAPI message is opened for the user with the archive attached and the recipient
			// and subject filled in.
			mail.AddAttachment(zipFile);
			mail.AddRecipientTo("support@logviewer.example");
			mail.SendMailPopup("Support Request - Logs Attached", "Dear Lorsalia Support,\r\n\r\nI am having an issue with PowerTerm WebConnect.  I have attached the WebConnect Server Logs to this email.  My issue is as follows:\r\n\r\n");
		}
        #endregion

        #region SendMail (mailto)
        /// <summary>
        /// Starts the shell handler for the given string, for example a mailto: URI opening the
        /// default mail program, then releases the Process object without waiting.
        /// </summary>
        private void SendMail(string MailtoString)
		{
			Process mailProcess = new Process();
			mailProcess.StartInfo.FileName = MailtoString;
			mailProcess.StartInfo.UseShellExecute = true; 
			mailProcess.StartInfo.RedirectStandardOutput = false;
			mailProcess.Start();
			mailProcess.Dispose();
		}//End SendMail
        #endregion

        #region SetupMail
        /// <summary>
        /// Builds a mailto URI from the fixed subject, an Attach parameter and the body, shows it
        /// in a message box, then hands it to SendMail.
        /// </summary>
        private void SetupMail(string attach)
		{
			string subject = "Support Request - Logs Attached";
			string body = "Dear Lorsalia Support, I am having an issue with PowerTerm WebConnect.  I have attached the WebConnect Server Logs to this email.  My issue is as follows:  ";
			string strSubject, strBody;
			System.Text.StringBuilder sMailto = new System.Text.StringBuilder();
			strSubject = "?subject=" + subject;
			strBody = "&body=" + body;

			sMailto.Append("mailto:support@logviewer.example");
			sMailto.Append(strSubject);
			// The attachment path is wrapped in double quotes inside the query string; nothing in
			// the URI is percent-encoded.
			sMailto.Append("&Attach=" + "\"" + attach + "\"");
			sMailto.Append(strBody);

			MessageBox.Show(sMailto.ToString());

			SendMail(sMailto.ToString());
		}//End SetupMail
        #endregion

        #endregion

        
        #region Remote Server Methods
        //Captures the credentials to be used when accessing another server.
        private void SetCredentials()
        {
            // Modal dialog; the three text fields are read as entered once it closes.
            InputBox2 credbox = new InputBox2();
            credbox.Text = "Enter Credentials";
            credbox.ShowDialog();
            usercred = credbox.txtUser.Text;
            passcred = credbox.txtPassv.Text;
            domaincred = credbox.txtDomain.Text;
            credbox.Dispose();
            // Domain and user must both be non-empty for credset to be set; an empty password is
            // accepted.
            if (credbox.txtDomain.Text == "")
            {
                MessageBox.Show("Invalid credentials entered.");
                credset = false;
            }
            else if (credbox.txtUser.Text == "") 
            {
                MessageBox.Show("Invalid credentials entered.");
                credset = false;
            }
            else
            {
                credset = true;
            }
        }
        
        private void btnConnect_Click(object sender, EventArgs e)
        {
            // The placeholder "(none)" prefills the box, so leaving it unchanged counts as no
            // entry, the same as clearing it.
            string servername = "(none)";
            InputBox sbox = new InputBox();
			sbox.Text="Connect to Another Server";
			sbox.Question.Text = "Enter the NETBIOS name of the server to connect to:";
			sbox.Answer.Text = servername;
			sbox.ShowDialog();
			servername = sbox.Answer.Text;
			sbox.Dispose();

            //Set the server variable
            if (servername == "(none)")
            {
                MessageBox.Show("Nothing Entered.");
            }
            else if (servername == "") 
            {
                MessageBox.Show("Nothing Entered.");
            }
            else if (servername.ToUpper() == "LOCALHOST")
            {
                // Going back to the local machine re-reads the local service key and clears
                // sysinfodone so the local header is captured again.
                GetLocalVer();
                sysinfodone = false;
                SelectionChanged();
            }
            else
            {
                // The previous server is kept so that curserver can be restored if the credential
                // prompt or the connection fails.
                string lastserver = curserver;
                curserver = servername;
                // Credentials are asked for only when none are stored yet; after one success they
                // are reused for later connections.
                if (credset == false)
                {
                    SetCredentials();
                }

                if (credset == true)
                {
                    try
                    {
                        string keypath = @"SYSTEM\CurrentControlSet\Services\PowerTerm WebConnect Server ";
                        string valstr = "ImagePath";
                        ConnectionOptions options = new ConnectionOptions();
                        options.Username = domaincred + "\\" + usercred;
                        options.Password = passcred; 

                        // Service keys are tried from the newest version to the oldest: 6.1, 5.9,
                        // 5.6 and then 5.5.
                        RegistryKey rKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, curserver).OpenSubKey(keypath + @"6.1\");

                        if (rKey == null)
                        {
                            rKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, curserver).OpenSubKey(keypath + "5.9");
                            if (rKey == null)
                            {
                                rKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, curserver).OpenSubKey(keypath + "5.6");
                                if (rKey == null)
                                {
                                    rKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, curserver).OpenSubKey(keypath + "5.5");
                                    // If no version key exists rKey is null here and the call
                                    // throws into the catch.
                                    serverlocation = rKey.GetValue(valstr).ToString();
                                }
                                else serverlocation = rKey.GetValue(valstr).ToString();
                            }
                            else serverlocation = rKey.GetValue(valstr).ToString();
                        }
                        else serverlocation = rKey.GetValue(valstr).ToString();

                        // The ImagePath is trimmed the same way as in GetLocalVer: leading
                        // character and executable name removed.
                        serverlocation = serverlocation.Replace("/", "\\");
                        serverlocation = serverlocation.Substring(1, serverlocation.LastIndexOf("\\") - 1);
                        // Example: "C:\Apps\Srv" becomes "C$\Apps\Srv", which SelectionChanged
                        // places after "\\" plus the server name.
                        remoteloc = serverlocation.Replace(":", "$");
                       
                        // SelectionChanged runs inside the try, so a file copy or parse failure on
                        // the remote server also lands in the catch below.
                        sysinfodone = false;
                        SelectionChanged();
                    }
                    catch
                    {
                        MessageBox.Show("Either server does not have WebConnect installed, does\r\nnot exist, or you do not have access to the server." + "\r\n\r\n" + "Try launching the Log Viewer as a different user.", "Failure");
                        // A failed connection clears credset and goes back to the server shown before.
                        credset = false;
                        curserver = lastserver;
                    }
                }
                else
                {
                    // Reached when the prompt left credset false; the view stays on the server
                    // shown before.
                    MessageBox.Show("You must enter credentials before connecting to another server.", "Credentials");
                    curserver = lastserver;
                }

            }
        }//End btnConnect_Click
        #endregion

        #endregion








	}//End frmMain
}//End Namespace
