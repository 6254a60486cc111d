/*
 * Copies one file to another in fixed-size chunks and raises the progress event with a percentage
 * after each chunk. Before copying, it checks that both paths are non-empty, that the source
 * exists and can be opened exclusively, and that the destination is absent or Overwrite is set.
 * DoEvents runs after each chunk, so a Cancel call made from the UI thread takes effect at the
 * next chunk boundary. A cancelled copy deletes the partial destination and returns false.
 */
using System;
using System.Diagnostics;
using System.Data.Sql;
using System.IO;
using System.Windows;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
namespace jaltaRen.Tools
{
	public class FileCopy
	{
		protected virtual void OnFileCopy(FileCopyEventArgs eargs)
		{
			// Copying the delegate to a local first means a handler removed between the null check
			// and the call cannot leave a null reference to invoke.
			FileCopyEventHandler eFileCopyEvent = this.eFileCopyEvent;
			if (eFileCopyEvent != null)
			{
				eFileCopyEvent(this, eargs);
			}
		}

		public event FileCopyEventHandler eFileCopy
		{
			add
			{
				lock (this)
				{
					eFileCopyEvent += value;
				}
			}
			remove
			{
				lock (this)
				{
					eFileCopyEvent -= value;
				}
			}
		}
		public FileCopy(string strSource, string strDestination)
		{
			mstrSource = "";
			mstrDestination = "";
			mblnOverwrite = false;
			// Default chunk size of 4096 bytes, used unless BufferSize is set.
			mintBufferSize = 4096;
			mblnCancelAction = false;
			mstrSource = strSource;
			mstrDestination = strDestination;
		}

		public bool Overwrite
		{
			set
			{
				mblnOverwrite = value;
			}
		}

		public int BufferSize
		{
			set
			{
				mintBufferSize = value;
			}
		}

		/// <summary>
		/// Only sets a flag, and the flag is never cleared, so a later doFileCopy on the same
		/// instance stops after its first chunk. Files smaller than the buffer never check it.
		/// </summary>
		public void Cancel()
		{
			mblnCancelAction = true;
		}

		public bool doFileCopy()
		{
			byte[] array = null;
			if (Operators.CompareString(mstrSource, "", false) == 0)
			{
				throw new Exception("Source File is Empty");
			}
			bool flag3 = Operators.CompareString(mstrDestination, "", false) == 0;
			if (flag3)
			{
				throw new Exception("Destination File File is Empty");
			}
			bool flag4 = !System.IO.File.Exists(mstrSource);
			if (flag4)
			{
				throw new Exception("Source File Does Not Exist");
			}
			try
			{
				// Opening with FileShare.None and closing at once checks that no other handle has
				// the source open; the error is logged and rethrown.
				FileStream fileStream = new FileStream(mstrSource, FileMode.Open, FileAccess.Read, FileShare.None);
				fileStream.Close();
				fileStream = null;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Trace.WriteLine(DateAndTime.Now.ToLongTimeString() + "\tFileCopy: Error: " + ex.Message);
				throw ex;
			}
			bool flag = System.IO.File.Exists(mstrDestination);
			if (flag)
			{
				bool flag2 = mblnOverwrite;
				if (flag2)
				{
					// The read-only attribute is cleared first because File.Delete fails on
					// read-only files.
					bool flag5 = (System.IO.File.GetAttributes(mstrDestination) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
					if (flag5)
					{
						System.IO.File.SetAttributes(mstrDestination, FileAttributes.Normal);
					}
					try
					{
						System.IO.File.Delete(mstrDestination);
					}
					catch (Exception ex2)
					{
						ProjectData.SetProjectError(ex2);
						Trace.WriteLine(DateAndTime.Now.ToLongTimeString() + "\tFileCopy: Error: " + ex2.Message);
						throw ex2;
					}
				}
				else
				{
					throw new Exception("Destination File existertNot ");
				}
			}
			FileStream fileStream2 = new FileStream(mstrSource, FileMode.Open, FileAccess.Read, FileShare.None);
			FileStream fileStream3 = null;
			try
			{
			// FileMode.CreateNew fails if the destination exists, which is why it was deleted
			// above.
			fileStream3 = new FileStream(mstrDestination, FileMode.CreateNew, FileAccess.Write, FileShare.None);
			BinaryReader binaryReader = new BinaryReader(fileStream2);
			BinaryWriter binaryWriter = new BinaryWriter(fileStream3);
			FileCopyEventArgs fileCopyEventArgs = new FileCopyEventArgs();
			// A file shorter than one buffer is copied in a single read with one 100 percent
			// event.
			bool flag6 = fileStream2.Length < Convert.ToInt64(mintBufferSize);
			if (flag6)
			{
				byte[] array2 = binaryReader.ReadBytes(Convert.ToInt32(fileStream2.Length));
				binaryWriter.Write(array2);
				fileCopyEventArgs.PercentDone = 100;
				OnFileCopy(fileCopyEventArgs);
			}
			else
			{
				// num is the percent added per chunk. For a 10000-byte file with 4096-byte chunks
				// it is 100/(10000/4096) = 40.96. The loop runs while Position < 5904: two chunks
				// report 41 and then 82. The remaining 1808 bytes are written after the loop with
				// no further event.
				float num = (float)(100.0 / ((double)fileStream2.Length / (double)Convert.ToInt64(mintBufferSize)));
				float num2 = 0f;
				// Inside checked, any overflow in the long and int arithmetic throws instead of
				// wrapping.
				checked
				{
					while (fileStream2.Position < fileStream2.Length - (long)mintBufferSize)
					{
						array = binaryReader.ReadBytes(mintBufferSize);
						binaryWriter.Write(array);
						num2 += num;
						fileCopyEventArgs.PercentDone = Convert.ToInt32(num2);
						OnFileCopy(fileCopyEventArgs);
						System.Windows.Forms.Application.DoEvents();
						bool flag7 = mblnCancelAction;
						if (flag7)
						{
							fileStream2.Close();
							fileStream3.Close();
							System.IO.File.Delete(mstrDestination);
							bool result = false;
							return result;
						}
					}
					int count = Convert.ToInt32(fileStream2.Length - fileStream2.Position);
					array = binaryReader.ReadBytes(count);
					binaryWriter.Write(array);
				}
			}
			fileStream2.Close();
			fileStream3.Close();
			}
			finally
			{
				fileStream2.Close();
				if (fileStream3 != null)
				{
					fileStream3.Close();
				}
			}
			return true;
		}

		private FileCopyEventHandler eFileCopyEvent;
		private string mstrSource;
		private string mstrDestination;
		private bool mblnOverwrite;
		private int mintBufferSize;
		private bool mblnCancelAction;

		public enum eBufferSize
		{
			B_512 = 512,
			B_1024 = 1024,
			B_2048 = 2048,
			B_4096 = 4096,
			B_8192 = 8192
		}
    }
}
