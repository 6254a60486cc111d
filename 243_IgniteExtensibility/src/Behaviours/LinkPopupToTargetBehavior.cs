/*
 * Positions a Popup next to a chosen target element by switching it to custom placement and
 * computing the offset itself. The behaviour's PlacementTarget is copied to the popup when the
 * behaviour is attached, and again whenever it changes afterwards. The Placement value picks one
 * of eight fixed arrangements, and WPF calls CalculatePopupPlacement whenever it lays out the
 * popup.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Ignite.Extensibility.Behaviours
{
    public class LinkPopupToTargetBehavior : SelfReferencingBehaviour<Popup>
    {
        public static readonly DependencyProperty PlacementTargetProperty = DependencyProperty.Register("PlacementTarget", typeof(UIElement), typeof(LinkPopupToTargetBehavior), new PropertyMetadata(null, OnPlacementTargetChanged));
        public UIElement PlacementTarget
        {
            get { return (UIElement)GetValue(PlacementTargetProperty); }
            set { SetValue(PlacementTargetProperty, value); }
        }
        private static void OnPlacementTargetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LinkPopupToTargetBehavior behavior = d as LinkPopupToTargetBehavior;
            if (behavior == null)
                return;

            // Before attachment there is no popup yet, so the change is dropped here and
            // OnAttached copies the current value later.
            if (behavior.AssociatedObject != null)
                behavior.AssociatedObject.PlacementTarget = e.NewValue as UIElement;
        }

        /// <summary>
        /// Defaults to BL2TL, which puts the popup directly above the target with their left edges
        /// aligned.
        /// </summary>
        public static readonly DependencyProperty PlacementProperty = DependencyProperty.Register("Placement", typeof(LinkTargets), typeof(LinkPopupToTargetBehavior), new PropertyMetadata(LinkTargets.BL2TL));
        public LinkTargets Placement
        {
            get { return (LinkTargets)GetValue(PlacementProperty); }
            set { SetValue(PlacementProperty, value); }
        }

        public enum LinkTargets
        {
            BL2TL,
            BL2BR,
            BR2TR,
            BR2BL,
            TR2BR,
            TR2TL,
            TL2BL,
            TL2TR
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            // Custom mode is what makes WPF call CustomPopupPlacementCallback; under any other
            // mode the callback set below is ignored.
            AssociatedObject.Placement = PlacementMode.Custom;
            AssociatedObject.PlacementTarget = PlacementTarget;
            AssociatedObject.CustomPopupPlacementCallback = CalculatePopupPlacement;
        }

        /// <summary>
        /// This method calculates a new popup placement. This method is configured as a delegate
        /// on the popup. The popup is placed relative to the target according to the Placement property.
        /// </summary>
        public CustomPopupPlacement[] CalculatePopupPlacement(Size popupSize, Size targetSize, Point offset)
        {
            // Offsets are measured from the target's top-left corner to the popup's top-left
            // corner; both start at 0, so each case sets only the axes it moves.
            double xOffset = 0;
            double yOffset = 0;

            switch (Placement)
            {
                case LinkTargets.BL2TL:
                    yOffset = -popupSize.Height;
                    break;
                // Example: a 100x40 popup on a 200x30 target gives x = 200 and y = 30 - 40 = -10,
                // so the popup sits to the right with the bottom edges aligned.
                case LinkTargets.BL2BR:
                    xOffset = targetSize.Width;
                    yOffset = targetSize.Height - popupSize.Height;
                    break;
                case LinkTargets.BR2TR:
                    xOffset = targetSize.Width - popupSize.Width;
                    yOffset = -popupSize.Height;
                    break;
                case LinkTargets.BR2BL:
                    xOffset = -popupSize.Width;
                    yOffset = targetSize.Height - popupSize.Height;
                    break;
                case LinkTargets.TR2BR:
                    xOffset = targetSize.Width - popupSize.Width;
                    yOffset = targetSize.Height;
                    break;
                case LinkTargets.TR2TL:
                    xOffset = -popupSize.Width;
                    break;
                case LinkTargets.TL2BL:
                    yOffset = targetSize.Height;
                    break;
                case LinkTargets.TL2TR:
                    xOffset = targetSize.Width;
                    break;
                // A value outside the enum leaves both offsets at 0, which lines up the two
                // top-left corners.
                default:
                    break;
            }

            // The axis tells WPF which way to shift the popup if it runs off screen; a square
            // popup counts as Horizontal.
            var primaryAxis = popupSize.Height > popupSize.Width ?
                PopupPrimaryAxis.Vertical : PopupPrimaryAxis.Horizontal;

            var placement = new CustomPopupPlacement(new Point(xOffset, yOffset), primaryAxis);
            // Both entries are the same placement, so WPF has no different position to fall back
            // to.
            return new CustomPopupPlacement[] { placement, placement };
        }
    }
}
