/*
 * Shows a message signal button with a sliding text strip beside it. SetMessage is static, like
 * the message state, so any code can start a message. Update widens the strip while a message is
 * present, flashes the signal, clears the message after five seconds and then narrows the strip.
 * OnGUI draws the signal and toggles the required ActionsSummaryPanel on click. While that panel
 * is closed, it shows the current message, or on hover the last one at full width.
 * GUIManager.Inverse selects the index-1 textures and makes the strip grow leftwards.
 */
using UnityEngine;

[RequireComponent(typeof(ActionsSummaryPanel))]
public class MessagePanel : MonoBehaviour {
	private const float flashPeriod = 0.2f;
	private const float maxTime = 5f;
	private const float velFade = 800f;
	
	private Rect messageSignalRect;
	[SerializeField]
	private Texture2D[] noMessageSignal, newMessageSignal;
	[SerializeField]
	private GUIStyle[] buttonStyleClosed, buttonStyleOpen;
	private float flashTimer;
	private bool boolShowAdvise;
	private static bool add;
	private ActionsSummaryPanel summary;
    private static string lastMessage;
    private static string message;
    /// <summary>
    /// Resetting the timer gives each new message the full five seconds; add selects white text
    /// instead of red.
    /// </summary>
    public static void SetMessage(string newMessage,bool add)
    {

        message = newMessage;
        lastMessage = message;
        messageTimer = 0f;
        MessagePanel.add = add;
    }
    #region Inicialización
    void Start()
    {
		summary = GetComponent<ActionsSummaryPanel>();
		summary.enabled = false;
        // Start clears the static message, so a SetMessage call made before this runs is lost.
        message = string.Empty;
        lastMessage = string.Empty;
        messageTimer = 0f;
        messageWidth = 0f;
        boolShowAdvise = false;
        flashTimer = 0f;
        DefineContainers();
    }
	
    private void DefineContainers()
    {
        // Width left between the two borders; e.g. on a 1280-pixel screen with a 20-pixel end
        // texture, 1280 - 140 - 20 - 2 - 140 = 978.
        maxMessageWidth = Screen.width - GUIManager.border - panelEndMessageTexture[0].width - GUIManager.horizontalMargin - GUIManager.border;
        // With Inverse the signal sits just right of the right-hand border; otherwise it ends at
        // the left-hand border.
        messageSignalRect = new Rect(GUIManager.Inverse ? Screen.width - GUIManager.border : GUIManager.border - noMessageSignal[0].width, GUIManager.verticalMargin,
                                       noMessageSignal[0].width,
                                       noMessageSignal[0].height);

        messageRect = new Rect(0, messageSignalRect.y,
                               0,
                               messageStyle.normal.background.height);

        panelEndMessageRect = new Rect(0, messageRect.y,
                                            panelEndMessageTexture[0].width,
                                            panelEndMessageTexture[0].height);
    }
	#endregion
	
	#region actualizacion
	private float messageWidth;
    private void UpdateContainer()
    {
		
        messageRect.x = GUIManager.Inverse ? messageSignalRect.x - messageWidth : messageSignalRect.xMax;
        messageRect.width = messageWidth;
        panelEndMessageRect.x = GUIManager.Inverse ? messageRect.x - panelEndMessageTexture[0].width : messageRect.xMax;
    }
	#endregion
    #region Main
    private float maxMessageWidth;
	private static float messageTimer;
    private Rect messageRect;
    [SerializeField]
    private GUIStyle messageStyle;
    private Rect panelEndMessageRect;
    [SerializeField]
    private Texture2D[] panelEndMessageTexture;
    void Update()
    {
        // At 800 pixels per second the strip moves about 13 pixels per frame at 60 fps, so a
        // 978-pixel strip takes about 1.2 s to open.
        messageWidth += message != string.Empty ? Time.deltaTime * velFade : -Time.deltaTime * velFade;
        messageWidth = Mathf.Clamp(messageWidth, 0, maxMessageWidth);
        panelEndMessageRect.x = GUIManager.Inverse ? messageRect.x - panelEndMessageTexture[0].width : messageRect.xMax;
      
        if (message != string.Empty)
        {
            
            flashTimer += Time.deltaTime;
            // Every 0.2 s the signal switches between its new-message and no-message textures.
            if (flashTimer >= flashPeriod)
            {
                flashTimer = 0f;
                boolShowAdvise = !boolShowAdvise;
            }
            messageTimer += Time.deltaTime;
            if (messageTimer >= maxTime)
            {
                message = string.Empty;
                messageTimer = 0f;
                boolShowAdvise = false;
            }
        }
        UpdateContainer();
    }
    void OnGUI()
    {
        
		// Swapping the closed style's background is what makes the flash visible.
		buttonStyleClosed[GUIManager.Inverse?1:0].normal.background = boolShowAdvise ? newMessageSignal[GUIManager.Inverse?1:0] : noMessageSignal[GUIManager.Inverse?1:0];
		if (GUI.Button(messageSignalRect, new GUIContent(string.Empty,"MessagePanel"),summary.enabled?buttonStyleOpen[GUIManager.Inverse?1:0]:buttonStyleClosed[GUIManager.Inverse?1:0]))
        {
			summary.enabled=!summary.enabled;
			
        }
		// While the summary panel is open, no message strip is drawn.
		if(summary.enabled)return;
        if(GUI.tooltip=="MessagePanel"&&lastMessage!=string.Empty){
            // Hovering overrides this frame's layout; the next Update restores the animated width.
            messageRect.width = maxMessageWidth;
            messageRect.x = GUIManager.Inverse ? messageSignalRect.x - maxMessageWidth : messageSignalRect.xMax;
            panelEndMessageRect.x = GUIManager.Inverse ? messageRect.x - panelEndMessageTexture[0].width : messageRect.xMax;
            GUI.Label(messageRect, lastMessage, messageStyle);
        }
        else
        {
            messageStyle.normal.textColor = add ? Color.white : Color.red;
            GUI.Label(messageRect, message, messageStyle);
        }
        GUI.DrawTexture(panelEndMessageRect, panelEndMessageTexture[GUIManager.Inverse?1:0]);
    }
    #endregion
}
