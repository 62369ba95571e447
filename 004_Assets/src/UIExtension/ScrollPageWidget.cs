/*
 * Keeps a page number and a page count, and copies them onto an optional paged scroll view, a dot
 * indicator, previous and next buttons, and a "page / max" label. Changes come from the buttons,
 * from outside code or from the scroll view's own events. All of them pass through the Page and
 * MaxPage setters, which push the new value out once Awake has run.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ScrollPageWidget : MonoBehaviour
{
	/// <summary>
	/// Raised with (new page, old page) before _page changes, so handlers still read the old value
	/// through Page.
	/// </summary>
	public event Action<int, int> PageChangedEvent;
	public Button PrevButton = null;
	public Button NextButton = null;
	public Text PageLabel = null;
	public ScrollRectExtension ScrollViewExtension = null;
	public PointScrollIndicator Indicator = null;
	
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
			
			if(this.PageChangedEvent != null)
			{
				this.PageChangedEvent(value, _page);
			}

			_page = value;

			if(_initialized)
			{
				// Pushing into ScrollViewExtension can raise its PageChangedEvent back into
				// OnPageChangedEvent; that echo stops because _page already equals the value.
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
	
	void Awake()
	{
		_initialized = true;
		Clear();
	}

	void Start()
	{
		// The first Draw runs before subscribing, so pushing the starting values into the scroll
		// view cannot call back into this widget.
		Draw();
		if(ScrollViewExtension != null)
		{
			ScrollViewExtension.PageChangedEvent += OnPageChangedEvent;
			ScrollViewExtension.MaxPageChangedEvent += OnMaxPageChangedEvent;
		}
		if(PrevButton != null)
		{
			PrevButton.onClick.AddListener(OnClickPrevious);
		}
		if(NextButton != null)
		{
			NextButton.onClick.AddListener(OnClickNext);
		}
	}
	
	void OnDestroy()
	{
		if(ScrollViewExtension != null)
		{
			ScrollViewExtension.PageChangedEvent -= OnPageChangedEvent;
			ScrollViewExtension.MaxPageChangedEvent -= OnMaxPageChangedEvent;
		}
	}
	
	void Update()
	{
		if(_dirty)
		{
			_dirty = false;
			Draw();
		}
	}

	/// <summary>
	/// Several calls before the next frame collapse into one Draw in Update.
	/// </summary>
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
	
	private void SetPage(int value)
	{
		if(this.ScrollViewExtension != null)
		{
			this.ScrollViewExtension.Page = value;
		}
		if(this.Indicator != null)
		{
			this.Indicator.Page = value;
		}
		if(this.PrevButton != null)
		{
			// Example: page 3 of 3 shows Previous, hides Next and reads "3 / 3"; page 1 of 1 hides
			// both buttons.
			this.PrevButton.gameObject.SetActive(value > 1);
		}
		if(this.NextButton != null)
		{
			this.NextButton.gameObject.SetActive(value < _maxPage);
		}
		if(this.PageLabel != null)
		{
			this.PageLabel.text = string.Format("{0} / {1}", _page, _maxPage);
		}
	}
	
	private void SetMaxPage(int value)
	{
		if(this.ScrollViewExtension != null)
		{
			this.ScrollViewExtension.MaxPage = value;
		}
		if(this.Indicator != null)
		{
			this.Indicator.MaxPage = value;
		}
		if(this.NextButton != null)
		{
			// Uses the current _page, so lowering the count to or below it hides Next without
			// moving the page.
			this.NextButton.gameObject.SetActive(_page < value);
		}
		if(this.PageLabel != null)
		{
			this.PageLabel.text = string.Format("{0} / {1}", _page, _maxPage);
		}
	}
	
	private void OnPageChangedEvent(int i)
	{
		Page = i;
	}
	
	private void OnMaxPageChangedEvent(int i)
	{
		MaxPage = i;
	}
	
	public void OnClickPrevious()
	{
		if(this.Page <= 1)
		{
			return;
		}
		this.Page--;
	}
	
	public void OnClickNext()
	{
		if(this.Page >= this.MaxPage)
		{
			return;
		}
		this.Page++;
	}
}
