/*
 * Shows the loupe for one of the current user's camps, with the name and coordinates taken from
 * the tile and the owner and clan from GameState.currentUser, plus buttons for the profile and for
 * reinforcing. show() stores the arguments, binds a background tap to close and calls update().
 * update() reads the tile from WorldMap and binds the handlers again on each call.
 */
using UnityEngine;
using feudals2;
using feudals2.proto.Entity;
using feudals2.proto.Response;
using Entity=feudals2.proto.Entity;

namespace feudals2
{
  class LoupeMyCampControl : Control
  {
    private int cityId;
    private Vector3 tile;
    private int type;
    private GameObject cityProfileBtn;
    private GameObject returnArmyBtn;
    private GameObject reinforceBtn;
    private UILabel cityName;
    private UILabel ownerName;
    private UILabel clanName;

    public LoupeMyCampControl()
    {
      cntrl = ControlCollection.getInstance().getNamedGO("Loupe11");
      cityName = ControlCollection.getControlChildByName(cntrl, "CityName").GetComponent<UILabel>();
      ownerName = ControlCollection.getControlChildByName(cntrl, "UserName").GetComponent<UILabel>();
      clanName = ControlCollection.getControlChildByName(cntrl, "ClanName").GetComponent<UILabel>();
      cityProfileBtn = ControlCollection.getControlChildByName(cntrl, "CityProfile");
      reinforceBtn = ControlCollection.getControlChildByName(cntrl, "Reinforce");
      returnArmyBtn = ControlCollection.getControlChildByName(cntrl, "ReturnArmy");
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
      base.hide();
    }
    public override void update()
    {
      WorldMapTile tappedTile = WorldMap.getTile((int)tile.x, (int)tile.y);

      cityName.text = tappedTile.name;
      clanName.text = TextConstants.COORDINATES() + ": " + (int)tile.x + ":" + (int)tile.y;

      // Owner and clan are read from the current user, not from the tile.
      if (GameState.currentUser != null)
      {
        ownerName.text = TextConstants.OWNER() + ": " + GameState.currentUser.login;
        if (GameState.currentUser.clan != null)
        {
          // The clan label is activated in both branches. Without a clan, it keeps the coordinates
          // text written above.
          NGUITools.SetActive(clanName.gameObject, true);
          clanName.text = TextConstants.CLAN() + ": " + GameState.currentUser.clan.name;
        }
        else
        {
          NGUITools.SetActive(clanName.gameObject, true);
        }
      }

      ControlCollection.setOnClick(cityProfileBtn, new IOpenCityInfoClick(null, cityId, 10));

      // Here reinforcing is gated only by distance, with no rally-stand check.
      if (CommonHelper.canArmyAttack(new Vector3(tappedTile.positionX, tappedTile.positionY, 0)))
      {
        // If the user's immortal type equals DEFEND_BY_IMMORTAL, reinforcing first opens the small
        // assistant with into-battle and recede choices. Otherwise the reinforce window opens
        // directly for cityId.
        if (GameState.currentUser.immortalType == (int)ArmyType.DEFEND_BY_IMMORTAL)
        {
          var namedControl = ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
          var assistSmall  = (AssistantSmallControl)namedControl;
          IClick assistImmortal = new IOpenAssistantSmallClick(TextConstants.DROP_IMMORTAL_EXPL(), TextConstants.INTO_BATTLE(), TextConstants.TO_RECEDE(), 
              new IOpenSendReinforceClick(null, cityId), new ICloseClick(assistSmall, false));
          ControlCollection.setOnClick(reinforceBtn, assistImmortal);
        }
        else
        {
          ControlCollection.setOnClick(reinforceBtn, new IOpenSendReinforceClick(null, cityId));
        }
      }
      else
      {
        // Out of range, the button shows only the distance notice.
        ControlCollection.setOnClick(reinforceBtn, new IOpenNotificationClick(TextConstants.DISTANCE_EXCEPTION()));
      }
    }
  }
}
