/*
 * Shows a private conversation with one opponent as a scrolling list of message cards. show stores
 * the opponent id and binds the close button and the title, which opens the opponent's profile.
 * update then rebuilds the list from GameState.currentUser.dialogs and marks unread mail as read
 * along the way. Each card is built by createMessageCard from one of two templates, measured,
 * copied into the UIApexSlider, and the measured original destroyed. hide also clears the slider.
 */
using System;
using UnityEngine;

namespace feudals2
{
    class DialogControl : AnimatedControl
    {
        private UILabel title;

        private GameObject titleButton;
        private GameObject closeButton;
        private GameObject sendButton;

        public UILabel sendText;
        public GameObject sendTextSprite;

        private UIScrollView scrollView;
        private UIApexSlider slider;

        private GameObject myMessage;
        private GameObject opponentMessage;
        private GameObject footer;
        private Int32 opponentId;

        public DialogControl()
        {
            cntrl = ControlCollection.getInstance().getNamedGO("Correspond");

            title = ControlCollection.getControlChildByName(cntrl, "Title").GetComponent<UILabel>();
            titleButton = ControlCollection.getControlChildByName(cntrl, "Title");
            closeButton = ControlCollection.getControlChildByName(cntrl, "Close");
            sendButton = ControlCollection.getControlChildByName(cntrl, "Send");
            sendTextSprite = ControlCollection.getControlChildByName(cntrl, "Sprite");
            sendText = ControlCollection.getControlChildByName(cntrl, "SendText").GetComponent<UILabel>();

            GameObject gameObjectWithSlider = ControlCollection.getControlChildByName(cntrl, "Scroll View");
            scrollView = gameObjectWithSlider.GetComponent<UIScrollView>();
            slider = gameObjectWithSlider.GetComponent<UIApexSlider>();

            myMessage = ControlCollection.getInstance().getNamedGO("CorrespondMyMsg");
            opponentMessage = ControlCollection.getInstance().getNamedGO("CorrespondOpponentMsg");
            footer = ControlCollection.getControlChildByName(cntrl, "Footer");

            // Pins the footer to the screen bottom and fits the scroll panel to the aspect ratio,
            // done once when the control is built.
            CommonHelper.moveBottomScreen(footer, cntrl.transform.localPosition.y);
            CommonHelper.aspectRatioResizePanel(gameObjectWithSlider.GetComponent<UIPanel>(), 2);
        }

        public void show(Int32 opponentId)
        {
            base.show();

            ControlCollection.setOnClick(closeButton, new ICloseClick(this, false));
            ControlCollection.setOnClick(titleButton, new IOpenUserProfileClick(null, opponentId, 10));
            this.opponentId = opponentId;
            update();
        }

        /// <summary>
        /// Same as show(opponentId), except the caller supplies the close flag; the single-argument
        /// overload passes false.
        /// </summary>
        public void show(Int32 opponentId, bool needClose)
        {
            base.show();
            ControlCollection.setOnClick(closeButton, new ICloseClick(this, needClose));
            ControlCollection.setOnClick(titleButton, new IOpenUserProfileClick(null, opponentId, 10));
            this.opponentId = opponentId;
            update();
        }

        public override void hide()
        {
            base.hide();
            slider.clear();
        }

        public override void update()
        {
            // Clearing and re-initialising the slider first makes every update redraw all messages
            // rather than add to the old list.
            slider.indent = 10;
            slider.clear();
            slider.init();

			// The input field is reset to the prompt text, and the send handler is rebuilt with
			// the current opponent id.
			sendText.text = TextConstants.MESSAGE_LOW_LENGTH();
            ControlCollection.setOnClick(sendButton, new ISendMessageClick(opponentId, sendText));

            if (GameState.currentUser.dialogs.ContainsKey(opponentId))
            {
                MailDialog dialog = GameState.currentUser.dialogs[opponentId];
                title.text = String.Format(TextConstants.DIALOG_WITH(), dialog.opponentName);

                foreach (var key in dialog.mailChain.Keys)
                {
                    Mail mail = dialog.mailChain[key];

                    // setMailRead is called with the opponent id once for each unread mail in the
                    // chain. The local flag is cleared, so later updates skip that mail.
                    if(mail.unread)
                    {  
                        PostHelper.setMailRead(opponentId);
                        mail.unread = false;
                    }

                    GameObject clone = createMessageCard(mail);

                    // Card height is the rendered height of the message label plus 44, set before
                    // copying so the copy keeps it; a 60-unit label gives a 104-unit card.
                    clone.GetComponent<UISprite>().height = (Int32)ControlCollection.getControlChildByName(clone, "Message").GetComponent<UILabel>().localSize.y + 44;
                    // The original is parked far off screen and activated. A copy then goes into
                    // the slider under the name message<mailId>, and Unity destroys the original
                    // at the end of the frame.
                    clone.transform.localPosition = new Vector3(-9999, -9999);
                    NGUITools.SetActive(clone, true);
                    GameObject enImage = UnityEngine.Object.Instantiate(clone) as GameObject;
                    String name = "message" + mail.mailId;
                    slider.addBlock(enImage, name);
                    UnityEngine.Object.Destroy(clone);
                }
            }
            else if (GameState.targetUser != null)
            {
                title.text = String.Format(TextConstants.DIALOG_WITH(), GameState.targetUser.login);
            }


            // After filling, the view is reset and then dragged to the far end of its range on
            // both axes.
            scrollView.ResetPosition();
            scrollView.SetDragAmount(1, 1, false);
        }

        private GameObject createMessageCard(Mail mes)
        {
            bool isFrom = false;

            // A message from the current user uses the own-message template and the user's avatar;
            // every other message uses the opponent template. Both branches index
            // dialogs[opponentId], which update has already checked exists.
            if (mes.senderId == GameState.currentUser.id)
            {
                isFrom = true;
            }
            else
            {
                isFrom = false;
            }

            GameObject clone;
            if (isFrom)
            {
                clone = UnityEngine.Object.Instantiate(myMessage) as GameObject;
                GameObject avatar = ControlCollection.getControlChildByName(clone, "Avatar");
                ControlCollection.setControlImage(avatar, GameState.currentUser.dialogs[this.opponentId].userAvatar + "_74x74");
            }
            else
            {
                clone = UnityEngine.Object.Instantiate(opponentMessage) as GameObject;
                GameObject avatar = ControlCollection.getControlChildByName(clone, "Avatar");
                ControlCollection.setControlImage(avatar, GameState.currentUser.dialogs[this.opponentId].opponentAvatar + "_74x74");
            }

            UILabel message = ControlCollection.getControlChildByName(clone, "Message").GetComponent<UILabel>();
            UILabel time = ControlCollection.getControlChildByName(clone, "Time").GetComponent<UILabel>();

            // When inviteId is not -1, the message body is JSON with clan_name, type, clan_id,
            // user_id and time. Type 1 shows the membership invite text with the clan name, and
            // type 2 the application text with the sender's name. Any other type leaves both
            // labels as the template has them.
            if (mes.inviteId != -1)//значит invite
            {
                JSONObject jo = new JSONObject(mes.message);//conver to JSON

                string clanName = jo.getString("clan_name");
                int inviteType = jo.getInt("type");
                int clan_id = jo.getInt("clan_id");
                int user_id = jo.getInt("user_id");
                long time1 = jo.getLong("time");

                if (inviteType == 1)
                {
                    message.text = String.Format(TextConstants.INVITE_FOR_MEMBERSHIP_COME(), clanName);
                    time.text = CommonHelper.ConvertToDateTimeString(CommonHelper.ConvertFromUnixTimestamp(time1));
                }
                if (inviteType == 2)
                {
                    message.text = String.Format(TextConstants.APPLICATION_SEND(), mes.senderName);
                    time.text = CommonHelper.ConvertToDateTimeString(CommonHelper.ConvertFromUnixTimestamp(time1));
                }
            }
            else
            {
                message.text = mes.message;
                time.text = CommonHelper.ConvertToDateTimeString(CommonHelper.ConvertFromUnixTimestamp(mes.time));
            }
            return clone;
        }
    }
}
