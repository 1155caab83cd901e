/*
 * Loads the animation clips for a horse and weapon pair asynchronously and maps logical animation
 * keys to the clip names set in config. Init looks up the config, builds an ordered list of clip
 * names with GetAnimList (which also fills the key map), then starts one load per name. Each
 * load's callback stores its clip in its own array slot and lowers a pending counter. IsLoaded
 * reports when that counter has reached zero. GetAnimName resolves a key, and DeInit destroys the
 * clips.
 */
namespace SoltaDor
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class HorseAnimation
    {
        /// <summary>
        /// Maps logical keys such as "run" to configured clip names; it is filled by GetAnimList
        /// during Init, and entries may hold null or empty names.
        /// </summary>
        private Dictionary<string, string> m_animNames;
        /// <summary>
        /// Slot i holds the clip for the i-th name from GetAnimList and stays null until that
        /// load's callback runs.
        /// </summary>
        private AnimationClip[] m_anims;
        /// <summary>
        /// Number of loads started by Init whose callbacks have not yet run.
        /// </summary>
        private int m_loadingCount;

        public HorseAnimation()
        {
            this.m_animNames = new Dictionary<string, string>();
        }

        public void DeInit()
        {
            if (m_anims == null)
            {
                return;
            }
            // Slots whose load has not finished are still null when passed to Destroy, and the
            // array itself is not cleared.
            foreach (AnimationClip clip in m_anims)
            {
                AnimationLoader.Destroy(clip);
            }
        }

        /// <summary>
        /// Names are added in a fixed order (stand, attackStand, attackRun, runForward, runBack,
        /// runLeft, runRight, die, revive, hit, victory, then all skills), and empty ones are
        /// skipped, so indices shift. For example, with only stand and die set and two skills, the
        /// result is [stand, die, skill0, skill1]. Duplicate names are added twice.
        /// </summary>
        public static List<string> GetAnimList(ConfHorseAnimation cfg, Dictionary<string, string> animNames = null)
        {
            List<string> list = new List<string>();
            if (!string.IsNullOrEmpty(cfg.stand))
            {
                list.Add(cfg.stand);
            }
            if (!string.IsNullOrEmpty(cfg.attackStand))
            {
                list.Add(cfg.attackStand);
            }
            if (!string.IsNullOrEmpty(cfg.attackRun))
            {
                list.Add(cfg.attackRun);
            }
            if (!string.IsNullOrEmpty(cfg.runForward))
            {
                list.Add(cfg.runForward);
            }
            if (!string.IsNullOrEmpty(cfg.runBack))
            {
                list.Add(cfg.runBack);
            }
            if (!string.IsNullOrEmpty(cfg.runLeft))
            {
                list.Add(cfg.runLeft);
            }
            if (!string.IsNullOrEmpty(cfg.runRight))
            {
                list.Add(cfg.runRight);
            }
            if (!string.IsNullOrEmpty(cfg.die))
            {
                list.Add(cfg.die);
            }
            if (!string.IsNullOrEmpty(cfg.revive))
            {
                list.Add(cfg.revive);
            }
            if (!string.IsNullOrEmpty(cfg.hit))
            {
                list.Add(cfg.hit);
            }
            if (!string.IsNullOrEmpty(cfg.victory))
            {
                list.Add(cfg.victory);
            }
            // skills must not be null, and skill names are listed but never entered in animNames.
            if (cfg.skills.Length > 0)
            {
                list.AddRange(cfg.skills);
            }
            if (animNames != null)
            {
                // Every key is written even when its config value is empty, which overwrites any
                // earlier entry for that key; "run" maps to runForward.
                animNames["stand"] = cfg.stand;
                animNames["run"] = cfg.runForward;
                animNames["attackStand"] = cfg.attackStand;
                animNames["attackRun"] = cfg.attackRun;
                animNames["runBack"] = cfg.runBack;
                animNames["runLeft"] = cfg.runLeft;
                animNames["runRight"] = cfg.runRight;
                animNames["die"] = cfg.die;
                animNames["revive"] = cfg.revive;
                animNames["hit"] = cfg.hit;
                animNames["victory"] = cfg.victory;
            }
            return list;
        }

        public AnimationClip[] GetAnims()
        {
            return m_anims;
        }

        /// <summary>
        /// An unmapped or null-mapped key falls back to itself; for example, "jump" with no entry
        /// returns "jump".
        /// </summary>
        public string GetAnimName(string name)
        {
            string animName;
            m_animNames.TryGetValue(name, out animName);
            return animName == null ? name : animName;
        }

        public void Init(int horseSn, int weaponSn)
        {
            ConfHorseAnimation cfg = ConfHorseAnimation.Get(horseSn, weaponSn);
            if (cfg == null)
            {
                return;
            }
            List<string> animList = GetAnimList(cfg, m_animNames);
            int count = animList.Count;
            m_anims = new AnimationClip[count];
            string bundleName = AssetLoaderEx.GetBundleName("horseanimation", BundleType.PlayerAnimation);
            // The counter is set before any load starts, so a callback that fires at once still
            // brings the count down to zero correctly.
            m_loadingCount = count;
            for (int i = 0; i < count; i++)
            {
                // A per-iteration copy of i is captured so that each callback writes to its own
                // slot rather than to the final loop value.
                int index = i;
                AnimationLoader.LoadAnimationAsync(bundleName, animList[i], new Action<AnimationClip>((AnimationClip clip) =>
                {
                    m_anims[index] = clip;
                    m_loadingCount--;
                }));
            }
        }

        public bool IsLoaded
        {
            get
            {
                // This is also true before Init runs, or when no config exists for the horse and
                // weapon pair, because the counter is still zero.
                return m_loadingCount <= 0;
            }
        }
    }
}
