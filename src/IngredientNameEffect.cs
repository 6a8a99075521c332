/*
 * Reveals the label's text character by character whenever the component is enabled.
 */
using UnityEngine;
using TMPro;
using ArabicSupport;
using DG.Tweening;

public class IngredientNameEffect : MonoBehaviour
{
    public TextMeshProUGUI label;
    private void Start()
    {
    }
    private void OnEnable()
    {
        label.maxVisibleCharacters = 0;
        // Tweens the visible count to the full length over 0.5 seconds, easing at both ends.
        DOTween.To(() => label.maxVisibleCharacters, x => label.maxVisibleCharacters = x, label.text.Length, 0.5f).SetEase(Ease.InOutSine);
    }
    private void Update()
    {
    }
}
