/*
 * Property attribute describing a join from a field to a secondary table: the secondary table, the
 * join field on each side, and the link's order. The shorter constructors each fill in one default
 * and pass on to the next, ending at the six-argument one that hands the field and resource names
 * to the base. AllowMultiple lets one property carry several links.
 */
namespace jaltaRen.Configuration.BusinessObjects
{
    using System;

    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = true)]
    public sealed class LinkPropertyMetadataAttribute : PropertyMetadataAttribute
    {
        /// <summary>
        /// Joins on the secondary table's key, "Pkey".
        /// </summary>
        public LinkPropertyMetadataAttribute(string aFieldName, string aSecondaryTableName, string aSecondaryJoinFieldName)
            : this(aFieldName, aSecondaryTableName, aSecondaryJoinFieldName, "Pkey")
        { }

        /// <summary>
        /// Link order defaults to 1.
        /// </summary>
        public LinkPropertyMetadataAttribute(string aFieldName, string aSecondaryTableName, string aSecondaryJoinFieldName, string aPrimaryJoinFieldName)
            : this(aFieldName, aSecondaryTableName, aSecondaryJoinFieldName, aPrimaryJoinFieldName, 1)
        { }

        /// <summary>
        /// The field name is also used as the resource name.
        /// </summary>
        public LinkPropertyMetadataAttribute(string aFieldName, string aSecondaryTableName, string aSecondaryJoinFieldName, string aPrimaryJoinFieldName, int aLinkOrder)
            : this(aFieldName, aFieldName, aSecondaryTableName, aSecondaryJoinFieldName, aPrimaryJoinFieldName, aLinkOrder)
        { }

        public LinkPropertyMetadataAttribute(string aFieldName, string aResourceName, string aSecondaryTableName, string aSecondaryJoinFieldName, string aPrimaryJoinFieldName, int aLinkOrder)
            : base(aFieldName, aResourceName)
        {
            this.SecondaryTableName = aSecondaryTableName;
            this.SecondaryJoinFieldName = aSecondaryJoinFieldName;
            this.PrimaryJoinFieldName = aPrimaryJoinFieldName;
            this.LinkOrder = aLinkOrder;
        }

        public string SecondaryTableName
        { get; set; }

        public string SecondaryJoinFieldName
        { get; set; }

        public string PrimaryJoinFieldName
        { get; set; }

        public int LinkOrder 
        { get; set; }

        /// <summary>
        /// Instances with the same table and join field names give the same TypeId, so attribute
        /// collections that key on TypeId keep only one of them. For example, "Users", "Id" and
        /// "Pkey" give "UsersIdPkey".
        /// </summary>
        public override object TypeId
        {
            get
            {
                return (this.SecondaryTableName + this.SecondaryJoinFieldName + this.PrimaryJoinFieldName);
            }
        }
    }
}
