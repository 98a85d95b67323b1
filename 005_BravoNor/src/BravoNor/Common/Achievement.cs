/*
 * Achievement identifiers. Their values follow declaration order, so reordering them changes their
 * numbers.
 */
namespace BravoNor.Common
{
	/// <summary>
	/// The game's achievements.
	/// </summary>
	public enum Achievement
	{
		OutOfTheShadows,
		SuperCoiffure,
		BackToTheGrave,
		MasterMulcher,
		VegetationDomination,
		FiendishFeat,
		MeVsYou,
		Winning,
		SoMuchDamage,
		BarrelingAlong
	}
}
