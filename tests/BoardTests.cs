/*
 * Tests the board's data classes and components: score thresholds, level items and objectives,
 * statistics, the cheat key, the editor's objective panel and the letter-by-letter text effects.
 * Three tests call Boot so that Main exists. The others build game objects directly. All of them
 * advance time through the Frames and Run helpers inherited from GameTest, where each frame lasts
 * one sixtieth of a second.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class BoardTests : GameTest
{
    [Fact]
    public void ScoreThresholdsFollowItemsAndObjectives()
    {
        BoardInfo info = new BoardInfo { TotalLevelItems = 2, TotalObjectivesNoLevelItem = 1 };
        info.CalculateScore();
        // The expected second and third thresholds are 1.3 and 1.5 times the first: 15000 × 1.3 =
        // 19500 and 15000 × 1.5 = 22500.
        Assert.Equal(new[] { 15000, 19500, 22500 }, new[] { info.Star1Score, info.Star2Score, info.Star3Score });
    }

    [Fact]
    public void LevelItemsAndObjectivesTrackCompletionGoldAndSprite()
    {
        BoardLevelItems items = new BoardLevelItems();
        BoardLevelItem egg = items.GetItem("Egg");
        egg.Qtde = 2;
        // GetItem returns the same instance for a name it already holds and adds a new entry for
        // an unknown one, so Egg and Milk give two items.
        Assert.Same(egg, items.GetItem("Egg"));
        items.GetItem("Milk");
        Assert.Equal(2, items.Items.Count);
        Assert.False(items.Completed());
        egg.QtdeCompleted = 2;
        // Milk was never given a quantity, yet the set counts as completed once Egg's completed
        // count reaches its 2, so an item that asks for nothing does not hold completion back.
        Assert.True(items.Completed());

        BoardObjectives objectives = new BoardObjectives();
        LevelObjective levelObjective = new GameObject("Objective").AddComponent<LevelObjective>();
        objectives.Web.LevelObjective = levelObjective;
        objectives.Web.Qtde = 3;
        objectives.Rock.LevelObjective = levelObjective;
        Assert.True(objectives.Web.ExistsAndNotCompleted());
        // Rock has an objective component but a zero quantity, so it does not count as an open
        // objective.
        Assert.False(objectives.Rock.ExistsAndNotCompleted());
        Assert.False(objectives.Completed());
        objectives.Web.QtdeCompleted = 4;
        // A completed count of 4 against a quantity of 3 still completes the set, so overshooting
        // is accepted.
        Assert.True(objectives.Completed());
        objectives.GoldTile.Qtde = 10;
        Assert.Equal(20, objectives.GoldTile.Gold());

        Board board = new GameObject("Board").AddComponent<Board>();
        board.TokenSprites = new[] { new Sprite { name = "egg" } };
        objectives.Web.spriteId = "egg";
        // The sprite is looked up by name among the board's TokenSprites, which is why a Board has
        // to exist first.
        Assert.Same(board.TokenSprites[0], objectives.Web.GetSprite());
        objectives.Web.Clear();
        Assert.Null(objectives.Web.GetSprite());
    }

    [Fact]
    public void StatisticsGiveTheSpreadsheetRowAndRaiseTheMultiplier()
    {
        Boot();
        // The statistics row and the multiplier need an active player, so one in challenge mode is
        // added and selected.
        Main.main.SaveData.playerList.Add(new Player { SaveData = { GameMode = GameMode.gmChallenge } });
        Main.main.SaveData.ActivePlayerIndex = 0;
        Board board = new GameObject("Board").AddComponent<Board>();
        board.Info.Level = 12;
        BoardStatistics statistics = board.Statistics;
        statistics.TimePlaying = 83.9f;
        statistics.MovementsOnLevelCompleted = 20;
        statistics.MovementsLeftOnLevelCompleted = 5;
        statistics.Score = 15000;
        statistics.Stars = 2;
        statistics.Coins = 40;
        // A playing time of 83.9 shows as 83 in the row, so the fraction is dropped rather than
        // rounded.
        Assert.Equal("12,83,20,5,15000,2,40,True", statistics.ToExcel());
        board.BonusMultiplierTickCount = 3;
        statistics.AddBonusMultiplier();
        statistics.AddBonusMultiplier();
        // Two calls leave the multiplier at 3 and set the tick count of 3 placed on the board back
        // to 0.
        Assert.Equal(3, statistics.BonusMultiplier);
        Assert.Equal(0, board.BonusMultiplierTickCount);
    }

    [Fact]
    public void CheatKeyOnABoardTurnsTheFocusedTokenIntoAPowerUp()
    {
        Boot();
        Main.main.MainConfig.CheatMode = true;
        Board board = new GameObject("Board").AddComponent<Board>();
        Token token = new GameObject("Token").AddComponent<Token>();
        token.transform.SetParent(board.transform);
        token.transform.position = new Vector3(1, 2, 0);
        board.TokenEmFoco = token;
        // Pressing X lasts a single frame. The run that follows gives the replacement time to
        // appear.
        Frames(1, KeyCode.X);
        Run(1.1f);
        // A destroyed Unity object converts to false, so this checks that the focused token was
        // removed.
        Assert.False(token);
        Token powerUp = EngineHost.Active<Token>().Single();
        Assert.Equal(TipoToken.PowerUp03A, powerUp.Tipo);
        Assert.Equal(new Vector3(1, 2, 0), powerUp.transform.position);
    }

    [Fact]
    public void TheEditorPanelShowsStacksAndCountsTheBoardsObjectivesAndCloses()
    {
        Boot();
        Board board = new GameObject("Board").AddComponent<Board>();
        board.Info.TotalGold = 1;
        board.Info.AvailableTokens.AddRange(new[] { "Token1", "Token2" });
        BoardEditor editor = new GameObject("BoardEditor").AddComponent<BoardEditor>();
        GameObject panel = new GameObject("Objectives");
        // The panel starts inactive and is only switched on after its objectives are wired up, so
        // its startup code sees the finished setup.
        panel.SetActive(false);
        editor.LevelObjectives = panel.AddComponent<EditorLevelObjectives>();
        BoardObjectiveType[] types = { BoardObjectiveType.GoldenTile, BoardObjectiveType.Token1, BoardObjectiveType.Token2, BoardObjectiveType.Token3, BoardObjectiveType.Web };
        EditorBoardObjective[] objectives = types.Select(t => new GameObject(t.ToString()).AddComponent<EditorBoardObjective>()).ToArray();
        for (int i = 0; i < types.Length; i++)
        {
            objectives[i].Type = types[i];
            // Every objective gets a quantity of 5 except Token1 at index 1, which gets 0.
            objectives[i].Objective.Qtde = i == 1 ? 0 : 5;
        }
        editor.LevelObjectives.Objectives = objectives.Select(o => o.gameObject).ToArray();
        Dialogs.Modals.Add(panel.AddComponent<Dialog>());
        panel.SetActive(true);
        Frames(2);
        // Token1 stays shown with a quantity of 0 while Token3 and Web are hidden despite having
        // 5, so visibility does not follow quantity alone.
        Assert.Equal(new[] { 1f, 1, 1, 0, 0 }, objectives.Select(o => o.transform.localScale.x));
        // The three shown rows are stacked 34 units apart, starting at -50.
        Assert.Equal(new[] { -50f, -84, -118 }, objectives.Take(3).Select(o => ((RectTransform)o.transform).anchoredPosition.y));
        // Two of the three shown rows carry a nonzero quantity, GoldenTile and Token2, and the
        // asserted count is 2.
        Assert.Equal(2, board.Info.TotalObjectivesNoLevelItem);
        editor.LevelObjectives.Close();
        Assert.False(panel.activeSelf);
        // Close both hides the panel and removes its Dialog from the modal list it was added to.
        Assert.Empty(Dialogs.Modals);
    }

    [Fact]
    public void TextEffectsRevealTheirLabelsLetterByLetter()
    {
        GameObject box = new GameObject("Box");
        // The box stays inactive while the labels get their text, so both effects start from the
        // finished strings when it is activated.
        box.SetActive(false);
        BoxDialogEnding ending = box.AddComponent<BoxDialogEnding>();
        ending.label = box.AddComponent<TextMeshProUGUI>();
        ending.label.text = "The end";
        IngredientNameEffect ingredient = box.AddComponent<IngredientNameEffect>();
        ingredient.label = new GameObject("Name").AddComponent<TextMeshProUGUI>();
        ingredient.label.text = "Egg";
        box.SetActive(true);
        Frames(1);
        Assert.Equal(0, ingredient.label.maxVisibleCharacters);
        Run(1);
        // After one second "The end" has revealed some but not all of its 7 characters, while the
        // 3-letter "Egg" is already complete.
        Assert.InRange(ending.label.maxVisibleCharacters, 1, 6);
        Assert.Equal(3, ingredient.label.maxVisibleCharacters);
        Run(1.1f);
        Assert.Equal(7, ending.label.maxVisibleCharacters);
        box.SetActive(false);
        box.SetActive(true);
        // Deactivating and reactivating the box hides the ingredient name again, so the reveal
        // restarts whenever the object is enabled.
        Assert.Equal(0, ingredient.label.maxVisibleCharacters);
    }
}
