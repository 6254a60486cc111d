/*
 * Declares attribute types that only carry metadata for code inspection: implicit use, public API,
 * pure methods, parameters handled at once, path references, and MVC and Razor references. None of
 * them has behavior; constructors just store their arguments in properties whose setters are
 * private, so values are fixed once the attribute is built. The MeansImplicitUseAttribute
 * overloads chain to the two-argument constructor, and Default fills whichever flag set is not
 * given. Three of the MVC attributes derive from PathReferenceAttribute and inherit its BasePath
 * property. AttributeUsage on each type limits where it may be applied.
 */
using System;

// ReSharper disable once CheckNamespace
namespace Elderix.Routing.Common.Annotations
{
    /// <summary>
    /// Indicates that when entity is not used explicitly, code inspection should treat it as implicitly used
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public sealed class MeansImplicitUseAttribute : Attribute
    {
        /// <summary>
        /// Parameterless form passes Default for both flag sets, so neither property is left
        /// unassigned through this overload.
        /// </summary>
        [UsedImplicitly]
        public MeansImplicitUseAttribute()
            : this(ImplicitUseKindFlags.Default, ImplicitUseTargetFlags.Default) { }
        [UsedImplicitly]
        public MeansImplicitUseAttribute(ImplicitUseKindFlags useKindFlags, ImplicitUseTargetFlags targetFlags)
        {
            // The only place the flags are written, since the setters are private and every other
            // constructor routes here.
            UseKindFlags = useKindFlags;
            TargetFlags = targetFlags;
        }
        [UsedImplicitly]
        public MeansImplicitUseAttribute(ImplicitUseKindFlags useKindFlags)
            : this(useKindFlags, ImplicitUseTargetFlags.Default) { }
        [UsedImplicitly]
        public MeansImplicitUseAttribute(ImplicitUseTargetFlags targetFlags)
            : this(ImplicitUseKindFlags.Default, targetFlags) { }
        [UsedImplicitly]
        public ImplicitUseKindFlags UseKindFlags { get; private set; }
        [UsedImplicitly]
        public ImplicitUseTargetFlags TargetFlags { get; private set; }
    }
    /// <summary>
    /// Carries MeansImplicitUse itself, so by that attribute's summary, entities marked PublicAPI
    /// are treated as used even without explicit references.
    /// </summary>
    [MeansImplicitUse]
    public sealed class PublicAPIAttribute : Attribute
    {
        public PublicAPIAttribute() { }
        public PublicAPIAttribute(string comment) { }
    }
    [AttributeUsage(AttributeTargets.Method, Inherited = true)]
    public sealed class PureAttribute : Attribute
    {
        public PureAttribute() { }
    }
    [AttributeUsage(AttributeTargets.Parameter, Inherited = true)]
    public sealed class InstantHandleAttribute : Attribute
    {
        public InstantHandleAttribute() { }
    }
    /// <summary>
    /// Not sealed, unlike most types here, so AspMvcAreaAttribute, AspMvcPartialViewAttribute and
    /// AspMvcViewAttribute can derive from it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public class PathReferenceAttribute : Attribute
    {
        public PathReferenceAttribute() { }
        /// <summary>
        /// The basePath parameter is itself marked PathReference, so the argument is treated as a
        /// path.
        /// </summary>
        [UsedImplicitly]
        public PathReferenceAttribute([PathReference] string basePath)
        {
            BasePath = basePath;
        }
        [UsedImplicitly]
        public string BasePath { get; private set; }
    }
    /// <summary>
    /// AnonymousProperty is set only by the string constructor; the parameterless one leaves it
    /// null.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
    public sealed class AspMvcActionAttribute : Attribute
    {
        [UsedImplicitly]
        public string AnonymousProperty { get; private set; }
        public AspMvcActionAttribute() { }
        public AspMvcActionAttribute(string anonymousProperty)
        {
            AnonymousProperty = anonymousProperty;
        }
    }
    /// <summary>
    /// Inherits BasePath, but neither constructor passes a base path on, so BasePath stays null on
    /// this type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcAreaAttribute : PathReferenceAttribute
    {
        [UsedImplicitly]
        public string AnonymousProperty { get; private set; }
        [UsedImplicitly]
        public AspMvcAreaAttribute() { }
        public AspMvcAreaAttribute(string anonymousProperty)
        {
            AnonymousProperty = anonymousProperty;
        }
    }
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
    public sealed class AspMvcControllerAttribute : Attribute
    {
        [UsedImplicitly]
        public string AnonymousProperty { get; private set; }
        public AspMvcControllerAttribute() { }
        public AspMvcControllerAttribute(string anonymousProperty)
        {
            AnonymousProperty = anonymousProperty;
        }
    }
    /// <summary>
    /// Marker attributes with no members: being present on a parameter, method or class is the
    /// whole meaning.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcMasterAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcModelTypeAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
    public sealed class AspMvcPartialViewAttribute : PathReferenceAttribute { }
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class)]
    public sealed class AspMvcSupressViewErrorAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcDisplayTemplateAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcEditorTemplateAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
    public sealed class AspMvcViewAttribute : PathReferenceAttribute { }
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
    public sealed class AspMvcActionSelectorAttribute : Attribute { }
    /// <summary>
    /// Inherited = true, so overriding methods keep the mark from the base declaration.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Method, Inherited = true)]
    public sealed class RazorSectionAttribute : Attribute { }
}
