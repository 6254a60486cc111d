/*
 * Pairs a reply template's text with its path.
 */
using System;

namespace Elderix.DralelioConfig.Models
{
    public class ReplyTemplateModel 
    {
        public String Path { get; set; }
        public String Template { get;set; }
    }
}
