/*
 * Wraps an IWorkflowEntity as a WorkflowDataSource and keeps the entity and the workflow
 * designer's model in step in both directions. Once registered, it listens to the designer's
 * ModelService for model changes and to the entity's PropertyChanged and Saved events. Model edits
 * mark the entity dirty, copy canvas settings such as name and validation flag onto the entity,
 * and rebuild grammar files for collect-digits activities. Entity property changes are written
 * back into the model's root and Implementation only when the values differ. Static
 * GenerateNewBuilder overloads build a fresh ActivityBuilder whose canvas class depends on the
 * entity's workflow type, and GetPreviousVersions reads cached compiled files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.ComponentModel;
using System.Activities.Presentation.Services;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Inbound;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch;
using MediaWorkflowCanvasActivity = Elderix.Routing.Workflow.Activities.Base.MediaWorkflowCanvas;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems
{
    public class WorkflowEntityDataSource
        : WorkflowDataSource
    {
        /// <summary>
        /// Shared instance built with no entity, so Source is null: ID gives Guid.Empty, IsDirty
        /// false and SourceXaml an empty string.
        /// </summary>
        public static WorkflowEntityDataSource Empty = new WorkflowEntityDataSource();

        /// <summary>
        /// Set only by the entity constructor; the same delegate instance is given to Subscribe in
        /// OnRegister and Unsubscribe in OnUnRegister, so the two calls match.
        /// </summary>
        SubscribeServiceCallback<ModelService> sscMS;

        #region Wrapping Properties
        /// <summary>
        /// Casts the base class's mSource to the entity interface; the new modifier hides the base
        /// Source property.
        /// </summary>
        public new IWorkflowEntity Source { get { return (IWorkflowEntity)mSource; } }
        /// <summary>
        /// While true, OnModelChanged ignores every model change, so loading content into the
        /// designer does not mark the entity dirty or bubble changes.
        /// </summary>
        private bool mIsLoading;

        /// <summary>
        /// Extra read-only flag ORed with the entity's own ReadOnly flag in IsReadOnly.
        /// </summary>
        private bool IsReadOnlyOverride { get; set; }

        public override Guid ID
        {
            get
            {
                if (Source != null)
                    return Source.ID;
                return Guid.Empty;
            }
        }

        public bool IsLoading
        {
            get
            {
                return mIsLoading;
            }
            set
            {
                mIsLoading = value;
                NotifyPropertyChanged("IsLoading");
            }
        }

        /// <summary>
        /// Reads straight from the entity, with no entity meaning clean.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                if (Source == null)
                    return false;
                return Source.IsDirty;
            }

            // Only a true value acting on a clean entity does anything; setting false is ignored,
            // and the entity is cleared through Source.ResetState after a save instead. The
            // WorkflowData event lets Source_PropertyChanged raise SourceXaml as well.
            set
            {
                if (value && Source != null && !Source.IsDirty)
                {
                    Source.MarkDirty();
                    Source.FirePropertyChanged("WorkflowData");
                    NotifyPropertyChanged("IsDirty");
                }
            }
        }

        /// <summary>
        /// Example: entity ReadOnly false and override true gives true; either flag alone is
        /// enough.
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                return Source.ReadOnly | IsReadOnlyOverride;
            }

            set
            {
                // The setter writes both flags, so setting false clears the override and the
                // entity's own flag together.
                IsReadOnlyOverride = value;
                Source.ReadOnly = value;
                NotifyPropertyChanged("IsReadOnly");
            }
        }

        /// <summary>
        /// Maps the designer's XAML text onto the entity's WorkflowData, and an empty string when
        /// there is no entity.
        /// </summary>
        public override string SourceXaml
        {
            get
            {
                if (Source != null)
                    return Source.WorkflowData;
                return string.Empty;
            }

            set
            {
                Source.WorkflowData = value;
                NotifyPropertyChanged("SourceXaml");
            }
        }
        #endregion

        public WorkflowEntityDataSource()
            : base()
        {
        }

        /// <summary>
        /// Braces in the entity name become spaces before anything else uses the name; for example
        /// "Main {A}" becomes "Main  A ".
        /// </summary>
        public WorkflowEntityDataSource(IWorkflowEntity source)
            : base(source)
        {
            this.sscMS = new SubscribeServiceCallback<ModelService>(Subcribe_ModelService);

            if (source.Name.Contains('{'))
                source.Name = source.Name.Replace('{', ' ');
            if (source.Name.Contains('}'))
                source.Name = source.Name.Replace('}', ' ');
        }

        /// <summary>
        /// Sets only the override, so IsReadOnly reports true while the entity's own ReadOnly flag
        /// is left as it was.
        /// </summary>
        public WorkflowEntityDataSource(IWorkflowEntity source, bool readOnlyEnabled)
            : this(source)
        {
            IsReadOnlyOverride = readOnlyEnabled;
        }

        #region Source/Proxy Handling
        /// <summary>
        /// ServiceManager.Subscribe runs the callback as soon as ModelService is available,
        /// immediately if it already is, which is where OnModelChanged gets attached.
        /// </summary>
        protected override void OnRegister()
        {
            Context.Services.Subscribe<ModelService>(sscMS);

            Source.PropertyChanged += new PropertyChangedEventHandler(Source_PropertyChanged);
            Source.Saved += Source_Saved;

            // Also called after each save in Source_Saved.
            Source.ResetState();
        }

        /// <summary>
        /// After the entity is saved, listeners re-read SourceXaml and IsDirty, then the entity
        /// state is reset.
        /// </summary>
        void Source_Saved(Object sender, Csla.Core.SavedEventArgs e)
        {
            NotifyPropertyChanged("SourceXaml");
            NotifyPropertyChanged("IsDirty");

            Source.ResetState();
        }

        /// <summary>
        /// Detaches the subscription, the ModelChanged handler on whatever ModelService is current,
        /// and both entity handlers, in that order.
        /// </summary>
        protected override void OnUnRegister()
        {
            Context.Services.Unsubscribe<ModelService>(sscMS);

            ModelService model = Context.Services.GetService<ModelService>();
            if (model != null)
            {
                model.ModelChanged -= OnModelChanged;
            }
            Source.PropertyChanged -= Source_PropertyChanged;
            Source.Saved -= Source_Saved;

            // Runs only while changes are pending, and after all handlers are detached, so the
            // sync cannot re-enter OnModelChanged or Source_PropertyChanged.
            if (IsDirty)
                SyncSourceXamlFromContext();
        }

        void Subcribe_ModelService(ModelService service)
        {
            service.ModelChanged += OnModelChanged;
        }

        /// <summary>
        /// Does nothing unless registered and not loading; otherwise the first change marks the
        /// entity dirty, and every handled change is passed on through BubbleModelChanged at the
        /// end.
        /// </summary>
        void OnModelChanged(object sender, ModelChangedEventArgs args)
        {
            if (IsRegistered && !IsLoading)
            {
                if (!IsDirty)
                    IsDirty = true;

                // Only property edits on one of the five canvas activity types are copied onto the
                // entity, and only the four property names checked below.
                if (args.ModelChangeInfo != null && args.ModelChangeInfo.Subject != null)
                {
                    // Handle persistence of dirty values of the Editor Settings into backend
                    if (args.ModelChangeInfo.Subject.ItemType == typeof(WorkflowCanvas) ||
                        args.ModelChangeInfo.Subject.ItemType == typeof(OutboundWorkflowCanvas) ||
                        args.ModelChangeInfo.Subject.ItemType == typeof(InqueueWorkflowCanvas) ||
                        args.ModelChangeInfo.Subject.ItemType == typeof(AgentWorkflowCanvas) ||
                        args.ModelChangeInfo.Subject.ItemType == typeof(MediaWorkflowCanvasActivity))
                    {
                        if (args.ModelChangeInfo.PropertyName == "DisplayName")
                        {
                            // The new display name becomes the entity name and is also written to
                            // the root's Name inside its own completed edit scope. That edit
                            // raises ModelChanged again, but the root is not a canvas type, so it
                            // only marks dirty and bubbles.
                            Source.Name = args.ModelChangeInfo.Subject.Properties["DisplayName"].ComputedValue as string;

                            // The root comes from the changed item's own editing context rather
                            // than from this data source's Context.
                            var root = args.ModelChangeInfo.Subject.GetEditingContext().Services.GetService<ModelService>().Root;
                            using (ModelEditingScope editingScope = root.BeginEdit())
                            {
                                root.Properties["Name"].SetValue(Source.Name);
                                editingScope.Complete();
                            }
                        }
                        else if (args.ModelChangeInfo.PropertyName == "EnableValidationRule")
                        {
                            // The casts assume the property holds a bool (and an int for
                            // SimultaneousCalls); a null value would throw.
                            Source.EnableValidationRule = (bool)args.ModelChangeInfo.Subject.Properties["EnableValidationRule"].ComputedValue;
                        }
                        else if (args.ModelChangeInfo.PropertyName == "ContinuouslyExecute")
                        {
                            Source.ContinuouslyExecute = (bool)args.ModelChangeInfo.Subject.Properties["ContinuouslyExecute"].ComputedValue;
                        }
                        else if (args.ModelChangeInfo.PropertyName == "SimultaneousCalls")
                        {
                            Source.SimultaneousCalls = (int)args.ModelChangeInfo.Subject.Properties["SimultaneousCalls"].ComputedValue;
                        }
                    }
                }

                if (args.ModelChangeInfo != null && args.ModelChangeInfo.Subject != null)
                {
                    // Grammar files for a collect-digits activity are rebuilt whenever its
                    // CollectedDataSettings change: one call with Guid.Empty and true for the
                    // activity, then one call per setting with false.
                    if (args.ModelChangeInfo.Subject.ItemType == typeof(CollectDigitsActivity) && string.Equals(args.ModelChangeInfo.PropertyName, "CollectedDataSettings"))
                    {
                        CollectDigitsActivity collectDigitsActivity = args.ModelChangeInfo.Subject.GetCurrentValue() as CollectDigitsActivity;
                        Source.ManageGrammarFiles(collectDigitsActivity.ID, Guid.Empty, null, null, true);
                        foreach (global::Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.Properties.VariableCollectionSetting setting in collectDigitsActivity.CollectedDataSettings)
                        {
                            if (setting.RecognitionEnabled && setting.SpeechGrammarType == Common.Speech.GrammarTypes.GrXML && !string.IsNullOrEmpty(setting.SpeechGrammar))
                            {
                                // Only a GrXML grammar with recognition on and a path that exists
                                // on disk passes file content. For a path ending in menu.grxml,
                                // the setting keeps just "menu.grxml" and the compressed file
                                // content goes to the entity. Any other setting is passed with
                                // null name and data.
                                FileInfo fileInfo = new FileInfo(setting.SpeechGrammar);
                                if (fileInfo.Exists)
                                {
                                    setting.SpeechGrammar = fileInfo.Name;
                                    Source.ManageGrammarFiles(collectDigitsActivity.ID, setting.ID, fileInfo.Name, jaltaRen.Framework.IO.Compressor.StreamFileCompressed(fileInfo.FullName), false);
                                }
                                else
                                {
                                    Source.ManageGrammarFiles(collectDigitsActivity.ID, setting.ID, null, null, false);
                                }
                            }
                            else
                            {
                                Source.ManageGrammarFiles(collectDigitsActivity.ID, setting.ID, null, null, false);
                            }
                        }
                    }
                }

                // Reached only for handled changes, so ignored changes during loading or before
                // registration are not bubbled.
                BubbleModelChanged(sender, args);
            }
        }

        /// <summary>
        /// Reflects entity property changes back into the designer model. Each branch compares
        /// before editing, so a value that arrived from OnModelChanged and already matches the
        /// model is not written a second time.
        /// </summary>
        void Source_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsDirty")
            {
                NotifyPropertyChanged("IsDirty");
            }
            else if (e.PropertyName == "WorkflowData")
            {
                NotifyPropertyChanged("SourceXaml");
            }
            else if (e.PropertyName == "Name")
            {
                ModelService model = Context.Services.GetService<ModelService>();
                if (model != null)
                {
                    using (ModelEditingScope editingScope = model.Root.BeginEdit("WorkflowDataSource\u00A0Reflection"))
                    {
                        model.Root.Properties["Name"].SetValue(Source.Name);
                        editingScope.Complete();
                    }

                    // DisplayName is set only when the implementation's string form differs from
                    // the entity name.
                    ModelItem implementation = model.Root.Properties["Implementation"].Value;
                    if (implementation.GetCurrentValue().ToString() != Source.Name)
                    {
                        using (ModelEditingScope editingScope = implementation.BeginEdit("WorkflowDataSource Reflection"))
                        {
                            implementation.Properties["DisplayName"].SetValue(Source.Name);
                            editingScope.Complete();
                        }
                    }
                }
            }
            else if (e.PropertyName == "EnableValidationRule")
            {
                ModelService model = Context.Services.GetService<ModelService>();
                if (model != null)
                {
                    ModelItem implementation = model.Root.Properties["Implementation"].Value;
                    if ((bool)implementation.Properties["EnableValidationRule"].Value.GetCurrentValue() != Source.EnableValidationRule)
                    {
                        using (ModelEditingScope editingScope = implementation.BeginEdit("WorkflowDataSource Reflection"))
                        {
                            implementation.Properties["EnableValidationRule"].SetValue(Source.EnableValidationRule);
                            editingScope.Complete();
                        }
                    }
                }
            }
            else if (e.PropertyName == "ContinuouslyExecute")
            {
                ModelService model = Context.Services.GetService<ModelService>();
                if (model != null)
                {
                    ModelItem implementation = model.Root.Properties["Implementation"].Value;
                    if ((bool)implementation.Properties["ContinuouslyExecute"].ComputedValue != Source.ContinuouslyExecute)
                    {
                        using (ModelEditingScope editingScope = implementation.BeginEdit("WorkflowDataSource Reflection"))
                        {
                            implementation.Properties["ContinuouslyExecute"].SetValue(Source.ContinuouslyExecute);
                            editingScope.Complete();
                        }
                    }
                }
            }
            else if (e.PropertyName == "SimultaneousCalls")
            {
                ModelService model = Context.Services.GetService<ModelService>();
                if (model != null)
                {
                    ModelItem implementation = model.Root.Properties["Implementation"].Value;
                    if ((int)implementation.Properties["SimultaneousCalls"].ComputedValue != Source.SimultaneousCalls)
                    {
                        using (ModelEditingScope editingScope = implementation.BeginEdit("WorkflowDataSource Reflection"))
                        {
                            implementation.Properties["SimultaneousCalls"].SetValue(Source.SimultaneousCalls);
                            editingScope.Complete();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Saving runs the entity's own validation.
        /// </summary>
        protected override void OnSave()
        {
            Source.Validate();
        }

        public override ActivityBuilder GenerateNewBuilder()
        {
            return GenerateNewBuilder(Source);
        }

        /// <summary>
        /// Returns null for a null entity; otherwise a builder named after the entity with one
        /// MediaRecord input argument and a canvas chosen by workflow type.
        /// </summary>
        public static ActivityBuilder GenerateNewBuilder(IWorkflowEntity entity)
        {
            if (entity != null)
            {
                ActivityBuilder result = new ActivityBuilder();
                result.Name = entity.Name;
                result.Properties.Add(new DynamicActivityProperty
                {
                    Name = "MediaRecord",
                    Type = typeof(InArgument<global::Elderix.Routing.Workflow.Common.Media.IMediaRecord>),
                });

                // Checks run in order, so outbound types win first. Agent needs the entity to be a
                // Callflow; otherwise it falls through to the final plain WorkflowCanvas, which
                // leaves ContinuouslyExecute at the canvas default.
                WorkflowType subType = entity.Type;
                // Only outbound canvases copy ContinuouslyExecute and SimultaneousCalls from the
                // entity; the inqueue, agent and Media canvases force
                // ContinuouslyExecute to false.
                if (WorkflowTypeHelper.IsOutboundType(subType))
                    result.Implementation = new OutboundWorkflowCanvas(subType)
                    {
                        DisplayName = entity.Name,
                        EnableValidationRule = entity.EnableValidationRule,
                        ContinuouslyExecute = entity.ContinuouslyExecute,
                        SimultaneousCalls = entity.SimultaneousCalls,
                    };
                else if (subType == WorkflowType.Inqueue || subType == WorkflowType.EmailInqueue || subType == WorkflowType.ChatInqueue || subType == WorkflowType.SMSInqueue || subType == WorkflowType.OpenMediaInqueue)
                    result.Implementation = new InqueueWorkflowCanvas(subType)
                    {
                        DisplayName = entity.Name,
                        EnableValidationRule = entity.EnableValidationRule,
                        ContinuouslyExecute = false,
                    };
                else if (subType == WorkflowType.Agent && entity is Callflow)
                    result.Implementation = new AgentWorkflowCanvas
                    {
                        DisplayName = entity.Name,
                        EnableValidationRule = entity.EnableValidationRule,
                        ContinuouslyExecute = false,
                    };
                else if (subType == WorkflowType.Media)
                {
                    // Media yields a plain canvas for a Subroutine and a media
                    // canvas for anything else.
                    if (entity is Subroutine)
                        result.Implementation = new WorkflowCanvas(subType)
                        {
                            DisplayName = entity.Name,
                            EnableValidationRule = entity.EnableValidationRule,
                            ContinuouslyExecute = false,
                        };
                    else
                        result.Implementation = new MediaWorkflowCanvasActivity
                        {
                            DisplayName = entity.Name,
                            EnableValidationRule = entity.EnableValidationRule,
                            ContinuouslyExecute = false,
                        };
                }
                else
                    result.Implementation = new WorkflowCanvas(subType)
                    {
                        DisplayName = entity.Name,
                        EnableValidationRule = entity.EnableValidationRule,
                    };

                return result;
            }
            return null;
        }

        /// <summary>
        /// Agent callflows take their agent canvas from the designer definition's factory so it
        /// starts with that definition's defaults; all other cases use the basic overload.
        /// </summary>
        public static ActivityBuilder GenerateNewBuilder(IWorkflowEntity entity, WorkflowDesignerDefinition definition)
        {
            if (entity != null)
            {
                if (entity.Type == WorkflowType.Agent && entity is Callflow)
                {
                    ActivityBuilder result = new ActivityBuilder() { Name = entity.Name };
                    result.Properties.Add(new DynamicActivityProperty
                    {
                        Name = "MediaRecord",
                        Type = typeof(InArgument<global::Elderix.Routing.Workflow.Common.Media.IMediaRecord>),
                    });
                    // The dictionary indexer throws KeyNotFoundException if the definition has no
                    // AgentWorkflowCanvas entry; only DisplayName is copied from the entity here,
                    // not EnableValidationRule.
                    AgentWorkflowCanvas agentWorkflowCanvas = definition.ActivityDefinitions[typeof(AgentWorkflowCanvas)].Create(null) as AgentWorkflowCanvas;
                    agentWorkflowCanvas.DisplayName = entity.Name;
                    result.Implementation = agentWorkflowCanvas;
                    return result;
                }
                else
                    return GenerateNewBuilder(entity);
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Reads every .xaml file and then every .xoml file directly inside the compiled directory
        /// for this ID, keyed by file name without extension. A missing directory throws, and the
        /// same base name in both extensions throws on the second Add.
        /// </summary>
        public override Dictionary<string, string> GetPreviousVersions()
        {
            var inCachedDir = Directory.EnumerateFiles(Path.Combine(jaltaRen.BAL.Settings.Common.WorkflowCompiledDir, ID.ToString()), "*.xaml", SearchOption.TopDirectoryOnly);
            var outCachedDir = Directory.EnumerateFiles(Path.Combine(jaltaRen.BAL.Settings.Common.WorkflowCompiledDir, ID.ToString()), "*.xoml", SearchOption.TopDirectoryOnly);
            var versionDictionary = new Dictionary<string, string>();
            foreach (var file in inCachedDir)
            {
                versionDictionary.Add(Path.GetFileNameWithoutExtension(file), File.ReadAllText(file));
            }
            foreach (var file in outCachedDir)
            {
                versionDictionary.Add(Path.GetFileNameWithoutExtension(file), File.ReadAllText(file));
            }
            return versionDictionary;
        }
    }
}
