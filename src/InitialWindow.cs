/*
 * Shows a centered, language-specific intro image for the selected level as a borderless button,
 * and clicking it dismisses the image. For level 0 only, dismissing it brings up four corner help
 * boxes, which close when any one is clicked or after a 12-second timer kept in Update. Once
 * neither layer is showing, Update disables the component so OnGUI stops drawing. Start loads all
 * textures once, while OnGUI recomputes the corner rectangles every call from the current screen
 * size.
 */
using UnityEngine;

public class InitialWindow : MonoBehaviour
{
    /// <summary>
    /// Seconds the help boxes stay visible before Update hides them.
    /// </summary>
    private const float maxHelpTemp = 12;

    /// <summary>
    /// DefineContainers measures the exit Y offset from the bottom edge and the actions and areas X
    /// offsets from the right edge; the other offsets are measured from the top or left.
    /// </summary>
    [SerializeField]
    private const int characteristicXpos = 0;
    [SerializeField]
    private const int characteristicYpos = 11;
    [SerializeField]
    private const int exitXpos = 8;
    [SerializeField]
    private const int exitYpos = 162;
    [SerializeField]
    private const int actionsXpos = 400;
    [SerializeField]
    private const int actionsYpos = 21;
    [SerializeField]
    private const int areasXpos = 424;
    [SerializeField]
    private const int areasYpos = 107;

    private bool markersActive;
    private Texture2D markersImage;
    private Rect markersImageRect;
    private float helpTime;
    private bool helpActive;

    private Texture2D characteristicsImage;
    private Rect characteristicsImageRect;
    private Texture2D exitImage;
    private Rect exitImageRect;
    private Texture2D actionsImage;
    private Rect actionsImageRect;
    private Texture2D areasImage;
    private Rect areasImageRect;

    // Use this for initialization
    void Start()
    {
        markersActive = true;
        // The level number is appended to the name, so level 2 loads "Pantalla_02" from the
        // current language folder.
        markersImage = Resources.Load("GUI/Menu/" + MultiLangManager.Lang + "/Pantalla_0" + Game.levelSelected) as Texture2D;
        // Centers the image, so a 512-pixel-wide image on a 1024-pixel screen starts at x = 256.
        markersImageRect = new Rect((Screen.width - markersImage.width)/2, (Screen.height - markersImage.height)/2,
            markersImage.width, markersImage.height);
        helpTime = 0;
        helpActive = false;

        characteristicsImage = Resources.Load("GUI/Menu/" + MultiLangManager.Lang + "/box text upper left") as Texture2D;
        exitImage = Resources.Load("GUI/Menu/" + MultiLangManager.Lang + "/box text down left") as Texture2D;
        actionsImage = Resources.Load("GUI/Menu/" + MultiLangManager.Lang + "/box text upper right") as Texture2D;
        areasImage = Resources.Load("GUI/Menu/" + MultiLangManager.Lang + "/box text down right") as Texture2D;
    }

    private void DefineContainers ()
    {
        // Rebuilt on every OnGUI call so the right- and bottom-anchored boxes follow screen size
        // changes; with a 1024 width the actions box starts at x = 624.
        characteristicsImageRect = new Rect(characteristicXpos, characteristicYpos,
            characteristicsImage.width, characteristicsImage.height);
        exitImageRect = new Rect(exitXpos, Screen.height - exitYpos,
            exitImage.width, exitImage.height);
        actionsImageRect = new Rect(Screen.width - actionsXpos, actionsYpos,
            actionsImage.width, actionsImage.height);
        areasImageRect = new Rect(Screen.width - areasXpos, areasYpos,
            areasImage.width, areasImage.height);
    }

    // Update is called once per frame
    void Update()
    {
        if (!markersActive && !helpActive)
        {
            // Disabling stops both Update and OnGUI, and nothing here enables it again.
            this.enabled = false;
        }
        if (helpActive)
        {
            helpTime += Time.deltaTime;
            if (helpTime > maxHelpTemp)
            {
                helpActive = false;
            }
        }
    }

    void OnGUI()
    {
        DefineContainers();

        if (markersActive && GUI.Button(markersImageRect, markersImage, new GUIStyle()))
        {
            markersActive = false;
            // Levels other than 0 skip the help, so the next Update disables the component.
            helpActive = (Game.levelSelected == 0);
            helpTime = 0;
        }

        if (helpActive)
        {
            // Clicking any one of the four boxes closes all of them together.
            if (GUI.Button(characteristicsImageRect, characteristicsImage, new GUIStyle()))
            {
                helpActive = false;
            }

            if (GUI.Button(exitImageRect, exitImage, new GUIStyle()))
            {
                helpActive = false;
            }

            if (GUI.Button(actionsImageRect, actionsImage, new GUIStyle()))
            {
                helpActive = false;
            }

            if (GUI.Button(areasImageRect, areasImage, new GUIStyle()))
            {
                helpActive = false;
            }
        }
    }
}
