/*
 * Camp is a PropertySet with no added members, so all its state lives in the base.
 */
using Cafe.Core;
namespace Cafe.Model
{
    public class Camp : PropertySet
    {
    }
}
