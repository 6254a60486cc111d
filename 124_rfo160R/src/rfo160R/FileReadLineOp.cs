/*
 * Reads the file named by 'file' through the stream from yj with a one-byte buffer. It records a
 * 'data' and 'line' pair for each separator-ended run of bytes, plus a final pair for the bytes
 * after the last separator. Bytes gather through append, and after each one isSeparator tests
 * whether the array ends with the separator's UTF-8 bytes. des cuts those bytes off before DgD.k
 * converts the rest. KI is called in finally, and any exception it raises is swallowed.
 */
using System;
using System.IO;
using System.Text;

namespace rfo160R
{
	internal class FileReadLineOp:DS
	{
		public string j()
		{
			string xmlInfo="<rsb:info desc='Reads a text file and pushes the data out.'><ns prefix='file' name='http://www.vendor.example/ns?FileOps/2.0'/><input name=file desc='The name of the file to read.' required=true/><input name=separator desc='The separator of the file' default='\n' /><input name=encoding desc='The encoding of the file.' default='UTF-8' /><output name=line desc='The line number of the file.'/><output name=data desc='The file data.'/></rsb:info>";
			return (xmlInfo);
		}
		public void h(DDX xmlIn)
		{
			zz service=(Dvv)xmlIn.bK("file.service");
			string path="";
			try
			{
				path=DgD.D(xmlIn.bn(xmlIn.by("file")),"utf-8");
			}
			catch(Exception e)
			{
				throw new iB("file:readLine",DgD.U(e));
			}
			string fullPath;
			DDK fileStream=null;
			string separator="\n";
			string encoding="";
			try
			{
				fullPath=service.Kn(path);
				fileStream=(DDK)service.yj(path, "r", false);
				separator=xmlIn.by("separator");
				encoding=xmlIn.by("encoding").ToUpper();
				int length;
				int linenum=1;
				byte[] data=new byte[1];
				byte[] line=new byte[0];
				while((length=fileStream.Km(data))!=-1)
				{
					line=append(line, data);
					int sindex = isSeparator(line, separator);
					if (sindex!=-1)
					{
						line=des(line, sindex);
						xmlIn.nA("data", DgD.k(line, encoding));
						xmlIn.nA("line", linenum.ToString());
						xmlIn.nS("File read.", "File data for "+fullPath);
						line=new byte[0];
						linenum++;
					}
				}
				// The leftover bytes form one more record, so a file that ends with the separator
				// yields a last record built from zero bytes.
				xmlIn.nA("data", DgD.k(line, encoding));
				xmlIn.nA("line", linenum.ToString());
				xmlIn.nS("File read.", "File data for "+fullPath);
			}
			catch(IOException io)
			{
				throw new iB("file:read",DgD.U(io));
			}
			finally
			{
				try
				{
					if (fileStream!=null)
						fileStream.KI();
				}
				catch(Exception){}
			}
		}
		
		//finds the index at which the separator ends the array, or -1
		private int isSeparator(byte[] bt1, string sep)
		{
			// Bytes are compared backwards from the end of each array. Example: a CR LF separator
			// against the four bytes a, b, CR, LF matches both, leaving bindex at 1, so 2 is
			// returned, the count of bytes before the separator. An array shorter than the
			// separator returns -1.
			Encoding ascii = Encoding.GetEncoding("UTF-8");
			byte[] sepchars = ascii.GetBytes(sep);
			int iindex=-1;
			int bindex = 0;
			
			iindex=sepchars.Length-1;
			for(bindex=bt1.Length-1;iindex>=0 && bindex>=0;iindex--, bindex--)
			{
				if (sepchars[iindex]!=bt1[bindex])
					return -1;
			}

			if (iindex==-1)
			{
				return bindex+1;
			}
			else if (bindex==-1)
			{
				return -1;//didn't found the separator by the end of stream.
			}

			return -1;
		}

		//appending two byte arrays
		private byte[] append(byte[] bt1, byte[] bt2)
		{
			byte[] combined=new byte[bt1.Length+bt2.Length];
			for(int i=0;i<bt1.Length;i++)
			{
				combined[i]=bt1[i];
			}
			int count=bt1.Length;
			for(int i=0;i<bt2.Length;i++)
			{
				combined[count]=bt2[i];
				count++;
			}
			return combined;
		}

		//Destroying the end
		private byte[] des(byte[] bt1, int len)
		{
			byte[] combined=new byte[len];
			for(int i=0;i<combined.Length;i++)
			{
				combined[i]=bt1[i];
			}
			return combined;
		}
	}
}
