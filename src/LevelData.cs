/// <summary>
/// Enums used around levels: player label fields, directions, tab obstacles, objective kinds,
/// publishers, token kinds, power-ups and dialog effects.
/// </summary>
public enum PlayerLabelInfo {
	Level,
	Score,
	Gold,
	LevelFormatted
};

public enum RockectDirection	{
	Left = 0,
	Right = 1,
	Up = 2,
	Down =3
}

public enum TabObstacle
{
	None = 0,
	Web = 1
}

public enum ObjectiveType {
	Objetive = 0,
	LevelItem = 1
}

public enum Publisher
{
	Default,
	BigFish,
	MacAppStore,
	GameHouse,
	IWIN,
	Alawar,
	Immanitas,
	WildTangent,
	Demo
}

/// <summary>
/// Explicit values run from zero to eleven; NoToken is the zero default.
/// </summary>
public enum TipoToken
{		
	NoToken = 0,
	Token = 1,
	Rock = 2,
	Gate =3,
	Ice = 4,
	Imp = 5,
	LevelItem = 6,
	PowerUp01 = 7,
	PowerUp02 = 8,				
	PowerUp03A = 9,	
	PowerUp03B = 10,
	PowerUp04 = 11,						
}

public enum LevelPowerUps
{
	Wand = 0,
	Torch = 1,
	Stake = 2,
	Whirlwind = 3,
	Hammer = 4,
	Lightning = 5
}

public enum ShowDialogEffect {
	Fade,
	Move
}
