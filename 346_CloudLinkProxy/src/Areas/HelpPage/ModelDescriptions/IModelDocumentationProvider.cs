using System;
using System.Reflection;

namespace CloudLinkProxy.Areas.HelpPage.ModelDescriptions
{
    /// <summary>
    /// A model description generator will use this interface to produce descriptions for <see cref="ModelDescription" />.
    /// </summary>
    public interface IModelDocumentationProvider
    {
        /// <summary>
        /// Gets the documentation for a given <see cref="MemberInfo"/>.
        /// </summary>
        /// <param name="member">The <see cref="MemberInfo"/> to get documentation for.</param>
        string GetDocumentation(MemberInfo member);

        /// <summary>
        /// Gets the documentation for a <see cref="Type"/>.
        /// </summary>
        /// <param name="type">The <see cref="Type"/> to get documentation for.</param>
        string GetDocumentation(Type type);
    }
}
