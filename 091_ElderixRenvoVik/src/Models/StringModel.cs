/*
 * Wraps one string value, exposed through a property named String.
 */
using System;

namespace Elderix.RenvoVik.Models
{
    public class StringModel
    {
        public string String { get; set; }
    }
}
