/*
 * Shows the online bonus window as six cards, one per level, each compared with
 * GameState.userOnlineBonus. show opens the window, hides other controls except the bank, and
 * starts a coroutine that calls update one frame later. update binds the close button and runs
 * fillBonuses for levels 1 to 6. fillBonuses sets each card's look: claimed, current with a timer
 * or take button, next with a minutes label, or unknown. It then fills the card's rewards from the
 * matching entry in GameState.lstPremiumItems, handing levels 3 to 6 to fillSubscription.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace feudals2
{
    // Представление окна Ежедневных бонусов
    public class DailyBonusControl : AnimatedControl
    {
        // зависимости уровня бонуса и количества минут в игре
        private const Int32 PERIOD_FOR_FIRST_LEVEL = 5;
        /// <summary>
        /// These values fill the minutes label on the card right after the current level; for
        /// example, at current level 2, card 3 shows 20.
        /// </summary>
        private const Int32 PERIOD_FOR_SECOND_LEVEL = 10;
        private const Int32 PERIOD_FOR_THIRD_LEVEL = 20;
        private const Int32 PERIOD_FOR_FOURTH_LEVEL = 30;
        private const Int32 PERIOD_FOR_FIFTH_LEVEL = 45;
        private const Int32 PERIOD_FOR_SIXTH_LEVEL = 60;

        // Кнопка закрытия
        private GameObject redExitButton;

        // Бонус первого уровня
        private GameObject bonus1;

        // Бонус второго уровня
        private GameObject bonus2;

        // Бонус третьего уровня
        private GameObject bonus3;

        // Бонус четвертого уровня
        private GameObject bonus4;

        // Бонус пятого уровня
        private GameObject bonus5;

        // Бонус шестого уровня
        private GameObject bonus6;

        public DailyBonusControl()
        {            
            cntrl = ControlCollection.getInstance().getNamedGO("DailyBonus");

            redExitButton = getChildByName("RedExitButton");

            bonus1 = getChildByName("Bonus1");
            bonus2 = getChildByName("Bonus2");
            bonus3 = getChildByName("Bonus3");
            bonus4 = getChildByName("Bonus4");
            bonus5 = getChildByName("Bonus5");
            bonus6 = getChildByName("Bonus6");
        }

        public override void show()
        {
            show(1);
            ControlHelper.hideAllControlsExcept("Bank");

            // Yielding a plain non-null value makes Unity resume the coroutine on the next frame,
            // so the cards are filled one frame after the window is shown.
            API.mainThread.StartCoroutine(show1(this));
        }

        public override void hide()
        {
            base.hide();
        }
        //Правильное обновление бонусов
        public IEnumerator show1(DailyBonusControl ctrl)
        {
            yield return true;
            ctrl.update();
        }
        public override void update()
        {
            // Обработка кнопки выхода
            ControlCollection.setOnClick(this.redExitButton, new ICloseClick(this, true));

            // Each card is filled on its own; fillBonuses reads only GameState and the card's own
            // children, so the order of these calls does not change the result.
            fillBonuses(this.bonus1, 1);
            fillBonuses(this.bonus2, 2);
            fillBonuses(this.bonus3, 3);
            fillBonuses(this.bonus4, 4);
            fillBonuses(this.bonus5, 5);
            fillBonuses(this.bonus6, 6);
        }

        // Заполнение окна бонусов
        private void fillBonuses(GameObject currentBonusCard, Int32 level)
        {
            // ** Элементы таймера
            GameObject timerPart = ControlCollection.getControlChildByName(currentBonusCard, "FurtherBrown");
            UICountDown time = ControlCollection.getControlChildByName(timerPart, "TimeClose").GetComponent<UICountDown>();


            // ** Элементы кнопки "Забрать"            
            GameObject takeButtonPart = ControlCollection.getControlChildByName(currentBonusCard, "FurtherGreen");           
            GameObject takeButton = ControlCollection.getControlChildByName(takeButtonPart, "Take");

            // ** Элементы нумерации бонуса
            // Оставшиеся минуты
            GameObject timeMinLeft = ControlCollection.getControlChildByName(currentBonusCard, "OverMinutes");
            // Неактивный уровень
            GameObject timeLevelOver = ControlCollection.getControlChildByName(currentBonusCard, "OverUnknown");

            // ** Элементы нумерации бонуса
            UISprite levelSprite = currentBonusCard.GetComponent<UISprite>();
            // Opacity is reset on every fill because claimed cards are dimmed to 0.5 and the same
            // card objects are reused on each update.
            levelSprite.alpha = 1;

            GameObject textElementOnBrown = ControlCollection.getControlChildByName(currentBonusCard, "Brown");            
            GameObject textElementOnGreen = ControlCollection.getControlChildByName(currentBonusCard, "Green");  

            // Скрываем оба варианта, потом разберемся
            NGUITools.SetActive(textElementOnBrown, false);
            NGUITools.SetActive(textElementOnGreen, false);

            // Ожидающий сигнала кнопки "Забрать" ежедневный бонус
            ControlCollection.setOnClick(takeButtonPart, new ICloseClick(this, new ITakeDailyBonus(), true));
            // Бонус уже забран, дальше идет таймер
            if (level == GameState.userOnlineBonus.level)
            {               
                NGUITools.SetActive(timeMinLeft, false);
                NGUITools.SetActive(timeLevelOver, false);              

                NGUITools.SetActive(getChildByName("Tick" + level.ToString()), false);

                // Таймер остался
                if ((GameState.userOnlineBonus.finishTime - (ServerTimer.CurrentServerTimeInSecond + 1)) >= 0)
                {
                    

                    NGUITools.SetActive(textElementOnBrown, true);
                    NGUITools.SetActive(textElementOnGreen, false);

                    NGUITools.SetActive(timerPart, true);
                    NGUITools.SetActive(takeButtonPart, false);

                    // The countdown starts from the seconds left. The test above subtracts one
                    // extra second, so with finishTime 1000 the timer branch runs at server time
                    // 999 with time set to 1, and from 1000 on the take button shows instead.
                    time.time = (float)(GameState.userOnlineBonus.finishTime - ServerTimer.CurrentServerTimeInSecond);
                    time.start();
                }
                // Таймер истёк
                else 
                {
                    NGUITools.SetActive(textElementOnBrown, false);
                    NGUITools.SetActive(textElementOnGreen, true);

                    NGUITools.SetActive(timerPart, false);
                    NGUITools.SetActive(takeButtonPart, true);

                    time.time = 0;
                }                
            }
            // До текущего уровня бонус еще не дошел
            else 
            {                
                NGUITools.SetActive(timerPart, false);
                NGUITools.SetActive(takeButtonPart, false);                

                // Levels below the current one count as already taken: the tick is shown and the
                // card is dimmed to half opacity.
                if (level < GameState.userOnlineBonus.level)
                {               
                    NGUITools.SetActive(timeMinLeft, false);
                    NGUITools.SetActive(timeLevelOver, false);
                    
                    NGUITools.SetActive(getChildByName("Tick" + level.ToString()), true);
                    levelSprite.alpha = 0.5f;
                }
                // Выше текущего уровня
                else if (level > GameState.userOnlineBonus.level)
                {
                    NGUITools.SetActive(getChildByName("Tick" + level.ToString()), false);                    

                    // Only the card directly after the current level gets a minutes count; cards
                    // further up show the unknown marker instead.
                    if ((level == (GameState.userOnlineBonus.level + 1)))
                    {
                        NGUITools.SetActive(timeLevelOver, false);
                        NGUITools.SetActive(timeMinLeft, true);                        
                        
                        switch (level)
                        {
                            // Card 1 is the next card only when the current level is 0; its label
                            // then keeps the text it already has.
                            case 1:
                                break;
                            case 2:
                                timeMinLeft.GetComponent<UILabel>().text = String.Format(TextConstants.AFTER_MINUTES(), PERIOD_FOR_SECOND_LEVEL);
                                break;
                            case 3:
                                timeMinLeft.GetComponent<UILabel>().text = String.Format(TextConstants.AFTER_MINUTES(), PERIOD_FOR_THIRD_LEVEL);
                                break;
                            case 4:
                                timeMinLeft.GetComponent<UILabel>().text = String.Format(TextConstants.AFTER_MINUTES(), PERIOD_FOR_FOURTH_LEVEL);
                                break;
                            case 5:
                                timeMinLeft.GetComponent<UILabel>().text = String.Format(TextConstants.AFTER_MINUTES(), PERIOD_FOR_FIFTH_LEVEL);
                                break;
                            case 6:
                                timeMinLeft.GetComponent<UILabel>().text = String.Format(TextConstants.AFTER_MINUTES(), PERIOD_FOR_SIXTH_LEVEL);
                                break;
                        }
                    }
                    else
                    {
                        NGUITools.SetActive(timeMinLeft, false);
                        NGUITools.SetActive(timeLevelOver, true);
                      
                    }
                }              
            }

            // запрошенное пользователем описание бонуса
            PremiumItem currentBonus = null;

            // поиск описания бонуса по его уровню
            if (GameState.lstPremiumItems.Count > 0)
            {
                // Linear scan over all premium items. Items with code "d" are matched by level,
                // and if several match, the last one wins. With no match, the reward labels keep
                // their earlier text.
                foreach (PremiumItem i in GameState.lstPremiumItems)
                {
                    if (i.code == "d" && i.level == level)
                    {
                        currentBonus = i;
                    }
                }
            }

            if (currentBonus != null)
            {
                // Level 1 fills silver and food, and level 2 adds stone, iron and wood; levels 3
                // to 6 show subscription rewards instead of resources.
                switch (level)
                {
                    case 1:                       
                        ControlCollection.getControlChildByName(currentBonusCard, "Silver").GetComponent<UILabel>().text = currentBonus.getIdOrCountByAwardItemType("silver").ToString();
                        ControlCollection.getControlChildByName(currentBonusCard, "Food").GetComponent<UILabel>().text = currentBonus.getIdOrCountByAwardItemType("food").ToString();
                        break;
                    case 2:
                        ControlCollection.getControlChildByName(currentBonusCard, "Silver").GetComponent<UILabel>().text = currentBonus.getIdOrCountByAwardItemType("silver").ToString();
                        ControlCollection.getControlChildByName(currentBonusCard, "Food").GetComponent<UILabel>().text = currentBonus.getIdOrCountByAwardItemType("food").ToString();
                        ControlCollection.getControlChildByName(currentBonusCard, "Stone").GetComponent<UILabel>().text = currentBonus.getIdOrCountByAwardItemType("stone").ToString();
                        ControlCollection.getControlChildByName(currentBonusCard, "Iron").GetComponent<UILabel>().text = currentBonus.getIdOrCountByAwardItemType("iron").ToString();
                        ControlCollection.getControlChildByName(currentBonusCard, "Wood").GetComponent<UILabel>().text = currentBonus.getIdOrCountByAwardItemType("wood").ToString();
                        break;
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                        // Выдача премиум-аккаунта
                        this.fillSubscription(currentBonusCard, level, currentBonus);
                        break;
                }
            }                          
        }

        /// <summary>
        /// Fills the Subscr1, Subscr2 and later slots of a card, one slot per subscription in the
        /// item's award list, then writes a minutes value to the Along label.
        /// </summary>
        private void fillSubscription(GameObject currentBonusCard, Int32 level, PremiumItem currentItem)
        {
            GameObject goSubscr = null;
            List<Subscription> subscr = new List<Subscription>();

            subscr = currentItem.getSubscriptionAwardsDescriptionList();

            int index = 1;
            if (subscr.Count > 0)
            {
                Int32 lengthSubscr = 0;

                // index grows once per subscription, so the second subscription goes into Subscr2
                // whatever number of bonuses the first one had.
                foreach (var bp in subscr)
                {
                    goSubscr = ControlCollection.getControlChildByName(currentBonusCard, "Subscr" + index.ToString());

                    index++;

                    // Only the last subscription's length survives the loop, and that is the
                    // number the Along label shows.
                    lengthSubscr = bp.length;
                    // All bonuses of one subscription write to the same slot, so the image and
                    // tooltip that stay on it come from that subscription's last bonus.
                    foreach (var bonus in bp.bonuses)
                    {
                        // Indexing the dictionary throws KeyNotFoundException if a bonus type is
                        // missing from dicBonusTypes.
                        BonusType btype = GameState.dicBonusTypes[bonus.bonusType];
                        ControlCollection.setControlImage(goSubscr, btype.image);
                        // строка для ToolTip
                        string tooltipStr = btype.description;
                        // Without descriptionPercents the tooltip is just the description; with
                        // it, a second line holds the formatted amount.
                        if (btype.descriptionPercents != null)
                        {
                            tooltipStr += "\n";
                            string valueStr = bonus.bonusAmount.ToString();
                            // A format that contains % gets the amount times 100, and positive
                            // amounts get a plus sign. For example, an amount of 2 becomes "+200"
                            // with a % format and "+2" without one; zero gets no sign.
                            if (btype.descriptionPercents.Contains("%"))
                            {
                                valueStr = (bonus.bonusAmount * 100) + "";
                            }
                            if (bonus.bonusAmount > 0)
                            {
                                valueStr = "+" + valueStr;
                            }
                            tooltipStr += String.Format(btype.descriptionPercents, valueStr);
                        }

                        ControlCollection.setOnClick(goSubscr, new IAttachToolTipClick(goSubscr, tooltipStr, 3));
                    }
                }

                // Заполняем время в минутах
                ControlCollection.getControlChildByName(currentBonusCard, "Along").GetComponent<UILabel>().text = String.Format(TextConstants.TO_MIN(), lengthSubscr);
            }
        }
    }
}
