// Stand-in for the publisher SDK gmTerminator: text replacement under a root object, and the Android bridge.
using UnityEngine;
using UnityEngine.UI;

namespace gmTerminator
{
    public static class gm
    {
        public static void gmst_findChangeText2(GameObject root, string path, string text, int n)
        {
            if (root == null)
            {
                return;
            }
            Transform target = root.transform.Find(path);
            if (target == null)
            {
                return;
            }
            Text label = target.GetComponent<Text>();
            if (label != null)
            {
                label.text = text;
            }
        }

        public static void gmst_sendMsgToAndroid(string method, string msg)
        {
            Engine.Print("Android: " + method + " " + msg);
        }
    }
}
