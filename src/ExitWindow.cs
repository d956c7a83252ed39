/*
 * Shows an exit button in the bottom-left corner; once it or Escape is pressed, a centred Yes/No
 * confirmation appears, where Yes loads the Menu scene and No closes the dialog.
 */
using UnityEngine;

public class ExitWindow : MonoBehaviour
{
    private const int windowWidth = 400;
    private const int windowHeight = 180;
    private bool exit;
    [SerializeField]
    private GUISkin skin;
    [SerializeField]
    private Texture2D exitTexture;
    private Rect exitRect;
    #region Conjunto de funciones
    private void Start()
    {
        exit = false;
    }
    #endregion

    #region Main
    void OnGUI()
    {
        // Rebuilt every OnGUI pass so the button stays 15 pixels from the left and 10 above the
        // bottom edge.
        exitRect=new Rect(15,Screen.height-10-exitTexture.height,exitTexture.width,exitTexture.height);
        // The OR latches the flag, since GUI.Button returns true only on the click event.
        exit = exit || GUI.Button(exitRect, exitTexture);
        if (exit)
        {
            Rect pos = new Rect((Screen.width - windowWidth) / 2, (Screen.height - windowHeight) / 2, windowWidth, windowHeight);
            GUILayout.BeginArea(pos, MultiLangManager.get("GameExit"), skin.window);
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            if (GUILayout.Button(MultiLangManager.get("Yes"), skin.button))
            {
                Application.LoadLevel("Menu");
            }
            GUILayout.FlexibleSpace();
            if (GUILayout.Button(MultiLangManager.get("No"), skin.button))
            {
                exit = false;
            }
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.EndArea();
        }
        // Checked after drawing, so an Escape release opens the dialog on the next OnGUI pass.
        exit = exit || (Event.current.type == EventType.KeyUp && Event.current.keyCode == KeyCode.Escape);
    }
    #endregion
}
