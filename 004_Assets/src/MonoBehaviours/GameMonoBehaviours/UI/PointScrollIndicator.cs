/*
 * Drives a row of toggles as a page indicator, switching on the toggle whose position matches the
 * current page. Page and MaxPage store their values but redraw at once only after Awake has run.
 * Start draws the current state, and Invalidate defers a redraw to the next Update.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PointScrollIndicator : MonoBehaviour, IPointerClickHandler
{
	public Toggle[] StarImages = null;
	public GameObject IndicatorImagePrototype = null;
	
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
				SetMaxPage(_maxPage);
			}
		}
	}
	#endregion

	public PointScrollIndicator()
	{
		Clear();
	}
	
	#region MonoBehaviour Got Callback
	void Awake()
	{
		_initialized = true;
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
	
	public void Clear()
	{
		_page = 1;
		_maxPage = 1;
		_dirty = false;
		Draw();
	}
	
	public void OnPointerClick (PointerEventData eventData)
	{
	}
	#endregion
	
	public void Invalidate()
	{
		_dirty = true;
	}
	
	private void Draw()
	{
		SetMaxPage(_maxPage);
		SetPage(_page);
	}
	
	/// <summary>
	/// Ignores its argument. When IndicatorImagePrototype is assigned, it walks every toggle,
	/// switching on only the one at index _page - 1 and all others off.
	/// </summary>
	public void SetMaxPage(int max)
	{
		if(IndicatorImagePrototype != null)
		{
			for(int ndx = 0; ndx < StarImages.Length; ++ndx) {
				StarImages[ndx].isOn = (ndx + 1) == _page;
			}
			
		}
	}
	
	public void SetPage(int curPage)
	{
		// Pages are 1-based, so page 3 maps to StarImages[2]. An out-of-range page changes
		// nothing, and toggles for other pages are left as they are.
		int ndx = curPage - 1;
		if(StarImages != null
		   && 0 <= ndx && ndx < StarImages.Length)
		{
			StarImages[ndx].isOn = (curPage == _page);
		}
	}
	
}
