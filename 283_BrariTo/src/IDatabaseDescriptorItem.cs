using System;

using BrariTo.CTI;

using BrariTo.Interop;

using static BrariTo.CTI.CTICmds;


namespace BrariTo
{
    /// <summary>
    /// A read-only view of a field description. Its implementation turns these values into
    /// CTICMD_DBDESCFIELD.
    /// </summary>
    public interface IDatabaseDescriptorItem:ICtiExtraDataItem
    {       

        /// <summary>
        /// EnuM of the database item.
        /// </summary>
        DBDefines.DBRECENUM Field{get;}

        /// <summary>
        /// Test Number, Date time etc
        /// </summary>
        DBDefines.DBRECTYPE FieldType { get; }

        /// <summary>
        /// Length of the field in bytes
        /// </summary>
        UInt32 Length { get; }

        /// <summary>
        /// Is this something the users want to se or not.
        /// </summary>
        Boolean Invisible { get; }

        /// <summary>
        /// Not currently used really.
        /// </summary>
       Boolean Indexed {get;}

        /// <summary>
        /// Not currently used really.
        /// </summary>
       UInt32 IndexLength {get;}
       
    }


    
}
