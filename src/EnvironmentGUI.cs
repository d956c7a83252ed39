using UnityEngine;

public class EnvironmentGUI : MonoBehaviour
{
    #region variables privadas
    // medidas constantes de cada imagen/relleno. 
    // Más adelante y dependiendo del tamaño de los objetos se calculará el resto de medidas a mostrar. Esto significa una simulación de relative design.
    private const int yPos = 288; //medida de la posición en el eje y del ecosistema

    private const int checkerYPos = 28;//medida de la posición en el eje y (dentro del bloque del ecosistema) del check/tick

    private const int minYPos = 88;//medida de la posición en el eje y de la primera característica (caso 4), la segunda está 35px por debajo
    private const int minXPos = 7;//medida de la posición en el eje x de la primera característica del ecosistema
    //caso 5: la tercera y sexta están en esa posición x relativa, sino a 40px de la anterior
    private const int signHeight = 12;//altura de las señales de las características
    private const int signWidth = 33;//anchura de cada posibilidad de señal de las características

    private const int verticalSeparation = 23;//separación vertical para la primera y primera+(3*n) checker
    private const int horizontalSeparation = 7;//separación horizontal para la primera
    [SerializeField]
    private Texture2D tick, cross;
    private Rect[] checkerRect;
    [SerializeField]
    private Characteristic[] characteristics;
    private Texture2D environmentTexture;
    private Rect environmentRect;
    [SerializeField]
    private Texture2D borderOffTexture;
    [SerializeField]
    private Texture2D[] borderOnTexture, characteristicOnTexture, characteristicOffTexture;
    private Rect[] characteristicRect,characteristicValueRect;

    [SerializeField]
    private Texture2D characteristicBalanceSign;
    private Rect[] characteristicBalanceRect;
    #endregion

    #region Conjunto de funciones
    private void Start()
    {
        DefineContent();
        DefineContainer();//definimos los contenedores/rectángulos
    }
    #endregion

    #region Inicialización de elementos comunes
    /*
     * Crea los rectángulos del ecosistema, de las señales check/tick que indican si existe balance o no (relativas al rectángulo del ecosistema)
     * y de cada característica, con su valor y su marca de balance.
     */
    private void DefineContainer()
    {
        // When Inverse is set the panel sits 2px from the left edge, otherwise 2px from the right
        // edge; Screen.width is read once here, so a later resize leaves it in place.
        environmentRect = new Rect((GUIManager.Inverse ? GUIManager.horizontalMargin : Screen.width - environmentTexture.width - GUIManager.horizontalMargin),
                                    yPos,
                                    environmentTexture.width,
                                    environmentTexture.height);
        // One tick or cross per column. OnGUI fills three checker slots, so this relies on
        // characteristicOnTexture holding exactly three textures.
        checkerRect = new Rect[characteristicOnTexture.Length];
        for (int i = 0; i < checkerRect.Length; i++) {
            // Centres each tick in its third of the panel: with a 300px panel and a 20px tick,
            // column 1 starts at 100 + (100-20)/2 = 140.
            float w = i * environmentRect.width / 3f + (environmentRect.width / 3f - tick.width) / 2;
            checkerRect[i] = new Rect(
                environmentRect.x+w,
                environmentRect.y+checkerYPos,
                tick.width, tick.height
            );
        }

        characteristicRect = new Rect[characteristics.Length];
        characteristicBalanceRect = new Rect[characteristics.Length];
        characteristicValueRect = new Rect[characteristics.Length];
        // Characteristics are laid out row by row, one column per texture; integer division drops
        // any leftover items that would only part-fill a last row.
        for (int i = 0; i < characteristics.Length / characteristicOnTexture.Length; i++)
        {
            for (int j = 0; j < characteristicOnTexture.Length; j++)
            {
                // Flat index for row i, column j, e.g. row 1, column 2 with three columns gives 5.
                int idx = i * characteristicOnTexture.Length + j;
                characteristicRect[idx] = new Rect(environmentRect.x + minXPos + j * 40,
                                        environmentRect.y + minYPos + i*35,
                                        signWidth, signHeight);
                // BalancedPercentage is read only here, at start, so the balance mark never moves
                // afterwards. A value of 0.25 places it at 33*0.75 = 24.75px from the left of the
                // sign.
                float width=signWidth*(1f-characteristics[idx].BalancedPercentage);
                // Centres the mark on that position by shifting it left by half its own width.
                characteristicBalanceRect[idx] = new Rect(characteristicRect[idx].x + width - characteristicBalanceSign.width/2,
                                                        characteristicRect[idx].y-1/*depende del grosor de la línea*/,
                                                        characteristicBalanceSign.width, characteristicBalanceSign.height);
                characteristicValueRect[idx] = new Rect(characteristicRect[idx].x,
                                        characteristicRect[idx].y,
                                        signWidth, signHeight);
            }
        }
    }
    //Pillamos los recursos de las imágenes.
    private void DefineContent()
    {
        // The texture path depends on the current language, so the language must be set before
        // Start runs; a failed load leaves the texture null and DefineContainer then fails.
        environmentTexture = Resources.Load("GUI/Game/" + MultiLangManager.Lang + "/Salud Ecologica") as Texture2D;
    }
    #endregion


    #region Actualización de elementos comunes
    private void UpdateContainers()
    {
        float width;
        for (int i = 0; i < characteristics.Length / characteristicOnTexture.Length; i++)
        {
            for (int j = 0; j < characteristicOnTexture.Length; j++)
            {
                int idx = i * characteristicOnTexture.Length + j;
                // Inactive or missing characteristics keep their last width and are also skipped
                // when drawing.
                if (characteristics[idx] != null && characteristics[idx].gameObject.active)
                {
                    // Val is clamped to [0,1] and inverted, so the filled bar shrinks as Val
                    // grows: Val 0.3 gives 0.7 of 33px, about 23px.
                    width = 1f - (characteristics[idx].Val > 1f ? 1f : (characteristics[idx].Val < 0f ? 0f : characteristics[idx].Val));
                    characteristicValueRect[idx].width = signWidth * width;
                }

            }

        }
    }
    #endregion

    #region Main
    void OnGUI()
    {
        UpdateContainers();
        GUI.DrawTexture(environmentRect, environmentTexture);
        // Starts with every column balanced; any unbalanced characteristic in a column turns that
        // column's tick into a cross.
        bool[] checker = new bool[] { true, true, true };
        for (int i = 0; i < characteristics.Length; i++)
        {
            if (characteristics[i] != null && characteristics[i].gameObject.active)
            {
                if (characteristics[i].Balanced)
                {
                    // Column textures are chosen with i modulo the column count, so every row
                    // reuses the same colours.
                    GUI.DrawTexture(characteristicValueRect[i],characteristicOnTexture[i%characteristicOnTexture.Length]);
                    GUI.DrawTexture(characteristicRect[i],borderOnTexture[i%borderOnTexture.Length]);
                }
                else
                {
                    // This modulo uses characteristicOnTexture's length to map into the three
                    // checker slots.
                    checker[i % characteristicOnTexture.Length] = false;
                    GUI.DrawTexture(characteristicValueRect[i], characteristicOffTexture[i % characteristicOnTexture.Length]);
                    GUI.DrawTexture(characteristicRect[i], borderOffTexture);
                }
                // The balance mark is drawn last so it sits on top of the bar and the border.
                GUI.DrawTexture(characteristicBalanceRect[i], characteristicBalanceSign);
            }
        }
        for (int i = 0; i < checker.Length; i++)
        {
            GUI.DrawTexture(checkerRect[i], checker[i]?tick:cross);
        }
    }
    #endregion
}
