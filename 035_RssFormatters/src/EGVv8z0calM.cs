/*
 * Implements directory listing, directory creation, moving, whole-file reading, separator-based
 * reading and file writing as operations. Each one takes inputs from an RSBContext, resolves paths
 * with MapPath and FileOpsHelper.E, works through the service fetched under "file.service", and
 * publishes results by calling SetOutput for each field and then PushItem. Path-resolution
 * failures are rethrown as RSBException tagged with the operation's name. The file also holds a
 * connector that picks a query-key resolver from the profile value, its factory, a static registry
 * that maps upper-case operation keys to types, and a helper that copies settings from the
 * "_connection" item onto another item.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Transactions;
using System.Resources;
using MelmeTro;
using System.Management;
using System.Windows.Forms;
using System.Security;
using Microsoft.Win32;
using Microsoft.VisualBasic;
using System.Linq;

namespace RssFormatters
{
    /// <summary>
    /// Emits one item for each matching entry of a directory, and can descend into subdirectories.
    /// The option fields at the bottom start as "list everything, no recursion, mask '*'". Exec
    /// adjusts them before DoListDir reads them, so Exec must run first.
    /// </summary>
    internal class ListDirectoryOperation : MelmeTro.RSBOperation, MelmeTro.RSBCallback
    {
        /// <summary>
        /// Saved by Exec so that fillTable can publish outputs without the context being passed
        /// down through the recursion.
        /// </summary>
        private MelmeTro.RSBContext context;
        public string Info()
        {
            // The output names declared here are the same keys that fillTable sets for each entry.
            string @string = "<rsb:info desc='Lists the files and directories in the specified path.'>" + "<ns prefix='file' name='http://www.rssbus.com/ns?FileOps/2.0'/>" + "<input name='path' desc='The path whose directories and files will be listed.' default='.' required=true/>" + "<input name='mask' desc='The pattern that will be used for filtering the result entries.' default='*'/>" + "<input name='recurse' desc='To list entries recursively.' default='false' values='false,true'/>" + "<input name='fileordir' desc='To list only files or directories.' default='all' values='all,files,dirs'/>" + "<output name='fullname' desc='The full path of the file or directory in the current entry.'/>" + "<output name='name' desc='The name of the file or directory in the current entry.'/>" + "<output name='mtime' desc='The time at which the file or directory in the current entry was written to.'/>" + "<output name='ctime' desc='The time at which the file or directory in the current entry was created.'/>" + "<output name='atime' desc='The time at which the file or directory in the current entry was last read from or written to.'/>" + "<output name='attributes' desc='A list of attributes of the file or directory in the current entry.'/>" + "<output name='extension' desc='The extension of the entry.'/>" + "<output name='size' desc='The size of the file in bytes.'/>" + "<output name='isdir' desc='Whether the entry is a file or directory.'/>" + "</rsb:info>";
            return @string;
        }

        public void Exec(MelmeTro.RSBContext rsbcxt)
        {
            context = rsbcxt;
            FileSystemService fileServ = (IFileSystemService)rsbcxt.GetService("file.service");
            string path;
            try
            {
                // Any failure while resolving the path is rethrown as RSBException tagged
                // file:listDir. The IOException handler further down does not cover this step.
                path = FileOpsHelper.E(rsbcxt.MapPath(rsbcxt.GetInput("path")), "utf-8");
            }
            catch (System.Exception e)
            {
                throw new MelmeTro.RSBException("file:listDir", FileOpsHelper.B(e));
            }
            string fileOrDir = rsbcxt.GetInput("fileordir");
            // A missing fileordir input is treated as empty. Like 'all' or any unrecognised value,
            // that leaves both include flags true.
            if (fileOrDir == null)
            {
                fileOrDir = "";
            }
            // 'files' clears includeDirs and 'dirs' clears includeFiles, so at most one flag is
            // cleared in a run.
            if (fileOrDir.Equals("files"))
            {
                includeDirs = false;
            }
            else
            {
                if (fileOrDir.Equals("dirs"))
                {
                    this.includeFiles = false;
                }
            }
            // The mask input replaces the field's '*' initializer with whatever GetInput returns.
            mask = rsbcxt.GetInput("mask");
            this.recurse = MelmeTro.RSBUtils.GetAsBool(rsbcxt.GetInput("recurse"));
            // A wildcard in the resolved path means the mask was written into the path itself.
            // This is accepted only when no separate mask was given, that is when mask is null or
            // '*'.
            if ((path.IndexOf('*') != -1 || path.IndexOf('?') != -1))
            {
                if ((mask == null || mask.Equals("*")))
                {
                    // The split works on the raw input, not the resolved path. A trailing
                    // PathHelper.T() is first cut off with StringHelper.Y. index is then the last
                    // remaining occurrence, and StringHelper.Y over 0..index and index+1..end
                    // produces the directory (mapped again) and the new mask.
                    string npath = rsbcxt.GetInput("path");
                    if (npath.EndsWith(PathHelper.T()))
                    {
                        npath = StringHelper.Y(npath, 0, npath.Length - 1);
                    }
                    int index = npath.LastIndexOf(PathHelper.T());
                    if (index != -1)
                    {
                        // Unlike the first mapping, this result is not passed through
                        // FileOpsHelper.E.
                        path = rsbcxt.MapPath(StringHelper.Y(npath, 0, index));
                        mask = StringHelper.Y(npath, index + 1, npath.Length);
                    }
                    else
                    {
                        // Reached when the raw input has no PathHelper.T() at all, so there is
                        // nothing to split into a directory and a mask.
                        FileOpsHelper.u("Can't find parent path and mask");
                    }
                }
                else
                {
                    // Reached when the path carries a wildcard and an explicit mask other than '*'
                    // is also given.
                    FileOpsHelper.u("Mask cannot be repeated both as part of the source path and as an input attribute.");
                }
            }
            try
            {
                // Before listing, fileServ.J must return true and fileServ.t must return 'dir' for
                // the path. Each failed check passes its own message to FileOpsHelper.u.
                bool boo = fileServ.J(path, "");
                if (!boo)
                { // The source must exist in which case it will be file or directory.
                    FileOpsHelper.u("The source path \"" + path + "\" specified does not exist.");
                }
                else
                {
                    if (!fileServ.t(path, "").Equals("dir"))
                    {
                        FileOpsHelper.u("The source path \"" + path + "\" specified is not a valid directory.");
                    }
                }
                // All output is produced inside DoListDir. An IOException anywhere in the walk
                // goes to FileOpsHelper.l together with the directory path.
                DoListDir(path, fileServ);
            }
            catch (System.IO.IOException e)
            {
                System.IO.IOException ioError = e;
                FileOpsHelper.l(ioError, "Unable to list directory \"" + path + "\". Error: " + FileOpsHelper.B(e) + ".");
            }
        }

        /// <summary>
        /// Required by RSBCallback. Items handed back through it are ignored.
        /// </summary>
        public void FireItem(MelmeTro.RSBItem item)
        {
        }

        /// <summary>
        /// Walks depth-first: the current directory's files, then its directories, are emitted
        /// before any subdirectory is visited. The descent lists subdirectories with '*' rather
        /// than the mask, so a directory whose name fails the mask is still searched. For example,
        /// mask '*.log' still enters 'archive' and lists the .log files inside it.
        /// </summary>
        private void DoListDir(string path, FileSystemService fileServ)
        {
            if (this.includeFiles)
            {
                fillTable(fileServ.K(path, mask, "file"));
            }
            if (includeDirs)
            {
                fillTable(fileServ.K(path, mask, "dir"));
            }
            if (this.recurse)
            {
                FileEntry[] subDirs = fileServ.K(path, "*", "dir");
                // A null listing ends this branch with no output, matching how fillTable treats
                // null.
                if (subDirs != null)
                {
                    for (int i = 0; i < subDirs.Length; i++)
                    {
                        FileEntry dir = subDirs[i];
                        // dir.n is the field fillTable publishes as fullname, so each recursive
                        // call receives the entry's full path.
                        DoListDir(dir.n, fileServ);
                    }
                }
            }
        }

        /// <summary>
        /// Publishes each entry as one item: every output for an entry is set, then PushItem is
        /// called. Those SetOutput calls must stay before that entry's PushItem. A null array emits
        /// nothing.
        /// </summary>
        private void fillTable(FileEntry[] entries)
        {
            int i;
            if (entries == null)
            {
                return;
            }
            for (i = 0; i < entries.Length; i++)
            {
                context.SetOutput("name", entries[i].V);
                context.SetOutput("fullname", entries[i].n);
                string extension = "";
                // idx is the position of the last '.' in the name value, e.g. 3 for 'a.b.txt', so
                // only the final suffix counts. A name with no '.' keeps an empty extension.
                // Position 0, as in '.profile', still yields one.
                int idx = entries[i].V.LastIndexOf('.');
                if (idx >= 0)
                {
                    extension = StringHelper.vt(entries[i].V, idx);
                }
                context.SetOutput("extension", extension);
                context.SetOutput("ctime", entries[i].l);
                context.SetOutput("atime", entries[i].k);
                context.SetOutput("mtime", entries[i].j);
                context.SetOutput("attributes", entries[i].p);
                // Only entries typed 'file' report q as their size. Directories and any other type
                // report '0'.
                context.SetOutput("size", entries[i].u.Equals("file") ? "" + entries[i].q : "0");
                context.SetOutput("isdir", entries[i].u.Equals("dir") ? "true" : "false");
                // The guid joins fullname and G with '-'. Two entries therefore share a guid only
                // when both parts are equal.
                context.SetOutput("rss:guid", entries[i].n + "-" + entries[i].G);
                // The title is the full path, and the description is the name plus ' (directory)'
                // or ' (file)'. Any type other than 'dir' is labelled file here.
                context.PushItem(entries[i].n, entries[i].V + (entries[i].u.Equals("dir") ? " (directory)" : " (file)"));
            }
        }

        /// <summary>
        /// These are the values used when Exec leaves the fields alone: list files and directories,
        /// no recursion, mask '*'.
        /// </summary>
        private bool includeFiles = true;
        private bool includeDirs = true;
        private bool recurse = false;
        private string mask = "*";
    }
    /// <summary>
    /// Creates one directory through fileServ.O and reports its path. The options string passed to
    /// fileServ.O is 'f' when force is true and empty otherwise.
    /// </summary>
    internal class MakeDirectoryOperation : MelmeTro.RSBOperation
    {
        public string Info()
        {
            string @string = "<rsb:info desc='Creates the directory specified by the path.'>" + "<ns prefix='file' name='http://www.rssbus.com/ns?FileOps/2.0'/>" + "<input name=force desc='If force is set to true, the operation will create missing directories.' values='true,false' def='true'/>" + "<input name=path desc='The path of the directory to be created.' required=true/>" + "<output name=path desc='The directory created.'/>" + "<output name=cdate desc='The create date of the directory.'/>" + "</rsb:info>";
            return @string;
        }

        public void Exec(MelmeTro.RSBContext rsbcxt)
        {
            FileSystemService fileServ = (IFileSystemService)rsbcxt.GetService("file.service");
            string path;
            try
            {
                path = FileOpsHelper.E(rsbcxt.MapPath(rsbcxt.GetInput("path")), "utf-8");
            }
            catch (System.Exception e)
            {
                throw new MelmeTro.RSBException("file:MakeDir", FileOpsHelper.B(e));
            }
            string options = "";
            bool force = MelmeTro.RSBUtils.GetAsBool(rsbcxt.GetInput("force"));
            if (force)
            {
                options += "f";
            }
            // This check runs after FileOpsHelper.E, so it tests the resolved value rather than
            // the raw input.
            if (path == null || path.Equals(""))
            {
                FileOpsHelper.u("Directory could not be created because invalid path was specified.");
            }
            try
            {
                fileServ.O(path, options);
            }
            catch (System.IO.IOException e)
            {
                // An IOException from the creation call is turned into a message that includes
                // FileOpsHelper.B's text for it.
                string msg = FileOpsHelper.B(e);
                FileOpsHelper.u("Unable to create directory to \"" + path + "\". Error: " + msg + ".");
            }
            // Outputs are set only after the creation call. The cdate output and the message text
            // each call FileOpsHelper.c() separately.
            rsbcxt.SetOutput("path", path);
            rsbcxt.SetOutput("cdate", FileOpsHelper.c());
            rsbcxt.PushItem("Directory creation.", "Directory \"" + path + "\" was created on " + FileOpsHelper.c() + ".");
        }
    }
    /// <summary>
    /// Moves a file or a whole directory tree. Exec validates the inputs and stores sourcePath,
    /// sourceIsFile, createMissingDirs, context and fileService in fields. DoMoveFile and
    /// DoMoveDirectory read those fields, so they must not be called before Exec has set them.
    /// </summary>
    internal class MoveOperation : MelmeTro.RSBOperation
    {
        public string Info()
        {
            string @string = "<rsb:info desc='Moves a file or directory to the path specified.'>" + "<ns prefix='file' name='http://www.rssbus.com/ns?FileOps/2.0'/>" + "<input name=force desc='If force is set to true, the operation will create missing directories.' values='true,false' def='true'/>" + "<input name=source desc='The source path to be moved.' required=true/>" + "<input name=destination desc='The destination to be moved to.' required=true/>" + "<output name=source desc='The full path of the source file.'/>" + "<output name=destination desc='The full path of the destination file.'/>" + "</rsb:info>";
            return @string;
        }

        public void Exec(MelmeTro.RSBContext rsbcxt)
        {
            context = rsbcxt;
            // Reset on each run so that an earlier file move cannot make a directory source be
            // treated as a file.
            sourceIsFile = false;
            createMissingDirs = MelmeTro.RSBUtils.GetAsBool(rsbcxt.GetInput("force"));
            string source;
            string destination;
            try
            {
                source = FileOpsHelper.E(rsbcxt.MapPath(rsbcxt.GetInput("source")), "utf-8");
                destination = FileOpsHelper.E(rsbcxt.MapPath(rsbcxt.GetInput("destination")), "utf-8");
            }
            catch (System.Exception e)
            {
                throw new MelmeTro.RSBException("file:move", FileOpsHelper.B(e));
            }
            // The paths are compared as plain strings after resolution, so two different spellings
            // of one location pass this check.
            if (source.Equals(destination))
            {
                FileOpsHelper.u("The source path must be different from the destination.");
            }
            FileSystemService fileServ = (IFileSystemService)rsbcxt.GetService("file.service");
            fileService = fileServ;
            sourcePath = source;
            try
            {
                // An existing source counts as a file only when fileServ.t returns 'file'. Any
                // other type takes the directory branch.
                bool boo = fileServ.J(sourcePath, "");
                if (boo)
                { // The source must exist in which case it will be file or directory.
                    if (fileServ.t(sourcePath, "").Equals("file"))
                    {
                        sourceIsFile = true;
                    }
                }
                else
                {
                    FileOpsHelper.u("The source \"" + sourcePath + "\" specified in file move does not exist.");		// file or directory doesn't exist.
                }
            }
            catch (System.IO.IOException e)
            {
                throw new MelmeTro.RSBException("file:move", FileOpsHelper.B(e));
            }
            if (sourceIsFile)
            {
                // tempPath becomes StringHelper.Y of destination over 0..index when PathHelper.T()
                // occurs in it; otherwise tempPath stays the whole destination.
                string tempPath = destination;
                int index = tempPath.LastIndexOf(PathHelper.T());		//If not found, the return value is -1. 
                if (index != -1)
                {
                    tempPath = StringHelper.Y(tempPath, 0, index);
                }
                try
                {
                    bool boo = fileServ.J(tempPath, "");
                    if (!boo)
                    {
                        // With force, the missing directory is created with option 'f'. Without
                        // force, the message names it.
                        if (createMissingDirs)
                        {
                            fileServ.O(tempPath, "f");
                        }
                        else
                        {
                            FileOpsHelper.u("The destination directory \"" + tempPath + "\" does not exist.");
                        }
                    }
                    DoMoveFile(sourcePath, destination);
                }
                catch (System.IO.IOException e)
                {
                    System.IO.IOException ioError = e;
                    FileOpsHelper.l(ioError, "Unable to move file \"" + sourcePath + "\" to \"" + destination + "\". Error: " + FileOpsHelper.B(e) + ".");
                }
            }
            else
            {
                try
                {
                    // Refuses a directory source when the destination exists and is typed 'file'.
                    bool boo = (fileServ.t(destination, "").Equals("file") && fileServ.J(destination, ""));
                    if (boo)
                    {
                        FileOpsHelper.u("The source specfied can be one or more files which cannot be moved to a single file.");
                    }
                    // A missing destination is created when force is on; otherwise it is reported.
                    boo = fileServ.J(destination, "");
                    if (!boo)
                    {
                        if (createMissingDirs)
                        {
                            fileServ.O(destination, "f");
                        }
                        else
                        {
                            FileOpsHelper.u("The destination directory \"" + destination + "\" does not exist.");
                        }
                    }
                    DoMoveDirectory(sourcePath, destination);
                }
                catch (System.Exception e)
                {
                    System.Exception error = e;
                    FileOpsHelper.l(error, "Unable to move directory \"" + sourcePath + "\" to \"" + destination + "\". Error: " + FileOpsHelper.B(e) + ".");
                }
            }
        }

        /// <summary>
        /// Moves one file, passing 'f' when createMissingDirs is set, then publishes source and
        /// destination as one item. An exception from the move call leaves this file unpublished.
        /// </summary>
        private void DoMoveFile(string source, string destination)
        {
            fileService.v(source, destination, createMissingDirs ? "f" : "");
            context.SetOutput("source", source);
            context.SetOutput("destination", destination);
            context.PushItem(source, "File \"" + source + "\" was moved to \"" + destination + "\" on " + FileOpsHelper.c() + ".");
        }

        /// <summary>
        /// Rebuilds the tree under destination entry by entry. It creates destination with 'f',
        /// moves each file, recurses into each subdirectory, and finally calls fileService.e on
        /// source. A subdirectory's item is pushed after its own contents, so items come out
        /// children first.
        /// </summary>
        private void DoMoveDirectory(string source, string destination)
        {
            fileService.O(destination, "f");
            FileEntry[] entries = fileService.K(source, "*", "all");
            for (int i = 0; i < entries.Length; i++)
            {
                FileEntry de = entries[i];
                // de.V is the field ListDirectoryOperation emits as name. Each child therefore
                // keeps its name under the new parent: destination + PathHelper.T() + name.
                string newpath = destination + PathHelper.T() + de.V;
                if (de.u.Equals("dir"))
                {
                    DoMoveDirectory(de.n, newpath);
                    context.SetOutput("source", de.n);
                    context.SetOutput("destination", newpath);
                    context.PushItem(de.n, "Directory \"" + de.n + "\" was moved to \"" + newpath + "\" on " + FileOpsHelper.c() + ".");
                }
                else
                {
                    // Entries whose type is neither 'dir' nor 'file' are skipped and not moved.
                    if (de.u.Equals("file"))
                    {
                        DoMoveFile(de.n, newpath);
                    }
                }
            }
            fileService.e(source, "");
        }

        /// <summary>
        /// Set by Exec and shared with the move helpers for the length of one run.
        /// </summary>
        internal string sourcePath = null;
        internal bool sourceIsFile = false;
        internal bool createMissingDirs = false;
        internal RSBContext context = null;
        internal FileSystemService fileService = null;
        internal static int[] scratchIndexes;
    }
    /// <summary>
    /// Reads a whole file into memory and pushes it as a single item with one data output.
    /// </summary>
    internal class ReadFileOperation : RSBOperation
    {
        public string Info()
        {
            string @string = "<rsb:info desc='Reads a text file and pushes the data out.'>" + "<ns prefix='file' name='http://www.rssbus.com/ns?FileOps/2.0'/>" + "<input name=file desc='The name of the file to read.' required=true/>" + "<input name=encoding desc='The encoding of the file. Default is UTF-8' default='UTF-8' />" + "<output name=data desc='The file data.'/>" + "</rsb:info>";
            return @string;
        }

        public void Exec(MelmeTro.RSBContext rsbcxt)
        {
            MelmeTro.RSBFileService fileServ = (IFileSystemService)rsbcxt.GetService("file.service");
            string path;
            try
            {
                path = FileOpsHelper.E(rsbcxt.MapPath(rsbcxt.GetInput("file")), "utf-8");
            }
            catch (System.Exception e)
            {
                throw new MelmeTro.RSBException("file:read", FileOpsHelper.B(e));
            }
            string fileName;
            string valueString = "";
            string encode = null;
            RssFileStream oFile = null;
            try
            {
                fileName = fileServ.GetFileName(path);
                // The encoding name is upper-cased before FileOpsHelper.P receives it.
                encode = rsbcxt.GetInput("encoding").ToUpper();
                oFile = (RssFileStream)fileServ.Open(path, "r", false);
                int n;
                byte[] outputBuffer = new byte[0];
                // Reads use a 2046-byte buffer (2 * 1023). Only the first n bytes of each read are
                // kept.
                byte[] buffer = new byte[2 * 1023];

                // The loop ends when vK returns a negative value. Each chunk is copied into a
                // fresh array by AppendBytes. If every read fills the buffer, a 5000-byte file
                // builds arrays of 2046, 4092 and 5000 bytes.
                while ((n = oFile.vK(buffer)) > -1)
                {
                    outputBuffer = AppendBytes(outputBuffer, buffer, n);
                }
                // FileOpsHelper.P is applied once, to the complete byte array, after all reads
                // have finished.
                valueString = FileOpsHelper.P(outputBuffer, encode);
            }
            catch (System.IO.IOException e)
            {
                throw new MelmeTro.RSBException("file:read", FileOpsHelper.B(e));
            }
            finally
            {
                // Runs oFile.vt() whether reading succeeded or threw, but only when Open had
                // already returned a stream.
                if (oFile != null)
                {
                    oFile.vt();
                }
            }
            // fileName is always assigned by this point, because the catch above rethrows.
            rsbcxt.SetOutput("data", valueString);
            rsbcxt.PushItem("File read.", "File data for " + fileName);
        }

        /// <summary>
        /// Returns a new array of existing.Length + count bytes: all of existing, followed by the
        /// first count bytes of chunk. A count of 0 yields a copy of existing.
        /// </summary>
        private byte[] AppendBytes(byte[] existing, byte[] chunk, int count)
        {
            byte[] result = new byte[existing.Length + count];
            for (int i = 0; i < existing.Length; i++)
            {
                result[i] = existing[i];
            }
            for (int i = existing.Length, j = 0; j < count; i++, j++)
            {
                result[i] = chunk[j];
            }
            return result;
        }
    }
    /// <summary>
    /// Splits a file on a separator and pushes one item per piece, each with data and a line number
    /// starting at 1. Bytes are read one at a time and the accumulated buffer is tested after each
    /// byte, so matching happens on raw bytes before any conversion to text.
    /// </summary>
    internal class ReadLinesOperation : RSBOperation
    {
        public string Info()
        {
            // The separator default is written as the C# escape for a newline, so the description
            // string contains an actual newline character.
            string @string = "<rsb:info desc='Reads a text file and pushes the data out.'>" + "<ns prefix='file' name='http://www.rssbus.com/ns?FileOps/2.0'/>" + "<input name=file desc='The name of the file to read.' required=true/>" + "<input name=separator desc='The separator of the file' default='\n' />" + "<input name=encoding desc='The encoding of the file. Default is UTF-8' default='UTF-8' />" + "<output name=line desc='The Line number of the file'/>" + "<output name=data desc='The file data.'/>" + "</rsb:info>";
            return @string;
        }
        public void Exec(MelmeTro.RSBContext rsbcxt)
        {
            MelmeTro.RSBFileService fileServ = (IFileSystemService)rsbcxt.GetService("file.service");
            string path;
            try
            {
                path = FileOpsHelper.E(rsbcxt.MapPath(rsbcxt.GetInput("file")), "utf-8");
            }
            catch (System.Exception e)
            {
                throw new MelmeTro.RSBException("file:readLine", FileOpsHelper.B(e));
            }
            string fileName;
            string separator = "\n";
            RssFileStream oFile = null;
            string encode = ""; ;
            try
            {
                fileName = fileServ.GetFileName(path);
                oFile = (RssFileStream)fileServ.Open(path, "r", false);
                // The '\n' initial value is replaced by whatever GetInput returns for separator.
                separator = rsbcxt.GetInput("separator");
                encode = rsbcxt.GetInput("encoding").ToUpper();
                byte[] buffer = new byte[1];
                int n;
                int count = 1;
                byte[] outputBuffer = new byte[0];
                // Reads one byte per call into the one-byte buffer until vK returns -1.
                while ((n = oFile.vK(buffer)) != -1)
                {
                    outputBuffer = Append(outputBuffer, buffer);
                    // matched is the position where the separator starts when the buffer ends with
                    // it, or -1 when it does not.
                    int matched = FindSeparator(outputBuffer, separator);
                    if (matched != -1)
                    {
                        rsbcxt.SetOutput("data", FileOpsHelper.P(Truncate(outputBuffer, matched), encode));
                        rsbcxt.SetOutput("line", count.ToString());
                        rsbcxt.PushItem("File read.", "File data for " + fileName);
                        // Starts a fresh buffer for the next piece. count rises only when a piece
                        // has been pushed.
                        outputBuffer = new byte[0];
                        count++;
                    }
                }
                rsbcxt.SetOutput("data", FileOpsHelper.P(outputBuffer, encode));
                rsbcxt.SetOutput("line", count.ToString());
                rsbcxt.PushItem("File read.", "File data for " + fileName);
            }
            catch (System.IO.IOException e)
            {
                throw new MelmeTro.RSBException("file:read", FileOpsHelper.B(e));
            }
            finally
            {
                if (oFile != null)
                {
                    oFile.vt();
                }
            }
        }

        /// <summary>
        /// Tests whether buffer ends with the UTF-8 bytes of separator by walking both arrays
        /// backwards. For separator '\r\n' (bytes 13, 10) and buffer 65, 66, 13, 10, both bytes
        /// match and it returns 2, where the separator starts. A buffer shorter than the separator,
        /// or any mismatch, gives -1. An empty separator skips the loop and returns buffer.Length.
        /// The separator is always encoded as UTF-8, whatever the encoding input says.
        /// </summary>
        private int FindSeparator(byte[] buffer, string separator)
        {
            System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("UTF-8");
            byte[] separatorBytes = encoding.GetBytes(separator);//separator
            int index_f = -1;
            int index_b = 0;
            index_f = separatorBytes.Length - 1;
            index_b = buffer.Length - 1;
            while (index_f >= 0 && index_b >= 0)
            {
                if (separatorBytes[index_f] != buffer[index_b])
                {
                    return -1;
                }
                index_f--;
                index_b--;
            }
            if (index_f == -1)
            {
                return index_b + 1;
            }
            else
            {
                if (index_b == -1)
                {
                    return -1;
                }
                else
                {
                    return -1;
                }
            }
        }

        /// <summary>
        /// Concatenates into a new array. In this class, second is always the one-byte read buffer.
        /// </summary>
        private byte[] Append(byte[] first, byte[] second)
        {
            byte[] result = new byte[first.Length + second.Length];
            for (int i = 0; i < first.Length; i++)
            {
                result[i] = first[i];
            }
            for (int i = first.Length, j = 0; i < result.Length; i++, j++)
            {
                result[i] = second[j];
            }
            return result;
        }

        /// <summary>
        /// Copies the first length bytes. With the length from FindSeparator, this drops the
        /// separator bytes at the end of the piece.
        /// </summary>
        private byte[] Truncate(byte[] source, int length)
        {
            byte[] result = new byte[length];
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = source[i];
            }
            return result;
        }
    }
    /// <summary>
    /// Encodes the data input and writes it to one file through OpenWrite, then reports the path.
    /// </summary>
    internal class WriteFileOperation : MelmeTro.RSBOperation
    {
        public string Info()
        {
            string @string = "<rsb:info desc='Write encoded data to a file.'>" + "<ns prefix='file' name='http://www.rssbus.com/ns?FileOps/2.0'/>" + "<input name=force desc='If force is set to true, the operation will create missing directories.' values='true,false' def='true'/>" + "<input name=file desc='The name of the file.' required=true/>" + "<input name=data desc='The data to be written to the file.' required=true/>" + "<input name=mode desc='The mode of writing.' values='truncate,append' default='truncate'/>" + "<input name=encoding desc='The encoding of the file. If none is specified the default encoding of the platform is used.' def='UTF-8'/>" + "<output name=file desc='The full path of the file written to.'/>" + "<output name=cdate desc='The modified date of the file.'/>" + "</rsb:info>";
            return @string;
        }

        public void Exec(MelmeTro.RSBContext rsbcxt)
        {
            MelmeTro.RSBFileService fileServ = (IFileSystemService)rsbcxt.GetService("file.service");
            string path;
            try
            {
                path = FileOpsHelper.E(rsbcxt.MapPath(rsbcxt.GetInput("file")), "utf-8");
            }
            catch (System.Exception e)
            {
                throw new MelmeTro.RSBException("file:write", FileOpsHelper.B(e));
            }
            string fileName;
            try
            {
                fileName = fileServ.GetFileName(path);
            }
            catch (System.IO.IOException e)
            {
                throw new MelmeTro.RSBException("file:write", FileOpsHelper.B(e));
            }
            // Only the exact strings 'truncate' and 'append' set their flags. A missing or other
            // mode leaves both false, and the options stay just 'w'.
            string mode = rsbcxt.GetInput("mode");
            bool truncate, append;
            if (mode == null)
            {
                mode = "";
            }
            truncate = false;
            if (mode.Equals("truncate"))
            {
                truncate = true;
            }
            append = mode.Equals("append");
            bool force = MelmeTro.RSBUtils.GetAsBool(rsbcxt.GetInput("force"));
            string data = rsbcxt.GetInput("data");
            string encode = rsbcxt.GetInput("encoding").ToUpper();
            // Options are built as 'w', then '+' for append, then 'f' for force; append with force
            // gives 'w+f'. The truncate flag is passed to OpenWrite separately.
            String options = "w";
            if (append)
            {
                options += "+";
            }
            if (force)
            {
                options += "f";
            }
            // This tests the name returned by fileServ.GetFileName, not the full path.
            if (fileName == null || fileName.Equals("") || fileName.Equals("."))
            {
                FileOpsHelper.u("The file name specified \"" + fileName + "\" is not a valid file name.");
            }
            try
            {
                // Encoding.GetEncoding throws ArgumentException for an unknown name. The
                // IOException handler below does not catch that.
                byte[] buffer = System.Text.Encoding.GetEncoding(encode).GetBytes(data);
                RssFileStream oFile = (RssFileStream)fileServ.OpenWrite(path, options, truncate);
                // The inner finally makes oFile.vt() run after vU even if the write throws.
                try
                {
                    oFile.vU(buffer);
                }
                finally
                {
                    oFile.vt();
                }
            }
            catch (System.IO.IOException e)
            {
                System.IO.IOException ioError = e;
                FileOpsHelper.l(ioError, "Unable to write data to \"" + path + "\". Error: " + FileOpsHelper.B(e) + ".");
            }
            // Reached only if no exception escaped. The cdate output and the message text each
            // call FileOpsHelper.c() separately.
            rsbcxt.SetOutput("file", path);
            rsbcxt.SetOutput("cdate", FileOpsHelper.c());
            rsbcxt.PushItem("File write.", "File \"" + path + "\" was created on " + FileOpsHelper.c() + ".");
        }
    }
    /// <summary>
    /// Chooses a query-key resolver from the profile value. The resolver field starts null and is
    /// set only by GetKeyValue on a matching profile, then reused. Until that happens,
    /// GetSupportedKeys answers from a fresh QueryKeyResolver.
    /// </summary>
    internal class ProfileDispatcher : ConnectorBase
    {
        private QueryKeyResolver resolver;
        public override ItemList<string> GetSupportedKeys()
        {
            if (resolver == null)
            {
                QueryKeyResolver defaultResolver = new QueryKeyResolver();
                return defaultResolver.GetSupportedKeys();
            }
            return resolver.GetSupportedKeys();
        }

        public override string GetKeyValue(string cxt, QueryContext ns)
        {
            // The profile value is read through ns.m and tested with StringHelper.vG against the
            // literal. A non-matching profile gets a new QueryKeyResolver on every call and leaves
            // the field untouched.
            string toLowerCase = ns.m.a("profile");
            if (StringHelper.vG(toLowerCase, "EvdezaCRM"))
            {
                if (resolver == null)
                {
                    resolver = new EvdezaQueryBuilder();
                }
                return resolver.GetKeyValue(cxt, ns);
            }
            QueryKeyResolver defaultResolver = new QueryKeyResolver();
            return defaultResolver.GetKeyValue(cxt, ns);
        }
    }
    internal sealed class ProfileDispatcherFactory : ConnectorFactory
    {
        /// <summary>
        /// Returns a new ProfileDispatcher on each call, so the cached resolver belongs to one
        /// instance.
        /// </summary>
        public override ConnectorBase L()
        {
            ConnectorBase b = new ProfileDispatcher();
            return b;
        }
    }
    internal class OperationRegistry
    {
        public static bool isRegistered = false;
        public static bool isEnabled = false;
        public static string[] keyNames = null;
        public static string[] valueNames = null;
        public static ResultMap<string, System.Type> operationTypes = new ResultMap<string, System.Type>();
        public static ResultMap<string, System.Type> connectorTypes = null;
        public static SchemaOptions schemaOptions = new SchemaOptions();

        /// <summary>
        /// Runs once, before the first use of the class's static members. It passes two settings to
        /// schemaOptions, hands the dispatcher factory to ConnectorRegistry.y, and maps 13
        /// upper-case keys to operation types.
        /// </summary>
        static OperationRegistry()
        {
            schemaOptions.r("HasDynamicProperty=true");
            schemaOptions.r("AllowMultipleSchemas=true");
            ConnectorRegistry.y(new ProfileDispatcherFactory());
            operationTypes.R("RSSBUS.FILEOPS.DELETE", typeof(DeleteFileOperation));
            operationTypes.R("RSSBUS.FILEOPS.READ", typeof(ReadFileOperation));
            operationTypes.R("RSSBUS.FILEOPS.WRITE", typeof(WriteFileOperation));
            operationTypes.R("RSSBUS.JSONOPS.GET", typeof(JsonGetOperation));
            operationTypes.R("RSSBUS.JSONPROVIDEROPS.GET", typeof(ElementTableOperation));
            operationTypes.R("RSSBUS.OAUTHOPS.GETUSERAUTHORIZATIONURL", typeof(GetAuthorizationUrlOperation));
            operationTypes.R("RSSBUS.OAUTHOPS.GETACCESSTOKEN", typeof(GetAccessTokenOperation));
            operationTypes.R("RSSBUS.XMLOPS.GET", typeof(XmlGetOperation));
            operationTypes.R("RSSBUS.XMLPROVIDEROPS.GET", typeof(ElementRowsOperation));
            operationTypes.R("RSSBUS.AUTHORIZEDOTNETADOOPS.RECEIVEDATA", typeof(AuthorizeDotNetOps));
            operationTypes.R("RSSBUS.ZOHOCRMOPS.SELECT", typeof(SelectOperation));
            operationTypes.R("RSSBUS.ZOHOCRMOPS.LISTTABLES", typeof(ListTablesOperation));
            operationTypes.R("RSSBUS.ZOHOCRMOPS.LISTCOLUMNS", typeof(ListColumnsOperation));
        }
    }
    internal class ConnectionAttributeCopier
    {
        /// <summary>
        /// Copies settings from the language service's '_connection' item onto tdata.
        /// </summary>
        public static void CopyConnectionAttributes(MelmeTro.RSBContext rsbcxt, MelmeTro.RSBItem tdata)
        {
            MelmeTro.RSBLanguageService lService = (MelmeTro.RSBLanguageService)rsbcxt.GetService("language.service");
            MelmeTro.RSBItem confParams = lService.GetItem("_connection");
            // connectionobject is copied unconditionally. FormatterHelpers.Ku is then called with
            // both items before the three conditional copies run.
            tdata.SetAttr("connectionobject", confParams.GetAttr("connectionobject"));
            FormatterHelpers.Ku(tdata, confParams);
            // Each of url, loginid and transactionkey is copied only when FormatterHelpers.Ve
            // returns false for it. url is stored on tdata under the name 'uri'.
            if (!FormatterHelpers.Ve(confParams.GetAttr("url")))
            {
                tdata.SetAttr("uri", confParams.GetAttr("url"));
            }
            if (!FormatterHelpers.Ve(confParams.GetAttr("loginid")))
            {
                tdata.SetAttr("loginid", confParams.GetAttr("loginid"));
            }
            if (!FormatterHelpers.Ve(confParams.GetAttr("transactionkey")))
            {
                tdata.SetAttr("transactionkey", confParams.GetAttr("transactionkey"));
            }
        }
    }
}
