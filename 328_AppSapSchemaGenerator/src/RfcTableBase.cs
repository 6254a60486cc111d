/*
 * Base for table operations, plus helpers that turn raw field text into output values.
 * InitializeConnection must run first: it stores the context, takes its property row and
 * "connection" object, and passes both to ConnectionPropertyMapper; until then Context, Properties
 * and Connection are null. Static helpers pick a column alias, filter characters and test for
 * digits. Instance helpers handle a trailing minus sign and render date and time text as
 * yyyy-MM-dd and HH:mm:ss through FormatDate and FormatTime. The nested ColumnDescriptor derives a
 * CLR type name, size and display width from a one-character type code on first request.
 */
using System;
using System.Data.Common;
using System.Drawing;
using System.Text.RegularExpressions;

using System.Xml.Xsl;


using EvdeFen.Sql;

namespace App.SapSchemaGenerator {
   internal class RfcTableBase {
      protected internal RfcConnection Connection = null;
      protected internal IDataRow Properties = null;
      protected internal IRequestContext Context = null;

      /// <summary>
      /// Configure this operation.
      /// </summary>
      public void InitializeConnection(IRequestContext context) {
         // Get data connection.
         Context = context;
         Properties = context.oS();
         // Throws InvalidCastException if the "connection" entry is not an RfcConnection.
         // StringUtil.m runs on the row before the mapper, so the mapper's writes come last.
         Connection = (RfcConnection)context.Cf("connection");
         StringUtil.m(context.oe(), Properties, false);
         // Configure database connection.
         ConnectionPropertyMapper.ApplyConnectionProperties(Properties, Connection);
      }

      protected internal static ColumnInfo[] GetColumnInfos(IRequestContext context, string table) {
         ColumnInfo[] columns = RfcMetadataLoader.V(context, table);
         return columns;
      }

      protected internal static ColumnSet ResolveTable(IRequestContext context, string table) {
         ColumnSet result = RfcMetadataLoader.B(context, table);
         return result;
      }

      /// <summary>
      /// Falls back in three steps: the "other:internalname" extra info, then the "properties"
      /// extra info, then the column name. A step is taken only while StringUtil.jc is true for the
      /// value so far. For example, with no usable internal name but a set "properties" entry, the
      /// alias is that entry and the column name is never read.
      /// </summary>
      public static string GetColumnAlias(ColumnInfo column) {
         string name = column.GetExtraInfo("other:internalname");
         bool found = !StringUtil.jc(name);
         if (!found) {
            name = column.GetExtraInfo("properties");
         }
         found = !StringUtil.jc(name);
         if (!found) {
            name = column.GetColumnName();
         }
         string result = name;
         return result;
      }

      /// <summary>
      /// Null stays null. Otherwise only ASCII letters, ASCII digits and underscores survive, in
      /// order. So "Order-No. 1" becomes "OrderNo1", an accented letter such as 'é' is dropped, and
      /// text made only of symbols gives an empty string.
      /// </summary>
      public static string StripNonAlphanumeric(string value) {
         bool hasValue = !(value == null);
         string result;
         if (!hasValue) {
            result = null;
         } else {
            char[] chars = value.ToCharArray();
            string text = "";
            for (int i = 0; i < chars.Length; i++) {
               hasValue = (chars[i] >= 'A' && chars[i] <= 'Z') || (chars[i] >= 'a' && chars[i] <= 'z') || (chars[i] >= '0' && chars[i] <= '9') || (chars[i] == '_');
               if (hasValue) {
                  text += chars[i];
               }
            }
            result = text;
         }
         return result;
      }

      /// <summary>
      /// Returns false when StringUtil.jc is true for the value. Otherwise it returns true only if
      /// every character is an ASCII digit, stopping at the first one that is not: "0042" gives
      /// true, while "-1" and "1.5" give false. Inside the loop the flag named empty holds whether
      /// the current character is a digit.
      /// </summary>
      protected internal static bool IsDigitsOnly(string value) {
         bool digits = false;
         bool empty = StringUtil.jc(value);
         if (!empty) {
            digits = true;
            for (int i = 0; i < value.Length; i++) {
               char c = value[i];
               empty = c >= '0' && c <= '9';
               if (!empty) {
                  digits = false;
                  break;
               }
            }
         }
         bool result = digits;
         return result;
      }

      /// <summary>
      /// A value starting with '*' becomes an empty string; this is checked first, so "*5-" also
      /// becomes empty. A value ending in '-' has all spaces removed before its length is read for
      /// the StringHelper.D call, and then gets "-" put in front. Any other value, or one for which
      /// StringUtil.jc is true, comes back unchanged.
      /// </summary>
      public string NormalizeSign(string value) {
         bool flag = StringUtil.jc(value);
         if (!flag) {
            flag = value[0] == '*';
            if (flag) {
               value = "";
            } else {
               flag = value[value.Length - 1] == '-';
               if (flag) {
                  value = value.Replace(" ", "");
                  value = StringHelper.D(value, 0, value.Length - 1);
                  value = "-" + value;
               }
            }
         }
         string result = value;
         return result;
      }

      public string ConvertSapDate(string value, int offset, int length) {
         // Each piece goes through int.Parse, which throws FormatException, rather than producing
         // null, for text that is not a number.
         int year = int.Parse(StringHelper.D(value, 0, 4));
         int month = int.Parse(StringHelper.D(value, 4, 6));
         int day = int.Parse(StringHelper.D(value, 6, 8));
         // Year must be positive, month 1 to 12 and day 1 to 31, otherwise the result is null. The
         // day bound does not depend on the month, so a day the month lacks reaches new DateTime,
         // which throws ArgumentOutOfRangeException.
         bool invalid = year <= 0 || month <= 0 || month >= 13 || day <= 0 || day >= 32;
         string result;
         if (!invalid) {
            DateTime date = new DateTime(year, month, day);
            value = FormatDate(date);
         } else {
            value = null;
         }
         result = value;
         return result;
      }

      public string ConvertSapTime(string value) {
         int hour = int.Parse(StringHelper.D(value, 0, 2));
         int minute = int.Parse(StringHelper.D(value, 2, 4));
         int second = int.Parse(StringHelper.D(value, 4, 6));
         // Hour 0 to 23, and minute and second 0 to 59, pass; anything else gives null. Hour 7,
         // minute 5 and second 9 give "07:05:09".
         bool invalid = hour < 0 || hour > 23 || minute < 0 || minute >= 60 || second < 0 || second >= 60;
         string result;
         if (!invalid) {
            value = this.FormatTime(hour, minute, second);
         } else {
            value = null;
         }
         result = value;
         return result;
      }

      public sealed class ColumnDescriptor {
         public string Name;
         public string Text;
         public string Label;
         public string Group;
         public string Source;
         public string TypeCode;
         public string Subtype;
         public string Unit;
         public string LengthText;
         public int Precision;
         public int MaxLength;
         /// <summary>
         /// * Maximum display width of the field.
         /// </summary>
         public int Width;
         public bool IsKey;
         /// <summary>
         /// An empty ClrType marks the type as not yet resolved; GetClrType and GetSize call
         /// ResolveType while it is empty. A code that matches no branch leaves it empty, so
         /// resolution is repeated on every call.
         /// </summary>
         public string ClrType = "";
         public int Size;

         /// <summary>
         /// Copies every field except MaxLength and IsKey, which keep the target's own values.
         /// Copying ClrType also carries over whether the type has been resolved.
         /// </summary>
         public void CopyTo(RfcTableBase.ColumnDescriptor target) {
            target.Name = this.Name;
            target.Text = this.Text;
            target.Label = this.Label;
            target.Group = this.Group;
            target.Source = this.Source;
            target.TypeCode = this.TypeCode;
            target.Subtype = this.Subtype;
            target.Unit = this.Unit;
            target.LengthText = this.LengthText;
            target.Precision = this.Precision;
            target.Width = this.Width;
            target.ClrType = this.ClrType;
            target.Size = this.Size;
         }

         public string GetClrType() {
            bool resolved = !"".Equals(ClrType);
            if (!resolved) {
               ResolveType();
            }
            string result = ClrType;
            return result;
         }

         public int GetSize() {
            bool resolved = !"".Equals(ClrType);
            if (!resolved) {
               ResolveType();
            }
            int result = Size;
            return result;
         }

         private void ResolveType() {
            int length = StringUtil.ji(LengthText);
            bool other = !"C".Equals(TypeCode);
            if (!other) {
               ClrType = "string";
            } else {
               other = !"N".Equals(TypeCode);
               if (!other) {
                  ClrType = "string";
               } else {
                  other = !"D".Equals(TypeCode);
                  if (!other) {
                     ClrType = "date";
                  } else {
                     other = !"T".Equals(TypeCode);
                     if (!other) {
                        ClrType = "time";
                     } else {
                        other = !"X".Equals(TypeCode);
                        if (!other) {
                           ClrType = "string";
                        } else {
                           other = !"I".Equals(TypeCode);
                           if (!other) {
                              ClrType = "int";
                              Size = 0;
                              Width = 10;
                           } else {
                              other = !"P".Equals(TypeCode);
                              if (!other) {
                                 ClrType = "double";
                                 Size = length;
                                 Width = Width * 2 - 1;
                                 // Subtype is read only in this branch and must be non-null here,
                                 // or Equals throws NullReferenceException. QUAN or DEC make the
                                 // type decimal; anything else keeps double.
                                 other = !Subtype.Equals("QUAN") && !Subtype.Equals("DEC");
                                 if (!other) {
                                    ClrType = "decimal";
                                 }
                                 // For example, Width 5 becomes 9; with Size 13 and MaxLength 16,
                                 // neither 9 > 13 nor 16 <= 13 holds, so Width becomes 16.
                                 other = Width > Size || MaxLength <= Size;
                                 if (!other) {
                                    Width = MaxLength;
                                 }
                              } else {
                                 other = !"a".Equals(TypeCode) && !"e".Equals(TypeCode);
                                 if (!other) {
                                    Size = length;
                                    Width = Width * 2 - 1;
                                    ClrType = "decimal";
                                    // This adds a further condition to the P rule: Width is kept
                                    // whenever MaxLength is at most Width and either Width exceeds
                                    // Size or MaxLength is at most Size. For example, Size 16 and
                                    // Width 8 give 15; with MaxLength 34, 15 > 16 and 34 <= 16 are
                                    // both false, so Width becomes 34. Starting from Width 20 (now
                                    // 39), 39 > 16 and 34 <= 39 both hold, so 39 stays.
                                    other = (Width > Size || MaxLength <= Size) && MaxLength <= Width;
                                    if (!other) {
                                       Width = MaxLength;
                                    }
                                 } else {
                                    other = !"F".Equals(TypeCode);
                                    if (!other) {
                                       ClrType = "double";
                                       Size = 16;
                                       Width = 32;
                                    } else {
                                       other = !"b".Equals(TypeCode);
                                       if (!other) {
                                          ClrType = "int";
                                          Width = 3;
                                       } else {
                                          other = !"s".Equals(TypeCode);
                                          if (!other) {
                                             ClrType = "int";
                                             Width = 6;
                                          } else {
                                             other = !"g".Equals(TypeCode) && !"y".Equals(TypeCode) && !"u".Equals(TypeCode) && !"v".Equals(TypeCode) && !"h".Equals(TypeCode) && !"l".Equals(TypeCode);
                                             if (!other) {
                                                ClrType = "string";
                                             }
                                          }
                                       }
                                    }
                                 }
                              }
                           }
                        }
                     }
                  }
               }
            }
         }
      }

      public static String[] LanguageCodes = new String[] {
         "AF",
         "AR",
         "BG",
         "CA",
         "ZH",
         "ZF",
         "HR",
         "CS",
         "DA",
         "NL",
         "EN",
         "ET",
         "FI",
         "FR",
         "DE",
         "EL",
         "HE",
         "HU",
         "IS",
         "ID",
         "IT",
         "JA",
         "KO",
         "LV",
         "LT",
         "MS",
         "NO",
         "PL",
         "PT",
         "Z1",
         "RO",
         "RU",
         "SR",
         "SH",
         "SK",
         "SL",
         "ES",
         "SV",
         "TH",
         "TR",
         "UK"
      };

      public static Char[] EncodingAlphabet = new Char[] {
         'a',
         'A',
         'W',
         'c',
         '1',
         'M',
         '6',
         'C',
         'K',
         'N',
         'E',
         '9',
         'U',
         'F',
         'D',
         'G',
         'B',
         'H',
         'b',
         'i',
         'I',
         'J',
         '3',
         'Y',
         'X',
         '7',
         'O',
         'L',
         'P',
         'Z',
         '4',
         'R',
         '0',
         'd',
         'Q',
         '5',
         'S',
         'V',
         '2',
         'T',
         '8'
      };

      /// <summary>
      /// Formats a date as yyyy-MM-dd.
      /// </summary>
      public string FormatDate(DateTime date) {
         // Fills a fixed 10-character buffer, zero-padding month and day to two digits and the
         // year to four. DateTime years run from 1 to 9999, so value / 1000 always yields a single
         // digit.
         char[] chars = new char[10];
         WriteFourDigits(chars, 0, date.Year);
         chars[4] = '-';
         WriteTwoDigits(chars, 5, date.Month);
         chars[7] = '-';
         WriteTwoDigits(chars, 8, date.Day);
         string result = new string(chars);
         return result;
      }

      /// <summary>
      /// Formats a time as HH:mm:ss.
      /// </summary>
      public string FormatTime(int hour, int minute, int second) {
         // Each part must be 0 to 99 to come out as two digits; ConvertSapTime's range check
         // ensures this on its path.
         char[] chars = new char[8];
         WriteTwoDigits(chars, 0, hour);
         chars[2] = ':';
         WriteTwoDigits(chars, 3, minute);
         chars[5] = ':';
         WriteTwoDigits(chars, 6, second);
         string result = new string(chars);
         return result;
      }

      private static void WriteTwoDigits(char[] buffer, int index, int value) {
         buffer[index] = ToDigit(value / 10);
         buffer[index + 1] = ToDigit(value % 10);
      }

      /// <summary>
      /// The thousands position is not reduced modulo 10, so only values below 10000 put a digit
      /// there.
      /// </summary>
      private static void WriteFourDigits(char[] buffer, int index, int value) {
         buffer[index] = ToDigit(value / 1000);
         buffer[index + 1] = ToDigit(value / 100 % 10);
         buffer[index + 2] = ToDigit(value / 10 % 10);
         buffer[index + 3] = ToDigit(value % 10);
      }

      private static char ToDigit(int value) {
         // Adds 48, the character code of '0', so only inputs 0 to 9 map to digit characters.
         char digit = (char)(value + 48);
         return digit;
      }
   }
} // End App.SapSchemaGenerator.
