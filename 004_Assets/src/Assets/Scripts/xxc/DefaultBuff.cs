/*
 * A SuperBuff with no behavior beyond the base constructor.
 */
using UnityEngine;

public class DefaultBuff : SuperBuff {
    public DefaultBuff(AnimatedObject owner) : base(owner)
    {
    }
}
