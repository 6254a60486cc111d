/*
 * Minimal lookup entry made of a settable Guid ID and a Name.
 */
using System;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects
{
    public interface ILookupValue
    {
        Guid ID { get; set; }
        string Name { get; set; }
    }
}
