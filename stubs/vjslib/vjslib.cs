// Stand-in for the J# class library (vjslib), which no package registry serves: only the
// java.io and java.util.zip members that WCLogView's Zip calls, doing the work through
// System.IO and System.IO.Compression.
using System.IO;
using System.IO.Compression;

namespace java.io
{
	public class OutputStream
	{
		internal Stream stream;

		public virtual void close()
		{
			stream.Dispose();
		}
	}

	public class FileOutputStream : OutputStream
	{
		public FileOutputStream(string name)
		{
			stream = new FileStream(name, FileMode.Create, FileAccess.Write);
		}
	}

	public class FileInputStream
	{
		private Stream stream;

		public FileInputStream(string name)
		{
			stream = new FileStream(name, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
		}

		// Returns the number of bytes read, or -1 at the end of the stream.
		public int read(sbyte[] b)
		{
			int length = stream.Read((byte[])(object)b, 0, b.Length);
			return length > 0 ? length : -1;
		}

		public void close()
		{
			stream.Dispose();
		}
	}
}

namespace java.util.zip
{
	public class ZipEntry
	{
		internal string name;

		public ZipEntry(string name)
		{
			this.name = name;
		}
	}

	public class ZipOutputStream : java.io.OutputStream
	{
		private ZipArchive archive;
		private Stream entryStream;

		public ZipOutputStream(java.io.OutputStream output)
		{
			archive = new ZipArchive(output.stream, ZipArchiveMode.Create);
		}

		public void putNextEntry(ZipEntry entry)
		{
			closeEntry();
			entryStream = archive.CreateEntry(entry.name).Open();
		}

		public void write(sbyte[] b, int off, int len)
		{
			entryStream.Write((byte[])(object)b, off, len);
		}

		public void closeEntry()
		{
			if (entryStream != null) entryStream.Dispose();
			entryStream = null;
		}

		public override void close()
		{
			closeEntry();
			archive.Dispose();
		}
	}
}
