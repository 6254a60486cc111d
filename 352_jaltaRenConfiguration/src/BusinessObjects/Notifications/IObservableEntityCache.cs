/*
 * Declares a cache that hands out an observable collection per entity type and finds devices by
 * optional predicate or by Guid.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Framework.Common.Collections;

namespace jaltaRen.Configuration.BusinessObjects.Notifications {
	public interface IObservableEntityCache {
		IObservableCollection<T> GetObservable<T>() where T : IEntity;
		T GetDevice<T>(Predicate<T> criteria = null) where T : IEntity;
		IEnumerable<T> GetDevices<T>(Predicate<T> criteria = null) where T : IEntity;
		T GetDevice<T>(Guid deviceId) where T : IEntity;
	}
}
