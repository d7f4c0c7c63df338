using PRIRORA.UI;
using UnityEngine;

//Helper class to UI related tasks
public static class UILib
{
    /// <summary>
    /// Values start at 1 so that PositionOnScreen can derive the column from the value modulo 3: 0
    /// is the right column, 2 the centre, 1 the left.
    /// </summary>
    public enum ScreenPosition : int
    {
        UPPER_LEFT = 1,    UPPER_CENTER,    UPPER_RIGHT,
        MIDDLE_LEFT,       MIDDLE_CENTER,   MIDDLE_RIGHT,
        LOWER_LEFT,        LOWER_CENTER,    LOWER_RIGHT
    }; // ScreenPosition

    /// <summary>
    /// Creates a screenshot of the entire screen
    /// </summary>
    /// <param name="onScreenShotSuccess">Callback function after the screenshot is taken</param>
    public static void CreateScreenshot(UICamera.OnScreenShotDone onScreenShotSuccess)
    {
        // The centre is half the screen and the size is the whole screen, so the rect built by the
        // overload starts at (0,0) and covers the full screen.
        CreateScreenshot(new Vector2(Screen.width * 0.5f, Screen.height * 0.5f), 
                         new Vector2(Screen.width, Screen.height), 
                         onScreenShotSuccess);
    } // CreateScreenshot

    /// <summary>
    /// Creates a screenshot of an area specified by the parameters
    /// </summary>
    /// <param name="screenPosCenter">Screen position representing the center of the screenshot</param>
    /// <param name="size">Size of the screenshot</param>
    /// <param name="onScreenShotSuccess">Callback function after the screenshot is taken</param>
    public static void CreateScreenshot(Vector2 screenPosCenter, Vector2 size, UICamera.OnScreenShotDone onScreenShotSuccess)
    {
        // Without a camera instance or a callback nothing is captured and nothing is reported back
        // to the caller.
        if (UICamera.Instance == null || onScreenShotSuccess == null)
            return;

        // The origin is the requested centre minus half the size. For example, a centre of
        // (600,500) and a size of (200,100) give an origin of (500,450).
        Rect screenshotRect = new Rect(screenPosCenter.x - size.x * 0.5f, 
                                       screenPosCenter.y - size.y * 0.5f, 
                                       size.x, size.y);
        // The width and height are trimmed so the rect ends at the screen edge. With an origin of
        // 900 on a 1000-wide screen, the width is capped at 100.
        float width = Screen.width - screenshotRect.min.x;
        if (screenshotRect.width > width)
            screenshotRect.width = width;
        float height = Screen.height - screenshotRect.min.y;
        if (screenshotRect.height > height)
            screenshotRect.height = height;

        UICamera.Instance.StartScreenShot(screenshotRect, onScreenShotSuccess);
    } // Screenshot

    /// <summary>
    /// Returns null and registers nothing when there is no root, scene manager, current scene or
    /// scene UIManager. The other Add helpers follow the same rule.
    /// </summary>
    public static UIButton AddDefaultButton(this Transform buttonRoot, UIButton.ButtonDelegate onSuccess)
    {
        if (buttonRoot == null || SceneManager.Instance == null)
            return null;

        Scene currentScene = SceneManager.Instance.CurrentScene;
        if (currentScene == null || currentScene.UIManager == null)
            return null;

        // The button only receives taps once it is added to the current scene's UIManager. If the
        // scene changes, the button stays with the old scene's manager.
        UIButton b = new UIButton(buttonRoot, onSuccess);
        b.SetAnimation(UIButton.HoverAnimTypes.COLOR_CHANGE, null);

        currentScene.UIManager.AddButton(b);

        return b;
    }

    public static UIScroller AddScroller(Transform scrollRoot, Transform[] contents, UIScroller.ScrollTypes sType, UIScroller.OnVelocityZero onStopDeleg=null)
    {
        if (scrollRoot == null || SceneManager.Instance == null)
            return null;

        Scene currentScene = SceneManager.Instance.CurrentScene;
        if (currentScene == null || currentScene.UIManager == null)
            return null;

        UIScroller s = new UIScroller(scrollRoot, contents, sType, onStopDeleg);
        
        currentScene.UIManager.AddUIElement(s);

        return s;
    }

    public static UIButton AddExternalLinkButton(this Transform buttonRoot, UIButton.ButtonDelegate onSuccess)
    {
        if (buttonRoot == null || SceneManager.Instance == null)
            return null;

        Scene currentScene = SceneManager.Instance.CurrentScene;
        if (currentScene == null || currentScene.UIManager == null)
            return null;

        // Pressing a TRANSITION_OUT_APP button makes UIManager ignore input for TAP_TIME_OUT
        // seconds afterwards.
        UIButton b = new UIButton(buttonRoot, UIButton.ButtonTypes.TRANSITION_OUT_APP, onSuccess);
        b.SetAnimation(UIButton.HoverAnimTypes.COLOR_CHANGE, null);

        currentScene.UIManager.AddButton(b);

        return b;
    }

    public static void AddUIElement(Transform elementRoot)
    {
        if (elementRoot == null || SceneManager.Instance == null)
            return;

        Scene currentScene = SceneManager.Instance.CurrentScene;
        if (currentScene == null || currentScene.UIManager == null)
            return;

        UIElement e = new UIElement(elementRoot);
        currentScene.UIManager.AddUIElement(e);
    }

    public static UIToggleButton AddToggleButton(Transform buttonRoot, Sprite onSprite, Sprite offSprite, bool isTurnedOn, UIButton.ButtonDelegate onValueChange)
    {
        if (buttonRoot == null || SceneManager.Instance == null)
            return null;

        Scene currentScene = SceneManager.Instance.CurrentScene;
        if (currentScene == null || currentScene.UIManager == null)
            return null;

        UIToggleButton b = new UIToggleButton(buttonRoot, onSprite, offSprite, isTurnedOn, onValueChange);
        b.SetAnimation(UIButton.HoverAnimTypes.COLOR_CHANGE, null);

        currentScene.UIManager.AddButton(b);

        return b;
    }

    public static GameObject CreateDefaultTextObject(string text)
    {
        GameObject buttonTextRoot = new GameObject("Text Root");
        if (buttonTextRoot != null)
        {
            TextMesh t = buttonTextRoot.AddComponent<TextMesh>();
            if (t != null)
            {
                t.text = text;
                t.characterSize = 34.0f;
                t.anchor = TextAnchor.MiddleCenter;
                t.alignment = TextAlignment.Center;
                // The font and the renderer material both come from the built-in Arial resource,
                // so the glyphs render with the font texture.
                t.font = Resources.GetBuiltinResource<Font>("Arial.ttf");
            }
            MeshRenderer r = buttonTextRoot.GetComponent<MeshRenderer>();
            if (r != null)
            {
                r.castShadows = false;
                r.receiveShadows = false;
                r.material = Resources.GetBuiltinResource(typeof(Material), "Arial.ttf") as Material;
            }
        }
        return buttonTextRoot;
    } // CreateDefaultTextObject

    /// <summary>
    /// Positions an object in world space based on its position on the screen, using UILib.ScreenPosition: e.g. upper left
    /// </summary>
    public static void PositionOnScreen(GameObject toPosition, ScreenPosition sPos)
    {
        if (toPosition != null)
            PositionOnScreen(toPosition.transform, sPos);
    } // PositionOnScreen

    /// <summary>
    /// Positions an object in world space based on its position on the screen, using UILib.ScreenPosition: e.g. upper left
    /// </summary>
    public static void PositionOnScreen(Transform toPosition, ScreenPosition sPos)
    {
        if (toPosition != null)
        {
            Vector2 screenPos = Vector2.zero;
            // Rows are grouped by enum value: values up to MIDDLE_RIGHT are the upper or middle
            // rows, and the lower row keeps y at 0. Upper is y = Screen.height, middle is half of
            // that.
            if (sPos <= UILib.ScreenPosition.MIDDLE_RIGHT)
            {
                screenPos.y = Screen.height;
                if (sPos >= UILib.ScreenPosition.MIDDLE_LEFT)
                {
                    screenPos.y *= 0.5f;
                }
            }
            // For example, UPPER_RIGHT (3) gives 3 % 3 == 0, so x is the right edge. UPPER_CENTER
            // (2) gives (2+1) % 3 == 0, so x is the centre. Left values keep x at 0.
            if ((int)sPos % 3 == 0)
            {
                screenPos.x = Screen.width;
            }
            else if (((int)sPos+1) % 3 == 0)
            {
                screenPos.x = Screen.width * 0.5f;
            }

            // The world position has z set to 0, and it is assigned to the world position rather
            // than the local one.
            toPosition.position = ScreenToWorldPos(screenPos);
        }
    } // PositionOnScreen

    /// <summary>
    /// Converts the world position to screen position
    /// </summary>
    public static Vector2 WorldToScreenPos(Vector3 worldPosition)
    {
        Vector2 screenPos = Vector2.zero;
        // World coordinates here are pixels with the origin at the screen centre. On a 1000-wide
        // screen, world x = 0 maps to screen x = 500. This relies on a UI camera whose units match
        // pixels.
        screenPos.x = worldPosition.x + 0.5f * Screen.width;
        screenPos.y = worldPosition.y + 0.5f * Screen.height;
        return screenPos;
    } // WorldToScreenPos

    /// <summary>
    /// Converts the screen position to world position
    /// </summary>
    public static Vector3 ScreenToWorldPos(Vector2 screenPosition)
    {
        Vector3 worldPos = Vector3.zero;
        worldPos.x = screenPosition.x - 0.5f * Screen.width;
        worldPos.y = screenPosition.y - 0.5f * Screen.height;
        return worldPos;
    } // ScreenToWorldPos

    public static Vector2 WorldToScreenPos(float x, float y)
    {
        Vector2 screenPos = Vector2.zero;
        screenPos.x = x + 0.5f * Screen.width;
        screenPos.y = y + 0.5f * Screen.height;
        return screenPos;
    } // WorldToScreenPos

    public static Vector3 ScreenToWorldPos(float x, float y)
    {
        Vector3 worldPos = Vector3.zero;
        worldPos.x = x - 0.5f * Screen.width;
        worldPos.y = y - 0.5f * Screen.height;
        return worldPos;
    } // ScreenToWorldPos

    /// <summary>
    /// Only the first touch that began this frame is checked. Touches in other phases make this
    /// return false.
    /// </summary>
    public static bool WillHitUIElement()
    {
        if (SceneManager.Instance == null)
            return false;

        Scene currentScene = SceneManager.Instance.CurrentScene;
        if (currentScene == null || currentScene.UIManager == null)
            return false;

        return currentScene.UIManager.WillHitUIElement();
    } // WillHitUIElement

    public static bool WillHitUIElement(Vector2 screenPos)
    {
        if (SceneManager.Instance == null)
            return false;

        Scene currentScene = SceneManager.Instance.CurrentScene;
        if (currentScene == null || currentScene.UIManager == null)
            return false;

        return currentScene.UIManager.WillHitUIElement(screenPos);
    } // WillHitUIElement

    public static void SetButtonPressSuccessDelegate(UIManager.OnButtonPressSuccess deleg)
    {
        UIManager.SetButtonSuccessDelegate(deleg);
    }
} // UILib
