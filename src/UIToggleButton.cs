/*
 * A button that swaps between an on sprite and an off sprite each time its button-up handler runs,
 * then continues with the base button handling. IsTurnedOn exposes the current state.
 */
using UnityEngine;

public class UIToggleButton : PRIRORA.UI.UIButton
{
    Sprite m_onSprite;
    Sprite m_offSprite;

    protected bool m_isToggled;

    public UIToggleButton(Transform trans, Sprite onSprite, Sprite offSprite, bool isTurnedOn, ButtonDelegate onValueChange) : base(trans, onValueChange)
    {
        _Initialize(trans, onSprite, offSprite, isTurnedOn);    
    }

    public bool IsTurnedOn
    {
        get { return m_isToggled; }
    }

    void _Initialize(Transform trans, Sprite onSprite, Sprite offSprite, bool isTurnedOn)
    {
        if (trans == null)
            return;

        m_onSprite    = onSprite;
        m_offSprite   = offSprite;
        m_isToggled   = isTurnedOn;
        // The start state's sprite is shown immediately, using the SpriteRenderer on the same
        // transform.
        m_renderer    = trans.GetComponent<SpriteRenderer>();

        if (m_isToggled)
            m_renderer.sprite = m_onSprite;
        else
            m_renderer.sprite = m_offSprite;
    }

    void _Toggle()
    {
        if (m_renderer == null)
            return;

        // The state flips before base._OnButtonUp runs, so IsTurnedOn already holds the new value
        // during the base handling.
        m_isToggled = !m_isToggled;

        if (m_isToggled)
            m_renderer.sprite = m_onSprite;
        else
            m_renderer.sprite = m_offSprite;
    }

    protected override void _OnButtonUp()
    {
        _Toggle();
        
        base._OnButtonUp();
    }
}
