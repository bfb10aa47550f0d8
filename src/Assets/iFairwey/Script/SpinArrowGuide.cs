/*
 * Three serializable data holders whose fields are set in the Unity inspector and exposed through
 * read-only properties. They pair a direction with an arrow object, a spin power with an arrow
 * colour, and a spin power with an effect prefab.
 */
using UnityEngine;

/// <summary>
/// スピン矢印
/// </summary>
[System.Serializable]
public class SpinGuideArrow {
  [SerializeField]
  Vector2 direction;
  [SerializeField]
  GameObject arrowObject;

  /// <summary>
  /// The direction and arrow pair is kept as set in the inspector and is never modified by this
  /// class.
  /// </summary>
  public Vector2 Direction { get { return direction; } }
  public GameObject ArrowObject { get { return arrowObject; } }
}

[System.Serializable]
public class SpinColorList {
  [SerializeField]
  int spinPower;
  [SerializeField]
  Color arrowColor;

  /// <summary>
  /// Associates an integer spin power with the colour for the arrow.
  /// </summary>
  public int SpinPower { get { return spinPower; } }
  public Color ArrowColor { get { return arrowColor; } }
}

[System.Serializable]
public class SpinEffect {
  [SerializeField]
  int spinPower;
  [SerializeField]
  GameObject effectPrefab;

  /// <summary>
  /// Associates an integer spin power with the effect prefab to use.
  /// </summary>
  public int SpinPower { get { return spinPower; } }
  public GameObject EffectPrefab { get { return effectPrefab; } }
}
