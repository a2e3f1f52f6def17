/*
 * Shows a row of model clones that slides one slot at a time toward a chosen item, with buttons to
 * step through the items and to load other scenes. Start clones each model into pointer, Update
 * moves and spins the clones every frame, and OnGUI changes current_item and draws the name at
 * go_to_item. current_item is the target set by the buttons, go_to_item is the slot being moved
 * to, and old_go_to_item is the slot being moved from.
 */
using System;
using UnityEngine;

[Serializable]
public class gallery_item
{
    public string name = string.Empty;
    public Transform model;
    public Transform pointer;
}

[Serializable]
public class gallery_script : MonoBehaviour
{
    public bool rotate = true;
    public gallery_item[] gallery_items;
    /// <summary>
    /// This starts at 1 so the first step can begin at once. A value of 1 means the current step
    /// has finished.
    /// </summary>
    float timer = 1.0f;
    int current_item;
    int go_to_item;
    int old_go_to_item;
    public float distance = 2.0f;
    public Font font;

    public virtual void update_position()
    {
        // The buttons can push current_item past either end, and this clamp pulls it back before
        // it is used.
        current_item = Mathf.Clamp(current_item, 0, gallery_items.Length - 1);

        // A new step starts only after the last one ends, so repeated clicks make go_to_item walk
        // one item at a time.
        if (current_item != go_to_item && timer == 1.0f)
        {
            old_go_to_item = go_to_item;
            timer = 0.0f;
            if (go_to_item < current_item) go_to_item++;
            if (go_to_item > current_item) go_to_item--;
        }

        // This grows by 3 per second, so a step lasts about a third of a second. Min caps it at
        // exactly 1, which the equality test above needs.
        timer = Mathf.Min(timer + Time.deltaTime * 3.0f, 1.0f);

        for (int i = 0; i < gallery_items.Length; i++)
        {
            // This slides the clones so the one at go_to_item ends at x = 0. For example, with
            // distance 2, a step from 0 to 1 at timer 0.5 puts item 1 at Lerp(2, 0, 0.5) = 1.
            gallery_items[i].pointer.position = new Vector3(Mathf.Lerp((i - old_go_to_item) * distance, (i - go_to_item) * distance, timer), 0, 0);

            if (rotate)
            {
                // This spins the clone around the y axis at 26 degrees per second of game time.
                gallery_items[i].pointer.eulerAngles = new Vector3(
                    gallery_items[i].pointer.eulerAngles.x,
                    Time.time * 26,
                    gallery_items[i].pointer.eulerAngles.z);
            }
            else
            {
                gallery_items[i].pointer.eulerAngles = new Vector3(
                    gallery_items[i].pointer.eulerAngles.x,
                    90,
                    gallery_items[i].pointer.eulerAngles.z);
            }
        }
    }

    void Start()
    {
        for (int i = 0; i < gallery_items.Length; i++)
            gallery_items[i].pointer = (Transform)Instantiate(gallery_items[i].model, new Vector3(i * distance, 0, 0), Quaternion.identity);
    }

    void Update()
    {
        update_position();
    }

    void OnGUI()
    {
        GUI.skin.font = null;
        GUI.color = Color.white;
        if (GUI.Button(new Rect(10, Screen.height - 30, 100, 30), "Items")) Application.LoadLevel("gallery");
        if (GUI.Button(new Rect(120, Screen.height - 30, 100, 30), "Animations")) Application.LoadLevel("gallery 2");
        if (GUI.Button(new Rect(230, Screen.height - 30, 100, 30), "Shells")) Application.LoadLevel("gallery 3");
        if (GUI.Button(new Rect(100, 0, 100, 50), "Next")) current_item++;
        if (GUI.Button(new Rect(0, 0, 100, 50), "Previous")) current_item--;
        GUI.skin.font = font;
        GUI.color = Color.black;
        // Eight black copies offset by 5 pixels around the white label drawn last give the name an
        // outline.
        GUI.Label(new Rect(Screen.width / 2 - 205, 105, 400, 100), gallery_items[go_to_item].name);
        GUI.Label(new Rect(Screen.width / 2 - 205, 95, 400, 100), gallery_items[go_to_item].name);
        GUI.Label(new Rect(Screen.width / 2 - 195, 95, 400, 100), gallery_items[go_to_item].name);
        GUI.Label(new Rect(Screen.width / 2 - 205, 100, 400, 100), gallery_items[go_to_item].name);
        GUI.Label(new Rect(Screen.width / 2 - 195, 100, 400, 100), gallery_items[go_to_item].name);
        GUI.Label(new Rect(Screen.width / 2 - 200, 95, 400, 100), gallery_items[go_to_item].name);
        GUI.Label(new Rect(Screen.width / 2 - 200, 105, 400, 100), gallery_items[go_to_item].name);
        GUI.Label(new Rect(Screen.width / 2 - 195, 105, 400, 100), gallery_items[go_to_item].name);
        GUI.color = Color.white;
        GUI.Label(new Rect(Screen.width / 2 - 200, 100, 400, 100), gallery_items[go_to_item].name);
    }
}
