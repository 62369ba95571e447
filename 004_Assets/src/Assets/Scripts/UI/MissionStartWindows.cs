// 任务开始界面
using UnityEngine;
using UnityEngine.UI;
using WelvaBex.Managers.Res;
using WelvaBex.Managers.UI;
using Cafe.Model;
using Cafe;

namespace Landemex.UI
{
	public class MissionStartWindows :UIBaseWindow
	{
		private Text title;

		private Text info;
		
		/// <summary>
		/// Seconds left before the window closes itself; onOpen resets it and update counts it down
		/// each frame.
		/// </summary>
		private float times;
		
		//物件
		private Image pieceImage;
		private Text pieceName;

		public MissionStartWindows()
		{
		}

		public override void InitWindow()
		{
			base.InitWindow();
			
			doInitWindow(ResId.mk(2, 2, 18));
		}

		protected override void initUI()
		{
			base.initUI();

			//获取文本
			title = window.GetObjByPath("b2/title").GetComponent<Text>();
			info = window.GetObjByPath("b2/info").GetComponent<Text>();
			pieceImage = window.GetObjByPath("b2/center/Image/xsImage").GetComponent<Image>();
			pieceName = window.GetObjByPath("b2/center/Image/xsText").GetComponent<Text>();
			// The info text is picked once, when the UI is built, from the player's force; later
			// opens do not refresh it.
			info.text = getInfo();
			Piece[] pieces = GameSystem.Singleton<LevelSystem>.Current.GetPieces();
			// Only the first piece of the current level is shown, so the level must have at least
			// one piece.
			ItemPrototype itemProto= InventorySystem.GetItemPrototype(pieces[0].Id);
			
			if (itemProto !=null) {
				// Shows the item name without its last character; an empty name would make
				// Substring throw.
				pieceName.text = itemProto.Name.Substring (0, itemProto.Name.Length - 1);
				pieceImage.sprite= SingletonMono<ResManager>
					.Current.LoadAsset<Sprite>(ResId.mk(4,2,int.Parse( itemProto.Icon)+4));
			}

			MakeButton();
		}

		private void MakeButton(){

		}

		protected override void onOpen(){
			base.onOpen();
			// Restart the three-second countdown on every open.
			times = 3.0f;

		
			LevelID levelId = GameWorld.Current.CurrentLevel.LevelId;
			
			Level level= GameSystem.Singleton<LevelSystem>.Current.GetLevel(levelId);
			
			LevelType levelType  = GameSystem.Singleton<LevelSystem>.Current.GetLevelType(levelId);
			
			title.text = levelType.Name;

		}

		protected override void update(){
			base.update();
			times-=Time.deltaTime;
			if (times < 0) {
				Hide();
			}
		}

		private string getInfo(){
			switch ((ForceID)(int)RoleSystem.Myself().Force) {
			case ForceID.AgentRed:
				return GameDefine.AgentRedInfo;
			case ForceID.AgentBlue:
				return GameDefine.AgentBlueInfo;
			case ForceID.Undercover:
				return GameDefine.UndercoverInfo;
			default:
				{
					LevelID levelId = GameWorld.Current.CurrentLevel.LevelId;

					Level level= GameSystem.Singleton<LevelSystem>.Current.GetLevel(levelId);

					// Integer division groups level types by hundreds, e.g. type 412 gives 4 and
					// selects OneInfo.
					if(level.Type/100==4){
						return GameDefine.OneInfo;
					}
					return GameDefine.AgentInfo;
				}
			
			}

		}
	}
}
