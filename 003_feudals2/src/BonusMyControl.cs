/*
 * Lists the current user's bonuses in a scrolling slider. show() sets up the shared header, then
 * update() clears the slider and adds one card per bonus, cloned from the BonusMyCard template.
 * Each card combines the type data in GameState.dicBonusTypes with the bonus's own made and expire
 * times to drive a progress bar and a countdown.
 */
using UnityEngine;
using System;

namespace feudals2 {
internal class BonusMyControl : AnimatedControlWithHeader {
		private UIApexSlider slider;
		private GameObject bonusMyCard;
		
		public BonusMyControl () {
			cntrl = ControlCollection.getInstance().getNamedGO("BonusMy");
			this.header = ControlCollection.getInstance().getNamedGO("Header1");
			GameObject scrollPanelGo = ControlCollection.getControlChildByName(cntrl, "ScrollComplete");
			this.slider = scrollPanelGo.GetComponent<UIApexSlider>();
			this.bonusMyCard = ControlCollection.getInstance().getNamedGO("BonusMyCard");
			
			CommonHelper.aspectRatioResizePanel(scrollPanelGo.GetComponent<UIPanel>(), 2);
		}

		private void setHeader() {
			ControlHelper.selectBackCloseButton(this.header, this);
			UILabel t = ControlCollection.getControlChildByName(header, "Title").GetComponent<UILabel>();
			t.text = TextConstants.YOUR_BONUS();
			UILabel subt = ControlCollection.getControlChildByName(header, "Tab1Text").GetComponent<UILabel>();
			// The bonus count is appended to the template text before String.Format inserts the
			// city name.
			subt.text = String.Format(TextConstants.TOTAL_BONUS_IN_CITY() + GameState.currentUser.bonuses.Count.ToString(), GameState.currentCity.name);
			NGUITools.SetActive(ControlCollection.getControlChildByName(header, "Tab1Text"), true);
		}

		public void show(IClick myClick, IClick parentClick, int showType) {
			ControlHelper.hideViewPort();

			this.setHeader();
			base.show(myClick, parentClick, showType);

			this.update();
		}

		/// <summary>
		/// The parameterless hide uses show type 1.
		/// </summary>
		public override void hide() {
			hide(1);
		}
		
		public void hide(int showType) {
			base.hide(showType);
			// Clearing on hide keeps bonus cards from lingering until the next update().
			this.slider.clear();
			NGUITools.SetActive(ControlCollection.getControlChildByName(header, "Tab1Text"), false);
		}

		public override void update() {
			this.slider.clear();
			this.slider.init();

			fillBonus();
			// The wait spinner is closed only after all cards have been added.
			CommonHelper.hideWaitSpinnerWindow();

		}

		
		private void fillBonus() {
			foreach(UserBonus ub in GameState.currentUser.bonuses.Values) {
				if(ub == null)
					continue;
				// Block names come from the bonus type, so two bonuses of the same type share a
				// name.
				slider.addBlock(createBonus(ub), "bonus" + ub.bonus.bonusType);
			}
		}
		
		private GameObject createBonus(UserBonus bonus) {
			GameObject bonusGO = UnityEngine.Object.Instantiate(bonusMyCard) as GameObject;
			UICountDown timerUic = ControlCollection.getControlChildByName(bonusGO, "Timer").GetComponent<UICountDown>();
			UIProgress progressUip = ControlCollection.getControlChildByName(bonusGO, "Progress").GetComponent<UIProgress>();
			GameObject iconGO = ControlCollection.getControlChildByName(bonusGO, "Icon");
			GameObject subIconGO = ControlCollection.getControlChildByName(bonusGO, "SubIcon");
			UILabel descLabel = ControlCollection.getControlChildByName(bonusGO, "Desc").GetComponent<UILabel>();
			
			if(GameState.dicBonusTypes[bonus.bonus.bonusType].image != null)
				ControlCollection.setControlImage(iconGO, GameState.dicBonusTypes[bonus.bonus.bonusType].image);
			if(GameState.dicBonusTypes[bonus.bonus.bonusType].subimage != null) {
				NGUITools.SetActive(subIconGO, true);
				ControlCollection.setControlImage(subIconGO, GameState.dicBonusTypes[bonus.bonus.bonusType].subimage);
			}
			
			// made and expire are scaled by 1000 against server time. For example, made 1000 and
			// expire 4600 give full 3600; with server time 1600000, passed is 600 and the timer
			// starts at 3000.
			progressUip.full = (int)(bonus.expire - bonus.made);
			progressUip.passed = (int)((ServerTimer.getCurrentServerTime() - bonus.made*1000)/1000);
			timerUic.time = progressUip.full - progressUip.passed;			
			timerUic.start();
			progressUip.start();
						
			float val;
			// When the type's percent text contains "%", the amount is scaled by 100, so 0.15 is
			// shown as 15.
			if(GameState.dicBonusTypes[bonus.bonus.bonusType].descriptionPercents.Contains("%"))
				val = bonus.bonus.bonusAmount*100;
			else
				val = bonus.bonus.bonusAmount;
			
			// The trimmed description, a space and the percent text form the format string that
			// val is inserted into.
			descLabel.text = String.Format(GameState.dicBonusTypes[bonus.bonus.bonusType].description.Trim() + " " + GameState.dicBonusTypes[bonus.bonus.bonusType].descriptionPercents, val);
			bonusGO.name = "bonus" + bonus.bonus.bonusType;
			return bonusGO;
		}
	}
}
