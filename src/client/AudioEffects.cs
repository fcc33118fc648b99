/*
 * Plays voice and effect sounds by building resource paths from a group folder, a style prefix and
 * an event name, then fetching clips through the AudioTools cache. System and talk voices take
 * their style from SystemProperty, while extra voices use a caller's AudioProperty. Kill sounds
 * can come from the killer's suit effect config before falling back to a system voice event. Play
 * uses clips that are already cached and otherwise loads them through the level's loader.
 */
using com.syvanex.data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

namespace client
{
    /// <summary>
    /// 音效总入口
    /// </summary>
    public class AudioEffects
    {
        /// <summary>
        /// 播放语音使用的属性（性别、语言）；通常跟随系统属性，有需求也能改其他的 
        /// </summary>
        public static AudioProperty SystemProperty = AudioProperty.M_En;

        /// <summary>
        /// 预加载
        /// </summary>
        public static void PreLoad()
        {
            // Warms the AudioTools cache with two fixed effect clips, loading them at once.
            AudioTools.FromSource("Sound/Effect/Kill", true);
            AudioTools.FromSource("Sound/Effect/Pick_Item", true);
        }

        private static void LoadAudios(string style, IEnumerable<string> audios, string group)
        {
            foreach (string audio in audios)
            {
                // Each path is cached at once; no random range is passed, so only unsuffixed names
                // are loaded.
                string path = GetFullPath(style, group, audio);
                AudioTools.FromSource(path, true);
            }
        }

        #region 播放击杀音效,金银钻等

        public static void KillAudio(int killer, int num, GameObject go)
        {
            int audioid = -1;

            // Only kill counts 1 and 8 can use a suit sound, and only inside a room for a known
            // killer; addAudio index 0 serves count 1 and index 1 serves count 8.
            if (num == 1 || num == 8)
            {
                if (CurrentRoom.instance != null && killer != -1)
                {
                    Warrior warr = ClientManager.GetPlayer(killer);
                    if (warr != null)
                    {
                        com.syvanex.equip.SubjoinMap map = BuffCounter.GetSubjoinMap(killer, warr.RoleInfo.id);
                        if (map != null && map.subjoins != null)
                        {
                            SuitEffect effect = SubJoinData.GetEffect(map.subjoins);
                            if (effect != null)
                            {
                                switch (num)
                                {
                                    case 1: audioid = effect.addAudio[0]; break;
                                    case 8: audioid = effect.addAudio[1]; break;
                                }
                            }
                        }
                    }
                }
            }

            // Fallback event names: counts of 1 or less map to KillCount_FB and higher counts
            // clamp at 8, so a count of 12 plays KillCount_Kill8.
            if (audioid == -1)
            {
                string eventName;
                if (num <= 1)
                {
                    eventName = "KillCount_FB";
                }
                else
                {
                    if (num > 8)
                    {
                        num = 8;
                    }
                    eventName = "KillCount_Kill" + num;
                }
                AudioSystem(eventName, go);
            }
            else
            {
                // Suit sounds load at once and are skipped if the entry or its clip is missing.
                AudioArg aa = AudioTools.FromAudio(audioid, true);
                if (aa != null && aa.clip != null)
                {
                    AudioManager.PlayAudio(go, aa.clip, false, aa.volume, true, false);
                }
            }
        }
        #endregion

        #region 以下是根据风格播放语音的接口

        /// <summary>
        /// Recomputed from SystemProperty on each access, so a change to SystemProperty applies to
        /// the next system or talk voice.
        /// </summary>
        private static string Style
        {
            get
            {
                return GetStyle(SystemProperty);
            }
        }

        /// <summary>
        /// 获得音效枚举，使用场景是系统语言与角色配音分离时，角色语音需要与系统风格不同
        /// </summary>
        /// <param name="property"></param>
        /// <returns></returns>
        private static string GetStyle(AudioProperty property)
        {
            // Language chooses between the E_ and C_ prefixes and gender chooses within each;
            // every result ends with an underscore, so the event name appends directly.
            if (property.language == AudioConfig.Language.English)
            {
                return property.gender == AudioConfig.Gender.Male ? "E_F/F_En_" : "E_M/M_En_";
            }
            else
            {
                return property.gender == AudioConfig.Gender.Male ? "C_F/F_Chs_" : "C_M/M_Chs_";
            }
        }

        /// <summary>
        /// 系统语音-统一风格
        /// </summary>
        public static void AudioSystem(string eventName, GameObject go, int floor = 0, int ceiling = 0)
        {
            Play(GetFullPath(Style, "Sound/Voice/System/", eventName, floor, ceiling), go);
        }

        /// <summary>
        /// 对话语音
        /// </summary>
        public static void AudioTalk(string eventName, GameObject go, int floor = 0, int ceiling = 0)
        {
            Play(GetFullPath(Style, "Sound/Voice/Talk/", eventName, floor, ceiling), go);
        }

        /// <summary>
        /// 角色语音
        /// </summary>
        public static void AudioExtra(AudioProperty property, string eventName, GameObject go, int floor = 0, int ceiling = 0)
        {
            Play(GetFullPath(GetStyle(property), "Sound/Voice/Extra/", eventName, floor, ceiling), go);
        }

        /// <summary>
        /// 角色语音预加载
        /// </summary>
        public static void Preload(AudioProperty property, string eventName)
        {
            // Preloads only the unsuffixed path, so event variants played with a floor and ceiling
            // are not covered.
            AudioTools.FromSource(GetFullPath(GetStyle(property), "Sound/Voice/Extra/", eventName), true);
        }

        /// <summary>
        /// 播放具体路径的音效
        /// </summary>
        private static void Play(string path, GameObject go, float volume = 1)
        {
            // Checks the cache without loading. On a miss the asynchronous load runs only when a
            // level exists, so outside a level nothing plays.
            var audioClip = AudioTools.FromSource(path, false);
            if (audioClip != null)
            {
                AudioManager.PlayAudio(go, audioClip, false, volume, false, true);
            }
            else
            {
                if (Level.Instance != null)
                {
                    Level.Instance.AssetLoader.LoadAudioClip(path, delegate(AudioClip retClip)
                    {
                        AudioTools.AddSource(path, retClip);
                        AudioManager.PlayAudio(go, retClip, false, volume, false, true);
                    });
                }
            }
        }

        /// <summary>
        /// 获取特定文化环境和事件下音效的具体路径
        /// </summary>
        private static string GetFullPath(string style, string group, string eventName, int floor = 0, int ceiling = 0)
        {
            // Joins group, style and event, then appends a random variant number from floor to
            // ceiling inclusive when floor is positive and not above ceiling; integer Random.Range
            // excludes its max, hence ceiling + 1. E.g. group Sound/Voice/System/, style
            // C_M/M_Chs_, event Hit with 1 and 3 yields Sound/Voice/System/C_M/M_Chs_Hit2 when 2
            // is drawn.
            StringBuilder sb = new StringBuilder(group);
            sb.Append(style);
            sb.Append(eventName);
            if (0 < floor && floor <= ceiling)
            {
                int num = UnityEngine.Random.Range(floor, ceiling + 1);
                sb.Append(num);
            }
            return sb.ToString();
        }
        #endregion
    }
} 
