/*
 * A card whose fields, mask and repaint area can each be asked for by a state value drawn from the
 * listed state values. It exposes a mask property name, a flag and a DataRow mask calculator, and
 * a setter for application configuration data.
 */
using System.Data;
using System.Drawing;

namespace jaltaRen.WinForms.CustomControls
{
	public interface IStateTriggeredLayoutProvider : ICardLayoutProvider
	{
		string StateProperty { get; }
		string MaskProperty { get; }

		bool IsMaskCalculated { get; }

		IMaskCalculator<DataRow> MaskCalculator { get; }

		EMonitorType MonitorType { get; } 
		StateItem[] GetStateValues();

		Rectangle GetRepaintRectangle(object stateValue);

		CardField[] GetFields(object stateValue);

		CardMask GetCardMask(object stateValue);

		void SetFields(object stateValue, CardField[] fields);
		void SetCccData(jaltaRen.Application.Data.Configuration.ApplicationData aCccData);
    }
}
