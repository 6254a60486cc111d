using System;
using System.IO;

namespace SqlFunctions {
	/// <summary>
	/// A single-file log target whose file size can be automatically limited.
	/// </summary>
	/// <remarks>
	/// When the size limit is reached, the current file is closed and a new file is created.
	/// A run of '?' characters in the path name is replaced by a progressive number.
	/// </remarks>
	internal sealed class RotatingFileWriter : StreamWrapper {
		internal FileSink Writer = null;
		private bool OverWrite = false;
		private string name = "";
		private long maxSize = 0;
		private long cur_size = 0;
		private int counter = 0;

		/// <summary>
		/// Unique constructor.
		/// </summary>
		/// <param name="fileName">The (initial) name of the file.</param>
		/// <param name="maxSize">File size limit in bytes. 0 or less means unlimited.</param>
		/// <param name="overWrite">true: overwrite an existing file. false: an existing file is an error.</param>
		public RotatingFileWriter (string fileName, long maxSize, bool overWrite) {
			this.maxSize = maxSize;
			this.name = fileName;
			this.OverWrite = overWrite;
			this.Open (fileName);
		}

		/// <summary>
		/// Closes the current part before opening the next one, so each rollover leaves only one
		/// file open; the first call has no writer yet.
		/// </summary>
		private void Open (string fname) {
			try {
				if (this.Writer != null) this.Writer.Close ();
			} catch (System.IO.IOException e) {
				throw new CodedException (304, "Error closing file \"" + fname + "\".");
			}
			this.cur_size = 0;
			// Numbering only happens with a positive size limit and a '?' run after the first
			// character; a '?' at index 0 is treated as a plain name.
			if (this.maxSize > 0 && fname.IndexOf ("?") > 0) {
				int nq = fname.IndexOf ("?");
				int q = 0;
				for (int i = nq; i < fname.Length; i++) if (fname[i] == '?') q++; else break;
				// The counter is left-padded with zeros to the width of the '?' run, e.g.
				// "log???.txt" with counter 7 gives "log007.txt"; a counter wider than the run is
				// not truncated.
				string digits = this.counter + "";
				while (q > digits.Length) digits = "0" + digits;
				fname = StringUtil.H (fname, 0, nq) + digits + StringUtil.JY (fname, nq + q);
				this.counter++;
			}
			bool exists = new FileHandle (fname).Exists ();
			// The existence check runs for every part, so with overwrite off a leftover numbered
			// part from an earlier run stops the rollover.
			if (this.OverWrite || !exists) {
				try {
					this.Writer = new FileSink (fname);
				} catch (System.IO.IOException e) {
					throw new CodedException (3, "Cannot create file \"" + fname + "\".");
				}
			}
			else throw new CodedException (8, "File \"" + fname + "\" exists and Overwrite is set to false.");
		}

		public override void Write (string s) {
			this.Write (ConversionHelper.GetDefaultEncoding ().GetBytes (s));
		}

		/// <summary>
		/// The value is narrowed to int and written through the single-byte path.
		/// </summary>
		public override void Write (long j) { Write ((int)j); }

		public override void Write (char c) { Write ((int)c); }

		public override void Write (byte[] ab) {
			this.WriteRange (ab, 0, ab.Length);
		}

		public override void WriteRange (byte[] ab, int ofs, int len) {
			if (ab == null)
				throw new System.NullReferenceException ();
			if ((ofs < 0) || (ofs > ab.Length) || (len < 0) ||
				(ofs + len > ab.Length) || (ofs + len < 0))
				throw new System.Exception ();
			if (len == 0)
				return;
			while (len > 0) {
				int doToIt = len;
				// Writes only as much as fits in the current part, e.g. limit 100, 90 used, 25
				// pending: 10 bytes go here and 15 into the next part.
				if (this.maxSize > 0) doToIt = (int)Math.Min (len, this.maxSize - this.cur_size);
				this.Writer.WriteRange (ab, ofs, doToIt);
				ofs += doToIt;
				len -= doToIt;
				this.cur_size += doToIt;
				// Reopens with the template name, not the last expanded one, so the next counter
				// value is substituted.
				if (this.maxSize > 0 && this.cur_size >= this.maxSize) this.Open (this.name);
			}
		}

		public override void Flush () {
			this.Writer.Flush ();
		}

		public override void Close () {
			this.Writer.Close ();
		}

		public override void Write (int c) {
			// The rollover is checked before the byte is written, so a part never exceeds the
			// limit by one byte.
			if (this.maxSize > 0 && this.cur_size >= this.maxSize) this.Open (this.name);
			try {
				this.Writer.Write (c);
			} catch (System.IO.IOException e) {
				throw new CodedException (3, "Cannot create file \"" + this.name + "\".");
			}
			this.cur_size++;
		}

		/// <summary>
		/// Returns the current progressive counter.
		/// </summary>
		/// <returns>the number that identifies the next file part.</returns>
		public int GetFileIndex () {
			int i = this.counter;
			return i;
		}
	}
}
