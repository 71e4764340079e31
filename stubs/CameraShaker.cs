// Stand-in for the EZCameraShake asset: a component on the camera that keeps the shakes it was asked for.
using System.Collections.Generic;
using UnityEngine;

namespace EZCameraShake
{
    public class CameraShaker : MonoBehaviour
    {
        public static CameraShaker Instance;
        public readonly List<float[]> Shakes = new List<float[]>();

        void Awake()
        {
            Instance = this;
        }

        public void ShakeOnce(float magnitude, float roughness, float fadeInTime, float fadeOutTime)
        {
            Shakes.Add(new float[] { magnitude, roughness, fadeInTime, fadeOutTime });
        }
    }
}
