/// <summary>
/// Plain record of one task's ids, icon, count, reward and texts.
/// </summary>
public class ItemTask {
	public int id;
	public int id_big;
	public int id_small;
	public int icon_index;
	public int count;
	public int reward;
	public string desp;
	public string name;
}
