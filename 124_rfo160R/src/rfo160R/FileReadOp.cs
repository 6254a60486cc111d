/*
 * Reads the whole file named by 'file' through the stream from yj into one byte array. It records
 * that array as a single 'data' value, converted by DgD.k with the upper-cased 'encoding' input.
 * The read loop ends when Km returns a negative count.
 */
using System;
using System.IO;

namespace rfo160R
{
	internal class FileReadOp:DS
	{
		public string j()
		{
			string xmlInfo="<rsb:info desc='Reads a text file and pushes the data out.'><ns prefix='file' name='http://www.vendor.example/ns?FileOps/2.0'/><input name=file desc='The name of the file to read.' required=true/><input name=encoding desc='The encoding of the file.' default='UTF-8' /><output name=data desc='The file data.'/></rsb:info>";
			return(xmlInfo);
		}

		public void h(DDX xmlIn)
		{
			zm service=(Dvv)xmlIn.bK("file.service");
			string path="";
			try
			{
				path=DgD.D(xmlIn.bn(xmlIn.by("file")),"utf-8");
			}
			catch(Exception e)
			{
				throw new iB("file:read",DgD.U(e));
			}
			string fullPath;
			string datacontent="";
			string encoding=null;
			DDK fileStream=null;
			try
			{
				fullPath=service.Kn(path);
				encoding=xmlIn.by("encoding").ToUpper();
				fileStream=(DDK)service.yj(path, "r", false);
				int length;
				byte[] data=new byte[0];
				// The buffer is reused, and append copies only the first length bytes, so
				// leftovers from a longer earlier read stay out of the data.
				byte[] buffer=new byte[2046];
				while((length=fileStream.Km(buffer))>-1)
				{//read till the end of stream
					data=append(data, buffer, length);
				}
				datacontent=DgD.k(data, encoding);
			}
			catch(IOException io)
			{
				throw new iB("file:read",DgD.U(io));
			}
			finally
			{
				// KI is called whether or not reading throws.
				if (fileStream!=null)
					fileStream.KI();
			}
			
			xmlIn.nA("data", datacontent);
			xmlIn.nS("File read.","File data for "+fullPath);
		}

		//appending two byte arrays
		private byte[] append(byte[] bt1, byte[] bt2, int bt2Length)
		{
			byte[] combined=new byte[bt1.Length+bt2Length];
			for(int i=0;i<bt1.Length;i++)
			{
				combined[i]=bt1[i];
			}
			int count=bt1.Length;
			for(int i=0;i<bt2Length;i++)
			{
				combined[count]=bt2[i];
				count++;
			}
			return combined;
		}
	}
}
