using UnityEngine;

public class LevelTimeDown : MonoBehaviour
{
    public bool isOver = false;
    float timer = 3f;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        timer -= Time.deltaTime;

        if(timer <= 0)
        {
            isOver = true;
            timer = 3;
            return;
        }
        
    }
}
