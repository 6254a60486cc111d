/*
 * Growable byte array for building and searching binary data. The array in buffer usually holds
 * more room than length, and every append, replace, remove and search works only on the first
 * length bytes. Appends go through EnsureCapacity, which grows the array by a quarter beyond what
 * is needed, while ReplaceWith may swap in a new array of exactly the given size. The encoded-text
 * methods use the encoding name set by SetEncoding, and static helpers compare and search plain
 * arrays.
 */
using System;
namespace  CertStore
{
 internal sealed class ByteBuffer
 {
 private byte[] buffer;
 /// <summary>
 /// Count of bytes in use; positions from length onward are spare capacity holding stale data.
 /// </summary>
 private int length;
 private int initialSize;
 private string encoding = ByteConverter.GetDefaultEncoding().WebName;
 private bool collectOnGrow = false;
//-------------------------------
// Constructors
//-------------------------------
 internal ByteBuffer()
 {
 this.buffer = new byte[256];
 this.initialSize = -1;
 }
//-------------------------------
// Options
//-------------------------------
 internal ByteBuffer SetEncoding(string name)
 {
 encoding = name;
 return this;
 }
 internal void Reset()
 {
 length = 0;
 // Only the used count is cleared, and old bytes stay to be overwritten; a new array is made only
 // when initialSize is not -1, which the constructor sets.
 if (this.initialSize != -1 && this.buffer.Length != this.initialSize)
 {
	this.buffer = new byte[this.initialSize];
 }
 }
//-------------------------------
// Add, Append functions
//-------------------------------
 internal ByteBuffer ReplaceWith(byte[] data, int offset, int count)
 {
 // The existing array is reused only when strictly larger than count; otherwise a new array of
 // exactly count bytes is taken, so the next append must grow it.
 if (this.buffer.Length > count)
 {
	Clock.ArrayCopy(data, offset, this.buffer, 0, count);
 }
 else
 {
	this.buffer = ByteConverter.CopyRange(data, offset, count);
 }
 length = count;
 return this;
 }
 internal ByteBuffer ReplaceWithCount(byte[] data, int count)
 {
 return this.ReplaceWith(data, 0, count);
 }
 internal ByteBuffer ReplaceWithAll(byte[] data)
 {
 return this.ReplaceWithCount(data, data.Length);
 }
 internal ByteBuffer ReplaceWithEncoded(string text)
 {
 return this.ReplaceWithAll(ByteConverter.EncodeString(text, encoding));
 }
 internal ByteBuffer AppendOrReplace(byte[] data)
 {
 return length == 0 ? this.ReplaceWithAll(data) : this.Append(data);
 }
 internal ByteBuffer AppendOrReplaceRange(byte[] data, int start, int end)
 {
 // end is exclusive, so ReplaceWith is given the count end - start.
 return length == 0 ? this.ReplaceWith(data, start, end - start) : this.AppendRange(data, start, end);
 }
 internal ByteBuffer AppendEncoded(string text)
 {
 return this.Append(ByteConverter.EncodeString(text, encoding));
 }
 internal ByteBuffer Append(byte[] data)
 {
 return this.AppendRange(data, 0, data.Length);
 }
 internal ByteBuffer AppendRange(byte[] data, int start, int end)
 {
 // Null data leaves the buffer unchanged; end is exclusive, so start 2 and end 6 append four bytes
 // at the current length.
 if (data != null)
 {
	int count = end - start;
	this.EnsureCapacity(count);
	Clock.ArrayCopy(data, start, this.buffer, length, count);
	length += count;
 }
 return this;
 }
 internal ByteBuffer AppendInt(int value)
 {
 return this.Append(ByteConverter.IntToBytes(value));
 }
 internal ByteBuffer AppendByte(byte value)
 {
 this.EnsureCapacity(1);
 byte[] target = this.buffer;
 int index;
 // Writes at the old length, then advances it: with length 5 the byte lands at index 5 and length
 // becomes 6.
 length = (index= length) + 1;
 target[index] = value;
 return this;
 }
//-------------------------------
// Remove function
//-------------------------------
 internal ByteBuffer RemoveRange(int start, int end)
 {
 // Invalid or empty ranges are ignored. With length 10, removing 2 to 5 shifts the five bytes from
 // index 5 down to index 2 and leaves length 7.
 if (0 <= start && start < end && end <= length)
 {
	Clock.ArrayCopy(this.buffer, end, this.buffer, start, length - end);
	length -= end - start;
 }
 return this;
 }
//-------------------------------
// Expansion
//-------------------------------
 private void EnsureCapacity(int extra)
 {
 int required = length + extra;
 if (this.buffer.Length < required)
 {
	// Example: length 250 plus 10 gives required 260, so the new array holds 260 + 65 = 325 bytes;
	// only the used bytes are carried over.
	byte[] grown = new byte[required + required / 4];
	Clock.ArrayCopy(this.buffer, 0, grown, 0, length);
	this.buffer = grown;
	if (this.collectOnGrow)
	{
	GC.Collect();
	}
 }
 }
//-------------------------------
// Search functions
//-------------------------------
 internal static bool EndsWithBytes(byte[] data, byte[] suffix)
 {
 if (data.Length < suffix.Length)
 {
	return false;
 }
 for (int i = 1; i <= suffix.Length; i++)
 {
	if (data[data.Length - i] != suffix[suffix.Length - i])
	{
	return false;
	}
 }
 return true;
 }
 internal static int IndexOfBytes(byte[] source, byte[] pattern, int start, int end)
 {
 // limit is one past the last start where the pattern still fits: with end 10 and a 3-byte
 // pattern, positions up to 7 are tried. An empty pattern never matches.
 int limit = end - pattern.Length + 1;
 if (pattern.Length == 0 || limit < 0)
 {
	return -1;
 }
 byte first = pattern[0];
 for (int position = start; position < limit; position++)
 {
	if (source[position] == first)
	{
	int matched = 1;
	for (; matched < pattern.Length; matched++)
	{
	if (source[position + matched] != pattern[matched])
	{
	break;
	}
	}
	if (matched == pattern.Length)
	{
	return position;
	}
	}
 }
 return -1;
 }
 internal static int IndexOfBytes(byte[] source, byte[] pattern)
 {
 return IndexOfBytes(source, pattern, 0, source.Length);
 }
 internal int IndexOfFrom(byte[] pattern, int start)
 {
 return IndexOfBytes(this.buffer, pattern, start, length);
 }
 internal int IndexOfInBuffer(byte[] pattern)
 {
 return IndexOfBytes(this.buffer, pattern, 0, length);
 }
 internal byte GetByte(int index)
 {
 return this.buffer[index];
 }
//-------------------------------
// Get functions
//-------------------------------
 internal byte[] ToArray()
 {
 byte[] result = new byte[length];
 Clock.ArrayCopy(this.buffer, 0, result, 0, length);
 return result;
 }
 internal byte[] Slice(int start, int end)
 {
 // end is exclusive and not checked against length.
 byte[] result = new byte[end - start];
 Clock.ArrayCopy(this.buffer, start, result, 0, end - start);
 return result;
 }
 internal int GetLength()
 {
 return length;
 }
 internal byte[] GetBuffer()
 {
 // Returns the internal array itself, spare capacity included; only the first GetLength() bytes
 // are meaningful.
 return this.buffer;
 }
//-------------------------------
// Comparators
//-------------------------------
 internal static bool BytesEqual(byte[] first, byte[] second)
 {
 // Returns false when either array is null, even when both are.
 if (first != null && second != null && first.Length == second.Length)
 {
	for (int i = 0; i < first.Length; i++)
	{
	if (first[i] != second[i])
	{
	return false;
	}
	}
	return true;
 }
 return false;
 }
 public string ToText()
 {
 return ByteConverter.BytesToText(this.buffer, 0, length);
 }
 public string ToTextWithEncoding()
 {
 return ByteConverter.DecodeRange(this.buffer, 0, length, encoding);
 }
}
}
