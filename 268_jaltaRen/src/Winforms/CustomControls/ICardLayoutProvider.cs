/*
 * Describes a card layout: its integer width and height with a change event for each, its fields
 * with a change event, an optional mask, field rescaling by a factor, a repaint area and
 * serialization to a stream or Base64 text.
 */
using System;
using System.Drawing;
using System.IO;

namespace jaltaRen.WinForms.CustomControls
{
	public interface ICardLayoutProvider
	{
		int CardWidth { get; set; }
		int CardHeight { get; set; }
		bool UseCardMask { get; }
		Guid CardId { get; set; }
		bool IsShared { get; set; }

		event SizeChangedHandler CardWidthChanged;

		event SizeChangedHandler CardHeightChanged;

		CardField[] GetFields();

		void SetFields(CardField[] aFields);

		event EventHandler FieldsChanged;

		void RescaleFields(float scaleFactor);

		CardMask GetCardMask();

		MemoryStream Serialize();

		Rectangle GetRepaintRectangle();

		string ToBase64String();
	}
}
