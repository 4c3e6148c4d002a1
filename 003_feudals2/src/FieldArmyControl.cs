/*
 * Shows the protection view of a field: the troops stationed there as a grid of cards, their
 * summed defence and upkeep, and reinforce and withdraw buttons when the player owns the field.
 * The constructor caches children of the "FieldArmy" panel and the shared "Header2" header once.
 * show stores the field's city id and address, rebuilds the header tabs and calls update. update
 * only schedules the update1 coroutine, which reads GameState.field, toggles panels by ownership
 * and capture state, then rebuilds the troop grid inside the scrolling container.
 */
namespace feudals2
{
	using System;
	using System.Collections;
	using UnityEngine;
	using System.Collections.Generic;
	
	using DataChangeType = System.Int32;
	
	internal class FieldArmyControl : Control
	{
		private const int UNITS_IN_ROW = 5;
		private const int DELTA = 45;
		
		private GameObject header;
		
		/// <summary>
		/// Template card: createCard clones it once per troop, and its sprite size sets the grid's
		/// cell size.
		/// </summary>
		private GameObject unitCard;
		private GameObject scroll;
		
		private UIApexSlider mainApexScroll;
		private UIScrollView mainScrollView;
		private UIPanel mainPanel;
		
		private GameObject statusBar;
		private GameObject upkeep;
		private UILabel defCount;
		private UILabel upkeepCount;
		
		private GameObject buttonsBlock;
		
		private GameObject gridGo;
		private UIGrid grid;
		private UISprite gridSprite;
		private GameObject emptyBox;
		
		private GameObject reinforceButt;
		private GameObject withdrawButt;
		private GameObject line;
		
		private UILabel isEmpty;
		
		/// <summary>
		/// Set by show before setHeader runs, and passed into the header tab clicks and the
		/// reinforce click.
		/// </summary>
		public int fieldCityId;
		public int address;
		
		public FieldArmyControl() : base()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("FieldArmy");
			header = ControlCollection.getInstance().getNamedGO("Header2");
			
			unitCard = getChildByName("UnitCard");
			
			scroll = ControlCollection.getControlChildByName(cntrl, "Scroll");
			mainScrollView = scroll.GetComponent<UIScrollView>();
			mainApexScroll = scroll.GetComponent<UIApexSlider>();
			mainPanel = scroll.GetComponent<UIPanel>();
			
			statusBar = getChildByName ("StatusBar");
			upkeep = getChildByName("Upkeep");
			defCount = ControlCollection.getControlChildByName(statusBar, "DefCount").GetComponent<UILabel>();
			upkeepCount = ControlCollection.getControlChildByName(upkeep, "UpkeepCount").GetComponent<UILabel>();
			
			buttonsBlock = getChildByName("Buttons");
			emptyBox = getChildByName("EmptyBox");
			
			gridGo = getChildByName("Grid");
			grid = gridGo.GetComponent<UIGrid>();
			gridSprite = gridGo.GetComponent<UISprite>();
			
			reinforceButt = ControlCollection.getControlChildByName(buttonsBlock, "Reinforcement");
			withdrawButt = ControlCollection.getControlChildByName(buttonsBlock, "Withdraw");
			line = ControlCollection.getControlChildByName(buttonsBlock, "MidLine");
			
			isEmpty = getChildByName("IsEmpty").GetComponent<UILabel>();
			CommonHelper.aspectRatioResizePanel(scroll.GetComponent<UIPanel>(), 2);
		}
		
		/// <summary>
		/// Rebuilds both tabs of the shared header so that each reopens this same field in the info
		/// or protection view.
		/// </summary>
		private void setHeader()
		{
			ControlHelper.selectBackCloseButton(header, this);
			
			var names = new string[] {
				TextConstants.INFO(), TextConstants.PROTECTION()
			};
			
			var clicks = new IClick[] {
				new IOpenFieldClick(parentClick, fieldCityId, address),
				new IOpenFieldArmyClick(parentClick, fieldCityId, address)
			};
			
			ControlHelper.setHeader(header, string.Empty, names, clicks);
			// FieldControl fills the same header object and selects entry 1, so the tabs are
			// rebuilt on every show.
			ControlHelper.selectHeader(header, 2);
		}
		
		public void show(IClick myClick, IClick parentClick, int fieldCityId, int address)
		{
			base.show(myClick, parentClick);
			
			this.fieldCityId = fieldCityId;
			this.address = address;
			
			NGUITools.SetActive(header, true);
			setHeader();
			
			update();
		}
		
		public override void update()
		{
			// The work runs in a coroutine on API.mainThread, so update returns before the view
			// changes.
			API.mainThread.StartCoroutine(update1());
		}
		
		public IEnumerator update1()
		{
			// Yielding a value that is not a YieldInstruction makes Unity resume on the next
			// frame, so the refresh lands one frame after update.
			yield return true;
			
			if (GameState.field.exists){
				
				if (GameState.field.isMine){
					NGUITools.SetActive(statusBar, true);
					NGUITools.SetActive(upkeep, true);
					NGUITools.SetActive(buttonsBlock, true);
					NGUITools.SetActive(line, false);
					NGUITools.SetActive(isEmpty.gameObject, false);
					
					// Buttons appear only while reinforcements can be sent.
					if(GameState.field.can_send_reinforce){
						NGUITools.SetActive(reinforceButt, true);
						NGUITools.SetActive(withdrawButt, true);
						
						
						// Withdraw recalls only the field's single army, so the list holds one id.
						var armyIds = new List<int> {
							GameState.field.army.id
						};
						
						ControlCollection.setOnClick(reinforceButt, new IFieldCaptureClick(0, fieldCityId));
						ControlCollection.setOnClick(withdrawButt, new IArmyReturnClick(armyIds, withdrawButt));
					} else {
						NGUITools.SetActive(reinforceButt, false);
						NGUITools.SetActive(withdrawButt, false);
					}
				} else if (GameState.field.need_reconnoitre || (GameState.field.ownerUserId == -1)){
					NGUITools.SetActive(statusBar, false);
					NGUITools.SetActive(buttonsBlock, false);
					NGUITools.SetActive(isEmpty.gameObject, true);
				} else if (!GameState.field.need_reconnoitre && GameState.field.captured){
					NGUITools.SetActive(statusBar, true);
					NGUITools.SetActive(upkeep, false);
					NGUITools.SetActive(buttonsBlock, true);
					NGUITools.SetActive(reinforceButt, false);
					NGUITools.SetActive(withdrawButt, false);
					NGUITools.SetActive(line, true);
					NGUITools.SetActive(isEmpty.gameObject, false);
				}
			} else {
				// Field no longer exists: status, buttons and the empty label are all hidden.
				NGUITools.SetActive(statusBar, false);
				NGUITools.SetActive(buttonsBlock, false);
				NGUITools.SetActive(isEmpty.gameObject, false);
			}
				
			mainApexScroll.init();
			
			grid.clear();

			// The troop list is built only for captured fields; otherwise the grid stays empty
			// after the clear above.
			if (GameState.field.captured){
				int defPoints = 0;
				int upkeepPoints = 0;
				int unitsCount = 0;
				
				foreach (var troop in GameState.field.army.troops){
					var card = createCard(troop);
					NGUITools.AddChildWithoutInstantiating(gridGo, card);
					// Each troop adds the sum of its four defence values times its count; for
					// example, defences 2, 3, 4 and 1 with 10 troops add 100. Upkeep adds upkeep ×
					// count in the same way.
					defPoints += (troop.troopInfo.defenceArch + troop.troopInfo.defenceCavalry + troop.troopInfo.defenceInfantry + troop.troopInfo.defenceMage)*troop.count;
					upkeepPoints += troop.troopInfo.upkeep*troop.count;
					defCount.text = defPoints.ToString();
					upkeepCount.text = upkeepPoints.ToString();
					unitsCount++;
				}
				// These override the visibility chosen above, so a captured field always shows the
				// buttons block and hides the empty label.
				NGUITools.SetActive(buttonsBlock, true);
				NGUITools.SetActive(isEmpty.gameObject, false);
			
				// Rows are counted at five cards per line, rounded up: 7 troops give ceil(1.4) = 2
				// rows, so the grid sprite is two card heights tall. No troops give a height of 0.
				int rowCount = (int) Math.Ceiling((float)(unitsCount/5f));
				grid.maxPerLine = 5;
				grid.cellWidth = unitCard.GetComponent<UISprite>().width;
				grid.cellHeight = unitCard.GetComponent<UISprite>().height;
				gridSprite.height = (int) (grid.cellHeight * rowCount);
				defCount.text = defPoints.ToString();
				upkeepCount.text = upkeepPoints.ToString();
				
				
				// Buttons, grid and empty box are moved into the apex scroll under these names,
				// while the status bar is attached directly to the panel at a fixed position.
				mainApexScroll.AddChildWithoutInstantiating(buttonsBlock, "Buttons");
				mainApexScroll.AddChildWithoutInstantiating(gridGo, "Troops");
				NGUITools.SetActive(gridGo, true);
				mainApexScroll.AddChildWithoutInstantiating(emptyBox, "EmptyBox");
				NGUITools.AddChildWithoutInstantiating(cntrl, statusBar);
				statusBar.transform.localPosition = new Vector3(0, 566);
				
				// Cards are positioned only after the cell size is set, and the scroll view is
				// reset afterwards.
				gridGo.GetComponent<UIGrid>().Reposition();
				
				mainScrollView.ResetPosition();
			}
			
		
		}
		
		
		/// <summary>
		/// Also hides the shared header that show activated.
		/// </summary>
		public override void hide()
		{
			base.hide();
			NGUITools.SetActive(header, false);
		}
		
		/// <summary>
		/// Clones the template card, names it by troop type id and fills in its image, count, name
		/// and level label. The caller parents the card into the grid.
		/// </summary>
		private GameObject createCard(Troop troop){
			var card = UnityEngine.Object.Instantiate(unitCard) as GameObject;
			card.name = "troop" + troop.troopInfo.id;
			var unitIcon = ControlCollection.getControlChildByName(card, "UnitImage");
			ControlCollection.setControlImage(unitIcon, troop.troopInfo.image); 
			
			var unitCount = ControlCollection.getControlChildByName(card, "UnitCount").GetComponent<UILabel>();
			unitCount.text = troop.count.ToString();
			
			var unitName = ControlCollection.getControlChildByName(card, "UnitName").GetComponent<UILabel>();
			unitName.text = troop.troopInfo.name;
			
			var unitLvl = ControlCollection.getControlChildByName(card, "Level").GetComponent<UILabel>();
			unitLvl.text = troop.getLevel().ToString() + " " + TextConstants.LVL();
			
			return card;
		}
	}
}
