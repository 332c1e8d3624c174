/*
 * Polls the registered input delegates every frame. Each active delegate receives the touch call,
 * and also an Escape key-up when that key is released, so several active delegates can all handle
 * the same Escape.
 */
using UnityEngine;
using System.Collections.Generic;

public class InputManager : MonoBehaviour
{
    private List<InputDelegate> gameSceneDelegates = new List<InputDelegate> ();

    public void AddGameSceneInputDelegate (InputDelegate inputDelegate)
    {
        gameSceneDelegates.Add (inputDelegate);
    }

    void Update ()
    {
        foreach (InputDelegate inputDelegate in gameSceneDelegates) {
            if (inputDelegate.IsActive ()) {
                inputDelegate.HandleTouchEvent ();
                if (Input.GetKeyUp (KeyCode.Escape)) {
                    inputDelegate.HandleKeyUpEvent (KeyCode.Escape);
                }
            }
        }
    }
}
