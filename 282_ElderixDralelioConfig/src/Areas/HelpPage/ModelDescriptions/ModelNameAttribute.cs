using System;

namespace Elderix.DralelioConfig.Areas.HelpPage.ModelDescriptions
{
    /// <summary>
    /// Names a model in the help pages in place of its class name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum, AllowMultiple = false, Inherited = false)]
    public sealed class ModelNameAttribute : Attribute
    {
        public ModelNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>
    /// A note on a model's member for the help pages, such as "Optional".
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class InfoAttribute : Attribute
    {
        public InfoAttribute(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }
    }
}
