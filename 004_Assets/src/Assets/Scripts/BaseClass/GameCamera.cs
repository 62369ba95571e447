/*
 * Each frame the camera eases toward a target point plus a fixed offset, using SmoothDamp. The
 * point comes from the follow transform when one is set, and otherwise from TarPos or LookAt;
 * LookAt jumps there at once.
 */
using UnityEngine;

namespace WelvaBex.Game.camera
{
    public class GameCamera : MonoBehaviour
	{
		[SerializeField]
		Transform m_target;
	    public float moveForward = 0;
		
		public Transform Follower{
			get{return m_target;}set{
				m_target = value;
				// With no follower the smoothing time becomes 0, so the camera closes on the last
				// point almost at once.
				moveSmoothTime = m_target == null ? 0 : 0.35f;
			}
		}
		public Vector3 cameraDistance = new Vector3(-1,1,0);
		public Vector3 cameraAngle = new Vector3(0,0,0);
        public float moveSmoothTime = 0.35f;
        private Vector3 m_moveVelocity = Vector3.zero;
        private Vector3 m_tarPos = new Vector3(0, 0, 0);

    	/// <summary>
	    /// 只有BOSS房间。
	    /// </summary>
	    public float canMoveRange = 1000;
		public Vector3 TarPos
	    {
	        get{return m_tarPos;}
	        // Clamps x and z to ±canMoveRange and leaves y alone: with 1000, (1500, 2, -1200)
	        // becomes (1000, 2, -1000). LateUpdate and LookAt write the field directly, without
	        // this clamp.
	        set
	        {
	            if (value.x > canMoveRange)
	            {
	                value.x = canMoveRange;
	            }
	            else if (value.x < -canMoveRange)
	            {
	                value.x = -canMoveRange;
	            }
	            if (value.z > canMoveRange)
	            {
	                value.z = canMoveRange;
	            }
	            else if(value.z < -canMoveRange)
	            {
	                value.z = -canMoveRange;
	            }
	            m_tarPos = value;
	        }
	    }

        protected void LateUpdate()
        {
            if (Time.timeScale == 0)
                return;
            if (m_target != null)
                m_tarPos = m_target.position;
			transform.rotation = Quaternion.Euler(cameraAngle);
            // The rotation is set first so that transform.forward already reflects cameraAngle
            // when the moveForward offset is added.
            transform.position = Vector3.SmoothDamp(transform.position, m_tarPos + cameraDistance + transform.forward * moveForward, ref m_moveVelocity, moveSmoothTime);
        }

		public void LookAt(Vector3 pos)
		{
			m_tarPos = pos;
			transform.rotation = Quaternion.Euler(cameraAngle);
			transform.position  = m_tarPos + cameraDistance + transform.forward * moveForward;
		}
		public void Shock(float v)
		{
		}
		
    }
}
