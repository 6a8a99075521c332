/// <summary>
/// Selectable game languages; AutoDetect is first, so it is the default.
/// </summary>
public enum GameLanguage
{
	AutoDetect,
	English,
	Frech,
	German,
	Portuguese,
	Spanish,
	Italian,
	Dutch
}
