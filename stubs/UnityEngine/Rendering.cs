// Stand-in for Unity's rendering: renderers, sprites, materials (keeping their texture and offset),
// textures (keeping size and pixels; the screen read is blank since nothing is drawn; EncodeToPNG
// writes a real PNG), the camera (orthographic size 5) and a 1920 x 1080 screen.
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial = new Material();
		/// <summary>
		/// Unity's material gives the renderer its own copy; here it is the shared one.
		/// </summary>
		public Material material => sharedMaterial;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Sprite : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureOffset;

		public void SetTextureOffset(string propertyName, Vector2 offset) => mainTextureOffset = offset;
	}

	public class Texture : Object
	{
	}

	public enum TextureFormat { RGB24 }

	public class Texture2D : Texture
	{
		public readonly int width, height;
		readonly Color[] pixels;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			pixels = Enumerable.Repeat(Color.white, width * height).ToArray();
		}

		public void ReadPixels(Rect source, int destX, int destY)
		{
			for (int y = 0; y < (int)source.height && y + destY < height; y++)
				for (int x = 0; x < (int)source.width && x + destX < width; x++)
					pixels[(y + destY) * width + x + destX] = Color.black;
		}

		public void Apply()
		{
		}

		public byte[] EncodeToPNG()
		{
			MemoryStream raw = new MemoryStream();
			for (int y = height - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < width; x++)
				{
					Color c = pixels[y * width + x];
					raw.Write(new[] { (byte)(c.r * 255), (byte)(c.g * 255), (byte)(c.b * 255) });
				}
			}
			MemoryStream packed = new MemoryStream();
			using (ZLibStream zlib = new ZLibStream(packed, CompressionLevel.Fastest, true))
				raw.WriteTo(zlib);
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			Chunk(png, "IHDR", BigEndian(width).Concat(BigEndian(height)).Concat(new byte[] { 8, 2, 0, 0, 0 }).ToArray());
			Chunk(png, "IDAT", packed.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static byte[] BigEndian(int value) => new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };

		static void Chunk(Stream png, string type, byte[] data)
		{
			byte[] typed = type.Select(ch => (byte)ch).Concat(data).ToArray();
			uint crc = 0xFFFFFFFF;
			foreach (byte b in typed)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++)
					crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			png.Write(BigEndian(data.Length));
			png.Write(typed);
			png.Write(BigEndian((int)~crc));
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public static class Screen
	{
		public static int width => 1920;
		public static int height => 1080;
	}
}
