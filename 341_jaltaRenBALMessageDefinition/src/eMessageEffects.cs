/*
 * Gives eleven message effects explicit int values, 0 through 10.
 */
namespace jaltaRen.BAL.MessageDefinition
{
	public enum eMessageEffects : int
	{
		eErode 		= 0,
		eFadeIn 	= 1,
		eFadeOut 	= 2,
		ePause 		= 3,
		eScrollDown = 4,
		eScrollLeft = 5,
		eScrollRight= 6,
		eScrollUp	= 7,
		eSparkle 	= 8,
		eStrobe 	= 9,
		eStack		= 10
	};
}
