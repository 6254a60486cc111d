/*
 * Lets the user pick one entity from several named, pre-filtered entity collections and binds the
 * choice as the entity ID in string form. The supplied inputMap and unBox convert that string to
 * and from X. For each collection key, the constructor builds a getter and a setter that read and
 * apply the checked entity of a GroupingFilteredPagedList. It also gives the base a function that
 * finds which key holds a given ID. Display text comes from s_DisplayMap, which resolves the ID
 * against the list returned by displayMap on every call.
 */
namespace YourSiteExplorer.Controls.NestedDesignerHost.NDOverlays
{
    using YourSiteExplorer.NestedDesignerHost.Interfaces;
    using jaltaRen.Configuration.BusinessObjects;
    using jaltaRen.CustomControls;
    using Csla.Core;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    public class NDOSelectAnEntity<X> : NDOObjectSelector<string, X>
    {
        public NDOSelectAnEntity
        (
            INestedDesignerHost host
            , Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>> collections
            , Func<List<LookupValue>> displayMap
            , Func<string, X> inputMap
            , Func<X, string> unBox
            , string nullText
        ) : base
        (
            host
            , null
            , unBox
            , inputMap
            , new Dictionary<string, Tuple<Func<Control>, Func<Control, string>, Action<Control, string>>>()
            , Generate_EntityTuples(collections)
            , Value =>
            {
                // Returns the collection key whose entities include an ID whose text equals the
                // value. It gives null when none matches and an empty string when there are no
                // collections. SingleOrDefault throws if two collections contain the ID.
                return
                    collections.Keys.DefaultIfEmpty(string.Empty).SingleOrDefault
                    (
                        key =>
                        {
                            return
                                collections[key].Item1.Any
                                (
                                    entity =>
                                    {
                                        return entity.ID.ToString() == Value;
                                    }
                                );
                        }
                    );
            }
        )
        {
            this.m_NullText = nullText;
            this.f_LookupValues = displayMap;
        }
        protected override string GetDisplayText(X bindingValue)
        {
            return s_DisplayMap(this, f_UnBox(bindingValue));
        }
        private static Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>, Func<Control, string>, Action<Control, string>>> Generate_EntityTuples(Dictionary<string, Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>>> collections)
        {
            return collections.Keys.ToDictionary
            (
                key => key
                , key => GenerateTuple(collections[key].Item1, collections[key].Item2, collections[key].Item3)
            );
        }
        private static Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>, Func<Control, string>, Action<Control, string>> GenerateTuple(IEntityCollection collection, List<WhereInfo> preFilter, List<IPropertyInfo> columnInfo)
        {
            return new Tuple<IEntityCollection, List<WhereInfo>, List<IPropertyInfo>, Func<Control, string>, Action<Control, string>>
            (
                  collection
                , preFilter
                , columnInfo
                , (Control control) =>
                {
                    // Reports the first checked entity, or the text of Guid.Empty when nothing is
                    // checked.
                    var GFL = (GroupingFilteredPagedList)control;
                    return (GFL.CheckedEntities != null && GFL.CheckedEntities.Count > 0 ? GFL.CheckedEntities.First() : Guid.Empty).ToString();
                }
                , (control, str) =>
                {
                    // Text that is not a Guid, or an ID that is absent from the list's current
                    // data source, is ignored, so no entity gets checked.
                    Guid toSelect;
                    if (Guid.TryParse(str, out toSelect))
                    {
                        var GFL = (GroupingFilteredPagedList)control;
                        if (((IEnumerable<IEntity>)GFL.DataSource).Any(ie => ie.ID == toSelect))
                        {
                            GFL.CheckEntity(toSelect);
                        }
                    }
                }
            );
        }
        private readonly Func<List<LookupValue>> f_LookupValues;
        private readonly string m_NullText;
        /// <summary>
        /// Maps a stored value to display text. A Guid found in the lookup list shows its Name,
        /// Guid.Empty shows the null text in angle brackets, and any other Guid shows the error
        /// title in brackets. An empty string shows the null text, and non-Guid text is returned
        /// unchanged. The lookup test runs first, so an entry whose ID is Guid.Empty shows its
        /// name.
        /// </summary>
        private readonly Func<NDOSelectAnEntity<X>, string, string> s_DisplayMap =
            (This, val) =>
            {
                Guid asGuid;
                if (Guid.TryParse(val, out asGuid))
                {
                    var Values = This.f_LookupValues();
                    if (Values.Any((lv) => { return lv.ID == asGuid; }))
                    {
                        return Values.First((lv) => { return lv.ID == asGuid; }).Name;
                    }
                    else if (asGuid == Guid.Empty)
                    {
                        return $"<{This.m_NullText}>";
                    }
                    return $"<{Properties.Resources.Error_Title}>";
                }
                else if (val == string.Empty)
                {
                    return $"<{This.m_NullText}>";
                }
                return val;
            }
        ;
    }
}
