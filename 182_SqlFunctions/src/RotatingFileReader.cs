using System;
using System.IO;

namespace SqlFunctions {
	/// <summary>
	/// A single-file log source that can continue reading over numbered file parts.
	/// </summary>
	/// <remarks>
	/// When the name contains a run of '?' characters, they are replaced by a progressive number,
	/// and the next part is opened as soon as the current one is exhausted.
	/// </remarks>
	internal sealed class RotatingFileReader : StreamWrapper {
		private FileSource fs;
		private string name = "";
		private bool nameHasQuestionMarks = false;
		private int counter = 0;

		/// <summary>
		/// Unique constructor.
		/// </summary>
		/// <param name="fileName">The (initial) name of the file.</param>
		public RotatingFileReader (string fileName) {
			this.name = fileName;
			this.Open (fileName);
		}

		/// <summary>
		/// Opens the next numbered part; past the first part a part that cannot be opened ends the
		/// sequence instead of raising an error.
		/// </summary>
		private void Open (string fname) {
			try {
				if (this.fs != null) this.fs.Close ();
			} catch (System.IO.IOException e) {
				throw new CodedException (304, "Error closing file \"" + fname + "\".");
			}
			bool first = this.counter == 0;
			// A '?' at index 0 does not count as a numbering run, matching the writer.
			if (fname.IndexOf ("?") > 0) {
				this.nameHasQuestionMarks = true;
				int nq = fname.IndexOf ("?");
				int q = 0;
				for (int i = nq; i < fname.Length; i++) if (fname[i] == '?') q++; else break;
				string digits = this.counter + "";
				while (q > digits.Length) digits = "0" + digits;
				fname = StringUtil.H (fname, 0, nq) + digits + StringUtil.JY (fname, nq + q);
				this.counter++;
			}
			bool exists = new FileHandle (fname).Exists ();
			// Only the first part must exist; later parts may be absent.
			if (first && !exists)
				throw new CodedException (4, "File \"" + fname + "\" does not exist.");
			try {
				this.fs = new FileSource (fname); 
			} catch (System.IO.IOException e) {
				// Past the first part an open failure marks the end: the stream is cleared,
				// further rollover is disabled and the counter is stepped back to the last part
				// read.
				if (!first) {
					this.fs = null;
					this.nameHasQuestionMarks = false;
					this.counter--;
				} else
					throw new CodedException (4, "Cannot open file \"" + fname + "\" for reading.");
			}
		}

		public override int ReadNextByte () {
			// An exhausted part moves on to the next one before reading, so reads continue across
			// parts transparently.
			if (this.nameHasQuestionMarks && 0 == this.GetRemainingLength ()) this.Open (this.name);
			int i = this.fs == null ? -1 : this.fs.ReadNextByte ();
			return i;
		}

		public override int ReadBuffer (byte[] ab) {
			int i = this.Read (ab, 0, ab.Length);
			return i;
		}

		public override int Read (byte[] ab, int ofs, int len) {
			if (ab == null)
				throw new System.NullReferenceException ();
			if ((ofs < 0) || (ofs > ab.Length) || (len < 0) ||
				(ofs + len > ab.Length) || (ofs + len < 0))
				throw new System.Exception ();

			int i;
			if (len == 0) i = 0;
			else {
				int j = this.ReadNextByte ();
				// Returns -1 only when nothing at all was read; a short read returns the count
				// obtained.
				if (j == -1) return -1;
				else {
					ab[ofs] = (byte)j;
					int k = 1;
					try {
						while (k < len) {
							j = this.ReadNextByte ();
							if (j == -1) break;
							if (ab != null)
								ab[ofs + k] = (byte)j;
							k++;
						}
					} catch (System.IO.IOException) {
					}
					i = k;
				}
			}
			return i;
		}

		public override long Seek (long l) {
			long pos = this.fs.Seek (l);
			return pos;
		}

		public override int GetRemainingLength () {
			// Checking the remaining length can itself open the next part, so this call has a side
			// effect on the position.
			if (this.nameHasQuestionMarks && 0 == this.fs.GetRemainingLength ()) this.Open (this.name);
			int i = this.fs == null ? 0 : this.fs.GetRemainingLength ();
			return i;
		}

		public override void Close () {
			if (this.fs != null)
				this.fs.Close ();
		}

		public override bool IsSeekable () { 
			bool b = this.fs.IsSeekable ();
			return b;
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
