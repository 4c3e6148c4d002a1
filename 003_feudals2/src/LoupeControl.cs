/*
 * Drives the general world-map popup for a tile. The constructor resolves labels and buttons under
 * the popup's root; show stores city, tile and type, hides the viewport, binds close-on-click and
 * calls update. update writes the tile name and coordinates, then fills owner and clan from
 * GameState.targetUser rather than from the tile, so targetUser must match the tile before show.
 */
using UnityEngine;

namespace feudals2
{
    class LoupeControl : Control
    {
        int cityId;
        Vector3 tile;
        int type;
        GameObject infoBtn;
        GameObject foundBtn;
        GameObject enterBtn;
        GameObject scoutBtn;
        GameObject attackBtn;
        GameObject plunderBtn;
        GameObject digBtn;
        GameObject tradeBtn;
        GameObject markBtn;
        UILabel cityName;
        UILabel ownerName;
        UILabel clanName;

        public LoupeControl(): base()
        {
            cntrl = ControlCollection.getInstance().getNamedGO(GameState.CONTROL_LOUPE);

            cityName = ControlCollection.getControlChildByName(cntrl, Constants.LABEL_NAME)
                .GetComponent<UILabel>();

            ownerName = ControlCollection.getControlChildByName(cntrl, Constants.LABEL_USER)
                .GetComponent<UILabel>();

            clanName = ControlCollection.getControlChildByName(cntrl, Constants.CLAN)
                .GetComponent<UILabel>();

            infoBtn = ControlCollection.getControlChildByName(cntrl, Constants.BUTTON_INFO);
            foundBtn = ControlCollection.getControlChildByName(cntrl, Constants.BUTTON_FOUND);
            enterBtn = ControlCollection.getControlChildByName(cntrl, Constants.BUTTON_IN);
            // This button is looked up by a literal name rather than a constant.
            scoutBtn = ControlCollection.getControlChildByName(cntrl, "Scouting");
            attackBtn = ControlCollection.getControlChildByName(cntrl, Constants.BUTTON_ATTACK);
            plunderBtn = ControlCollection.getControlChildByName(cntrl, Constants.BUTTON_ROBBING);
            digBtn = ControlCollection.getControlChildByName(cntrl, Constants.BUTTON_DIG);
            markBtn = ControlCollection.getControlChildByName(cntrl, Constants.MARK);
        }

        public void show(int cityId, Vector3 tile, int type)
        {
            ControlHelper.hideViewPort();

            this.cityId = cityId;
            this.tile = tile;
            this.type = type;

            base.show();

            ControlCollection.setOnClick(cntrl, new ICloseClick(this));
            update();
        }

        public override void hide()
        {
            // Here the previous scale is restored before the base hide, not after.
            ScreenHelper.changePreviousScale();
            base.hide();
        }

        public override void update()
        {
            // Coordinates are truncated, e.g. (12.0, 34.0) reads getTile(12, 34).
            WorldMapTile tileObj = WorldMap.getTile((int)tile.x, (int)tile.y);

            cityName.text = tileObj.name;
            // Stays as the coordinates unless targetUser has a clan.
            clanName.text = TextConstants.COORDINATES() + ": " + (int)tile.x + ":" + (int)tile.y;

            // With no targetUser, the owner label keeps whatever text it held from an earlier
            // update.
            if (GameState.targetUser != null)
            {
                ownerName.text = TextConstants.OWNER() + ": " + GameState.targetUser.login;
                // A null clan leaves the coordinates text in place.
                if (GameState.targetUser.clan != null)
                    clanName.text = TextConstants.CLAN() + ": " + GameState.targetUser.clan.name;
            }
        }
    }
}
