/*
 * Removes the path named by the 'file' input through the object stored under 'file.service' and
 * records each removed path. h reads the type string from nr. A 'file' goes straight to rZ, while
 * a 'dir' is first emptied by deleteDir, which recurses through yn listings and passes entries to
 * deleteFile. Both helpers reach the service through the request field, so h must set that field
 * before they run.
 */
using System;
using System.IO;

namespace rfo160R
{
	internal class FileDeleteOp:DS
	{
		public string j()
		{
			string xmlInfo="<rsb:info desc='Deletes a file or directory.'><ns prefix='file' name='http://www.vendor.example/ns?FileOps/2.0'/><input name=file desc='The name of the file or directory to be deleted.' required=true/><output name=file desc='The name of the file or directory that got deleted.'/></rsb:info>";
			return (xmlInfo);
		}
		internal DDX request=null;
		public void h(DDX xmlIn)
		{
			request = xmlIn;
			zz service=(Dvv)xmlIn.bK("file.service");
			string path="";
			try
			{
				// Any exception while decoding the input is rethrown as an iB tagged 'file:delete'
				// with DgD.U's text.
				path=DgD.D(xmlIn.bn(xmlIn.by("file")),"utf-8");
			}
			catch(Exception e)
			{
				throw new iB("file:delete",DgD.U(e));
			}
			string type="";
			try
			{
				// When ny returns false, the not-found message goes to DgD.C before nr is asked
				// for the type.
				if (!service.ny(path, "")) DgD.C("The specified file or directory \""+path+"\" could not be found.");
				type = service.nr(path, "");
			}
			catch(IOException io)
			{
				throw new iB("file:delte",DgD.U(io));
			}
			// A type other than 'file' or 'dir' matches neither branch, so nothing is removed or
			// recorded.
			if (type.Equals("file"))
			{
				try
				{
					service.rZ(path, "");
					xmlIn.nA("file",path);
					xmlIn.nS("File delete.","Deleted file \""+path+"\".");
				}
				catch(IOException)
				{
					DgD.C("The specified file \""+path+"\" could not be deleted.");
				}
			}
			else if (type.Equals("dir"))
			{
				deleteDir(path);
				try
				{
					service.rZ(path, "");
					xmlIn.nA("file",path);
					xmlIn.nS("Directory delete","Deleted directory \""+path+"\".");
				}
				catch(IOException)
				{
					DgD.C("The specified directory \""+path+"\" could not be deleted.");
				}
			}
		}

		private void deleteDir(string path)
		{
			zz service=(Dvv)request.bK("file.service");
			try
			{
				// Files at this level go first, then each subdirectory is emptied by the recursive
				// call, and only then are the directory entries themselves passed to deleteFile.
				deleteFile(service.yn(path,"*","file"));
				zn[] directories=service.yn(path,"*","dir");
				for(int i=0;i<directories.Length;i++)
				{
					deleteDir(directories[i].J);
				}
				deleteFile(service.yn(path,"*","dir"));
			}
			catch(IOException io)
			{
				throw new iB("file:delete",DgD.U(io));
			}
		}

		private void deleteFile(zn[] entry)
		{
			zz service=(Dvv)request.bK("file.service");
			for(int i=0;i<entry.Length;i++)
			{
				bool isDir=entry[i].r.Equals("dir");
				try
				{
					service.rZ(entry[i].J, "");
					request.nA("file", entry[i].J);
					request.nS(entry[i].J,"Deleted "+(isDir?"directory ":"file \"")+entry[i].J+"\".");
				}
				catch(IOException)
				{
					DgD.C("The specified directory \""+entry[i].J+"\" could not be deleted.");
				}
			}
		}
	}
}
