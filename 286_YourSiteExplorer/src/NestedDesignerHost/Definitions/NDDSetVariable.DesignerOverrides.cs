/*
 * Sets up a nested designer for editing a variable collection. It builds the root collection
 * designer, gives a theme to each designer kind, lays out the controls on each variable row, and
 * wires the add, delete, delete-selected and select-row verbs. The host asks for the root designer
 * first; Get_DesignedObject and Set_DesignedObject then move the collection into and out of that
 * root's DataSource. Each verb handler finds the host through the verb that raised it and calls
 * into the root designer, cast as VariableCollectionDesigner.
 */
using Csla;
using YourSiteExplorer.NestedDesignerHost.NDControls;
using YourSiteExplorer.NestedDesignerHost.Interfaces;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using System.Reflection;
using System.Collections.Generic;
using System;
using System.Linq;

namespace YourSiteExplorer.NestedDesignerHost.Definitions
{
    public partial class NDDSetVariable : NDDExpressionBase<VariableCollection, Variable, Variable,  Variable>

    {
        /// <summary>
        /// Each call creates a new root designer for the given host, so no designer is shared
        /// between hosts; f_GetParentRule is passed along unchanged.
        /// </summary>
        public override NestedDesigner Generate_RootDesigner(INestedDesignerHost target)
        {
            VariableCollectionDesigner designer = new VariableCollectionDesigner(target, f_GetParentRule);

            return designer;
        }

        /// <summary>
        /// A new dictionary is built on every get, so callers never share one instance. Only the
        /// CollectionRoot and Entity kinds have themes here.
        /// </summary>
        protected override Dictionary<Enum,NestedDesignerTheme<NestedDesigner>> StyleLookup
        {
            get
            {
                return new Dictionary<Enum, NestedDesignerTheme<NestedDesigner>>()
                {
                    { VariableCollectionDesigner.Types.CollectionRoot, new NDTRootTheme()},
                    { VariableCollectionDesigner.Types.Entity,new NDTLeafTheme((Designer,Layout)=>
                    {
                        // Every entity row is sized at the designer's own preferred size; the
                        // layout argument is not used.
                        return Designer.PreferredSize;
                    })},
                };
            }
        }

        protected override bool MatchVerbToDesigner(Base.NestedDesignerVerb verb, NestedDesigner target)
        {
            // Both sides go through ToString, so any DesignerType whose text equals "Entity"
            // matches. A verb applies only to an entity row and only when its command group is the
            // Leaf GUID, which lets the Leaf-group Delete and Select Row verbs through and no
            // others.
            if(VariableCollectionDesigner.Types.Entity.ToString() == target.DesignerType.ToString() &&
                    verb.CommandID.Guid == NestedDesignerHost.Base.NDHDBase.VerbGuids[Base.NDHDBase.VerbID.Leaf])
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only Entity designers get inline controls; for the root or any other kind the returned
        /// dictionary is empty.
        /// </summary>
        public override Dictionary<INestedDesignerControl, Syncfusion.Windows.Forms.Tools.GridBagConstraints> Generate_NestedDesignerControls(NestedDesigner hostDesigner)
        {
            Dictionary<INestedDesignerControl, Syncfusion.Windows.Forms.Tools.GridBagConstraints> retVal = new Dictionary<INestedDesignerControl, Syncfusion.Windows.Forms.Tools.GridBagConstraints>();

            if (hostDesigner.DesignerType.ToString() == VariableCollectionDesigner.Types.Entity.ToString())
            {
                /* MENU */
                Base.NDControlBase<object> MenuOverlay = new Base.NDControlBase<object>(VCOverlayID.Menu, hostDesigner);
                
                // The multi-editor asks this delegate for its cell id, and it always answers
                // VCOverlayID.Variable.
                System.Func<NDCDataSourceMultiEditor<System.Guid, Variable>, Enum> f_EntityCell_Get =
                    new System.Func<NDCDataSourceMultiEditor<System.Guid, Variable>, Enum>((NDCDataSourceMultiEditor<System.Guid, Variable> This) =>
                    {
                        return VCOverlayID.Variable;
                    });

                // This list sets which Variable properties the multi-editor covers, in this order:
                // FKCallVariable, then Action. GetProperty returns null for a name the type lacks,
                // so the strings must match the property names exactly.
                System.Func<NDCDataSourceMultiEditor<System.Guid, Variable>, List<System.Reflection.PropertyInfo>> f_Multi_Properties =
                    new System.Func<NDCDataSourceMultiEditor<System.Guid, Variable>, List<System.Reflection.PropertyInfo>>((NDCDataSourceMultiEditor<System.Guid, Variable> This) =>
                        {
                            List<System.Reflection.PropertyInfo> retVal = new List<System.Reflection.PropertyInfo>();
                            retVal.Add(typeof(Variable).GetProperty("FKCallVariable"));
                            retVal.Add(typeof(Variable).GetProperty("Action"));
                            return retVal;
                        });

                // The fourth argument is passed as null; the read and write delegates come from
                // members of this class.
                NDCDataSourceMultiEditor<System.Guid, Variable> d = new NDCDataSourceMultiEditor<System.Guid, Variable>
                    (f_EntityCell_Get, hostDesigner, f_Multi_Properties, null, f_Variable_Get, a_Variable_Set);
                /* WHERE */
                System.Func<NDCDataSourceEditor<string, Variable>, PropertyInfo> f_Editor_Prop =
                    new System.Func<NDCDataSourceEditor<string, Variable>, PropertyInfo>((NDCDataSourceEditor<string, Variable> This) => typeof(Variable).GetProperty("Action"));
                
                // The second editor works on Action alone, and f_ValueToEval_OverlayRule picks its
                // overlay.
                NDCDataSourceEditor<string, Variable> e = new NDCDataSourceEditor<string, Variable>(f_ValueToEval_OverlayRule, hostDesigner, f_Editor_Prop, null);

                // Column 0 holds the menu overlay with WeightX 0, so it gets no spare width; the
                // first Insets argument is 66.
                retVal.Add(MenuOverlay, new Syncfusion.Windows.Forms.Tools.GridBagConstraints()
                {
                    GridPosX = 0,
                    GridPosY = 0,
                    WeightX = 0,
                    Anchor = Syncfusion.Windows.Forms.Tools.AnchorTypes.Center,
                    Fill = Syncfusion.Windows.Forms.Tools.FillType.Both,
                Insets = new Syncfusion.Windows.Forms.Tools.Insets(66,0,0,0),
                });
                // Column 1 holds the multi-editor, also with WeightX 0.
                retVal.Add(d, new Syncfusion.Windows.Forms.Tools.GridBagConstraints()
                {
                    GridPosX = 1,
                    GridPosY = 0,
                    WeightX = 0,
                    Anchor = Syncfusion.Windows.Forms.Tools.AnchorTypes.Center,
                    Fill = Syncfusion.Windows.Forms.Tools.FillType.Both
                });
                // Only column 2 has WeightX 1, so it takes all the extra width when the row grows,
                // while columns 0 and 1 stay at their preferred size.
                retVal.Add(e, new Syncfusion.Windows.Forms.Tools.GridBagConstraints()
                {
                    GridPosX = 2,
                    GridPosY = 0,
                    WeightX = 1,
                    Insets = new Syncfusion.Windows.Forms.Tools.Insets(0,0,16,0),
                    Anchor = Syncfusion.Windows.Forms.Tools.AnchorTypes.Left,
                    Fill = Syncfusion.Windows.Forms.Tools.FillType.Both
                });
            }

            return retVal;
        }

        /// <summary>
        /// Verbs are grouped by the GUID in their CommandID. The Host group has Add (0) and
        /// delete-selected (1). The Branch and Leaf groups each have a Delete (0) that calls the
        /// same Remove handler, and the Leaf group also has Select Row (1).
        /// </summary>
        protected override List<Base.NestedDesignerVerb> Generate_DesignerVerbs(INestedDesignerHost target)
        {
            List<Base.NestedDesignerVerb> retVal = new List<Base.NestedDesignerVerb> {
                new Base.NestedDesignerVerb(target, YourSiteExplorer.Properties.Resources.ND_Add, YourSiteExplorer.Properties.Resources.add1, Add_ToRoot, new System.ComponentModel.Design.CommandID(NestedDesignerHost.Base.NDHDBase.VerbGuids[Base.NDHDBase.VerbID.Host],0)),
                new Base.NestedDesignerVerb(target, YourSiteExplorer.Properties.Resources.ND_Delete, YourSiteExplorer.Properties.Resources.delete1, RemoveSelected, new System.ComponentModel.Design.CommandID(NestedDesignerHost.Base.NDHDBase.VerbGuids[NestedDesignerHost.Base.NDHDBase.VerbID.Host],1)),

                new Base.NestedDesignerVerb(target, YourSiteExplorer.Properties.Resources.ND_Delete, YourSiteExplorer.Properties.Resources.delete1, Remove,new System.ComponentModel.Design.CommandID(NestedDesignerHost.Base.NDHDBase.VerbGuids[Base.NDHDBase.VerbID.Branch],0)),
                new Base.NestedDesignerVerb(target, YourSiteExplorer.Properties.Resources.ND_Delete, YourSiteExplorer.Properties.Resources.delete1, Remove,new System.ComponentModel.Design.CommandID(NestedDesignerHost.Base.NDHDBase.VerbGuids[Base.NDHDBase.VerbID.Leaf],0)),
                new Base.NestedDesignerVerb(target, YourSiteExplorer.Properties.Resources.ND_Select_Row, YourSiteExplorer.Properties.Resources.element_selection, Select,new System.ComponentModel.Design.CommandID(NestedDesignerHost.Base.NDHDBase.VerbGuids[Base.NDHDBase.VerbID.Leaf],1))
                };
            return retVal;
        }

        /// <summary>
        /// The root must be the VariableCollectionDesigner made by Generate_RootDesigner; otherwise
        /// the as cast yields null and reading DataSource throws.
        /// </summary>
        public override object Get_DesignedObject(INestedDesignerHost target)
        {
            return (target.RootDesigner as VariableCollectionDesigner).DataSource;
        }

        /// <summary>
        /// If toDesign is not a VariableCollection, the as cast sets DataSource to null instead of
        /// throwing.
        /// </summary>
        public override void Set_DesignedObject(object toDesign, INestedDesignerHost target)
        {
            (target.RootDesigner as VariableCollectionDesigner).DataSource = toDesign as VariableCollection;
        }

        #region static references
        /// <summary>
        /// Rows are keyed by the Variable's ID.
        /// </summary>
        public static System.Func<Variable, Guid> f_GetID = new Func<Variable, Guid>((Variable N) => { return N.ID; });
        /// <summary>
        /// ToList copies the items into a new list, so changing that list leaves the collection as
        /// it was.
        /// </summary>
        public static System.Func<VariableCollection, List<Variable>> f_CollectionAccess = new System.Func<VariableCollection,List<Variable>>((VariableCollection collection)=>{ return collection.ToList(); });
        /// <summary>
        /// Each call ignores the collection and returns a new, empty grouping container.
        /// </summary>
        public static System.Func<VariableCollection, GuidGroupingContainer> f_GroupAccess = new System.Func<VariableCollection,GuidGroupingContainer>((VariableCollection collection)=>{ return new GuidGroupingContainer(); });
        public static System.Func<Variable, string> f_EntityDisplay = new System.Func<Variable,string>((Variable entity)=>{return entity.Name; });
        /// <summary>
        /// The join text is "," for every entity; the entity itself is not read.
        /// </summary>
        public static System.Func<Variable, string> f_JoinDisplay = new System.Func<Variable,string>((Variable entity)=>{return ",";  });
        /// <summary>
        /// The sender must be a NestedDesignerVerb. The host is taken from that verb, so one
        /// definition can serve whichever host raised it.
        /// </summary>
        protected override void Add_ToRoot(object sender, EventArgs e)
        {
            NestedDesignerHost.Interfaces.INestedDesignerHost myHost = (sender as NestedDesignerHost.Base.NestedDesignerVerb).Host;
            (myHost.RootDesigner as VariableCollectionDesigner).Action_Entity_New();
        }

        protected override void Remove(object sender, EventArgs e)
        {
            // The active view's active designer must hold a Variable; any other DataSource makes
            // the cast throw InvalidCastException.
            NestedDesignerHost.Interfaces.INestedDesignerHost myHost = (sender as NestedDesignerHost.Base.NestedDesignerVerb).Host;
            (myHost.RootDesigner as VariableCollectionDesigner).Action_Object_Remove((Variable)myHost.ActiveView.ActiveDesigner.DataSource);
        }
        protected override void Select(object sender, EventArgs e)
        {
            NestedDesignerHost.Interfaces.INestedDesignerHost myHost = (sender as NestedDesignerHost.Base.NestedDesignerVerb).Host;
            // The row acted on is whatever designer is active in the host's current view.
            NestedDesigner selectedDesigner = myHost.ActiveView.ActiveDesigner;

            // The toggle runs inside the loader scope, which is disposed when the block ends, even
            // if Select throws.
            using (selectedDesigner.GetLoader())
            {
                // This flips the current state: a selected row becomes unselected, and an
                // unselected row becomes selected.
                selectedDesigner.Select(!selectedDesigner.isSelected);
            }
        }

        protected override void RemoveSelected(object sender, EventArgs e)
        {
            NestedDesignerHost.Interfaces.INestedDesignerHost myHost = (sender as NestedDesignerHost.Base.NestedDesignerVerb).Host;
            List<Variable> toBeRemoved = new List<Variable>();
            // Only direct children of the root that are EntityDesigner<Variable> and are selected
            // are gathered. All of them go to Action_Entity_Remove in one call, which receives an
            // empty list when nothing is selected.
            foreach (EntityDesigner<Variable> d in myHost.RootDesigner.ChildDesigners.OfType<EntityDesigner<Variable>>().Where((d) => d.isSelected == true))
            {
                toBeRemoved.Add(d.DataSource);
            }
            (myHost.RootDesigner as VariableCollectionDesigner).Action_Entity_Remove(toBeRemoved);
        }
        #endregion
        /// <summary>
        /// Returns a new list holding mAllowedVariables first and then the given entries, with
        /// duplicates kept and neither input changed. For example, 2 allowed entries and 3 given
        /// ones produce 5 entries.
        /// </summary>
        List<WhereInfo> FilterAllowedVariables(List<WhereInfo> whereInfo)
        {
            List<WhereInfo> retVal = new List<WhereInfo>();
            retVal.AddRange(mAllowedVariables);
            retVal.AddRange(whereInfo);
            return retVal;
        }
    }
}
