/*
 * Builds one row for each non-null task when the dialog wakes up. Each row's collect button
 * reports its row index, and the close button reports -1. Every time the dialog is enabled, all
 * rows are redrawn from ItemManager's progress and collected state. Collecting goes through
 * ItemManager, which records the task and pays the coins, and then only that row is redrawn.
 */
using UnityEngine;

// The achievements (task.csv) with their progress; a finished one's reward is collected once.
public class DialogAchievements : MonoBehaviour, OnButtonClickListener
{
    public GameObject buttonClose;
    public Transform list;
    public GameObject itemPrefab;
    ItemTask[] tasks;
    Transform[] items;

    void Awake()
    {
        GameHelper.InitButtonClickListener(buttonClose, -1, this);
        // Null entries in the task list are skipped here, so row indices and button ids follow
        // this filtered array and not the task list's own positions.
        tasks = System.Array.FindAll(LevelLoader.taskList, task => task != null);
        items = new Transform[tasks.Length];
        for (int i = 0; i < tasks.Length; i++)
        {
            items[i] = (Instantiate(itemPrefab) as GameObject).transform;
            items[i].name = "task" + tasks[i].id;
            items[i].parent = list;
            // Rows are placed 80 units apart, going down: the third row (i = 2) sits at y = -160.
            items[i].localPosition = new Vector3(0, -80 * i, 0);
            items[i].Find("name").GetComponent<UILabel>().text = tasks[i].name;
            items[i].Find("desp").GetComponent<UILabel>().text = tasks[i].desp;
            items[i].Find("btCollect/label").GetComponent<UILabel>().text = "+" + tasks[i].reward;
            GameHelper.InitButtonClickListener(items[i].Find("btCollect"), i, this);
        }
    }

    void OnEnable()
    {
        for (int i = 0; i < tasks.Length; i++)
        {
            ShowItem(i);
        }
    }

    void ShowItem(int i)
    {
        ItemManager manager = ItemManager.Instance();
        int current = manager.GetTaskProgress(tasks[i]);
        bool collected = manager.IsTaskAwardCollected(tasks[i].id);
        // The count is capped, so 7 done out of 5 needed shows as "5/5". A progress value of -1,
        // for an unknown task kind, shows as "-1/n" and never allows collecting.
        items[i].Find("progress").GetComponent<UILabel>().text = Mathf.Min(current, tasks[i].count) + "/" + tasks[i].count;
        // The collect button appears only when the goal is reached and the reward has not been
        // collected yet.
        items[i].Find("btCollect").gameObject.SetActive(current >= tasks[i].count && !collected);
        items[i].Find("done").gameObject.SetActive(collected);
    }

    public void OnButtonClick(int buttonId)
    {
        if (buttonId == -1)
        {
            GameHelper.DismissDialog(this);
        }
        else
        {
            ItemManager.Instance().CollectTaskAward(tasks[buttonId]);
            ShowItem(buttonId);
        }
    }
}
