/*
 * Sends private mail to a user from the text in the given label and resets the Correspond dialog's
 * input to its placeholder.
 */
using UnityEngine;
using System;

namespace feudals2
{
    public class ISendMessageClick : IClick
    {
        private int userId;
        private UILabel sendText;

        public ISendMessageClick(int userId, UILabel sendText)
        {
            this.userId = userId;
            this.sendText = sendText;
        }

        public void onClick()
        {
            if (sendText == null)
            {
                Log.e("Отправка сообщения", "Контрол не найден");
                return;
            }

            string text = sendText.text;

            // Empty and placeholder text are ignored. The sendingMail flag blocks a second send
            // while one is marked in progress; it is set here before the request, and nothing in
            // this method clears it.
            if (text != null && !text.Equals(string.Empty) && !text.Equals(TextConstants.MESSAGE_LOW_LENGTH()) && !GameState.currentUser.sendingMail)
            {
                GameState.currentUser.sendingMail = true;

                //Перерисовываем поле ввода, меняем текст-заглушку и отправляем новый текст
                Action_WRAPPER_SEND_MAIL.create(null, userId, text);
                var cntrl = (DialogControl)ControlCollection.getInstance().getNamedControl("Correspond");
                UIInput input = cntrl.sendTextSprite.GetComponent<UIInput>();
                input.value = string.Empty;
                cntrl.sendText.text = TextConstants.MESSAGE_LOW_LENGTH();
            }
        }
    }
}
