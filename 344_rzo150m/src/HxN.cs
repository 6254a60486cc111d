/*
 * Holds one multi-factor phrase record: x fills the raw text, id and label from an Hxx node, and r
 * repeats the constructor's F calls on all four value fields.
 */
namespace rzo150m
{
	/// <summary>
	/// This class represents a MFAPHRASE.
	/// </summary>
	internal sealed class HxN : HWZ
	{
		//
		// -- LOCAL ENUMERATORS --
		//
		private static string[] phraseTypes = new string[4];
		private HFx rawValue = new HFx();
		private HFx phraseId = new HFx();
		private HFx phraseLabel = new HFx();
		private HFx phraseValue = new HFx();

		//
		// -- CLASS CONSTRUCTORS --
		//

		public HxN()
		{
			// phraseTypes is static, so every constructor call rewrites the same four shared
			// entries.
			int index = 0;

			phraseTypes[index++] = "ALPHAONLY";
			phraseTypes[index++] = "NUMERICONLY";
			phraseTypes[index++] = "ALPHAORNUMERIC";
			phraseTypes[index++] = "ALPHAANDNUMERIC";

			rawValue.F();
			phraseId.F();
			phraseLabel.F();
			phraseValue.F();
		}

		//
		// -- LOCAL MEMBER FUNCTIONS --
		//

		public void x(Hxx node)
		{
			rawValue.C(node.Uv());
			HWZ.d(node, "MFAPHRASEID", phraseId);
			HWZ.v(node, "MFAPHRASELABEL", phraseLabel, false);
		}

		public int r()
		{
			// Always returns 0.
			rawValue.F();
			phraseId.F();
			phraseLabel.F();
			phraseValue.F();
			int result = 0;
			return result;
		}

		public string S()
		{
			string result = phraseId.a();
			return result;
		}

		public string j()
		{
			string result = phraseValue.a();
			return result;
		}
	}
}
