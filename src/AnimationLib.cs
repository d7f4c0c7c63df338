/*
 * Builds one-shot AnimationBehavior tweens that move or scale a GameObject's transform, registers
 * them with the current scene's AnimationManager, and returns the behavior so the caller can
 * attach callbacks or call Finish, Pause or Delete on it. Each method returns null without
 * animating when there is no SceneManager instance, no current scene or no animation manager. The
 * start value is read once at call time, and a closure over its own timer writes the interpolated
 * value on every animating frame. When the tween ends is decided by the behavior's own duration
 * count, not by the closure.
 */
using UnityEngine;

public static class AnimationLib
{
    public static PRIRORA.Animation.AnimationBehavior LerpWorldPosGameObject(GameObject obj, Vector3 destination, float durationInSeconds)
    {
        if (SceneManager.Instance == null)
        {
            return null;
        }

        var scene = SceneManager.Instance.CurrentScene;
        if (scene == null || scene.AnimationManager == null)
        {
            return null;
        }

        // time depend
        Vector3 from = obj.transform.position;
        Vector3 to = destination;
        float duration = durationInSeconds;
        // The closure's timer advances only while the behavior is animating; the behavior's first
        // Update just runs onBegin, so the first onUpdate receives the second frame's dt.
        float timer = 0f;

        var behavior = new PRIRORA.Animation.AnimationBehavior(PRIRORA.Animation.AnimationBehavior.Type.Once);

        behavior.duration = duration;
        behavior.onUpdate = delegate(float dt)
        {
            timer += dt;
            // Vector3.Lerp clamps its fraction to 0..1, so overshooting the duration on the last
            // frame still lands exactly on the destination. If Finish is called early, it passes
            // the remaining duration as dt, which brings timer up to duration and snaps the object
            // to the end.
            obj.transform.position = Vector3.Lerp(from, to, timer / duration);
        };

        scene.AnimationManager.AddAnimation(behavior);

        return behavior;
    }

    public static PRIRORA.Animation.AnimationBehavior LerpLocalPosGameObject(GameObject obj, Vector3 destination, float durationInSeconds)
    {
        if (SceneManager.Instance == null)
        {
            return null;
        }

        var scene = SceneManager.Instance.CurrentScene;
        if (scene == null || scene.AnimationManager == null)
        {
            return null;
        }

        // time depend
        Vector3 from = obj.transform.localPosition;
        Vector3 to = destination;
        float duration = durationInSeconds;
        float timer = 0f;

        var behavior = new PRIRORA.Animation.AnimationBehavior(PRIRORA.Animation.AnimationBehavior.Type.Once);

        behavior.duration = duration;
        behavior.onUpdate = delegate(float dt)
        {
            timer += dt;
            // Works like the world-position tween but in parent space, so the motion follows the
            // parent if the parent moves.
            obj.transform.localPosition = Vector3.Lerp(from, to, timer / duration);
        };

        scene.AnimationManager.AddAnimation(behavior);

        return behavior;
    }

    public static PRIRORA.Animation.AnimationBehavior LerpLocalScaleGameObject(GameObject obj, Vector3 destination, float durationInSeconds)
    {
        if (SceneManager.Instance == null)
        {
            return null;
        }

        var scene = SceneManager.Instance.CurrentScene;
        if (scene == null || scene.AnimationManager == null)
        {
            return null;
        }

        // time depend
        Vector3 from = obj.transform.localScale;
        Vector3 to = destination;
        float duration = durationInSeconds;
        float timer = 0f;

        var behavior = new PRIRORA.Animation.AnimationBehavior(PRIRORA.Animation.AnimationBehavior.Type.Once);

        behavior.duration = duration;
        behavior.onUpdate = delegate(float dt)
        {
            timer += dt;
            // Scales in local space only; the resulting world scale still depends on the parent's
            // scale.
            obj.transform.localScale = Vector3.Lerp(from, to, timer / duration);
        };

        scene.AnimationManager.AddAnimation(behavior);

        return behavior;
    }

    //! ArcLerp
    public static PRIRORA.Animation.AnimationBehavior ArcLerpWorldPosGameObject(GameObject obj, Vector3 destination, Vector3 midpoint, float durationInSeconds)
    {
        if (SceneManager.Instance == null)
        {
            return null;
        }

        var scene = SceneManager.Instance.CurrentScene;
        if (scene == null || scene.AnimationManager == null)
        {
            return null;
        }

        // time depend
        Vector3 from = obj.transform.position;
        Vector3 to = destination;
        float duration = durationInSeconds;
        float timer = 0f;

        var behavior = new PRIRORA.Animation.AnimationBehavior(PRIRORA.Animation.AnimationBehavior.Type.Once);

        behavior.duration = duration;
        behavior.onUpdate = delegate(float dt)
                                {
                                    timer += dt;
                                    // The clamp matters here because the sine term is not clamped
                                    // by Lerp; at timer equal to duration the sine of pi is zero,
                                    // so the object ends on the destination.
                                    if (timer > duration)
                                    {
                                        timer = duration;
                                    }
                                    Vector3 pos = Vector3.Lerp(from, to, timer / duration);
                                    // midpoint is an offset added on top of the straight path and
                                    // scaled by a half sine wave: with duration 2 and timer 1, the
                                    // lerp is halfway and the full midpoint vector is added, while
                                    // at timer 0 and 2 nothing is added.
                                    pos += midpoint * Mathf.Sin(timer * Mathf.PI / duration);
                                    obj.transform.position = pos;
                                };

        scene.AnimationManager.AddAnimation(behavior);

        return behavior;
    }

    public static PRIRORA.Animation.AnimationBehavior ArcLerpLocalPosGameObject(GameObject obj, Vector3 destination, Vector3 midpoint, float durationInSeconds)
    {
        if (SceneManager.Instance == null)
        {
            return null;
        }

        var scene = SceneManager.Instance.CurrentScene;
        if (scene == null || scene.AnimationManager == null)
        {
            return null;
        }

        // time depend
        Vector3 from = obj.transform.localPosition;
        Vector3 to = destination;
        float duration = durationInSeconds;
        float timer = 0f;

        var behavior = new PRIRORA.Animation.AnimationBehavior(PRIRORA.Animation.AnimationBehavior.Type.Once);

        behavior.duration = duration;
        behavior.onUpdate = delegate(float dt)
                                {
                                    timer += dt;
                                    if (timer > duration)
                                    {
                                        timer = duration;
                                    }
                                    Vector3 pos = Vector3.Lerp(from, to, timer / duration);
                                    // Draws the same arc in parent space, so the midpoint offset
                                    // is also measured in local units.
                                    pos += midpoint * Mathf.Sin(timer * Mathf.PI / duration);
                                    obj.transform.localPosition = pos;
                                };

        scene.AnimationManager.AddAnimation(behavior);

        return behavior;
    }
}
