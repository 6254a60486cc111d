/*
 * Defines what each message exposes: a name, an ordered parameter list and a request id.
 */
namespace jaltaRen.CallRecording.Calvonia.AsciiStream {
	using System;
	using System.Collections.Generic;


	internal interface ICalvoniaMessage {

		string Name { get; }

		List<string> Parameters();

		Guid RequestId { get; }
	}
}
