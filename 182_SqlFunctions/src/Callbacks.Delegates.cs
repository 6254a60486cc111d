namespace SqlFunctions {
	/// <summary> Callback delegate types.</summary>
	internal partial class Callbacks {
		/// <summary> Callback receiving a target and an index.</summary>
		public delegate void IndexedAction(Target target, int index);
		/// <summary> Callback resolving a target and values to an outcome.</summary>
		public delegate Outcome Resolver(Target target, uint value, int flags);
		/// <summary> Callback reading from a handle into a slot.</summary>
		public delegate int ReadHandler(Handle handle, ref Slot slot);
		/// <summary> Callback returning a code for a target.</summary>
		public delegate int CodeGetter(Target target);
		/// <summary> Callback returning a code for an object.</summary>
		public delegate int ObjectCodeGetter(object state);
		/// <summary> Callback acting on an object.</summary>
		public delegate void ObjectAction(object state);
		/// <summary> Callback receiving a target and an unsigned value.</summary>
		public delegate void UintAction(Target target, uint value);
	} // class Callbacks
} // namespace
