/*
 * Renames the current city by using premium item premId with the text read from the given label.
 */
using System;
using UnityEngine;

namespace feudals2
{
    public class IRenameCityClick : IClick
    {
        private int premId;
        private UILabel sendText;

        public IRenameCityClick(int premId, UILabel sendText)
        {
            this.premId = premId;
            this.sendText = sendText;
        }

        public void onClick()
        {
            if (sendText == null)
            {
                Log.e("Переименование города", "Контрол не найден");
                return;
            }

            var title = sendText.text;

            // Null, empty and the placeholder prompt text are rejected, so an untouched input
            // shows a small explanation instead of sending the placeholder as a name.
            if (title != null && !title.Equals(string.Empty) && !title.Equals(TextConstants.ENTER_TITLE()))
            {
                Action_WRAPPER_USER_USE_PREMIUM_ITEM.create(premId, GameState.currentCity.id, title);
            }
            else
            {
                ControlHelper.showExplicationSmall(TextConstants.EMPTY_STRING_IS_NOT_ALLOWED());
            }
        }
    }
}
