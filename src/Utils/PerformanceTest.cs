/*
 * Keeps named timers for profiling. Each key gets a Stopwatch and a ProfilerMarker on its first
 * start, and the static instance points at the most recently constructed object. Results can be
 * listed or printed, sorted by elapsed time. Call PerfStartWatch before PerfStopWatch for a key;
 * EndFrame counts the frames shown in the printed header.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Unity.Profiling; // Requires com.unity.modules.profiling
namespace Utils
{
	public class PerformanceTest
	{
		public static PerformanceTest instance;

		public PerformanceTest()
		{
			instance = this;
		}
		private Dictionary<string, Stopwatch> WATCHES = new Dictionary<string, Stopwatch>();
		private Dictionary<string, ProfilerMarker> MARKERS = new Dictionary<string, ProfilerMarker>();

		public void PerfStartWatch(string watchKey)
		{
			Stopwatch watch;
			// An existing Stopwatch is reused and Start resumes it, so time adds up across every
			// start/stop pair for the key until the watches are cleared.
			if (!WATCHES.TryGetValue(watchKey, out watch))
			{
				watch = new Stopwatch();
				WATCHES[watchKey] = watch;
			}

			ProfilerMarker marker;
			if (!MARKERS.TryGetValue(watchKey, out marker))
			{
				marker = new ProfilerMarker(watchKey);
				MARKERS[watchKey] = marker;
			}

			watch.Start();
		}

		public void PerfStopWatch(string watchKey)
		{
			// Throws KeyNotFoundException if the key was never started.
			WATCHES[watchKey].Stop();
		}

		public List<(string, double)> PerfGetData()
		{
			// Sorted by milliseconds but reported in seconds.
			return WATCHES.OrderByDescending(data => data.Value.Elapsed.TotalMilliseconds).Select(data => (data.Key, data.Value.Elapsed.TotalSeconds)).ToList();
		}

		public void PerfPrintToConsole()
		{
			var ordered = WATCHES.OrderByDescending(data => data.Value.Elapsed.TotalMilliseconds).ToList();

			Debug.Log(String.Format("\nPreformance[ Frames:{0} ]:", frames));
			foreach (var value in ordered)
			{
				Debug.Log("\n " + value.Value.Elapsed.TotalMilliseconds.ToString("F5") + " : " + value.Key);
			}
			Debug.Log("\n");
		}

		public void PerfClearWatches()
		{
			WATCHES.Clear();
			MARKERS.Clear();
			frames = 0;
		}

		public void FrameBegin()
		{

		}

		public void EndFrame()
		{
			frames++;
		}

		private int frames = 1;
	}
}
