/// <summary>
/// Skill elements: 1..5 are also the jewel types, SPECIAL_PLUS and SPECIAL_MIN are the two special
/// skills.
/// </summary>
public enum HeroElementType {
	FIRE = 1,
	WATER,
	WOOD,
	STONE,
	METAL,
	SPECIAL_PLUS,
	SPECIAL_MIN
}
