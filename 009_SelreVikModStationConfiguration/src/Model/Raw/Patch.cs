/*
 * A patch entry: RealmValue with no members of its own.
 */
using System.Xml.Serialization;

namespace SelreVik.ModStation.Configuration.Model.Raw
{
    public class Patch: RealmValue
    {
    }
}
