/*
 * Wraps one AudioSource with play, pause, toggle and restart calls, and reports its state from
 * isPlaying and the playback time. Every member first checks the source against null. Once the
 * source has been destroyed, Unity's == null also reports it as null, so calls do nothing and the
 * state reads as stopped. Dispose stops the source and passes its GameObject to
 * UtilityLib.SafeDestroy.
 */
using UnityEngine;

public class SoundObject
{
    //***************************************************
    //Enumerations
    //***************************************************
    private enum State
    {
        None,
        Playing,
        Paused,
        Stopped,
        Size
    }
    
    
    //***************************************************
    //Member variables
    //***************************************************
    private AudioSource m_audioSource;
    
    //***************************************************
    //Initialize
    //***************************************************
    public SoundObject(AudioSource source)
    {
        m_audioSource = source;
        // The source must not be null here. Turning off playOnAwake stops the source from starting
        // by itself when its object is enabled, so playback follows only these calls.
        m_audioSource.playOnAwake = false;
    }
    
    //***************************************************
    //Accessors
    //***************************************************
    public bool IsPlaying
    {
        get
        {
            return m_audioSource == null ? false : m_audioSource.isPlaying;
        }
    }
    
    public bool IsPaused
    {
        get
        {
            // A paused source keeps its position; a stopped or finished one is back at 0.
            return m_audioSource == null ? true : !IsPlaying && m_audioSource.time > 0f;
        }
    }
    
    public bool IsStopped
    {
        get
        {
            // This is also true for a paused source; callers that need to tell the two apart test
            // IsPaused first.
            return m_audioSource == null ? true : !IsPlaying;
        }
    }
    
    public float CurrentTime
    {
        get
        {
            return m_audioSource == null ? 0f : m_audioSource.time;
        }
    }
    
    
    //***************************************************
    //Manipulation Functions
    //***************************************************
    public void Toggle()
    {
        if (m_audioSource == null)
        {
            return;
        }
        
        if (IsPlaying)
        {
            Pause();
        }
        else
        {
            Play();
        }
    }
    
    public void Toggle(bool setting)
    {
        if(m_audioSource == null)
        {
            return;
        }
        
        if(setting)
        {
            Play();
        }
        else
        {
            Pause();
        }
    }
    
    public void Play()
    {
        if(m_audioSource == null)
        {
            return;
        }
        
        // A source that is already playing is skipped, so repeated calls do not restart it.
        if(!IsPlaying)
        {
            m_audioSource.Play();
        }
    }
    public void Pause()
    {
        if(m_audioSource == null)
        {
            return;
        }
        
        if(IsPlaying)
        {
            m_audioSource.Pause();
        }
    }
    public void Restart()
    {
        if(m_audioSource == null)
        {
            return;
        }
        
        // If the source is already playing, Play below does nothing, and this seek alone restarts
        // it from the beginning.
        m_audioSource.time = 0;
        Play();
    }
    public void Dispose()
    {
        if (m_audioSource == null)
        {
            return;
        }
    
        m_audioSource.Stop();
        UtilityLib.SafeDestroy(m_audioSource.gameObject);
    }
    
    public float Volume
    {
        set
        {
            if (m_audioSource != null)
            {
                m_audioSource.volume = value;
            }
        }
        
        get
        {
            return m_audioSource == null ? 0f : m_audioSource.volume;
        }
    }
    
    public bool IsLooping
    {
        set
        {
            if (m_audioSource != null)
            {
                m_audioSource.loop = value;
            }
        }
        
        get
        {
            return m_audioSource == null ? false : m_audioSource.loop;
        }
    }
}
