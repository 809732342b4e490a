/*
 * Swaps sprites on four buttons, step and three play buttons, so that at most one shows its active
 * sprite. Every method sets all four renderers at once, so the last call decides the look and no
 * state is kept between calls. Start, StepInactive and OnDisable all leave every button inactive.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;
[System.Serializable]
public class simulateMenu : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Active and inactive sprite pairs for each button. Each method assigns one sprite from every
    /// pair, so an unassigned sprite leaves that button blank.
    /// </summary>
    public Sprite play1Active;
    public Sprite play2Active;
    public Sprite play3Active;
    public Sprite play1Inactive;
    public Sprite play2Inactive;
    public Sprite play3Inactive;
    public Sprite stepActive;
    public Sprite stepInactive;
    /// <summary>
    /// Each button needs a SpriteRenderer, because every method reads GetComponent on all four and
    /// sets its sprite.
    /// </summary>
    public Transform play1;
    public Transform play2;
    public Transform play3;
    public Transform step;
    public virtual void  Start () {
        ((SpriteRenderer) ((Component) play1).GetComponent(typeof(SpriteRenderer)) ).sprite = play1Inactive;
        ((SpriteRenderer) ((Component) play2).GetComponent(typeof(SpriteRenderer)) ).sprite = play2Inactive;
        ((SpriteRenderer) ((Component) play3).GetComponent(typeof(SpriteRenderer)) ).sprite = play3Inactive;
        ((SpriteRenderer) ((Component) step).GetComponent(typeof(SpriteRenderer)) ).sprite = stepInactive;
    }

    /// <summary>
    /// Selecting step clears all play buttons, so step and play modes never look selected together.
    /// </summary>
    public virtual void  StepActive () {
        ((SpriteRenderer) ((Component) step).GetComponent(typeof(SpriteRenderer)) ).sprite = stepActive;
        ((SpriteRenderer) ((Component) play1).GetComponent(typeof(SpriteRenderer)) ).sprite = play1Inactive;
        ((SpriteRenderer) ((Component) play2).GetComponent(typeof(SpriteRenderer)) ).sprite = play2Inactive;
        ((SpriteRenderer) ((Component) play3).GetComponent(typeof(SpriteRenderer)) ).sprite = play3Inactive;
    }

    /// <summary>
    /// Same end state as Start and OnDisable, even though only step is named.
    /// </summary>
    public virtual void  StepInactive () {
        ((SpriteRenderer) ((Component) step).GetComponent(typeof(SpriteRenderer)) ).sprite = stepInactive;
        ((SpriteRenderer) ((Component) play1).GetComponent(typeof(SpriteRenderer)) ).sprite = play1Inactive;
        ((SpriteRenderer) ((Component) play2).GetComponent(typeof(SpriteRenderer)) ).sprite = play2Inactive;
        ((SpriteRenderer) ((Component) play3).GetComponent(typeof(SpriteRenderer)) ).sprite = play3Inactive;
    }

    /// <summary>
    /// Selects play1 and clears step and the other two play buttons.
    /// </summary>
    public virtual void  Play1Active () {
        ((SpriteRenderer) ((Component) step).GetComponent(typeof(SpriteRenderer)) ).sprite = stepInactive;
        ((SpriteRenderer) ((Component) play1).GetComponent(typeof(SpriteRenderer)) ).sprite = play1Active;
        ((SpriteRenderer) ((Component) play2).GetComponent(typeof(SpriteRenderer)) ).sprite = play2Inactive;
        ((SpriteRenderer) ((Component) play3).GetComponent(typeof(SpriteRenderer)) ).sprite = play3Inactive;
    }

    /// <summary>
    /// Selects play2 and clears step, play1 and play3.
    /// </summary>
    public virtual void  Play2Active () {
        ((SpriteRenderer) ((Component) step).GetComponent(typeof(SpriteRenderer)) ).sprite = stepInactive;
        ((SpriteRenderer) ((Component) play1).GetComponent(typeof(SpriteRenderer)) ).sprite = play1Inactive;
        ((SpriteRenderer) ((Component) play2).GetComponent(typeof(SpriteRenderer)) ).sprite = play2Active;
        ((SpriteRenderer) ((Component) play3).GetComponent(typeof(SpriteRenderer)) ).sprite = play3Inactive;
    }

    /// <summary>
    /// Selects play3 and clears step, play1 and play2.
    /// </summary>
    public virtual void  Play3Active () {
        ((SpriteRenderer) ((Component) step).GetComponent(typeof(SpriteRenderer)) ).sprite = stepInactive;
        ((SpriteRenderer) ((Component) play1).GetComponent(typeof(SpriteRenderer)) ).sprite = play1Inactive;
        ((SpriteRenderer) ((Component) play2).GetComponent(typeof(SpriteRenderer)) ).sprite = play2Inactive;
        ((SpriteRenderer) ((Component) play3).GetComponent(typeof(SpriteRenderer)) ).sprite = play3Active;
    }

    /// <summary>
    /// Start runs only once, so this reset is what makes a re-enabled menu show nothing selected.
    /// </summary>
    public virtual void  OnDisable () {
        ((SpriteRenderer) ((Component) play1).GetComponent(typeof(SpriteRenderer)) ).sprite = play1Inactive;
        ((SpriteRenderer) ((Component) play2).GetComponent(typeof(SpriteRenderer)) ).sprite = play2Inactive;
        ((SpriteRenderer) ((Component) play3).GetComponent(typeof(SpriteRenderer)) ).sprite = play3Inactive;
        ((SpriteRenderer) ((Component) step).GetComponent(typeof(SpriteRenderer)) ).sprite = stepInactive;
    }
}
