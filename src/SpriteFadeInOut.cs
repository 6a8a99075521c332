/*
 * Tweens Sprite's alpha over 0.5 s: FadeIn activates the object, fades to opaque, then calls back;
 * FadeOut fades to clear, then deactivates the object.
 */
using DG.Tweening;
using UnityEngine;

public class SpriteFadeInOut : MonoBehaviour
{
    public SpriteRenderer Sprite;

    public void FadeIn(TweenCallback _OnComplete)
    {
        gameObject.SetActive(true);
        DOTween.ToAlpha(() => Sprite.color, x => Sprite.color = x, 1f, 0.5f).OnComplete(_OnComplete);
    }

    public void FadeOut()
    {
        DOTween.ToAlpha(() => Sprite.color, x => Sprite.color = x, 0f, 0.5f).OnComplete(() => gameObject.SetActive(false));
    }
}
