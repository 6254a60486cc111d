/*
 * An empty subclass of Dictionary<object, object> that adds only a parameterless constructor.
 */
using System.Linq.Expressions;
using System.Windows;

namespace Ignite.Models
{
    class XAMLDictionary : System.Collections.Generic.Dictionary<object, object>
    {
        public XAMLDictionary()
        {
        }
    }
}
