using System.Collections.Generic;
using feudals2;
using SynelixFeudals;
using UnityEngine;
using Xunit;

namespace Feudals2.Tests
{
    // After loadUI the windows are found by the names the code asks for; a click on the HUD's Bank button (ButtonClick ->
    // IOpenBankClick) shows the Bank window, and its header's Close (ICloseClick) hides it, the queues applied as API.Update does.
    // In the PostWorker collection: the window registry is one for the whole program.
    [Collection("PostWorker")]
    public class ControlCollectionTests
    {
        private readonly ControlCollection windows = ControlCollection.getInstance();

        public ControlCollectionTests()
        {
            // The registry is one for the whole program, so only the first test to run loads the
            // UI.
            if (windows.namedControls.Count == 0) windows.loadUI();
            if (API.mainThread == null) API.mainThread = new Yielder();
        }

        // what API.Update does with the queued windows
        private void ApplyQueues()
        {
            // Each queue is copied and cleared before it is applied, so anything queued during the
            // loop waits for the next pass.
            List<Pair<GameObject, string>> toHide = new List<Pair<GameObject, string>>(windows.controlsToHide);
            windows.controlsToHide.Clear();
            // A window listed in animatedControls is not deactivated here.
            foreach (Pair<GameObject, string> p in toHide)
                if (!windows.animatedControls.ContainsKey(p.First.name))
                    NGUITools.SetActive(p.First, false);
            // Hiding runs before showing, so a window queued both ways in one pass ends up shown.
            List<Pair<GameObject, string>> toShow = new List<Pair<GameObject, string>>(windows.controlsToShow);
            windows.controlsToShow.Clear();
            foreach (Pair<GameObject, string> p in toShow)
                NGUITools.SetActive(p.First, true);
        }

        [Fact]
        public void WindowsAreFoundByTheirNamesAndStartHidden()
        {
            Control bank = windows.getNamedControl("Bank");
            Assert.Same(windows.getNamedGO("Bank"), bank.getControl());
            Assert.Same(GameObject.Find("UI Root"), bank.getControl().transform.parent.gameObject);
            Assert.False(bank.isVisible());
            Assert.False(bank.getControl().activeSelf);
            // two names whose window object has another name
            Assert.Equal("Loupe46713", windows.getNamedControl("Loupe6").getControl().name);
            Assert.Equal("Rating", windows.getNamedControl("ClanRating").getControl().name);
            Assert.Null(windows.getNamedControl("NoSuchWindow"));
        }

        [Fact]
        public void BankButtonShowsTheBankAndCloseHidesIt()
        {
            bool animate = GameState.animateWindows;
            // The global is put back in finally, so later tests see it as it was.
            GameState.animateWindows = false;
            GameObject hud = windows.getNamedGO("ViewportLeftTop");
            try
            {
                hud.SetActive(true);   // the HUD on the screen
                Control bank = windows.getNamedControl("Bank");

                // Click returns true only when the click on the HUD's Bank child was taken.
                Assert.True(UICamera.Click(ControlCollection.getControlChildByName(hud, "Bank")));
                ApplyQueues();
                Assert.True(bank.isVisible());
                Assert.True(bank.getControl().activeSelf);

                GameObject close = ControlCollection.getControlChildByName(windows.getNamedGO("Header1"), "Close");
                Assert.True(UICamera.Click(close));
                ApplyQueues();
                Assert.False(bank.isVisible());
                Assert.False(bank.getControl().activeSelf);
            }
            finally
            {
                GameState.animateWindows = animate;
                // The HUD goes off again so the next test starts with it hidden.
                hud.SetActive(false);
            }
        }
    }
}
