/*
 * Specialises ValueChangeBehavior for FontWeight values and adds no members.
 */
using System.Windows;

namespace Ignite.Extensibility.Behaviours
{
   public class FontWeightChangeBehavior : ValueChangeBehavior<FontWeight>
   {
   }
}
