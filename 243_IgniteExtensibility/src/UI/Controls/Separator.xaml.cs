using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Data;
using System.Globalization;
using System.ComponentModel;

namespace Ignite.Extensibility.UI.Controls
{
	// This control is designed to appear as a 5px wide/tall section of UI on the edge of any object.
	// It will appear as a slightly raised toolbar surface with a softened shadow beneath
	// This will allow us to support each of the key separator formats which are:
	//   Global [Header/Footer] Separator (new: default = enabled, color = lighter than menu color)
	//   Menu [Header/Footer] Separator   (existing: default = disabled, color = dark red)
	//   Page Header Separator            (existing: default = disabled, color dark red)
	//   Content Separator                (existing: default = enabled, color = dull grey)
	//   Ribbon Content Top Seperator(new: enabled, color = lighter than green menu/ribbon color)
	//   Ribbon Side Separator (new: enabled, color = lighter than green menu/ribbon color)
	// For the latter two, they will default to light grey when IgniteSearch is enabled.
	// Within the ribbon, special colors for Exchange and Outlook will supercede this color.
	//
	public partial class Separator : UserControl, INotifyPropertyChanged
	{
		// Set the notify property changed event parameters
		public event PropertyChangedEventHandler PropertyChanged;

		// The universal color of the separator
		public static readonly DependencyProperty ColorProperty = DependencyProperty.Register("Color", typeof(System.Windows.Media.Color), typeof(Separator),
			new PropertyMetadata(Colors.Black, OnColorChanged));
		/// <summary>
		/// Setting through this wrapper raises Color, Brush and TransColor twice, once here and
		/// once from OnColorChanged. Bindings and styles that write the dependency property
		/// directly only reach the callback.
		/// </summary>
		public System.Windows.Media.Color Color
		{
			get { return (System.Windows.Media.Color)GetValue(ColorProperty); }
			set {
				SetValue(ColorProperty, value);
				OnPropertyChanged("Color");
				OnPropertyChanged("Brush");
				OnPropertyChanged("TransColor");
			}
		}
		/// <summary>
		/// Brush and TransColor are computed from Color, so a change must be announced for all
		/// three or bound views keep the old values.
		/// </summary>
		public static void OnColorChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			var tile = obj as Separator;
			if (tile == null) return;

			tile.OnPropertyChanged("Color");
			tile.OnPropertyChanged("Brush");
			tile.OnPropertyChanged("TransColor");
		}

		// Used to set the orientation since it changes lots of values
		public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register("Orientation", typeof(SeparatorType), typeof(Separator),
			new UIPropertyMetadata(SeparatorType.Top, (obj, args) => {
				// IsVertical and IsHorizontal are computed from Orientation and are not dependency
				// properties, so bindings to them only refresh through these notifications.
				Separator tile = obj as Separator;
				if (tile == null) return;
				tile.OnPropertyChanged("IsVertical");
				tile.OnPropertyChanged("IsHorizontal");
			}));
		public SeparatorType Orientation
		{
			get { return (SeparatorType)GetValue(OrientationProperty); }
			set { SetValue(OrientationProperty, value); }
		}

		// Do we want to display the separator shadow?
		public static readonly DependencyProperty ShowShadowProperty = DependencyProperty.Register("ShowShadow", typeof(bool), typeof(Separator),
			new UIPropertyMetadata(true));
		public bool ShowShadow
		{
			get { return (bool)GetValue(ShowShadowProperty); }
			set { SetValue(ShowShadowProperty, value); }
		}

		// Add a gradient to the start of the separator?
		public static readonly DependencyProperty FadeStartProperty = DependencyProperty.Register("FadeStart", typeof(bool), typeof(Separator),
			new PropertyMetadata(true, OnFadeStartChanged));
		public bool FadeStart
		{
			get { return (bool)GetValue(FadeStartProperty); }
			set { SetValue(FadeStartProperty, value); }
        }
		/// <summary>
		/// StartOpacityMask is computed from FadeStart, so it has to be announced here to refresh
		/// the gradient.
		/// </summary>
		private static void OnFadeStartChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			var tile = obj as Separator;
			if (tile == null) return;

			tile.OnPropertyChanged("StartOpacityMask");
		}

		// Add a gradient to the end of the separator?
		public static readonly DependencyProperty FadeEndProperty = DependencyProperty.Register("FadeEnd", typeof(bool), typeof(Separator),
			new PropertyMetadata(true, OnFadeEndChanged));
		public bool FadeEnd
		{
			get { return (bool)GetValue(FadeEndProperty); }
			set { SetValue(FadeEndProperty, value); }
		}

		/// <summary>
		/// Fire the notify property changed event when the opacity mask end color changes
		/// </summary>
		private static void OnFadeEndChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			var tile = obj as Separator;
			if (tile == null) return;

			tile.OnPropertyChanged("EndOpacityMask");
		}

		// Getters for binding purposes
		public Brush Brush { get { return new SolidColorBrush(this.Color); } }

		/// <summary>
		/// Sets the opacity mask for the start color
		/// </summary>
		public Color StartOpacityMask { get { return FadeStart ? Colors.Transparent : Colors.Black; } }

		/// <summary>
		/// Sets the opacity mask for the end color
		/// </summary>
		public Color EndOpacityMask { get { return FadeEnd ? Colors.Transparent : Colors.Black; } }

		/// <summary>
		/// The color used for the transparent gradient part
		/// </summary>
		public Color TransColor { get { return System.Windows.Media.Color.FromArgb(0, this.Color.R, this.Color.G, this.Color.B); } }
		
		/// <summary>
		/// Returns the orientations
		/// </summary>
		public bool IsHorizontal { get { return Orientation == SeparatorType.Top || Orientation == SeparatorType.Bottom; } }
		/// <summary>
		/// Any value outside Top and Bottom, including Left, Right or an undefined enum value,
		/// counts as vertical.
		/// </summary>
		public bool IsVertical { get { return !IsHorizontal; } }

		// This is the class constructor.
		public Separator()
		{
            // Setting the control itself as the DataContext before InitializeComponent lets the
            // XAML bind straight to Brush, TransColor, IsVertical and the other members. It also
            // means a DataContext inherited from a parent is never seen inside the control.
            this.DataContext = this;
			InitializeComponent();
		}

		// This throws the property changed notification event
		private void OnPropertyChanged(string name)
		{
			if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(name));
		}

		//
		// The separator types enable us to change the look, position and layout
		// of the navigation separator.
		//
		public enum SeparatorType
		{
			Top,
			Bottom,
			Left,
			Right
		}
	}

	/// <summary>
	/// Converter that, given a SeparatorType, returns the appropriate value for a specified bound property.
	/// </summary>
	internal class SeparatorPropertyConverter : IValueConverter
	{
		/// <summary>
		/// Given a SeparatorType and a property name, returns the appropriate value for that property.
		/// </summary>
		/// <param name="value">A Separator.SeparatorType enum value.</param>
		/// <param name="targetType">The type of property into which the result of this converter will be put.</param>
		/// <param name="parameter">The name of the bound property.</param>
		/// <param name="culture">The culture information object.</param>
		/// <returns>A value corresponding to the SeparatorType enum value.</returns>
		public object Convert(object value, Type targetType, object parameter,
								CultureInfo culture)
		{
			// The parameter chooses which layout value to produce, so one converter serves several
			// bindings. An unknown parameter, or a null one, falls through to return null.
			string propertyName = (string)parameter;
			switch (propertyName)
			{
				case "BorderThickness":
					Separator.SeparatorType type_1 = (Separator.SeparatorType)value;
					switch (type_1)
					{
						case Separator.SeparatorType.Top:
							// The one-pixel border always sits on the edge named by the
							// orientation, so Top draws a line along the top.
							return new Thickness(0, 1, 0, 0);
						case Separator.SeparatorType.Bottom:
							return new Thickness(0, 0, 0, 1);
						case Separator.SeparatorType.Left:
							return new Thickness(1, 0, 0, 0);
						case Separator.SeparatorType.Right:
							return new Thickness(0, 0, 1, 0);
						default:
							return new Thickness(0);
					}

				case "ChromeGradientStartPoint":
					Separator.SeparatorType type_2 = (Separator.SeparatorType)value;
					switch (type_2)
					{
						case Separator.SeparatorType.Top:
							// The chrome gradient runs from the named edge inward. For Top it goes
							// from (0,0) to (0,1), and for Bottom the points are swapped so the
							// gradient starts at the bottom.
							return new Point(0, 0);
						case Separator.SeparatorType.Bottom:
							return new Point(0, 1);
						case Separator.SeparatorType.Left:
							return new Point(0, 0);
						case Separator.SeparatorType.Right:
							return new Point(1, 0);
						default:
							return new Point(0, 0);
					}

				case "ChromeGradientEndPoint":
					Separator.SeparatorType type_3 = (Separator.SeparatorType)value;
					switch (type_3)
					{
						case Separator.SeparatorType.Top:
							return new Point(0, 1);
						case Separator.SeparatorType.Bottom:
							return new Point(0, 0);
						case Separator.SeparatorType.Left:
							return new Point(1, 0);
						case Separator.SeparatorType.Right:
							return new Point(0, 0);
						default:
							return new Point(0, 0);
					}

				case "OpacityMaskEndPoint":
					Separator.SeparatorType type_4 = (Separator.SeparatorType)value;
					// The opacity mask runs along the length of the strip: left to right for a
					// horizontal strip, top to bottom for a vertical one. This lets FadeStart and
					// FadeEnd fade the two ends.
					if (type_4 == Separator.SeparatorType.Top || type_4 == Separator.SeparatorType.Bottom)
						return new Point(1, 0);

					if (type_4 == Separator.SeparatorType.Left || type_4 == Separator.SeparatorType.Right)
						return new Point(0, 1);

					return new Point(0, 0);

				case "Width":
					Separator.SeparatorType type_5 = (Separator.SeparatorType)value;
					// A vertical strip is fixed at 5 wide. NaN leaves the width on Auto so a
					// horizontal strip stretches across its host.
					if (type_5 == Separator.SeparatorType.Left || type_5 == Separator.SeparatorType.Right)
						return 5d;
					return Double.NaN;

				case "Height":
					Separator.SeparatorType type_6 = (Separator.SeparatorType)value;
					// A horizontal strip is fixed at 5 high. NaN leaves the height on Auto.
					if (type_6 == Separator.SeparatorType.Top || type_6 == Separator.SeparatorType.Bottom)
						return 5d;
					return Double.NaN;

				case "Alignment":
					// The result is boxed as either a VerticalAlignment or a HorizontalAlignment,
					// so the binding target must match the orientation. For example, Top returns
					// VerticalAlignment.Top.
					var type = (Separator.SeparatorType)value;
					switch (type)
					{
						case Separator.SeparatorType.Top: return VerticalAlignment.Top;
						case Separator.SeparatorType.Bottom: return VerticalAlignment.Bottom;
						case Separator.SeparatorType.Left: return HorizontalAlignment.Left;
						case Separator.SeparatorType.Right: return HorizontalAlignment.Right;

						default:
							// An undefined enum value falls back to Stretch of whichever alignment
							// type the target expects.
							if (targetType == typeof(VerticalAlignment)) return VerticalAlignment.Stretch;
							return HorizontalAlignment.Stretch;
					}
			}
			return null;
		}

		/// <summary>
		/// Converting back is not supported
		/// </summary>
		/// <param name="value"></param>
		/// <param name="targetType"></param>
		/// <param name="parameter"></param>
		/// <param name="culture"></param>
		/// <returns></returns>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
