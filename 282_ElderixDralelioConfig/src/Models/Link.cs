/*
 * Represents a link with a relation and a target, set through the constructor; Templated stays
 * null unless it is set.
 */
using System;

namespace Elderix.DralelioConfig.Models
{
    public class Link
    {
        public Link(String rel, String href)
        {
           Rel = rel;
           Href = href; 
        }
        public String Rel { get; set; }
        public String Href { get; set; }
        public Boolean? Templated { get; set; }
    }

}
