/// <summary>
/// Per-scene card state; the constructor sets only index, and LevelScene checks locked.
/// </summary>
public class LevelBigData {
	public int index;
	public int levelIndex;
	public int passLevel;
	public int starGet;
	public int medalGet;
	public bool locked;

	public LevelBigData(int index){
		this.index = index;
	}
}
