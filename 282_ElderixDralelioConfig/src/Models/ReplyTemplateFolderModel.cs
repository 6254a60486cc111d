/*
 * Builds a folder tree of reply templates. Each node has a label, child nodes of the same type, a
 * NoLeaf flag and data that holds its path.
 */
using System;
using System.Collections.Generic;

namespace Elderix.DralelioConfig.Models
{
    public class ReplyTemplateFolderModelData 
    {
        public String Path { get; set; }
    }

    public class ReplyTemplateFolderModel
    {
        public String Label { get; set; }
        public List<ReplyTemplateFolderModel> Children { get; set; }
        public Boolean NoLeaf { get; set; }
        public ReplyTemplateFolderModelData Data { get; set; }
    }
}
