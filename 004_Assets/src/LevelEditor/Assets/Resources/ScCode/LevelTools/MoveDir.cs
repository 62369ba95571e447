/*
 * Follows a list of points. Assigning LvPath activates the GameObject and starts following, and
 * Update deactivates it once the working path list is empty. GetEndPoint reports whether that list
 * has run out.
 */
using UnityEngine;
using System.Collections.Generic;

public class MoveDir : MonoBehaviour
{

    List<Vector3> _lvPath;

    /// <summary>
    /// The setter runs SetPath. Assigning null or an empty list stops following but leaves the
    /// current working path as it was.
    /// </summary>
    public List<Vector3> LvPath
    {
        set
        {
            _lvPath = value;
            SetPath();
        }
        get { return _lvPath; }
    }

    public Vector3 NextPoint;

    List<Vector3> _movePath;
    List<Vector3> _arrivePath;
    bool _isStart;
    void Awake()
    {
        // Assigned to the field, not the property, so SetPath does not run here and following
        // stays off.
        _lvPath = new List<Vector3>();
        _movePath = new List<Vector3>();
        _arrivePath = new List<Vector3>();
        NextPoint = Vector3.zero;
        _isStart = false;
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (_isStart)
        {
            CheckNextPoint();
            SetDir(NextPoint);
            if (_movePath.Count == 0)
            {
                _isStart = false;
                gameObject.SetActive(false);
            }
        }

    }

    public void SetDir(Vector3 targetPos)
    {
    }

    //设置移动方向路径
    void SetPath()
    {
        if (LvPath == null || LvPath.Count == 0)
        {
            _isStart = false;
            return;
        }

        _isStart = true;
        // The working path is the same list object as LvPath, not a copy, so a change to one shows
        // in the other.
        _movePath = LvPath;
        this.gameObject.SetActive(true);
    }

    void CheckNextPoint()
    {
    }

    public bool GetEndPoint()
    {
        bool ret = false;
        if (_movePath.Count == 0)
        {
            ret = true;
        }
        else if (_movePath.Count > 0)
        {
            ret = false;
        }
        return ret;
    }
}
