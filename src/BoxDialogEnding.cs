/*
 * Reveals the label's text one character at a time over two seconds once the object starts.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

public class BoxDialogEnding : MonoBehaviour
{
    public TextMeshProUGUI label;
    void Start()
    {
        label.maxVisibleCharacters = 0;
        // The sine ease makes the reveal start and end slowly.
        DOTween.To(() => label.maxVisibleCharacters, x => label.maxVisibleCharacters = x, label.text.Length, 2f).SetEase(Ease.InOutSine);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
