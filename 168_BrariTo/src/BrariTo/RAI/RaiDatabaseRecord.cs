using System;
using System.Collections.Generic;
using System.Linq;
using log4net;
using BrariTo.Extensions;

namespace BrariTo.RAI
{
    /// <summary>
    /// One returned record: a copy of its raw fields, read by field id either raw or through a
    /// typed wrapper.
    /// </summary>
    public sealed class RaiDatabaseRecord
    {
        private static readonly ILog logger = LogManager.GetLogger("BrariTo.RAI");

        private readonly List<RaiRawDatabaseField> recordFields;

        internal RaiDatabaseRecord(IEnumerable<RaiRawDatabaseField> databaseFields)
        {
            // Copied so later changes to the caller's sequence do not alter the record.
            recordFields = new List<RaiRawDatabaseField>(databaseFields);
        }


        public bool ContainsField(RaiDatabaseField field)
        {
            // SingleOrDefault throws InvalidOperationException when the field appears more than
            // once, so this can throw instead of returning true.
            return recordFields.Where(recordField => recordField.Field == field).SingleOrDefault() != null;
        }

        /// <summary>
        /// Returns a raw database field from the record based the <paramref name="field"/> type, or throws an 
        /// <see cref="InvalidOperationException"/> exception if the field does not contain exactly one entry.
        /// </summary>
        public RaiRawDatabaseField GetRawDatabaseField(RaiDatabaseField field)
        {
            // Zero matches give null and the warning below; two or more make SingleOrDefault throw
            // before that check.
            RaiRawDatabaseField raiRawDatabaseField = recordFields.Where(recordField => recordField.Field == field).SingleOrDefault();
            if (raiRawDatabaseField == null)
            {
                string error = string.Format("{0} field not found", field);
                logger.Warn("GetRawDatabaseField - " + error);
                throw new InvalidOperationException(error);
            }

            return raiRawDatabaseField;
        }

        /// <summary>
        /// Returns a integer database field from the record based the <paramref name="field"/> type, or throws an 
        /// <see cref="InvalidOperationException"/> exception if the field does not contain exactly one entry.
        /// </summary>
        public RaiIntegerDatabaseField GetIntegerDatabaseField(RaiDatabaseField field)
        {
            // The typed wrapper is built from whatever raw field is found; the field's declared
            // type is not checked here.
            RaiRawDatabaseField raiRawDatabaseField = GetRawDatabaseField(field);
            return new RaiIntegerDatabaseField(raiRawDatabaseField);
        }

        /// <summary>
        /// Returns a text database field from the record based the <paramref name="field"/> type, or throws an 
        /// <see cref="InvalidOperationException"/> exception if the field does not contain exactly one entry.
        /// </summary>
        public RaiTextDatabaseField GetTextDatabaseField(RaiDatabaseField field)
        {
            RaiRawDatabaseField raiRawDatabaseField = GetRawDatabaseField(field);
            return new RaiTextDatabaseField(raiRawDatabaseField);
        }

        /// <summary>
        /// Returns a date time database field from the record based the <paramref name="field"/> type, or throws an 
        /// <see cref="InvalidOperationException"/> exception if the field does not contain exactly one entry.
        /// </summary>
        public RaiDateTimeDatabaseField GetDateTimeDatabaseField(RaiDatabaseField field)
        {
            RaiRawDatabaseField raiRawDatabaseField = GetRawDatabaseField(field);
            return new RaiDateTimeDatabaseField(raiRawDatabaseField);
        }

        /// <summary>
        /// Returns a call direction database field from the record based the <paramref name="field"/> type, 
        /// or throws an <see cref="InvalidOperationException"/> exception if the field does not contain exactly one entry.
        /// </summary>
        public RaiCallDirectionDatabaseField GetCallDirectionDatabaseField(RaiDatabaseField field)
        {
            RaiRawDatabaseField raiRawDatabaseField = GetRawDatabaseField(field);
            return new RaiCallDirectionDatabaseField(raiRawDatabaseField);
        }

        /// <summary>
        /// Returns a bool database field from the record based the <paramref name="field"/> type, 
        /// or throws an <see cref="InvalidOperationException"/> exception if the field does not contain exactly one entry.
        /// </summary>
        public RaiBoolDatabaseField GetBoolDatabaseField(RaiDatabaseField field)
        {
            RaiRawDatabaseField raiRawDatabaseField = GetRawDatabaseField(field);
            return new RaiBoolDatabaseField(raiRawDatabaseField);
        }

        #region TryGetDatabaseField Methods

        /// <summary>
        /// Catches every exception, not only the missing-field case. Duplicates and wrapper
        /// construction failures also return false with a null result and a warning.
        /// </summary>
        public bool TryGetDatabaseField(RaiDatabaseField field, out RaiIntegerDatabaseField result)
        {
            try
            {
                result = GetIntegerDatabaseField(field);
                return true;
            }
            catch (Exception e)
            {
                logger.WarnFormat("TryGetDatabaseField - failed: {0}", e.Message);
                result = null;
                return false;
            }
        }

        public bool TryGetDatabaseField(RaiDatabaseField field, out RaiTextDatabaseField result)
        {
            try
            {
                result = GetTextDatabaseField(field);
                return true;
            }
            catch (Exception e)
            {
                logger.WarnFormat("TryGetDatabaseField - failed: {0}", e.Message);
                result = null;
                return false;
            }
        }

        public bool TryGetDatabaseField(RaiDatabaseField field, out RaiDateTimeDatabaseField result)
        {
            try
            {
                result = GetDateTimeDatabaseField(field);
                return true;
            }
            catch (Exception e)
            {
                logger.WarnFormat("TryGetDatabaseField - failed: {0}", e.Message);
                result = null;
                return false;
            }
        }

        public bool TryGetDatabaseField(RaiDatabaseField field, out RaiCallDirectionDatabaseField result)
        {
            try
            {
                result = GetCallDirectionDatabaseField(field);
                return true;
            }
            catch (Exception e)
            {
                logger.WarnFormat("TryGetDatabaseField - failed: {0}", e.Message);
                result = null;
                return false;
            }
        }

        public bool TryGetDatabaseField(RaiDatabaseField field, out RaiRawDatabaseField result)
        {
            try
            {
                result = GetRawDatabaseField(field);
                return true;
            }
            catch (Exception e)
            {
                logger.WarnFormat("TryGetDatabaseField - failed: {0}", e.Message);
                result = null;
                return false;
            }
        }

        public bool TryGetDatabaseField(RaiDatabaseField field, out RaiBoolDatabaseField result)
        {
            try
            {
                result = GetBoolDatabaseField(field);
                return true;
            }
            catch (Exception e)
            {
                logger.WarnFormat("TryGetDatabaseField - failed: {0}", e.Message);
                result = null;
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Uses the descriptor to pick a typed wrapper for each raw field. Fields with no
        /// descriptor entry or an unhandled type are skipped with a warning, so the result can be
        /// shorter than the record.
        /// </summary>
        public IEnumerable<IRaiDatabaseField> GetAllFields(IEnumerable<RaiDatabaseDescriptorField> databaseDescriptor)
        {
            var dbFields = new List<IRaiDatabaseField>();

            IEnumerable<RaiDatabaseDescriptorField> dbDescriptorEnum;
            RaiDatabaseDescriptorField descField;

            foreach (RaiRawDatabaseField rawField in recordFields)
            {
                dbDescriptorEnum = databaseDescriptor;
                // The descriptor is enumerated again for every raw field. Two descriptor entries
                // for one field make SingleOrDefault throw.
                descField = dbDescriptorEnum.Where(desc => desc.Field == rawField.Field).SingleOrDefault();
                if (descField != null)
                {
                    switch (descField.Type)
                    {
                        // Number fields are exposed as text, not as integers.
                        case RaiFieldType.Text:
                        case RaiFieldType.Number:
                            dbFields.Add(new RaiTextDatabaseField(rawField));
                            break;

                        case RaiFieldType.DateTime:
                            dbFields.Add(new RaiDateTimeDatabaseField(rawField));
                            break;
                            
                        // All these integer-coded types share the call direction wrapper.
                        case RaiFieldType.Direction:
                        case RaiFieldType.ULong:
                        case RaiFieldType.Milliseconds:
                        case RaiFieldType.AIEncryption:
                        case RaiFieldType.PartyType:
                        case RaiFieldType.CommunicationType:
                        case RaiFieldType.EncryptionFlag:
                        case RaiFieldType.SimplexDuplex:
                        case RaiFieldType.MotorolaCallType:
                        case RaiFieldType.AudioAvailable:
                        case RaiFieldType.EndOfCallReason:
                        case RaiFieldType.CallSafeStatus:
                            dbFields.Add(new RaiCallDirectionDatabaseField(rawField));
                            break;

                        case RaiFieldType.Bool:
                            dbFields.Add(new RaiBoolDatabaseField(rawField));
                            break;
                            
                        default: logger.WarnFormat("GetAllFields - Unknown database field: {0}", rawField.Field); break;
                    }
                }
                else
                {
                    logger.WarnFormat("GetAllFields - No database descriptor field for result field: {0}", rawField.Field);
                }
            }

            return dbFields;
        }
    }
}
