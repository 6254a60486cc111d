/*
 * Tracks used values of T, plus pending values that can be added or cleared.
 */
using System.Collections.Generic;

namespace jaltaRen.Configuration.BusinessObjects.Reusable {
  public interface IGenerationTracker<T> {
	  List<T> GetUsedList();
	  void AddPending(T newValue);
	  void ClearPending();
  }
}
