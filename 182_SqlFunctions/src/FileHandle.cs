/*
 * Wraps a FileInfo for one path, which may name a file or a directory, and answers existence,
 * size, time and listing queries on it. The constructor keeps the raw path and leaves fileInfo
 * null for an empty path or for one FileInfo rejects. Most members then return "", false, 0 or
 * null instead of throwing, while GetFullPath throws the FileNotFoundException built at
 * construction. Operations that change the disk report failure as false rather than as an
 * exception.
 */
using System;
using System.IO;
namespace SqlFunctions
{
	internal class FileHandle
	{
		private System.IO.FileInfo fileInfo;
		private string path;
		private System.IO.FileNotFoundException notFoundException = null;
		internal FileHandle(string path)
		{
			this.path = path;
			// An empty path yields no FileInfo, so the handle behaves as a missing file.
			if (path.Equals(""))
			{
				this.fileInfo = null;
			}
			else
			{
				try
				{
					this.fileInfo = new System.IO.FileInfo(path);
				}
				catch (System.Exception)
				{
					this.fileInfo = null;
				}
			}
			// Built for every handle, including valid ones, but thrown only by GetFullPath when
			// fileInfo is null.
			this.notFoundException = new System.IO.FileNotFoundException("File " + path + " not found.");
		}
		internal FileHandle(string directory, string name) : this(FileHandle.CombinePaths(directory, name))
		{
		}
		private static string CombinePaths(string directory, string name)
		{
			string result;
			// Two empty parts stay empty, so the path constructor treats the result as no file;
			// when only one part is empty, Path.Combine returns the other.
			if (directory.Equals("") && name.Equals(""))
			{
				result = "";
			}
			else
			{
				result = System.IO.Path.Combine(directory, name);
			}
			return result;
		}
		internal string GetDirectoryName()
		{
			string result = (this.fileInfo == null) ? "" : this.fileInfo.DirectoryName;
			return result;
		}
		internal string GetFileName()
		{
			string result;
			if (this.fileInfo == null)
			{
				result = "";
			}
			else
			{
				result = this.fileInfo.Name;
			}
			return result;
		}
		internal bool Exists()
		{
			bool result;
			if (this.fileInfo == null)
			{
				result = false;
			}
			else
			{
				// Also true for a directory, since FileInfo.Exists is false for directories.
				result = (this.fileInfo.Exists || this.DirectoryExists());
			}
			return result;
		}
		internal bool Delete()
		{
			bool result;
			try
			{
				// Directory.Delete without the recursive flag throws on a non-empty directory,
				// which is returned as false.
				if (this.DirectoryExists())
				{
					System.IO.Directory.Delete(this.fileInfo.FullName);
				}
				else
				{
					this.fileInfo.Delete();
				}
				result = true;
			}
			catch (System.Exception)
			{
				result = false;
			}
			return result;
		}
		internal long Size()
		{
			long result;
			try
			{
				// Directories and missing files report 0.
				result = this.fileInfo.Exists ? this.fileInfo.Length : 0L;
			}
			catch (System.Exception)
			{
				result = 0L;
			}
			return result;
		}
		internal long LastWriteUnixMillis()
		{
			// Throws when fileInfo is null; this member has no fallback value.
			long result = UnixTimeConverter.ToUnixMillis(this.fileInfo.LastWriteTime.Ticks);
			return result;
		}
		public static string DirectorySeparatorText()
		{
			string result = "" + System.IO.Path.DirectorySeparatorChar;
			return result;
		}
		internal bool MoveTo(FileHandle target)
		{
			bool result;
			try
			{
				// Any failure, including a target whose GetFullPath throws, is returned as false.
				this.fileInfo.MoveTo(target.GetFullPath());
			}
			catch (System.Exception)
			{
				result = false;
				return result;
			}
			result = true;
			return result;
		}
		internal string GetFullPath()
		{
			string result;
			if (this.fileInfo == null)
			{
				throw this.notFoundException;
			}
			result = this.fileInfo.FullName;
			return result;
		}
		internal string PathOrOriginal()
		{
			string result;
			if (this.fileInfo != null)
			{
				result = this.fileInfo.FullName;
			}
			else
			{
				result = this.path;
			}
			return result;
		}
		internal bool DirectoryExists()
		{
			bool result;
			if (this.fileInfo == null)
			{
				result = false;
			}
			else
			{
				result = System.IO.Directory.Exists(this.fileInfo.FullName);
			}
			return result;
		}
		internal bool FileExists()
		{
			bool result;
			if (this.fileInfo == null)
			{
				result = false;
			}
			else
			{
				result = System.IO.File.Exists(this.fileInfo.FullName);
			}
			return result;
		}
		internal bool EnsureDirectory()
		{
			bool result;
			try
			{
				string fullName = this.fileInfo.FullName;
				System.IO.Directory.CreateDirectory(System.IO.Path.GetFullPath(this.fileInfo.FullName));
			}
			catch (System.Exception)
			{
				result = false;
				return result;
			}
			result = true;
			return result;
		}
		internal string[] ListEntries()
		{
			string[] result;
			try
			{
				// After StringUtil.JY, each entry is cut after its last '/' and then after its
				// last '\\', so "dir/sub\\a.txt" becomes "a.txt". Any failure, such as a path that
				// is not a directory, returns null.
				string[] fileSystemEntries = System.IO.Directory.GetFileSystemEntries(this.fileInfo.FullName);
				string[] array = new string[fileSystemEntries.Length];
				for (int i = 0; i < array.Length; i++)
				{
					array[i] = StringUtil.JY(fileSystemEntries[i]);
					int num = array[i].LastIndexOf('/');
					array[i] = array[i].Substring(num + 1);
					int num2 = array[i].LastIndexOf('\\');
					array[i] = array[i].Substring(num2 + 1);
				}
				result = array;
			}
			catch (System.Exception)
			{
				result = null;
			}
			return result;
		}
		internal string[] ListFilteredEntries(IFileFilter filter)
		{
			string[] result;
			try
			{
				string[] fileSystemEntries = System.IO.Directory.GetFileSystemEntries(this.fileInfo.FullName);
				System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
				for (int i = 0; i < fileSystemEntries.Length; i++)
				{
					string text = StringUtil.JY(fileSystemEntries[i]);
					int num = text.LastIndexOf('/');
					text = text.Substring(num + 1);
					int num2 = text.LastIndexOf('\\');
					text = text.Substring(num2 + 1);
					// Only names for which filter.X(this, name) returns true are kept, in listing
					// order.
					if (filter.X(this, text))
					{
						arrayList.Add(text);
					}
				}
				string[] array = new string[arrayList.Count];
				for (int j = 0; j < array.Length; j++)
				{
					array[j] = (string)arrayList[j];
				}
				result = array;
			}
			catch (System.Exception)
			{
				result = null;
			}
			return result;
		}
		internal static char DirectorySeparatorChar()
		{
			char directorySeparatorChar = System.IO.Path.DirectorySeparatorChar;
			return directorySeparatorChar;
		}
		internal static System.IO.Stream OpenStream(string path, System.IO.FileMode mode, System.IO.FileAccess access, System.IO.FileShare share)
		{
			System.IO.Stream result = new System.IO.FileStream(path, mode, access, share);
			return result;
		}
	}
}
