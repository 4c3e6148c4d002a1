/*
 * Shows the loupe for one of the user's cities other than the current one, with labels from the
 * tile and GameState.currentUser. Its buttons cover the profile, sending resources, entering the
 * city, reinforcing and marking. show() stores the city id and tile, binds a background tap to
 * close and calls update(). In update(), reinforcement is gated in order by a rally stand, then by
 * distance, then by the user's immortal type. The first gate that fails decides the handler.
 */
using UnityEngine;
using feudals2;
using feudals2.proto.Entity;
using feudals2.proto.Response;
using Entity=feudals2.proto.Entity;

namespace feudals2
{
  class LoupeMyNotCurrentCityControl : Control
  {
    private int cityId;
    private Vector3 tile;
    private GameObject cityProfileBtn;
    private GameObject reinforceBtn;
    private GameObject sendResBtn;
    private GameObject inCityBtn;
    private GameObject markBtn;
    private UILabel cityName;
    private UILabel ownerName;
    private UILabel clanName;
    private UILabel markLabel;

    public LoupeMyNotCurrentCityControl()
    {
      cntrl = ControlCollection.getInstance().getNamedGO("Loupe2");
      cityName = ControlCollection.getControlChildByName(cntrl, "CityName").GetComponent<UILabel>();
      ownerName = ControlCollection.getControlChildByName(cntrl, "UserName").GetComponent<UILabel>();
      clanName = ControlCollection.getControlChildByName(cntrl, "ClanName").GetComponent<UILabel>();
      inCityBtn = ControlCollection.getControlChildByName(cntrl, "In city");
      cityProfileBtn = ControlCollection.getControlChildByName(cntrl, "CityProfile");
      reinforceBtn = ControlCollection.getControlChildByName(cntrl, "Reinforce");
      sendResBtn = ControlCollection.getControlChildByName(cntrl, "SendRes");
      markBtn = ControlCollection.getControlChildByName(cntrl, "Mark");
      markLabel = ControlCollection.getControlChildByName(markBtn, "Label").GetComponent<UILabel>();
    }

    public void show(int cityId, Vector3 tile)
    {
      ControlHelper.hideViewPort();
      this.cityId = cityId;
      this.tile = tile;
      base.show();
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
      WorldMapTile tappedTile = WorldMap.getTile((int)tile.x, (int)tile.y);

      cityName.text = tappedTile.name;
      clanName.text = TextConstants.COORDINATES() + ": " + (int)tile.x + ":" + (int)tile.y;

      // Owner and clan come from the current user. The clan line keeps the coordinates when the
      // user has no clan.
      if (GameState.currentUser != null)
      {
        ownerName.text = TextConstants.OWNER() + ": " + GameState.currentUser.login;
        if (GameState.currentUser.clan != null)
        {
          clanName.text = TextConstants.CLAN() + ": " + GameState.currentUser.clan.name;
        }
      }

      ControlCollection.setOnClick(cityProfileBtn, new IOpenCityInfoClick(null, cityId, 10));
      // Send resources opens with the SEND command and takes no city id here.
      ControlCollection.setOnClick(sendResBtn, new IOpenSendResClick((int)TypeCommand.SEND));
      // In city opens this particular city by its id.
      ControlCollection.setOnClick(inCityBtn, new IOpenCity(cityId));

      // With no rally stand, reinforce shows only the rally-point notice, and distance is not
      // checked.
      ObjectPosition position = CommonHelper.getCityBuildingByType((int)feudals2.proto.Entity.ObjectType.RallyStand);
      if (position == null)
      {
        ControlCollection.setOnClick(reinforceBtn, new IOpenNotificationClick(TextConstants.RALLY_POINT_EXCEPTION()));
      }
      else if (CommonHelper.canArmyAttack(new Vector3(tappedTile.positionX, tappedTile.positionY, 0)))
      {
        // An immortal type of DEFEND_BY_IMMORTAL adds a confirmation with into-battle and recede
        // choices before the reinforce window. Any other value opens the window directly.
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
        // If a rally stand exists but the city is out of range, the button shows the distance
        // notice.
        ControlCollection.setOnClick(reinforceBtn, new IOpenNotificationClick(TextConstants.DISTANCE_EXCEPTION()));
      }

      // Packed marker key, e.g. (12, 345) gives 120345. An existing entry makes the button delete
      // the marker; otherwise it opens the editor.
      long bookMarkTile = (long)(tile.x * 10000 + tile.y);
      if (GameState.currentUser.markers.ContainsKey(bookMarkTile))
      {
        markLabel.text = TextConstants.DELETE_MARK();
        var assistBigControl = ControlCollection.getInstance().getNamedControl("AssistantBigWindow");
        ControlCollection.setOnClick(markBtn, new IDeleteMarker(bookMarkTile));

      }
      else
      {
        markLabel.text = TextConstants.TAKE_MARK();
        ControlCollection.setOnClick(markBtn,
          new IOpenMarkerEditClick(tile)
          );
      }
    }
  }
}
