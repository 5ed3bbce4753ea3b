// Stand-in for GTA V with ScriptHookVDotNet v2: GTA.Native. The natives the jobs rest on do what the
// game would, simply; every other native does nothing and returns the default.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GTA.Native
{
    public enum Hash : ulong
    {
        /// <summary>
        /// These members are numbered 1, 2, 3 and so on, not the 64-bit native hashes that
        /// ScriptHookVDotNet's Hash enum holds, so the values mean nothing to the game.
        /// </summary>
        _ADD_TEXT_COMPONENT_STRING = 1, _DISPLAY_HELP_TEXT_FROM_STRING_LABEL, _SET_TEXT_COMPONENT_FORMAT,
        ATTACH_ENTITY_TO_ENTITY, CREATE_SYNCHRONIZED_SCENE, DOES_BLIP_EXIST, DOES_ENTITY_EXIST, DRAW_SPRITE,
        GET_HASH_KEY, GET_PED_DRAWABLE_VARIATION, GET_PED_PROP_INDEX, GET_PED_PROP_TEXTURE_INDEX,
        GET_PED_TEXTURE_VARIATION, GET_RANDOM_INT_IN_RANGE, GET_SYNCHRONIZED_SCENE_PHASE, IS_CUTSCENE_ACTIVE,
        LOAD_STREAM, PLAY_SOUND_FROM_ENTITY, PLAY_SOUND_FRONTEND, PLAY_SYNCHRONIZED_ENTITY_ANIM,
        REGISTER_ENTITY_FOR_CUTSCENE, REMOVE_IPL, REQUEST_ANIM_DICT, REQUEST_CUTSCENE, REQUEST_IPL,
        REQUEST_SCRIPT_AUDIO_BANK, REQUEST_STREAMED_TEXTURE_DICT, SET_AUDIO_FLAG,
        SET_BLOCKING_OF_NON_TEMPORARY_EVENTS, SET_PED_COMBAT_ATTRIBUTES, SET_PED_COMPONENT_VARIATION,
        SET_PED_FLEE_ATTRIBUTES, SET_PED_HEARING_RANGE, SET_PED_PROP_INDEX, SET_PED_SEEING_RANGE,
        SET_SYNCHRONIZED_SCENE_PHASE, SET_SYNCHRONIZED_SCENE_RATE, START_CUTSCENE, START_CUTSCENE_AT_COORDS,
        TASK_SYNCHRONIZED_SCENE, TRIGGER_MUSIC_EVENT
    }

    public static class Function
    {
        // A synchronized scene's clip lasts this long at rate 1; the mod's own timers inside a scene
        // (the copy is taken 2 s into the glass cutter's "success") need it longer than they are.
        internal const float SceneMs = 3000f;
        internal const int CutsceneMs = 10000;

        private static readonly Random random = new Random();

        internal sealed class Scene
        {
            public float Phase;
            public float Rate = 1f;
            public int Since;

            public float Now()
            {
                return System.Math.Min(1f, Phase + (Game.GameTime - Since) * Rate / SceneMs);
            }

            public void Rebase()
            {
                Phase = Now();
                Since = Game.GameTime;
            }
        }

        internal static readonly Dictionary<int, Scene> Scenes = new Dictionary<int, Scene>();
        internal static int CutsceneEnds = -1;
        private static string helpText = "";

        public static void Call(Hash hash, params object[] arguments)
        {
            Invoke(hash, arguments);
        }

        public static T Call<T>(Hash hash, params object[] arguments)
        {
            object result = Invoke(hash, arguments);
            if (result == null)
            {
                return default(T);
            }
            return (T)Convert.ChangeType(result, typeof(T));
        }

        private static int I(object value) { return Convert.ToInt32(value); }
        private static float F(object value) { return Convert.ToSingle(value); }

        private static Scene SceneOf(object id)
        {
            Scene scene;
            return Scenes.TryGetValue(I(id), out scene) ? scene : null;
        }

        private static string Variation(object[] a)
        {
            return I(a[1]).ToString();
        }

        private static object Invoke(Hash hash, object[] a)
        {
            Scene scene;
            switch (hash)
            {
                case Hash.DOES_ENTITY_EXIST:
                    return a[0] is Entity && !((Entity)a[0]).Deleted;
                case Hash.DOES_BLIP_EXIST:
                    return a[0] is Blip && !((Blip)a[0]).Removed;
                case Hash.GET_RANDOM_INT_IN_RANGE:
                    return random.Next(I(a[0]), I(a[1]));
                // The scene's position and rotation arguments are ignored; ids run from 1 upward
                // as scenes are made.
                case Hash.CREATE_SYNCHRONIZED_SCENE:
                    int id = Scenes.Count + 1;
                    Scenes[id] = new Scene { Since = Game.GameTime };
                    return id;
                case Hash.GET_SYNCHRONIZED_SCENE_PHASE:
                    scene = SceneOf(a[0]);
                    return scene == null ? 0f : scene.Now();
                case Hash.SET_SYNCHRONIZED_SCENE_RATE:
                    scene = SceneOf(a[0]);
                    if (scene != null)
                    {
                        scene.Rebase();
                        scene.Rate = F(a[1]);
                    }
                    return null;
                case Hash.SET_SYNCHRONIZED_SCENE_PHASE:
                    scene = a.Length > 1 ? SceneOf(a[0]) : null;
                    if (scene != null)
                    {
                        scene.Phase = F(a[1]);
                        scene.Since = Game.GameTime;
                    }
                    return null;
                case Hash.START_CUTSCENE:
                case Hash.START_CUTSCENE_AT_COORDS:
                    // Every cutscene here runs for a fixed CutsceneMs from its start, whatever was
                    // requested, and REQUEST_CUTSCENE loads nothing.
                    CutsceneEnds = Game.GameTime + CutsceneMs;
                    return null;
                case Hash.IS_CUTSCENE_ACTIVE:
                    return Game.GameTime < CutsceneEnds;
                case Hash.GET_PED_DRAWABLE_VARIATION:
                    return Get(a[0], "d" + Variation(a), 0);
                case Hash.GET_PED_TEXTURE_VARIATION:
                    return Get(a[0], "t" + Variation(a), 0);
                case Hash.GET_PED_PROP_INDEX:
                    return Get(a[0], "p" + Variation(a), -1);
                case Hash.GET_PED_PROP_TEXTURE_INDEX:
                    return Get(a[0], "pt" + Variation(a), -1);
                case Hash.SET_PED_COMPONENT_VARIATION:
                    Set(a[0], "d" + Variation(a), I(a[2]));
                    Set(a[0], "t" + Variation(a), I(a[3]));
                    return null;
                case Hash.SET_PED_PROP_INDEX:
                    Set(a[0], "p" + Variation(a), I(a[2]));
                    Set(a[0], "pt" + Variation(a), I(a[3]));
                    return null;
                case Hash.DRAW_SPRITE:
                    // Only the texture name and colour are kept; the position, size, heading and
                    // dictionary given to the game are not used.
                    Screen.Sprite((string)a[1], Color.FromArgb(I(a[10]), I(a[7]), I(a[8]), I(a[9])));
                    return null;
                case Hash._SET_TEXT_COMPONENT_FORMAT:
                    helpText = "";
                    return null;
                case Hash._ADD_TEXT_COMPONENT_STRING:
                    helpText += (string)a[0];
                    return null;
                case Hash._DISPLAY_HELP_TEXT_FROM_STRING_LABEL:
                    Screen.Help(helpText, 100);
                    return null;
            }
            return null;
        }

        private static int Get(object ped, string key, int fallback)
        {
            int value;
            Ped p = ped as Ped;
            return p != null && p.Variations.TryGetValue(key, out value) ? value : fallback;
        }

        private static void Set(object ped, string key, int value)
        {
            Ped p = ped as Ped;
            if (p != null)
            {
                p.Variations[key] = value;
            }
        }
    }
}
