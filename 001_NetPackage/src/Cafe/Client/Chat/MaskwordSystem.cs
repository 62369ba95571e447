/*
 * Loads censored-word records from the w_censored_word table into a static list on Initialize and
 * hands that list out through two static getters. The list is cleared before each reload, so
 * repeated initialization does not duplicate entries.
 */
using System.Collections.Generic;
using Cafe.DB;
using Cafe.Model;
using Cafe.NetPacket;

namespace Cafe
{
public class MaskwordSystem : GameSystem.Singleton<MaskwordSystem>
{
  // 屏蔽字库
  private static List<MaskwordLibrary> _maskword = new List<MaskwordLibrary>();	
	
  public MaskwordSystem()
  {
  }

  public override void Initialize()
  {
    base.Initialize();

    _maskword.Clear();
    foreach (var conf in QueryHelper<w_censored_word>.QueryAll())
    {
      MaskwordLibrary word = new MaskwordLibrary();
      word.Id   = (MaskwordLibrary.ID)conf.id;
      word.Name = conf.name;
      _maskword.Add(word);
    }
  }

  public static List<MaskwordLibrary> GetCensoredWordData()
  {
    return _maskword;
  }

  public override void Uninitialize()
  {
    base.Uninitialize();
  }

  public override void Update(float delta)
  {
    base.Update(delta);
  }

  // 获取屏蔽字库
  public static List<MaskwordLibrary> GetMaskwordList()
  {
    return _maskword;
  }
}

} // namespace Cafe
