/*
 * Holds one named value with its type code, length limit, scale, code page, capacity and cursor,
 * and keeps the value itself as a byte array. Initialize records the metadata; its longer form
 * also fills Value from raw bytes, either as given or re-encoded as text according to the type
 * code. SetText and SetBytesRange both pass their input to SetBytes, which checks the bytes
 * against the type code and MaxLength before copying them into Value. GetBytes and GetValueText
 * read Value back.
 */
using System;


namespace Lookups
{
    /**********************************************************************/
    internal sealed class DataValue : DataValueBase
    {

        /// <summary>
        /// Picks the conversion branch in the longer Initialize and the check in SetBytes: codes 8,
        /// 9 and 10 get a digit check, 7, 2 and 5 get no check, and every other code gets the
        /// MaxLength check.
        /// </summary>
        public int TypeCode;
        /// <summary>
        /// Largest byte count SetBytes accepts for type codes outside the checked and exempt
        /// groups, and the cap on the byte count for unconverted default-type data in Initialize.
        /// </summary>
        public int MaxLength;
        /// <summary>
        /// Passed as the second argument to the MarshalConverter readers when numeric input is
        /// converted in Initialize.
        /// </summary>
        public int Scale;
        public int CodePage;
        public int Capacity;
        /// <summary>
        /// Initialize sets this to -1, but the parameterless constructor leaves it at 0.
        /// </summary>
        public int Cursor;
        public bool IsUnicode;

        /// <summary>
        /// Holds the name given to Initialize, not the value; GetText and GetTextLength read it.
        /// </summary>
        public String Text = "";
        /// <summary>
        /// Starts as an empty array, so GetBytes returns an empty array rather than null before
        /// anything is assigned.
        /// </summary>
        public byte[] Value = new byte[0];

        public DataValue()
        {
            Text = "";
            TypeCode = 0;
            this.MaxLength = 0;
            this.Scale = 0;
            IsUnicode = false;
            this.CodePage = 0;
            this.Capacity = 0;
        }

        public DataValue(String name, int maxLength, int typeCode, int scale, int codePage, int capacity, Boolean isUnicode)
        {
            this.Initialize(name, maxLength, typeCode, scale, codePage, capacity, isUnicode);
        }

        /// <summary>
        /// Copies the metadata only and leaves Value as it was, so re-initializing an existing
        /// instance keeps its earlier bytes.
        /// </summary>
        public int Initialize(String name, int maxLength, int typeCode, int scale, int codePage, int capacity, Boolean isUnicode)
        {
            /* sets up parameter info needed for package*/
            this.Text = name;
            this.TypeCode = typeCode;
            this.MaxLength = maxLength;
            this.Scale = scale;
            this.CodePage = codePage;
            this.IsUnicode = isUnicode;

            this.Cursor = -1;
            this.Capacity = capacity;
            int l = 0;
            return l;
        }

        /// <summary>
        /// Records the metadata, then sets Value from data; convert chooses between keeping the
        /// array itself and building text bytes by type code. data must be non-null because its
        /// Length is read at once, and connection is used only for type code 2.
        /// </summary>
        public int Initialize(String name, int maxLength, int typeCode, int scale, int codePage, int capacity, Boolean isUnicode, byte[] data, ConnectionData connection, Boolean convert)
        {/* let the user set a value for an input parameter */

            this.Initialize(name, maxLength, typeCode, scale, codePage, capacity, isUnicode);

            int len = data.Length;
            String sv1;
            byte[] pb1;
            String myTemp;
            int l = 0;
            // Empty input leaves Value unchanged: a new instance stays empty, and a re-initialized
            // one keeps its earlier bytes.
            if (len == 0)
            {
                return l;
            }

            // Without conversion the caller's array is stored by reference, so later changes to
            // data show through GetBytes.
            if (!convert)
            {
                this.Value = data;
                return l;
            }

            // Each numeric branch converts only when the length matches its expected byte count (4
            // for code 8, 2 for 9, 1 for 10, 8 for 7); any other length leaves Value unchanged.
            if (typeCode == 8)
            {
                if (len == 4)
                {
                    this.Value = AbapStrings.bA(System.Convert.ToString(MarshalConverter.ReadInt(data, this.Scale)));
                }
            }
            else if (typeCode == 9)
            {
                if (len == 2)
                {
                    this.Value = AbapStrings.bA(System.Convert.ToString(MarshalConverter.ReadShort(data, this.Scale)));
                }
            }
            else if (typeCode == 10)
            {
                if (len == 1)
                {
                    this.Value = AbapStrings.bA(System.Convert.ToString(MarshalConverter.ReadByte(data, this.Scale)));
                }
            }
            else if (typeCode == 7)
            {
                if (len == 8/*64 bit value is 8 bytes length of data*/)
                {
                    this.Value = AbapStrings.bW(System.Convert.ToString(MarshalConverter.ReadDouble(data, this.Scale)));
                }
            }
            else if (typeCode == 0 || typeCode == 29 || typeCode == 28 || typeCode == 1 || typeCode == 3)
            {
                // Decodes the bytes as a string, honoring IsUnicode, and drops trailing blanks
                // before re-encoding.
                sv1 = MarshalConverter.DecodeString(data, 0, len, this.IsUnicode);
                this.Value = AbapStrings.bW(MarshalConverter.TrimTrailingBlanks(sv1));
            }
            else if (typeCode == 6)
            {
                sv1 = MarshalConverter.DecodeString(data, 0, len, this.IsUnicode);

                // The loop runs only while the text starts with '0' and is longer than one
                // character, so an all-zero value keeps its final character.
                while(sv1.StartsWith("0") && sv1.Length>1)
                {//skip leading zeroes
                sv1=AbapStrings.rD(sv1,1);
                }

                this.Value = AbapStrings.bW(sv1);
            }
            else if (typeCode == 2)
            {/*multi mapped numeric requires a temp internal buffer*/
                // Fixed 128-byte scratch buffer that connection.Dh fills using this.CodePage; the
                // whole buffer is decoded, then String.Trim strips leading and trailing
                // whitespace.
                pb1 = new byte[128];
                connection.Dh(data, data.Length, this.CodePage, pb1, 128);
                myTemp = MarshalConverter.DecodeString(pb1, 0, 128, this.IsUnicode);
                myTemp = myTemp.Trim();
                this.Value = AbapStrings.bW(myTemp);
            }
            else
            {
                // Any other type code hands AbapStrings.DA a count of at most maxLength bytes; for
                // example, 10 input bytes with maxLength 6 give a count of 6.
                this.Value = AbapStrings.DA(data, 0, (len > maxLength) ? maxLength : len);
            }

            return l;
        }

        /**********************************************************************/
        /* This method returns the name.                                      */
        /**********************************************************************/
        public String GetText()
        {
            String n = this.Text;
            return n;
        }

        /**********************************************************************/
        /* This method returns the name length.                               */
        /**********************************************************************/
        public int GetTextLength()
        {
            // Throws if Text is null, which happens when Initialize was given a null name.
            int l = this.Text.Length;
            return l;
        }

        /**********************************************************************/
        /* This method returns the type code.                                 */
        /**********************************************************************/
        public int GetTypeCode()
        {
            int l = this.TypeCode;
            return l;
        }

        /**********************************************************************/
        /* This method returns the maximum length.                            */
        /**********************************************************************/
        public int GetMaxLength()
        {
            int l = this.MaxLength;
            return l;
        }

        /**********************************************************************/
        /* This method returns the capacity.                                  */
        /**********************************************************************/
        public int GetCapacity()
        {
            int l = this.Capacity;
            return l;
        }

        /**********************************************************************/
        /* This method returns the code page.                                 */
        /**********************************************************************/
        public int GetCodePage()
        {
            int l = this.CodePage;
            return l;
        }

        /**********************************************************************/
        /* This method returns the cursor.                                    */
        /**********************************************************************/
        public int GetCursor()
        {
            int l = this.Cursor;
            return l;
        }

        /**********************************************************************/
        /* This method sets the cursor.                                       */
        /**********************************************************************/
        public int SetCursor(int cursor)
        {
            this.Cursor = cursor;
            int l = 0;
            return l;
        }

        /**********************************************************************/
        /* This method returns the value as a byte[].                         */
        /**********************************************************************/
        public byte[] GetBytes()
        {
            // Returns the stored array itself, so a caller that changes its contents changes this
            // value.
            byte[] DB = this.Value;
            return DB;
        }

        /**********************************************************************/
        /* This method returns the value as a String.                         */
        /**********************************************************************/
        public String GetValueText()
        {
            String DB = AbapStrings.uZ(this.Value);
            return DB;
        }

        /**********************************************************************/
        /* This method sets the value sent from the driver.                   */
        /**********************************************************************/
        public int SetBytes(byte[] h)
        {
            int lenB = h.Length;
            int c;

            // An empty input skips every type check, so it is accepted even for the digit-checked
            // type codes.
            if (lenB == 0)
            {/* if we got a null value, return a null. */
                this.Value = AbapStrings.DA(h, 0, lenB);
                return 0;
            }

            switch (this.GetTypeCode())
            {
                case 8:
                case 9:
                case 10:
                    c = 0;
                    // Allows one leading '+' or '-', then requires each remaining byte to be an
                    // ASCII digit: "-42" passes and "4.2" throws. A lone sign byte leaves nothing
                    // to check and passes.
                    if (h[c] == '+' || h[c] == '-')
                    {
                        c++;
                    }

                    while (c < lenB)
                    {
                        if (h[c] < '0' || h[c] > '9')
                            throw new RfcException(-1, "This column may only contain integer data.");
                        c++;
                    }//while
                    break;

                // These type codes are stored with no content or length check.
                case 7:
                case 2:
                    break;
                case 5:
                    break;
                default:
                    // A length equal to MaxLength is accepted and one byte more throws. With
                    // MaxLength 0, as after the parameterless constructor, any non-empty value for
                    // such a type code throws.
                    if (lenB > this.MaxLength)
                        throw new RfcException(-1, "Value exceeds maximum length for this column.");
                    break;
            }/* end switch */

            // The checks run before this copy, so a rejected value leaves the old Value in place.
            this.Value = AbapStrings.DA(h, 0, lenB);
            return 0;
        }

        /**********************************************************************/
        /* This method sets the value by a String.                            */
        /**********************************************************************/
        public int SetText(String h, int B)
        {
            // The string is encoded with AbapStrings.bW and then goes through the same checks as
            // raw bytes in SetBytes.
            int l = this.SetBytes(AbapStrings.bW(h));
            return l;
        }

        /**********************************************************************/
        /* This method sets the value by a part of a byte[].                  */
        /**********************************************************************/
        public int SetBytesRange(byte[] h, int B, int W)
        {
            // The slice chosen by B and W is cut by AbapStrings.DA before the SetBytes checks, so
            // MaxLength applies to the slice rather than to the whole array.
            int l = this.SetBytes(AbapStrings.DA(h, B, W));
            return l;
        }
    }
    /**********************************************************************/

}
