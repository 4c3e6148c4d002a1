/*
 * Shows a dialog for naming a map marker and binds its take button to create or update the marker
 * for one tile. show() builds the marker key from the tile and fills the name label and input with
 * a default name. If the user already has a marker there, it swaps in the stored name. It then
 * starts a coroutine that calls update() one frame later.
 */
using feudals2.proto;
using System.Collections;
using UnityEngine;

namespace feudals2
{
    public class MarkerNameControl : Control
    {
        public UILabel markerName;
        public UILabel coord;
        public GameObject takeButton;
        GameObject cancelButton;
        Vector3 tile;
        UIInput input;

        public MarkerNameControl()
        {
            cntrl = ControlCollection.getInstance().getNamedGO("MarkerName");
            markerName = getChildByName("LabelName").GetComponent<UILabel>();
            coord = getChildByName("Coord").GetComponent<UILabel>();
            takeButton = getChildByName("TakeMark");
            cancelButton = getChildByName("Cancel");
            input = getChildByName("Input").GetComponent<UIInput>();

            // Cancel is bound once here. The take button is rebound on each show() because its key
            // changes.
            ControlCollection.setOnClick(cancelButton, new ICloseClick(this));
        }
        public void show(Vector3 tile)
        {
            base.show();
            this.tile = tile;

            // Builds the key and default name: tile (12, 345) gives key 120345 and the text
            // 120345_ followed by the tile name.
            long bookMarkTile = (long)(tile.x * 10000 + tile.y);
            WorldMapTile wmTile = WorldMap.getTile((int)tile.x, (int)tile.y);
            markerName.text = bookMarkTile + "_" + wmTile.name;
            input.value = bookMarkTile + "_" + wmTile.name;
            // An existing marker's stored name (First) replaces the label text, while the input
            // keeps the default.
            foreach (long i in GameState.currentUser.markers.Keys)
            {
                if (i == bookMarkTile)
                {
                    markerName.text = GameState.currentUser.markers[i].First;
                    break;
                }
            }
            coord.text = tile.x + ":" + tile.y;
            // Take passes the label, not the input, to ICreateOrUpdateMarker, wrapped in an
            // ICloseClick on this dialog.
            ControlCollection.setOnClick(takeButton,
                new ICloseClick(this,
                new ICreateOrUpdateMarker(bookMarkTile, markerName)));
            API.mainThread.StartCoroutine(show1(tile));
        }
        public IEnumerator show1(Vector3 tile)
        {
            // Yielding once makes update() run on a later frame, after show() has returned.
            yield return true;
            update();
            yield break;
        }
        public override void update()
        {
        }
    }
}
