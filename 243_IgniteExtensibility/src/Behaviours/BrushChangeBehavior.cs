/*
 * Specialises ValueChangeBehavior for Brush values and adds no members.
 */
using System.Windows.Media;

namespace Ignite.Extensibility.Behaviours
{
   public class BrushChangeBehavior : ValueChangeBehavior<Brush>
   {
   }
}
