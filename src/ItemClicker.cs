/*
 * Sends an NGUI click to its listener with scroll-view id 0 and its own id, but only while
 * enabled.
 */
using UnityEngine;

public class ItemClicker : MonoBehaviour {
	public OnItemClickerListener itemClickListener;
	public int id;

	void OnClick(){
		if(enabled){
			itemClickListener.OnItemClick(0, id);
		}
	}
}
