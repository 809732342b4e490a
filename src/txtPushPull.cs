/*
 * Types a description onto this object's TextMesh one character at a time. Start picks one of
 * seven fixed texts by infoCount, and Write splits it into single-character strings. Update then
 * appends one string per frame once more than 0.005 s has accumulated. OnDisable empties the text
 * and counter but keeps strArr and write, so re-enabling retypes the same text from the start even
 * though Start does not run again.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;
[System.Serializable]
public class txtPushPull : UnityEngine.MonoBehaviour
{
    public String text;
    public String[] strArr;
    public String newText;
    public float timer;
    public int counter;
    /// <summary>
    /// Selects text 1 to 7; any other value leaves text as set in the inspector.
    /// </summary>
    public int infoCount;
    public bool write;
    public virtual void  Start () {
        String pp = "This module allow to push or pull\nthe Binary Cell or other Modules.\nYou can change appropriate action\nusing \"RP\" option in module menu.";
        String ro = "This module rotates the Binary Cell\nor other Modules around its axis.\nYou can change direction of rotation\nusing \"RP\" option in module menu.";
        String mo = "This module relocates the Binary Cell\nor other specified Modules\nin set direction.\nYou can change direction\nusing \"RP\" option in module menu.";
        String sp = "This module turns other specified\nModules in set direction.\nYou can change direction of a turn\nusing \"RP\" option in module menu.";
        String sw = "This module reverses polarity\nof other specified Modules.";
        String st = "This module allow to switch\nother specified Modules On or Off.";
        String wa = "This module interchanges position and\ndirection of another Module or Modules\nbetween two set markers.\nYou can set position and direction\nof markers using module menu.";
        if (infoCount == 1) {
            text = pp;
        }

        if (infoCount == 2) {
            text = ro;
        }

        if (infoCount == 3) {
            text = mo;
        }

        if (infoCount == 4) {
            text = sp;
        }

        if (infoCount == 5) {
            text = sw;
        }

        if (infoCount == 6) {
            text = st;
        }

        if (infoCount == 7) {
            text = wa;
        }

        // Write runs before the TextMesh is set to newText, so typing begins from whatever newText
        // already holds.
        Write();
        ((TextMesh) GetComponent(typeof(TextMesh)) ).text = newText;
        ((TextMesh) GetComponent(typeof(TextMesh)) ).GetComponent<Renderer> ().sortingLayerID = 1;
        ((TextMesh) GetComponent(typeof(TextMesh)) ).GetComponent<Renderer> ().sortingOrder = 1;
    }

    public virtual void  Update () {
        if (write) {
            if (counter != strArr.Length) {
                timer += Time.deltaTime;
            }

            // The timer resets after each character, so at most one character is added per frame.
            // At 60 fps, a 120-character text takes about 2 s.
            if (timer > 0.005F && counter != strArr.Length) {
                timer = 0F;
                newText = newText + strArr[counter];
                ((TextMesh) GetComponent(typeof(TextMesh)) ).text = newText;
                counter++;
            }

        }

    }

    public virtual void  Write () {
        // Each char becomes its own string, so counter indexes characters of text one to one.
        strArr = new String[text.Length];
        for (int i = 0; i < text.Length; i++) {
            strArr[i] = System.Convert.ToString(text[i]);
        }

        write = true;
    }

    public virtual void  OnDisable () {
        // Clearing newText matters because Update appends to it; without this, a re-enabled panel
        // would show the text twice.
        newText = string.Empty;
        ((TextMesh) GetComponent(typeof(TextMesh)) ).text = string.Empty;
        counter = 0;
    }
}
