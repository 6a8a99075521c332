/*
 * Puts its object at the mouse's screen position every frame.
 */
using UnityEngine;

public class GameCursor : MonoBehaviour
{
    private void Update()
    {
        transform.position = Input.mousePosition;
    }
}
