// Stand-in for Audio Toolkit's AudioController and the sound device: no clips ship, so each sound
// is over at once and music plays until stopped. What would be heard is printed, one line a sound.
using System;

public static class AudioController
{
	static float globalVolume = 1f;
	static string music;

	static void Hear(string line)
	{
		if (globalVolume > 0) Console.WriteLine(line);
	}

	public static void Play(string name) { Hear("audio: " + name); }
	public static void Play(string name, float volume, float delay, float startTime) { Hear("audio: " + name); }

	public static void PlayMusic(string name) { PlayMusic(name, 1f); }

	public static void PlayMusic(string name, float volume)
	{
		music = name;
		Hear("music: " + name);
	}

	public static void StopMusic(float fadeOut)
	{
		music = null;
	}

	public static bool IsPlaying(string name)
	{
		return name == music;
	}

	public static void SetCategoryVolume(string category, float volume) { }
	public static void SetGlobalVolume(float volume) { globalVolume = volume; }
	public static float GetGlobalVolume() { return globalVolume; }
}
