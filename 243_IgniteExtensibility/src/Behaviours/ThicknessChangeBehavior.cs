/*
 * Specialises the generic value change behavior for Thickness values, adding nothing else.
 */
using System.Windows;

namespace Ignite.Extensibility.Behaviours
{
    public class ThicknessChangeBehavior : ValueChangeBehavior<Thickness>
    {
        #region Constructors

        public ThicknessChangeBehavior() : base()
        { }

        #endregion
    }
}
