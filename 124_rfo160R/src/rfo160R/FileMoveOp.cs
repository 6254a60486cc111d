/*
 * Moves a file or a directory tree from 'source' to 'destination' through the object stored under
 * 'file.service'. h decodes both inputs, rejects equal strings, and uses ny and nr to find whether
 * the source is a file. A file goes to moveFile once its destination parent exists; nj makes a
 * missing parent only when 'force' is set. Anything else goes to moveDir, which recurses over the
 * yn entries, sends files to moveFile and calls rZ on each source directory after its loop. The
 * helpers read request, service and force from fields that h sets first.
 */
using System;
using System.IO;

namespace rfo160R
{
	internal class FileMoveOp:DS
	{
		public string j()
		{
			string xmlInfo="<rsb:info desc='Moves a file or directory to the path specified.'><ns prefix='file' name='http://www.vendor.example/ns?FileOps/2.0'/><input name=force desc='If force is set to true, the operation will create missing directories.' values='true,false' def='true'/><input name=source desc='The source path to be moved.' required=true/><input name=destination desc='The destination to be moved to.' required=true/><output name=source desc='The full path of the source file.'/><output name=destination desc='The full path of the destination file.'/></rsb:info>";
			return (xmlInfo);
		}
		/// <summary>
		/// h resets these at the start of each call.
		/// </summary>
		internal string src=null;
		internal bool isFile=false;
		internal bool force=false;
		internal DDX request=null;
		internal zz service=null;
		public void h(DDX xmlIn)
		{
			request = xmlIn;
			isFile=false;
			force=fcg.H(xmlIn.by("force"));
			string source = "";
			string destination = "";
			try
			{
				source = DgD.D(xmlIn.bn(xmlIn.by("source")),"utf-8");
				destination = DgD.D(xmlIn.bn(xmlIn.by("destination")),"utf-8");
			}
			catch(Exception e)
			{
				throw new iB("file:move",DgD.U(e));
			}
			if (source.Equals(destination))
				DgD.C("The source path must be different from the destination.");

			zz service=(Dvv)xmlIn.bK("file.service");
			this.service=service;
			src = source;
			try
			{
				if (service.ny(src,""))
				{
					if (service.nr(src, "").Equals("file"))
					{
						isFile=true;
					}
				}
				else
				{
					DgD.C("The source \""+src+"\" specified in file move does not exist.");
				}
			}
			catch(IOException io)
			{
				throw new iB("file:move",DgD.U(io));
			}
			if (isFile)
			{
				string parentDest = destination;
				// The parent is the part of the destination before its last DBQ.H(); a destination
				// without one is checked whole.
				int index = parentDest.LastIndexOf(DBQ.H());
				if (index!=-1) parentDest = DHR.k(parentDest,0,index);
				try
				{
					if (!service.ny(parentDest, ""))
					{
						if (force)
						{
							service.nj(parentDest, "f");
						}
						else
						{
							DgD.C("The destination directory \""+parentDest+"\" does not exist.");
						}
					}
					moveFile(src,destination);
				}
				catch(IOException io)
				{
					DgD.M(io, "Unable to move file \""+src+"\" to \""+destination+"\". Error: "+DgD.U(io)+".");
				}
			}
			else
			{
				try
				{
					if (service.nr(destination, "").Equals("file") && service.ny(destination, ""))
					{//Directory having regular expression being moved to a file.
						DgD.C("The source specfied can be one or more files which cannot be moved to a single file.");
					}
					if (!service.ny(destination, ""))
					{
						if (force)
						{
							service.nj(destination, "f");
						}
						else
						{
							DgD.C("The destination directory \""+destination+"\" does not exist.");
						}
					}
					moveDir(src,destination);
				}
				catch(Exception e)
				{
					// This catch takes every Exception, including those raised inside moveDir's
					// recursion.
					DgD.M(e,"Unable to move directory \""+src+"\" to \""+destination+"\". Error: "+DgD.U(e)+".");
				}
			}
		}
		
		private void moveFile(string source, string dest)
		{
			// force adds 'f' to yr's options for every file, including those reached through
			// moveDir.
			service.yr(source, dest, force?"f":"");
			request.nA("source", source);
			request.nA("destination", dest);
			request.nS(source, "File \""+source+"\" was moved to \""+dest+"\" on "+DgD.x()+".");
		}
		
		private void moveDir(string directory, string dest)
		{
			zz service=this.service;
			// nj gets 'f' at every level, whatever the force input is.
			service.nj(dest,"f");
			zn[] entry=service.yn(directory,"*","all");
			for(int i=0;i<entry.Length;i++)
			{
				string newDest = dest+DBQ.H()+entry[i].S;
				if (entry[i].r.Equals("dir"))
				{
					// A subdirectory's row is recorded after its contents, so deeper entries come
					// first.
					moveDir(entry[i].J, newDest);
					request.nA("source",entry[i].J);
					request.nA("destination",newDest);
					request.nS(entry[i].J, "Directory \""+entry[i].J+"\" was moved to \""+newDest+"\" on "+DgD.x()+".");
				}
				else if (entry[i].r.Equals("file"))
				{
					moveFile(entry[i].J, newDest);
				}
			}
			service.rZ(directory, "");
		}
	}
}
