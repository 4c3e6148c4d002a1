/*
 * Shows the loupe for a monster city tile: its name and coordinates, the owner and clan of
 * GameState.targetUser, and buttons for the profile, scout, attack and marker. show() stores the
 * city id, tile and type, binds a background tap to close and calls update(). update() reads the
 * tile from WorldMap and checks the current city's rally stand, the distance and the user's
 * markers before binding each handler. Attack never opens the send-army window directly; it passes
 * through a small-assistant confirmation first.
 */
using UnityEngine;
using feudals2;
using feudals2.proto.Entity;
using feudals2.proto.Response;
using Entity=feudals2.proto.Entity;

namespace feudals2
{
  class LoupeMonsterCityControl : Control
  {
    private int cityId;
    private Vector3 tile;
    private int type;
    private GameObject cityProfileBtn;
    private GameObject attackBtn;
    private GameObject scoutBtn;
    private GameObject markBtn;
    private UILabel cityName;
    private UILabel ownerName;
    private UILabel clanName;
    private UILabel markLabel;

    public LoupeMonsterCityControl()
    {
      cntrl = ControlCollection.getInstance().getNamedGO("Loupe10");
      cityName = ControlCollection.getControlChildByName(cntrl, "CityName").GetComponent<UILabel>();
      ownerName = ControlCollection.getControlChildByName(cntrl, "UserName").GetComponent<UILabel>();
      clanName = ControlCollection.getControlChildByName(cntrl, "ClanName").GetComponent<UILabel>();
      cityProfileBtn = ControlCollection.getControlChildByName(cntrl, "CityProfile");
      attackBtn = ControlCollection.getControlChildByName(cntrl, "Attack");
      scoutBtn = ControlCollection.getControlChildByName(cntrl, "Scout");
      markBtn = ControlCollection.getControlChildByName(cntrl, "Mark");
      markLabel = ControlCollection.getControlChildByName(markBtn, "Label").GetComponent<UILabel>();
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
      ScreenHelper.changePreviousScale();
      base.hide();
    }
    public override void update()
    {
      WorldMapTile tappedTile = WorldMap.getTile((int)tile.x, (int)tile.y);

      // The clan line starts as the coordinates and is replaced only when targetUser has a clan.
      cityName.text = tappedTile.name;
      clanName.text = TextConstants.COORDINATES() + ": " + (int)tile.x + ":" + (int)tile.y;

      // The owner comes from GameState.targetUser rather than from the tile; when targetUser is
      // null, this call does not write the owner label.
      if (GameState.targetUser != null)
      {
        ownerName.text = TextConstants.OWNER() + ": " + GameState.targetUser.login;
        if (GameState.targetUser.clan != null)
        {
          clanName.text = TextConstants.CLAN() + ": " + GameState.targetUser.clan.name;
        }
      }
      // Profile opens the city info for cityId.
      ControlCollection.setOnClick(cityProfileBtn, new IOpenCityInfoClick(null, cityId, 10));

      // With no rally stand in the current city, scout and attack show only the rally-point
      // notice.
      ObjectPosition position = CommonHelper.getCityBuildingByType((int)feudals2.proto.Entity.ObjectType.RallyStand);
      if (position == null)
      {
        ControlCollection.setOnClick(scoutBtn, new IOpenNotificationClick(TextConstants.RALLY_POINT_EXCEPTION()));
        ControlCollection.setOnClick(attackBtn, new IOpenNotificationClick(TextConstants.RALLY_POINT_EXCEPTION()));
      }
      else
      {
        // Scout is bound as soon as a rally stand exists; unlike attack, it has no distance check
        // here.
        ControlCollection.setOnClick(scoutBtn, new ICloseClick(this, new IOpenSendArmyUnitsClick(null, (int)ArmyType.ATTAKING_BY_SCOUT), false));
        // Within range, attack opens the small assistant with into-battle and recede choices. Into
        // battle opens the send-army-type window for this city, and recede closes the assistant.
        if (CommonHelper.canArmyAttack(new Vector3(tappedTile.positionX, tappedTile.positionY, 0)))
        {
          var namedControl = ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
          var assistSmall  = (AssistantSmallControl)namedControl;
          IClick assistImmortal = new IOpenAssistantSmallClick(TextConstants.DROP_IMMORTAL_EXPL(), TextConstants.INTO_BATTLE(), TextConstants.TO_RECEDE(), 
              new IOpenSendArmyTypeClick(null, cityId), new ICloseClick(assistSmall, false));
          ControlCollection.setOnClick(attackBtn, assistImmortal);
        }
        else
        {
          ControlCollection.setOnClick(attackBtn, new IOpenNotificationClick(TextConstants.DISTANCE_EXCEPTION()));
        }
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
