/*
 * Creates the directory named by the decoded 'path' input through nj on the object stored under
 * 'file.service', passing option 'f' when 'force' is true, and records the path with a DgD.x time
 * string.
 */
using System;
using System.IO;

namespace rfo160R
{
	internal class FileMakeDirOp:DS
	{
		public string j()
		{
			string xmlInfo="<rsb:info desc='Creates the directory specified by the path.'><ns prefix='file' name='http://www.vendor.example/ns?FileOps/2.0'/><input name=force desc='If force is set to true, the operation will create missing directories.' values='true,false' def='true'/><input name=path desc='The path of the directory to be created.' required=true/><output name=path desc='The directory created.'/><output name=cdate desc='The create date of the directory.'/></rsb:info>";
			return (xmlInfo);
		}
		public void h(DDX xmlIn)
		{
			zz service=(Dvv)xmlIn.bK("file.service");
			string path="";
			try
			{
				path = DgD.D(xmlIn.bn(xmlIn.by("path")),"utf-8");
			}
			catch(Exception e)
			{
				throw new iB("file:MakeDir",DgD.U(e));
			}
			string opts="";
			bool force=fcg.H(xmlIn.by("force"));
			if (force) opts += "f";
			// An empty path sends its message to DgD.C before nj is reached.
			if (path==null || path.Equals(""))
			{
				DgD.C("Directory could not be created because invalid path was specified.");
			}
			try
			{
				service.nj(path, opts);
			}
			catch(IOException io)
			{
				string e= DgD.U(io);
				DgD.C("Unable to create directory to \""+path+"\". Error: "+e+".");
			}
			xmlIn.nA("path",path);
			// DgD.x is called once for cdate and again for the nS text.
			xmlIn.nA("cdate",DgD.x());
			xmlIn.nS("Directory creation.", "Directory \""+path+"\" was created on "+DgD.x()+".");
		}
		
	}
}
