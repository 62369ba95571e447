/*
 * Calls MgrIniter.Setup once, when this Unity behaviour first starts.
 */
using UnityEngine;
using WelvaBex.Managers;

namespace WelvaBex
{
    public class GameEnter : MonoBehaviour
    {
        // Use this for initialization
        void Start()
        {
            MgrIniter.Setup();

        }

    }
}
