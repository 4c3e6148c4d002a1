/*
 * Drives the world-map popup for a clan hall tile when the player may attack, scout or mark it.
 * The constructor resolves every child widget once, by name, under the popup's root GameObject.
 * show stores the city id and tile, reactivates and resets the widgets, requests city info and
 * then calls update. update reads the WorldMapTile at the stored coordinates and binds each
 * button's click according to ownership, rally point, attack range, immortal status and existing
 * marker. hide restores the previous scale and re-enables the localization that show turned off on
 * the profile label.
 */
using UnityEngine;

namespace feudals2
{
    class LoupeClanHallControl : Control
    {
        /// <summary>
        /// Passed to the send-army click so an attack targets this city; set only by show.
        /// </summary>
        int cityId;
        /// <summary>
        /// Map coordinates of the tile; update truncates x and y to int both for the tile lookup
        /// and for the marker key.
        /// </summary>
        Vector3 tile;
        GameObject cityProfileBtn;
        GameObject ownerProfileBtn;
        /// <summary>
        /// Icon inside the owner profile button, swapped separately from the button's own
        /// background between active and inactive user images.
        /// </summary>
        GameObject ownerProfileSprite;
        GameObject writeMessageBtn;
        GameObject attackBtn;
        GameObject scoutBtn;
        GameObject markBtn;
        UILabel cityName;
        UILabel ownerName;
        UILabel clanName;
        UILabel cityProfile;
        UILabel markLabel;

        public LoupeClanHallControl(): base()
        {
            // cntrl comes from the base Control; every lookup below is relative to it, so the
            // named popup GameObject must already exist when this runs.
            cntrl = ControlCollection.getInstance().getNamedGO(Constants.LOUPE_CLAN_HALL);

            attackBtn = ControlCollection.getControlChildByName(cntrl, Constants.ATTACK);

            cityName = ControlCollection.getControlChildByName(cntrl, Constants.LABEL_NAME)
                .GetComponent<UILabel>();

            cityProfileBtn = ControlCollection.getControlChildByName(cntrl, Constants.CITY_PROFILE);

            clanName = ControlCollection.getControlChildByName(cntrl, Constants.CLAN)
                .GetComponent<UILabel>();

            markBtn = ControlCollection.getControlChildByName(cntrl, Constants.MARK);

            ownerName = ControlCollection.getControlChildByName(cntrl, Constants.LABEL_USER)
                .GetComponent<UILabel>();

            ownerProfileBtn = ControlCollection.getControlChildByName(cntrl, Constants.OWNER_PROFILE);
            // Looked up under ownerProfileBtn rather than the popup root.
            ownerProfileSprite = ControlCollection.getControlChildByName(ownerProfileBtn, Constants.SPRITE);

            scoutBtn = ControlCollection.getControlChildByName(cntrl, Constants.SENDING_UNITS);

            writeMessageBtn = ControlCollection.getControlChildByName(cntrl, Constants.MESSAGE);

            // The profile and mark labels are children of their buttons, so those buttons must be
            // resolved first.
            cityProfile = ControlCollection.getControlChildByName(cityProfileBtn, Constants.LABEL).
                GetComponent<UILabel>();
            markLabel = ControlCollection.getControlChildByName(markBtn, Constants.LABEL).
                GetComponent<UILabel>();
        }

        public void show(int cityId, Vector3 tile)
        {
            // The viewport is hidden before the popup appears.
            ControlHelper.hideViewPort();

            this.cityId = cityId;
            this.tile = tile;

            // After the base show, every widget is forced active, because update hides clanName
            // for an owned tile with no clan and would otherwise leave it hidden for the next
            // tile.
            base.show();

            NGUITools.SetActive(cityProfileBtn, true);
            NGUITools.SetActive(ownerProfileBtn, true);
            NGUITools.SetActive(writeMessageBtn, true);
            NGUITools.SetActive(attackBtn, true);
            NGUITools.SetActive(scoutBtn, true);
            NGUITools.SetActive(markBtn, true);
            NGUITools.SetActive(cityName.gameObject, true);
            NGUITools.SetActive(clanName.gameObject, true);
            NGUITools.SetActive(ownerName.gameObject, true);

            // Resets the attack button's sprite to this image name and its label to the attack
            // text each time the popup opens.
            const string attackImage = "i_7";
            var sprite = ControlCollection.getControlChildByName(attackBtn, Constants.SPRITE);
            var label = ControlCollection.getControlChildByName(attackBtn, Constants.LABEL)
                         .GetComponent<UILabel>();
            ControlCollection.getControlChildByName(attackBtn, Constants.LABEL).GetComponent<UILocalize>().enabled = true;
            ControlCollection.setControlImage(sprite, attackImage);
            label.text = TextConstants.TO_ATTACK();

            // Requests info for the city; update below reads the tile from WorldMap as it stands
            // at this call.
            PostHelper.getCityInfo(cityId);
                

            // Localization stays off while the popup is open so the directly assigned profile text
            // is kept; hide turns it back on.
            this.cityProfile.GetComponent<UILocalize>().enabled = false;
            cityProfile.text = TextConstants.PROFILE_OF_OWNERSHIP();

            // A click on the popup root closes it.
            ControlCollection.setOnClick(cntrl, new ICloseClick(this));
            update();
        }

        public override void hide()
        {
            base.hide();
            ScreenHelper.changePreviousScale();

            cityProfile.GetComponent<UILocalize>().enabled = true;
        }

        public override void update()
        {
            // Coordinates are truncated, so a tile of (12.0, 34.0) looks up getTile(12, 34).
            WorldMapTile tileObj = WorldMap.getTile((int)tile.x, (int)tile.y);

            cityName.text = tileObj.name;
            // Coordinates are the default text, e.g. "…: 12:34"; they remain for an unowned tile
            // and are replaced by the clan name when the owner has a clan.
            clanName.text = TextConstants.COORDINATES() + ": " + (int)tile.x + ":" + (int)tile.y;

            // A userId above zero marks an owned tile; zero or below takes the unowned branch.
            if (tileObj.userId > 0)
            {
                // A clanId below 1 means no clan, so the label is hidden rather than left showing
                // coordinates.
                if (tileObj.clanId < 1)
                    NGUITools.SetActive(clanName.gameObject, false);
                else
                {
                    NGUITools.SetActive(clanName.gameObject, true);
                    clanName.text = TextConstants.CLAN() + ": " + tileObj.clanName;
                }

                ownerName.text = TextConstants.OWNER() + ": " + tileObj.userName;

                ControlCollection.setControlImage(ownerProfileBtn, Constants.ACTIVE_SPRITE_NAME);
                ControlCollection.setControlImage(ownerProfileSprite, Constants.ACTIVE_USER_SPRITE_NAME);

                ControlCollection.setControlImage(writeMessageBtn, Constants.ACTIVE_SPRITE_NAME);

                // Message and profile clicks carry the owner's userId, so they are rebound on
                // every update.
                ControlCollection.setOnClick(writeMessageBtn, new IOpenDialogClick(tileObj.userId));
                ControlCollection.setOnClick(ownerProfileBtn, new IOpenUserProfileClick(null, 
                                                                                        tileObj.userId,
                                                                                        10)); //type - from the loupe
            }
            else
            {
                // Unowned tile: blank owner text, inactive images, and the message and profile
                // clicks are cleared so those buttons do nothing.
                ownerName.text = TextConstants.OWNER() + ": ";

                ControlCollection.setControlImage(ownerProfileBtn, Constants.INACTIVE_SPRITE_NAME);
                ControlCollection.setControlImage(ownerProfileSprite, Constants.INACTIVE_USER_SPRITE_NAME);
                ControlCollection.setOnClick(ownerProfileBtn, null);

                ControlCollection.setControlImage(writeMessageBtn, Constants.INACTIVE_SPRITE_NAME);
                ControlCollection.setOnClick(writeMessageBtn, null);
            }

            // The small assistant is fetched so its dialog's OK button can close it.
            AssistantSmallControl asc = ControlCollection.getInstance().
                getNamedControl(Constants.ASSISTANT_SMALL) as AssistantSmallControl;

            // The city profile button only shows a members-only info message, whoever owns the
            // tile.
            ControlCollection.setOnClick(cityProfileBtn, new IOpenAssistantSmallClick(
                                                            TextConstants.CLANHALL_INFO_ONLY_FOR_MEMBERS(),
                                                            TextConstants.OK(), 
                                                            new ICloseClick(asc)));

            ObjectPosition rallyPoint = CommonHelper.getCityBuildingByType(8); // 8 - rally point
            // With no rally point, both attack and scout only show the rally point notification.
            if (rallyPoint == null)
            {
                ControlCollection.setOnClick(attackBtn, new IOpenNotificationClick(TextConstants.RALLY_POINT_EXCEPTION()));
                ControlCollection.setOnClick(scoutBtn, new IOpenNotificationClick(TextConstants.RALLY_POINT_EXCEPTION()));
            }
            else
            {
                // Scouting wraps the send-units click in a close click on this popup.
                ControlCollection.setOnClick(scoutBtn, new ICloseClick(this,
                                                        new IOpenSendArmyUnitsClick(null, 5), false));

                // Range is checked against the tile's own position fields, not the stored tile
                // vector.
                if (CommonHelper.canArmyAttack(new Vector3(tileObj.positionX, tileObj.positionY, 0)))
                {
                    // With immortalType 1 the attack first opens a confirmation dialog; its first
                    // choice opens the send-army window for this city and its second closes the
                    // dialog.
                    if (GameState.currentUser.immortalType == 1)
                    {
                        AssistantSmallControl asc1 = ControlCollection.getInstance().
                                                        getNamedControl(Constants.ASSISTANT_SMALL) as AssistantSmallControl;

                        IClick yesClick = new IOpenAssistantSmallClick(TextConstants.DROP_IMMORTAL_EXPL(),
                                                        TextConstants.INTO_BATTLE(), TextConstants.TO_RECEDE(),
                                                        new IOpenSendArmyTypeClick(cityId, true),
                                                        new ICloseClick(asc1));

                        ControlCollection.setOnClick(attackBtn, yesClick);
                    }
                    else
                        ControlCollection.setOnClick(attackBtn, new IOpenSendArmyTypeClick(cityId, true));
                }
                else
                    ControlCollection.setOnClick(attackBtn, new IOpenNotificationClick(TextConstants.DISTANCE_EXCEPTION()));
            }

            // Encodes x and y as one key, e.g. tile (12, 34) gives 12 * 10000 + 34 = 120034.
            long key = (long)(tile.x * 10000 + tile.y);
            // An existing marker turns the button into delete; otherwise it opens the marker
            // editor for this tile.
            if (GameState.currentUser.markers.ContainsKey(key))
            {
                // delete marker 
                markLabel.text = TextConstants.DELETE_MARK();
                Control ac = ControlCollection.getInstance().getNamedControl(Constants.ASSISTANT_BIG);
                ControlCollection.setOnClick(markBtn, new IDeleteMarker(key));
            }
            else
            {
                markLabel.text = TextConstants.TAKE_MARK();
                // add marker
                ControlCollection.setOnClick(markBtn, new IOpenMarkerEditClick(tile));
            }
        }
    }
}
