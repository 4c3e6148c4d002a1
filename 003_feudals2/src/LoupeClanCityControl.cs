/*
 * Shows a world-map popup for one city tile, with its name, clan and owner, and buttons for
 * messaging, profiles, reinforcing, sending resources and toggling a map marker. The constructor
 * resolves the popup's root object and its child widgets once, and they are reused on every
 * opening. `show` stores the city id and tile, then calls `update`. `update` reads the tile from
 * `WorldMap` and rebinds every button's click handler from the tile's current data and the current
 * user's state. `hide` restores the previous screen scale before the base hide.
 */
using UnityEngine;

namespace feudals2
{
    class LoupeClanCityControl : Control
    {
        /// <summary>
        /// Passed to the city-info, reinforce and send-resource clicks; set by `show` before
        /// `update` runs.
        /// </summary>
        int cityId;
        /// <summary>
        /// Map coordinates of the city; cast to int to fetch the tile and combined into the marker
        /// key.
        /// </summary>
        Vector3 tile;
        int type;
        GameObject cityProfileBtn;
        GameObject ownerProfileBtn;
        GameObject writeMessageBtn;
        GameObject reinforceBtn;
        GameObject sendResBtn;
        GameObject sendResSprite;
        GameObject markBtn;
        UILabel cityName;
        UILabel ownerName;
        UILabel clanName;
        UILabel markLabel;

        /// <summary>
        /// Child lookups run once here, so each later `show` only rewrites texts and handlers on
        /// these cached widgets.
        /// </summary>
        public LoupeClanCityControl(): base()
        {
            cntrl = ControlCollection.getInstance().getNamedGO(Constants.LOUPE_CLAN_CITY);

            cityName = ControlCollection.getControlChildByName(cntrl, Constants.LABEL_NAME)
                        .GetComponent<UILabel>();
            ownerName = ControlCollection.getControlChildByName(cntrl, Constants.LABEL_USER)
                        .GetComponent<UILabel>();
            clanName = ControlCollection.getControlChildByName(cntrl, Constants.CLAN)
                        .GetComponent<UILabel>();

            cityProfileBtn = ControlCollection.getControlChildByName(cntrl, Constants.CITY_PROFILE);
            ownerProfileBtn = ControlCollection.getControlChildByName(cntrl, Constants.OWNER_PROFILE);
            writeMessageBtn = ControlCollection.getControlChildByName(cntrl, Constants.MESSAGE);
            reinforceBtn = ControlCollection.getControlChildByName(cntrl, Constants.REINFORCE);
            sendResBtn = ControlCollection.getControlChildByName(cntrl, Constants.SEND_RES);
            // Looked up under the send-resources button rather than the popup root.
            sendResSprite = ControlCollection.getControlChildByName(sendResBtn, Constants.SPRITE);
            markBtn = ControlCollection.getControlChildByName(cntrl, Constants.MARK);

            // The label belongs to the mark button so `update` can switch its text between adding
            // and deleting a marker.
            markLabel = ControlCollection.getControlChildByName(markBtn, Constants.LABEL).GetComponent<UILabel>();
        }

        public void show(int cityId, Vector3 tile, int type)
        {
            ControlHelper.hideViewPort();

            // Fields must be set before `update` is called below, because `update` reads `tile`
            // and `cityId` rather than taking parameters.
            this.cityId = cityId;
            this.tile = tile;
            this.type = type;

            base.show();
            // Clicking the popup's root object closes this control.
            ControlCollection.setOnClick(cntrl, new ICloseClick(this));
            update();
        }

        public override void hide()
        {
            ScreenHelper.changePreviousScale();
            base.hide();
        }

        public override void update()
        {
            // Everything below is derived from this tile object, so calling `update` again
            // refreshes the popup.
            WorldMapTile tileObj = WorldMap.getTile((int)tile.x, (int)tile.y);

            cityName.text = tileObj.name;
            clanName.text = TextConstants.COORDINATES() + ": " + (int)tile.x + ":" + (int)tile.y;

            // A clan id below 1 deactivates the clan label; otherwise the label is re-enabled, in
            // case an earlier tile hid it, and its text replaced with the clan name.
            if (tileObj.clanId < 1)
                NGUITools.SetActive(clanName.gameObject, false);
            else
            {
                NGUITools.SetActive(clanName.gameObject, true);
                clanName.text = TextConstants.CLAN() + ": " + tileObj.clanName;
            }
            ownerName.text = TextConstants.OWNER() + ": " + tileObj.userName;

            ControlCollection.setOnClick(writeMessageBtn, new IOpenDialogClick(tileObj.userId));
            ControlCollection.setOnClick(ownerProfileBtn, new IOpenUserProfileClick(null, 
                                                                                    tileObj.userId, 
                                                                                    10)); // type - from the loupe

            ControlCollection.setOnClick(cityProfileBtn, new IOpenCityInfoClick(null, 
                                                                                cityId, 
                                                                                10)); // type - from the loupe

            // Without a rally point in the user's city, the reinforce button only shows a
            // notification.
            ObjectPosition rallyPoint = CommonHelper.getCityBuildingByType(8); // 8 - rally point
            if (rallyPoint == null)
                ControlCollection.setOnClick(reinforceBtn, 
                                                new IOpenNotificationClick(TextConstants.RALLY_POINT_EXCEPTION()));
            else
            {
                // Range is checked against the tile's own position fields; an out-of-range city
                // gets the distance notification instead.
                if (CommonHelper.canArmyAttack(new Vector3(tileObj.positionX, tileObj.positionY, 0)))
                {
                    // When the current user's `immortalType` is 1, reinforcing goes through a
                    // confirmation: the first click opens the reinforce dialog, the second closes
                    // the assistant.
                    if (GameState.currentUser.immortalType == 1)
                    {
                        AssistantSmallControl asc = ControlCollection.getInstance().
                                                        getNamedControl(Constants.ASSISTANT_SMALL) as AssistantSmallControl;

                        IClick yesClick = new IOpenAssistantSmallClick(TextConstants.DROP_IMMORTAL_EXPL(),
                                                        TextConstants.INTO_BATTLE(), TextConstants.TO_RECEDE(),
                                                        new IOpenSendReinforceClick(null, cityId),
                                                        new ICloseClick(asc));

                        ControlCollection.setOnClick(reinforceBtn, yesClick);
                    }
                    else
                        ControlCollection.setOnClick(reinforceBtn, new IOpenSendReinforceClick(null, cityId));
                }
                else
                    ControlCollection.setOnClick(reinforceBtn, 
                                                new IOpenNotificationClick(TextConstants.DISTANCE_EXCEPTION()));
            }
            // Unlike reinforcing, sending resources is bound with no rally-point or range check.
            ControlCollection.setOnClick(sendResBtn, new IOpenSendResClick(null, 2, cityId));

            // Packs the coordinates into one key, e.g. tile (12, 345) gives 12 * 10000 + 345 =
            // 120345.
            long key = (long)(tile.x * 10000 + tile.y);
            // An existing marker under this key turns the button into delete; otherwise it opens
            // the marker editor for this tile.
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
