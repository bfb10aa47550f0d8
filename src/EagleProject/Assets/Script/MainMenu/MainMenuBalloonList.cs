/*
 * Creates each balloon as a child of this object and sets it up for one avatar, keeping every one
 * in a list so Show and Hide toggle them all together.
 */
using System.Collections.Generic;
using Solleren.Eagle.Network;
using UnityEngine;

public class MainMenuBalloonList : MonoBehaviour {

    [SerializeField]
    GameObject mainMenuBalloonPrefab;

    List<MainMenuBalloon> balloons = new List<MainMenuBalloon>();

    public void AddBalloon(
            GameObject targetObject,
            Camera uiCamera,
            Camera targetCamera,
            CharacterInfo character,
            CharacterEquipmentInfo equipment) {
        var balloon
            = NGUITools.AddChild(gameObject, mainMenuBalloonPrefab)
                .GetComponent<MainMenuBalloon>();
        balloons.Add(balloon);
        balloon.SetInfo(targetObject, uiCamera, targetCamera, character, equipment);
    }

    public void Show() {
        foreach (var balloon in balloons) {
            // Enabling a balloon runs its OnEnable, which picks the front or back frame again for
            // the avatar's current depth.
            balloon.gameObject.SetActive(true);
        }
    }

    public void Hide() {
        foreach (var balloon in balloons) {
            balloon.gameObject.SetActive(false);
        }
    }
}
