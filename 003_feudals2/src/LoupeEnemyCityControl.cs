/*
 * Shows a world-map popup for another player's city, with its name, clan and owner, and buttons
 * for messaging, profiles, attacking, scouting and toggling a map marker. The constructor caches
 * the root object and its child widgets. `show` stores the city id and tile, re-activates every
 * widget, restores the attack button's image and text, and then calls `update`. `update` reads the
 * tile and binds attack and scout handlers according to the current user's rally point, the tile's
 * `immortalType` and expiry, and distance. `hide` runs the base hide first and then restores the
 * previous screen scale.
 */
using UnityEngine;

namespace feudals2
{
    class LoupeEnemyCityControl : Control
    {
        /// <summary>
        /// Passed to the city-info and army-type clicks; the scout click uses the tile's `objectId`
        /// instead.
        /// </summary>
        int cityId;
        Vector3 tile;
        GameObject cityProfileBtn;
        GameObject ownerProfileBtn;
        GameObject writeMessageBtn;
        GameObject attackBtn;
        GameObject scoutBtn;
        GameObject markBtn;
        UILabel cityName;
        UILabel ownerName;
        UILabel clanName;
        UILabel markLabel;

        public LoupeEnemyCityControl(): base()
        {
            // Children are resolved by name under this root object, including the attack button by
            // a literal name.
            cntrl = ControlCollection.getInstance().getNamedGO("Loupe46713");

            attackBtn = ControlCollection.getControlChildByName(cntrl, "Attack");

            cityName = ControlCollection.getControlChildByName(cntrl, Constants.LABEL_NAME)
                .GetComponent<UILabel>();

            cityProfileBtn = ControlCollection.getControlChildByName(cntrl, Constants.CITY_PROFILE);

            clanName = ControlCollection.getControlChildByName(cntrl, Constants.CLAN)
                .GetComponent<UILabel>();

            markBtn = ControlCollection.getControlChildByName(cntrl, Constants.MARK);

            ownerName = ControlCollection.getControlChildByName(cntrl, Constants.LABEL_USER)
                .GetComponent<UILabel>();

            ownerProfileBtn = ControlCollection.getControlChildByName(cntrl, Constants.OWNER_PROFILE);

            scoutBtn = ControlCollection.getControlChildByName(cntrl, Constants.SENDING_UNITS);

            writeMessageBtn = ControlCollection.getControlChildByName(cntrl, Constants.MESSAGE);

            markLabel = ControlCollection.getControlChildByName(markBtn, Constants.LABEL).
                GetComponent<UILabel>();
        }

        /// <summary>
        /// Sets the fields before calling `update`, which reads them.
        /// </summary>
        public void show(int cityId, Vector3 tile)
        {
            ControlHelper.hideViewPort();

            this.cityId = cityId;
            this.tile = tile;

            base.show();

            // Every widget is re-activated on each opening, so a state hidden by an earlier use is
            // not carried over.
            NGUITools.SetActive(cityProfileBtn, true);
            NGUITools.SetActive(ownerProfileBtn, true);
            NGUITools.SetActive(writeMessageBtn, true);
            NGUITools.SetActive(attackBtn, true);
            NGUITools.SetActive(scoutBtn, true);
            NGUITools.SetActive(markBtn, true);
            NGUITools.SetActive(cityName.gameObject, true);
            NGUITools.SetActive(clanName.gameObject, true);
            NGUITools.SetActive(ownerName.gameObject, true);

            // Resets the attack button's sprite and text and enables localization on its label
            // each time the popup opens.
            const string attackImage = "i_7";
            var sprite = ControlCollection.getControlChildByName(attackBtn, Constants.SPRITE);
            var label = ControlCollection.getControlChildByName(attackBtn, Constants.LABEL)
                .GetComponent<UILabel>();
            ControlCollection.getControlChildByName(attackBtn, Constants.LABEL).GetComponent<UILocalize>().enabled = true;
            ControlCollection.setControlImage(sprite, attackImage);
            label.text = TextConstants.TO_ATTACK();

            ControlCollection.setOnClick(cntrl, new ICloseClick(this));
            update();
        }

        public override void hide()
        {
            base.hide();
            ScreenHelper.changePreviousScale();
        }

        public override void update()
        {
            // Tile data drives all texts and handlers below.
            WorldMapTile tileObj = WorldMap.getTile((int)tile.x, (int)tile.y);

            cityName.text = tileObj.name;

            // A clan id below 1 hides the clan label; otherwise it is shown with the clan name.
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
            ControlCollection.setOnClick(cityProfileBtn, new IOpenCityInfoClick(null, cityId, 10));

            ObjectPosition rallyPoint = CommonHelper.getCityBuildingByType(8); // 8 - rally point
            // Fetched before branching but only used as the cancel target in `immortalType` 1.
            AssistantSmallControl asc = ControlCollection.getInstance().
                getNamedControl(Constants.ASSISTANT_SMALL) as AssistantSmallControl;
            // Without a rally point in the user's city, both attack and scout only show the
            // rally-point notification.
            if (rallyPoint == null)
            {
                ControlCollection.setOnClick(attackBtn, new IOpenNotificationClick(TextConstants.RALLY_POINT_EXCEPTION()));
                ControlCollection.setOnClick(scoutBtn, new IOpenNotificationClick(TextConstants.RALLY_POINT_EXCEPTION()));
            }
            else
            {
                // Branches on the target tile's `immortalType`, not the current user's. For any
                // value other than 0, 1 or 2, this method binds no attack or scout handler.
                switch (tileObj.immortalType)
                {
                    case 0:
                        // The scout click is wrapped in `ICloseClick` for this popup, carrying the
                        // send-units click for a scouting action on the tile's object.
                        ControlCollection.setOnClick(scoutBtn, new ICloseClick(this,
                            new IOpenSendArmyUnitsClick(null, Constants.FEUDAL_ACTION_SCOUTING, tileObj.objectId), false));

                        // For type 0, attacking is allowed only in range; otherwise the distance
                        // notification is shown.
                        if (CommonHelper.canArmyAttack(new Vector3(tileObj.positionX, tileObj.positionY, 0)))
                        {                            
                            ControlCollection.setOnClick(attackBtn, new IOpenSendArmyTypeClick(null, cityId));
                        }
                        else
                            ControlCollection.setOnClick(attackBtn, 
                                                new IOpenNotificationClick(TextConstants.DISTANCE_EXCEPTION()));
                        break;

                    case 1:
                        ControlCollection.setOnClick(scoutBtn, new ICloseClick(this,
                            new IOpenSendArmyUnitsClick(null, Constants.FEUDAL_ACTION_SCOUTING, tileObj.objectId), false));

                        // For type 1, the attack is not range-checked here. While `immortalExpire`
                        // is at or after the current server second, attacking needs confirmation;
                        // e.g. an expiry of 1000 against a server time of 990 shows the
                        // confirmation, and at 1001 it opens the army dialog directly.
                        if (tileObj.immortalExpire >= ServerTimer.CurrentServerTimeInSecond)
                        {
                            IClick yesClick = new IOpenAssistantSmallClick(TextConstants.DROP_IMMORTAL_EXPL(),
                                                            TextConstants.INTO_BATTLE(), TextConstants.TO_RECEDE(),
                                                            new IOpenSendArmyTypeClick(null, cityId),
                                                            new ICloseClick(asc));
                            
                            ControlCollection.setOnClick(attackBtn, yesClick);
                        }
                        else
                        {
                            ControlCollection.setOnClick(attackBtn, new IOpenSendArmyTypeClick(null, cityId));
                        }
                        break;

                    case 2:
                        // For type 2, both buttons only show the immortal notification.
                        ControlCollection.setOnClick(attackBtn, new IOpenNotificationClick(TextConstants.IMMORTAL_EXCEPTION()));
                        ControlCollection.setOnClick(scoutBtn, new IOpenNotificationClick(TextConstants.IMMORTAL_EXCEPTION()));
                        break;

                    default:
                        break;
                }
            }

            // Same packing as the clan loupe, e.g. tile (7, 42) gives 70042, so both popups find
            // the same marker for a tile.
            long key = (long)(tile.x * 10000 + tile.y);
            // An existing key switches the mark button to delete; otherwise it opens the editor
            // for this tile.
            if (GameState.currentUser.markers.ContainsKey(key))
            {
                // delete marker 
                markLabel.text = TextConstants.DELETE_MARK();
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
