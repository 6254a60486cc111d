namespace SqlFunctions {
	/// <summary>Default boolean values.</summary>
	internal static class BoolDefaults {
		/// <summary> Returns false.</summary>
		/// <returns>Always false.</returns>
		public static bool GetFalse() {
			// The result is held in a local before returning; the value never varies.
			bool result = false;
			return result;
		}
	} // class BoolDefaults
} // namespace
