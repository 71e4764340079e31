// Stand-in for the Unity engine: camera, animator, audio, sprites, input keys and inspector attributes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The first enabled, active camera tagged MainCamera.</summary>
        public static Camera main { get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera")); } }
    }

    public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<AvatarIKGoal, float> positionWeights = new Dictionary<AvatarIKGoal, float>();
        readonly Dictionary<AvatarIKGoal, Vector3> positions = new Dictionary<AvatarIKGoal, Vector3>();

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.ContainsKey(name) && bools[name]; }
        public void SetIKPositionWeight(AvatarIKGoal goal, float value) { positionWeights[goal] = value; }
        public float GetIKPositionWeight(AvatarIKGoal goal) { return positionWeights.ContainsKey(goal) ? positionWeights[goal] : 0; }
        /// <summary>
        /// This and SetIKRotation ignore their arguments, unlike Unity, where they steer the IK
        /// pass; only position goals and weights are kept.
        /// </summary>
        public void SetIKRotationWeight(AvatarIKGoal goal, float value) { }
        public void SetIKPosition(AvatarIKGoal goal, Vector3 position) { positions[goal] = position; }
        public Vector3 GetIKPosition(AvatarIKGoal goal) { return positions.ContainsKey(goal) ? positions[goal] : Vector3.zero; }
        public void SetIKRotation(AvatarIKGoal goal, Quaternion rotation) { }

        public static int StringToHash(string name) { return name.Aggregate(17, (h, c) => h * 31 + c); }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        /// <summary>
        /// isPlaying stays true once set, unlike Unity, where it turns false when the clip ends; no
        /// clip is played.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void PlayOneShot(AudioClip clip) { Debug.Log("Sound " + clip); }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Debug.Log("Sound " + clip); }
    }

    public class AudioListener : Behaviour
    {
        public static bool pause;
    }

    public class Sprite : Object { }

    public class CanvasGroup : Component { }

    public enum KeyCode { None, Escape, Space, Return }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public int order;
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
}
