/*
 * Shows a countdown on the Text of the same object. After delayTime it ticks countTime down about
 * once a second, showing each value below 10 while its scale eases from myScale to 1; then it
 * hides the text and starts draining limitTime. InitData runs in Awake, sets the defaults and
 * finds the Text, so Start can use them.
 */
using UnityEngine;
using UnityEngine.UI;
using WelvaBex.Login;
using Cafe.RoleScene;
using BarrageTool;


public class TimerControl : MonoBehaviour {
    [HideInInspector]
    public Text TimerText;

    [HideInInspector]
    public int countTime;

    [HideInInspector]
    public float delayTime;

    [HideInInspector]
    public float myScale;

    [HideInInspector]
    public float limitTime;

    const float target = 1.0f;
    private float _timer = 0;
    private float scale = 0;
    private float speed = 0;
    private bool isAdd = false;
    private bool isStart = false;


    void Awake()
    {
        InitData();
    }
	// Use this for initialization
	void Start () {

        scale = myScale;

        TimerText.text = countTime.ToString();

        TimerText.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {


        delayTime -= Time.deltaTime;
        if (delayTime <= 0)
        {
            // A tick needs _timer to pass 1 second. With the default 5 the shown values are 4, 3,
            // 2 and 1, and the tick to 0 hides the text.
            if (_timer > target)
            {
                _timer = 0;

                countTime--;
                // A count of 11 or more also hides the text and starts the limit at the first
                // tick, since the decremented value is still 10 or more.
                if (countTime <= 0 || countTime >= 10)
                {
                    TimerText.enabled = false;
                    isStart = true;
                }
                else
                {
                    TimerText.enabled = true;
                    scale = myScale;
                    speed = 0;
                    TimerText.text = countTime.ToString();
                }


            }
            else
            {
                _timer += Time.deltaTime;
            }
            // Resetting speed to 0 on each tick restarts the 0.1-second ease from myScale.
            scale = Mathf.SmoothDamp(scale, 1, ref speed, 0.1f);

            TimerText.transform.localScale = new Vector3(scale, scale, 1);
        }

        if (isStart)
        {
            limitTime -= Time.deltaTime;
            if (limitTime <= 0)
            {
                //游戏失败

            }
            if (!isAdd)
            {
                isAdd = true;
            }

        }
	}

    void OnDestory()
    {
        InitData();
    }

    public void InitData()
    {
        countTime = 5;
        delayTime = 0.5f;
        myScale = 10;
        _timer = 0;
        scale = 0;
        speed = 0;
        isAdd = false;
        isStart = false;

        limitTime = 200;

        TimerText = gameObject.GetComponent<Text>();
    }
}
