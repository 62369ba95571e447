/*
 * Counts DelayTime down from Start, which copies it, so it must be set before Start runs. When the
 * count reaches zero, IsArrival becomes true and the component destroys itself.
 */
using UnityEngine;

public class TriggerDelayTime : MonoBehaviour {

    private bool _isArrival = false;
    private float _delayTime;
    public float DelayTime { get; set; }
    public bool IsArrival { get{ return _isArrival; } }
	void Start () {
        _delayTime = DelayTime;
        _isArrival = false;
	}

	// Update is called once per frame
	void Update () {
        _delayTime -= Time.deltaTime;
        if (_delayTime <= 0)
        {
            _isArrival = true;
            Destroy(this);
        }
	}
}
