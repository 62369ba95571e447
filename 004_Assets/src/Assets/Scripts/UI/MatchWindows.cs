/*
 * Drives a pre-match lobby window with three tabs: a scrolling hero carousel, a skin carousel for
 * the chosen hero, and a bag page where up to three backpack goods are picked to carry. initUI
 * looks up the widgets and runs patchInfo, which must come before MakeButton because it assigns
 * friendAdd. It then listens for MatchInfo events, so each event redraws the party slots and
 * switches the start button between ready and cancel. update reads the carousel's current page
 * every frame to keep heroId or heroSkinId and the name label in step, and scales items by their
 * distance from the centre. Pressing start sends the chosen hero, skin and carried items before a
 * ready request, and a friends panel sends invites.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.UI;
using Landemex.UI;
using Cafe;
using Cafe.Model;
using Cafe.Model.Inventory;
using Cafe.NetPacket;

namespace Landemex.UI
{
	public class MatchWindows : UIBaseWindow
	{
		private Button Close;
		private Button Start;

		private Text StartText;
		private Button Role;
		private Button Skin;
		private Button Bag;

		private Text GameName;

		private GameObject PlayerList;

		private GameObject bags;

		//名字
		private Text SelectName;
		//房子
		private GameObject House;
		//bagslist
		private GameObject BagList;

		private RectTransform playContent;

		private ScrollRect playScroll;

		private Text level;

		/// <summary>
		/// 1-based position in heroList (carousel page index + 1), not an id read from the hero
		/// data; OpenPlayerPage and update both rely on this mapping.
		/// </summary>
		private int heroId=1;
		/// <summary>
		/// Per-item carry cap, read from the player's bag level each time the bag page opens and
		/// used by GetMaxCount.
		/// </summary>
		private int bagLevel = 1;
		//背包格子
		//0玩家选择 1皮肤选择 2道具选择
		private int selectType =0;

		//ID
		private HeroSkin SelectSkin;
		/// <summary>
		/// Chosen skin, updated by update while the skin tab is open; StartClick2 replaces it with
		/// the hero's last skin if it does not belong to heroId.
		/// </summary>
		private Cafe.Model.HeroSkinID heroSkinId;

		
		//玩家皮肤初始化
		private const float playerSkinWight= 200.0f;

		/// <summary>
		/// Carousel component added in initUI; update reads its currentPage every frame.
		/// </summary>
		private UUICenterOnChild centerComp;

		//背包物品ID 
		private int BagSelectId=1;
		private List<itemMap> itemList = new List<itemMap>();

		/// <summary>
		/// Items chosen to carry, at most three entries with one per prototype, each count capped
		/// by GetMaxCount; drawn by MakeSelectItem and packed into the start requests.
		/// </summary>
		private List<itemMap> bagIList = new List<itemMap> ();

		/// <summary>
		/// Heroes shown in the hero carousel, in page order; heroes without a skin prototype are
		/// left out.
		/// </summary>
		private List<Cafe.Model.Hero> heroList = new List<Cafe.Model.Hero>();
		/// <summary>
		/// Skins of the current hero in skin-carousel page order; update indexes it by page.
		/// </summary>
		private List<Cafe.Model.HeroSkin> heroSkinList = new List<Cafe.Model.HeroSkin>();
		/// <summary>
		/// Images of the carousel items on the current tab, rescaled and faded by setImageSize.
		/// </summary>
		private List<Image> playSkinItem = new List<Image>();
		/// <summary>
		/// Slot objects of the active party layout, refilled by patchInfo on each call.
		/// </summary>
		private List<GameObject> playerInfoList = new List<GameObject>();

		//好友添加
		private GameObject friendList;

		private Button friendAdd;

		private GameObject friends;

		private Button CloseFriends;

		private GameObject friendCenter;

		public MatchWindows()
		{
		}

		public override void InitWindow()
		{
			base.InitWindow();

			doInitWindow(ResId.mk(2, 2, 6));
		}

		protected override void initUI()
		{
			base.initUI();
		
			Start = window.GetObjByPath("Start").GetComponent<Button>();
			StartText = window.GetObjByPath ("Start/raddy").GetComponent<Text>();
			Role = window.GetObjByPath("R/Role").GetComponent<Button>();
			Skin = window.GetObjByPath("R/Skin").GetComponent<Button>();
			Bag = window.GetObjByPath("R/Bag").GetComponent<Button>();

			GameName = window.GetObjByPath("Title/GameName").GetComponent<Text>();

			PlayerList = window.GetObjByPath("PlayerList");

			SelectName = window.GetObjByPath("PlayerList/SelectName").GetComponent<Text>();

			House = window.GetObjByPath("bags/House");

			BagList = window.GetObjByPath("bags/BagList");
		
			level= window.GetObjByPath("bags/level").GetComponent<Text>();

			bags = window.GetObjByPath("bags");

			playScroll = PlayerList.GetComponent<ScrollRect>();

			playContent = window.GetObjByPath("PlayerList/Viewport/Content").GetComponent<RectTransform>();



			// Carousel component is attached at runtime and pointed at the scroll content below.
			centerComp = PlayerList.AddComponent<UUICenterOnChild>();
			centerComp.scrollSpeed = 9.0f;
			centerComp.uUIGrid = playScroll.content;
			centerComp.uUIGrid = playContent;
			// patchInfo assigns friendAdd, which MakeButton wires below, so this call has to come
			// first.
			patchInfo ();
			//好友添加
			friends = window.GetObjByPath("friends");
		
			CloseFriends = window.GetObjByPath("friends/bgButton").GetComponent<Button>();

			friendCenter = window.GetObjByPath("friends/playList/v/c").gameObject;

			MakeButton();
			patchInfo ();
			// Each MatchInfo event reruns patchInfo so party slots and the start button follow the
			// match state.
			GameEvent.Listen(EventID.MatchInfo, RefMatchInfo); 

			// Friend list is requested once at init; RefreshFriendList reads the result from
			// FriendSystem later.
			GameSystem.Singleton<NetSystem>.Current.Send(new get_friend_list_req());

		}

		private void MakeButton()
		{
			// Initial handler only; patchInfo replaces Start's listeners whenever it finds the
			// local player in the match.
			Start.onClick.AddListener(StartClick2);
			Role.onClick.AddListener(OpenPlayerPage);
			Skin.onClick.AddListener(OpenSkinSetPage);
			Bag.onClick.AddListener(OpenBagsPage);
			friendAdd.onClick.AddListener (OpenFriends);
			CloseFriends.onClick.AddListener (HideFriends);
		}

		/// <summary>
		/// Hides all three party layouts, shows the one chosen by match mode, then fills its slots
		/// from the match players and sets up the start button for the local player.
		/// </summary>
		private void patchInfo(){
			MatchInfo matchInfo = GameSystem.Singleton<MatchSystem>.Current.GetInfo ();
			MatchPlayer[] players = GameSystem.Singleton<MatchSystem>.Current.GetPlayers ();
			window.GetObjByPath ("FriendList/F3").SetActive (false);
			window.GetObjByPath ("FriendList/F5").SetActive (false);
			window.GetObjByPath ("FriendList/F6").SetActive (false);
			// Mode 101 gives "F6", 102 gives "F5", any other mode gives "F3".
			string num = "F" + GetFriendMode ((int)matchInfo.Mode);
			friendList = window.GetObjByPath ("FriendList/" + num);
			friendAdd = window.GetObjByPath ("FriendList/" + num + "/Friend").GetComponent<Button> ();
			Transform icons = window.GetObjByPath ("FriendList/" + num + "/c/icons").transform;
			playerInfoList.Clear ();
			for (int i = 0; i < icons.childCount; i++) {
				playerInfoList.Add (icons.GetChild(i).gameObject);
			}

			friendList.SetActive (true);
			for (int i = 0; i < playerInfoList.Count; i++) {
				var image = playerInfoList [i].transform.Find ("hd").GetComponent<Image> ();
				var Check = playerInfoList [i].transform.Find ("c");
				// Slots past the number of players are drawn as empty: white tint, check hidden.
				if (i < players.Length) {
					image.color = new Color (1, 0, 0);
					Check.gameObject.SetActive (players[i].State==Cafe.Model.MatchPlayer.STATE.READYGO||players[i].State==Cafe.Model.MatchPlayer.STATE.MATCHING );
					StartText.gameObject.SetActive (false);
					if (players [i].RoleId == RoleSystem.MyId) {
						// NONE or PREPARE shows the ready button wired to StartClick2; other
						// states show the cancel button. RemoveAllListeners keeps a single handler
						// across repeated calls.
						if (players [i].State == Cafe.Model.MatchPlayer.STATE.NONE||players [i].State == Cafe.Model.MatchPlayer.STATE.PREPARE) {
							Start.image.sprite =SingletonMono<ResManager>.Current.LoadSprite (ResId.mk (4, 26, 33));
							Start.transform.GetChild (0).GetComponent<Image>().sprite = SingletonMono<ResManager>.Current.LoadSprite (ResId.mk (4, 26, 34));
							Start.transform.GetChild (0).GetComponent<Image>().SetNativeSize();
							Start.onClick.RemoveAllListeners ();
							Start.onClick.AddListener (StartClick2);
						} else {
							Start.image.sprite =SingletonMono<ResManager>.Current.LoadSprite (ResId.mk (4, 26, 32));
							Start.transform.GetChild (0).GetComponent<Image>().sprite = SingletonMono<ResManager>.Current.LoadSprite (ResId.mk (4, 26, 35));
							Start.transform.GetChild (0).GetComponent<Image>().SetNativeSize();
							if (players [i].State == Cafe.Model.MatchPlayer.STATE.READYGO||players [i].State == Cafe.Model.MatchPlayer.STATE.MATCHING ) {
								StartText.gameObject.SetActive (true);
							}
							Start.onClick.RemoveAllListeners ();
							Start.onClick.AddListener (CancelMatch);
						}
					}

				} else {
					image.color = new Color (1, 1, 1);
					Check.gameObject.SetActive (false);
				}
			}			
		}

		/// <summary>
		/// Treats the mode as a level type id and shows that level type's name as the title.
		/// </summary>
		public void SetTitleByMode(uint mode){
			LevelType levelT = GameSystem.Singleton<LevelSystem>.Current.GetLevelTypeprototype ((LevelTypeID)(int)mode);
			GameName.text = levelT.Name;
		}



		protected override void onOpen()
		{
			base.onOpen();
			//切换到玩家页面
			OpenPlayerPage();
		}

		protected  override void onClose()
		{
			base.onClose();

		}

		//负责person按钮的逻辑
		private void OpenPlayerPage(){
			//退出背包
			bags.SetActive(false);
			//切换
			PlayerList.SetActive (true);

			// The content is cleared and rebuilt on every tab switch, so items never pile up.
			FunctionExtra.ClearChild (playContent.transform);
			Cafe.Model.Hero[] heroList= GameSystem.Singleton<HeroSystem>.Current.GetHeroInfos();
			//初始化英雄
			float width = 800.0f;
			this.heroList.Clear();
			this.playSkinItem.Clear();
			foreach (Hero hero in heroList) {
				HeroSkin  heroSkin= GameSystem.Singleton<SkinSystem>.Current.GetSkinPrototype((HeroSkinID)hero.Skin);
				// Skipped heroes get no page and are not added to heroList, so page index and list
				// index stay aligned.
				if (heroSkin == null) {
					continue;
				}
				GameObject playItem = SingletonMono<ResManager>.Current.LoadPrefab(ResId.mk(2, 1, 7));
				this.heroList.Add (hero);
				playItem.GetComponent<Image>().sprite= SingletonMono<ResManager>.Current.LoadAsset<Sprite>
					(ResId.ParseOne(heroSkin.Icon));
				// The sprite is set on the loaded prefab before instantiating, so the copy carries
				// the icon.
				GameObject item= UnityEngine.Object.Instantiate (playItem);
				FunctionExtra.AddChildAndReset(playContent, item);

				playSkinItem.Add(item.GetComponent<Image>());
				width+=playerSkinWight;

			}
			playContent.sizeDelta = new Vector2(width,350);
			centerComp.InitPageArray();

			// Restores the carousel to the stored hero; heroList must hold at least heroId entries
			// for the name lookup below.
			centerComp.currentPage = heroId-1;
			centerComp.SetPosNow();
			SelectName.text = this.heroList[heroId-1].Name;
			// Type 0 makes update track hero pages.
			selectType = 0;
		}

		//负责Skin按钮的逻辑
		private void OpenSkinSetPage(){
			//退出背包
			bags.SetActive(false);
			//切换关卡
			PlayerList.SetActive (true);
			FunctionExtra.ClearChild (playContent.transform);
			//获取当前英雄的所有皮肤
			HeroSkin[] heroSkins= GameSystem.Singleton<SkinSystem>.Current.GetSkinByHero(heroId);
			//初始化英雄
			float width=800.0f;
			this.heroSkinList.Clear();
			this.playSkinItem.Clear();
			foreach (HeroSkin heroSkin in heroSkins) {
				GameObject playItem = SingletonMono<ResManager>.Current.LoadPrefab(ResId.mk(2, 1, 7));
				this.heroSkinList.Add (heroSkin);
				playItem.GetComponent<Image>().sprite= SingletonMono<ResManager>.Current.LoadAsset<Sprite>
					(ResId.ParseOne(heroSkin.Icon));
				GameObject item= UnityEngine.Object.Instantiate (playItem);
				FunctionExtra.AddChildAndReset(playContent, item);

				playSkinItem.Add(item.GetComponent<Image>());
				width+=playerSkinWight;

			}
			playContent.sizeDelta = new Vector2(width,350);
			centerComp.InitPageArray();
			// Finds the stored skin in this hero's list so the carousel reopens on it.
			int index = heroSkins.ToList ().FindIndex (x => x.Id == heroSkinId);
			centerComp.currentPage = index>=0?index:9;
			centerComp.SetPosNow();
			selectType = 1;
		}

		//负责Bag按钮的逻辑
		private void OpenBagsPage(){
			bags.SetActive(true);
			//切换关卡
			PlayerList.SetActive (false);
			//更新bag

			bagLevel = (int)((Cafe.Model.RoleAttrSet)(Cafe.RoleSystem.Myself())).BagLevel;

			level.text="lv:"+bagLevel;

			FunctionExtra.ClearChild(House.transform);

			Backpack backpack = InventorySystem.GetBackpack();
				
			List<Item> items = backpack.GetItems(Backpack.Filter.Goods);

			foreach (Item item in items ) {
				GameObject go= UnityEngine.Object.Instantiate( SingletonMono<ResManager>.Current.LoadPrefab(ResId.mk(2, 1, 6)));
				FunctionExtra.AddChildAndReset(House.transform, go);
				var icon = go.transform.Find("icon").gameObject;

				go.transform.Find ("del").gameObject.SetActive (false);

				ItemPrototype it = InventorySystem.GetItemPrototype(item.ProtoId);

				icon.GetComponent<Image>().sprite= SingletonMono<ResManager>.Current.LoadAsset(ResId.mk(4,13, int.Parse( it.Icon))).LoadSprite() ;
				
				// Shows stock left after what is already carried, e.g. quantity 5 with 2 carried
				// shows 3.
				go.GetComponentInChildren<Text>().text=""+(item.Quantity -GetCarryCount(item.ProtoId));
				// Each button's delegate adds its own item's prototype to the carry list.
				go.GetComponentInChildren<Button>().onClick.AddListener (delegate
				{
					SelectItemToBag (it);
				});
			}
			//创建bags item
			MakeSelectItem();
			//切换到bag页面
			selectType = 2;
			
		}

		/// <summary>
		/// Draws three carry slots from bagIList, with filled ones showing icon and count and a
		/// button that removes one unit. Empty ones hide icon, del and count. A fourth grayscale
		/// slot with its button disabled and children removed follows, then SelectItem highlights
		/// the next free slot.
		/// </summary>
		private void MakeSelectItem(){
			FunctionExtra.ClearChild(BagList.transform);
			for (int i = 0; i < 3; i++) {
				var bag = UnityEngine.Object.Instantiate( SingletonMono<ResManager>.Current.LoadPrefab(ResId.mk(2, 1, 17)));

				if (i >= bagIList.Count) {
					bag.transform.Find ("icon").gameObject.SetActive (false);
					bag.transform.Find ("del").gameObject.SetActive (false);
					bag.transform.Find ("Count").gameObject.SetActive (false);
				} else {
					bag.transform.Find("icon").GetComponent<Image>().sprite= SingletonMono<ResManager>.Current.LoadAsset(ResId.mk(4,13, int.Parse( bagIList[i].item.Icon))).LoadSprite();
					bag.transform.GetComponentInChildren<Text>().text=""+ bagIList [i].count;
					// Copies i so each delegate keeps its own slot index instead of the loop's
					// final value.
					int id = i;
					bag.GetComponentInChildren<Button> ().onClick.AddListener (delegate() {
						ClearItem (id);
					});

				}
				FunctionExtra.AddChildAndReset(BagList.transform, bag);
			
			}
			var b =UnityEngine.Object.Instantiate( SingletonMono<ResManager>.Current.LoadPrefab(ResId.mk(2, 1, 17)));
			FunctionExtra.SetGrayScale(b.GetComponent<Image> (), true);
			b.GetComponentInChildren<Button> ().enabled = false;
			FunctionExtra.ClearChild(b.transform);
			FunctionExtra.AddChildAndReset(BagList.transform, b);
			SelectItem ();
		}

		/// <summary>
		/// Packs the same item list as StartClick2 but follows the prepare request with a team
		/// match request and does no skin check.
		/// </summary>
		private void StartClick(){
			
			List<C2S_LEVEL_PREPARE.Item> items = new List<C2S_LEVEL_PREPARE.Item>();
			foreach (itemMap it in bagIList) {
				if (it != null) {
					C2S_LEVEL_PREPARE.Item item= new Cafe.NetPacket.C2S_LEVEL_PREPARE.Item();
					item.count = (uint)it.count;
					item.id = (uint)(int)it.item.ProtoId;
					items.Add(item);
				}
			}
			Net.Send (new C2S_LEVEL_PREPARE (802, (uint)heroId, (uint)(int)heroSkinId, items.ToArray ()));
			Net.Send (new Cafe.NetPacket.C2S_TEAM_MATCH (802));
		}


		/// <summary>
		/// Packs carried items, makes sure the skin belongs to heroId, then sends the prepare
		/// request before the ready request.
		/// </summary>
		private void StartClick2(){
			
			//开启传送
			List<C2S_LEVEL_PREPARE.Item> items = new List<C2S_LEVEL_PREPARE.Item>();
			foreach (itemMap it in bagIList) {
				if (it != null) {
					C2S_LEVEL_PREPARE.Item item= new Cafe.NetPacket.C2S_LEVEL_PREPARE.Item();
					item.count = (uint)it.count;
					item.id = (uint)(int)it.item.ProtoId;
					items.Add(item);
				}
			}
			HeroSkin skin = GameSystem.Singleton<SkinSystem>.Current.GetSkinPrototype (heroSkinId);
			// A missing skin or one for another hero falls back to that hero's last skin; if the
			// hero has no skins, heroSkinId is left unchanged.
			if (skin == null || skin.Hero != heroId) {
				HeroSkin[] skins = GameSystem.Singleton<SkinSystem>.Current.GetSkinByHero (heroId);
				if (skins.Length > 0) {
					heroSkinId = skins [skins.Length-1].Id;
				}
			}
	
			Net.Send (new C2S_LEVEL_PREPARE (802, (uint)heroId, (uint)(int)heroSkinId, items.ToArray ()));
			Net.Send(new Cafe.NetPacket.C2S_MATCH_READYGO()); 
		}

		/// <summary>
		/// The button returns to StartClick2 once patchInfo sees the local player in NONE or
		/// PREPARE.
		/// </summary>
		private void CancelMatch(){
			Net.Send(new C2S_MATCH_GIVEUP()); 
		}

		/// <summary>
		/// Runs every frame for the hero tab (0) and the skin tab (1); the bag tab (2) does nothing
		/// here. Names update only when the page changes, while scaling runs every frame.
		/// </summary>
		protected override void update()
		{
			if (selectType == 0) {
				int index = centerComp.currentPage;
				if ((heroId-1 ) != index) {
					SelectName.text = heroList [index].Name;
					heroId = index +1;
				}
				setImageSize ();
			}

			if (selectType == 1) {
				int index = centerComp.currentPage;
				if (heroSkinId != heroSkinList[index].Id) {
					SelectName.text = heroSkinList[index].Name;
					heroSkinId = heroSkinList[index].Id;
				}
				setImageSize ();
			}
		}

		/// <summary>
		/// Scale and alpha both fall linearly with horizontal distance from the content origin: an
		/// offset of 425 gives 1 - 425/850 = 0.5, and an offset of 0 gives full size.
		/// </summary>
		private void setImageSize(){
			foreach (Image image in playSkinItem) {
				var width = 
					Mathf.Abs ((playContent.anchoredPosition.x+ image.rectTransform.anchoredPosition.x)) / 850;
				image.rectTransform.localScale = new Vector3(1-width,1-width,1.0f);
				image.color = new Color (1.0f, 1.0f, 1.0f, 1.0f - width);
			}
		}

		/// <summary>
		/// An existing entry has its count set to the maximum, not incremented. A new item is added
		/// only while fewer than three are carried, otherwise it is ignored. Both paths redraw the
		/// bag page.
		/// </summary>
		private void SelectItemToBag(ItemPrototype map){

			bool isHas = false;
			foreach (itemMap im in bagIList) {
				if (im.item.ProtoId == map.ProtoId) {
					im.count = GetMaxCount (map.ProtoId);
					OpenBagsPage ();
					return;
				}
			}
			if (bagIList.Count < 3) {
				bagIList.Add (new itemMap(map,GetMaxCount(map.ProtoId)));
			}
			OpenBagsPage ();
		}

		private void OpenFriends(){
			RefreshFriendList ();
			friends.SetActive (true);
		}

		private void HideFriends(){
			friends.SetActive (false);
		}

		/// <summary>
		/// Rebuilds one row per friend from FriendSystem each time the panel opens.
		/// </summary>
		private void RefreshFriendList(){
			Cafe.Model.FriendInfo[] friends = FriendSystem.GetFriends ();

			FunctionExtra.ClearChild(friendCenter.transform);

			foreach (FriendInfo info in friends) {

				GameObject go= UnityEngine.Object.Instantiate( SingletonMono<ResManager>.Current.LoadPrefab(ResId.mk(2, 1, 18)));

				Role role = RoleSystem.GetRole(info.RoleId);
				Button button = go.transform.Find ("add").GetComponent<Button> ();
				// Pressing add sends an invite for that role and hides its own button in this
				// list.
				button.onClick.AddListener (delegate {
					addFriend(role.Id);
					button.gameObject.SetActive(false);
				});
				go.transform.Find ("name").GetComponent<Text> ().text = role.Name;
				FunctionExtra.AddChildAndReset(friendCenter.transform, go);


			}
		}

		/// <summary>
		/// Removes one unit from a slot and drops the entry at zero count, which shifts later slots
		/// left, then redraws the bag page.
		/// </summary>
		private void ClearItem(int index){
			if (bagIList.Count >= index) {
				bagIList [index].count--;
				if (bagIList [index].count <= 0) {
					bagIList.RemoveAt (index);
				}
				OpenBagsPage ();
			}
		}

		/// <summary>
		/// Returns the smaller of stock and bagLevel: quantity 5 with bagLevel 3 gives 3, quantity
		/// 2 gives 2, and an item not in the backpack gives 0.
		/// </summary>
		private int GetMaxCount(ItemPrototype.ID id){

			List<Item> items = InventorySystem.GetBackpack().GetItems(Backpack.Filter.Goods);
			if (items == null) {
				
				return 0;
			}
			foreach (Item item in items) {
				if (item.ProtoId == id) {
					return item.Quantity < bagLevel ? (int)item.Quantity : bagLevel;
				}
			}
			return 0;
		}

		/// <summary>
		/// Count already carried for this prototype, or 0 if it is not in the carry list.
		/// </summary>
		private int GetCarryCount(ItemPrototype.ID id){
			foreach (itemMap it in bagIList) {
				if (it.item.ProtoId == id) {
					return it.count;
				}
			}
			return 0;
		}

		private void RefMatchInfo(GameEvent e)
		{
			patchInfo ();
		}
		//牺牲格子代码
		private void SelectItem(){
			for (int i = 0; i < 3; i++) {
				if (bagIList.Count == i) {
					var a = BagList.transform.GetChild (i).Find ("bg");
					Image b = a.GetComponent<Image> ();
					b.color = new Color (1, 1, 1,1);
				} else {
					BagList.transform.GetChild (i).Find ("bg").gameObject.GetComponent<Image> ().color = new Color(1,1,1,0);
				}
			}

		}


		/// <summary>
		/// Maps the match mode id to the suffix of the party layout object used by patchInfo.
		/// </summary>
		private int GetFriendMode(int modeId)
		{
			if (modeId == 101) {
				return 6;
			} else if (modeId == 102) {
				return 5;
			} else {
				return 3;
			}
		}

		/// <summary>
		/// 请求添加好友
		/// </summary>
		/// <param name="id"></param>
		private void addFriend(Cafe.Model.RoleID id){
			// Sends a match invite packet carrying the role id.
			Net.Send (new C2S_MATCH_INVITE ((uint)(int)id)); 
		}
		public static  byte takeType;
		public static  byte modelId;
		public static int  takeTargetId = -1;
	}
}
