/*
 * Adapters that let a UI scroll bar or slider notify one screen controller when its value changes.
 * Each class keeps the controller given to its constructor, and its onChange makes one call on
 * that controller. None of them passes the bar's value on. Handlers built with a card hand that
 * same card object back, so one controller can serve many cards, with one handler per card. The
 * hospital and army-sending handlers instead find the row from the bar's parent. Two handlers skip
 * the update while no troop is chosen.
 */
using SynelixFeudals;
using UnityEngine;
namespace feudals2
{
	/// <summary>
	/// Хендлер на изменение скроллбара, алтарь
	/// </summary>
	internal class IChangeAltarSlider : IChangeScrollBar 
	{
		AltarControl cntrl;
		public IChangeAltarSlider(AltarControl cntrl)
		{
			this.cntrl = cntrl;
		}
		public void onChange(UIProgressBar progressBar)
		{
			// The altar handler has no card, so changeEssence is called with no argument on every
			// change.
			cntrl.changeEssence();
		}
	}

	/// <summary>
	/// На изменение скролбара передачи ресурсов в клан
	/// </summary>
	internal class IChangeGiveResScrollBar : IChangeScrollBar
	{
		GiveResToClanControl cntrl;
		/// <summary>
		/// The card is fixed when the handler is built, so each card needs its own handler. Sharing
		/// one handler would make every bar update the same card.
		/// </summary>
		private GameObject card;

		public IChangeGiveResScrollBar(GiveResToClanControl cntrl, GameObject card)
		{
			this.cntrl = cntrl;
			this.card = card;
		}
		public void onChange(UIProgressBar progressBar)
		{
			cntrl.changeCount(card);
		}
	}

	/// <summary>
	/// Хендлер на изменение скроллбара продажу на рынке
	/// </summary>
	internal class IChangeMarketSellScrollBar : IChangeScrollBar
	{
		MarketSellControl cntrl;
		private GameObject card;

		public IChangeMarketSellScrollBar(MarketSellControl cntrl,GameObject card)
		{
			this.cntrl = cntrl;
			this.card = card;
		}
		public void onChange(UIProgressBar progressBar)
		{
			cntrl.changeCount(card);
		}
	}
	/// <summary>
	/// Хендлер на изменение скроллбара валютного двора, дать деньги
	/// </summary>
	internal class IChangePublicPurseGiveScrollBar : IChangeScrollBar
	{
		PublicPurseGiveControl cntrl;
		private GameObject card;

		public IChangePublicPurseGiveScrollBar(PublicPurseGiveControl cntrl, GameObject card)
		{
			this.cntrl = cntrl;
			this.card = card;
		}
		public void onChange(UIProgressBar progressBar)
		{
			cntrl.changeCount(card);
		}
	}
	/// <summary>
	/// Хендлер на изменение скроллбара валютного двора, запросить деньги
	/// </summary>
	internal class IChangePublicPurseRequestScrollBar : IChangeScrollBar
	{
		PublicPurseRequestControl cntrl;
		private GameObject card;
		public IChangePublicPurseRequestScrollBar(PublicPurseRequestControl cntrl, GameObject card)
		{
			this.cntrl = cntrl;
			this.card = card;
		}
		public void onChange(UIProgressBar progressBar)
		{
			cntrl.changeCount(card);
		}
	}

	/// <summary>
	/// Хендлер на изменение процента налога в валютном дворе
	/// </summary>
	public class IChangePublicPurseTaxScrollBar : IChangeScrollBar
	{
		PublicPurseControl cntrl;
		public IChangePublicPurseTaxScrollBar(PublicPurseControl cntrl)
		{
			this.cntrl = cntrl;
		}
		public void onChange(UIProgressBar progressBar)
		{
			// The tax bar calls select rather than a count method, and nothing about the bar is
			// passed.
			cntrl.select();
		}
	}
    class IChangeSendResScrollBar: IChangeScrollBar
    {
        SendResourcesControl cntrl;
        GameObject card;
        public IChangeSendResScrollBar(SendResourcesControl cntrl, GameObject card)
        {
            this.cntrl = cntrl;
            this.card = card;
        }
        public void onChange(UIProgressBar progressBar) 
        {
            this.cntrl.changeCount(card);
        }
    }
    public class IChangeTroopHospitalScrollBar : IChangeScrollBar
    {
        HospitalControl cntrl;
        public IChangeTroopHospitalScrollBar(HospitalControl cntrl)
        {
            this.cntrl = cntrl;
        }
        public void onChange(UIProgressBar progressBar)
        {
            // The bar's direct parent is taken as the troop row, so the bar must sit directly
            // under that row object. Nesting it deeper would hand the controller a different
            // object.
            this.cntrl.updateSelectedTroops(progressBar.transform.parent.gameObject);
        }
    }
    public class IChangeTroopShopScrollBar: IChangeScrollBar
    {
        TroopShopControl cntrl;
        public IChangeTroopShopScrollBar(TroopShopControl cntrl)
        {
            this.cntrl = cntrl;
        }
        public void onChange(UIProgressBar progressBar)
        {
            // The grid is refreshed only while a troop is selected. Moving the bar before a choice
            // does nothing here.
            if (cntrl.selectedTroop != null)
            {
                cntrl.updateGrid();
            }
        }
    }
    public class IChangeUnitCountSendArmy : IChangeScrollBar
    {
        SendArmyUnitsControl cntrl;
        public IChangeUnitCountSendArmy(SendArmyUnitsControl cntrl)
        {
            this.cntrl = cntrl;
        }
        public void onChange(UIProgressBar progressBar)
        {
            // This follows the same layout rule as the hospital handler: the bar's immediate
            // parent is the row that is passed.
            this.cntrl.updateSelectedTroops(progressBar.transform.parent.gameObject);
        }
    }
    public class IChangeUnitInfoScrollBar : IChangeScrollBar
    {
        UnitInfoControl cntrl;
        public IChangeUnitInfoScrollBar(UnitInfoControl cntrl)
        {
            this.cntrl = cntrl;
        }
        public void onChange(UIProgressBar progressBar)
        {
            // With no troop loaded, changes are ignored rather than sent to updateGrid.
            if (cntrl.troop != null)
            {
                cntrl.updateGrid();
            }
        }
    }
}
