/*
 * Runs the error report form, which hides every other control before showing itself. update resets
 * the topic and text prompts, clears both inputs and refills the popup with four numbered error
 * types. The send click receives the popup and the two prompt labels.
 */
using UnityEngine;
namespace feudals2
{
	class  ErrorReportControl : Control
	{
		GameObject close;
		GameObject send;
		UIPopupList popupList;
		UILabel topic;
		UILabel mainText;
		UIInput topicInput;
		UIInput mainInput;
		/// <summary>
		/// Filled by a field initializer, so the four texts are formatted once per instance when it
		/// is constructed. For example, TYPE_ERROR formatted with 1 gives the first entry.
		/// </summary>
		private string[] errorTypes = 	{
			string.Format(TextConstants.TYPE_ERROR(), 1),
			string.Format(TextConstants.TYPE_ERROR(), 2),
			string.Format(TextConstants.TYPE_ERROR(), 3),
			string.Format(TextConstants.TYPE_ERROR(), 4)
		};
		public ErrorReportControl()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("ErrorReport");
			close = getChildByName("Close");
			send = getChildByName("Send");
			popupList = getChildByName("Popup").GetComponent<UIPopupList>();
			topic = getChildByName("Topic").GetComponent<UILabel>();
			mainText = getChildByName("MainText").GetComponent<UILabel>();
			topicInput = getChildByName("TopicInput").GetComponent<UIInput>();
			mainInput = getChildByName("MainInput").GetComponent<UIInput>();
		}
		override public void show()
		{
			// Hiding all controls first makes the report form the only window shown.
			ControlHelper.hideAllControls();
			base.show();

			ControlCollection.setOnClick(close, new ICloseClick(this));
			ControlCollection.setOnClick(send, new ISendErrorReportClick(popupList, topic, mainText));
			update();
		}
		override public void update()
		{
			base.update();
			topic.text = TextConstants.ENTER_MESSAGE_TOPIC();
			mainText.text = TextConstants.ENTER_MESSAGE_TEXT();

			topicInput.value = string.Empty;
			mainInput.value = string.Empty;

			// Clearing first keeps repeated updates from adding a second set of the four entries.
			popupList.items.Clear();
			foreach(string error in errorTypes)
			{
				popupList.items.Add(error);
			}
		}	
	}
}
