using UnityEngine;

/// <summary>
/// The level's welfare, a characteristic made of every active factor.
/// </summary>
public class Bienestar : Characteristic {
}
