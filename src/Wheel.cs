/*
 * A slot-machine strip of ten head icons that scrolls sideways and stops on a chosen icon.
 * current_pos is a scroll offset wrapped into 0 to 1800 (ten cards of 180), and Update turns it
 * into position, scale and alpha for the five visible cards. After StartRolling, Update moves
 * through a wind-up, a constant-speed roll, and a slowing reverse that overshoots and settles,
 * then reaches the done state. The result icon is swapped into the landing slot when three cards
 * of distance remain. Card objects are built from headPrefab and recycled through spritePool by
 * AllocSprite and RemoveChild.
 */
using UnityEngine;
using System.Collections;

public class Wheel : MonoBehaviour {

    /// <summary>
    /// Icon index, from 0 to 6, shown by each of the ten slots.
    /// </summary>
    int[] arr = new int[10];
    UISprite[] sprite_arr = new UISprite[10];
    public const int STATE_NONE = 0;
    public const int STATE_PRE = 1;
    public const int STATE_RUNNING = 2;
    public const int STATE_REVERSE = 3;
    public const int STATE_DONE = 4;
    /// <summary>
    /// Stays -1 until Awake sets STATE_NONE.
    /// </summary>
    int state = -1;

    public const int CARD_LENGTH = 180;
    const int WHEEL_LENGTH = CARD_LENGTH * 10;
    public GameObject headPrefab;
    System.Collections.ArrayList spritePool = new System.Collections.ArrayList();
    public float roll_length;
    float current_pos;
    float speed;
    float pre_speed;
    float offset_x;
    float relative_x;
    
    //=======默认头像动画参数
    float speed_accel;
    int slot_result;

    bool is_re_reverse;


    /// <summary>
    /// Fills the slots with random icons from 0 to 6. An icon equal to its left neighbour is
    /// shifted by 2 mod 7 (a repeated 6 becomes 1), so adjacent slots always differ. relative_x
    /// puts card 0 one card width right of centre.
    /// </summary>
    public void Awake() {
        state = STATE_NONE;
        current_pos = 0;
        Clear();
        relative_x = CARD_LENGTH;
        for (int i = 0; i < arr.Length; ++i) {
            arr[i] = Mathf.FloorToInt(Random.value * 7);
            if (i > 0 && arr[i] == arr[i - 1]) {
                arr[i] = (arr[i] + 2) % 7;
            }
            UISprite sprite;
            sprite_arr[i] = sprite = AllocSprite(arr[i]);
            AddChild(sprite);
        }
        LogUtils.w("wheel awake:");
    }

    public void setCurrentShowIcon(int slot_result)
    {
        // With current_pos at 0, slot 1 is drawn at x = 180 + 0 - 180 = 0, which is the centre, so
        // the given icon shows immediately.
        current_pos = 0f;
        RemoveChild(sprite_arr[1]);
        UISprite sprite;
        this.sprite_arr[1] = sprite = AllocSprite(slot_result);
        AddChild(sprite);

    }

    private void Clear() {
        for (int i = 0; i < sprite_arr.Length; ++i) {
            if (sprite_arr[i] != null) {
                RemoveChild(sprite_arr[i]);
                sprite_arr[i] = null;
            }
        }
    }

    /// <summary>
    /// 此函数只转动2~3次
    /// </summary>
    /// <param name="length"> 转动长度 包含2~3次转动</param>
    /// <param name="result">图片的Index  范围 0~6 ，总共7张</param>
    /// <param name="state_init">外部定义的压感值对应的转动枚举</param>
    public void StartRolling(float length, int result, int state_init) {
        // speed starts at -750 and speed_accel is 500. pre_speed is speed times a random factor
        // from 0.75 to 1.25, which gives -562.5 to -937.5.
        slot_result = result;
        state = state_init;
        roll_length = length;
        speed_accel = 500;
        speed = -speed_accel * 3 / 2;
        pre_speed = (Random.value * 2 + 3) * speed / 4;
    }

    /// <summary>
    /// Sets the remaining distance to the offset within the current card plus three cards. For
    /// example, current_pos 1000 gives 100 + 540 = 640, so the running state swaps in the result
    /// after 100 more units.
    /// </summary>
    public void SetResult(int result) {
        slot_result = result;
        roll_length = current_pos % CARD_LENGTH + CARD_LENGTH * 3;
    }



    public int GetState() {
        return state;
    }


    void Update() {
        float d_time = Time.deltaTime;
        // Wind-up: the strip first moves the opposite way and slows down. It then turns around and
        // speeds up by 750 per second squared until pre_speed reaches 750. Its step then equals
        // the running step of -750 per second, so the change to RUNNING has no jump.
        if (state == STATE_PRE) {
            // 铺垫动画
            if (pre_speed < -speed) {
                // 速度增加
                float _diff_length = d_time * pre_speed;
                ChangePos(-_diff_length);
                roll_length -= _diff_length;
                pre_speed -= d_time * speed;
            }
            else {
                state = STATE_RUNNING;
            }
        }
        else if (state == STATE_RUNNING) {
            float diff_length = d_time * speed;
            ChangePos(diff_length);
            roll_length += diff_length;
            // With three cards (540) left, the slot that will come to rest in view is found from
            // the projected stop position current_pos - roll_length plus one. The double modulo
            // keeps that slot in 0 to 9 when the value is negative, and its icon becomes the
            // result.
            if (roll_length <= CARD_LENGTH * 3) {
                state = STATE_REVERSE;
                is_re_reverse = false;
                UISprite sprite;
                int index = (int)(current_pos - roll_length + WHEEL_LENGTH + 2) / CARD_LENGTH;
                index = ((index + 1) % 10 + 10) % 10;
                arr[index] = slot_result;
                RemoveChild(sprite_arr[index]);
                this.sprite_arr[index] = sprite = AllocSprite(slot_result);
                AddChild(sprite);
            }
        }
        else if (state == STATE_REVERSE) {
            // speed rises from -750 at 500 per second squared, covering 562.5 before stopping,
            // which is 22.5 past the remaining 540. roll_length then goes negative, the strip
            // reverses, and when it passes 0 again the last step is undone and current_pos snaps
            // to a whole card.
            speed += d_time * speed_accel;
            float diff_length = d_time * speed;
            ChangePos(diff_length);
            roll_length += diff_length;
            if (!is_re_reverse && diff_length > 0) {
                is_re_reverse = true;
            }
            if (roll_length < 0) {
                is_re_reverse = true;
            }
            if (is_re_reverse && roll_length > 0) {
                ChangePos(-diff_length);
                roll_length -= diff_length;
                current_pos = ((int)((current_pos - roll_length + 2) / CARD_LENGTH)) * CARD_LENGTH;

                state = STATE_DONE;
            }
        }
        // n is the card at the scroll start and offset_x the distance into it. Only i from 0 to 4
        // are drawn, at x = 180 + offset_x - i * 180. Scale runs from 1.0 at x = 0 down to 0.8 at
        // a distance of 180. Alpha is 1 - |x| / 300, for example 0.4 at x = 180.
        ChangePos(0);
        int n = (int)(current_pos / CARD_LENGTH);
        offset_x = current_pos - n * CARD_LENGTH;
        for (int i = 0; i < 10; ++i) {
            int k = ((i + n) % 10 + 10) % 10;
            if (sprite_arr[k] != null) {
                if (i > 4) {
                    // 隐藏
                    sprite_arr[k].gameObject.SetActiveRecursively(false);
                }
                else {
                    float x_len = relative_x + offset_x - i * CARD_LENGTH;
                    float scale = Mathf.Clamp((CARD_LENGTH - Mathf.Abs(x_len)) * 0.2f / CARD_LENGTH, 0, .2f) + 0.8f;
                    sprite_arr[k].gameObject.SetActiveRecursively(true);
                    sprite_arr[k].transform.localPosition = new Vector3(x_len, 0, 0);
                    sprite_arr[k].alpha = Mathf.Clamp01(1 - Mathf.Abs(x_len) / 300);
                    sprite_arr[k].transform.localScale = new Vector3(scale, scale, 1);
                }
            }
        }
    }
    /// <summary>
    /// Wraps current_pos back into 0 to 1800 with a single add or subtract, which holds only while
    /// one step is smaller than 1800.
    /// </summary>
    void ChangePos(float diff) {
        current_pos = current_pos + diff;
        if (current_pos < 0) {
            current_pos += CARD_LENGTH * 10;
        }
        if (current_pos > CARD_LENGTH * 10) {
            current_pos -= CARD_LENGTH * 10;
        }
    }

    /// <summary>
    /// Parents the card and parks it at (-1000,-1000) until Update gives it its real position.
    /// </summary>
    void AddChild(UISprite sprite) {
        if (sprite != null) {
            GameObject go = sprite.gameObject;
            go.transform.parent = this.transform;
            go.transform.localPosition = new Vector3(-1000, -1000, 0);
            go.transform.rotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;
            go.SetActiveRecursively(true);
        }
    }

    /// <summary>
    /// Reuses the oldest pooled object, or instantiates headPrefab when the pool is empty. It sets
    /// the child "head" sprite to "head" + index and returns the UISprite on the root object.
    /// </summary>
    UISprite AllocSprite(int index) {
        GameObject go = null;
        if (spritePool.Count <= 0) {
            go = Instantiate(headPrefab) as GameObject;
        }
        else {
            go = spritePool[0] as GameObject;
            spritePool.RemoveAt(0);
        }
        UISprite head = go.transform.Find("head").GetComponent<UISprite>();
        head.spriteName = "head" + index;
        head.MakePixelPerfect();
        return go.GetComponent<UISprite>();
    }

    /// <summary>
    /// Hides the card and returns it to the pool. The caller must replace or clear its own
    /// reference.
    /// </summary>
    void RemoveChild(UISprite sprite) {
        if (sprite != null) {
            sprite.gameObject.SetActiveRecursively(false);
            spritePool.Add(sprite.gameObject);
        }
    }
}
