// Stand-in for 2D Toolkit's sliced sprite (tk2dSlicedSprite), which draws nothing here, and for the ArabicSupport
// library, of which the game only names the namespace.
using UnityEngine;

public class tk2dSlicedSprite : MonoBehaviour
{
    public Vector2 dimensions;
}

namespace ArabicSupport
{
    internal static class ArabicFixer { }
}
