/*
 * Writes the 'data' input to the decoded 'file' path through yy on the object stored under
 * 'file.service', then records the file with a DgD.x time string. The text is encoded with the
 * Encoding named by 'encoding'. yy receives a mode string plus a separate truncate flag, and the
 * bytes go out in one KQ call, with KI in finally.
 */
using System;
using System.IO;
using System.Text;

namespace rfo160R
{
	internal class FileWriteOp:DS
	{
		public string j()
		{
			string xmlInfo="<rsb:info desc='Write encoded data to a file.'><ns prefix='file' name='http://www.vendor.example/ns?FileOps/2.0'/><input name=force desc='If force is set to true, the operation will create missing directories.' values='true,false' def='true'/><input name=file desc='The name of the file.' required=true/><input name=data desc='The data to be written to the file.' required=true/><input name=mode desc='The mode of writing.' values='truncate,append' default='truncate'/><input name=encoding desc='The encoding of the file. If none is specified the default encoding of the platform is used.' def='UTF-8'/><output name=file desc='The full path of the file written to.'/><output name=cdate desc='The modified date of the file.'/></rsb:info>";
			return (xmlInfo);
		}
		public void h(DDX xmlIn)
		{
			zm service=(Dvv)xmlIn.bK("file.service");
			string file="";
			try
			{
				file = DgD.D(xmlIn.bn(xmlIn.by("file")),"utf-8");
			}
			catch(Exception e)
			{
				throw new iB("file:write",DgD.U(e));
			}
			string path;
			try
			{
				path = service.Kn(file);
			}
			catch(IOException io)
			{
				throw new iB("file:write",DgD.U(io));
			}
			// 'truncate' sets the flag and 'append' adds '+'; any other value, or none, sets
			// neither. Example: 'append' with force true gives 'w+f' and truncate false.
			string mode=xmlIn.by("mode");
			if (mode==null) mode="";
			bool truncate=false;
			if (mode.Equals("truncate")) truncate=true;
			bool append=mode.Equals("append");
			bool force=fcg.H(xmlIn.by("force"));
			string data=xmlIn.by("data");
			string encoding=xmlIn.by("encoding").ToUpper();
			string openmode="w";
			if (append)openmode+="+";
			if (force)openmode+="f";
			// This check uses the Kn result, while yy receives the decoded name.
			if (path==null || path.Equals("") || path.Equals(".")){
				DgD.C("The file name specified \""+path+"\" is not a valid file name.");
			}
			try
			{
				// Encoding runs before yy, so a bad encoding name fails before anything is opened.
				byte[] bytedata = Encoding.GetEncoding(encoding).GetBytes(data);
				DDK fileStream=(DDK)service.yy(file, openmode, truncate);
				try
				{
					fileStream.KQ(bytedata);
				}
				finally
				{
					fileStream.KI();
				}
			}
			catch(IOException io)
			{
				DgD.M(io,"Unable to write data to \""+file+"\". Error: "+DgD.U(io)+".");
			}
			xmlIn.nA("file",file);
			xmlIn.nA("cdate",DgD.x());
			xmlIn.nS("File write.", "File \""+file+"\" was created on "+DgD.x()+".");
		}
	}
}
