/*
 * Two glow states; Indo is first and so the default value.
 */
using UnityEngine;

public enum GlowStatus
{
    Indo,
    Vindo
}
