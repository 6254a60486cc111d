using System;
using System.Collections.Generic;
using System.Web;

namespace Elderix.RenvoVik.Models
{
    /// <summary>
    /// The python model has the following properties, which will be populated by Middleware
    /// Label: string,
    /// children: list(ReplyTemplateFolderModel),
    /// noLeaf: bool
    ///  data: {
    ///      path: string,
    ///      level: int,
    ///      templateId: uuid.UUID,
    ///      tags: list(string)
    ///  }
    /// </summary>
    public class ReplyTemplateFolderModelData
    {
        /// <summary>
        /// Matches the data block of the middleware's tree node. Tags is one string here, not a
        /// list.
        /// </summary>
        public string Path { get; set; }
        public int Level { get; set; }
        public string Tags { get; set; }
        public string TemplateId { get; set; }
    }

    /// <summary>
    /// Tree node for template folders. Equality and ordering use only Label, ignoring case, so two
    /// nodes with different children or data count as equal.
    /// </summary>
    public class ReplyTemplateFolderModel : IEquatable<ReplyTemplateFolderModel>, IComparable<ReplyTemplateFolderModel>
    {
        public string Label { get; set; }
        public List<ReplyTemplateFolderModel> Children { get; set; }
        public bool NoLeaf { get; set; }
        public ReplyTemplateFolderModelData Data { get; set; }

        public override string ToString()
        {
            return "Label: " + Label;
        }

        /// <summary>
        /// Throws if Label is null; set Label before putting a node in a hash set or dictionary.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash uses the same case-insensitive comparison as Equals, so "Sales" and "sales"
            // hash alike.
            return StringComparer.CurrentCultureIgnoreCase.GetHashCode(Label);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            ReplyTemplateFolderModel objReplyTemplateFolderModel = obj as ReplyTemplateFolderModel;
            if (objReplyTemplateFolderModel == null)
                return false;
            else
                return Equals(objReplyTemplateFolderModel);
        }

        public bool Equals(ReplyTemplateFolderModel other)
        {
            if (other == null)
                return false;

            // Current-culture comparison means the result can differ between server cultures; a
            // null Label on this side throws.
            return (this.Label.Equals(other.Label, StringComparison.CurrentCultureIgnoreCase));
        }

        /// <summary>
        /// Any node sorts after null; otherwise label order, ignoring case.
        /// </summary>
        public int CompareTo(ReplyTemplateFolderModel compareReplyTemplateFolderModel)
        {
            // A null value means that this object is greater.
            if (compareReplyTemplateFolderModel == null)
                return 1;
            else

                return string.Compare(this.Label, compareReplyTemplateFolderModel.Label, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
