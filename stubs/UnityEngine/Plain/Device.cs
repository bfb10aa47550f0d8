// Stand-in for UnityEngine device access (Unity engine): Screen, SystemInfo, Input (nothing is ever pressed or touched), Touch, TouchPhase, KeyCode, Profiler, Caching.
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public sealed class Screen
	{
		// The host may set the size of the screen it stands for.
		public static int width { get; set; } = 1136;
		public static int height { get; set; } = 640;
	}

	public sealed class SystemInfo
	{
		static string id;

		// A stable id of this machine and user (40 hex digits, as Unity's); the host may set it.
		public static string deviceUniqueIdentifier
		{
			get
			{
				if (id == null)
				{
					byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
					id = Convert.ToHexString(hash).ToLowerInvariant();
				}
				return id;
			}
			set { id = value; }
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode
	{
		None = 0, Space = 32, A = 97, D = 100, S = 115, W = 119, LeftControl = 306
	}

	public sealed class Input
	{
		public static int touchCount { get { return 0; } }

		public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }

		public static bool GetKey(KeyCode key) { return false; }
	}

	public sealed class Profiler
	{
		public static uint usedHeapSize { get { return (uint)Math.Min(uint.MaxValue, GC.GetTotalMemory(false)); } }
		public static uint GetMonoHeapSize() { return (uint)Math.Min(uint.MaxValue, GC.GetGCMemoryInfo().HeapSizeBytes); }
		public static uint GetMonoUsedSize() { return (uint)Math.Min(uint.MaxValue, GC.GetTotalMemory(false)); }

		// Engine objects hold no native memory here.
		public static int GetRuntimeMemorySize(Object o) { return 0; }
	}

	public sealed class Caching
	{
		// There is no asset bundle cache to clean.
		public static bool CleanCache() { return true; }
	}
}
