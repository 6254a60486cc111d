/*
 * Wraps one string value in an object through its String property.
 */
using System;

namespace Elderix.DralelioConfig.Models
{
    public class StringModel
    {
        public String String { get; set; }
    }
}
