/*
 * Shows the loupe panel for an empty map tile, with its coordinates, an explanation button for
 * founding a city, a teleport button and the marker toggle. show() stores the tile, binds a
 * background tap to close and calls update(). update() rebuilds every handler from the stored tile
 * and the current user's markers.
 */
using UnityEngine;
using feudals2;
using feudals2.proto.Entity;
using feudals2.proto.Response;
using Entity=feudals2.proto.Entity;

namespace feudals2
{
  class LoupeFreeTileControl : Control
  {
    private int cityId;
    private Vector3 tile;
    private GameObject foundCityBtn;
    private GameObject teleportBtn;
    private GameObject markBtn;
    private UILabel cityName;
    private UILabel markLabel;

    public LoupeFreeTileControl()
    {
      cntrl = ControlCollection.getInstance().getNamedGO("Loupe1");
      cityName = ControlCollection.getControlChildByName(cntrl, "CityName").GetComponent<UILabel>();
      foundCityBtn = ControlCollection.getControlChildByName(cntrl, "FoundCity");
      teleportBtn = ControlCollection.getControlChildByName(cntrl, "Teleport");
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
      base.hide();
      ScreenHelper.changePreviousScale();
    }
    public override void update()
    {
      WorldMapTile tappedTile = WorldMap.getTile((int)tile.x, (int)tile.y);
      cityName.text = TextConstants.COORDINATES() + ": " + (int)tile.x + ":" + (int)tile.y;

      var namedControl = ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
      var assistSmall  = (AssistantSmallControl)namedControl;
      // Found city never founds anything directly. It opens the small assistant with the
      // explanation text and a single OK that closes it.
      ControlCollection.setOnClick(foundCityBtn, new IOpenAssistantSmallClick(TextConstants.CANT_CREATE_CITY_EXPL(), TextConstants.OK(), new ICloseClick(assistSmall, false)));
      // The teleport target is the tile converted by pointToCoords.
      ControlCollection.setOnClick(teleportBtn, new IOpenTeleport(CommonHelper.pointToCoords(tile)));

      // Uses the same key packing as the other loupes, e.g. (12, 345) becomes 120345, so markers
      // match across panels.
      long bookMarkTile = (long)(tile.x * 10000 + tile.y);
      // An existing marker makes the button delete it; otherwise the button opens the editor.
      if (GameState.currentUser.markers.ContainsKey(bookMarkTile))
      {
        markLabel.text = TextConstants.DELETE_MARK();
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
