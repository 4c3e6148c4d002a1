/*
 * Plays one animated layer as a list of frames at a frame rate, built from a binary stream or from
 * a single image. Both builders read each frame's atlas texture to fit a box around all frames,
 * kept in minLayerOffset and layerSize. draw picks the frame for the elapsed time, updates the
 * given RFrame only when that frame's texture changes, then stamps it with API.frameNumber.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using System;

namespace feudals2
{
	public class Layer : IDrawableObject
	{
		/// <summary>
		/// Count read from the stream, or 1 in fromImage; addFrames and addFrame leave it as is,
		/// and Duration and draw use frames.Count.
		/// </summary>
		private int framesCount;
        private long startTime = ServerTimer.getCurrentServerTimeForAnimation();
        private float frameRate = 20f;

        public List<Frame> frames = new List<Frame>();

        /// <summary>
        /// Smallest frame position plus the texture's AlphaX/AlphaY, taken over all frames.
        /// </summary>
        public Vector3 minLayerOffset = new Vector3();
        /// <summary>
        /// Width and height of the box around all frames, measured from minLayerOffset.
        /// </summary>
        public Vector3 layerSize = new Vector3();

        private Layer()
        {

        }

        public Layer(Vector3 position)
        {

        }

        /// <summary>
        /// Reads a float frame rate, an int frame count, then that many frames in order. On
        /// IOException it logs and returns the layer with the frames read so far.
        /// </summary>
        public static Layer fromStream(ReadBinaryData input)
        {
            Layer layer = new Layer();
            try
            {
                layer.frameRate = input.ReadFloat();
                layer.framesCount = input.ReadInt();
                for (int i = 0; i < layer.framesCount; ++i)
                {
                    Frame f = Frame.fromStream(input);

                    layer.frames.Add(f);

                    TextureAtlas at = AtlasManager.GetTexture(f.imageName);
                    // The first frame sets the box and later frames only widen it. Example: x=10,
                    // AlphaX=2, RealWidth=30 gives a minimum of 12 and a right edge of 42; a next
                    // frame at x=5, AlphaX=0, RealWidth=20 lowers the minimum to 5 and keeps the
                    // edge at 42.
                    if (i == 0)
                    {
                        layer.minLayerOffset.x = f.position.x + at.AlphaX;
                        layer.minLayerOffset.y = f.position.y + at.AlphaY;
                        layer.layerSize.x = at.RealWidth + f.position.x + at.AlphaX;
                        layer.layerSize.y = at.RealHeight + f.position.y + at.AlphaY;
                    }
                    else
                    {
						if (layer.minLayerOffset.x > f.position.x + at.AlphaX)
                            layer.minLayerOffset.x = f.position.x + at.AlphaX;
						if (layer.minLayerOffset.y > f.position.y + at.AlphaY)
                            layer.minLayerOffset.y = f.position.y + at.AlphaY;
						if (layer.layerSize.x < at.RealWidth + f.position.x + at.AlphaX)
                            layer.layerSize.x = at.RealWidth + f.position.x + at.AlphaX;
						if (layer.layerSize.y < at.RealHeight + f.position.y + at.AlphaY)
                            layer.layerSize.y = at.RealHeight + f.position.y + at.AlphaY;
                    }
                }
				// Turns the far edges into a size: 42 - 5 = 37 in the example above.
				layer.layerSize.x -= layer.minLayerOffset.x;
				layer.layerSize.y -= layer.minLayerOffset.y;
            }
            catch (IOException e)
            {
                Log.d("Exception while loading layer");
                Log.e(e.StackTrace);
            }

            return layer;
        }

        public static Layer fromImage(string imageName)
        {
            Layer layer = new Layer();
            layer.frameRate = 1f;
            layer.framesCount = 1;
            Frame f = Frame.fromImage(imageName);
            layer.frames.Add(f);

            TextureAtlas at = AtlasManager.GetTexture(f.imageName);
            layer.minLayerOffset.x = f.position.x + at.AlphaX;
            layer.minLayerOffset.y = f.position.y + at.AlphaY;
            layer.layerSize.x = at.RealWidth + f.position.x + at.AlphaX;
            layer.layerSize.y = at.RealHeight + f.position.y + at.AlphaY;
            layer.layerSize.x -= layer.minLayerOffset.x;
            layer.layerSize.y -= layer.minLayerOffset.y;

            return layer;
        }

        public virtual void multiplyFPS(float mult)
        {
            frameRate *= mult;
        }

        public virtual void addFrames(IList<Frame> frames)
        {
            this.frames.AddRange(frames);
        }

        public virtual void addFrame(Frame frame)
        {
            frames.Add(frame);
        }

        public virtual int Duration
        {
            get
            {
                // Milliseconds for one pass over the frames: 10 frames at 20 fps give 500.
                return (int)(frames.Count / frameRate * 1000);
            }
        }

        public void draw(RFrame frame, Vector3 position, long startTime, float fpsM, Color color, bool isInverted, bool isGray, bool isActive)
        {
            if (frames.Count < 1)
            {
                Log.e("Layer.draw", string.Format("frames.Count<1 at {0}", frame.NameTexture));
                return;
            }

            // Elapsed time comes from the startTime argument, and Abs keeps it non-negative.
            // Example: frameRate 20, fpsM 1, delta 1250 ms gives frame 25, which wraps to index 5
            // with 10 frames.
            long delta = Math.Abs(ServerTimer.getCurrentServerTimeForAnimation() - startTime);
            int currentFrame = (int)Math.Floor(0.001 * frameRate * fpsM * delta) % frames.Count;
            
            if (currentFrame < 0 ||
                frames.Count < 1 ||
                currentFrame >= frames.Count)
            {
                Log.e("Layer.draw", string.Format("currentFrame={1} is out of range [0..{2}] at frame.NameTexture \"{0}\"",
                    frame.NameTexture, currentFrame, frames.Count));
                return;
            }
            
            // A null name forces the first setup; after that the RFrame moves only when the
            // texture switches.
            if (frame.NameTexture == null ||
                frame.NameTexture != frames[currentFrame].imageName ||
                !frames[currentFrame].imageName.Equals(frame.NameTexture))
            {
                frame.NameTexture = frames[currentFrame].imageName;
                TextureAtlas at = AtlasManager.GetTexture(frames[currentFrame].imageName);
				float a = frame.Position.z; //save z order
                // Y is mirrored: the frame's y offset and the texture's RealHeight are subtracted
                // from position.y, while x is added.
                frame.Position = new Vector3(position.x + frames[currentFrame].position.x, position.y - frames[currentFrame].position.y - at.RealHeight, a);
                frame.OffsetPosition = new Vector3(frames[currentFrame].position.x, -frames[currentFrame].position.y);
				frame.lastPosition = new Vector2(position.x, position.y);
            }
            else
            {
				// With the same texture, Position stays as set at the last switch and only
				// LastPosition follows.
				frame.LastPosition = new Vector2(position.x, position.y);
            }

            frame.frameNumber = API.frameNumber;
        }

        public virtual Frame getFrameById(int id)
        {
            // An id outside 0..frames.Count-1 throws ArgumentOutOfRangeException.
            return frames[id];
        }
    }

}
