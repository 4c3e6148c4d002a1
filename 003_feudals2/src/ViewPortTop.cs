/*
 * Shows the city's stored resources in the top bar. Each label is colour-coded by productivity and
 * fullness, and values above 10000 are shortened with a K suffix. The constructor binds five
 * resource labels to IOpenResourcesClick with item ids and anchors the bar top-left. It then moves
 * the bar right by the width of the ViewportLeftTop sprite, so that control must already be
 * registered. show refreshes the labels and slides the bar down 65 units; hide slides it up and
 * defers base.hide by 300 ms.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SynelixFeudals;
namespace feudals2
{
	/// <summary>
	/// Вьюпорт для панели с ресурсами. Отображает накопленные ресурсы
	/// </summary>
	public class ViewPortTop : Control
	{
        /// <summary>
        /// Values strictly greater than this are shown in thousands.
        /// </summary>
        private const int MAX_CAPACITY_TO_K = 10000;

		//накопленные ресурсы
		private UILabel iron;
		private UILabel wood;
		private UILabel food;
		private UILabel silver;
		private UILabel stone;
		//кровь
		private UILabel blood;

		private UILabel PromoIndicatorTimeLeft;
		private UICountDown PromoIndicatorTimeLeftUICountDown;

		private Vector2 nativePosition;
		
		public ViewPortTop()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("ViewportTop");

			iron = getChildByName("IronCount").GetComponent<UILabel>();
			wood = getChildByName("WoodCount").GetComponent<UILabel>();
			food = getChildByName("FoodCount").GetComponent<UILabel>();
			silver = getChildByName("SilverCount").GetComponent<UILabel>();
			stone = getChildByName("StoneCount").GetComponent<UILabel>();
			blood = getChildByName("BloodCount").GetComponent<UILabel>();

			// These are the same item ids update uses to look up each label's productivity. The
			// blood label gets no click handler.
			ControlCollection.setOnClick(food.gameObject, new IOpenResourcesClick(2005, 10));
			ControlCollection.setOnClick(wood.gameObject, new IOpenResourcesClick(2002, 10));
			ControlCollection.setOnClick(iron.gameObject, new IOpenResourcesClick(2004, 10));
			ControlCollection.setOnClick(stone.gameObject, new IOpenResourcesClick(2003, 10));
			ControlCollection.setOnClick(silver.gameObject, new IOpenResourcesClick(2008, 10));
			
			moveTopScreen();
			moveLeftScreen();

			ViewPortTopLeft left = (ViewPortTopLeft)ControlCollection.getInstance().getNamedControl("ViewportLeftTop");

			// Places the bar just right of the top-left panel. For example, a sprite width of 300
			// moves x up by 300.
			cntrl.transform.localPosition = new Vector3(cntrl.transform.localPosition.x + left.getControl().GetComponent<UISprite>().localSize.x, cntrl.transform.localPosition.y, cntrl.transform.localPosition.z);

			nativePosition = cntrl.transform.localPosition;
		}

		public override void show()
		{
			base.show();
			update();
			cntrl.transform.localPosition = new Vector2(nativePosition.x, nativePosition.y + 65);
			TweenPosition.Begin(cntrl, 0.3f, nativePosition);
		}

		public override void hide()
		{
			TweenPosition.Begin(cntrl, 0.3f, new Vector3(nativePosition.x, nativePosition.y + 65));
			
			API.mainThread.StartCoroutine(hideControl(this));
		}
		private static IEnumerator hideControl(ViewPortTop control)
		{
			yield return new WaitForTime(300);
			control.parentHide();
		}
		private void parentHide()
		{
			base.hide();
		}
		public override void update()
		{
			// Each call passes the stored amount, the capacity and the productivity of the
			// matching item id.
			setLabel(iron, GameState.currentCity.StoredIron, GameState.currentCity.MaxIron, GameState.currentCity.resProductivity.get(CommonConstants.items.get(2004)));
			setLabel(wood, GameState.currentCity.StoredWood, GameState.currentCity.MaxWood, GameState.currentCity.resProductivity.get(CommonConstants.items.get(2002)));
			setLabel(food, GameState.currentCity.StoredFood, GameState.currentCity.MaxFood, GameState.currentCity.resProductivity.get(CommonConstants.items.get(2005)));
			setLabel(stone, GameState.currentCity.StoredStone, GameState.currentCity.MaxStone, GameState.currentCity.resProductivity.get(CommonConstants.items.get(2003)));
			setLabel(silver, GameState.currentCity.StoredSilver, GameState.currentCity.MaxSilver, GameState.currentCity.resProductivity.get(CommonConstants.items.get(2008)));
			setLabel(blood, GameState.currentCity.StoredEssence, GameState.currentCity.MaxEssence, GameState.currentCity.resProductivity.get(CommonConstants.items.get(2006)));
		}

        //{sum}k
        private void setLabel(UILabel label, int currentVal, int maxVal, int productivity)
		{
            // For example, 12345 becomes "12.3K" and 10000 stays "10000". The decimal separator
            // follows the current culture.
            string v = currentVal.ToString();
            if (currentVal > MAX_CAPACITY_TO_K)
            {
                v = (currentVal / 1000f).ToString("0.0") + "K";
            }

			// Negative productivity (red) takes precedence over a full store (green). A full store
			// counts only when the current value equals a nonzero maximum; anything else is white.
			if (productivity < 0)
			{
				label.color = CommonHelper.convertColor(224, 68, 69);
				label.text =  v;
			}else
            if (currentVal == maxVal && maxVal != 0)
			{
				label.color = CommonHelper.convertColor(138, 185, 21);
				label.text = v;
			}
			else
			{
				label.color = CommonHelper.convertColor(255, 255, 255);
				label.text = v;
			}
		}
	}
}
