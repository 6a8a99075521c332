/*
 * Per-item data that BoardEditor reads to decide whether the item shows.
 */
using UnityEngine;

public class EditorBoardObjective : MonoBehaviour
{
    public BoardObjectiveType Type;
    public BoardObjective Objective;
}
