namespace dfo150k {
	/// <summary>
	/// XML reader.
	/// </summary>
	class jPF : jPN, jPR {
		/// <summary>
		/// Get the value of the first element whose name matches.
		/// </summary>
		/// <param name="name">Element name</param>
		/// <returns></returns>
		public string vv(string name) {
			if (ch.fq(name)) {
				return null;
			}

			int count = m();
			for (int i = 0; i < count; i++) {
				if (FP.B(name, p(i))) {
					return t(i);
				}
			}
			return null;
		}
	}
}
