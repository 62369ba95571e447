/*
 * Pages a horizontal ScrollRect one mask width at a time by shifting the container's anchored x,
 * with the previous and next buttons moving one page right or left. Page position comes from the
 * container's x divided by the mask width, and the page count comes from the container width
 * divided by the mask width. Each move made through MoveToPage, JumpToPage, the buttons,
 * MoveToNext or MoveToPrevious ends by raising onMoveOver and then refreshing button visibility
 * from the scroll rect's normalized position. DefaultInit or Init must run first so that maskWidth
 * and the button listeners are set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


namespace Assets.Scripts.GUI.Common
{
    /// <summary>
    /// 不同的滚动容器
    /// </summary>
    public class PreNextScrollCtrl :  MonoBehaviour
    {
        /// <summary>
        /// Moves one page back; the init methods hide it, and updatePreNextBtn shows it again only
        /// once the view is scrolled past the left edge.
        /// </summary>
        public Button preBtn;
        public Button nextBtn;

        public ScrollRect scrollRect;
        public RectTransform container;
        /// <summary>
        /// Width of the scroll rect's own rect, used as the size of one page; it is read only in
        /// the init methods, so it does not follow later resizes.
        /// </summary>
        public float maskWidth;

        public void DefaultInit()
        {
            // Finds children by name under this object: the child called mask carries the
            // ScrollRect, and the child called container is the content that gets moved.
            this.preBtn = WelvaBex.U3DUtil.GetComponentByName<Button>(this.gameObject, "preBtn",true);
            this.nextBtn = WelvaBex.U3DUtil.GetComponentByName<Button>(this.gameObject, "nextBtn",true);
            this.scrollRect = WelvaBex.U3DUtil.GetComponentByName<ScrollRect>(this.gameObject, "mask",true);
            this.maskWidth = scrollRect.GetComponent<RectTransform>().rect.width;
            this.container = WelvaBex.U3DUtil.GetComponentByName<RectTransform>(this.gameObject, "container",true);

            // Previous starts hidden, and next keeps its scene state until updatePreNextBtn runs.
            this.preBtn.gameObject.SetActive(false);
            this.preBtn.onClick.AddListener(showPreItems);
            this.nextBtn.onClick.AddListener(showNextItems);
        }

        /// <summary>
        /// Same as DefaultInit, but relies on scrollRect, container and the buttons being assigned
        /// already, for example in the inspector; scrollRect must be set before this reads its
        /// RectTransform.
        /// </summary>
        public void Init()
        {
            this.maskWidth = scrollRect.GetComponent<RectTransform>().rect.width;

            this.preBtn.gameObject.SetActive(false);
            this.preBtn.onClick.AddListener(showPreItems);
            this.nextBtn.onClick.AddListener(showNextItems);
        }

        /// <summary>
        /// Only rebinds the scroll rect and container and rereads the page width; it adds no button
        /// listeners and leaves button visibility unchanged.
        /// </summary>
        public void Init(ScrollRect scrollRect, RectTransform container)
        {
            this.scrollRect = scrollRect;
            this.container = container;
            maskWidth = scrollRect.GetComponent<RectTransform>().rect.width;
        }

        public delegate void PageMoveOverDelegate();

        public event PageMoveOverDelegate onMoveOver = null;

        /// <summary>
        /// Animates by the page difference times maskWidth: going from page 1 to page 3 with a
        /// 400-wide mask gives dis = -(3-1)*400 = -800, which moves the content left. Asking for
        /// the current page still raises onMoveOver and refreshes the buttons, so callers always
        /// get the completion callback.
        /// </summary>
        public void MoveToPage(uint page)
        {
            float dis;
            uint index = this.PageIndex;
            if (page > index)
            {
                dis = -(page - index) * this.maskWidth;
                StartCoroutine(moveContainerBy(dis));
            }
            else if (page < index)
            {
                dis = (index - page) * this.maskWidth;
                StartCoroutine(moveContainerBy(dis));
            }
            else
            {
                if (this.onMoveOver != null)
                {
                    this.onMoveOver();
                }
                this.updatePreNextBtn();
            }
        }

        /// <summary>
        /// Places the container at once at page*maskWidth to the left, with no animation: page 2
        /// with width 400 gives x = -800.
        /// </summary>
        public void JumpToPage(uint page)
        {
            float pos = -((float)page * this.maskWidth);
            this.moveContainerTo(pos);
        }

        /// <summary>
        /// Does nothing when PageIndex is already the last whole page counted by TotalPages.
        /// </summary>
        public void MoveToNext()
        {
            if (IsLast == false)
            {
                this.showNextItems();
            }
        }

        public void MoveToPrevious()
        {
            if (IsFirst == false)
            {
                this.showPreItems();
            }
        }

        private void showPreItems()
        {
            this.StartCoroutine(moveContainerBy(this.maskWidth));
        }

        private void showNextItems()
        {
            this.StartCoroutine(moveContainerBy(-this.maskWidth));
        }

        /// <summary>
        /// Splits f into ten equal steps of f/10, one per WaitForSeconds(0.01f) frame wait; a 400
        /// page move shifts 40 per step and takes at least about a tenth of a second.
        /// </summary>
        private IEnumerator moveContainerBy(float f)
        {
            float dur = f / 10;
            for (int i = 0; i < 10; i++)
            {
                // Stops early once the scroll rect reports the right end (when moving left) or the
                // left end (when moving right), so a move near an edge can fall short of a full
                // page; the completion callback below still fires.
                if (f < 0 && scrollRect.horizontalNormalizedPosition >= 1)
                {
                    break;
                }
                if (f > 0 && scrollRect.horizontalNormalizedPosition <= 0)
                {
                    break;
                }
                this.container.anchoredPosition = new Vector2(container.anchoredPosition.x + dur, container.anchoredPosition.y);
                yield return new WaitForSeconds(0.01f);
            }
            if (this.onMoveOver != null)
            {
                this.onMoveOver();
            }
            this.updatePreNextBtn();
        }

        private void moveContainerTo(float value)
        {
            this.container.anchoredPosition = new Vector2(value, container.anchoredPosition.y);
            if (this.onMoveOver != null)
            {
                this.onMoveOver();
            }
            this.updatePreNextBtn();
        }

        /// <summary>
        /// Scrolls to the left end through the scroll rect itself and refreshes the buttons, but
        /// does not raise onMoveOver.
        /// </summary>
        public void resetToLeft()
        {
            scrollRect.horizontalNormalizedPosition = 0;
            this.updatePreNextBtn();
        }

        public void updatePreNextBtn()
        {
            // When the content fits inside the mask there is nothing to page, so both buttons
            // hide; otherwise the 0.01 and 0.99 margins hide a button once the view is within 1%
            // of that edge.
            if (this.container.rect.width <= this.maskWidth)
            {
                if (this.preBtn != null)
                {
                    this.preBtn.gameObject.SetActive(false);
                }

                if (this.nextBtn != null)
                {
                    this.nextBtn.gameObject.SetActive(false);
                }
            }
            else
            {
                if (this.preBtn != null)
                {
                    this.preBtn.gameObject.SetActive(scrollRect.horizontalNormalizedPosition > 0.01f);
                }

                if (this.nextBtn != null)
                {
                    this.nextBtn.gameObject.SetActive(scrollRect.horizontalNormalizedPosition < 0.99f);
                }
            }
        }

        /// <summary>
        /// Rounds |x| up, divides by maskWidth and truncates. With width 400, x = -799.4 gives
        /// 800/400 = 2, while x = -799 gives 799/400, which truncates to 1. The sign is dropped, so
        /// a positive x reads as the same page as its negative.
        /// </summary>
        public uint PageIndex
        {
            get
            {
                double absX = System.Math.Ceiling(System.Math.Abs(this.container.anchoredPosition.x));
                double page = absX / this.maskWidth;
                return (uint)page;
            }
        }

        public uint TotalPages
        {
            get
            {
                // Truncates, so a 1000-wide container under a 400 mask counts as 2 pages and
                // ignores the partial third.
                float page = this.container.rect.width / this.maskWidth;
                return (uint)page;
            }
        }

        public bool IsFirst
        {
            get
            {
                return PageIndex == 0;
            }
        }

        public bool IsLast
        {
            get
            {
                return PageIndex == TotalPages - 1;
            }
        }

        /// <summary>
        /// Drops all onMoveOver subscribers when the object is destroyed.
        /// </summary>
        void OnDestroy()
        {
            onMoveOver = null;
        }
    }
}
