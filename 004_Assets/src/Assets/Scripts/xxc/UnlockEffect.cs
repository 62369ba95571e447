/*
 * Plays a particle system, then spawns a copy of trueEffect as a sibling at this object's local
 * position and scale, and destroys itself one second later.
 */
using UnityEngine;

public class UnlockEffect : MonoBehaviour {
    public ParticleSystem obj1;
    public GameObject trueEffect;

	// Use this for initialization
	void Start () {

        trueEffect.gameObject.SetActive(false);
        obj1.gameObject.SetActive(true);
        obj1.Play(true);
        // Waits the particle duration plus 0.1 seconds; Invoke finds ShowTrue by name, so renaming
        // that method breaks the call.
        this.Invoke("ShowTrue",obj1.duration+0.1f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void ShowTrue()
    {
        GameObject trueEffectTemp = GameObject.Instantiate(trueEffect.gameObject) as GameObject;
        trueEffectTemp.gameObject.SetActive(true);
        trueEffectTemp.transform.parent=transform.parent;
        trueEffectTemp.transform.localScale = transform.localScale;
        trueEffectTemp.transform.localPosition = transform.localPosition;
        this.Invoke("Dismiss", 1f);
    }

    void Dismiss()
    {
        Destroy(this.gameObject);
    }
}
