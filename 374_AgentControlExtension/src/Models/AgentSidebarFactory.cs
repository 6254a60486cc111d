/*
 * A static registry mapping ActionName keys to popover-content and tooltip creator delegates.
 * CreateCommandAction stores both creators and returns an AgentCommandItem, which later passes its
 * key to CreateContent and CreateToolTipContent. Those return null when the key was never
 * registered or its creator is null. Registering a key again replaces its creators for every item
 * using that key. Both dictionaries are plain Dictionary instances with no locking.
 */
using System;
using System.Collections.Generic;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.UI;

namespace AgentControlExtension.Models
{
    static class AgentSidebarFactory
    {
        private static Dictionary<ActionName, Func<ISidebarPopoverContent>> _createContentActions
            = new Dictionary<ActionName, Func<ISidebarPopoverContent>>();

        private static Dictionary<ActionName, Func<object>> _createToolTipActions
            = new Dictionary<ActionName, Func<object>>();

        public static ISidebarPopoverContent CreateContent(ActionName key)
        {
            // An unregistered key and a registered null creator both give null.
            if (!_createContentActions.ContainsKey(key))
                return null;
            if (_createContentActions[key] == null)
                return null;

            return _createContentActions[key]();
        }

        public static object CreateToolTipContent(ActionName key)
        {
            if (!_createToolTipActions.ContainsKey(key))
                return null;
            if (_createToolTipActions[key] == null)
                return null;

            return _createToolTipActions[key]();
        }

        public static IContentInformation CreateCommandAction(ActionName key, string title, string glyphData,
            Func<ISidebarPopoverContent> contentCreator, Func<object> toolTipCreator, Action<IContentAction> action)
        {
            // The indexer assignment overwrites any earlier entry instead of throwing on
            // duplicates.
            _createContentActions[key] = contentCreator;
            _createToolTipActions[key] = toolTipCreator;
            // Geometry.Parse throws FormatException if glyphData is not valid path markup.
            return new AgentCommandItem(key, action) {Title = title, Glyph = System.Windows.Media.Geometry.Parse(glyphData)};
        }
    }
}
