// Engine stand-in (resources): Resources.Load reads the folder Resources; text files become
// TextAssets, images blank textures named after the file, sounds empty clips.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		string m_Text;
		public TextAsset(string text) { m_Text = text; }
		public string text { get { return m_Text; } }
		/// <summary>Reads a file as the inspector's TextAsset would hold it.</summary>
		public static TextAsset FromFile(string path)
		{
			return new TextAsset(File.ReadAllText(path)) { name = Path.GetFileNameWithoutExtension(path) };
		}
	}

	public static class Resources
	{
		static string s_Root;

		/// <summary>The folder Resources, found upwards from the program's folder or the working directory.</summary>
		public static string Root
		{
			get { return s_Root ?? (s_Root = FindRoot()); }
			set { s_Root = value; }
		}

		static string FindRoot()
		{
			foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
				{
					string p = Path.Combine(d.FullName, "Resources");
					if (Directory.Exists(p)) return p;
				}
			return Path.Combine(Directory.GetCurrentDirectory(), "Resources");
		}

		public static Object Load(string path)
		{
			string dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? "");
			string name = Path.GetFileName(path);
			if (!Directory.Exists(dir)) return null;
			foreach (string f in Directory.GetFiles(dir, name + ".*"))
			{
				if (Path.GetFileNameWithoutExtension(f) != name) continue;
				switch (Path.GetExtension(f).ToLowerInvariant())
				{
					case ".txt": case ".xml": case ".bytes": case ".csv": return TextAsset.FromFile(f);
					// Every image gives a 4 by 4 texture, whatever size the file has, whereas a
					// texture loaded by Unity keeps the image's dimensions and pixels.
					case ".png": case ".jpg": case ".psd": case ".tga": return new Texture2D(4, 4) { name = name };
					case ".ogg": case ".wav": case ".mp3": return new AudioClip { name = name };
					case ".ttf": case ".otf": return new Font { name = name };
				}
			}
			return null;
		}
		/// <summary>
		/// Nothing is freed here, and the operation comes back already done, whereas Unity unloads
		/// unreferenced assets asynchronously.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
	}

	/// <summary>Blank PNG files, for screenshots and placeholder images.</summary>
	public static class Png
	{
		public static byte[] Blank(int width, int height)
		{
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Fastest, true))
			{
				byte[] row = new byte[1 + width * 3];
				for (int i = 1; i < row.Length; i++) row[i] = 255;
				for (int y = 0; y < height; y++) z.Write(row, 0, row.Length);
			}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] ihdr = new byte[13];
			Put(ihdr, 0, (uint)width); Put(ihdr, 4, (uint)height);
			ihdr[8] = 8; ihdr[9] = 2;
			Chunk(png, "IHDR", ihdr);
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Put(byte[] b, int at, uint v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] head = new byte[8];
			Put(head, 0, (uint)data.Length);
			for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
			s.Write(head, 0, 8);
			s.Write(data, 0, data.Length);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in new ArraySegment<byte>(head, 4, 4)) crc = Crc(crc, b);
			foreach (byte b in data) crc = Crc(crc, b);
			byte[] tail = new byte[4];
			Put(tail, 0, crc ^ 0xFFFFFFFF);
			s.Write(tail, 0, 4);
		}

		static uint Crc(uint crc, byte b)
		{
			crc ^= b;
			for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			return crc;
		}
	}
}
