/*
 * Manual shown before level 0: its bottom button reads Play, appears only on the last page once
 * any movie there has stopped, and enables LoadLevel.
 */
using UnityEngine;

public class ManualGame : Manual {

	protected override void DefineContent ()
	{
		base.DefineContent ();
		actionText = MultiLangManager.get ("Play");
	}

	protected override void ActionButton ()
	{
		if (page == image.Length - 1) {
			if(image [page].GetType () != typeof(MovieTexture) || !(image [page] as MovieTexture).isPlaying) {
				if (GUI.Button (actionRect, actionText, MenuGUI.Skin.button)) {
					audio.PlayOneShot (MenuGUI.beep);
					enabled = false;
					GetComponent<LoadLevel>().enabled = true;
				}
			}
		}
	}
}
