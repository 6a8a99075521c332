using UnityEngine;

/// <summary>
/// Numbered like RockectDirection: Left 0, Right 1, Up 2, Down 3.
/// </summary>
public enum HintArrowDirection
{
	Left = 0,
	Right = 1,
	Up = 2,
	Down =3
}
