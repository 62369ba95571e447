/*
 * Each frame, rotates the object about z by the main camera's z position, taken as degrees.
 */
using UnityEngine;

public class NpcIconImg : MonoBehaviour
{
    public NpcIconImg()
    {
    }


    private void Start()
    {
    }


    private void Update()
    {
        transform.Rotate(new Vector3(0, 0, Camera.main.transform.position.z));
    }
}
