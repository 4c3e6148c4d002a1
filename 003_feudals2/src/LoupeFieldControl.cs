/*
 * Shows the loupe panel for a field tile on the world map and wires its buttons according to who
 * holds the field. show() stores the city id and tile, resets which buttons are visible, puts the
 * attack button back to its attack icon and text, and caches the tapped WorldMapTile in a field.
 * update() then reads that cached tile, GameState and the current user's markers to fill the owner
 * line and bind the click handlers. update() needs show() to have run first, because only show()
 * fills tappedTile. hide() restores the localization and colouring that show() and update()
 * change.
 */
using UnityEngine;
using feudals2;
using feudals2.proto.Entity;
using feudals2.proto.Response;
using Entity=feudals2.proto.Entity;

namespace feudals2
{
  class LoupeFieldControl : Control
  {
    /// <summary>
    /// Sprite names passed to setControlImage for the two faces of the shared attack button.
    /// </summary>
    private const string ATTACK_ICON = "i_7";
    private const string REINFORCE_ICON = "i_15";
    private int cityId;
    private Vector3 tile;
    /// <summary>
    /// Looked up in show() and read again by update(); it is null until show() has run.
    /// </summary>
    private WorldMapTile tappedTile;
    private GameObject cityProfileBtn;
    private GameObject ownerProfileBtn;
    private GameObject writeMessageBtn;
    private GameObject attackBtn;
    private GameObject scoutBtn;
    private GameObject markBtn;
    private UILabel attackBtnLabel;
    private GameObject attackBtnImg;
    private UILabel cityName;
    private UILabel ownerName;
    private UILabel clanName;
    private UILabel cityProfile;
    private UILabel markLabel;

    public LoupeFieldControl()
    {
      cntrl = ControlCollection.getInstance().getNamedGO("Loupe46713");
      attackBtn = ControlCollection.getControlChildByName(cntrl, "Attack");
      cityName = ControlCollection.getControlChildByName(cntrl, "CityName").GetComponent<UILabel>();
      cityProfileBtn = ControlCollection.getControlChildByName(cntrl, "CityProfile");
      clanName = ControlCollection.getControlChildByName(cntrl, "ClanName").GetComponent<UILabel>();
      markBtn = ControlCollection.getControlChildByName(cntrl, "Mark");
      ownerName = ControlCollection.getControlChildByName(cntrl, "UserName").GetComponent<UILabel>();
      ownerProfileBtn = ControlCollection.getControlChildByName(cntrl, "OwnerProfile");
      scoutBtn = ControlCollection.getControlChildByName(cntrl, "Scout");
      writeMessageBtn = ControlCollection.getControlChildByName(cntrl, "WriteMessage");

      // Label inside the profile button. show() disables its UILocalize so the field-profile
      // caption written there is not replaced.
      cityProfile = ControlCollection.getControlChildByName(cityProfileBtn, "Label").GetComponent<UILabel>();
      markLabel = ControlCollection.getControlChildByName(markBtn, "Label").GetComponent<UILabel>();
    }

    public void show(int cityId, Vector3 tile)
    {
      ControlHelper.hideViewPort();
      this.cityId = cityId;
      this.tile = tile;
      base.show();

      // The panel's GameObject is reused between taps, so visibility is reset each time. The
      // owner-only buttons and the attack button start hidden, and update() turns on the ones that
      // apply.
      NGUITools.SetActive(cityProfileBtn, true);
      NGUITools.SetActive(ownerProfileBtn, false);
      NGUITools.SetActive(writeMessageBtn, false);
      NGUITools.SetActive(attackBtn, false);
      NGUITools.SetActive(scoutBtn, false);
      NGUITools.SetActive(markBtn, true);
      NGUITools.SetActive(cityName.gameObject, true);
      NGUITools.SetActive(clanName.gameObject, true);
      NGUITools.SetActive(ownerName.gameObject, true);

      // Looked up on each show rather than in the constructor. update() swaps this sprite and
      // label between attack, reinforce and capture.
      attackBtnImg = ControlCollection.getControlChildByName(attackBtn, "Sprite");
      attackBtnLabel = ControlCollection.getControlChildByName(attackBtn, "Label").GetComponent<UILabel>();
      // Re-enabled here because update() disables it before writing its own label text.
      ControlCollection.getControlChildByName(attackBtn, "Label").GetComponent<UILocalize>().enabled = true;

      ControlCollection.setControlImage(attackBtnImg, ATTACK_ICON);
      attackBtnLabel.text = TextConstants.TO_ATTACK();

      tappedTile = WorldMap.getTile((int)tile.x, (int)tile.y);

      // Disabled before setting the text so UILocalize does not overwrite the profile caption;
      // hide() enables it again.
      cityProfile.GetComponent<UILocalize>().enabled = false;
      cityProfile.text = TextConstants.PROFILE_OF_FIELD();
      cityName.text = tappedTile.name;
      // The clan line starts as the coordinates, e.g. tile (12, 345) gives the coordinates text
      // followed by ": 12:345". update() replaces it only when the field's owner has a clanId
      // above zero.
      clanName.text = TextConstants.COORDINATES() + ": " + (int)tile.x + ":" + (int)tile.y;

      // A tap on the panel background closes it.
      ControlCollection.setOnClick(cntrl, new ICloseClick(this));
    }
    /// <summary>
    /// Undoes what show() and update() changed: restores the scale, re-enables localization on the
    /// profile label and returns the attack button to its coloured state, which update() may have
    /// grayed for an exhausted field.
    /// </summary>
    public override void hide()
    {
      base.hide();
      ScreenHelper.changePreviousScale();
      cityProfile.GetComponent<UILocalize>().enabled = true;
      ControlCollection.setControlColored(attackBtn);
    }
    /// <summary>
    /// Binds the attack, scout, profile and mark buttons from the cached tile. Later steps can
    /// overwrite earlier ones: the rally-point check near the end replaces whatever attack handler
    /// the owner branches chose.
    /// </summary>
    public override void update()
    {
      NGUITools.SetActive(attackBtn, true);
      // Sets the default owner line and button colour. An owned field overwrites this text below
      // but keeps the gray or colour chosen here.
      if (GameState.field.exists)
      {   // free
        ownerName.text = TextConstants.IS_FREE();
        ControlCollection.setControlColored(attackBtn);
      }
      else
      {   // exhausted
        ownerName.text = TextConstants.The_field_is_exhausted();
        ControlCollection.setControlGray(attackBtn);
      }
      // Stops UILocalize from replacing the attack label text set in the branches below.
      ControlCollection.getControlChildByName(attackBtn, "Label").GetComponent<UILocalize>().enabled = false;
      // A userId above zero means the field is owned; zero or less takes the unowned branch.
      if (tappedTile.userId > 0)
      {
        ownerName.text = TextConstants.OWNER() + ": " + tappedTile.userName;
        // The current user owns the field, so the attack button becomes a reinforce button, bound
        // to the same IFieldCaptureClick that capture uses.
        if (tappedTile.userId == GameState.currentUser.id)
        {
          ControlCollection.setControlImage(attackBtnImg, REINFORCE_ICON);
          attackBtnLabel.text = TextConstants.SEND_REINFORCE_NL();
          ControlCollection.setOnClick(attackBtn, new IFieldCaptureClick(0, cityId));
        }
        else
        {
          // Another user owns the field, so the profile and message buttons are shown and bound to
          // that owner's id.
          NGUITools.SetActive(ownerProfileBtn, true);
          NGUITools.SetActive(writeMessageBtn, true);
          ControlCollection.setOnClick(ownerProfileBtn, new IOpenUserProfileClick(null, tappedTile.userId, 10));
          ControlCollection.setOnClick(writeMessageBtn, new IOpenDialogClick(tappedTile.userId));
          ControlCollection.setControlImage(attackBtnImg, ATTACK_ICON);
          attackBtnLabel.text = TextConstants.TO_ATTACK();
          AssistantSmallControl assistantSmall = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
          // Distance is checked against the tile's own position, not against the tap vector.
          if (CommonHelper.canArmyAttack(new Vector3(tappedTile.positionX, tappedTile.positionY, 0)))
          {
            // If the owner is in the current user's clan, capture first goes through a
            // small-assistant confirmation offering capture and cancel.
            if (GameState.currentUser.clanId == tappedTile.clanId)
            {
              ControlCollection.setOnClick(attackBtn,
                new IOpenAssistantSmallClick(
                  TextConstants.FIELD_CLANMATE_EXPLICATION(),
                  TextConstants.CAPTURE(),
                  TextConstants.CANCEL(),
                  new IFieldCaptureClick(0, cityId),
                  new ICloseClick(assistantSmall, false)
                ));
            }
            else
            {
              ControlCollection.setOnClick(attackBtn, new IFieldCaptureClick(0, cityId));
            }
          }
          else
          {
            // Out of range, the button only shows the distance notice.
            ControlCollection.setOnClick(attackBtn, new IOpenNotificationClick(TextConstants.DISTANCE_EXCEPTION()));
          }
        }
        if (tappedTile.clanId > 0)
        {
          clanName.text = TextConstants.CLAN() + ": " + tappedTile.clanName;
        }
      }
      else
      {
        // Unowned field: the attack icon stays, but the label reads capture.
        ControlCollection.setControlImage(attackBtnImg, ATTACK_ICON);
        attackBtnLabel.text = TextConstants.CAPTURE();
        if (CommonHelper.canArmyAttack(new Vector3(tappedTile.positionX, tappedTile.positionY, 0)))
        {
          ControlCollection.setOnClick(attackBtn, new IFieldCaptureClick(0, cityId));
        }
        else
        {
          ControlCollection.setOnClick(attackBtn, new IOpenNotificationClick(TextConstants.DISTANCE_EXCEPTION()));
        }
      }
      ControlCollection.setOnClick(cityProfileBtn, new IOpenFieldClick(null, cityId, tile));
      // Looks for a rally stand among the current city's buildings. Without one, both scout and
      // attack show the rally-point notice, overriding the attack handler set above.
      ObjectPosition position = CommonHelper.getCityBuildingByType((int)feudals2.proto.Entity.ObjectType.RallyStand);
      if (position == null)
      {
        ControlCollection.setOnClick(scoutBtn, new IOpenNotificationClick(TextConstants.RALLY_POINT_EXCEPTION()));
        ControlCollection.setOnClick(attackBtn, new IOpenNotificationClick(TextConstants.RALLY_POINT_EXCEPTION()));
      }
      else if (CommonHelper.canArmyAttack(new Vector3(tappedTile.positionX, tappedTile.positionY, 0)))
      {
        // Scout goes through ICloseClick with this control and the send-army handler for scouting.
        ControlCollection.setOnClick(scoutBtn, new ICloseClick(this, new IOpenSendArmyUnitsClick(null, (int)ArmyType.ATTAKING_BY_SCOUT), false));
      }
      else
      {
        ControlCollection.setOnClick(scoutBtn, new IOpenNotificationClick(TextConstants.DISTANCE_EXCEPTION()));
      }
      // Packs the tile into one key: (12, 345) gives 12 * 10000 + 345 = 120345. The key identifies
      // a tile only while y stays below 10000.
      long bookMarkTile = (long)(tile.x * 10000 + tile.y);
      // An existing marker turns the button into delete; otherwise the button opens the marker
      // editor for this tile.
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
