/*
 * Picks the first arrow whose status is 0 and shows its name. OK marks that arrow for a trial
 * through static fields that the game reads. Either button then closes the dialog, clears the Next
 * flag and starts the game-begin panel.
 */
using UnityEngine;

// before a level entered with Next: offers a special arrow to try on the first shot
public class DialogReady : MonoBehaviour, OnButtonClickListener
{
    public static bool useingame;
    public static int Try_ArrowId;
    public UILabel text;
    private int arrowId;

    void Awake ()
    {
        GameHelper.InitButtonClickListener (transform.Find ("BtOK"), 0, this);
        GameHelper.InitButtonClickListener (transform.Find ("BtClose"), 1, this);
    }

    public void init (int type)
    {
        arrowId = 1;
        // The search starts at arrow 1 and stops at 9. If arrows 1 and 2 have a nonzero status and
        // arrow 3 has status 0, arrow 3 is offered. If none of arrows 1 to 8 has status 0, arrow 9
        // is offered.
        while (arrowId < 9 && GameVar.GetArrowStatus (arrowId) != 0) {
            arrowId++;
        }
        text.text = Var.arrowNames [arrowId];
    }

    public void OnButtonClick (int buttonId)
    {
        if (buttonId == 0) {
            Try_ArrowId = arrowId;
            useingame = true;
        }
        // These steps run for both buttons, so closing the dialog also starts the level, just
        // without the trial arrow.
        GameHelper.DismissDialog (this);
        GameVar.PressNextEnterScence = false;
        GameController.Instance ().ChangeArrowState ();
        GameController.Instance ().ShowPanel (Panels.PANEL_GAME_BEGIN, true);
    }
}
