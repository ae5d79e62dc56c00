using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace WCLogView
{
	/// <summary>
	/// Sends mail through Simple MAPI: MAPISendMail in MAPI32.DLL opens the mail client's
	/// compose window with the recipients and attachments filled in.
	/// </summary>
	public class MAPI
	{
		private const int MAPI_LOGON_UI	= 0x00000001;
		private const int MAPI_DIALOG	= 0x00000008;
		private const int MAPI_TO		= 1;

		private ArrayList recipients	= new ArrayList();
		private ArrayList attachments	= new ArrayList();

		[DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
		private static extern int MAPISendMail(IntPtr session, IntPtr hwnd, MapiMessage message, int flags, int reserved);

		public void AddRecipientTo(string email)
		{
			recipients.Add(email);
		}

		public void AddAttachment(string path)
		{
			attachments.Add(path);
		}

		/// <summary>
		/// Returns the Simple MAPI result; 0 is success.
		/// </summary>
		public int SendMailPopup(string subject, string body)
		{
			MapiRecipDesc[] recips = new MapiRecipDesc[recipients.Count];
			for (int i = 0; i < recips.Length; i++)
			{
				recips[i].recipClass	= MAPI_TO;
				recips[i].name			= (string)recipients[i];
				recips[i].address		= "SMTP:" + recipients[i];
			}
			MapiFileDesc[] files = new MapiFileDesc[attachments.Count];
			for (int i = 0; i < files.Length; i++)
			{
				files[i].position	= -1;
				files[i].path		= (string)attachments[i];
				files[i].name		= System.IO.Path.GetFileName(files[i].path);
			}

			MapiMessage message	= new MapiMessage();
			message.subject		= subject;
			message.noteText	= body;
			message.recipCount	= recips.Length;
			message.recips		= ToUnmanaged(recips);
			message.fileCount	= files.Length;
			message.files		= ToUnmanaged(files);
			try
			{
				return MAPISendMail(IntPtr.Zero, IntPtr.Zero, message, MAPI_LOGON_UI | MAPI_DIALOG, 0);
			}
			finally
			{
				FreeUnmanaged(message.recips, typeof(MapiRecipDesc), recips.Length);
				FreeUnmanaged(message.files, typeof(MapiFileDesc), files.Length);
			}
		}

		// Copies the structs into one block of unmanaged memory, as Simple MAPI takes arrays.
		private static IntPtr ToUnmanaged(Array items)
		{
			if (items.Length == 0) return IntPtr.Zero;
			int size = Marshal.SizeOf(items.GetType().GetElementType());
			IntPtr block = Marshal.AllocHGlobal(size * items.Length);
			for (int i = 0; i < items.Length; i++)
				Marshal.StructureToPtr(items.GetValue(i), (IntPtr)((long)block + i * size), false);
			return block;
		}

		private static void FreeUnmanaged(IntPtr block, Type type, int count)
		{
			if (block == IntPtr.Zero) return;
			int size = Marshal.SizeOf(type);
			for (int i = 0; i < count; i++)
				Marshal.DestroyStructure((IntPtr)((long)block + i * size), type);
			Marshal.FreeHGlobal(block);
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		private class MapiMessage
		{
			public int		reserved;
			public string	subject;
			public string	noteText;
			public string	messageType;
			public string	dateReceived;
			public string	conversationID;
			public int		flags;
			public IntPtr	originator;
			public int		recipCount;
			public IntPtr	recips;
			public int		fileCount;
			public IntPtr	files;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		private struct MapiRecipDesc
		{
			public int		reserved;
			public int		recipClass;
			public string	name;
			public string	address;
			public int		eIDSize;
			public IntPtr	entryID;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		private struct MapiFileDesc
		{
			public int		reserved;
			public int		flags;
			public int		position;
			public string	path;
			public string	name;
			public IntPtr	type;
		}
	}
}
