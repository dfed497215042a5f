// Stand-in for the Everyplay SDK (gameplay replay recording and sharing). It is not Everyplay:
// nothing is recorded or uploaded; it keeps the recording state, the metadata and the open
// sharing modal, which the host closes with CloseSharingModal.
using System.Collections.Generic;

public static class Everyplay
{
	public delegate void WasClosedDelegate();

	/// <summary>Raised when the sharing modal closes.</summary>
	public static event WasClosedDelegate WasClosed;

	static bool recording, paused;

	public static bool Initialized { get; private set; }
	public static bool OverlayShown { get; private set; }
	public static bool SharingModalOpen { get; private set; }
	public static int MaxRecordingMinutes { get; private set; }
	public static readonly Dictionary<string, object> Metadata = new Dictionary<string, object>();

	public static void Initialize() { Initialized = true; }
	public static void SetDisableSingleCoreDevices(bool disable) { }
	public static void SetLowMemoryDevice(bool lowMemory) { }
	public static bool IsSupported() { return true; }
	public static bool IsRecordingSupported() { return true; }
	public static void SetMaxRecordingMinutesLength(int minutes) { MaxRecordingMinutes = minutes; }
	public static void SetMetadata(string key, object value) { Metadata[key] = value; }
	public static void Show() { OverlayShown = true; }
	public static void ShowSharingModal() { SharingModalOpen = true; }

	public static void StartRecording() { recording = true; paused = false; }
	public static void StopRecording() { recording = paused = false; }
	public static void PauseRecording() { paused = recording; }
	public static void ResumeRecording() { paused = false; }
	/// <summary>Recording and not paused.</summary>
	public static bool IsRecording() { return recording && !paused; }
	public static bool IsPaused() { return paused; }

	/// <summary>The player closes the sharing modal.</summary>
	public static void CloseSharingModal()
	{
		SharingModalOpen = false;
		if (WasClosed != null)
			WasClosed();
	}

	internal static void Reset()
	{
		WasClosed = null;
		recording = paused = false;
		Initialized = OverlayShown = SharingModalOpen = false;
		MaxRecordingMinutes = 0;
		Metadata.Clear();
	}
}
