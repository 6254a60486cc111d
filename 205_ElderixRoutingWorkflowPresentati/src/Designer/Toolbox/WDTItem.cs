namespace Elderix.Routing.Workflow.Presentation.Designer.Toolbox
{
    using System;
    using System.Activities;
    using System.Activities.Presentation;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using System.Windows.Media.Imaging;
    using Activities.Base;
    using Attributes;
    using Base.ContextItems;
    using Designer.Interfaces;

    /// <summary>
    /// Toolbox entry wrapping one activity definition; exposes drag data, wrapped display name,
    /// cached icon and description.
    /// </summary>
    public class WDTItem : IDisposable
    {
        /// <summary>
        /// Names longer than this many characters are split onto several lines.
        /// </summary>
        private static readonly int WordWrapBreaklinePoint = 14;

        private BitmapImage mIcon = null;

        private IActivityDefinition mSource = null;

        private DefinitionAttribute mSourceAttr = null;

        /// <summary>
        /// Gets the drag drop data.
        /// </summary>
        /// <value>The drag drop data.</value>
        public DataObject DragDropData
        {
            get
            {
                if (mSource != null)
                {
                    // The drag payload is only the assembly-qualified type name; with no source it
                    // falls back to the base Activity type.
                    return new DataObject(DragDropHelper.WorkflowItemTypeNameFormat, mSource.GetType().AssemblyQualifiedName);
                }
                return new DataObject(DragDropHelper.WorkflowItemTypeNameFormat, typeof(Activity).AssemblyQualifiedName);
            }
        }

        /// <summary>
        /// Gets the name of the activity.
        /// </summary>
        /// <value>The name of the activity.</value>
        public string ActivityName
        {
            get
            {
                if (mSource != null)
                {
                    // Assumes the source type carries a DefinitionAttribute; otherwise mSourceAttr
                    // is null and this throws.
                    return WordWrapName(mSourceAttr.GetLocalizedDisplayName());
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the activity icon.
        /// </summary>
        /// <value>The activity icon.</value>
        public System.Windows.Media.Imaging.BitmapImage ActivityIcon
        {
            get
            {
                if (mSourceAttr != null)
                {
                    // The icon is loaded once and cached until Dispose.
                    if (mIcon == null)
                    {
                        mIcon = WorkflowTheme.GetActivityIconSource(mSource);
                    }
                    return mIcon;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the activity description.
        /// </summary>
        /// <value>The activity description.</value>
        public string ActivityDescription
        {
            get
            {
                if (mSource != null)
                {
                    return mSourceAttr.GetLocalizedDescription();
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the category.
        /// </summary>
        /// <value>The category.</value>
        public string Category { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="WDTItem"/> class.
        /// </summary>
        /// <param name="source">The source.</param>
        public WDTItem(IActivityDefinition source)
        {
            this.mSource = source;
            // Non-inherited lookup; SingleOrDefault throws if the type declares more than one
            // DefinitionAttribute.
            this.mSourceAttr = source.GetType().GetCustomAttributes(typeof(DefinitionAttribute), false).OfType<DefinitionAttribute>().SingleOrDefault();
            var hint = source.GetType().GetCustomAttributes(typeof(ToolboxHintAttribute), false).OfType<ToolboxHintAttribute>().SingleOrDefault();
            this.Category = hint != null && hint.Category != null ? hint.Category : "All";
        }

        private static string WordWrapName(string name)
        {
            if (name == null)
            {
                return string.Empty;
            }

            if (name.Length <= WordWrapBreaklinePoint)
            {
                return name;
            }

            StringBuilder result = new StringBuilder();

            int lineLength = 0;
            // Greedy wrap by spaces with limit 14: "Play Welcome Prompt Now" gives "Play Welcome"
            // (counts 4, 11), then "Prompt" starts a new line and the count restarts at its length,
            // so "Now" joins it.
            foreach (string token in name.Split(' '))
            {
                lineLength += token.Length;
                if (lineLength <= WordWrapBreaklinePoint || result.Length == 0)
                {
                    result.Append(token);
                }
                else
                {
                    result.Append(Environment.NewLine);
                    result.Append(token);
                    lineLength = token.Length;
                }
                result.Append(" ");

            }
            // Drops the trailing space added after the last token.
            result.Remove(result.Length - 1, 1);
            return result.ToString();
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Releases the icon's stream if one was used to load it.
            if (mIcon != null && mIcon.StreamSource != null)
            {
                mIcon.StreamSource.Dispose();
            }
            mSource = null;
        }
    }

}
