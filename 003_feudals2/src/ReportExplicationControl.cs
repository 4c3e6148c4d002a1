/*
 * Builds a report detail panel from named objects under the "ReportExplication" root and fills it
 * from a Report. The constructor resolves the header, the attacker card and the defender card once
 * and keeps their labels and avatar objects in fields. show wires the close button, stores the
 * report, makes the panel visible and then calls update. update parses the report's data as JSON
 * and fills the attacker card's avatar and name from the current user's state.
 */
using System;
using UnityEngine;

namespace feudals2
{
    class ReportExplicationControl : Control
    {
        GameObject reportHeader, closeButton;
        UILabel dateTime;
        UILabel reportNum;
        UILabel title;

        GameObject userCardAtk;
        GameObject avatarAtk;
        UILabel userNameAtk;
        UILabel cityNameAtk;
        UILabel forcesCount;

        GameObject userCardDef;
        GameObject avatarDef;
        UILabel userNameDef;
        UILabel cityNameDef;

        public ReportExplicationControl ()
        {
            // Later lookups search under this root, then under the header and the two user cards
            // found inside it.
            cntrl = ControlCollection.getInstance ().getNamedGO ("ReportExplication");

            reportHeader = ControlCollection.getControlChildByName (cntrl, "ReportHeader");
            closeButton = ControlCollection.getControlChildByName (reportHeader, "Close");
            dateTime = ControlCollection.getControlChildByName (reportHeader, "DateTime").GetComponent<UILabel> ();
            reportNum = ControlCollection.getControlChildByName (reportHeader, "ReportNum").GetComponent<UILabel> ();
            title = ControlCollection.getControlChildByName (reportHeader, "Title").GetComponent<UILabel> ();

            userCardAtk = ControlCollection.getControlChildByName (cntrl, "UserCardAtk");
            // The attacker and defender cards each have children with the same names, so each
            // search is scoped to its own card object.
            avatarAtk = ControlCollection.getControlChildByName (userCardAtk, "Avatar");
            userNameAtk = ControlCollection.getControlChildByName (userCardAtk, "UserName").GetComponent<UILabel> ();
            cityNameAtk = ControlCollection.getControlChildByName (userCardAtk, "CityName").GetComponent<UILabel> ();
            forcesCount = ControlCollection.getControlChildByName (userCardAtk, "ForcesCount").GetComponent<UILabel> ();

            userCardDef = ControlCollection.getControlChildByName (cntrl, "UserCardDef");
            avatarDef = ControlCollection.getControlChildByName (userCardDef, "Avatar");
            userNameDef = ControlCollection.getControlChildByName (userCardDef, "UserName").GetComponent<UILabel> ();
            cityNameDef = ControlCollection.getControlChildByName (userCardDef, "CityName").GetComponent<UILabel> ();
        }

        Report report;

        public void show(Report report)
        {
            // The close handler is set again on every show, before the panel becomes visible.
            ControlCollection.setOnClick (closeButton, new ICloseClick(this, false));
            // The report must be stored before update runs, since update reads its data from this
            // field.
            this.report = report;
            base.show ();
            update ();
        }

        public override void update ()
        {
            // report.data holds JSON text, and the keys read below come from that object.
            JSONObject data = new JSONObject (report.data);
            string userName = data.getString ("user_name");
            int userAvatar = data.getInt ("user_avatar");
            string cityName = data.getString ("city_name");
            int cityCoords = data.getInt ("city_coords");
            int troopsCount = data.getInt ("troops_count");

            // The current user's avatar value is cast to int and used as an index into
            // GameState.avatarList.
            ControlCollection.setControlImage (avatarAtk, GameState.avatarList[(int)GameState.currentUser.avatar]);
            userNameAtk.text = GameState.currentUser.login;
        }

        public override void hide ()
        {
            base.hide ();
        }
    }


}
