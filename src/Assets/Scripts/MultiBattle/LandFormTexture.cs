/*
 * Shows the ground a ball landed on by swapping the material of a child UITexture. Awake fills a
 * map from ground type to one of the serialized materials: Tee shares the fairway material, and
 * every OB variant shares the ob material. StartAnimation looks up the given type and applies its
 * material. It writes the remaining distance into the child label only for Green, then activates
 * the object. The map is filled only in Awake, so StartAnimation relies on Awake having run first.
 */
using UnityEngine;
using System.Collections.Generic;
using GolfUI;

/// <summary>
/// ボールが着弾した時の地形情報UI
/// </summary>
public class LandFormTexture : MonoBehaviour {

	[SerializeField]
	private Material bunker;

	[SerializeField]
	private Material collar;

	[SerializeField]
	private Material fairway;

	[SerializeField]
	private Material green;

	[SerializeField]
	private Material ob;

	[SerializeField]
	private Material stone;

	[SerializeField]
	private Material rough;

	[SerializeField]
	private Material semiRough;

	[SerializeField]
	private Material heavyRough;

	[SerializeField]
	private Material waterHazard;

	[SerializeField]
	private Material waterBunker;

	[SerializeField]
	private Material bareGround;

	[SerializeField]
	private Material ice;

	[SerializeField]
	private Material wood;

	[SerializeField]
	private Material iron;

	[SerializeField]
	private Material bounce;

	/// <summary>
	/// Data passed to StartAnimation: the ground type picks the material, and the remaining
	/// distance is shown only when that type is Green.
	/// </summary>
	public class LandFormInfo {
		public GroundType GroundType { get; set; }
		public float RemainDistance { get; set; }
		public LandFormInfo(GroundType groundType, float remainDist) {
			GroundType = groundType;
			RemainDistance = remainDist;
		}
	}

	private Dictionary<GroundType, Material> ScoreDictionary = new Dictionary<GroundType, Material>();

	void Awake() {
		ScoreDictionary.Add(GroundType.Bunker, bunker);
		ScoreDictionary.Add(GroundType.Collar, collar);
		ScoreDictionary.Add(GroundType.Tee, fairway);
		ScoreDictionary.Add(GroundType.Fairway, fairway);
		ScoreDictionary.Add(GroundType.Green, green);
		ScoreDictionary.Add(GroundType.OutOfBound, ob);
		ScoreDictionary.Add(GroundType.Stone_OB, ob);
		ScoreDictionary.Add(GroundType.Wood_OB, ob);
		ScoreDictionary.Add(GroundType.Iron_OB, ob);
		ScoreDictionary.Add(GroundType.Bunker_OB, ob);
		ScoreDictionary.Add(GroundType.Stone, stone);
		ScoreDictionary.Add(GroundType.Rough, rough);
		ScoreDictionary.Add(GroundType.SemiRough, semiRough);
		ScoreDictionary.Add(GroundType.HeavyRough, heavyRough);
		ScoreDictionary.Add(GroundType.WaterHazard, waterHazard);
		ScoreDictionary.Add(GroundType.WaterBunker, waterBunker);
		ScoreDictionary.Add(GroundType.BareGround, bareGround);
		ScoreDictionary.Add(GroundType.Ice, ice);
		ScoreDictionary.Add(GroundType.Wood, wood);
		ScoreDictionary.Add(GroundType.Iron, iron);
		ScoreDictionary.Add(GroundType.Bounce, bounce);
	}

	public void StartAnimation(LandFormInfo info) {
		// テクスチャを適用
		UITexture texture = GetComponentInChildren<UITexture>();
		// A type that Awake did not add, such as Cup, Water or None, makes this lookup throw
		// KeyNotFoundException.
		texture.material = ScoreDictionary[info.GroundType];
		texture.MakePixelPerfect();

		// グリーンが乗っている場合は
		// グリーンまでの距離を表示する
		UILabel label = GetComponentInChildren<UILabel>();
		// Cleared first so a distance from an earlier call does not stay visible when the new type
		// is not Green.
		label.text = string.Empty;
		if (info.GroundType == GroundType.Green) {
			// One decimal place, e.g. 12.34 becomes "12.3 m".
			label.text = info.RemainDistance.ToString("F1") + " m";
		}

		gameObject.SetActive(true);
	}
}
