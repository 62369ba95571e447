/*
 * Counts down a timer shown on a TextMesh, spins the first child, and destroys itself once the
 * count passes zero. While the player stands within 1.5 units, it keeps a camera filter active.
 */
using UnityEngine;

public class AlertEffect : MonoBehaviour
{
    private Entity owner;
    private Transform runObj;
    private TextMesh text;
    float times = 10f;
    // Use this for initialization
    void Start()

    {
        runObj = this.transform.GetChild(0);
        text = this.transform.GetComponentInChildren<TextMesh>();
    }
    public void setEffect(float _times, Entity _owner)
    {
        times = _times;
        owner = _owner;
    }
    // Update is called once per frame
    void Update()
    {
        times -= Time.deltaTime;

        if (times < 0f)
        {
            GameObject.Destroy(gameObject);
        }
        // Distance is measured in x and y only.
        if (Vector2.Distance(transform.position, Player.Current.transform.position) < 1.5f)
        {
            Player.Current.cameraCom.KeepEffect(typeof(CameraFilterPack_AAA_SuperHexagon));
        }
            // Shows whole seconds and the first decimal, truncated: 3.47 shows "3.4".
            text.text = Mathf.FloorToInt(times) + "." + Mathf.FloorToInt(times * 10) % 10;
        runObj.transform.localEulerAngles += new Vector3(0, 0, -270) * Time.deltaTime;
    }
}
