using UnityEngine;

public class AdsShow : MonoBehaviour {

    public int SequenceId = 0;

    void OnEnable()
    {
#if UNITY_WP8
        GSSdk.Instance.ShowSequence(SequenceId);
#endif
    }
}
