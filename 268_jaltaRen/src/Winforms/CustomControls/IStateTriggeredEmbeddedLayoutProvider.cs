/*
 * State-driven card that embeds inner cards: it adds and removes embedded alarm colours, gets
 * fields by state and data object, and gives each inner card's offset by its index.
 */
using System.Drawing;

namespace jaltaRen.WinForms.CustomControls
{
	public interface IStateTriggeredEmbeddedLayoutProvider : IStateTriggeredLayoutProvider, ICardLayoutProvider
	{
		EmbeddedPaintAlarmColours[] AlarmColours { get; }

		object GetActiveEmbeddedChildKey(string containerName, object parentKey);

		void AddEmbeddedAlarm(EmbeddedPaintAlarmColours embeddedAlarm);

		void RemoveEmbeddedAlarm(EmbeddedPaintAlarmColours embeddedAlarm);

		CardField[] GetFields(object stateValue, object dataObject);

		IStateTriggeredLayoutProvider[] GetInnerCards();

		Point GetOffset(int innerCardIndex);
	}
}
