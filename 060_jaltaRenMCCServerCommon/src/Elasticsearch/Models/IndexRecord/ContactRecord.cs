/*
 * Defines the contact document stored under the "contactrecord" relation: name, email, phone
 * numbers, extension and a free-form custom object. Each phone setter also derives a reversed,
 * digits-only copy capped at ten digits and stores it in its own keyword field. Lookup of a
 * property by ContactPropertyName goes through one static ContactProperties instance shared by all
 * contacts. Two records are equal when their Ids are equal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Nest;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Models;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord
{
    [ElasticsearchType(RelationName = "contactrecord", IdProperty = nameof(ContactRecord.Id))]
    public class ContactRecord : IndexRecordBase<ContactPropertyName>, IndexableContact
    {
        object IndexableContact.ToRecord() => this;

        #region Constructors

        /// <summary>
        /// Setting Type here means every stored contact carries the relation name, even if the
        /// caller never sets it.
        /// </summary>
        public ContactRecord(string id)
            : base(id)
        {
            Type = "contactrecord";
        }

        #endregion

        #region Private Members

        /// <summary>
        /// One static instance serves both the inherited instance lookup through Properties and the
        /// static GetProperty below.
        /// </summary>
        private static readonly ContactProperties mProperties = new ContactProperties();
        private string mPhone;
        private string mMobilePhone;
        internal const string CustomPropertyName = "custom";

        #endregion

        #region ContactRecord Members

        /* Note: DO NOT FORGET TO ADD THE PROPERTY TO THE MAPPING IN ElasticsearchContext.CreateIndices!!! */

        protected override IIndexRecordProperties Properties { get { return mProperties; } }

        [Text(Name = "name", Store = true, Fielddata = true)]
        public string Name { get; set; }

        [Text(Name = "email", Store = true)]
        public string Email { get; set; }

        [Keyword(Name = "phone", Store = true)]
        public string Phone
        {
            get { return mPhone; }
            set
            {
                mPhone = value;
                // ReversePhone changes only through this setter, so the two fields always match.
                // For example, "+1 (555) 123-4567" keeps the digits "15551234567", which reversed
                // give "76543215551" and are cut to "7654321555".
                ReversePhone = ReverseAndKeepUpTo10Digits(mPhone);
            }
        }

        [Keyword(Name = "reversephone", Store = true)]
        public string ReversePhone { get; private set; }

        [Keyword(Name = "mobilephone", Store = true)]
        public string MobilePhone
        {
            get { return mMobilePhone; }
            set
            {
                mMobilePhone = value;
                ReverseMobilePhone = ReverseAndKeepUpTo10Digits(mMobilePhone);
            }
        }

        [Keyword(Name = "reversemobilephone", Store = true)]
        public string ReverseMobilePhone { get; private set; }

        [Keyword(Name = "extension", Store = true)]
        public string Extension { get; set; }

        /// <summary>
        /// Keys converted from strings are lowercased, so "Region" and "region" land on the same
        /// entry.
        /// </summary>
        [Object(Name = CustomPropertyName, Store = true)]
        public IDictionary<ImplicitlyLowerCasedKey, object> Custom { get; set; }

        #endregion

        #region [ IEquatable Implementation ]

        public override bool Equals(object obj)
        {
            var other = obj as ContactRecord;
            return other != null && Id.Equals(other.Id);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        #endregion

        internal static PropertyInfo GetProperty(ContactPropertyName propertyName)
        {
            // Returns null when no property matches. SingleOrDefault throws if more than one
            // property matches.
            return mProperties.SingleOrDefault(p => p.IsPropertyName(propertyName));
        }

        private static string ReverseAndKeepUpTo10Digits(string s)
        {
            // Null, empty or blank input gives null, so the reversed field is cleared along with
            // the phone.
            if (string.IsNullOrWhiteSpace(s)) return null;
            
            // Input with no digits, such as "ext", gives an empty string rather than null.
            var chars = s.Where(char.IsDigit).ToArray();
            Array.Reverse(chars);
            
            var result = new string(chars);
            
            return result.Substring(0, System.Math.Min(result.Length, 10));
        }
    }
}
