/*
 * Creates and tracks background music and effect sounds under one "Sound Root" object that also
 * holds an AudioListener. Each sound is a prefab loaded from Resources, instantiated under that
 * root and wrapped in a SoundObject. Music is kept per BgmID, so asking for the same track again
 * reuses it. Effects go into a list that _Update purges once they stop. _Initialize must run
 * before any other call, since it creates the root and both collections and sets Instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundManager : Manager
{
	//***************************************************
	//Enumerations
	//***************************************************
	public enum BgmID
	{
		//======
		Test = 0,
		TestTwo,
		//======
		Alien,
		Clock,
		Golden,
		Neanderthal,
		Samurai,
		Unicorn,
		Wizard,
		General,
		
		//======
		Size
	}
	
	/// <summary>
	/// As with BgmID, member names form the prefab path, and Size equals 3.
	/// </summary>
	public enum SfxID
	{
		Test = 0,
		//======
		ballbounce,
		swordswing,
		//======
		Size
	}
	
	
	//***************************************************
	//Constants
	//***************************************************
	private const float DEFAULT_VOLUME_BGM = 0.5f;
	private const float DEFAULT_VOLUME_SFX = 0.9f;
	
	/// <summary>
	/// Example: BgmID.Alien loads "Audio/Prefab/BGM-Alien" and SfxID.ballbounce loads
	/// "Audio/Prefab/SFX-ballbounce" from Resources.
	/// </summary>
	private const string SOUND_PATH = "Audio/Prefab/";
	private const string BGM_FORMAT = "BGM-{0}";
	private const string SFX_FORMAT = "SFX-{0}";
	
	//***************************************************
	//Singleton Interface
	//***************************************************
	private static SoundManager s_instance = null;
	
	public static SoundManager Instance
	{
		get { return s_instance; }
	}
	
	//***************************************************
	//Member variables
	//***************************************************
	private GameObject m_soundRoot;
	/// <summary>
	/// At most one SoundObject per track; several different tracks may play at the same time.
	/// </summary>
	private Dictionary<BgmID, SoundObject> m_bgmList;
	/// <summary>
	/// Effects in flight; _Update disposes and removes each one that has stopped.
	/// </summary>
	private List<SoundObject> m_sfxList;
	
	//***************************************************
	//Audio Creation Methods
	//***************************************************
	public SoundObject PlayBGM(BgmID id)
	{
		//--Figure out if we need to create or not
		SoundObject bgmSound = null;
		
		//--Check if it already exists
		m_bgmList.TryGetValue(id, out bgmSound);
		
		//--There is an existing bgmSound
		if (bgmSound != null)
		{
			//--The bgmSound is playing so we're done
			if (bgmSound.IsPlaying)
			{
				Debug.Log("BGM is already playing (if you don't hear it, it's probably muted)");
				return bgmSound;
			}
			//--The bgmSound is paused so we'll resume it
			else if (bgmSound.IsPaused)
			{
				// IsStopped is also true for a paused sound, so IsPaused must be checked first, or
				// paused music would be recreated from the start.
				bgmSound.Play();
				return bgmSound;
			}
			//--The bgmSound is stopped so we'll make a new one
			else if (bgmSound.IsStopped)
			{
				//--Cleanup before we create
				m_bgmList[id].Dispose();
				// The key has to be removed because Dictionary.Add below throws on a duplicate
				// key.
				m_bgmList.Remove(id);
			}
		}
		
		// we're good so make a new bgmSound
		GameObject instSound = Resources.Load(SOUND_PATH + string.Format(BGM_FORMAT, id.ToString())) as GameObject;
		if (instSound == null)
		{
			Debug.Log("BGM prefab: " + id.ToString() + " could not be found");
			return null;
		}
		
		GameObject newSoundObj = Instantiate(instSound) as GameObject;
		newSoundObj.transform.parent = m_soundRoot.transform;
		
		AudioSource audioSource = newSoundObj.GetComponent<AudioSource>();
		if (audioSource == null)
		{
			Debug.Log("BGM prefab: " + id.ToString() + " has no AudioSource");
			// The fresh instance is destroyed, so a prefab without an AudioSource leaves nothing
			// behind.
			Destroy(newSoundObj);
			return null;
		}
		
		bgmSound = new SoundObject(audioSource);
		
		//--By default bgm will have the following settings
		//--doesn't have to be this way but this is default
		bgmSound.IsLooping = true;
		// These settings replace whatever loop and volume the prefab had, so the checks below read
		// the new values.
		bgmSound.Volume = DEFAULT_VOLUME_BGM;
		
		if (audioSource.clip == null)
		{
			Debug.LogWarning("BGM prefab: " + id.ToString() + " has no audio clip to play");
		}
		
		if (audioSource.volume == 0f)
		{
			Debug.LogWarning("BGM prefab: " + id.ToString() + " volume is 0");
		}
		
		if (audioSource.loop == false)
		{
			Debug.LogWarning("BGM prefab: " + id.ToString() + " is not set to loop");
		}
		
		
		if(bgmSound.IsPlaying == false)
		{
			bgmSound.Play();
		}
		
		//--Register bgm into our list
		m_bgmList.Add(id, bgmSound);
		
		//--And finally return the thing
		return bgmSound;
	}
	
	
	public SoundObject PlaySFX(SfxID id)
	{
		// Unlike music, every call creates a new instance, so the same effect can overlap itself.
		GameObject instSound = Resources.Load(SOUND_PATH + string.Format(SFX_FORMAT, id.ToString())) as GameObject;
		if (instSound == null)
		{
			Debug.Log("SFX prefab: " + id.ToString() + " could not be found");
			return null;
		}
		
		GameObject newSoundObj = Instantiate(instSound) as GameObject;
		newSoundObj.transform.parent = m_soundRoot.transform;
		
		AudioSource audioSource = newSoundObj.GetComponent<AudioSource>();
		if (audioSource == null)
		{
			Debug.Log("SFX prefab: " + id.ToString() + " has no AudioSource");
			Destroy(newSoundObj);
			return null;
		}
		
		SoundObject sfxSound = new SoundObject(audioSource);
		
		//--By default sfx will have the following settings
		//--doesn't have to be this way but this is default
		sfxSound.IsLooping = false;
		sfxSound.Volume = DEFAULT_VOLUME_SFX;
		
		if (audioSource.clip == null)
		{
			Debug.Log("SFX prefab: " + id.ToString() + " has no audio clip to play");
		}
		
		if (audioSource.volume == 0f)
		{
			Debug.LogWarning("SFX prefab: " + id.ToString() + " volume is 0");
		}
		
		if (audioSource.loop == true)
		{
			Debug.LogWarning("SFX prefab: " + id.ToString() + " is set to loop");
		}
		
		if (sfxSound.IsPlaying == false)
		{
			// This calls the AudioSource directly rather than SoundObject.Play; for a source that
			// is not playing, the result is the same.
			audioSource.Play();
		}
		
		//-- Register into the master list
		m_sfxList.Add(sfxSound);
		
		//--And finally return the thing
		return sfxSound;
	}
	
	//***************************************************
	//BGM Interface
	//***************************************************
	public void ResumeBGM()
	{
		if (m_bgmList == null)
		{
			return;
		}
		
		foreach (SoundObject sound in m_bgmList.Values)
		{
			if (sound != null)
			{
				sound.Play();
			}
		}
	}
	
	public void ResumeAllSFX()
	{
		if (m_sfxList == null)
		{
			return;
		}
		
		foreach (SoundObject sound in m_sfxList)
		{
			if (sound != null)
			{
				sound.Play();
			}
		}
	}
	
	public void ResumeAllSound()
	{
		ResumeBGM();
		ResumeAllSFX();
	}
	
	public void PauseBGM()
	{
		if (m_bgmList == null)
		{
			return;
		}
		
		foreach (SoundObject sound in m_bgmList.Values)
		{
			if (sound != null)
			{
				sound.Pause();
			}
		}
	}
	/// <summary>
	/// Counts entries, not playback, so a paused track or a stopped one still in the dictionary
	/// also gives true.
	/// </summary>
	public bool IsBGMPlaying()
	{
        if (m_bgmList.Count > 0 )
        {
            return true;
        }
        else
        {
            return false;
        }
	}
	
	public void PauseAllSFX()
	{
		if (m_sfxList == null)
		{
			return;
		}
		
		foreach (SoundObject sound in m_sfxList)
		{
			if (sound != null)
			{
				sound.Pause();
			}
		}
	}
	
	public void PauseAllSound()
	{
		PauseBGM();
		PauseAllSFX();
	}
	
	public void StopBGM()
	{
		if (m_bgmList == null)
		{
			return;
		}
		
		foreach (SoundObject sound in m_bgmList.Values)
		{
			if (sound != null)
			{
				sound.Dispose();
			}
		}
		
		// The old dictionary is replaced with an empty one, so later PlayBGM calls create new
		// instances.
		m_bgmList = new Dictionary<BgmID, SoundObject>();
	}
	
	public void StopAllSFX()
	{
		if (m_sfxList == null)
		{
			return;
		}
		
		foreach (SoundObject sound in m_sfxList)
		{
			if (sound != null)
			{
				sound.Dispose();
			}
		}
		
		m_sfxList = new List<SoundObject>();
	}
	
	public void StopAllSound()
	{
		StopBGM();
		StopAllSFX();
	}
	
	//***************************************************
	//Manager Functions
	//***************************************************
	protected override void _Initialize(params object[] param)
	{
		s_instance = this;
		// The listener sits on this root at the world origin.
		m_soundRoot = new GameObject("Sound Root");
		m_soundRoot.transform.position = Vector3.zero;
		m_soundRoot.AddComponent<AudioListener>();
		
		m_bgmList = new Dictionary<BgmID, SoundObject>();
		m_sfxList = new List<SoundObject>();
	}
	
	protected override bool _HasInitialized()
	{
		// Checks the same four things that _Initialize creates.
		return m_soundRoot != null
			   && m_bgmList != null && m_sfxList != null
			   && m_soundRoot.GetComponent<AudioListener>() != null;
	}
	
	protected override void _Update(float dt)
	{
		// Each entry that is null or no longer playing is removed, and the ones that are not null
		// are disposed first.
		for (int i = 0; i < m_sfxList.Count; i++)
		{
			if (m_sfxList[i] == null)
			{
				m_sfxList.RemoveAt(i);
			}
			else if (m_sfxList[i].IsStopped)
			{
				m_sfxList[i].Dispose();
				m_sfxList.RemoveAt(i);
			}
		}
	}
	
	protected override void _Dispose()
	{
		// Disposes every tracked sound and leaves both collections empty.
		StopAllSound();
	}
}
