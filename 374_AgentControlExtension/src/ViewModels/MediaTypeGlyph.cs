/*
 * Pairs a drawing geometry with a `SystemMediaType` and exposes both as change-notifying
 * properties, which only the constructor sets because the setters are private.
 */
using System.Collections.Generic;
using System.Windows.Media;
using Ignite.Extensibility.UI;
using static Ignite.Extensibility.UI.UniversalResources;

namespace AgentControlExtension.ViewModels
{
    public class MediaTypeGlyph : ViewModelBase
    {
        public Geometry Glyph
        {
            get { return mGlyph; }
            private set { SetPropertyValue(value, ref mGlyph); }
            
        } private Geometry mGlyph; 

        public SystemMediaType MediaType 
        {
            get { return mMediaType; }
            private set { SetPropertyValue(value, ref mMediaType); }
                        
        } private SystemMediaType mMediaType;

        public MediaTypeGlyph(Geometry glyph, SystemMediaType mediaType) : base (false)
        {
            this.Glyph = glyph;
            this.MediaType = mediaType;
        }

        /// <summary>
        /// Returns null, so this model supplies no property names to the base class's auto-update
        /// list.
        /// </summary>
        public override List<string> GetAutoUpdatePropertyNames()
        {
            return null;
        }
    }
}
