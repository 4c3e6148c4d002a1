/*
 * Wraps one world-map picture so the map can place, cull, draw and hide it through an
 * ObjectPosition held in img. The first constructor builds a pixel-placed object from an image
 * file name at (x, -y). The second decodes a packed tile position, maps the object name through a
 * dictionary, and converts the tile to isometric pixel coordinates. If no map object is found, img
 * stays null and drawing, culling and hiding do nothing. hideMainThread defers hide to a coroutine
 * started on API.mainThread.
 */
using System;
using System.Collections;
using UnityEngine;

namespace feudals2
{
    ///<summary>
    /// Класс для хранения объектов, необходимых для рисования карты (точнее, для карты)</summary>
    public class WorldMapObject : IDrawableObject
    {
        public Int32 x;
        public Int32 y;
        public string image;
        public ObjectPosition img;
        public MapObject mobj;
        private  int inverted;
        private  bool pixelObject;
        public int imageSizeX;
        public int imageSizeY;
        public Vector3 coords;
        public WorldMapTile assignedTile;
        /// <summary>
        /// Defaults to true, so objects from the image-name constructor start visible; only the
        /// tile constructor sets it.
        /// </summary>
        private bool drawed = true;

        public WorldMapObject(int id, int x, int y, string image, int inverted)
        {
            this.x = x;
            this.y = y;
            

            this.image = image;  

            if ((image != null) && (!image.Equals(String.Empty)))
            {
                // The lookup appends ".png", so image is a file name without its extension.
                mobj = IDrawableObjectCollection.getMapObjectFromImage(image + ".png");
            }
            if (this.mobj != null)
            {
                this.img = new ObjectPosition(this.mobj, new Vector3(this.x, -this.y), 0, false, false, true);
            }

            this.inverted = inverted;
            this.pixelObject = true;

            if (this.img != null)
            {
                // The size is truncated to whole pixels. It stays 0 by 0 when no picture was
                // found, and ImageInViewport then tests only the anchor point.
                this.imageSizeX = (int)img.baseObject.size.x;
                this.imageSizeY = (int)img.baseObject.size.y;
            }
            else
            {
                this.imageSizeX = 0;
                this.imageSizeY = 0;
            }
        }

        public WorldMapObject(int id, int pos, string objectName, int isHidden, int inverted)
        {
            this.image = objectName;
            // Any nonzero isHidden makes draw skip tile objects; pixel objects ignore this flag.
            this.drawed = ((isHidden == 0) ? true : false);
		
            if ((objectName != null) && (!objectName.Equals(String.Empty)))
            {
                // Indexing the dictionary throws KeyNotFoundException for a name it lacks, so
                // every non-empty name must be registered there.
                objectName = CommonConstants.binAccociateDict[objectName];
                this.mobj = IDrawableObjectCollection.getMapObject(objectName);
            }

            this.inverted = inverted;
            // pos packs x in its low four decimal digits. For example, 1230045 gives x = 45 and y
            // = 123.
            this.x = pos % 10000;
            this.y = pos / 10000;
            this.pixelObject = false;

            this.coords = IsometricHelper.tileFToPixelF(this.x, this.y);
            if (this.mobj != null)
            {
                // The object's offset shifts the drawing anchor away from the tile's pixel
                // position. ObjectInViewport tests these shifted coords.
                this.coords.x -= this.mobj.offset.x;
                this.coords.y += this.mobj.offset.y;
                this.img = new ObjectPosition(this.mobj, new Vector3(this.x, this.y), 1, true, false, true);
            }
        }

        public void draw()
        {
            this.draw( new Color(0,1,1,0.3f));
        }

        public virtual bool ImageInViewport()
        {
            Rectangle R = ScreenHelper.MapViewport;

            // This test uses the raw x and -y with the image size, which suits pixel objects. The
            // left and top edges get an extra half-screen margin.
            if (((this.x - IsometricHelper.halfTileSizes.x + this.imageSizeX) > R.left - Screen.width / 2)
                && ((this.x - IsometricHelper.halfTileSizes.x) < R.right)
                && ((-this.y - this.imageSizeY) < R.top + Screen.height / 2)
                && ((-this.y) > R.bottom))
            {
                return true;
            }
            return false;
        }

        ///<summary>проверка попадания картинки объекта в Viewport области карты</summary>
        public virtual bool ObjectInViewport()
        {
            Rectangle R = ScreenHelper.MapViewport;

            // This test returns false while img is null, so objects without a picture are never
            // treated as visible.
            if ((this.img != null) && ((this.coords.x + this.img.baseObject.size.x) > R.left)
                && (this.coords.x < R.right)
                && ((this.coords.y - this.img.baseObject.size.y) < R.top)
                && (this.coords.y > R.bottom))
            {
                return true;
            }
            return false;
        }

        public virtual void draw(Color color)
        {
            if (this.img != null)
            {
                // Pixel objects always draw. Tile objects draw only while drawed is true.
                if (!this.pixelObject)
                {
                    if (this.drawed == true)
                    {
                        // Only the value 1 selects inverted drawing; any other value draws
                        // normally.
                        if (this.inverted == 1)
                        {
                            this.img.drawInverted();
                        }
                        else
                        {
                            this.img.draw();
                        }
                    }
                }
                else
                {
                    if (this.inverted == 1)
                    {
                        this.img.drawInverted();
                    }
                    else
                    {
                        this.img.draw();
                    }
                }
            }
        }

        public void drawInverted()
        {
            draw(new Color(1, 0, 0, 0.2f));
        }

        public void hide()
        {
            if (this.img != null)
            {
                this.img.hide();
            }
        }

        public void hideMainThread()
        {
            API.mainThread.StartCoroutine(hideMainThread1());
        }

        public IEnumerator hideMainThread1()
        {
            // Yielding first delays the hide past the first step of the coroutine, so it runs
            // inside the coroutine on the main-thread behaviour.
            yield return true;

            this.hide();
        }
    }
}
