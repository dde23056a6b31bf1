using System.Collections;
using UnityEngine;

/// <summary>
/// Fades a dead model out over the given seconds; a model taken again from the pool is shown whole.
/// </summary>
public class FadeModel : MonoBehaviour
{
    public void Hidden(float seconds)
    {
        StartCoroutine(Fade(seconds));
    }

    private IEnumerator Fade(float seconds)
    {
        Renderer[] renderers = GetComponentsInChildren<Renderer>();
        float elapsed = 0;
        while (elapsed < seconds)
        {
            elapsed += Time.deltaTime;
            SetAlpha(renderers, 1 - Mathf.Clamp01(elapsed / seconds));
            yield return null;
        }
    }

    void OnEnable()
    {
        SetAlpha(GetComponentsInChildren<Renderer>(), 1);
    }

    private static void SetAlpha(Renderer[] renderers, float alpha)
    {
        for (int i = 0; i < renderers.Length; i++)
        {
            Color color = renderers[i].material.color;
            color.a = alpha;
            renderers[i].material.color = color;
        }
    }
}
