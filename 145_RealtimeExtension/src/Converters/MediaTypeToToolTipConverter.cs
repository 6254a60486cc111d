/*
 * Turns a media-type value into a localized tooltip string for WPF bindings; any value outside the
 * six listed media types gets the unknown-media text.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using static Ignite.Extensibility.UI.UniversalResources;

namespace RealtimeExtension.Converters
{
	internal class MediaTypeToToolTipConverter : IValueConverter
	{
		public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
		{
			// The cast expects a SystemMediaType, so a null or unrelated value throws instead of
			// reaching the default branch.
			switch ((SystemMediaType)value)
			{
				case SystemMediaType.Voice:
					return Properties.Resources.VoiceMediaType;
				case SystemMediaType.Chat:
					return Properties.Resources.ChatMediaType;
				case SystemMediaType.SMS:
					return Properties.Resources.SMSMediaType;
				case SystemMediaType.SocialMedia:
					return Properties.Resources.SocialMediaType;
				case SystemMediaType.Email:
					return Properties.Resources.EmailMediaType;
				case SystemMediaType.OpenMedia:
					return Properties.Resources.OpenMediaMediaType;
				default:
					return Properties.Resources.UnknownMediaType;
			}
		}

		public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
		{
			// Bindings using this converter must stay one-way.
			throw new NotSupportedException();
		}
	}
}
