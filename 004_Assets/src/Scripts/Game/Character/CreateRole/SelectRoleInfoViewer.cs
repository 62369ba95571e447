/*
 * Empty component that adds no state or behavior of its own.
 */
using UnityEngine;

namespace WelvaBex.Character.CreateRole
{
    public class SelectRoleInfoViewer : MonoBehaviour
    {
    }
}
