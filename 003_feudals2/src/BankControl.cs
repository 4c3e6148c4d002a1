/*
 * Builds the crystal shop screen. The constructor looks up the fixed template objects once. show()
 * clones the main card panel, a sub-header and one extra panel per active type-4 promo into a
 * slider, then update() fills those clones from price list 0. update() writes into the clones held
 * in sMainPanel and sAdditionalPanels, so show() must run first. While the screen is visible, a
 * coroutine keeps requesting the current city's resources, and it requests them once more after
 * the screen closes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;
using SynelixFeudals;

namespace feudals2 {
    public class BankControl : AnimatedControlWithHeader {
        private GameObject closeButton;
        private UILabel title, subtitle;
        private UIScrollView scrollView;
        private UIApexSlider slider;
        private GameObject backgroundHeader1;
        private GameObject backgroundHeader2;
        private UILabel promoShortName;
        private UILabel bankTextLeft;
        private UILabel bankTextRight;
        private GameObject promoX1X5;
        private GameObject mainPanel;
        private GameObject additionalSubHeader;
        private GameObject additionalPanel;
        /// <summary>
        /// The "s" fields hold the clones made in show(); the template objects above are never
        /// filled directly.
        /// </summary>
        private GameObject sMainPanel;
        private List<GameObject> sAdditionalPanels;
        private GameObject sAdditionalSubHeader;
        private string backgroundSaleRed = "bank_back_red";
        private string backgroundSalePurple = "bank_back_purple";
        private string backgroundSaleGreen = "bank_back_green";

        public BankControl() {
            cntrl = ControlCollection.getInstance().getNamedGO("Bank");
            header = ControlCollection.getInstance().getNamedGO("Header1");
            GameObject scrollGo = ControlCollection.getControlChildByName(cntrl, "Scroll View");
            scrollView = scrollGo.GetComponent<UIScrollView>();
            slider = scrollGo.GetComponent<UIApexSlider>();

            title = ControlCollection.getControlChildByName(header, "Title").GetComponent<UILabel>();
            subtitle = ControlCollection.getControlChildByName(header, "Tab1Text").GetComponent<UILabel>();
            backgroundHeader1 = getChildByName("BackgroundHeader1");
            backgroundHeader2 = getChildByName("BackgroundHeader2");
            bankTextLeft = getChildByName("BankTextLeft").GetComponent<UILabel>();
            bankTextRight = getChildByName("BankTextRight").GetComponent<UILabel>();
            promoShortName = getChildByName("PromoShortName").GetComponent<UILabel>();
            promoX1X5 = getChildByName("PromoX1X5");
            mainPanel = getChildByName("MainPanel");
            additionalSubHeader = getChildByName("AdditionalSubHeader");
            additionalPanel = getChildByName("AdditionalPanel");

            CommonHelper.aspectRatioResizePanel(scrollGo.GetComponent<UIPanel>(), 2);
        }

        public void show(IClick myClick, IClick parentClick) {
            ControlHelper.hideAllControlsExcept("Bank");
            show(myClick, parentClick, 10);
            ControlHelper.selectBackCloseButton(header, this);
            NGUITools.SetActive(subtitle.gameObject, true);
            title.text = TextConstants.BANK_TITLE();
            subtitle.text = TextConstants.BUY_CRYSTAL();
            // The slider is emptied and re-initialised before new blocks are added on each
            // opening, and the scroll position is reset to the start.
            slider.clear();
            slider.init();
            scrollView.ResetPosition();
            // Cloning the template leaves mainPanel untouched, so every opening fills a fresh
            // copy.
            sMainPanel = UnityEngine.Object.Instantiate(mainPanel) as GameObject;
            slider.addBlock(sMainPanel, "MainPanel");
            sAdditionalSubHeader = UnityEngine.Object.Instantiate(additionalSubHeader) as GameObject;
            slider.addBlock(sAdditionalSubHeader, "AdditionalSubHeader");
            // Without price list 0, the screen keeps the unfilled main panel and sub-header, and
            // neither update() nor the polling coroutine runs.
            if (!PriceListNew.PLS.ContainsKey(0))
                return;
            PriceListNew pl = PriceListNew.PLS[0];

            sAdditionalPanels = new List<GameObject>();
            // One panel is cloned per active type-4 promo, with block names "AdditionalPanel0",
            // "AdditionalPanel1", and so on; update() pairs them with those promos in the same
            // order.
            for (int i = 0; i < pl.getAllActivePromosByType(4).Count; i++) {
                GameObject pack = UnityEngine.Object.Instantiate(additionalPanel) as GameObject;
                sAdditionalPanels.Add(pack);
                slider.addBlock(pack, "AdditionalPanel" + i);
            }

            update();

            // An argument of 5 makes the coroutine pass 15000 to WaitForTime between requests.
            API.mainThread.StartCoroutine(new UpdateCityResourcesWhileActiveBankControl(5).coroutine());
        }

        public override void hide() {
            base.hide();
            // The header and subtitle are shared with other screens, so they are switched off
            // explicitly here.
            NGUITools.SetActive(header, false);
            NGUITools.SetActive(subtitle.gameObject, false);
        }

        public override void update() {
            if (!PriceListNew.PLS.ContainsKey(0))
                return;
            PriceListNew pl = PriceListNew.PLS[0];

            // Only positions 1 to 5 are shown, each on child "Card{posId}" of the cloned main
            // panel; an id missing from the price list leaves that card as cloned.
            for (int posId = 1; posId <= 5; posId++) {
                if (!pl.price.ContainsKey(posId))
                    continue;
                PriceListNew.Position pos = pl.price[posId];

                GameObject card = ControlCollection.getControlChildByName(sMainPanel, "Card" + posId);
                GameObject profitBand = ControlCollection.getControlChildByName(card, "ProfitBand" + posId);
                UILabel profit = ControlCollection.getControlChildByName(card, "Profit" + posId).GetComponent<UILabel>();
                UILabel crystals = ControlCollection.getControlChildByName(card, "Crystals").GetComponent<UILabel>();
                crystals.text = pos.skuBaseQuantity.ToString();
                UILabel crystalsOld = ControlCollection.getControlChildByName(card, "CrystalsOld").GetComponent<UILabel>();
                // Both labels start with the base quantity; which of them is visible depends on
                // the Quantity groups toggled below.
                crystalsOld.text = pos.skuBaseQuantity.ToString();
                // The profit band and its label appear only when the position has non-empty ribbon
                // text, which becomes the label text.
                if (!string.IsNullOrEmpty(pos.skuRibbon)) {
                    NGUITools.SetActive(profitBand, true);
                    NGUITools.SetActive(profit.gameObject, true);
                    profit.text = pos.skuRibbon;
                } else {
                    NGUITools.SetActive(profitBand, false);
                    NGUITools.SetActive(profit.gameObject, false);
                }
                // With a bonus quantity, e.g. base 100 and add 20, CrystalsNew shows 120 and group
                // Quantity{posId}_2 replaces Quantity{posId}_1.
                if (pos.skuAddQuantity > 0) {
                    UILabel crystalsNew = ControlCollection.getControlChildByName(card, "CrystalsNew").GetComponent<UILabel>();
                    crystalsNew.text = (pos.skuBaseQuantity + pos.skuAddQuantity).ToString();
                    ControlCollection.getControlChildByName(card, "Quantity" + posId + "_1").SetActive(false);
                    ControlCollection.getControlChildByName(card, "Quantity" + posId + "_2").SetActive(true);
                } else {
                    ControlCollection.getControlChildByName(card, "Quantity" + posId + "_1").SetActive(true);
                    ControlCollection.getControlChildByName(card, "Quantity" + posId + "_2").SetActive(false);
                }
                // A positive skuNewPrice switches to the Price{posId}_2 group, showing "$" plus
                // skuOldPrice as the old price and pos.Price as the new one; otherwise the single
                // Price{posId} label gets pos.Price.
                if (pos.skuNewPrice > 0) {
                    ControlCollection.getControlChildByName(card, "Price" + posId).SetActive(false);
                    ControlCollection.getControlChildByName(card, "Price" + posId + "_2").SetActive(true);
                    UILabel priceOld = ControlCollection.getControlChildByName(card, "PriceOld").GetComponent<UILabel>();
                    UILabel priceNew = ControlCollection.getControlChildByName(card, "PriceNew").GetComponent<UILabel>();
                    priceOld.text = "$"+pos.skuOldPrice;
                    priceNew.text = pos.Price;
                } else {
                    ControlCollection.getControlChildByName(card, "Price" + posId).SetActive(true);
                    ControlCollection.getControlChildByName(card, "Price" + posId + "_2").SetActive(false);
                    UILabel price = ControlCollection.getControlChildByName(card, "Price" + posId).GetComponent<UILabel>();
                    price.text = pos.Price;
                }
                // Card 3 takes its click on its inner "Card" child instead of the card root; every
                // purchase passes base plus bonus quantity.
                if (posId != 3)
                    ControlCollection.setOnClick(card, new IBuyForRealClick(pos.currentArticul, pos.marketSkuName, pos.skuBaseQuantity + pos.skuAddQuantity, pos.Price, pos.UEPrice, pos.CurPrice));
                else
                    ControlCollection.setOnClick(ControlCollection.getControlChildByName(card, "Card"), new IBuyForRealClick(pos.currentArticul, pos.marketSkuName, pos.skuBaseQuantity + pos.skuAddQuantity, pos.Price, pos.UEPrice, pos.CurPrice));
            }
            // The sale header is shown and its texts filled only when a type-1 promo is active.
            PriceListNew.Promo pr = pl.getActivePromoByType(1);
            if (pr != null) {
                NGUITools.SetActive(ControlCollection.getControlChildByName(cntrl, "SaleHeader"), true);
                bankTextLeft.text = pr.bankTextLeft;
                bankTextRight.text = pr.bankTextRight;
                promoShortName.text = pr.promoShortName;
            } else {
                NGUITools.SetActive(ControlCollection.getControlChildByName(cntrl, "SaleHeader"), false);
            }
            // The promo list is fetched again here, so it can differ from the count used in
            // show(); promos beyond the cloned panels are skipped, e.g. 3 promos and 2 panels
            // leaves the third unfilled.
            List<PriceListNew.Promo> prs = pl.getAllActivePromosByType(4);
            int x = 0;
            foreach (var pro in prs) {
                if (x >= sAdditionalPanels.Count)
                    continue;
                GameObject pack = sAdditionalPanels[x];
                fillPack(pack, pro);
                x++;
            }
        }

        /// <summary>
        /// Fills one promo panel. It returns without changes when the promo has no pocket position.
        /// </summary>
        private void fillPack(GameObject pack, PriceListNew.Promo promo) {
            PriceListNew.Position pos = promo.pocketPosition;
            if (pos == null)
                return;
            int premId = pos.skuPremiumItemId;
            UICountDown countDown = ControlCollection.getControlChildByName(pack, "TimeForEnd").GetComponent<UICountDown>();
            // The countdown gets the gap between dateEnd and server time divided by 1000; a gap of
            // 90000 yields 90.
            countDown.time = (promo.dateEnd - ServerTimer.getCurrentServerTime()) / 1000;
            countDown.start();
            // The premium item id must exist in GameState.dicPremiumItems, or the dictionary
            // lookup throws.
            SalePackCrystalControl.fillPackWithCrystal(null, pack, GameState.dicPremiumItems[premId].awards, pos);
        }

        /// <summary>
        /// Polls city resources for as long as the Bank control stays visible.
        /// </summary>
        public class UpdateCityResourcesWhileActiveBankControl {
            readonly int delaySeconds;
            readonly JSONObject data;

            public UpdateCityResourcesWhileActiveBankControl(int _delaySeconds) => delaySeconds = _delaySeconds;

            /// <summary>
            /// Fullscreen is left first, and the coroutine yields once before the visibility loop.
            /// Visibility is checked before each wait, so a request can still fire after the screen
            /// closes mid-wait; the final wait of 1000 and request then refresh resources once
            /// more.
            /// </summary>
            public IEnumerator coroutine() {
                if (Screen.fullScreen)
                    Screen.fullScreen = false;
                yield return true;
                while (ControlCollection.getInstance().getNamedControl("Bank").isVisible()) {
                    yield return new WaitForTime(delaySeconds * 3000);
                    PostHelper.getCityResources(GameState.currentCity.id);
                }
                yield return new WaitForTime(1000);
                PostHelper.getCityResources(GameState.currentCity.id);
            }
        }
    }
}
