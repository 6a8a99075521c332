/*
 * Loads the main menu scene in the background with activation held, and widens a sliced-sprite bar
 * as progress rises. It then swaps the label for a continue prompt and waits for a mouse click,
 * which fades to black. ExitNow, the fade callback, lets the scene activate.
 */
using System.Collections;
using DarkTonic.MasterAudio;
using I2.Loc;
using TMPro;
using UnityEngine;

public class LoadingScreen : MonoBehaviour
{
    public TextMeshPro label;
    public TextMeshPro labelcontinue;
    public string LoadingText;
    public GameObject MainObject;
    public tk2dSlicedSprite Progress;
    public bool ClickToContinue;
    private AsyncOperation async;
    public SpriteFadeInOut Black;

    private void Start()
    {
        MainObject.gameObject.SetActive(true);
        LoadingText = LocalizationManager.GetTermTranslation("loading");
        label.text = LoadingText + "...";

        StartCoroutine(LoadMainMenu());
        Black.gameObject.SetActive(true);
    }

    private void Update()
    {
        if (ClickToContinue && Input.GetMouseButton(0))
        {
            Black.FadeIn(ExitNow);
        }
    }

    public void ExitNow()
    {
        Loading.LevelToLoad = "mainmenu";
        async.allowSceneActivation = true;
    }

    private IEnumerator LoadMainMenu()
    {
        Progress.dimensions = new Vector2(40, 48);
        async = Application.LoadLevelAsync("mainmenu");
        async.allowSceneActivation = false;
        Black.FadeOut();
        yield return new WaitForSeconds(1);
        float c = 0;

        // Progress stops at 0.9 while activation is held. The width runs from 40 up to 274 at c =
        // 0.9 and is then set to the full 300.
        while (c < 0.9f)
        {
            if (c < async.progress)
            {
                c += 0.01f;
            }

            yield return new WaitForSeconds(0.01f);
            Progress.dimensions = new Vector2(40 + (260 * c), 48);
        }

        async.allowSceneActivation = false;
        Progress.dimensions = new Vector2(300, 48);
        label.gameObject.SetActive(false);
        labelcontinue.gameObject.SetActive(true);
        ClickToContinue = true;
    }
}
