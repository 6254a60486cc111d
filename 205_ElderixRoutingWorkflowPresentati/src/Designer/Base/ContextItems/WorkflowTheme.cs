/*
 * Holds a merged WPF ResourceDictionary that themes the designer and serves brushes, images,
 * sizes, styles and icons by key. The base theme and property-grid theme are merged first and any
 * overrides after them; WPF looks up the last merged dictionary first, so overrides win. Typed
 * indexers look up entries by enum name or by type-icon key. Static helpers build a dictionary of
 * bitmap icons from activity definitions' attributes. Dispose empties and drops the dictionary.
 */
using Elderix.Routing.Workflow.Presentation.Designer.Interfaces;
using System;
using System.Activities.Presentation;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems
{
    public class WorkflowTheme
        : ContextItem, IDisposable
    {
        public ResourceDictionary Source { get; private set; }

        public static Uri BaseThemeUri = new Uri("pack://application:,,,/jaltaRen.Routing.Workflow.Presentation;component/Designer/Base/Theme/ThemeBase.xaml");
        public static Uri BasePropertyGridThemeUri = new Uri("pack://application:,,,/jaltaRen.Routing.Workflow.Presentation;component/Designer/PropertyGrid/ActivityPropertyGridTheme.xaml");

        /// <summary>
        /// Missing keys, or a null Source, give null rather than throwing.
        /// </summary>
        public object this[string key]
        {
            get
            {
                if (Source != null && Source.Contains(key))
                    return Source[key];
                return null;
            }
        }

        public Brush this[ThemeBrush brush] { get { return this[brush.ToString()] as Brush; } }
        public BitmapImage this[ThemeBitmap bitmap] { get { return this[bitmap.ToString()] as BitmapImage; } }
        public DrawingImage this[ThemeDrawing drawing] { get { return this[drawing.ToString()] as DrawingImage; } }
        /// <summary>
        /// Unlike the as-casts above, the double cast throws when the key is missing, because a
        /// null cannot be unboxed.
        /// </summary>
        public double this[ThemeSizing size] { get { return (double)this[size.ToString()]; } }
        public Style this[ThemeStyle style] { get { return (Style)this[style.ToString()]; } }

        /// <summary>
        /// The drawing icon is preferred over the bitmap one for the same type. Unlike the string
        /// indexer, this reads Source without a null check.
        /// </summary>
        public ImageSource this[Type type]
        {
            get {
                if (Source.Contains(GetDrawingTypeIconKey(type)))
                    return (ImageSource)Source[GetDrawingTypeIconKey(type)];
                else if (Source.Contains(GetBitmapTypeIconKey(type)))
                    return (ImageSource)Source[GetBitmapTypeIconKey(type)];
                else return null;
            }
        }

        public WorkflowTheme()
            : base()
        {
            Source = new ResourceDictionary();
            Source.MergedDictionaries.Add(new ResourceDictionary() { Source = BaseThemeUri });
            Source.MergedDictionaries.Add(new ResourceDictionary() { Source = BasePropertyGridThemeUri });
        }

        /// <summary>
        /// Overrides are merged after the two base dictionaries, in the order given, so later ones
        /// take precedence on key lookup.
        /// </summary>
        public WorkflowTheme(IOrderedEnumerable<ResourceDictionary> themeOverrides)
            : this()
        {
            foreach (var themeOverride in themeOverrides)
                Source.MergedDictionaries.Add(themeOverride);
        }

        #region Helpers
        public static ResourceDictionary GetDefinitionTheme(WorkflowDesignerDefinition definition)
        {
            var theme = new ResourceDictionary();

            foreach (IActivityDefinition activityDefinition in definition.ActivityDefinitions.Values)
            {
                // Add throws if two definitions share an activity type; the value is null when no
                // icon image is found.
                theme.Add(GetBitmapTypeIconKey(activityDefinition.ActivityType), GetActivityIconSource(activityDefinition));
            }

            return theme;
        }

        public static BitmapImage GetActivityIconSource(IActivityDefinition source)
        {
            // DefinitionAttribute is tried first and ToolboxHintAttribute only if none is found;
            // SingleOrDefault throws if a type carries more than one.
            var att = source.GetType().GetCustomAttributes(typeof(global::Elderix.Routing.Workflow.Presentation.Attributes.DefinitionAttribute), false)
                          .OfType<global::Elderix.Routing.Workflow.Presentation.Attributes.BaseAttribute>().SingleOrDefault()
                      ?? source.GetType().GetCustomAttributes(typeof(global::Elderix.Routing.Workflow.Presentation.Designer.Interfaces.ToolboxHintAttribute), false)
                          .OfType<global::Elderix.Routing.Workflow.Presentation.Attributes.BaseAttribute>().SingleOrDefault();
            if (att != null)
            {
                using (var img = att.GetImage())
                {
                    if (img != null)
                    {
                        BitmapImage resultImage = new BitmapImage();
                        resultImage.BeginInit();
                        // OnLoad makes EndInit read the whole PNG stream at once, so the bitmap no
                        // longer depends on the stream.
                        resultImage.CacheOption = BitmapCacheOption.OnLoad;

                        MemoryStream imgStream = new MemoryStream();
                        img.Save(imgStream, System.Drawing.Imaging.ImageFormat.Png);
                        imgStream.Seek(0, SeekOrigin.Begin);

                        resultImage.StreamSource = imgStream;
                        resultImage.EndInit();
                        return resultImage;
                    }
                }
            }
            return null;
        }

        public static string GetBitmapTypeIconKey(Type type)
        {
            return string.Format(@"BitmapImage_{0}", type.FullName);

        }
        public static string GetDrawingTypeIconKey(Type type)
        {
            return string.Format(@"DrawingImage_{0}", type.FullName);
        }
        #endregion

        public override Type ItemType { get { return typeof(WorkflowTheme); } }

        /// <summary>
        /// After Dispose, Source is null, so the string indexer returns null while the Type indexer
        /// and constructors' dictionary are no longer usable.
        /// </summary>
        public void Dispose()
        {
            if (Source != null)
            {
                Source.MergedDictionaries.Clear();
                Source.Clear();
                Source = null;
            }
        }
    }
}
