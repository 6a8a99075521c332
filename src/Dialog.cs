/*
 * An empty component whose instances Dialogs tracks and closes as modals.
 */
using UnityEngine;

public class Dialog : MonoBehaviour
{
}
