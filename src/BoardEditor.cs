/*
 * Shows or hides each objective item under LevelObjectives by whether the current board holds that
 * kind of piece, reading the totals in Board.board.Info, so Board's Awake must have run first;
 * instance points at the last editor to wake.
 */
using UnityEngine;

public class BoardEditor : MonoBehaviour
{
    public static BoardEditor instance;
    public EditorLevelObjectives LevelObjectives;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Shows only the objectives whose kind is on the board.
    /// </summary>
    public void UpdateBoardObjectives()
    {
        BoardInfo info = Board.board.Info;
        foreach (GameObject item in LevelObjectives.Objectives)
        {
            BoardObjectiveType type = item.GetComponent<EditorBoardObjective>().Type;
            bool show;
            switch (type)
            {
                case BoardObjectiveType.GoldenTile: show = info.TotalGold > 0; break;
                case BoardObjectiveType.Gate: show = info.TotalGate > 0; break;
                case BoardObjectiveType.Web: show = info.TotalWeb > 0; break;
                case BoardObjectiveType.Rock: show = info.TotalRock > 0; break;
                case BoardObjectiveType.Imp: show = info.TotalImp > 0; break;
                case BoardObjectiveType.Metal: show = info.TotalMetal > 0; break;
                // Any other kind counts by its distance from Token1: a kind two places after
                // Token1 gives 2, so it shows only when AvailableTokens holds three or more.
                default: show = info.AvailableTokens.Count > type - BoardObjectiveType.Token1; break;
            }
            item.transform.localScale = show ? Vector3.one : Vector3.zero;
        }
    }
}
