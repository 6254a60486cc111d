using System;
using System.Reflection;

namespace Elderix.DralelioConfig.Areas.HelpPage.ModelDescriptions
{
    /// <summary>
    /// Interface to get model descriptions.
    /// </summary>
    public interface IModelDocumentationProvider
    {        
        /// <summary>
        /// Gets the description associated with a <see cref="Type"/>.
        /// </summary>
        /// <param name="type">The <see cref="Type"/>.</param>
        /// <returns>The description associated with the <see cref="Type"/>; if there is no description, <c>null</c></returns>
        string GetDocumentation(Type type);

        /// <summary>
        /// Gets the description associated with a <see cref="MemberInfo"/>.
        /// Typically the <see cref="MemberInfo"/> would represent a constructor parameter.
        /// </summary>
        /// <param name="member">The <see cref="MemberInfo"/>.</param>
        /// <returns>The description associated with the <see cref="MemberInfo"/>; if there is no description, <c>null</c></returns>
        string GetDocumentation(MemberInfo member);
    }
}
