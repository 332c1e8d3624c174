/// <summary>
/// Holds the settings of one level: score goals, ring and miss counts, arrow counts, target and map
/// type, coin reward, air speed range, target position and target speed.
/// </summary>
public class DataLevel {
	public int scoreTarget;
	public int scoreTargetMax;
	public int target9Count;
	public int target10Count;
	public int bullEyeCount;
	public int missCount;
	public int arrowCount;
	public int arrowCountMax;
	public int targetType;
	public int mapType;
	public int coinReward;
	public float airSpeedMin;
	public float airSpeedMax;
	public float targetPosX;
	public float targetPosY;
	public float targetMoveSpeedX;
}
