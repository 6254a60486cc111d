/*
 * Describes how the callback-request-saving activity appears and is built in the workflow
 * designer. One static map pairs the CallbackRequestReason property with an editor template taken
 * from ActivityDefinitionHelper.EditorSource, and a second map, for property actions, is left
 * empty. Create builds a new activity whose MediaRecord is an expression reading the MediaRecord
 * variable in scope, names it for the drop target, and gives it a success branch and a failure
 * branch. ShowInToolbox reads the platform and license from the editing context to decide whether
 * the activity is offered.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Reflection;
using Microsoft.VisualBasic.Activities;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Services;
using System.Windows.Controls;

using jaltaRen.Configuration.EnterpriseServices.Management.Types;

using Activities = Elderix.Routing.Workflow.Activities;
using Elderix.Routing.Workflow.Activities;
using Elderix.Routing.Workflow.Activities.Base;

using Elderix.Routing.Workflow.Presentation;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid;

using Elderix.Routing.Workflow.Common.Media;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

namespace YourSiteExplorer.Workflow.Definitions.Composite
{
   public sealed class SaveCallbackRequestDefinition : ActivityDefinition<Activities.Inbound.StaticBranch.SaveCallbackRequestActivity>
   {
      #region Private

      /// <summary>
      /// Static fields initialise in textual order, so this must stay above mPropertyGridSettings,
      /// which uses it as a key. If the property name does not resolve, GetProperty returns null,
      /// the dictionary initialiser then throws ArgumentNullException, and the type fails to
      /// initialise.
      /// </summary>
      private static PropertyInfo ReasonCode = typeof( Activities.Inbound.StaticBranch.SaveCallbackRequestActivity ).GetProperty( "CallbackRequestReason" );

      #endregion

      #region Overrides

      /// <summary>
      /// The `as` cast passes null instead of throwing when the "CallbackRequestReasonCodes"
      /// resource is not a DataTemplate.
      /// </summary>
      private static Dictionary<PropertyInfo, ObjectEditorSettings> mPropertyGridSettings = new Dictionary<PropertyInfo, ObjectEditorSettings>()
                                                                                   {
                                                                                      { ReasonCode, new ObjectEditorSettings( ReasonCode, ActivityDefinitionHelper.EditorSource[ "CallbackRequestReasonCodes" ] as DataTemplate ) },
                                                                                   };
      /// <summary>
      /// Returns the one static dictionary, so any change made through it is seen by every instance
      /// of this definition.
      /// </summary>
      public override IDictionary<PropertyInfo, ObjectEditorSettings> PropertyGridSettings => mPropertyGridSettings;

      private static Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> mPropertyConfigSettings = new Dictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>>()
                                                                                          {
                                                                                          };
      public override IDictionary<PropertyInfo, IDictionary<string, PropertyConfiguration>> PropertyConfigSettings => mPropertyConfigSettings;

      public override Activity Create( DependencyObject target )
      {
         // The VisualBasicValue holds only the expression text "MediaRecord", which is resolved
         // against a variable or argument of that name when the workflow runs.
         var act = new Activities.Inbound.StaticBranch.SaveCallbackRequestActivity()
         {
            MediaRecord = new VisualBasicValue<IMediaRecord>( "MediaRecord" )
         };
         var sbA = act;

         // Set the display name of the component
         ActivityDefinitionHelper.SetDisplayName( target, sbA );

         // Both branches are built with the drop target and the new activity; the failure branch
         // is labelled with the localised Pending text, not a Failure text.
         sbA.SuccessBranch = Definitions.Branches.BranchDefinition.SuccessBranch( target, sbA, WorkflowLocalizationHelper.Branches.Success );

         sbA.FailureBranch = Definitions.Branches.BranchDefinition.FailureBranch( target, sbA, WorkflowLocalizationHelper.Branches.Pending );

         return sbA;
      }

      public override Boolean ShowInToolbox( EditingContext context )
      {
         // Pull out the current platform information
         PlatformType platformType = context.Items.GetValue<WorkflowDesignerRequirement<PlatformType>>().DataSource;
         WorkflowType workflowType = context.Items.GetValue<WorkflowDesignerRequirement<WorkflowType>>().DataSource;

         // Pull out the current LicenseInformation
         LicenseInformation licInfo = context.Items.GetValue<WorkflowDesignerRequirement<LicenseInformation>>().DataSource;
         // Generate our license type
         IvrLicenseType iType = ActivityDefinitionHelper.GetLicenseType( licInfo );

         // Each of the three platform groups returns whether the Ivr license flag is set, and any
         // other platform returns false. For example, Cc_Impacctus with a license lacking the Ivr
         // flag yields false.
         if( platformType == PlatformType.Ivr )
         {
            return iType.HasFlag( IvrLicenseType.Ivr );
         }
         else if( platformType == PlatformType.Cc )
         {
            return iType.HasFlag( IvrLicenseType.Ivr );
         }
         else if( platformType == PlatformType.Cc_Ivr ||
                  platformType == PlatformType.Cc_Ivr_Callback ||
                  platformType == PlatformType.Cc_Impacctus ||
                  platformType == PlatformType.Cc_Impacctus_Callback )

         {
            return iType.HasFlag( IvrLicenseType.Ivr );
         }

         return false;
      }

      #endregion
   }
}
