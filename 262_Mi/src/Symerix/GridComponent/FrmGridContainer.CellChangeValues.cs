/*
 * Describes single edits to grid cells for several kinds of item: messages, voice entries, cases,
 * contacts, reply templates and popularity entries. Each record pairs a key string and a property
 * enum with the new value and its grid row; some records also keep the value from before the edit.
 * The ordering comparers sort records by key string and then by property. The equality comparers
 * treat two records with the same key and property as the same cell, whatever their values, so a
 * set or dictionary using them keeps one entry per cell. The IsValid methods check a value only
 * when the record is for the property passed in.
 */
using jaltaRen.MCC.Server.Common.Models;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Mi.GridComponent
{
    public partial class FrmGridContainer : Form
    {
        /// <summary>
        /// Pending edit to one cell of a message row, identified by file name and property.
        /// </summary>
        public struct MessageCellChangeValue
        {
            public string FileName;
            public PropertyName PropertyName;
            public object Value;
            public DataGridViewRow Row;

            public MessageCellChangeValue(string fname, PropertyName pname, object val, DataGridViewRow row)
            {
                this.FileName = fname;
                this.PropertyName = pname;
                this.Value = val;
                this.Row = row;
            }

            /// <summary>
            /// Returns true when this record is for a different property. Only when PropertyName
            /// matches does it require Value's text to parse as a TEnum, ignoring case; for example
            /// "high" passes if TEnum has a member High. Enum.TryParse also accepts numeric text
            /// such as "7" even without a matching member. Value must not be null when the property
            /// matches, because ToString is called on it.
            /// </summary>
            public bool IsValid<TEnum>(jaltaRen.MCC.Server.Common.Models.PropertyName propertyName) where TEnum : struct, IConvertible
            {
                return this.PropertyName != propertyName ||
                       Enum.TryParse<TEnum>(Value.ToString(), true, out _);
            }
        }

        /// <summary>
        /// Same shape as the message record, but keyed by Id and a voice property.
        /// </summary>
        public struct VoiceCellChangeValue
        {
            public string Id;
            public VoicePropertyName PropertyName;
            public object Value;
            public DataGridViewRow Row;

            public VoiceCellChangeValue(string id, VoicePropertyName pname, object val, DataGridViewRow row)
            {
                this.Id = id;
                this.PropertyName = pname;
                this.Value = val;
                this.Row = row;
            }

            /// <summary>
            /// Same rule as the message check: other properties pass, and the matching property
            /// must hold text that parses to TEnum.
            /// </summary>
            public bool IsValid<TEnum>(jaltaRen.MCC.Server.Common.Models.VoicePropertyName propertyName) where TEnum : struct, IConvertible
            {
                return this.PropertyName != propertyName ||
                       Enum.TryParse<TEnum>(Value.ToString(), true, out _);
            }
        }

        /// <summary>
        /// Case edit that also keeps OriginalValue, the cell's earlier value. The constructor's
        /// fname argument is stored as Id.
        /// </summary>
        private struct CaseCellChangeValue
        {
            public string Id;
            public CasePropertyName PropertyName;
            public object Value;
            public object OriginalValue;
            public DataGridViewRow Row;

            public CaseCellChangeValue(string fname, CasePropertyName pname, object val, object orgValue, DataGridViewRow row)
            {
                this.Id = fname;
                this.PropertyName = pname;
                this.Value = val;
                this.OriginalValue = orgValue;
                this.Row = row;
            }
        }

        /// <summary>
        /// Fields are readonly, so a record cannot change after construction. Note that the
        /// constructor takes row before originalValue.
        /// </summary>
        private struct ContactCellChangeValue
        {
            public readonly string ContactId;
            public readonly ContactPropertyName Property;
            public readonly object Value;
            public readonly DataGridViewRow Row;
            public readonly object OriginalValue;

            public ContactCellChangeValue(string id, ContactPropertyName property, object propVal, DataGridViewRow row, object originalValue)
            {
                this.ContactId = id;
                this.Property = property;
                this.Value = propVal;
                this.Row = row;
                this.OriginalValue = originalValue;
            }
        }

        /// <summary>
        /// Reply template edit with the same readonly layout and argument order as the contact
        /// record.
        /// </summary>
        private struct ReplyTemplateCellChangeValue
        {
            public readonly string Id;
            public readonly ReplyTemplatePropertyName Property;
            public readonly object Value;
            public readonly DataGridViewRow Row;
            public readonly object OriginalValue;

            public ReplyTemplateCellChangeValue(string id, ReplyTemplatePropertyName property, object propVal, DataGridViewRow row, object originalValue)
            {
                this.Id = id;
                this.Property = property;
                this.Value = propVal;
                this.Row = row;
                this.OriginalValue = originalValue;
            }

            public bool IsValid<TEnum>(jaltaRen.MCC.Server.Common.Models.ReplyTemplatePropertyName property) where TEnum : struct, IConvertible
            {
                return this.Property != property ||
                       Enum.TryParse<TEnum>(Value.ToString(), true, out _);
            }

            /// <summary>
            /// Only the Number property is checked here: when the record's property and the
            /// argument are both Number, Value's text must not be blank. For example, Value "  "
            /// gives false. Every other combination returns true.
            /// </summary>
            public bool IsValid(jaltaRen.MCC.Server.Common.Models.ReplyTemplatePropertyName property)
            {
                return this.Property != property ||
                    (property != ReplyTemplatePropertyName.Number ||
                    !string.IsNullOrWhiteSpace(this.Value.ToString())
                );
            }
        }

        /// <summary>
        /// Popularity edit with the same readonly layout and argument order as the contact record.
        /// </summary>
        private struct PopularityCellChangeValue
        {
            public readonly string Id;
            public readonly PopularityPropertyName Property;
            public readonly object Value;
            public readonly DataGridViewRow Row;
            public readonly object OriginalValue;

            public PopularityCellChangeValue(
                string id,
                PopularityPropertyName property,
                object propVal,
                DataGridViewRow row,
                object originalValue
            )
            {
                this.Id = id;
                this.Property = property;
                this.Value = propVal;
                this.Row = row;
                this.OriginalValue = originalValue;
            }
        }

        /// <summary>
        /// Orders records by FileName, using the current culture's string comparison, and then by
        /// property. Subtracting the two enums yields the difference of their underlying values.
        /// For example, properties with values 3 and 1 give 2, so the first record sorts after the
        /// second. A null FileName throws.
        /// </summary>
        private class MessageCellChangeComparer : IComparer<MessageCellChangeValue>
        {
            public int Compare(MessageCellChangeValue c1, MessageCellChangeValue c2)
            {
                int ret = c1.FileName.CompareTo(c2.FileName);
                if (ret == 0) ret = c1.PropertyName - c2.PropertyName;
                return ret;
            }
        }

        /// <summary>
        /// Same ordering as the message comparer, keyed by Id.
        /// </summary>
        private class VoiceCellChangeComparer : IComparer<VoiceCellChangeValue>
        {
            public int Compare(VoiceCellChangeValue c1, VoiceCellChangeValue c2)
            {
                int ret = c1.Id.CompareTo(c2.Id);
                if (ret == 0) ret = c1.PropertyName - c2.PropertyName;
                return ret;
            }
        }

        /// <summary>
        /// Same ordering as the message comparer, keyed by Id.
        /// </summary>
        private class CaseCellChangeComparer : IComparer<CaseCellChangeValue>
        {
            public int Compare(CaseCellChangeValue c1, CaseCellChangeValue c2)
            {
                int ret = c1.Id.CompareTo(c2.Id);
                if (ret == 0) ret = c1.PropertyName - c2.PropertyName;
                return ret;
            }
        }

        /// <summary>
        /// Same ordering as the message comparer, keyed by ContactId.
        /// </summary>
        private class ContactCellChangeComparer : IComparer<ContactCellChangeValue>
        {
            public int Compare(ContactCellChangeValue c1, ContactCellChangeValue c2)
            {
                int ret = c1.ContactId.CompareTo(c2.ContactId);
                if (ret == 0) ret = c1.Property - c2.Property;
                return ret;
            }
        }

        /// <summary>
        /// Same ordering as the message comparer, keyed by Id.
        /// </summary>
        private class ReplyTemplateCellChangeComparer : IComparer<ReplyTemplateCellChangeValue>
        {
            public int Compare(ReplyTemplateCellChangeValue c1, ReplyTemplateCellChangeValue c2)
            {
                int ret = c1.Id.CompareTo(c2.Id);
                if (ret == 0) ret = c1.Property - c2.Property;
                return ret;
            }
        }

        /// <summary>
        /// Same ordering as the message comparer, keyed by Id.
        /// </summary>
        private class PopularityCellChangeComparer : IComparer<PopularityCellChangeValue>
        {
            public int Compare(PopularityCellChangeValue c1, PopularityCellChangeValue c2)
            {
                int ret = c1.Id.CompareTo(c2.Id);
                if (ret == 0) ret = c1.Property - c2.Property;
                return ret;
            }
        }

        /// <summary>
        /// Value and Row are ignored, so a later edit of the same cell matches the earlier one.
        /// </summary>
        private class MessageCellChangeEqualityComparer : IEqualityComparer<MessageCellChangeValue>
        {
            public bool Equals(MessageCellChangeValue c1, MessageCellChangeValue c2)
            {
                return c1.FileName.Equals(c2.FileName) && c1.PropertyName.Equals(c2.PropertyName);
            }

            public int GetHashCode(MessageCellChangeValue c)
            {
                // The hash depends only on the two fields that Equals compares, so equal records
                // get equal hashes. The product can overflow; in the default unchecked context it
                // wraps around.
                return c.FileName.GetHashCode() * c.PropertyName.ToString().GetHashCode();
            }
        }

        private class VoiceCellChangeEqualityComparer : IEqualityComparer<VoiceCellChangeValue>
        {
            /// <summary>
            /// Keyed by Id and voice property, with the same reasoning as the message comparer.
            /// </summary>
            public bool Equals(VoiceCellChangeValue c1, VoiceCellChangeValue c2)
            {
                return c1.Id.Equals(c2.Id) && c1.PropertyName.Equals(c2.PropertyName);
            }

            public int GetHashCode(VoiceCellChangeValue c)
            {
                // Multiplies the Id hash by the hash of the property's name, matching the fields
                // that Equals uses.
                return c.Id.GetHashCode() * c.PropertyName.ToString().GetHashCode();
            }
        }

        private partial class ContactCellChangeEqualityComparer : IEqualityComparer<ContactCellChangeValue>
        {
        }

        private class CaseCellChangeEqualityComparer : IEqualityComparer<CaseCellChangeValue>
        {
            public bool Equals(CaseCellChangeValue c1, CaseCellChangeValue c2)
            {
                // Compares strings with ==, which checks ordinal content, so this behaves like
                // Equals on the Id text.
                return c1.Id == c2.Id && c1.PropertyName == c2.PropertyName;
            }

            public int GetHashCode(CaseCellChangeValue c)
            {
                // A null Id throws here, even though == in Equals accepts nulls.
                return c.Id.GetHashCode() * c.PropertyName.ToString().GetHashCode();
            }
        }

        private partial class ReplyTemplateCellChangeEqualityComparer : IEqualityComparer<ReplyTemplateCellChangeValue>
        {
            /// <summary>
            /// Two reply template edits are equal when Id and Property match; Value, Row and
            /// OriginalValue are ignored.
            /// </summary>
            public bool Equals(ReplyTemplateCellChangeValue c1, ReplyTemplateCellChangeValue c2)
            {
                return c1.Id == c2.Id && c1.Property == c2.Property;
            }
        }

        private partial class PopularityCellChangeEqualityComparer : IEqualityComparer<PopularityCellChangeValue>
        {
            /// <summary>
            /// Two popularity edits are equal when Id and Property match; the values and row are
            /// ignored.
            /// </summary>
            public bool Equals(PopularityCellChangeValue c1, PopularityCellChangeValue c2)
            {
                return c1.Id == c2.Id && c1.Property == c2.Property;
            }
        }
    }
}
