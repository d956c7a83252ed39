/*
 * Draws a help button near the bottom-left corner that opens a window playing the localized manual
 * video. Start loads the video and sizes the window around it. OnGUI restarts the video on each
 * help click, offers Play/Pause and hides the window on Exit.
 */
using UnityEngine;

public class helpWindow : MonoBehaviour
{

    private const int videoWidth = 640;
    private const int videoHeight = 480;

    private bool help;
    [SerializeField]
    private GUISkin skin;
    private float windowWidth = 1024;
    private float windowHeight = 768;
    private Rect windowRect;
    [SerializeField]
    private Texture2D helpButtonTexture;
    private Rect helpButtonRect;

    #region Inicialización
    private MovieTexture videoManual;
    private Rect videoManualRect, playPauseRect, exitRect;

    [SerializeField]
    void Start()
    {
        help = false;
        helpButtonRect = new Rect(30+helpButtonTexture.width,Screen.height-10-helpButtonTexture.height,helpButtonTexture.width,helpButtonTexture.height);

        videoManual = Resources.Load("GUI/Menu/"+MultiLangManager.Lang+"/Manual1") as MovieTexture;
        // The window fits the 640 by 480 video plus the skin borders, the button row and 30 pixels
        // of padding; with 10-pixel side borders the width is 640 + 10 + 10 + 30 = 690.
        windowWidth = videoWidth + skin.window.border.left + skin.window.border.right + 30;
        windowHeight = videoHeight + skin.window.border.top + skin.window.border.bottom + skin.button.fixedHeight+30;
        windowRect = new Rect((Screen.width-windowWidth)/2,(Screen.height-windowHeight)/2,windowWidth,windowHeight);
        // The video is centred and placed 10 pixels below the window's top border; the two buttons
        // sit 10 pixels under it, at its left and right edges.
        videoManualRect = new Rect((Screen.width - videoWidth) / 2, windowRect.y + skin.window.border.top+10, videoWidth, videoHeight);
        playPauseRect = new Rect(videoManualRect.x, videoManualRect.yMax + 10, skin.button.fixedWidth, skin.button.fixedHeight);
        exitRect=new Rect(videoManualRect.xMax-skin.button.fixedWidth,videoManualRect.yMax+10,skin.button.fixedWidth,skin.button.fixedHeight);
        videoManual.loop = true;

    }
    #endregion
    #region Main
    void OnGUI()
    {
        if(GUI.Button(helpButtonRect,helpButtonTexture)){
			help=true;
			// Stop before Play rewinds, so each help click starts the manual from the beginning.
			videoManual.Stop();
			videoManual.Play();
		}
        if (help)
        {
            GUI.Box(windowRect, MultiLangManager.get("Manual"), skin.window);
            GUI.DrawTexture(videoManualRect, videoManual);
            // The label follows isPlaying, so it names the action the click will take.
            if (GUI.Button(playPauseRect,videoManual.isPlaying?MultiLangManager.get("Pause Video"):MultiLangManager.get("Play Video"), skin.button))
            {
                if (videoManual.isPlaying)
                {
                    videoManual.Pause();
                }
                else
                {
                    videoManual.Play();
                }
            }

            if (GUI.Button(exitRect, MultiLangManager.get("Exit"),skin.button))
            {
                help = false;
            }
        }
    }
    #endregion
}
