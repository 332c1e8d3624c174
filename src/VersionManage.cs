using UnityEngine;

// scene names and pictures of the cards; the pictures are blank placeholders (no art here)
public class VersionManage {
	public static readonly VersionManage Instance = new VersionManage();
	public string[] SceneName = Var.sceneNames;
	public Texture2D[] SceneBigPicture = new Texture2D[5];
	public Texture2D[] ScenepvpPicture = new Texture2D[5];

	VersionManage(){
		for(int i = 0; i < 5; i++){
			SceneBigPicture[i] = new Texture2D(2, 2);
			ScenepvpPicture[i] = new Texture2D(2, 2);
		}
	}
}
