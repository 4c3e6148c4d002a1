/*
 * Shows the loupe for a Prestol tile: the name and coordinates come from the tile, the owner and
 * clan from GameState.targetUser. It has buttons for the profile, a message to that user and the
 * marker. show() stores the arguments, binds a background tap to close and calls update(), which
 * fills the labels and binds the handlers.
 */
using UnityEngine;
using feudals2;
using feudals2.proto.Entity;
using feudals2.proto.Response;
using Entity=feudals2.proto.Entity;

namespace feudals2
{
  class LoupePrestolControl : Control
  {
    private int cityId;
    private Vector3 tile;
    private int type;
    private GameObject cityProfileBtn;
    private GameObject writeMessageBtn;
    private GameObject markBtn;
    private UILabel cityName;
    private UILabel ownerName;
    private UILabel clanName;
    private UILabel markLabel;

    public LoupePrestolControl()
    {
      cntrl = ControlCollection.getInstance().getNamedGO("Loupe9");
      cityName = ControlCollection.getControlChildByName(cntrl, "CityName").GetComponent<UILabel>();
      ownerName = ControlCollection.getControlChildByName(cntrl, "UserName").GetComponent<UILabel>();
      clanName = ControlCollection.getControlChildByName(cntrl, "ClanName").GetComponent<UILabel>();
      cityProfileBtn = ControlCollection.getControlChildByName(cntrl, "CityProfile");
      writeMessageBtn = ControlCollection.getControlChildByName(cntrl, "WriteMessage");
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

      cityName.text = tappedTile.name;
      // The clan line starts as the coordinates and is replaced only when targetUser has a clan.
      clanName.text = TextConstants.COORDINATES() + ": " + (int)tile.x + ":" + (int)tile.y;

      // The message button is bound to targetUser's id, and only when targetUser is set.
      if (GameState.targetUser != null)
      {
        ownerName.text = TextConstants.OWNER() + ": " + GameState.targetUser.login;
        if (GameState.targetUser.clan != null)
        {
          clanName.text = TextConstants.CLAN() + ": " + GameState.targetUser.clan.name;
        }
        ControlCollection.setOnClick(writeMessageBtn, new IOpenDialogClick(GameState.targetUser.id));
      }

      // Profile opens the city info for cityId.
      ControlCollection.setOnClick(cityProfileBtn, new IOpenCityInfoClick(null, cityId, 10));

      // Packs the tile into a key, e.g. (12, 345) becomes 120345. An existing marker makes the
      // button delete it; otherwise it opens the editor.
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
