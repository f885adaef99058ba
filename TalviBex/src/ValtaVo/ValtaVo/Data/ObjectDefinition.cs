/*
 * Names an object by numeric ID or by string key, and counts as valid when either is set.
 */
using TalviBex;
namespace ValtaVo.ValtaVo.Data
{
  internal struct ObjectDefinition
  {
    public GEOOBJECTID ObjectID;
    public string ObjectKey;
    public void Clear()
    {
      ObjectID.val = 0;
      ObjectKey = "";
    }
    public bool IsValid()
    {
      return ObjectID.IsValid() || ObjectKey != "";
    }
  }
}
