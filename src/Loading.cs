/*
 * Shows a loading overlay that fades in, loads a scene in the background with activation held
 * back, grows a fill bar and animates trailing dots on a label, then fades through black into the
 * new scene. LoadLevel starts the LoadLevelNow coroutine. While LoadingNow is set, Update keeps UI
 * input blocked through Main, and it deactivates the object once the flag clears. The static
 * LevelToLoad and LasttLevelLoaded survive scene changes, so an instance in the scene named
 * "loading" resumes a pending level from Awake.
 */
using DG.Tweening;
using I2.Loc;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;

public class Loading : MonoBehaviour
{
    public static Loading instance;
    public bool LoadingNow;
    public TextMeshProUGUI label;
    public RectTransform FillBarr;
    public CanvasGroup LoadingGroup;
    public string LoadingText;
    public AsyncOperation async;
    public bool Saindo;
    public ParticleSystem ParticleSystem;
    public string NeedBackTo = string.Empty;

    public static string LevelToLoad = string.Empty;
    public static string LasttLevelLoaded = "mainmenu";

    public Animator Animator;

    public void Awake()
    {
        if (LevelToLoad != string.Empty && Application.loadedLevelName == "loading")
        {
            LoadLevel(LevelToLoad);
        }
        instance = this;
        LoadingText = LocalizationManager.GetTermTranslation("loading");
    }

    private void OnEnable()
    {
        LoadingText = LocalizationManager.GetTermTranslation("loading");
        label.text = LoadingText + "...";

        // Started by name so that OnDisable can stop it by the same name, which happens when
        // Update deactivates the object.
        StartCoroutine("UpdateLabel");
    }

    private void OnDisable()
    {
        StopCoroutine("UpdateLabel");
    }

    public void LoadLevel(string _name)
    {
        Saindo = false;
        // Blocks UI input for up to 100 seconds of fixed time. LoadLevelNow clears this directly
        // at the end, because SetBlockedUITickCount can only raise the count.
        Main.main.SetBlockedUITickCount(100);
        Utils.CloseModals();

        LevelToLoad = _name;
        // Credits are not remembered as the last level, so LasttLevelLoaded keeps the level shown
        // before them.
        if (LevelToLoad != "credits")
        {
            LasttLevelLoaded = LevelToLoad;
        }
        gameObject.SetActive(true);
        LoadingGroup.alpha = 0;
        DOTween.To(() => LoadingGroup.alpha,
                   x => LoadingGroup.alpha = x, 1f, 1f);
        LoadingNow = true;
        StartCoroutine(LoadLevelNow(LevelToLoad));

        ParticleSystem.Play();
        ParticleSystem.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(1f, 1f, 0.7f));
    }

    private IEnumerator LoadLevelNow(string _name)
    {
        while (Dialogs.Modals.Count > 0)
        {
            Utils.CloseModals();
            yield return new WaitForSeconds(0.2f);
        }

        FillBarr.sizeDelta = new Vector2(10, FillBarr.sizeDelta.y);

        // Gives the one-second alpha fade started in LoadLevel time to finish.
        yield return new WaitForSeconds(1f);
        async = Application.LoadLevelAsync(_name);
        async.allowSceneActivation = false;
        float c = 0;
        // Unity reports progress only up to 0.9 while activation is held, so the loop ends there;
        // c climbs 0.01 per step and never overtakes the real progress.
        while (c < 0.9f)
        {
            if (c < async.progress)
            {
                c += 0.01f;
            }

            // Width runs from 10 + 468 × 0.1 ≈ 57 at c = 0 to 478 at c = 0.9.
            FillBarr.sizeDelta = new Vector2(10 + (468 * (c + 0.1f)), FillBarr.sizeDelta.y);
            yield return new WaitForSeconds(0.01f);
        }

        // The 0.5 second wait matches the fade, so the overlay is hidden and the scene switched
        // while the screen is black.
        Main.main.FadeInBlack();
        yield return new WaitForSeconds(0.5f);

        LoadingGroup.alpha = 0;

        async.allowSceneActivation = true;
        Main.main.FadeOutBlack();
        yield return new WaitForSeconds(0.3f);
        LoadingNow = false;
        Main.main.BlockedUITickCount = 0;
        Saindo = true;
    }

    private IEnumerator UpdateLabel()
    {
        while (true)
        {
            // With a 7-character word this shows 8, 9, 10 and then 7 characters, one step every
            // 0.1 seconds, so the dots appear one by one.
            label.maxVisibleCharacters = LoadingText.Length + 1;
            yield return new WaitForSeconds(0.1f);
            label.maxVisibleCharacters = LoadingText.Length + 2;
            yield return new WaitForSeconds(0.1f);
            label.maxVisibleCharacters = LoadingText.Length + 3;
            yield return new WaitForSeconds(0.1f);
            label.maxVisibleCharacters = LoadingText.Length;
            yield return new WaitForSeconds(0.1f);
        }
    }

    private void Update()
    {
        if (!LoadingNow)
        {
            gameObject.SetActive(false);
        }
        else
        {
            Main.main.SetBlockedUITickCount(0.2f);
        }

        // Ties the particle alpha to the overlay, at most 0.7, so the particles fade with it.
        ParticleSystem.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(1f, 1f, 1f, LoadingGroup.alpha * 0.7f));
    }
}
