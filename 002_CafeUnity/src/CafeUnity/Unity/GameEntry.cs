/*
 * Unity component whose Start and Update callbacks are empty, so it adds no behaviour.
 */
using UnityEngine;

namespace Cafe.Unity
{
    /// <summary>
    /// GameEntry
    /// </summary>
    public class GameEntry : MonoBehaviour
    {
        void Start()
        {        
        }

        void Update()
        {
        }
    }
}
