/*
 * Callback contracts: input handlers polled by InputManager, button clicks with an int id, and
 * clicks on scroll-view items.
 */
using UnityEngine;

public interface InputDelegate {
	bool HandleKeyDownEvent(KeyCode keyCode);
	bool HandleKeyEvent(KeyCode keyCode);
	bool HandleKeyUpEvent(KeyCode keyCode);
	bool HandleTouchEvent();
	bool IsActive();
}

public interface OnButtonClickListener {
	void OnButtonClick(int buttonId);
}

public interface OnItemClickerListener {
	void OnItemClick(int scrollViewId, int itemId);
}
