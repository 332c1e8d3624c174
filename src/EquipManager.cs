using UnityEngine;

// The name and progress bars (distance, stability) of the item shown in a shop tab.
public class EquipManager : MonoBehaviour {
	public UILabel textName;
	public UISprite[] bars;
	string[] names;
	float[][] amounts = new float[3][];

	public void SetTextNames(string[] names){
		this.names = names;
	}

	public void SetProgressSpriteAmount(float[] a, float[] b, float[] c){
		amounts = new float[][]{a, b, c};
	}

	public void SetIndex(int index){
		textName.text = names[index];
		for(int i=0;i<bars.Length;i++){
			bars[i].gameObject.SetActive(amounts[i] != null);
			if(amounts[i] != null){
				bars[i].fillAmount = amounts[i][index];
			}
		}
	}
}
