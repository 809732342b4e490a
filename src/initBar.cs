/*
 * Starts the Animator in its start state, and on initBarFinish(1) switches it to the finish state
 * and sends Error to TextWriter.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;
[System.Serializable]
public class initBar : UnityEngine.MonoBehaviour
{
    public Transform TextWriter;
    public Animator animator;
    /// <summary>
    /// Any argument other than 1 is ignored.
    /// </summary>
    public virtual void  initBarFinish (int init) {
        if (init == 1) {
            animator.SetBool("initStart", false);
            animator.SetBool("initFinish", true);
            TextWriter.SendMessage("Error");
        }

    }

    /// <summary>
    /// Fetched in Awake so the Animator is available before Start sets its bools.
    /// </summary>
    public virtual void  Awake () {
        animator = (Animator) GetComponent(typeof(Animator));
    }

    public virtual void  Start () {
        animator.SetBool("initIdle", false);
        animator.SetBool("initStart", true);
    }

    public virtual void  Update () {
    }
}
