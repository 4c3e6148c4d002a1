/*
 * Lists the current user's saved map markers as cards in a slider panel under a three-tab header.
 * show hides the profile and resource panels, calls PostHelper.getUserMarkers, sets the header and
 * shows the panel, and then update clears the slider and adds one card for each entry in
 * GameState.currentUser.markers. Each card decodes its long key into map coordinates and wires
 * delete, edit, more-options and go-to buttons that carry that marker's location or coordinates.
 */
using System.Collections.Generic;
using UnityEngine;

namespace feudals2
{
    public class MarksControl : AnimatedControlWithHeader
    {
        private UIScrollView scrollView;
        private UIApexSlider slider;

        private GameObject MarksPrefab;
        
        public MarksControl()
        {
            cntrl = ControlCollection.getInstance().getNamedGO("Marks");
            header = ControlCollection.getInstance().getNamedGO("Header3");

            GameObject tmp = ControlCollection.getControlChildByName(cntrl, "ScrollView");
            scrollView = tmp.GetComponent<UIScrollView>();
            slider = tmp.GetComponent<UIApexSlider>();

            MarksPrefab = ControlCollection.getInstance().getNamedGO("MarksCard");

            CommonHelper.aspectRatioResizePanel(tmp.GetComponent<UIPanel>(),2);
        }

        private void setHeader()
        {
            ControlHelper.selectBackCloseButton(header, this);

            string[] controlNames = new string[] { TextConstants.CITYES(), TextConstants.FIELD_POINTS(), TextConstants.MARKS()};
            // The third click reopens this same panel, and selectHeader's index 3 matches this
            // third MARKS entry.
            IClick[] clicks = new IClick[] 
            { 
                new IOpenUserProfileCityClick(parentClick, false, 11), 
                new IOpenResourceInterfaceClick(null, 11), 
                new IOpenMarksClick(parentClick, 11)
            };
            ControlHelper.setHeader(header, TextConstants.MARKS_POINTS_CITIES(), controlNames, clicks);
            ControlHelper.selectHeader(header, 3);
        }

        public void show(IClick myClick, IClick parentClick, int showType)
        {
            ControlHelper.hideViewPort();
            
            AnimatedControlWithHeader userProfile2 = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("UserProfile2");
            userProfile2.hide(2);

            AnimatedControlWithHeader resourceInterface = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("ResourceInterface");
            resourceInterface.hide(2);

            PostHelper.getUserMarkers();

            setHeader();
            base.show(myClick, parentClick, showType);
            update();
        }

        public override void update()
        {
            // The slider is cleared and re-initialised before the cards are added, so repeated
            // updates rebuild the list instead of stacking duplicates.
            slider.clear();
            slider.init();
            fillMarksCard();
        }

        private void fillMarksCard()
        {
            foreach (KeyValuePair<long, Pair<string, string>> pair in GameState.currentUser.markers)
            {
                GameObject card = createMarksCard(pair.Key, pair.Value.First, pair.Value.Second);
                slider.addBlock(card, "card" + pair.Key);
            }
        }

        /// <summary>
        /// Reassigned by every createMarksCard call, so after a fill it holds only the last card's
        /// popup; each card's IShowMoreClick keeps its own popup from the moment it was created.
        /// </summary>
        public GameObject popUp;

        private GameObject createMarksCard(long location, string title, string image)
        {
            GameObject card = GameObject.Instantiate(MarksPrefab) as GameObject;
            UILabel description = ControlCollection.getControlChildByName(card, "Description").GetComponent<UILabel>();
            GameObject avatar = ControlCollection.getControlChildByName(card, "Avatar");
            UILabel coordLabel = ControlCollection.getControlChildByName(card, "Coord").GetComponent<UILabel>();
            // The key packs both coordinates as x * 10000 + y. Example: 1230045 gives x 123 and y
            // 45, with z left at 0.
            Vector3 coordinates = new Vector3(location / 10000, location % 10000);
            coordLabel.text = coordinates.x.ToString() + ":" + coordinates.y.ToString();
            description.text = title;
            ControlCollection.setControlImage(avatar, image);

            GameObject delete = ControlCollection.getControlChildByName(card, "Delete");
            GameObject edit = ControlCollection.getControlChildByName(card, "Edit");
            GameObject showMore = ControlCollection.getControlChildByName(card, "Dots");
            GameObject goTo = ControlCollection.getControlChildByName(card, "GoTo");
            popUp = ControlCollection.getControlChildByName(card, "PopUp");
            NGUITools.SetActive(popUp, false);

            ControlCollection.setOnClick(delete, new IDeleteMarker(location));
            ControlCollection.setOnClick(edit, new IOpenMarkerEditClick(coordinates));
            ControlCollection.setOnClick(showMore, new IShowMoreClick(popUp));
            ControlCollection.setOnClick(goTo, new IGoToTheMapMarkClick(coordinates));

            return card;
        }
    }
}
