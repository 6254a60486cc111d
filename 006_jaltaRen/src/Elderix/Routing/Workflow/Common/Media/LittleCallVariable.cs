/*
 * Holds one named workflow variable with its display, formatting and masking settings, and keeps a
 * masked copy of its value current. Assigning Data strips a control character from string values
 * and at once recomputes MaskedData through TelephonyHelper.ApplyMask, using the mask settings in
 * force at that moment. Instances come from the static New overloads or the constructors, and
 * Clone copies every setting while keeping the same ID.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elderix.Routing.Workflow.Common.Variable;

namespace Elderix.Routing.Workflow.Common.Media
{
    [Serializable]
    public class LittleCallVariable : INotifyPropertyChanged
    {
        public Guid ID { get; set; }

        public string Name { get; set; }

        public string Category { get; set; }

        public CategoryType CategoryType { get; set; }

        public VariableType VariableType { get; set; }

        public string MaskedData { get; set; }

        private object mData;
        public object Data { 
            get { return mData; } 
            set {
                // Only strings are rewritten, through EscapeCharactersFromValue; any other object,
                // including null, is stored unchanged.
                mData = value is string ? EscapeCharactersFromValue(value as string) : value;
                // The mask is computed only here, from the current MaskType and
                // NumberOfCharacterToShow, so set those before Data; changing them afterwards
                // leaves MaskedData as it was until Data is assigned again.
                MaskedData = Telephony.TelephonyHelper.ApplyMask(mData, MaskType, NumberOfCharacterToShow);
            } 
        }

        public DataType DataType { get; set; }

        public string DisplayName { get; set; }

        public Telephony.DateFormatType DateFormatType { get; set; }

        public Telephony.TimeFormatType TimeFormatType { get; set; }

        public Telephony.CurrencyFormatType FormatCurrencyType { get; set; }

        public Telephony.VariableMaskType MaskType { get; set; }

        public int NumberOfCharacterToShow { get; set; }

        public bool SendToScreenPop { get; set; }

        /// <summary>
        /// default constructor
        /// </summary>
        public static LittleCallVariable New()
        {
            // New() and New(Guid) both end in the overload that sets CategoryType.Custom, unlike
            // the public constructors, which leave CategoryType at the enum's default value.
            return New(Guid.NewGuid());
        }

        public static LittleCallVariable New(Guid id)
        {
            return New(id, CategoryType.Custom);
        }

        /// <summary>
        /// Create new call variable
        /// </summary>
        public static LittleCallVariable New(Guid id, CategoryType type)
        {
            return new LittleCallVariable(id, type);
        }

        /// <summary>
        /// Create new call variable
        /// </summary>
        public static LittleCallVariable New(Guid id, string name)
        {
            // This overload goes through the single-argument constructor, so CategoryType stays at
            // its default rather than Custom.
            return new LittleCallVariable(id)
                       {
                           Name = name
                       };
        }

        public LittleCallVariable() : this(Guid.NewGuid())
        {
        }

        /// <summary>
        /// Created per instance before any constructor body runs; GetCastedData and ClearData both
        /// lock on it, so those two calls do not interleave on the same variable.
        /// </summary>
        private readonly object mSync = new object();

        public LittleCallVariable(Guid id)
        {
            ID = id;
        }

        public LittleCallVariable(Guid id, CategoryType categoryType) : this(id)
        {
            CategoryType = categoryType;
        }

        public object GetCastedData()
        {
            object value = null;

            lock (mSync)
            {
                if (Data != null)
                {
                    value = Data;
                }
            }

            return value;
        }

        public void ClearData()
        {
            lock (mSync)
            {
                // Goes through the Data setter, so MaskedData is also recomputed by ApplyMask from
                // a null value.
                Data = null;
            }
        }

        public bool IsCurrency()
        {
            return Telephony.TelephonyHelper.IsCurrency(VariableType);
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        public override string ToString()
        {
            // With Name "Ani" and Data 1234 this yields "Ani | 1234"; a null Name or Data prints
            // as empty text.
            return string.Format("{0} | {1}", Name, Data);
        }

        public LittleCallVariable Clone()
        {
            // Initializer assignments run in the written order, so Data is set last and its setter
            // recomputes MaskedData from the MaskType and NumberOfCharacterToShow already copied,
            // replacing the MaskedData copied above. The copy refers to the same Data object.
            return new LittleCallVariable
                       {
                           ID = ID,
                           Name = Name,
                           Category = Category,
                           CategoryType = CategoryType,
                           VariableType = VariableType,
                           MaskedData = MaskedData,
                           DataType = DataType,
                           DisplayName = DisplayName,
                           DateFormatType = DateFormatType,
                           TimeFormatType = TimeFormatType,
                           FormatCurrencyType = FormatCurrencyType,
                           MaskType = MaskType,
                           NumberOfCharacterToShow = NumberOfCharacterToShow,
                           SendToScreenPop = SendToScreenPop,
                           Data = Data
                       };
        }
        private string EscapeCharactersFromValue(string value)
        {
            //escape the bel character
            value = value.Replace("\x07", "");

            return value;
        }

    }
}
