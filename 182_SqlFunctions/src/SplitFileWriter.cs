/*
 * Writes a byte stream across a series of numbered files of at most maxFileSize bytes each, or
 * into one file when maxFileSize is zero or less. OpenNextFile closes the current file, resets
 * bytesWritten, pads a counter to the length of the first run of '?' and builds the next name
 * around it. It refuses to open over an existing file unless overwrite is set. WriteRange splits a
 * block at the size limit and opens the next file as soon as one fills, while Write(int) opens it
 * just before writing into a full file.
 */
using System;
using System.IO;

namespace SqlFunctions
{

internal sealed class SplitFileWriter : StreamWrapper2
{
	internal StreamWrapper2 innerStream = null;
	private bool overwrite = false;
	private string baseFileName = "";
	/// <summary>
	/// Zero or less turns off both splitting and numbering.
	/// </summary>
	private long maxFileSize = 0;
	private long bytesWritten = 0;
	private int fileIndex = 0;

	public SplitFileWriter(String fileName, long maxSize, bool overwriteExisting) : base()
	{
		maxFileSize = maxSize;
		baseFileName = fileName;
		overwrite = overwriteExisting;

		this.OpenNextFile(fileName);
	}

	private void OpenNextFile(String fileName)
	{
		try
		{
			if (this.innerStream != null)
			{
				this.innerStream.Close();
			}
		}
		catch (IOException)
		{
			throw new Asn1Exception(304, "Error closing file \"" + fileName + "\".");
		}

		bytesWritten = 0;

		// Numbering needs a positive size limit and a '?' after the first character; index 3 with
		// a run "??" gives "03".
		if (maxFileSize > 0 && fileName.IndexOf("?") > 0)
		{
			int start = fileName.IndexOf("?");

			int width = 0;
			for (int index = start; index < fileName.Length; index++)
			{
				if (fileName[index] == '?')
				{
					width++;
				}
				else
				{
					break;
				}
			}

			String number = fileIndex + "";
			while (number.Length < width)
			{
				number = "0" + number;
			}

			fileName = ByteArrayUtils.lE(fileName, 0, start) + number + ByteArrayUtils.sw(fileName, start + width);

			fileIndex++;
		}

		bool exists = (new FileInfoWrapper(fileName)).Exists();

		// With overwrite off, an existing file stops the write with an exception, and that also
		// holds for later files in the series.
		if (!overwrite && exists)
		{
			throw new Asn1Exception(8, "File \"" + fileName + "\" exists and Overwrite is set to false.");
		}

		try
		{
			this.innerStream = new StreamForwarder(new FileWriteStream(fileName));
		}
		catch (IOException)
		{
			throw new Asn1Exception(3, "Cannot create file \"" + fileName + "\".");
		}
	}

	public override void Write(string text)
	{
		this.Write(ByteArrayUtils.fa().GetBytes(text));
	}

	public override void Write(long value)
	{
		// The value is narrowed to int and counted as a single byte by Write(int).
		this.Write((int)value);
	}

	public override void Write(char value)
	{
		this.Write((int)value);
	}

	public override void Write(byte[] buffer)
	{
		this.WriteRange(buffer, 0, buffer.Length);
	}

	public override void WriteRange(byte[] buffer, int offset, int count)
	{
		if (buffer == null)
		{
			throw new System.NullReferenceException();
		}
		if (offset < 0 || offset > buffer.Length || count < 0 || offset + count > buffer.Length || (offset + count) < 0)
		{
			throw new System.Exception();
		}
		if (count == 0)
		{
			return;
		}

		do
		{
			int chunk = count;
			if (maxFileSize > 0)
			{
				// The chunk is capped at the space left in the current file. With maxFileSize 100,
				// 90 bytes written and count 25, 10 bytes go here, the next file opens, and the
				// remaining 15 go there.
				chunk = (int)System.Math.Min((long)count, maxFileSize - this.bytesWritten);
			}

			this.innerStream.WriteRange(buffer, offset, chunk);
			offset += chunk;
			count -= chunk;

			this.bytesWritten += chunk;

			// Rolling over right at the limit can leave a new file that receives no bytes if
			// writing stops here.
			if (maxFileSize > 0 && this.bytesWritten >= maxFileSize)
			{
				this.OpenNextFile(baseFileName);
			}
		} while (count > 0);
	}

	public override void Flush()
	{
		this.innerStream.Flush();
	}

	public override void Close()
	{
		// Only the current file is closed here; earlier ones were closed when the next one opened.
		this.innerStream.Close();
	}

	public override void Write(int value)
	{
		// The check comes before the write here, while WriteRange rolls over after filling a file.
		if (maxFileSize > 0 && this.bytesWritten >= maxFileSize)
		{
			this.OpenNextFile(baseFileName);
		}

		try
		{
			this.innerStream.Write(value);
		}
		catch (IOException)
		{
			throw new Asn1Exception(3, "Cannot create file \"" + baseFileName + "\".");
		}

		this.bytesWritten++;
	}

	public int GetFileIndex()
	{
		// Equals the number of numbered names generated so far, the current file included.
		int index = fileIndex;

		return index;
	}

}

}
