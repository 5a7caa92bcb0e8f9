// Stand-in for the iTween plug-in (stubs/iTween): FadeTo eases the alpha of an object's renderers (children too) to a target over "time" seconds.
using UnityEngine;
using System.Collections;

public class iTween : MonoBehaviour
{
	Renderer[] renderers;
	float[] fromAlpha;
	float toAlpha;
	float time;
	float elapsed;

	/// <summary>
	/// Args: "alpha" (or "amount") the final alpha, "time" the seconds the fade takes.
	/// </summary>
	public static void FadeTo (GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.toAlpha = (float)(args.ContainsKey ("alpha") ? args ["alpha"] : args ["amount"]);
		tween.time = (float)args ["time"];
		tween.renderers = target.GetComponentsInChildren<Renderer> ();
		tween.fromAlpha = new float[tween.renderers.Length];
		for (int i = 0; i < tween.renderers.Length; i++)
			tween.fromAlpha [i] = tween.renderers [i].material.color.a;
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		float t = time > 0 ? Mathf.Clamp01 (elapsed / time) : 1;
		for (int i = 0; i < renderers.Length; i++) {
			Color c = renderers [i].material.color;
			c.a = Mathf.Lerp (fromAlpha [i], toAlpha, t);
			renderers [i].material.color = c;
		}
		if (t >= 1)
			Destroy (this);
	}
}
