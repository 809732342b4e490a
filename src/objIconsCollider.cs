/*
 * Turns the 2D colliders of seven module icon objects, looked up by name, on or off. Icons not
 * present are skipped. Both methods then send ResetCells to the object named Main Camera. The two
 * methods differ only in the enabled value they write.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;
[System.Serializable]
public class objIconsCollider : UnityEngine.MonoBehaviour
{
    public virtual void  Start () {
    }

    /// <summary>
    /// GameObject.Find returns only active objects, so an inactive icon is skipped the same way as
    /// a missing one.
    /// </summary>
    public virtual void  ActivateColliders (int c) {
        GameObject item = GameObject.Find("pusher_icon");
        if (item != null) {
            ((Collider2D) item.GetComponent(typeof(Collider2D)) ).collider2D.enabled = true;
        }

        item = GameObject.Find("rotator_icon");
        if (item != null) {
            ((Collider2D) item.GetComponent(typeof(Collider2D)) ).collider2D.enabled = true;
        }

        item = GameObject.Find("mover_icon");
        if (item != null) {
            ((Collider2D) item.GetComponent(typeof(Collider2D)) ).collider2D.enabled = true;
        }

        item = GameObject.Find("spiner_icon");
        if (item != null) {
            ((Collider2D) item.GetComponent(typeof(Collider2D)) ).collider2D.enabled = true;
        }

        item = GameObject.Find("rp_icon");
        if (item != null) {
            ((Collider2D) item.GetComponent(typeof(Collider2D)) ).collider2D.enabled = true;
        }

        item = GameObject.Find("switcher_icon");
        if (item != null) {
            ((Collider2D) item.GetComponent(typeof(Collider2D)) ).collider2D.enabled = true;
        }

        item = GameObject.Find("swapper_icon");
        if (item != null) {
            ((Collider2D) item.GetComponent(typeof(Collider2D)) ).collider2D.enabled = true;
        }

        // ResetCells is sent after every toggle, however many icons were found.
        GameObject.Find("Main Camera").SendMessage("ResetCells");
    }

    /// <summary>
    /// Mirror of ActivateColliders. When adding or renaming an icon, keep both name lists in step.
    /// </summary>
    public virtual void  DeActivateColliders (int c) {
        GameObject item = GameObject.Find("pusher_icon");
        if (item != null) {
            ((Collider2D) item.GetComponent(typeof(Collider2D)) ).collider2D.enabled = false;
        }

        item = GameObject.Find("rotator_icon");
        if (item != null) {
            ((Collider2D) item.GetComponent(typeof(Collider2D)) ).collider2D.enabled = false;
        }

        item = GameObject.Find("mover_icon");
        if (item != null) {
            ((Collider2D) item.GetComponent(typeof(Collider2D)) ).collider2D.enabled = false;
        }

        item = GameObject.Find("spiner_icon");
        if (item != null) {
            ((Collider2D) item.GetComponent(typeof(Collider2D)) ).collider2D.enabled = false;
        }

        item = GameObject.Find("rp_icon");
        if (item != null) {
            ((Collider2D) item.GetComponent(typeof(Collider2D)) ).collider2D.enabled = false;
        }

        item = GameObject.Find("switcher_icon");
        if (item != null) {
            ((Collider2D) item.GetComponent(typeof(Collider2D)) ).collider2D.enabled = false;
        }

        item = GameObject.Find("swapper_icon");
        if (item != null) {
            ((Collider2D) item.GetComponent(typeof(Collider2D)) ).collider2D.enabled = false;
        }

        GameObject.Find("Main Camera").SendMessage("ResetCells");
    }
}
