/*
 * Submits an error report built from up to three UI fields: a popup-list value as the type, a
 * topic label and a main text label. Any field left null is sent as an empty string.
 */
using UnityEngine;

namespace feudals2
{
    internal class ISendErrorReportClick : IClick
    {
        private UILabel mainTextLabel;
        private UIPopupList popupList;
        private UILabel topicLabel;

        /// <summary>
        /// Only the main text is set here, so type and topic are sent as empty strings.
        /// </summary>
        public ISendErrorReportClick(UILabel mainText)
        {
            this.mainTextLabel = mainText;
        }

        public ISendErrorReportClick(UIPopupList popupList, UILabel topic, UILabel mainText)
        {
            this.popupList = popupList;
            this.topicLabel = topic;
            this.mainTextLabel = mainText;
        }

        public void onClick()
        {
            string type = string.Empty;
            string topic = string.Empty;
            string mainText = string.Empty;
            // url is never filled in and is sent empty.
            string url = string.Empty;

            if (popupList != null)
            {
                type = popupList.value;
            }

            if (topicLabel != null)
            {
                topic = topicLabel.text;
            }

            if (mainTextLabel != null)
            {
                mainText = mainTextLabel.text;
            }

            PostHelper.userErrorReport(type, topic, mainText, url);
        }
    }
}
