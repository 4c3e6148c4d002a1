using UnityEngine;

namespace feudals2
{
	/// <summary>
	/// Иконка действия при нажатии кнопки меню в UserInfo.
	/// </summary>
	internal class IOpenPopUpInUserInfoClick : IClick
	{
		private GameObject popUp;

		//Счетчик нажатий на кнопку.
		private int k;
		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="popUp">Окно через которое показывается меню действий.</param>
		public IOpenPopUpInUserInfoClick(GameObject popUp)
		{
			this.popUp = popUp;
			this.k = 1;
		}
		/// <summary>
		/// Действия при нажатии на кнопку.
		/// </summary>
		public void onClick()
		{
			if (this.k > 0)
			{
				NGUITools.SetActive(popUp, true);
			}
			else
			{
				NGUITools.SetActive(popUp, false);
			}
			k *= -1;


			GameObject changeAvatarButton = ControlCollection.getControlChildByName(popUp, "ChangeAvatar");
			GameObject goOnVacationButton = ControlCollection.getControlChildByName(popUp, "GoOnVacation");
			UILabel text = ControlCollection.getControlChildByName(changeAvatarButton,"Label").GetComponent<UILabel>();
			UILabel text1 = ControlCollection.getControlChildByName(goOnVacationButton,"Label").GetComponent<UILabel>();
			ControlCollection.setOnClick(changeAvatarButton, null);
			ControlCollection.setOnClick(goOnVacationButton, null);

			setEnablePopupText(text,false);
			setEnablePopupText(text1,false);
		}
		private void setEnablePopupText(UILabel label,bool value)
		{
			if (value)
				label.color = CommonHelper.convertColor(255f, 255f, 255f);
			else
				label.color = CommonHelper.convertColor(115f, 89f, 56f);
		}
	}
}
