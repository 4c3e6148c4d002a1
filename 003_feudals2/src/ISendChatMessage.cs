/*
 * Sends the chat message typed in the given label to the current chat category, then clears the
 * Chat input and restores its placeholder.
 */
using UnityEngine;

namespace feudals2
{
    public class ISendChatMessage : IClick
    {
        private UILabel sendText;

        public ISendChatMessage(UILabel sendText)
        {
            this.sendText = sendText;
        }

        public void onClick()
        {
            if (sendText == null)
            {
                Log.e("Отправка сообщения", "Контрол не найден");
                return;
            }

            string message = sendText.text;

            // The placeholder text itself counts as no message, so an untouched input sends
            // nothing; the input is reset before the send request goes out.
            if (message != null && message != string.Empty && message != TextConstants.MESSAGE_LOW_LENGTH())
            {
                //Перерисовываем поле ввода, меняем текст-заглушку и отправляем новый текст
                var cntrl = (ChatControl)ControlCollection.getInstance().getNamedControl("Chat");
                UIInput input = cntrl.enterMessage.GetComponent<UIInput>();
                input.value = string.Empty;
                cntrl.enterMessage.text = TextConstants.MESSAGE_LOW_LENGTH();

                PostHelper.sendChatMessage(message, GameState.currentChatCategory);
            }
        }
    }
}
