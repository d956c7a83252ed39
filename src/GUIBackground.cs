/*
 * Draws two side textures stretched to the full screen height, one on the left edge and one
 * against the right edge.
 */
using UnityEngine;

public class GUIBackground : MonoBehaviour
{
    [SerializeField]
    private Texture2D leftBackgroundTexture;
    private Rect leftBackgroundRect;
    [SerializeField]
    private Texture2D rightBackgroundTexture;
    private Rect rightBackgroundRect;
    #region Conjunto de funciones
    private void Start()
    {
        DefineContainers();
    }

    private void DefineContainers()
    {
        // The rects are built once in Start from the screen size at that moment, so a later resize
        // is not followed.
        leftBackgroundRect = new Rect(0,0,
                                    leftBackgroundTexture.width,
                                    Screen.height);
        rightBackgroundRect = new Rect(Screen.width - rightBackgroundTexture.width,0,
                                    rightBackgroundTexture.width,
                                    Screen.height);
    }
    #endregion

    #region Main
    void OnGUI()
    {
        GUI.DrawTexture(leftBackgroundRect, leftBackgroundTexture);
        GUI.DrawTexture(rightBackgroundRect, rightBackgroundTexture);
    }
    #endregion
}
