/*
 * Stand-in for the Unity engine's assets and audio: Resources, Sprite, Font, Texture2D, AudioClip and
 * AudioSource. The game ships no art, so Resources.Load gives a blank placeholder named by its path;
 * Texture2D keeps encoded image bytes and reads only their size; no sound is heard.
 */
using System;

namespace UnityEngine
{
	public static class Resources
	{
		/// <summary>A blank placeholder named by the last part of the path.</summary>
		public static T Load<T>(string path) where T : Object, new()
		{
			T asset = new T();
			asset.name = path.Substring(path.LastIndexOf('/') + 1);
			return asset;
		}
	}

	public class Font : Object
	{
	}

	public class Sprite : Object
	{
		public Rect rect { get; private set; } = new Rect(0, 0, 100, 100);
		public Texture2D texture { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { name = texture.name, rect = rect, texture = texture };
		}
	}

	public enum TextureFormat
	{
		RGB24
	}

	public class Texture2D : Object
	{
		private byte[] data = new byte[0];

		public int width { get; private set; }
		public int height { get; private set; }

		public Texture2D(int width, int height, TextureFormat format = TextureFormat.RGB24, bool mipChain = false)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>Takes PNG or JPEG bytes and reads the image's size from them.</summary>
		public bool LoadImage(byte[] bytes)
		{
			if (bytes.Length > 24 && bytes[0] == 0x89 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G')
			{
				width = BigEndian(bytes, 16, 4);
				height = BigEndian(bytes, 20, 4);
			}
			else if (bytes.Length > 4 && bytes[0] == 0xFF && bytes[1] == 0xD8)
			{
				// Walk the JPEG segments to the frame header, which holds height then width.
				int i = 2;
				while (i + 9 < bytes.Length && bytes[i] == 0xFF && (bytes[i + 1] < 0xC0 || bytes[i + 1] > 0xC2))
				{
					i += 2 + BigEndian(bytes, i + 2, 2);
				}
				if (i + 9 >= bytes.Length || bytes[i] != 0xFF) return false;
				height = BigEndian(bytes, i + 5, 2);
				width = BigEndian(bytes, i + 7, 2);
			}
			else return false;
			data = bytes;
			return true;
		}

		public byte[] EncodeToPNG()
		{
			return data;
		}

		public byte[] EncodeToJPG()
		{
			return data;
		}

		private static int BigEndian(byte[] bytes, int start, int count)
		{
			int value = 0;
			for (int i = 0; i < count; i++) value = (value << 8) | bytes[start + i];
			return value;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool playOnAwake { get; set; } = true;
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public AudioClip clip { get; set; }

		public void Play()
		{
		}

		public void Stop()
		{
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
		}

		public void PlayDelayed(float delay)
		{
		}
	}
}
