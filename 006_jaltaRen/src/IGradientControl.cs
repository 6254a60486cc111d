/*
 * Properties a control exposes for a two-colour linear gradient: the colours, a
 * LinearGradientMode, an angle and a flag for using that angle.
 */
using System.Drawing.Drawing2D;

namespace jaltaRen
{
    public interface IGradientControl
    {
        bool UseGradientAngle { get; set; }

        float GradientAngle { get; set; }

        LinearGradientMode GradientMode { get; set; }

        System.Drawing.Color ColorOne { get; set; }

        System.Drawing.Color ColorTwo { get; set; }
    }
}
