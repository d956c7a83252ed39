/*
 * Runs the options screen that edits the webcam, flip, resolution, quality, windowed and volume
 * settings. OnEnable snapshots the current values and DefineBodyContent builds the localized
 * labels. In DrawBody each arrow press changes the live static setting at once and refreshes its
 * label. Save applies the resolution, writes every setting to PlayerPrefs, sets the listener
 * volume and hands control to the Init component. BackButtonAction restores the snapshot and hands
 * control to Init without writing anything. Awake reads back only the webcam device, mode and flip
 * flags.
 */
using UnityEngine;

public class Configuration : Section
{
    private const int windowWidth = 800;
    private const int windowHeight = 500;

    [SerializeField]
    private GUISkin formSkin;

    private string windowTitle;
    private Rect windowRect;

    /// <summary>
    /// Localized heading of each group; its length drives the outer loop in DrawBody.
    /// </summary>
    private string[] configurationGroupText;
    /// <summary>
    /// Options per group (4, 3 and 1), summing to the 8 entries of optionNameText and
    /// optionValueText; DrawBody turns a group and row into a flat index from these counts.
    /// </summary>
    private int[] optionCount;
    private string[] optionNameText;
    /// <summary>
    /// Value label per option, changed only by the switch statements in DrawBody after an arrow
    /// press, not rebuilt every frame.
    /// </summary>
    private string[] optionValueText;
    /// <summary>
    /// Snapshot taken in OnEnable so BackButtonAction can undo edits made while the screen was
    /// open.
    /// </summary>
    private int deviceTemp,modeTemp;
    private bool flipHTemp,flipVTemp;
    private int qualityTemp;
    private int resolutionTemp;
    private bool windowedTemp;
    private int volumeTemp;
    private string saveText;

    private void Awake()
    {
        // A failed initialization is only logged; the PlayerPrefs reads below still run.
        if (!VideoCapture.Initialized)
        {
            Debug.LogError("Error while initializating Video Capture");
        }
        // The webcam settings that Save stored.
        VideoCapture.Device = PlayerPrefs.GetInt("Device", VideoCapture.Device);
        VideoCapture.Mode = PlayerPrefs.GetInt("Mode", VideoCapture.Mode);
        // A missing flipH or flipV key reads as 0, which means not flipped, while Device and Mode
        // keep their current value as the default.
        WebcamImage.flipH = PlayerPrefs.GetInt("flipH") == 1;
        WebcamImage.flipV = PlayerPrefs.GetInt("flipV") == 1;
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        // Taken after base.OnEnable each time the screen is shown, so Back returns to the state at
        // entry, not to the saved state.
        deviceTemp = VideoCapture.Device;
        modeTemp = VideoCapture.Mode;
        flipHTemp = WebcamImage.flipH;
        flipVTemp = WebcamImage.flipV;
        qualityTemp = Game.Quality;
        resolutionTemp = Game.Resolution;
        windowedTemp = Game.windowed;
        volumeTemp = Game.Volume;
    }

    protected override void DefineBodyContent()
    {
        windowTitle = MultiLangManager.get("ConfigurationTitle");
        configurationGroupText = new string[] { MultiLangManager.get("WebcamConfiguration"), MultiLangManager.get("VisualConfiguration"), MultiLangManager.get("AudioConfiguration") };
        optionCount = new int[configurationGroupText.Length];
        optionCount[0] = 4; optionCount[1] = 3; optionCount[2] = 1;
        // This order fixes the flat index k used by both switch statements in DrawBody: 0 device,
        // 1 mode, 2 and 3 flips, 4 resolution, 5 quality, 6 windowed, 7 volume.
        optionNameText = new string[]{ MultiLangManager.get("WebcamSelection"),MultiLangManager.get("ModeSelection"),MultiLangManager.get("HorizantalInversion"),MultiLangManager.get("VerticalInversion"),MultiLangManager.get("ResolutionSelection"),MultiLangManager.get("QualitySelection"),MultiLangManager.get("Windowed"),MultiLangManager.get("Volume")};
        // Same order as the names; the quality label uses the name of QualitySettings.currentLevel
        // as a translation key, and the resolution reads as width x height, e.g. "1280x720".
        optionValueText = new string[] {VideoCapture.DeviceName,VideoCapture.ModeInfo,MultiLangManager.get(WebcamImage.flipH?"Yes":"No"),MultiLangManager.get(WebcamImage.flipV?"Yes":"No"),Game.Resolutions[Game.Resolution].width+"x"+Game.Resolutions[Game.Resolution].height,MultiLangManager.get(QualitySettings.currentLevel.ToString()),MultiLangManager.get(Game.windowed?"Yes":"No"),Game.Volume.ToString()};
        saveText = MultiLangManager.get("Save");
    }
    protected override void DefineBodyContainers()
    {
        // Centred horizontally: on a 1280-pixel-wide screen x is (1280 - 800) / 2 = 240; the top
        // is offset from the base top by MenuGUI.verticalMargin.
        windowRect = new Rect((Screen.width - windowWidth) / 2, top+MenuGUI.verticalMargin, windowWidth, windowHeight);
    }

	protected override void UpdateBodyContainers(){
		// Repeats the placement from DefineBodyContainers so the window follows a changed screen
		// width.
		windowRect.x=(Screen.width-windowWidth)/2;
		windowRect.y=top+MenuGUI.verticalMargin;
	}
	
	protected override void DrawBody()
	{
        GUILayout.BeginArea(windowRect, windowTitle, formSkin.window);
        GUILayout.BeginVertical();
        for (int i = 0; i < configurationGroupText.Length; i++)
        {
            // prevCounter counts the options in earlier groups; for the visual group (i = 1) it is
            // 4, so its rows get k = 4, 5, 6, and the audio row gets k = 7.
            int prevCounter= 0;
            for (int j = 0; j < i; j++) prevCounter+=optionCount[j];
            GUILayout.Label(configurationGroupText[i],formSkin.label);
            for (int j = 0; j < optionCount[i]; j++)
            {
                GUILayout.BeginHorizontal();
                int k=prevCounter+j;
                GUILayout.Label(optionNameText[k], formSkin.label);
                GUILayout.FlexibleSpace();
                // The arrow writes the new value straight to the static setting, so it takes
                // effect before Save.
                if (GUILayout.Button("<", formSkin.button))
                {
                    switch (k)
                    {
                        
                        case 0:
                            VideoCapture.Device = VideoCapture.Device - 1;
                            optionValueText[k]=VideoCapture.DeviceName;
                            // Switching device also refreshes the mode label at k + 1, because
                            // ModeInfo is read again after the change.
                            optionValueText[k+1]=VideoCapture.ModeInfo;
                            break;
                        case 1:
                            VideoCapture.Mode = VideoCapture.Mode - 1;
                            optionValueText[k]=VideoCapture.ModeInfo;
                            break;
                        case 2:
                            // For the on/off options both arrows simply toggle the flag.
                            WebcamImage.flipH = !WebcamImage.flipH;
                            optionValueText[k]=MultiLangManager.get(WebcamImage.flipH?"Yes":"No");
                            break;
                        case 3:
                            WebcamImage.flipV = !WebcamImage.flipV;
                            optionValueText[k]=MultiLangManager.get(WebcamImage.flipV?"Yes":"No");
                            break;
                        case 4:
                            Game.Resolution--;
                            optionValueText[k]=Game.Resolutions[Game.Resolution].width+"x"+Game.Resolutions[Game.Resolution].height;
                            break;
                        case 5:
                            Game.Quality-= 1;
                            // The label is read back from QualitySettings.currentLevel after the
                            // change, not from Game.Quality.
                            optionValueText[k]=MultiLangManager.get(QualitySettings.currentLevel.ToString());
                            break;
                        case 6:
                            Game.windowed = !Game.windowed;
                            optionValueText[k]=MultiLangManager.get(Game.windowed?"Yes":"No");
                            break;
                        case 7:
                            Game.Volume = Game.Volume - 1;
                            optionValueText[k] = Game.Volume.ToString();
                            break;
                        
                    }
                }
                GUILayout.Label(optionValueText[k], formSkin.label);
                if (GUILayout.Button(">", formSkin.button))
                {
                    switch (k)
                    {
                        case 0:
                            VideoCapture.Device = VideoCapture.Device + 1;
                            optionValueText[k]=VideoCapture.DeviceName;
                            optionValueText[k+1]=VideoCapture.ModeInfo;
                            break;
                        case 1:
                            VideoCapture.Mode = VideoCapture.Mode + 1;
                            optionValueText[k]=VideoCapture.ModeInfo;
                            break;
                        case 2:
                            WebcamImage.flipH = !WebcamImage.flipH;
                            optionValueText[k]=MultiLangManager.get(WebcamImage.flipH?"Yes":"No");
                            break;
                        case 3:
                            WebcamImage.flipV = !WebcamImage.flipV;
                            optionValueText[k]=MultiLangManager.get(WebcamImage.flipV?"Yes":"No");
                            break;
                        case 4:
                            Game.Resolution++;
                            optionValueText[k]=Game.Resolutions[Game.Resolution].width+"x"+Game.Resolutions[Game.Resolution].height;
                            break;
                        case 5:
                            Game.Quality += 1;
                            optionValueText[k]=MultiLangManager.get(QualitySettings.currentLevel.ToString());
                            break;
                        case 6:
                            Game.windowed = !Game.windowed;
                            optionValueText[k]=MultiLangManager.get(Game.windowed?"Yes":"No");
                            break;
                        case 7:
                            Game.Volume = Game.Volume + 1;
                            optionValueText[k] = Game.Volume.ToString();
                            break;
                        
                    }
                }
                GUILayout.EndHorizontal();
            }
        }
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        if (GUILayout.Button(saveText, MenuGUI.Skin.button))
        {
            audio.PlayOneShot(MenuGUI.beep);
            // Resolution and windowed reach the screen only here; fullscreen is passed as the
            // inverse of windowed.
            Resolution res = Game.Resolutions[Game.Resolution];
            Screen.SetResolution(res.width, res.height, !Game.windowed);
            // These keys match the reads in Awake for Device, Mode, flipH and flipV; flags are
            // stored as 1 or 0.
            PlayerPrefs.SetInt("Device", VideoCapture.Device);
            PlayerPrefs.SetInt("Mode", VideoCapture.Mode);
            PlayerPrefs.SetInt("flipH", WebcamImage.flipH ? 1 : 0);
            PlayerPrefs.SetInt("flipV", WebcamImage.flipV ? 1 : 0);
            PlayerPrefs.SetInt("Resolution", Game.Resolution);
            PlayerPrefs.SetInt("Quality", Game.Quality);
            PlayerPrefs.SetInt("windowed", Game.windowed ? 1 : 0);
            PlayerPrefs.SetInt("Volume", Game.Volume);
            // The integer volume is scaled by a tenth, so a value of 7 gives a listener volume of
            // 0.7.
            AudioListener.volume = Game.Volume * 0.1f;
            // Disables this screen and enables the Init component on the same GameObject.
            this.enabled = false;
            this.GetComponent<Init>().enabled = true;
        }
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.EndVertical();
        GUILayout.EndArea();
	}

    protected override void BackButtonAction()
    {
        // Puts back every value captured in OnEnable; nothing goes to PlayerPrefs, so the stored
        // settings stay as last saved.
        WebcamImage.flipH = flipHTemp;
        WebcamImage.flipV = flipVTemp;
        Game.Quality = qualityTemp;
        Game.Resolution = resolutionTemp;
        Game.windowed = windowedTemp;
        VideoCapture.Device = deviceTemp;
        VideoCapture.Mode = modeTemp;
        Game.Volume = volumeTemp;
        this.GetComponent<Init>().enabled = true;
    }
}
