/*
 * Places avatars at the active child locators of a root, in order, and rotates them around those
 * spots. A horizontal drag on the list or on any avatar starts a coroutine that slides every
 * avatar to its neighbour's locator. It then rotates the linked list the same way, so list order
 * keeps matching locator order. IsRotateEnable gates rotation, IsRotating blocks overlapping
 * rotations, and the start and finish events bracket each rotation.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren.Eagle.Network;

public class MainMenuAvatarList : MonoBehaviour {
  [SerializeField]
  GameObject avatarPrefab;
  [SerializeField]
  Transform avatarLocatorRoot;

  /// <summary>
  /// List order is locator order: the n-th avatar sits at avatarLocator[n], which
  /// RotateAvatarPosition and FindEmptyLocator both rely on.
  /// </summary>
  LinkedList<MainMenuAvatar> avatarList;
  List<Transform> avatarLocator;

  [SerializeField]
  Camera usingCamera;

  public bool IsRotateEnable { get; set; }
  public event Action onRotationStart;
  public event Action onRotationFinished;

  /// <summary>
  /// Requires at least one avatar, since First is null on an empty LinkedList.
  /// </summary>
  public MainMenuAvatar FirstAvatar { get { return avatarList.First.Value; } }
  public int AvatarCount { get { return avatarList.Count; } }
  public bool IsFull { get { return (FindEmptyLocator() == null); } }

  public bool IsRotating { get; private set; }
  public Camera UsingCamera { get { return usingCamera; } }

  static readonly float rotationSpeed = 3f;
  static readonly float dragThreshold = 3f;

  // Avatar List

  void Awake() {
    avatarList = new LinkedList<MainMenuAvatar>();

    avatarLocator = new List<Transform>();
    // Only locators active when Awake runs are used; later activation changes aren't picked up.
    foreach(Transform lc in avatarLocatorRoot) {
      if (lc.gameObject.activeInHierarchy) {
        avatarLocator.Add(lc);
      }
    }
  }

  void OnDrag(Vector2 delta) {
    // Drags that move less than 3 units horizontally are ignored; for larger ones, the sign picks
    // the direction.
    if (Mathf.Abs(delta.x) < dragThreshold) {
      return;
    }

    bool reverse = (delta.x < 0f);
    Rotate(reverse);
  }

  void OnDragAvatar(MainMenuAvatar avatar, Vector2 delta) {
    OnDrag(delta);
  }

  void Rotate(bool reverse) {
    if (!IsRotateEnable) {
      return;
    }

    StartCoroutine(RotateAvatar(reverse));
  }

  IEnumerator RotateAvatar(bool reverse) {

    // Drag events keep arriving during a rotation. IsRotating is set before the first yield, so
    // every extra coroutine ends here at once and only one rotation runs at a time.
    if (IsRotating) {
      yield break;
    }
    IsRotating = true;

    if (onRotationStart != null) {
      onRotationStart();
    }

    // Positions are animated first and the list is rotated only after they land, so the indices
    // used during the animation still refer to the starting locators.
    yield return StartCoroutine(RotateAvatarPosition(reverse));
    RotateAvatarList(reverse);

    IsRotating = false;

    if (onRotationFinished != null) {
      onRotationFinished();
    }
  }

  IEnumerator RotateAvatarPosition(bool reverse) {
    // Nothing moves with fewer than two avatars or with more avatars than locators, but
    // RotateAvatarList still runs afterwards.
    int count = AvatarCount;
    if (count <= 1 || avatarLocator.Count < count) {
      yield break;
    }

    float t = 0f;
    // With rotationSpeed 3, t reaches 1 in about a third of a second. t can pass 1 on the last
    // frame, but Vector3.Lerp clamps it, so the avatars end exactly on their targets.
    while (t < 1f) {
      t += rotationSpeed * Time.deltaTime;

      int i = 0;
      foreach (var avatar in avatarList) {
        // Forward moves avatar i to locator i-1 and reverse moves it to i+1, wrapping around;
        // adding count keeps the index non-negative. With 3 avatars, forward sends index 0 to
        // (0+3-1)%3 = 2.
        int nextIndex = (i + count + (reverse ? 1 : -1)) % count;
        var from = avatarLocator[i].localPosition;
        var to = avatarLocator[nextIndex].localPosition;
        var pos = Vector3.Lerp(from, to, t);

        avatar.transform.localPosition = pos;
        i++;
      }

      yield return null;
    }
  }

  /// <summary>
  /// Mirrors the position step: going forward, the first node moves to the end, matching the avatar
  /// that went from locator 0 to the last locator.
  /// </summary>
  void RotateAvatarList(bool reverse) {
    if (reverse) {
      var lastNode = avatarList.Last;
      avatarList.RemoveLast();
      avatarList.AddFirst(lastNode);

    } else {
      var firstNode = avatarList.First;
      avatarList.RemoveFirst();
      avatarList.AddLast(firstNode);
    }
  }

  /// <summary>
  /// Returns null when every locator is taken. Otherwise the new avatar is appended, so it sits at
  /// the next free locator, and its drags feed this list's rotation.
  /// </summary>
  public MainMenuAvatar AddAvatar(CharacterInfo character, CharacterEquipmentInfo equipment) {

    var emptyLocator = FindEmptyLocator();
    if (emptyLocator == null) {
      return null;
    }

    GENDER gender = (GENDER)character.Gender;
    var avatarBehaviour = CreateAvatar(gender, equipment, emptyLocator)
      .GetComponent<MainMenuAvatar>();
    avatarList.AddLast(avatarBehaviour);
    avatarBehaviour.CharacterInfo = character;
    avatarBehaviour.EquipmentInfo = equipment;

    avatarBehaviour.onDragAvatar += OnDragAvatar;

    return avatarBehaviour;
  }

  GameObject CreateAvatar(GENDER gender, CharacterEquipmentInfo equipment, Transform locator) {
    var obj = Instantiate(avatarPrefab) as GameObject;
    var avatarModel = obj.GetComponent<AvatarModel>();

    avatarModel.Gender = gender;
    avatarModel.IsDefaultGolfClub = true;
    avatarModel.GenerateAvatar(equipment);
    avatarModel.SendMessage("SetMotionHomePose");

    SetAvatarLocator(locator, avatarModel);

    return obj;
  }

  /// <summary>
  /// Parents the avatar to the locator's parent rather than to the locator, so rotation only
  /// changes localPosition within that shared space; the avatar is turned 180 degrees about the up
  /// axis.
  /// </summary>
  static void SetAvatarLocator(Transform locator, AvatarModel avatarModel) {
    var avatarTransform = avatarModel.transform;
    avatarTransform.parent = locator.parent;
    avatarTransform.localPosition = locator.localPosition;
    avatarTransform.localRotation = Quaternion.AngleAxis(180, Vector3.up);
  }

  private Transform FindEmptyLocator() {
    // Avatars fill locators in order and rotation keeps them on locators 0 to count-1, so the next
    // free locator is the one at index AvatarCount.
    if (avatarLocator.Count <= AvatarCount) {
      return null;
    }
    return avatarLocator[AvatarCount];
  }
}
