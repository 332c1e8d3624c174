/*
 * Places the target at the start of a round, taking its values from the online game data in
 * VsOnline mode and from the level data otherwise, and lays out the balloons in Reward and Gift
 * modes. InitPositions has to run before Update, because Update slides a type 1 target along x
 * around the startX that InitPositions stores.
 */
using UnityEngine;
using zenradex;

public class TargetSetPosition : MonoBehaviour
{
    public GameObject[] balloons;
    private int targetType;
    private float moveSpeed;
    private float startX;
    private float moveTime;

    public int InitPositions ()
    {
        float x, z;
        if (GameVar.gameMode == GameMode.VsOnline) {
            CCGameData data = GameVar.vsOnlineData;
            x = data.Posx;
            z = data.Posz;
            targetType = data.Type;
            moveSpeed = data.Speedx;
        } else {
            DataLevel data = GameVar.dataLevel;
            x = data.targetPosX;
            z = data.targetPosY;
            targetType = data.targetType;
            moveSpeed = data.targetMoveSpeedX;
        }
        startX = x;
        moveTime = 0;
        transform.position = new Vector3 (x, 1.36f, z);
        //balloons in a row above the target, 1 m in front of it
        bool showBalloons = GameVar.gameMode == GameMode.Reward || GameVar.gameMode == GameMode.Gift;
        for (int i = 0; i < balloons.Length; i++) {
            balloons [i].SetActiveRecursively (showBalloons);
            // Balloons are 0.6 apart and centred on x: with 3 balloons the offsets are -0.6, 0 and
            // 0.6.
            balloons [i].transform.position = new Vector3 (x + (i - (balloons.Length - 1) * 0.5f) * 0.6f, 1.86f, z - 1f);
        }
        // Returns the number of balloons shown, for example 3 in Reward mode with three balloons,
        // and 0 in every other mode.
        return showBalloons ? balloons.Length : 0;
    }

    public int GetTargetType ()
    {
        return targetType;
    }

    void Update ()
    {
        if (targetType == 1) {
            moveTime += Time.deltaTime;
            // PingPong over 3 with a 1.5 phase keeps x within startX ± 1.5 and starts the sweep at
            // startX: at moveTime 0 the result is startX - 1.5 + 1.5.
            transform.position = new Vector3 (startX - 1.5f + Mathf.PingPong (moveTime * moveSpeed + 1.5f, 3f), 1.36f, transform.position.z);
        }
    }
}
