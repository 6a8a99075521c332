/*
 * An empty component: it adds no data and handles no messages.
 */
using UnityEngine;

public class LevelObjective : MonoBehaviour
{
}
