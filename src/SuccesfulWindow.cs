/*
 * Shows a centred success popup whenever Environment.succeed is true; its Continue button loads
 * the Quiz scene.
 */
using UnityEngine;

public class SuccesfulWindow : MonoBehaviour
{
    #region variables privadas
    [SerializeField]
    private GUISkin popupSkin;
    //Medidas constantes
    private const int windowWidth = 400, windowHeight = 180;
    #endregion

    #region Main
    void OnGUI()
    {
        // Checked on every OnGUI pass, and there is no close button, so the popup stays as long as
        // the flag is true.
        if (Environment.succeed)
        {
            // Centred for a 400 by 180 window, e.g. x = 440 on a 1280-pixel screen.
            Rect pos = new Rect((Screen.width - windowWidth) / 2, (Screen.height - windowHeight) / 2, windowWidth, windowHeight);
            GUILayout.BeginArea(pos, MultiLangManager.get("GameSucceded"), popupSkin.window);
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            if (GUILayout.Button(MultiLangManager.get("Continue"), popupSkin.button))
            {
                Application.LoadLevel("Quiz");
            }
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.EndArea();
        }
    }
    #endregion
}
