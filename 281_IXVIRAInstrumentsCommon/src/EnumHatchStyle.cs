/*
 * Lists hatch patterns whose numbers equal those of System.Drawing.Drawing2D.HatchStyle, so a
 * value can be cast straight to HatchStyle for a HatchBrush.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace IXVIRA.Instruments.Common {
    public enum EnumHatchStyle {
		/// <summary>
		/// Members are in alphabetical order, so the numbers jump; keep each number equal to the
		/// HatchStyle member of the same name when adding entries, or the cast picks a different
		/// pattern.
		/// </summary>
		BackwardDiagonal = 3,
		Cross = 4,
		DarkDownwardDiagonal = 20,
		DarkHorizontal = 29,
		DarkUpwardDiagonal = 21,
		DarkVertical = 28,
		DashedDownwardDiagonal = 30,
		DashedHorizontal = 32,
		DashedUpwardDiagonal = 31,
		DashedVertical = 33,
		DiagonalBrick = 38,
		DiagonalCross = 5,
		Divot = 42,
		DottedDiamond = 44,
		DottedGrid = 43,
		ForwardDiagonal = 2,
		Horizontal = 0,
		HorizontalBrick = 39,
		LargeCheckerBoard = 50,
		LargeConfetti = 35,
		LightDownwardDiagonal = 18,
		LightHorizontal = 25,
		LightUpwardDiagonal = 19,
		LightVertical = 24,
		NarrowHorizontal = 27,
		NarrowVertical = 26,
		OutlinedDiamond = 51,
		Percent05 = 6,
		Percent10 = 7,
		Percent20 = 8,
		Percent25 = 9,
		Percent30 = 10,
		Percent40 = 11,
		Percent50 = 12,
		Percent60 = 13,
		Percent70 = 14,
		Percent75 = 15,
		Percent80 = 16,
		Percent90 = 17,
		Plaid = 41,
		Shingle = 45,
		SmallCheckerBoard = 49,
		SmallConfetti = 34,
		SolidDiamond = 52,
		Sphere = 47,
		Trellis = 46,
		Vertical = 1,
		Wave = 37,
		Weave = 40,
		ZigZag = 36,
	}
}
