using UnityEngine;

/// <summary>
/// The level's cost, a characteristic made of every active factor.
/// </summary>
public class Coste : Characteristic {
}
