/*
 * Describes a rectangle within an image, either read from a binary stream or sized to a whole
 * atlas texture.
 */
using System;
using System.IO;
using UnityEngine;

namespace feudals2
{
	public class Frame
	{
		public Vector3 position = new Vector3();	
		public Vector3 size = new Vector3();
		public String imageName = string.Empty;
		
		public Frame(String pictureName)
		{
		}
		
		/// <summary>
		/// Reads x, y, width and height as ints, then the image name, in that order. An IOException
		/// during these reads returns null, so callers must check the result.
		/// </summary>
		public static Frame fromStream(ReadBinaryData @in)
		{
			Frame frame = null;
			try
			{
				int x = @in.ReadInt();
				int y = @in.ReadInt();
				int width = @in.ReadInt();
				int height = @in.ReadInt();
				String imageName = @in.ReadString();
				frame = new Frame(imageName);
				frame.position.x = x;
				frame.position.y = y;
				frame.size.x = width;
				frame.size.y = height;
				frame.imageName = imageName;
			}
			catch (IOException)
			{		
			}
			return frame;
		}
		/// <summary>
		/// Covers the whole texture: offset 0,0 and the texture's width and height from
		/// AtlasManager.
		/// </summary>
		public static Frame fromImage(string imageName)
		{
			Frame frame = new Frame(imageName);
			TextureAtlas texture = AtlasManager.GetTexture (imageName);
			frame.position.x = 0;
			frame.position.y = 0;
			frame.size.x = texture.Width;
			frame.size.y = texture.Height;
			frame.imageName = imageName;
			return frame;
		}
	}
}
