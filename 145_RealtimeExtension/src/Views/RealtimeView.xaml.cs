/*
 * Detects horizontal swipes from mouse or touch. A press stores its origin, and a release more
 * than 50 units away along X asks the RealtimeViewModel in the DataContext to show the previous
 * view for a leftward move or the next view for a rightward one.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using RealtimeExtension.ViewModels;

namespace RealtimeExtension.Views
{
	/// <summary>
	/// Interaction logic for RealtimeView.xaml
	/// </summary>
	public partial class RealtimeView : UserControl
	{
        /// <summary>
        /// Sentinel meaning that no press is pending.
        /// </summary>
        readonly Point mEmptyPoint = new(-1,-1);
        Point mOriginPoint;

		public RealtimeView()
		{
			InitializeComponent();
            mOriginPoint = mEmptyPoint;
		}


        void OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            ProcessFlickStart(e.GetPosition(this));
        }

        void OnPreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            ProcessFlickEnd(e.GetPosition(this));
        }

        void OnTouchDown(object sender, TouchEventArgs e)
        {
            ProcessFlickStart(e.GetTouchPoint(this).Position);
        }

        void OnTouchUp(object sender, TouchEventArgs e)
        {
            ProcessFlickEnd(e.GetTouchPoint(this).Position);
        }

        void ProcessFlickStart(Point point)
        {
            mOriginPoint = point;
        }

        /// <summary>
        /// Determines if the point is a flick.
        /// </summary>
        /// <returns>True if they flicked to prev or next.</returns>
        bool ProcessFlickEnd(Point point)
        {
            if (mOriginPoint == mEmptyPoint)
            {
                return false;
            }
            var context = DataContext as RealtimeViewModel;
            // Pressing at X=200 and releasing at X=120 gives 80, which is over 50, so the move
            // counts as a leftward flick to the previous view.
            if ((mOriginPoint.X - point.X) > 50)
            {
                context.PreviousView();
                mOriginPoint = mEmptyPoint;
                return true;
            }
            if ((point.X - mOriginPoint.X) > 50)
            {
                context.NextView();
                mOriginPoint = mEmptyPoint;
                return true;
            }
            // Short moves keep the stored origin, so only a later press replaces it.
            return false;
        }
    }
}
