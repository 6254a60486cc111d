/*
 * Maps between values and drawing positions, angles and points, within a minimum to maximum range
 * that may be logarithmic.
 */
using System.Drawing;

namespace IXVIRA.Instruments.Common {
	public interface IScale {
		float GetPosition(double Value);
        float GetAngleFromPoint( PointF point );
        double GetValueFromPoint( PointF point );
        double GetValueFromAngle( float angle );

        double MinValue{ get; set; }
		double MaxValue{ get; set; }
        bool LogScale{ get; set; }
    }
}
