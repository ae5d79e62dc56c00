/*
 * A fixed-size dialog that shows a hard-coded license text in a read-only, vertically scrolling
 * text box, with a single OK button beneath it. InitializeComponent creates both controls, gives
 * the text box a placeholder caption and hooks the Load event. The real text is written only when
 * Load fires, as one long run of appends that replaces the placeholder. The OK button has no click
 * handler; its DialogResult of OK is what closes the form when it is shown with ShowDialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WCLogView
{
	/// <summary>
	/// Shows the license agreement.
	/// </summary>
	public class Agreement : System.Windows.Forms.Form
	{
		/// <summary>
		/// Multiline, read-only text box with a vertical scroll bar; its design-time text
		/// "textBox1" is only a placeholder that Agreement_Load overwrites.
		/// </summary>
		private System.Windows.Forms.TextBox textBox1;
		/// <summary>
		/// Carries DialogResult.OK, so clicking it sets the form's result and closes it when shown
		/// with ShowDialog; nothing else is wired to it.
		/// </summary>
		private System.Windows.Forms.Button button1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only builds the controls; the agreement text is not set here, so until the form loads,
		/// textBox1.Text still reads "textBox1".
		/// </summary>
		public Agreement()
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
			// True when called through Dispose() rather than from the finalizer; managed
			// components are released only in that case.
			if( disposing )
			{
				// InitializeComponent never assigns components, so it stays null and this branch
				// is skipped unless code that adds a container is introduced.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Always called so the base form can release its window handle and the child controls
			// in its Controls collection.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Agreement));
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(8, 8);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox1.Size = new System.Drawing.Size(464, 328);
			this.textBox1.TabIndex = 2;
			this.textBox1.Text = "textBox1";
			// 
			// button1
			// 
			this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button1.Location = new System.Drawing.Point(400, 344);
			this.button1.Name = "button1";
			this.button1.TabIndex = 1;
			this.button1.Text = "&OK";
			// 
			// Agreement
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(480, 373);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.textBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Agreement";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "The License Agreement";
			this.Load += new System.EventHandler(this.Agreement_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Builds the whole text in statement order, one piece per line. Each += reads the
		/// control's current Text and assigns a new, longer string, so moving a statement moves its
		/// paragraph. Runs when Load fires, which for a form happens the first time it is shown.
		/// </summary>
		private void Agreement_Load(object sender, System.EventArgs e)
		{
			// Plain assignment rather than +=, so the designer placeholder is discarded; with +=
			// the text would begin with "textBox1".
			textBox1.Text		= "LORSALIA SOFTWARE LTD.\r\n";
			textBox1.Text		+= "END USER LICENSE AGREEMENT\r\n";
			textBox1.Text		+= "Terms and Condition for Lorsalia Software (the 'Program')\r\n";
			// A row of dashes that stands in for a rule under the title block, since a TextBox has
			// no formatting of its own.
			textBox1.Text		+= "---------------------------------------------------------------------------------------------------------------------------------\r\n";
			// Pieces end in "\r\n\r\n" to leave a blank line between paragraphs; a multiline
			// TextBox breaks lines on the carriage-return/line-feed pair, so "\r\n" is kept
			// throughout.
			textBox1.Text		+= "IMPORTANT - READ CAREFULLY THE FOLLOWING TERMS AND CONDITIONS (these 'Terms') BEFORE OPENING ANY OF THE PACKAGES CONTAINING ELECTRONIC MEDIA, SUCH AS A DISK PACK, ETC., OR DOWNLOADING OR INSTALLING THE PROGRAM OR ANY PART THEROF, AS APPLICABLE. BY OPENING ANY SUCH PACKAGE, BY SELECTING THE 'I ACCEPT' BUTTON BELOW, OR BY DOWNLOADING OR INSTALLING THE PROGRAM, OR ANY PART THEREOF, YOU AGREE TO BE BOUND BY THESE TERMS. IF YOU SELECT 'I DO NOT ACCEPT,' THE DOWNLOAD PROCESS WILL NOT PROCEED. DO NOT OPEN ANY SUCH PACKAGE, SELECT 'I ACCEPT,' DOWNLOAD OR INSTALL THE PROGRAM, OR ANY PART THEREOF, UNTIL YOU HAVE CAREFULLY READ, UNDERSTOOD, AND AGREED TO THESE TERMS. IF YOU DO NOT WISH TO AGREE TO THESE TERMS, DO NOT DOWNLOAD OR INSTALL THE PROGRAM, IN WHOLE OR IN PART, AND, IF YOU RECEIVED THE PROGRAM ON ELECTRONIC MEDIA, PROMPTLY RETURN THE ENTIRE SHIPMENT WITH THE ELECTRONIC MEDIA UNOPENED TO THE PLACE OF PURCHASE AND YOUR MONEY WILL BE REFUNDED.\r\n\r\n";

			textBox1.Text		+= "THESE TERMS CONSTITUTE THE COMPLETE AND EXCLUSIVE STATEMENT OF THE AGREEMENT BETWEEN YOU, OR THE COMPANY ON WHOSE BEHALF YOUR ARE INSTALLING THE PROGRAM ('You'), AND LORSALIA SOFTWARE LTD. ('Lorsalia'), WHICH SUPERSEDES ANY PROPOSAL OR PRIOR AGREEMENT, ORAL, OR WRITTEN, AND ANY OTHER COMMUNICATION RELATING TO THE SUBJECT MATTER OF THESE TERMS.\r\n\r\n";

			textBox1.Text		+= "THE TERMS AND CONDITIONS SET FORTH IN THE LORSALIA SOFTWARE LICENSE CERTIFICATE (hereafter, the “ESLC”), IF DELIVERED TO YOU, ARE INCORPORATED IN THESE TERMS BY REFERENCE. IF ANY TERMS OR CONDITIONS SET FORTH IN THE ESLC CONFLICTS WITH THESE TERMS, THESE TERMS SHALL GOVERN.\r\n\r\n";

			// Section headings are capitalized lines followed by a blank line, which is the only
			// visual separation a plain text box can give.
			textBox1.Text		+= "GRANT OF LICENSE.\r\n\r\n";

			// Ends with a single "\r\n", so the numbered items that follow sit directly under this
			// sentence with no blank line between them.
			textBox1.Text		+= "Subject to payment of all applicable fees, Lorsalia grants to You a personal, non-exclusive, nontransferable license to use the Program and the accompanying documentation (collectively the 'Software') in one of the following manners during the Term (as defined below), in accordance with these Terms:\r\n";
			textBox1.Text		+= "(i) For the purpose of evaluating the Software for a limited period of thirty (30) days, which period may be extended at Lorsalia's sole discretion upon your request (the 'Evaluation Period'). Lorsalia may insert in each copy of the Software a mechanism to make the Software inoperable after a specified period of time. At the end of the Evaluation Period, You will either return the Software or delete the Software from your Device, or if you wish to continue using the Software, you must pay the applicable fee for a full license for the Software. Additionally, Your continued use of the Software after the Evaluation Period shall be subject to these Terms; or\r\n";

			// The spaces after the item number line the text up by hand; there is no list layout
			// in the control.
			textBox1.Text		+= "(ii)    If You have not received an ESLC, then You may use the Software on a single Device to be accessed by a single end user at a time; or\r\n";

			textBox1.Text		+= "(iii)   To the extent authorized by Lorsalia as set forth in the ESLC, which also lists the serial number to be used for installation and is delivered to You by mail or email (the 'ESLC'). The Lorsalia authorization set forth in the ESLC will include an authorization to install and use the Program:\r\n";
			// Lettered sub-items are indented with leading spaces so they appear nested under the
			// item above.
			textBox1.Text		+= "       a.  On a limited number of Devices as designated in the ESLC to be used solely by the end user of each such Device (a 'User Device License'); or\r\n";
			textBox1.Text		+= "       b.  On a server to be accessed by a limited number of Devices as designated in the ESLC (a 'Server Device License'). The aggregate number of unique Devices that may access or otherwise utilize the services or functionality of the Program may not exceed the number designated in the ESLC; or\r\n";
			textBox1.Text		+= "       c.  On a server with access limited by the number of Host Sessions open at any given time as designated in the ESLC (a 'Server Session License'). 'Host Session' means a connection from a Device to a central system using the Program; or\r\n";
			textBox1.Text		+= "       d.  On a server with access limited to a number of Devices connected at any given time to the server as designated in the ESLC (a 'Concurrent User License').\r\n";
			textBox1.Text		+= "       e.  As otherwise set forth in the ESLC.\r\n";
			// The definition closing the list block ends in a double line break, restoring the
			// usual paragraph gap.
			textBox1.Text		+= "'Device' means a computer, workstation, terminal, handheld PC, Personal Digital Assistant, 'smart phone,' or other electronic device.\r\n\r\n";
			textBox1.Text		+= "You may make one (1) copy of the Software solely for back-up purposes; provided, You reproduce the copyright notice and any other legends of ownership on each copy, or partial copy, of the Software.\r\n\r\n";

			textBox1.Text		+= "LICENSE EXCLUSIONS.\r\n\r\n";
			// Ends with a space and no line break, so this piece and the next two run together as
			// one paragraph; dropping the trailing space would glue two words together.
			textBox1.Text		+= "You may not make any use of the Software in whole or in part that is not expressly permitted by ";
			// Also ends mid-sentence with a trailing space; the paragraph is only closed by the
			// line break at the end of the next statement.
			textBox1.Text		+= "these Terms. The license granted herein is solely for your benefit and may be used only for your internal purposes. Except as expressly set forth in the Terms, You shall not: (i) copy, modify, reverse engineer, decompile, disassemble, or otherwise translate all or any portion of the Software; (ii) distribute, disclose, market, rent, lease, sublicense, or transfer to any third party the Software or use the Software in any service bureau arrangement; or (iii) export the Software in violation of any applicable U.S. or foreign or local law, and You shall not authorize or permit any third party to do any of the foregoing. No license, right, or interest in any Lorsalia trademark, trade name or service mark is granted hereunder. The server and/or Device on which the Software is installed must be in Your possession and under Your control and the Software must be used only by persons who have a specific need to use, for whose ";
			// Completes the paragraph begun two statements above and adds the blank line before
			// the next heading.
			textBox1.Text		+= "breaches of these Terms You will be liable. You shall take no action designed to defeat the operation of any security measure incorporated in the Software.\r\n\r\n";

			textBox1.Text		+= "SUPPORT.\r\n\r\n";
			// A single paragraph under its heading, closed by a double line break like every other
			// body paragraph.
			textBox1.Text		+= "You may elect to purchase support services and updates for the Software by contacting Lorsalia or an Lorsalia authorized supplier and paying the applicable support fee. Any and all updates, upgrades, modifications, or other revisions to the Software delivered to You shall be included in the definition of “Software” and shall be governed by these Terms.\r\n\r\n";

			textBox1.Text		+= "OWNERSHIP.\r\n\r\n";
			textBox1.Text		+= "Lorsalia (or its third party suppliers) retains all title, right, copyright (and any other applicable intellectual property right), and interest in and to the Software, including all documentation, translations, enhancements, improvements, or other modifications made to or derived from the Software, which is protected by intellectual property laws and international treaty provisions.\r\n\r\n";

			textBox1.Text		+= "NON-DISCLOSURE.\r\n\r\n";
			textBox1.Text		+= "You acknowledge that the Software contains confidential and proprietary information and trade secrets of Lorsalia and will keep any confidential information contained in the Software confidential and under access and use restrictions sufficient to protect copying, use or disclosure thereof which violates these Terms. Such restrictions will be at least as stringent as those applied to Your most valuable confidential and proprietary information. You agree to be responsible for any unauthorized disclosure, use, or copying of the Software by any person to which You grant access to the Software.\r\n\r\n";

			textBox1.Text		+= "LIMITATION OF LIABILITY AND WARRANTY.\r\n\r\n";
			textBox1.Text		+= "Lorsalia warrants to You that the disk(s) on which the Program is recorded are free from defects in materials and workmanship under normal use and service for a period of thirty (30) days from the date of delivery as provided by a copy of your invoice. Lorsalia’s entire liability and your exclusive remedy for breach of this limited warranty shall be replacement of the disk that is returned to the place of purchase with your invoice. If failure of the disk has resulted from accident, abuse or malapplication of the Product, then Lorsalia shall have no responsibility to replace the disk under such limited warranty.\r\n\r\n";
			// Another paragraph split across statements: it ends mid-sentence with a space and
			// continues through the next two appends.
			textBox1.Text		+= "OTHER THAN THE FOREGOING LIMITED WARRANTY, THE SOFTWARE IS PROVIDED 'AS IS' WITHOUT WARRANTY OF ANY KIND. THE ENTIRE RISK AS TO THE RESULTS AND PERFORMANCE OF THE SOFTWARE IS ASSUMED BY YOU. LORSALIA AND ITS THIRD PARTY LICENSORS DISCLAIMS ALL WARRANTIES, EITHER EXPRESS OR IMPLIED, INCLUDING BUT NOT LIMITED TO IMPLIED WARRANTIES OF MERCHANTABILITY, FITNESS FOR A PARTICULAR PURPOSE WITH RESPECT TO THE SOFTWARE, AND THAT THE SOFTWARE WILL BE UNINTERRUPTED OR ERROR FREE.  OTHER THAN DAMAGES IN CONNECTION WITH THE FOREGOING LIMITED WARRANTY, IN NO EVENT SHALL LORSALIA OR ITS THIRD PARTY LICENSORS BE LIABLE FOR ANY DAMAGES WHATSOEVER (INCLUDING, WITHOUT LIMITATION, CONSEQENTIAL, SPECIAL, OR INCIDENTAL DAMAGES, OR DAMAGES FOR LOSS OF BUSINESS PROFITS, BUSINESS INTERRUPTION, LOSS OF BUSINESS INFORMATION, OR OTHER PECUNIARY LOSS) ARISING OUT OF THE USE OF OR INABILITY TO USE THE SOFTWARE, EVEN IF LORSALIA HAS BEEN ADVISED OF THE POSSIBILITY OF SUCH ";
			// Middle piece of the split paragraph; it has neither a leading nor a closing line
			// break, only the trailing space.
			textBox1.Text		+= "DAMAGES.  IN NO EVENT SHALL LORSALIA’S TOTAL LIABILITY FOR ANY CLAIM ARISING ";
			// Closes the split paragraph with the blank line that separates it from the next one.
			textBox1.Text		+= "OUT OF THIS AGREEMENT EXCEED THE AMOUNT PAID TO LORSALIA BY YOU UNDER THIS AGREEMENT WITHIN THE THREE (3) MONTH PERIOD IMMEDIATELY PRECEDING THE ACCRUAL OF SUCH CLAIM.\r\n\r\n";
			// Its double line break gives the gap before the next heading, which has no leading
			// break of its own.
			textBox1.Text		+= "THIS LIMITATION DOES NOT APPLY IN THE CASE OF PERSONAL INJURY OR DEATH, IF AND TO THE EXTENT REQUIRED BY APPLICABLE LAW.\r\n\r\n";
			textBox1.Text		+= "TERM; TERMINATION.\r\n\r\n";
			// Split again: this piece ends with a trailing space and the paragraph continues
			// through the next two statements.
			textBox1.Text		+= "Unless otherwise terminated as set forth below, these Terms are effective (i) until the end of the Evaluation Period, if You have been granted an evaluation license only, (ii) until the end of the term as set forth in the ESLC, or (iii) if no term is expressly set forth in the ESLC, perpetually (the 'Term').  You may terminate these Terms at any time by destroying the Software together with all copies in any form. Lorsalia may terminate these Terms and the license granted pursuant thereto if You breach any of the Terms or fail to pay the designated price for the license of the Software. Upon termination of these Terms for any reason, You shall return all copies of the Software to the place of purchase, return the original ESLC, if received by You, and permanently delete all copies of the Software from your servers, computers, and/or other Devices. Any provisions of these Terms that, in order to fulfill the purposes of such provisions, need ";
			textBox1.Text		+= "to survive the termination or expiration of these Terms, shall be deemed ";
			// Ends the three-piece paragraph and adds the blank line before the final heading.
			textBox1.Text		+= "to survive for as long as necessary to fulfill such purposes.\r\n\r\n";

			textBox1.Text		+= "GENERAL.\r\n\r\n";
			// Ends with a trailing space and no break; the next statement finishes the same
			// paragraph.
			textBox1.Text		+= "These Terms will be governed by the laws of the State of New Jersey, USA, without giving effect to the conflict of law provisions thereof, and excluding (even if applicable) any application of the United Nations Convention on Contracts for the International Sale of Goods. The Software may contain or be derived from portions of materials provided by third parties under license to Lorsalia. Lorsalia has assumed responsibility for the selection of such materials and their use in producing the Software. Such third parties may enforce any of the provisions set forth in the Terms, to the extent such third party materials are affected. Additionally, any limitation of liability described in the Terms also applies to such third parties. No waiver, alteration, or modification of the provisions of these Terms will be valid unless made in writing and signed by a corporate officer of Lorsalia. If any provision or provisions of these Terms are determined to be ";
			// The last piece has no trailing line break, so the text box content ends on the final
			// sentence without an empty line below it.
			textBox1.Text		+= "invalid, illegal, or unenforceable, the validity, legality, and enforceability of the remaining provisions of these Terms will not in any way be affected or impaired thereby. You may not assign these Terms to any third party.";
		}
	}
}
