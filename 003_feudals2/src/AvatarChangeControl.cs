/*
 * Shows a picker for a clan avatar, with a scrolling strip of every entry in
 * GameState.clanAvatarList, left and right arrows, a create button and a cancel button. The show
 * method stores the clan name and selected index, then wires the create and cancel buttons. It
 * enables create only when the index is not negative. update then rebuilds the strip from a
 * template avatar, marks the selected entry and scrolls to the page that holds it. Every avatar
 * and arrow is bound to an IOpenAvatarChangeClick that carries the clan name and a new index.
 */
namespace feudals2
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;

    public class AvatarChangeControl : Control
    {
        /// <summary>
        /// Number of avatars per page. It is used to round the selection down to the first avatar
        /// of its page before scrolling.
        /// </summary>
        public int AVATAR_ON_PAGE = 4;
        private GameObject buttonCreate;
        private GameObject buttonCancel;
        private GameObject left;
        private GameObject right;
        private UIInput input;
        private UIApexSlider slider;
        private GameObject avatar;
        private string clanName;
        private int selected;

        public AvatarChangeControl()
        {
            this.cntrl = ControlCollection.getInstance().getNamedGO("AvatarChange");
            this.buttonCreate = this.getChildByName("BlueButton");
            this.buttonCancel = this.getChildByName("RedButton");
            this.left = this.getChildByName("Left");
            this.right = this.getChildByName("Right");
            this.slider = this.getChildByName("Scroll View").GetComponent<UIApexSlider>();
            this.avatar = this.getChildByName("Avatar");
        }

        public void show(string clanName, int selected)
        {
            base.show();
            this.clanName = clanName;
            this.selected = selected;
            ControlCollection.setOnClick(this.buttonCancel, new IOpenClanCreateClick());
            // A negative index means nothing is selected. Create then gets the inactive image, and
            // no click handler is assigned to it here.
            if (selected >= 0x00)
            {
                ControlCollection.setControlImage(this.buttonCreate, "button_blue_small");
                ControlCollection.setOnClick(this.buttonCreate, new ICreateClanClick(clanName, string.Empty, selected));
            }
            else
            {
                ControlCollection.setControlImage(this.buttonCreate, "button_small_inactive");
            }
            this.update();
        }

        public override void hide()
        {
            base.hide();
        }

        public override void update()
        {
            // The slider is initialised and cleared on every update, so the strip is built again
            // from scratch rather than added to.
            this.slider.init();
            this.slider.clear();
            ControlCollection.setControlColored(this.left);
            ControlCollection.setControlColored(this.right);
            int first = 0x00;
            int last = GameState.clanAvatarList.Count - 0x01;
            // The right arrow goes to the previous index and stops at 0. For example, selected 3
            // gives 2, and selected 0 stays 0.
            int select = (this.selected == first) ? this.selected : (this.selected - 0x01);
            ControlCollection.setOnClick(this.right, new IOpenAvatarChangeClick(this.clanName, select));
            // The left arrow goes to the next index and stops at the last one. With 10 avatars,
            // selected 9 stays 9.
            select = (this.selected == last) ? this.selected : (this.selected + 0x01);
            ControlCollection.setOnClick(this.left, new IOpenAvatarChangeClick(this.clanName, select));
            // Each avatar is a fresh copy of the template object, named "avatar_" plus its index.
            // That name is how the scroll target is found afterwards.
            for (int i = 0x00; i < GameState.clanAvatarList.Count; i++)
            {
                GameObject newAvatar = UnityEngine.Object.Instantiate(this.avatar) as GameObject;
                GameObject check = ControlCollection.getControlChildByName(newAvatar, "Select");
                ControlCollection.setControlImage(newAvatar, GameState.clanAvatarList.ElementAt<KeyValuePair<int?, string>>(i).Value);
                ControlCollection.setOnClick(newAvatar, new IOpenAvatarChangeClick(this.clanName, i));
                this.slider.addBlock(newAvatar, "avatar_" + i);
                NGUITools.SetActive(check, false);
                if (i == this.selected)
                {
                    NGUITools.SetActive(check, true);
                }
            }
            // Integer division rounds down to the page start. For example, selected 6 gives page 1
            // and the block "avatar_4". Selected -1 truncates to page 0.
            int currPage = this.selected / AVATAR_ON_PAGE;
            string sName = (currPage * AVATAR_ON_PAGE).ToString();
            GameObject s = ControlCollection.getControlChildByName(this.slider.gameObject, "avatar_" + sName);
            Vector3 offset = s.transform.localPosition;
            // Mirrors the block's x position and moves back by one and a half sprite widths. For
            // example, x 200 with width 100 gives an offset of -350.
            offset.x = -(offset.x) - (s.GetComponent<UISprite>().width * 1.5f);
            this.slider.setSliderOffset(offset);
        }
    }
}
