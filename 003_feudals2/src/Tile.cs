/*
 * Represents one map grid cell by its integer coordinates, its blocked and buildable state, a
 * location number and the objects placed on it, and draws the cell as a coloured rhombus. Every
 * constructor chains into the five-argument one. draw caches one Rhombus per tile and rebuilds it
 * only when the requested colour changes.
 */
using System.Collections.Generic;
using UnityEngine;

namespace feudals2 {

    public class Tile : IDrawableObject {

        public int positionX;
        public int positionY;

        /// <summary>
        /// Declared volatile so reads from other threads see the latest write. Blocked and CanBuild
        /// wrap this field and canBuild.
        /// </summary>
        public volatile bool blocked;

        public bool lockedBlock;
        public bool relative;

        public int locationNum;
        private Rhombus romb;
        private Color rombColor;
        public volatile bool canBuild = true;
        public List<ObjectPosition> settledObject = new List<ObjectPosition>();

        public Tile(int x, int y, bool blocked, bool canBuild, int locationNum) {
            this.positionX = x;
            this.positionY = y;
            this.blocked = blocked; 
            this.canBuild = canBuild;
            this.locationNum = locationNum;

            romb = null;
        }
        
        /// <summary>
        /// The shorter overloads default to unblocked, buildable and location 0.
        /// </summary>
        public Tile(Point tilePosition) : this(tilePosition.x, tilePosition.y, false, true, 0) {
        }

        public Tile(int x, int y) : this(x, y, false, true, 0) {
        }

        public Tile(Point tilePosition, bool blocked) : this(tilePosition.x, tilePosition.y, blocked, true, 0) {
        }

        public Tile(int x, int y, bool blocked) : this(x, y, blocked, true, 0) {
        }

        public Tile(Point tilePosition, bool blocked, bool canBuild) : this(tilePosition.x, tilePosition.y, blocked, canBuild, 0) {
        }

        public Tile(int x, int y, bool blocked, bool canBuild) : this(x, y, blocked, canBuild, 0) {
        }

        public Tile(Point tilePosition, bool blocked, bool canBuild, int locationNum) : this(tilePosition.x, tilePosition.y, blocked, canBuild, locationNum) {
        }

        public void draw() {
        	// The default highlight is translucent cyan at 0.3 alpha; drawInverted uses
        	// translucent red at 0.2.
        	this.draw(new Color(0f, 1f, 1f, 0.3f));
        }

        public virtual void draw(Color color) {
            // A new Rhombus is built on the first draw or when the colour differs from the cached
            // one; repeated draws with the same colour reuse it.
            if (romb == null || rombColor != color) {
                romb = new Rhombus(this.positionX, this.positionY, color);
                rombColor = color;
            }
            romb.draw();
        }
        
        public void drawInverted() {
        	this.draw(new Color(1f, 0f, 0f, 0.2f));
        }

        /// <summary>
        /// Both properties are virtual, and in this class they read and write the public fields
        /// directly, so assigning a field bypasses any override.
        /// </summary>
        public virtual bool Blocked {
            get {
                return blocked;
            }
            set {
                blocked = value;
            }
        }

        public virtual bool CanBuild {
            get {
                return canBuild;
            }
            set {
                canBuild = value;
            }
        }
    }
}
