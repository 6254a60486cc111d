/*
 * Reads a run of numbered files as one continuous byte stream, or reads a single file when the
 * name has no question mark after its first character. For a pattern name, a counter is
 * zero-padded to the length of the first run of '?' and placed into the name. OpenNextFile closes
 * the current file and opens the next one whenever ReadOne or RemainingLength finds the current
 * file exhausted. In sequence mode an IOException while opening ends the sequence instead of
 * throwing, and reads then return -1. Seeking and seekability apply only to the file that is open.
 */
using System;
using System.IO;

namespace SqlFunctions
{

internal sealed class FileSequenceReader : StreamWrapper2
{
	private StreamWrapper2 innerStream;
	private string baseFileName = "";
	/// <summary>
	/// Set by OpenNextFile for a pattern name and cleared once an open fails, which stops any
	/// further advancing.
	/// </summary>
	private bool isSequence = false;
	/// <summary>
	/// Counts generated names: it is incremented before the open and decremented again when that
	/// open fails.
	/// </summary>
	private int fileIndex = 0;

	public FileSequenceReader(string fileName) : base()
	{
		baseFileName = fileName;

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

		// A '?' at position 0 does not count as a pattern, because IndexOf must return more than
		// 0.
		if (fileName.IndexOf("?") > 0)
		{
			isSequence = true;

			int start = fileName.IndexOf("?");

			int width = 0;
			// Only the first unbroken run of '?' is measured; "log???.bin" gives width 3.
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

			// Leading zeros pad the number to width: index 7 with width 3 gives "007". An index
			// with more digits than the width is kept whole.
			String number = fileIndex + "";
			while (number.Length < width)
			{
				number = "0" + number;
			}

			fileName = ByteArrayUtils.lE(fileName, 0, start) + number + ByteArrayUtils.sw(fileName, start + width);

			fileIndex++;
		}

		bool missing = !(new FileInfoWrapper(fileName)).Exists();

		// For a pattern name fileIndex has already been incremented, so this check can only stop a
		// plain name.
		if (fileIndex == 0 && missing)
		{
			throw new Asn1Exception(4, "File \"" + fileName + "\" does not exist.");
		}

		try
		{
			this.innerStream = new StreamProxy(new FileReadStream(fileName));
		}
		catch (IOException)
		{
			if (fileIndex > 0)
			{
				// Exception is okay, just means we have rolled past the end.

				this.innerStream = null;
				// Clearing isSequence stops ReadOne and RemainingLength from trying further names.
				isSequence = false;
				// Putting the index back makes GetFileIndex count only the files that actually
				// opened.
				fileIndex--;
			}
			else
			{
				throw new Asn1Exception(4, "Cannot open file \"" + fileName + "\" for reading.");
			}
		}
	}

	public override int ReadOne()
	{
		// RemainingLength may already advance to the next file; if that file is also empty, this
		// call opens one more.
		if (isSequence && this.RemainingLength() == 0)
		{
			this.OpenNextFile(baseFileName);
		}

		int value = this.innerStream == null ? -1 : this.innerStream.ReadOne();

		return value;
	}

	public override int ReadBuffer(byte[] buffer)
	{
		int count = this.ReadBytes(buffer, 0, buffer.Length);

		return count;
	}

	public override int ReadBytes(byte[] buffer, int offset, int count)
	{
		if (buffer == null)
		{
			throw new System.NullReferenceException();
		}
		// The last test catches int overflow of offset + count.
		if (offset < 0 || offset > buffer.Length || count < 0 || offset + count > buffer.Length || (offset + count) < 0)
		{
			throw new System.Exception();
		}
		if (count == 0)
		{
			return 0;
		}

		// The first byte is read on its own so that end of data before any byte yields -1 rather
		// than 0.
		int value = this.ReadOne();
		if (value == -1)
		{
			return -1;
		}

		buffer[offset] = (byte)value;

		int read = 1;
		try
		{
			for (; read < count; read++)
			{
				value = this.ReadOne();
				if (value == -1)
				{
					break;
				}
				if (buffer != null)
				{
					buffer[offset + read] = (byte)value;
				}
			}
		}
		catch (IOException)
		{
		}

		// An IOException after the first byte ends the read early, and read still counts the bytes
		// already stored.
		return read;
	}

	public override long SeekRelative(long offset)
	{
		long position = this.innerStream.SeekRelative(offset);

		return position;
	}

	public override int RemainingLength()
	{
		// Advancing here lets callers see the next file's length instead of 0 at a file boundary.
		// After the sequence ends innerStream is null and 0 is returned.
		if (isSequence && this.innerStream.RemainingLength() == 0)
		{
			this.OpenNextFile(baseFileName);
		}

		int remaining = this.innerStream == null ? 0 : this.innerStream.RemainingLength();

		return remaining;
	}

	public override void Close()
	{
		if (this.innerStream != null)
		{
			this.innerStream.Close();
		}
	}

	public override bool IsSeekable()
	{
		bool seekable = this.innerStream.IsSeekable();

		return seekable;
	}

	public int GetFileIndex()
	{
		int index = fileIndex;

		return index;
	}

}

}
