/*
 * Builds search criteria that carry one or two values as bytes for a recorder search. The static
 * factories choose the form. Numbers, call directions and booleans become uint criteria, with true
 * as 1 and false as 0. Strings and DateTime ranges become text criteria, with each date converted
 * by RecorderInteropHelper.DateTimeToExtDandT. Every criterion reports two value lengths and two
 * byte arrays. For a Specific criterion the second value has length 0 and empty bytes, and is
 * never read.
 */
using System;
using System.Text;
using BrariTo.Interop;
using static BrariTo.RAI.RBSI;
namespace BrariTo.RAI
{
    public static class RaiSearchCriteria
    {
        /// <summary>
        ///  e.g. field1=abcdef, wildcard=*
        ///  abcdef  return recordings where field1 == "abcdef"
        ///  abcd*   return recordings where field1 == "abcd*"
        ///  ***     return recordings where field1 == "***" - wildcards become character
        /// </summary>
        public static IRaiSearchCriteria CreateSpecific(RaiDatabaseField field, string value, char wildcard = '%')
        {
            // value2 is null here; it is never read because Specific returns length 0 and empty
            // bytes for it.
            return new RaiTextSearchCriteria(field, RaiSearchCriteraType.Specific, wildcard, value, null);
        }

        /// <summary>
        ///  e.g. field1abc
        ///  abc returns only recordings where field1 == "abc"
        /// </summary>
        public static IRaiSearchCriteria CreateSpecific(RaiDatabaseField field, uint value)
        {
            return new RaiIntegerSearchCriteria(field, RaiSearchCriteraType.Specific, value, (uint?) null);
        }

        /// <summary>
        ///  e.g. field1Called, 
        ///  Called returns only recordings where field1 == "Called"
        /// </summary>
        public static IRaiSearchCriteria CreateSpecific(RaiDatabaseField field, RaiCallDirection value)
        {
            // The enum is cast to uint, so its underlying value is sent.
            return new RaiIntegerSearchCriteria(field, RaiSearchCriteraType.Specific, (uint) value, (uint?) null);
        }

        /// <summary>
        ///  e.g. field1false, 
        ///  false  returns only recordings where field1 == 0
        /// </summary>
        public static IRaiSearchCriteria CreateSpecific(RaiDatabaseField field, bool value)
        {
            return new RaiIntegerSearchCriteria(field, RaiSearchCriteraType.Specific, value ? (uint) 1 : 0, (uint?) null);
        }

        /// <summary>
        ///  e.g. field1Ab, 
        ///  bA returns only recordings where start >= Ab && end <= bA
        /// </summary>
        public static IRaiSearchCriteria CreateRange(RaiDatabaseField field, uint value1, uint value2)
        {
            // value1 is sent first and value2 second; their order is not checked here.
            return new RaiIntegerSearchCriteria(field, RaiSearchCriteraType.Range, value1, value2);
        }

        /// <summary>
        ///  e.g. field1\0A]Ba\0 => '\0' represent a null i.e. no <see cref="DateTime"/> value for that value in the string
        /// </summary>
        public static IRaiSearchCriteria CreateRange(RaiDatabaseField field, DateTime value1, DateTime value2)
        {
            // This form, a Range on StartDateTime, is what ValidateSearch requires every search to
            // have. The wildcard is fixed at '%'.
            return new RaiTextSearchCriteria(field, RaiSearchCriteraType.Range, '%', RecorderInteropHelper.DateTimeToExtDandT(value1),
                                             RecorderInteropHelper.DateTimeToExtDandT(value2));
        }
    }

    /// <summary>
    /// Stores the field, type, wildcard and both values; subclasses decide how the values become
    /// lengths and bytes.
    /// </summary>
    internal abstract class RaiSearchCriteria<T> : IRaiSearchCriteria
    {
        protected T value1;
        protected T value2;


        protected internal RaiSearchCriteria(RaiDatabaseField field, RaiSearchCriteraType type, char wildcard, T value1, T value2)
        {
            Field = field;
            Type = type;
            Wildcard = wildcard;
            this.value1 = value1;
            this.value2 = value2;
        }


        public RaiDatabaseField Field { get; private set; }
        public RaiSearchCriteraType Type { get; private set; }
        public char Wildcard { get; private set; }
        public abstract int Value1Length { get; }
        public abstract int Value2Length { get; }

        public abstract byte[] Value1Bytes();
        public abstract byte[] Value2Bytes();
    }

    internal sealed partial class RaiIntegerSearchCriteria : RaiSearchCriteria<uint>
    {
        public override int Value1Length
        {
            // Always 4, the size of a uint; BitConverter uses the machine's byte order.
            get { return 4; }
        }

        public override int Value2Length
        {
            // Specific gives 0, so the second value is left out; Range gives 4.
            get { return (Type == RaiSearchCriteraType.Specific) ? 0 : 4; }
        }

        public override byte[] Value1Bytes()
        {
            return BitConverter.GetBytes(value1);
        }

        public override byte[] Value2Bytes()
        {
            return (Type == RaiSearchCriteraType.Specific)
                       ? new byte[0]
                       : BitConverter.GetBytes(value2);
        }
    }

    internal sealed class RaiTextSearchCriteria : RaiSearchCriteria<string>
    {
        internal RaiTextSearchCriteria(RaiDatabaseField field, RaiSearchCriteraType type, char wildcard, string value1, string value2)
            : base(field, type, wildcard, value1, value2)
        {
        }

        public override int Value1Length
        {
            // Adds one to the character count, so "abcd" gives 5. A null value1 throws
            // NullReferenceException.
            get { return value1.Length + 1; }
        }

        public override int Value2Length
        {
            // For a Range with value2 "abc" this gives 4; for Specific it is 0, and value2, which
            // is null there, is not read.
            get { return (Type == RaiSearchCriteraType.Specific) ? 0 : value2.Length + 1; }
        }

        public override byte[] Value1Bytes()
        {
            return value1.StringToCString();
        }

        public override byte[] Value2Bytes()
        {
            return (Type == RaiSearchCriteraType.Specific)
                       ? new byte[0]
                       : value2.StringToCString();
        }
    }
}
