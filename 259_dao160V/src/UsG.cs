/*
 * Maps an index to a mode name, and passes IG's call on to IX with null in place of its unused
 * int.
 */
namespace dao160V
{
	internal partial class UsG
	{

		private static string Of(int modeIndex)
		{
			var modeNames = new[]
			{
				"delete",
				"persist",
				"off",
				"truncate",
				"memory"
			};
			// Null when the index equals Oz's result for the array; any other index outside 0 to 4
			// throws.
			var name = ((modeIndex == UsG.Oz<string>(modeNames)) ? null : modeNames[modeIndex]);
			return name;
		}


		private static void IG(UsG.kg context, UsG.ir first, UsG.ir second, int unused, int option)
		{
			UsG.IX(context, first, second, null, option);
		}

	}
}
