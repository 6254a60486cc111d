/*
 * A disposable handle that runs one request synchronously and returns its typed result.
 */
using System;

namespace BrariTo.RAI.Sync.Requests.Handlers {
	interface ISyncRequestHandler<ResultType> : IDisposable {
		ResultType Invoke();
	}
}
