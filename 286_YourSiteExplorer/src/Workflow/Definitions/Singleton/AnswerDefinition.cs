using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.Properties;
using System.Activities;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Base.DynamicContextMenu;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using Elderix.Routing.Workflow.Presentation.Designer;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Microsoft.VisualBasic.Activities;
using Elderix.Routing.Workflow.Activities.Media;
using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.EventBroker;
using Button = Syncfusion.Windows.Forms.ButtonAdv;
using System.Windows;

namespace YourSiteExplorer.Workflow.Definitions.Singleton
{
    /// <summary>
    /// Designer definition for the answer-call step. It has no grid editors or commands; only
    /// creation is customised.
    /// </summary>
    public sealed class AnswerDefinition : ActivityDefinition<AnswerActivity>
    {
        #region Instance Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AnswerDefinition" /> class.
        /// </summary>
        public AnswerDefinition()
        {
        }

        #endregion Instance Constructors

        #region Instance Properties

        /// <summary>
        /// Gets a <see cref="IDictionary{TKey, TValue}"/> containing the settings to use for each property shown in a property grid.
        /// </summary>
        public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings
        {
            get { return mPropertyGridSettings; }
        }

        /// <summary>
        /// An empty map means no properties of this activity get custom editors in the grid.
        /// </summary>
        private static readonly Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings =
            new Dictionary<PropertyInfo, ObjectEditorSettings>
            {
            };

        /// <summary>
        /// Gets a <see cref="IDictionary{TKey,Dictionary}"/> containing the configuration to use for each property shown in a property grid.
        /// </summary>
        public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings
        {
            get { return mPropertyConfigSettings; }
        }

        /// <summary>
        /// An empty map means no menu or editor commands are registered, so nothing can look up a
        /// configuration key here.
        /// </summary>
        private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>
        {
        };

        #endregion Instance Properties

        #region Instance Methods

        /// <summary>
        /// Creates a new instance of the <see cref="Activity"/> for the associated <see cref="Activity"/> type.
        /// </summary>
        /// <param name="target">The object used to obtain the <see cref="TypeRegistry"/> to use when creating the <see cref="Activity"/>.</param>
        /// <returns>The newly created instance.</returns>
        public override Activity Create(DependencyObject target)
        {
            // MediaRecord is bound to the workflow variable named "MediaRecord" through a Visual
            // Basic expression, so the answered call's media record flows into the step when it
            // runs.
            var answerActivity = new AnswerActivity
            {
                MediaRecord = (InArgument<IMediaRecord>)new VisualBasicValue<IMediaRecord>("MediaRecord")
            };
            Activity activity = answerActivity;
            // The display name is assigned from the target's context once the activity exists.
            ActivityDefinitionHelper.SetDisplayName<AnswerActivity>(target, answerActivity);
            return activity;
        }
        #endregion Instance Methods
    }
}
