/*
 * Destroys its object after a delay in scaled seconds and, when asked, first puts a new Token
 * under the same parent at the same position, its type parsed from SpawnAoMorrer and its object
 * named by it.
 */
using System;
using System.Collections;
using UnityEngine;

public class Token : MonoBehaviour
{
    public TipoToken Tipo;
    /// <summary>
    /// Name of the TipoToken spawned in this token's place when it dies.
    /// </summary>
    public string SpawnAoMorrer = string.Empty;

    public void Mata(float _Delay, bool _Spawn)
    {
        StartCoroutine(MataNow(_Delay, _Spawn));
    }

    private IEnumerator MataNow(float _Delay, bool _Spawn)
    {
        yield return new WaitForSeconds(_Delay);
        TipoToken tipo;
        // An empty or unparsable name spawns nothing.
        if (_Spawn && Enum.TryParse(SpawnAoMorrer, out tipo))
        {
            Token token = new GameObject(SpawnAoMorrer).AddComponent<Token>();
            token.Tipo = tipo;
            token.transform.SetParent(transform.parent);
            token.transform.position = transform.position;
        }
        Destroy(gameObject);
    }
}
