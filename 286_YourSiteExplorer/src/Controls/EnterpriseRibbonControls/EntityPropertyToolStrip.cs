/*
 * Tool-strip wrappers for EntityPropertySubmissionEditor. EntityPropertyToolStripItem hosts one
 * editor, given to the base constructor, and forwards its delegates, designer properties, Font and
 * data-source link to it by casting Control. EntityPropertyToolStrip is built from such items and
 * links them to one entity, pairing each item with the property at the same index in the list it
 * is given.
 */
using Csla.Core;
using jaltaRen.Configuration.BusinessObjects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace YourSiteExplorer.Controls.EnterpriseRibbonControls
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
    [Localizable(true)]
    public class EntityPropertyToolStripItem : EntityToolStripItemBase
    {
        /// <summary>
        /// Each forwarding member casts Control to the editor; this depends on Control being the
        /// EntityPropertySubmissionEditor passed in the constructor.
        /// </summary>
        public new EntityPropertySubmissionEditor.ValidationDelegate ValidationFunction
        {
            get
            {
                return ((EntityPropertySubmissionEditor)Control).ValidationFunction;
            }
            set
            {
                ((EntityPropertySubmissionEditor)Control).ValidationFunction = value;
            }
        }

        public new EntityPropertySubmissionEditor.DisplayValueDelegate DisplayFunction
        {
            get
            {
                return ((EntityPropertySubmissionEditor)Control).DisplayFunction;
            }
            set
            {
                ((EntityPropertySubmissionEditor)Control).DisplayFunction = value;
            }
        }

        #region Browsable Properties
        
        [Browsable(true)]
        public EntityPropertySubmissionEditor.EditorControlType EditorType
        {
            get
            {
                return ((EntityPropertySubmissionEditor)Control).EditorType;
            }
            set
            {
                ((EntityPropertySubmissionEditor)Control).EditorType = value;
            }
        }

        [Browsable(true)]
        public string EditorLabel
        {
            get
            {
                return ((EntityPropertySubmissionEditor)Control).EditorLabel;
            }
            set
            {
                ((EntityPropertySubmissionEditor)Control).EditorLabel = value;
            }
        }

        [Browsable(true)]
        public int EditorLabelWidth
        {
            get
            {
                return ((EntityPropertySubmissionEditor)Control).EditorLabelWidth;
            }
            set
            {
                ((EntityPropertySubmissionEditor)Control).EditorLabelWidth = value;
            }
        }

        [Browsable(true)]
        public Orientation Orientation
        {
            get
            {
                return ((EntityPropertySubmissionEditor)Control).Orientation;
            }
            set
            {
                ((EntityPropertySubmissionEditor)Control).Orientation = value;
            }
        }

        /// <summary>
        /// Font is read from and written to the hosted editor, so font changes on the item restyle
        /// the label and editor.
        /// </summary>
        [Browsable(true)]
        public override Font Font
        {
            get
            {
                return ((EntityPropertySubmissionEditor)Control).Font;
            }
            set
            {
                ((EntityPropertySubmissionEditor)Control).Font = value;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Each item gets its own new editor instance.
        /// </summary>
        public EntityPropertyToolStripItem() : base(new EntityPropertySubmissionEditor()) { }
        #endregion

        public void InitializeDataSourceLink(IEntity instance, IPropertyInfo instanceProperty)
        {
            ((EntityPropertySubmissionEditor)Control).InitializeDataSourceLink(instance, instanceProperty);
        }        
    }
    

    public class EntityPropertyToolStrip : EntityToolStripBase
    {
        #region CONSTRUCTORS
        
        /// <summary>
        /// The parameterless strip holds exactly one property item.
        /// </summary>
        public EntityPropertyToolStrip()
            : base(new List<EntityToolStripItemBase>() { new EntityPropertyToolStripItem() }) { }

        /// <summary>
        /// Cast succeeds for every element because EntityPropertyToolStripItem derives from
        /// EntityToolStripItemBase.
        /// </summary>
        public EntityPropertyToolStrip(List<EntityPropertyToolStripItem> childToolStripItems)
            : base(childToolStripItems.Cast<EntityToolStripItemBase>().ToList()) { }
        #endregion

        public void InitializeDataSourceLink(IEntity dataSource, List<IPropertyInfo> instanceProperties)
        {

            // Only property items are linked, in m_items order. With items [A, B] and properties
            // [P0, P1], A links to P0 and B to P1. A shorter property list makes the indexer throw
            // ArgumentOutOfRangeException. IndexOf finds the first match, so an item listed twice
            // gets the first index both times.
            List<EntityPropertyToolStripItem> items = m_items.OfType<EntityPropertyToolStripItem>().ToList();
            foreach (EntityPropertyToolStripItem item in items)
            {
                item.InitializeDataSourceLink(dataSource, instanceProperties[items.IndexOf(item)]);
            }
        }
    }
}
