/*
 * Once the linked enemy's Health reaches 0, flickers this renderer's _Shininess for about
 * timeShowingEffect seconds, then stops the flicker and sets it to 1.
 */
using UnityEngine;
using System.Collections;

public class RedDogExplotion : MonoBehaviour {

    public EnemyBehavoiur enemy;
    public float timeShowingEffect;
    float value = 0f;
    float time = 0;
    bool activate = true;

    #region Main Functions
    void Update()
    {
        // Health is read from the EnemyBehavoiur on the enemy's own object.
        if (enemy.transform.GetComponent<EnemyBehavoiur>().Health <= 0)
        {
            EffectTimer();
            if (activate)
            {
                // Starts a new coroutine every frame while active. Each one waits 0.1 s, then
                // writes one shininess value. Started by name, so StopCoroutine below stops them.
                StartCoroutine("ShowExplotionEffect");
            }
            else
            {
                StopCoroutine("ShowExplotionEffect");
                DisableShininessEffect();
            }
        }
    }

    void EffectTimer()
    {
        // time grows until it passes timeShowingEffect. activate then stays false, so every later
        // frame stops the coroutines and resets shininess.
        if (time <= timeShowingEffect)
        {
            time += Time.deltaTime;
        }
        else
        {
            activate = false;
        }
    }

    IEnumerator ShowExplotionEffect()
    {
        yield return new WaitForSeconds(.1f);

        float shininess = GetComponent<Renderer>().material.GetFloat("_Shininess");

        // PingPong ramps from 0 to 1 and back every 2 s; at a Time.time of 1.3 it gives 0.7.
        value = Mathf.PingPong(Time.time, 1f);

        GetComponent<Renderer>().material.SetFloat("_Shininess", value);
    }

    void DisableShininessEffect()
    {
        float shininess = GetComponent<Renderer>().material.GetFloat("_Shininess");

        GetComponent<Renderer>().material.SetFloat("_Shininess", 1f);
    }
    #endregion
}
