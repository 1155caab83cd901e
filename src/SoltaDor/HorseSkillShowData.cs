/*
 * Arguments for the horse skill description panel: the horse to describe and a next-level flag.
 */
using UnityEngine;

namespace SoltaDor
{
    public class HorseSkillShowData
    {
        public msg.DHorse horse;
        public bool showNext;
    }
}
