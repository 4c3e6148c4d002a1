using UnityEngine;
using System.Collections;

namespace feudals2
{
	public class ChestControl : Control {

		//Игровой объект закрытого сундука
		public GameObject chestCloseButton;
		//Игровой объект открытого сундука
		public GameObject chestOpenButton;
		//Время таймера до открытия сундука
		public UICountDown timer;
		
		public ChestControl () {
			//Проводим ассоциацию, в которой объект кнопки закрытия сундука и объект кнопки открытия сундука
			cntrl = ControlCollection.getInstance().getNamedGO("Chest");
			chestCloseButton = getChildByName("ChestClose");
			chestOpenButton = getChildByName("ChestOpen");
			
			timer = ControlCollection.getControlChildByName(cntrl, "TimeClose").GetComponent<UICountDown>();


			moveLeftScreen ();
			cntrl.transform.localPosition = 
				new Vector3 (cntrl.transform.localPosition.x+20f, 150f, cntrl.transform.localPosition.z);
		}
		
		public override void show()
		{
            API.mainThread.StartCoroutine(show1());
		}

		public IEnumerator show1()
		{
            yield return true;
			base.show();
			update();
		}

		public override void update () {
			ControlCollection.setOnClick(chestCloseButton, new IChestClick());
			ControlCollection.setOnClick(chestOpenButton, new IChestClick());
			
			//Если до открытия бонуса осталось >=0 секунд
			if (GameState.userOnlineBonus.finishTime - ServerTimer.CurrentServerTimeInSecond >= 0) {
				NGUITools.SetActive(chestCloseButton, true);
				NGUITools.SetActive(chestOpenButton, false);
				timer.time = GameState.userOnlineBonus.finishTime - ServerTimer.CurrentServerTimeInSecond;
				timer.start();
				//Создаем событие, которое включает объект открытия сундука по истечении таймера
				ChangeChestEvent changeChestEvent = new ChangeChestEvent(ServerTimer.getCurrentServerTime() + (long)timer.time * 1000);
				EventQueue.instance().Enqueue(changeChestEvent);
			}
			//Иначе, балуем игрока
            else
            {
                    timer.time = 0;
                    NGUITools.SetActive(chestCloseButton, false);
                    NGUITools.SetActive(chestOpenButton, true);
            }
		}

	}
}
