/*
 * Adds a fixed delta, which may be negative, to a progress bar's value on each click and keeps the
 * result between 0 and 1.
 */
using UnityEngine;

namespace feudals2
{
    public class IPlusClick : IClick
    {
        private float delta;
        private UIProgressBar progressBar;

        public IPlusClick(UIProgressBar progressBar, float delta)
        {
            this.progressBar = progressBar;
            this.delta = delta;
        }

        public void onClick()
        {
            if (progressBar == null)
            {
                return;
            }

            progressBar.value += delta;

            // The clamp runs after the add, so 0.9 with a delta of 0.25 becomes 1.15 and is stored
            // as 1.
            if (progressBar.value < 0)
            {
                progressBar.value = 0;
            }

            if (progressBar.value > 1)
            {
                progressBar.value = 1;
            }
        }
    }
}
