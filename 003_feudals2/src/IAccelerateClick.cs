/*
 * Sends a request to speed up a running timer when a button is pressed. The constructor fixes the
 * action kind, the target id, the timer and whether the speed-up is paid. On a click, a paid
 * speed-up is first checked against the user's money and its cost is recorded in
 * GameState.timerCost. Then the request wrapper that matches actionId is created, and a wait
 * spinner is shown on the button.
 */
using UnityEngine;
using feudals2;

namespace feudals2
{
    public class IAccelerateClick : IClick
    {
        private static int QUEUE_TYPE_NORMAL = 0;
        private static int QUEUE_TYPE_PAID = 1;

        /// <summary>
        /// Id of the object being sped up, passed unchanged to the chosen request wrapper.
        /// </summary>
        private long id;
        private int cityId;
        private int actionId;
        private int timerId;
        /// <summary>
        /// queueType starts at the normal value; none of the constructors shown here change it.
        /// </summary>
        private int queueType = QUEUE_TYPE_NORMAL;
        /// <summary>
        /// Kept as an int, with 1 meaning a paid speed-up; the overloads that take a bool set it to
        /// 1.
        /// </summary>
        private int forGold;
        private GameObject buttonGO;

        public IAccelerateClick(int actionId, long id, int cityId, int timerId, GameObject buttonGO)
        {
            this.actionId = actionId;
            this.id = id;
            this.cityId = cityId;
            this.timerId = timerId;
            this.buttonGO = buttonGO;
        }
        public IAccelerateClick(int actionId, long id, int cityId, int timerId, bool forGold, GameObject buttonGO)
        {
            this.actionId = actionId;
            this.id = id;
            this.cityId = cityId;
            this.timerId = timerId;
            this.forGold = 1;
            this.buttonGO = buttonGO;
        }

        /// <summary>
        /// Without a timer id, timerId keeps its default of 0.
        /// </summary>
        public IAccelerateClick(int actionId, long id, int cityId, GameObject buttonGO)
        {
            this.actionId = actionId;
            this.id = id;
            this.cityId = cityId;
            this.buttonGO = buttonGO;
        }

        public IAccelerateClick(int actionId, long id, int cityId, bool forGold, GameObject buttonGO)
        {
            this.actionId = actionId;
            this.id = id;
            this.cityId = cityId;
            this.forGold = 1;
            this.buttonGO = buttonGO;
        }
        
        public void onClick()
        {
            //Если ускорение за деньги - проверим, на какою сумму?
            if (this.forGold == 1)
            {
                Timers timer = GameState.timersList[this.timerId];
                //Если не достаточно "кристаллов", то ничего не делаем
                if (!GameState.currentUser.moneyEnough(timer.cost))
                {
                    return;
                }
                GameState.timerCost = GameState.timersList[this.timerId].cost;
            }
            else
            {
                // A free speed-up sets the shared cost to 0, so a cost left by an earlier paid
                // click is not carried into this request.
                GameState.timerCost = 0;
            }
            //отправим конкретную команду серверу
            //выбираем "кокое" и отправляем запрос
            switch (actionId) {
            case 0:
                Action_WRAPPER_BUILDING_ACCELERATE.create(GameState.currentCity.id, id, timerId, forGold); break;
            case 6:
                Action_WRAPPER_BUILDING_DESTROY_ACCELERATE.create(GameState.currentCity.id, id, timerId, forGold); break;
            case 1:
                Action_WRAPPER_ROOM_ACCELERATE.create(GameState.currentCity.id, id, timerId, forGold); break;
            case 2:
                Action_WRAPPER_SCIENCE_ACCELERATE.create(GameState.currentCity.id, id, timerId, forGold); break;
            case 3:
                Action_WRAPPER_ARMY_ACCELERATE.create(id, timerId, forGold); break;
            case 4:
                Action_WRAPPER_TROOP_ACCELERATE.create(GameState.currentCity.id, id, timerId, forGold); break;
            case 5:
                Action_WRAPPER_SETTLER_ACCELERATE.create(GameState.currentCity.id, id, timerId, forGold); break;
            case 7:
                Action_WRAPPER_BUILDING_RESTORE_ACCELERATE.create(GameState.currentCity.id, id, timerId, forGold); break;
            }
            CommonHelper.showWaitSpinner(buttonGO);
        }
    }
}
