/*
 * Loads a PKCS#7 signed-data blob, given directly or read from a file path when format is 11, and
 * turns each embedded certificate into a StoreEntry whose alias is its subject name.
 * FindCertificate picks one entry by subject or encoded bytes, fills a CertificateInfo with its
 * fields and thumbprints, and also keeps the subject and serialized info on the store.
 */
using System;
namespace  CertStore
{
 internal sealed class Pkcs7Store : CertificateStore2 , ICertificateStore
	{
	protected internal  Pkcs7Store()
	{
	}
	public override  void  LoadKey(int format, byte[] data, string password)
	{
	FileEntry file;
	ByteBuffer content;
	byte[] chunk;
	int count;
	FileInput input = null;
	// Format 11 means data is a file path; a missing file throws error 303, a read failure error
	// 305.
	if (format == 11)
	{
		file = new FileEntry(ByteConverter.BytesToString(data));
		if (!file.Exists())
		{
			throw new CertStoreException(303, "Could not open file (" + file.GetPath() + ").");
		}
		content = new ByteBuffer();
		chunk = new byte[65536];
		count = 0;
		try
		{
			input = new FileInput(file);
			while ((count = input.Read(chunk)) > 0)
			{
				content.AppendRange(chunk, 0, count);
			}
		}
		catch (Exception )
		{
			throw new CertStoreException(305, "Could not read file (" + file.GetPath() + ").");
		}
		finally
		{
			// input stays null when the FileInput constructor fails, so Close runs only on an
			// opened file.
			if (input != null)
			{
				input.Close();
			}
		}
		data = content.ToArray();
	}
	this.ParsePkcs7(data);
	}
	private  void  ParsePkcs7(byte[] data)
	{
	ContentInfo info = new ContentInfo();
	info.Decode(data);
	// Anything other than signed data is rejected with error 271.
	if (!(info.Content.Value is SignedData))
	{
		throw new CertStoreException(271, "Blob is not a correct PKCS7 structure.");
	}
	SignedData signedData = (SignedData)info.Content.Value;
	for (int index = 0; index < signedData.Certificates.Count(); index++)
	{
		StoreEntry entry = new StoreEntry();
		entry.Certificate = (CertificateWrapper)signedData.Certificates.GetAt(index);
		// The subject name serves as alias; FriendlyName stays empty.
		entry.Alias = CertificateStore2.GetSubjectName(entry.Certificate);
		Entries.Add(entry);
	}
	}
	public override  CertificateInfo FindCertificate(string subject, byte[] encoded)
	{
	StoreEntry found = null;
	// No early exit: '*' takes the last entry, an exact name match always replaces, a
	// case-insensitive substring match counts only while nothing is found, and an encoded match
	// replaces too. For 'CN=A' with entries 'CN=AB' then 'CN=A', the substring pick is replaced by
	// the exact match.
	for (int i = 0; i < Entries.Size(); i++)
	{
		StoreEntry entry = (StoreEntry)Entries.Get(i);
		string name = CertificateStore2.GetSubjectName(entry.Certificate);
		if (subject.Equals("*"))
		{
			found = entry;
		}
		else
		if (ByteConverter.NamesEqual(name, subject))
		{
			found = entry;
		}
		else
		if (found == null && name.ToLower().IndexOf(subject.ToLower()) > -1)
		{
			found = entry;
		}
		if (ByteConverter.BytesMatch(encoded, this.GetEncodedKey(entry.Certificate)))
		{
			found = entry;
		}
	}
	CertificateInfo info = new CertificateInfo();
	if (found != null)
	{
		// Subject is kept on the store as a side effect, like ResultBytes below.
		this.Subject = CertificateStore2.GetSubjectName(found.Certificate);
		byte[] encodedCertificate = this.GetEncodedKey(found.Certificate);
		info.SetEncoded(encodedCertificate);
		info.SetValidFrom(this.GetValidFrom(found.Certificate));
		info.SetValidTo(this.GetValidTo(found.Certificate));
		info.SetExtensions(this.GetExtensions(found.Certificate));
		info.SetIssuer(this.GetIssuerName(found.Certificate));
		info.SetAlias(found.Alias);
		info.SetKeyType(this.GetKeyType(found.Certificate));
		info.SetKeySize(this.GetKeySize(found.Certificate));
		info.SetSerialNumber(this.GetSerialNumber(found.Certificate));
		info.SetSignatureAlgorithm(this.GetSignatureAlgorithm(found.Certificate));
		info.SetSubject(this.Subject);
		// All three thumbprints hash the same encoded certificate bytes.
		info.SetMd5Thumbprint(CertDataHelper.ComputeHash("MD5", encodedCertificate));
		info.SetSha1Thumbprint(CertDataHelper.ComputeHash("SHA1", encodedCertificate));
		info.SetSha256Thumbprint(CertDataHelper.ComputeHash("SHA256", encodedCertificate));
		info.SetVersion(this.GetVersion(found.Certificate));
		info.SetFriendlyName(found.FriendlyName);
	}
	else
	{
		throw new CertStoreException(272, "Cannot find specified certificate.");
	}
	ResultBytes = info.ToBytes();
	return info;
	}
	}
}
