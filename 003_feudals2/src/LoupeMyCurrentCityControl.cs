/*
 * Shows the loupe for the city the user is currently in: its name and coordinates, the owner and
 * clan from GameState.currentUser, and the profile, in-city and marker buttons. show() stores the
 * city id and tile, binds a background tap to close and calls update(). update() rebuilds the
 * labels and handlers each time it runs.
 */
using UnityEngine;
using feudals2;
using feudals2.proto.Entity;
using feudals2.proto.Response;
using Entity=feudals2.proto.Entity;

namespace feudals2
{
  class LoupeMyCurrentCityControl : Control
  {
    private int cityId;
    private Vector3 tile;
    private GameObject cityProfileBtn;
    private GameObject inCityBtn;
    private GameObject markBtn;
    private UILabel cityName;
    private UILabel ownerName;
    private UILabel clanName;
    private UILabel markLabel;

    public LoupeMyCurrentCityControl()
    {
      cntrl = ControlCollection.getInstance().getNamedGO("Loupe3");
      cityName = ControlCollection.getControlChildByName(cntrl, "CityName").GetComponent<UILabel>();
      ownerName = ControlCollection.getControlChildByName(cntrl, "UserName").GetComponent<UILabel>();
      clanName = ControlCollection.getControlChildByName(cntrl, "ClanName").GetComponent<UILabel>();
      cityProfileBtn = ControlCollection.getControlChildByName(cntrl, "CityProfile");
      inCityBtn = ControlCollection.getControlChildByName(cntrl, "InCity");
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
      // Restores the previous screen scale before hiding the panel.
      ScreenHelper.changePreviousScale();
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
          // text.
          NGUITools.SetActive(clanName.gameObject, true);
          clanName.text = TextConstants.CLAN() + ": " + GameState.currentUser.clan.name;
        }
        else
        {
          NGUITools.SetActive(clanName.gameObject, true);
        }
      }

      ControlCollection.setOnClick(cityProfileBtn, new IOpenCityInfoClick(null, cityId, 10));
      // In city switches the map view through ISwitchMapClick rather than opening a city by id.
      ControlCollection.setOnClick(inCityBtn, new ISwitchMapClick());

      // Packs the tile into a key, e.g. (12, 345) becomes 120345. If the key is in markers the
      // button deletes the marker; otherwise it opens the editor.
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
