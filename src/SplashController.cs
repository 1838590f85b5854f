/*
 * Fades the company splash out after a third of TimeToWait, then loads NextSceneLevel at
 * TimeToWait; with 6 seconds, the fade begins at 2.
 */
using UnityEngine;

public class SplashController : MonoBehaviour 
{
    public GameObject CompanySplash;
    public string NextSceneLevel;

    public float TimeToWait;

    void Start ()
    {
        Invoke("HideCompanySplash", TimeToWait / 3);
        Invoke("ChangeScene", TimeToWait);
    }

    void HideCompanySplash ()
    {
        TweenAlpha.Begin(CompanySplash, 0.5f, 0);
    }

    void ChangeScene ()
    {
        Application.LoadLevel(NextSceneLevel);

    }
}
