/*
 * Each physics step, stacks the objective entries with nonzero scale in a column and recounts
 * those whose Qtde is positive into the board info; enabling it calls the editor's
 * UpdateBoardObjectives.
 */
using UnityEngine;

public class EditorLevelObjectives : MonoBehaviour {
	public GameObject[] Objectives;
	private void Start() {
	}
	private void Update() {
	}
	private void FixedUpdate() {
		var x = -40;
		var y = -50;
		Board.board.Info.TotalObjectivesNoLevelItem = 0;
		foreach (var item in Objectives) {
			// Entries scaled to zero are skipped and take no slot, so visible ones stay
			// contiguous: the first sits at y -50, the second at -84.
			if (item.transform.localScale != Vector3.zero) {
				if (item.GetComponent<EditorBoardObjective>().Objective.Qtde > 0) {
					Board.board.Info.TotalObjectivesNoLevelItem++;
				}
				item.GetComponent<RectTransform>().anchoredPosition = new Vector3(x, y, -1f);
				y -= 34;
			}
		}
	}
	private void OnEnable() {
		if (BoardEditor.instance) {
			BoardEditor.instance.UpdateBoardObjectives();
		}
	}
	public void Close() {
		Dialogs.CloseDialog(GetComponent<Dialog>());
	}
}
