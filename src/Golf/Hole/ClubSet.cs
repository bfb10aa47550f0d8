/*
 * Keeps the player's golf clubs in a list wrapper implementing IList<GolfClub>. SetupClubSet
 * builds one club per GolfClubParam resource for a given power, and callers filter or look up
 * clubs by their GolfClubEnum.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ClubSet : IList<GolfClub>
{
  private List<GolfClub> clubSet = new List<GolfClub>();

  #region IList
  public GolfClub this[int index] {
    get {
      return clubSet[index];
    }
    set {
      clubSet[index] = value;
    }
  }

  IEnumerator IEnumerable.GetEnumerator()
  {
    yield break;
  }

  public IEnumerator<GolfClub> GetEnumerator()
  {
    for (int i = 0; i < clubSet.Count; ++i) {
      yield return clubSet[i];
    }
  }

  /// <summary>
  /// Shot distance info is attached to each param before clubs are built from them; the set is then
  /// sorted.
  /// </summary>
  public static ClubSet SetupClubSet(int powerParam)
  {
    var assets = Resources.LoadAll<GolfClubParam>("GolfClubParams");
    var golfClubParams = assets.Cast<GolfClubParam>().ToList();

    // 飛距離情報を事前にまとめて取得しておく
    var shotDistanceInfoManager = ShotDistanceInfoManager.Instance;
    golfClubParams.ForEach(golfClubParam => {
      golfClubParam.shotDistanceClubInfo = shotDistanceInfoManager.GetInfoByClub(golfClubParam.GetClubEnum());
    });

    var clubSet = new ClubSet();
    golfClubParams.ForEach(p => clubSet.Add(new GolfClub(p, powerParam)));
    clubSet.Sort();

    return clubSet;
  }

  public bool IsReadOnly
  {
    get {
      return false;
    }
  }

  public int Count { get { return clubSet.Count; } }

  public int IndexOf(GolfClub c)
  {
    return clubSet.IndexOf(c);
  }

  public bool Contains(GolfClub c)
  {
    return clubSet.Contains(c);
  }

  public void Add(GolfClub c)
  {
    clubSet.Add(c);
  }

  public void Insert(int index, GolfClub c)
  {
    clubSet.Insert(index, c);
  }

  public void CopyTo(GolfClub[] clubs, int index)
  {
    clubSet.CopyTo(clubs, index);
  }

  public bool Remove(GolfClub c)
  {
    return clubSet.Remove(c);
  }

  public void RemoveAt(int index)
  {
    clubSet.RemoveAt(index);
  }

  public void Clear()
  {
    clubSet.Clear();
  }
  #endregion

  public void Sort()
  {
    // Orders clubs by ascending Club enum value.
    clubSet.Sort((x, y) => x.Club < y.Club ? -1 : 1);
  }

  public List<GolfClub> GetList(bool excludePutter, bool excludeWood)
  {
    // Keeps each club unless it is a putter with excludePutter set or a wood with excludeWood set;
    // returns a new list.
    return clubSet.FindAll(x => !((x.IsPutter() && excludePutter) || (x.IsWood() && excludeWood)));
  }

  public GolfClub Get(GolfClubEnum club)
  {
    // Returns the first club with that enum; First throws InvalidOperationException when none
    // matches.
    return clubSet.Where((c) => c.Club == club).First();
  }
}
