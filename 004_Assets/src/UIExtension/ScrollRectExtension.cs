/*
 * Adds page snapping to a horizontal ScrollRect, where each page is one viewport width and page N
 * sits at content x = -(N-1) × width. Setting Page tweens the content there and raises
 * PageChangedEvent. Releasing a drag picks the nearest page, tweens to it and raises the event
 * itself.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using Cafe;

[RequireComponent(typeof(ScrollRect))]
public class ScrollRectExtension : MonoBehaviour, IBeginDragHandler , IEndDragHandler
{
	public event Action<int> PageChangedEvent;
	public event Action<int> MaxPageChangedEvent;

	private ScrollRect _target = null;
	private Vector3 _endPoint;
	private bool _dirty = false;
	private bool _initialized = false;
	private int _page = 1;
	private int _maxPage = 1;
	
	#region Proprieties
	public int Page
	{
		get
		{
			return _page;
		}
		set
		{
			if(_page == value)
			{
				return;
			}
			
			_page = value;
			
			if(_initialized)
			{
				SetPage(_page);
				if(PageChangedEvent != null)
				{
					PageChangedEvent(_page);
				}
			}
		}
	}
	
	
	public int MaxPage
	{
		get
		{
			return _maxPage;
		}
		set
		{
			if(_maxPage == value)
			{
				return;
			}
			
			_maxPage = value;
			
			if(_initialized)
			{
				if(MaxPageChangedEvent != null)
				{
					MaxPageChangedEvent(_maxPage);
				}
				SetMaxPage(_maxPage);
			}
		}
	}
	#endregion
	
	void Awake()
	{
		_initialized = true;
		_target = GetComponent<ScrollRect>();
		Clear();
	}
	
	void Start()
	{
		Draw();
	}	
	
	void Update()
	{
		if(_dirty)
		{
			_dirty = false;
			Draw();
		}
	}

	public void Invalidate()
	{
		_dirty = true;
	}
	
	private void Draw()
	{
		SetMaxPage(_maxPage);
		SetPage(_page);
	}
	
	public void Clear()
	{
		_page = 1;
		_maxPage = 1;
		Draw();
	}

    #region IDragHandler implementation

    public void OnBeginDrag (PointerEventData eventData)
    {
    }


    public void OnEndDrag (PointerEventData eventData)
    {
		_endPoint = _target.content.localPosition;
		float x = _endPoint.x;
		// The content's parent rect gives the width of one page.
		float w = (_target.content.parent as RectTransform).rect.width;
		int newPage = 1;
		for(int i = 0; i < MaxPage; i++)
		{//计算当前Content距离世界坐标(0,0,0)最近的pos
			// Example: with w = 400 and x = -450, i = 0 fails (450) but i = 1 passes (50 < 200),
			// giving page 2 and a tween to -400; newPage stays 1 when no slot lies within half a
			// width.
			if(Mathf.Abs(-x - w * i) < w/2)
			{
				Log.Debug(string.Format("OnEndDrag {0}",i));
				newPage = i+1;
				break;
			}
		}
		LeanTween.moveLocalX(_target.content.gameObject,-(newPage - 1) * w,0.2f);
        if(newPage != _page)
        {
            // Writes the field rather than Page, because the setter would start a second tween
            // through SetPage.
            _page = newPage;
            if(PageChangedEvent != null)
            {
                PageChangedEvent(newPage);
            }
        }
    }

    #endregion

    private void SetPage(int newPage)
	{
		float w = (_target.content.parent as RectTransform).rect.width;
		LeanTween.moveLocalX(_target.content.gameObject,-(newPage - 1)*w,0.2f);
	}
	
	private void SetMaxPage(int newMaxPage)
	{
	}
}
