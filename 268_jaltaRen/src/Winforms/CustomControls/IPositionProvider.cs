/*
 * Maps item keys to Coordinates and can be disposed. PositionChanged carries the key with the old
 * and new coordinates, and PositionReset is a plain event. AddRemoveDevices takes device Guids and
 * a column count and returns an int.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.WinForms.CustomControls
{
	public delegate void PositionChangedHandler(object key, Coordinates oldCoordinates, Coordinates newCoordinates);

	public interface IPositionProvider : IDisposable
	{
		event PositionChangedHandler PositionChanged;

		event EventHandler PositionReset;

		object[] GetItemKeys();

		Coordinates this[object key] { get; set; }

		bool ContainsKey(object key);

		string KeyField { get; set; }

		int AddRemoveDevices(IList<Guid> deviceIDs, int iNumOfCols);
	}
}
